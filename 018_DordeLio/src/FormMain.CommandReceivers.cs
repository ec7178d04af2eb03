/*
 * Receives numbered callbacks from the fast-capture recorder, screen capture, snapshot loader and
 * webserver helpers and turns them into UI changes, status text and state flags. Receivers that
 * touch controls re-enter themselves through Invoke so that the work runs on the UI thread. Codes
 * 10000 and 10002 set or clear a per-helper "ON" flag. ShutDownProcess_Func relies on those flags:
 * it stops each helper in turn, waits until that helper's flag clears, disposes it, and only then
 * closes the form. The rest of the file covers post-recording handling, menu enabling, switching
 * between desk, touch and tablet modes, startup hint dialogs and disposal of owned components.
 */
using ImagerRemoteDevice;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using DordeLio.Avi2;
using DordeLio.FastScreenCapture;
using DordeLio.FastSnapshotLoader;
using DordeLio.FastWebserver;
using DordeLio.FilterGraph;
using DordeLio.Helper;
using DordeLio.Merger;
using NorviVo;
using WeifenLuo.WinFormsUI.Docking;
using Ruler;
using SelectionTrackbar;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DordeLio
{
	public partial class FormMain : Form, IWin32Window
	{
		/// <summary>
		/// Disposes the designer components, filter graph, merger and 3D chart, setting each field
		/// to null so that later null checks treat it as gone, then restores the screensaver state
		/// recorded at startup.
		/// </summary>
		private void DisposeComponents()
		{
			IContainer components = this.components;
			if (components != null)
			{
				components.Dispose();
			}
			TDordeLioFilterGraph imagerFG = this.ImagerFG;
			if (imagerFG != null)
			{
				imagerFG.Dispose();
			}
			this.ImagerFG = null;
			TDordeLioMerger imagerMerger = this.ImagerMerger;
			if (imagerMerger != null)
			{
				imagerMerger.Dispose();
			}
			this.ImagerMerger = null;
			Tool3DChart tool3DChart = this.tool3DChart;
			if (tool3DChart != null)
			{
				tool3DChart.Dispose();
			}
			this.tool3DChart = null;
			Program.SetScreenSaverActive(this.ScreensaverActiveAtStart);
		}

		/// <summary>
		/// Runs on the UI thread and reports webserver events. Code 10 prefixes the text with the
		/// server name, 1000 and 1001 raise the same "target vanished" notice, and 10000/10002 mark
		/// the server process as running or stopped.
		/// </summary>
		private void CommandReceiver_AsyncWebserverProcess(int CommandIndex, uint[] Commands, string Text)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new FormMain.ConsumerCommandReceiver_AsyncWebserverProcess(CommandReceiver_WebserverProcess), new object[]
				{
					CommandIndex,
					Commands,
					Text
				});
			}
			else
			{
				// The split at 1001 keeps the small codes apart from the 10000-range lifecycle
				// codes, and any code matching neither branch is ignored.
				if (CommandIndex <= 1001)
				{
					if (CommandIndex == 10)
					{
						SetText("FastWebserver: " + Text);
						return;
					}
					if (CommandIndex != 1000)
					{
						if (CommandIndex == 1001)
						{
							Notifier(this.rm.GetString("Str_FastScreenCapture_Targetvanished") + Text);
							return;
						}
					}
					else
					{
						Notifier(this.rm.GetString("Str_FastScreenCapture_Targetvanished") + Text);
						return;
					}
				}
				else
				{
					if (CommandIndex == 10000)
					{
						SetText(Text);
						WebServerProcessON = true;
						return;
					}
					if (CommandIndex == 10002)
					{
						SetText(Text);
						WebServerProcessON = false;
					}
				}
			}
		}

		/// <summary>
		/// Entry point for the webserver helper. It pushes current form, capture-rectangle and
		/// mouse data back to the server and forwards only the events that need the UI to the async
		/// receiver.
		/// </summary>
		private void CommandReceiver_WebserverProcess(int CommandIndex, uint[] Commands, string Text)
		{
			if (CommandIndex <= 2000)
			{
				switch (CommandIndex)
				{
				case 10:
					CommandReceiver_AsyncWebserverProcess(10, Commands, Text);
					return;
				case 1000:
				{
					// The cursor and form location are read once per coordinate, so both snapshots
					// are passed on the same call.
					System.Drawing.Point mousePosition = Cursor.Position;
					System.Drawing.Point mousePosition2 = Cursor.Position;
					System.Drawing.Point location = this.Location;
					System.Drawing.Point location2 = this.Location;
					this.ImagerFG.currentWebserver.UpdateFormData(location2.X, location.Y, base.Width, base.Height, mousePosition2.X, mousePosition.Y);
					// Commands[2] and Commands[3] scale the form's right and bottom edge in
					// per-mille, and 40 is subtracted. For example, Width 800, X 100 and
					// Commands[2] 1000 give 900000/1000-40 = 860. If that exceeds Commands[0], or
					// the vertical value exceeds Commands[1], the vanished notice is raised.
					if ((uint)((base.Width + this.Location.X) * (int)Commands[2]) / 1000u - 40u > Commands[0] || (uint)((base.Height + this.Location.Y) * (int)Commands[3]) / 1000u - 40u > Commands[1])
					{
						CommandReceiver_AsyncWebserverProcess(1000, Commands, Text);
					}
					return;
				}
				case 1001:
				{
					// The configured capture rectangle is offset by the form location, so the
					// user-defined region moves with the window before the same edge test is
					// applied.
					int x = Conf.ExtComm.streamingConfig.captureConfig.rectangle.X;
					System.Drawing.Point location5 = this.Location;
					int x2 = x + location5.X;
					int y = Conf.ExtComm.streamingConfig.captureConfig.rectangle.Y;
					System.Drawing.Point location6 = this.Location;
					int y2 = y + location6.Y;
					int width = Conf.ExtComm.streamingConfig.captureConfig.rectangle.Width;
					int height = Conf.ExtComm.streamingConfig.captureConfig.rectangle.Height;
					System.Drawing.Point mousePosition3 = Cursor.Position;
					System.Drawing.Point mousePosition4 = Cursor.Position;
					this.ImagerFG.currentWebserver.UpdateFormData(x2, y2, width, height, mousePosition4.X, mousePosition3.Y);
					// Both edge checks must pass for the notice to be skipped. This is the negated
					// form of the OR test used in case 1000.
					if ((uint)((int)Commands[2] * (width + x2)) / 1000u - 40u <= Commands[0] && (uint)((int)Commands[3] * (height + y2)) / 1000u - 40u <= Commands[1])
					{
						return;
					}
					CommandReceiver_AsyncWebserverProcess(1001, Commands, Text);
					return;
				}
				case 2000:
				{
					DordeLio.FastWebserver.Webserver.ScreenCaptureMode scMode = default(DordeLio.FastWebserver.Webserver.ScreenCaptureMode);
					// captureMode is shifted down by one, so modes 1, 2, 4 and 8 map to Full,
					// Clip, ImagerandOverlay and UserDef. Any other mode leaves scMode at its
					// default value.
					switch ((int)Conf.ExtComm.streamingConfig.captureConfig.captureMode - 1)
					{
					case 0:
						scMode = DordeLio.FastWebserver.Webserver.ScreenCaptureMode.Full;
						break;
					case 1:
						scMode = DordeLio.FastWebserver.Webserver.ScreenCaptureMode.Clip;
						break;
					case 3:
						scMode = DordeLio.FastWebserver.Webserver.ScreenCaptureMode.ImagerandOverlay;
						break;
					case 7:
						scMode = DordeLio.FastWebserver.Webserver.ScreenCaptureMode.UserDef;
						break;
					}
					this.ImagerFG.currentWebserver.NewServerConfig(scMode, Conf.ExtComm.streamingConfig.serverConfig.port, Conf.ExtComm.streamingConfig.serverConfig.interval);
					return;
				}
				}
			}
			else
			{
				if (CommandIndex == 10000)
				{
					CommandReceiver_AsyncWebserverProcess(10000, Commands, Text);
					return;
				}
				if (CommandIndex == 10002)
				{
					CommandReceiver_AsyncWebserverProcess(10002, Commands, Text);
					return;
				}
			}
		}

		/// <summary>
		/// UI-thread half of the snapshot loader receiver. It handles status text, the lifecycle
		/// flags, and the handover of loaded history images into the tool history.
		/// </summary>
		private void CommandReceiver_AsyncSnapshotLoaderProcess(int CommandIndex, uint[] Commands, string Text)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new FormMain.ConsumerCommandReceiver_AsyncSnapshotLoaderProcess(CommandReceiver_AsyncSnapshotLoaderProcess), new object[]
				{
					CommandIndex,
					Commands,
					Text
				});
			}
			else
			{
				if (CommandIndex <= 10000)
				{
					if (CommandIndex == 10)
					{
						SetText(Text);
						return;
					}
					if (CommandIndex != 1000)
					{
						if (CommandIndex == 10000)
						{
							SetText(Text);
							this.SnapshotLoaderProcessON = true;
							return;
						}
					}
					else
					{
						// The lock flag is raised before the image array is replaced and cleared
						// only after the count is set, so readers of toolHistory do not see a
						// half-filled array.
						this.toolHistory.LockImagesforexternAccess = true;
						this.toolHistory.Images = new ToolHistory.HistoryImage[this.currentSnapshotLoader.ToolHistoryImages.Length];
						for (int i = 0; i < this.currentSnapshotLoader.ToolHistoryImages.Length; i++)
						{
							FastSnapshotLoader.SnapshotLoader.HistoryImage historyImage = this.currentSnapshotLoader.ToolHistoryImages[i];
							// Each loader image is copied into a new ToolHistory entry, and its
							// start time is copied separately because the constructor does not
							// take it.
							this.toolHistory.Images[i] = new ToolHistory.HistoryImage(historyImage.image, historyImage.filename, historyImage.type, historyImage.index);
							this.toolHistory.Images[i].startDateTime = this.currentSnapshotLoader.ToolHistoryImages[i].startDateTime;
						}
						this.toolHistory.Count = this.currentSnapshotLoader.HistoryImagescount;
						this.toolHistory.LockImagesforexternAccess = false;
						this.toolHistory.ReCalc();
						// Once ReCalc has run, command 1001 is sent back to the loader, telling it
						// that the images have been taken over.
						this.currentSnapshotLoader.Command(1001, new uint[1], "");
						return;
					}
				}
				else
				{
					if (CommandIndex == 10002)
					{
						SetText(Text);
						this.SnapshotLoaderProcessON = false;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Does nothing while no snapshot loader exists. Otherwise it asks the loader to read the
		/// history snapshots using the recording settings, and the result comes back later as
		/// command 1000.
		/// </summary>
		private void ReloadToolHistorySnapshots()
		{
			if (this.currentSnapshotLoader != null)
			{
				this.currentSnapshotLoader.OpenFilesforToolHístory(Conf.Recording.HistoryCount, Conf.Recording.TemplatePath, Conf.Recording.TemplatePrefix, Conf.Recording.SnapshotFileType, Conf.Recording.HistoryIgnoreLastSnapshot, Conf.Recording.HistoryShowVisible, Conf.Recording.HistoryReverseOrder);
			}
		}

		/// <summary>
		/// Called from the loader's side. Code 10 only writes debug text, so it is handled
		/// directly, while 1000, 10000 and 10002 change UI state and go through the async receiver.
		/// </summary>
		private void CommandReceiver_SnapshotLoaderProcess(int CommandIndex, uint[] Commands, string Text)
		{
			if (CommandIndex <= 10000)
			{
				if (CommandIndex == 10)
				{
					SetText(Text);
					return;
				}
				if (CommandIndex != 1000)
				{
					if (CommandIndex == 10000)
					{
						CommandReceiver_AsyncSnapshotLoaderProcess(10000, Commands, Text);
						return;
					}
				}
				else
				{
					CommandReceiver_AsyncSnapshotLoaderProcess(1000, Commands, Text);
					return;
				}
			}
			else
			{
				if (CommandIndex == 10002)
				{
					CommandReceiver_AsyncSnapshotLoaderProcess(10002, Commands, Text);
					return;
				}
			}
		}

		/// <summary>
		/// Screen capture receiver. It is not marshalled as a whole: only the codes that need the
		/// UI are passed to CommandReceiver_AsyncScreenCapture, and the others run on the calling
		/// thread.
		/// </summary>
		private unsafe void CommandReceiver_ScreenCapture(int CommandIndex, uint[] Commands, string Text)
		{
			switch (CommandIndex)
			{
			case 10:
				SetText(Text);
				return;
			case 1000:
			{
				System.Drawing.Point mousePosition = Cursor.Position;
				System.Drawing.Point mousePosition2 = Cursor.Position;
				System.Drawing.Point location = this.Location;
				System.Drawing.Point location2 = this.Location;
				// Reports the whole form's position, size and cursor to the capture helper, then
				// applies the same per-mille edge test as the webserver receiver.
				this.currentScreenCapture.UpdateFormData(location2.X, location.Y, base.Width, base.Height, mousePosition2.X, mousePosition.Y);
				if ((uint)((base.Width + this.Location.X) * (int)Commands[2]) / 1000u - 40u > Commands[0] || (uint)((base.Height + this.Location.Y) * (int)Commands[3]) / 1000u - 40u > Commands[1])
				{
					CommandReceiver_AsyncScreenCapture(1000, Commands, Text);
				}
				return;
			}
			case 1001:
			{
				System.Drawing.Point fullPanelMouse = Cursor.Position;
				System.Drawing.Point fullPanelMouse2 = Cursor.Position;
				// Uses the video panel's absolute screen position and size in place of the form's
				// bounds, so the edge test refers to the panel.
				System.Drawing.Point videoPanelLocation = this.VideoPanel.AbsoluteLocation;
				System.Drawing.Point videoPanelLocation2 = this.VideoPanel.AbsoluteLocation;
				this.currentScreenCapture.UpdateFormData(videoPanelLocation2.X, videoPanelLocation.Y, this.VideoPanel.Width, this.VideoPanel.Height, fullPanelMouse2.X, fullPanelMouse.Y);
				if ((uint)((this.VideoPanel.Width + this.VideoPanel.AbsoluteLocation.X) * (int)Commands[2]) / 1000u - 40u > Commands[0] || (uint)((this.VideoPanel.Height + this.VideoPanel.AbsoluteLocation.Y) * (int)Commands[3]) / 1000u - 40u > Commands[1])
				{
					CommandReceiver_AsyncScreenCapture(1001, Commands, Text);
				}
				return;
			}
			case 2000:
				this.Appl.Main.captureScreenIsActive = true;
				return;
			case 2001:
				this.Appl.Main.captureScreenIsActive = false;
				return;
			case 3000:
				CommandReceiver_AsyncScreenCapture(3000, Commands, Text);
				return;
			case 3001:
			case 3002:
			case 3003:
			case 3004:
			case 3005:
				CommandReceiver_AsyncScreenCapture(CommandIndex, Commands, Text);
				return;
			case 4000:
				CommandReceiver_AsyncScreenCapture(4000, Commands, Text);
				return;
			case 10000:
				// COM is initialised on the thread that delivers the start code and released again
				// on 10002, so these two codes must arrive as a pair on the same thread.
				Module1.CoInitialize(null);
				SetText(Text);
				this.ScreenCaptureON = true;
				return;
			case 10002:
				Module1.CoUninitialize();
				SetText(Text);
				this.ScreenCaptureON = false;
				return;
			}
		}

		/// <summary>
		/// Runs after a recording stops with file handling. It first rebuilds the non-linear colour
		/// tables for both indices when enabled, then decides whether to discard, open or save the
		/// capture.
		/// </summary>
		private void PostProcessingafterRecording()
		{
			if (Conf.Settings.useNonLinearColorTable)
			{
				this.ImagerFG.RecalcNonLinearColorTable(0);
				this.ImagerFG.RecalcNonLinearColorTable(1);
			}
			if (Conf.Recording.PlayAfterStop && !this.IsTriggeredRecording && !this.ImagerFG.IsMergedDevice)
			{
				// The temp file name is stored only for manual, non-merged recordings, so that it
				// can be opened after stopping.
				this.PlayAfterRecordingFilename = Conf.Recording.TempFilename;
			}
			// A triggered recording with saving turned off simply clears the saving and triggered
			// flags.
			if (this.IsTriggeredRecording && !Conf.Recording.TrigRecSaveFile)
			{
				this.IsSaving = false;
				this.IsTriggeredRecording = false;
			}
			else if (!Conf.Recording.SaveAfterStop && !this.IsTriggeredRecording)
			{
				// When saving after stop is off for a manual recording, the temp file is opened
				// directly, if playback is enabled, and the stored name is cleared.
				if (Conf.Recording.PlayAfterStop && !this.IsTriggeredRecording && !this.ImagerFG.IsMergedDevice)
				{
					this.OpenFile(this.PlayAfterRecordingFilename, false);
					this.PlayAfterRecordingFilename = null;
				}
				this.IsSaving = false;
			}
			else
			{
				FormIPC fi = this.formExtComm;
				if (fi != null)
				{
					fi.Reset();
				}
				int silent;
				// The save runs silently only for a manual recording that does not use the
				// template. Triggered recordings, or those using the template, pass false.
				if (!Conf.Recording.UseTemplateForManTrigRecs && !this.IsTriggeredRecording)
				{
					silent = 1;
				}
				else
				{
					silent = 0;
				}
				// When the save fails, the trigger-track state is reset, the recorder is sent 2020
				// and the dirty mark is cleared, so the failed capture is not kept as unsaved
				// work.
				if (!this.SaveCaptureFile(silent != 0))
				{
					this.IsSaving = false;
					this.ImagerFG.FastCaptureImageQueue_TriggerTrackState_Set = 0;
					this.ImagerFG.currentFastCaptureRecording.Command(2020, new uint[1], "");
					this.Dirty = DirtyMode.none;
				}
			}
			// Command 2020 reaches the recorder in every branch.
			this.ImagerFG.currentFastCaptureRecording.Command(2020, new uint[1], "");
		}

		/// <summary>
		/// Same colour-table refresh and recorder reset as the saving path, but without any save,
		/// open or discard decision. Used for stop code 2010.
		/// </summary>
		private void PostProcessingafterRecordingwithoutFileOperation()
		{
			if (Conf.Settings.useNonLinearColorTable)
			{
				this.ImagerFG.RecalcNonLinearColorTable(0);
				this.ImagerFG.RecalcNonLinearColorTable(1);
			}
			this.ImagerFG.FastCaptureImageQueue_TriggerTrackState_Set = 0;
			this.ImagerFG.currentFastCaptureRecording.Command(2020, new uint[1], "");
			this.Dirty = DirtyMode.none;
		}

		/// <summary>
		/// Clears the triggered flag and both alarm times, so that a new triggered recording can
		/// start.
		/// </summary>
		private void ReenableTriggeredRecording()
		{
			this.IsTriggeredRecording = false;
			this.ApplAlarmRecordingStarttime = DateTime.MinValue;
			this.ApplAlarmRecordingStoptime = DateTime.MinValue;
		}

		/// <summary>
		/// Stops the helpers in a fixed order: recorder, screen capture, snapshot, snapshot loader,
		/// webserver. Each one gets code 10002 and is then polled every 100 ms until its receiver
		/// clears the matching ON flag, and only after that is it disposed. The loops have no
		/// timeout, so a helper that never answers blocks shutdown.
		/// </summary>
		private void ShutDownProcess_Func()
		{
			this.ImagerFG.currentFastCaptureRecording.Command(10002, new uint[1], "SendStoptoAUXprocess");
			if (this.FastCaptureRecordingON)
			{
				do
				{
					Thread.Sleep(100);
				}
				while (this.FastCaptureRecordingON);
			}
			IDisposable currentFastCaptureRecording = this.ImagerFG.currentFastCaptureRecording;
			if (currentFastCaptureRecording != null)
			{
				currentFastCaptureRecording.Dispose();
			}
			this.currentScreenCapture.Command(10002, new uint[1], "SendStoptoAUXprocess3");
			if (this.ScreenCaptureON)
			{
				do
				{
					Thread.Sleep(100);
				}
				while (this.ScreenCaptureON);
			}
			IDisposable currentScreenCapture = this.currentScreenCapture;
			if (currentScreenCapture != null)
			{
				currentScreenCapture.Dispose();
			}
			this.ImagerFG.currentSnapshot.Command(10002, new uint[1], "SendStoptoAUXprocess4");
			if (this.SnapshotProcessON)
			{
				do
				{
					Thread.Sleep(100);
				}
				while (this.SnapshotProcessON);
			}
			IDisposable currentSnapshot = this.ImagerFG.currentSnapshot;
			if (currentSnapshot != null)
			{
				currentSnapshot.Dispose();
			}
			this.currentSnapshotLoader.Command(10002, new uint[1], "SendStoptoAUXprocess5");
			if (this.SnapshotLoaderProcessON)
			{
				do
				{
					Thread.Sleep(100);
				}
				while (this.SnapshotLoaderProcessON);
			}
			IDisposable currentSnapshotLoader = this.currentSnapshotLoader;
			if (currentSnapshotLoader != null)
			{
				currentSnapshotLoader.Dispose();
			}
			this.ImagerFG.currentWebserver.Command(10002, new uint[1], "SendStoptoAUXprocess6");
			if (this.WebServerProcessON)
			{
				do
				{
					Thread.Sleep(100);
				}
				while (this.WebServerProcessON);
			}
			IDisposable currentWebserver = this.ImagerFG.currentWebserver;
			if (currentWebserver != null)
			{
				currentWebserver.Dispose();
			}
			// Closing is the final step, after every helper has been disposed.
			this.FormCloseFunc();
		}

		/// <summary>
		/// Marshals Close onto the UI thread, because ShutDownProcess_Func may run on another
		/// thread.
		/// </summary>
		private void FormCloseFunc()
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new FormMain.ConsumerFormCloseFunc(FormCloseFunc), new object[0]);
			}
			else
			{
				base.Close();
			}
		}

		private void SetText(string text)
		{
			OnDebugText(text, false);
		}

		/// <summary>
		/// Code 10 is handled before the thread check, so debug text from the recorder never waits
		/// on the UI thread. Every other code is marshalled and then dispatched.
		/// </summary>
		private void CommandReceiver_FastCapture(int CommandIndex, uint[] Commands, string Text)
		{
			if (CommandIndex == 10)
			{
				SetText(Text);
				return;
			}
			if (base.InvokeRequired)
			{
				base.Invoke(new FormMain.ConsumerCommandReceiver_FastCapture(CommandReceiver_FastCapture), new object[]
				{
					CommandIndex,
					Commands,
					Text
				});
				return;
			}
			switch (CommandIndex)
			{
			case 1010:
				// Fusion settings are stored as fixed-point 16-bit values: the distance times 100
				// and the rectangle edges times 10000. For example, Dist 1.5 becomes 150 and Left
				// 0.25 becomes 2500. The ushort cast keeps only the low 16 bits.
				this.ImagerFG.UpdateRecordingMetadata((ushort)((uint)(Conf.Settings.Fusion.Dist * 100.0) & uint.MaxValue), (ushort)((uint)(Conf.Settings.Fusion.Rect.Left * 10000.0) & uint.MaxValue), (ushort)((uint)(Conf.Settings.Fusion.Rect.Top * 10000.0) & uint.MaxValue), (ushort)((uint)(Conf.Settings.Fusion.Rect.Right * 10000.0) & uint.MaxValue), (ushort)((uint)(Conf.Settings.Fusion.Rect.Bottom * 10000.0) & uint.MaxValue));
				break;
			case 1020:
				Notifier(rm, "Str_FastCaptureQueueOff");
				break;
			case 1060:
				// 1060 marks the start of a recording and turns on capture-status polling, and
				// 1070 reverses both without post-processing.
				currentFastCaptureMode = FastCaptureMode.FastCaptureIIisrecording;
				doGetCaptureStatus_FastCapture = true;
				Notifier(rm, "Str_RecordingStarted");
				Enabling();
				break;
			case 1065:
				Notifier(rm, "Str_FastCaptureDumpQueue");
				break;
			case 1070:
				currentFastCaptureMode = FastCaptureMode.FastCaptureII;
				doGetCaptureStatus_FastCapture = false;
				Enabling();
				Notifier(rm, "Str_RecordingStopped");
				break;
			case 2000:
			{
				// 2000 ends a recording with file post-processing and restores the default status
				// label colours. 2010 ends it without any file operation.
				currentFastCaptureMode = FastCaptureMode.FastCaptureII;
				doGetCaptureStatus_FastCapture = false;
				Notifier(rm, "Str_RecordingStopped");
				Enabling();
				PostProcessingafterRecording();
				Color control = SystemColors.Control;
				this.StatusLabel_Text.BackColor = control;
				Color controlText = SystemColors.ControlText;
				this.StatusLabel_Text.ForeColor = controlText;
				break;
			}
			case 2010:
				currentFastCaptureMode = FastCaptureMode.FastCaptureII;
				doGetCaptureStatus_FastCapture = false;
				Notifier(rm, "Str_RecordingStopped");
				Enabling();
				PostProcessingafterRecordingwithoutFileOperation();
				break;
			case 2025:
				ReenableTriggeredRecording();
				break;
			case 9000:
				Notifier(rm, "Str_FastCapture_ErrorMessage");
				break;
			case 10000:
				SetText(Text);
				this.FastCaptureRecordingON = true;
				break;
			case 10002:
				SetText(Text);
				this.FastCaptureRecordingON = false;
				break;
			}
			// Every code, including unknown ones, ends by pushing the current mode into the filter
			// graph and refreshing the status labels, the recording status and the enabling.
			this.ImagerFG.FastCaptureModeSelect = currentFastCaptureMode;
			SetStatusLabels();
			SetPIFRecordingStatus();
			Enabling();
		}

		/// <summary>
		/// Enables or disables the main menu and the context menus as one unit. The Help menu stays
		/// enabled, and Fullscreen stays available while a fullscreen form exists, so that the user
		/// can always leave it.
		/// </summary>
		private void EnableToolStripItems(bool enable)
		{
			foreach (object obj in this.MenuStrip_Main.Items)
			{
				ToolStripItem toolStripItem = (ToolStripItem)obj;
				bool itemEnable;
				if (!(toolStripItem.Name == "MenuItem_Help"))
				{
					itemEnable = enable;
				}
				else
				{
					itemEnable = true;
				}
				toolStripItem.Enabled = this.EnableToolStripItem(toolStripItem, itemEnable);
			}
			foreach (object obj2 in this.contextMenuStrip_VideoPanel.Items)
			{
				ToolStripItem toolStripItem2 = (ToolStripItem)obj2;
				toolStripItem2.Enabled = this.EnableToolStripItem(toolStripItem2, enable);
			}
			bool enabled;
			if (this.formFullscreen == null && !enable)
			{
				enabled = false;
			}
			else
			{
				enabled = true;
			}
			this.ContextMenuItem_Fullscreen.Enabled = enabled;
			// UnlockLock is always re-enabled after the loops, so locking never removes the way to
			// unlock.
			this.ContextMenuItem_UnlockLock.Enabled = true;
			foreach (object obj3 in this.contextMenuStrip_StatusBar.Items)
			{
				ToolStripItem toolStripItem3 = (ToolStripItem)obj3;
				toolStripItem3.Enabled = this.EnableToolStripItem(toolStripItem3, enable);
			}
			foreach (object obj4 in this.contextMenuStrip_ToolBar.Items)
			{
				ToolStripItem toolStripItem4 = (ToolStripItem)obj4;
				toolStripItem4.Enabled = this.EnableToolStripItem(toolStripItem4, enable);
			}
		}

		/// <summary>
		/// Recurses only for items whose runtime type is exactly ToolStripMenuItem, because derived
		/// types fail the string comparison. A menu item with children stays enabled itself while
		/// its children follow the enable value, so disabled submenus can still be opened.
		/// </summary>
		private bool EnableToolStripItem(ToolStripItem tsi, bool enable)
		{
			if (tsi.GetType().ToString() == "System.Windows.Forms.ToolStripMenuItem")
			{
				ToolStripDropDownItem toolStripDropDownItem = tsi as ToolStripDropDownItem;
				if (toolStripDropDownItem != null && toolStripDropDownItem.DropDownItems.Count >= 1)
				{
					foreach (object obj in toolStripDropDownItem.DropDownItems)
					{
						ToolStripItem toolStripItem = (ToolStripItem)obj;
						toolStripItem.Enabled = this.EnableToolStripItem(toolStripItem, enable);
					}
					return true;
				}
				return enable;
			}
			return enable;
		}

		/// <summary>
		/// Cycles the mode Desk → Touch → Tablet → Desk, then applies the new mode to the UI.
		/// </summary>
		private void ToggleUserMode()
		{
			switch (this.Appl.Main.Mode)
			{
			case ConfigAppl.UserMode.Desk:
				this.Appl.Main.Mode = ConfigAppl.UserMode.Touch;
				break;
			case ConfigAppl.UserMode.Touch:
				this.Appl.Main.Mode = ConfigAppl.UserMode.Tablet;
				break;
			case ConfigAppl.UserMode.Tablet:
				this.Appl.Main.Mode = ConfigAppl.UserMode.Desk;
				break;
			}
			this.UpdateUserMode();
		}

		private void UpdateUserMode()
		{
			// Tablet counts as touch, so both modes get the larger fonts and icons, and tablet
			// differs only in its menu check mark.
			bool isTouch = this.Appl.Main.Mode != ConfigAppl.UserMode.Desk;
			bool isTablet = this.Appl.Main.Mode == ConfigAppl.UserMode.Tablet;
			this.MenuItem_View_UserMode_Desktop.Checked = !isTablet && !isTouch;
			this.MenuItem_View_UserMode_Touch.Checked = !isTablet && isTouch;
			this.MenuItem_View_UserMode_Tablet.Checked = isTablet;
			float menuFontSize;
			if (isTouch)
			{
				menuFontSize = (float)this.Appl.Main.TouchFontSize;
			}
			else
			{
				menuFontSize = this.DefaultMenuFontSize;
			}
			float toolStripFontSize;
			if (isTouch)
			{
				// Tool strip and temperature panel fonts use the average of the touch size and
				// their default. For example, touch 14 and default 9 give 11.5.
				toolStripFontSize = (float)(((double)this.Appl.Main.TouchFontSize + (double)this.DefaultToolStripFontSize) * 0.5);
			}
			else
			{
				toolStripFontSize = (float)this.DefaultToolStripFontSize;
			}
			float panelTempRangeFontSize;
			if (isTouch)
			{
				panelTempRangeFontSize = (float)(((double)this.Appl.Main.TouchFontSize + (double)this.DefaultPanelTempRangeFontSize) * 0.5);
			}
			else
			{
				panelTempRangeFontSize = (float)this.DefaultPanelTempRangeFontSize;
			}
			this.SetFont(this.toolStripComboBoxLayouts, menuFontSize);
			this.SetFont(this.contextMenuStripComboBoxLayouts, menuFontSize);
			this.SetFont(this.MenuStrip_Main, menuFontSize);
			this.SetFont(this.contextMenuStrip_ToolBar, menuFontSize);
			this.SetFont(this.contextMenuStrip_StatusBar, menuFontSize);
			this.SetFont(this.contextMenuStrip_VideoPanel, menuFontSize);
			this.SetFont(this.toolStrip, toolStripFontSize);
			this.SetFont(this.mainDockContent.panelTempRange, panelTempRangeFontSize);
			foreach (object obj in this.mainDockContent.panelTempRange.Controls)
			{
				Control control = (Control)obj;
				if (control.GetType() == typeof(Button))
				{
					// Turning AutoSize off, shrinking to 1×1 and turning it back on forces each
					// button to re-measure with the new font.
					control.AutoSize = false;
					control.Size = new System.Drawing.Size(1, 1);
					control.AutoSize = true;
				}
			}
			// Refilling the layout combos clears their selection, so the old index is restored
			// when it is still in range.
			int selectedIndex = this.toolStripComboBoxLayouts.SelectedIndex;
			this.FillLayoutComboBoxes();
			if (selectedIndex < this.toolStripComboBoxLayouts.Items.Count)
			{
				this.toolStripComboBoxLayouts.SelectedIndex = selectedIndex;
			}
			System.Drawing.Size imageScalingSize;
			if (isTouch)
			{
				imageScalingSize = new System.Drawing.Size(32, 32);
			}
			else
			{
				imageScalingSize = new System.Drawing.Size(16, 16);
			}
			// Icons are scaled to 32 px in touch or tablet mode and to 16 px on the desktop,
			// before the tool strips are reloaded.
			this.toolStrip.ImageScalingSize = imageScalingSize;
			this.mainDockContent.Touch = isTouch;
			this.LoadToolStrips();
			this.UpdateToolStripButtonImages();
			this.Enabling();
		}

		/// <summary>
		/// Returns a new font with the same name, size and unit, but bold only; other style flags
		/// are dropped.
		/// </summary>
		private Font SetBold(Font font)
		{
			return new Font(font.Name, font.Size, FontStyle.Bold, font.Unit);
		}

		private void SetFont(ToolStripComboBox tscb, float FontSize)
		{
			// Font objects cannot change size, so a new font is built that keeps the name, style
			// and unit.
			tscb.Font = new Font(tscb.Font.Name, FontSize, tscb.Font.Style, tscb.Font.Unit);
		}

		private void SetFont(Control ctrl, float FontSize)
		{
			ctrl.Font = new Font(ctrl.Font.Name, FontSize, ctrl.Font.Style, ctrl.Font.Unit);
		}

		private void CreateStandardRect(System.Drawing.Size size)
		{
			// Integer division is used, so a 1920×1080 size gives 960, 540, 640 and 360.
			Conf.StandardRect = new ConfigFile.Rect(size.Width / 2, size.Height / 2, size.Width / 3, size.Height / 3);
		}

		private void MessageTouchOrTablet()
		{
			// The question is shown only when this system metric is nonzero. Yes selects Touch and
			// No selects Tablet, because the buttons are relabelled with those menu texts. Any
			// other answer is stored as Cancel.
			if (Module1.GetSystemMetrics(94) != 0)
			{
				FormMessage formMessage = new FormMessage(this.rm, this.rm.GetString("Str_MsgTouchOrTablet"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button3, null, true, this.Appl.Messages.MsgAskTouchOrTablet);
				formMessage.Text_Yes = this.MenuItem_View_UserMode_Touch.Text;
				formMessage.Text_No = this.MenuItem_View_UserMode_Tablet.Text;
				formMessage.Bookmark_NeverAskMeAgain_Question_OnCancel = true;
				DialogResult dialogResult = formMessage.ShowMessage(this, true);
				if (dialogResult != DialogResult.Yes)
				{
					if (dialogResult != DialogResult.No)
					{
						this.Appl.Messages.MsgAskTouchOrTablet.Answ = DialogResult.Cancel;
						return;
					}
					this.Appl.Main.Mode = ConfigAppl.UserMode.Tablet;
					this.UpdateUserMode();
					return;
				}
				else
				{
					this.Appl.Main.Mode = ConfigAppl.UserMode.Touch;
					this.UpdateUserMode();
				}
			}
		}

		private void MessageImproperDesktopScale()
		{
			// Warns when the display scale is not a multiple of 25 percent. For example, 1.25
			// gives 125, which passes, while 1.10 gives 110, and 110 − 100 = 10 shows the message.
			int scalePercent = (int)Math.Round(this.getDisplayScalingFactor() * 100.0);
			if (scalePercent - scalePercent / 25 * 25 != 0)
			{
				new FormMessage(this.rm, this.rm.GetString("Str_MsgDesktopScaleImproper"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null, true, this.Appl.Messages.MsgDesktopScaleImproper).ShowMessage(this, false);
			}
		}
	}
}
