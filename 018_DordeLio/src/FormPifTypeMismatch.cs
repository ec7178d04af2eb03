/*
 * Shows a modal choice between the PIF type reported by a device and the one stored in the layout,
 * with Yes meaning keep the device type and No meaning keep the layout type. The constructor
 * stores both sides' settings and a resource manager. On load, the label's template is filled with
 * the device identity, and each button gets its PIF description appended. Both buttons are then
 * widened to the widest description and centred. ShowMessage consults the shared Msg first and
 * only shows the dialog while its Ask flag is set.
 */
using DordeLio.ConfigAppl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace DordeLio
{
	public class FormPifTypeMismatch : System.Windows.Forms.Form

	{
		// Fields
		private System.Windows.Forms.CheckBox neverAsksAgainCheckBox;
		private System.Windows.Forms.Button buttonKeepLayoutPifType;
		private System.Windows.Forms.Button buttonKeepDevicePifType;
		private System.Windows.Forms.Label messageTextLabel;
		private string deviceName;
		private long serialNumber;
		private DordeLio.ConfigAppl.Msg message;
		private PifType devicePifType;
		private PifType layoutPifType;
		private byte devicePifDeviceCount;
		private byte layoutPifDeviceCount;
		private PifSerialParameters devicePifSerialParameters;
		private PifSerialParameters layoutPifSerialParameters;
		private short FirmwareRev;
		private int MaxWidth;
		private System.Resources.ResourceManager rm;
		private System.ComponentModel.IContainer components;

		// Methods
		public System.Windows.Forms.DialogResult ShowMessage()
		{
			System.Windows.Forms.DialogResult result;
			DordeLio.ConfigAppl.Msg msg;

			msg = this.message;
			// With Ask cleared the dialog is skipped and the previously remembered answer is
			// returned directly.
			if (!msg.Ask)
				return msg.Answ;
			result = this.ShowDialog();
			// A Cancel result leaves both the stored answer and the Ask flag unchanged, so the
			// question comes back next time.
			if (result != System.Windows.Forms.DialogResult.Cancel)
			{
				this.message.Answ = result;
				// Ticking the checkbox clears Ask, so later calls return this answer without
				// showing the dialog.
				this.message.Ask = !this.neverAsksAgainCheckBox.Checked;
			}
			return result;
		}

		/// <summary>
		/// The resource manager is needed by the Load handler for every PIF description, and
		/// nothing is shown until ShowMessage runs.
		/// </summary>
		public FormPifTypeMismatch(string deviceName, long serialNumber, short FirmwareRev, PifType devicePifType, byte devicePifDeviceCount, PifSerialParameters devicePifSerialParameters, PifType layoutPifType, byte layoutPifDeviceCount, PifSerialParameters layoutPifSerialParameters, DordeLio.ConfigAppl.Msg message, System.Resources.ResourceManager rm)
		{
			this.InitializeComponent();
			this.deviceName = deviceName;
			this.serialNumber = serialNumber;
			this.message = message;
			this.devicePifType = devicePifType;
			this.layoutPifType = layoutPifType;
			this.devicePifDeviceCount = devicePifDeviceCount;
			this.layoutPifDeviceCount = layoutPifDeviceCount;
			this.devicePifSerialParameters = devicePifSerialParameters;
			this.layoutPifSerialParameters = layoutPifSerialParameters;
			this.FirmwareRev = FirmwareRev;
			this.rm = rm;
		}

		/// <summary>
		/// Builds only the controls, leaving the device and layout fields at their defaults.
		/// </summary>
		public FormPifTypeMismatch()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources;

			resources = new System.ComponentModel.ComponentResourceManager(typeof(DordeLio.FormPifTypeMismatch));
			this.buttonKeepLayoutPifType = new System.Windows.Forms.Button();
			this.buttonKeepDevicePifType = new System.Windows.Forms.Button();
			this.messageTextLabel = new System.Windows.Forms.Label();
			this.neverAsksAgainCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			this.buttonKeepLayoutPifType.DialogResult = System.Windows.Forms.DialogResult.No;
			resources.ApplyResources(this.buttonKeepLayoutPifType, "buttonKeepLayoutPifType");
			this.buttonKeepLayoutPifType.Name = "buttonKeepLayoutPifType";
			this.buttonKeepLayoutPifType.UseVisualStyleBackColor = true;
			this.buttonKeepDevicePifType.DialogResult = System.Windows.Forms.DialogResult.Yes;
			resources.ApplyResources(this.buttonKeepDevicePifType, "buttonKeepDevicePifType");
			this.buttonKeepDevicePifType.Name = "buttonKeepDevicePifType";
			this.buttonKeepDevicePifType.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.messageTextLabel, "messageTextLabel");
			this.messageTextLabel.Name = "messageTextLabel";
			this.messageTextLabel.Click += new EventHandler(this.messageTextLabel_Click);
			resources.ApplyResources(this.neverAsksAgainCheckBox, "neverAsksAgainCheckBox");
			this.neverAsksAgainCheckBox.Name = "neverAsksAgainCheckBox";
			this.neverAsksAgainCheckBox.UseVisualStyleBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.neverAsksAgainCheckBox);
			this.Controls.Add(this.buttonKeepLayoutPifType);
			this.Controls.Add(this.buttonKeepDevicePifType);
			this.Controls.Add(this.messageTextLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormPifTypeMismatch";
			this.Load += new EventHandler(this.FormPifTypeMismatch_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void FormPifTypeMismatch_Load(object sender, EventArgs e)
		{
			string format;

			// The label's resource text serves as a composite format template whose placeholders
			// receive name, serial number and firmware revision.
			format = this.messageTextLabel.Text;
			this.messageTextLabel.Text = string.Format(format, this.deviceName, this.serialNumber, this.FirmwareRev);
			// MaxWidth is reset here and grows across both SetPifTypeButton calls before 40 pixels
			// of padding are added; for example, widths 180 and 210 give 250.
			this.MaxWidth = 0;
			this.SetPifTypeButton(this.buttonKeepDevicePifType, this.devicePifType, this.devicePifDeviceCount, this.devicePifSerialParameters);
			this.SetPifTypeButton(this.buttonKeepLayoutPifType, this.layoutPifType, this.layoutPifDeviceCount, this.layoutPifSerialParameters);
			this.MaxWidth += 40;
			this.SetPifTypeButtonSize(this.buttonKeepDevicePifType);
			this.SetPifTypeButtonSize(this.buttonKeepLayoutPifType);
		}

		private void SetPifTypeButton(System.Windows.Forms.Button button, PifType PifType, byte PifDeviceCount, PifSerialParameters PifSerialParams)
		{
			string str;
			string text;
			int width;

			switch (PifType)
			{
				case PifType.Intern:
					str = this.rm.GetString("Str_PIFType_Intern");
					break;
				case PifType.Stackable:
					// A count of 3 yields the localized stackable name followed by "(3x)".
					str = string.Format("{0} ({1}x)", this.rm.GetString("Str_PIFType_Stackable"), PifDeviceCount);
					break;
				case PifType.Digital:
					if (PifSerialParams.Terminator)
						text = "Str_On";
					else
						text = "Str_Off";
					// The extended-info template gets bus address, baud rate and a localized
					// on/off for the terminator, then is wrapped in parentheses after the digital
					// type name.
					str = string.Format(this.rm.GetString("Str_PIFType_Digital_ExtInfo"), PifSerialParams.BusAddress, PifSerialParams.Baudrate, this.rm.GetString(text));
					str = string.Format("{0} ({1})", this.rm.GetString("Str_PIFType_Digital"), str);
					break;
				default:
					str = this.rm.GetString("Str_PIFType_None");
					break;
			}
			// Only the appended description is measured below, not the button's whole caption.
			button.Text = button.Text + ("\n\n" + str);
			width = System.Windows.Forms.TextRenderer.MeasureText(str, button.Font).Width;
			if (this.MaxWidth <= width)
				this.MaxWidth = width;
		}

		private void SetPifTypeButtonSize(System.Windows.Forms.Button button)
		{
			int width;

			// Buttons only ever grow; one already wider than MaxWidth keeps its width.
			if (this.MaxWidth > button.Width)
				width = this.MaxWidth;
			else
				width = button.Width;
			button.Size = new Size(width, button.Height);
			// Halving the spare width centres the button; a form 400 wide with a 250-wide button
			// puts it at x = 75.
			button.Location = new Point((this.Width - button.Width) >> 1, button.Top);
		}

		private void messageTextLabel_Click(object sender, EventArgs e)
		{
		}
	}
}
