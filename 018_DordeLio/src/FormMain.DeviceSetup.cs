/*
 * Handles device selection for the main form and the imager's status callbacks. Menu clicks in the
 * device drop-down go through SelectVideoDevice or SelectAudioDevice, which stop any running graph
 * and pass to the local, remote or merged setup paths; each path ends in AfterChooseDevices. After
 * a device is set up, Init arms the initial blackout timer and calls OpticsOrTempRangeChanged,
 * which compares the configured optics and temperature range with OldOptics and OldTempRange and
 * reapplies calibration-dependent settings when they differ. Flag, error and auto-skim callbacks
 * are forwarded with BeginInvoke to the UI-side handlers, which update the status bar and message
 * list and extend InitialBlackoutTimer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using System.Data;
using System.Security.Principal;
using System.Text;
using System.Resources;
using System.Security.AccessControl;
using System.Net;
using System.Management;
using System.Security.Cryptography;
using System.Runtime.Remoting;

using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.InteropServices.ComTypes;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;


using DordeLio.FastScreenCapture;
using System.Net.Sockets;
using DordeLio.FastSnapshotLoader;
using DordeLio.FastWebserver;

using DordeLio.Helper;
using DordeLio.FilterGraph;
using DordeLio.ConfigAppl;
using DordeLio.ConfigConf;
using DordeLio.ConfigCali;
using DordeLio.Temperature;

using DordeLio.Avi2;


using DordeLio.Merger;


using EventHandler = System.EventHandler;

namespace DordeLio
{
    public partial class FormMain : Form, IWin32Window
    {
#region ... setup device ...

        /// <summary>
        /// Switches to the device whose menu item is Item, whether it is a top-level local, remote
        /// or merged entry or a connect entry inside a remote device's submenu. Any running play or
        /// show graph is stopped and torn down first, and the fact that one was running is passed
        /// on so the local path can force a reselect.
        /// </summary>
        void SelectVideoDevice(ToolStripItem Item)
        {
            // ... video ...
            
            DateTime now = DateTime.Now;
            // Keeps the time at which this connection attempt started.
            ConnectingTime = now;

            // Only devices reporting firmware revision 1560 or later get PowerEnable cleared
            // before the switch.
            if (ImagerFG.FirmwareRev >= 1560)
                ImagerFG.PowerEnable = false;
            bool WasPlaying = false;
            if (ImagerFG.IsPlaying)
            {
                ImagerFG.StopPlay();
                ImagerFG.TearDownGraph();
                WasPlaying = true;
            }
            if (ImagerFG.IsShowing)
            {
                ImagerFG.StopShow();
                ImagerFG.TearDownGraph();
                WasPlaying = true;
            }

            // Menu entries before RunTimeDevicesIndex are fixed items, so the device index is the
            // menu position minus that offset; with RunTimeDevicesIndex 3, the item at position 5
            // is device 2.
            var list = MenuItem_Devices.DropDown.Items;
            for (var nd = RunTimeDevicesIndex; nd < list.Count; ++nd)
            {
                var device = list[nd];
                if (device.Name == Item.Name)
                {
                    // When the current device is local or remote and a different device index is
                    // picked, the user is first asked about saving the configuration to the
                    // device; if that check returns false the whole switch is abandoned and
                    // ConfigChanged is not called.
                    if ((Appl.Settings.UsedDevType == DevType.Local || Appl.Settings.UsedDevType == DevType.Remote) && ImagerFG.VideoDeviceIndex != nd - RunTimeDevicesIndex && !CheckSavingConfigToDevice(false))
                        return;

                    // The kind of device is told only by the prefix of the menu item's name.
                    if (device.Name.StartsWith("MenuItem_Devices_Video"))
                    {
                        SelectVideoDevice_Local(nd, WasPlaying);
                    }
                    else if (device.Name.StartsWith("MenuItem_Devices_Remote"))
                    {
                        // The menu item's Tag holds the remote device's IP address; the ports come
                        // from the application's remote device settings.
                        SelectVideoDevice_Remote((IPAddress)device.Tag, (ushort)Appl.RemoteDev.PortControl, (ushort)Appl.RemoteDev.PortFrames);
                    }
                    else if (device.Name.StartsWith("MenuItem_Devices_Merged"))
                    {
                        SelectVideoDevice_Merged();
                    }
                }
                else if (device.Name.StartsWith("MenuItem_Devices_Remote"))
                {
                    // A remote entry that is not the clicked item may still hold the clicked
                    // connect item in its submenu, so its children are searched by name.
                    var remoteDevice = (ToolStripMenuItem)device;
                    if (remoteDevice.DropDown != null && remoteDevice.DropDown.Items != null)
                    {
                        var remoteItems = remoteDevice.DropDown.Items;
                        for (var n = 0; n < remoteItems.Count; ++n)
                        {
                            var remoteItem = remoteItems[n];
                            // Only children whose name starts with the connect prefix trigger a
                            // connection; other submenu items with a matching name are ignored
                            // here.
                            if (remoteItem.Name == Item.Name && Item.Name.StartsWith("MenuItem_Devices_Remote_Connect"))
                            {
                                SelectVideoDevice_Remote((IPAddress)remoteItem.Tag, (ushort)Appl.RemoteDev.PortControl, (ushort)Appl.RemoteDev.PortFrames);
                            }
                        }
                    }
                }
            }

            // Runs whenever the loop finishes, including when no menu item matched.
            ConfigChanged(this, true, true);
        }
        /// <summary>
        /// Sets up a local capture device from its menu position. index is the menu position, not
        /// the device index, so RunTimeDevicesIndex is subtracted here. EnforceSelect is true when
        /// a graph was running before the switch.
        /// </summary>
        void SelectVideoDevice_Local(int index, bool EnforceSelect)
        {
            Appl.Settings.UsedDevType = DevType.Local;
            // Clearing both remote addresses keeps a stale remote target from being used by the
            // local graph.
            ConnectedRemoteDeviceAddress = null;
            ImagerFG.RemoteDeviceIPAddress = null;
            ImagerFG.VideoDeviceIndex = index - RunTimeDevicesIndex;
            ChooseLocalDevices(EnforceSelect);
            AfterChooseDevices(true);
        }
        /// <summary>
        /// Connects to a remote device. The address and both ports are stored on ImagerFG before
        /// any graph or remote connection is freed, because InitRemoteConnection reads them from
        /// there.
        /// </summary>
        void SelectVideoDevice_Remote(IPAddress address, ushort portControl, ushort portFrames)
        {
            Appl.Settings.UsedDevType = DevType.Local;
            ConnectedRemoteDeviceAddress = null;
            ImagerFG.RemoteDeviceIPAddress = address;
            ImagerFG.RemoteDevicePortControl = portControl;
            ImagerFG.RemoteDevicePortFrames = portFrames;
            ImagerFG.TearDownGraph();
            ImagerFG.FreeRemoteConnections();
            int width, height;
            unsafe
            {
                // A single connection series without waiting between tries; width and height
                // receive the reported frame size but are not used further in this method.
                InitRemoteConnection(false, &width, &height);
            }
            // The remote devices are chosen even if InitRemoteConnection returned false, since its
            // result is not checked.
            ImagerFG.ChooseRemoteDevices();
            AfterChooseDevices(true);
            RemoteConnectionConfig(true, true);
        }
        /// <summary>
        /// Switches to merged operation: the merger is initialised from ImagerMerger before
        /// ImagerFG chooses the merged devices and the merger configuration is applied.
        /// </summary>
        void SelectVideoDevice_Merged()
        {
            Appl.Settings.UsedDevType = DevType.Merged;
            InitMerger();
            ImagerFG.ChooseMergedDevices();
            AfterChooseDevices(true);
            MergerConfig();
        }
        /// <summary>
        /// Chooses the local audio device from its menu position with the same offset as the video
        /// path. ChooseLocalDevices returns whether audio was built, and that result is passed to
        /// AfterChooseDevices.
        /// </summary>
        void SelectAudioDevice(ToolStripItem Item)
        { 
            // ... Audio ...

            var list = MenuItem_Devices.DropDown.Items;
            for (var nd = RunTimeDevicesIndex; nd < list.Count; ++nd)
            {
                var device = list[nd];
                if (device.Name == Item.Name)
                {
                    ImagerFG.AudioDeviceIndex = nd - RunTimeDevicesIndex;
                    var AudioIsBuilt = ChooseLocalDevices(false);
                    AfterChooseDevices(AudioIsBuilt);
                }
            }
        }
        /// <summary>
        /// Releases the imager graph and its capture filters, remote connections and merger, then
        /// creates a fresh empty graph with InitGraph. With free set, the device menu is marked as
        /// needing to be filled again and the remote address and the device status bar fields are
        /// cleared.
        /// </summary>
        void FreeImager(bool free)
        {
            // The field is read into a local once so the null check and the Reset call act on the
            // same instance.
            var fic = formExtComm;
            if (fic != null)
                fic.Reset();

            // Teardown runs first because the filters, connections and merger released after it
            // are parts of the running graph.
            ImagerFG.TearDownGraph(free);
            ImagerFG.FreeCapFilters();
            ImagerFG.FreeRemoteConnections();
            ImagerFG.FreeMerger();
            ImagerFG.FreeGraph();
            ImagerFG.InitGraph();

            if (free)
            {
                DeviceMenuPopulated = false;
                ConnectedRemoteDeviceAddress = null;
                ImagerFG.RemoteDeviceIPAddress = null;

                StatusLabel_Text.Text = DeviceStatusString = "";
                StatusLabel_Text.ImageIndex = -1;
                StatusLabel_Position.Text = "";
                StatusLabel_Framerate.Text = "";
            }
        }
        /// <summary>
        /// Returns the result of ImagerFG.InitMerger for the form's ImagerMerger instance.
        /// </summary>
        bool InitMerger()
        {
            return ImagerFG.InitMerger(ImagerMerger);
        }
        /// <summary>
        /// Tries up to five times to open the remote connection, freeing any partial connection
        /// before each retry. With RemoteDevWait set, each try first sleeps
        /// RemoteDeviceReconnectWaitTime and then grows it by 500 ms while it is below 10000; from
        /// 9800 it becomes 10300 and then stops growing. The frame size is written through NewWidth
        /// and NewHeight by ImagerFG.
        /// </summary>
        unsafe bool InitRemoteConnection(bool RemoteDevWait, int* NewWidth, int* NewHeight)
        {
            var counter = 0;
            while (true)
            {
                // Nothing is freed on the first try, only after a failed one.
                if (counter != 0)
                    ImagerFG.FreeRemoteConnections();

                if (RemoteDevWait)
                {
                    Module1.Sleep((uint)RemoteDeviceReconnectWaitTime);
                    var newValue = RemoteDeviceReconnectWaitTime;
                    const int maxValue = 10000;
                    if (newValue < maxValue)
                        RemoteDeviceReconnectWaitTime = newValue + 500;
                }

                var result = ImagerFG.InitRemoteConnection(NewWidth, NewHeight);
                if (result)
                    return true;

                ++counter;
                // After the fifth failure the loop gives up and returns false.
                if (counter >= 5)
                    return false;
            }
        }
#endregion ... setup device ...

#region ... calibration file stuff ...

        /// <summary>
        /// Makes sure the selected video format has a frame rate the calibration lists for the
        /// current temperature range. Returns 1 when nothing was changed, because the current
        /// format already fits, no optics or range is found, the range lists no frame rates, or no
        /// format fits. Returns 0 after switching Conf.Settings.Videoformat to the first format
        /// that matches.
        /// </summary>
        int ValidateVideoFormat()
        {
            Range newRange;

            // In line-scanner sighting view with its own range, and while no show graph is built,
            // the alternate range is checked instead of the main one; the same condition picks the
            // range in the methods below.
            if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.UseTempRange)
            {
                newRange = Conf.Linescanner.AltSV.TempRange;
            }
            else
            {
                newRange = Conf.Settings.TempRange;
            }

            var tempRange = new Range(newRange);
            var nOptics = Effective.nOptics;
            if (nOptics < 0)
                return 1;
            var optics = Cali.Temperature.Optics[nOptics];

            var iosTemp = Cali.GetTempRangeIndex(Cali.GetOptics(nOptics), tempRange);
            // A negative index means the calibration has no entry for this range.
            if (iosTemp < 0)
                return 1;

            var itempRange = optics.TempRanges[iosTemp];
            var caliFramerate = itempRange.Framerates;
            if (caliFramerate != null && caliFramerate.Length != 0)
            {
                var cntVideoFormats = ImagerFG.GetVideoFormatCount();
                var cntFramerates = itempRange.Framerates.Length;
                
                // Look first if the currently selected videoformat can be used at this temperature range
				var vformats = ImagerFG.GetVideoConfig(ImagerFG.GetVideoFormatIndex(Conf.Settings.Videoformat));
                if (vformats != null)
                {
                    for (var nFramerate = 0; nFramerate < cntFramerates; ++nFramerate)
					{
                        // Only the low 16 bits of the format's FR are compared with the calibrated
                        // frame rate.
                        if (itempRange.Framerates[nFramerate].FR == ((int)vformats[0].FR & 65535))
                            return 1;
					}
                }

                // The outer loop runs over calibrated frame rates, so the earliest listed frame
                // rate wins; among formats the lowest index is chosen.
                for (var nFramerate = 0; nFramerate < cntFramerates; ++nFramerate)
                {
                    for (var nVideoFormat = 0; nVideoFormat < cntVideoFormats; ++nVideoFormat)
                    {
                        vformats = ImagerFG.GetVideoConfig(nVideoFormat);
                        if (vformats != null && itempRange.Framerates[nFramerate].FR == ((int)vformats[0].FR & 65535))
                        {
                            // SetVideoFormat applies the format on the imager and returns the
                            // value stored back in the configuration.
                            Conf.Settings.Videoformat = ImagerFG.SetVideoFormat(nVideoFormat);
                            return 0;
                        }
                    }
                }

                return 1;
            }
            else
            {
                return 1;
            }
        }
        /// <summary>
        /// The counterpart of ValidateVideoFormat: keeps the video format and looks for a
        /// temperature range of the current optics that supports its frame rate. Returns 1 when the
        /// current range already fits or nothing can be changed, and 0 after writing the first
        /// matching range into the active range setting.
        /// </summary>
        int ValidateTempRange()
        {
            var nOptics = Effective.nOptics;
            if (nOptics < 0)
                return 1;
            var optics = Cali.Temperature.Optics[nOptics];

            var nTempRange = Effective.nTempRange;
            if (nTempRange < 0)
                return 1;

            var tempRange = optics.TempRanges[nTempRange];
            var caliFramerate = tempRange.Framerates;
            if (caliFramerate != null && caliFramerate.Length != 0)
            {
                var cntVideoFormats = ImagerFG.GetVideoFormatCount();
                var cntFramerates = tempRange.Framerates.Length;
                var cntTempRanges = optics.TempRanges.Length;
                // An optics entry with no temperature ranges cannot be searched.
                if (cntTempRanges == 0)
                    return 1;

                // Look first if the currently selected videoformat can be used at this temperature range

                var vformats = ImagerFG.GetVideoConfig(ImagerFG.GetVideoFormatIndex(Conf.Settings.Videoformat));
                if (vformats != null)
                {
                    for (var nFramerate = 0; nFramerate < cntFramerates; ++nFramerate)
                    {
                        if (tempRange.Framerates[nFramerate].FR == ((int)vformats[0].FR & 65535))
                            return 1;
                    }

                    // The search starts at range 0, so the lowest-indexed range listing the
                    // format's frame rate is taken; the current range cannot match at this point
                    // because it was already checked above.
                    for (var nTempRange2 = 0; nTempRange2 < cntTempRanges; ++nTempRange2)
                    {
                        tempRange = optics.TempRanges[nTempRange2];
                        var cntFramerates2 = tempRange.Framerates.Length;
                        for (var nFramerate = 0; nFramerate < cntFramerates2; ++nFramerate)
                        {
                            if (tempRange.Framerates[nFramerate].FR == ((int)vformats[0].FR & 65535))
                            {
                                if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.UseTempRange)
                                {
                                    // The new range is written to whichever setting the
                                    // sighting-view condition selects, so the same range is read
                                    // back next time.
                                    Conf.Linescanner.AltSV.TempRange = new Range(tempRange.TempLo, tempRange.TempHi);
                                }
                                else
                                {
                                    Conf.Settings.TempRange = new Range(tempRange.TempLo, tempRange.TempHi);
                                }
                                return 0;
                            }
                        }
                    }
                }

                return 1;
            }
            else
            {
                return 1;
            }
        }
        /// <summary>
        /// Reapplies everything that depends on the optics or temperature range. If a temperature
        /// table is loaded and both match OldOptics and OldTempRange, it returns 0 at once.
        /// Otherwise it revalidates the video format, optionally reloads calibration, updates
        /// distortion correction, reference temperature, fusion rectangle, flag forecast and
        /// tooltips, and stores the current values as the new old ones. Returns a negative code
        /// when Cali is null and 0 otherwise.
        /// </summary>
        int OpticsOrTempRangeChanged(bool renewFlag)
        {
            if (Cali == null)
                return unchecked((int)0x80004003);

            Range newRange;
            if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.UseTempRange)
            {
                newRange = Conf.Linescanner.AltSV.TempRange;
            }
            else
            {
                newRange = Conf.Settings.TempRange;
            }
            var tempRange = new Range(newRange);

            // The early return is only taken once a temperature table is loaded; without one,
            // unchanged values still go through the full update.
            if (ImagerFG.TemperatureTableLoaded)
            {
                var oldTempRange = OldTempRange;
                if (oldTempRange != null && tempRange.op_Equality(oldTempRange))
                {
                    var oldOptics = OldOptics;
                    if (oldOptics != null && Conf.Settings.CurrentOptics.op_Equality(oldOptics))
                        return 0;
                }
            }

            {
                var oldTempRange = OldTempRange;
                if (oldTempRange != null && tempRange.op_Inequality(oldTempRange))
                {
                    // A new range may not support the current frame rate, so the format is checked
                    // before calibration is reloaded.
                    ValidateVideoFormat();
                }
            }

            if (renewFlag)
                InitCali(false, false, true);

            {
                var oldOptics = OldOptics;
                if (oldOptics != null && Conf.Settings.CurrentOptics.op_Inequality(oldOptics))
                {
                    // Distortion correction depends on the optics, so it is reset only when the
                    // optics changed.
                    ImagerFG.SetRadialDistortionCorrectionClipped(GetRadialDistortionCorrection(), Conf.Settings.ClipFormatPos);
                    ImagerFG.RadialDistortionWideMode = GetRadialDistortionWideMode();
                }
            }

            if (ImagerFG.IsPreviewingOrCapturing && Effective.Ref.Use && Conf.Settings.TRef.Source == TReferenceSource.FixedValue)
                SetEffectiveTReference(Conf.Settings.TRef.FixedValue, false);

            // The range is read again because ValidateVideoFormat and InitCali may have changed
            // the settings since the start.
            if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.UseTempRange)
            {
                newRange = Conf.Linescanner.AltSV.TempRange;
            }
            else
            {
                newRange = Conf.Settings.TempRange;
            }
            OldTempRange = new Range(newRange);

            {
                var oldOptics = OldOptics;
                // The fusion rectangle is recalculated only when the field of view changed and
                // visible imaging is in use; it reads OldOptics before it is replaced below.
                if (oldOptics != null && oldOptics.Fov != Conf.Settings.CurrentOptics.Fov && Conf.Settings.UseVisible)
                    CalculateFusionRect();
            }

            OldOptics = new OPTICS(Conf.Settings.CurrentOptics);

            if (ImagerFG.IsPreviewingOrCapturing && Cali != null)
            {
                OpticsAndTempRange_ToolTipText();

                var nOptics = Effective.nOptics;
                var optics = Cali.Temperature.Optics[nOptics];
                // Optics with a field of view above 20 use the separate debug switch for flag
                // forecast; the checkbox is kept in step with the chosen value.
                ImagerFG.FlagForecastEnable = optics.FOV > 20 ? Appl.Debug.FlagForecastEnable30 : Appl.Debug.FlagForecastEnable;
                if (toolControl != null)
                    toolControl.checkBoxFlagForecastEnable.Checked = ImagerFG.FlagForecastEnable;
            }

            SetShowADUs();

            // A flag renewal is scheduled only while previewing or capturing, when renewFlag is
            // set and not in calibration mode; an open flag is renewed at once as well as in two
            // seconds.
            if (ImagerFG.IsPreviewingOrCapturing && renewFlag && !IsCali)
            {
                if (FlagIsOpen)
                    RenewFlag();
                TimedRenewFlag(2);
            }

            return 0;
        }
        /// <summary>
        /// Builds the status bar tooltips for the optics and the temperature range from the
        /// effective calibration indices. It only acts while previewing or capturing and when
        /// calibration is loaded.
        /// </summary>
        void OpticsAndTempRange_ToolTipText()
        {
            if (ImagerFG.IsPreviewingOrCapturing)
            {
                var cali = Cali;
                if (cali != null)
                {
                    var nOptics = Effective.nOptics;
                    var newOptics = cali.Temperature.Optics[nOptics];
                    var tempRange = newOptics.TempRanges[Effective.nTempRange];

                    // Fixed optics get a different resource label; the focus type adds a suffix
                    // only for SF and CF.
                    var tooltip = rm.GetString(ImagerFG.IsFixedOptics ? "FixedOptics" : "Optics") + ": " + OpticsString(newOptics);

                    switch (newOptics.Focus)
                    {
                        case FocusId.SF:
                            tooltip += " " + rm.GetString("Str_SF");
                            break;

                        case FocusId.CF:
                            tooltip += " " + rm.GetString("Str_CF");
                            break;
                    }

                    StatusLabel_Optics.ToolTipText = tooltip;

                    // On G7 optics, temperature range index 0 is shown as sighting mode instead of
                    // a numeric range.
                    var tempRangeText = newOptics.IsG7 && Effective.nTempRange == 0 ? rm.GetString("Str_SightingMode") : TempRangeString(tempRange.TempLo, tempRange.TempHi);

                    var pifControlledTempRange_Text = "";
                    // A nonzero value means the range is set through the PIF: negative values are
                    // an analog input and positive a digital input, with the absolute value as the
                    // input number, so -2 gives "AI" with 2.
                    var pifControlledTempRange = Conf.Settings.PIF.IsExternalTempRange;
                    if (pifControlledTempRange != 0)
                    {
                        var textTemplate = rm.GetString("fStr_PIFcontrolled");
                        string pifText;
                        if (pifControlledTempRange < 0)
                        {
                            pifText = String.Format(textTemplate, "AI", -pifControlledTempRange);
                        }
                        else
                        {
                            pifText = String.Format(textTemplate, "DI", pifControlledTempRange);
                        }
                        pifControlledTempRange_Text = ", " + pifText;
                    }

                    StatusLabel_TempRange.ToolTipText = rm.GetString("TempRange") + ": " + tempRangeText + pifControlledTempRange_Text;
                }
            }
        }
        #endregion ... calibration file stuff ...

#region ... our main command interface ...

        /// <summary>
        /// Prepares the form after a device was set up and always returns true. It caches device
        /// values, arms the initial blackout timer, forces a full optics and range update, sets the
        /// TEC temperature, caps the display frame rate when needed and resets flag-related state.
        /// </summary>
        bool Init()
        {
            var init = true;

            PifSerialNumber = (uint)ImagerFG.PifSerialNumber;
            LimitFramerate = ImagerFG.LimitFramerate;

            if (init)
            {
                int nstep;
                if (ImagerFG.IsLocalOrEthernetDevice)
                {
                    // Local and Ethernet devices wait 15 seconds from hardware revision 5 on and
                    // 30 seconds below it; other devices wait 1 second.
                    nstep = (ImagerFG.HardwareRev >= 5) ? 15 : 30;
                }
                else
                {
                    nstep = 1;
                }

                // The configured IBOT caps the wait: IBOT 20 on revision 6 hardware gives 15 s, so
                // the timer and the progress bar maximum are 15000 ms.
                var secs = Appl.Main.IBOT < nstep ? Appl.Main.IBOT : nstep;
                InitialBlackoutTimer = (uint)secs * 1000;

                if (InitialBlackoutControl != null)
                    InitialBlackoutControl.progressBar.Maximum = (int)InitialBlackoutTimer;
                if (formExtComm != null)
                    formExtComm.InitCounter = (short)InitialBlackoutTimer;
                // The duration is turned into an absolute deadline on the timeGetTime clock, after
                // the progress bar and counter received the duration; a zero duration stays zero,
                // meaning no blackout.
                if (InitialBlackoutTimer != 0)
                    InitialBlackoutTimer = InitialBlackoutTimer + Module1.timeGetTime();

                // Placeholder old values so that the following OpticsOrTempRangeChanged call
                // compares the current configuration against them and not against values left from
                // the previous device.
                OldTempRange = new Range(-100f, -100f);
                OldOptics = new OPTICS(-1, OpticsId.FOV, null);

                OpticsOrTempRangeChanged(false);

                ImagerHID_SetTempTEC();
                
                if (LimitFramerate)
                    Conf.Settings.DisplayReducing.Framerate = Conf.Settings.DisplayReducing.Framerate < Module1.re ? Conf.Settings.DisplayReducing.Framerate : Module1.re;
                
                AfterInit = true;
                // The next flag-too-short report renews the flag after 1 second instead of 5.
                Fast_FlagTooShort_Response = true;
                if (toolFlagCheck != null)
                    toolFlagCheck.ResetCounter();
            }
            return init;
        }
        /// <summary>
        /// Imager callback for flag state changes. The UI part is queued with BeginInvoke; freezing
        /// the image and, on close, updating correction data happen here directly. The freeze
        /// handling is skipped in old-style flag renewal or when not previewing or capturing.
        /// </summary>
        void OnFlagState(ushort ImgIndex, TFlagState flagState, double LastTime, int LastCount)
        {
            BeginInvoke(new EventFlagState(InvokeOnFlagState), new object[] { (FlagState)flagState, LastTime, LastCount });

            if (!RenewFlagOldStyle && ImagerFG.IsPreviewingOrCapturing)
            {
                // Any state other than open freezes image 0 unless the debug switch forbids
                // freezing.
                var freeze = (flagState != TFlagState.fsOpen && !Appl.Debug.DontFreezeFlag);
                FlagIsOpen = flagState == TFlagState.fsOpen;
                if (freeze)
					ImagerFG.set_FreezeImage(0, true);
                else
                    ImagerFG.set_FreezeImage(0, false);

                if (flagState == TFlagState.fsClose)
                {
                    SetCorrectionData();
                }
            }
        }
        /// <summary>
        /// UI-side flag handler. Updates the flag button colour and status icon, tells the flag
        /// check tool only on an actual change, starts a pending recording once the flag opens, and
        /// extends the initial blackout deadline.
        /// </summary>
        void InvokeOnFlagState(FlagState FlagState, double LastTime, int LastCount)
        {
            var color = (FlagState == FlagState.Open ? SystemColors.ControlText : Color.Red);
            toolStripButton_Device_Flag.ForeColor = color;

            if (LastFlagState != FlagState)
            {
                if (toolFlagCheck != null)
                    toolFlagCheck.SetFlagState(FlagState, LastTime, LastCount);
            }
            LastFlagState = FlagState;

            switch (FlagState)
            {
                case FlagState.Open:
                    StatusLabel_Flag.ImageIndex = 6;
                    StatusLabel_Flag.ToolTipText = rm.GetString("Str_Pif_Opt_FlagOpen");
                    break;

                case FlagState.Close:
                    StatusLabel_Flag.ImageIndex = 8;
                    StatusLabel_Flag.ToolTipText = rm.GetString("Str_Pif_Opt_FlagClosed");
                    break;

                default:
                    StatusLabel_Flag.ImageIndex = 7;
                    StatusLabel_Flag.ToolTipText = rm.GetString("Str_Pif_Opt_FlagMoving");
                    break;
            }
            if (ImagerFG.IsPreviewingOrCapturing)
            {
                if (FlagState == FlagState.Open)
                {
                    if (StartRecordingPending)
                    {
                        StartRecordingPending = false;
                        Recording();
                    }

                    if (InitialBlackoutTimer_WaitOnTimedFlagOpen == 1)
                        InitialBlackoutTimer_WaitOnTimedFlagOpen = 0;
                }

                // While the blackout is active the deadline is pushed to at least 7000 ms divided
                // by the device frame rate plus 1000 ms from now: 50 fps gives 1140 ms. A frame
                // rate of 0 is treated as 1.
                if (InitialBlackoutTimer != 0)
                {
                    var framerate = ImagerFG.FramerateDevice;
                    var f = framerate != 0 ? framerate : 1.0;
                    var n = (uint)(7000.0 / f) + 1000;
                    var tempResult = Module1.timeGetTime();
                    if (InitialBlackoutTimer - tempResult < n)
                        InitialBlackoutTimer = tempResult + n;
                }
            }
        }
        /// <summary>
        /// Imager callback for error codes. While the configuration changes, frame timeout, frame
        /// dropped, flag timeout and flag too short are dropped without any reaction. All other
        /// codes are queued for InvokeOnError.
        /// </summary>
        bool OnError(ushort ImgIndex, ushort ImagerError, uint Data)
        {
            if (IsConfigChanging)
            {
                switch (ImagerError)
                {
                    case 256:
                    case 257:
                    case 512:
                    case 513:
                        return false;

                    default:
                        break;
                }
            }

            BeginInvoke(new EventError(InvokeOnError), new object[] { ImagerError, Data });

            switch (ImagerError)
            {
                case 257:
                case 512:
                    {
						// For frame dropped and flag timeout the callback returns false only when
						// no blackout is running, no configuration is being flashed and freezing
						// is allowed; in every other case for these codes it returns true.
						var result = !(InitialBlackoutTimer == 0 && FlashingConfigurationState == FlashConfigurationState.Inactive && !Appl.Debug.DontFreezeFlag);
                        return result;
                    }
            }
            return false;
        }
        /// <summary>
        /// Reports imager errors in the UI: text for the message list, an event log entry, and for
        /// some codes a notifier, a timed flag renewal or a dialog. Most codes are ignored during
        /// the initial blackout.
        /// </summary>
        void InvokeOnError(ushort ImagerError, uint Data)
        {
            switch (ImagerError)
            {
                case 512:   // Flag Timeout
                    {
                        // A flag timeout during blackout, while flashing, or with freezing
                        // switched off is ignored; otherwise the image is unfrozen and the button
                        // colour reset.
                        if (InitialBlackoutTimer != 0 || FlashingConfigurationState != FlashConfigurationState.Inactive || Appl.Debug.DontFreezeFlag)
                            break;

                        var text = rm.GetString("Err_FlagTimeout");
                        toolStripButton_Device_Flag.ForeColor = SystemColors.ControlText;
                        ImagerFG.set_FreezeImage(0, false);
                        Debug.WriteLine(text);
                        if (Messages != null)
                            Messages.Add(6, text, NotifierMessagePriority.Error);
                        EventLog(EventSource.Dev, "FlagTimeout", NotifierMessagePriority.Error);
                        break;
                    }

                case 256:   // Frame Timeout
                    {
                        if (InitialBlackoutTimer != 0 || FlashingConfigurationState != FlashConfigurationState.Inactive || Block_FrameTimeout)
                            break;

                        var text = rm.GetString("Err_FrameTimeout");
                        if (Messages != null)
                            Messages.Add(6, text, NotifierMessagePriority.Severe);

                        // Frame timeouts are shown in the message list for all devices but written
                        // to the event log only for local devices.
                        if (!ImagerFG.IsLocalDevice)
                            break;

                        EventLog(EventSource.Dev, "FrameTimeout", NotifierMessagePriority.Severe);
                        break;
                    }

                case 257:   // Frame Dropped
                    if (InitialBlackoutTimer == 0 && FlashingConfigurationState == FlashConfigurationState.Inactive && !Block_FrameTimeout && Appl.Main.LogDroppedFrames && ImagerFG.IsLocalOrEthernetDevice)
                    {
                        EventLog(EventSource.Dev, "FrameDropped", NotifierMessagePriority.Warning, Data, false);
                    }
                    break;

                case 513: // ReportFlagTooShort;
                    {
                        if (InitialBlackoutTimer != 0)
                            break;

                        var text = rm.GetString("Err_FlagTooShort");
                        Debug.WriteLine(text);
                        if (Messages != null)
                            Messages.Add(3, text, NotifierMessagePriority.Warning);
                        EventLog(EventSource.Dev, "FlagTooShort", NotifierMessagePriority.Warning);
                        // The first report after Init renews the flag in 1 second, later ones in
                        // 5.
                        var nSecs = !Fast_FlagTooShort_Response ? 5 : 1;
                        TimedRenewFlag(nSecs);
                        Fast_FlagTooShort_Response = false;
                        break;
                    }

                case 514:
                    {
                        // The PIF EEPROM checksum report is only handled from hardware revision 20
                        // on and with a positive PIF serial number; the message and notifier are
                        // also skipped for proprietary PIF or after a missing-cable notice.
                        if (ImagerFG.HardwareRev < 20)
                            break;

                        var sn = ImagerFG.PifSerialNumber;
                        if (sn <= 0)
                            break;

                        if (!IsNotified_NoPifCable && !Conf.Settings.PIF.ProprietaryPIF && Messages != null)
                        {
                            var msg = String.Format(rm.GetString("Err_PifEEPROM_Checksum"), sn);
                            Messages.Add(5, msg, NotifierMessagePriority.Error);
                            Notifier(msg, 3000);
                        }
                        EventLog(EventSource.Pif, "PifEEPROM", NotifierMessagePriority.Error, 1, true, new Object[] { sn });
                        break;
                    }

                case 515:   // ReportRecordMetaDataFailed
                    {
                        if (InitialBlackoutTimer != 0)
                            break;

                        var text = rm.GetString("Err_RecordingMetadata");
                        Debug.WriteLine(text);
                        if (Messages != null)
                            Messages.Add(3, text, NotifierMessagePriority.Error);
                        EventLog(EventSource.File, "RecMetadata", NotifierMessagePriority.Error);
                        break;
                    }

                case 516:   // ReportPifCommunicationFailure
                    {
                        if (InitialBlackoutTimer != 0)
                            break;

                        if (Messages != null)
                            Messages.Add(3, "Pif Communication Error", NotifierMessagePriority.Error);
                        EventLog(EventSource.Pif, "PifCommunication", NotifierMessagePriority.Error);
                        break;
                    }

                case 518:   // ReportNoPifCable
                    {
                        var text = rm.GetString("Err_PifNotFound");
                        if (Messages != null)
                            Messages.Add(5, text, NotifierMessagePriority.Error);
                        EventLog(EventSource.Pif, text, NotifierMessagePriority.Error);
                        Notifier(rm.GetString("Err_NoPifCable"), 3000);
                        break;
                    }

                case 517:   // Missing SkimRatio
                    {
                        var serialNumber = (uint)ImagerFG.Serialnumber;
                        // The dialog appears at most once per serial number in a row, since the
                        // serial number is remembered; a serial number of 0 never shows it.
                        if (serialNumber != 0 && MissingSkimRatio_SerialNumber != serialNumber)
                        {
                            MissingSkimRatio_SerialNumber = serialNumber;
                            var dialog = new FormMessage(rm, String.Format(rm.GetString("Err_MissingInformation"), serialNumber), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null, false, new ConfigAppl.Msg(true, DialogResult.No, false));
                            if (dialog.ShowDialog(this) == DialogResult.Yes)
                            {
                                // Yes starts the calibration file check and download.
                                CheckCaliFilesAndDownload(true, true);
                            }
                        }
                        break;
                    }

                default:
                    break;
            }
        }
        /// <summary>
        /// Reacts to auto-skim events from the imager.
        /// </summary>
        void InvokeOnAutoSkimOperation(AutoSkimOperation operation)
        {
            switch (operation)
            {
                case AutoSkimOperation.DirectSkimRunning:
                    // During a direct skim the blackout is extended by 2 s unless the blackout
                    // panel is being created.
                    if (!CheckCreatingInitialBlackoutPanel())
                        ExtendInitialBlackoutTimer(2000);
                    break;

                case AutoSkimOperation.IntervalBasedRenew:
                    // Value 2 marks a renewal started by the interval; InvokeOnFlagState clears
                    // the marker only when it is 1.
                    InitialBlackoutTimer_WaitOnTimedFlagOpen = 2;
                    RenewFlag();
                    // Setting RenewFlagTimed to MaxValue before TimedRenewFlag appears to clear
                    // any pending timed renewal so the new delay of 3 seconds takes effect; the
                    // same order is used for bias changes.
                    RenewFlagTimed = DateTime.MaxValue;
                    TimedRenewFlag(3);
                    ExtendInitialBlackoutTimer(2000);
                    break;

                case AutoSkimOperation.BiasChange:
                    if (Conf.Settings.AutoFlag.ForceAfterBiasChange)
                    {
                        RenewFlagTimed = DateTime.MaxValue;
                        // The configured interval is used as a positive number of seconds whatever
                        // its sign.
                        TimedRenewFlag(Math.Abs(Conf.Settings.AutoFlag.IntervalAfterBiasChange));
                    }
                    // BiasChangeSignal stays set until the BiasChange_done event, and the PIF
                    // status is refreshed at both ends.
                    BiasChangeSignal = true;
                    SetPIFBiasChangeStatus();
                    break;

                case AutoSkimOperation.BiasChange_done:
                    BiasChangeSignal = false;
                    SetPIFBiasChangeStatus();
                    break;

                default:
                    break;
            }
        }
        #endregion ... our main command interface ...
    }
}
