/*
 * Entry point: forces the runtime and form-unit static constructors to run first, then runs the
 * main window's message loop until the application exits.
 */
namespace FileHasher.NET.Units.FileHasher {
    using System;
    using System.Windows.Forms;
    using Borland.Delphi;

    public sealed class NET {

        static NET() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinForm.Units.WinForm).TypeHandle);
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its dialogs and the clipboard.
        /// </summary>
        [System.STAThreadAttribute()]
        public static void Main() {
            System.Windows.Forms.Application.Run(new WinForm.TWinForm());
        }
    }
}
