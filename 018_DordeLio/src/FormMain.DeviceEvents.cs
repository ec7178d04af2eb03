/*
 * Takes callbacks from the capture graph, network and remote device connections, external switches
 * and timer events, and turns them into changes of the main form's state, configuration and UI.
 * Most callbacks that can arrive off the UI thread re-enter themselves, or an Invoke-prefixed
 * twin, through BeginInvoke so controls are touched only on the form's thread. The zoom limit
 * handlers use blocking Invoke instead. Device loss, reconnection and cancellation share the
 * status bar, the device type setting and the video device enumeration. Temperature range, trigger
 * and snapshot handlers are gated by InitialBlackoutTimer, and the trigger hold flag is read back
 * when the 3D chart range is updated.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Xml.Serialization;
using DordeLio.FastScreenCapture;
using DordeLio.Helper;
using DordeLio.FilterGraph;
using DordeLio.ConfigConf;
using DordeLio.FastWebserver;
using WeifenLuo.WinFormsUI.Docking;

namespace DordeLio
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Scans the configured timer events and keeps, for each event type, the earliest NextTime
        /// that lies strictly in the future. Both results start at DateTime.MaxValue, so they stay
        /// MaxValue when the list is null or empty, or holds only past events. Events whose
        /// NextTime equals MaxValue are skipped. For the chosen recording event it also sets the
        /// recording time limit and the snapshot count. These are overwritten whenever an earlier
        /// recording event turns up later in the list, so they match the event finally chosen. With
        /// no future recording event they keep their previous values.
        /// </summary>
        private void CalcNextTimeControlledRecordingOrSnapshot()
        {
            NextTimeControlledRecording = System.DateTime.MaxValue;
            NextTimeControlledSnapshot = System.DateTime.MaxValue;

            System.DateTime now;
            System.DateTime nextTime;
            TimerEvent te;
            TimerEvent[] tes = this.Conf.Recording.TimerEvents;
            if ((tes != null) && (tes.Length > 0)) {
                foreach (TimerEvent tim in tes) {
                    te = tim;
                    nextTime = te.NextTime;
                    System.DateTime calcNextTime = nextTime;
                    // now is read again for each event, so an event can fall into the past while
                    // the loop runs.
                    now = System.DateTime.Now;
                    if ((nextTime > now) && (nextTime < System.DateTime.MaxValue)) {
                        switch (te.EventType) {
                            case TimerEventType.Recording:
                                if (nextTime < NextTimeControlledRecording) {
                                    NextTimeControlledRecording = calcNextTime;
                                    TimeControlledRecordingTimelimit = te.DurationFactor * te.DurationSeconds;
                                    // Integer division: a factor of 60 and 5 seconds give a limit
                                    // of 300, and with an interval of 10 the snapshot count
                                    // becomes 30; any remainder is dropped.
                                    int recCycle = (this.TimeControlledRecordingTimelimit / this.Conf.Recording.SnapshotRecInterval);
                                    this.Conf.Recording.SnapshotRecCount = recCycle;
                                }
                                break;
                            case TimerEventType.Snapshot:
                                if (nextTime < NextTimeControlledSnapshot) {
                                    NextTimeControlledSnapshot = calcNextTime;
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps an external switch value to an action: 1 starts a recording, 2 takes a snapshot,
        /// and any other value stops a running triggered recording. The value is first written to
        /// the debug output.
        /// </summary>
        private void OnNetboxExternalSwitch(ushort Switch)
        {
            OnDebugText(Switch.ToString(), true);
            switch (Switch) {
                case 1:
                    // A start is issued only when no alternate capture, no timed snapshot series
                    // during alternate preview and no fast capture recording is running; otherwise
                    // switch 1 does nothing.
                    if (!ImagerFG.IsCapturingAlt) {
                        if (!ImagerFG.IsPreviewingAlt || !IsTimedSnapshotting) {
                            if (this.currentFastCaptureMode != FastCaptureMode.FastCaptureIIisrecording) {
                                this.SetRecording(this.DeviceStatusString + " " + rm.GetString("Str_Recording_External"));
                            }
                        }
                    }
                    break;
                case 2:
                    Snapshot(false, true, false);
                    break;
                default:
                    // Stopping needs IsTriggeredRecording plus one of the same three running
                    // states that block a start for switch 1, so any other value with nothing
                    // running does nothing.
                    if (IsTriggeredRecording && (ImagerFG.IsCapturingAlt
                            || ((ImagerFG.IsPreviewingAlt && IsTimedSnapshotting) || (this.currentFastCaptureMode == FastCaptureMode.FastCaptureIIisrecording)))) {
                        SetRecording(null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows the exception's ToString, which includes its type, message and stack trace, in an
        /// error message box.
        /// </summary>
        private void UnhandledExceptionHandler(object obj, UnhandledExceptionEventArgs args)
        {
            MessageBox.Show(((Exception)args.ExceptionObject).ToString(), "Unhandled Exception Information",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns the form to a no-device state after the device disappears and tells the user. A
        /// running fast capture recording is sent a command before anything else is released. Then
        /// calibration and device config are cleared, fullscreen is left, the external
        /// communication window is reset, and the graph is torn down before the capture filters and
        /// remote connections are freed. Finally the status bar is cleared, the layout combo boxes
        /// are refilled, a warning is shown, a severe event is logged and both video panels are
        /// repainted.
        /// </summary>
        private void DeviceLost()
        {
            if (this.currentFastCaptureMode == FastCaptureMode.FastCaptureIIisrecording)
                ImagerFG.currentFastCaptureRecording.Command(1085, new uint[1], "");
            this.Cali = null;
            ResetDeviceConfig();
            if (this.formFullscreen != null) {
                ToggleFullscreen();
            }

            FormIPC ipc = this.formExtComm;
            if (ipc != null) {
                ipc.Reset();
            }

            if (ImagerFG.IsAnyGraphBuilt) {
                ImagerFG.TearDownGraph(true);
            }
            if (ImagerFG.CapFilters) {
                ImagerFG.FreeCapFilters();
            }

            ImagerFG.FreeRemoteConnections();

            StatusLabel_Text.Text = "";
            StatusLabel_Text.ImageIndex = -1;
            StatusLabel_Position.Text = "";
            StatusLabel_Framerate.Text = "";

            FillLayoutComboBoxes();

            FormMessage frmMsg = new FormMessage(rm, rm.GetString("Err_DeviceLost"), MessageBoxButtons.OK,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null, true, Appl.Messages.MsgWarningDeviceLost);
            frmMsg.ShowMessage(this, true);

            EventLog(EventSource.Dev, "DevLost", NotifierMessagePriority.Severe);

            VideoPanel.Invalidate();
            this.toolVisVideo.VideoPanel.Invalidate();
        }

        /// <summary>
        /// Restarts the connect-pending counter. It arms an occasional timer only when nothing is
        /// playing or showing, merging is available and the merged device type is in use. The value
        /// passed is Delay * 0.0025 + 1.0, so a Delay of 400 gives 2.0 and a Delay of 0 gives 1.0.
        /// </summary>
        private void MergedDevice_OnChanged()
        {
            IsMergingConnectPendingTimer_Counter = 0;
            if (!ImagerFG.IsPlaying && !ImagerFG.IsShowing && Conf.Merging.Available
                    && (Appl.Settings.UsedDevType == DevType.Merged)) {
                IsMergingConnectPendingTimer = SetOccasionalTimer((Conf.Merging.Device.StartOptions.Delay * 0.0025) + 1.0);
            }
        }

        /// <summary>
        /// Runs when the network connection to the device breaks. Off the UI thread it queues
        /// itself with the same arguments through BeginInvoke and returns, so the work below runs
        /// once, on the UI thread. There it notifies, logs a severe event, runs the full DeviceLost
        /// cleanup and refreshes control enabling.
        /// </summary>
        private void EthernetDevice_OnBroken(object Sender, EventArgs e)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new EventHandler(EthernetDevice_OnBroken), new object[] { Sender, e });
            } else {
                Notifier(rm, "Err_EthernetDevBroken");
                EventLog(DordeLio.EventSource.Ethernet, "EthConBroken", DordeLio.NotifierMessagePriority.Severe);
                this.DeviceLost();
                Enabling();
            }
        }

        /// <summary>
        /// Counterpart for an established network connection. After notifying and logging it clears
        /// DeviceMenuPopulated, so the device menu counts as not populated, then calls
        /// TimedRenewFlag(2) and refreshes enabling.
        /// </summary>
        private void EthernetDevice_OnConnected(object Sender, EventArgs e)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new EventHandler(EthernetDevice_OnConnected), new object[] { Sender, e });
            } else {
                Notifier(rm, "Str_EthernetDevConnected");
                EventLog(DordeLio.EventSource.Ethernet, "EthConReady", DordeLio.NotifierMessagePriority.Info);

                this.DeviceMenuPopulated = false;

                TimedRenewFlag(2);
                Enabling();
            }
        }

        /// <summary>
        /// Drives the status bar through the reconnection search and acts on its outcome,
        /// marshalled to the UI thread like the other handlers.
        /// </summary>
        private void EthernetDevice_OnReconnectState(DordeLio.Ethernet.ReconnectState state)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new OnReconnectStateEventHandler(EthernetDevice_OnReconnectState), new object[] { state });
            } else {
                int imageIndex;
                switch (state) {
                    case DordeLio.Ethernet.ReconnectState.Searching:
                        // The searching text is set only when the label is empty, so a message
                        // already shown there is kept.
                        if (StatusLabel_Text.Text.Length == 0) {
                            StatusLabel_Text.Text = string.Format(rm.GetString("Str_Searching"), this.DeviceStatusString) + " " + rm.GetString("Str_ESCtoCancel");
                        }
                        // Cycles the status icon over indices 11 to 18. A value of 12 to 17
                        // advances by one, 18 or more wraps to 11, and 11 or less, including -1
                        // for no icon, becomes 12. For example 17 becomes 18, 18 becomes 19 and
                        // then 11, and -1 becomes 12.
                        imageIndex = (StatusLabel_Text.ImageIndex > 11 ? (StatusLabel_Text.ImageIndex < 18 ? StatusLabel_Text.ImageIndex : 18) : 11) + 1;
                        imageIndex = (imageIndex > 18 ? 11 : imageIndex);
                        StatusLabel_Text.ImageIndex = imageIndex;
                        if (this.FlashingConfigurationState != FlashConfigurationState.Inactive) {
                            ResetStatusProgressBar(ProgressBarMode.FlashConfiguration);
                        }
                        break;
                    case DordeLio.Ethernet.ReconnectState.Found: {
                            StatusLabel_Text.Text = "";
                            StatusLabel_Text.ImageIndex = -1;
                            // The serial number check runs before the device list is enumerated
                            // again. Only a match leads to reopening the device by serial number
                            // through ReconnectSerialNo.
                            bool reopenReconnected = ImagerFG.IsEthernetDeviceBySerialNumber(Appl.Main.SerialNo);
                            ImagerFG.EnumVideoDevices(Appl.EthernetDev.Enable);
                            if (reopenReconnected) {
                                this.ReconnectSerialNo = (long)Appl.Main.SerialNo;
                                this.ReconnectVideoDeviceBySerialNumber();
                            }
                        }
                        break;
                    case DordeLio.Ethernet.ReconnectState.Canceled:
                        // The icon is cleared only if it is one of the searching frames 11 to 18,
                        // and the text only if the graph is idle, so icons and messages of other
                        // work stay. The device type then falls back to Local and the device list
                        // is enumerated again.
                        if ((StatusLabel_Text.ImageIndex >= 11) && (StatusLabel_Text.ImageIndex <= 18)) {
                            StatusLabel_Text.ImageIndex = -1;
                        }
                        if (!ImagerFG.IsDoingAnything) {
                            StatusLabel_Text.Text = "";
                        }
                        Appl.Settings.UsedDevType = DevType.Local;
                        ImagerFG.EnumVideoDevices(Appl.EthernetDev.Enable);
                        break;
                }
            }
        }

        /// <summary>
        /// Stops waiting for a network reconnection. With confirmByUser a Yes/No warning is shown
        /// first, and only Yes clears WaitForEthernetReconnection; No leaves the wait running.
        /// Without confirmation the flag is cleared at once.
        /// </summary>
        private void EthernetDevice_AbortReconnection(bool confirmByUser)
        {
            if (confirmByUser) {
                string message = string.Format(rm.GetString("Str_MsgAbortReconnectEthernet"), DeviceStatusString);
                FormMessage fMsg = new FormMessage(rm, message, MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1, null, false, Appl.Messages.MsgAbortReconnectEthernet);
                if (fMsg.ShowMessage(this, true) == System.Windows.Forms.DialogResult.Yes) {
                    ImagerFG.WaitForEthernetReconnection = false;
                }
            }
            else {
                ImagerFG.WaitForEthernetReconnection = false;
            }
        }

        /// <summary>
        /// Handles a broken remote connection on the UI thread. It notifies, logs a severe event
        /// and refreshes enabling, but unlike the network case it does not run DeviceLost.
        /// </summary>
        private void RemoteDevice_OnBroken(object Sender, EventArgs e)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new EventHandler(RemoteDevice_OnBroken), new object[] { Sender, e });
            } else {
                Notifier(rm, "Err_RemoteDevBroken");
                EventLog(DordeLio.EventSource.Remote, "RemConBroken", DordeLio.NotifierMessagePriority.Severe);

                Enabling();
            }
        }

        /// <summary>
        /// On a remote connection an open FormProgressSendCalidata window is told first. Then the
        /// remote address is kept in ConnectedRemoteDeviceAddress and stored as text in the
        /// application settings, the device type switches to Remote, and the remote configuration
        /// is applied before enabling is refreshed.
        /// </summary>
        private void RemoteDevice_OnConnected(object Sender, EventArgs e)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new EventHandler(RemoteDevice_OnConnected), new object[] { Sender, e });
            } else {
                FormProgressSendCalidata frmProg = this.formProgressSendCalidata;
                if (frmProg != null) {
                    frmProg.DeviceReconnected();
                }

                Notifier(rm, "Str_RemoteDevConnected");
                EventLog(EventSource.Remote, "RemConReady", NotifierMessagePriority.Info);
                System.Net.IPAddress ipAddress = ImagerFG.RemoteDeviceIPAddress;
                ConnectedRemoteDeviceAddress = ipAddress;
                Appl.RemoteDev.IPAddr = ipAddress.ToString();
                Appl.Settings.UsedDevType = DevType.Remote;
                this.DeviceMenuPopulated = false;
                this.RemoteConnectionConfig(true, true);

                TimedRenewFlag(2);
                Enabling();
            }
        }

        /// <summary>
        /// Rebuilds the temperature table when the extended calibration changes, following the ADU
        /// display setting.
        /// </summary>
        private void OnExtendedCalibrationChanged(object Sender, EventArgs e)
        {
            SetTemperatureTable(Appl.Debug.ShowADUs, true, true);
        }

        private void OnCheckAsyncOperations()
        {
        }

        /// <summary>
        /// The pause check runs on the caller's thread. In single-step-forward mode, play is paused
        /// once a timestamp beyond LinescannerTime arrives, and the flag is cleared so only one
        /// step is taken. LinescannerTime is updated only by the queued InvokeOnLinescanningTime,
        /// so the comparison uses the time last applied on the UI thread.
        /// </summary>
        private void OnLinescanningTime(ushort ImgIndex, double Timestamp)
        {
            if (this.mainDockContent.LinescannerSingleStepFwd && (Timestamp > this.LinescannerTime) && ImagerFG.IsPlaying && !ImagerFG.IsPaused) {
                this.mainDockContent.LinescannerSingleStepFwd = false;
                ImagerFG.PausePlay();
            }
            //Async because of DoEvents in Player and new AVI-Files in Linescanning
            BeginInvoke(new delOnLinescanningTime(InvokeOnLinescanningTime), new object[] { ImgIndex, Timestamp });
        }

        /// <summary>
        /// Applies the new linescanner time and redraws the rulers on the UI thread.
        /// </summary>
        private void InvokeOnLinescanningTime(ushort ImgIndex, double Timestamp)
        {
            LinescannerTime = Timestamp;
            UpdateRulers();
        }

        /// <summary>
        /// Queues the range change to the UI thread without waiting.
        /// </summary>
        private void OnTempRangeChanged(ushort ImgIndex, int VideoIndex, float MinTemp, float MaxTemp)
        {
            BeginInvoke(new DordeLio.FilterGraph.delOnTempRangeChanged(InvokeOnTempRangeChanged), new object[] { ImgIndex, VideoIndex, MinTemp, MaxTemp });
        }

        /// <summary>
        /// Takes a new temperature range from the graph and widens it to a minimum span. It then
        /// clamps the range to the trackbar limits and passes it on to the config scale, the views,
        /// the reference bar, the 3D chart and the trackbar. Nothing happens during the initial
        /// blackout, and while previewing or capturing it also needs Cali to be set.
        /// </summary>
        private void InvokeOnTempRangeChanged(ushort ImgIndex, int VideoIndex, float MinTemp, float MaxTemp)
        {
            if ((ImagerFG != null) && (InitialBlackoutTimer == 0)) {
                if ((Cali != null) || !(ImagerFG.IsPreviewingOrCapturing)) {
                    float newMinTemp = MinTemp;
                    float newMaxTemp = MaxTemp;
                    float raftTemp = (float)(MaxTemp - MinTemp);

                    // Hardware revisions 2100 to 2198 and 4000 to 4198 count as high range and get
                    // a larger minimum span.
                    bool CameraIsHighRange = ((ImagerFG.HardwareRev >= 2100) && (ImagerFG.HardwareRev < 2199))
                            || ((ImagerFG.HardwareRev >= 4000) && (ImagerFG.HardwareRev < 4199));

                    // The minimum span is 400 or 100 when ADUs are shown. Otherwise it is 20 for
                    // high range cameras, and 1 or 4 depending on whether
                    // TemprangeDecimal_CaliValue is 2.
                    float minRange;
                    if (Appl.Debug.ShowADUs) {
                        minRange = (CameraIsHighRange ? 400 : 100);
                    }
                    else {
                        if (CameraIsHighRange) {
                            minRange = 20;
                        }
                        else {
                            minRange = (ImagerFG.TemprangeDecimal_CaliValue == 2 ? (float)1.00 : (float)4.00);
                        }
                    }

                    // A range that is too narrow is widened evenly around its centre and sent back
                    // to the graph: MinTemp 20, MaxTemp 22 and a span of 4 give 19 and 23. The
                    // graph gets these values before the clamping below, which applies only to
                    // what this form updates.
                    if (raftTemp < minRange) {
                        newMinTemp = (float)(MinTemp - (((float)minRange - raftTemp) * 0.5));
                        newMaxTemp = (float)(minRange + newMinTemp);
                        ImagerFG.SetImagerRange(VideoIndex, newMinTemp, newMaxTemp);
                    }

                    // Each bound is clamped to its own trackbar limits: Minimum1 to Maximum1 for
                    // the low value, Minimum2 to Maximum2 for the high value. Without a trackbar
                    // no further updates happen.
                    DoubleTrackbar.DoubleTrackbarControl TrackRange = mainDockContent.trackbarTempRange;
                    if (TrackRange != null) {
                        if (newMinTemp < (float)TrackRange.Minimum1) {
                            newMinTemp = (float)TrackRange.Minimum1;
                        }
                        if (newMinTemp > (float)TrackRange.Maximum1) {
                            newMinTemp = (float)TrackRange.Maximum1;
                        }
                        if (newMaxTemp < (float)TrackRange.Minimum2) {
                            newMaxTemp = (float)TrackRange.Minimum2;
                        }
                        if (newMaxTemp > (float)TrackRange.Maximum2) {
                            newMaxTemp = (float)TrackRange.Maximum2;
                        }

                        // Only the first view writes the scale into the configuration. It uses the
                        // alternate sighting view scale when the linescanner sighting view is
                        // active without a show graph and set to use its own scale, and the
                        // general scale otherwise. The key tool is refreshed afterwards.
                        if (VideoIndex == 0) {
                            Range TempScale;
                            if (Conf.Linescanner.Enable && !(ImagerFG.IsShowGraphBuilt) && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.UseTempRangeScale) {
                                TempScale = Conf.Linescanner.AltSV.TempRangeScale;
                            }
                            else {
                                TempScale = Conf.Settings.TempRangeScale;
                            }
                            TempScale.Min = newMinTemp;
                            TempScale.Max = newMaxTemp;
                            ToolIRSightKeys tk = this.toolKeys;
                            if (tk != null) {
                                tk.UpdateKeys();
                            }
                        }

                        // Every view, including the second, gets the range on its own canvas if
                        // that canvas exists.
                        VideoCanvasIR v = this.videoCanvasIR[VideoIndex];
                        if (v != null) {
                            v.MinRangeTemp = newMinTemp;
                            this.videoCanvasIR[VideoIndex].MaxRangeTemp = newMaxTemp;
                        }

                        if (VideoIndex == 0) {
                            this.toolReferenceBar.Min = newMinTemp;
                            this.toolReferenceBar.Max = newMaxTemp;

                            if (this.tool3DChart != null) {
                                // The 3D chart range is left alone while the 3D chart follows the
                                // event grabber and a trigger is being held.
                                if (!(this[FormMainTool.Chart3D] && (this.holdEventGrabber))) {
                                    // Converts to the 3D chart's integer scale by the effective
                                    // decimals. With 1 the value is scaled by 10, offset by 1000
                                    // and rounded, so 25.3 gives 1253 and -20 gives 800. With 2 it
                                    // is scaled by 100 and rounded away from zero, so 25.346 gives
                                    // 2535. Otherwise it is truncated.
                                    switch (ImagerFG.TemprangeDecimal_EffValue) {
                                        case 1:
                                            this.tool3DChart.Min = (ushort)((newMinTemp * 10.0) + 1000.5);
                                            this.tool3DChart.Max = (ushort)((newMaxTemp * 10.0) + 1000.5);
                                            break;
                                        case 2:
                                            this.tool3DChart.Min = (short)((newMinTemp * 100.0) + (newMinTemp >= 0 ? 0.5 : -0.5));
                                            this.tool3DChart.Max = (short)((newMaxTemp * 100.0) + (newMaxTemp >= 0 ? 0.5 : -0.5));
                                            break;
                                        default:
                                            this.tool3DChart.Min = (short)newMinTemp;
                                            this.tool3DChart.Max = (short)newMaxTemp;
                                            break;
                                    }
                                }
                            }

                            // The trackbar follows the clamped bounds, and only for the first
                            // view.
                            TrackRange.Value1 = new decimal(newMinTemp);
                            TrackRange.Value2 = new decimal(newMaxTemp);
                        }

                        // Isotherms are reapplied with the configured thresholds and a palette
                        // update is flagged for later, for every view that gets past the trackbar
                        // check.
                        ImagerFG.SetIsothermes(VideoIndex, Conf.Settings.ExtColors.Threshold1, Conf.Settings.ExtColors.Threshold2);
                        this.SetPalettePending = true;
                    }
                }
            }
        }

        /// <summary>
        /// Marshals with Invoke rather than BeginInvoke, so the calling thread waits until the zoom
        /// rectangle width limits are applied.
        /// </summary>
        private void OnZoomWidthRangeChanged(ushort ImgIndex, int MaxValue, int MinDiff)
        {
            if (this.InvokeRequired) {
                this.Invoke(new DordeLio.FilterGraph.delOnZoomRangeChanged(this.OnZoomWidthRangeChanged), new object[] { ImgIndex, MaxValue, MinDiff });
            } else {
                mainDockContent.SetImagerZoomRectWidthLimits(MaxValue, MinDiff);
            }
        }

        /// <summary>
        /// Height counterpart of the width handler, blocking the caller the same way.
        /// </summary>
        private void OnZoomHeightRangeChanged(ushort ImgIndex, int MaxValue, int MinDiff)
        {
            if (this.InvokeRequired) {
                this.Invoke(new DordeLio.FilterGraph.delOnZoomRangeChanged(this.OnZoomHeightRangeChanged), new object[] { ImgIndex, MaxValue, MinDiff });
            } else {
                mainDockContent.SetImagerZoomRectHeightLimits(MaxValue, MinDiff);
            }
        }

        /// <summary>
        /// Queues the frame number reset. With no arguments, BeginInvoke calls the EventHandler
        /// with the form as sender and EventArgs.Empty.
        /// </summary>
        void OnFrameNumberReset(object sender, EventArgs eS)
        {
            BeginInvoke(new EventHandler(InvokeOnFrameNumberReset));
        }

        /// <summary>
        /// Rebuilds the temperature time diagram on the UI thread after the frame count restarts.
        /// </summary>
        void InvokeOnFrameNumberReset(object sender, EventArgs e)
        {
            UpdateTempTimeDiagram(true);
        }

        /// <summary>
        /// Queues the temperature picker data to the UI thread, where DoTempProfile receives it.
        /// </summary>
        private void OnTempPickerEx(ushort ImgIndex, float[] Data)
        {
            this.BeginInvoke(new DordeLio.FilterGraph.OnTempPickerExEventHandler2(InvokeOnTempPickerEx), new object[] { ImgIndex, Data });
        }

        private void InvokeOnTempPickerEx(ushort ImgIndex, float[] Data)
        {
            DoTempProfile(Data);
        }

        private void OnHotspot(ushort ImgIndex, int x, int y)
        {
            this.BeginInvoke(new DordeLio.FilterGraph.OnSpotMoveEventHandler(InvokeOnHotspot), new object[] { ImgIndex, x, y });
        }
        /// <summary>
        /// Stores the new hot spot position in the configuration and refreshes the measure areas;
        /// the cold spot handler below works the same way.
        /// </summary>
        private void InvokeOnHotspot(ushort ImgIndex, int x, int y)
        {
            Point point = new Point(x, y);
            Conf.HotSpotLoc = point;
            UpdateMeasureAreas(false, false, true, false, true);
        }

        /// <summary>
        /// Marshals the cold spot position to the UI thread without waiting.
        /// </summary>
        private void OnColdspot(ushort ImgIndex, int x, int y)
        {
            this.BeginInvoke(new DordeLio.FilterGraph.OnSpotMoveEventHandler(InvokeOnColdspot), new object[] { ImgIndex, x, y });
        }
        private void InvokeOnColdspot(ushort ImgIndex, int x, int y)
        {
            Point point = new Point(x, y);
            Conf.ColdSpotLoc = point;
            UpdateMeasureAreas(false, false, true, false, true);
        }

        /// <summary>
        /// Only marshals the alarm to InvokeOnAlarm; unlike triggers, alarms are queued even during
        /// the initial blackout.
        /// </summary>
        private void OnAlarm(ushort ImgIndex, int VideoIndex, int Index, DordeLio.FilterGraph.AlarmState State, float Temp)
        {
            this.BeginInvoke(new DordeLio.FilterGraph.OnAlarmEventHandler(this.InvokeOnAlarm), new object[] { ImgIndex, VideoIndex, Index, State, Temp });
        }

        /// <summary>
        /// Triggers arriving during the initial blackout are dropped, not deferred.
        /// </summary>
        private void OnTrigger(ushort ImgIndex, int Index, bool HoldTrigger)
        {
            if (InitialBlackoutTimer == 0) {
                this.BeginInvoke(new DordeLio.FilterGraph.OnTriggerEventHandler2(this.InvokeOnTrigger), new object[] { ImgIndex, Index, HoldTrigger });
            }
        }

        /// <summary>
        /// Applies a trigger on the UI thread. When event grabbing is on and the trigger is held,
        /// the 3D chart palette, the temperature time diagram and the histogram are refreshed as
        /// configured, and the second view takes the first view's timestamp. The hold state is then
        /// stored for the temperature range handler, which leaves the 3D chart range alone while it
        /// is set. A held trigger also calls SetAutoRangeMode.
        /// </summary>
        private void InvokeOnTrigger(ushort ImgIndex, int Index, bool HoldTrigger)
        {
            if (Conf.Settings.EventGrabber.Mode != EventGrabber.TriggerMode.Off && HoldTrigger) {
                if (this.tool3DChart != null) {
                    this.tool3DChart.PaletteData = ImagerFG.GetRGBPalette(0, -1);
                }
                if (Conf.Settings.EventGrabber.TTDiag) {
                    this.toolTempTimeDiagram.UpdateDiagram();
                }
                if (Conf.Settings.EventGrabber.Hist) {
                    DoHistogram();
                }

                VideoCanvasIR[] vci = this.videoCanvasIR;
                // The timestamp is copied only when a second view canvas exists.
                if (vci[1] != null) {
                    System.DateTime ts = vci[0].TimeStamp;
                    videoCanvasIR[1].TimeStamp = ts;
                }
            }
            this.holdEventGrabber = HoldTrigger;
            if (HoldTrigger) {
                this.SetAutoRangeMode();
            }
        }

        /// <summary>
        /// Enables or disables the alarm link of every analog and digital PIF output channel on the
        /// device. All channels are disabled during the initial blackout, while BlockAlarm is set,
        /// or in linescanner sighting view without a show graph. Otherwise a channel is enabled
        /// only if its mode is Alarm and it is either not autonomous or AllowNewAutonomousMode is
        /// set. The loop index is passed as the channel number.
        /// </summary>
        private void SetAlarmToPIF_Enable()
        {
            bool allowAuto = ImagerFG.AllowNewAutonomousMode;
            DordeLio.ConfigConf.PIFoutChannel ch;
            byte chVal;
            bool test = (!this.Conf.Linescanner.Enable || ImagerFG.IsShowGraphBuilt || !this.Conf.Linescanner.SightingView) &&
                    (this.InitialBlackoutTimer == 0) && !(this.BlockAlarm);
            DordeLio.ConfigConf.PIFoutChannel[] pifOutChannel = this.Conf.Settings.PIF.Out.Channel;
            int upperBound = pifOutChannel.Length;
            for (int i = 0; i <= (upperBound - 1); i++) {
                if (test) {
                    ch = pifOutChannel[i];
                    chVal = ((ch.Mode == DordeLio.ConfigConf.PifOutMode.Alarm) && (!(ch.IsAutonomous) || allowAuto) ? (byte)1 : (byte)0);
                } else {
                    chVal = 0;
                }
                ImagerFG.SetAlarmToPIFAO_Enable(chVal > 0, (byte)i);
            }
            DordeLio.ConfigConf.PIFoutDigitalChannel digChannel;
            byte digChVal;
            DordeLio.ConfigConf.PIFoutDigitalChannel[] pifOutDigChannel = this.Conf.Settings.PIF.OutDig.Channel;
            int upperBound0 = pifOutDigChannel.Length;
            for (int i = 0; i <= (upperBound0 - 1); i++) {
                if (test) {
                    digChannel = pifOutDigChannel[i];
                    digChVal = ((digChannel.Mode == DordeLio.ConfigConf.PifOutDigitalMode.Alarm) && (!(digChannel.IsAutonomous) || allowAuto) ? (byte)1 : (byte)0);
                } else {
                    digChVal = 0;
                }
                ImagerFG.SetAlarmToPIFDO_Enable(digChVal > 0, (byte)i);
            }
        }

        /// <summary>
        /// Sends the analog PIF output settings. An Off channel is set to 0. Channels in Alarm,
        /// RecStatus, LScanStatus, BiasChangeStatus or ManualSignal mode get their alarm and
        /// no-alarm voltages. The remaining modes send nothing here.
        /// </summary>
        private void SetPIFAO_Config()
        {
            DordeLio.ConfigConf.PIFoutSection outSection = this.Conf.Settings.PIF.Out;
            DordeLio.ConfigConf.PIFoutChannel channel;
            int upperBound = outSection.Channel.Length;
            for (int index = 0; index <= (upperBound - 1); index++) {
                channel = outSection.Channel[index];
                switch (channel.Mode) {
                    case DordeLio.ConfigConf.PifOutMode.Off:
                        ImagerFG.SetPifAO(0, (byte)index);
                        break;
                    case DordeLio.ConfigConf.PifOutMode.TTarget:
                        break;
                    case DordeLio.ConfigConf.PifOutMode.TObjX:
                        break;
                    case DordeLio.ConfigConf.PifOutMode.TInt:
                        break;
                    case DordeLio.ConfigConf.PifOutMode.FlagStatus:
                        break;
                    case DordeLio.ConfigConf.PifOutMode.Alarm:
                    case DordeLio.ConfigConf.PifOutMode.RecStatus:
                    case DordeLio.ConfigConf.PifOutMode.LScanStatus:
                    case DordeLio.ConfigConf.PifOutMode.BiasChangeStatus:
                    case DordeLio.ConfigConf.PifOutMode.ManualSignal: {
                            byte index2 = (byte)index;
                            ImagerFG.SetAlarmToPIFAO_AlarmVoltage(channel.AlarmVoltage, index2);
                            ImagerFG.SetAlarmToPIFAO_NoAlarmVoltage(channel.NoAlarmVoltage, index2);
                            break;
                        }
                    case DordeLio.ConfigConf.PifOutMode.FailSafe:
                        break;
                    case DordeLio.ConfigConf.PifOutMode.ExtComm:
                        break;
                    case DordeLio.ConfigConf.PifOutMode.FrameSync:
                        break;
                    case DordeLio.ConfigConf.PifOutMode.CenterPixel:
                        break;
                    case DordeLio.ConfigConf.PifOutMode.AutonomousStatus:
                        break;
                }
            }
        }

        /// <summary>
        /// Sends the low-active setting of each digital PIF output in Alarm mode; channels in other
        /// modes are not touched.
        /// </summary>
        private void SetPIFDO_Config()
        {
            DordeLio.ConfigConf.PIFoutDigitalSection outDigSection = this.Conf.Settings.PIF.OutDig;
            DordeLio.ConfigConf.PIFoutDigitalChannel channel;
            int upperBound = outDigSection.Channel.Length;
            for (int i = 0; i <= (upperBound - 1); i++) {
                channel = outDigSection.Channel[i];
                if (channel.Mode == DordeLio.ConfigConf.PifOutDigitalMode.Alarm) {
                    ImagerFG.SetAlarmToPIFDO_LowActive(channel.LowActive, (byte)i);
                }
            }
        }

        /// <summary>
        /// Returns true only when both ApplActive and Appl are set. If ApplActive is set but Appl
        /// is not, ApplActive is cleared on the passed object, so later calls return false until
        /// something sets it again.
        /// </summary>
        private bool CheckAlarmAppl(DordeLio.ConfigConf.MeasuringAlarms al)
        {
            if (!(al.ApplActive)) {
                return false;
            } else if (al.Appl) {
                return true;
            } else {
                al.ApplActive = false;
                return false;
            }
        }

        /// <summary>
        /// Checks view 0, and view 1 as well when the event grabber is enabled. A negative result
        /// from any check gives false; with the event grabber off, only view 0 counts.
        /// </summary>
        private bool CheckAlarmAppl()
        {
            int miAppl;
            miAppl = ImagerFG.CheckAlarmAppl(0);
            if (miAppl >= 0) {
                if (ImagerFG.EventGrabberEnable) {
                    miAppl = ImagerFG.CheckAlarmAppl(1);
                }
                if (miAppl >= 0) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs on the caller's thread and forwards a new SnapshotData built from SSData to
        /// InvokeOnSnapshot through BeginInvoke. A request that comes too early is not queued; only
        /// its ObtainSnapshot value is kept in SnapshotAfterBlackout.
        /// </summary>
        private void OnSnapshot(ushort ImgIndex, DordeLio.FilterGraph.SnapshotData SSData)
        {
            // Snapshots asked for during the initial blackout and while AfterInit is set are
            // taken again after them (MainTimer100ms). While a dialog is open, the snapshot is
            // not saved to a file.
            if ((InitialBlackoutTimer == 0) && !(this.AfterInit)) {
                if (this.DialogVisible) {
                    SSData.FileSnapshot = false;
                }
                // When overlays are drawn into still images and the resolution mode is not None,
                // the temperature picker queues are dequeued now and Dont_DequeueTPQueues is set
                // before the snapshot is queued.
                if (this.Conf.Recording.StillImgDrawOvl && this.Conf.Recording.StillImgResMode != SnapshotResolutionMode.None) {
                    DequeueTempPickerQueues(false);
                    this.Dont_DequeueTPQueues = true;
                }

                DordeLio.FilterGraph.SnapshotData SSD = new DordeLio.FilterGraph.SnapshotData(SSData);
                this.BeginInvoke(new DordeLio.FilterGraph.OnSnapshotEventHandler2(this.InvokeOnSnapshot), new object[] { ImgIndex, SSD });

                // A pending display reduction runs right after queuing, still on the calling
                // thread.
                if (UpdateDisplayReducingPending) {
                    UpdateDisplayReducing();
                }
            }
            else
                SnapshotAfterBlackout = SSData.ObtainSnapshot;
        }

        /// <summary>
        /// Resizes video window 1 whenever the event grabber tool is resized.
        /// </summary>
        private void ToolEventGrabber_Resize(object obj, EventArgs e)
        {
            SetVideoWindowSize(1, true, true);
        }
        /// <summary>
        /// Draws the measurement overlay of the first view, or of the second with
        /// StillImgSecondView, onto Bmp. A separate canvas is built on the first call and kept in
        /// videoCanvasIR_SnapshotOverlay. The Config built from this.Conf, including the Genuine
        /// resolution mode fix, reaches that canvas only when it is created. Each call sizes the
        /// canvas for the view's rendering resolution and the bitmap size, sets the unit rectangle
        /// 0,0,1,1, updates the points and draws.
        /// </summary>
        private void SnapshotOverlay(Bitmap Bmp, bool FixSnapshotResolutionMode)
        {
            DordeLio.ConfigConf.Config conf = new DordeLio.ConfigConf.Config(this.Conf);
            if (FixSnapshotResolutionMode) {
                conf.Recording.StillImgResMode = SnapshotResolutionMode.Genuine;
            }
            bool create = (this.videoCanvasIR_SnapshotOverlay == null);
            ushort viewIndex = (ushort)(this.Conf.Recording.StillImgSecondView ? 1 : 0);
            int VideoIndex = viewIndex;
            if (create) {
                Size size = this.Cursor.Size;
                this.videoCanvasIR_SnapshotOverlay = new VideoCanvasIR(conf, ImagerFG, this.Appl.Debug.ShowADUs, size, this.units, this.Appl.Settings.TemperatureUnit, VideoIndex);
            }
            VideoCanvasIR v = this.videoCanvasIR_SnapshotOverlay;
            // On creation the display settings come from conf with the temperature at cursor
            // turned off, and mouse buttons are disabled.
            if (create) {
                v.rm = this.rm;
                DordeLio.ConfigConf.TDisplayOverVideo disp = conf.Measuring.DisplayOverVideo;
                v.displayOverVideo = disp;
                disp.ShowTempAtCursor = false;
                v.EnableMouseButtons = false;
            }

            Size ResolutionForDrawing = Bmp.Size;
            Size ResolutionForRendering = ImagerFG.get_ResolutionForRenderingIR(VideoIndex);
            v.ResizeCanvas(ResolutionForRendering, ResolutionForDrawing);

            RectangleF rectangleF = new RectangleF(0, 0, 1, 1);
            v.NormRectIR = rectangleF;

            // Values taken from the live view, such as timestamp, palette, range, hot and cold
            // spots and measuring objects, are copied only when the canvas is created, and later
            // calls keep them. In linescanner sighting view without a show graph, the spline
            // points are set instead of the measuring objects.
            if (create) {
                DateTime TimeStamp = this.videoCanvasIR[VideoIndex].TimeStamp;
                v.TimeStamp = TimeStamp;
                v.LinescannerSightingView = this.videoCanvasIR[VideoIndex].LinescannerSightingView;
                v.DeltaTMode = this.videoCanvasIR[VideoIndex].DeltaTMode;
                if (this.Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && this.Conf.Linescanner.SightingView) {
                    v.LinescannerSourceSplinePoints = conf.Linescanner.Points;
                } else {
                    v.MObjects = conf.Measuring.Objects;
                    v.CObjects = conf.Measuring.CalcObjects;
                }
                v.TempAtMeasureArea = this.videoCanvasIR[VideoIndex].TempAtMeasureArea;
                v.PaletteData = this.videoCanvasIR[VideoIndex].PaletteData;
                v.MinRangeTemp = this.videoCanvasIR[VideoIndex].MinRangeTemp;
                v.MaxRangeTemp = this.videoCanvasIR[VideoIndex].MaxRangeTemp;
                v.NMEAString = this.videoCanvasIR[VideoIndex].NMEAString;
                v.VideoRectIR = this.videoCanvasIR[VideoIndex].VideoRectIR;
                v.Decimal = this.videoCanvasIR[VideoIndex].Decimal;
                v.ShowADUs = this.videoCanvasIR[VideoIndex].ShowADUs;
                v.HotSpotObject = this.videoCanvasIR[VideoIndex].HotSpotObject;
                v.ColdSpotObject = this.videoCanvasIR[VideoIndex].ColdSpotObject;
                Point HotSpot = this.videoCanvasIR[VideoIndex].HotSpot;
                v.HotSpot = HotSpot;
                Point ColdSpot = this.videoCanvasIR[VideoIndex].ColdSpot;
                v.ColdSpot = ColdSpot;
                v.StandardMeasuringObject = this.videoCanvasIR[VideoIndex].StandardMeasuringObject;
            }
            v.UpdatePoints();
            v.Overlay(Bmp);
        }
    }
}
