/*
 * Starts live preview or recording on the imager's filter graph, then loads the calibration and
 * measurement settings that go with it. DoPreview and DoCapture each build and start a graph,
 * apply the startup configuration, and then call InitCali. InitCali fills the shared Effective
 * values from one of four sources: merged-device playback metadata, the configuration, recording
 * metadata or snapshot metadata. When calibration files are found, or are not needed, it applies
 * emissivity, transmissivity, ambient and reference temperature, and it reads optics, temperature
 * range and fusion data from Cali into ImagerFG. IsCaliDataLoaded is cleared at each start and set
 * only once InitCali has finished that work.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml.Serialization;
using System.Resources;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using WeifenLuo.WinFormsUI.Docking;
using DordeLio.FilterGraph;
using DordeLio.Helper;
using DordeLio.Merger;
using NorviVo;
using DordeLio.Temperature;

namespace DordeLio
{
    public partial class FormMain : Form
    {
        #region Merged from FormMain_events and FormMain_functions

        /// <summary>
        /// Builds a plain preview graph with the linescanner off and sets a neutral status label.
        /// It does not start the preview and does not load calibration.
        /// </summary>
        private void DoPreview_HIDonly()
        {
            IsCaliDataLoaded = false;
            ImagerFG.LinescannerEnable = false;
            ImagerFG.BuildPreviewGraph(true);
            BlockAlarm = true;

            ConfigStartupValues();

            RemainingTasksForPreviewAndCapture();
            StatusLabel_Text.Text = DeviceStatusString;
            Color c;
            StatusLabel_Text.BackColor = c = SystemColors.Control;
            Color b;
            StatusLabel_Text.ForeColor = b = SystemColors.ControlText;
            StatusLabel_Text.ToolTipText = "No video capture device";
        }

        /// <summary>
        /// Builds and starts the preview graph, chooses between Fast Capture II and the normal
        /// graph, and decides where calibration comes from. It then loads calibration through
        /// InitCali and sets the effective emissivity, transmissivity, ambient and reference
        /// values. ForceInitHID is passed through to whichever graph build runs.
        /// </summary>
        private void DoPreview(bool ForceInitHID)
        {
            IsCaliDataLoaded = false;
            DoConfigChanged = true;

            // The linescanner runs in preview only when it is enabled and sighting view is off.
            ImagerFG.LinescannerEnable = Conf.Linescanner.Enable && !Conf.Linescanner.SightingView;
            ImagerFG.LinescannerCongiguration.HistoryTime = Conf.Linescanner.HistoryTimePrevRec;

            // The event grabber is enabled when a configuration exists and its trigger mode is
            // anything other than Off.
            ImagerFG.EventGrabberEnable =
                ((Conf != null)
                 && (Conf.Settings.EventGrabber.Mode
                     != EventGrabber.TriggerMode.Off)) ? true : false;

            if (Conf.Recording.UseFastCaptureII)
            {
                ImagerFG.FastCaptureModeSelect = FastCaptureMode.FastCaptureII;
                currentFastCaptureMode = FastCaptureMode.FastCaptureII;

                // Filter Graph build with Image-Queue
                ImagerFG.FastCaptureImageQueue_TriggerTrackState_Set = 0;
                // The analog and digital PIF channel counts and the pretrigger queue time are
                // assigned before the build call that follows.
                ImagerFG.FastCapture_PIFAICount = (ushort)Conf.Settings.PIF.In.Channel.Length;
                ImagerFG.FastCapture_PIFDICount = (ushort)Conf.Settings.PIF.InDig.Channel.Length;
                ImagerFG.SetFastCaptureImageQueueTime = Conf.Recording.PretriggerTime;
                ImagerFG.BuildPreviewGraphFastCaptureII(ForceInitHID);

                ImagerFG.get_RecordingReducing(0);
            }
            else
            {
                ImagerFG.FastCaptureModeSelect = FastCaptureMode.Off;
                currentFastCaptureMode = FastCaptureMode.Off;

                ImagerFG.BuildPreviewGraph(ForceInitHID);

            }
            BlockAlarm = true;

            ConfigStartupValues();
            ImagerFG.StartPreview();

            // The pause comes after StartPreview and before the hardware revision, firmware and
            // device type are read below.
            Module1.Sleep(100);

            // Calibration is taken from the device only for the listed hardware revision bands.
            // The upper bounds are exclusive, so for example 3199 itself is not included. A device
            // must also report DevType.Local or firmware 3018 or later. The tests below can only
            // switch this off, never on.
            DownloadCaliFromDevice =
                ( (ImagerFG.HardwareRev >= 3000 && ImagerFG.HardwareRev < 3199)
                    || (ImagerFG.HardwareRev >= 3350 && ImagerFG.HardwareRev < 3399)
                    || (ImagerFG.HardwareRev >= 3800 && ImagerFG.HardwareRev < 3999)
                    || (ImagerFG.HardwareRev >= 4000 && ImagerFG.HardwareRev < 4199))
               && (ImagerFG.DeviceType == DevType.Local || ImagerFG.FirmwareRev >= 3018) ? true : false;

            // The 4000–4198 band needs IsXi1MCaliFromDevice as well. Without it the download flag
            // is cleared even though the band test passed.
            if (ImagerFG.HardwareRev >= 4000 && ImagerFG.HardwareRev < 4199)
            {
                if (IsXi1MCaliFromDevice == false)
                {
                    DownloadCaliFromDevice = false;
                }
            }
            // In temperature mode, calibration is never downloaded from the device.
            if (ImagerFG.TemperatureMode)
            {
                DownloadCaliFromDevice = false;
            }
            // The negated download flag is passed as the second argument. When the device supplies
            // calibration, this argument is false.
            CheckCaliFilesAndDownload(false, !DownloadCaliFromDevice);
            RemainingTasksForPreviewAndCapture();
            StatusLabel_Text.Text = "  " + DeviceStatusString;
            // Index 10 marks an Ethernet device, 9 a local device, and -1 means no image.
            StatusLabel_Text.ImageIndex = (short)(ImagerFG.IsEthernetDevice
                                                   ? 10
                                                   : (ImagerFG.IsLocalDevice
                                                      ? 9
                                                      : -1));

            InitCali(false, false, false);
            SetEffectiveEmissivity(GetEmissivityFixedValue());
            SetEffectiveTransmissivity(Conf.Settings.Transmissivity);

            // The configured fixed ambient temperature takes priority over the device's internal
            // reading.
            SetEffectiveTAmbient(Conf.Settings.UseFixedTAmb ? Conf.Settings.FixedTAmb : InternalTAmbient());

            // A fixed reference value is applied only for the FixedValue source. The false
            // argument is passed through as it stands.
            if (Conf.Settings.TRef.Source == ConfigConf.TReferenceSource.FixedValue)
            {
                SetEffectiveTReference(Conf.Settings.TRef.FixedValue, false);
            }

            EffectiveValues ev;
            // With referencing active, the emissivity is taken from the last stored value for the
            // current temperature range and the product of transmissivity and emissivity. For
            // example, 0.9 × 0.95 gives a key of 0.855.
            if ((ev = Effective).Ref.Use)
            {
                SetEffectiveEmissivityByReferencing(Appl.Settings.Get_LastEmiss((ev).TempRange, (float)(ev.Transmissivity * ev.Emissivity)).Emiss);
            }

            Color c;
            StatusLabel_Text.BackColor = c = SystemColors.Control;
            Color b;
            StatusLabel_Text.ForeColor = b = SystemColors.ControlText;

            RecentFGAction.Mode = FGMode.Preview;

            // For a merged device, the tooltip lists each member as serial, width×height@framerate
            // plus the hertz unit. An example is "   #123 640x480@30" followed by the unit string.
            // Serial numbers and VideoConfigs are read with the same index.
            if (ImagerFG.IsPreviewingOrCapturing && ImagerFG.IsMergedDevice)
            {
                string ts = rm.GetString("Str_MergedDevice") + ":\n";
                if (ImagerMerger != null && ImagerMerger.SerialNumbers != null && ImagerMerger.SerialNumbers.Length > 0)
                {
                    for (int ii = 0; ii < ImagerMerger.SerialNumbers.Length; ii++)
                    {
                        VideoCfg vc = ImagerMerger.VideoConfigs[ii];
                        ts += string.Format("   #{0} {1}x{2}@{3}{4}\n",
                                    ImagerMerger.SerialNumbers[ii],
                                    vc.Width,   // horizontal
                                    vc.Height,  // vertical
                                    vc.Framerate, units.Hertz);
                    }
                }
                StatusLabel_Text.ToolTipText = ts;
            }
            else
            {
                StatusLabel_Text.ToolTipText = null;
            }

            CheckFlagOperation();

            // DoConfigChanged was set at the start of this method. ConfigChanged runs only if the
            // flag is still set at this point.
            if (DoConfigChanged)
            {
                ConfigChanged(this, false, true);
            }
        }

        /// <summary>
        /// Builds and starts the recording graph, with the configuration serialized in
        /// ConfigStream. It writes the current Effective values into the recording metadata and
        /// then reloads calibration. Display and file reduction settings are adjusted before the
        /// graph is built.
        /// </summary>
        private void DoCapture(MemoryStream ConfigStream)
        {
            IsCaliDataLoaded = false;
            Reducing recdisp = new Reducing(Conf.Settings.DisplayReducing);
            Reducing recfile = new Reducing(Conf.Recording.RecordingReducing);

            // If file reduction is off, the file framerate is set to the device maximum.
            if (recfile.Mode == ReduceMode.Off)
            {
                recfile.Framerate = DeviceMaxFramerate;
            }
            // With LimitFramerate on, the display framerate is capped at 9. For example, 25
            // becomes 9 and 6 stays 6. Any reduction mode that is Off switches to Skip. The file
            // framerate itself is not capped here.
            if (LimitFramerate)
            {
                double f = recdisp.Framerate;
                recdisp.Framerate = ((f < 9) ? f : 9);
                if (recdisp.Mode == ReduceMode.Off)
                {
                    recdisp.Mode = ReduceMode.Skip;
                }
                if (recfile.Mode == ReduceMode.Off)
                {
                    recfile.Mode = ReduceMode.Skip;
                }
            }
            // The previous capture file is deleted before the graph that writes it is built.
            DeleteFile(ImagerFG.CaptureFile);

            Radiometric = true;

            // Unlike preview, the capture linescanner also needs no show graph to be built.
            ImagerFG.LinescannerEnable = (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && !Conf.Linescanner.SightingView);
            ImagerFG.LinescannerCongiguration.HistoryTime = Conf.Linescanner.HistoryTimePrevRec;

            ImagerFG.BuildCaptureGraph(
                        Radiometric,
                        IsGPS,
                        recdisp,
                        recfile,
                        ConfigStream,
                        (ushort)Conf.Settings.PIF.In.Channel.Length,
                        (ushort)Conf.Settings.PIF.InDig.Channel.Length);

            ConfigStartupValues();

            if (Radiometric)
            {
                // Emissivity and transmissivity are stored as thousandths, truncated to int. For
                // example, 0.5 is stored as 500.
                ImagerFG.RecMD_Emissivity = (int)(Effective.Emissivity * 1000);
                ImagerFG.RecMD_Transmissivity = (int)(Effective.Transmissivity * 1000);
                ImagerFG.RecMD_TAmb = (int)Effective.TAmb;
                // Temperatures are stored as tenths of a degree with an offset of 1000, rounded
                // and kept in 16 bits. For example, a TRef of 25.0 gives 250 + 1000.5 = 1250.5,
                // stored as 1250. Without referencing the value is 0.
                ImagerFG.RecMD_TRef = (int)(Effective.Ref.Use ? ((uint)(Effective.Ref.TRef * 10 + 1000.5) & 0xffff) : 0);
                ImagerFG.RecMD_TempChip = Effective.Temps.Chip;
                ImagerFG.RecMD_TempFlag = Effective.Temps.Flag;
                ImagerFG.RecMD_TempBox = Effective.Temps.Box;
                ImagerFG.RecMD_TempOptics = Effective.Temps.Optics;
                ImagerFG.RecMD_TempRangeIndex = Effective.nTempRange;
                ImagerFG.RecMD_OpticsIndex = Effective.nOptics;
                // The range limits use the same encoding. For example, a minimum of -20 gives -200
                // + 1000.5 = 800.5, stored as 800, and a maximum of 120 is stored as 2200.
                ImagerFG.RecMD_TempMinRange = (int)(((uint)(Effective.TempRange.Min * 10 + 1000.5)) & 0xffff);
                ImagerFG.RecMD_TempMaxRange = (int)(((uint)(Effective.TempRange.Max * 10 + 1000.5)) & 0xffff);
                ImagerFG.RecMD_TempRangeDecimal_CaliValue = Effective.TemprangeDecimal;
                ImagerFG.RecMD_Optics = Effective.Optics.Fov;
                ImagerFG.RecMD_TemperatureTableParams = Effective.TableParams;
            }

            BlockAlarm = true;
            ImagerFG.StartCapture();


            CheckFlagOperation();

            // The recording start time is taken after StartCapture has returned.
            DateTime now = DateTime.Now;
            RecordingStartTime = now;
            RemainingTasksForPreviewAndCapture();
            StatusLabel_Text.Text = RecordingStatusString;
            Dirty = DirtyMode.recording;

            InitCali(false, false, false);

            RecentFGAction.Mode = FGMode.Capture;
        }

        /// <summary>
        /// Fills Effective from the source that matches the graph state and looks up calibration
        /// files. When files are found, or are not needed, it applies the measurement parameters
        /// and reads the calibration tables into ImagerFG. It does nothing when no graph is built.
        /// It returns early for a live device that reports serial 0, for a non-radiometric
        /// playback, and for a graph state it does not recognize.
        /// </summary>
        private void InitCali(bool initImagerCD, bool ReimportCalifiles, bool ResendCalifiles)
        {
            if (ImagerFG.IsAnyGraphBuilt)
            {
                bool checkedFiles = true;
                // Cali is cleared first, so every later check of Cali sees only what this call
                // loads.
                Cali = null;
                String[] califiles = null;

                if (IsDebug && toolTempTable != null)
                {
                    toolTempTable.ClearTables(true);
                }

                // TemprangeDecimal starts at 1 and is later overwritten by metadata or by the
                // value ImagerFG reports.
                Effective.TemprangeDecimal = 1;

                if (ImagerFG.IsPreviewingOrCapturing)
                {
                    // While a merged master is playing, the live values come from the merged
                    // playback metadata instead of the configuration.
                    if (ImagerMerger != null && ImagerMerger.MasterIsPlaying == true)
                    {
                        DordeLio.FilterGraph.SnapshotMetadata smm = ImagerFG.MergedPlaymetadata;
                        Effective.Optics = new OPTICS((int)smm.Optics, OpticsId.FOV, null);
                        Effective.nOptics = (sbyte)smm.OpticsIndex;
                        // Stored range values are decoded as (value − 1000) × 0.1. For example,
                        // 800 gives -20.0 and 2200 gives 120.0.
                        Effective.TempRange = new Range((float)((smm.TempMinRange - 1000) * 0.1f), (float)((smm.TempMaxRange - 1000) * 0.1f));
                        Effective.nTempRange = (sbyte)smm.TempRangeIndex;
                        Effective.TemprangeDecimal = smm.TempRangeDecimal;
                        Effective.TableParams = new TemperatureTableParams(smm.T1, smm.T3, smm.E1, smm.E3, smm.Lambda, smm.NormtableIndex, smm.NormtableFactor);
                    }
                    else
                    {
                        // From configuration build 1170 on, optics and range come directly from
                        // the configuration, with the index fields set to -1. Older builds supply
                        // only the indexes, with a placeholder FOV of -1 and a range of (-100,
                        // -100).
                        if (Conf.Version.Build >= 1170)
                        {
                            if (Effective.KeepAutonomousOpticsAndTempRange == false)
                            {
                                Effective.Optics = Conf.Settings.CurrentOptics;
                                Effective.nOptics = -1;
                                // The alternative sighting-view range is used only when the
                                // linescanner is enabled, no show graph is built, sighting view is
                                // on and AltSV.UseTempRange is set.
                                Effective.TempRange = new Range(
                                    ((Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.UseTempRange)
                                        ? Conf.Linescanner.AltSV.TempRange
                                        : Conf.Settings.TempRange));
                                Effective.nTempRange = -1;
                            }
                            else
                            {
                                // The keep flag lasts for one call: it leaves placeholders here
                                // and then clears itself.
                                Effective.Optics = new OPTICS(-1, OpticsId.FOV, null);
                                Effective.TempRange = new Range(-100, -100);
                                Effective.KeepAutonomousOpticsAndTempRange = false;
                            }
                        }
                        else
                        {
                            Effective.Optics = new OPTICS(-1, OpticsId.FOV, null);
                            Effective.nOptics = Conf.Settings.nOptics;
                            Effective.TempRange = new Range(-100, -100);
                            Effective.nTempRange = (sbyte)((Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.UseTempRange)
                                                            ? Conf.Linescanner.AltSV.nTempRange
                                                            : Conf.Settings.nTempRange);
                        }
                        Effective.TableParams = new TemperatureTableParams();
                    }
                    // A serial number of 0 from the live device ends the method before any
                    // calibration is loaded.
                    Effective.SerNum = (int)ImagerFG.Serialnumber;
                    if (Effective.SerNum == 0)
                    {
                        return;
                    }
                }
                else if (ImagerFG.IsPlaying)
                {
                    if (Radiometric == false)
                    {
                        return;
                    }
                    // The loop spins without sleeping until the recording metadata reports a
                    // non-zero serial or timeGetTime passes 5000 beyond its start value. After the
                    // timeout the serial may still be 0.
                    uint now, then;
                    then = now = Module1.timeGetTime();

                    if (Module1.timeGetTime() < (then + 5000))
                    {
                        while ((ImagerFG.RecMD_Serialnumber == 0) && (Module1.timeGetTime() < (then + 5000)))
                        {
                        }
                    }
                    Effective.SerNum = (int)ImagerFG.RecMD_Serialnumber;

                    Effective.nOptics = -1;
                    Effective.nTempRange = -1;

                    Effective.Optics = new OPTICS((int)ImagerFG.RecMD_Optics, OpticsId.FOV, null);
                    Effective.TempRange = new Range((float)((ImagerFG.RecMD_TempMinRange - 1000) * 0.1f), (float)((ImagerFG.RecMD_TempMaxRange - 1000) * 0.1f));
                    // With the extended range mode off, the extended range is a copy of the normal
                    // range. Otherwise it is decoded from the metadata with the same
                    // offset-and-tenths rule.
                    Effective.ExtendedTempRange = (Conf.Main.ExtTempRangeMode == ExtendedTempRangeMode.Off)
                        ? new Range(Effective.TempRange)
                        : new Range((float)((ImagerFG.RecMD_ExtendedTempMinRange - 1000) * 0.1f), (float)((ImagerFG.RecMD_ExtendedTempMaxRange - 1000) * 0.1f));
                    Effective.TemprangeDecimal = ImagerFG.RecMD_TempRangeDecimal_EffValue;
                    Effective.TableParams = new TemperatureTableParams(ImagerFG.RecMD_TemperatureTableParams);
                }
                else if (ImagerFG.IsShowing)
                {
                    DordeLio.FilterGraph.SnapshotMetadata meta = ImagerFG.Metadata;
                    Effective.SerNum = (int)meta.Serialnumber;
                    Effective.nOptics = -1;
                    Effective.nTempRange = -1;

                    Effective.Optics = new OPTICS((int)meta.Optics, OpticsId.FOV, null);
                    Effective.TempRange = new Range((float)((meta.TempMinRange - 1000) * 0.1f), (float)((meta.TempMaxRange - 1000) * 0.1f));
                    Effective.ExtendedTempRange = (Conf.Main.ExtTempRangeMode == ExtendedTempRangeMode.Off)
                        ? new Range(Effective.TempRange)
                        : new Range((float)((meta.ExtendedTempMinRange - 1000) * 0.1f), (float)((meta.ExtendedTempMaxRange - 1000) * 0.1f));
                    Effective.TemprangeDecimal = meta.TempRangeDecimal;
                    Effective.TableParams = new TemperatureTableParams(meta.T1, meta.T3, meta.E1, meta.E3, meta.Lambda, meta.NormtableIndex, meta.NormtableFactor);
                }
                else
                {
                    return;
                }

                // First referencing is requested for a non-show linescanner in any mode other than
                // Continuous.
                if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.Mode != DordeLio.ConfigConf.LSMode.Continuous)
                {
                    LinescannerFirstReferencing = true;
                }
                else
                {
                    LinescannerFirstReferencing = false;
                }
                // Calibration files are looked up only for a live device outside temperature mode
                // whose table parameters have no norm table index and no lambda. Otherwise
                // checkedFiles is cleared, and the block below runs without files.
                if (Effective.TableParams.NormtableIndex <= 0 && Effective.TableParams.Lambda <= 0 && !ImagerFG.IsPlaying && !ImagerFG.IsShowing && !ImagerFG.TemperatureMode)
                {
                    califiles = GetCaliFilenames(ReimportCalifiles);
                }
                else
                {
                    checkedFiles = false;
                }

                // The block is skipped only when a file lookup was made and it returned null.
                if (califiles != null || checkedFiles == false)
                {
                    if (ImagerFG.IsPreviewingOrCapturing)
                    {
                        if (initImagerCD)
                        {
                            Init();
                        }
                    }
                    else if (ImagerFG.IsPlaying)
                    {
                        // During playback, each parameter is taken from the Playing settings when
                        // its Use flag is set, and otherwise from the recording metadata.
                        // Emissivity and transmissivity are decoded from thousandths, and the
                        // temperatures with the offset-and-tenths rule.
                        SetEffectiveEmissivity(Conf.Playing.UseEmissivity
                            ? Conf.Playing.Emissivity
                            : ImagerFG.RecMD_Emissivity / 1000.0);
                        SetEffectiveTransmissivity(Conf.Playing.UseTransmissivity
                            ? Conf.Playing.Transmissivity
                            : ImagerFG.RecMD_Transmissivity / 1000.0);
                        SetEffectiveTAmbient(Conf.Playing.UseTAmb
                            ? Conf.Playing.TAmb
                            : ((ImagerFG.RecMD_TAmb - 1000) * 0.1f));
                        SetEffectiveTReference((float)((ImagerFG.RecMD_TRef - 1000) * 0.1f), false);
                        if (checkedFiles)
                        {
                            CheckCalifileWithDatafile(califiles[0]);
                        }

                        // A recorded fusion rectangle with non-zero width and height replaces the
                        // configured one. Otherwise the configured rectangle is used. The same
                        // rectangle is applied to both index 0 and index 1.
                        System.Drawing.RectangleF r = ImagerFG.RecMD_Fusion_Rect;
                        if (r.Width != 0 && r.Height != 0)
                        {
                            Conf.Settings.Fusion.Rect = r;
                        }
                        else
                        {
                            r = Conf.Settings.Fusion.Rect;
                        }
                        SetFusionRect(r, Conf.Settings.Fusion.Dist, 0);
                        SetFusionRect(r, Conf.Settings.Fusion.Dist, 1);
                    }
                    else if (ImagerFG.IsShowing)
                    {
                        SetEffectiveEmissivity(Conf.Playing.UseEmissivity
                            ? Conf.Playing.Emissivity
                            : (ImagerFG.Metadata.Emissivity / 1000.0));
                        SetEffectiveTransmissivity(Conf.Playing.UseTransmissivity
                            ? Conf.Playing.Transmissivity
                            : (ImagerFG.Metadata.Transmissivity / 1000.0));
                        SetEffectiveTAmbient(Conf.Playing.UseTAmb
                            ? Conf.Playing.TAmb
                            : ((ImagerFG.Metadata.TAmb - 1000) * 0.1f));
                        SetEffectiveTReference((float)((ImagerFG.Metadata.TRef - 1000) * 0.1f), false);
                        if (checkedFiles)
                        {
                            CheckCalifileWithDatafile(califiles[0]);
                        }

                        // Snapshot fusion corners are stored in units of 1/10000. For example, X0
                        // of 2500 and X1 of 7500 give X = 0.25 and Width = 0.5.
                        System.Drawing.RectangleF r = new System.Drawing.RectangleF();
                        r.X = ImagerFG.Metadata.Fusion_X0 * 0.0001f;
                        r.Y = ImagerFG.Metadata.Fusion_Y0 * 0.0001f;
                        r.Width = ImagerFG.Metadata.Fusion_X1 * 0.0001f - r.X;
                        r.Height = ImagerFG.Metadata.Fusion_Y1 * 0.0001f - r.Y;
                        if (r.Width != 0 && r.Height != 0)
                        {
                            Conf.Settings.Fusion.Rect = r;
                        }
                        else
                        {
                            r = Conf.Settings.Fusion.Rect;
                        }
                        SetFusionRect(r, Conf.Settings.Fusion.Dist, 0);
                        SetFusionRect(r, Conf.Settings.Fusion.Dist, 1);
                    }
                    SetEffectiveTemps();
                    if (formExtComm != null)
                    {
                        formExtComm.CALI = Cali;
                    }
                    if (Cali != null)
                    {
                        if (WriteCaliToFile)
                        {
                            Cali.Save();
                        }
                        if (ImagerFG.HasClippedFormat)
                        {
                            ImagerFG.ClippedFormatPosition = Conf.Settings.ClipFormatPos;
                        }

                        // nOptics and nTempRange index the calibration's optics list and that
                        // optic's temperature ranges. The entries found then replace the optics
                        // and ranges set above.
                        int i = Effective.nOptics;
                        ConfigCali.OpticsDef OPD = Cali.Temperature.Optics[i];
                        ConfigCali.TemperatureRange trd = OPD.TempRanges[Effective.nTempRange];

                        Effective.Optics = new OPTICS(OPD.FOV, OPD.OptId, OPD.Text);
                        Effective.TempRange = new Range(trd.TempLo, trd.TempHi);
                        Effective.ExtendedTempRange = new Range(trd.TempLoExt, trd.TempHiExt);
                        Effective.Framerate = GetEffectiveFramerate();
                        Effective.FramerateText = GetEffectiveFramerateText();
                        // Assigning through the ref writes OPD.Fusion straight into
                        // Effective.Fusion. The same happens with VisOptics below.
                        ref TFusion fs = ref Effective.Fusion;
                        fs = OPD.Fusion;
                        ref VisOpticsDef gb = ref Effective.VisOptics;
                        gb = Cali.Main.VisOptics;
                        // Fusion geometry is set again when fusion is active or overlays are tuned
                        // for performance. It is computed from the distance when DistMode is on,
                        // and otherwise taken from the configured rectangle.
                        if (ImagerFG.FusionActive || Conf.Main.OptimizeOvl == DordeLio.ConfigConf.Optimization.Perf)
                        {
                            if (Conf.Settings.Fusion.DistMode)
                            {
                                CalculateFusionRect();
                            }
                            else
                            {
                                SetFusionRect(Conf.Settings.Fusion.Rect, Conf.Settings.Fusion.Dist, 0);
                                SetFusionRect(Conf.Settings.Fusion.Rect, Conf.Settings.Fusion.Dist, 1);
                            }
                        }

                        EffectiveValues eff = Effective;
                        OPTICS o = eff.Optics;
                        ImagerFG.SetOpticsTemprangeAndFramerate(o.Fov, o.Text, trd.TempLo, trd.TempHi, eff.Framerate, eff.FramerateText);
                        ImagerFG.SetExtTemprangeMode(Conf.Main.ExtTempRangeMode);
                        ImagerFG.LoadCaliFields();

                        // The TEC temperature is set when the device is not in calibration mode or
                        // its hardware revision is in the 2100–2198 or 4000–4198 band.
                        if (!IsCali || ((ImagerFG.HardwareRev >= 2100 && ImagerFG.HardwareRev < 2199) || ImagerFG.HardwareRev >= 4000 && ImagerFG.HardwareRev < 4199))
                        {
                            ImagerHID_SetTempTEC();
                        }

                        // The table parameters and decimal value are read back from ImagerFG after
                        // the table loads, and they replace the ones set earlier.
                        ImagerFG.LoadTemperatureTable();
                        Effective.TableParams = ImagerFG.GetTemperatureTableParams();
                        Effective.TemprangeDecimal = (ushort)ImagerFG.TemprangeDecimal_EffValue;

                        Cali.Main.ReduceFlagCycles((ushort)ImagerFG.FramerateDevice);

                        if (ImagerFG.IsPreviewingOrCapturing)
                        {
                            if (toolFlagCheck != null)
                            {
                                toolFlagCheck.ExpectedFlagCycles = Cali.Main.FlagCycles;
                            }
                            // Missing files are offered for resending only to a remote device
                            // whose server build is 1007 or later, and only after the user
                            // confirms.
                            if (ResendCalifiles && ImagerFG.IsRemoteDevice && ImagerFG.RemoteDeviceServerVersion.Build >= 1007)
                            {
                                if (ImagerFG.RemoteDevice_MissingCalifile != null && ImagerFG.RemoteDevice_MissingCalifile.Length > 0)
                                {
                                    string msg = string.Format(rm.GetString("Err_RemoteDevCalifiles"), Effective.SerNum);
                                    string[] sa = new string[] { "Str_OverwriteExistingFiles" };
                                    FormMessage fm = new FormMessage(rm, msg, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, sa, false, Appl.Messages.MsgRemoteCalifilesSend);
                                    if (fm.ShowMessage(this, true) == DialogResult.Yes)
                                    {
                                        SendCaliFilesToRemoteDevice(Effective.SerNum, Appl.Messages.MsgRemoteCalifilesSend.Opt);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Outside live preview or capture, no flag cycles are expected.
                            if (toolFlagCheck != null)
                            {
                                toolFlagCheck.ExpectedFlagCycles = 0;
                            }
                        }
                    }
                    SetStatusLabels();
                    ResetToolDigitalFlow();
                    UpdateTempTimeDiagram(ImagerFG.IsPlayGraphBuilt == false);
                    if (toolGraph != null)
                    {
                        toolGraph.Init();
                    }
                    // The temperature table and correction data are applied only when a box
                    // temperature is known, meaning it is non-zero.
                    if (Effective.Temps.Box != 0)
                    {
                        SetTemperatureTable(Appl.Debug.ShowADUs, true);
                        SetCorrectionData();
                    }
                    // IsCaliDataLoaded is set before DoPickTemp runs.
                    IsCaliDataLoaded = true;
                    DoPickTemp();
                    // With FlagMode_MinTime set, the countdown is the configured minimum interval
                    // but never below 5. For example, 12 gives 12 and 3 gives 5. Without that
                    // setting it is always 5.
                    FlagCountDown = (uint)(FlagMode_MinTime ? ((Conf.Settings.AutoFlag.MinInterval > 5) ? Conf.Settings.AutoFlag.MinInterval : 5) : 5);
                    // A flag after initialization is forced only when no initial blackout is
                    // running and the external PIF check passes.
                    if (InitialBlackoutTimer == 0 && Check_IsPIFExternal(false))
                    {
                        ForceFlagAfterInit(Conf.Settings.AutoFlag.IntervalAfterInit);
                    }
                }
                // Ranges, the parameter text and the ADU display are refreshed whenever a graph is
                // built, even if no calibration files were found.
                SetRanges(Appl.Debug.ShowADUs);
                toolControl.SetTempParamsText(Effective.TableParams);
                SetShowADUs();
            }

        }
        #endregion
    }
}
