/*
 * Form-unit initializer: its static constructor forces the runtime setup first, then calls the
 * empty Initialize.
 */
namespace WinForm.Units {
    public sealed class WinForm {
        
        static WinForm() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Initialize();
        }
        public static void Initialize() {
        }
    }
}
