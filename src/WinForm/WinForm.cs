/*
 * Main window that computes the MD5 hash of a chosen file and checks it against text on the
 * clipboard. Select File hashes the file, shows the 16 bytes as 32 uppercase hex digits in
 * TextBox1 and as four signed 32-bit integers in TextBox2, then enables Compare. Compare reads
 * clipboard text, upper-cases it and reports whether it equals TextBox1 exactly. The nested
 * TWinFormMeta is the helper that System.GetMetaType finds for this form.
 */
namespace WinForm {

    using System;
    using Borland.Delphi;

    [Borland.Delphi.TUnitName("WinForm")]
    public class TWinForm : System.Windows.Forms.Form {
        private System.Windows.Forms.TextBox TextBox1;
        private System.Windows.Forms.TextBox TextBox2;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Button Button1;
        private System.Windows.Forms.Button Button2;
        private System.Windows.Forms.Button Button3;
        private System.Windows.Forms.Button Button4;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        private System.Windows.Forms.ToolTip ToolTip1;
        private System.Windows.Forms.LinkLabel LinkLabel1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Builds and places the controls and wires their events; the constructor calls it. Compare
        /// starts disabled, and ToolTip1 is registered in components so that Dispose releases it.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TWinForm));
            this.TextBox1 = new System.Windows.Forms.TextBox();
            this.TextBox2 = new System.Windows.Forms.TextBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.Button1 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.Button3 = new System.Windows.Forms.Button();
            this.Button4 = new System.Windows.Forms.Button();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.LinkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // TextBox1
            // 
            this.TextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.TextBox1.Location = new System.Drawing.Point(8, 88);
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.ReadOnly = true;
            this.TextBox1.Size = new System.Drawing.Size(280, 20);
            this.TextBox1.TabIndex = 0;
            this.TextBox1.Text = "";
            // 
            // TextBox2
            // 
            this.TextBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.TextBox2.Location = new System.Drawing.Point(8, 16);
            this.TextBox2.Multiline = true;
            this.TextBox2.Name = "TextBox2";
            this.TextBox2.ReadOnly = true;
            this.TextBox2.Size = new System.Drawing.Size(100, 64);
            this.TextBox2.TabIndex = 1;
            this.TextBox2.Text = "";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(120, 8);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(10, 16);
            this.Label1.TabIndex = 2;
            this.Label1.Text = "  ";
            // 
            // Button1
            // 
            this.Button1.Location = new System.Drawing.Point(120, 24);
            this.Button1.Name = "Button1";
            this.Button1.TabIndex = 3;
            this.Button1.Text = "Select File";
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // Button2
            // 
            this.Button2.Location = new System.Drawing.Point(208, 24);
            this.Button2.Name = "Button2";
            this.Button2.TabIndex = 4;
            this.Button2.Text = "About";
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            // 
            // Button3
            // 
            this.Button3.Enabled = false;
            this.Button3.Location = new System.Drawing.Point(120, 56);
            this.Button3.Name = "Button3";
            this.Button3.TabIndex = 5;
            this.Button3.Text = "Compare";
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            // 
            // Button4
            // 
            this.Button4.Location = new System.Drawing.Point(208, 56);
            this.Button4.Name = "Button4";
            this.Button4.TabIndex = 6;
            this.Button4.Text = "Exit";
            this.Button4.Click += new System.EventHandler(this.Button4_Click);
            // 
            // LinkLabel1
            // 
            this.LinkLabel1.Location = new System.Drawing.Point(16, 120);
            this.LinkLabel1.Name = "LinkLabel1";
            this.LinkLabel1.Size = new System.Drawing.Size(160, 23);
            this.LinkLabel1.TabIndex = 7;
            this.LinkLabel1.TabStop = true;
            this.LinkLabel1.Text = "http://www.hashtools.example";
            this.LinkLabel1.VisitedLinkColor = System.Drawing.Color.Purple;
            this.LinkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel1_LinkClicked);
            // 
            // TWinForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(296, 135);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                        this.LinkLabel1,
                        this.Button4,
                        this.Button3,
                        this.Button2,
                        this.Button1,
                        this.Label1,
                        this.TextBox2,
                        this.TextBox1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TWinForm";
            this.Text = "File Hasher .NET";
            this.Load += new System.EventHandler(this.TWinForm_Load);
            this.ResumeLayout(false);
        }
        private void Button4_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.Application.Exit();
        }
        private void Button1_Click(object sender, System.EventArgs e) {
            HashBuffer Record = new HashBuffer();
            // Any result other than Cancel counts as a chosen file.
            if (OpenFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel) {
                int i;
                string[] LineTable = new string[4];
                System.Array.Resize(ref Record.bufferout, 16);
                System.IO.FileStream fs = new System.IO.FileStream(OpenFileDialog1.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.Security.Cryptography.MD5 md5Hasher = new System.Security.Cryptography.MD5CryptoServiceProvider();
                // TObjectHelper.Free is applied to the hasher and the stream whether or not
                // ComputeHash throws.
                try {
                    Record.bufferout = md5Hasher.ComputeHash(fs);
                } finally {
                    Borland.Delphi.TObjectHelper.Free(md5Hasher);
                    Borland.Delphi.TObjectHelper.Free(fs);
                }
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                i = 0;
                // MD5 yields 16 bytes; "X2" prints each as two uppercase hex digits, so 0x0A
                // becomes "0A" and the full string is 32 characters.
                do {
                    builder.Append(Record.bufferout[i].ToString("X2"));
                    i += 1;
                } while (i != 16);
                TextBox1.Text = builder.ToString();
                builder.Remove(0, builder.Length);
                i = 0;
                // i << 2 gives offsets 0, 4, 8 and 12, covering all 16 bytes in four groups.
                do {
                    LineTable[i] = ReadInt32(ref Record, (byte)(i << 2)).ToString();
                    i += 1;
                } while (i != 4);
                TextBox2.Lines = LineTable;
                Borland.Delphi.TObjectHelper.Free(builder);
                // Compare becomes usable only once TextBox1 holds a hash.
                Button3.Enabled = true;
                Label1.Text = System.IO.Path.GetFileName(OpenFileDialog1.FileName);
                // The full path shows as the form's tooltip while Label1 shows just the file name.
                ToolTip1.SetToolTip(this, OpenFileDialog1.FileName);
            }
        }
        private void Button2_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.MessageBox.Show("(C) 2004 Example Software.\n\rAll rights reserved.");
        }
        private void Button3_Click(object sender, System.EventArgs e) {
            string text;
            System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
            // autoConvert true also accepts clipboard data that can be converted to text. Mono
            // gives no data object at all for an empty clipboard.
            if (iData != null && iData.GetDataPresent(System.Windows.Forms.DataFormats.Text, true)) {
                text = iData.GetData(System.Windows.Forms.DataFormats.Text, true).ToString();
            } else {
                System.Windows.Forms.MessageBox.Show("No available data in clipboard.");
                return;
            }
            // Upper-casing matches the "X2" output, since CompareStrings is case-sensitive; any
            // other difference, extra characters included, still reports a mismatch.
            text = text.ToUpper();
            if (Borland.Delphi.Units.System.CompareStrings(text, TextBox1.Text) == 0) {
                text = "matches.";
            } else {
                text = "differs.";
            }
            text = ("The file hash " + text);
            System.Windows.Forms.MessageBox.Show(text);
        }
        private void TWinForm_Load(object sender, System.EventArgs e) {
        }
        private void LinkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            // Passes the label's text to Process.Start, then shows the label in its visited color.
            System.Diagnostics.Process.Start(LinkLabel1.Text);
            LinkLabel1.LinkColor = LinkLabel1.VisitedLinkColor;
        }
        /// <summary>
        /// Disposing the container releases ToolTip1; base.Dispose still handles the form and its
        /// controls.
        /// </summary>
        protected override void Dispose(bool Disposing) {
            if (Disposing) {
                if ((this.components != null)) {
                    this.components.Dispose();
                }
            }
            base.Dispose(Disposing);
        }
        public TWinForm() {
            InitializeComponent();
        }
        /// <summary>
        /// Forces the unit initializer, and through it the runtime setup, before any form is
        /// created.
        /// </summary>
        static TWinForm() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinForm.Units.WinForm).TypeHandle);
        }
        /// <summary>
        /// Assembles four bytes little-endian: bytes 01 02 00 00 give 1 + 2*256 = 513. A top byte
        /// of 0x80 or more lands in the sign bit, so FF FF FF FF gives -1.
        /// </summary>
        private static int ReadInt32(ref HashBuffer buffer, byte offset) {
            return buffer.bufferout[offset] + (buffer.bufferout[offset + 1] << 8) + (buffer.bufferout[offset + 2] << 16) + (buffer.bufferout[offset + 3] << 24);
        }
        /// <summary>
        /// GetMetaType finds this class by the name "TWinForm" + "Meta" and reads Instance, which
        /// the static constructor fills before running TWinForm's own static constructor.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TWinFormMeta : Borland.Delphi.TClassHelperBase {
            public static TWinFormMeta Instance;
            public TWinFormMeta() {
                this.FInstanceTypeHandle = typeof(TWinForm).TypeHandle;
            }
            static TWinFormMeta() {
                Instance = new TWinFormMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWinForm).TypeHandle);
            }
            public virtual object CreateInstance() {
                return new TWinForm();
            }
        }
    }

    /// <summary>
    /// Carries the hash bytes from Button1_Click to ReadInt32.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct HashBuffer {
        public byte[] bufferout;
    }
}
