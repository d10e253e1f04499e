/*
 * Declares one parameterless void method, BeforeFree, for implementers to provide.
 */
namespace Borland.Delphi {
    public interface IFreeNotify {
        
        void BeforeFree();
    }
}
