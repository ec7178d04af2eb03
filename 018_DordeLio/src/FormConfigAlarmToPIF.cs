using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DordeLio.FilterGraph;
using DordeLio.ConfigConf;

namespace DordeLio
{
	/// <summary>
	/// Small popup under an alarm line's PIF label: one check box per analog and digital output
	/// channel (at most 16 each), bound to the bits of MeasuringAlarms.PIFAOChannels/PIFDOChannels.
	/// </summary>
	public class FormConfigAlarmToPIF : Form
	{
		protected MeasuringAlarms Alarms;

		public event EventHandler OnPIFChannelsChanged;

		public FormConfigAlarmToPIF(TDordeLioFilterGraph imagerFG, Point location, MeasuringAlarms alarms, int alarmIndex,
			ushort aoCount, ushort doCount, ResourceManager rm)
		{
			Alarms = alarms;

			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.FlowDirection = FlowDirection.TopDown;
			panel.AutoSize = true;
			panel.Dock = DockStyle.Fill;
			// Capped at 16 because each channel is one bit of a ushort mask.
			for (byte i = 0; i < 16 && i < aoCount; i++)
				panel.Controls.Add(CreateChannelCheckBox(imagerFG.GetPifPortString(PifPortType.AO, i), false, i));
			for (byte i = 0; i < 16 && i < doCount; i++)
				panel.Controls.Add(CreateChannelCheckBox(imagerFG.GetPifPortString(PifPortType.DO, i), true, i));

			Button buttonOK = new Button();
			buttonOK.Name = "buttonOK";
			// Falls back to "OK" when the resource lacks the string.
			buttonOK.Text = rm.GetString("Str_OK") ?? "OK";
			buttonOK.DialogResult = DialogResult.OK;
			panel.Controls.Add(buttonOK);

			Controls.Add(panel);
			AcceptButton = buttonOK;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			Text = rm.GetString("Str_PIF_ClickAlarmToPif");
			StartPosition = FormStartPosition.Manual;
			Location = location;
		}

		private CheckBox CreateChannelCheckBox(string text, bool digital, int channel)
		{
			CheckBox checkBox = new CheckBox();
			checkBox.Text = text;
			checkBox.AutoSize = true;
			// Channel n is bit n, e.g. channel 3 is 0x0008.
			checkBox.Checked = ((digital ? Alarms.PIFDOChannels : Alarms.PIFAOChannels) & (1 << channel)) != 0;
			checkBox.CheckedChanged += delegate
			{
				// Each box changes only its own bit. The mask is written into Alarms at once, so
				// closing the popup does not undo a click.
				ushort bit = (ushort)(1 << channel);
				if (digital)
					Alarms.PIFDOChannels = (ushort)(checkBox.Checked ? Alarms.PIFDOChannels | bit : Alarms.PIFDOChannels & ~bit);
				else
					Alarms.PIFAOChannels = (ushort)(checkBox.Checked ? Alarms.PIFAOChannels | bit : Alarms.PIFAOChannels & ~bit);
				// Raised for every single click, not once on OK.
				if (OnPIFChannelsChanged != null)
					OnPIFChannelsChanged(this, EventArgs.Empty);
			};
			return checkBox;
		}
	}
}
