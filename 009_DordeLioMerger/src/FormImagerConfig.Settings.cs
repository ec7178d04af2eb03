using System;
using System.Drawing;
using System.Windows.Forms;

namespace DordeLio.Merger
{
	public unsafe partial class FormImagerConfig
	{
		protected Point SlitMin, SlitMax;

		/// <summary>
		/// Settings to controls: name, target position, rotation and the zoom window, which spans
		/// the whole source frame.
		/// </summary>
		protected void FillDialog()
		{
			DontEnable = true;
			textBoxInstanceName.Text = ImgData.Name;
			SetNumericUpDown(numericUpDownTargetPosX, ImgData.Location.X);
			SetNumericUpDown(numericUpDownTargetPosY, ImgData.Location.Y);

			RotationButton(orientationMode).Checked = true;
			SetNumericUpDown(numericUpDownRotateUserDef, (decimal)orientation);

			numericUpDownZoomLeft.Maximum = numericUpDownZoomRight.Maximum = hScrollBarZoomHorz.Maximum = ImgData.Size.Width;
			numericUpDownZoomTop.Maximum = numericUpDownZoomBottom.Maximum = hScrollBarZoomVert.Maximum = ImgData.Size.Height;
			numericUpDownZoomLeft.Value = 0;
			numericUpDownZoomTop.Value = 0;
			numericUpDownZoomRight.Value = numericUpDownZoomRight.Maximum;
			numericUpDownZoomBottom.Value = numericUpDownZoomBottom.Maximum;
			radioButtonZoomOff.Checked = true;
			DontEnable = false;
			Enabling();
		}

		/// <summary>
		/// Controls to settings: a new target position moves the imager in the merged image; a new
		/// rotation turns its outline in the merger's preview.
		/// </summary>
		protected void EarnDialog()
		{
			Point location = new Point((int)numericUpDownTargetPosX.Value, (int)numericUpDownTargetPosY.Value);
			if (location != ImgData.Location)
			{
				ImgData.Location = location;
				raise_OnConfigChanged(ImagerIndex);
			}

			global::TRotationMode mode = global::TRotationMode.rmUserDef;
			foreach (global::TRotationMode m in Enum.GetValues(typeof(global::TRotationMode)))
			{
				if (m != global::TRotationMode.rmReltative && RotationButton(m).Checked)
					mode = m;
			}
			double angle = RotationAngle(mode);
			if (mode != orientationMode || angle != orientation)
			{
				orientationMode = mode;
				orientation = angle;
				raise_OnUserRotation(ImagerIndex, -(decimal)angle);
			}
		}

		protected RadioButton RotationButton(global::TRotationMode mode)
		{
			switch (mode)
			{
				case global::TRotationMode.rmOff: return radioButtonRotateOff;
				case global::TRotationMode.rmCW90: return radioButtonRotateCW90;
				case global::TRotationMode.rmACW90: return radioButtonRotateACW90;
				case global::TRotationMode.rmCW180: return radioButtonRotate180;
				case global::TRotationMode.rmCWHorzDia: return radioButtonRotateCWHorzDia;
				case global::TRotationMode.rmCWVertDia: return radioButtonRotateCWVertDia;
				case global::TRotationMode.rmACWHorzDia: return radioButtonRotateACWHorzDia;
				case global::TRotationMode.rmACWVertDia: return radioButtonRotateACWVertDia;
				default: return radioButtonRotateUserDef;
			}
		}

		/// <summary>
		/// Angle in degrees, clockwise positive. A diagonal mode turns the frame's diagonal onto
		/// the horizontal or the vertical.
		/// </summary>
		protected double RotationAngle(global::TRotationMode mode)
		{
			double dia = Math.Atan2(ImgData.Size.Height, ImgData.Size.Width) * 180.0 / Math.PI;
			switch (mode)
			{
				case global::TRotationMode.rmCW90: return 90.0;
				case global::TRotationMode.rmACW90: return -90.0;
				case global::TRotationMode.rmCW180: return 180.0;
				case global::TRotationMode.rmCWHorzDia: return dia;
				case global::TRotationMode.rmCWVertDia: return 90.0 - dia;
				case global::TRotationMode.rmACWHorzDia: return -dia;
				case global::TRotationMode.rmACWVertDia: return dia - 90.0;
				case global::TRotationMode.rmUserDef: return (double)numericUpDownRotateUserDef.Value;
				default: return 0.0;
			}
		}

		/// <summary>
		/// Reads the slit end points the line scanner of imagerIndex detected.
		/// </summary>
		protected bool GetSlit(int imagerIndex, out Point min, out Point max)
		{
			global::tagPOINT pMin = new global::tagPOINT(), pMax = new global::tagPOINT();
			MergedImager imager = Data.Imagers[imagerIndex];
			if (imager.IsConnected)
			{
				imager.GetLinescannerSlitMin(&pMin);
				imager.GetLinescannerSlitMax(&pMax);
			}
			min = new Point(pMin.x, pMin.y);
			max = new Point(pMax.x, pMax.y);
			return min != max;
		}

		/// <summary>
		/// The slit's offset to the master's slit in the merged image, across the direction in
		/// which the two imagers lie side by side.
		/// </summary>
		protected void FillSlitOffsetTo()
		{
			Point min, max, mstMin, mstMax;
			if (!GetSlit(ImagerIndex, out min, out max) || !GetSlit(MasterIndex, out mstMin, out mstMax))
			{
				SlitOffset = 0;
				labelSlitOffsetTo_.Text = "-";
				buttonSlitAdjustOffsetTo.Enabled = false;
				return;
			}
			bool sideBySide = Math.Abs(ImgData.Location.X - MstData.Location.X) > Math.Abs(ImgData.Location.Y - MstData.Location.Y);
			int pos = sideBySide ? ImgData.Location.Y + (min.Y + max.Y) / 2 : ImgData.Location.X + (min.X + max.X) / 2;
			int mstPos = sideBySide ? MstData.Location.Y + (mstMin.Y + mstMax.Y) / 2 : MstData.Location.X + (mstMin.X + mstMax.X) / 2;
			SlitOffset = mstPos - pos;
			labelSlitOffsetTo_.Text = SlitOffset.ToString();
			buttonSlitAdjustOffsetTo.Enabled = SlitOffset != 0;
		}

		/// <summary>
		/// The slit's angle to the nearer of the horizontal and the vertical, in degrees.
		/// </summary>
		protected double SlitAngle()
		{
			int dx = SlitMax.X - SlitMin.X, dy = SlitMax.Y - SlitMin.Y;
			if (Math.Abs(dx) >= Math.Abs(dy))
				return Math.Atan2(dy, dx) * 180.0 / Math.PI;
			return -Math.Atan2(dx, dy) * 180.0 / Math.PI;
		}

		private void timerSlit_Tick(object sender, EventArgs e)
		{
			bool found = GetSlit(ImagerIndex, out SlitMin, out SlitMax);
			bool horizontal = Math.Abs(SlitMax.X - SlitMin.X) >= Math.Abs(SlitMax.Y - SlitMin.Y);
			labelSlitAngleHorzLine.Visible = found && horizontal;
			labelSlitAngleVertLine.Visible = found && !horizontal;
			labelSlitAngle_.Text = found ? SlitAngle().ToString("F2") : "-";
			buttonAutoAdjustSlitAngle.Enabled = found;
			if (groupBoxAutoShift.Visible)
				FillSlitOffsetTo();
		}

		/// <summary>
		/// Turns the frame by the slit's angle, as a user rotation, so the slit lies straight.
		/// </summary>
		private void buttonAutoAdjustSlitAngle_Click(object sender, EventArgs e)
		{
			if (!GetSlit(ImagerIndex, out SlitMin, out SlitMax))
				return;
			decimal angle = (radioButtonRotateUserDef.Checked ? numericUpDownRotateUserDef.Value : (decimal)orientation) - (decimal)SlitAngle();
			radioButtonRotateUserDef.Checked = true;
			SetNumericUpDown(numericUpDownRotateUserDef, angle);
			Enabling();
		}
	}
}
