/*
 * Event handlers for the measuring form's tab pages, working on the shared measurement objects in
 * Objects and the area selected by SelAreaIndex. A start button shows one tab page in place of the
 * button panel, and the back button hides it again. Polygon, name and secondary-screen handlers
 * change Objects.Meas in place, then call FillPolygon and Enabling to refresh the list and
 * controls. Custom-drawn list boxes and combo boxes show operands, invalid state and availability.
 * The DontEnable flag is raised around setter calls that should run without it cleared, and PIF
 * handlers rewrite input channel modes through PIF_SelectIndex.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;


using ConfigFile;
using DordeLio.FilterGraph;
using DordeLio.Helper;


using CalculatedObject = DordeLio.ConfigConf.CalculatedObject;
using Config = DordeLio.ConfigConf.Config;
using MeasureMode = DordeLio.ConfigConf.MeasureMode;
using MeasureType = DordeLio.ConfigConf.MeasureType;
using MeasuringObject = DordeLio.ConfigConf.MeasuringObject;
using Process = System.Diagnostics.Process;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace DordeLio
{
	public partial class FormMeasuring : FormImagerOptions
	{
		/// <summary>
		/// The button's Tag holds the page to show. The first loop inserts that page at position 0
		/// if it is missing. The second loop removes every other page of TabPages, so the chosen
		/// page is the only one of that array left in the control.
		/// </summary>
		void StartButton_Click(object sender, EventArgs e)
		{
			TabPage tp = (TabPage)((Button)sender).Tag;

			for (int i = 0; i < TabPages.Length; i++)
				if (!tabControlMeasuring.TabPages.Contains(TabPages[i]))
					if (TabPages[i].Equals(tp))
						tabControlMeasuring.TabPages.Insert(0, TabPages[i]);
			for (int i = 0; i < TabPages.Length; i++)
				if (tabControlMeasuring.TabPages.Contains(TabPages[i]))
					if (!TabPages[i].Equals(tp))
						tabControlMeasuring.TabPages.Remove(TabPages[i]);

			// Selects the first page of the control and refreshes the enabled states before the
			// tab control replaces the button panel.
			tabControlMeasuring.SelectedIndex = 0;
			Enabling();

			tabControlMeasuring.Visible = true;
			buttonBack.Visible = true;
			panelButtons.Visible = false;
			Enabling();
		}


		#region Further tools Button Click

		/// <summary>
		/// Undoes only the visibility changes of StartButton_Click; the page set stays as it is
		/// until the next start button click.
		/// </summary>
		void buttonBack_Click(object sender, EventArgs e)
		{
			tabControlMeasuring.Visible = false;
			buttonBack.Visible = false;
			panelButtons.Visible = true;
		}

		#endregion



		#region Tabpage 'Measuring'
		/// <summary>
		/// Custom-drawn item of the measure-area list. Calculated objects sit after the measuring
		/// objects and one further entry, so list index i maps to Calc[i - 1 - Meas.Length]; with 3
		/// measuring objects, index 5 maps to Calc[1].
		/// </summary>
		void listBoxMeasureAreas_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				string s = ((ListBox)sender).Items[e.Index].ToString();
				Brush brush = ForeBrush;
				Rectangle nR = e.Bounds;

				// The outline and the 4-pixel inset apply only when the user mode is not Desk.
				if (Appl.Main.Mode != ConfigAppl.UserMode.Desk)
				{
					e.Graphics.DrawRectangle(new Pen(SystemColors.WindowText), e.Bounds);
					nR.Inflate(-4, -4);
				}

				// Selected items use white text. Otherwise, if the selected entry is a calculated
				// object, every item listed in its Operands (which hold list indices) gets a
				// ListBoxBackBrush fill, marking that object's inputs.
				if ((e.State & DrawItemState.Selected) != 0)
					brush = WhiteBrush;
				else if (Objects.GetType(listBoxMeasureAreas.SelectedIndex) == MeasureType.CalculatedObject)
				{
					CalculatedObject calc = Objects.Calc[listBoxMeasureAreas.SelectedIndex - 1 - Objects.Meas.Length];
					if (null != calc.Operands)
					{
						for (int k = 0; k < calc.Operands.Length; k++)
						{
							if (calc.Operands[k] == e.Index)
							{
								e.Graphics.FillRectangle(ListBoxBackBrush, nR);
								break;
							}
						}
					}
				}
				// A calculated object whose Mode2 is Invalid is drawn red, with the localized
				// invalid text appended to its name.
				if (Objects.GetType(e.Index) == MeasureType.CalculatedObject)
				{
					if (Objects.Calc[e.Index - 1 - Objects.Meas.Length].Mode2 == ConfigConf.CalcMode2.Invalid)
					{
						brush = RedBrush;
						s = s + " (" + rm.GetString("Str_Invalid") + ")";
					}
				}
				
				// If the autonomous state is not Disabled, an "@" marker is drawn right after the
				// text. It is red when Denied, green when unselected and ForeBrush when selected.
				AutonomousState autoS = GetAutonomousState(e.Index, false);
					
				e.Graphics.DrawString(s, e.Font, brush, (RectangleF)nR);
				if (autoS != AutonomousState.Disabled)
				{
					// The marker's x is the text width plus the inset x; for example, text 80 px
					// wide at x 4 puts the "@" at x 84.
					Size size = TextRenderer.MeasureText(s, e.Font);
					nR.X = size.Width + nR.X;
					nR.Width = TextRenderer.MeasureText("@", e.Font).Width;
					if (autoS == AutonomousState.Denied)
						e.Graphics.DrawString("@", e.Font, RedBrush, (RectangleF)nR);
					else
						e.Graphics.DrawString("@", e.Font, ((e.State & DrawItemState.Selected) != 0) ? ForeBrush : GreenBrush, (RectangleF)nR);
				}
			}
			e.DrawFocusRectangle();
		}

		/// <summary>
		/// The label is rewritten only when the hovered index changes, not on every mouse move.
		/// When the pointer leaves the items, the index is stored as -1 but the label keeps its
		/// last text.
		/// </summary>
		void listBoxMeasureAreas_MouseMove(object sender, MouseEventArgs e)
		{
			// -1: not in list
			int index = listBoxMeasureAreas.IndexFromPoint(e.Location);

			if (listBoxMeasureAreas_LastHoveredIndex != index)
			{
				listBoxMeasureAreas_LastHoveredIndex = index;

				if (index > - 1)
				{
					MeasureType type = Objects.GetType(index);

					if (type == MeasureType.MeasuringObject)
					{
						labelArea.Text = listBoxMeasureAreas.Items[index].ToString();
						// Measuring objects in Super mode also show their operation text, as
						// calculated objects do.
						if (index < Objects.Meas.Length && Objects.Meas[index].Mode == MeasureMode.Super)
							labelArea.Text = listBoxMeasureAreas.Items[index].ToString() + "\n" + OperationText(index);
					}
					else if (type == MeasureType.CalculatedObject)
						labelArea.Text = listBoxMeasureAreas.Items[index].ToString() + "\n" + OperationText(index);
					else
						labelArea.Text = "";
				}
			}
		}

		/// <summary>
		/// Runs only while angle-dependent emissivity is active and LockNumericUpDown is clear. It
		/// reads the normal point, the reference point and the factor, and sends them to ImagerFG
		/// with a fixed 1 as the fourth argument.
		/// </summary>
		private void AngleDependingEmiss_ValueChanged(object sender, EventArgs e)
		{
			if (IsAngleDepEmiss && !LockNumericUpDown)
			{
				decimal nudNXcoord = numericUpDownNormalPointX.Value;
				decimal nudNYcoord = numericUpDownNormalPointY.Value;
				// decimal.ToInt16 truncates the fraction and throws OverflowException outside the
				// Int16 range.
				Point nPoint = new Point(decimal.ToInt16(nudNXcoord), decimal.ToInt16(nudNYcoord));
				decimal nudRXcoord = numericUpDownRefPointX.Value;
				decimal nudRYcoord = numericUpDownRefPointY.Value;
				Point rPoint = new Point(decimal.ToInt16(nudRXcoord), decimal.ToInt16(nudRYcoord));
				float rFactor = decimal.ToSingle(numericUpDownRefPointFactor.Value);
				ImagerFG.UpdateExtendedCorrectionGainMatrix(new ExtendedCorrectionObj(checkBoxUseAngleDepEmiss.Checked, nPoint, rPoint, 1, rFactor));

				// Every control in the group except the checkbox follows the checkbox state.
				foreach (Control control in groupBoxAngleDependingEmiss.Controls)
				{
					if (!control.Equals(checkBoxUseAngleDepEmiss))
					{
						control.Enabled = checkBoxUseAngleDepEmiss.Checked;
					}
				}
			}
		}
	#endregion Tabpage 'Measuring'

	#region Tabpage Measuring Area 'Polygon'
		/// <summary>
		/// Writes the new X into the selected point of the selected area's polygon, then refills
		/// the polygon view while keeping the same point selected. decimal.ToUInt32 throws
		/// OverflowException for values below zero.
		/// </summary>
		void numericUpDownPolygonX_ValueChanged(object sender, EventArgs e)
		{ 
			if (listBoxPolygonPoints.SelectedIndex >= 0)
			{
				decimal num = numericUpDownPolygonX.Value;

				Objects.Meas[SelAreaIndex].MPoly.Points[listBoxPolygonPoints.SelectedIndex].X = (int) decimal.ToUInt32(num);
				FillPolygon(SelAreaIndex, listBoxPolygonPoints.SelectedIndex);
				Enabling();
			}
		}

		/// <summary>
		/// Same as the X handler, for the Y coordinate.
		/// </summary>
		void numericUpDownPolygonY_ValueChanged(object sender, EventArgs e)
		{
			if (listBoxPolygonPoints.SelectedIndex >= 0)
			{
				decimal num = numericUpDownPolygonY.Value;

				Objects.Meas[SelAreaIndex].MPoly.Points[listBoxPolygonPoints.SelectedIndex].Y = (int) decimal.ToUInt32(num);
				FillPolygon(SelAreaIndex, listBoxPolygonPoints.SelectedIndex);
				Enabling();
			}
		}

		/// <summary>
		/// If auto-apply is on, announces the selection first. The bounds check guards against a
		/// list index past the end of the point array.
		/// </summary>
		void listBoxPolygonPoints_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Appl.Main.AutoApplyToolsMeasuring == true)
				raise_PolygonPointSelected(SelAreaIndex, listBoxPolygonPoints.SelectedIndex);

			MeasuringObject obj = Objects.Meas[SelAreaIndex];
			Polygon pol = obj.MPoly;

			if (null != pol && null != pol.Points
				&& listBoxPolygonPoints.SelectedIndex >= 0)
			{
				int len = obj.MPoly.Points.Length;

				if (listBoxPolygonPoints.SelectedIndex < len)
				{
					SetNumericUpDown(numericUpDownPolygonX, obj.MPoly.Points[listBoxPolygonPoints.SelectedIndex].X);
					SetNumericUpDown(numericUpDownPolygonY, obj.MPoly.Points[listBoxPolygonPoints.SelectedIndex].Y);
				}
			}
		}

		/// <summary>
		/// Inserts the midpoint between the selected point and the next one, wrapping to point 0
		/// after the last. With points (0,0),(10,0),(10,10) and index 2 selected, fol is 0 and
		/// (5,5) becomes point 3. Integer division truncates odd sums.
		/// </summary>
		void buttonPolygonPointAdd_Click(object sender, EventArgs e)
		{
			MeasuringObject obj = Objects.Meas[SelAreaIndex];
			Polygon pol = obj.MPoly;

			if (null != pol && null != pol.Points
				&& listBoxPolygonPoints.SelectedIndex >= 0)
			{
				int tmp = listBoxPolygonPoints.SelectedIndex;
				int pos = tmp;
				// The wrap check uses the list item count, so it depends on the list matching the
				// point array.
				int fol = (pos == listBoxPolygonPoints.Items.Count - 1) ? 0 : (1 + pos);

				{
					Point[] array = obj.MPoly.Points;
					Point pop = new Point((array[fol].X + array[pos].X) / 2,
						(array[fol].Y + array[pos].Y) / 2);

					// Array.Resize swaps in a new array, so Points is reassigned before the shift
					// loop. The shift then moves every entry after the selection up by one in that
					// same new array.
					Array.Resize(ref array, array.Length + 1);
					obj.MPoly.Points = array;

					for (int k = array.Length - 1; k > listBoxPolygonPoints.SelectedIndex; k--)
						array[k] = array[k - 1];

					array[pos + 1] = pop;
				}

				// Refills the polygon view with the inserted point selected.
				FillPolygon(SelAreaIndex, pos + 1);
				Enabling();
			}
		}

		/// <summary>
		/// Swaps the selected point with the previous one; index 0 cannot move up. The selection
		/// follows the point to its new index.
		/// </summary>
		void buttonPolygonPointUp_Click(object sender, EventArgs e)
		{
			MeasuringObject obj = Objects.Meas[SelAreaIndex];
			Polygon pol = obj.MPoly;

			if (null != pol && null != pol.Points
				&& listBoxPolygonPoints.SelectedIndex >= 1)
			{
				int length = obj.MPoly.Points.Length;

				if (listBoxPolygonPoints.SelectedIndex < length)
				{
					Point tmp = obj.MPoly.Points[listBoxPolygonPoints.SelectedIndex - 1];

					obj.MPoly.Points[listBoxPolygonPoints.SelectedIndex - 1] =
						obj.MPoly.Points[listBoxPolygonPoints.SelectedIndex];
					obj.MPoly.Points[listBoxPolygonPoints.SelectedIndex] = tmp;

					int fol = listBoxPolygonPoints.SelectedIndex - 1;
					FillPolygon(SelAreaIndex, fol);
					Enabling();
				}
			}
		}

		/// <summary>
		/// Removal needs more than 3 points, so a polygon never drops below a triangle. Later
		/// entries shift left, the array shrinks by one, and the selection moves to the previous
		/// point, or stays at 0.
		/// </summary>
		void buttonPolygonPointRemove_Click(object sender, EventArgs e)
		{
			MeasuringObject obj = Objects.Meas[SelAreaIndex];
			Polygon pol = obj.MPoly;

			if (null != pol && null != pol.Points
				&& listBoxPolygonPoints.SelectedIndex >= 0
				&& obj.MPoly.Points.Length > 3)
			{
				int pos = listBoxPolygonPoints.SelectedIndex;
				Point[] array = obj.MPoly.Points;

				for (int k = pos; k < array.Length - 1; k++)
					array[k] = array[k + 1];

				Array.Resize(ref array, array.Length - 1);
				obj.MPoly.Points = array;

				if (pos > 0)
					pos--;

				FillPolygon(SelAreaIndex, pos);
				Enabling();
			}
		}

		/// <summary>
		/// len is Length - 1, so the last point cannot move down; the selection follows the swapped
		/// point.
		/// </summary>
		void buttonPolygonPointDown_Click(object sender, EventArgs e)
		{
			MeasuringObject obj = Objects.Meas[SelAreaIndex];
			Polygon pol = obj.MPoly;

			if (null != pol && null != pol.Points
				&& listBoxPolygonPoints.SelectedIndex >= 0)
			{
				int len = obj.MPoly.Points.Length - 1;
				if (listBoxPolygonPoints.SelectedIndex < len)
				{
					Point tmp = obj.MPoly.Points[listBoxPolygonPoints.SelectedIndex + 1];

					obj.MPoly.Points[listBoxPolygonPoints.SelectedIndex + 1] =
						obj.MPoly.Points[listBoxPolygonPoints.SelectedIndex];
					obj.MPoly.Points[listBoxPolygonPoints.SelectedIndex] = tmp;

					int pos = listBoxPolygonPoints.SelectedIndex + 1;
					FillPolygon(SelAreaIndex, pos);
					Enabling();
				}
			}
		}

		void buttonPolygonMirrorVertical_Click(object sender, EventArgs e)
		{
			PolygonMirror(true);
		}

		void buttonPolygonMirrorHorizontal_Click(object sender, EventArgs e)
		{
			PolygonMirror(false);
		}

		void buttonPolygonTurnLeft_Click(object sender, EventArgs e)
		{
			PolygonTurn(true);
		}

		void buttonPolygonTurnRight_Click(object sender, EventArgs e)
		{
			PolygonTurn(false);
		}

		/// <summary>
		/// Mirrors every point about the area's MRect position: the coordinate becomes 2*c - old.
		/// With MRect.Y 50, a Y of 30 becomes 70. Vertical flips the Y values and the other case
		/// flips X.
		/// </summary>
		void PolygonMirror(bool Vertical)
		{
			MeasuringObject obj = Objects.Meas[SelAreaIndex];
			Polygon pol = obj.MPoly;

			if (null != pol && null != pol.Points
				&& listBoxPolygonPoints.SelectedIndex >= 0)
			{
				Point[] array = obj.MPoly.Points;

				if (Vertical)
					for (int k = 0; k < array.Length; k++)
						array[k].Y = obj.MRect.Y * 2 - array[k].Y;
				else
					for (int k = 0; k < array.Length; k++)
						array[k].X = obj.MRect.X * 2 - array[k].X;

				FillPolygon(SelAreaIndex, listBoxPolygonPoints.SelectedIndex);
				Enabling();
			}
		}

		/// <summary>
		/// Turns every point by 90 degrees about (MRect.X, MRect.Y), with dir -1 for left and 1 for
		/// right. With center (0,0), point (10,0) becomes (0,-10) for left and (0,10) for right.
		/// Point is a struct, so reusing p copies a fresh value into each slot.
		/// </summary>
		void PolygonTurn(bool Left)
		{
			MeasuringObject obj = Objects.Meas[SelAreaIndex];
			Polygon pol = obj.MPoly;

			if (null != pol && null != pol.Points
				&& listBoxPolygonPoints.SelectedIndex >= 0)
			{
				Point p = new Point();
				Point[] array = obj.MPoly.Points;
				int dir = -1;

				if (!Left)
					dir = -dir;

				for (int k = 0; k < array.Length; k++)
				{
					p.X = obj.MRect.X - (array[k].Y - obj.MRect.Y) * dir;
					p.Y = (array[k].X - obj.MRect.X) * dir + obj.MRect.Y;
					array[k] = p;
				}

				FillPolygon(SelAreaIndex, listBoxPolygonPoints.SelectedIndex);
				Enabling();
			}
		}
	#endregion Tabpage Measuring Area 'Polygon'

		#region Tabpage Commands 'Events'

		/// <summary>
		/// Add and Edit share EditTimerEvent, whose argument tells whether a new event is created.
		/// </summary>
		void buttonTimerEventAdd_Click(object sender, EventArgs e)
		{
			EditTimerEvent(true);
		}

		void buttonTimerEventEdit_Click(object sender, EventArgs e)
		{
			EditTimerEvent(false);
		}

		void buttonTimerEventRemove_Click(object sender, EventArgs e)
		{
			RemoveTimerEvent();
		}

		/// <summary>
		/// Items are text split at '|'. The first part is drawn at the item top, and a second part
		/// is indented 20 px and starts at half the item height.
		/// </summary>
		void listBoxRecordingTimerEvents_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				string[] items = ((ListBox)sender).Items[e.Index].ToString().Split('|');
				Brush brush = new SolidBrush(e.ForeColor);

				if (null != items && items.Length > 0)
				{
					Rectangle bounds = e.Bounds;
					e.Graphics.DrawString(items[0], e.Font, brush, e.Bounds.X, bounds.Y);

					if (items.Length > 1)
					{
						Rectangle bounds_1 = e.Bounds;
						Rectangle bounds_2 = e.Bounds;
						Rectangle bounds_3 = e.Bounds;

						e.Graphics.DrawString(items[1], e.Font, brush, bounds_3.X + 20, bounds_1.Y + bounds_2.Height / 2);
					}
				}
			}
			e.DrawFocusRectangle();
		}

		/// <summary>
		/// Gives two-part items 26 px and one-part items 13 px, so the second line drawn at half
		/// height lands 13 px down.
		/// </summary>
		void listBoxRecordingTimerEvents_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			if (e.Index >= 0)
			{
				string[] item = ((ListBox)sender).Items[e.Index].ToString().Split('|');

				int height = (null != item && item.Length > 1) ? 26 : 13;
				e.ItemHeight = height;
			}
		}
		#endregion Tabpage Commands 'Events'

		#region  Tabpage Commands 'Alarms' + 'Digital Output'
		/// <summary>
		/// Draws a separator above row 0. In cells whose height equals
		/// StandardRowHeight_tlpAlarms1, it adds another line StandardRowHeight_tlpAlarms2 below
		/// the cell top.
		/// </summary>
		void tableLayoutPanelAlarms_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
		{
			Rectangle rectangle;
			if (e.Row == 0)
			{
				rectangle = e.CellBounds;
				e.Graphics.DrawLine(PenSeparator, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Top);
			}
			if (e.CellBounds.Height == StandardRowHeight_tlpAlarms1)
			{
				rectangle = e.CellBounds;
				rectangle.Y += StandardRowHeight_tlpAlarms2;
				e.Graphics.DrawLine(PenSeparator, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Top);
			}
		}

		/// <summary>
		/// Same separator scheme as the alarms table, using the TTDiagram row heights.
		/// </summary>
		void tableLayoutPanelTTDiagram_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
		{
			Rectangle rectangle;
			if (e.Row == 0)
			{
				rectangle = e.CellBounds;
				e.Graphics.DrawLine(PenSeparator, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Top);
			}
			if (e.CellBounds.Height == StandardRowHeight_tlpTTDiagram1)
			{
				rectangle = e.CellBounds;
				rectangle.Y += StandardRowHeight_tlpTTDiagram2;
				e.Graphics.DrawLine(PenSeparator, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Top);
			}
		}
		#endregion Tabpage Commands 'Alarms' + 'Digital Output'


		/// <summary>
		/// Copies the scrollbar value into the user-defined rotation field.
		/// </summary>
		void hScrollBarRotate_Scroll (object sender, ScrollEventArgs e)
		{
			decimal val = hScrollBarRotate.Value;
			numericUpDownRotateUserDef.Value = val;
		}

		/// <summary>
		/// Moves the horizontal zoom window and keeps its width. If the right edge would reach the
		/// maximum, both edges shift back. Left 10, right 60, maximum 100, scroll to 70 gives 120,
		/// so left becomes 50 and right 100.
		/// </summary>
		void hScrollBarZoomHorz_Scroll (object sender, ScrollEventArgs e)
		{
			decimal newVal = hScrollBarZoomHorz.Value;
			decimal leftVal = newVal;

			if (newVal < numericUpDownZoomLeft.Minimum)
				leftVal = numericUpDownZoomLeft.Minimum;

			decimal bigDistance = leftVal + (numericUpDownZoomRight.Value - numericUpDownZoomLeft.Value);
			decimal rightVal = bigDistance;

			if (bigDistance >= numericUpDownZoomRight.Maximum)
			{
				decimal bigger = bigDistance - numericUpDownZoomRight.Maximum;
				leftVal -= bigger;
				rightVal = numericUpDownZoomRight.Maximum;
			}

			// DontEnable is raised only around the left assignment, so only the right assignment
			// runs with it cleared.
			DontEnable = true;
			numericUpDownZoomLeft.Value = leftVal;
			DontEnable = false;
			numericUpDownZoomRight.Value = rightVal;
		}

		/// <summary>
		/// Vertical counterpart of the horizontal zoom scroll, with top and bottom in place of left
		/// and right.
		/// </summary>
		void hScrollBarZoomVert_Scroll (object sender, ScrollEventArgs e)
		{
			decimal newVal = hScrollBarZoomVert.Value;
			decimal topVal = newVal;

			if (newVal < numericUpDownZoomTop.Minimum)
				topVal = numericUpDownZoomTop.Minimum;

			decimal bigDistance = topVal + (numericUpDownZoomBottom.Value - numericUpDownZoomTop.Value);
			decimal bottomVal = bigDistance;

			if (bigDistance >= numericUpDownZoomBottom.Maximum)
			{
				decimal bigger = bigDistance - numericUpDownZoomBottom.Maximum;
				topVal -= bigger;
				bottomVal = numericUpDownZoomBottom.Maximum;
			}

			DontEnable = true;
			numericUpDownZoomTop.Value = topVal;
			DontEnable = false;
			numericUpDownZoomBottom.Value = bottomVal;
		}

		/// <summary>
		/// Updates the list entry text under DontEnable and restores the previous flag value rather
		/// than clearing it. The true argument is passed when the auto-apply timer starts.
		/// </summary>
		void textBoxObjectName_TextChanged(object sender, EventArgs e)
		{
			bool oldDN = DontEnable;
			DontEnable = true;
			listBoxMeasureAreas.Items[SelAreaIndex] = AddMainLabel(textBoxObjectName.Text, SelAreaIndex);
			DontEnable = oldDN;

			StartTimerAutoApply(true);
		}

		/// <summary>
		/// Stores the secondary-screen flag on the selected area. For a measuring object, it then
		/// drops that area from each Super object's Areas when the two secondary flags differ.
		/// </summary>
		void checkBox_UseInSecondaryScreen_OnCheckedChanged (object sender, EventArgs e)
		{
			if (SelAreaIndex >= 0)
			{
				bool oldDN = DontEnable;
				DontEnable = true;
				Objects.Meas[SelAreaIndex].SecondaryObject = this.checkBox_UseInSecondaryScreen.Checked;
				DontEnable = oldDN;
				StartTimerAutoApply();

				if (Objects.GetType(SelAreaIndex) == MeasureType.MeasuringObject)
				{
					for (int i = 0; i < Objects.Meas.Length; i++)
					{
						MeasuringObject obj = Objects.Meas[i];

						if (obj.Mode == MeasureMode.Super)
						{
							int[] array = obj.Super.Areas;

							if (null != array)
							{
								// Compacts in place: shift is the write index and lags k once the
								// area is skipped. Areas {1,4,2} with area 4 dropped becomes
								// {1,2}, and k != shift triggers a one-slot shrink.
								int shift = 0;
								int k;
								for (k = 0; k < array.Length; k++, shift++)
								{
									int overThis = array[k];

									if (overThis == SelAreaIndex &&
										obj.SecondaryObject != Objects.Meas[SelAreaIndex].SecondaryObject)
									{
										shift--;
									}
									else
										array[shift] = overThis;
								}

								if (k != shift)
								{
									Array.Resize(ref array, array.Length - 1);
									obj.Super.Areas = array;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Centers the clipped format only while previewing or capturing with a clipped format and
		/// a positive maximum position. A maximum of (640,480) sets (320,240).
		/// </summary>
		void buttonClippedFormatPosCenter_Click(object sender, EventArgs e)
		{
			bool IsConnect = ImagerFG.IsPreviewingOrCapturing && ImagerFG.HasClippedFormat;
			Point maxPos2 = IsConnect ? ImagerFG.GetClippedFormatMaxPosition(comboBoxVideoFormats.SelectedIndex) : new Point(0, 0);

			if (IsConnect && (maxPos2.X > 0 || maxPos2.Y > 0))
			{
				DontEnable = true;
				SetNumericUpDown(numericUpDownClippedFormatPosX, maxPos2.X >> 1);
				DontEnable = false;
				SetNumericUpDown(numericUpDownClippedFormatPosY, maxPos2.Y >> 1);
			}
		}

		/// <summary>
		/// Marks the display for restart and refreshes the enabled states.
		/// </summary>
		void radioButtonStillImgResMode_CheckedChanged(object sender, EventArgs e)
		{
			Conf.ForceRestartDisplay = true;
			Enabling();
		}

		void trackBarOptimization_ValueChanged(object sender, EventArgs e)
		{
			Conf.ForceRestartDisplay = true;
			Enabling();
		}

		void labelMeasureAreaShowName_Click (object sender, EventArgs e)
		{
			
		}

		void tableLayoutPanelMeasureAreaShowName_Paint (object sender, PaintEventArgs e)
		{
			
		}

		/// <summary>
		/// Combo index 0 maps to active -1, so no channel matches and every input set to the
		/// grabber trigger is switched off. The following indices cover the analog inputs first,
		/// then the digital ones. The lock flag stays raised for the whole rewrite.
		/// </summary>
		void comboBoxEventGrabberExtTrigger_SelectedIndexChanged (object sender, EventArgs e)
		{
			comboBoxHoldTriggerLock = true;
			PifPort pif;

			int active = comboBoxEventGrabberExtTrigger.SelectedIndex-1;

			pif = new PifPort();
			pif.type = PifPortType.AI;

			DordeLio.ConfigConf.PIFinChannel[] aArray = Conf.Settings.PIF.In.Channel;
			pif.index = 0;
			// The loop has no increment part, so pif.index and stj advance together at the end of
			// each pass. The matching channel is set to the trigger mode, and any other channel in
			// that mode is set to Off.
			for (short stj = 0; stj < aArray.Length; )
			{
				if (stj == active)
				{
					PIF_SelectIndex(pif, ConfigConf.PifInMode.TriggerEventGrabber);
				}
				else if (((ConfigConf.PifInMode)PIF_GetMode(pif, ConfigConf.PifInMode.Off)) == ConfigConf.PifInMode.TriggerEventGrabber)
				{
					PIF_SelectIndex(pif, ConfigConf.PifInMode.Off);
				}
				pif.index = ++stj;
			}

			// Rebases active onto the digital channels. With 4 analog channels, combo index 6
			// gives active 5, no analog match, and then digital channel 1.
			active -= aArray.Length;
			pif.type = PifPortType.DI;

			ConfigConf.PIFinDigitalChannel[] aArray2 = Conf.Settings.PIF.InDig.Channel;
			pif.index = 0;
			for (short stj = 0; stj < aArray2.Length; )
			{
				if (stj == active)
				{
					PIF_SelectIndex(pif, ConfigConf.PifInDigitalMode.TriggerEventGrabber);
				}
				else if (((ConfigConf.PifInDigitalMode)PIF_GetMode(pif, ConfigConf.PifInDigitalMode.Off)) == ConfigConf.PifInDigitalMode.TriggerEventGrabber)
				{
					PIF_SelectIndex(pif, ConfigConf.PifInDigitalMode.Off);
				}
				pif.index = ++stj;
			}
			comboBoxHoldTriggerLock = false;
			Enabling();
		}

		/// <summary>
		/// A secondary object is not accepted as the triggering area: the selection reverts to the
		/// stored GrabberIndex when that is set. Otherwise the new index is stored.
		/// </summary>
		private void comboBoxEventGrabberMeasObj_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxEventGrabberTriggeringMeasureArea.SelectedIndex >= 0)
			{
				if (Objects.Meas[comboBoxEventGrabberTriggeringMeasureArea.SelectedIndex].SecondaryObject)
				{
					if (Conf.Settings.EventGrabber.GrabberIndex >= 0)
						comboBoxEventGrabberTriggeringMeasureArea.SelectedIndex = Conf.Settings.EventGrabber.GrabberIndex;
				}
				else
				{
					Conf.Settings.EventGrabber.GrabberIndex = comboBoxEventGrabberTriggeringMeasureArea.SelectedIndex;
				}
			}
		}

		/// <summary>
		/// Secondary areas are drawn in light gray with no background. Only the brush created here
		/// is disposed, because Brushes.LightGray is a shared system brush.
		/// </summary>
		private void comboBoxEventGrabberTriggeringMeasureArea_OnDrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index < 0)
				return;
			bool isSecondary = Objects.Meas[e.Index].SecondaryObject;

			if (!isSecondary)
				e.DrawBackground();

			PointF pointF = new PointF(e.Bounds.X, e.Bounds.Y + 0);
			Brush b = isSecondary ? System.Drawing.Brushes.LightGray : new SolidBrush(e.ForeColor);

			e.Graphics.DrawString(Objects.Meas[e.Index].Name, e.Font, b, pointF);
			if (!isSecondary)
				b.Dispose();
		}
		#region Interaktionen Alarm-Tab / Event-Grabber-Tab

		/// <summary>
		/// The two "while playing" checkboxes mirror each other. CheckedChanged fires only on a
		/// real change, so the mutual updates stop after one round.
		/// </summary>
		private void checkBoxAlarmWhilePlaying_CheckedChanged(object sender, EventArgs e)
		{
			checkBoxEventGrabbingWhilePlaying.Checked = checkBoxAlarmWhilePlaying.Checked;
		}

		private void checkBoxEventGrabbingWhilePlaying_CheckedChanged(object sender, EventArgs e)
		{
			checkBoxAlarmWhilePlaying.Checked = checkBoxEventGrabbingWhilePlaying.Checked;
		}

		private void groupBoxTempRangeSelection_Enter(object sender, EventArgs e)
		{

		}

		#endregion

		/// <summary>
		/// Sets the In, InDig, Out and OutDig channel counts to zero and FS to zero; the last
		/// argument is true only for FS.
		/// </summary>
		private void buttonPifPortsAsDevice_Click(object sender, EventArgs e)
		{
			ChangePifChannelCount(PifPortType.AI, 0, false);
			ChangePifChannelCount(PifPortType.DI, 0, false);
			ChangePifChannelCount(PifPortType.AO, 0, false);
			ChangePifChannelCount(PifPortType.DO, 0, false);
			ChangePifChannelCount(PifPortType.FS, 0, true);
		}

		private void comboBoxPIFType_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetPifType();
		}

		private void numericUpDownPIFCount_ValueChanged(object sender, EventArgs e)
		{
			SetPifType();
		}

		/// <summary>
		/// Refreshes states, refills the PIF controls under DontEnable, then refreshes again with
		/// the flag cleared.
		/// </summary>
		private void checkBoxProprietaryPIF_CheckedChanged(object sender, EventArgs e)
		{
			Enabling();
			DontEnable = true;
			FillPIF();
			DontEnable = false;
			Enabling();
		}

		private void comboBoxRadDistCorr_SelectedIndexChanged(object sender, EventArgs e)
		{
			Enabling();
		}

		/// <summary>
		/// Combo index plus one equals the MeasureMode value. The Super entry is grayed unless
		/// Super is the currently selected mode.
		/// </summary>
		private void comboBoxMeasureMode_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0)
				return;

			string text = ((ComboBox)sender).Items[e.Index].ToString();

			if (e.Index + 1 == (int)MeasureMode.Super && comboBoxMeasureMode.SelectedIndex + 1 != (int)MeasureMode.Super)
			{
				e.Graphics.DrawString(text, e.Font, Brushes.Gray, (RectangleF)e.Bounds);
			}
			else
				e.Graphics.DrawString(text, e.Font, Brushes.Black, (RectangleF)e.Bounds);

			e.DrawFocusRectangle();
		}

		/// <summary>
		/// A new subdirectory rebuilds the recording template sample.
		/// </summary>
		private void comboBoxSubdirectory_SelectedIndexChanged(object sender, EventArgs e)
		{
			CreateRecordingTemplateSample();
		}
	}

}
