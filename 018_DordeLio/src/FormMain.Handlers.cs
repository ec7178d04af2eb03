/*
 * Event handlers and helpers of the main form that turn menu, toolbar, tool-window, timer and
 * video-panel events into changes of the shared settings in Conf and Appl, then pass them on to
 * the imager object ImagerFG. Most checkbox and combo handlers follow one pattern: copy the
 * control's state into Appl.Debug or Conf, then call ConfigChanged(this, true, true).
 * ConfigStartupValues, SetAutoRangeMode and the PIF status helpers copy the stored settings onto
 * ImagerFG. The screen-capture handler works as a toggle: the same command starts a recording or
 * stops the one that is running. The fusion skew handlers work in a fixed order: adjust saves a
 * snapshot, then write stores the result in the calibration or cancel restores the snapshot.
 */
namespace DordeLio
{
    using DordeLio.ConfigAppl;
    using DordeLio.ConfigCali;
    using DordeLio.ConfigConf;
    using DordeLio.FastScreenCapture;
    using DordeLio.FilterGraph;
    using DordeLio.Temperature;
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class FormMain : Form
    {
        /// <summary>
        /// Stops a running capture and returns at once; otherwise it checks the temp filename,
        /// forces a .wmv extension and starts a capture in the mode chosen in
        /// Conf.CaptureScreenConf.
        /// </summary>
        private void MenuItem_File_CaptureScreen_Record_Click(System.Object sender, System.EventArgs e)
        {
            //wmv-capturing active ?, stop it now
            if (Appl.Main.captureScreenIsActive)
            {
                //FastScreenCapture
                currentScreenCapture.StopScreenCapture();
                return;
            }

            // The name must contain a dot, because the extension swap below cuts at
            // LastIndexOf("."); without a dot that returns -1 and Substring would throw.
            if (Conf.CaptureScreenConf.TempFilename == null || !Conf.CaptureScreenConf.TempFilename.Contains("."))
            {
                Notifier(rm.GetString("Str_ScreenCapturewrongTempfile"));
                return;
            }

            // Both the toolbar button and the menu item are disabled while a capture is being
            // started, so they cannot be clicked again during the start.
            toolStripButton_File_CaptureScreen_Record.Enabled = false;
            MenuItem_File_CaptureScreen_Record.Enabled = false;

            Appl.Main.captureScreenIsActive = false;

            string wmvFilename;
            // Any name that contains ".wmv" anywhere is kept unchanged. Otherwise everything from
            // the last dot onward is replaced, e.g. "C:\cap\run1.avi" becomes "C:\cap\run1.wmv".
            // The new name is written back to the configuration, so it stays in use for later
            // captures.
            if (!Conf.CaptureScreenConf.TempFilename.Contains(".wmv"))
            {
                wmvFilename = Conf.CaptureScreenConf.TempFilename.Substring(0, Conf.CaptureScreenConf.TempFilename.LastIndexOf("."));
                wmvFilename += ".wmv";
                Conf.CaptureScreenConf.TempFilename = wmvFilename;
            }
            // In template mode the template name is refreshed from TemplateSample() before the
            // capture starts.
            if (Conf.CaptureScreenConf.fileMode == CaptureScreenFilenameMode.Template)
            {
                Conf.CaptureScreenConf.TemplateName = Conf.CaptureScreenConf.TemplateSample();
            }
            string filename = Conf.CaptureScreenConf.TempFilename;
            if (filename == null)
            {
                Notifier(rm.GetString("Str_ScreenCapturewrongTempfile"));
            }
            else
            {
                // ApplicationForm and ImagerOnly use the same desktop capture modes and differ
                // only in the last argument, 0 versus 1. Fullscreen uses the fullscreen modes.
                // CaptureCursor picks the _CURSOR variant of each mode. No capture starts for a
                // CaptureMode value not listed here.
                switch (Conf.CaptureScreenConf.CaptureMode)
                {
                    case CaptureScreenMode.ApplicationForm:
                        if (Conf.CaptureScreenConf.CaptureCursor)
                            currentScreenCapture.StartScreenCapture(filename,
                                Conf.CaptureScreenConf.Framerate,
                                FastScreenCapture.ScreenCapture.ScreenCaptureMode.CAP_DESKTOP_CURSOR,
                                0);
                        else
                            currentScreenCapture.StartScreenCapture(filename,
                                Conf.CaptureScreenConf.Framerate,
                                FastScreenCapture.ScreenCapture.ScreenCaptureMode.CAP_DESKTOP,
                                0);
                        break;

                    case CaptureScreenMode.Fullscreen:
                        if (Conf.CaptureScreenConf.CaptureCursor)
                            currentScreenCapture.StartScreenCapture(filename,
                                Conf.CaptureScreenConf.Framerate,
                                FastScreenCapture.ScreenCapture.ScreenCaptureMode.CAP_FULLSCREEN_CURSOR,
                                0);
                        else
                            currentScreenCapture.StartScreenCapture(filename,
                                Conf.CaptureScreenConf.Framerate,
                                FastScreenCapture.ScreenCapture.ScreenCaptureMode.CAP_FULLSCREEN,
                                0);
                        break;

                    case CaptureScreenMode.ImagerOnly:
                        if (Conf.CaptureScreenConf.CaptureCursor)
                            currentScreenCapture.StartScreenCapture(filename,
                                Conf.CaptureScreenConf.Framerate,
                                FastScreenCapture.ScreenCapture.ScreenCaptureMode.CAP_DESKTOP_CURSOR,
                                1);
                        else
                            currentScreenCapture.StartScreenCapture(filename,
                                Conf.CaptureScreenConf.Framerate,
                                FastScreenCapture.ScreenCapture.ScreenCaptureMode.CAP_DESKTOP,
                                1);
                        break;
                }
            }
        }


        private void MenuItem_File_Stop_Click(object sender, EventArgs e)
        {
            StopFile(true);
        }


        private void MenuItem_File_SetCaptureFile_Click(object sender, EventArgs e)
        {
        }

        private void MenuItem_File_Open_Click(object sender, EventArgs e)
        {
            FileOpen(false);
        }

        private void MenuItem_File_SaveCapturedVideo_Click(object sender, EventArgs e)
        {
            // Passes true only when the current recording is not a triggered one.
            SaveCaptureFile(!IsTriggeredRecording);
        }

        private void MenuItem_File_SaveTTData_Click(object sender, EventArgs e)
        {
            SaveTTDataFile();
        }

        private void MenuItem_Tools_Options_Click(object sender, EventArgs e)
        {
            DoOptionsDialog();
        }

        private void MenuItem_Tools_Measuring_Click(object sender, System.EventArgs e)
        {
            DoMeasuringDialog();
        }

        private void MenuItem_Tools_Extended_Remote_Click(object sender, EventArgs e)
        {
            DoRemoteDeviceDialog();
        }

        private void MenuItem_Tools_Merger_Click(object sender, EventArgs e)
        {
            DoMergedDeviceDialog();
        }

        private void MenuItem_Tools_Extended_RecordingBox_Click(object sender, EventArgs e)
        {
            DoRecordingBoxDialog();
        }

        private void MenuItem_Device_EthernetSettings_Click(object sender, EventArgs e)
        {
            DoTCPIPSettingsDialog();
        }

        private void MenuItem_Help_Lock_Click(object sender, EventArgs e)
        {
            DoLockDialog();
        }

        private void MenuItem_Tools_Linescanner_Config_Click(object sender, EventArgs e)
        {
            DoLinescannerDialog();
        }

        private void MenuItem_Tools_Linescanner_SightingView_Click(object sender, EventArgs e)
        {
            // Flips the sighting-view setting. Reads go through SightingView and writes through
            // IsSightingView.
            bool flag = !Conf.Linescanner.SightingView;
            Conf.Linescanner.IsSightingView = flag;
            // The display is forced to restart only while the linescanner is enabled, since
            // sighting view has no visible effect without it.
            if (Conf.Linescanner.Enable)
            {
                Conf.ForceRestartDisplay = true;
            }
            Enabling();
            // The menu state is refreshed first, then the code pauses before the configuration is
            // applied.
            Module1.Sleep(1000);
            ConfigChanged(this, true, true);
        }

        private void MenuItem_Tools_Extended_Calidata_ExtCal_Import_Click(object sender, EventArgs e)
        {
            ImportExtendedCalibration();
        }

        private void MenuItem_Tools_Extended_Calidata_ExtCal_Export_Click(object sender, EventArgs e)
        {
            ExportExtendedCalibration();
        }

        private void MenuItem_Tools_Extended_Calidata_ExtCal_Adjust_Click(object sender, EventArgs e)
        {
            DoExtendedCaliDialog();
        }

        private void MenuItem_Tools_Linescanner_Enable_Click(object sender, EventArgs e)
        {
            // Flips the linescanner enable flag. The display restart is forced only when sighting
            // view is off, which is the case where enabling changes the live display.
            bool flag = !Conf.Linescanner.Enable;
            Conf.Linescanner.IsEnable = flag;
            if (!Conf.Linescanner.SightingView)
            {
                Conf.ForceRestartDisplay = true;
            }
            Enabling();
            ConfigChanged(this, true, true);
        }

        private void toolVisVideo_VideoPanel_Resize(object sender, EventArgs e)
        {
            SetVideoWindowSize(MeasureCanvas.VisVideo, true, true);
        }

        private void dockPanel_Resize(object sender, EventArgs e)
        {
            SetVideoWindowSize(MeasureCanvas.Video, true, true);
        }

        private void dockPanel_StatusChanged(object sender, EventArgs e)
        {
            Enabling();
        }

        private void FormMain_Resize(object sender, System.EventArgs e)
        {
            SavePosition();
        }

        private void FormMain_Move(object sender, System.EventArgs e)
        {
            bool vis;
            SavePosition();
            // Class2Color frame processing runs only while the form is shown and not minimized.
            // Moving the form also updates the stored position and the screen coordinates of the
            // video.
            vis=this.Visible && WindowState!=FormWindowState.Minimized;
            ImagerFG.SetProcessFrames_Class2Color(vis);
            ScreenVideoCoordinates();
        }

        private void MainTimer_Tick(object sender, System.EventArgs e)
        {
            MainTimer();
        }

        private void timerOccasional_Tick(object sender, System.EventArgs e)
        {
            OccasionalTimer();
        }

        private void OnRenewFlag_Click(object sender, System.EventArgs e)
        {
            // Renewing the flag from the tool window reuses the Device menu handler.
            MenuItem_Device_Flag_Click(sender, e);
        }

        private void OnResetFlag_Click(object sender, System.EventArgs e)
        {
            ResetFlag();
        }

        private void OnInitImager_Click(object sender, System.EventArgs e)
        {
            Init();
        }

        private void OnShowADUs_CheckedChanged(object sender, System.EventArgs e)
        {
            // The same source choice as in SetAutoRangeMode: the linescanner's alternate
            // sighting-view range is used only when the linescanner is enabled, no show graph is
            // built, sighting view is on and that view has its own range scale. In every other
            // case the general settings are used.
            Range tempRangeScale;
            byte autoRangeMode;
            if (toolControl != null)
            {
                Appl.Debug.ShowADUs = toolControl.checkBoxShowADUs.Checked;
            }
            if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.UseTempRangeScale)
            {
                autoRangeMode = Conf.Linescanner.AltSV.AutoRangeMode;
                tempRangeScale = Conf.Linescanner.AltSV.TempRangeScale;
            }
            else
            {
                autoRangeMode = Conf.Settings.AutoRangeMode;
                tempRangeScale = Conf.Settings.TempRangeScale;
            }
            // In fixed-range mode (value 1) the range is re-announced for both video channels 0
            // and 1 before the ADU display switches, so the scale shown matches the new units.
            if (autoRangeMode == 1)
            {
                OnTempRangeChanged(0, 0, tempRangeScale.Min, tempRangeScale.Max);
                OnTempRangeChanged(0, 1, tempRangeScale.Min, tempRangeScale.Max);
            }
            SetShowADUs();
        }

        /// <summary>
        /// The correction checkboxes below all store their state in Appl.Debug. These are the
        /// fields that ConfigStartupValues copies onto ImagerFG. Each handler does nothing while
        /// toolControl is null.
        /// </summary>
        private void OnEnableSoS_CheckedChanged(object sender, System.EventArgs e)
        {
            if (toolControl != null)
            {
                Appl.Debug.EnableSoS = toolControl.checkBoxEnableSoS.Checked;
                ConfigChanged(this, true, true);
            }
        }

        private void OnCorrectionEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (toolControl != null)
            {
                Appl.Debug.CorrEnable = toolControl.checkBoxCorrectionEnable.Checked;
                ConfigChanged(this, true, true);
            }
        }

        private void OnDistanceCorrectionEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (toolControl != null)
            {
                Appl.Debug.DistanceCorrEnable = toolControl.checkBoxDistanceCorrectionEnable.Checked;
                ConfigChanged(this, true, true);
            }
        }

        private void OnDeadPixelCorrEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (toolControl != null)
            {
                Appl.Debug.DPCorrEnable = toolControl.checkBoxDeadPixelCorrEnable.Checked;
                ConfigChanged(this, true, true);
            }
        }

        private void OnDynDeadPixelCorrEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (toolControl != null)
            {
                Appl.Debug.DynDPCorrEnable = toolControl.checkBoxDynDeadPixelCorrEnable.Checked;
                ConfigChanged(this, true, true);
            }
        }

        private void OnExtDynDeadPixelCorrEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (toolControl != null)
            {
                Appl.Debug.ExtDynDPCorrEnable = toolControl.checkBoxExtDynDeadPixelCorrEnable.Checked;
                ConfigChanged(this, true, true);
            }
        }


        private void OnRadialDistCorrEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (toolControl != null)
            {
                Appl.Debug.RadialDistEnable = toolControl.checkBoxRadialDistCorr.Checked;
                ConfigChanged(this, true, true);
            }
        }

        private void OnTempTableParamsMode_Changed(object sender, System.EventArgs e)
        {
            if (toolControl != null)
            {
                sbyte newmode;
                // SelectedIndex is cast straight to sbyte, so "no selection" arrives as -1. After
                // the configuration is applied, the calibration is re-initialised and a flag
                // renewal is scheduled with TimedRenewFlag(5).
                newmode = (sbyte)toolControl.comboBoxTempTableParamsMode.SelectedIndex;
                Appl.Debug.TempTableParamsMode = newmode;
                ConfigChanged(this, true, true);
                InitCali(false, false, false);
                TimedRenewFlag(5);
            }
        }

        private void OnAutoSkimPIEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (toolControl != null)
            {
                // The combo's item order must match the AutoSkimMode enum values, because the
                // index is cast directly to the enum.
                Appl.Debug.SkimMode = (AutoSkimMode)toolControl.comboBoxAutoSkimPI.SelectedIndex;
                ConfigChanged(this, true, true);
            }
        }

        private void OnAutoSkimXIEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (toolControl != null)
            {
                Appl.Debug.SkimModeXI80 = (AutoSkimMode)toolControl.comboBoxAutoSkimXI80.SelectedIndex;
                ConfigChanged(this, true, true);
            }
        }
        private void OnAutoSkimXI400Enable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (toolControl != null)
            {
                Appl.Debug.SkimModeXI400 = (AutoSkimMode)toolControl.comboBoxAutoSkimXI400.SelectedIndex;
                ConfigChanged(this, true, true);
            }
        }

        /// <summary>
        /// Two separate stored settings exist: optics with a field of view above 20 use
        /// FlagForecastEnable30, and those at 20 or below use FlagForecastEnable. Without
        /// calibration data nothing is stored, but ImagerFG is still updated directly.
        /// </summary>
        private void OnFlagForecastEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (toolControl != null && ImagerFG != null)
            {
                if (Cali != null)
                {
                    if (Cali.Temperature.Optics[Effective.nOptics].FOV > 20)
                    {
                        Appl.Debug.FlagForecastEnable30 = toolControl.checkBoxFlagForecastEnable.Checked;
                    }
                    else
                    {
                        Appl.Debug.FlagForecastEnable = toolControl.checkBoxFlagForecastEnable.Checked;
                    }
                }
                ImagerFG.FlagForecastEnable = toolControl.checkBoxFlagForecastEnable.Checked;
            }
        }

        private void OnTestpattern_CheckedChanged(object sender, System.EventArgs e)
        {
            if (toolControl != null)
            {
                // Mode starts at 0 and is raised to 1 for the regular pattern or 2 for the chess
                // pattern. If both were checked, chess would win because it is tested last.
                Appl.Debug.TestPattern.Mode = 0;
                if (toolControl.radioButtonTestPatternRegular.Checked)
                {
                    Appl.Debug.TestPattern.Mode = 1;
                }
                if (toolControl.radioButtonTestPatternChess.Checked)
                {
                    Appl.Debug.TestPattern.Mode = 2;
                }
                Appl.Debug.TestPattern.Noise = toolControl.checkBoxTestpatternNoise.Checked;

                // Decimal.ToInt32 truncates toward zero, so a value such as 3.7 becomes 3. Tiles,
                // range limits and position are all read on every change of any test-pattern
                // control.
                Decimal num = toolControl.numericUpDownTestpatternTilesX.Value;
                Appl.Debug.TestPattern.xTile = Decimal.ToInt32(num);

                num = toolControl.numericUpDownTestpatternTilesY.Value;
                Appl.Debug.TestPattern.yTile = Decimal.ToInt32(num);

                num = toolControl.numericUpDownTestpatternFrom.Value;
                Appl.Debug.TestPattern.From = Decimal.ToInt32(num);

                num = toolControl.numericUpDownTestpatternTo.Value;
                Appl.Debug.TestPattern.To = Decimal.ToInt32(num);

                Appl.Debug.TestPattern.Position = toolControl.comboBoxTestpatternPosition.SelectedIndex;

                ConfigChanged(this, true, true);
            }
        }

        private void OnAreaFromFirmware_ValueChanged(object sender, EventArgs e)
        {
            // The sender must be a NumericUpDown, or the cast throws. Decimal.ToInt16 throws
            // OverflowException for values outside the Int16 range.
            decimal num = ((NumericUpDown)sender).Value;
            Appl.Debug.AreaFromFirmware = Decimal.ToInt16(num);
            UpdateMeasureAreas(false, false, false, true, false);
        }

        private void OnDistance_ValueChanged(object sender, EventArgs e)
        {
            if (toolDist != null && ImagerFG != null)
            {
                // Entering a distance switches fusion to distance mode before the fusion rectangle
                // is recalculated from the new value.
                Conf.Settings.Fusion.DistMode = true;
                float dist = (float)toolDist.Distance;
                Conf.Settings.Fusion.Dist = dist;
                CalculateFusionRect();
            }
        }

        /// <summary>
        /// Puts both IR canvases into skew-adjust mode. It also stores the current fusion rectangle
        /// and distance in toolDist.Fusion as a snapshot, and OnCancelSkew restores from that
        /// snapshot.
        /// </summary>
        private void OnAdjustSkew(object sender, EventArgs e)
        {
            if (videoCanvasIR[0] != null)
            {
                videoCanvasIR[0].AdjustSkew = true;
            }
            if (videoCanvasIR[1] != null)
            {
                videoCanvasIR[1].AdjustSkew = true;
            }
            TFusion TFusion = default(TFusion);
            TFusion.Rect = Conf.Settings.Fusion.Rect;
            TFusion.Dist = Conf.Settings.Fusion.Dist;
            toolDist.Fusion = TFusion;
        }

        /// <summary>
        /// Leaves skew-adjust mode and makes the adjusted rectangle and distance permanent. They
        /// are copied into Effective and into the calibration entry of the active optics, and then
        /// Cali.Save() writes the calibration. Nothing is stored if toolDist or Cali is null.
        /// </summary>
        private void OnWriteSkew(object sender, EventArgs e)
        {
            if (videoCanvasIR[0] != null)
            {
                videoCanvasIR[0].AdjustSkew = false;
            }
            if (videoCanvasIR[1] != null)
            {
                videoCanvasIR[1].AdjustSkew = false;
            }
            if (toolDist != null && Cali != null)
            {
                Effective.Fusion.Rect = Conf.Settings.Fusion.Rect;
                Effective.Fusion.Dist = Conf.Settings.Fusion.Dist;
                Cali.Temperature.Optics[Effective.nOptics].Fusion.Rect = Conf.Settings.Fusion.Rect;
                FusionSettings Fusion = Conf.Settings.Fusion;
                Cali.Temperature.Optics[Effective.nOptics].Fusion.Dist = Fusion.Dist;
                Cali.Save();
            }
        }

        /// <summary>
        /// Leaves skew-adjust mode and puts back the rectangle and distance saved by OnAdjustSkew,
        /// which drops any changes made during adjustment.
        /// </summary>
        private void OnCancelSkew(object sender, EventArgs e)
        {
            if (videoCanvasIR[0] != null)
            {
                videoCanvasIR[0].AdjustSkew = false;
            }
            if (videoCanvasIR[1] != null)
            {
                videoCanvasIR[1].AdjustSkew = false;
            }
            TFusion TFusion = toolDist.Fusion;
            RectangleF Rectf = TFusion.Rect;
            Conf.Settings.Fusion.Rect = Rectf;
            TFusion = toolDist.Fusion;
            Conf.Settings.Fusion.Dist = TFusion.Dist;
        }

        private void OnReportHID_CheckedChanged(object sender, System.EventArgs e)
        {
            // The HID report flag is stored and sent straight to ImagerFG, without a ConfigChanged
            // call.
            if (toolDebugReport != null)
            {
                var flag = toolDebugReport.checkBoxReportHID.Checked;
                Appl.Debug.Report.ReportHID = flag;
                ImagerFG.ReportHID = flag;
            }
        }

        private void VideoPanel_Paint(object sender, PaintEventArgs e)
        {
            // While the HDC is held, the Graphics object cannot be used for other drawing.
            // ImagerFG paints through the raw device context, and the HDC must then be released.
            IntPtr hdc = e.Graphics.GetHdc();
            ImagerFG.RepaintVideo(Handle, hdc);
            // Mono's Graphics.Dispose does not release a held HDC as the .NET Framework does.
            e.Graphics.ReleaseHdc(hdc);
        }

        private void VideoPanel_DoubleClick(object sender, EventArgs e)
        {
            // Double-click toggles fullscreen only when the password lock is not active.
            if (!PWLocked)
            {
                ToggleFullscreen();
            }
        }

        private void toolStripComboBoxLayouts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The toolbar layout combo and the context-menu layout combo mirror each other. The
            // inequality check stops the two handlers from setting each other back and forth
            // without end, and -1 (no selection) is never copied.
            if (toolStripComboBoxLayouts.SelectedIndex >= 0 
                && contextMenuStripComboBoxLayouts.SelectedIndex != toolStripComboBoxLayouts.SelectedIndex)
            {
                contextMenuStripComboBoxLayouts.SelectedIndex = toolStripComboBoxLayouts.SelectedIndex;
            }
        }

        private void contextMenuStripComboBoxLayouts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (contextMenuStripComboBoxLayouts.SelectedIndex >= 0
                && toolStripComboBoxLayouts.SelectedIndex != contextMenuStripComboBoxLayouts.SelectedIndex)
            {
                toolStripComboBoxLayouts.SelectedIndex = contextMenuStripComboBoxLayouts.SelectedIndex;
            }
        }

        private void toolStripComboBoxLayouts_TextChanged(object sender, EventArgs e)
        {
            // Text is mirrored only while the source combo has a selected item, so free typing is
            // not copied across. Enabling() still runs on every change.
            if (toolStripComboBoxLayouts.SelectedIndex >= 0
                && contextMenuStripComboBoxLayouts.Text != toolStripComboBoxLayouts.Text)
            {
                contextMenuStripComboBoxLayouts.Text = toolStripComboBoxLayouts.Text;
            }
            Enabling();
        }

        private void contextMenuStripComboBoxLayouts_TextChanged(object sender, EventArgs e)
        {
            if (contextMenuStripComboBoxLayouts.SelectedIndex >= 0
                && toolStripComboBoxLayouts.Text != contextMenuStripComboBoxLayouts.Text)
            {
                toolStripComboBoxLayouts.Text = contextMenuStripComboBoxLayouts.Text;
            }
            Enabling();
        }

        private void toolStripTextBoxExportLayout_TextChanged(object sender, EventArgs e)
        {
            Enabling();
        }

        private void toolStripButtonTest_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Point modes have a fixed pixel footprint, e.g. Point3x3 always gives 3×3. Every other
        /// mode, such as an area, uses the width and height of the object's measuring rectangle.
        /// </summary>
        private Size GetEffectiveSizeOfObject(MeasuringObject MObj)
        {
            switch (MObj.Mode)
            {
                case MeasureMode.Point1x1:
                    return new Size(1, 1);
                case MeasureMode.Point2x2:
                    return new Size(2, 2);
                case MeasureMode.Point3x3:
                    return new Size(3, 3);
                case MeasureMode.Point5x5:
                    return new Size(5, 5);
                default:
                    return new Size(MObj.MRect.Width, MObj.MRect.Height);
            }
        }

        /// <summary>
        /// Picks the range settings the same way OnShowADUs_CheckedChanged does and sets that
        /// auto-range mode on both video channels. In mode 1 it also sets the fixed range on the
        /// imager and announces it. For example, a TempRangeScale of 20 to 80 would be applied to
        /// channels 0 and 1 and reported through OnTempRangeChanged for each.
        /// </summary>
        private void SetAutoRangeMode()
        {
            Range tempRangeScale;
            byte autoRangeMode;
            if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.UseTempRangeScale)
            {
                autoRangeMode = Conf.Linescanner.AltSV.AutoRangeMode;
                tempRangeScale = Conf.Linescanner.AltSV.TempRangeScale;
            }
            else
            {
                autoRangeMode = Conf.Settings.AutoRangeMode;
                tempRangeScale = Conf.Settings.TempRangeScale;
            }
            ImagerFG.set_AutoRangeMode(0, autoRangeMode);
            ImagerFG.set_AutoRangeMode(1, autoRangeMode);
            if (autoRangeMode == 1)
            {
                ImagerFG.SetImagerRange(0, tempRangeScale.Min, tempRangeScale.Max);
                ImagerFG.SetImagerRange(1, tempRangeScale.Min, tempRangeScale.Max);
                OnTempRangeChanged(0, 0, tempRangeScale.Min, tempRangeScale.Max);
                OnTempRangeChanged(0, 1, tempRangeScale.Min, tempRangeScale.Max);
            }
        }

        private void OnAutoRangeModeChanged(object sender, System.EventArgs e)
        {
            // The palettes are set before the range mode is applied, and the non-linear colour
            // table is decided after that.
            SetPalette(0, true);
            SetPalette(1, true);
            SetAutoRangeMode();

            // Hardware revisions in [2100, 2199) or [4000, 4199) cannot use the non-linear colour
            // table. An active extended-colour range (high, low or mid) also blocks it. For
            // example, HardwareRev 2150, or a RangeLow mode other than Off, gives nonLinearBlocked
            // = true.
            bool nonLinearBlocked = (ImagerFG.HardwareRev >= 2100 && ImagerFG.HardwareRev < 2199)
                || (ImagerFG.HardwareRev >= 4000 && ImagerFG.HardwareRev < 4199);
            ExtColorsSection extColors = new ExtColorsSection(Conf.Settings.ExtColors);
            nonLinearBlocked |= extColors.RangeHigh.Mode != ExtColorsMode.Off;
            nonLinearBlocked |= extColors.RangeLow.Mode != ExtColorsMode.Off;
            nonLinearBlocked |= extColors.RangeMid.Mode != ExtColorsMode.Off;

            mainDockContent.NonLinearColorTableAccess = !nonLinearBlocked;
            // Because of the &=, a block clears the stored setting itself. The table stays off
            // after the block is lifted until it is switched on again.
            Conf.Settings.useNonLinearColorTable &= !nonLinearBlocked;
            mainDockContent.NonLinearColorTable = Conf.Settings.useNonLinearColorTable;
            ImagerFG.SetUseNonLinearColorTable(0, Conf.Settings.useNonLinearColorTable);
            ImagerFG.SetUseNonLinearColorTable(1, Conf.Settings.useNonLinearColorTable);
            // The non-linear tables for both channels are rebuilt only when the setting is still
            // on after the block check.
            if (Conf.Settings.useNonLinearColorTable)
            {
                ImagerFG.RecalcNonLinearColorTable(0);
                ImagerFG.RecalcNonLinearColorTable(1);
            }
        }

        /// <summary>
        /// Adapts the three-argument ConfigChanged to the EventHandler signature, so that it can be
        /// wired directly to control events.
        /// </summary>
        private void ConfigChanged(object sender, System.EventArgs e)
        {
            ConfigChanged(sender, true, true);
        }

        private void ConfigStartupValues()
        {
            // Linescanning counts as active when the linescanner is enabled, no show graph is
            // built and sighting view is off. The alarms are reset only when this state differs
            // from the one stored in Module1.rq, i.e. once per transition.
            bool linescanActive = Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && !Conf.Linescanner.SightingView;
            if (Module1.rq != linescanActive)
            {
                ResetAlarms();
                Module1.rq = linescanActive;
            }
            ImagerFG.SoSCorrectionEnable = Appl.Debug.EnableSoS;
            // With neither a preview graph nor a capture graph, the only setting applied is the
            // video zoom, and only if a show graph exists. All the correction and skim settings
            // below need a live graph.
            if (!ImagerFG.IsPreviewGraphBuilt && !ImagerFG.IsCaptureGraphBuilt)
            {
                if (ImagerFG.IsShowGraphBuilt)
                {
                    ImagerFG.SetVideoZoomRelative(0, Conf.Settings.VideoZoom);
                }
                return;
            }

            DebugSection debug = Appl.Debug;
            ImagerFG.SetRadialDistortionCorrectionClipped(GetRadialDistortionCorrection(), Conf.Settings.ClipFormatPos);
            ImagerFG.RadialDistortionWideMode = GetRadialDistortionWideMode();
            ImagerFG.CorrectionEnable = debug.CorrEnable;
            ImagerFG.DistanceCorrectionEnable = debug.DistanceCorrEnable;
            ImagerFG.DeadPixelCorrEnable = debug.DPCorrEnable;
            ImagerFG.DynDeadPixelCorrEnable = debug.DynDPCorrEnable;
            ImagerFG.ExtDynDeadPixelCorrEnable = debug.ExtDynDPCorrEnable;
            ImagerFG.TempTableParamsMode = debug.TempTableParamsMode;
            ImagerFG.ReportHID = debug.Report.ReportHID;

            Color colorPI = SystemColors.ControlText;
            Color colorXI80 = colorPI;
            Color colorXI400 = colorPI;
            AutoSkimMode skimMode;
            uint hardwareRev = ImagerFG.HardwareRev;
            // The imager type and hardware revision select which of the three stored skim modes is
            // applied, and the label of that mode is coloured green. Types 2, 6 and 14 use the
            // XI400 setting for revision 3400, 405–408 or 22–99, and the PI setting for any other
            // revision. Type 10 uses the XI80 setting. Any other type uses the PI setting, except
            // that revisions in [2100, 2199) or [4000, 4199) force skimming off and leave every
            // label in the default colour.
            switch ((int)ImagerFG.ImagerType)
            {
                case 2:
                case 6:
                case 14:
                    if (hardwareRev == 3400
                        || (hardwareRev >= 405 && hardwareRev < 409)
                        || (hardwareRev >= 22 && hardwareRev <= 99))
                    {
                        skimMode = debug.SkimModeXI400;
                        colorXI400 = Color.Green;
                    }
                    else
                    {
                        skimMode = debug.SkimMode;
                        colorPI = Color.Green;
                    }
                    break;
                case 10:
                    skimMode = debug.SkimModeXI80;
                    colorXI80 = Color.Green;
                    break;
                default:
                    if ((hardwareRev >= 2100 && hardwareRev < 2199) || (hardwareRev >= 4000 && hardwareRev < 4199))
                    {
                        skimMode = AutoSkimMode.Off;
                    }
                    else
                    {
                        skimMode = debug.SkimMode;
                        colorPI = Color.Green;
                    }
                    break;
            }
            toolControl.labelAutoSkimPI.ForeColor = colorPI;
            toolControl.labelAutoSkimXI80.ForeColor = colorXI80;
            toolControl.labelAutoSkimXI400.ForeColor = colorXI400;
            ImagerFG.AutoSkimMode = (TAutoSkimMode)skimMode;
            ImagerFG.AutoSkimFreeze = Conf.Settings.AutoFlag.HoldFramesAfterBiasChange;
            ImagerFG.ConfigTestPattern(debug.TestPattern);

            // Snapshots come from video 1 only when still images from the second view are
            // configured and a secondary graph is in use. In every other case they come from video
            // 0.
            ushort snapshotVideoIndex = 0;
            if (Conf.Recording.StillImgSecondView && ImagerFG.UseSecondaryGraph)
            {
                snapshotVideoIndex = 1;
            }
            ImagerFG.SnapshotVideoIndex = snapshotVideoIndex;
            ImagerFG.Denoising = Conf.Settings.Denoising;
            ImagerFG.Sharpening = Conf.Settings.Sharpening;
        }

        /// <summary>
        /// Drives each PIF output channel configured for recording status. An analog channel gets
        /// AlarmVoltage while capturing and NoAlarmVoltage otherwise. A digital channel gets
        /// IsCapturing XOR LowActive; for example, a low-active channel outputs false while
        /// recording and true when idle. The array index is used as the channel number, cast to
        /// byte.
        /// </summary>
        private void SetPIFRecordingStatus()
        {
            PIFSection pif = Conf.Settings.PIF;
            for (int i = 0; i < pif.Out.Channel.Length; i++)
            {
                if (pif.Out.Channel[i].Mode == PifOutMode.RecStatus)
                {
                    ushort voltage;
                    if (ImagerFG.IsCapturing)
                    {
                        voltage = pif.Out.Channel[i].AlarmVoltage;
                    }
                    else
                    {
                        voltage = pif.Out.Channel[i].NoAlarmVoltage;
                    }
                    ImagerFG.SetPifAO(voltage, (byte)i);
                }
            }
            for (int i = 0; i < pif.OutDig.Channel.Length; i++)
            {
                PIFoutDigitalChannel channel = pif.OutDig.Channel[i];
                if (channel.Mode == PifOutDigitalMode.RecStatus)
                {
                    ImagerFG.SetPifDO(ImagerFG.IsCapturing != channel.LowActive, (byte)i);
                }
            }
        }

        /// <summary>
        /// Same scheme as SetPIFRecordingStatus, driven by LinescannerRunning instead of
        /// IsCapturing, for channels in LScanStatus mode. A channel configured for the other status
        /// mode is left untouched by each method.
        /// </summary>
        private void SetPIFLinescanStatus()
        {
            PIFSection pif = Conf.Settings.PIF;
            for (int i = 0; i < pif.Out.Channel.Length; i++)
            {
                PIFoutChannel channel = pif.Out.Channel[i];
                if (channel.Mode == PifOutMode.LScanStatus)
                {
                    ushort voltage;
                    if (LinescannerRunning)
                    {
                        voltage = channel.AlarmVoltage;
                    }
                    else
                    {
                        voltage = channel.NoAlarmVoltage;
                    }
                    ImagerFG.SetPifAO(voltage, (byte)i);
                }
            }
            for (int i = 0; i < pif.OutDig.Channel.Length; i++)
            {
                PIFoutDigitalChannel channel = pif.OutDig.Channel[i];
                if (channel.Mode == PifOutDigitalMode.LScanStatus)
                {
                    ImagerFG.SetPifDO(LinescannerRunning != channel.LowActive, (byte)i);
                }
            }
        }
    }
}
