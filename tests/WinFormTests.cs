/*
 * Runs the main window on the test thread and checks its controls through private fields read by
 * reflection. A modal dialog or message box blocks in its own message loop. Each test therefore
 * first queues a one-shot timer whose tick answers or closes the newest open form, letting the
 * blocking call return. Test files get unique temporary paths.
 */
namespace FileHasher.Tests {
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using WinForm;
    using Xunit;

    /// <summary>
    /// Drives the main window as Main builds it. Modal dialogs and message boxes are handled
    /// from a timer tick, which runs inside their own message loop.
    /// </summary>
    public class WinFormTests {

        /// <summary>
        /// Reads a private instance field by exact name from the object's runtime type; an unknown
        /// name makes GetField return null and the call throw.
        /// </summary>
        private static T Get<T>(object obj, string name) {
            return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        /// <summary>
        /// A Windows Forms timer ticks through whichever message loop is running, modal ones
        /// included; the handler stops and disposes it first, so it acts once, about 200 ms on.
        /// </summary>
        private static void OnNextTick(Action action) {
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate { timer.Stop(); timer.Dispose(); action(); };
            timer.Start();
        }

        /// <summary>
        /// The last entry in OpenForms is the form opened most recently.
        /// </summary>
        private static Form TopForm() {
            return Application.OpenForms[Application.OpenForms.Count - 1];
        }

        /// <summary>
        /// The click blocks until the tick has copied the box's private msgbox_text field and
        /// closed it, so text is set when it returns.
        /// </summary>
        private static string MessageOf(Action click) {
            string text = null;
            OnNextTick(delegate {
                Form box = TopForm();
                text = Get<string>(box, "msgbox_text");
                box.Close();
            });
            click();
            return text;
        }

        /// <summary>
        /// Clicks Select File and answers the dialog with the path, or cancels it when path is null.
        /// </summary>
        private static void SelectFile(TWinForm form, string path) {
            OnNextTick(delegate {
                Form dialog = TopForm();
                if (path == null) {
                    dialog.CancelButton.PerformClick();
                } else {
                    dialog.ActiveControl.Text = path;
                    dialog.AcceptButton.PerformClick();
                }
            });
            Get<Button>(form, "Button1").PerformClick();
        }

        private static string WriteFile(string content) {
            string path = Path.Combine(Path.GetTempPath(), "FileHasherTest-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void MainOpensTheTitledFormWithItsIcon() {
            string title = null;
            System.Drawing.Icon icon = null;
            OnNextTick(delegate {
                Form form = Application.OpenForms[0];
                title = form.Text;
                icon = form.Icon;
                form.Close();
            });
            // Main returns once the tick closes its form; the captured icon must be a different
            // object from the default icon of a new plain Form.
            FileHasher.NET.Units.FileHasher.NET.Main();
            Assert.Equal("File Hasher .NET", title);
            using (Form plain = new Form()) {
                Assert.NotSame(plain.Icon, icon);
            }
        }

        [Fact]
        public void SelectFileShowsTheMD5OfTheChosenFileAndClosesIt() {
            string path = WriteFile("abc");
            using (TWinForm form = new TWinForm()) {
                form.Show();
                SelectFile(form, null);
                Assert.Equal("", Get<TextBox>(form, "TextBox1").Text);
                Assert.False(Get<Button>(form, "Button3").Enabled);

                SelectFile(form, path);
                Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Get<TextBox>(form, "TextBox1").Text);
                // The four lines are the digest read as little-endian signed 32-bit integers:
                // bytes 90 01 50 98 give 0x98500190, which is -1739587184.
                Assert.Equal(new[] { "-1739587184", "-1336946116", "2101319382", "1920983336" }, Get<TextBox>(form, "TextBox2").Lines);
                Assert.Equal(Path.GetFileName(path), Get<Label>(form, "Label1").Text);
                Assert.True(Get<Button>(form, "Button3").Enabled);
                // Opening the file with no sharing fails if the form still holds it open.
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) {
                }
            }
            File.Delete(path);
        }

        [Fact]
        public void CompareTellsWhetherTheClipboardHoldsTheHash() {
            string path = WriteFile("abc");
            using (TWinForm form = new TWinForm()) {
                form.Show();
                SelectFile(form, path);
                Button compare = Get<Button>(form, "Button3");
                // The lowercase clipboard text still matches the uppercase hash, so the comparison
                // ignores case; one missing digit gives a mismatch.
                Clipboard.SetText("900150983cd24fb0d6963f7d28e17f72");
                Assert.Equal("The file hash matches.", MessageOf(compare.PerformClick));
                Clipboard.SetText("900150983cd24fb0d6963f7d28e17f7");
                Assert.Equal("The file hash differs.", MessageOf(compare.PerformClick));
                Clipboard.Clear();
                Assert.Equal("No available data in clipboard.", MessageOf(compare.PerformClick));
            }
            File.Delete(path);
        }

        [Fact]
        public void AboutShowsTheCopyright() {
            using (TWinForm form = new TWinForm()) {
                form.Show();
                Assert.Equal("(C) 2004 Example Software.\n\rAll rights reserved.", MessageOf(Get<Button>(form, "Button2").PerformClick));
            }
        }

        [Fact]
        public void ExitEndsTheMessageLoop() {
            using (TWinForm form = new TWinForm()) {
                // Application.Run shows the form and blocks; the exit click from the tick must end
                // that loop or the test never returns.
                OnNextTick(Get<Button>(form, "Button4").PerformClick);
                Application.Run(form);
                Assert.False(form.Visible);
            }
        }
    }
}
