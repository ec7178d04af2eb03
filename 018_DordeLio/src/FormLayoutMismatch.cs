/*
 * Asks the user how to resolve a layout mismatch for a named device and keeps the choice in a
 * shared ConfigAppl.Msg object. ShowMessage either returns the stored answer without showing
 * anything or shows this modal dialog, whose three buttons close it with Yes, No or Cancel. The
 * Load handler puts the device name into two label texts loaded from resources, and ProcessCmdKey
 * lets outside code see command keys before the form handles them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DordeLio
{
    public class FormLayoutMismatch : System.Windows.Forms.Form {
        private ConfigAppl.Msg message;
        private string deviceName;
        private System.Windows.Forms.Label messageTextLabel;
        private System.Windows.Forms.Button keepDeviceButton;
        private System.Windows.Forms.Button keepSoftwareButton;
        private System.Windows.Forms.Button cancalButton;
        private System.Windows.Forms.Label keepDeviceLabel;
        private System.Windows.Forms.Label keepSoftwareLabel;
        private System.Windows.Forms.Label cancelLabel;
        private System.Windows.Forms.CheckBox neverAsksAgainCheckBox;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Only the two-argument constructor sets message, so call this on a form built that way. A
        /// non-Cancel answer is saved in message, and a checked box clears Ask so later calls
        /// return that answer without showing the dialog. Cancel is returned to the caller but
        /// never stored.
        /// </summary>
        public DialogResult ShowMessage() {
            if (!this.message.Ask) {
                return this.message.Answ;
            }
            DialogResult dlgResult = this.ShowDialog();
            if (dlgResult != DialogResult.Cancel) {
                this.message.Answ = dlgResult;
                this.message.Ask = (this.neverAsksAgainCheckBox.Checked? false : true);
            } // else answ doesn't change
            return dlgResult;
        }

        public FormLayoutMismatch(
            string deviceName,
            ConfigAppl.Msg message)
        {
            // If building the controls fails, the form is disposed before rethrowing, so the
            // partly built form is released before the exception reaches the caller.
            try {
                InitializeComponent();
                this.deviceName = deviceName;
                this.message = message;
            } 
            catch {
                base.Dispose(true);
                throw;
            }
        }
        public FormLayoutMismatch() {
            try {
                InitializeComponent();
            } catch {
                base.Dispose(true);
                throw;
            }
        }


        protected override void Dispose(bool disposing) {
            try {
                 if(disposing) {
                     if(components!=null) 
                        components.Dispose();
                 }
            }
            finally {
                base.Dispose(disposing);
            }
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLayoutMismatch));
            this.messageTextLabel = new System.Windows.Forms.Label();
            this.keepDeviceButton = new System.Windows.Forms.Button();
            this.keepSoftwareButton = new System.Windows.Forms.Button();
            this.cancalButton = new System.Windows.Forms.Button();
            this.keepDeviceLabel = new System.Windows.Forms.Label();
            this.keepSoftwareLabel = new System.Windows.Forms.Label();
            this.cancelLabel = new System.Windows.Forms.Label();
            this.neverAsksAgainCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // messageTextLabel
            // 
            resources.ApplyResources(this.messageTextLabel, "messageTextLabel");
            this.messageTextLabel.Name = "messageTextLabel";
            // 
            // keepDeviceButton
            // 
            this.keepDeviceButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            resources.ApplyResources(this.keepDeviceButton, "keepDeviceButton");
            this.keepDeviceButton.Name = "keepDeviceButton";
            this.keepDeviceButton.UseVisualStyleBackColor = true;
            // 
            // keepSoftwareButton
            // 
            this.keepSoftwareButton.DialogResult = System.Windows.Forms.DialogResult.No;
            resources.ApplyResources(this.keepSoftwareButton, "keepSoftwareButton");
            this.keepSoftwareButton.Name = "keepSoftwareButton";
            this.keepSoftwareButton.UseVisualStyleBackColor = true;
            // 
            // cancalButton
            // 
            this.cancalButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancalButton, "cancalButton");
            this.cancalButton.Name = "cancalButton";
            this.cancalButton.UseVisualStyleBackColor = true;
            // 
            // keepDeviceLabel
            // 
            resources.ApplyResources(this.keepDeviceLabel, "keepDeviceLabel");
            this.keepDeviceLabel.Name = "keepDeviceLabel";
            // 
            // keepSoftwareLabel
            // 
            resources.ApplyResources(this.keepSoftwareLabel, "keepSoftwareLabel");
            this.keepSoftwareLabel.Name = "keepSoftwareLabel";
            // 
            // cancelLabel
            // 
            resources.ApplyResources(this.cancelLabel, "cancelLabel");
            this.cancelLabel.Name = "cancelLabel";
            // 
            // neverAsksAgainCheckBox
            // 
            resources.ApplyResources(this.neverAsksAgainCheckBox, "neverAsksAgainCheckBox");
            this.neverAsksAgainCheckBox.Name = "neverAsksAgainCheckBox";
            this.neverAsksAgainCheckBox.UseVisualStyleBackColor = true;
            // 
            // FormLayoutMismatch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.neverAsksAgainCheckBox);
            this.Controls.Add(this.cancelLabel);
            this.Controls.Add(this.keepSoftwareLabel);
            this.Controls.Add(this.keepDeviceLabel);
            this.Controls.Add(this.cancalButton);
            this.Controls.Add(this.keepSoftwareButton);
            this.Controls.Add(this.keepDeviceButton);
            this.Controls.Add(this.messageTextLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormLayoutMismatch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormLayoutMismatch_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private void FormLayoutMismatch_Load(object sender, System.EventArgs e) {
            // The resource texts are used as format strings, so a {0} in them is replaced by
            // deviceName when the form loads.
            this.messageTextLabel.Text = string.Format(this.messageTextLabel.Text, this.deviceName);
            this.cancelLabel.Text = string.Format(this.cancelLabel.Text, this.deviceName);
        }
                
		[return: MarshalAs(UnmanagedType.U1)]
		public delegate bool KeyEventHandler(ref Message msg, Keys keyData);
        
        [field: NonSerialized]
		public event KeyEventHandler OnCmdKey;

        [return: MarshalAs(UnmanagedType.U1)]
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
		    // Copying the event to a local makes the null check and the call use the same
		    // delegate. A handler that returns true consumes the key and skips the base
		    // processing.
		    KeyEventHandler handler = OnCmdKey;
		    return (handler != null && handler(ref msg, keyData)) || base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
