namespace Borland.Delphi {
    using System;
    
    /// <summary>
    /// Class-reference helper. FInstanceTypeHandle holds the handle of the class it stands for.
    /// </summary>
    public class TClassHelperBase {
        
        protected RuntimeTypeHandle FInstanceTypeHandle;
        
        public TClassHelperBase() {
        }
        public TClassHelperBase(RuntimeTypeHandle ATypeHandle) {
            this.FInstanceTypeHandle = ATypeHandle;
        }
        public void SetInstanceType(RuntimeTypeHandle ATypeHandle) {
            this.FInstanceTypeHandle = ATypeHandle;
        }
    }
}
