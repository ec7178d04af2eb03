using System;
using System.Drawing;
using System.Windows.Forms;
using ResourceTranslator.ConfigAppl;

namespace ResourceTranslator
{
    /// <summary>
    /// Options dialog: the folder of the standard resource files; OK stores it in Appl.Directories.SourceDir
    /// </summary>
    public class FormOptions : Form
    {
        private System.Windows.Forms.TextBox textBoxSourceDir;
        private System.Windows.Forms.Label labelSourceDir;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        protected Config        Appl;

        public FormOptions(Config Appl)
        {
            InitializeComponent();
            this.Appl = Appl;
            textBoxSourceDir.Text = Appl.Directories.SourceDir;
        }

        /// <summary>
        /// Only OK writes back; Cancel closes through its DialogResult and leaves Appl unchanged.
        /// </summary>
        void buttonOK_Click(object sender, EventArgs e)
        {
            // The text is stored as typed: an empty or non-existing folder is accepted.
            Appl.Directories.SourceDir = textBoxSourceDir.Text;
            DialogResult = DialogResult.OK;
        }

        void InitializeComponent()
        {
            this.textBoxSourceDir = new System.Windows.Forms.TextBox();
            this.labelSourceDir = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSourceDir
            // 
            this.labelSourceDir.Location = new System.Drawing.Point(12, 15);
            this.labelSourceDir.Name = "labelSourceDir";
            this.labelSourceDir.Size = new System.Drawing.Size(100, 18);
            this.labelSourceDir.Text = "Source directory";
            // 
            // textBoxSourceDir
            // 
            this.textBoxSourceDir.Location = new System.Drawing.Point(118, 12);
            this.textBoxSourceDir.Name = "textBoxSourceDir";
            this.textBoxSourceDir.Size = new System.Drawing.Size(350, 20);
            this.textBoxSourceDir.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(312, 48);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(393, 48);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // FormOptions
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(480, 83);
            this.Controls.Add(this.labelSourceDir);
            this.Controls.Add(this.textBoxSourceDir);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
        }
    }
}
