/*
 * Event handlers for the measuring dialog, each passing a control's change on to shared helpers
 * such as Enabling, StartTimerAutoApply, EarnDialog and FillControlsMeasureAreas. The pretrigger
 * numeric box and FastCaptureScrollBar convert values into each other, so the two controls show
 * the same pretrigger time. Handlers share dialog state: DontEnable_DuringFillDialog,
 * SelAreaIndex, HotSpotObject, ColdSpotObject and timerAutoApply. FormMeasuring_Shown must call
 * FillDialog before it clears DontEnable_DuringFillDialog, because ConfigChangedHandler and the
 * PIF combo handler do nothing while that flag is set. The PIF handler lets a chosen port mode
 * disable conflicting modes on other ports.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;

using WeifenLuo.WinFormsUI.Docking;
using DordeLio;
using DordeLio.Helper;
using DordeLio.FilterGraph;

namespace DordeLio
{
	/// <summary>
	/// Measuring-Dialog.
	/// </summary>
	public partial class FormMeasuring : FormImagerOptions
	{
		#region Callback

		#region NumericUpDown_PretriggerTime

		/// <summary>
		/// Maps the pretrigger value to a FastCaptureScrollBar position from 0 to 1000, with 500 at
		/// the centre and ±AvailablePretriggerTime at the two ends. With 10 available: a value of
		/// -4 gives 4000 ticks, range -200 and position 300; a value of +4 gives -4000 ticks and
		/// position 700.
		/// </summary>
		private void numericUpDown_PretriggerTime_ValueChanged_Callback()
		{
			int											pretriggerTicks;

			float										fRange;

			fRange = 0;


			int		milliSeconds	= 1000;
			int		zero			= 0;

			#region set pretriggerTicks

			// The value is compared as a decimal because the numeric control's Value is decimal.
			decimal availablePretriggerTimeDecimals = 
								(decimal)Conf.Recording.AvailablePretriggerTime;

			// Negative values down to -AvailablePretriggerTime, and all positive values, are
			// scaled to ticks with the sign flipped: -4.5 becomes 4500.
			if(-numericUpDown_PretriggerTime.Value < availablePretriggerTimeDecimals)
			{
				decimal			millisecondsDecimal	= (decimal)milliSeconds;
				pretriggerTicks = -(int)(
				    numericUpDown_PretriggerTime.Value * millisecondsDecimal);
			}
			else
			{
				// Reached when the value is at or below -AvailablePretriggerTime, so the ticks are
				// held at the available limit. With 10 available, -15 gives 10000.
				decimal zeroDecimal		= (decimal)zero;
				if(numericUpDown_PretriggerTime.Value < zeroDecimal)
				{
					pretriggerTicks = Conf.Recording.AvailablePretriggerTime * 1000;
				}
				else
				{
					pretriggerTicks = Conf.Recording.AvailablePretriggerTime * -1000;
				}
			}

			#endregion


			// The integer division truncates ticks to whole units before scaling, so 4500 ticks
			// give -4 and land on the same position as 4000.
			fRange = (float)
				(((float)(pretriggerTicks / -1000)) * 500d / 
					(float)Conf.Recording.AvailablePretriggerTime);

			// Positions that would fall outside 0..1000 are clamped to the nearer end. A value of
			// +15 with 10 available gives range 750, so the position becomes 1000.
			if (Math.Abs(fRange) < 500)
			{
				FastCaptureScrollBar.Value = (int)fRange + 500;
			}
			else
			{
				if (fRange < 0)
				{
					FastCaptureScrollBar.Value = 0;
				}
				if (fRange > 0)
				{
					FastCaptureScrollBar.Value = 1000;
				}
			}

			FastCaptureScrollBar.Update();
		}

		#endregion

		#region FastCaptureScrollBar

		/// <summary>
		/// Reverses the mapping above. Position 300 with 10 available gives fRange -200, then 10 ×
		/// -200 / 500 × 1000 × -1 = 4000, and the box is set to -4000 / 1000 = -4. Positions left
		/// of the centre give negative pretrigger values.
		/// </summary>
		private void FastCaptureScrollBar_Scroll_Callback()
		{
			float											fRange;
			fRange = (float)(FastCaptureScrollBar.Value - 500);

			fRange = 
				(float)
				(((float)Conf.Recording.AvailablePretriggerTime * fRange / 500) * 1000)*-1;

			// Assigning a Value outside the NumericUpDown's Minimum..Maximum throws
			// ArgumentOutOfRangeException, so the control's limits must cover
			// ±AvailablePretriggerTime.
			decimal pretriggerTime = new decimal(-fRange / 1000);
			numericUpDown_PretriggerTime.Value = pretriggerTime;
		}

		#endregion

		#endregion


		#region Vars

		#region Properties

		#region Events

		/// <summary>
		/// Occurs when ConfigChanged.
		/// </summary>
		public event System.EventHandler ConfigChanged;
		/// <summary>
		/// Copies the delegate to a local first, so a handler that unsubscribes between the null
		/// check and the call cannot make the call fail with a null reference. The three raise
		/// methods below follow the same pattern.
		/// </summary>
		protected void raise_ConfigChanged(object value0, System.EventArgs value1)
		{
			System.EventHandler evt= ConfigChanged;
			if (evt!= null)
			{
				evt(value0, value1);
			}
		}

		/// <summary>
		/// Occurs when PolygonPointSelected.
		/// </summary>
		public event PolygonPointSelectedEventHandler PolygonPointSelected;
		/// <summary>
		/// Called with the selected area index and polygon point index. The dialog passes -1, -1
		/// when it closes.
		/// </summary>
		protected void raise_PolygonPointSelected(System.Int32 value0, System.Int32 value1)
		{
			PolygonPointSelectedEventHandler evt= PolygonPointSelected;
			if (evt!= null)
			{
				evt(value0, value1);
			}
		}

		/// <summary>
		/// Occurs when OnDebugText.
		/// </summary>
		public event DordeLio.FilterGraph.OnDebugTextEventHandler2 OnDebugText;
		protected void raise_OnDebugText(System.String value0, System.Boolean value1)
		{
			OnDebugTextEventHandler2 evt= OnDebugText;
			if (evt!= null)
			{
				evt(value0, value1);
			}
		}

		/// <summary>
		/// Occurs when OnReportSerialChanged.
		/// </summary>
		public event BoolEventHandler OnReportSerialChanged;
		protected void raise_OnReportSerialChanged(System.Boolean value0)
		{
			BoolEventHandler evt= OnReportSerialChanged;
			if (evt!= null)
			{
				evt(value0);
			}
		}
		#endregion

		#endregion
		#endregion

		#region Callback

		#region Main

		/// <summary>
		/// Picks the sending form by searching its string form, which for a Form starts with its
		/// type name. The cast in each branch is only reached when that name matched. Changes are
		/// ignored while the dialog is still being filled.
		/// </summary>
		private void ConfigChangedHandler(object sender, EventArgs e)
		{
			if(!DontEnable_DuringFillDialog)
			{
				if(sender.ToString().Contains("FormConfigAlarms"))
					checkBoxAutoApply.Checked = ((FormConfigAlarms )sender).AutoApply;

				// For slope, PIF options and digital PIF senders, the autonomous states and the
				// alarm table are refreshed before their AutoApply setting is copied into
				// checkBoxAutoApply.
				if(sender.ToString().Contains("FormAdjustSlope"))
				{
					UpdateAutonomousStates(true, false, false);
					FillAlarmTable();
					checkBoxAutoApply.Checked = ((FormAdjustSlope )sender).AutoApply;
				}

				if(sender.ToString().Contains("FormPIFOptions"))
				{
					UpdateAutonomousStates(true, false, false);
					FillAlarmTable();
					checkBoxAutoApply.Checked = ((FormPIFOptions )sender).AutoApply;
				}

				if(sender.ToString().Contains("FormDigitalPIF"))
				{
					UpdateAutonomousStates(true, false, false);
					FillAlarmTable();
					checkBoxAutoApply.Checked = ((FormDigitalPIF )sender).AutoApply;
				}

				Enabling();
			}
		}


		private void GeneralValueChanged(object sender, EventArgs e)
		{
			Enabling();
		}
		#endregion

		#region Buttons

		/// <summary>
		/// Dialog values are collected with EarnDialog before CheckPathes runs, so the check sees
		/// the edited values.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			EarnDialog();

			CheckPathes();
		}

		/// <summary>
		/// Unlike OK, Apply also rebuilds the measure-area controls with a forced refresh between
		/// collecting the values and checking the paths.
		/// </summary>
		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			EarnDialog();

			FillControlsMeasureAreas(true);

			CheckPathes();
		}

		private void buttonMeasureAreaAdd_Click(object sender, System.EventArgs e)
		{
			AddMeasureArea(false);
		}

		private void buttonCalculatedAreaAdd_Click(object sender, System.EventArgs e)
		{
			AddMeasureArea(true);
		}

		private void buttonMeasureAreaUp_Click(object sender, System.EventArgs e)
		{
			UpDownMeasureArea(-1);
		}

		private void buttonMeasureAreaRemove_Click(object sender, System.EventArgs e)
		{
			RemoveMeasureArea(SelAreaIndex, true);
		}

		private void buttonMeasureAreaStandard_Click(object sender, System.EventArgs e)
		{
			SetStandardMeasuringObject(SelAreaIndex);
		}

		/// <summary>
		/// At most one area is the hot spot. Checking the box turns off include/exclude and cold
		/// spot for the selected area. Unchecking clears HotSpotObject only when it points at the
		/// selected area, so another area's hot spot stays.
		/// </summary>
		private void checkBoxHotSpot_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelAreaIndex >= 0)
			{
				if(checkBoxHotSpot.Checked)
				{
					checkBoxExcludeArea.Checked = false;
					checkBoxIncludeArea.Checked = false;

					// HotSpotObject is set before the cold-spot box is unchecked. The cold
					// handler's uncheck branch then only resets ColdSpotObject, and only when that
					// also points at this area.
					HotSpotObject = SelAreaIndex;

					checkBoxColdSpot.Checked = false;

					// Point-type areas switch the secondary mode combo to index 1 (index 0 in the
					// cold-spot handler) unless LockCheckBox is set. Other modes leave the combo
					// unchanged.
					ConfigConf.MeasuringObject	mo = Objects.Meas[HotSpotObject];
					if(!LockCheckBox)
						switch(mo.Mode)
						{
                            case ConfigConf.MeasureMode.Point1x1:
                            case ConfigConf.MeasureMode.Point2x2:
                            case ConfigConf.MeasureMode.Point3x3:
                            case ConfigConf.MeasureMode.Point5x5:
                                comboBoxMeasureMode2.SelectedIndex = 1;
                                break;
						}
				}
				else
				{
					if(HotSpotObject == SelAreaIndex)
						HotSpotObject = -1;
				}

				FillControlsMeasureAreas(false);
			}
		}

		/// <summary>
		/// Mirror of the hot-spot handler. Checking makes the selected area the cold spot and
		/// unchecks the hot-spot box, and the secondary mode combo goes to index 0 for point modes.
		/// </summary>
		private void checkBoxColdSpot_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelAreaIndex >= 0)
			{
				if(checkBoxColdSpot.Checked)
				{
					checkBoxExcludeArea.Checked = false;
					checkBoxIncludeArea.Checked = false;

					ColdSpotObject = SelAreaIndex;

					checkBoxHotSpot.Checked = false;

					ConfigConf.MeasuringObject	mo = Objects.Meas[ColdSpotObject];
					if(!LockCheckBox)
						switch(mo.Mode)
						{
                            case ConfigConf.MeasureMode.Point1x1:
                            case ConfigConf.MeasureMode.Point2x2:
                            case ConfigConf.MeasureMode.Point3x3:
                            case ConfigConf.MeasureMode.Point5x5:
                                comboBoxMeasureMode2.SelectedIndex = 0;
                                break;
						}
				}
				else
				{
					if(ColdSpotObject == SelAreaIndex)
						ColdSpotObject = -1;
				}

				FillControlsMeasureAreas(false);
			}
		}

		private void buttonMeasureAreaDown_Click(object sender, System.EventArgs e)
		{
			UpDownMeasureArea(1);
		}

		#endregion
		#region Measuring

		private void checkBoxMeasuring_CheckedChanged(object sender, System.EventArgs e)
		{
			Enabling();
		}

		private void listBoxMeasureAreas_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListBox lb = (ListBox )sender;
			MeasureAreaChanged(lb);
		}
				
		private void checkBoxBindToTempProfile_CheckedChanged(object sender, System.EventArgs e)
		{
			Enabling();
		}

		/// <summary>
		/// Renames the selected list entry in place. DontEnable is forced on during the replacement
		/// and then restored to its earlier value rather than to false, so an outer setting
		/// survives. The auto-apply timer is started with the forced area refresh.
		/// </summary>
		private void textBoxMeasureAreaName_TextChanged(object sender, System.EventArgs e)
		{
			int				iArea = SelAreaIndex;

			if(iArea >= 0)
			{
				bool		bDEnable = DontEnable;
				DontEnable = true;

				listBoxMeasureAreas.Items[SelAreaIndex] = AddMainLabel(textBoxMeasureAreaName.Text, iArea);

				DontEnable = bDEnable;

				StartTimerAutoApply(true);
			}
		}

		/// <summary>
		/// Only combo indices 5 to 9 trigger special handling. Other indices just record themselves
		/// as the last valid index and run Enabling.
		/// </summary>
		private void comboBoxMeasureMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            switch (comboBoxMeasureMode.SelectedIndex - 5)
            {
                case 0:
                    CheckResetSpots(SelAreaIndex);
                    break;

                // Polygon and spline modes share the same set-up and differ only in the group-box
                // caption, which is loaded from resources.
                case 1:
                    groupBoxPolygon.Text = rm.GetString("Str_PolygonPoints");
                    CheckCreatePolygon(SelAreaIndex);
                    CheckResetSpots(SelAreaIndex);
                    FillPolygon(SelAreaIndex, 0);
                    break;

                case 2:
                    groupBoxPolygon.Text = rm.GetString("Str_SplinePoints");
                    CheckCreatePolygon(SelAreaIndex);
                    CheckResetSpots(SelAreaIndex);
                    FillPolygon(SelAreaIndex, 0);
                    break;

                // A super area resets spots and unbinds the temperature profile.
                case 3:
                    FillSuperArea(SelAreaIndex);
                    CheckResetSpots(SelAreaIndex);
                    checkBoxBindToTempProfile.Checked = false;
                    break;

				// Index 9 cannot stay selected. Setting SelectedIndex back to the last valid index
				// re-enters this handler with that index, which runs its case again. Example: with
				// last 6, picking 9 re-runs the polygon set-up for 6, and 6 is recorded again.
				case 4:
					comboBoxMeasureMode.SelectedIndex = comboBoxMeasureMode_LastValidIndex;
					break;
			}

			// Stored after the switch, so it holds the index actually kept, including one restored
			// by case 4.
			comboBoxMeasureMode_LastValidIndex = comboBoxMeasureMode.SelectedIndex;

			Enabling();
		}
		
		#endregion
		#region Measuring_Image

		/// <summary>
		/// Resets size and then location to the standard rectangle. The location handler also runs
		/// Enabling, so it is not repeated here.
		/// </summary>
		private void buttonSizeStandard_Click(object sender, System.EventArgs e)
		{
			SetNumericUpDown(numericUpDownSizeX, Conf.StandardRect.Width);
			SetNumericUpDown(numericUpDownSizeY, Conf.StandardRect.Height);
			buttonLocCenter_Click(sender, e);
		}

		private void buttonLocCenter_Click(object sender, System.EventArgs e)
		{
			SetNumericUpDown(numericUpDownLocX, Conf.StandardRect.X);
			SetNumericUpDown(numericUpDownLocY, Conf.StandardRect.Y);
			
			Enabling();
		}
		
		#endregion
		#region Histogram
		
		private void radioButtonHistogramRange_CheckedChanged(object sender, System.EventArgs e)
		{
			Enabling();
		}

		#endregion
		
		#region Wizard

		private void button1_Click(object sender, System.EventArgs e)
		{
			BoundProfileWizard();
		}

		#endregion

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
		}


		#endregion


		/// <summary>
		/// Skipped in the designer. The saved tab index falls back to 0 when it is beyond the
		/// current tab count, for example a saved 7 with only 5 tabs.
		/// </summary>
		private void FormMeasuring_Shown(object sender, System.EventArgs e)
		{
			if(!DesignMode)
			{
				comboBoxSnapshotFiletype.Items.Add(rm.GetString("Str_Filetype_Tiff"));
				comboBoxSnapshotFiletype.Items.Add(rm.GetString("Str_Filetype_Text_Img"));
				comboBoxSnapshotFiletype.Items.Add(rm.GetString("Str_Filetype_Text_TP"));

				int iTab	= Appl.Settings.MeasuringTabPage;
				if(iTab >= tabControlMeasuring.TabCount)
					iTab = 0;

				tabControlMeasuring.SelectedIndex = iTab;
				OldSelectedTab = tabControlMeasuring.SelectedTab;

				// The dialog is filled while DontEnable_DuringFillDialog is still set, and the
				// flag is cleared only afterwards. Config and PIF combo changes raised during
				// filling are therefore ignored.
				FillDialog(true);
				DontEnable_DuringFillDialog = false;

				Enabling();

				FillPIFTexts();

				bool																	simple;
				// The tab control is shown only in Desk mode. In any other mode panelButtons is
				// shown in its place and the Back button stays hidden.
				simple = Appl.Main.Mode == ConfigAppl.UserMode.Desk;

				tabControlMeasuring.Visible												= simple;
				panelButtons.Visible													= !tabControlMeasuring.Visible;
				buttonBack.Visible														= false;

				FillStartButtons();

				// Each control is placed 6 pixels to the right of its label's right edge, so
				// labels of any text width keep the same gap.
				numericUpDownHistoryCount.Left = labelHistoryCount.Right + 6;
				checkBoxHistoryReverseOrder.Left = checkBoxHistoryShowVisible.Right + 6;

				numericUpDownMeasureAreaEmissivity.Left = checkBoxMeasureAreaEmissivity.Right + 6;

				numericUpDownTimelimit.Left		= labelRecordingTimeLimit.Right + 6;
				labelTimelimitUnit.Left			= numericUpDownTimelimit.Right + 6;

				comboBoxHistoryViewerInstanceLayoutMode.Left	= labelHistoryViewerInstanceLayoutMode.Right + 6;

				// Each radio button keeps its designer position unless that would overlap the
				// button before it, in which case it moves 1 pixel past that button's right edge.
				radioButtonTempRange3Sigma.Left	= 
					radioButtonTempRange3Sigma.Left > radioButtonTempRange1Sigma.Right + 1 ?
					radioButtonTempRange3Sigma.Left : radioButtonTempRange1Sigma.Right + 1;
				radioButtonTempRangeMinMax.Left	= 
					radioButtonTempRangeMinMax.Left > radioButtonTempRange3Sigma.Right + 1 ?
					radioButtonTempRangeMinMax.Left : radioButtonTempRange3Sigma.Right + 1;

				// Both range labels share one left edge, and both numeric boxes start 2 pixels
				// past the wider of the two labels.
				int		iM = labelTempRangeMin.Left > radioButtonTempRangeManual.Right + 1 ?
						labelTempRangeMin.Left : radioButtonTempRangeManual.Right + 1;

				labelTempRangeMin.Left		= iM;
				labelTempRangeMax.Left		= labelTempRangeMin.Left;

				iM = labelTempRangeMin.Right > labelTempRangeMax.Right ?
						labelTempRangeMin.Right : labelTempRangeMax.Right;

				numericUpDownTempRangeMin.Left	= iM + 2;
				numericUpDownTempRangeMax.Left	= numericUpDownTempRangeMin.Left;

				radioButtonExtCommIPC.Left	= 
					radioButtonExtCommIPC.Left > radioButtonExtCommOff.Right + 1 ?
					radioButtonExtCommIPC.Left : radioButtonExtCommOff.Right + 1;
				radioButtonExtCommCOM.Left	= 
					radioButtonExtCommCOM.Left > radioButtonExtCommIPC.Right + 1 ?
					radioButtonExtCommCOM.Left : radioButtonExtCommIPC.Right + 1;

				// PIF input channels that have no unit yet get the localized Celsius string.
				for(int p = 0; p < Conf.Settings.PIF.In.Channel.Length; p++)
				{
					if(Conf.Settings.PIF.In.Channel[p].Unc.Unit == null)
						Conf.Settings.PIF.In.Channel[p].Unc.Unit = rm.GetString("Str_UnitCelsius");
				}

				// Tool tips for the 13 anchor panels combine a side and a position through "{0}:
				// {1}", for example top and left. Panel 00 gets only the centre text.
				string		str = "{0}: {1}";
				string		ttt = rm.GetString("Str_Top");
				string		ttb = rm.GetString("Str_Bottom");
				string		ttl = rm.GetString("Str_Left");
				string		ttr = rm.GetString("Str_Right");
				string		ttc = rm.GetString("Str_Center");
				
				toolTip.SetToolTip(panelMASN00, ttc);
				toolTip.SetToolTip(panelMASN01, string.Format(str, ttt, ttl));
				toolTip.SetToolTip(panelMASN02, string.Format(str, ttt, ttc));
				toolTip.SetToolTip(panelMASN03, string.Format(str, ttt, ttr));
				toolTip.SetToolTip(panelMASN04, string.Format(str, ttb, ttl));
				toolTip.SetToolTip(panelMASN05, string.Format(str, ttb, ttc));
				toolTip.SetToolTip(panelMASN06, string.Format(str, ttb, ttr));
				toolTip.SetToolTip(panelMASN07, string.Format(str, ttl, ttt));
				toolTip.SetToolTip(panelMASN08, string.Format(str, ttl, ttc));
				toolTip.SetToolTip(panelMASN09, string.Format(str, ttl, ttb));
				toolTip.SetToolTip(panelMASN10, string.Format(str, ttr, ttt));
				toolTip.SetToolTip(panelMASN11, string.Format(str, ttr, ttc));
				toolTip.SetToolTip(panelMASN12, string.Format(str, ttr, ttb));

				Enabling();

				// When auto-apply is on, the current area and polygon point selection is published
				// immediately.
				checkBoxAutoApply.Checked = Appl.Main.AutoApplyToolsMeasuring;
				if(checkBoxAutoApply.Checked)
					raise_PolygonPointSelected(SelAreaIndex, listBoxPolygonPoints.SelectedIndex);
			}
		}


		/// <summary>
		/// Saves the dialog position for the next time it opens, and sends -1, -1 so listeners drop
		/// the selection.
		/// </summary>
		private void FormMeasuring_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			System.Drawing.Point			loc = Location;
			Appl.Main.MeasDlgLoc = loc;

			raise_PolygonPointSelected(-1, -1);
		}

		private void groupBoxMeasureArea_Enter(object sender, System.EventArgs e)
		{
		}




		#region handler to delay


		private void checkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			Enabling();
		}

		private void textBox_TextChanged(object sender, System.EventArgs e)
		{
			Enabling();
		}


		/// <summary>
		/// Turning the timer off and then on restarts its interval, so a burst of edits applies
		/// once, after the last one. The timer stays off when auto-apply is unchecked. Tag stores 1
		/// or 0 for the forced refresh, and each call overwrites the earlier value.
		/// </summary>
		private void StartTimerAutoApply(bool ForceFillControlsMeasureAreas)
		{
			timerAutoApply.Enabled		= false;
			timerAutoApply.Enabled		= checkBoxAutoApply.Checked;
			timerAutoApply.Tag			= ForceFillControlsMeasureAreas ? 1 : 0;
		}

		private void StartTimerAutoApply()
		{
			StartTimerAutoApply(false);
		}


		/// <summary>
		/// The _Delayed handlers restart the auto-apply timer, while their plain counterparts only
		/// update the enabled state of controls.
		/// </summary>
		private void checkBox_CheckedChanged_Delayed(object sender, System.EventArgs e)
		{
			StartTimerAutoApply();
		}

		private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			Enabling();
		}

		private void radioButton_CheckedChanged_Delayed(object sender, System.EventArgs e)
		{
			StartTimerAutoApply();
		}

		private void numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			Enabling();
		}

		private void numericUpDown_ValueChanged_Delayed(object sender, System.EventArgs e)
		{
			StartTimerAutoApply();
		}

		private void textBox_TextChanged_Delayed(object sender, System.EventArgs e)
		{
			StartTimerAutoApply();
		}


		#endregion


		#region handler to rotatezoom


		/// <summary>
		/// Both rotate/zoom handlers reset the slit detector. Only this one also flags the display
		/// for a restart.
		/// </summary>
		private void rotatezoom_Changed_WithRestartDisplay(object sender, System.EventArgs e)
		{
			ResetLSSlitDetector();
			Conf.ForceRestartDisplay = true;
			Enabling();
		}

		private void rotatezoom_Changed_WithoutRestartDisplay(object sender, System.EventArgs e)
		{
			ResetLSSlitDetector();
			Enabling();
		}


		#endregion



		#region Temperature

		private void comboBoxPalette_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			pictureBoxPalette.Invalidate();
			Enabling();
		}

		/// <summary>
		/// EarnExtColors runs before Invalidate, so the repaint reads the updated ExtColors ranges.
		/// </summary>
		private void comboBoxMeasColorsRangeHighPal_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EarnExtColors();
			pictureBoxMeasColorsRangeHigh.Invalidate();
			Enabling();
		}

		private void comboBoxMeasColorsRangeMidPal_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EarnExtColors();
			pictureBoxMeasColorsRangeMid.Invalidate();
			Enabling();
		}

		private void comboBoxMeasColorsRangeLowPal_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EarnExtColors();
			pictureBoxMeasColorsRangeLow.Invalidate();
			Enabling();
		}


		/// <summary>
		/// The radio handlers also call CheckGroupBoxPaletteFocus before the colors are collected
		/// again.
		/// </summary>
		private void radioButtonMeasColorsRangeHighMode_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckGroupBoxPaletteFocus();
			EarnExtColors();
			pictureBoxMeasColorsRangeHigh.Invalidate();
			Enabling();
		}

		private void radioButtonMeasColorsRangeMidMode_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckGroupBoxPaletteFocus();
			EarnExtColors();
			pictureBoxMeasColorsRangeMid.Invalidate();
			Enabling();
		}

		private void radioButtonMeasColorsRangeLowMode_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckGroupBoxPaletteFocus();
			EarnExtColors();
			pictureBoxMeasColorsRangeLow.Invalidate();
			Enabling();
		}


		/// <summary>
		/// Runs on mouse release only, so the colors are collected once after a drag, not at every
		/// step.
		/// </summary>
		private void doubleTrackbarMeasColorsRangeHigh_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			EarnExtColors();
			pictureBoxMeasColorsRangeHigh.Invalidate();
			Enabling();
		}

		private void doubleTrackbarMeasColorsRangeMid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			EarnExtColors();
			pictureBoxMeasColorsRangeMid.Invalidate();
			Enabling();
		}

		private void doubleTrackbarMeasColorsRangeLow_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			EarnExtColors();
			pictureBoxMeasColorsRangeLow.Invalidate();
			Enabling();
		}

		private void pictureBoxPalette_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			PalettePaint(e.Graphics, pictureBoxPalette, comboBoxPalette, null);
		}
		
		/// <summary>
		/// Palette and PaletteExt both draw the palette strip with the range passed in. Colors
		/// fills the box with the stored ARGB value. Any other mode draws nothing.
		/// </summary>
		private void pictureBoxMeasColorsRangeHigh_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			ConfigConf.ExtColorsRange	er = ExtColors.RangeHigh;

			switch(er.Mode)
			{
				case ConfigConf.ExtColorsMode.Palette:
					PalettePaint(e.Graphics, pictureBoxMeasColorsRangeHigh, comboBoxMeasColorsRangeHighPal, er);
					break;

				case ConfigConf.ExtColorsMode.PaletteExt:
					PalettePaint(e.Graphics, pictureBoxMeasColorsRangeHigh, comboBoxMeasColorsRangeHighPal, er);
					break;

				case ConfigConf.ExtColorsMode.Colors:
					Rectangle						RectDest = pictureBoxMeasColorsRangeHigh.ClientRectangle;
					Color							c = Color.FromArgb(ExtColors.RangeHigh.Color);
					e.Graphics.FillRectangle(new SolidBrush(c), RectDest);
					break;
			}
		}
		
		private void pictureBoxMeasColorsRangeMid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			ConfigConf.ExtColorsRange	er = ExtColors.RangeMid;

			switch(er.Mode)
			{
				case ConfigConf.ExtColorsMode.Palette:
					PalettePaint(e.Graphics, pictureBoxMeasColorsRangeMid, comboBoxMeasColorsRangeMidPal, er);
					break;

				case ConfigConf.ExtColorsMode.PaletteExt:
					PalettePaint(e.Graphics, pictureBoxMeasColorsRangeMid, comboBoxMeasColorsRangeMidPal, er);
					break;

				case ConfigConf.ExtColorsMode.Colors:
					Rectangle						RectDest = pictureBoxMeasColorsRangeMid.ClientRectangle;
					Color							c = Color.FromArgb(ExtColors.RangeMid.Color);
					e.Graphics.FillRectangle(new SolidBrush(c), RectDest);
					break;
			}
		}
		
		private void pictureBoxMeasColorsRangeLow_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			ConfigConf.ExtColorsRange	er = ExtColors.RangeLow;

			switch(er.Mode)
			{
				case ConfigConf.ExtColorsMode.Palette:
					PalettePaint(e.Graphics, pictureBoxMeasColorsRangeLow, comboBoxMeasColorsRangeLowPal, er);
					break;

				case ConfigConf.ExtColorsMode.PaletteExt:
					PalettePaint(e.Graphics, pictureBoxMeasColorsRangeLow, comboBoxMeasColorsRangeLowPal, er);
					break;

				case ConfigConf.ExtColorsMode.Colors:
					Rectangle						RectDest = pictureBoxMeasColorsRangeLow.ClientRectangle;
					Color							c = Color.FromArgb(ExtColors.RangeLow.Color);
					e.Graphics.FillRectangle(new SolidBrush(c), RectDest);
					break;
			}
		}
		#endregion

		#region ImageSequence - Fast Recording

		#region recording

		private void textBoxRecordingTemplatePrefix_TextChanged(object sender, System.EventArgs e)
		{
			CreateRecordingTemplateSample();
		}

		private void textBoxRecordingTemplatePath_TextChanged(object sender, System.EventArgs e)
		{
			CreateRecordingTemplateSample();
		}

		private void buttonBrowseRecordingTemplate_Click(object sender, System.EventArgs e)
		{
			BrowseRecordingTemplate();
		}

		private void buttonBrowseTempRecFile_Click(object sender, System.EventArgs e)
		{
			BrowseTempRecFile();
		}
		#endregion
		#endregion

		#region PIF

		/// <summary>
		/// Pads the serial number to at least 8 digits, so 1234 is shown as 00001234.
		/// </summary>
		private void buttonPickCurrentSerNo_Click(object sender, System.EventArgs e)
		{
			ulong			sn = ImagerFG.GetSerialnumber();
			textBoxConnectToSerNo.Text = sn.ToString("00000000");
		}

		/// <summary>
		/// Acts only after the dialog is filled, and only for ComboBox senders whose name starts
		/// with comboBoxPIF. The combo's Tag must hold a PifTableComboBoxData that describes the
		/// port.
		/// </summary>
		private void comboBoxPifTable_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!DontEnable_DuringFillDialog 
				&& sender.GetType().ToString().Contains("ComboBox"))
			{
				ComboBox								cb = (ComboBox)sender;

				string					cbName	= cb.Name;
				PifTableComboBoxData				pc = (PifTableComboBoxData)cb.Tag;

				if(cbName.StartsWith(@"comboBoxPIF"))
				{
					switch(pc.pifport.type)
					{
						case PifPortType.AI:
							// Choosing a mode may disable conflicting modes on the other ports.
							// Control modes and TRef conflict with both analog and digital inputs.
							// Emissivity, ambient and range switching modes conflict with analog inputs only.
							ConfigConf.PifInMode			s = (ConfigConf.PifInMode)PIF_GetMode(pc.pifport, ConfigConf.PifInMode.Off);

							switch(s)
							{
								case ConfigConf.PifInMode.Emissivity:
								case ConfigConf.PifInMode.TAmb:
									PIF_ConditionalDisableModes(pc.pifport, PifPortType.AI);
									break;

								case ConfigConf.PifInMode.SwitchTempRange:
									PIF_ConditionalDisableModes(pc.pifport, PifPortType.AI);
									break;

								case ConfigConf.PifInMode.FlagControl:
								case ConfigConf.PifInMode.RecControl:
								case ConfigConf.PifInMode.SnapControl:
								case ConfigConf.PifInMode.LinescannerControl:
								case ConfigConf.PifInMode.ResetPeakValleyHold:
								case ConfigConf.PifInMode.TriggerEventGrabber:
								case ConfigConf.PifInMode.TRef:
									PIF_ConditionalDisableModes(pc.pifport, PifPortType.AI);
									PIF_ConditionalDisableModes(pc.pifport, PifPortType.DI);
									break;

								// The uncommitted mode creates the slope entry for this port when
								// the index is inside the array and the slot is still empty. An
								// entry that already exists is kept.
								case ConfigConf.PifInMode.Uncommitted:
									PIFSlope[] ss = Conf.Settings.UncValueSlope;
									if(pc.pifport.index < ss.Length
										&& ss[pc.pifport.index] == null)
										ss[pc.pifport.index] = new PIFSlope();
									break;
							}

							// On AI port 0, choosing TRef forces the reference source combo to
							// index 2. Leaving TRef while index 2 is selected falls back to index
							// 0. Both are skipped while comboBoxTempRefSourceLock is set.
							if(pc.pifport.index == 0 && !comboBoxTempRefSourceLock)
							{
								if(s == ConfigConf.PifInMode.TRef)
									comboBoxTempRefSource.SelectedIndex = 2;
								else if(comboBoxTempRefSource.SelectedIndex == 2)
									comboBoxTempRefSource.SelectedIndex = 0;
							}

							break;                            
						
						// Any digital input mode other than Off disables conflicting modes on both
						// analog and digital inputs.
						case PifPortType.DI:
							ConfigConf.PifInDigitalMode st = (ConfigConf.PifInDigitalMode)PIF_GetMode(pc.pifport, ConfigConf.PifInDigitalMode.Off);

							switch(st)
							{
								case ConfigConf.PifInDigitalMode.Off:
									break;

								default:
									PIF_ConditionalDisableModes(pc.pifport, PifPortType.AI);
									PIF_ConditionalDisableModes(pc.pifport, PifPortType.DI);
									break;
							}

							break;

						// Off, TTarget, TObjX and TInt outputs need no exclusive handling. Every
						// other analog output mode disables conflicting modes on the analog and
						// digital outputs.
						case PifPortType.AO:
							ConfigConf.PifOutMode	t = (ConfigConf.PifOutMode)PIF_GetMode(pc.pifport, ConfigConf.PifOutMode.Off);
							switch(t)
							{
								case ConfigConf.PifOutMode.Off:
								case ConfigConf.PifOutMode.TTarget:
								case ConfigConf.PifOutMode.TObjX:
								case ConfigConf.PifOutMode.TInt:
									break;

								default:
									PIF_ConditionalDisableModes(pc.pifport, PifPortType.AO);
									PIF_ConditionalDisableModes(pc.pifport, PifPortType.DO);
									break;
							}

							Enabling();
							UpdateAutonomousStates(true, true, false);

							break;

						// Off, FlagStatus and Alarm digital outputs need no exclusive handling.
						// Other modes disable conflicting modes on the analog and digital outputs.
						case PifPortType.DO:
							ConfigConf.PifOutDigitalMode	m = (ConfigConf.PifOutDigitalMode)PIF_GetMode(pc.pifport, ConfigConf.PifOutDigitalMode.Off);

							switch(m)
							{
								case ConfigConf.PifOutDigitalMode.Off:
								case ConfigConf.PifOutDigitalMode.FlagStatus:
								case ConfigConf.PifOutDigitalMode.Alarm:
									break;

								default:
									PIF_ConditionalDisableModes(pc.pifport, PifPortType.AO);
									PIF_ConditionalDisableModes(pc.pifport, PifPortType.DO);
									break;
							}

							Enabling();
							UpdateAutonomousStates(true, true, false);

							break;
					}
					// After any port change, the controls' enabled state and the PIF texts are
					// refreshed, and the event-grabber external trigger combo is set again.
					Enabling();
					FillPIFTexts();
					
					Set_comboBoxEventGrabberExtTrigger(false);
				}
			}
		}

		private void comboBoxPIFinMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
