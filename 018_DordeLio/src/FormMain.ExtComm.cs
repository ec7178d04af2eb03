/*
 * Connects the main form to an external control layer (IPC, COM port and webserver). It turns
 * remote commands into recording, playback, snapshot and layout actions, and shows the connection
 * state in a status label. Frame and measurement-area data go to the IPC form, and measured
 * temperatures drive analog outputs. The file also switches display tools into difference-image
 * mode, loads or saves configuration embedded in video and snapshot files, and copies video files
 * while reporting progress. Connection handlers store the state in ExtCommConnectionState before
 * the label update reads it, and the IsCopying flag links a running copy to its progress callback.
 */
namespace DordeLio
{
    using DordeLio.ConfigAppl;
    using DordeLio.ConfigConf;
    using DordeLio.FilterGraph;
    using DordeLio.Helper;
    using DordeLio.Merger;
    using NorviVo;
    using WeifenLuo.WinFormsUI.Docking;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Resources;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using Streaming;

    public partial class FormMain : Form, IWin32Window
    {
        /// <summary>
        /// Stores the new state before the label update, which is posted to the UI thread when the
        /// event arrives on another thread; the posted update reads the shared field when it runs,
        /// not when it was queued.
        /// </summary>
        private void OnExternalCommunication_IPCEvent(object sender, Miralor.Utils.ConnectionState State)
        {
            ExtCommConnectionState = State;

            if (InvokeRequired)
            {
                BeginInvoke(new delString(ExternalCommunication_Event),
                            new object[] { "IPC" });
            }
            else
            {
                ExternalCommunication_Event("IPC");
            }
        }

        /// <summary>
        /// The COM port name becomes the device text shown in the status label.
        /// </summary>
        private void OnExternalCommunication_COMEvent(object sender, string Comport, Miralor.Utils.ConnectionState State)
        {
            ExtCommConnectionState = State;

            ExternalCommunication_Event(Comport);
        }

        /// <summary>
        /// Remembers the last port it reported, so repeated errors for the same port notify and log
        /// once. For example, errors for COM3, COM3 and COM4 produce two notifications: one for
        /// COM3 and one for COM4.
        /// </summary>
        private void OnExternalCommunication_Error(object sender, string Comport, string Message)
        {
            string Com = ExtCommNotifiedDeniedComport;

            if (Com == null || Comport != Com) {
                ExtCommNotifiedDeniedComport = Comport;

                Notifier(Message);
                EventLog(EventSource.Dev, "ExtComm", NotifierMessagePriority.Severe, true, Message);
            }
        }

        /// <summary>
        /// Same pattern as the IPC handler, with a fixed device text.
        /// </summary>
        private void OnExternalCommunication_WebserverEvent(object sender, Miralor.Utils.ConnectionState State)
        {
            ExtCommConnectionState = State;

            ExternalCommunication_Event("Webserver");
        }
        
        /// <summary>
        /// In a merged debug instance, recording mode is forced to Raw before the command is
        /// dispatched.
        /// </summary>
        private int OnExternalCommunication_RawFileCommand(int command)
        {
            if (IsMergedInstance && IsDebug)
                Conf.Recording.RecMode = RecordingMode.Raw;

            // Remote raw-file commands arrive offset by the IPCTC_RAWFILE_COMMAND base;
            // subtracting it yields the RemoteCommand value. Unmatched values are ignored and 0 is
            // still returned.
            switch ((RemoteCommand)(command - (int)OptIPC.IPC_TOUCAM.IPCTC_RAWFILE_COMMAND))
            {
                case RemoteCommand.start:
                    StartRawfileRecording();
                    break;
                
                case RemoteCommand.stop:
                    StopRawfile();
                    break;
                
                case RemoteCommand.start_replay:
                    StartRawfileReplaying();
                    break;
                
                case RemoteCommand.pause_replay:
                    PauseRawfile();
                    break;
            }

            return 0;
        }

        private int OnExternalCommunication_FileCommand(int command)
        {
            // File commands use their own base, IPC_FILE_COMMAND, in the same way as raw-file
            // commands.
            switch ((RemoteCommand)(command - (int)OptIPC.IPC_FILE_COMMAND))
            {
                case RemoteCommand.snapshot:
                    {
                        // The saved file's path is sent back over IPC only when Snapshot returned
                        // a name and the IPC form exists.
                        string Filename = Snapshot(false, true, true);

                        FormIPC hideExtComm = formExtComm;
                        if (hideExtComm != null && Filename != null) {
                            hideExtComm.SendPath(Filename);
                        }
                    }
                    break;
                
                case RemoteCommand.start:
                    // Marks the recording as externally driven and passes SetRecording a status
                    // text made of the device status plus a localized suffix.
                    IsRecordingByExtComm = true;

                    SetRecording(DeviceStatusString + " " + rm.GetString("Str_Recording_External"));
                    Enabling();
                    break;
                
                case RemoteCommand.stop:
                    // While the filter graph is capturing, recording is ended through
                    // SetRecording(null); otherwise the open file is stopped.
                    if (ImagerFG.IsCapturing)
                        SetRecording(null);
                    else
                        StopFile(false);
                    Enabling();
                    break;
                
                case RemoteCommand.start_replay:
                    Play();
                    break;
                
                case RemoteCommand.pause_replay:
                    Pause(true);
                    break;

                case RemoteCommand.Screenshot:
                    ScreenShot();
                    break;
            }

            return 0;
        }

        private int OnExternalCommunication_FileCurrentPosition(int CurrPos)
        {
            mainDockContent.GotoPosition(CurrPos);

            return 0;
        }

        /// <summary>
        /// Returns an HRESULT rather than 0: E_FAIL if CheckSaving returns false, if the file does
        /// not exist, or if OpenFile fails; S_OK otherwise.
        /// </summary>
        private int OnExternalCommunication_FileOpen(string Filename)
        {
            if (!CheckSaving())
                return HRESULT.E_FAIL;

            if (!File.Exists(Filename))
                return HRESULT.E_FAIL;

            return OpenFile(Filename, true) ? HRESULT.S_OK : HRESULT.E_FAIL;
        }

        private int OnExternalCommunication_LayoutCommand(int command)
        {
            // Layout commands are compared with RemoteCommand values directly, with no base
            // subtracted.
            switch (command)
            {
                case (int)RemoteCommand.standard:
                    SetStandardConfig();
                    break;

                case (int)RemoteCommand.load:
                    LoadConfig(true, true, false);
                    break;

                case (int)RemoteCommand.store:
                    SaveConfig();
                    break;
            }

            return 0;
        }

        private int OnExternalCommunication_MasterInstanceName(string MasterInstanceName)
        {
            // Returns 1 when no filter graph exists yet, and 0 in every other path.
            if (ImagerFG == null)
                return 1;
            // Only the merger names a master instance: this instance is one of its sources.
            IsMergedInstance = true;

            // A master name is used only when it is non-empty, differs from this instance's own
            // name, and names an existing directory under ImagerPath. For example, master "Cam1"
            // resolves to ImagerPath\Cam1, and calibration is then reinitialized from it.
            if (MasterInstanceName != null && MasterInstanceName.Length > 0 &&
                MasterInstanceName != InstanceName)
            {
                string MasterConfigDirectory = Path.Combine(ImagerPath, MasterInstanceName);

                if (Directory.Exists(MasterConfigDirectory))
                {
                    ImagerFG.MasterConfigDirectory = MasterConfigDirectory;
                    InitCali(false, false, true);

                    return 0;
                }
            }

            // Without a usable master, a previously set master directory is cleared and
            // calibration is reinitialized; if none was set, nothing changes.
            if (ImagerFG.MasterConfigDirectory != null && ImagerFG.MasterConfigDirectory.Length > 0)
            {
                ImagerFG.MasterConfigDirectory = String.Empty;
                InitCali(false, false, true);
            }

            return 0;
        }

        /// <summary>
        /// Sets the label text to the device and maps ExtCommConnectionState to a resource key and
        /// an image index from 0 (Denied) to 5 (Active). Any other state gives image index -1, so
        /// the label shows no image.
        /// </summary>
        private void ExternalCommunication_Event(string Dev)
        {
            StatusLabel_ExtComm.Text = Dev;

            string ConnectionState;
            int ConnectionImage;

            switch (ExtCommConnectionState)
            {
                case Miralor.Utils.ConnectionState.Denied:
                    ConnectionState = "Str_Denied";
                    ConnectionImage = 0;
                    break;
                
                case Miralor.Utils.ConnectionState.Closed:
                    ConnectionState = "Str_Closed";
                    ConnectionImage = 1;
                    break;
                
                case Miralor.Utils.ConnectionState.Opened:
                    ConnectionState = "Str_Opened";
                    ConnectionImage = 2;
                    break;
                
                case Miralor.Utils.ConnectionState.NotConnected:
                    ConnectionState = "Str_NotConnected";
                    ConnectionImage = 3;
                    break;
                
                case Miralor.Utils.ConnectionState.Connected:
                    ConnectionState = "Str_Connected";
                    ConnectionImage = 4;
                    break;
                
                case Miralor.Utils.ConnectionState.Active:
                    ConnectionState = "Str_Active";
                    ConnectionImage = 5;
                    break;

                default:
                    ConnectionState = "";
                    ConnectionImage = -1;
                    break;
            }

            // The tooltip reads as the localized caption, then the device, then the localized
            // state in parentheses.
            StatusLabel_ExtComm.ToolTipText = rm.GetString("Str_ExtComm") + ": " + Dev + "(" + rm.GetString(ConnectionState) + ")";
            StatusLabel_ExtComm.ImageIndex = ConnectionImage;
        }

        private void OnIPCFrameInit(UInt16 ImgIndex, int VideoIndex, FrameCfg Config)
        {
            // Re-posts itself to the UI thread with the same arguments, so the IPC form is always
            // initialized on the UI thread; the visible-channel variant below follows the same
            // pattern.
            if (InvokeRequired)
            {
                BeginInvoke(new OnFrameInitEventHandler(OnIPCFrameInit),
                            new object[] { ImgIndex, VideoIndex, Config });
            }
            else
            {
                FormIPC formIpc = formExtComm;
                if (formIpc != null)
                {
                    formIpc.InitIPC(Config);
                }
            }
        }

        private void OnIPCFrameInit_Visible(UInt16 ImgIndex, int VideoIndex, FrameCfg Config)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new OnFrameInitEventHandler(OnIPCFrameInit_Visible),
                            new object[] { ImgIndex, VideoIndex, Config });
            }
            else
            {
                FormIPC formIpc = formExtComm;
                if (formIpc != null)
                {
                    formIpc.InitIPC_Visible(Config);
                }
            }
        }

        private unsafe void OnIPCFrame(UInt16 ImgIndex, int VideoIndex, FrameBuffer* Buffer)
        {
            // Frames are forwarded on the thread that raised the event, with no marshalling. The
            // form field is copied to a local first so the null check and the call use the same
            // reference.
            FormIPC formIpc = formExtComm;
            if (formIpc != null)
            {
                formIpc.OnIPCFrame(Buffer);
            }
        }

        private unsafe void OnIPCFrame_Visible(UInt16 ImgIndex, Int32 VideoIndex, FrameBuffer* Buffer)
        {
            FormIPC formIpc = formExtComm;
            if (formIpc != null)
            {
                formIpc.OnIPCFrame_Visible(Buffer);
            }
        }

        private unsafe void OnAreas(UInt16 ImgIndex, AreaBuffer* Buffer, int AreaCount)
        {
            // PIFoutCount is the smaller of the configured output channel count and the slope
            // array length, or 0 without slopes. For example, 4 channels and 2 slopes give 2.
            int PIFoutCount;

            if (PIFoutSlope != null)
            {
                int PIFoutSlopeLen = PIFoutSlope.Length;

                if (Conf.Settings.PIF.Out.Channel.Length < PIFoutSlopeLen)
                    PIFoutCount = Conf.Settings.PIF.Out.Channel.Length;
                else
                    PIFoutCount = PIFoutSlopeLen;
            }
            else
            {
                PIFoutCount = 0;
            }

            int CondMeasObjLen = Conf.get_CondMeasObjLen(2);
            // MOCountPerImage is Conf[2] plus the conditional measuring-object count. Areas are
            // processed only when the buffer reports at least that many.
            int MOCountPerImage = Conf[2] + CondMeasObjLen;

            if (AreaCount >= MOCountPerImage)
            {
                // The area buffer's line data is read as one float temperature per measuring
                // object.
                float* Area = (float*)Buffer->LinesData.Value;

                for (int i = 0; i < MOCountPerImage; i++)
                {
                    int Index;
                    // From CondMeasObjLen onward the index is shifted by one, so one index value
                    // is skipped. With CondMeasObjLen 2, i = 0, 1, 2, 3 map to 0, 1, 3, 4.
                    if (i >= CondMeasObjLen)
                        Index = i + 1;
                    else
                        Index = i;

                    float T = *(Area+i);

                    // For the standard measuring object, the temperature becomes the IPC target
                    // value and drives every TTarget-mode output through its slope. A temperature
                    // of exactly -100 is not written to any output.
                    if (Index == Conf.Measuring.StandardMeasuringObject)
                    {
                        FormIPC hideExtComm = formExtComm;
                        if (hideExtComm != null) {
                            hideExtComm.TargetTemp = T;
                        }

                        // An index error ends the channel loop for this object without reporting
                        // anything.
                        try
                        {
                            for (int ch = 0; ch < PIFoutCount; ch++)
                            {
                                if (Conf.Settings.PIF.Out.Channel[ch].Mode == PifOutMode.TTarget)
                                {
                                    PIFSlope slope = PIFoutSlope[ch];
                                    if (slope != null && T != -100.0f)
                                        ImagerFG.SetPifAO(slope.FVolt(T), (byte)ch);
                                }
                            }
                        }
                        catch (IndexOutOfRangeException)
                        {
                        }
                    }

                    // Read per object; autonomous TObjX channels are written only while the filter
                    // graph allows the new autonomous mode.
                    bool AllowAutonomous = ImagerFG.AllowNewAutonomousMode;

                    try
                    {
                        for (int ch = 0; ch < PIFoutCount; ch++)
                        {
                            PIFoutChannel channel = Conf.Settings.PIF.Out.Channel[ch];

                            // TObjX channels follow one specific measuring object, selected by
                            // MObjIndex and compared against the shifted index.
                            if (channel.Mode == PifOutMode.TObjX && Index == channel.MObjIndex)
                            {
                                if (!channel.IsAutonomous || AllowAutonomous)
                                {
                                    PIFSlope slope = PIFoutSlope[ch];
                                    if (slope != null && T != -100.0f)
                                        ImagerFG.SetPifAO(slope.FVolt(T), (byte)ch);
                                }
                            }
                        }
                    }
                    catch (IndexOutOfRangeException)
                    {
                    }
                }
            }

            // The area buffer goes to the IPC form and the temperature picker even when it held
            // too few areas for the output logic.
            FormIPC formIpc = formExtComm;
            if (formIpc != null)
            {
                formIpc.OnIPCAreas(Buffer, AreaCount);
            }
            EnqueueTempPickerEntries(Buffer, AreaCount);
        }

        private void toolStripButton_Device_AckAlarm_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the button restores its yellow-on-red alarm colours.
            toolStripButton_Device_AckAlarm.ForeColor = Color.Yellow;
            toolStripButton_Device_AckAlarm.BackColor = Color.Red;
        }

        private void toolStripButton_Device_AckAlarm_MouseEnter(object sender, EventArgs e)
        {
            // While hovered, the button uses the system control colours.
            toolStripButton_Device_AckAlarm.ForeColor = SystemColors.ControlText;
            toolStripButton_Device_AckAlarm.BackColor = SystemColors.Control;
        }

        #region Value range commands

        private void OnWriteDiffImageReady(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // Marshals to the UI thread, then calls the overload that takes a bool, passing
                // true.
                BeginInvoke(new EventHandler(OnWriteDiffImageReady));
            }
            else
            {
                OnWriteDiffImageReady(true);
            }
        }

        private void MenuItem_Tools_Extended_DifferenceImageFromFile_Click(object sender,
                                                                           EventArgs e)
        {
            DifferenceImageFromFile(null);
        }

        private void Invoke_PendingCheckImageSubstraction(object sender, EventArgs e)
        {
            // The pending flag is cleared before the configured mode is applied.
            CheckImageSubstractionPending = false;

            TImageSubtraction imgSub = Conf.Settings.ImageSubtraction;

            switch (imgSub.Mode)
            {
                // Keep reloads the difference images for both index 0 and index 1.
                case ImageSubtractionMode.Keep:
                    ImagerFG.LoadDifferenceImage(0);
                    ImagerFG.LoadDifferenceImage(1);
                    break;

                case ImageSubtractionMode.Reset:
                    // Reset checks only index 0; when it is on, difference mode is switched off
                    // for both indexes.
                    if (ImagerFG.get_DifferenceMode(0))
                    {
                        ImagerFG.set_DifferenceMode(0, false);
                        ImagerFG.set_DifferenceMode(1, false);
                    }
                    break;

                case ImageSubtractionMode.Load:
                    {
                        // Load applies a file only when the configured name is non-empty and the
                        // file exists; otherwise the current state stays.
                        String Filename = imgSub.Filename;
                        if (Filename != null && Filename.Length > 0 &&
                            File.Exists(imgSub.Filename))
                        {
                            DifferenceImageFromFile(imgSub.Filename);
                        }
                    }
                    break;
            }

            // Runs for every mode, so the displays match whatever state the filter graph ended in.
            DeltaModeChanged();
        }

        private void DeltaModeChanged()
        {
            // Index 0's difference mode is pushed to both canvases and to every tool that
            // currently exists. Each field is copied to a local before its null check.
            bool deltaMode = ImagerFG.get_DifferenceMode(0);
            
            VideoCanvasIR videoCanvasIrFormat = videoCanvasIR[0];
            if (videoCanvasIrFormat != null)
                videoCanvasIrFormat.DeltaTMode = deltaMode;

            VideoCanvasIR videoCanvasIrResult = videoCanvasIR[1];
            if (videoCanvasIrResult != null)
                videoCanvasIrResult.DeltaTMode = deltaMode;

            ToolHistogram toolHisto = toolHistogram;
            if (toolHisto != null)
                toolHisto.DeltaTMode = deltaMode;

            ToolTempProfileHorizontal toolProfileH = toolTempProfileH;
            if (toolProfileH != null)
                toolProfileH.DeltaTMode = deltaMode;

            ToolTempProfileVertical toolProfileV = toolTempProfileV;
            if (toolProfileV != null)
                toolProfileV.DeltaTMode = deltaMode;

            ToolRefBar toolReference = toolReferenceBar;
            if (toolReference != null)
                toolReference.DeltaTMode = deltaMode;

            ToolDigital toolArea = toolDigitalArea;
            if (toolArea != null)
                toolArea.DeltaTMode = deltaMode;

            ToolDigitalCursor toolCursor = toolDigitalCursor;
            if (toolCursor != null)
                toolCursor.DeltaTMode = deltaMode;

            if (toolDigitalFlow != null)
                UpdateToolDigitalFlow(false);

            // Value ranges are recalculated for the new mode, and controls are re-enabled.
            SetRanges(Appl.Debug.ShowADUs);

            Enabling();
        }

        #endregion

        private bool IsMenuDroppedDown(ToolStrip toolstrip)
        {
            // Returns true when any drop-down item has a visible sub-item. ToolStripItem.Visible
            // reports whether an item is actually displayed, so this detects an open menu.
            foreach (ToolStripItem item in toolstrip.Items)
            {
                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;

                if (dropDownItem != null && dropDownItem.DropDownItems.Count > 0)
                {
                    foreach (ToolStripItem subItem in dropDownItem.DropDownItems)
                    {
                        if (subItem.Visible)
                            return true;
                    }
                }
            }

            return false;
        }

        private bool LoadConfigFromVideoFile(string Filename)
        {
            Enabling();

            // Reads the file's info block; a config stream counts only when the file also has a
            // non-zero info frame count.
            DordeLio.Avi2.AviInfo Info = new DordeLio.Avi2.AviObject2(Filename).GetInfo();

            if (Info != null && Info.ConfigStream != null && Info.InfoFrameCount != 0)
            {
                if (LoadConfigFromStream(Info.ConfigStream, true, Filename, "Str_VideoSequence", Appl.Messages.MsgLoadConfigFromVideo))
                {
                    Playing_InfoFrameCount = Info.InfoFrameCount;
                    return true;
                }

                // The info frame count is kept even when the user declines the embedded
                // configuration; a file without configuration resets it to 0.
                Playing_InfoFrameCount = Info.InfoFrameCount;
            }
            else
            {
                Playing_InfoFrameCount = 0;
            }

            return false;
        }

        private bool LoadConfigFromSnapshotFile(string Filename, Snapshot Snap)
        {
            if (Snap != null && Snap.ConfigStream != null)
                return LoadConfigFromStream(Snap.ConfigStream, true, Filename, "Str_Snapshot1", Appl.Messages.MsgLoadConfigFromSnapshot);

            return false;
        }

        private bool LoadConfigFromStream_Dialog(MemoryStream ConfigStream, bool Compressed, string Filename, string Para, DordeLio.ConfigAppl.Msg message)
        {
            // Parses the embedded configuration into a separate Config, leaving Conf untouched, so
            // the merging availability of both can be compared before asking.
            DordeLio.ConfigConf.Config NewConf = new DordeLio.ConfigConf.Config(true);

            ConfigStream.Position = 0;
            NewConf.FromStream(ConfigStream, Compressed, ConfigPath);

            string[] Options = new string[] { "Str_MsgMergingOptionStop", "Str_MsgMergingOptionStart" };

            string MsgText = String.Format(rm.GetString("Str_MsgLoadConfigFromFile"), Filename, rm.GetString(Para));

            // Merging options are offered only if the current or the new configuration has merging
            // available. One of three notes is appended, depending on which one has it.
            if (!Conf.Merging.Available && !NewConf.Merging.Available)
            {
                Options = null;
            }
            else
            {
                MsgText += "\n\n";

                if (Conf.Merging.Available && NewConf.Merging.Available)
                    MsgText += rm.GetString("Str_MsgMergingIsActiveAndIsAboutToOpen");
                else if (Conf.Merging.Available)
                    MsgText += rm.GetString("Str_MsgMergingIsActive");
                else if (NewConf.Merging.Available)
                    MsgText += rm.GetString("Str_MsgMergingIsAboutToOpen");
            }

            FormMessage formMessage = new FormMessage(rm, MsgText, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                      MessageBoxDefaultButton.Button1, Options, true, message);

            // Returns true only when the user answers Yes.
            return formMessage.ShowMessage(this, true) == DialogResult.Yes;
        }

        private void LoadConfigFromStream(MemoryStream ConfigStream, bool Compressed, bool Start, bool Stop)
        {
            // When asked to stop, the merger is stopped first; a return value of 0 is followed by
            // a one-second wait before the new configuration is applied.
            if (Stop && ImagerMerger.Stop() == 0)
                Thread.Sleep(1000);

            // Rewinds because the stream may already have been read by the dialog. The stream is
            // closed after loading, so callers must not reuse it.
            ConfigStream.Position = 0;
            Conf.FromStream(ConfigStream, Compressed, ConfigPath);
            ConfigStream.Close();

            // The merger receives the new merging device settings, and Start decides whether it is
            // started again.
            ImagerMerger.SetConfig(Conf.Merging.Device, Start, false);

            ConfigChanged(this, true, false);
        }

        private bool LoadConfigFromStream(MemoryStream ConfigStream, bool Compressed, string Filename, string Para, DordeLio.ConfigAppl.Msg message)
        {
            bool Load;

            // For the first call in a viewer instance, the preset answer replaces the dialog; the
            // flag is then cleared, so later loads always ask.
            if (IsViewerInstance_LoadConfig_First)
                Load = IsViewerInstance_LoadConfigFromFile;
            else
                Load = LoadConfigFromStream_Dialog(ConfigStream, Compressed, Filename, Para, message);

            IsViewerInstance_LoadConfig_First = false;

            if (Load)
            {
                // Opt1 of the same Msg object is passed as the start flag and Opt as the stop
                // flag, then the layout stored in the configuration is applied.
                LoadConfigFromStream(ConfigStream, Compressed, message.Opt1, message.Opt);
                LoadLayoutFromConfig();
            }

            return Load;
        }

        private MemoryStream SaveConfigToStream(bool Compress)
        {
            MemoryStream ConfigStream = new MemoryStream();

            // The current dock layout is stored in the landscape or portrait slot of Conf before
            // the copy is taken, so the saved stream contains it.
            if (Appl.Main.IsLandscape)
                Conf.Main.LayoutLandscape = dockPanel.SaveAsLayoutObject();
            else
                Conf.Main.LayoutPortrait = dockPanel.SaveAsLayoutObject();

            // Works on a copy so the resolution override below does not change the live
            // configuration.
            DordeLio.ConfigConf.Config SaveConf = new DordeLio.ConfigConf.Config(Conf);

            TDordeLioFilterGraph filterGraph = ImagerFG;
            // While a line-scanner run is active outside the show graph and sighting view, the
            // current IR resolution is saved instead of the configured one.
            if (filterGraph != null && filterGraph.IsDoingAnything &&
                Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && !Conf.Linescanner.SightingView)
            {
                SaveConf.Main.Resolution = ImagerFG.get_ResolutionIR(0);
            }

            SaveConf.ToStream(Compress).WriteTo(ConfigStream);

            // Streams of 0xFF00 (65280) bytes or more are rejected with a notification and a log
            // entry, and null is returned, so callers must handle null.
            if (ConfigStream.Length >= 0xFF00)
            {
                Notifier(rm, "Str_MsgTooBigForRavi");

                string ResID = "LayoutTooBigForVideo";

                if (Messages != null)
                    Messages.Add(5, rmLog != null ? rmLog.GetString(ResID) : ResID, NotifierMessagePriority.Error);

                EventLog(EventSource.File, ResID, NotifierMessagePriority.Warning);

                ConfigStream = null;
            }

            return ConfigStream;
        }

        private void AviCopy(string Src, string Dst, DordeLio.Avi2.RemoveMode removeMode, int Start, int Length, MemoryStream stream)
        {
            // Sets the flag that the progress callback returns, resets the status label colours,
            // and shows 0 percent before the copy begins.
            IsCopying = true;
            Enabling();

            StatusLabel_Text.BackColor = SystemColors.Control;
            StatusLabel_Text.ForeColor = SystemColors.ControlText;

            AviCopy_OnProgress(0);

            // Playback is stopped and the graph torn down before the source file is read.
            if (ImagerFG.IsPlaying)
            {
                ImagerFG.StopPlay();
                ImagerFG.TearDownGraph();
            }

            // Version-1 recordings use the single-argument AviObject2 constructor; other
            // recordings pass resources, the debug flag and the configuration path. Both report
            // through the same ready and progress handlers.
            if (ImagerFG.RecordedWithVersion1)
            {
                DordeLio.Avi2.AviObject2 aviObject = new DordeLio.Avi2.AviObject2(Src);
                aviObject.OnReady += new DordeLio.Avi2.ReadyEventHandler(AviCopy_OnReady);
                aviObject.OnProgress += new DordeLio.Avi2.ProgressEventHandler(AviCopy_OnProgress);
                aviObject.CopyTo(Dst, removeMode, Start, Length, stream);
            }
            else
            {
                DordeLio.Avi2.AviObject2 aviObject2 = new DordeLio.Avi2.AviObject2(rm, Appl.Debug.SaveFilterGraph, Src, ConfigPath);
                aviObject2.OnReady += new DordeLio.Avi2.ReadyEventHandler(AviCopy_OnReady);
                aviObject2.OnProgress += new DordeLio.Avi2.ProgressEventHandler(AviCopy_OnProgress);
                aviObject2.CopyTo(Dst, removeMode, Start, Length, stream);
            }
        }

        private void AviCopy_Abort()
        {
            // Clears the flag so the next progress callback returns false to the copy object.
            IsCopying = false;
        }

        private void AviCopy_OnReady(string Filename, bool Success)
        {
            // The result is posted to the UI thread only while the form is not closing.
            if (!IsClosing)
            {
                BeginInvoke(new DordeLio.Avi2.ReadyEventHandler(AviCopy_InvokeOnReady),
                            new object[] { Filename, Success });
            }
        }

        private bool AviCopy_OnProgress(int Progress)
        {
            // The text template depends on whether a save or a plain copy is running.
            string Status = rm.GetString(IsSaving ? "Str_SavingFilePercent" : "Str_CopyingVideoDataPercent");

            try
            {
                // With Progress 42, the formatted percentage is followed by the cancel hint. If
                // the template has no valid placeholder, the unformatted text is shown instead.
                Status = String.Format(Status, Progress) + " " + rm.GetString("Str_ESCtoCancel");
            }
            catch (FormatException)
            {
            }

            BeginInvoke(new delString(SetStatusLabel), new object[] { Status });

            // The copy object receives IsCopying on every progress call.
            return IsCopying;
        }

        private void MenuItem_Edit_TrimToSelection_Click(object sender, EventArgs e)
        {
            CopyAviSelection(DordeLio.Avi2.RemoveMode.Trim);
        }

        private void MenuItem_Edit_CutOutSelection_Click(object sender, EventArgs e)
        {
            CopyAviSelection(DordeLio.Avi2.RemoveMode.Cut);
        }

        private void MenuItem_Edit_AssignLayoutToFile_Click(object sender, EventArgs e)
        {
            // Copies the playing file to the temporary recording file, embedding the current
            // configuration.
            CopyAvi(ImagerFG.PlayFile, Conf.Recording.TempFilename, Save_ConfigMode.save);
        }

        private void MenuItem_Edit_RemoveLayoutFromFile_Click(object sender, EventArgs e)
        {
            // An empty configuration stream is embedded instead of the current one.
            CopyAvi(ImagerFG.PlayFile, Conf.Recording.TempFilename, Save_ConfigMode.remove);
        }

        private void CopyAvi(string Src, string Dst, Save_ConfigMode ConfigMode)
        {
            MemoryStream ConfigStream = null;

            if (ConfigMode == Save_ConfigMode.save)
            {
                bool Compress;
                // Uncompressed while the dirty state comes from recording; otherwise compression
                // follows whether the file was recorded with version 1.
                if (Dirty == DirtyMode.recording)
                    Compress = false;
                else
                    Compress = ImagerFG.RecordedWithVersion1;

                // May be null when the configuration is too large, in which case the copy gets no
                // stream.
                ConfigStream = SaveConfigToStream(Compress);
            }
            else if (ConfigMode == Save_ConfigMode.remove)
            {
                ConfigStream = new MemoryStream();
            }

            AviCopy(Src, Dst, DordeLio.Avi2.RemoveMode.Off, 0, 0, ConfigStream);

            if (ConfigStream != null)
                ConfigStream.Close();
        }

        private void CopyAviSelection(DordeLio.Avi2.RemoveMode removeMode)
        {
            int SelectionStart = mainDockContent.PlayFileSelectionStart;
            int SelectionEnd = mainDockContent.PlayFileSelectionEnd;

            // Length is the selection end minus its start; for example, 100 to 250 gives 150
            // frames.
            AviCopy(ImagerFG.PlayFile, Conf.Recording.TempFilename, removeMode, SelectionStart, SelectionEnd - SelectionStart, null);
        }

        private byte CalculatePreMagnification(bool adjust)
        {
            // Starts at 4 for quality optimization and 2 otherwise; adjustment can only halve it,
            // so the result stays between 1 and 4.
            byte PreMagnification = (byte)(Conf.Main.Optimize == Optimization.Qual ? 4 : 2);

            if (adjust)
            {
                uint Pixels;
                uint LimitLow;
                uint LimitHigh;

                // For line-scanner images, pixels are line length times history lines. Line length
                // is the IR width for top-down or bottom-up orientation, and the height otherwise.
                if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && !Conf.Linescanner.SightingView)
                {
                    LinescannerSection linescanner = Conf.Linescanner;
                    uint HistoryLines = (uint)linescanner.HistoryLines;

                    int LineLength;
                    DordeLio.ConfigConf.Orientation orientation = linescanner.SrcOrientation;
                    if (orientation == DordeLio.ConfigConf.Orientation.TopDown ||
                        orientation == DordeLio.ConfigConf.Orientation.BottomUp)
                        LineLength = ImagerFG.get_ResolutionIR(0).Width;
                    else
                        LineLength = ImagerFG.get_ResolutionIR(0).Height;

                    Pixels = (uint)LineLength * HistoryLines;
                    LimitLow = 50000;
                    LimitHigh = 200000;
                }
                else
                {
                    // For normal images, pixels are width times height with lower limits. For
                    // example, 320×240 = 76800 halves 4 to 2, while 640×480 = 307200 halves it
                    // twice to 1.
                    Size resolution = ImagerFG.get_ResolutionIR(0);

                    Pixels = (uint)(resolution.Height * resolution.Width);
                    LimitLow = 30000;
                    LimitHigh = 120000;
                }

                // The ">= 2" check keeps a value of 1 from shifting to 0.
                if (Pixels > LimitLow && PreMagnification >= 2)
                    PreMagnification >>= 1;

                if (Pixels > LimitHigh && PreMagnification >= 2)
                    PreMagnification >>= 1;
            }

            return PreMagnification;
        }

        /// <summary>
        /// These overloads stamp the current time; the shortest one also fills in count 1,
        /// time-limiting and no arguments.
        /// </summary>
        private void EventLog(EventSource Source, string ResID, NotifierMessagePriority priority, uint Count, bool TimeLimitForEqualEvents, params object[] args)
        {
            EventLog(DateTime.Now, Source, ResID, priority, Count, TimeLimitForEqualEvents, args);
        }

        private void EventLog(EventSource Source, string ResID, NotifierMessagePriority priority, bool TimeLimitForEqualEvents, params object[] args)
        {
            EventLog(DateTime.Now, Source, ResID, priority, 1, TimeLimitForEqualEvents, args);
        }

        private void EventLog(EventSource Source, string ResID, NotifierMessagePriority priority)
        {
            EventLog(DateTime.Now, Source, ResID, priority, 1, true, new object[0]);
        }

        private void LogDebugText(string text, DateTime time)
        {
            // Expects four leading characters, a key ending at '#', a priority number ending at
            // the next '#', and then the message. For example, "abcdnet#3#hello" logs "hello" with
            // priority 3 when "net" is listed in EventProtocolDebug.
            int Pos = text.IndexOf("#", 4);

            // Pos > 4 requires a non-empty key; keys not listed are dropped.
            if (Pos > 4 && EventProtocolDebug.Contains(text.Substring(4, Pos - 4)))
            {
                Pos++;
                int PosEnd = text.IndexOf("#", Pos);

                int Priority;
                // A priority that does not parse drops the entry; a parsed one is logged with
                // time-limiting off.
                if (int.TryParse(text.Substring(Pos, PosEnd - Pos), out Priority))
                {
                    EventLog(time, EventSource.Appl, text.Remove(0, PosEnd + 1), (NotifierMessagePriority)Priority, 1, false, new object[0]);
                }
            }
        }
    }
}
