using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection.Emit;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Management;
using DoubleTrackbar;
using DordeLio.ConfigAppl;
using DordeLio.ConfigConf;
using DordeLio.ConfigCali;
using DordeLio.FilterGraph;
using DordeLio.Helper;
using DordeLio.FastScreenCapture;
using DordeLio.FastSnapshotLoader;
using DordeLio.Merger;
using DordeLio.FastWebserver;


namespace DordeLio
{
	public partial class FormMeasuring : FormImagerOptions, IWin32Window
	{
		/// <summary>
		/// Copies the measuring-colors controls into ExtColors and returns at once while
		/// LockEarnExtColors is set. For each range (high, mid, low), the checked radio button
		/// picks the mode. If none of a group's buttons is checked, that range's previous mode is
		/// kept.
		/// </summary>
		protected void EarnExtColors()
		{
			if (LockEarnExtColors) {
				return;
			}

			// RangeHigh
			if (radioButtonMeasColorsRangeHighModeOff.Checked) {
				ExtColors.RangeHigh.Mode = ExtColorsMode.Off;
			} else if (radioButtonMeasColorsRangeHighModeCol.Checked) {
				ExtColors.RangeHigh.Mode = ExtColorsMode.Colors;
			} else if (radioButtonMeasColorsRangeHighModePal.Checked) {
				ExtColors.RangeHigh.Mode = ExtColorsMode.Palette;
			} else if (radioButtonMeasColorsRangeHighModePalExt.Checked) {
				ExtColors.RangeHigh.Mode = ExtColorsMode.PaletteExt;
			}

			// RangeMid
			if (radioButtonMeasColorsRangeMidModeOff.Checked) {
				ExtColors.RangeMid.Mode = ExtColorsMode.Off;
			} else if (radioButtonMeasColorsRangeMidModeCol.Checked) {
				ExtColors.RangeMid.Mode = ExtColorsMode.Colors;
			} else if (radioButtonMeasColorsRangeMidModePal.Checked) {
				ExtColors.RangeMid.Mode = ExtColorsMode.Palette;
			} else if (radioButtonMeasColorsRangeMidModePalExt.Checked) {
				ExtColors.RangeMid.Mode = ExtColorsMode.PaletteExt;
			}

			// RangeLow
			if (radioButtonMeasColorsRangeLowModeOff.Checked) {
				ExtColors.RangeLow.Mode = ExtColorsMode.Off;
			} else if (radioButtonMeasColorsRangeLowModeCol.Checked) {
				ExtColors.RangeLow.Mode = ExtColorsMode.Colors;
			} else if (radioButtonMeasColorsRangeLowModePal.Checked) {
				ExtColors.RangeLow.Mode = ExtColorsMode.Palette;
			} else if (radioButtonMeasColorsRangeLowModePalExt.Checked) {
				ExtColors.RangeLow.Mode = ExtColorsMode.PaletteExt;
			}

			// Thresholds are always stored in Celsius. In Fahrenheit mode the entered value is
			// converted with (F-32)*5/9, so 212 becomes 100 and 32 becomes 0.
			bool IsFahrenheit = (TemperatureUnit == DordeLio.Temperature.TUnit.Fahrenheit);

			// Threshold 1
			float T1;
			if (IsFahrenheit) {
				T1 = (float)(((double)((float)decimal.ToDouble(numericUpDownMeasColorsRange1.Value))-(+32.0))*5.0/9.0);
			} else {
				T1 = (float)((double)((float)decimal.ToDouble(numericUpDownMeasColorsRange1.Value)));
			}
			ExtColors.Threshold1 = T1;

			// Threshold 2
			float T2;
			if (IsFahrenheit) {
				T2 = (float)(((double)((float)decimal.ToDouble(numericUpDownMeasColorsRange2.Value))-(+32.0))*5.0/9.0);
			} else {
				T2 = (float)((double)((float)decimal.ToDouble(numericUpDownMeasColorsRange2.Value)));
			}
			ExtColors.Threshold2 = T2;

			// binding to alarms
			ExtColors.BindToHiAlarm = checkBoxMeasColorsRange1BindToHiAlarm.Checked;
			ExtColors.BindToLoAlarm = checkBoxMeasColorsRange2BindToLoAlarm.Checked;

			// palette files
			String PalFile;

			// The combo's SelectedIndex is used to index Appl.PaletteFilenames, so this needs a
			// non-empty list, no more combo items than list entries, and a real selection. Only
			// the bare file name is stored, without its directory. If the file is missing, the
			// previous name is kept.
			if ((Appl.PaletteFilenames.Count > 0)
			    && (comboBoxMeasColorsRangeHighPal.Items.Count <= Appl.PaletteFilenames.Count)
			    && (comboBoxMeasColorsRangeHighPal.SelectedIndex >= 0)) {
				PalFile = Appl.PaletteFilenames[comboBoxMeasColorsRangeHighPal.SelectedIndex].ToString();
				if (File.Exists(PalFile)) {
					ExtColors.RangeHigh.PaletteFilename = Path.GetFileName(PalFile);
				}
			}

			if ((Appl.PaletteFilenames.Count > 0)
			    && (comboBoxMeasColorsRangeMidPal.Items.Count <= Appl.PaletteFilenames.Count)
			    && (comboBoxMeasColorsRangeMidPal.SelectedIndex >= 0)) {
				PalFile = Appl.PaletteFilenames[comboBoxMeasColorsRangeMidPal.SelectedIndex].ToString();
				if (File.Exists(PalFile)) {
					ExtColors.RangeMid.PaletteFilename = Path.GetFileName(PalFile);
				}
			}

			if ((Appl.PaletteFilenames.Count > 0)
			    && (comboBoxMeasColorsRangeLowPal.Items.Count <= Appl.PaletteFilenames.Count)
			    && (comboBoxMeasColorsRangeLowPal.SelectedIndex >= 0)) {
				PalFile = Appl.PaletteFilenames[comboBoxMeasColorsRangeLowPal.SelectedIndex].ToString();
				if (File.Exists(PalFile)) {
					ExtColors.RangeLow.PaletteFilename = Path.GetFileName(PalFile);
				}
			}


			// Ext.Limits
			decimal x;

			// decimal.ToInt32 truncates toward zero, so a trackbar value such as 12.7 is stored as
			// 12. Value1 is the lower limit and Value2 the upper.
			x = doubleTrackbarMeasColorsRangeHigh.Value1; ExtColors.RangeHigh.ExtMin = decimal.ToInt32(x);
			x = doubleTrackbarMeasColorsRangeHigh.Value2; ExtColors.RangeHigh.ExtMax = decimal.ToInt32(x);

			x = doubleTrackbarMeasColorsRangeMid.Value1; ExtColors.RangeMid.ExtMin = decimal.ToInt32(x);
			x = doubleTrackbarMeasColorsRangeMid.Value2; ExtColors.RangeMid.ExtMax = decimal.ToInt32(x);

			x = doubleTrackbarMeasColorsRangeLow.Value1; ExtColors.RangeLow.ExtMin = decimal.ToInt32(x);
			x = doubleTrackbarMeasColorsRangeLow.Value2; ExtColors.RangeLow.ExtMax = decimal.ToInt32(x);


			// alpha
			if (ImagerFG.HardwareRev >= 20) {
				// The up-down holds a transparency percentage that becomes an opacity factor: 25
				// gives 1.0-0.25 = 0.75, and 0 gives fully opaque 1.0. On hardware before revision
				// 20 the alpha values are left untouched.
				decimal dv = numericUpDownMeasColorsRangeLowAlpha.Value;
				ExtColors.RangeLow.Alpha = 1.0-(decimal.ToDouble(dv)*0.01);
				dv = numericUpDownMeasColorsRangeMidAlpha.Value;
				ExtColors.RangeMid.Alpha = 1.0-(decimal.ToDouble(dv)*0.01);
				dv = numericUpDownMeasColorsRangeHighAlpha.Value;
				ExtColors.RangeHigh.Alpha = 1.0-(decimal.ToDouble(dv)*0.01);
			}

			// Focus
			if (radioButtonPaletteFocusHighRange.Checked) {
				ExtColors.Focus = 1;
			} else if (radioButtonPaletteFocusMidRange.Checked) {
				ExtColors.Focus = 2;
			} else if (radioButtonPaletteFocusLowRange.Checked) {
				ExtColors.Focus = 3;
			} else if (radioButtonPaletteFocusStandard.Checked) {
				ExtColors.Focus = 0;
			}

		}

		protected void CheckUserFriendlyPortnames()
		{
			// The user-friendly name lookup runs at most once: the flag is cleared before the
			// thread starts, so later calls do nothing until something sets it again. The thread
			// is kept in threadPortnames.
			if (radioButtonExtCommCOM.Checked && DoCheckUserFriendlyPortnames) {
				DoCheckUserFriendlyPortnames = false;
				Thread CheckUserPortnames;
				Portnames portnames = new Portnames(Ports);
				portnames.OnReady += new Portnames.ReadyEventHandler(this.UserFriendlyPortnames_OnReady);
				CheckUserPortnames = new Thread(new ThreadStart(portnames.Start_GetUserFriendly));
				threadPortnames = CheckUserPortnames;
				CheckUserPortnames.Start();
			}
		}

		protected void UserFriendlyPortnames_OnReady(string Portname, string PortnameUserFriendly)
		{
			// OnReady is raised from the lookup thread, so the combo-box update is marshalled onto
			// the UI thread with a synchronous Invoke.
			this.Invoke(new Portnames.ReadyEventHandler(Invoke_UserFriendlyPortnames_OnReady),
				    Portname, PortnameUserFriendly);
		}

		protected void Invoke_UserFriendlyPortnames_OnReady(string Portname, string PortnameUserFriendly)
		{
 			// The matching raw port name is swapped for its friendly name at the same position, so
 			// item indices do not move. The selection is then set to -1 and back to the saved
 			// index so that the changed text is selected again.
 			int id = comboBoxComport.SelectedIndex;
 			DontEnable=true;
 			try {
				for (int i=0; i < comboBoxComport.Items.Count; i++) {
					if (comboBoxComport.Items[i].Equals(Portname)) {
						comboBoxComport.Items.RemoveAt(i);
						comboBoxComport.Items.Insert(i, PortnameUserFriendly);
						break;
					}
				}
				comboBoxComport.SelectedIndex = -1;
				comboBoxComport.SelectedIndex = id;
			} finally {
				// Clearing DontEnable in finally ensures the flag is reset even if changing the
				// items or selection throws.
				DontEnable=false;
			}
		}

		protected void FillVideoFormats()
		{
			// The list is rebuilt only on hardware revision 20 or later, while previewing or
			// capturing, and when calibration data is loaded. Otherwise the combo keeps its
			// current items and width.
			if (ImagerFG.HardwareRev >= 20 && ImagerFG.IsPreviewingOrCapturing && Cali!=null) {
				comboBoxVideoFormats.Items.Clear();

				string TempS;
				VideoFormat[] Formats;
				int TextWidthTemp, TextWidthMax, Count;
				DordeLio.ConfigCali.Framerate[] Framerates;
				string Template = "{0}x{1}@{2:0}" + units.Hertz;
				Size S = new Size(0, 0);

				// Two maximum text widths are tracked. TextWidthIR holds the widest IR-only text,
				// used to place the visible-format label. TextWidthIRVis holds the widest full
				// entry, used to size the combo box.
				TextWidthIRVis = 0;
				TextWidthIR = 0;
				bool ComboContainsVisibleFormat = false;

				int index = ImagerFG.GetVideoFormatIndex(Conf.Settings.Videoformat);

				Count = ImagerFG.GetVideoFormatCount();
				for (int i=0; i < Count; i++) {
					if ((Formats = ImagerFG.GetVideoConfig(i)) != null) {
						// determine framerate (to store how this format config was last time before adding it to the combo box)
						OPTICS optics;
						int OpticsIndex = comboBoxOptics.SelectedIndex;
						int TRange = comboBoxTempRange.SelectedIndex;
						// Skipped if no optics or temperature range is selected (index -1). The
						// framerate lookup result is discarded.
						Framerates = (OpticsIndex >= 0 && TRange >= 0) ? Cali.Temperature.Optics[OpticsIndex].TempRanges[TRange].Framerates : null;
						if (Framerates != null && Framerates.Length > 0) {
							optics = Cali.GetOptics(comboBoxOptics.SelectedIndex);
							Range IndexTRange = Cali.GetTempRange(optics, TRange);
							// The mask keeps the low 16 bits of the format's frame-rate field so
							// it fits the ushort parameter.
							Cali.GetFramerateIndex(optics, IndexTRange, (ushort)((int)Formats[0].FR&0xFFFF));
						}

						// calc width for IR format
						TempS = Formats[0].ToString(Template);
						S = System.Windows.Forms.TextRenderer.MeasureText(TempS, comboBoxVideoFormats.Font);
						TextWidthTemp = S.Width;
						TextWidthMax = TextWidthIR;
						if (TextWidthMax < TextWidthTemp) {
							TextWidthMax = TextWidthTemp;
						}
						TextWidthIR = TextWidthMax;

						// calc width for IR+VIS format
						if (Formats.Length > 1) {
							// Entries with a second (visible) format show both parts joined by
							// "|". Single-format entries keep the IR-only text already in TempS.
							TempS = Formats[0].ToString(Template) + "|" + Formats[1].ToString(Template);
							ComboContainsVisibleFormat = true;
						}
						S = System.Windows.Forms.TextRenderer.MeasureText(TempS, comboBoxVideoFormats.Font);
						TextWidthTemp = S.Width;
						TextWidthMax = TextWidthIRVis;
						if (TextWidthMax < TextWidthTemp) {
							TextWidthMax = TextWidthTemp;
						}
						TextWidthIRVis = TextWidthMax;

						// insert string into combo box
						comboBoxVideoFormats.Items.Add(TempS);
					}
				}

				int index_used = ( index >= 0 ) ? (index) : (-1);
				index = index_used;
				if (comboBoxVideoFormats.Items.Count != 0) {
					// If the configured format is not found (index -1), the first entry is
					// selected and remembered instead.
					comboBoxVideoFormats_LastItemIndex = (index<0) ? 0 : index; // initial value: the valid one
					comboBoxVideoFormats.SelectedIndex = (index<0) ? 0 : index;
				}

				// The combo is widened by one and a half times its own height beyond the widest
				// entry. The visible label is moved right by the widest IR text. The final width
				// never drops below 100.
				TextWidthIRVis = comboBoxVideoFormats.Height*3/2 + TextWidthIRVis;
				labelVideoFormatVis.Visible = ComboContainsVisibleFormat;
				labelVideoFormatVis.Left = labelVideoFormatIR.Left + TextWidthIR;

				comboBoxVideoFormats.Width = (TextWidthIRVis > 100) ? (TextWidthIRVis) : (100);
			}
		}

		protected void FillClippedFormatPosition(int index)
		{
			bool BVisible;
			VideoFormat ClippedConfigFormat;
			VideoFormat[] Formats;
			VideoFormat VideoFormatEntry;

			Point MaxPos;
			Point Pos;

			// The clipping-position box is shown only while the imager is running with a clipped
			// format whose maximum offset is non-zero on at least one axis.
			BVisible=(ImagerFG.IsPreviewingOrCapturing && ImagerFG.HasClippedFormat);

			MaxPos = BVisible ? ImagerFG.GetClippedFormatMaxPosition(index) : new Point(0, 0);

			BVisible &= ((MaxPos.X>0)||(MaxPos.Y>0));

			// box visibility
			groupBoxClippedFormatPos.Visible=BVisible;

			// groupbox.width
			int Width;
			Width = BVisible ? groupBoxClippedFormatPos.Width : 0;
			// The group box takes the larger of the combo-box width and, when visible, the
			// clipping box width, plus the combo's left margin on each side.
			Width=(comboBoxVideoFormats.Width>Width)?(comboBoxVideoFormats.Width):((BVisible)?(groupBoxClippedFormatPos.Width):(0));

			groupBoxVideoFormats.Width = (comboBoxVideoFormats.Left*2)+Width;

			// groupbox.height
			int Height;
			// The height follows the bottom of the lowest visible inner control, plus 5 pixels.
			Height = (BVisible) ? (groupBoxClippedFormatPos.Bottom) : (comboBoxVideoFormats.Bottom);
			groupBoxVideoFormats.Height = Height + 5;

			if (BVisible) {
				// The global ClipFormatPos is the fallback. A position stored for this exact pair
				// of clipped and full formats takes precedence when both configs exist.
				Pos=Conf.Settings.ClipFormatPos;

				ClippedConfigFormat = ImagerFG.GetClippedVideoConfig(index);
				Formats = ImagerFG.GetVideoConfig(index);
				if ((ClippedConfigFormat != null)
				 && (Formats != null)
				 && ((VideoFormatEntry = Formats[0]) != null)) {
					Pos = Conf.Settings.Get_ClippingFormatPosition(ClippedConfigFormat, VideoFormatEntry);
				}

				DontEnable=true;
				// The maximums are set before the values are written, so positions up to MaxPos
				// fall inside the allowed range. An axis with no room to move (max 0) is disabled.
				numericUpDownClippedFormatPosX.Maximum = (decimal)MaxPos.X;
				numericUpDownClippedFormatPosY.Maximum = (decimal)MaxPos.Y;

				numericUpDownClippedFormatPosX.Enabled = (MaxPos.X>0);
				numericUpDownClippedFormatPosY.Enabled = (MaxPos.Y>0);

				SetNumericUpDown(numericUpDownClippedFormatPosX, Pos.X);
				SetNumericUpDown(numericUpDownClippedFormatPosY, Pos.Y);

				DontEnable=false;
			}
		}

		protected void CalculateTotalTime()
		{
			decimal DI = numericUpDownSnapshotTimerInterval.Value;
			string S;
			// The total time spans count-1 intervals, because the first snapshot is taken at time
			// zero. For example, interval 5 with count 13 gives 60 seconds, shown as 00:01:00. A
			// count of 1 or an interval of 0 gives 0, which is shown as "?".
			long l, lO = ((long)numericUpDownSnapshotCountLimit.Value)-1;
			l = ((long)DI)*lO;
			if (l > 0) {
				// TimeSpan ticks are 100 ns, so seconds are multiplied by 10,000,000.
				TimeSpan TS = new TimeSpan(l*10000000L);
				S = TS.ToString();
			} else S = "?";
			labelSnapTotalTime.Text = S;
		}

		protected string FormatFileSize(double FileSize, string TUnit)
		{
			// The size is divided by 1024 until it falls below 1024, up to gigabytes. Bytes have
			// no decimals and larger units have one: 1536 gives "1.5" with the KByte unit string.
			// TUnit is a resource key for the time unit after the slash.
			if (FileSize < 1024) {
				return String.Format("{0:0.}{1}/{2}", FileSize, rm.GetString("Str_UnitBytes"), rm.GetString(TUnit));
			} else {
				FileSize /= 1024.0;
				if (FileSize < 1024) {
					return String.Format("{0:0.0}{1}/{2}", FileSize, rm.GetString("Str_UnitKByte"), rm.GetString(TUnit));
				} else {
					FileSize /= 1024.0;
					if (FileSize < 1024) {
						return String.Format("{0:0.0}{1}/{2}", FileSize, rm.GetString("Str_UnitMByte"), rm.GetString(TUnit));
					} else {
						FileSize /= 1024.0;
						return String.Format("{0:0.0}{1}/{2}", FileSize, rm.GetString("Str_UnitGByte"), rm.GetString(TUnit));
					}
				}
			}
		}

		/// <summary>
		/// Disabled means the object is not autonomous or autonomous mode is not allowed. Denied
		/// means it is autonomous but its operands or the device limits prevent it.
		/// </summary>
		public enum AutonomousState { Disabled=0, Enabled=1, Denied=2 }

		// MO/CO-Port
		public AutonomousState GetAutonomousState(int Index, bool IsPifPortIndex)
		{
			// Check for Autonomous disabled
			if (IsPifPortIndex) {		// PIF-Port
				// A PIF output channel index is first mapped to the measuring-object index it
				// carries. The rest of the method always works with object indices.
				Index = Conf.Settings.PIF.Out.Channel[Index].MObjIndex;
			}

			// The object index space puts measuring objects at 0..Meas.Length-1, reserves
			// Meas.Length, and starts calculated objects at Meas.Length+1. With 4 measuring
			// objects, index 6 is Calc[1].
			DordeLio.ConfigConf.MeasureType MType = Objects.GetType(Index);

			if (MType == DordeLio.ConfigConf.MeasureType.MeasuringObject) {
				if (Objects.Meas[Index].IsAutonomous && AllowAutonomousMode) {
					// A measuring object is enabled only if its autonomous area index lies below
					// the imager's limit. For example, with a limit of 4, area index 4 is denied.
					return (Objects.Meas[Index].AutonomousAreaIndex < ImagerFG.PifMaxAutonomousMeasAreaCount) ? AutonomousState.Enabled : AutonomousState.Denied;
				}
				return AutonomousState.Disabled;
			}
			if (MType == DordeLio.ConfigConf.MeasureType.CalculatedObject) {
				DordeLio.ConfigConf.MeasuringObjects MObjs = Objects;

				int C = Index-MObjs.Meas.Length-1;
				if (MObjs.Calc[C].IsAutonomous && AllowAutonomousMode) {
					MObjs = Objects;
					int MeasMaxIndex = MObjs.Meas.Length;
					int CalcIndex = Index-MeasMaxIndex-1;
					short[] Operands = MObjs.Calc[CalcIndex].Operands;

					if (Operands != null && Operands.Length > 0) {
						// are all physical operands autonomous?
						int MinUsedAreaByPhysicalMeasurements = MeasMaxIndex;
						// Each operand must be a measuring object or an earlier calculated object
						// that is itself enabled. Because every operand index is below Index, the
						// recursion always reaches lower indices and ends.
						for (int o=0; o < Operands.Length; o++) {
							short s = Operands[o];
							if (s < 0) {
								return AutonomousState.Denied;		// one of the mathematic functions is in use as operand: back refference in use - no autonomous mode!
							}
							if (s == MinUsedAreaByPhysicalMeasurements) {
								return AutonomousState.Denied;		// math. function channel in use - no autonomous mode!
							}
							if (s >= Index) {
								return AutonomousState.Denied;		// one of the mathematic functions is in use as operand: front refference in use - no autonomous mode!
							}
							if (GetAutonomousState(s, false) != AutonomousState.Enabled) {
								return AutonomousState.Denied;
							}
						}
						// count autonomous measurement areas
						int NAof = 0;
						MObjs = Objects;
						DordeLio.ConfigConf.MeasuringObject[] meas = MObjs.Meas;
						for (int m=0; m < meas.Length; m++) {
							if (meas[m].AutonomousAreaIndex >= 0) {
								NAof += 1;
							}
						}
						if (MObjs.Calc[CalcIndex].AutonomousAreaIndex - NAof >= ImagerFG.PifMaxAutonomousCalcAreaCount) {
							return AutonomousState.Denied;
						}
						return AutonomousState.Enabled;
					}
					// A calculated object marked autonomous but without any operands is denied.
					return AutonomousState.Denied;
				}
			}
			return AutonomousState.Disabled;
		}


		public void CountAutonomousStates_ForAlarm(PifPort pifport, ref int enabled, ref int denied)
		{
			// Bit pifport.index of the object's AO or DO channel mask marks an alarm bound to this
			// port. For example, index 2 with mask 0b0101 is bound. "enabled" counts every bound
			// object, and "denied" counts the subset whose autonomous state is Denied.
			denied = 0;
			enabled = 0;
			int i;

			// Measuring objects
			i=0;
			foreach (DordeLio.ConfigConf.MeasuringObject mo in Objects.Meas) {
				ushort pifchannels;
				if (pifport.type == PifPortType.AO) {
					pifchannels = mo.Alarms.PIFAOChannels;
				} else {
					pifchannels = mo.Alarms.PIFDOChannels;
				}
				if (((pifchannels >> pifport.index) & 1) != 0) {
					enabled++;
					if (GetAutonomousState(i, false) == AutonomousState.Denied) {
						denied++;
					}
				}
				i++;
			}

			// Calculated objects
			i=0;
			foreach (DordeLio.ConfigConf.CalculatedObject co in Objects.Calc) {
				ushort pifchannels;
				if (pifport.type == PifPortType.AO) {
					pifchannels = co.Alarms.PIFAOChannels;
				} else {
					pifchannels = co.Alarms.PIFDOChannels;
				}
				if (((pifchannels >> pifport.index) & 1) != 0) {
					enabled++;
					// Calculated objects are checked at index i+Meas.Length+1, matching the index
					// layout GetAutonomousState expects.
					int I = i + Objects.Meas.Length + 1;
					if (GetAutonomousState(I, false) == AutonomousState.Denied) {
						denied++;
					}
				}
				i++;
			}
		}

#region ScreenCaptureServerControl

		public void InstallDel(ScreenCaptureServerControl.IsServerRunningDel isServerRunning, ScreenCaptureServerControl.RecreateServerDel recreateServer)
		{
			// The form's own webserver-mode switch is wrapped in a delegate and handed to the
			// capture server control together with the two callbacks from the caller.
			ScreenCaptureServerControl.SetExtCommModeToWebserverDel setExtCommModeToWebserver = new ScreenCaptureServerControl.SetExtCommModeToWebserverDel(this.setExtCommModeToWebserver);
			screenCaptureServerControl.InstallDel(isServerRunning, recreateServer, setExtCommModeToWebserver);
		}

		public void SerialReportText(string str, bool Tx)
		{
			// Lines are recorded only while both report boxes are visible and the list holds fewer
			// entries than the stop value. Later lines are dropped rather than replacing older
			// ones.
			if (groupBoxComport.Visible && groupBoxSerialReport.Visible) {
				decimal stop = numericUpDownStopSerialReport.Value;
				if (((decimal)listBoxSerialReport.Items.Count) < stop) {
					int idx = 0;
					int TopIndex = listBoxSerialReport.TopIndex;
					listBoxSerialReport.SuspendLayout();
					// Each CR or LF is replaced by a visible marker so that one transfer stays on
					// one list line. For example, "OK\r\n" becomes "OK<CR><LF>".
					int I = str.IndexOfAny(new char[] {'\x0D', '\x0A'});	// CRLF
					if (I >= 0) {
						do {
							char ch = str[I];
							str = str.Remove(I, 1);
							switch (ch) {
							case '\x0D':
								str = str.Insert(I, "<CR>");
								break;
							case '\x0A':
								str = str.Insert(I, "<LF>");
								break;
							default:
								break;
							}
							I = str.IndexOfAny(new char[] {'\x0D', '\x0A'});	// CRLF
						} while (I >= 0);
					}
					str = ((Tx) ? ("Tx: ") : ("Rx: ")) + str;
					listBoxSerialReport.Items.Add(str);
					// With auto-scroll on, the view jumps to the newest line. Otherwise the
					// earlier top line is restored so the user's scroll position does not move.
					if (checkBoxScrollSerialReport.Checked) {
						idx = listBoxSerialReport.Items.Count - 1;
					} else {
						idx = TopIndex;
					}
					listBoxSerialReport.TopIndex = idx;
					listBoxSerialReport.ResumeLayout(true);
				}
			}
		}
#endregion
	}
}
