using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DordeLio.FilterGraph;
using WeifenLuo.WinFormsUI.Docking;

namespace DordeLio
{
    internal static class DORDELIO_ERROR
    {
        // image index of the starting stream and the frame timeout code OnError handles
        public const ushort START_THREAD = 0;
        public const ushort NO_FRAMERATE = 256;
    }

    public partial class FormMain : Form
    {
        // Absolute timeGetTime deadline of the initial blackout in ms; 0 means no blackout.
        private uint InitialBlackoutTimer;

        // The layout and the external communication the command line asks for (/Layout, /IPC, /COM).
        private string LayoutOnCall;
        private Miralor.Utils.ExternalCommunication ExtCommOnCall;

        private const int ImagerFilterGraphIdxInt = 0;
        private const int ImagerFilterGraphIdxExt = 1;

        public enum DirtyMode { none, recording, editing }

        private static bool IsToolShown(DockContent tool)
        {
            return tool != null && tool.DockPanel != null && !tool.IsHidden;
        }

        private static void SetChecked(bool check, params ToolStripItem[] items)
        {
            foreach (ToolStripItem item in items)
            {
                if (item is ToolStripMenuItem)
                    ((ToolStripMenuItem)item).Checked = check;
                else if (item is ToolStripButton)
                    ((ToolStripButton)item).Checked = check;
            }
        }

        private static void SetEnabled(bool enable, params ToolStripItem[] items)
        {
            foreach (ToolStripItem item in items)
                item.Enabled = enable;
        }

        /// <summary>
        /// Applies the view settings (bars, title bar, always on top) and sets which menu items and
        /// tool buttons are enabled or checked from the configuration and the filter graph state.
        /// </summary>
        private void Enabling()
        {
            if (Conf == null || ImagerFG == null)
                return;

            var s = Conf.Settings;
            // Embedded: just the video window, always on top.
            FormBorderStyle border = s.ShowTitleBar && !IsEmbedded ? FormBorderStyle.Sizable : FormBorderStyle.None;
            if (FormBorderStyle != border)
                FormBorderStyle = border;
            // Under Mono a new window style (border, opacity) drops always on top: it is set anew.
            if (s.AlwaysOnTop || IsEmbedded)
                TopMost = false;
            TopMost = s.AlwaysOnTop || IsEmbedded;
            MenuStrip_Main.Visible = s.ShowMenuBar && !IsEmbedded;
            toolStrip.Visible = s.ShowToolBar && !IsEmbedded;
            StatusStrip.Visible = s.ShowStatusBar && !IsEmbedded;
            if (mainDockContent != null)
            {
                mainDockContent.ShowTempRange = s.ShowTempRangeBar;
                mainDockContent.ShowZoom = s.ShowZoomBars;
                mainDockContent.ShowVerticalRuler = s.ShowRulers;
                mainDockContent.ShowHorizontalRuler = s.ShowRulers;
                mainDockContent.ShowMediaControl = ImagerFG.IsPlaying || ImagerFG.IsRawFileReplaying;
                mainDockContent.Enabling();
            }
            SetChecked(s.AlwaysOnTop, MenuItem_View_AlwaysOnTop, ContextMenuItem_View_AlwaysOnTop);
            SetChecked(s.ShowTitleBar, MenuItem_View_TitleBar, ContextMenuItem_View_TitleBar);
            SetChecked(s.ShowMenuBar, MenuItem_View_MenuBar, ContextMenuItem_View_MenuBar);
            SetChecked(s.ShowToolBar, MenuItem_View_ToolBar, ContextMenuItem_View_ToolBar);
            SetChecked(s.ShowStatusBar, MenuItem_View_StatusBar, ContextMenuItem_View_StatusBar);
            SetChecked(s.ShowTempRangeBar, MenuItem_View_TempRangeBar, ContextMenuItem_View_TempRangeBar);
            SetChecked(s.ShowZoomBars, MenuItem_View_ZoomBars, ContextMenuItem_View_ZoomBars);
            SetChecked(s.ShowRulers, MenuItem_View_Rulers, ContextMenuItem_View_Rulers);

            var d = Conf.Measuring.DisplayOverVideo;
            SetChecked(d.ShowTempAtCursor, MenuItem_View_ImageInformation_TempAtCursor, ContextMenuItem_ShowTempAtCursor);
            SetChecked(d.ShowMeasureArea, MenuItem_View_ImageInformation_MeasureArea);
            SetChecked(d.ShowTempAtMeasureArea, MenuItem_View_ImageInformation_TempAtMeasureArea, ContextMenuItem_ShowTempAtMeasureArea);
            SetChecked(d.ShowModeOfMeasureArea, MenuItem_View_ImageInformation_ModeOfMeasureArea, ContextMenuItem_ShowModeOfMeasureArea);
            SetChecked(d.ShowIRrect, MenuItem_View_ImageInformation_IRrect, ContextMenuItem_ShowIRrect);
            SetChecked(d.ShowDateTime, MenuItem_View_ImageInformation_DateTime);
            SetChecked(d.ShowGPSData, MenuItem_View_ImageInformation_GPSData);
            SetChecked(d.UseContrastColor, MenuItem_View_ImageInformation_ContrastColor, ContextMenuItem_ContrastColor);
            SetChecked(d.ShowCorporateLogo, MenuItem_View_ImageInformation_CorporateLogo);
            SetChecked(!d.ShowMeasureAreaGrippers, MenuItem_View_LockMeasuringObjects, ContextMenuItem_View_LockMeasuringObjects);
            SetChecked(d.IncludeExcludeAreaVisualizerMode != 0, ContextMenuItem_ShowVisualizer);
            SetChecked(d.RefBarAlign == ConfigConf.TRefBarAlign.Off, MenuItem_View_ImageInformation_RefBar_Off);
            SetChecked(d.RefBarAlign == ConfigConf.TRefBarAlign.Left, MenuItem_View_ImageInformation_RefBar_Left);
            SetChecked(d.RefBarAlign == ConfigConf.TRefBarAlign.Right, MenuItem_View_ImageInformation_RefBar_Right);
            SetChecked(d.RefBarAlign == ConfigConf.TRefBarAlign.Top, MenuItem_View_ImageInformation_RefBar_Top);
            SetChecked(d.RefBarAlign == ConfigConf.TRefBarAlign.Bottom, MenuItem_View_ImageInformation_RefBar_Bottom);
            var profiles = d.TempProfile;
            SetChecked(profiles != null && profiles.Length > 0 && profiles[0] != null && profiles[0].ShowInImage, MenuItem_View_ImageInformation_TempProfile1);
            SetChecked(profiles != null && profiles.Length > 1 && profiles[1] != null && profiles[1].ShowInImage, MenuItem_View_ImageInformation_TempProfile2);

            var dd = s.DigitalDisplay;
            SetChecked(dd.ShowTempAtCursor, MenuItem_View_DigitalTemps_TempCursor);
            SetChecked(dd.ShowTempChip, MenuItem_View_DigitalTemps_TChip);
            SetChecked(dd.ShowTempInternal, MenuItem_View_DigitalTemps_TempInt);
            SetChecked(dd.ShowTempRef, MenuItem_View_DigitalTemps_TRef);
            SetChecked(dd.ShowUncValue != null && dd.ShowUncValue.Length > 0 && dd.ShowUncValue[0], MenuItem_View_DigitalTemps_Uncommitted1);
            SetChecked(dd.ShowUncValue != null && dd.ShowUncValue.Length > 1 && dd.ShowUncValue[1], MenuItem_View_DigitalTemps_Uncommitted2);

            SetChecked(s.ExtColors.Focus == 0, MenuItem_View_PaletteFocus_Standard);
            SetChecked(s.ExtColors.Focus == 1, MenuItem_View_PaletteFocus_HighRange);
            SetChecked(s.ExtColors.Focus == 2, MenuItem_View_PaletteFocus_MidRange);
            SetChecked(s.ExtColors.Focus == 3, MenuItem_View_PaletteFocus_LowRange);

            SetChecked(Appl.Main.Mode == ConfigAppl.UserMode.Desk, MenuItem_View_UserMode_Desktop);
            SetChecked(Appl.Main.Mode == ConfigAppl.UserMode.Touch, MenuItem_View_UserMode_Touch);
            SetChecked(Appl.Main.Mode == ConfigAppl.UserMode.Tablet, MenuItem_View_UserMode_Tablet);
            SetChecked(Appl.Settings.TemperatureUnit == DordeLio.Temperature.TUnit.Celsius, ContextMenuItem_TempUnit_Celsius);
            SetChecked(Appl.Settings.TemperatureUnit == DordeLio.Temperature.TUnit.Fahrenheit, ContextMenuItem_TempUnit_Fahrenheit);
            SetChecked(Appl.EthernetDev.Enable, MenuItem_Device_EnableEthernet);

            SetChecked(Conf.Linescanner.Enable, MenuItem_Tools_Linescanner_Enable, toolStripButton_Linescanner_Enable);
            SetChecked(Conf.Linescanner.SightingView, MenuItem_Tools_Linescanner_SightingView, toolStripButton_Linescanner_SightingView);
            SetEnabled(Conf.Linescanner.Enable, MenuItem_Tools_Linescanner_SightingView, toolStripButton_Linescanner_SightingView);
            SetChecked(ImagerFG.FusionActive, MenuItem_View_Fusion, toolStripButton_View_Fusion);
            SetChecked(formFullscreen != null, MenuItem_View_Fullscreen, toolStripButton_View_Fullscreen, ContextMenuItem_Fullscreen);

            // tool windows
            SetChecked(IsToolShown(toolHistogram), MenuItem_View_Histogram, toolStripButton_View_Histogram);
            SetChecked(IsToolShown(toolReferenceBar), MenuItem_View_ReferenceBar, toolStripButton_View_ReferenceBar);
            SetChecked(IsToolShown(toolHistory), MenuItem_View_History, toolStripButton_View_History);
            SetChecked(IsToolShown(toolEventGrabber), MenuItem_View_EventGrabber, toolStripButton_View_EventGrabber);
            SetChecked(IsToolShown(toolEventProtocol), MenuItem_View_EventProtocol, toolStripButton_View_EventProtocol);
            SetChecked(IsToolShown(toolControl), MenuItem_View_Control, toolStripButton_View_Control);
            SetChecked(IsToolShown(toolDebugReport), MenuItem_View_DebugReport, toolStripButton_View_DebugReport);
            SetChecked(IsToolShown(toolTempTable), MenuItem_View_TempTable, toolStripButton_View_TempTable);
            SetChecked(IsToolShown(toolFlagCheck), MenuItem_View_FlagCheck, toolStripButton_View_FlagCheck);
            SetChecked(IsToolShown(toolDist), MenuItem_View_Distance, toolStripButton_View_Distance);
            SetChecked(IsToolShown(toolDigitalArea), MenuItem_View_DigitalArea, toolStripButton_View_DigitalArea);
            SetChecked(IsToolShown(toolDigitalCursor), MenuItem_View_DigitalCursor, toolStripButton_View_DigitalCursor);
            SetChecked(IsToolShown(toolDigitalFlow), MenuItem_View_DigitalFlow, toolStripButton_View_DigitalFlow);
            SetChecked(IsToolShown(toolGPS), MenuItem_View_GPS, toolStripButton_View_GPS);
            SetChecked(IsToolShown(toolMerger), MenuItem_View_MergedDevice);
            SetChecked(IsToolShown(toolPIF), MenuItem_View_PIF);
            SetChecked(IsToolShown(toolTempProfileH), MenuItem_View_TempProfileH, toolStripButton_View_TempProfileH);
            SetChecked(IsToolShown(toolTempProfileV), MenuItem_View_TempProfileV, toolStripButton_View_TempProfileV);
            SetChecked(IsToolShown(toolTempTimeDiagram), MenuItem_View_TempTimeDiagram, toolStripButton_View_TempTimeDiagram);
            SetChecked(IsToolShown(tool3DChart), MenuItem_View_3DChart, toolStripButton_View_3DChart);
            SetChecked(IsToolShown(toolVisVideo), MenuItem_View_VisVideo, toolStripButton_View_VisVideo);
            SetChecked(IsToolShown(toolPerfCheck), MenuItem_View_PerfCheck, toolStripButton_View_PerfCheck);
            SetChecked(IsToolShown(toolGraph), MenuItem_View_Graph, toolStripButton_View_Graph);
            SetChecked(IsToolShown(toolKeys), MenuItem_View_Keys, toolStripButton_View_Keys);

            // file commands follow the graph state
            bool live = ImagerFG.IsPreviewingOrCapturing;
            bool playing = ImagerFG.IsPlaying;
            bool recording = ImagerFG.IsCapturingAlt || IsTimedSnapshotting || ImagerFG.IsRawFileRecording
                             || currentFastCaptureMode == FastCaptureMode.FastCaptureIIisrecording;
            bool image = live || playing || ImagerFG.IsShowing;
            SetEnabled(!PWLocked && !recording, MenuItem_File_Open, toolStripButton_File_Open);
            bool raw = live && Conf.Recording.RecMode == ConfigConf.RecordingMode.Raw && !recording;
            SetEnabled((playing && ImagerFG.IsPaused) || (raw && (ImagerFG.IsRawFileStopped || ImagerFG.IsRawFilePlayPaused)),
                MenuItem_File_Play, toolStripButton_File_Play);
            SetEnabled((playing && !ImagerFG.IsPaused) || (live && Conf.Recording.RecMode == ConfigConf.RecordingMode.Raw && ImagerFG.IsRawFileReplaying),
                MenuItem_File_Pause, toolStripButton_File_Pause);
            SetEnabled(recording || playing || ImagerFG.IsShowing || ImagerFG.IsRawFileReplaying, MenuItem_File_Stop, toolStripButton_File_Stop);
            SetEnabled(ImagerFG.IsPreviewingAlt && !recording && !PWLocked, MenuItem_File_Record, toolStripButton_File_Record);
            SetChecked(recording, MenuItem_File_Record, toolStripButton_File_Record);
            SetEnabled(image, MenuItem_File_Snapshot_Save, MenuItem_File_Snapshot_Copy, toolStripButton_File_Snapshot_Save, toolStripButton_File_Snapshot_Copy);
            SetEnabled(live && !recording, MenuItem_Device_Flag, toolStripButton_Device_Flag);
            // Only an Ethernet imager holds an autonomous configuration.
            SetEnabled(live && !recording && ImagerFG.IsEthernetDevice, MenuItem_Device_GetConfig, MenuItem_Device_SetConfig,
                toolStripButton_Device_GetConfig, toolStripButton_Device_SetConfig);
            SetEnabled(live, MenuItem_Tools_Extended_DifferenceImage, toolStripButton_Tools_Extended_DifferenceImage,
                MenuItem_Tools_Extended_DifferenceImageFromFile, toolStripButton_Tools_Extended_DifferenceImageFromFile);
            SetChecked(MenuItem_Tools_Extended_DifferenceImage.Checked, toolStripButton_Tools_Extended_DifferenceImage);
            SetEnabled(playing && !recording, MenuItem_Edit_CutOutSelection, MenuItem_Edit_TrimToSelection,
                MenuItem_Edit_AssignLayoutToFile, MenuItem_Edit_RemoveLayoutFromFile);
            SetEnabled(!recording && !PWLocked, MenuItem_Tools_Configuration, toolStripButton_Tools_Configuration, MenuItem_Tools_Options);
        }

        /// <summary>
        /// Counts the initial blackout down: the progress shows the time gone, and at the deadline
        /// the blackout panel gives its place back to the video panel.
        /// </summary>
        private void UpdateInitialBlackoutTimer()
        {
            if (InitialBlackoutTimer == 0)
                return;

            uint now = Module1.timeGetTime();
            if (now >= InitialBlackoutTimer)
            {
                InitialBlackoutTimer = 0;
                if (formExtComm != null)
                    formExtComm.InitCounter = 0;
                if (InitialBlackoutPanel != null)
                {
                    mainDockContent.RemoveVideoPanel();
                    mainDockContent.AddVideoPanel(VideoPanel);
                    InitialBlackoutPanel.Dispose();
                    InitialBlackoutPanel = null;
                    InitialBlackoutControl = null;
                }
                BlockAlarm = false;
                SetRanges(Appl.Debug.ShowADUs);
                if (StartFullScreen)
                {
                    StartFullScreen = false;
                    ToggleFullscreen();
                }
                Enabling();
                return;
            }

            int left = (int)(InitialBlackoutTimer - now);
            if (formExtComm != null)
                formExtComm.InitCounter = (short)Math.Min(left, short.MaxValue);
            if (InitialBlackoutControl != null)
            {
                ProgressBar bar = InitialBlackoutControl.progressBar;
                bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, bar.Maximum - left));
                InitialBlackoutControl.labelProgress.Text = ((left + 999) / 1000).ToString() + " s";
            }
        }

        /// <summary>
        /// After a device was chosen: a chosen device is previewed and initialised, otherwise the
        /// window shows that there is no device. Menus and status follow in both cases.
        /// </summary>
        private void AfterChooseDevices(bool Chosen)
        {
            if (Chosen)
            {
                DoPreview(true);
                Init();
                // The layout applied before the device ran: again with it (areas with alarms, ranges).
                ConfigChanged(this, true, true);
            }
            else
            {
                DoPreview_HIDonly();
            }
            SetupVideoCanvas();
            SetVideoWindowSize(0, true, false);
            SetStatusLabels();
            SetTitle();
            Enabling();
        }

        private void SetVideoWindowSize(MeasureCanvas Canvas, bool ResizeCanvas, bool UpdateCoordinates)
        {
            SetVideoWindowSize(Canvas == MeasureCanvas.VisVideo ? 2 : 0, ResizeCanvas, UpdateCoordinates);
        }

        /// <summary>
        /// Hands the size of the panel a video is shown in to the filter graph (window 0 and 1 the IR
        /// video, 2 the visual video) and fits its canvas to it.
        /// </summary>
        private void SetVideoWindowSize(int VideoIndex, bool ResizeCanvas, bool UpdateCoordinates)
        {
            if (ImagerFG == null)
                return;
            Control panel = (VideoIndex == 2) ? (toolVisVideo != null ? toolVisVideo.VideoPanel : null) : (Control)VideoPanel;
            if (panel == null)
                return;
            ImagerFG.set_VideoPanelSize(VideoIndex, panel.ClientSize);
            if (ResizeCanvas)
            {
                if (VideoIndex == 2)
                {
                    if (videoCanvasVis != null)
                        videoCanvasVis.ResizeCanvas(ImagerFG.get_ResolutionForRenderingVis(0));
                }
                else if (videoCanvasIR != null && videoCanvasIR[VideoIndex] != null)
                {
                    videoCanvasIR[VideoIndex].ResizeCanvas(ImagerFG.get_ResolutionForRenderingIR(VideoIndex), panel.ClientSize);
                }
            }
            panel.Invalidate();
            if (UpdateCoordinates)
                ScreenVideoCoordinates();
        }

        /// <summary>
        /// Keeps the screen position of the video panel and the monitor it is on, which the
        /// screen capture and the fullscreen view read.
        /// </summary>
        private void ScreenVideoCoordinates()
        {
            if (VideoPanel == null || !VideoPanel.IsHandleCreated)
                return;
            Point ScreenPoint = VideoPanel.PointToScreen(new Point(VideoPanel.Width / 2, VideoPanel.Height / 2));
            MonitorIndexOfVideoPanel = Program.GetScreenIndex(ScreenPoint);
            if (currentScreenCapture != null && Appl.Main.captureScreenIsActive)
            {
                Point location = VideoPanel.AbsoluteLocation;
                Point mouse = Cursor.Position;
                currentScreenCapture.UpdateFormData(location.X, location.Y, VideoPanel.Width, VideoPanel.Height, mouse.X, mouse.Y);
            }
        }

        /// <summary>
        /// The part of the screen-capture callback that runs on the window's thread: 1000/1001 the
        /// captured area lies partly off the screen, 3000-3005 the capture failed, 4000 it ended.
        /// </summary>
        private void CommandReceiver_AsyncScreenCapture(int CommandIndex, uint[] Commands, string Text)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ConsumerCommandReceiver_AsyncScreenCapture(CommandReceiver_AsyncScreenCapture), new object[] { CommandIndex, Commands, Text });
                return;
            }
            switch (CommandIndex)
            {
                case 1000:
                case 1001:
                    SetText("ScreenCapture: area outside the screen");
                    break;
                case 4000:
                    toolStripButton_File_CaptureScreen_Record.Enabled = true;
                    MenuItem_File_CaptureScreen_Record.Enabled = true;
                    Enabling();
                    break;
                default:
                    if (CommandIndex >= 3000 && CommandIndex <= 3005)
                    {
                        currentScreenCapture.StopScreenCapture();
                        Appl.Main.captureScreenIsActive = false;
                        toolStripButton_File_CaptureScreen_Record.Enabled = true;
                        MenuItem_File_CaptureScreen_Record.Enabled = true;
                        Notifier(Text);
                        Enabling();
                    }
                    break;
            }
        }

        private void MenuItem_File_CaptureScreen_Play_Click(object sender, EventArgs e)
        {
            string file = Conf.CaptureScreenConf.TempFilename;
            if (file != null && File.Exists(file))
                System.Diagnostics.Process.Start(file);
        }

        /// <summary>
        /// Starts (Status not null) or stops (null) a recording that a trigger, the timer or the
        /// external communication asked for; Status is the text for the status bar.
        /// </summary>
        private void SetRecording(string Status)
        {
            if (Status != null)
            {
                IsTriggeredRecording = true;
                RecordingStatusString = Status;
                switch (Conf.Recording.RecMode)
                {
                    case ConfigConf.RecordingMode.Video:
                        TriggeredRecordingFilename = CreateTriggeredRecordingFilename("ravi");
                        StartRecording();
                        break;
                    case ConfigConf.RecordingMode.Snapshot:
                        StartSnapshotting();
                        break;
                    case ConfigConf.RecordingMode.Raw:
                        StartRawfileRecording();
                        break;
                }
            }
            else
            {
                switch (Conf.Recording.RecMode)
                {
                    case ConfigConf.RecordingMode.Video:
                        StopRecording(false);
                        break;
                    case ConfigConf.RecordingMode.Snapshot:
                        StopSnapshotting();
                        break;
                    case ConfigConf.RecordingMode.Raw:
                        StopRawfile();
                        break;
                }
                IsTimeControlledRecording = false;
            }
            Enabling();
        }

        private void StartRecording()
        {
            SetCaptureFile(Conf.Recording.TempFilename);
            if (!AllocCaptureFile())
                return;
            DoCapture(Appl.Main.SaveLayoutsToVideo ? SaveConfigToStream(false) : null);
            doGetCaptureStatus = true;
            StatusLabel_Text.BackColor = Color.Red;
            StatusLabel_Text.ForeColor = Color.White;
            Enabling();
        }

        /// <summary>
        /// Ends a video recording and returns to preview; then the recording is saved or played as
        /// set. EndTrigger also ends the triggered and time controlled recording mode.
        /// </summary>
        private void StopRecording(bool EndTrigger)
        {
            if (EndTrigger)
            {
                IsTimeControlledRecording = false;
                ApplAlarmRecordingStarttime = DateTime.MinValue;
                ApplAlarmRecordingStoptime = DateTime.MinValue;
            }
            doGetCaptureStatus = false;
            if (ImagerFG.IsCapturingAlt)
            {
                ImagerFG.StopCapture();
                DoPreview(false);
                StatusLabel_Text.BackColor = SystemColors.Control;
                StatusLabel_Text.ForeColor = SystemColors.ControlText;
                StatusLabel_Text.Text = DeviceStatusString;
                PostProcessingafterRecording();
            }
            if (EndTrigger)
                IsTriggeredRecording = false;
            Enabling();
        }

        /// <summary>
        /// A name for an unattended recording or snapshot: template path (with a day/month/year
        /// subfolder as set), template prefix and the time, with extension Extension.
        /// </summary>
        private string CreateTriggeredRecordingFilename(string Extension)
        {
            var rec = Conf.Recording;
            DateTime now = DateTime.Now;
            string dir = rec.TemplatePath ?? "";
            switch (rec.currentTSnapshotSubfolderSelectionMode)
            {
                case ConfigConf.TSnapshotSubfolderSelectionMode.day: dir = Path.Combine(dir, now.ToString("yyyy-MM-dd")); break;
                case ConfigConf.TSnapshotSubfolderSelectionMode.month: dir = Path.Combine(dir, now.ToString("yyyy-MM")); break;
                case ConfigConf.TSnapshotSubfolderSelectionMode.year: dir = Path.Combine(dir, now.ToString("yyyy")); break;
            }
            if (dir.Length > 0 && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            // The History tool finds the template's files as prefix_*.
            return Path.Combine(dir, (rec.TemplatePrefix ?? "") + "_" + now.ToString("yyyyMMdd_HHmmss_fff") + "." + Extension);
        }

        /// <summary>
        /// Whether the flag is run from outside through a PIF input set to flag control. Unless
        /// ConfigOnly, a PIF must also be connected.
        /// </summary>
        private bool Check_IsPIFExternal(bool ConfigOnly)
        {
            if (Conf.Settings.PIF.IsExternalFlag == 0)
                return false;
            return ConfigOnly || PifSerialNumber != 0;
        }

        private void SetTitle()
        {
            string title = new Corporate.CorporateInfo().ApplicationName;
            if (!string.IsNullOrEmpty(InstanceName))
                title += " [" + InstanceName + "]";
            string file = ImagerFG == null ? null : ImagerFG.IsPlaying ? ImagerFG.PlayFile : ImagerFG.IsShowing ? ImagerFG.ShowFile : null;
            if (!string.IsNullOrEmpty(file))
                title += " - " + Path.GetFileName(file);
            Text = title;
        }

        /// <summary>
        /// Applies the configuration. ConfigDirty: the configuration data changed, so the device
        /// configuration is compared again and the values are passed to the graph and the tools.
        /// UpdateDisplay: canvases, display reducing and measure areas are set up anew.
        /// </summary>
        private void ConfigChanged(object sender, bool ConfigDirty, bool UpdateDisplay)
        {
            if (Conf == null || ImagerFG == null || IsConfigChanging)
                return;
            IsConfigChanging = true;
            DoConfigChanged = false;
            try
            {
                if (Conf.ForceRestartDisplay)
                {
                    // The graph built anew takes the configuration below: the ConfigChanged of
                    // RebuiltFiltergraph returns while this one runs.
                    Conf.ForceRestartDisplay = false;
                    RebuiltFiltergraph();
                }
                ConfigStartupValues();
                // The History tool reloads when its settings (template, count, order) changed.
                toolHistory.LoadImages(false);
                if (ConfigDirty)
                {
                    OpticsOrTempRangeChanged(true);
                    SetEffectiveEmissivity(GetEmissivityFixedValue());
                    if (ImagerFG.IsPreviewingOrCapturing && Conf.Settings.PIF.IsExternalTAmbient == 0)
                        SetEffectiveTAmbient(Conf.Settings.UseFixedTAmb ? Conf.Settings.FixedTAmb : InternalTAmbient());
                    SetEffectiveTemps();
                    OnAutoRangeModeChanged(this, EventArgs.Empty);
                    ImagerFG.MirrorHorizontal = Conf.Settings.MirrorHorizontal;
                    ImagerFG.MirrorVertical = Conf.Settings.MirrorVertical;
                    CalcNextTimeControlledRecordingOrSnapshot();
                    UpdateTempTimeDiagram(false);
                }
                if (UpdateDisplay)
                {
                    SetupVideoCanvas();
                    ConfigVideoCanvasIR(0);
                    ConfigVideoCanvasIR(1);
                    UpdateDisplayReducing();
                    SetVideoWindowSize(0, true, false);
                    SetVideoWindowSize(2, true, false);
                }
                UpdateMeasureAreas(true, UpdateDisplay, false, ConfigDirty, false);
                UpdateToolDigitalFlow(UpdateDisplay);
                ConfigTempProfiles();
                ConfigHistogram();
                SetTemperatureUnit(Appl.Settings.TemperatureUnit);
                SetStatusLabels();
                SetTitle();
                Enabling();
                ConfigConf.ExternalCommunicationSection ec = Conf.ExtComm;
                if (Initialized && (ExtCommApplied.Mode != ec.Mode || ExtCommApplied.IPCFramemode != ec.IPCFramemode))
                    RecreateExtComm();
            }
            finally
            {
                IsConfigChanging = false;
            }
        }

        /// <summary>The external communication settings the running link was made with.</summary>
        private ConfigConf.ExternalCommunicationSection ExtCommApplied;

        /// <summary>
        /// A setting made by a client of the link is a change of the configuration data: it goes to
        /// the device, the tools and the status bar.
        /// </summary>
        private void OnExternalCommunication_ConfigChanged(object sender, bool selfNotification, bool checkRebuiltFG)
        {
            ConfigChanged(sender, true, checkRebuiltFG);
        }

        /// <summary>
        /// What preview and capture both need once their graph runs: the device text in the status
        /// bar, the canvases sized to the new formats and menus that match the device.
        /// </summary>
        private void RemainingTasksForPreviewAndCapture()
        {
            DeviceStatusString = ImagerFG.IsAnyGraphBuilt && !ImagerFG.IsLocalOrEthernetDevice ? ImagerFG.FriendlyName : "";
            DeviceMenuPopulated = false;
            SetupVideoCanvas();
            SetVideoWindowSize(0, true, false);
            SetVideoWindowSize(2, true, false);
            mainDockContent.CheckButtons();
            toolDist.ImagerType = ImagerFG.ImagerType;
            toolDist.Init();
            SetStatusLabels();
            SetTitle();
            Enabling();
        }

        /// <summary>
        /// Builds the graph of the current device anew (after new formats, a changed screen, a
        /// configuration that needs a restart of the display).
        /// </summary>
        private void RebuiltFiltergraph()
        {
            if (ImagerFG.IsCapturingAlt || ImagerFG.IsPlaying || ImagerFG.IsShowing)
                return;
            ImagerFG.TearDownGraph();
            DoPreview(false);
            OldOptics = new DordeLio.OPTICS(-1, OpticsId.FOV, null);
            ConfigChanged(this, true, true);
        }

        private void EventLog(DateTime Time, EventSource Source, string ResID, NotifierMessagePriority priority, uint Count, bool TimeLimitForEqualEvents, object[] args)
        {
            string text = (rmLog != null ? rmLog.GetString(ResID) : null) ?? (rm != null ? rm.GetString(ResID) : null) ?? ResID;
            if (args != null && args.Length > 0)
                text = string.Format(text, args);
            string date = Time.ToShortDateString();
            string time = Time.ToLongTimeString();
            if (toolEventProtocol != null)
                toolEventProtocol.AddEvent(date, time, Source.ToString(), text, priority, priority.ToString(), Count, TimeLimitForEqualEvents);
            if (!string.IsNullOrEmpty(EventLogfilePath))
            {
                try
                {
                    File.AppendAllText(EventLogfilePath, date + "\t" + time + "\t" + Count + "\t" + Source + "\t" + priority + "\t" + text + Environment.NewLine);
                }
                catch (IOException)
                {
                }
            }
        }

        private bool OpenFileDialog(ref string Name, string Title, Miralor.Utils.ImagerFileTypes filetypes, ValueType RecentFilterIndex, bool SamplesDir)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = Title;
                dlg.Filter = FileDialogFilter(filetypes);
                if (RecentFilterIndex is int)
                    dlg.FilterIndex = (int)RecentFilterIndex;
                if (SamplesDir)
                    dlg.InitialDirectory = SamplesPath;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return false;
                Name = dlg.FileName;
                return true;
            }
        }

        private static string FileDialogFilter(Miralor.Utils.ImagerFileTypes filetypes)
        {
            var filters = new System.Collections.Generic.List<string>();
            foreach (Miralor.Utils.ImagerFileTypes t in Enum.GetValues(typeof(Miralor.Utils.ImagerFileTypes)))
            {
                if (t == Miralor.Utils.ImagerFileTypes.All || (filetypes & t) == 0)
                    continue;
                filters.Add(t + " (*." + t + ")|*." + t);
            }
            filters.Add("* (*.*)|*.*");
            return string.Join("|", filters);
        }

        private void FileOpen(bool SamplesDir)
        {
            if (StopFile(false) || !ImagerFG.IsCapturingAlt)
                OpenFile(Miralor.Utils.ImagerFileTypes.All, null, true, SamplesDir);
            Enabling();
        }

        private void MenuItem_Tools_Extended_DifferenceImage_Click(object sender, EventArgs e)
        {
            bool on = !ImagerFG.get_DifferenceMode(0);
            if (on)
            {
                ImagerFG.StoreDifferenceImage(0);
                ImagerFG.StoreDifferenceImage(1);
            }
            ImagerFG.set_DifferenceMode(0, on);
            ImagerFG.set_DifferenceMode(1, on);
            MenuItem_Tools_Extended_DifferenceImage.Checked = on;
            DeltaModeChanged();
            Enabling();
        }

        /// <summary>
        /// Takes the temperatures of a snapshot file as the difference image; without a name the
        /// file is asked for.
        /// </summary>
        private void DifferenceImageFromFile(string Filename)
        {
            if (Filename == null && !OpenFileDialog(ref Filename, "Open file", Miralor.Utils.ImagerFileTypes.tiff, null, false))
                return;
            using (Snapshot snap = new Snapshot(Filename, rm, false))
            {
                FilterGraph.TempBuffer buf = snap.TempBuf;
                if (buf == null)
                    return;
                short[,] image = new short[buf.Height, buf.Width];
                for (int y = 0; y < buf.Height; y++)
                    for (int x = 0; x < buf.Width; x++)
                        image[y, x] = ImagerFG.MergedDev_OnTempToEnergy((buf.Temps[y * buf.Width + x] - 1000) / 10f);
                ImagerFG.set_DifferenceImage(0, image);
            }
            ImagerFG.set_DifferenceMode(0, true);
            MenuItem_Tools_Extended_DifferenceImage.Checked = true;
            DeltaModeChanged();
            Enabling();
        }
            private void OnClick_VDevices_Select(object sender, EventArgs e)
        {
            SelectVideoDevice((ToolStripItem)sender);
        }

        private void OnClick_RemoteDevices_Select(object sender, EventArgs e)
        {
            SelectVideoDevice((ToolStripItem)sender);
        }

        private void OnClick_MergedDevices_Select(object sender, EventArgs e)
        {
            SelectVideoDevice((ToolStripItem)sender);
        }

        private void OnClick_VDevices_IsUsed(object sender, EventArgs e)
        {
            Notifier(((ToolStripItem)sender).Text);
        }

        private void OnClick_RemoteDevices_Restart(object sender, EventArgs e)
        {
            ImagerFG.RestartRemoteDevice();
        }

        private void OnClick_RemoteDevices_Reboot(object sender, EventArgs e)
        {
            ImagerFG.RebootRemoteDevice();
        }

        private void OnClick_RemoteDevices_Remove(object sender, EventArgs e)
        {
            RemoveRemoteDevice((ToolStripItem)sender);
        }

        /// <summary>
        /// The index of a status bar menu entry, from its name "contextMenuStrip_StatusBar_MenuItem{i}"
        /// or "..._MenuItem{i}_{j}" (part 0 or 1).
        /// </summary>
        private static int StatusBarItemIndex(object sender, int part)
        {
            string name = ((ToolStripItem)sender).Name;
            string[] parts = name.Substring("contextMenuStrip_StatusBar_MenuItem".Length).Split('_');
            return int.Parse(parts[part]);
        }

        private void SelectTempRange(int index)
        {
            Conf.Settings.nTempRange = (sbyte)index;
            Conf.Settings.TempRange = Cali.GetTempRange(Effective.Optics, index);
        }

        private void OnClick_TempRange_Select(object sender, EventArgs e)
        {
            SelectTempRange(StatusBarItemIndex(sender, 0));
            ConfigChanged(this, true, true);
        }

        private void OnClick_Optics_Select(object sender, EventArgs e)
        {
            int index = StatusBarItemIndex(sender, 0);
            Conf.Settings.nOptics = (sbyte)index;
            Conf.Settings.CurrentOptics = Cali.GetOptics(index);
            ConfigChanged(this, true, true);
        }

        private void OnClick_Framerate_Select(object sender, EventArgs e)
        {
            Conf.Settings.Videoformat = ImagerFG.SetVideoFormat(StatusBarItemIndex(sender, 0));
            ConfigChanged(this, true, true);
        }

        private void OnClick_TempRange_Framerate_Select(object sender, EventArgs e)
        {
            SelectTempRange(StatusBarItemIndex(sender, 0));
            Conf.Settings.Videoformat = ImagerFG.SetVideoFormat(StatusBarItemIndex(sender, 1));
            ConfigChanged(this, true, true);
        }

        private void SwitchTempRangeByPIF2(ushort ImgIndex, bool State)
        {
            var switchTempRange = Conf.Settings.PIF.In.SwitchTempRange;
            SelectTempRange(State ? switchTempRange.TR2 : switchTempRange.TR1);
            ConfigChanged(this, true, true);
        }

        private void SetRecordingByPIF2(ushort ImgIndex, bool State)
        {
            SetRecording(State ? DeviceStatusString + " " + rm.GetString("Str_Recording") : null);
        }

        private void TriggerLinescannerByPIF2(ushort ImgIndex, bool State)
        {
            TriggerLinescanner();
        }

        private void TriggerLinescanner()
        {
            if (ImagerFG.IsTriggeredLinescanning)
                ImagerFG.LinescannerStop();
            else
                ImagerFG.LinescannerStart(Conf.Linescanner.HistoryTimePrevRec);
            Enabling();
        }

        private TFlagState SetFlag(TFlagState fs)
        {
            ImagerFG.SetImagerFlag(fs);
            return fs;
        }

        private void ResetFlag(object sender, EventArgs e)
        {
            ResetFlag();
        }

        private void ResetFlag()
        {
            ImagerFG.ResetImagerFlag();
        }

        private int OnExternalCommunication_LoadLayout(string Name)
        {
            if (!File.Exists(Path.Combine(LayoutPath, Name + ".xml")))
                return -1;
            LoadConfig(LayoutPath, Name, true, false, true, true, false);
            SaveConfig();
            return 0;
        }

        private int OnExternalCommunication_SaveLayout(string Name)
        {
            return SaveConfig(LayoutPath, Name, Appl.Main.IsLandscape, false, true) ? 0 : -1;
        }

        private bool IsServerRunning()
        {
            return formExtComm != null && formExtComm.IsServerRunning || ImagerFG.currentWebserver.IsServerRunning();
        }

        private void RecreateServer()
        {
            RecreateExtComm();
        }

        /// <summary>
        /// The actions of an application alarm: the alarm sound, repeated every Interval seconds
        /// until acknowledged, the snapshot after its delay and the recording after its delay for
        /// its duration (or until the alarm drops out).
        /// </summary>
        private void AlarmAppl()
        {
            var alarm = Conf.Settings.Alarm;
            DateTime now = DateTime.Now;
            if (ApplAlarmMustConfirmed && alarm.Audible.Enable && !string.IsNullOrEmpty(alarm.Audible.Filename))
            {
                if (ApplAlarmTimerDevider <= 0)
                {
                    AlarmPlayer.SoundLocation = alarm.Audible.Filename;
                    try
                    {
                        AlarmPlayer.Play();
                        ApplAlarmPlaying = true;
                    }
                    catch (Exception ex)
                    {
                        Notifier(ex.Message);
                    }
                    ApplAlarmTimerDevider = Math.Max(1, alarm.Audible.Interval * 1000 / timerOccasional.Interval);
                }
                else
                    ApplAlarmTimerDevider--;
            }
            else if (ApplAlarmPlaying)
            {
                AlarmPlayer.Stop();
                ApplAlarmPlaying = false;
            }

            if (ApplAlarmSnapshotTime != DateTime.MinValue && now >= ApplAlarmSnapshotTime.AddSeconds(alarm.Snapshot.Delay))
            {
                ApplAlarmSnapshotTime = DateTime.MinValue;
                Snapshot(false, true, false);
            }

            if (ApplAlarmRecordingStarttime != DateTime.MinValue && now >= ApplAlarmRecordingStarttime.AddSeconds(alarm.Recording.Delay1))
            {
                ApplAlarmRecordingStarttime = DateTime.MinValue;
                ApplAlarmRecordingStoptime = now.AddSeconds(alarm.Recording.Duration1);
                SetRecording(DeviceStatusString + " " + rm.GetString("Str_Recording"));
            }
            else if (ApplAlarmRecordingStoptime != DateTime.MinValue
                     && (now >= ApplAlarmRecordingStoptime || (alarm.Recording.AbortOnAlarmDropOut && !ApplAlarmActive)))
            {
                ApplAlarmRecordingStoptime = DateTime.MinValue;
                SetRecording(null);
            }
        }

        private void InvokeOnAlarm(ushort ImgIndex, int VideoIndex, int Index, DordeLio.FilterGraph.AlarmState State, float Temp)
        {
            var objects = Conf.Measuring.Objects;
            if (Index >= 0 && Index < objects.Length)
                SetAlarmFlag(objects[Index].Alarms, State);
            else if (Index > objects.Length && Index - objects.Length - 1 < Conf.Measuring.CalcObjects.Length)
                SetAlarmFlag(Conf.Measuring.CalcObjects[Index - objects.Length - 1].Alarms, State);
        }

        /// <summary>
        /// A snapshot the filter graph delivered: with the measuring overlay as set, to a file
        /// (through the file dialog when asked for; the measure-area CSV always) or to the clipboard.
        /// </summary>
        private void InvokeOnSnapshot(ushort ImgIndex, DordeLio.FilterGraph.SnapshotData SSData)
        {
            ObtainSnapshotData request = SSData.ObtainSnapshot;
            Snapshot snap = new Snapshot(SSData, rm, request.Mode == ObtainSnapshotData.SnapshotMode.SaveToFilefromMeasureArea);
            if (Conf.Recording.StillImgDrawOvl && snap.Image != null)
                SnapshotOverlay(snap.Image, false);
            Dont_DequeueTPQueues = false;
            // The clipboard keeps a copy of its own: the snapshot's image is disposed here.
            if (request.Mode == ObtainSnapshotData.SnapshotMode.CopyToClipboard)
                Clipboard.SetImage(new Bitmap(snap.Image));
            else if (SSData.FileSnapshot)
            {
                string filename = SaveSnapshot(snap, null, request.FileDialog, Appl.Main.SaveSnapshotRFI, Conf.Recording.SnapshotFileType);
                // A snapshot an external client asked for: its path goes back to the client.
                if (request.NotifierIPC && formExtComm != null && filename != null)
                    formExtComm.SendPath(filename);
            }
            snap.Dispose();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!CheckSaving() || !CheckSavingConfigToDevice(true))
            {
                e.Cancel = true;
                return;
            }
            IsClosing = true;
            AppExit();
            // The web server's threads end after their last callbacks, which run on this thread.
            ImagerFG.currentWebserver.Command(10002, new uint[1], "");
            while (WebServerProcessON)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private void OnClicked_HelpAbout(object sender, EventArgs e)
        {
            using (FormAboutBox about = new FormAboutBox(rm))
            {
                about.FilterVersionList = FilterVersionList;
                about.HW = ImagerFG.HardwareRev.ToString();
                about.FW = ImagerFG.FirmwareRev.ToString();
                about.Formats = ImagerFG.GetCurrentVideoFormatText();
                about.ResetPif();
                if (ImagerFG.PifType != TPifType.NEUTRAL)
                    about.SetPif((ushort)ImagerFG.PifType, null);
                about.NetBoxAppVersion = ImagerFG.IsRemoteDevice ? ImagerFG.RemoteDeviceServerVersion : null;
                about.ShowDialog(this);
            }
        }

        private void OnClick_Language(object sender, EventArgs e)
        {
            Appl.Main.Culture = ((ToolStripItem)sender).Name;
            SetCulture(new System.Globalization.CultureInfo(Appl.Main.Culture));
            AddLanguagesToMenu();
        }

        private void OnClick_HelperLink(object sender, EventArgs e)
        {
            Corporate.NamedLink link = (Corporate.NamedLink)((ToolStripItem)sender).Tag;
            string target = link.Path;
            if (link.Type == Corporate.LinkType.local && !Directory.Exists(target))
                target = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), target);
            Program.ShellOpen(target);
        }

        private void OnClick_MenuItem_ESC(object sender, EventArgs e)
        {
            if (formFullscreen != null)
                ToggleFullscreen();
        }

        /// <summary>
        /// The rulers show the pixels of the IR image's zoomed part; a line scan shows its time or
        /// feed instead (sighting view off, as UpdateRulers).
        /// </summary>
        private void InitRulers(object sender, EventArgs e)
        {
            Ruler.RulerConfig vCfg = new Ruler.RulerConfig(), hCfg = new Ruler.RulerConfig();
            Rectangle zoom = mainDockContent.ImagerZoomRect;
            hCfg.SetStartAndRange(zoom.X, zoom.Width, "", true);
            vCfg.SetStartAndRange(zoom.Y, zoom.Height, "", true);
            if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && !Conf.Linescanner.SightingView)
            {
                if (Conf.Linescanner.Mode == ConfigConf.LSMode.Continuous)
                    ConfigRulersForContinousLinescanning(vCfg, hCfg);
                else
                    ConfigRulersForTriggeredLinescanning(vCfg, hCfg);
            }
            mainDockContent.HorizontalRulerConfig = hCfg;
            mainDockContent.VerticalRulerConfig = vCfg;
        }

        private double getDisplayScalingFactor()
        {
            using (Graphics g = CreateGraphics())
                return g.DpiX / 96.0;
        }

        private void ScreenShot()
        {
            Snapshot(false, true, true);
        }

        /// <summary>
        /// The device temperatures (chip, flag, box, optics): read from the device while live, from
        /// the recording's metadata while playing.
        /// </summary>
        private unsafe void SetEffectiveTemps()
        {
            EffectiveTemps temps = Effective.Temps;
            if (ImagerFG.IsPlaying)
            {
                temps.Chip = ImagerFG.RecMD_TempChip;
                temps.Flag = ImagerFG.RecMD_TempFlag;
                temps.Box = ImagerFG.RecMD_TempBox;
                temps.Optics = ImagerFG.RecMD_TempOptics;
            }
            else if (ImagerFG.IsPreviewingOrCapturing)
            {
                float v;
                if (ImagerFG.GetTempChip(&v) >= 0) temps.Chip = v;
                if (ImagerFG.GetTempFlag(&v) >= 0) temps.Flag = v;
                if (ImagerFG.GetTempBox(&v) >= 0) temps.Box = v;
                if (ImagerFG.GetTempOptics(&v) >= 0) temps.Optics = v;
            }
        }

        /// <summary>
        /// Reads the temperature pickers of the measuring areas and hands the values on, in the
        /// order ResetToolDigitalFlow uses (calculated areas one slot after the measuring areas).
        /// </summary>
        private unsafe void DoPickTemp()
        {
            if (!IsCaliDataLoaded)
                return;
            int nMeas = Conf.get_CondMeasObjLen(2);
            int nCalc = Conf[2];
            long time;
            float temp, hold;
            int j;
            for (j = 0; j < nMeas; j++)
            {
                if (ImagerFG.GetTempPicker(0, j, &time, &temp, &hold) >= 0)
                    SetTempsOfMeasureAreas(j, j, j, temp, hold, false);
            }
            for (int n = 0; n < nCalc; n++)
            {
                int k = j + 1;
                if (ImagerFG.GetTempPicker(0, k, &time, &temp, &hold) >= 0)
                    SetTempsOfMeasureAreas(k, j, j, temp, hold, false);
                j = k;
            }
            // The picker in the slot after the measuring areas follows the cursor.
            VideoCanvasIR canvas = videoCanvasIR[0];
            if (canvas != null)
            {
                if (ImagerFG.GetTempPicker(0, IndexTempCursorG[0], &time, &temp, &hold) >= 0)
                {
                    canvas.TempAtCursor = temp;
                    toolDigitalCursor.Temp = temp;
                    if (IndexTempCursor_Digital >= 0)
                        toolDigitalFlow.SetValue(IndexTempCursor_Digital, temp);
                    SetAlarmFlag(Conf.Settings.AlarmsTempAtCursor, temp);
                }
                else
                    ConfigCursorPicker(LastMousePosition);
                canvas.Paint();
            }
        }

        /// <summary>
        /// Places the cursor's picker (one pixel, outside the list of areas) on an IR pixel.
        /// </summary>
        private void ConfigCursorPicker(Point Pixel)
        {
            FilterGraph.TempPickerConfig cfg = new FilterGraph.TempPickerConfig();
            cfg.TempPickerIndex = IndexTempCursorG[0];
            cfg.TempPickerListIndex = -1;
            cfg.rect = new Rectangle(Pixel, new Size(1, 1));
            cfg.mode = TTempPickerMode.Max;
            cfg.LoAlarm = 0f;
            cfg.HiAlarm = 65535f;
            if (ImagerFG.ConfigTempPicker(0, cfg) >= 0)
                ImagerFG.QueryTempPicker(0, cfg.TempPickerIndex);
        }

        private void VideoPanel_MouseMove(object sender, MouseEventArgs e)
        {
            MouseToCanvas(e.Location, e.Button);
        }

        private void VideoPanel_MouseDown(object sender, MouseEventArgs e)
        {
            MouseToCanvas(e.Location, e.Button);
        }

        private void VideoPanel_MouseUp(object sender, MouseEventArgs e)
        {
            MouseToCanvas(e.Location, MouseButtons.None);
        }

        private void VideoPanel_MouseLeave(object sender, EventArgs e)
        {
            MouseToCanvas(new Point(-1000, -1000), MouseButtons.None);
        }

        /// <summary>
        /// Hands the mouse over the video panel to the IR canvas (in the canvas' resolution over
        /// the video rectangle), which moves, resizes and adds measuring objects and profile lines
        /// with it; the cursor's picker and the status bar follow the cursor, and a finished change
        /// of the objects is applied.
        /// </summary>
        private void MouseToCanvas(Point Location, MouseButtons Buttons)
        {
            VideoCanvasIR canvas = videoCanvasIR[0];
            Rectangle video = ImagerFG.GetVideoRect(0);
            if (canvas == null || video.Width <= 0 || video.Height <= 0)
                return;
            if (Location.X != -1000 || Location.Y != -1000)
                Location = new Point((Location.X - video.X) * canvas.Resolution.Width / video.Width, (Location.Y - video.Y) * canvas.Resolution.Height / video.Height);
            canvas.ModifierKeys = Control.ModifierKeys;
            canvas.MouseWheelPosition = MouseWheelPosition;
            canvas.CursorPos = Location;
            canvas.MouseButtons = Buttons;
            Point pixel = canvas.CursorPos;
            if (pixel != LastMousePosition && new Rectangle(Point.Empty, ImagerFG.get_ResolutionIR(0)).Contains(pixel))
            {
                LastMousePosition = pixel;
                ConfigCursorPicker(pixel);
                SetStatusLabelPosition();
            }
            if (canvas.MeasureAreasChanged)
            {
                canvas.MeasureAreasChanged = false;
                UpdateMeasureAreas(false, true, false, true, false);
                ConfigTempProfiles();
                Dirty = DirtyMode.editing;
            }
        }

        /// <summary>
        /// The temperature profiles as the layout sets them: the profile tools draw them, and the
        /// engine reports the temperatures along their lines (OnTempPickerEx).
        /// </summary>
        private void ConfigTempProfiles()
        {
            ConfigConf.TTempProfile[] conf = Conf.Measuring.DisplayOverVideo.TempProfile;
            var points = new System.Collections.Generic.List<PointF>();
            tempProfiles = new TempProfile[conf.Length];
            for (int i = 0; i < conf.Length; i++)
            {
                tempProfiles[i] = new TempProfile();
                tempProfiles[i].P1 = conf[i].P1;
                tempProfiles[i].P2 = conf[i].P2;
                tempProfiles[i].ShowInDiagramHorz = conf[i].ShowInDiagramH;
                tempProfiles[i].ShowInDiagramVert = conf[i].ShowInDiagramV;
                points.AddRange(tempProfiles[i].Points);
            }
            toolTempProfileH.Profiles = tempProfiles;
            toolTempProfileV.Profiles = tempProfiles;
            toolTempProfileH.RangeMode = toolTempProfileV.RangeMode = Conf.Measuring.DisplayOverVideo.TempProfileScaleMode;
            ImagerFG.ConfigTempPickerEx(points.ToArray(), false);
        }

        /// <summary>
        /// The unit of the application settings for the tools that show temperatures and the
        /// ambient temperature in the status bar.
        /// </summary>
        private void SetTemperatureUnit(DordeLio.Temperature.TUnit Unit)
        {
            toolReferenceBar.Unit = Unit;
            toolHistogram.Unit = Unit;
            toolTempProfileH.Unit = Unit;
            toolTempProfileV.Unit = Unit;
            toolDigitalArea.Unit = Unit;
            toolDigitalCursor.Unit = Unit;
            tool3DChart.Unit = Unit;
            toolControl.Unit = Unit;
            SetEffectiveTAmbient(Effective.TDAmb);
        }

        /// <summary>
        /// The histogram's classes: StepSize wide over the temperature range, of the whole image
        /// or of one measuring area.
        /// </summary>
        private unsafe void ConfigHistogram()
        {
            var h = Conf.Histogram;
            Range range = Effective.TempRange;
            ushort count = 0;
            ushort size = (ushort)Math.Max(1, Math.Round(h.StepSize * 10));
            short area = (short)(h.UseMObj ? h.MObj : -1);
            if (ImagerFG.ConfigHistogramClasses(0, range.Min, range.Max, size, &count, area) < 0)
                count = 0;
            toolHistogram.ClassSize = size;
            toolHistogram.ClassCount = count;
            toolHistogram.RangeModeX = h.RangeModeX;
            toolHistogram.RangeModeY = h.RangeModeY;
            toolHistogram.UsePaletteColors = h.UsePaletteColors;
            toolHistogram.DisplayCurrentTemp = h.DisplayCurrentTemp;
            toolHistogram.DisplayMeanSigma = h.DisplayMeanSigma;
            toolHistogram.DisplaySource = h.DisplaySource;
            toolHistogram.DisplayValues = h.DisplayValues;
        }

        /// <summary>
        /// The engine's area temperatures of one frame, queued for the temperature-time diagram
        /// (called on the engine's thread).
        /// </summary>
        private unsafe void EnqueueTempPickerEntries(AreaBuffer* Buffer, int AreaCount)
        {
            float* area = (float*)Buffer->LinesData.Value;
            FilterGraph.TempPickerEntries entries = new FilterGraph.TempPickerEntries();
            entries.Time = ImagerFG.IsPlaying ? ImagerFG.CurrentPosition : DateTime.Now.Ticks;
            entries.Temps = new ushort[AreaCount];
            for (int i = 0; i < AreaCount; i++)
                entries.Temps[i] = (ushort)Math.Max(0, Math.Min(ushort.MaxValue, area[i] * 10 + 1000.5));
            TempPickerQueue.Enqueue(entries);
        }

        /// <summary>
        /// Asks for the temperatures along the profiles; they arrive through OnTempPickerEx.
        /// </summary>
        private void DoPickTempEx()
        {
            if (tempProfiles != null)
                ImagerFG.QueryTempPickerEx(0);
        }

        /// <summary>
        /// Hands queued temperature picker values on; Force also while the queues are held for a
        /// snapshot with overlays.
        /// </summary>
        private void DequeueTempPickerQueues(bool Force)
        {
            // A snapshot calls this on the engine's thread: the diagram is drawn on the window's.
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(DequeueTempPickerQueues), Force);
                return;
            }
            if (Dont_DequeueTPQueues && !Force)
                return;
            Dont_DequeueTPQueues = false;
            // The areas come without the slot between measuring and calculated ones, in the
            // order of the diagram's curves.
            int count = Conf.get_CondMeasObjLen(2) + Conf[2];
            bool any = false;
            while (TempPickerQueue.Count > 0)
            {
                FilterGraph.TempPickerEntries entries = (FilterGraph.TempPickerEntries)TempPickerQueue.Dequeue();
                // Values queued before a switch between the live image (clock ticks) and a played
                // file (frame positions) are dropped: a tick taken as a frame position made the
                // diagram grow by gigabytes.
                if ((entries.Time > int.MaxValue) != ImagerFG.IsPreviewingOrCapturing || (entries.Time <= int.MaxValue) != ImagerFG.IsPlaying)
                    continue;
                for (int i = 0; i < entries.Temps.Length && i < count; i++)
                    any |= toolTempTimeDiagram.SetTemperature(i, (entries.Temps[i] - 1000) / 10f, entries.Time, true, false);
            }
            if (any)
            {
                toolTempTimeDiagram.SetTempChip(Effective.Temps.Chip);
                toolTempTimeDiagram.SetTempInternal(Effective.Temps.Box);
                if (Effective.Ref.Use)
                    toolTempTimeDiagram.SetTempRef((float)Effective.Ref.TRef);
                toolTempTimeDiagram.UpdateDiagram();
            }
        }

        /// <summary>
        /// Splits the temperatures along the profile points over the profiles and redraws the
        /// profile tools.
        /// </summary>
        private void DoTempProfile(float[] Data)
        {
            if (tempProfiles == null || Data == null)
                return;
            int offset = 0;
            float min = float.MaxValue, max = float.MinValue;
            foreach (TempProfile profile in tempProfiles)
            {
                if (profile == null || profile.Points == null)
                    continue;
                int len = Math.Min(profile.Length, Data.Length - offset);
                if (len <= 0)
                    break;
                profile.Data = new float[len];
                Array.Copy(Data, offset, profile.Data, 0, len);
                profile.Valid = true;
                offset += len;
                for (int i = 0; i < len; i++)
                {
                    min = Math.Min(min, profile.Data[i]);
                    max = Math.Max(max, profile.Data[i]);
                }
            }
            if (min <= max)
            {
                ScaleTempProfile(toolTempProfileH, min, max, ref ResetTempProfileHGlobalScaling_Pending);
                ScaleTempProfile(toolTempProfileV, min, max, ref ResetTempProfileVGlobalScaling_Pending);
            }
            toolTempProfileH.Invalidate();
            toolTempProfileV.Invalidate();
        }

        /// <summary>
        /// The temperature scale of a profile tool: the layout's range (Manual), the profiles' range
        /// since the last reset (Global) or the current profiles' range (Local).
        /// </summary>
        private void ScaleTempProfile(ToolTempProfile tool, float min, float max, ref bool ResetPending)
        {
            var dov = Conf.Measuring.DisplayOverVideo;
            switch (dov.TempProfileScaleMode)
            {
                case Diagram.ScaleMode.Manual:
                    min = dov.TempProfileMinRange;
                    max = dov.TempProfileMaxRange;
                    break;
                case Diagram.ScaleMode.Global:
                    if (!ResetPending && tool.MaxY > tool.MinY)
                    {
                        min = Math.Min(min, tool.MinY);
                        max = Math.Max(max, tool.MaxY);
                    }
                    ResetPending = false;
                    break;
            }
            if (max - min < 1)
                max = min + 1;
            tool.MinY = min;
            tool.MaxY = max;
        }

        private unsafe void DoHistogram()
        {
            int count = toolHistogram.ClassCount;
            if (count == 0)
                return;
            int[] classes = new int[count];
            float minX, maxX, mean, variance;
            int minY, maxY;
            fixed (int* p = classes)
            {
                if (ImagerFG.GetHistogramClasses(0, &minX, &maxX, &minY, &maxY, p) < 0)
                    return;
            }
            toolHistogram.ClassData = classes;
            toolHistogram.MinX = minX;
            toolHistogram.MaxX = maxX;
            toolHistogram.MinY = minY;
            toolHistogram.MaxY = maxY;
            if (ImagerFG.GetMeanHistogram(0, &mean) >= 0)
                toolHistogram.Mean = mean;
            if (ImagerFG.GetVarianceHistogram(0, &variance) >= 0)
                toolHistogram.Variance = variance;
            toolHistogram.Invalidate();
        }

        /// <summary>
        /// Hands the 3D chart the current temperatures, resolution and palette; Hold 1 keeps the picture of the
        /// last event.
        /// </summary>
        private void Do3DChart(int Hold)
        {
            if (Hold != 0)
                return;
            tool3DChart.Resolution = ImagerFG.get_ResolutionIR(0);
            tool3DChart.PaletteData = ImagerFG.GetRGBPalette(0, -1);
            // The temperatures in the scale of the chart's Min and Max (see OnTempRangeChanged).
            float[] temps = ImagerFG.GetTemperatures(0);
            if (temps != null)
            {
                short[] data = new short[temps.Length];
                int dec = ImagerFG.TemprangeDecimal_EffValue;
                for (int i = 0; i < temps.Length; i++)
                    data[i] = (short)(dec == 1 ? temps[i] * 10.0 + 1000.5 : dec == 2 ? Math.Round(temps[i] * 100.0) : temps[i]);
                tool3DChart.TempsData = data;
            }
            tool3DChart.Invalidate();
        }

        /// <summary>
        /// While recording: ends a recording that has reached the time limit.
        /// </summary>
        private void DoGetCaptureStatus()
        {
            if (Conf.Recording.UseTimeLimit && ImagerFG.IsCapturingAlt
                && (DateTime.Now - RecordingStartTime).TotalSeconds >= Conf.Recording.TimeLimit)
            {
                if (IsTriggeredRecording)
                    SetRecording(null);
                else
                    StopRecording(false);
            }
        }

        /// <summary>
        /// The number of displayed frames per main timer tick, for the display reducing just
        /// applied.
        /// </summary>
        private void Calculate_Frames_TempPicker()
        {
            double framerate = Conf.Settings.DisplayReducing.Mode == ReduceMode.Off ? DeviceMaxFramerate : Conf.Settings.DisplayReducing.Framerate;
            Frames_TempPicker = Math.Max(1, (int)Math.Round(framerate * timerMain.Interval / 1000.0));
        }

        private unsafe void FlashingConfigurationProgress()
        {
            ushort progress = 0;
            if (ImagerFG.GetFlashingProgress(&progress) < 0 || progress >= StatusLabelProgressBar.Maximum)
            {
                FlashingConfigurationState = FlashConfigurationState.Ready;
                ResetStatusProgressBar(ProgressBarMode.FlashConfiguration);
                if (CloseIfFlashingIsReady == CloseIfFlashingIsReadyMode.DoClose)
                    Close();
                return;
            }
            StatusLabelProgressBar.Value = progress;
            if (formProgressBar != null)
                formProgressBar.StatusLabelProgressBar.Value = progress;
        }

        /// <summary>
        /// Writes the layout into the autonomous configuration of the device and flashes it; the
        /// progress is followed by FlashingConfigurationProgress. The layout goes into the settings
        /// read from the device, so a device not read yet is read first.
        /// </summary>
        private void SetConfigToDevice(bool IsFormClosing)
        {
            if (autonomous == null)
                ReadConfigFromDevice();
            autonomous.WriteConfigToDevice(Conf);
            if (InitStatusProgressBar(ProgressBarMode.FlashConfiguration, 100))
            {
                FlashingConfigurationState = FlashConfigurationState.Progress;
                if (IsFormClosing)
                    CloseIfFlashingIsReady = CloseIfFlashingIsReadyMode.DoClose;
                ImagerFG.WriteFlashNow();
            }
            Enabling();
        }

        private void ReadConfigFromDevice()
        {
            autonomous = new Autonomous(ImagerFG, rm);
            autonomous.ReadConfigFromDevice();
        }

        private void SetStatusLabelPosition()
        {
            if (videoCanvasIR == null || videoCanvasIR[0] == null || !ImagerFG.IsDoingAnything)
            {
                StatusLabel_Position.Text = "";
                return;
            }
            Point p = LastMousePosition;
            StatusLabel_Position.Text = string.Format("{0}, {1}", p.X, p.Y);
        }

        /// <summary>
        /// The played file reached its end (or the end of the selection): without looping it is
        /// paused there; a loop starts the time diagram of a time-source playback again.
        /// </summary>
        private void MainDockContent_EndOfFile(object sender, bool Replay)
        {
            if (!Replay)
                Pause(true);
            else if (Conf.Diagram.PlayMode == Diagram.PlayingMode.TimeSource)
                UpdateTempTimeDiagram(true);
        }

        /// <summary>
        /// A copy is done: the saved recording is played when asked for; an edited one (trimmed,
        /// cut, with or without layout) is in the temporary file, which plays until it is saved.
        /// </summary>
        private void AviCopy_InvokeOnReady(string Filename, bool Success)
        {
            bool edited = Dirty != DirtyMode.recording && Filename == Conf.Recording.TempFilename;
            IsCopying = false;
            IsSaving = false;
            Dirty = Success && edited ? DirtyMode.editing : DirtyMode.none;
            StatusLabel_Text.Text = DeviceStatusString;
            if (Success && edited)
            {
                SetCaptureFile(Filename);
                OpenFile(Filename, false);
            }
            else if (Success && PlayAfterRecordingFilename != null && PlayAfterRecordingFilename == Filename)
            {
                PlayAfterRecordingFilename = null;
                OpenFile(Filename, false);
            }
            else if (!Success)
                Program.ShowError(rm, "Err_SavingFile", new object[] { Filename });
            Enabling();
        }

        /// <summary>
        /// The old style flag: close the flag, wait a tick, open it again.
        /// </summary>
        private void FlagTimer_Tick(object sender, EventArgs e)
        {
            if (FlagTimer_StateMachine_Lock)
                return;
            FlagTimer_StateMachine_Lock = true;
            switch (FlagTimer_StateMachine)
            {
                case 0:
                    ImagerFG.SetImagerFlag(TFlagState.fsClose);
                    FlagTimer_StateMachine = 1;
                    break;
                case 1:
                    ImagerFG.SetImagerFlag(TFlagState.fsOpen);
                    FlagTimer_StateMachine = 2;
                    break;
                default:
                    FlagTimer.Enabled = false;
                    FlagTimer_StateMachine = 0;
                    FlagIsOpen = true;
                    break;
            }
            FlagTimer_StateMachine_Lock = false;
        }

        /// <summary>
        /// Whether the tool follows the event grabber (keeps the picture of the event).
        /// </summary>
        private bool this[FormMainTool tool]
        {
            get
            {
                var eg = Conf.Settings.EventGrabber;
                switch (tool)
                {
                    case FormMainTool.Chart3D: return eg.Chart3D;
                    case FormMainTool.TTDiag: return eg.TTDiag;
                    case FormMainTool.TempProf: return eg.TempProf;
                    default: return eg.Hist;
                }
            }
        }

        private Version Version
        {
            get { return typeof(FormMain).Assembly.GetName().Version; }
        }

        private void OnWriteDiffImageReady(bool Ready)
        {
            MenuItem_Tools_Extended_DifferenceImage.Checked = Ready && ImagerFG.get_DifferenceMode(0);
            DeltaModeChanged();
            Enabling();
        }

        /// <summary>
        /// Fetches the calibration files the filter graph asks for; from the device with its
        /// progress dialog. There is no web source here.
        /// </summary>
        private unsafe bool CheckCaliFilesAndDownload(ulong Serialnumber, bool ForceDownload, bool FromWWW)
        {
            if (!CheckCaliFiles(Serialnumber, ForceDownload))
                return false;
            if (FromWWW)
                return false;
            using (FormProgressGetDeviceCalidata frm = new FormProgressGetDeviceCalidata(rm, ImagerFG))
            {
                frm.hWndMonitorAppl = hWndMonitorAppl;
                frm.ShowDialog(this);
                return frm.Success;
            }
        }

        /// <summary>
        /// Sets the PIF type at the device (SetType) and builds the slopes of the analog inputs and
        /// outputs from the configured modes.
        /// </summary>
        private void ConfigPIF(bool SetType)
        {
            var pif = Conf.Settings.PIF;
            if (SetType)
                ImagerFG.SetPifType((TPifType)pif.PifType, pif.PifDeviceCount);
            PIFinSlope = new PIFSlope[pif.In.Channel.Length];
            for (int i = 0; i < PIFinSlope.Length; i++)
            {
                var channel = pif.In.Channel[i];
                switch (channel.Mode)
                {
                    case ConfigConf.PifInMode.Emissivity: PIFinSlope[i] = pif.In.EmissSlope; break;
                    case ConfigConf.PifInMode.TAmb: PIFinSlope[i] = pif.In.TAmbSlope; break;
                    case ConfigConf.PifInMode.TRef: PIFinSlope[i] = pif.In.TRefSlope; break;
                    case ConfigConf.PifInMode.Uncommitted: PIFinSlope[i] = channel.Unc != null ? channel.Unc.Slope : null; break;
                }
                if (PIFinSlope[i] != null)
                    PIFinSlope[i].Calc();
            }
            PIFoutSlope = new PIFSlope[pif.Out.Channel.Length];
            for (int i = 0; i < PIFoutSlope.Length; i++)
            {
                var channel = pif.Out.Channel[i];
                switch (channel.Mode)
                {
                    case ConfigConf.PifOutMode.TTarget: PIFoutSlope[i] = pif.Out.TTargetSlope; break;
                    case ConfigConf.PifOutMode.TObjX: PIFoutSlope[i] = channel.TObjSlope; break;
                    case ConfigConf.PifOutMode.TInt: PIFoutSlope[i] = pif.Out.TIntSlope; break;
                    case ConfigConf.PifOutMode.CenterPixel: PIFoutSlope[i] = pif.Out.TCenterPixelSlope; break;
                }
                if (PIFoutSlope[i] != null)
                    PIFoutSlope[i].Calc();
            }
            PifSerialNumber = ImagerFG.PifSerialNumber;
        }

        /// <summary>
        /// Plays a recording (Radiometric: a .ravi with temperatures); its layout is loaded first when
        /// asked for.
        /// </summary>
        private bool DoPlay(string SrcFile, bool Radiometric, bool LoadConfigFromFile)
        {
            if (LoadConfigFromFile)
                LoadConfigFromVideoFile(SrcFile);
            this.Radiometric = Radiometric;
            ImagerFG.TearDownGraph();
            if (!ImagerFG.BuildPlayGraph(SrcFile, Radiometric) || !ImagerFG.StartPlay())
            {
                // The live graph is gone: it is started again, as after a cancelled open.
                StopFile(false);
                Program.ShowError(rm, "Str_FileDoesNotExist", new object[] { SrcFile });
                return false;
            }
            RecentFGAction.Mode = FGMode.Play;
            mainDockContent.InitMediaControl();
            mainDockContent.CheckButtons();
            InitCali(false, false, false);
            Enabling();
            return true;
        }

        /// <summary>
        /// Shows a snapshot file; its layout is loaded first when asked for.
        /// </summary>
        private bool DoShow(string SrcFile, bool LoadConfigFromFile)
        {
            Snapshot snap;
            try
            {
                snap = new Snapshot(SrcFile, rm, false);
            }
            catch (Exception)
            {
                Program.ShowError(rm, "Str_FileDoesNotExist", new object[] { SrcFile });
                return false;
            }
            using (snap)
            {
                if (LoadConfigFromFile)
                    LoadConfigFromSnapshotFile(SrcFile, snap);
                ImagerFG.TearDownGraph();
                if (!ImagerFG.BuildShowGraph(SrcFile, snap.TempBuf))
                    return false;
            }
            InitCali(false, false, false);
            Enabling();
            return true;
        }

        /// <summary>
        /// Reads the command line and the paths, loads the application settings, creates the
        /// filter graph, the merger, the main dock content with the video panel and the tool
        /// windows, and wires the filter graph's events to the handlers of this form. The rest of
        /// the start-up runs in AppInit once the window is shown.
        /// </summary>
        public unsafe FormMain(HINSTANCE__* hInstance, string cmdString)
        {
            this.hInstance = (IntPtr)hInstance;
            string cmd = cmdString.ToLower();
            IsDebug = cmd.Contains("/debug");
            IsEmbedded = cmd.Contains("/embedded");
            StartFullScreen = cmd.Contains("/fullscreen");
            InstanceName = Program.GetCommandLineValue(cmdString, "Name");
            if (cmd.Contains("/minimized"))
                WindowStateOnCall = FormWindowState.Minimized;
            else if (cmd.Contains("/maximized"))
                WindowStateOnCall = FormWindowState.Maximized;
            LayoutOnCall = Program.GetCommandLineValue(cmdString, "Layout");
            ExtCommOnCall = Program.GetExternalCommunication(cmdString);
            // The file may follow the switches: each argument is tried up to the end of the line.
            CommandLineFilename = "";
            for (int i = 0; i < cmdString.Length && CommandLineFilename.Length == 0; i++)
                if (i == 0 || char.IsWhiteSpace(cmdString[i - 1]))
                    CommandLineFilename = Program.GetFileFromCommandLine(cmdString.Substring(i).TrimEnd());
            EventProtocolDebug = Program.GetEPDebugList(cmdString);
            AppStartTime = DateTime.Now;

            rm = DordeLio.Resources.LocalizationResource.ResourceManager;
            rmLog = rm;
            ImagerPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Imager");
            string path = Program.GetCommandLineValue(cmdString, "Path");
            if (path.Length > 0)
                ConfigPath = path;
            else
                ConfigPath = InstanceName.Length > 0 ? Path.Combine(ImagerPath, InstanceName) : ImagerPath;
            LayoutPath = Path.Combine(ConfigPath, "Layouts");
            CaliPath = Path.Combine(ConfigPath, "Cali");
            SamplesPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Samples");
            EventLogfilePath = Path.Combine(ConfigPath, "EventLog.txt");
            Directory.CreateDirectory(LayoutPath);
            Directory.CreateDirectory(CaliPath);

            Appl = new ConfigAppl.Config(ConfigPath);
            Appl.Load();
            string palettes = Appl.Directories.PalettePath;
            Appl.PaletteFilenames = new System.Collections.ArrayList(Directory.Exists(palettes) ? Directory.GetFiles(palettes, "*.dat") : new string[0]);
            Appl.PaletteFilenames.Sort(new ConfigAppl.PaletteCompare());
            Conf = new ConfigConf.Config(false);
            units = new Units();
            units.ReadStrings(rm);
            Effective = new EffectiveValues();

            if (!cmd.Contains("/nosplash"))
                ShowSplash();

            InitializeComponent();
            SetToolStripItemIndices();
            ShowInTaskbar = !cmd.Contains("/invisible");
            if (Appl.Main.MRUList != null)
                for (int i = Appl.Main.MRUList.Length - 1; i >= 0; i--)
                    AddToMRUList(Appl.Main.MRUList[i]);

            VideoPanel = new MyVideoPanel();
            VideoPanel.Dock = DockStyle.Fill;
            VideoPanel.ContextMenuStrip = contextMenuStrip_VideoPanel;
            VideoPanel.Paint += VideoPanel_Paint;
            VideoPanel.LeftDoubleClick += VideoPanel_DoubleClick;
            VideoPanel.MouseWheel += MouseWheelFunc;
            VideoPanel.MouseMove += VideoPanel_MouseMove;
            VideoPanel.MouseDown += VideoPanel_MouseDown;
            VideoPanel.MouseUp += VideoPanel_MouseUp;
            VideoPanel.MouseLeave += VideoPanel_MouseLeave;
            // Mono hands the wheel to the focused control.
            VideoPanel.MouseEnter += (sender, e) => VideoPanel.Focus();
            VideoPanel.MouseWheel += VideoPanel_MouseMove;
            VideoPanel.Resize += dockPanel_Resize;

            ImagerFG = new TDordeLioFilterGraph(VideoPanel);
            ImagerFG.ConfigDirectory = ConfigPath;
            ImagerFG.rm = rm;
            // The merger starts its source instances with this program.
            ImagerMerger = new DordeLio.Merger.TDordeLioMerger(Application.ExecutablePath, IsDebug, IsViewerInstance);
            ImagerMerger.SetCulture(System.Threading.Thread.CurrentThread.CurrentUICulture);
            ImagerFG.PreInitMerger(ImagerMerger);
            videoCanvasIR = new VideoCanvasIR[2];

            mainDockContent = new MainDockContent(ImagerFG, Appl, Conf);
            mainDockContent.AddVideoPanel(VideoPanel);
            mainDockContent.ConfigChanged += ConfigChanged;
            mainDockContent.AutoRangeModeChanged += OnAutoRangeModeChanged;
            mainDockContent.OnZoomRectChanged += MainDockContent_OnZoomRectChanged;
            mainDockContent.OnZoomRectLimitsChanged += MainDockContent_OnZoomRectLimitsChanged;
            mainDockContent.EndOfFile += MainDockContent_EndOfFile;
            mainDockContent.dockPanel_Play_Click += (sender, e) => Play();
            mainDockContent.dockPanel_Pause_Click += (sender, e) => Pause(true);
            // The designer fonts are the desktop sizes UpdateUserMode returns to.
            DefaultMenuFontSize = MenuStrip_Main.Font.Size;
            DefaultToolStripFontSize = toolStrip.Font.Size;
            DefaultPanelTempRangeFontSize = mainDockContent.panelTempRange.Font.Size;
            // One slot per TemperatureValueType, and per uncommitted PIF input (two, as RangeOpticsId holds).
            // The cursor's picker has no slot (-1) until UpdateToolDigitalFlow places it after the areas.
            IndexTempCursorG = new int[] { -1, -1 };
            IndexPIFinUncommittedG = new int[2];
            IndexPIFinUncommitted_Digital = new int[2];

            var unit = Appl.Settings.TemperatureUnit;
            toolKeys = new ToolIRSightKeys(Appl, Conf, ImagerFG, units);
            toolReferenceBar = new ToolRefBar(Conf, units, unit, IsDebug);
            toolHistogram = new ToolHistogram(units, unit);
            toolHistory = new ToolHistory(Conf);
            toolHistory.Open_Clicked += ToolHistory_OpenClicked;
            toolHistory.OpenNew_Clicked += ToolHistory_OpenNewClicked;
            toolHistory.Delete_Clicked += ToolHistory_DeleteClicked;
            toolEventGrabber = new ToolEventGrabber();
            toolEventProtocol = new ToolEventLister(Appl.Main);
            toolControl = new ToolControl(units, unit);
            toolDebugReport = new ToolDebugReport();
            toolTempTable = new ToolTempTable();
            toolFlagCheck = new ToolFlagCheck(rm);
            toolDist = new ToolDist(ImagerFG, Conf, Appl, units, IsAdjustSkew);
            toolDist.OnDistance_ValueChanged += OnDistance_ValueChanged;
            toolDist.OnAdjustSkew += OnAdjustSkew;
            toolDist.OnWriteSkew += OnWriteSkew;
            toolDist.OnCancelSkew += OnCancelSkew;
            toolDigitalArea = new ToolDigital(units, unit);
            toolDigitalCursor = new ToolDigitalCursor(units, unit);
            toolDigitalFlow = new ToolDigitalFlow(Conf, units, unit);
            toolGPS = new ToolGPS();
            toolMerger = new ToolMerger();
            toolPIF = new ToolPIF(ImagerFG);
            toolTempProfileH = new ToolTempProfileHorizontal(Conf, units, unit);
            toolTempProfileV = new ToolTempProfileVertical(Conf, units, unit);
            toolTempTimeDiagram = new ToolTempTimeDiagram(Conf, Appl, units, rm);
            tool3DChart = new Tool3DChart(Conf, units, unit);
            toolVisVideo = new ToolVisVideo(Conf);
            toolVisVideo.VideoPanel.Resize += toolVisVideo_VideoPanel_Resize;
            toolPerfCheck = new ToolPerfCheck(ImagerFG);
            toolGraph = new ToolGraph(ImagerFG);
            // The tool windows read their texts through the main window's resource manager.
            toolKeys.rm = toolHistogram.rm = toolHistory.rm = toolEventGrabber.rm = toolControl.rm = rm;
            toolDigitalArea.rm = toolDigitalCursor.rm = toolDigitalFlow.rm = toolGPS.rm = toolMerger.rm = toolPIF.rm = toolDist.rm = rm;
            deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);

            currentSnapshotLoader = new DordeLio.FastSnapshotLoader.SnapshotLoader();
            currentSnapshotLoader.InstallCallback(CommandReceiver_AsyncSnapshotLoaderProcess);
            currentScreenCapture = new DordeLio.FastScreenCapture.ScreenCapture();
            currentScreenCapture.InstallCallback(CommandReceiver_ScreenCapture);
            ImagerFG.currentWebserver.InstallCallback(CommandReceiver_WebserverProcess);

            ImagerFG.OnFlagState += OnFlagState;
            ImagerFG.OnError += OnError;
            ImagerFG.OnAlarm += OnAlarm;
            ImagerFG.OnTriggerMainApp += OnTrigger;
            ImagerFG.OnSnapshot += OnSnapshot;
            ImagerFG.OnTempPickerEx += OnTempPickerEx;
            ImagerFG.OnHotspot += OnHotspot;
            ImagerFG.OnColdspot += OnColdspot;
            ImagerFG.OnAreas += OnAreas;
            ImagerFG.OnPIFAI += OnPIFAI;
            ImagerFG.OnPIFDI += OnPIFDI;
            ImagerFG.OnTempRangeChanged += OnTempRangeChanged;
            ImagerFG.OnZoomWidthRangeChanged += OnZoomWidthRangeChanged;
            ImagerFG.OnZoomHeightRangeChanged += OnZoomHeightRangeChanged;
            ImagerFG.OnLinescanningTime += OnLinescanningTime;
            ImagerFG.OnDebugText += OnDebugText;
            ImagerFG.OnDebugCommand += OnDebugCommand;
            ImagerFG.OnDeviceKey += OnDeviceKey;
            ImagerFG.OnEnergyTable += OnEnergyTable;
            ImagerFG.OnNormTable += OnNormTable;
            ImagerFG.OnPrimaryTable += OnPrimaryTable;
            ImagerFG.OnPrimaryNormalizedTable += OnPrimaryNormalizedTable;
            ImagerFG.OnSamplePointTable += OnSamplePointTable;
            ImagerFG.OnNewRawFileState += OnNewRawFileState;
            ImagerFG.OnNewNMEAString += OnNewNMEAString;
            ImagerFG.OnNormtableFileNotFound += OnNormtableFileNotFound;
            ImagerFG.OnTemperatureModeChanged += OnTemperatureModeChanged;
            ImagerFG.OnIneptUSBServer += OnIneptUSBServer;
            ImagerFG.OnMergerAlarm += OnMergerAlarm;
            ImagerFG.OnCheckAsyncOperations += OnCheckAsyncOperations;
            ImagerFG.OnIPCFrameInit += OnIPCFrameInit;
            ImagerFG.OnIPCFrameInit_Visible += OnIPCFrameInit_Visible;
            ImagerFG.OnIPCFrame += OnIPCFrame;
            ImagerFG.OnIPCFrame_Visible += OnIPCFrame_Visible;
            ImagerFG.OnFrameNumberReset += OnFrameNumberReset;
            ImagerFG.OnMergerNewFileCommand += OnMergerNewFileCommand;
            ImagerFG.OnWriteDiffImageReady += OnWriteDiffImageReady;
            ImagerFG.OnEthernetDeviceReconnectState += EthernetDevice_OnReconnectState;
            ImagerFG.OnEthernetDeviceConnected += EthernetDevice_OnConnected;
            ImagerFG.OnEthernetDeviceBroken += EthernetDevice_OnBroken;
            ImagerFG.OnRemoteDeviceConnected += RemoteDevice_OnConnected;
            ImagerFG.OnRemoteDeviceBroken += RemoteDevice_OnBroken;
            ImagerFG.OnMergedDeviceChanged += MergedDevice_OnChanged;
        }

        /// <summary>
        /// The start-up once the window is shown (first occasional timer tick): menus, the layout
        /// and configuration, the link between instances, the device, the external communication,
        /// a file from the command line; then the main timer runs and the window is shown.
        /// </summary>
        private void AppInit()
        {
            LoadHelpLink();
            AddLanguagesToMenu();
            CreateInvisibleMenuItems();
            if (LayoutOnCall.Length > 0 && File.Exists(Path.Combine(LayoutPath, LayoutOnCall + ".xml")))
                LoadConfig(LayoutPath, LayoutOnCall, true, true, true, true, false);
            else
                LoadConfig(true, true, true);
            if (IsEmbedded)
                Check_HidingToolsOfLayout();
            CalcNextTimeControlledRecordingOrSnapshot();
            InitIPCBetweenInstances();
            AddDevicesToMenu(true);
            ChooseLocalDevices();
            if (ExtCommOnCall.Mode == 1)
            {
                Conf.ExtComm.Mode = ConfigConf.ExternalCommunicationMode.IPC;
                Conf.ExtComm.IPCFramemode = (IPCFrameMode)ExtCommOnCall.IPCFramemode;
            }
            else if (ExtCommOnCall.Mode == 2)
            {
                Conf.ExtComm.Mode = ConfigConf.ExternalCommunicationMode.COM;
                if (ExtCommOnCall.Baudrate > 0)
                {
                    Conf.ExtComm.Comport = "COM" + ExtCommOnCall.Comport;
                    Conf.ExtComm.Baudrate = ExtCommOnCall.Baudrate;
                }
            }
            RecreateExtComm();
            if (!string.IsNullOrEmpty(CommandLineFilename) && File.Exists(CommandLineFilename))
                OpenFile(CommandLineFilename, true);
            if (StartFullScreen && InitialBlackoutTimer == 0)
            {
                StartFullScreen = false;
                ToggleFullscreen();
            }
            timerMain.Enabled = true;
            Initialized = true;
            ShowMainForm();
            // A minimized start is applied once the window is shown and the start-up questions,
            // whose closing restores the window, are answered (LoadPosition leaves it).
            if (WindowStateOnCall == FormWindowState.Minimized)
                WindowState = WindowStateOnCall;
            EventLog(EventSource.Appl, "Started", NotifierMessagePriority.Info);
            Enabling();
        }

        /// <summary>
        /// The seconds before a trigger the fast capture image queue can hold at the device's frame
        /// rate; the configuration dialog limits the pretrigger time to it.
        /// </summary>
        private void CheckforavailableFastCapturePretriggerSeconds()
        {
            double fps = ImagerFG.GetCurrentFramerate(0).FramerateDevice;
            if (fps <= 0)
                fps = DeviceMaxFramerate;
            Conf.Recording.AvailablePretriggerTime = fps > 0 ? (int)(ImagerFG.FastCaptureImageQueueSize / fps) : 0;
        }

        /// <summary>
        /// Copies what a recording box needs onto the chosen drive: the current configuration and
        /// the calibration files of the connected device, as Appl.Main.RecordingBox says.
        /// </summary>
        private void DoRecordingBoxDialog()
        {
            var box = Appl.Main.RecordingBox;
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (!string.IsNullOrEmpty(box.Drive))
                    dlg.SelectedPath = box.Drive;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                box.Drive = dlg.SelectedPath;
            }
            if (box.Config && SaveConfig())
                File.Copy(Path.Combine(ConfigPath, "CurrentL.xml"), Path.Combine(box.Drive, "CurrentL.xml"), true);
            if (box.Calidata)
                foreach (string pattern in CreateCaliFilePatterns(ImagerFG.GetSerialnumber()))
                    foreach (string file in Directory.GetFiles(CaliPath, pattern))
                        File.Copy(file, Path.Combine(box.Drive, Path.GetFileName(file)), true);
        }
    }
}
