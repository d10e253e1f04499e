namespace Borland.Delphi {
    using System;
    
    public class TObjectHelper {
        
        /// <summary>
        /// Releases the object: what is IDisposable is disposed. Null is ignored.
        /// </summary>
        public static void Free(Object AObject) {
            if ((AObject is IDisposable)) {
                ((IDisposable)(AObject)).Dispose();
            }
        }
    }
}
