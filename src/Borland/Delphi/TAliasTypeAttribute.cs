namespace Borland.Delphi {
    using System;
    
    /// <summary>
    /// Names the type that a parameter stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class TAliasTypeAttribute : Attribute {
        
        public TAliasTypeAttribute(Type AType) {
        }
    }
}
