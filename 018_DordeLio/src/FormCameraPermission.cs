using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DordeLio
{
	/// <summary>
	/// Windows privacy setting for cameras: when the user denied camera access, the imager cannot
	/// open the device. This window tells so and opens the setting on request.
	/// </summary>
	public class FormCameraPermission : Form
	{
		private const string ConsentKey = @"Software\Microsoft\Windows\CurrentVersion\CapabilityAccessManager\ConsentStore\webcam";

		public FormCameraPermission()
		{
			Label label = new Label();
			label.Text = "Access to cameras is denied in the Windows privacy settings (Camera). Allow it and connect again.";
			label.Dock = DockStyle.Fill;
			label.Padding = new Padding(8);
			Button buttonSettings = new Button();
			buttonSettings.Text = "Open settings";
			buttonSettings.AutoSize = true;
			buttonSettings.Click += delegate
			{
				try
				{
					Process.Start("ms-settings:privacy-webcam");
				}
				catch (Exception)
				{
				}
			};
			Button buttonClose = new Button();
			buttonClose.Text = "Close";
			buttonClose.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.AutoSize = true;
			buttons.Controls.Add(buttonClose);
			buttons.Controls.Add(buttonSettings);
			Controls.Add(label);
			Controls.Add(buttons);
			CancelButton = buttonClose;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(400, 110);
			Text = "Camera access";
			Name = "FormCameraPermission";
		}

		/// <summary>
		/// False, after telling the user, when the privacy setting denies camera access; true
		/// otherwise, also where the setting does not exist.
		/// </summary>
		public static bool CheckCameraPermission()
		{
			string value = null;
			try
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConsentKey))
				{
					if (key != null)
						value = key.GetValue("Value") as string;
				}
			}
			catch (Exception)
			{
			}
			if (!string.Equals(value, "Deny", StringComparison.OrdinalIgnoreCase))
				return true;
			using (FormCameraPermission form = new FormCameraPermission())
				form.ShowDialog();
			return false;
		}
	}
}
