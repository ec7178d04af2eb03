/*
 * Keeps the linescanner options dialog consistent with itself and writes its control values into
 * the configuration. Enabling updates visibility, enabled state, layout and unit labels for the
 * tab that is currently selected, then calls EnablingOKApply. EnablingOKApply turns on OK and
 * Apply and, when auto-apply is checked, runs EarnDialog at once. EarnDialog reads the controls
 * into Conf.Linescanner and related settings, converting Fahrenheit entries to Celsius, and
 * compares the result with the section's earlier values to decide whether the display must restart
 * or only the ruler needs refreshing. FillTempRanges fills the alternate temperature range list
 * from the calibration for the effective optics and keeps the selection within the list's bounds.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ConfigFile;
using DoubleTrackbar;
using ExtNumericUpDown;
using DordeLio.ConfigCali;
using DordeLio.ConfigConf;
using DordeLio.FastSnapshotLoader;
using DordeLio.FilterGraph;
using Ruler;
using DordeLio.Temperature;
using SelectionTrackbar;
using Streaming;

namespace DordeLio
{
    public partial class FormConfigLinescanner : FormImagerOptions
    {
        /// <summary>
        /// Refreshes the dependent controls of the selected tab only, so it has to run again
        /// whenever the tab or a relevant control changes. Tabs are matched by their Name string: a
        /// tab page whose name matches no case gets no adjustments, but still reaches
        /// EnablingOKApply.
        /// </summary>
        protected void Enabling()
        {
            string v2;
            Units v7;
            int v8;
            int v9;
            switch (this.tabControlLinescanner.SelectedTab.Name)
            {
                case "tabPageGeneral":
                {
                    // Flag, analyze and correcting options apply only in the two triggered modes,
                    // so all three groups share one visibility value and are hidden when neither
                    // triggered mode is checked.
                    this.groupBoxFlagOperation.Visible = this.radioButtonModeExternalTriggered.Checked ||
                                                         this.radioButtonModeSelfTriggered.Checked;
                    this.groupBoxAnalyzeOperation.Visible = this.groupBoxFlagOperation.Visible;
                    this.groupBoxCorrectingOperation.Visible = this.groupBoxFlagOperation.Visible;
                    this.groupBoxSelfTriggerArea.Visible = this.radioButtonModeSelfTriggered.Checked;
                    this.groupBoxSelfTriggerThresholds.Visible = this.radioButtonModeSelfTriggered.Checked;
                    this.groupBoxExtTriggerOptions.Visible = this.radioButtonModeExternalTriggered.Checked;
                    // Each threshold field is editable only while its checkbox is on. EarnDialog
                    // still writes the field's value and stores the checkbox state separately as
                    // UseSelfTriggerThresholdMin or UseSelfTriggerThresholdMax.
                    this.numericUpDownSelfTriggerThresholdMin.Enabled =
                        this.checkBoxSelfTriggerThresholdMin.Checked;
                    this.numericUpDownSelfTriggerThresholdMax.Enabled =
                        this.checkBoxSelfTriggerThresholdMax.Checked;
                    break;
                }
                case "tabPageSource":
                {
                    this.SetControlsLimits();
                    // groupBoxSourceLines is shown for each of the four fixed directions. These
                    // labels mark its first and last numbers as rows for top-down and bottom-up
                    // scans, and as columns for left-to-right and right-to-left scans.
                    this.labelSrcFirstRow.Visible = this.radioButtonSrcTopDown.Checked ||
                                                    this.radioButtonSrcBottomUp.Checked;
                    this.labelSrcLastRow.Visible = this.radioButtonSrcTopDown.Checked ||
                                                   this.radioButtonSrcBottomUp.Checked;
                    this.labelSrcFirstCol.Visible = this.radioButtonSrcLeftToRight.Checked ||
                                                    this.radioButtonSrcRightToLeft.Checked;
                    this.labelSrcLastCol.Visible = this.radioButtonSrcLeftToRight.Checked ||
                                                   this.radioButtonSrcRightToLeft.Checked;
                    this.groupBoxSourceLines.Visible = this.radioButtonSrcTopDown.Checked ||
                                                       this.radioButtonSrcBottomUp.Checked ||
                                                       this.radioButtonSrcLeftToRight.Checked ||
                                                       this.radioButtonSrcRightToLeft.Checked;
                    this.groupBoxSourcePoints.Visible = this.radioButtonSrcUserLine.Checked;
                    this.groupBoxSourceAutoDetect.Visible = this.radioButtonSrcAutoHorizontal.Checked ||
                                                            this.radioButtonSrcAutoVertical.Checked;
                    this.panelSourceAutoDetectAdvanced.Visible = this.checkBoxSlitAdvanced.Checked;
                    // The slit timer runs only while the auto-detect group is visible, so picking
                    // a non-auto source mode stops it the next time this tab is processed.
                    this.timerSlit.Enabled = this.groupBoxSourceAutoDetect.Visible;
                    this.labelSlitAngleHorzLine.Visible = this.radioButtonSrcAutoHorizontal.Checked;
                    this.labelSlitAngleVertLine.Visible = this.radioButtonSrcAutoVertical.Checked;
                    if (this.groupBoxSourcePoints.Visible)
                    {
                        // The auxiliary point editors, the list and the line/spline mode choice
                        // appear only once at least one auxiliary point exists. With an empty
                        // list, only the add button remains.
                        var v16 = (byte) (this.listBoxSourceAuxPoints.Items.Count > 0 ? 1 : 0);
                        this.numericUpDownSourceAuxPointX.Enabled = v16 != 0;
                        this.numericUpDownSourceAuxPointY.Enabled = this.numericUpDownSourceAuxPointX.Enabled;
                        this.listBoxSourceAuxPoints.Visible = this.numericUpDownSourceAuxPointX.Enabled;
                        this.buttonSourceAuxPointRemove.Visible = this.numericUpDownSourceAuxPointX.Enabled;
                        this.labelSourceAuxPointsMode.Visible = this.numericUpDownSourceAuxPointX.Enabled;
                        this.radioButtonSourceAuxPointsModeLines.Visible =
                            this.numericUpDownSourceAuxPointX.Enabled;
                        this.radioButtonSourceAuxPointsModeSplines.Visible =
                            this.numericUpDownSourceAuxPointX.Enabled;
                        // The pixel and angle boxes are stacked under whichever control is the
                        // lowest one still visible, so the group shrinks when the list is hidden.
                        // For example, if the list bottom is 200, the pixels box top becomes 208
                        // and its label top 210, and the angle box starts 4 pixels below the
                        // pixels box.
                        if (!this.numericUpDownSourceAuxPointX.Enabled)
                        {
                            v8 = this.buttonSourceAuxPointAdd.Bottom;
                        }
                        else
                        {
                            v8 = this.listBoxSourceAuxPoints.Bottom;
                        }
                        this.textBoxLinescannerPixels.Top = v8 + 8;
                        this.textBoxLinescannerAngle.Top = this.textBoxLinescannerPixels.Bottom + 4;
                        this.labelLinescannerPixels.Top = this.textBoxLinescannerPixels.Top + 2;
                        this.labelLinescannerAngle.Top = this.textBoxLinescannerAngle.Top + 2;
                        // The group ends 9 pixels below the angle box, and the direction group is
                        // given the same height so the two stay aligned.
                        this.groupBoxSourcePoints.Height = this.textBoxLinescannerAngle.Bottom + 9;
                        this.groupBoxSourceDirection.Height = this.groupBoxSourcePoints.Height;
                        this.UpdateUserLine();
                    }
                    else
                    {
                        // Without the user-line point group, the direction group only has to reach
                        // its last radio button plus the same 9 pixel margin.
                        this.groupBoxSourceDirection.Height = this.radioButtonSrcAutoVertical.Bottom + 9;
                    }
                    break;
                }
                case "tabPagePresentation":
                {
                    LSPresentMode v17;
                    // Only one radio button decides the mode: fixed line count gives LineCount,
                    // and anything else gives LengthWidth. EarnDialog makes the same choice.
                    if (!this.radioButtonPresentModeFixedLinecount.Checked)
                    {
                        v17 = LSPresentMode.LengthWidth;
                    }
                    else
                    {
                        v17 = LSPresentMode.LineCount;
                    }
                    // Layout is suspended while panels are reordered and enabled, then resumed and
                    // forced once at the end of this case, so the group box is laid out only once.
                    this.groupBoxPresentation.SuspendLayout();
                    v9 = this.OldPresentationModeIndex;
                    // Panel order is rewritten only when the mode differs from the value recorded
                    // in OldPresentationModeIndex, which is updated afterwards. Repeated calls in
                    // the same mode leave the existing order untouched.
                    if (v9 != (int) v17)
                    {
                        if (v17 == LSPresentMode.LengthWidth)
                        {
                            // SetChildIndex moves each panel to the given position in
                            // groupBoxPresentation's control collection, which fixes the order in
                            // which the panels are arranged for this mode.
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentWidth, 9);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentLength, 8);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentFeedrate, 7);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentLineCount, 6);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentPrecarriage, 5);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentLinerate, 4);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentTime, 3);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentUserTime, 2);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentUserTime, 1);
                        }
                        else if (v17 == LSPresentMode.LineCount)
                        {
                            // When switching from LengthWidth to LineCount with a user time set,
                            // the user time is copied into the scan time field, which is the
                            // editable time input in LineCount mode.
                            if (v9 == (int) LSPresentMode.LengthWidth && this.checkBoxUserTime.Checked)
                            {
                                var ov = numericUpDownUserTime.Value;
                                SetNumericUpDown(numericUpDownScanTime, ov);
                            }
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentTime, 9);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentWidth, 8);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentLineCount, 7);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentFeedrate, 6);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentPrecarriage, 5);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentAutoSync, 4);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentLinerate, 3);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentLength, 2);
                            this.groupBoxPresentation.Controls.SetChildIndex(this.panelPresentUserTime, 1);
                        }
                        this.OldPresentationModeIndex = (int) v17;
                    }
                    this.Arrange_panelPresentPrecarriage();
                    byte v18;
                    // Each flag below enables or shows one field in exactly one mode. User time,
                    // scan length, feedrate and precarriage length belong to LengthWidth; auto
                    // sync, scan time, history lines and precarriage lines belong to LineCount.
                    if (v17 == LSPresentMode.LengthWidth)
                    {
                        v18 = 1;
                    }
                    else
                    {
                        v18 = 0;
                    }
                    this.panelPresentUserTime.Visible = v18 != 0;
                    byte v19;
                    if (v17 == LSPresentMode.LineCount)
                    {
                        v19 = 1;
                    }
                    else
                    {
                        v19 = 0;
                    }
                    this.panelPresentAutoSync.Visible = v19 != 0;
                    byte v20;
                    if (v17 == LSPresentMode.LineCount)
                    {
                        v20 = 1;
                    }
                    else
                    {
                        v20 = 0;
                    }
                    this.numericUpDownPrecarriageLines.Enabled = v20 != 0;
                    byte v21;
                    if (v17 == LSPresentMode.LineCount)
                    {
                        v21 = 0;
                    }
                    else
                    {
                        v21 = 1;
                    }
                    this.numericUpDownPrecarriageLength.Enabled = v21 != 0;
                    // History time auto-sync depends on the trigger mode, not the presentation
                    // mode, and can only be changed in external trigger mode.
                    this.checkBoxHistoryTimeAutoSync.Enabled = this.radioButtonModeExternalTriggered.Checked;
                    byte v22;
                    if (v17 == LSPresentMode.LengthWidth)
                    {
                        v22 = 1;
                    }
                    else
                    {
                        v22 = 0;
                    }
                    this.numericUpDownScanLength.Enabled = v22 != 0;
                    byte v23;
                    if (v17 == LSPresentMode.LengthWidth)
                    {
                        v23 = 0;
                    }
                    else
                    {
                        v23 = 1;
                    }
                    this.numericUpDownScanTime.Enabled = v23 != 0;
                    byte v24;
                    if (v17 == LSPresentMode.LineCount)
                    {
                        v24 = 0;
                    }
                    else
                    {
                        v24 = 1;
                    }
                    this.numericUpDownFeedrate.Enabled = v24 != 0;
                    byte v25;
                    if (v17 == LSPresentMode.LineCount)
                    {
                        v25 = 0;
                    }
                    else
                    {
                        v25 = 1;
                    }
                    this.numericUpDownPrecarriageLength.Enabled = v25 != 0;
                    byte v26;
                    if (v17 == LSPresentMode.LineCount)
                    {
                        v26 = 1;
                    }
                    else
                    {
                        v26 = 0;
                    }
                    this.numericUpDownHistoryLines.Enabled = v26 != 0;
                    byte v27;
                    if (v17 == LSPresentMode.LineCount)
                    {
                        v27 = 1;
                    }
                    else
                    {
                        v27 = 0;
                    }
                    this.numericUpDownPrecarriageLines.Enabled = v27 != 0;
                    // Unit labels are rebuilt from the free-text presentation unit. A unit text of
                    // mm gives [mm] on the length fields, and the feedrate label becomes mm
                    // followed by a slash and the seconds label from units.
                    v2 = string.Format("[{0}]", this.textBoxPresentationUnit.Text);
                    this.labelPrecarriageLengthUnit.Text = v2;
                    this.labelWidthOfLineUnit.Text = v2;
                    this.labelScanLengthUnit.Text = v2;
                    // Line-based fields use the Lines label from units, and the history line rate
                    // combines it with the seconds label in the same bracketed form.
                    this.labelFixedLinecountUnit.Text = string.Format("[{0}]", this.units.Lines);
                    this.labelPrecarriageLinesUnit.Text = this.labelFixedLinecountUnit.Text;
                    this.labelFeedrateUnit.Text = string.Format("[{0}/{1}]",
                        this.textBoxPresentationUnit.Text, this.units.Seconds);
                    v7 = this.units;
                    this.labelHistoryLinerateUnit.Text = string.Format("[{0}/{1}]", (object) v7.Lines,
                        (object) v7.Seconds);
                    // The user time value can be edited only while its checkbox is on. When the
                    // box is off, EarnDialog stores 0 instead of the field's value.
                    this.numericUpDownUserTime.Enabled = this.checkBoxUserTime.Checked;
                    this.groupBoxPresentation.ResumeLayout();
                    this.groupBoxPresentation.PerformLayout();
                    break;
                }
                case "tabPageSnapshots":
                {
                    byte v28;
                    // Automatic snapshots are offered only in the triggered modes. The interval
                    // and the complete-linescans-only option also require auto snapshot to be both
                    // enabled and checked, so they are disabled in continuous mode even if the box
                    // is ticked.
                    if (this.radioButtonModeExternalTriggered.Checked || this.radioButtonModeSelfTriggered.Checked)
                    {
                        v28 = 1;
                    }
                    else
                    {
                        v28 = 0;
                    }
                    this.checkBoxAutoSnapshot.Enabled = v28 != 0;
                    byte v29;
                    if (this.checkBoxAutoSnapshot.Enabled && this.checkBoxAutoSnapshot.Checked)
                    {
                        v29 = 1;
                    }
                    else
                    {
                        v29 = 0;
                    }
                    this.numericUpDownAutoSnapshot.Enabled = v29 != 0;
                    byte v30;
                    if (this.checkBoxAutoSnapshot.Enabled && this.checkBoxAutoSnapshot.Checked)
                    {
                        v30 = 1;
                    }
                    else
                    {
                        v30 = 0;
                    }
                    this.checkBoxSnapshotsWithCompleteLinescansOnly.Enabled = v30 != 0;
                    break;
                }
                case "tabPageSightingView":
                {
                    // The alternate sighting-view range can be switched on only while the imager
                    // is previewing. Its combo box additionally needs the checkbox to be ticked.
                    this.checkBoxAltTempRangeSV.Enabled = this.ImagerFG.IsPreviewing;
                    byte v31;
                    if (this.checkBoxAltTempRangeSV.Enabled && this.checkBoxAltTempRangeSV.Checked)
                    {
                        v31 = 1;
                    }
                    else
                    {
                        v31 = 0;
                    }
                    this.comboBoxAltTempRangeSV.Enabled = v31 != 0;
                    this.groupBoxAltTempRangeScaleSV.Enabled = this.checkBoxAltTempRangeScaleSV.Checked;
                    // Manual minimum and maximum entries, with their labels, are editable only in
                    // manual range mode and are disabled in every other range mode.
                    this.labelTempRangeMin.Enabled = this.radioButtonTempRangeManual.Checked;
                    this.labelTempRangeMax.Enabled = this.radioButtonTempRangeManual.Checked;
                    this.numericUpDownTempRangeMin.Enabled = this.radioButtonTempRangeManual.Checked;
                    this.numericUpDownTempRangeMax.Enabled = this.radioButtonTempRangeManual.Checked;
                    break;
                }
                case "tabPageExtended":
                    break;
            }
            // Any pass through Enabling counts as an edit, so OK and Apply become enabled and,
            // with auto-apply, the values are written immediately.
            this.EnablingOKApply();
            // For the source tab, the user line is updated once more after EnablingOKApply, which
            // may have just written new points into the configuration through EarnDialog.
            if (this.tabControlLinescanner.SelectedTab.Name == "tabPageSource")
                this.UpdateUserLine();
        }

        /// <summary>
        /// Enables OK and Apply unconditionally, then applies the dialog at once when auto-apply is
        /// checked, so every control change goes straight into the configuration.
        /// </summary>
        protected void EnablingOKApply()
        {
            this.buttonOK.Enabled = true;
            this.buttonApply.Enabled = true;
            if (this.checkBoxAutoApply.Checked)
                this.EarnDialog();
        }

        /// <summary>
        /// Writes the dialog values into the linescanner section (v1), its sighting-view settings
        /// and Conf.Measuring.DisplayOverVideo, then decides which notifications to raise.
        /// Temperatures entered in Fahrenheit are converted with (F - 32) * 5 / 9 before storing,
        /// so 212 becomes 100; values in other units are stored as entered.
        /// </summary>
        protected void EarnDialog()
        {
            LinescannerSection v1;
            LinescannerSection v2;
            LinescannerSightingView v3;
            // v4 is true when the user's temperature unit is Fahrenheit and selects the conversion
            // branches below.
            var v4 = (byte) (this.Appl.Settings.TemperatureUnit == Temperature.TUnit.Fahrenheit ? 1 : 0) != 0;
            int v5;
            int v6;
            int v7;
            float v9;
            float v10;
            float v11;
            ConfigCali.Config v12;
            double v13;
            float v14;
            double v17;
            double v18;
            Rect v19;
            Rect v20;
            ConfigCali.TemperatureRange[] v24;
            // The selected tab index is stored in the settings as a byte, and the auto-apply
            // checkbox state is kept in Appl.Main.
            var v50 = (byte) this.tabControlLinescanner.SelectedIndex;
            this.Appl.Settings.LinescannerTabPage = v50;
            this.Appl.Main.AutoApplyToolsLinescanner = this.checkBoxAutoApply.Checked;
            v1 = this.Conf.Linescanner;
            // v2 is built from the section before any field is overwritten. The comparisons at the
            // end read it as the previous values.
            v2 = new LinescannerSection(v1);
            v1.IsEnable = this.checkBoxEnable.Checked;
            v1.IsSightingView = this.checkBoxSightingView.Checked;
            // Mode radio buttons are tested one after another and the last checked one wins. If
            // none is checked, the section keeps its earlier mode.
            if (this.radioButtonModeContinuous.Checked)
            {
                v1.Mode = ConfigConf.LSMode.Continuous;
            }

            if (this.radioButtonModeExternalTriggered.Checked)
            {
                v1.Mode = ConfigConf.LSMode.ExternalTriggered;
            }

            if (this.radioButtonModeSelfTriggered.Checked)
            {
                v1.Mode = ConfigConf.LSMode.SelfTriggered;
            }

            // The self-trigger rectangle takes its left and top from the fields and derives its
            // size from the right and bottom fields. For example, left 10 and right 50 give a
            // width of 40.
            var v51 = decimal.ToInt32(this.numericUpDownSelfTriggerLeft.Value);
            v1.SelfTriggerRect.X = v51;
            var v52 = decimal.ToInt32(this.numericUpDownSelfTriggerRight.Value);
            v19 = v1.SelfTriggerRect;
            v19.Width = v52 - v19.X;
            var v53 = decimal.ToInt32(this.numericUpDownSelfTriggerTop.Value);
            v1.SelfTriggerRect.Y = v53;
            var v54 = decimal.ToInt32(this.numericUpDownSelfTriggerBottom.Value);
            v20 = v1.SelfTriggerRect;
            v20.Height = v54 - v20.Y;
            v1.UseSelfTriggerThresholdMin = this.checkBoxSelfTriggerThresholdMin.Checked;
            v1.UseSelfTriggerThresholdMax = this.checkBoxSelfTriggerThresholdMax.Checked;
            if (v4)
            {
                // The minimum threshold example: 212 Fahrenheit is stored as 100. In other units
                // the value is taken directly as a double.
                v17 = (decimal.ToDouble(this.numericUpDownSelfTriggerThresholdMin.Value) - 32d) * 5d / 9d;
            }
            else
            {
                v17 = decimal.ToDouble(this.numericUpDownSelfTriggerThresholdMin.Value);
            }

            v1.SelfTriggerThresholdMin = v17;
            if (v4)
            {
                v18 = (decimal.ToDouble(this.numericUpDownSelfTriggerThresholdMax.Value) - 32d) * 5d / 9d;
            }
            else
            {
                v18 = decimal.ToDouble(this.numericUpDownSelfTriggerThresholdMax.Value);
            }

            v1.SelfTriggerThresholdMax = v18;
            var v55 = this.numericUpDownSelfTriggerHoldoffTime.Value;
            v1.HoldoffTime = decimal.ToDouble(v55);
            // Source and destination orientations each map one radio button per value. As with the
            // mode, no checked button leaves the previous orientation.
            if (this.radioButtonSrcTopDown.Checked)
            {
                v1.SrcOrientation = ConfigConf.Orientation.TopDown;
            }

            if (this.radioButtonSrcBottomUp.Checked)
            {
                v1.SrcOrientation = ConfigConf.Orientation.BottomUp;
            }

            if (this.radioButtonSrcLeftToRight.Checked)
            {
                v1.SrcOrientation = ConfigConf.Orientation.LeftToRight;
            }

            if (this.radioButtonSrcRightToLeft.Checked)
            {
                v1.SrcOrientation = ConfigConf.Orientation.RightToLeft;
            }

            if (this.radioButtonSrcUserLine.Checked)
            {
                v1.SrcOrientation = ConfigConf.Orientation.UserLine;
            }

            if (this.radioButtonSrcAutoHorizontal.Checked)
            {
                v1.SrcOrientation = ConfigConf.Orientation.AutoHorz;
            }

            if (this.radioButtonSrcAutoVertical.Checked)
            {
                v1.SrcOrientation = ConfigConf.Orientation.AutoVert;
            }

            if (this.radioButtonDstTopDown.Checked)
            {
                v1.DstOrientation = ConfigConf.Orientation.TopDown;
            }

            if (this.radioButtonDstBottomUp.Checked)
            {
                v1.DstOrientation = ConfigConf.Orientation.BottomUp;
            }

            if (this.radioButtonDstLeftToRight.Checked)
            {
                v1.DstOrientation = ConfigConf.Orientation.LeftToRight;
            }

            if (this.radioButtonDstRightToLeft.Checked)
            {
                v1.DstOrientation = ConfigConf.Orientation.RightToLeft;
            }

            v1.MirrorLine = this.checkBoxMirrorLine.Checked;
            var v56 = this.numericUpDownSrcFirstLine.Value;
            v1.SrcFirstLine = decimal.ToInt32(v56);
            var v57 = this.numericUpDownSrcLastLine.Value;
            v1.SrcLastLine = decimal.ToInt32(v57);
            // The points array holds P1, then the auxiliary points, then P2. With two auxiliary
            // points it is resized to 4, the loop copies AuxPoints[0] and AuxPoints[1] into slots
            // 1 and 2, and the first and last slots are filled below. With no auxiliary points the
            // loop body does not run.
            Array.Resize(ref v1.Points, this.AuxPoints.Length + 2);
            v5 = 1;
            if (v5 < v1.Points.Length - 1)
            {
                do
                {
                    ref Point v58 = ref v1.Points[v5];
                    v58 = this.AuxPoints[v5 - 1];
                    v5 = v5 + 1;
                } while (v5 < v1.Points.Length - 1);
            }

            v6 = v1.Points.Length;
            // PointsF is kept the same length as Points and is resized only when the lengths
            // differ.
            if (v1.PointsF.Length != v6)
            {
                Array.Resize(ref v1.PointsF, v6);
            }

            // P1 always goes into the first slot and P2 into the last, after the auxiliary points
            // are in place.
            var v59 = this.numericUpDownSourceP1X.Value;
            v1.Points[0].X = decimal.ToInt32(v59);
            var v60 = this.numericUpDownSourceP1Y.Value;
            v1.Points[0].Y = decimal.ToInt32(v60);
            var v61 = this.numericUpDownSourceP2X.Value;
            Point[] v62 = v1.Points;
            v62[v62.Length - 1].X = decimal.ToInt32(v61);
            var v63 = this.numericUpDownSourceP2Y.Value;
            Point[] v64 = v1.Points;
            v64[v64.Length - 1].Y = decimal.ToInt32(v63);
            // The pixel coordinates are converted against the IR source resolution of sensor index
            // 0, so every point must be filled in before this call.
            var v65 = this.ImagerFG.get_SourceResolutionIR(0);
            v1.PixelToRelative(v65);
            LSAuxPointsMode v49;
            if (!this.radioButtonSourceAuxPointsModeLines.Checked)
            {
                v49 = LSAuxPointsMode.Splines;
            }
            else
            {
                v49 = LSAuxPointsMode.Lines;
            }

            v1.AuxPointsMode = v49;
            v1.AutoDetect.BelowThreshold = this.radioButtonAutoDetectBelowThreshold.Checked;
            if (v4)
            {
                // The auto-detect threshold gets the same Fahrenheit conversion, computed in
                // double and stored as float.
                v14 = (float) ((decimal.ToSingle(this.numericUpDownSourceAutoDetectThreshold.Value) - 32d) * 5d / 9d);
            }
            else
            {
                v14 = (float) (double) decimal.ToSingle(this.numericUpDownSourceAutoDetectThreshold.Value);
            }

            v1.AutoDetect.Threshold = v14;
            var v67 = this.numericUpDownSourceAutoDetectMinSlitWidth.Value;
            // decimal.ToUInt16 throws OverflowException outside 0 to 65535. The location values
            // below are converted through int and then cast, which in an unchecked context wraps
            // instead of throwing.
            v1.AutoDetect.MinWidth = decimal.ToUInt16(v67);
            var v68 = this.numericUpDownSourceAutoDetectMaxSlitWidth.Value;
            v1.AutoDetect.MaxWidth = decimal.ToUInt16(v68);
            v1.AutoDetect.SingleLine = this.checkBoxSlitAdvanced.Checked;
            v1.AutoDetect.LimitLoc = this.checkBoxSourceAutoDetectSlitLoc.Checked;
            var v69 = this.numericUpDownSourceAutoDetectMinSlitLoc.Value;
            v1.AutoDetect.MinLoc = (ushort) decimal.ToInt32(v69);
            var v70 = this.numericUpDownSourceAutoDetectMaxSlitLoc.Value;
            v1.AutoDetect.MaxLoc = (ushort) decimal.ToInt32(v70);
            var v71 = this.numericUpDownHistoryLines.Value;
            v1.HistoryLines = decimal.ToInt32(v71);
            var v72 = this.numericUpDownScanLength.Value;
            v1.ScanLength = decimal.ToDouble(v72);
            var v73 = this.numericUpDownScanTime.Value;
            // The scan time field is stored as HistoryTimePrevRec; a change to it forces a display
            // restart further down.
            v1.HistoryTimePrevRec = decimal.ToDouble(v73);
            var v74 = this.numericUpDownPrecarriageLines.Value;
            v1.PrecarriageLines = decimal.ToInt32(v74);
            var v75 = this.numericUpDownPrecarriageLength.Value;
            v1.PrecarriageLength = decimal.ToDouble(v75);
            LSPresentMode v15;
            if (!this.radioButtonPresentModeFixedLinecount.Checked)
            {
                v15 = LSPresentMode.LengthWidth;
            }
            else
            {
                v15 = LSPresentMode.LineCount;
            }

            v1.PresentMode = v15;
            var v77 = this.numericUpDownWidthOfLine.Value;
            v1.WidthOfLine = decimal.ToDouble(v77);
            v1.WidthOfLineUnit = this.textBoxPresentationUnit.Text;
            var v78 = this.numericUpDownFeedrate.Value;
            v1.Feedrate = decimal.ToDouble(v78);
            if (this.checkBoxUserTime.Checked)
            {
                // With user time switched off, UserScanTime is stored as 0 rather than as the
                // field's value.
                v13 = decimal.ToDouble(this.numericUpDownUserTime.Value);
            }
            else
            {
                v13 = 0d;
            }

            v1.UserScanTime = v13;
            v1.HistoryTimeAutoSync = this.checkBoxHistoryTimeAutoSync.Checked;
            v1.FlagAvoidDuringScan = this.checkBoxFlagAvoidDuringScan.Checked;
            v1.FlagForceAfterScan = this.checkBoxFlagForceAfterScan.Checked;
            v1.AnalyzeAvoidDuringScan = this.checkBoxAnalyzeAvoidDuringScan.Checked;
            v1.CorrectingAvoidDuringScan = this.checkBoxCorrectingAvoidDuringScan.Checked;
            v1.UseAutoSnapshot = this.checkBoxAutoSnapshot.Checked;
            var v79 = this.numericUpDownAutoSnapshot.Value;
            v1.AutoSnapshotInterval = decimal.ToInt32(v79);
            v1.SnapshotsWithCompleteLinescansOnly = this.checkBoxSnapshotsWithCompleteLinescansOnly.Checked;
            v1.SnapshotsWhileRecording = this.checkBoxSnapshotsWhileRecording.Checked;
            v1.SnapshotsWhilePlaying = this.checkBoxSnapshotsWhilePlaying.Checked;
            v1.KeepAspectRatio = this.checkBoxKeepAspectRatio.Checked;
            v1.ExtTriggerAvoidRetrigger = this.checkBoxExtTriggerAvoidRetrigger.Checked;
            var v80 = this.numericUpDownExtTriggerDelay.Value;
            v1.ExtTriggerDelay = decimal.ToDouble(v80);
            // v3 is the section's sighting-view settings object, and the range and scale values
            // below are written into it.
            v3 = v1.AltSV;
            this.Conf.Measuring.DisplayOverVideo.ShowLinescannerSelfTriggerRect =
                this.checkBoxShowSelfTriggerRect.Checked;
            this.Conf.Measuring.DisplayOverVideo.ShowLinescannerSourceLinesRect =
                this.checkBoxShowSourceLinesRect.Checked;
            this.Conf.Measuring.DisplayOverVideo.ShowLinescannerSlit = this.checkBoxShowSlit.Checked;
            v3.UseTempRange = this.checkBoxAltTempRangeSV.Checked;
            v3.UseTempRangeScale = this.checkBoxAltTempRangeScaleSV.Checked;
            // An alternate temperature range is stored only when calibration data exists and the
            // combo index lies inside the range list of the effective optics. Otherwise TempRange
            // keeps its previous value.
            v12 = this.Cali;
            if (v12 != null)
            {
                v24 = this.Cali.Temperature.Optics[v12.GetOpticsIndex(this.Effective.Optics)].TempRanges;
                v7 = this.comboBoxAltTempRangeSV.SelectedIndex;
                if (v7 >= 0 && v7 < v24.Length)
                {
                    v3.TempRange = this.Cali.GetTempRange(this.Effective.Optics, v7);
                }
            }

            // When ShowADUs is set, the scale minimum and maximum are stored exactly as entered,
            // with no Fahrenheit conversion.
            if (!this.Appl.Debug.ShowADUs)
            {
                if (v4)
                {
                    v11 = (float) ((decimal.ToSingle(this.numericUpDownTempRangeMin.Value) - 32d) * 5d / 9d);
                }
                else
                {
                    v11 = (float) (double) decimal.ToSingle(this.numericUpDownTempRangeMin.Value);
                }

                v3.TempRangeScale.Min = v11;
                if (v4)
                {
                    v10 = (float) ((decimal.ToSingle(this.numericUpDownTempRangeMax.Value) - 32d) * 5d / 9d);
                }
                else
                {
                    v10 = (float) (double) decimal.ToSingle(this.numericUpDownTempRangeMax.Value);
                }

                v3.TempRangeScale.Max = v10;
            }
            else
            {
                var v81 = this.numericUpDownTempRangeMin.Value;
                v3.TempRangeScale.Min = decimal.ToSingle(v81);
                var v82 = this.numericUpDownTempRangeMax.Value;
                v3.TempRangeScale.Max = decimal.ToSingle(v82);
            }

            // The range radio buttons map to fixed codes: one sigma 3, three sigma 4, min/max 2
            // and manual 1. If none is checked, AutoRangeMode is left unchanged.
            if (this.radioButtonTempRange1Sigma.Checked)
            {
                v3.AutoRangeMode = 3;
            }
            else
            {
                if (this.radioButtonTempRange3Sigma.Checked)
                {
                    v3.AutoRangeMode = 4;
                }
                else
                {
                    if (this.radioButtonTempRangeMinMax.Checked)
                    {
                        v3.AutoRangeMode = 2;
                    }
                    else
                    {
                        if (this.radioButtonTempRangeManual.Checked)
                        {
                            v3.AutoRangeMode = 1;
                        }
                    }
                }
            }

            // The reference mode follows the same pattern: Always, Running or End, and no change
            // if none of the three is checked.
            if (this.radioButtonRefModeAlways.Checked)
            {
                v1.RefMode = LSRefMode.Always;
            }
            else
            {
                if (this.radioButtonRefModeRunning.Checked)
                {
                    v1.RefMode = LSRefMode.Running;
                }
                else
                {
                    if (this.radioButtonRefModeEnd.Checked)
                    {
                        v1.RefMode = LSRefMode.End;
                    }
                }
            }

            v1.EnableBuffering = this.checkBoxEnableBuffering.Checked;
            v1.ReprocessMerging = this.checkBoxReprocessMerging.Checked;
            // The combo box index is cast directly to ReprocessMergingSeparateObjects, so the item
            // order must match the enum's values.
            v1.SeparateObjects = (ReprocessMergingSeparateObjects) this.comboBoxReprocessMergingSeparateObjects.
                SelectedIndex;
            v1.KeepPixels = this.checkBoxKeepPixels.Checked;
            v1.Averaging.Enable = this.checkBoxAveragingEnable.Checked;
            var v83 = this.numericUpDownAveragingPixels.Value;
            v1.Averaging.Pixels = (short) decimal.ToInt32(v83);
            // Only the 5/9 factor is applied here, with no 32 offset, so the averaging threshold
            // is converted as a temperature difference: 18 Fahrenheit degrees become 10.
            if (v4)
            {
                v9 = (float) (decimal.ToSingle(this.numericUpDownAveragingTempThreshold.Value) * 5d / 9d);
            }
            else
            {
                v9 = (float) (double) decimal.ToSingle(this.numericUpDownAveragingTempThreshold.Value);
            }

            v1.Averaging.TemperatureThreshold = v9;
            byte v85;
            // A display restart is needed when the live state (enabled and not in sighting view)
            // differs between the old and new values. v86 and v88 reduce that state to 0 or 1 for
            // the comparison.
            if (v2.Enable && !v2.SightingView)
            {
                v85 = 1;
            }
            else
            {
                v85 = 0;
            }

            int v86 = v85;
            byte v87;
            if (v1.Enable && !v1.SightingView)
            {
                v87 = 1;
            }
            else
            {
                v87 = 0;
            }

            int v88 = v87;
            if (v86 != v88)
            {
                this.Conf.ForceRestartDisplay = true;
            }

            if (v2.SrcOrientation != v1.SrcOrientation)
            {
                this.Conf.ForceRestartDisplay = true;
            }

            if (v2.DstOrientation != v1.DstOrientation)
            {
                this.Conf.ForceRestartDisplay = true;
            }

            if (Math.Abs(v2.SrcFirstLine - v2.SrcLastLine) != Math.Abs(v1.SrcFirstLine - v1.SrcLastLine))
            {
                this.Conf.ForceRestartDisplay = true;
            }

            if (v2.HistoryLines != v1.HistoryLines)
            {
                this.Conf.ForceRestartDisplay = true;
            }

            if (v2.PrecarriageLines != v1.PrecarriageLines)
            {
                this.Conf.ForceRestartDisplay = true;
            }

            if (v2.HistoryTimePrevRec != v1.HistoryTimePrevRec)
            {
                this.Conf.ForceRestartDisplay = true;
            }

            if (v2.KeepAspectRatio != v1.KeepAspectRatio)
            {
                this.Conf.ForceRestartDisplay = true;
            }

            // v48 collects changes that only affect the ruler: line width, its unit, feedrate,
            // presentation mode and user scan time.
            var v48 = false;
            if (v2.WidthOfLine != v1.WidthOfLine)
            {
                v48 = true;
            }

            bool v89;
            if (v2.WidthOfLineUnit != v1.WidthOfLineUnit)
            {
                v89 = true;
            }
            else
            {
                v89 = v48;
            }

            v48 = v89;
            if (v2.Feedrate != v1.Feedrate)
            {
                v48 = true;
            }

            bool v90;
            if (v2.PresentMode == v1.PresentMode)
            {
                v90 = v48;
            }
            else
            {
                v90 = true;
            }

            v48 = v90;
            if (v2.UserScanTime != v1.UserScanTime)
            {
                v48 = true;
            }

            // The ruler event is skipped while ForceRestartDisplay is set, including when it was
            // set before this call. ConfigChanged is raised on every call.
            if (!this.Conf.ForceRestartDisplay && v48)
                this.raise_RulerConfigChanged(this, new EventArgs());
            this.raise_ConfigChanged(this, new EventArgs());
        }

        /// <summary>
        /// Rebuilds the alternate temperature range list for the effective optics and restores a
        /// selection, preferring the current one, then the stored AltSV range, then the effective
        /// range index.
        /// </summary>
        protected void FillTempRanges()
        {
            // If nothing is selected, the index is looked up from the stored AltSV range. If that
            // also yields -1, or there is no calibration data, nTempRange is used instead.
            int v1 = this.comboBoxAltTempRangeSV.SelectedIndex;
            if (this.Cali != null)
            {
                if (v1 == -1)
                {
                    v1 = this.Cali.GetTempRangeIndex(this.Effective.Optics, this.Conf.Linescanner.AltSV.TempRange);
                }
            }

            if (v1 == -1)
            {
                v1 = this.Effective.nTempRange;
            }

            // Items are cleared even when there is no calibration data, which leaves the box empty
            // with no selection set.
            this.comboBoxAltTempRangeSV.Items.Clear();
            int v2;
            ConfigCali.TemperatureRange[] v3;
            int v4;
            ConfigCali.Config v5 = this.Cali;
            if (v5 != null)
            {
                v3 = this.Cali.Temperature.Optics[v5.GetOpticsIndex(this.Effective.Optics)].TempRanges;
                v2 = 0;
                if (0 < v3.Length)
                {
                    do
                    {
                        // Each entry shows the range's low and high limits as Temperature values
                        // in the user's temperature unit, joined by two dots.
                        var v6 = new Temperature.Temperature(this.units, v3[v2].TempLo, this.Appl.Settings.TemperatureUnit);
                        var v7 = new Temperature.Temperature(this.units, v3[v2].TempHi, this.Appl.Settings.TemperatureUnit);
                        this.comboBoxAltTempRangeSV.Items.Add(v6.ToString() + " .. " + v7.ToString());
                        v2 = v2 + 1;
                    } while (v2 < v3.Length);
                }

                // The index is capped at the last item, so index 5 with three ranges selects 2.
                // Only the upper bound is checked, and an empty range list gives -1, which leaves
                // nothing selected.
                v4 = v3.Length - 1;
                int v8;
                if (v1 >= v4)
                {
                    v8 = v4;
                }
                else
                {
                    v8 = v1;
                }

                int v9 = v8;
                this.comboBoxAltTempRangeSV.SelectedIndex = v9;
            }
        }
    }
}
