/*
 * Read-only window listing a device's serial number, firmware revision, three model strings,
 * temperature range and device type. Both constructors build the controls and then apply
 * translated texts. Only the constructor given a device fills the text boxes, so the other leaves
 * them empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Windows.Forms;

using PyrometerCommunication.CTxM;

using MRG.Controls.UI;

namespace CompactPlusConnect.CTxM {
	public class InformationForm : Form {
		PyrometerCommunication.CTxM.CTxMDevice ctxMDevice;
		State state;

		Label FirmwareLabel;
		Label SerialLabel;
		TextBox FirmwareTextbox;
		TextBox SerialTextbox;
		Label TemperatureRangeLabel;
		TextBox TemperatureRangeTextbox;

		Label ModelString1Label;
		Label ModelString2Label;
		Label ModelString3Label;
		TextBox ModelString1Textbox;
		TextBox ModelString2Textbox;
		TextBox ModelString3Textbox;

		private Dictionary<string, string> LanguageStrings = new Dictionary<String, String>();

		Label DeviceTypeLabel;
		TextBox DeviceTypeTextbox;


		public InformationForm(State state) {
			this.state = state;
			// The controls are created here, so this must run before ApplyLanguage and
			// ApplyDeviceInfo use them.
			this.InitializeComponent();
			this.ApplyLanguage();
		}

		public InformationForm(State state, CTxMDevice ctxMDevice) {
			this.ctxMDevice = ctxMDevice;
			this.state = state;
			this.InitializeComponent();
			this.ApplyLanguage();
			this.ApplyDeviceInfo();
		}

		private void ApplyLanguage() {
			this.state.ApplyLanguage(this, typeof(InformationForm).FullName);
		}


		private void ApplyDeviceInfo() {
			this.SerialTextbox.Text = this.ctxMDevice.ctxMConfiguration.SerialNumber.ToString();
			this.FirmwareTextbox.Text = this.ctxMDevice.ctxMConfiguration.FirmwareRevision.ToString();

			// The configuration needs at least three model strings, or this indexing throws.
			this.ModelString1Textbox.Text = this.ctxMDevice.ctxMConfiguration.ModelStrings[0];
			this.ModelString2Textbox.Text = this.ctxMDevice.ctxMConfiguration.ModelStrings[1];
			this.ModelString3Textbox.Text = this.ctxMDevice.ctxMConfiguration.ModelStrings[2];

			ModelInfo info = this.ctxMDevice.ctxMConfiguration.ModelInfo;
			// Shown as the minimum and the maximum joined by a spaced hyphen.
			this.TemperatureRangeTextbox.Text = info.minTemp + " - " + info.maxTemp;

			this.DeviceTypeTextbox.Text = this.ctxMDevice.GetDeviceInfo().GetTypeName();
			
		}

		// Clean up any resources being used.
		protected override void Dispose(Boolean disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Each control's text, position and size come from the form's resources under that
		/// control's name, and every text box is set to read-only.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationForm));
			this.FirmwareLabel = new System.Windows.Forms.Label();
			this.SerialLabel = new System.Windows.Forms.Label();
			this.FirmwareTextbox = new System.Windows.Forms.TextBox();
			this.SerialTextbox = new System.Windows.Forms.TextBox();
			this.TemperatureRangeLabel = new System.Windows.Forms.Label();
			this.TemperatureRangeTextbox = new System.Windows.Forms.TextBox();
			this.ModelString1Label = new System.Windows.Forms.Label();
			this.ModelString2Label = new System.Windows.Forms.Label();
			this.ModelString3Label = new System.Windows.Forms.Label();
			this.ModelString1Textbox = new System.Windows.Forms.TextBox();
			this.ModelString2Textbox = new System.Windows.Forms.TextBox();
			this.ModelString3Textbox = new System.Windows.Forms.TextBox();
			this.DeviceTypeLabel = new System.Windows.Forms.Label();
			this.DeviceTypeTextbox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// FirmwareLabel
			// 
			resources.ApplyResources(this.FirmwareLabel, "FirmwareLabel");
			this.FirmwareLabel.Name = "FirmwareLabel";
			// 
			// SerialLabel
			// 
			resources.ApplyResources(this.SerialLabel, "SerialLabel");
			this.SerialLabel.Name = "SerialLabel";
			// 
			// FirmwareTextbox
			// 
			resources.ApplyResources(this.FirmwareTextbox, "FirmwareTextbox");
			this.FirmwareTextbox.Name = "FirmwareTextbox";
			this.FirmwareTextbox.ReadOnly = true;
			// 
			// SerialTextbox
			// 
			resources.ApplyResources(this.SerialTextbox, "SerialTextbox");
			this.SerialTextbox.Name = "SerialTextbox";
			this.SerialTextbox.ReadOnly = true;
			// 
			// TemperatureRangeLabel
			// 
			resources.ApplyResources(this.TemperatureRangeLabel, "TemperatureRangeLabel");
			this.TemperatureRangeLabel.Name = "TemperatureRangeLabel";
			// 
			// TemperatureRangeTextbox
			// 
			resources.ApplyResources(this.TemperatureRangeTextbox, "TemperatureRangeTextbox");
			this.TemperatureRangeTextbox.Name = "TemperatureRangeTextbox";
			this.TemperatureRangeTextbox.ReadOnly = true;
			// 
			// ModelString1Label
			// 
			resources.ApplyResources(this.ModelString1Label, "ModelString1Label");
			this.ModelString1Label.Name = "ModelString1Label";
			// 
			// ModelString2Label
			// 
			resources.ApplyResources(this.ModelString2Label, "ModelString2Label");
			this.ModelString2Label.Name = "ModelString2Label";
			// 
			// ModelString3Label
			// 
			resources.ApplyResources(this.ModelString3Label, "ModelString3Label");
			this.ModelString3Label.Name = "ModelString3Label";
			// 
			// ModelString1Textbox
			// 
			resources.ApplyResources(this.ModelString1Textbox, "ModelString1Textbox");
			this.ModelString1Textbox.Name = "ModelString1Textbox";
			this.ModelString1Textbox.ReadOnly = true;
			// 
			// ModelString2Textbox
			// 
			resources.ApplyResources(this.ModelString2Textbox, "ModelString2Textbox");
			this.ModelString2Textbox.Name = "ModelString2Textbox";
			this.ModelString2Textbox.ReadOnly = true;
			// 
			// ModelString3Textbox
			// 
			resources.ApplyResources(this.ModelString3Textbox, "ModelString3Textbox");
			this.ModelString3Textbox.Name = "ModelString3Textbox";
			this.ModelString3Textbox.ReadOnly = true;
			// 
			// DeviceTypeLabel
			// 
			resources.ApplyResources(this.DeviceTypeLabel, "DeviceTypeLabel");
			this.DeviceTypeLabel.Name = "DeviceTypeLabel";
			// 
			// DeviceTypeTextbox
			// 
			resources.ApplyResources(this.DeviceTypeTextbox, "DeviceTypeTextbox");
			this.DeviceTypeTextbox.Name = "DeviceTypeTextbox";
			this.DeviceTypeTextbox.ReadOnly = true;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.DeviceTypeTextbox);
			this.Controls.Add(this.DeviceTypeLabel);
			this.Controls.Add(this.ModelString3Textbox);
			this.Controls.Add(this.ModelString2Textbox);
			this.Controls.Add(this.ModelString1Textbox);
			this.Controls.Add(this.ModelString3Label);
			this.Controls.Add(this.ModelString2Label);
			this.Controls.Add(this.ModelString1Label);
			this.Controls.Add(this.TemperatureRangeTextbox);
			this.Controls.Add(this.TemperatureRangeLabel);
			this.Controls.Add(this.SerialTextbox);
			this.Controls.Add(this.FirmwareTextbox);
			this.Controls.Add(this.SerialLabel);
			this.Controls.Add(this.FirmwareLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "InformationForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
