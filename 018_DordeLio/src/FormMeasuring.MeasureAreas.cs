/*
 * Moves measuring-area settings between the form's editing controls and the MeasuringObject array
 * in this.Objects, and keeps position-based references consistent when areas are removed.
 * FillMeasureArea loads one object into the controls. EarnMeasureArea writes the controls back,
 * converting the rectangle to resolution-relative form and temperatures back to Celsius, then
 * rebuilding the object's matrix. Measuring and calculated objects share one combined index space:
 * measuring objects from 0, then a separator slot, then calculated objects. Calculated-object
 * operands, super-area member lists, the standard, hot-spot and cold-spot indices, the
 * event-grabber combo and PIF output channels all hold positions that RemoveMeasureArea shifts
 * down past a removed slot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DordeLio;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;
using DordeLio.Temperature;
using ConfigFile;

namespace DordeLio
{
	public partial class FormMeasuring : FormImagerOptions, IWin32Window
	{
		/// <summary>
		/// Rebuilds meas.Super.Areas from checkedListBoxSuperArea, whose items must list, in order,
		/// the areas that AdminAreaOfSuperArea accepts for this super area. Each checked item
		/// contributes its area's index: with areas 0..3 and super area 2, eligible areas 0, 1 and
		/// 3 map to items 0, 1 and 2, so checking items 0 and 2 gives Areas = [0, 3]. DirtyMatrix
		/// is raised when the array is reallocated or an entry changes; a non-super mode or an
		/// empty selection clears Areas.
		/// </summary>
		protected void EarnSuperArea(int index)
		{
			MeasuringObject meas = this.Objects.Meas[index];
			// The count check rejects a list with more items than there are areas, since it could
			// not line up with the area array.
			if (meas.Mode == MeasureMode.Super && this.checkedListBoxSuperArea.Items != null && this.checkedListBoxSuperArea.Items.Count <= this.Objects.Meas.Length)
			{
				int checkedItemsCount = this.checkedListBoxSuperArea.CheckedItems.Count;
				if (checkedItemsCount != 0)
				{
					int[] array = meas.Super.Areas;
					// Reallocation happens only when the checked count changes; otherwise entries
					// are compared and overwritten in place, so an unchanged selection leaves
					// DirtyMatrix untouched.
					if (array == null || array.Length != checkedItemsCount)
					{
						meas.Super.Areas = new int[checkedItemsCount];
						meas.DirtyMatrix = true;
					}
					int itemIndex = 0;
					int areaIndex = 0;
					int baseIndex = 0;
					while (baseIndex < this.Objects.Meas.Length)
					{
						// itemIndex advances only for eligible areas, keeping it in step with the
						// list rows; areaIndex advances only for checked rows, so it stays below
						// the checked count allocated above.
						if (this.AdminAreaOfSuperArea(index, baseIndex))
						{
							if (this.checkedListBoxSuperArea.GetItemChecked(itemIndex))
							{
								int[] areas = meas.Super.Areas;
								if (areas[areaIndex] != baseIndex)
								{
									areas[areaIndex] = baseIndex;
									meas.DirtyMatrix = true;
								}
								areaIndex++;
							}
							itemIndex++;
						}
						baseIndex++;
					}
					return;
				}
			}
			// Reached for a non-super mode, a list too long for the area array, or no checked
			// items.
			meas.Super.Areas = null;
			meas.DirtyMatrix = true;
		}

		/// <summary>
		/// Decides whether a base area may be a member of a super area: it must be a different
		/// object, must not be a super area itself, and must have the same SecondaryObject setting
		/// as the super area. The U1 marshalling makes the returned bool a single byte when it
		/// crosses into native code.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool AdminAreaOfSuperArea(int SuperAreaIndex, int BaseAreaIndex)
		{
			bool result;
			MeasuringObject[] meas = this.Objects.Meas;
			MeasuringObject measuringObject = meas[BaseAreaIndex];
			result = (SuperAreaIndex != BaseAreaIndex && measuringObject.Mode != MeasureMode.Super && measuringObject.SecondaryObject == meas[SuperAreaIndex].SecondaryObject);
			return result;
		}

		/// <summary>
		/// Recomputes bounds for super areas that depend on the area just edited. A super area
		/// whose own index is index, or whose member list contains index, has
		/// UpdateSuperAreaBoundsRect run against the whole area array and SourceResolutionIR.
		/// </summary>
		protected void EarnBoundsRectsOfSuperAreas(int index)
		{
			bool affected = false;
			int areaIndex = 0;
			MeasuringObject[] array = this.Objects.Meas;
			while (areaIndex < array.Length)
			{
				MeasuringObject measuringObject = array[areaIndex];
				if (measuringObject.Mode == MeasureMode.Super)
				{
					if (areaIndex == index)
					{
						affected = true;
					}
					else
					{
						int[] areas = measuringObject.Super.Areas;
						if (areas != null)
						{
							for (int i = 0; i < areas.Length; i++)
							{
								if (areas[i] == index)
								{
									affected = true;
									break;
								}
							}
						}
					}
					if (affected)
					{
						measuringObject.UpdateSuperAreaBoundsRect(array, this.SourceResolutionIR);
					}
				}
				areaIndex++;
				// The array is re-read from this.Objects.Meas on every pass, so the loop bound
				// follows the current array.
				array = this.Objects.Meas;
			}
		}

		/// <summary>
		/// Loads the measuring object at index into the editing controls and records index as
		/// SelAreaIndex. A negative or out-of-range index only updates SelAreaIndex. Auto-apply is
		/// unchecked for the duration and restored at the end on every path, so each control change
		/// made here happens with it off.
		/// </summary>
		protected void FillMeasureArea(int index)
		{
			bool fahrenheit = this.TemperatureUnit == TUnit.Fahrenheit;
			bool autoApply = this.checkBoxAutoApply.Checked;
			this.checkBoxAutoApply.Checked = false;
			this.SelAreaIndex = index;
			if (index >= 0)
			{
				MeasuringObject[] meas = this.Objects.Meas;
				if (index < meas.Length)
				{
					MeasuringObject measuringObject = meas[index];
					this.textBoxMeasureAreaName.Text = measuringObject.Name;
					// The mode combo is zero-based while MeasureMode values start one higher;
					// EarnMeasureArea adds the 1 back.
					MeasureMode measureMode = (MeasureMode)((int)measuringObject.Mode - 1);
					this.comboBoxMeasureMode_LastValidIndex = (int)measureMode;
					this.comboBoxMeasureMode.SelectedIndex = (int)measureMode;
					this.checkBoxShowMeasureAreaName.Checked = measuringObject.ShowMeasureAreaName;
					this.checkBoxShowMeasureAreaMode.Checked = measuringObject.ShowMode;
					this.checkBoxShowMeasureAreaValue.Checked = measuringObject.ShowValue;
					this.checkBoxShowMeasureArea2Lines.Checked = measuringObject.Show2Lines;
					this.checkBoxAdjustNameAtBorder.Checked = measuringObject.AdjustNameAtBorder;
					foreach (Control control in this.tableLayoutPanelMeasureAreaShowName.Controls)
					{
						// Name-location panels are told apart by a two-digit suffix equal to
						// MeasureAreaNameLoc minus one, so a location value of 3 highlights the
						// panel whose name ends in "02". The matching panel turns black and the
						// rest ControlDark, and EarnMeasureArea reads the location back from
						// whichever panel is black.
						int nameLocIndex = (int)measuringObject.MeasureAreaNameLoc - 1;
						bool isSelected = control.Name.EndsWith(nameLocIndex.ToString("00"));
						Color backColor;
						if (isSelected)
						{
							backColor = Color.Black;
						}
						else
						{
							backColor = SystemColors.ControlDark;
						}
						((Panel)control).BackColor = backColor;
					}
					this.checkBoxMeasureAreaShowInDigiDispGroup.Checked = measuringObject.ShowInDigiDispGroup;
					this.checkBoxMeasureAreaEmissivity.Checked = measuringObject.UseAltEmissivity;
					this.checkBox_UseInSecondaryScreen.Checked = measuringObject.SecondaryObject;
					// The range is set before the value, so SetNumericUpDown works against the
					// 0.01 to 1.1 bounds.
					this.numericUpDownMeasureAreaEmissivity.Minimum = 0.01m;
					this.numericUpDownMeasureAreaEmissivity.Maximum = 1.1m;
					this.SetNumericUpDown(this.numericUpDownMeasureAreaEmissivity, (decimal)measuringObject.AltEmissivity);
					this.SetNumericUpDown(this.numericUpDownLocX, (decimal)measuringObject.MRect.X);
					this.SetNumericUpDown(this.numericUpDownLocY, (decimal)measuringObject.MRect.Y);
					this.SetNumericUpDown(this.numericUpDownSizeX, (decimal)measuringObject.MRect.Width);
					this.SetNumericUpDown(this.numericUpDownSizeY, (decimal)measuringObject.MRect.Height);
					this.comboBoxMeasureMode2.SelectedIndex = (int)measuringObject.Mode2;
					this.radioButtonBindToProfile1.Checked = (measuringObject.ProfileIndex == 0);
					this.radioButtonBindToProfile2.Checked = (measuringObject.ProfileIndex == 1);
					this.SetNumericUpDown(this.numericUpDownAtProfileLoc, (decimal)measuringObject.AtProfileLoc);
					this.SetNumericUpDown(this.numericUpDownAtProfileSize, (decimal)measuringObject.AtProfileSize);
					this.SetNumericUpDown(this.numericUpDownAtProfileSizeMin, (decimal)measuringObject.AtProfileSizeMin);
					// LockCheckBox stays true while the hot, cold, hide, include and exclude boxes
					// are set, and is released afterwards.
					this.LockCheckBox = true;
					this.checkBoxHotSpot.Checked = (index == this.HotSpotObject);
					this.checkBoxColdSpot.Checked = (index == this.ColdSpotObject);
					this.checkBoxHideMeasureArea.Checked = measuringObject.currentMeasureAreaHiddenMode;
					// Include and exclude do not apply to the hot-spot or cold-spot object, so
					// both boxes are cleared for those.
					if (index != this.ColdSpotObject && index != this.HotSpotObject)
					{
						NormalIncludeExcludeObjectMode currentNormalIncludeExcludeObjectMode = measuringObject.currentNormalIncludeExcludeObjectMode;
						if (currentNormalIncludeExcludeObjectMode != NormalIncludeExcludeObjectMode.Normal)
						{
							if (currentNormalIncludeExcludeObjectMode != NormalIncludeExcludeObjectMode.Exclude)
							{
								if (currentNormalIncludeExcludeObjectMode == NormalIncludeExcludeObjectMode.Include)
								{
									this.checkBoxIncludeArea.Checked = true;
									this.checkBoxExcludeArea.Checked = false;
								}
							}
							else
							{
								this.checkBoxIncludeArea.Checked = false;
								this.checkBoxExcludeArea.Checked = true;
							}
						}
						else
						{
							this.checkBoxIncludeArea.Checked = false;
							this.checkBoxExcludeArea.Checked = false;
						}
					}
					else
					{
						this.checkBoxIncludeArea.Checked = false;
						this.checkBoxExcludeArea.Checked = false;
					}
					this.LockCheckBox = false;
					float val;
					// DistrMin and DistrMax are stored in Celsius and shown in Fahrenheit as C ×
					// 1.8 + 32, so 25 becomes 77. The long factor is 1.8 held as a float and
					// widened to double.
					if (fahrenheit)
					{
						val = (float)((double)measuringObject.DistrMin * 1.7999999523162842 + 32.0);
					}
					else
					{
						val = (float)((double)measuringObject.DistrMin);
					}
					this.SetNumericUpDown(this.numericUpDownDistributionLo, (decimal)val);
					float val2;
					if (fahrenheit)
					{
						val2 = (float)((double)measuringObject.DistrMax * 1.7999999523162842 + 32.0);
					}
					else
					{
						val2 = (float)((double)measuringObject.DistrMax);
					}
					this.SetNumericUpDown(this.numericUpDownDistributionHi, (decimal)val2);
					this.checkBoxBindToTempProfile.Checked = measuringObject.BindToProfile;
					// SelectedIndex + 1 gives back the MeasureMode value: 7 and 8 show the polygon
					// editor and 9 the super-area editor. Binding to a temperature profile
					// overrides both and shows only the bound-position group.
					bool isPolygon = this.comboBoxMeasureMode.SelectedIndex + 1 == 7 || this.comboBoxMeasureMode.SelectedIndex + 1 == 8;
					bool isSuper = this.comboBoxMeasureMode.SelectedIndex + 1 == 9;
					bool bindToProfile = this.checkBoxBindToTempProfile.Checked;
					this.groupBoxSuperArea.Visible = (!bindToProfile && isSuper);
					this.groupBoxPolygon.Visible = (!bindToProfile && isPolygon);
					this.groupBoxFreePosition.Visible = (!bindToProfile && !isPolygon && !isSuper);
					this.groupBoxBoundPosition.Visible = bindToProfile;
					if (isPolygon)
					{
						this.FillPolygon(index, 0);
					}
					if (isSuper)
					{
						this.FillSuperArea(index);
					}
					this.SetNumericUpDown(this.numericUpDownMetricSize, (decimal)measuringObject.AreaSize);
					this.textBoxMeasureAreaUnit.Text = measuringObject.AreaUnit;
				}
			}
			this.checkBoxAutoApply.Checked = autoApply;
		}

		/// <summary>
		/// Writes the editing controls back into the measuring object at index, the reverse of
		/// FillMeasureArea. Nothing is written in linescanner sighting view or while DontEarnArea
		/// is set. Once the geometry is stored, dependent super areas get new bounds, the rectangle
		/// is converted to resolution-relative form, and the matrix is cleared and rebuilt for the
		/// object's mode.
		/// </summary>
		protected void EarnMeasureArea(int index)
		{
			if (!this.ImagerFG.LinescannerSightingView)
			{
				if (!this.DontEarnArea)
				{
					bool fahrenheit = this.TemperatureUnit == TUnit.Fahrenheit;
					MeasuringObject measuringObject = this.Objects.Meas[index];
					measuringObject.Name = this.textBoxMeasureAreaName.Text;
					measuringObject.Mode = (MeasureMode)(this.comboBoxMeasureMode.SelectedIndex + 1);
					MeasureMode mode = measuringObject.Mode;
					// For polygon and spline areas the rectangle comes from the point bounds
					// rather than the position controls, with X and Y set to the centre: bounds
					// from 10 to 30 give X = 20 and Width = 20.
					if (mode == MeasureMode.Polygon || mode == MeasureMode.Spline)
					{
						Rectangle rectangle = (mode == MeasureMode.Polygon) ? measuringObject.MPoly.BoundsRect : measuringObject.MPoly.SplineBoundsRect;
						measuringObject.MRect.Width = rectangle.Width;
						measuringObject.MRect.Height = rectangle.Height;
						measuringObject.MRect.X = (rectangle.Left + rectangle.Right) / 2;
						measuringObject.MRect.Y = (rectangle.Top + rectangle.Bottom) / 2;
					}
					else if (mode == MeasureMode.Super)
					{
						this.EarnSuperArea(index);
					}
					else
					{
						// decimal.ToInt16 throws OverflowException for a control value outside the
						// Int16 range.
						measuringObject.MRect.X = decimal.ToInt16(this.numericUpDownLocX.Value);
						measuringObject.MRect.Y = decimal.ToInt16(this.numericUpDownLocY.Value);
						measuringObject.MRect.Width = decimal.ToInt16(this.numericUpDownSizeX.Value);
						measuringObject.MRect.Height = decimal.ToInt16(this.numericUpDownSizeY.Value);
					}
					// This must run after MRect is final, because super areas that contain this
					// one take their bounds from it.
					this.EarnBoundsRectsOfSuperAreas(index);
					RectF rectF = Program.ToRelative(measuringObject.MRect, this.SourceResolutionIR);
					measuringObject.MRectF.X = rectF.X;
					measuringObject.MRectF.Y = rectF.Y;
					measuringObject.MRectF.Width = rectF.Width;
					measuringObject.MRectF.Height = rectF.Height;
					measuringObject.ShowMeasureAreaName = this.checkBoxShowMeasureAreaName.Checked;
					measuringObject.ShowMode = this.checkBoxShowMeasureAreaMode.Checked;
					measuringObject.ShowValue = this.checkBoxShowMeasureAreaValue.Checked;
					measuringObject.Show2Lines = this.checkBoxShowMeasureArea2Lines.Checked;
					measuringObject.AdjustNameAtBorder = this.checkBoxAdjustNameAtBorder.Checked;
					// Off is the fallback when no panel is black. Otherwise the black panel's
					// name, with its first nine characters removed, is parsed and incremented,
					// which reverses the suffix rule in FillMeasureArea: suffix "02" gives
					// location value 3.
					measuringObject.MeasureAreaNameLoc = ShowNameMode.Off;
					decimal nameLoc = default(decimal);
					foreach (Control control in this.tableLayoutPanelMeasureAreaShowName.Controls)
					{
						Color backColor = ((Panel)control).BackColor;
						if (backColor == Color.Black && decimal.TryParse(control.Name.Remove(0, 9), out nameLoc))
						{
							measuringObject.MeasureAreaNameLoc = (ShowNameMode)(decimal.ToInt16(nameLoc) + 1);
						}
					}
					measuringObject.ShowInDigiDispGroup = this.checkBoxMeasureAreaShowInDigiDispGroup.Checked;
					measuringObject.Mode2 = (MeasureMode2)this.comboBoxMeasureMode2.SelectedIndex;
					measuringObject.UseAltEmissivity = this.checkBoxMeasureAreaEmissivity.Checked;
					decimal value = this.numericUpDownMeasureAreaEmissivity.Value;
					measuringObject.AltEmissivity = (float)value;
					decimal value2 = this.numericUpDownAtProfileLoc.Value;
					measuringObject.AtProfileLoc = (float)value2;
					decimal value3 = this.numericUpDownAtProfileSize.Value;
					measuringObject.AtProfileSize = (float)value3;
					decimal value4 = this.numericUpDownAtProfileSizeMin.Value;
					measuringObject.AtProfileSizeMin = decimal.ToInt16(value4);
					measuringObject.BindToProfile = this.checkBoxBindToTempProfile.Checked;
					measuringObject.ProfileIndex = this.radioButtonBindToProfile1.Checked ? 0 : 1;
					float distrMin;
					// Fahrenheit inputs are converted back to Celsius as (F − 32) × 5 / 9, so 77
					// becomes 25.
					if (fahrenheit)
					{
						distrMin = (float)(((double)((float)this.numericUpDownDistributionLo.Value) - 32.0) * 5.0 / 9.0);
					}
					else
					{
						distrMin = (float)((double)((float)this.numericUpDownDistributionLo.Value));
					}
					measuringObject.DistrMin = distrMin;
					float distrMax;
					if (fahrenheit)
					{
						distrMax = (float)(((double)((float)this.numericUpDownDistributionHi.Value) - 32.0) * 5.0 / 9.0);
					}
					else
					{
						distrMax = (float)((double)((float)this.numericUpDownDistributionHi.Value));
					}
					measuringObject.DistrMax = distrMax;
					// If both boxes are checked, Exclude wins because it is assigned last; with
					// neither checked the mode returns to Normal.
					if (this.checkBoxIncludeArea.Checked)
					{
						measuringObject.currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Include;
					}
					if (this.checkBoxExcludeArea.Checked)
					{
						measuringObject.currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Exclude;
					}
					if (!this.checkBoxIncludeArea.Checked && !this.checkBoxExcludeArea.Checked)
					{
						measuringObject.currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Normal;
					}
					measuringObject.currentMeasureAreaHiddenMode = this.checkBoxHideMeasureArea.Checked;
					// The old matrix is discarded before the new settings take effect; the switch
					// at the end rebuilds it for polygon, spline, ellipse and super modes.
					measuringObject.Matrix = null;
					measuringObject.IsDistrArea = measuringObject.Mode2 == MeasureMode2.Area;
					measuringObject.AreaSize = (float)this.numericUpDownMetricSize.Value;
					measuringObject.AreaUnit = this.textBoxMeasureAreaUnit.Text;
					this.UpdateCalcModes();
					// In area mode the alarm range spans 0 up to the metric area size.
					if (measuringObject.Mode2 == MeasureMode2.Area)
					{
						measuringObject.Alarms.TempMin = 0f;
						measuringObject.Alarms.TempMax = measuringObject.AreaSize;
					}
					switch (measuringObject.Mode)
					{
					case MeasureMode.Polygon:
					case MeasureMode.Spline:
						Polygon mPoly = measuringObject.MPoly;
						if (mPoly != null && mPoly.Points != null)
						{
							// Each polygon point is converted to resolution-relative coordinates
							// and stored in a fresh MPolyF.
							measuringObject.MPolyF = new PolygonF(new PointF[mPoly.Count]);
							int pointIndex = 0;
							while (pointIndex < measuringObject.MPoly.Points.Length)
							{
								PointF pointF = Program.ToRelative(measuringObject.MPoly.Points[pointIndex], this.SourceResolutionIR);
								measuringObject.MPolyF.Points[pointIndex] = pointF;
								pointIndex++;
							}
							measuringObject.EllipseToMatrix(measuringObject.MRect, null);
						}
						break;
					case MeasureMode.Ellipse:
						measuringObject.EllipseToMatrix(measuringObject.MRect, null);
						break;
					case MeasureMode.Super:
						// A super area builds its matrix from its member areas in the full area
						// array.
						measuringObject.SuperAreaToMatrix(this.Objects.Meas, measuringObject.MRect, null);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Resets the editing controls to empty defaults, with a 1 × 1 size and all position groups
		/// hidden, keeping auto-apply off until the end as FillMeasureArea does. The object arrays
		/// are not touched.
		/// </summary>
		protected void ClearMeasureArea()
		{
			bool autoApply = this.checkBoxAutoApply.Checked;
			this.checkBoxAutoApply.Checked = false;
			this.textBoxMeasureAreaName.Text = "";
			this.comboBoxMeasureMode.SelectedIndex = 0;
			this.checkBoxShowMeasureAreaName.Checked = true;
			this.checkBoxMeasureAreaEmissivity.Checked = false;
			this.SetNumericUpDown(this.numericUpDownMeasureAreaEmissivity, 0m);
			this.SetNumericUpDown(this.numericUpDownLocX, 0m);
			this.SetNumericUpDown(this.numericUpDownLocY, 0m);
			this.SetNumericUpDown(this.numericUpDownSizeX, 1m);
			this.SetNumericUpDown(this.numericUpDownSizeY, 1m);
			this.comboBoxMeasureMode2.SelectedIndex = 0;
			this.checkBoxHotSpot.Checked = false;
			this.checkBoxColdSpot.Checked = false;
			this.checkBoxBindToTempProfile.Checked = false;
			this.groupBoxSuperArea.Visible = false;
			this.groupBoxPolygon.Visible = false;
			this.groupBoxFreePosition.Visible = false;
			this.groupBoxBoundPosition.Visible = false;
			this.listBoxPolygonPoints.Items.Clear();
			this.checkBoxAutoApply.Checked = autoApply;
		}

		/// <summary>
		/// Shifts calculated-object operands by Dir after an object has been inserted or removed.
		/// Operands use the combined index space, with measuring objects from 0, the separator at
		/// SeparatorIndex and calculated objects after it. Each operand at or above MeasStartIndex
		/// moves by Dir; a result that lands on the separator or below zero becomes 0.
		/// </summary>
		protected void IncDecObjectIndices(int MeasStartIndex, int CalcStartIndex, int SeparatorIndex, int Dir)
		{
			// For an insertion the threshold is raised by one, so an operand equal to
			// MeasStartIndex keeps its value.
			if (Dir > 0)
			{
				MeasStartIndex++;
			}
			CalculatedObject[] array = this.Objects.Calc;
			int calcIndex = CalcStartIndex;
			if (CalcStartIndex < array.Length)
			{
				do
				{
					short[] operands = array[calcIndex].Operands;
					if (operands != null)
					{
						int operandIndex = 0;
						while (operandIndex < operands.Length)
						{
							short operand = operands[operandIndex];
							// Removal example with four measuring objects, where the separator was
							// 4 and is passed as 3: removing index 1 turns operand 5 into 4 and 3
							// into 2, turns operand 1 into 0, turns the old separator 4 into 3 and
							// then into 0, and leaves 0 unchanged.
							if ((int)operand >= MeasStartIndex)
							{
								operands[operandIndex] = (short)((int)operand + Dir);
							}
							short shifted = operands[operandIndex];
							if ((int)shifted == SeparatorIndex || (int)shifted < 0)
							{
								operands[operandIndex] = 0;
							}
							operandIndex++;
						}
					}
					calcIndex++;
					array = this.Objects.Calc;
				}
				while (calcIndex < array.Length);
			}
		}

		/// <summary>
		/// Makes the currently selected area (SelAreaIndex) the standard object, then refreshes the
		/// area list and PIF controls with DontEnable held true, clearing it before Enabling and
		/// the PIF text refresh.
		/// </summary>
		protected void SetStandardMeasuringObject(int index)
		{
			this.StandardMeasuringObject = this.SelAreaIndex;
			this.DontEnable = true;
			this.FillControlsMeasureAreas(true);
			this.FillPIF();
			this.DontEnable = false;
			this.Enabling();
			this.FillPIFTexts();
		}

		/// <summary>
		/// Removes the object at a combined index, measuring or calculated, and renumbers
		/// everything that refers to objects by position. Removing the single remaining measuring
		/// object falls back to clearing everything. Calculated objects with an operand equal to
		/// the removed index are only marked at first, then removed at the end by recursive calls
		/// that repeat the same renumbering.
		/// </summary>
		protected void RemoveMeasureArea(int index, [MarshalAs(UnmanagedType.U1)] bool IsRoot)
		{
			if (index == 0 && this.Objects.Meas.Length == 1)
			{
				this.ClearMeasureArea();
				this.RemoveAllMeasureArea();
				this.Enabling();
			}
			else
			{
				int objectCount;
				if (this.Objects.GetType(index) == MeasureType.MeasuringObject)
				{
					objectCount = this.Objects.Meas.Length;
				}
				else
				{
					objectCount = this.Objects.Calc.Length;
				}
				if (objectCount >= 1)
				{
					// Marking happens before any renumbering, while the operands still hold the
					// old index.
					int areaIndex = index;
					CalculatedObject[] calc = this.Objects.Calc;
					int calcIndex = 0;
					while (calcIndex < calc.Length)
					{
						short[] operands = this.Objects.Calc[calcIndex].Operands;
						if (operands != null)
						{
							int operandIndex = 0;
							while (operandIndex < this.Objects.Calc[calcIndex].Operands.Length)
							{
								CalculatedObject calculatedObject = calc[calcIndex];
								if ((int)calculatedObject.Operands[operandIndex] == areaIndex)
								{
									calculatedObject.MarkToDelete = true;
								}
								operandIndex++;
							}
						}
						calcIndex++;
					}
					if (this.Objects.GetType(index) == MeasureType.MeasuringObject)
					{
						MeasuringObject[] meas = this.Objects.Meas;
						int measIndex = 0;
						while (measIndex < meas.Length)
						{
							MeasuringObject measuringObject = meas[measIndex];
							if (measuringObject.Mode == MeasureMode.Super)
							{
								int[] areas = measuringObject.Super.Areas;
								if (areas != null && areas.Length > 0)
								{
									// Example: the member list [1, 3, 5] with 3 removed becomes
									// [1, 4]. The match is dropped by stepping writeIndex back,
									// higher members drop by one, and the array shrinks by one
									// because readIndex and writeIndex ended apart.
									int writeIndex = 0;
									int readIndex = 0;
									do
									{
										int area = areas[readIndex];
										int selAreaIndex = areaIndex;
										// Super-area members are compacted in place and compared
										// against the removed index. Members above it move down by one,
										// so they still refer to the same areas after removal.
										if (area == selAreaIndex)
										{
											writeIndex--;
										}
										else if (area > selAreaIndex)
										{
											areas[writeIndex] = area - 1;
										}
										else
										{
											areas[writeIndex] = area;
										}
										readIndex++;
										writeIndex++;
									}
									while (readIndex < areas.Length);
									if (readIndex != writeIndex)
									{
										Array.Resize<int>(ref measuringObject.Super.Areas, areas.Length - 1);
									}
								}
							}
							measIndex++;
						}
					}
					MeasuringObjects measuringObjects = this.Objects;
					// The separator sits at Meas.Length before removal; removing a measuring
					// object moves it down by one, which is the value IncDecObjectIndices compares
					// against.
					int separatorIndex = measuringObjects.Meas.Length;
					if (measuringObjects.GetType(index) == MeasureType.MeasuringObject)
					{
						separatorIndex--;
					}
					if (this.Objects.Meas.Length != 0)
					{
						this.IncDecObjectIndices(areaIndex, 0, separatorIndex, -1);
					}
					this.DontEnable = true;
					// Standard, hot-spot and cold-spot indices that pointed at the removed object
					// are reset, the standard to 0 and the spot objects to -1; those above it drop
					// by one.
					int standardMeasuringObject = this.StandardMeasuringObject;
					if (areaIndex == standardMeasuringObject)
					{
						this.StandardMeasuringObject = 0;
					}
					else if (areaIndex < standardMeasuringObject)
					{
						this.StandardMeasuringObject = standardMeasuringObject - 1;
					}
					int hotSpotObject = this.HotSpotObject;
					if (areaIndex == hotSpotObject)
					{
						this.HotSpotObject = -1;
					}
					else if (areaIndex < hotSpotObject)
					{
						this.HotSpotObject = hotSpotObject - 1;
					}
					int coldSpotObject = this.ColdSpotObject;
					if (areaIndex == coldSpotObject)
					{
						this.ColdSpotObject = -1;
					}
					else if (areaIndex < coldSpotObject)
					{
						this.ColdSpotObject = coldSpotObject - 1;
					}
					// The event-grabber trigger combo follows the same rule, and losing its area
					// disables the grabber and stores -1 in the settings.
					ComboBox comboBox = this.comboBoxEventGrabberTriggeringMeasureArea;
					if (areaIndex == comboBox.SelectedIndex)
					{
						this.radioButtonEventGrabberModeDisabled.Checked = true;
						this.Conf.Settings.EventGrabber.GrabberIndex = -1;
						comboBox.SelectedIndex = -1;
					}
					else if (areaIndex < comboBox.SelectedIndex)
					{
						int grabberIndex = comboBox.SelectedIndex - 1;
						this.Conf.Settings.EventGrabber.GrabberIndex = grabberIndex;
						comboBox.SelectedIndex = grabberIndex;
					}
					// pifChanged becomes true for any channel in TObjX mode, whether or not its
					// index changes, so FillPIF runs whenever such a channel exists.
					bool pifChanged = false;
					PIFoutChannel[] channel = this.Conf.Settings.PIF.Out.Channel;
					int channelIndex = 0;
					while (channelIndex < channel.Length)
					{
						PIFoutChannel pIFoutChannel = channel[channelIndex];
						if (pIFoutChannel.Mode == PifOutMode.TObjX)
						{
							pifChanged = true;
							short mObjIndex = pIFoutChannel.MObjIndex;
							// A channel bound to the removed area is switched off through
							// PIF_SelectIndex and reset to index 0; channels bound to higher areas
							// drop by one.
							if ((int)mObjIndex == areaIndex)
							{
								PifPort port = new PifPort
								{
									type = PifPortType.AO,
									index = (short)channelIndex
								};
								this.PIF_SelectIndex(port, PifOutMode.Off);
								channel[channelIndex].MObjIndex = 0;
								channel[channelIndex].Mode = PifOutMode.Off;
							}
							else if ((int)mObjIndex > areaIndex)
							{
								pIFoutChannel.MObjIndex = (short)((int)mObjIndex - 1);
							}
						}
						channelIndex++;
					}
					// The list-box row at the combined index goes now; the object itself is
					// removed below according to its type.
					this.listBoxMeasureAreas.Items.RemoveAt(areaIndex);
					MeasureType measureType = this.Objects.GetType(index);
					if (measureType != MeasureType.MeasuringObject)
					{
						if (measureType == MeasureType.CalculatedObject)
						{
							MeasuringObjects measuringObjects3 = this.Objects;
							// Converts the combined index to a Calc position: with four measuring
							// objects, combined index 6 is Calc[1] (6 − 4 − 1). RemoveObjectAt
							// receives it by reference, and the result is mapped back to a
							// combined index to select the next calculated object.
							int calcAreaIndex = -1 - measuringObjects3.Meas.Length + areaIndex;
							this.RemoveObjectAt<CalculatedObject>(ref measuringObjects3.Calc, ref calcAreaIndex);
							calcAreaIndex = this.Objects.Meas.Length + calcAreaIndex + 1;
							this.FillControlsMeasureAreas(true);
							if (this.Objects.Calc.Length > 0)
							{
								this.FillCalculatedArea(calcAreaIndex);
							}
							else
							{
								// With no calculated objects left, the selection moves to the
								// first measuring object.
								this.listBoxMeasureAreas.SelectedIndex = 0;
								this.FillMeasureArea(0);
							}
						}
					}
					else
					{
						this.RemoveObjectAt<MeasuringObject>(ref this.Objects.Meas, ref areaIndex);
						this.FillControlsMeasureAreas(true);
						this.FillMeasureArea(areaIndex);
					}
					if (pifChanged)
					{
						this.FillPIF();
					}
					this.DontEnable = false;
					// ResetMatrix is raised once all indices are settled.
					this.Conf.Measuring.ResetMatrix = true;
					this.Enabling();
					this.FillPIFTexts();
					// Marked calculated objects are removed by combined index, recomputed from the
					// current Meas length on each pass.
					int markedIndex = 0;
					while (markedIndex < this.Objects.Calc.Length)
					{
						MeasuringObjects measuringObjects4 = this.Objects;
						if (measuringObjects4.Calc[markedIndex].MarkToDelete)
						{
							this.RemoveMeasureArea(markedIndex + measuringObjects4.Meas.Length + 1, false);
						}
						markedIndex++;
					}
				}
			}
		}

		/// <summary>
		/// Empties both object arrays and the list box, sets the standard, hot-spot and cold-spot
		/// indices to -1, and switches off every PIF channel in TObjX mode. FillMeasureArea(-1)
		/// then records that nothing is selected, and FillPIF is called only when a channel was
		/// switched off.
		/// </summary>
		protected void RemoveAllMeasureArea()
		{
			this.StandardMeasuringObject = -1;
			this.HotSpotObject = -1;
			this.ColdSpotObject = -1;
			PIFoutChannel[] channel = this.Conf.Settings.PIF.Out.Channel;
			int channelIndex = 0;
			bool pifChanged = false;
			while (channelIndex < channel.Length)
			{
				PIFoutChannel pIFoutChannel = channel[channelIndex];
				if (pIFoutChannel.Mode == PifOutMode.TObjX)
				{
					pifChanged = true;
					pIFoutChannel.Mode = PifOutMode.Off;
					channel[channelIndex].MObjIndex = 0;
				}
				channelIndex++;
			}
			this.listBoxMeasureAreas.Items.Clear();
			Array.Resize<MeasuringObject>(ref this.Objects.Meas, 0);
			Array.Resize<CalculatedObject>(ref this.Objects.Calc, 0);
			this.FillMeasureArea(-1);
			this.DontEnable = true;
			this.FillControlsMeasureAreas(true);
			if (pifChanged)
			{
				this.FillPIF();
			}
			this.DontEnable = false;
		}
	}
}
