/*
 * Shows live status on the main form's status bar, starts and stops playback, recording,
 * snapshotting and raw-file replay, and saves or copies snapshots and screenshots of the main
 * window. Framerate text comes from FormatFramerates, which smooths each reading through
 * AverageFramerates into the shared Framerates table; SetStatusLabelFramerate only sizes that
 * label and sets its tooltip. Raw-file actions go through the imager and then report the new state
 * through OnNewRawFileState, which recolours the status text and tells the external link. Snapshot
 * requests are handed to the imager, and the file is written in SaveSnapshot, which may call
 * itself again to retry a JPEG as TIFF.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DordeLio.FastScreenCapture;
using DordeLio.FilterGraph;
using DordeLio.Helper;
using WeifenLuo.WinFormsUI.Docking;

namespace DordeLio
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Passes one measured temperature to the digital flow tool, to the stored measuring
        /// object, to the standard area's canvas and tool, and, unless InDisplayOnly is set, to the
        /// external link under indexIPC.
        /// </summary>
        private void SetTempsOfMeasureAreas(int indexAreaQueue, int indexAreaDigitalFlow, int indexIPC, float Temp, float HoldTemp, 
										[MarshalAs(UnmanagedType.U1)] bool InDisplayOnly)
		{
			// Selects videoCanvasIR[0] or [1], depending on whether the area belongs to the
			// secondary stream.
			int indexSecondary;
			if (indexAreaQueue < Conf.Measuring.Objects.Length) {
				indexSecondary = Conf.Measuring.Objects[indexAreaQueue].SecondaryObject ? 1 : 0;
			} else {
				// Indexes past Objects.Length belong to CalcObjects, with one more slot skipped:
				// with 10 objects, queue index 12 reads CalcObjects[1].
				int indexCalcObj = indexAreaQueue - Conf.Measuring.Objects.Length - 1;
				indexSecondary = Conf.Measuring.CalcObjects[indexCalcObj].SecondaryObject ? 1 : 0;
			}

			toolDigitalFlow.SetValue(indexAreaDigitalFlow, Temp);

			// Only ordinary objects keep the temperature, so calc objects are shown in the flow
			// tool but never stored.
			if (indexAreaQueue < Conf.Measuring.Objects.Length)
				Conf.Measuring.Objects[indexAreaQueue].Temp = Temp;

			if (indexAreaQueue != Conf.get_CondMeasObjLen(2)) {
				if (PIFoutSlope != null && Conf.Settings.PIF.Out.Channel.Length < PIFoutSlope.Length) {
				}
				// Only the standard measuring object drives the canvas readout and the digital
				// area tool, on the canvas of its own stream.
				if (indexAreaQueue == Conf.Measuring.StandardMeasuringObject) {
				    VideoCanvasIR canv = videoCanvasIR[indexSecondary];
					if (canv != null) {
							canv.TempAtMeasureArea = Temp;
					}
					toolDigitalArea.Temp = Temp;
				}
			}

			if (!InDisplayOnly && formExtComm != null) {
				int n;
				// In ADU mode the raw value is cut to a whole number; otherwise it is sent in
				// tenths with 1000 added, so 25.3 becomes 1253.5 and is truncated to 1253, and -20
				// becomes 800.
				if (Appl.Debug.ShowADUs) {
					n = (short)(int)Temp;
				} else {
					// The mask keeps 16 bits, and the cast to short keeps that bit pattern: 3300
					// gives 34000, which arrives as -31536 but is the same word.
					n = (int)((uint)((Temp * 10 + 1000.5)) & 0xffff);
				}
				formExtComm.SetMeasureAreaTemp((ushort)indexIPC, (short)n);
			}
		}

		/// <summary>
		/// Refreshes framerate width, position, temperature range and optics labels. The emissivity
		/// label has its own refresh, which can also run as an event handler.
		/// </summary>
		private void SetStatusLabels() {
			SetStatusLabelFramerate();
			SetStatusLabelPosition();
			SetStatusLabelTempRange();
			SetStatusLabelOptics();
		}

		/// <summary>
		/// Builds a zero-filled text only to measure the label width, so it fits the widest value;
		/// the real text is set by FormatFramerates. A maximum of 1000 or more gives four digits,
		/// "0000" plus the hertz unit.
		/// </summary>
		private void SetStatusLabelFramerate() {
			string str = "0" + units.Hertz;
			String ttt = "";
			if (DeviceMaxFramerate >= 10)
				str = "0" + str;
			if (DeviceMaxFramerate >= 100)
				str = "0" + str;
			if (DeviceMaxFramerate >= 1000)
				str = "0" + str;
			if (ImagerFG != null) {
				// Each active stage doubles the placeholder text, and the tooltip names the parts
				// in order: device, display, recording, then the same for the visible stream.
				str += "/" + str;
				ttt = rm.GetString("fStr_DevFramerate") + " / " + rm.GetString("fStr_DispFramerate");
				if (ImagerFG.IsCapturing) {
					str += "/" + str;
					ttt += " / " + rm.GetString("fStr_RecFramerate");
				}
				if (ImagerFG.VisibleStream) {
					str += " | " + str;
					ttt = rm.GetString("fStr_IR") + ": " + ttt + " | " + rm.GetString("fStr_VIS") + ": " + ttt;
				}
			}
			if (StatusLabel_Framerate != null) {
				Size size = TextRenderer.MeasureText(str, this.Font);
				// Eight pixels of padding on top of the measured text width.
				StatusLabel_Framerate.Width = size.Width + 8;
				StatusLabel_Framerate.ToolTipText = ttt;
			}
		}

		private void SetStatuslabelEmissivity(object sender, EventArgs e){
			SetStatuslabelEmissivity();
		}
		private void SetStatuslabelEmissivity() {
			if (StatusLabel_Emissivity != null) {
				string str;
				// The reference-based emissivity is shown live whenever referencing is on; during
				// playback it is shown only if the stored reference temperature isn't the value
				// -100.
				if (Effective.Ref.Use && (!ImagerFG.IsPlaying || Effective.Ref.TRef != -100)) {
					EffectiveValues eff = Effective;
					str = string.Format(rm.GetString("EpsByRef"), eff.Emissivity, eff.EmissivityByReferencing);
				} else {
					str = string.Format(rm.GetString("Eps"), Effective.Emissivity);
				}
				StatusLabel_Emissivity.Text = str;
			}
		}

		/// <summary>
		/// Leaves the label unchanged when no configuration or effective values exist yet.
		/// </summary>
		private void SetStatusLabelTempRange() {
			string str;
			if (Conf != null) {
				if (Effective != null) {
					// G7 optics on range index 0 show the sighting-mode text instead of a
					// temperature span.
					if (Effective.Optics.IsG7 && Effective.nTempRange == 0)
						str = rm.GetString("Str_SightingMode");
					else {
						Range rng = Effective.TempRange;
						str = TempRangeString(rng.Min, rng.Max);
					}
					StatusLabel_TempRange.Text = str;
				}
			}
		}

		private void SetStatusLabelOptics() {
			OPTICS optics;
			if (Conf != null) {
				if (Effective != null) {
					optics = Effective.Optics;
					StatusLabel_Optics.Text = OpticsString(optics.Fov, optics.Id, "");
				}
			}
		}

		/// <summary>
		/// FL optics are given in millimetres and all other ids in degrees; a non-empty free text
		/// is appended in parentheses, and an empty one adds nothing.
		/// </summary>
		private string OpticsString(int FOV, OpticsId OptId, string Freetext) {
			string ustr, str;
			if (OptId == OpticsId.FL)
				ustr = "Str_UnitMilliMeter";
			else
				ustr = "Str_UnitDegree";
			if (Freetext != null && Freetext.Length > 0)
				str = " (" + Freetext + ")";
			else
				str = "";
			return string.Format(rm.GetString("fStr_OpticsUnit"), FOV, rm.GetString(ustr), str);
		}
		private string OpticsString(DordeLio.ConfigCali.OpticsDef OD) {
			return OpticsString(OD.FOV, OD.OptId, OD.Text);
		}

		/// <summary>
		/// Formats both limits without decimals in the user's temperature unit, as "min .. max". In
		/// WithTemps mode it adds the emissivity-corrected span, but only if that formatted text
		/// differs, so differences that round away are not shown.
		/// </summary>
		private string TempRangeString(float TempRangeMin, float TempRangeMax) {
			DordeLio.Temperature.Temperature temperature = new DordeLio.Temperature.Temperature(units, 0f, Appl.Settings.TemperatureUnit);
			string str1;
			string str;
			temperature.Decimal = 0;
			temperature.TempF = TempRangeMin;
			string sMin = (string)temperature.ToString();
			temperature.TempF = TempRangeMax;
			string sMax = (string)temperature.ToString();
			str = sMin + " .. " + sMax;
			if (ImagerFG != null && Conf.Main.ExtTempRangeMode == ExtendedTempRangeMode.WithTemps) {
				temperature.TempF = ImagerFG.TemperatureWithEmissivity(TempRangeMin);
				str1 = temperature.ToString();
				temperature.TempF = ImagerFG.TemperatureWithEmissivity(TempRangeMax);
				string sEmax = temperature.ToString();
				if (sMin != str1 || sMax != sEmax)
					str += " (" + str1 + " .. " + sEmax + ")";
			}
			return str;
		}

		/// <summary>
		/// Readings within 20 percent of the stored value are smoothed 3:1, and larger jumps
		/// replace it at once. For example, stored 30 and new 32 give ratio 0.9375 and (90 + 32) /
		/// 4 = 30.5, while new 60 gives 0.5 and stores 60.
		/// </summary>
		private void AverageFramerates(int Index, int i, double Val) {
			// A new value of 0 gives Infinity or NaN here; both fail the range test, so the stored
			// value drops to 0 straight away.
			double fr =  Framerates[Index, i] / Val;
			if (fr > 0.8 && fr < 1.2) {
				Framerates[Index, i] = (Framerates[Index, i] * 3 + Val) / 4;
			} else {
				Framerates[Index, i] = Val;
			}
		}

		/// <summary>
		/// Returns "device/display" or "device/display/recording" in hertz for one stream. It also
		/// stores the device rate and reports an error when a running device has shown no frames
		/// for over three seconds.
		/// </summary>
		private string FormatFramerates(int VideoIndex) {
			double val1, val2;
			double FFr;
			FrameInfo frameInfo;
			frameInfo = ImagerFG.GetCurrentFramerate(VideoIndex);
			FramerateDevice = (float)frameInfo.FramerateDevice;
			// No error is raised while the initial blackout timer runs or when the device is
			// neither previewing nor capturing.
			if (InitialBlackoutTimer == 0 && ImagerFG.IsPreviewingOrCapturing) {
				if (frameInfo.FramerateDevice == 0f) {
					if (frameInfo.TimeSinceStart.TotalSeconds > 3.0) {
						OnError(DORDELIO_ERROR.START_THREAD, DORDELIO_ERROR.NO_FRAMERATE, 0);
					}
				}
			}
			// With limiting on, the device rate is rescaled to a 0..9 scale of the maximum: 27 of
			// 30 gives 8.1 and is shown as 8. A maximum of 0 shows 1.
			if (LimitFramerate && ImagerFG.IsPreviewingOrCapturing) {
				double MaxFramerate = DeviceMaxFramerate;
				if (MaxFramerate > 0)
					val1 = frameInfo.FramerateDevice * 9 / MaxFramerate;
				else
					val1 = 1;
				val2 = val1;
			} else {
				val2 = frameInfo.FramerateDevice;
			}
			FFr = (int)Math.Round(val2);
			// Stream index 0 (IR) uses row 0 of Framerates and index 2 (visible) uses row 1;
			// columns 0, 1 and 2 hold device, display and recording.
			if (VideoIndex > 1)
				VideoIndex = 1;
			else
				VideoIndex = 0;
			AverageFramerates(VideoIndex, 0, FFr);
			AverageFramerates(VideoIndex, 1, frameInfo.FramerateDisplay);

			if (ImagerFG.IsCapturing) {
				// The recording column is only averaged while capturing, so after a pause it
				// starts from its last stored value.
				AverageFramerates(VideoIndex, 2, frameInfo.FramerateRecording);
			    return string.Format("{0}{3}/{1}{3}/{2}{3}", (int)Math.Round(Framerates[VideoIndex, 0]), (int)Math.Round(Framerates[VideoIndex, 1]), (int)Math.Round(Framerates[VideoIndex, 2]), units.Hertz);
			} else {
				return string.Format("{0}{2}/{1}{2}", (int)Math.Round(Framerates[VideoIndex, 0]), (int)Math.Round(Framerates[VideoIndex, 1]), units.Hertz);
			}
		}

		/// <summary>
		/// Sets the real label text; the visible stream's rates follow after " | " only when that
		/// stream exists.
		/// </summary>
		private void FormatFramerates() {
			StatusLabel_Framerate.Text = FormatFramerates(0);
 			if (ImagerFG.VisibleStream)
				StatusLabel_Framerate.Text = StatusLabel_Framerate.Text + " | " + FormatFramerates(2);
		}
		
		/// <summary>
		/// Sets all seven bar and ruler flags to the same value, then calls Enabling.
		/// </summary>
		private void ShowAllBars([MarshalAs(UnmanagedType.U1)] bool show) {
			Conf.Settings.ShowMenuBar = show;
			Conf.Settings.ShowToolBar = show;
			Conf.Settings.ShowStatusBar = show;
			Conf.Settings.ShowTempRangeBar = show;
			Conf.Settings.ShowZoomBars = show;
			Conf.Settings.ShowRulers = show;
			Conf.Settings.ShowTitleBar = show;
			Enabling();
		}

		/// <summary>
		/// Only arms timed snapshotting: it resets the counter and start time, and the snapshots
		/// themselves are taken elsewhere.
		/// </summary>
		private void StartSnapshotting() {
			StatusLabel_Text.Text = RecordingStatusString;
			RecordingStartTime = DateTime.Now;
			TimedSnapshottingCounter = 0;
			IsTimedSnapshotting = true;
			Enabling();
		}
		/// <summary>
		/// Clears all three recording flags and both alarm times, then puts the status label back
		/// to the device text and default colours.
		/// </summary>
		private void StopSnapshotting() {
			IsTimeControlledRecording = false;
			IsTimedSnapshotting = false;
			IsTriggeredRecording = false;
			Enabling();
			ApplAlarmRecordingStarttime = DateTime.MinValue;
			ApplAlarmRecordingStoptime = DateTime.MinValue;
			StatusLabel_Text.Text = DeviceStatusString;
			StatusLabel_Text.BackColor = SystemColors.Control;
			StatusLabel_Text.ForeColor = SystemColors.ControlText;
			StatusLabel_Text.ToolTipText = null;
		}

		/// <summary>
		/// In raw mode this starts or resumes raw-file replay. Otherwise it only resumes a paused
		/// playback, rewinding to position 0 first when the stop position has been reached.
		/// </summary>
		private void Play() {
			if (Conf.Recording.RecMode == ConfigConf.RecordingMode.Raw) {
				StartRawfileReplaying();
			} else {
				if (ImagerFG.IsPlaying && ImagerFG.IsPaused) {
					if (ImagerFG.CurrentPosition == ImagerFG.StopPosition) {
						if (Conf.Diagram.PlayMode == Diagram.PlayingMode.TimeSource) {
							// In time-source mode the time diagram is refreshed before the
							// position is rewound.
							UpdateTempTimeDiagram(true);
						}
						ImagerFG.CurrentPosition = 0;
						if (ImagerFG.LinescannerEnable) {
							ImagerFG.LinescannerResetPresenting();
						}
					}
					ImagerFG.StartPlay();
					if (formExtComm != null)
						formExtComm.NotifyFileCommand(TFileCommand.Play);
				}
			}
			UpdateDisplayReducing();
			UpdateMeasureAreas(false, false, false, false, false);
			UpdateMeasureAreas(false, false, false, false, false);
			mainDockContent.CheckButtons();
			Enabling();
		}

		/// <summary>
		/// Toggles playback: a paused file resumes and a playing one pauses, and each change is
		/// reported to the external link. In raw mode the raw file is paused first, and the check
		/// below still runs.
		/// </summary>
		private void Pause([MarshalAs(UnmanagedType.U1)] bool DoUpdateDisplayReducing) {
			if (Conf.Recording.RecMode == ConfigConf.RecordingMode.Raw) {
				PauseRawfile();
			}
			if (ImagerFG.IsPlaying) {
				if (ImagerFG.IsPaused) {
					ImagerFG.StartPlay();
					if (formExtComm != null)
						formExtComm.NotifyFileCommand(TFileCommand.Play);
				} else {
					ImagerFG.PausePlay();
					if (formExtComm != null)
						formExtComm.NotifyFileCommand(TFileCommand.Pause);
				}
			}
			if (DoUpdateDisplayReducing)
				UpdateDisplayReducing();
			UpdateMeasureAreas(false, false, false, false, false);
			UpdateMeasureAreas(false, false, false, false, false);
			mainDockContent.CheckButtons();
			Enabling();
		}

		/// <summary>
		/// Starts nothing if CheckSaving fails; otherwise the recording mode picks video recording,
		/// timed snapshots or raw-file recording.
		/// </summary>
		private void Recording() {
			if (CheckSaving()) {
				switch (Conf.Recording.RecMode) {
					case ConfigConf.RecordingMode.Video:
						if (Conf.Recording.UseTemplateForManTrigRecs) {
							// With the template option set, manual video recordings get a
							// generated .ravi name instead of a user choice.
							TriggeredRecordingFilename = CreateTriggeredRecordingFilename("ravi");
						}
						RecordingStatusString = DeviceStatusString + " " + rm.GetString("Str_Recording");
						StartRecording();
						break;
					case ConfigConf.RecordingMode.Snapshot:
						RecordingStatusString = DeviceStatusString + " " + rm.GetString("Str_Snapshotting");
						StartSnapshotting();
						break;
					case ConfigConf.RecordingMode.Raw:
						StartRawfileRecording();
						break;
				}
			}
		}

		/// <summary>
		/// Raw recording starts only during live preview, and the new state is reported only if the
		/// imager confirms recording after the call.
		/// </summary>
		private void StartRawfileRecording() {
			if (ImagerFG.IsPreviewing) {
				ImagerFG.RawFileRecord();
				ImagerFG.StartImagerFlag(true);
				if (ImagerFG.IsRawFileRecording) {
					if (Conf.Recording.RawfileFlagRecord) {
						this.RenewFlag();
					}
					OnNewRawFileState(RawFileState.Recording);
				}
			}
		}
		/// <summary>
		/// Starts replay only from the stopped state; a paused replay is handed to PauseRawfile and
		/// the imager's own state is reported back.
		/// </summary>
		private void StartRawfileReplaying() {
			if (ImagerFG.IsPreviewing) {
				if (ImagerFG.IsRawFileStopped) {
					ImagerFG.RawFileReplay();
					if (ImagerFG.IsRawFileReplaying) {
						// Merged devices skip the media control setup, but the replay state is
						// still reported.
						if (!ImagerFG.IsMergedDevice) {
							mainDockContent.InitMediaControl();
							mainDockContent.CheckButtons();
							// A value below 0 means no selection was stored, so the media control
							// keeps its default range.
							if (Conf.Recording.RawFileReplayStart >= 0) {
								mainDockContent.PlayFileSelectionStart = Conf.Recording.RawFileReplayStart;
							}
							if (Conf.Recording.RawFileReplayEnd >= 0) {
								mainDockContent.PlayFileSelectionEnd = Conf.Recording.RawFileReplayEnd;
							}
						}
						OnNewRawFileState(RawFileState.Replaying);
					}
				} else if (ImagerFG.IsRawFilePlayPaused) {
					PauseRawfile();
					OnNewRawFileState(ImagerFG.RawFileStatus);
				}
			}
		}
		private void StopRawfile() {
			if (ImagerFG.IsPreviewing) {
				bool isReplaying = ImagerFG.IsRawFileReplaying;
				// The current replay selection is stored before stopping a replay so the next
				// replay can restore it; a recording's stop has no replay selection to store.
				if (isReplaying) {
					Conf.Recording.RawFileReplayStart = mainDockContent.PlayFileSelectionStart;
					Conf.Recording.RawFileReplayEnd = mainDockContent.PlayFileSelectionEnd;
				}
				ImagerFG.RawFileStop();
				// The state is reported, and the flag renewed, only if the imager confirms the
				// stop; the flag is renewed after a replay, never after a recording.
				if (ImagerFG.IsRawFileStopped) {
					OnNewRawFileState(RawFileState.Stopped);
					if (Conf.Recording.RawfileFlagReplay && isReplaying) {
						this.RenewFlag();
					}
				}
			}
		}
		/// <summary>
		/// While replaying, auto-rewind is checked before pausing. In both cases the label shows
		/// the status read back from the imager, not an assumed one.
		/// </summary>
		private void PauseRawfile() {
			if (ImagerFG.IsPreviewing) {
				if (ImagerFG.IsRawFileReplaying) {
					mainDockContent.CheckAutoRewind();
					ImagerFG.RawFilePause();
					OnNewRawFileState(ImagerFG.RawFileStatus);
				} else if (ImagerFG.IsRawFileRecording) {
					ImagerFG.RawFilePause();
					OnNewRawFileState(ImagerFG.RawFileStatus);
				}
			}
		}

		/// <summary>
		/// May be called off the UI thread; Invoke runs it on the form's thread and waits for it,
		/// so every label change happens on the UI thread.
		/// </summary>
		private void OnNewRawFileState(RawFileState State) {
			if (InvokeRequired) {
				Invoke(new OnNewRawFileStateEventHandler(OnNewRawFileState), new object[] { State });
				return;
			}

			switch (State) {
				case RawFileState.Stopped:
					StatusLabel_Text.Text = DeviceStatusString;
					StatusLabel_Text.BackColor = SystemColors.Control;
					StatusLabel_Text.ForeColor = SystemColors.ControlText;
					// Image index 10 marks an Ethernet device, 9 a local one, and -1 shows no
					// image.
					StatusLabel_Text.ImageIndex = ImagerFG.IsEthernetDevice ? 10 : (ImagerFG.IsLocalDevice ? 9 : -1);
					break;
				case RawFileState.Recording:
					StatusLabel_Text.Text = "Recording raw data";
					StatusLabel_Text.ImageIndex = -1;
					StatusLabel_Text.BackColor = Color.Red;
					StatusLabel_Text.ForeColor = Color.White;
					break;
				case RawFileState.RecPaused:
					StatusLabel_Text.Text = "Recording raw data (paused)";
					StatusLabel_Text.ImageIndex = -1;
					StatusLabel_Text.BackColor = Color.Red;
					StatusLabel_Text.ForeColor = Color.White;
					break;
				case RawFileState.Replaying:
					StatusLabel_Text.Text = "Replaying raw data";
					StatusLabel_Text.ImageIndex = -1;
					StatusLabel_Text.BackColor = Color.Green;
					StatusLabel_Text.ForeColor = Color.White;
					break;
				case RawFileState.PlayPaused:
					StatusLabel_Text.Text = "Replaying raw data (paused)";
					StatusLabel_Text.ImageIndex = -1;
					StatusLabel_Text.BackColor = Color.Green;
					StatusLabel_Text.ForeColor = Color.White;
					break;
			}
			mainDockContent.CheckButtons();
			Enabling();
			if (formExtComm != null)
				formExtComm.NewRawFileState(State);
			// Stored last, after the label, buttons and external link have been updated.
			LastRawFileState = State;
		}

		/// <summary>
		/// Only queues a save request with the imager. The file is written later, so the name isn't
		/// known here and null is returned.
		/// </summary>
		private string Snapshot([MarshalAs(UnmanagedType.U1)] bool DoFileDialog, [MarshalAs(UnmanagedType.U1)] bool EnableNotifier, [MarshalAs(UnmanagedType.U1)] bool EnableNotifierIPC) {
			ImagerFG.ObtainSnapshot(new ObtainSnapshotData(ObtainSnapshotData.SnapshotMode.SaveToFile, DoFileDialog, EnableNotifier, EnableNotifierIPC));
			return null;
		}

		/// <summary>
		/// Writes a snapshot and returns the file name used, or null when the dialog is cancelled.
		/// Measure-area snapshots always use a dialog and CSV only; other snapshots use a dialog,
		/// or an automatic name for triggered saves.
		/// </summary>
		private string SaveSnapshot(Snapshot Snap, string Filename, [MarshalAs(UnmanagedType.U1)] bool DoFileDialog, int FilterIndex_ForFileDialog, ConfigConf.TSnapshotFiletype FileType_ForNotFileDialog) {
			ConfigConf.TSnapshotFiletype SType = 0;
			SaveFileDialog _SaveFileDialog;
				
			if (Snap.IsfromMeasureArea)
				DoFileDialog = true;
			if (DoFileDialog) {
				if (!Snap.IsfromMeasureArea) {
					_SaveFileDialog = new SaveFileDialog();
					_SaveFileDialog.InitialDirectory = Appl.Main.DataDirectory;
					_SaveFileDialog.FileName = (Filename != null && Filename.Length > 0) ? Filename : "";
					_SaveFileDialog.FilterIndex = FilterIndex_ForFileDialog;
					_SaveFileDialog.Filter = rm.GetString("Str_Filetype_Tiff") + "|*.tiff|" + rm.GetString("Str_Filetype_Text_Img") + "|*.csv|" + rm.GetString("Str_Filetype_Text_TP") + "|*.csv|" + rm.GetString("Str_Filetype_Jpeg") + "|*.jpg";
				} else {
					ConfigConf.MeasuringObject mo;
					int Count = Conf.get_CondMeasObjLen(2);
					
					// With no name given, the first measuring object marked for CSV export names
					// the file, with spaces changed to underscores: "Area 1" gives "Area_1.csv".
					if (Filename == null || Filename.Length == 0) {
						for (int i = 0; i < Count; i++) {
							mo = Conf.Measuring.Objects[i];
							if (mo.currentExportasCSV) {
								Filename = mo.Name + ".csv";
								Filename = Filename.Replace(" ", "_");
								break;
							}
						}
					}
					_SaveFileDialog = new SaveFileDialog();
					_SaveFileDialog.InitialDirectory = Appl.Main.DataDirectory;
					_SaveFileDialog.FileName = Filename;
					_SaveFileDialog.FilterIndex = 0;
					_SaveFileDialog.Filter = rm.GetString("Str_Filetype_Text_Img") + "|*.csv";
				}
				_SaveFileDialog.AddExtension = true;
				_SaveFileDialog.CheckFileExists = false;
				
				if (_SaveFileDialog.ShowDialog() == DialogResult.OK) {
					Filename = _SaveFileDialog.FileName;
					Appl.Main.DataDirectory = Path.GetDirectoryName(Filename);
					Appl.Main.SaveSnapshotRFI = _SaveFileDialog.FilterIndex;
					// FilterIndex counts from 1, so the file type is taken as index minus one,
					// which relies on TSnapshotFiletype following the filter order: tiff, image
					// CSV, profile CSV, jpg.
					SType = (ConfigConf.TSnapshotFiletype)(_SaveFileDialog.FilterIndex - 1);
				} else {
					Filename = null;
				}
			} else {
				SType = FileType_ForNotFileDialog;
				// Without a dialog, only the extension is chosen here and the full name comes from
				// the trigger template.
				switch (FileType_ForNotFileDialog) {
					case ConfigConf.TSnapshotFiletype.Tiff: Filename = "tiff"; break;
					case ConfigConf.TSnapshotFiletype.TextImage:
					case ConfigConf.TSnapshotFiletype.TextTempProfile: Filename = "csv"; break;
				}
				Filename = CreateTriggeredRecordingFilename(Filename);
			}
			ImageFormat Imgformat = null;
			bool IsText = false;
			int err;
			if (Filename != null) {
				string extension = Path.GetExtension(Filename);
				// The extension comparison is case-sensitive, so a name ending in ".TIFF" or
				// ".JPG" matches nothing and no file is written.
				if (string.Compare(extension, ".tiff", false) == 0)
					Imgformat = ImageFormat.Tiff;
				else if (string.Compare(extension, ".jpg", false) == 0)
					Imgformat = ImageFormat.Jpeg;
				else if (string.Compare(extension, ".csv", false) == 0)
					IsText = true;
				if (Imgformat != null || IsText) {
					Snap.Filename = Filename;
					if (Imgformat != null) {
						MemoryStream ms;
						// Dialog saves and triggered saves each have their own setting for
						// embedding the configuration in the image.
						if (DoFileDialog ? Appl.Main.SaveLayoutsToSnapshot : Appl.Main.TrigSaveLayouts) {
							ms = SaveConfigToStream(true);
						} else {
							ms = null;
						}
						Snap.ConfigStream = ms;

						Snap.Format = Imgformat;
						// The history tool is locked only for the duration of the image write.
						toolHistory.Locked = true;
						int Result_Cur = Snap.Save();
						toolHistory.Locked = false;
						if (Result_Cur >= 0) {
						    if (DoFileDialog)
						    {
						        Appl.Main.DataDirectory = Path.GetDirectoryName(Filename);
						        AddToMRUList(Filename);
						    }
						    else
						    {
                                // Triggered saves reload the history tool from the template
                                // folder, so the new file appears there.
                                if((object)currentSnapshotLoader != null) {
                                    currentSnapshotLoader.OpenFilesforToolHístory(Conf.Recording.HistoryCount, Conf.Recording.TemplatePath, Conf.Recording.TemplatePrefix, Conf.Recording.SnapshotFileType, Conf.Recording.HistoryIgnoreLastSnapshot, Conf.Recording.HistoryShowVisible, Conf.Recording.HistoryReverseOrder);
                                }
                            
                                if (Conf.Recording.TrigSnapshotsToMRUList)
                                {
                                    AddToMRUList(Filename);
                                }
                            }
						} else if (Result_Cur == -2147024809) {
							if (Imgformat == ImageFormat.Jpeg) {
								string F1 = Path.ChangeExtension(Filename, ".tiff");
								if (!DoFileDialog) {
									// Without a dialog, F1 is not used: the inner call builds a
									// new template name for "tiff".
									Filename = SaveSnapshot(Snap, F1, false, 0, ConfigConf.TSnapshotFiletype.Tiff);
								} else {
								    // The user is warned and the dialog reopens with the .tiff
								    // name proposed; the dialog's result decides the final file.
								    new FormMessage(rm, rm.GetString("Str_MsgTooBigForJPEG"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null, false, Appl.Messages.MsgTooBigForJPEG).ShowMessage(this, true);
									Filename = SaveSnapshot(Snap, F1, true, 2, SType);
								}
							}
						} else {
					        Notifier(rm, "Str_MsgSnapshotFailed");
						}
					} else if (IsText) {
						if (Snap.IsfromMeasureArea)	{
							Filename = SaveSnapshot_fromMeasureArea(Snap, Filename);
						} else {
							// Plain CSV snapshots hold either the image as text or the temperature
							// profiles, chosen by the type from the dialog or the caller.
							switch (SType) {
								case ConfigConf.TSnapshotFiletype.TextImage:
									err = Snap.SaveAsText_Image(units, Appl);
									break;
								case ConfigConf.TSnapshotFiletype.TextTempProfile:
									err = Snap.SaveAsText_Profiles(tempProfiles, units, Appl);
									break;
								default:
									err = -1;
									break;
							}
							if (err < 0) {
								Notifier(rm, "Str_MsgSnapshotFailed");
							}
						}
					}
				}
			}
			// Gives focus back to the main form after any dialog or message box.
			Focus();
			return Filename;
		}

		/// <summary>
		/// Exports only the first of the counted measuring objects marked for CSV; the returned
		/// name is the one passed in.
		/// </summary>
		private string SaveSnapshot_fromMeasureArea(Snapshot Snap, string Filename) {
			ConfigFile.Rect rect;
			int Count = Conf.get_CondMeasObjLen(2);
			for (int i = 0; i < Count; i++) {
				ConfigConf.MeasuringObject mo = Conf.Measuring.Objects[i];
				if (mo.currentExportasCSV) {
					rect = new ConfigFile.Rect(mo.MRect);
					// Converts the stored area to the export rectangle. Fixed-size spots become
					// 1x1, 2x2, 3x3 or 5x5 pixels, the odd sizes moved so the stored point is
					// their centre. Sized shapes are stored by centre and are shifted by half
					// their size to their top-left corner. Matrix areas are exported as stored.
					switch (mo.Mode) {
						case ConfigConf.MeasureMode.Point1x1:
		                    rect.Width = 1;
		                    rect.Height = 1;
							break;
						case ConfigConf.MeasureMode.Point2x2:
							rect.Width = 2;
							rect.Height = 2;
							break;
						case ConfigConf.MeasureMode.Point3x3:
							// Example: a 3x3 spot stored at (10,10) is exported as (9,9,3,3), and
							// a 5x5 spot at (10,10) as (8,8,5,5).
							rect.X--;
							rect.Y--;
		                    rect.Width = 3;
		                    rect.Height = 3;
		                    break;
						case ConfigConf.MeasureMode.Point5x5:
							rect.X -= 2;
							rect.Y -= 2;
		                    rect.Width = 5;
		                    rect.Height = 5;
		                    break;
						case ConfigConf.MeasureMode.UserRect:
							// Example: a 20x10 rectangle centred at (50,40) starts at (40,35);
							// integer halving turns a width of 5 into a shift of 2.
							rect.X -= rect.Width / 2;
		            		rect.Y -= rect.Height / 2;
		            		break;
						case ConfigConf.MeasureMode.Ellipse:
						case ConfigConf.MeasureMode.Polygon:
						case ConfigConf.MeasureMode.Spline:
						case ConfigConf.MeasureMode.Super:
		            		rect.X -= rect.Width / 2;
		            		rect.Y -= rect.Height / 2;
		            		break;
						case ConfigConf.MeasureMode.Matrix:
						case ConfigConf.MeasureMode.Off:
							break;
					}
					if (Snap.SaveAsText_Image_fromMeasureArea(units, Appl, rect) < 0) {
				        Notifier(rm, "Str_MsgSnapshotFailed");
					}
				    break;
				}
			}
			return Filename;
		}

		private void CopyToClipboard() {
			ImagerFG.ObtainSnapshot(new ObtainSnapshotData(ObtainSnapshotData.SnapshotMode.CopyToClipboard , false, false, false));
		}

		/// <summary>
		/// Copies the main window straight from the screen, so anything overlapping it is captured
		/// too. The caller gets a new Bitmap.
		/// </summary>
		private Image GetApplWindowImage()
		{
		    Size frmSize;
		    Point scrPoint;
		    // A normal window is captured from its outer bounds. A maximised one is captured from
		    // the screen origin at client size, plus the caption height when the title bar is
		    // shown.
		    if (WindowState != FormWindowState.Maximized)
		    {
		        frmSize = Size;
		        scrPoint = Location;
		    }
		    else
		    {
		        frmSize = ClientSize;
		        Rectangle rect = Screen.FromControl(this).Bounds;
		        scrPoint = rect.Location;
		        if (Conf.Settings.ShowTitleBar)
		            frmSize.Height = frmSize.Height + SystemInformation.CaptionHeight;
		    }

		    Image image = new Bitmap(frmSize.Width, frmSize.Height);
		    using(Graphics gr = Graphics.FromImage(image))
		    {
                Point dstPoint = new Point(0, 0);
                gr.CopyFromScreen(scrPoint, dstPoint, frmSize);
		    }
		    return image;
		}
		private void ApplWindow_Save()
		{
	        // The window is captured before the dialog opens, so the dialog is not in the picture.
	        Image snapShot= GetApplWindowImage();

		    SaveFileDialog _SaveFileDialog = new SaveFileDialog();
		    _SaveFileDialog.InitialDirectory = Appl.Main.DataDirectory;
		    _SaveFileDialog.FileName = "";
			_SaveFileDialog.FilterIndex = Appl.Main.SaveScreenshotRFI;
			_SaveFileDialog.Filter = rm.GetString("Str_Filetype_Bmp") + "|*.bmp|" + rm.GetString("Str_Filetype_Tiff") + "|*.tiff|" + rm.GetString("Str_Filetype_Jpeg") + "|*.jpg|" + rm.GetString("Str_Filetype_Png") + "|*.png";
		    _SaveFileDialog.AddExtension = true;
		    _SaveFileDialog.CheckFileExists = false;
		    
		    if (_SaveFileDialog.ShowDialog() == DialogResult.OK)
		    {
		        Appl.Main.DataDirectory = Path.GetDirectoryName(_SaveFileDialog.FileName);
				Appl.Main.SaveScreenshotRFI = _SaveFileDialog.FilterIndex;
				string extension = Path.GetExtension(_SaveFileDialog.FileName);
				// Only exact lower-case extensions are saved; any other name writes nothing, but
				// the screenshot is still reported to the external link.
				if (string.Compare(extension, ".bmp", false) == 0)
		        	snapShot.Save(_SaveFileDialog.FileName, ImageFormat.Bmp);
				else if (string.Compare(extension, ".jpg", false) == 0)
		        	snapShot.Save(_SaveFileDialog.FileName, ImageFormat.Jpeg);
				else if (string.Compare(extension, ".png", false) == 0)
		        	snapShot.Save(_SaveFileDialog.FileName, ImageFormat.Png);
				else if (string.Compare(extension, ".tiff", false) == 0)
		        	snapShot.Save(_SaveFileDialog.FileName, ImageFormat.Tiff);
				if (formExtComm != null)
					formExtComm.NotifyFileCommand(TFileCommand.Screenshot);
		    }
		}
		private void ApplWindow_CopyToClipboard()
		{
	        Clipboard.SetImage(GetApplWindowImage());
		}
		/// <summary>
		/// Fills the resource text's placeholders with args before showing it.
		/// </summary>
		private void Notifier(System.Resources.ResourceManager _rm, string ResID, params object[] args) {Notifier(string.Format(_rm.GetString(ResID), args));}
		private void Notifier(System.Resources.ResourceManager _rm, string ResID) {Notifier(_rm.GetString(ResID));}
		/// <summary>
		/// Creates the notifier once, near the container's top-left corner and offset by the top
		/// tool strip height on both axes; later calls only replace its text. The time value is
		/// only used when it is created.
		/// </summary>
		private void Notifier(string str, int time) {
			Rectangle rect = ClientRectangle;
			Rectangle rect2 = toolStripContainer.RectangleToScreen(rect);
			int h = toolStripContainer.TopToolStripPanel.Height;
			if (formNotifier == null) {
				Color tc = SystemColors.Info;
				Color bc = Color.RoyalBlue;
				Size sz = new Size(50, 30);
				Point pt = new Point(rect2.Left + h, rect2.Top + h);
				formNotifier = new FormNotifier(str, pt, sz, this.Font.Size * 2, bc, tc, time);
			} else {
				formNotifier.MessageText = str;
			}
			formNotifier.Show();
			formNotifier.Refresh();
		}

	}
}
