/*
 * Drives the process interface outputs and the displays tied to it. Analog and digital output
 * channels are written through ImagerFG from the configuration, either from BiasChangeSignal or
 * from each channel's ManualSignal flag; a checkbox handler updates one channel's flag and then
 * rewrites every manual channel. The status label summarises the analog and digital input values.
 * The remaining methods build the autonomous-mode settings from Conf, Cali and Effective, rebuild
 * the video canvases after a display restart, set up linescanner slit detection, pick the radial
 * distortion correction for the current optics, mirror debug switches into the tool panel and move
 * a measure area with its polygon.
 */
using DordeLio.Helper;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace DordeLio
{
    public partial class FormMain
    {
        /// <summary>
        /// Writes every output channel whose mode is BiasChangeStatus; channels in other modes are
        /// skipped. Analog channels get AlarmVoltage while BiasChangeSignal is true and
        /// NoAlarmVoltage otherwise.
        /// </summary>
        private void SetPIFBiasChangeStatus()
        {
            for (int ch = 0; ch < Conf.Settings.PIF.Out.Channel.Length; ch++)
            {
                ConfigConf.PIFoutChannel PIFOut = Conf.Settings.PIF.Out.Channel[ch];
                if (PIFOut.Mode == ConfigConf.PifOutMode.BiasChangeStatus)
                {
                    ushort voltage = ((BiasChangeSignal) ? PIFOut.AlarmVoltage : PIFOut.NoAlarmVoltage);
                    // The array position, cast to byte, is passed as the hardware channel number.
                    ImagerFG.SetPifAO(voltage, (byte)ch);
                }
            }
            for (int chDig = 0; chDig < Conf.Settings.PIF.OutDig.Channel.Length; chDig++)
            {
                ConfigConf.PIFoutDigitalChannel PIFOutDig = Conf.Settings.PIF.OutDig.Channel[chDig];
                if (PIFOutDig.Mode == ConfigConf.PifOutDigitalMode.BiasChangeStatus)
                {
                    // The output is low when the signal equals LowActive. For example, signal true
                    // with LowActive true gives 0, so the line is driven low; signal true with
                    // LowActive false gives 1, so it is driven high.
                    byte LogHigh = (BiasChangeSignal == PIFOutDig.LowActive) ? (byte)0 : (byte)1;
                    ImagerFG.SetPifDO(LogHigh != 0, (byte)chDig);
                }
            }
        }
        /// <summary>
        /// Takes the channel number from the checkbox name. It skips three characters from the last
        /// underscore, so "_AO" or "_DO" is followed by digits: for "cb_AO2", LastIndexOf gives 2
        /// and Substring(5) gives "2". If no digits follow, int.Parse throws a FormatException.
        /// </summary>
        private void SetPIFManualSignal(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(CheckBox))
            {
                CheckBox cb = (CheckBox)sender;
                ConfigConf.PIFSection PIF = Conf.Settings.PIF;
                int pos = cb.Name.LastIndexOf('_');
                if (pos >= 0)
                {
                    int ch = int.Parse(cb.Name.Substring(pos + 3));
                    if (ch != -1)
                    {
                        if (cb.Name.Contains("_AO"))
                        {
                            // The flag is stored only for an existing channel that is in
                            // ManualSignal mode; otherwise the configuration is left unchanged.
                            if (ch < PIF.Out.Channel.Length && PIF.Out.Channel[ch].Mode == ConfigConf.PifOutMode.ManualSignal)
                            {
                                PIF.Out.Channel[ch].ManualSignal = cb.Checked;
                            }
                        }
                        else if (cb.Name.Contains("_DO"))
                        {
                            if (ch < PIF.OutDig.Channel.Length && PIF.OutDig.Channel[ch].Mode == ConfigConf.PifOutDigitalMode.ManualSignal)
                            {
                                PIF.OutDig.Channel[ch].ManualSignal = cb.Checked;
                            }
                        }
                    }
                }
            }
            // Runs even when the sender is not a checkbox or the name holds no underscore, so all
            // manual outputs are rewritten from the stored flags.
            SetPIFManualSignals();
        }

        /// <summary>
        /// Uses the same analog and digital mapping as SetPIFBiasChangeStatus, but reads each
        /// channel's own ManualSignal instead of the shared bias-change signal.
        /// </summary>
        private void SetPIFManualSignals()
        {
            ConfigConf.PIFSection PIF = Conf.Settings.PIF;
            for (int ch = 0; ch < PIF.Out.Channel.Length; ch++)
            {
                ConfigConf.PIFoutChannel PIFOut = PIF.Out.Channel[ch];
                if (PIFOut.Mode == ConfigConf.PifOutMode.ManualSignal)
                {
                    ushort voltage = ((PIFOut.ManualSignal) ? PIFOut.AlarmVoltage : PIFOut.NoAlarmVoltage);
                    ImagerFG.SetPifAO(voltage, (byte)ch);
                }
            }
            for (int chDig = 0; chDig < PIF.OutDig.Channel.Length; chDig++)
            {
                ConfigConf.PIFoutDigitalChannel PIFOutDig = PIF.OutDig.Channel[chDig];
                if (PIFOutDig.Mode == ConfigConf.PifOutDigitalMode.ManualSignal)
                {
                    byte LogHigh = (PIFOutDig.ManualSignal == PIFOutDig.LowActive) ? (byte)0 : (byte)1;
                    ImagerFG.SetPifDO(LogHigh != 0, (byte)chDig);
                }
            }
        }

        /// <summary>
        /// Builds the label only for an external PIF; otherwise the label keeps its previous text.
        /// </summary>
        private void SetStatusLabelPIF()
        {
            string text0 = "";
            ConfigConf.PIFSection PIF = Conf.Settings.PIF;
            if (PIF.IsExternalPIF)
            {
                ushort[] inAnalog = Effective.PIFAI;
                // The channel count is the smaller of the configured channel count and the number
                // of received values, so indexing inAnalog stays in range.
                int chMaxAn = (PIF.In.Channel.Length < inAnalog.Length) ? PIF.In.Channel.Length : inAnalog.Length;
                bool moreAch = (chMaxAn > 3);
                int chMaxAn2 = (chMaxAn < 3) ? chMaxAn : 3;
                for (int ch = 0; ch < chMaxAn2; ch++)
                {
                    // Raw values are in hundredths of a volt: 1234 is shown as "12.34V". At most
                    // three values are shown, and " ..." marks that more exist.
                    text0 = text0 + String.Format("{0}{1:0.00}V", (ch == 0) ? "PIF(AI)=" : "; ", inAnalog[ch] * 0.01);
                }
                if (moreAch)
                {
                    text0 += " ...";
                }
                uint inDigital = Effective.PIFDI;
                int chMaxDi = (PIF.InDig.Channel.Length < Effective.PIFDICount) ? PIF.InDig.Channel.Length : Effective.PIFDICount;
                for (int ch = 0; ch < chMaxDi; ch++)
                {
                    if (ch == 0)
                    {
                        text0 += " PIF(DI)=";
                    }
                    // Bit ch of PIFDI is channel ch, printed from bit 0 upward. For example, PIFDI
                    // = 5 with three channels gives "101".
                    string value = ((inDigital & (1 << ch)) != 0) ? "1" : "0";
                    text0 += value;
                }
                StatusLabel_PIFin.Text = text0;
            }
        }

        /// <summary>
        /// Does nothing unless Conf exists and the filter graph allows autonomous mode. For
        /// emissivity, ambient temperature and reference temperature, Source 1 marks that a PIF
        /// input channel supplies the value, using the section's slope factor and offset. The fixed
        /// values are always copied across.
        /// </summary>
        private void ConfigAutonomousSettings()
        {
            if (Conf != null)
            {
                FilterGraph.AutonomousConfig AC = new FilterGraph.AutonomousConfig();
                FilterGraph.TDordeLioFilterGraph fg = ImagerFG;
                if (fg != null && fg.AllowAutonomousMode)
                {
                    ConfigConf.SettingsSection Settings = Conf.Settings;
                    ConfigConf.PIFinSection PIFIn = Settings.PIF.In;
                    for (int ch = 0; ch < PIFIn.Channel.Length; ch++)
                    {
                        ConfigConf.PifInMode inMode = PIFIn.Channel[ch].Mode;
                        if (inMode == ConfigConf.PifInMode.Emissivity)
                        {
                            AC.Emissivity.Source = 1;
                            AC.Emissivity.SlopeFactor = PIFIn.EmissSlope.Factor;
                            AC.Emissivity.SlopeOffset = PIFIn.EmissSlope.Offset;
                        }
                        else if (inMode == ConfigConf.PifInMode.TAmb)
                        {
                            AC.TAmbient.Source = 1;
                            AC.TAmbient.SlopeFactor = PIFIn.TAmbSlope.Factor;
                            AC.TAmbient.SlopeOffset = PIFIn.TAmbSlope.Offset;
                        }
                        else if (inMode == ConfigConf.PifInMode.TRef)
                        {
                            AC.TReference.Source = 1;
                            AC.TReference.SlopeFactor = PIFIn.TRefSlope.Factor;
                            AC.TReference.SlopeOffset = PIFIn.TRefSlope.Offset;
                        }
                    }
                    AC.Emissivity.FixedValue = Settings.Emissivity;
                    AC.Transmissivity.FixedValue = Settings.Transmissivity;
                    AC.TAmbient.FixedValue = Settings.FixedTAmb;
                    AC.TReference.FixedValue = Settings.TRef.FixedValue;
                    FilterGraph.AutonomousConfigEntry entry3 = AC.TAmbient;
                    // When no PIF channel supplies the ambient temperature and the fixed value is
                    // not in use, the entry's Source is set to 2.
                    if ((entry3.Source == 0) && !(Settings.UseFixedTAmb))
                    {
                        entry3.Source = 2;
                    }
                    FilterGraph.AutonomousConfigEntry entry4 = AC.TReference;
                    if ((entry4.Source == 0) && (Settings.TRef.Source == ConfigConf.TReferenceSource.FixedValue))
                    {
                        entry4.Source = 2;
                    }
                    // The measure area, fitting mode and consider flag for the reference
                    // temperature are sent only when a source is set.
                    if (AC.TReference.Source != 0)
                    {
                        AC.TReferenceMeasureAreaIndex = (byte)Settings.TRef.MeasuringObject;
                        AC.TReferenceFittingMode = (byte)Settings.TRef.FitMode;
                        AC.TReferenceConsiderFlag = true;
                    }
                    AC.TempTEC_Mode = (byte)Settings.TChipOp.Mode;
                    AC.TempTEC_FixedValue = Settings.TChipOp.FixedValue;
                    ConfigConf.FlagAutomatic AFlag = Settings.AutoFlag;
                    AC.FlagAutomatic_Enable = AFlag.Enable;
                    // An interval that is not enabled is sent as 0.
                    AC.FlagAutomatic_MinInterval = (AFlag.UseMinInterval) ? AFlag.MinInterval : 0;
                    AC.FlagAutomatic_MaxInterval = (AFlag.UseMaxInterval) ? AFlag.MaxInterval : 0;
                    ConfigCali.Config cali = Cali;
                    EffectiveValues eff = Effective;
                    if (cali != null && eff != null)
                    {
                        ConfigCali.OpticsDef[] optics = cali.Temperature.Optics;
                        int nOptics = eff.nOptics;
                        int i2 = optics.Length - 1;
                        // Clamps the optics index into 0 to length−1. For example, nOptics 5 with
                        // three optics entries gives index 2.
                        AC.OpticsIndex = (byte)Math.Max(Math.Min(nOptics, i2), 0);
                        int i3 = optics[AC.OpticsIndex].TempRanges.Length - 1;
                        int nTempRange = eff.nTempRange;
                        // The temperature range is clamped against the ranges of the optics just
                        // selected, not the ones chosen by nOptics.
                        AC.TemprangeIndex = (byte)Math.Max(Math.Min(nTempRange, i3), 0);
                    }
                    AC.VideoFormatIndex = (byte)fg.GetVideoFormatIndex(Settings.Videoformat);
                    fg.SetAutonomousSettings(AC);
                }
            }
        }

        /// <summary>
        /// The flag is marshalled as a one-byte bool. Without a forced rebuild, only the graph
        /// restart is done. After a rebuild, zoom, canvases 0 to 2, IR canvas settings, window
        /// sizes and the fusion rectangles (scale 1.0) are applied again in this order.
        /// </summary>
        private void RestartDisplayFilterGraph([MarshalAs(UnmanagedType.U1)] bool ForceRebuild)
        {
            ImagerFG.RestartDisplayFilterGraph(ForceRebuild);
            if (ForceRebuild)
            {
                ImagerFG.SetVideoZoom(0, mainDockContent.ImagerZoomRect);
                SetupVideoCanvas(0);
                SetupVideoCanvas(1);
                SetupVideoCanvas(2);
                ConfigVideoCanvasIR(0);
                ConfigVideoCanvasIR(1);
                SetVideoWindowSize(0, true, false);
                SetVideoWindowSize(1, true, false);
                SetVideoWindowSize(2, true, false);
                ImagerFG.SetFusionRect(0, Conf.Settings.Fusion.Rect, 1.0f);
                ImagerFG.SetFusionRect(1, Conf.Settings.Fusion.Rect, 1.0f);
            }
        }

        private void ConfigLinescannerSlit()
        {
            ConfigConf.LinescannerSection LS = Conf.Linescanner;
            // Auto-detection is on only when the linescanner is enabled, the show graph is not
            // built and auto-detect is configured.
            LS.AutoDetect.Enabled = ((LS.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.IsAutoDetect) ? 1 : 0) != 0;
            LS.AutoDetect.Horizontal = ((int)(LS.SrcOrientation == ConfigConf.Orientation.AutoHorz ? 1 : 0)) != 0;
            // Any mode other than Continuous counts as triggered.
            int flag2 = (LS.Mode == ConfigConf.LSMode.Continuous) ? 0 : 1;
            LS.AutoDetect.Triggered = flag2 != 0;
            // LocationChanged is cleared before the settings are handed to the detector.
            LS.AutoDetect.LocationChanged = false;
            ImagerFG.ConfigLinescannerSlitDetector(LS.AutoDetect);
        }

        /// <summary>
        /// Returns the calibrated correction of the current optics only when calibration data
        /// exists, the debug switch is on, the mode for that optics is not Off and the device is
        /// not merged; in every other case it returns a new RDC. Effective.nOptics is used here as
        /// an index without clamping.
        /// </summary>
        private RDC GetRadialDistortionCorrection()
        {
            if (Cali != null)
            {
                if (Appl.Debug.RadialDistEnable)
                {
                    RadDistCorrMode mode = Conf.Settings.Get_RadialDistortionMode(Cali.Temperature.Optics[Effective.nOptics].FOV, Cali.Temperature.Optics[Effective.nOptics].OptId);
                    if ((mode != RadDistCorrMode.Off) && !ImagerFG.IsMergedDevice)
                    {
                        return Cali.Temperature.Optics[Effective.nOptics].Rdc;
                    }
                }
            }
            return new RDC();
        }

        /// <summary>
        /// Uses the same conditions as GetRadialDistortionCorrection, but returns true only for the
        /// Wide mode.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool GetRadialDistortionWideMode()
        {
            if (Cali != null)
            {
                if (Appl.Debug.RadialDistEnable)
                {
                    RadDistCorrMode mode = Conf.Settings.Get_RadialDistortionMode(Cali.Temperature.Optics[Effective.nOptics].FOV, Cali.Temperature.Optics[Effective.nOptics].OptId);
                    if ((mode == RadDistCorrMode.Wide) && !ImagerFG.IsMergedDevice)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the debug settings into the tool panel; the combo boxes are selected by each
        /// enum's integer value. Nothing happens while toolControl is null.
        /// </summary>
        private void ToolCommandSettingChanged()
        {
            if (toolControl != null)
            {
                toolControl.comboBoxAutoSkimPI.SelectedIndex = (int)Appl.Debug.SkimMode;
                toolControl.comboBoxAutoSkimXI80.SelectedIndex = (int)Appl.Debug.SkimModeXI80;
                toolControl.comboBoxAutoSkimXI400.SelectedIndex = (int)Appl.Debug.SkimModeXI400;
                toolControl.checkBoxEnableSoS.Checked = Appl.Debug.EnableSoS;
                toolControl.checkBoxCorrectionEnable.Checked = Appl.Debug.CorrEnable;
                toolControl.checkBoxDistanceCorrectionEnable.Checked = Appl.Debug.DistanceCorrEnable;
                toolControl.checkBoxDeadPixelCorrEnable.Checked = Appl.Debug.DPCorrEnable;
                toolControl.checkBoxFlagForecastEnable.Checked = Appl.Debug.FlagForecastEnable;
                toolControl.checkBoxRadialDistCorr.Checked = Appl.Debug.RadialDistEnable;
            }
        }

        /// <summary>
        /// Moves the measure area to NewLocation and shifts its polygon by the same amount, then
        /// redraws.
        /// </summary>
        private void MeasureAreaLocationChanged(object sender, int index, Point NewLocation)
        {
            ConfigConf.MeasuringObject MO = Conf.Measuring.Objects[index];
            ConfigFile.Rect MA_rect = MO.MRect;
            // The offset must be taken before MRect is overwritten. For example, a move from
            // (10,20) to (15,18) gives (5,−2), which is added to every polygon point.
            Size diff = new Size(NewLocation.X - MA_rect.X, NewLocation.Y - MA_rect.Y);
            MO.MRect.X = NewLocation.X;
            MO.MRect.Y = NewLocation.Y;
            ConfigFile.Polygon MA_poly = MO.MPoly;
            if (MA_poly != null)
            {
                Point[] array = MA_poly.Points;
                if (array != null)
                {
                    for (int ch = 0; ch < array.Length; ch++)
                    {
                        array[ch] = Point.Add(array[ch], diff);
                    }
                    Size resIR = ImagerFG.get_SourceResolutionIR(0);
                    // The relative rectangle is recalculated from the new MRect against the IR
                    // source resolution of canvas 0.
                    ConfigFile.RectF rect = global::Program.ToRelative(MO.MRect, resIR);
                    MO.MRectF.X = rect.X;
                    MO.MRectF.Y = rect.Y;
                    MO.MRectF.Width = rect.Width;
                    MO.MRectF.Height = rect.Height;
                }
            }
            // Secondary objects sit on canvas 1 and others on canvas 0; canvas 2 is always set up
            // again as well.
            int canvas = ((!MO.SecondaryObject) ? 0 : 1);
            SetupVideoCanvas(canvas);
            SetupVideoCanvas(2);
            UpdateMeasureAreas(true, true, false, true, false);
        }
    }
}
