/*
 * Declares one lookup: given a class helper and a name, it returns a success flag and passes a
 * reflection member back through ACode.
 */
namespace Borland.Delphi {
    using System.Reflection;
    using System.Runtime.InteropServices;
    
    public interface IProxySystemSupport {
        
        bool GetMethodAddress(
                    [TAliasType(typeof(Borland.Delphi.TClassHelperBase))] Borland.Delphi.TClassHelperBase AClass, 
                    [In] string AName, 
                    out System.Reflection.MemberInfo ACode);
    }
}
