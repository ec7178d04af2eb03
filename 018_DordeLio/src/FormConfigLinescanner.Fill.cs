using System;
using System.Drawing;
using DordeLio.ConfigConf;

namespace DordeLio
{
    public partial class FormConfigLinescanner
    {
        /// <summary>
        /// Shows the linescanner section and its overlay settings in the controls, the reverse of
        /// EarnDialog. Temperatures are stored in Celsius and shown in the unit of the settings.
        /// </summary>
        protected override void FillDialog(bool First)
        {
            LinescannerSection ls = Conf.Linescanner;
            bool fahrenheit = Appl.Settings.TemperatureUnit == Temperature.TUnit.Fahrenheit;
            // The saved tab is restored only on the first fill, and only when that tab exists.
            if (First && Appl.Settings.LinescannerTabPage < tabControlLinescanner.TabCount)
                tabControlLinescanner.SelectedIndex = Appl.Settings.LinescannerTabPage;
            checkBoxAutoApply.Checked = Appl.Main.AutoApplyToolsLinescanner;
            checkBoxEnable.Checked = ls.IsEnable;
            checkBoxSightingView.Checked = ls.IsSightingView;
            radioButtonModeContinuous.Checked = ls.Mode == ConfigConf.LSMode.Continuous;
            radioButtonModeExternalTriggered.Checked = ls.Mode == ConfigConf.LSMode.ExternalTriggered;
            radioButtonModeSelfTriggered.Checked = ls.Mode == ConfigConf.LSMode.SelfTriggered;

            radioButtonSrcTopDown.Checked = ls.SrcOrientation == ConfigConf.Orientation.TopDown;
            radioButtonSrcBottomUp.Checked = ls.SrcOrientation == ConfigConf.Orientation.BottomUp;
            radioButtonSrcLeftToRight.Checked = ls.SrcOrientation == ConfigConf.Orientation.LeftToRight;
            radioButtonSrcRightToLeft.Checked = ls.SrcOrientation == ConfigConf.Orientation.RightToLeft;
            radioButtonSrcUserLine.Checked = ls.SrcOrientation == ConfigConf.Orientation.UserLine;
            radioButtonSrcAutoHorizontal.Checked = ls.SrcOrientation == ConfigConf.Orientation.AutoHorz;
            radioButtonSrcAutoVertical.Checked = ls.SrcOrientation == ConfigConf.Orientation.AutoVert;
            radioButtonDstTopDown.Checked = ls.DstOrientation == ConfigConf.Orientation.TopDown;
            radioButtonDstBottomUp.Checked = ls.DstOrientation == ConfigConf.Orientation.BottomUp;
            radioButtonDstLeftToRight.Checked = ls.DstOrientation == ConfigConf.Orientation.LeftToRight;
            radioButtonDstRightToLeft.Checked = ls.DstOrientation == ConfigConf.Orientation.RightToLeft;
            checkBoxMirrorLine.Checked = ls.MirrorLine;
            // The limits follow the source direction and resolution, so they are set before the
            // values they bound.
            SetControlsLimits();

            SetNumericUpDown(numericUpDownSelfTriggerLeft, ls.SelfTriggerRect.X);
            // Shown as edges, e.g. X 10 and Width 50 give Right 60.
            SetNumericUpDown(numericUpDownSelfTriggerRight, ls.SelfTriggerRect.X + ls.SelfTriggerRect.Width);
            SetNumericUpDown(numericUpDownSelfTriggerTop, ls.SelfTriggerRect.Y);
            SetNumericUpDown(numericUpDownSelfTriggerBottom, ls.SelfTriggerRect.Y + ls.SelfTriggerRect.Height);
            checkBoxSelfTriggerThresholdMin.Checked = ls.UseSelfTriggerThresholdMin;
            checkBoxSelfTriggerThresholdMax.Checked = ls.UseSelfTriggerThresholdMax;
            // Celsius to Fahrenheit, e.g. 100 °C shows as 212 °F.
            SetNumericUpDown_RoundDouble(numericUpDownSelfTriggerThresholdMin, fahrenheit ? ls.SelfTriggerThresholdMin * 9d / 5d + 32d : ls.SelfTriggerThresholdMin);
            SetNumericUpDown_RoundDouble(numericUpDownSelfTriggerThresholdMax, fahrenheit ? ls.SelfTriggerThresholdMax * 9d / 5d + 32d : ls.SelfTriggerThresholdMax);
            SetNumericUpDown_RoundDouble(numericUpDownSelfTriggerHoldoffTime, ls.HoldoffTime);
            SetNumericUpDown(numericUpDownSrcFirstLine, ls.SrcFirstLine);
            SetNumericUpDown(numericUpDownSrcLastLine, ls.SrcLastLine);

            // Points holds P1, the auxiliary points and P2, in pixels of the current resolution.
            ls.RelativeToPixel(ImagerFG.get_SourceResolutionIR(0));
            // With fewer than two points the P1/P2 controls keep their earlier values and there
            // are no auxiliary points.
            if (ls.Points != null && ls.Points.Length >= 2)
            {
                // Everything between the first and last point, e.g. 5 points give 3 auxiliary
                // points at indices 1 to 3.
                AuxPoints = new Point[ls.Points.Length - 2];
                Array.Copy(ls.Points, 1, AuxPoints, 0, AuxPoints.Length);
                SetNumericUpDown(numericUpDownSourceP1X, ls.Points[0].X);
                SetNumericUpDown(numericUpDownSourceP1Y, ls.Points[0].Y);
                SetNumericUpDown(numericUpDownSourceP2X, ls.Points[ls.Points.Length - 1].X);
                SetNumericUpDown(numericUpDownSourceP2Y, ls.Points[ls.Points.Length - 1].Y);
            }
            else
                AuxPoints = new Point[0];
            LockAuxPoints = false;
            // Selects the first auxiliary point, or -1 when there is none.
            FillAuxPoints(AuxPoints.Length > 0 ? 0 : -1);
            radioButtonSourceAuxPointsModeLines.Checked = ls.AuxPointsMode == LSAuxPointsMode.Lines;
            radioButtonSourceAuxPointsModeSplines.Checked = ls.AuxPointsMode == LSAuxPointsMode.Splines;

            radioButtonAutoDetectBelowThreshold.Checked = ls.AutoDetect.BelowThreshold;
            // Both buttons come from one flag, so exactly one is checked.
            radioButtonAutoDetectAboveThreshold.Checked = !ls.AutoDetect.BelowThreshold;
            SetNumericUpDown_RoundDouble(numericUpDownSourceAutoDetectThreshold, fahrenheit ? ls.AutoDetect.Threshold * 9d / 5d + 32d : ls.AutoDetect.Threshold);
            SetNumericUpDown(numericUpDownSourceAutoDetectMinSlitWidth, ls.AutoDetect.MinWidth);
            SetNumericUpDown(numericUpDownSourceAutoDetectMaxSlitWidth, ls.AutoDetect.MaxWidth);
            checkBoxSlitAdvanced.Checked = ls.AutoDetect.SingleLine;
            checkBoxSourceAutoDetectSlitLoc.Checked = ls.AutoDetect.LimitLoc;
            SetNumericUpDown(numericUpDownSourceAutoDetectMinSlitLoc, ls.AutoDetect.MinLoc);
            SetNumericUpDown(numericUpDownSourceAutoDetectMaxSlitLoc, ls.AutoDetect.MaxLoc);

            radioButtonPresentModeFixedLinecount.Checked = ls.PresentMode == LSPresentMode.LineCount;
            radioButtonPresentModeLengthWidth.Checked = ls.PresentMode == LSPresentMode.LengthWidth;
            SetNumericUpDown(numericUpDownHistoryLines, ls.HistoryLines);
            SetNumericUpDown_RoundDouble(numericUpDownScanLength, ls.ScanLength);
            SetNumericUpDown_RoundDouble(numericUpDownScanTime, ls.HistoryTimePrevRec);
            SetNumericUpDown(numericUpDownPrecarriageLines, ls.PrecarriageLines);
            SetNumericUpDown_RoundDouble(numericUpDownPrecarriageLength, ls.PrecarriageLength);
            SetNumericUpDown_RoundDouble(numericUpDownWidthOfLine, ls.WidthOfLine);
            textBoxPresentationUnit.Text = ls.WidthOfLineUnit;
            SetNumericUpDown_RoundDouble(numericUpDownFeedrate, ls.Feedrate);
            // A user scan time of 0 stands for no user time.
            checkBoxUserTime.Checked = ls.UserScanTime != 0d;
            // With no user time, the numeric control keeps its previous value for the next time
            // the box is checked.
            if (ls.UserScanTime != 0d)
                SetNumericUpDown_RoundDouble(numericUpDownUserTime, ls.UserScanTime);
            checkBoxHistoryTimeAutoSync.Checked = ls.HistoryTimeAutoSync;
            checkBoxKeepAspectRatio.Checked = ls.KeepAspectRatio;
            checkBoxKeepPixels.Checked = ls.KeepPixels;

            checkBoxFlagAvoidDuringScan.Checked = ls.FlagAvoidDuringScan;
            checkBoxFlagForceAfterScan.Checked = ls.FlagForceAfterScan;
            checkBoxAnalyzeAvoidDuringScan.Checked = ls.AnalyzeAvoidDuringScan;
            checkBoxCorrectingAvoidDuringScan.Checked = ls.CorrectingAvoidDuringScan;
            checkBoxAutoSnapshot.Checked = ls.UseAutoSnapshot;
            SetNumericUpDown(numericUpDownAutoSnapshot, ls.AutoSnapshotInterval);
            checkBoxSnapshotsWithCompleteLinescansOnly.Checked = ls.SnapshotsWithCompleteLinescansOnly;
            checkBoxSnapshotsWhileRecording.Checked = ls.SnapshotsWhileRecording;
            checkBoxSnapshotsWhilePlaying.Checked = ls.SnapshotsWhilePlaying;
            checkBoxExtTriggerAvoidRetrigger.Checked = ls.ExtTriggerAvoidRetrigger;
            SetNumericUpDown_RoundDouble(numericUpDownExtTriggerDelay, ls.ExtTriggerDelay);

            // These overlay flags live in Conf.Measuring, not in the linescanner section, yet
            // EarnDialog writes them back as well.
            checkBoxShowSelfTriggerRect.Checked = Conf.Measuring.DisplayOverVideo.ShowLinescannerSelfTriggerRect;
            checkBoxShowSourceLinesRect.Checked = Conf.Measuring.DisplayOverVideo.ShowLinescannerSourceLinesRect;
            checkBoxShowSlit.Checked = Conf.Measuring.DisplayOverVideo.ShowLinescannerSlit;
            LinescannerSightingView sv = ls.AltSV;
            checkBoxAltTempRangeSV.Checked = sv.UseTempRange;
            checkBoxAltTempRangeScaleSV.Checked = sv.UseTempRangeScale;
            FillTempRanges();
            // With ShowADUs the range is shown unconverted even when the unit is Fahrenheit.
            if (Appl.Debug.ShowADUs || !fahrenheit)
            {
                SetNumericUpDown_RoundDouble(numericUpDownTempRangeMin, sv.TempRangeScale.Min);
                SetNumericUpDown_RoundDouble(numericUpDownTempRangeMax, sv.TempRangeScale.Max);
            }
            else
            {
                SetNumericUpDown_RoundDouble(numericUpDownTempRangeMin, sv.TempRangeScale.Min * 9d / 5d + 32d);
                SetNumericUpDown_RoundDouble(numericUpDownTempRangeMax, sv.TempRangeScale.Max * 9d / 5d + 32d);
            }
            // AutoRangeMode: 1 manual, 2 min/max, 3 one sigma, 4 three sigma.
            radioButtonTempRangeManual.Checked = sv.AutoRangeMode == 1;
            radioButtonTempRangeMinMax.Checked = sv.AutoRangeMode == 2;
            radioButtonTempRange1Sigma.Checked = sv.AutoRangeMode == 3;
            radioButtonTempRange3Sigma.Checked = sv.AutoRangeMode == 4;

            radioButtonRefModeAlways.Checked = ls.RefMode == LSRefMode.Always;
            radioButtonRefModeRunning.Checked = ls.RefMode == LSRefMode.Running;
            radioButtonRefModeEnd.Checked = ls.RefMode == LSRefMode.End;
            checkBoxEnableBuffering.Checked = ls.EnableBuffering;
            checkBoxReprocessMerging.Checked = ls.ReprocessMerging;
            // Guarded against the item count, so an unknown value keeps the previous selection.
            if ((int)ls.SeparateObjects < comboBoxReprocessMergingSeparateObjects.Items.Count)
                comboBoxReprocessMergingSeparateObjects.SelectedIndex = (int)ls.SeparateObjects;
            checkBoxAveragingEnable.Checked = ls.Averaging.Enable;
            SetNumericUpDown(numericUpDownAveragingPixels, ls.Averaging.Pixels);
            // A temperature difference: only the scale converts, not the offset.
            SetNumericUpDown_RoundDouble(numericUpDownAveragingTempThreshold, fahrenheit ? ls.Averaging.TemperatureThreshold * 9d / 5d : ls.Averaging.TemperatureThreshold);
            // Runs last so the enabled states follow the values just filled.
            Enabling();
        }
    }
}
