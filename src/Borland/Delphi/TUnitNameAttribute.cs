namespace Borland.Delphi {
    using System;
    
    /// <summary>
    /// Names the unit that declares the class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TUnitNameAttribute : Attribute {
        
        public TUnitNameAttribute(string AUnitName) {
        }
    }
}
