/*
 * Callback type taking a single object; System keeps one in its VCLFreeNotify field.
 */
namespace Borland.Delphi {
    using System;
    
    public delegate void TVCLFreeNotify(Object AInstance);
}
