/*
 * Lays out the precarriage row of the linescanner settings form, swapping which of the length and
 * line-count inputs sits under the width-of-line column. Input changes re-arrange the row, refresh
 * enabled states or start the auto-apply timer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DordeLio
{
	public partial class FormConfigLinescanner : FormImagerOptions
	{
		// =======================================================
		#region panelsStuff
		// For correction of position of the row with controls for position and control of precarriage.

		private void Arrange_panelPresentPrecarriage()
		{
			// In length/width mode the length input takes the aligned column, and the other input
			// follows its unit label with a 25-pixel gap. For example, a unit label whose Right is
			// 200 puts the next input at Left 225.
			if (radioButtonPresentModeLengthWidth.Checked)
			{
				numericUpDownPrecarriageLength.Left = numericUpDownWidthOfLine.Left;
				labelPrecarriageLengthUnit.Left = labelWidthOfLineUnit.Left;
				numericUpDownPrecarriageLines.Left = labelPrecarriageLengthUnit.Right + 25;
				labelPrecarriageLinesUnit.Left = numericUpDownPrecarriageLines.Right + 5;
			}
			else
			{
				numericUpDownPrecarriageLines.Left = numericUpDownWidthOfLine.Left;
				labelPrecarriageLinesUnit.Left = labelWidthOfLineUnit.Left;
				numericUpDownPrecarriageLength.Left = labelPrecarriageLinesUnit.Right + 25;
				labelPrecarriageLengthUnit.Left = numericUpDownPrecarriageLength.Right + 5;
			}
		}

		#endregion		// "panelsStuff"
		#region INIaccess

		private void textBoxPresentationUnit_TextChanged(object sender, EventArgs e)
		{
			Arrange_panelPresentPrecarriage();
			Enabling();
		}


		#endregion		// INIaccess

		private void l(object sender, EventArgs e)
		{
		}


		private void checkBoxReprocessMerging_CheckedChanged(object sender, EventArgs e)
		{
			StartTimerAutoApply();
		}

	}

}
