/*
 * Builds the language menu, reapplies localized resources, and runs the main form's modal settings
 * dialogs. Most dialog methods share one pattern: turn off mouse buttons on both IR video
 * canvases, set DialogVisible, show the form modally, then clear the flag and turn mouse buttons
 * back on unless PWLocked is set. DoMeasuringDialog creates the DoWarnFunctionNotOnAutonomDev
 * flags that CheckAutonomousModeAndWarnIfNeeded reads and clears, and drops them when it closes.
 * The merger and TCP/IP dialogs may free the imager and then reopen local devices.
 * UpdateTempTimeDiagram works out the time diagram's range, time scale and sample interval from
 * the playback or live state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Security;
using System.Timers;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Remoting;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Management;
using System.Net.Sockets;
using System.Security;

using Miralor;
using Ruler;
using WeifenLuo.WinFormsUI.Docking;
using ExtNumericUpDown;
using DoubleTrackbar;
using DordeLio;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;
using DordeLio.Merger;
using DordeLio.Helper;
using DordeLio.FastSnapshotLoader;

using NorviVo;

namespace DordeLio
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilds the dynamic part of the Tools language dropdown. Each subfolder of the
		/// executable's folder whose name is a culture name becomes an item, inserted in
		/// case-insensitive order by its text. Each item's Name holds the culture name.
		/// </summary>
		private void AddLanguagesToMenu()
		{
			ToolStripItemCollection itemCol = this.MenuItem_Tools_Language.DropDown.Items;

			if (itemCol.Count < 0)
			{
				Program.ShowError(this.rm,"Err_CleaningDeviceMenu");
				return;
			}

			ToolStripMenuItem menuItemLang = null;
			CultureInfo ci;
			int j;

			if (itemCol.Count > RunTimeLanguagesIndex)
			{
				// Items before RunTimeLanguagesIndex are kept. Clearing only the tail lets
				// repeated calls rebuild the list without duplicates.
				while (itemCol.Count > RunTimeLanguagesIndex)
				{
					itemCol.RemoveAt(RunTimeLanguagesIndex);
				}
			}

			string[] dirs = Directory.GetDirectories(Path.GetDirectoryName(Application.ExecutablePath));

			if (dirs.Length > 0)
			{
				foreach (string path in dirs)
				{
					try
					{
						string dest = Path.GetFileName(path.ToString());
						// A folder name that is not a culture name makes this constructor throw,
						// and the empty catch below skips that folder.
						ci = new CultureInfo(dest);
						// For a neutral culture this gives its specific culture (for example "de"
						// gives "de-DE"), so the folder is enabled when either form is installed.
						CultureInfo ciTmp = new CultureInfo(CultureInfo.CreateSpecificCulture(ci.Name).Name);

						string strENGName = ci.EnglishName;
						if (strENGName == null || strENGName.Length == 0)
							strENGName = "unknown";
						// Only folders whose name matches the culture's canonical name, ignoring
						// case (so "DE" matches "de"), and whose English name lacks "unknown" are
						// added.
						if (ci.Name.ToLower() == dest.ToLower() && !strENGName.ToLower().Contains("unknown"))
						{
							bool isEnabled = false;
							foreach (CultureInfo cie in CultureInfo.GetCultures(CultureTypes.InstalledWin32Cultures))
							{
								if (ci.Name == cie.Name || ciTmp.Name == cie.Name)
								{
									isEnabled = true;
									break;
								}
							}

							// Disabled items show only the English name; enabled items also show "
							// / " and the native name.
							string strNativeName = isEnabled ? " / " + ci.NativeName : "";

							menuItemLang = new ToolStripMenuItem(ci.EnglishName + strNativeName);
							menuItemLang.Enabled = isEnabled;
							menuItemLang.Click += new EventHandler(this.OnClick_Language);
							menuItemLang.Name = ci.Name;

							// Insertion sort within the dynamic tail: the new item goes before the
							// first item whose text is greater than or equal to it, ignoring case.
							// If there is none, menuItemLang stays non-null and is appended below.
							for (j = RunTimeLanguagesIndex; j < itemCol.Count; j++)
							{
								if (String.Compare(menuItemLang.Text, itemCol[j].Text, true) <= 0)
								{
									itemCol.Insert(j, menuItemLang);
									menuItemLang = null;
									break;
								}
							}

							if (menuItemLang != null)
								itemCol.Add(menuItemLang);

							// Check marks are recomputed over all items after each addition. The
							// item whose Name equals the configured culture is checked, or "en"
							// when no culture is configured.
							foreach (ToolStripItem tmi in itemCol)
							{
								bool cc;
								if (Appl.Main.Culture != "")
									cc = Appl.Main.Culture == tmi.Name;
								else
									cc = tmi.Name == "en";

								((ToolStripMenuItem)tmi).Checked = cc;
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}
		/// <summary>
		/// Switches the UI thread's culture and reapplies resources to the form and each tool
		/// window. Window state, location, size and the layouts combo size are saved first and
		/// restored afterwards, so values the resource pass writes there are reverted. The window
		/// is put in Normal state so the saved location and size are its normal bounds.
		/// </summary>
		private void SetCulture(System.Globalization.CultureInfo ci)
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

			CultureControl cc;
			cc = new CultureControl(ci);
			ToolEventGrabber eg;
			TDordeLioMerger im;
			Corporate.CorporateInfo i;
			ToolStripMenuItem mi;
			ToolStripComboBox tscb;
			Size defSize;
			int w, w_ori;
			Size FormMainSize;
			Point FormMainLoc;
			System.Windows.Forms.FormWindowState wsOld;

			wsOld = this.WindowState;
			this.WindowState = FormWindowState.Normal;

			FormMainLoc = Location;
			FormMainSize = Size;

			defSize = new Size();
			tscb = (ToolStripComboBox)toolStripComboBoxLayouts;
			if (tscb != null)
				defSize = tscb.Size;

			cc.ApplyResources(this);
			cc.ApplyResources(mainDockContent);
			cc.ApplyResources(toolHistogram);
			cc.ApplyResources(toolHistory);
			cc.ApplyResources(toolEventGrabber);
			cc.ApplyResources(toolDist);
			cc.ApplyResources(toolReferenceBar);
			cc.ApplyResources(toolControl);
			cc.ApplyResources(toolDebugReport);
			cc.ApplyResources(toolTempTable);
			cc.ApplyResources(toolFlagCheck);
			cc.ApplyResources(toolDigitalArea);
			cc.ApplyResources(toolDigitalCursor);
			cc.ApplyResources(toolDigitalFlow);
			cc.ApplyResources(toolGPS);
			cc.ApplyResources(toolMerger);
			cc.ApplyResources(toolPIF);
			cc.ApplyResources(toolTempProfileH);
			cc.ApplyResources(toolTempProfileV);
			cc.ApplyResources(toolTempTimeDiagram);
			cc.ApplyResources(tool3DChart);
			cc.ApplyResources(toolPerfCheck);
			cc.ApplyResources(toolGraph);
			cc.ApplyResources(toolVisVideo);
			cc.ApplyResources(toolEventProtocol);

			UpdateToolDigitalFlow(true);
			Location = FormMainLoc;
			Size = FormMainSize;
			tscb = (ToolStripComboBox)toolStripComboBoxLayouts;
			if (tscb != null)
				tscb.Size = defSize;
			this.WindowState = wsOld;

			// Once the layout is restored, unit strings are reloaded and ConfigChanged refreshes
			// dependent text. The flag and ack-alarm toolbar tooltips copy their menu items'
			// translated text.
			units.ReadStrings(rm);
			ConfigChanged(this, false, true);
			if (toolStripButton_Device_Flag != null)
			{
				mi = MenuItem_Device_Flag;
				if (mi != null)
				{
					toolStripButton_Device_Flag.ToolTipText       = mi.Text;
					toolStripButton_Device_AckAlarm.ToolTipText = MenuItem_Device_AckAlarm.Text;
				}
			}

			// CorporateInfo provides the help URLs and whether a logo exists.
			i = new Corporate.CorporateInfo();
			SetHelpURL(i);

			if (this.MenuItem_View_ImageInformation_CorporateLogo != null)
			{
				this.MenuItem_View_ImageInformation_CorporateLogo.Visible = i.LogoExists;
			}

			im = this.ImagerMerger;
			if (im != null)
				im.SetCulture(ci);

			eg = toolEventGrabber;
			if (eg != null)
			{
				eg.UpdateTitle();
				// Growing the width by one pixel and shrinking it back causes two resizes and
				// leaves the final width unchanged.
				w = toolEventGrabber.Width + 1;
				toolEventGrabber.Width = w;
				w_ori = toolEventGrabber.Width - 1;
				toolEventGrabber.Width = w_ori;
			}
		}
		/// <summary>
		/// Uses URLhelp first, then URLabout; if both are null or empty, the item is hidden and
		/// keeps its old text.
		/// </summary>
		private void SetHelpURL(Corporate.CorporateInfo ci)
		{
			if (ci != null && this.MenuItem_Help_URL != null)
			{
				if (ci.URLhelp != null && ci.URLhelp.Length > 0)
				{
					this.MenuItem_Help_URL.Text = ci.URLhelp;
				}
				else if (ci.URLabout != null && ci.URLabout.Length > 0)
				{
					this.MenuItem_Help_URL.Text = ci.URLabout;
				}
				else
				{
					this.MenuItem_Help_URL.Visible = false;
				}
				// Removes a leading seven-character "http:\\" prefix, matched case-insensitively,
				// from the displayed text.
				if (this.MenuItem_Help_URL.Text.ToLower().StartsWith(@"http:\\"))
				{ this.MenuItem_Help_URL.Text = this.MenuItem_Help_URL.Text.Remove(0, 7); }

			}
		}
		/// <summary>
		/// Does nothing unless DoWarnFunctionNotOnAutonomDev exists. Flag index 0 is radial
		/// distortion correction, 1 is zoom, 2 is rotation and 3 is mirroring. When a measuring
		/// object is autonomous and an active feature's flag is still set, one warning lists every
		/// active feature, and the listed features' flags are cleared so each is reported once.
		/// </summary>
		private void CheckAutonomousModeAndWarnIfNeeded()
		{
			DordeLio.ConfigConf.MeasuringObject[] mso;

			RDC rdc=null;
			if (DoWarnFunctionNotOnAutonomDev == null)
				return;
			foreach (bool b in DoWarnFunctionNotOnAutonomDev)
			{
				if (b)
				{
					mso = Conf.Measuring.Objects;
					for (int i = 0; i < mso.Length; i++)
					{
						if (mso[i].IsAutonomous)
						{
							bool rd, zm, rt, mr;
							ImagerFG.GetRadialDistortionCorrection(ref rdc);
							// Radial distortion counts as active only when a correction is
							// returned and its k1 is nonzero.
							rd = (rdc != null && rdc.k1 != 0.0f);
							zm = (ImagerFG.Zoom);
							rt = (ImagerFG.RotateAngle
						 != 0 ? true: false);
							mr = (ImagerFG.MirrorHorizontal || ImagerFG.MirrorVertical) ? true: false;

							if ((DoWarnFunctionNotOnAutonomDev[0] && rd)
								|| (DoWarnFunctionNotOnAutonomDev[1] && zm)
								|| (DoWarnFunctionNotOnAutonomDev[2] && rt)
								|| (DoWarnFunctionNotOnAutonomDev[3] && mr))
							{
								string msg;
								string th;
								int thCount;

								thCount = 0;
								if (rd)
									thCount++;
								if (zm)
									thCount++;
								if (rt)
									thCount++;
								if (mr)
									thCount++;

								if (thCount > 0)
								{
									th = "Str_MsgWarnFunctionNotOnAutonomDev";
									msg = "";
									// Resource suffix "1" is used for one active feature and "2"
									// for several. For example, zoom plus rotation selects "2" and
									// adds two bullet lines.
									if (thCount == 1)
										msg = rm.GetString(th + "0") + "\n"
											+ rm.GetString(th + "1") + "\n\n";
									else
										msg = rm.GetString(th + "0") + "\n"
											+ rm.GetString(th + "2") + "\n\n";
									if (rd)
									{
										DoWarnFunctionNotOnAutonomDev[0] = false;
										msg += "\n   - " + rm.GetString(th + "_RadDistCorr");
									}
									if (zm)
									{
										DoWarnFunctionNotOnAutonomDev[1] = false;
										msg += "\n   - " + rm.GetString(th + "_IRZoom");
									}
									if (rt)
									{
										DoWarnFunctionNotOnAutonomDev[2] = false;
										msg += "\n   - " + rm.GetString(th + "_IRRotate");
									}
									if (mr)
									{
										DoWarnFunctionNotOnAutonomDev[3] = false;
										msg += "\n   - " + rm.GetString(th + "_IRMirror");
									}
									new FormMessage(
										rm, msg, MessageBoxButtons.OK, MessageBoxIcon.Warning,
										MessageBoxDefaultButton.Button1,
										null, true, Appl.Messages.MsgWarnFunctionNotOnAutonomDev
										).ShowMessage(this, true);
								}
							}
							break; // do it one time after device start ... enough
						}
					}
					break; // do it one time after device start ... enough
				}
			}
		}
		/// <summary>
		/// The options form reports changes through ConfigChanged while it is open. Canvas mouse
		/// input is suspended for the modal and restored only when not password-locked.
		/// </summary>
		private void DoOptionsDialog()
		{
			FormOption God = new FormOption(this.Appl
				, this.ImagerFG
				, this.DownloadCaliFromWWW
				, this.IsDebug);
			God.ConfigChanged += ConfigChanged;
			God.rm = this.rm;
			VideoCanvasIR v0;
			VideoCanvasIR v1;
			v0 = this.videoCanvasIR[0];
			if (v0 != null)
				v0.EnableMouseButtons = false;
			v1 = this.videoCanvasIR[1];
			if (v1 != null)
				v1.EnableMouseButtons = false;

			this.DialogVisible = true;
			God.ShowDialog(this);
			this.DialogVisible = false;

			v0 = this.videoCanvasIR[0];
			if (v0 != null)
				v0.EnableMouseButtons = !this.PWLocked;
			v1 = this.videoCanvasIR[1];
			if (v1 != null)
				v1.EnableMouseButtons = !this.PWLocked;

		}
		private void DoMeasuringDialog()
		{
			FormMeasuring myFormMeasuring;
			int i;
			VideoCanvasIR v0, v1;
			FormMeasuring fm;
			BitArray bArr;

			string[] timagerTypeList = System.Enum.GetNames(typeof(mTImagerType));
			List<string> devList = new List<string>();

			// Index 0 is skipped; for each later enum index the device type name goes into the
			// list passed to FormMeasuring.
			for (i = 1; i < timagerTypeList.Length; i++)
				devList.Add(this.GetDeviceTypeName((TImagerType)i));

			// The form is also stored in this.formMeasuring while open, and it is disposed and
			// cleared after it closes.
			myFormMeasuring
				= this.formMeasuring
				= new FormMeasuring(Appl, Conf, Cali, ImagerFG, this.toolStripComboBoxLayouts
					, units
					, this.LimitFramerate
                    , Appl.Debug.EnableSkipWithVisCam
					, devList, this.rm);
			FormMeasuring m = myFormMeasuring;
			m.ConfigChanged += this.ConfigChanged;
			m.PolygonPointSelected += this.PolygonPointSelected;
			m.OnDebugText += this.OnDebugText;
			m.OnReportSerialChanged += this.OnReportSerialChanged;
			m.IsDebug = this.IsDebug;
			m.IsMergedInstance = this.IsMergedInstance;
			m.IsAngleDepEmiss = this.IsAngleDepEmiss;
            m.EnableScreenCaptureControl = !Appl.Main.captureScreenIsActive;

			v0 = this.videoCanvasIR[0];
			if (v0 != null)
				v0.EnableMouseButtons = false;

            v1 = this.videoCanvasIR[1];
            if (v1 != null)
                v1.EnableMouseButtons = false;


			// Sets all four warning flags that CheckAutonomousModeAndWarnIfNeeded reads, but only
			// when autonomous mode is allowed. The flags are set to null again after the dialog.
			if (ImagerFG.AllowAllAutonomousMode)
			{
				bArr = new BitArray(4);
				this.DoWarnFunctionNotOnAutonomDev = bArr;                
				for (i = 0; i < this.DoWarnFunctionNotOnAutonomDev.Count; i++)
					this.DoWarnFunctionNotOnAutonomDev[i] = true;
			}

			this.DialogVisible = true;

			// BlockOnTrigger stays true for the dialog's lifetime and is reset after cleanup.
			ImagerFG.BlockOnTrigger = true;

			ScreenCaptureServerControl.IsServerRunningDel runningDel;
			ScreenCaptureServerControl.RecreateServerDel recreateDel;

			runningDel = IsServerRunning;
			recreateDel = RecreateServer;

			// Gives the form delegates to this form's IsServerRunning and RecreateServer methods.
			m.InstallDel(runningDel, recreateDel);

			CheckforavailableFastCapturePretriggerSeconds();

			// die Pretriggereinstellungen können im Formular verändert werden

			bool showDialog = true;

			// && binds tighter than ||, so the condition is: capturing, or previewing while
			// timed-snapshotting, or fast capture II recording. Yes stops video or snapshot
			// recording by mode and opens the dialog; No opens it without stopping; Cancel or any
			// other result skips it.
			if (IsTriggeredRecording)
			{
				if (ImagerFG.IsCapturingAlt || ImagerFG.IsPreviewingAlt && IsTimedSnapshotting || currentFastCaptureMode == FastCaptureMode.FastCaptureIIisrecording) // The recordings shall be stopped before going into the measuring menu
				{
					DialogResult dr = (new FormMessage(rm, rm.GetString("Str_MsgAskStopTriggeredRecording")
						, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question
						, MessageBoxDefaultButton.Button2, null, true, Appl.Messages.MsgAskStopTriggeredRecording
						)
						.ShowMessage(this, true));


					if (dr == DialogResult.Yes)
					{
						switch (Conf.Recording.RecMode)
						{
							case RecordingMode.Video:	StopRecording(true);
								break;

							case RecordingMode.Snapshot: StopSnapshotting();
								break;
						}
					}
					else if (dr != DialogResult.No)
						showDialog = false;
				}
			}


			if (showDialog)
				m.ShowDialog(this);

			// Cleanup runs even when the dialog was skipped: the form is disposed, serial
			// reporting on the IPC form is turned off, and the warning flags are dropped.
			myFormMeasuring = null;
			fm = this.formMeasuring;
			if (fm != null)
				fm.Dispose();
			this.formMeasuring = null;

			FormIPC ipc;
			ipc = this.formExtComm;
			if (ipc != null)
				ipc.DoReportSerial = false;

			this.DoWarnFunctionNotOnAutonomDev = null;

			this.DialogVisible = false;

			ImagerFG.BlockOnTrigger = false;

			v0 = this.videoCanvasIR[0];
			if (v0 != null)
				v0.EnableMouseButtons = !this.PWLocked;

			v1 = this.videoCanvasIR[1];
			if (v1 != null)
				v1.EnableMouseButtons = !this.PWLocked;

			this.SetTitle();
		}
		/// <summary>
		/// Besides DialogVisible, this sets LinescannerDialogVisible for the modal's duration.
		/// Ruler changes are routed to InitRulers.
		/// </summary>
		private void DoLinescannerDialog()
		{
			FormConfigLinescanner linescannerDlg;
			VideoCanvasIR v0, v1;

			linescannerDlg = new FormConfigLinescanner(this.Appl
						, this.Conf
						, Cali
						, this.Effective
						, this.units
						, this.ImagerFG
				);
			linescannerDlg.ConfigChanged += this.ConfigChanged;
			linescannerDlg.RulerConfigChanged += this.InitRulers;
			linescannerDlg.rm = this.rm;

			v0 = this.videoCanvasIR[0];
			if (v0 != null)
				v0.EnableMouseButtons = false;

			v1 = this.videoCanvasIR[1];
			if (v1 != null)
				v1.EnableMouseButtons = false;

			this.LinescannerDialogVisible = true;
			this.DialogVisible = true;
			linescannerDlg.ShowDialog(this);
			this.LinescannerDialogVisible = false;
			this.DialogVisible = false;

			v0 = this.videoCanvasIR[0];
			if (v0 != null)
				v0.EnableMouseButtons = !this.PWLocked;

			v1 = this.videoCanvasIR[1];
			if (v1 != null)
				v1.EnableMouseButtons = !this.PWLocked;

		}
		/// <summary>
		/// Does nothing unless IsExtendedCalibration is set. It also raises
		/// LinescannerDialogVisible while the form is open.
		/// </summary>
		private void DoExtendedCaliDialog()
		{
			if (this.IsExtendedCalibration)
			{
				FormExtCali extCali;

				extCali = new FormExtCali(Conf, this.Appl
						, this.CaliPath, this.Effective, this.units, this.rm);
				extCali.OnExtendedCalibrationChanged += this.OnExtendedCalibrationChanged;

				VideoCanvasIR v0 = this.videoCanvasIR[0];
				if (v0 != null)
					v0.EnableMouseButtons = false;
				VideoCanvasIR v1 = this.videoCanvasIR[1];
				if (v1 != null)
					v1.EnableMouseButtons = false;


				this.LinescannerDialogVisible = true;
				this.DialogVisible = true;
				extCali.ShowDialog(this);
				this.LinescannerDialogVisible = false;
				this.DialogVisible = false;

				v0 = this.videoCanvasIR[0];
				if (v0 != null)
					v0.EnableMouseButtons = !this.PWLocked;
				v1 = this.videoCanvasIR[1];
				if (v1 != null)
					v1.EnableMouseButtons = !this.PWLocked;
			}
		}
		/// <summary>
		/// Only OK commits the new password and lock state and runs CheckPW. The canvases then get
		/// mouse input from the possibly updated PWLocked.
		/// </summary>
		private void DoLockDialog()
		{
			FormLock formLock;
			VideoCanvasIR v0, v1;

			formLock = new FormLock();
			formLock.Password = this.Appl.Main.Lock;
			formLock.Locked = this.PWLocked;

			v0 = this.videoCanvasIR[0];
			if (v0 != null)
				v0.EnableMouseButtons = false;

			v1 = this.videoCanvasIR[1];
			if (v1 != null)
				v1.EnableMouseButtons = false;

			this.DialogVisible = true;
			if (formLock.ShowDialog(this) == DialogResult.OK)
			{
				this.Appl.Main.Lock = formLock.Password;
				this.PWLocked = formLock.Locked;
				this.CheckPW();
			}
			this.DialogVisible = false;

			v0 = this.videoCanvasIR[0];
			if (v0 != null)
				v0.EnableMouseButtons = !this.PWLocked;

			v1 = this.videoCanvasIR[1];
			if (v1 != null)
				v1.EnableMouseButtons = !this.PWLocked;
			this.SetTitle();
		}
		/// <summary>
		/// The lock holds only with a non-empty password: PWLocked set to true with a null or empty
		/// Lock becomes false. The result goes to four tools, and tools are enabled only when
		/// unlocked.
		/// </summary>
		private void CheckPW()
		{
			bool pwLk = this.PWLocked && this.Appl.Main.Lock != null && this.Appl.Main.Lock.Length > 0;

			this.PWLocked = pwLk;
			this.toolDigitalFlow.PWLocked = pwLk;
			this.toolReferenceBar.PWLocked = this.PWLocked;
			this.toolHistory.PWLocked = this.PWLocked;
			this.toolVisVideo.PWLocked = this.PWLocked;

			bool cont = !this.PWLocked;

			this.EnableTools(cont);

			this.Enabling();
			this.SetTitle();
		}
		/// <summary>
		/// Returns false when no graph is built or there is no diagram tool; otherwise it returns
		/// the diagram's Init result for playback or live mode.
		/// </summary>
		private bool UpdateTempTimeDiagram(bool reset)
		{
			DordeLio.ConfigConf.DiagramSection cds;
			bool[] uArr;
			double temperatureRate;
			float uMin;
			float uMax;
			double newFramerate;
			double resol;
			double val;
			bool[] utArr;
			Range extTR;
			Range tr;

			if (this.ImagerFG != null && !this.ImagerFG.IsAnyGraphBuilt)
				return false;

			if (this.toolTempTimeDiagram == null)
				return false;

			// A change of temperature unit forces a reset, which clears the diagram and the
			// temperature pickers of channels 0 and 1.
			if (this.Appl.Settings.TemperatureUnit != this.toolTempTimeDiagram.TemperatureUnit)
				reset = true;

			cds = this.Conf.Diagram;

			if (reset)
			{
				this.toolTempTimeDiagram.Reset();
				this.ImagerFG.ClearTempPickers(0);
				this.ImagerFG.ClearTempPickers(1);
			}

			double initTime;
			// 1e-7 turns 100 ns ticks into seconds. While playing it is scaled by Duration over
			// StopPosition: for example, 100,000,000 ticks over 250 positions gives 0.04 s per
			// position.
			double timeScale = 0.0000001;

			initTime = cds.InitTime;

			if (this.ImagerFG.IsPlaying)
			{
				long sp;

				sp = this.ImagerFG.StopPosition;

				timeScale = (double)this.ImagerFG.Duration / (double)sp * 0.0000001;

				// Unless PlayMode is Fixed, the initial time span is the whole recording duration
				// in seconds.
				if (Conf.Diagram.PlayMode != Diagram.PlayingMode.Fixed)
					initTime = ((double)ImagerFG.Duration) / 10000000.0;
			}

			double tempTickStep;

			// The tick step follows the decimal setting: 1 gives 0.1, 2 gives 0.01, and any other
			// value keeps 1.0.
			tempTickStep = 1.0;
			switch (this.ImagerFG.TemprangeDecimal_EffValue)
			{
				case 1: tempTickStep = 0.1; break;
				case 2: tempTickStep = 0.01; break;
			}

			// The value range comes from the debug ADU range first, then the extended temperature
			// range, then the normal temperature range.
			if (this.Appl.Debug.ShowADUs)
			{
				uMin = this.Appl.Debug.MinRange_ADU;
				uMax = this.Appl.Debug.MaxRange_ADU;
			}
			else
				if (this.Conf.Main.ExtTempRangeMode == ExtendedTempRangeMode.WithTemps)
				{
					extTR = this.Effective.ExtendedTempRange;
					uMin = extTR.Min;
					uMax = extTR.Max;
				}
				else
				{
					tr = this.Effective.TempRange;
					uMin = tr.Min;
					uMax = tr.Max;
				}

			// Copying keeps Effective's array unchanged when entry 0 is turned off because an
			// external probe is used for referencing.
			utArr = this.Effective.UseUncommittedPIFin;
			uArr = new bool[utArr.Length];
			utArr.CopyTo(uArr, 0);

			uArr[0] = uArr[0] && !ImagerFG.UseExternalProbeForReferencing;

			if (this.ImagerFG.IsPlaying)
			{
				// The sample interval in seconds is 1/framerate, or 1.0 when the framerate is 0.
				// In UserDef mode the larger of that and the user resolution wins: 50 fps gives
				// 0.02, and a user value of 0.5 gives 0.5. Using PlayRate multiplies it.
				newFramerate = this.ImagerFG.get_FramerateTemperatures(0);
				if (newFramerate != 0)
					temperatureRate = 1.0 / newFramerate;
				else
					temperatureRate = 1.0;

				if (cds.ResMode == Diagram.ResolutionMode.UserDef)
				{
					resol = cds.UserDefResolution;
					if (temperatureRate > resol)
						val = temperatureRate;
					else
						val = resol;
					temperatureRate = val;
				}

				if (Conf.Playing.UsePlayRate)
					temperatureRate *= this.ImagerFG.PlayRate;

				// For playback, the initial and maximum counts are both StopPosition + 1, memory
				// is fixed, and the time base is the recording start.
				return this.toolTempTimeDiagram.Init(
					uMin, uMax, initTime, true
					, this.ImagerFG.StopPosition + 1
					, this.ImagerFG.StopPosition + 1
					, Diagram.MemoryMode.Fixed, timeScale, temperatureRate, tempTickStep
					, Effective.Ref.Use, this.IsDebug, uArr, new DateTime(ImagerFG.RecMD_StartTimeTicks)
					);
			}
			else
			{
				// Live mode: while showing, 0.1 s is used. Otherwise FrmRate mode uses the frame
				// interval and other modes use the user resolution. A zero framerate gives 1.0,
				// and the time base is now.
				if (this.ImagerFG.IsShowing)
				{
					temperatureRate = 0.1; // 10 fps
				}
				else
				{
					newFramerate = this.ImagerFG.get_FramerateTemperatures(0);
					if (newFramerate != 0)
					{
						if (cds.ResMode == Diagram.ResolutionMode.FrmRate)
							val = 1.0 / newFramerate;
						else
							val = cds.UserDefResolution;
						temperatureRate = val;
					}
					else
						temperatureRate = 1.0;
				}

				DateTime dt;
				
				dt = DateTime.Now;
				return this.toolTempTimeDiagram.Init(
					uMin, uMax, initTime, false
					, cds.InitDataCount, cds.MaxDataCount, cds.MemMode
					, timeScale, temperatureRate, tempTickStep
					, Effective.Ref.Use, this.IsDebug, uArr, dt
					);
			}
		}
		/// <summary>
		/// The device menu is rebuilt only on OK, and the form is disposed either way.
		/// </summary>
		private void DoRemoteDeviceDialog()
		{
			FormRemoteDevice dlg = new FormRemoteDevice(Appl, Conf, ImagerFG, IsDebug);
			dlg.rm = rm;
			this.DialogVisible = true;
			if (dlg.ShowDialog(this) == DialogResult.OK)
				AddDevicesToMenu(true);
			this.DialogVisible = false;
			dlg.Dispose();
		}
		private void DoMergedDeviceDialog()
		{
			ToolStripItem[] foundItems;
			MergerDstDev md;
			String s;
			VideoCanvasIR v0, v1;
			TDordeLioMerger im;
			String tmpStr;
			Point formMergerConfigLoc;
			bool freed = false;

			if (this.ImagerFG.IsDoingAnything && (this.ImagerFG.DeviceType != DevType.Merged))
			{
				tmpStr = (this.ImagerFG.DeviceType == DevType.Remote) ? "Str_RemoteDevice" : "Str_Device";
				// Builds a label such as "Device #1234" from the serial number and puts it into
				// the close-device prompt.
				s = String.Format("{0} #{1}"
					, this.rm.GetString(tmpStr), this.ImagerFG.Serialnumber);
				s = String.Format(this.rm.GetString("Str_MsgCloseDeviceOnConfigMerger"), s);
				// OK frees the imager and records that in freed; Cancel aborts. Any other result
				// continues without freeing.
				switch (new FormMessage(rm, s
					, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk
					, MessageBoxDefaultButton.Button1
					, null, true, this.Appl.Messages.MsgCloseDeviceOnConfigMerger
					).ShowMessage(this, true))
				{
					case DialogResult.OK:
						FreeImager(true);
						freed = true;
						break;

					case DialogResult.Cancel:
						return;
				}
			}

			im = this.ImagerMerger;
			if (im == null)
				return;
			// Merging is enabled for the dialog, then set back to whether the current device is
			// merged.
			im.EnableMerging = true;

			v0 = this.videoCanvasIR[0];
			if (v0 != null)
				v0.EnableMouseButtons = false;
			v1 = this.videoCanvasIR[1];
			if (v1 != null)
				v1.EnableMouseButtons = false;


			this.DialogVisible = true;
			ImagerMerger.FormMergerConfigLoc = this.Appl.Main.MergerDlgLoc;
			formMergerConfigLoc = this.Location;
			// DoDialog returns null on cancel; otherwise it returns the merged device, which is
			// stored in Conf.Merging.Device.
			md = ImagerMerger.DoDialog(this, formMergerConfigLoc);

			if (md != null)
				this.Conf.Merging.Device = md;

			this.DialogVisible = false;

			v0 = this.videoCanvasIR[0];
			if (v0 != null)
				v0.EnableMouseButtons = !this.PWLocked;
			v1 = this.videoCanvasIR[1];
			if (v1 != null)
				v1.EnableMouseButtons = !this.PWLocked;

			im.EnableMerging = this.ImagerFG.IsMergedDevice;

			if (md != null)
			{
				// When the current device is not merged, the device menu is rebuilt and the Merged
				// item is clicked, but only when exactly one item with that name is found.
				if (this.ImagerFG.IsMergedDevice == false)
				{
					this.AddDevicesToMenu(true);
					foundItems = this.MenuItem_Devices.DropDown.Items.Find("MenuItem_Devices_Merged", true);
					if (foundItems != null && foundItems.Length == 1)
						foundItems[0].PerformClick();
				}
			}
			// Cancel opens the device closed for the merger again, as the start does.
			else if (freed)
				this.ChooseLocalDevices();
			// The dialog's final location is saved for the next opening.
			this.Appl.Main.MergerDlgLoc = ImagerMerger.FormMergerConfigLoc;
		}
		/// <summary>
		/// Edits the device's Ethernet configuration, when allowed, and the listen port. A change
		/// that needs a restart frees the imager, saves settings and reopens local devices.
		/// </summary>
		private void DoTCPIPSettingsDialog()
		{
			FormTCPIPSettings dlgTCPSettings;
			Boolean isRestarted;
			ushort portNumber;
			IPAddress oldSendToAddress, oldDeviceAddress;
			IPAddress oldSubnetMask;
			ushort oldPortNumber2=0;

			Boolean ethPossible;

			oldDeviceAddress = oldSendToAddress = oldSubnetMask = null;

			ethPossible = ImagerFG.AllowEthernetConfiguration;


			dlgTCPSettings = new FormTCPIPSettings(ethPossible);
			this.DialogVisible = true;

			if (ethPossible)
			{
				// The old values are captured only when Ethernet configuration is allowed; the
				// comparisons below run only in that same case.
				ImagerFG.GetTCPIPConfig(ref dlgTCPSettings.DeviceAddress, ref dlgTCPSettings.SendToAddress, ref dlgTCPSettings.SubnetMask, ref dlgTCPSettings.PortNumber);
				dlgTCPSettings.MACAddress = (ulong)ImagerFG.MACAddress;
				oldSendToAddress = dlgTCPSettings.SendToAddress;
				oldDeviceAddress = dlgTCPSettings.DeviceAddress;
				oldSubnetMask = dlgTCPSettings.SubnetMask;
				oldPortNumber2 = dlgTCPSettings.PortNumber;

			}

			dlgTCPSettings.ListenPortNumber = (ushort)Appl.EthernetDev.Port;
			dlgTCPSettings.DeviceName = String.Format("{0} #{1}", GetDeviceTypeName(), ImagerFG.Serialnumber);
			dlgTCPSettings.AutoPortNo = Appl.EthernetDev.AutoPortNo;

			if (dlgTCPSettings.ShowDialog(this) == DialogResult.OK)
			{
				Appl.EthernetDev.AutoPortNo = dlgTCPSettings.AutoPortNo;

				isRestarted = false;

				if (ethPossible)
				{
					ImagerFG.SetTCPIPConfig(dlgTCPSettings.DeviceAddress, dlgTCPSettings.SendToAddress, dlgTCPSettings.SubnetMask, dlgTCPSettings.PortNumber);

					// Only Ethernet devices restart on an address, send-to, subnet or port change;
					// a changed listen port restarts any device.
					if (ImagerFG.DeviceType == DevType.Ethernet)
						if (oldSendToAddress.Address != dlgTCPSettings.SendToAddress.Address
					|| oldDeviceAddress.Address != dlgTCPSettings.DeviceAddress.Address
					|| oldSubnetMask.Address != dlgTCPSettings.SubnetMask.Address
						|| oldPortNumber2 != dlgTCPSettings.PortNumber)
							isRestarted = true;
				}


				portNumber = dlgTCPSettings.ListenPortNumber;
				isRestarted = isRestarted || (Appl.EthernetDev.Port != portNumber);
				Appl.EthernetDev.Port = portNumber;

				// The imager is freed before Ethernet is enabled, the menu is rebuilt and settings
				// are saved; it is reopened afterwards.
				if (isRestarted)
					FreeImager(true);

				Appl.EthernetDev.Enable = true;
				AddDevicesToMenu(true);
				Appl.Save();
				// The restarted device is opened again, as the start does.
				if (isRestarted)
					ChooseLocalDevices();
					
			}
			// Cleared whether the dialog returned OK or not.
			this.DialogVisible = false;
		}
	}
}
