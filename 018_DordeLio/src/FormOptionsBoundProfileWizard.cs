/*
 * Dialog that builds a batch of profile-bound measuring objects from its inputs. Prefix text and
 * area width are filled in automatically from the profile radio buttons and the area count until
 * the user edits them; the UserPrefix and UserWidth flags latch that edit and stop the automatic
 * updates. When Create is clicked, CreateMeasureAreas fills MObjects and
 * DeleteExistingMeasureAreas before the dialog closes with OK, and the caller reads those two
 * fields.
 */
using System;
using System.Windows.Forms;
using ConfigFile;
using System.Resources;

namespace DordeLio
{
	public partial class FormOptionsBoundProfileWizard : Form
	{
		public ResourceManager rm;
		public ConfigConf.MeasuringObject[] MObjects;
		protected bool UserPrefix;
		protected bool UserWidth;
		public bool DeleteExistingMeasureAreas;

		public FormOptionsBoundProfileWizard()
		{
			InitializeComponent();

			// Flags are reset after InitializeComponent, so anything latched while the designer
			// code ran is cleared.
			MObjects = null;
			UserWidth = false;
			UserPrefix = false;
			DeleteExistingMeasureAreas = false;
			// Starting with six items [I0..I5], this yields [I1, I5, I2, I3, I4] and selects I4;
			// because Mode is cast from SelectedIndex + 1, this reordered position, not the
			// resource order, decides the mode.
			object insObj1 = comboBoxMeasureMode.Items[5];
			comboBoxMeasureMode.Items.RemoveAt(5);
			comboBoxMeasureMode.Items.Insert(2, insObj1);
			comboBoxMeasureMode.Items.RemoveAt(0);
			comboBoxMeasureMode.SelectedIndex = 4;
		}
		public void CreateMeasureAreas()
		{
			int n = (int)numericUpDownNumber.Value;
			MObjects = new ConfigConf.MeasuringObject[n];
			for (int m = 0; m < n; m++)
			{
				MObjects[m] = new ConfigConf.MeasuringObject();
				MObjects[m].Mode = (ConfigConf.MeasureMode)(comboBoxMeasureMode.SelectedIndex + 1);
				if (radioButtonMeasureMode2Min.Checked)
					MObjects[m].Mode2 = ConfigConf.MeasureMode2.Min;
				else if (radioButtonMeasureMode2Max.Checked)
					MObjects[m].Mode2 = ConfigConf.MeasureMode2.Max;
				else
					MObjects[m].Mode2 = ConfigConf.MeasureMode2.Mean;
				MObjects[m].MRect = new ConfigFile.Rect(-1, -1, -1, -1);
				MObjects[m].BindToProfile = true;
				int profileIdx = (radioButtonBindToProfile1.Checked)? 0: 1;
				MObjects[m].ProfileIndex = profileIdx;
				// Places each area at the centre of an equal slice of 0..100; with n = 4 the
				// locations are 12.5, 37.5, 62.5 and 87.5.
				MObjects[m].AtProfileLoc = (float)((m * 100.0 + 50.0) / (float)n);	// center of area
				decimal val = numericUpDownAtProfileSize.Value;
				MObjects[m].AtProfileSize = decimal.ToSingle(val);
				val = numericUpDownAtProfileSizeMin.Value;
				MObjects[m].AtProfileSizeMin = decimal.ToInt16(val);
				int j = m;
				// The name is the prefix followed by the zero-based index, so prefix "P" gives
				// "P0", "P1", and so on.
				MObjects[m].Name = textBoxMeasureAreaName.Text + j;
			}
			DeleteExistingMeasureAreas = checkBoxDeleteExisting.Checked;
		}
		private void radioButtonBindToProfile_CheckedChanged(object sender, EventArgs e)
		{
			// Once the user has typed their own prefix, changing the profile no longer overwrites
			// it.
			if (UserPrefix)
				return;
			string newText;
			if (radioButtonBindToProfile1.Checked)
				newText = radioButtonBindToProfile1.Text;
			else
				newText = radioButtonBindToProfile2.Text;
			textBoxMeasureAreaName.Text = newText;
		}
		private void buttonCreate_Click(object sender, EventArgs e)
		{
			CreateMeasureAreas();
		}
		private void numericUpDownNumber_ValueChanged(object sender, EventArgs e)
		{
			const int	w = 100;
			if (UserWidth)
				return;
			decimal num = numericUpDownNumber.Value;
			// Suggests equal widths that fill 100; with 3 areas the value is 100/3. Setting Value
			// raises numericUpDownAtProfileSize_ValueChanged, which finds no difference and leaves
			// UserWidth false.
			decimal val = (decimal)w / num;
			numericUpDownAtProfileSize.Value = val;
		}
		private void textBoxMeasureAreaName_TextChanged(object sender, EventArgs e)
		{
			// Text set by radioButtonBindToProfile_CheckedChanged matches a radio label and does
			// not latch; any other text sets UserPrefix, and nothing resets it.
			if (textBoxMeasureAreaName.Text != radioButtonBindToProfile1.Text &&
				textBoxMeasureAreaName.Text != radioButtonBindToProfile2.Text)
				UserPrefix = true;
		}
		private void numericUpDownAtProfileSize_ValueChanged(object sender, EventArgs e)
		{
			const int	w = 100;
			decimal num = numericUpDownNumber.Value;
			decimal val = (decimal)w / num;
			// Any value that differs from 100 / count by more than the tolerance counts as a user
			// edit and stops the automatic width updates.
			if (Math.Abs((float)(numericUpDownAtProfileSize.Value - val)) > 0.0000001)
				UserWidth = true;
		}
	}
}
