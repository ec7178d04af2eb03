/*
 * Handles the events of the linescanner configuration dialog. Most control changes either call
 * Enabling at once or restart the one-shot timerAutoApply, whose tick calls Enabling; OK and Apply
 * both call EarnDialog. UpdateLinerate derives the Presentation tab values from one another and
 * writes them back into controls whose own ValueChanged handlers call it again, so
 * LockPresentationControls stops that recursion. AuxPoints holds the inner points of a user
 * polyline and is mirrored into listBoxSourceAuxPoints, and LockAuxPoints stops the list selection
 * and the point spin boxes from feeding changes back into each other. Further handlers place the
 * dialog at its stored location, set self-trigger area presets, copy the detected slit line into
 * the user line and turn the measured slit angle into a user-defined rotation.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DordeLio.ConfigConf;

namespace DordeLio
{
    public partial class FormConfigLinescanner :
        FormImagerOptions
    {
        #region Indicator Stuff
        /// <summary>
        /// Raised through raise_ConfigChanged; the handler is copied to a local first, so an
        /// unsubscribe between the null check and the call cannot leave a null delegate to invoke.
        /// </summary>
        public event EventHandler ConfigChanged;
        protected void raise_ConfigChanged(object value0, System.EventArgs value1)
        {
            EventHandler h = ConfigChanged;
            if (h != null) h(value0, value1);
        }
        /// <summary>
        /// Same copy-then-check pattern as ConfigChanged, for changes that concern the ruler.
        /// </summary>
        public event EventHandler RulerConfigChanged;
        protected void raise_RulerConfigChanged(object value0, System.EventArgs value1)
        {
            EventHandler h = RulerConfigChanged;
            if (h != null) h(value0, value1);
        }
        #endregion


        #region Event Handlers

        /// <summary>
        /// The plain handlers call Enabling immediately, while the _Delayed variants below only
        /// restart timerAutoApply, so a burst of changes ends in a single Enabling call once the
        /// timer elapses.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            Enabling();
        }
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            Enabling();
        }
        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            Enabling();
        }
        private void radioButton_CheckedChanged_Delayed(object sender, EventArgs e)
        {
            StartTimerAutoApply();
        }
        private void checkBox_CheckedChanged_Delayed(object sender, EventArgs e)
        {
            StartTimerAutoApply();
        }
        private void numericUpDown_ValueChanged_Delayed(object sender, EventArgs e)
        {
            StartTimerAutoApply();
        }
        /// <summary>
        /// OK and Apply share one path through EarnDialog, so anything that differs between the two
        /// buttons is not decided in these handlers.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            EarnDialog();
        }
        private void buttonApply_Click(object sender, EventArgs e)
        {
            EarnDialog();
        }

        private void FormConfigLinescanner_Shown(object sender, System.EventArgs e)
        {
            // Filling the dialog changes control values, which fires the _Delayed handlers and
            // starts timerAutoApply; disabling the timer right afterwards drops that pending tick,
            // so the freshly loaded values do not trigger an extra Enabling.
            FillDialog(true);
            timerAutoApply.Enabled = false;
        }

        private void FormConfigLinescanner_Load(object sender, EventArgs e)
        {
            if (null != Appl)
            {
                // The form is moved only when the returned X is 0 or more; a negative X, like the
                // -1 passed here, leaves the form at its default start position.
                Point lsDlgLoc = new Point(-1, -1);
                Point returnedLocation = Program.GetVisibleLocation(Appl.Main.LSDlgLoc, lsDlgLoc);
                if (returnedLocation.X >= 0)
                {
                    // A stored location exists.
                    StartPosition = FormStartPosition.Manual;
                    Location = returnedLocation;
                }
            }

            // AutoSnapshot may have a "seconds" unit that excludes "centiseconds", so the
            // GroupBox generated too wide.
            numericUpDownAutoSnapshot.Left = checkBoxAutoSnapshot.Right + 5;
            // The label is placed after the spin box has been moved, so it keeps a 5 pixel gap to
            // the box's new right edge.
            labelAutoSnapshot.Left = numericUpDownAutoSnapshot.Right + 5;
            // The combo box is placed 5 pixels to the right of its label's right edge.
            comboBoxReprocessMergingSeparateObjects.Left = labelReprocessMergingSeparateObjects.Right + 5;

            // Fill a string which will be used to replace the last linecount again and again:
            if (labelSourceP2.Text.Contains("P2"))
            {
                // The first translation is simple.
                // In languages which use some other letter for "P" some translators will
                // translate this text label directly. He will not use number "2" in this case.
                TextLabelSourceP2 = labelSourceP2.Text.Replace("P2", "P{0}");
            }
            else
            {
                // Quick solution. If translator already has noticed that he has to use "{0}"
                // for the counter he will only have to use the translated string. But
                // even if He did NOT use also the following (just for safety) in his
                // untranslated text "2 {0}" will be added as the counter at the end of
                // the untranslated string. This way to fill the label will work for sure.
                TextLabelSourceP2 =
                    (labelSourceP2.Text.Contains("{0}") ?
                         labelSourceP2.Text :
                        (labelSourceP2.Text + " {0}"));
            }

            // Layout radiobuttons dependent on their label text.
            radioButtonPresentModeLengthWidth.Left = labelPresentationMode.Right + 5;
            // Each control is placed after the one before it, so the chain follows the widths of
            // the translated texts; this line needs the first radio button to be placed already.
            radioButtonPresentModeFixedLinecount.Left = radioButtonPresentModeLengthWidth.Right + 5;

            // The unit label keeps a wider 20 pixel gap to the mode radio buttons, and the unit
            // text box follows it by 5 pixels.
            labelPresentationUnit.Left = radioButtonPresentModeFixedLinecount.Right + 20;
            textBoxPresentationUnit.Left = labelPresentationUnit.Right + 5;
        }

        private void FormConfigLinescanner_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Location is read at close time and written to Appl.Main.LSDlgLoc, which Load passes
            // to Program.GetVisibleLocation the next time the dialog opens.
            Point loc = Location;
            // The location is stored even when the form is minimized or moved off screen. Storing
            // it needs Appl, which is checked for null as in Load.
            if (null != Appl)
                Appl.Main.LSDlgLoc = loc;
        }

        private void tabControlLinescanner_SelectedIndexChanged(object sender, EventArgs e)
        {
            Enabling();
        }


        private void checkBoxSelfTriggerThresholdMin_CheckedChanged(object sender, EventArgs e)
        {
        }

        #endregion //@Event Handlers


        #region Helper Routines

        /// <summary>
        /// Sets the max allowed values of the appropriate controls depending on the current source resolution.
        /// </summary>
        private void SetControlsLimits()
        {
            // While previewing or capturing, the resolution after the user-defined processing is
            // used; otherwise the raw resolution of source 0 is used.
            Size resolution = ImagerFG.IsPreviewingOrCapturing ? ImagerFG.ResolutionAfterUserDef : ImagerFG.get_SourceResolutionIR(0);
            int cols, rows;
            Size deviceResolution = resolution;
            // Maxima are the last valid pixel index, size minus one, clamped at 0 for an empty
            // size; for 640x480 this gives cols 639 and rows 479.
            cols = deviceResolution.Width - 1; if (cols < 0) cols = 0;
            rows = deviceResolution.Height - 1; if (rows < 0) rows = 0;
            int maxLine;
            // Horizontal source lines are picked by row, so their index runs up to rows; every
            // other choice, the user line included, takes cols as the largest line index.
            if (radioButtonSrcTopDown.Checked || radioButtonSrcBottomUp.Checked || radioButtonSrcAutoHorizontal.Checked)
            {
                // src lines horizontal
                maxLine = rows;
            }
            else
            {
                // src lines vertical
                maxLine = cols;
            }
            decimal maxValue;

            // Integration direction
            maxValue = (decimal) maxLine; numericUpDownSrcFirstLine.Maximum = maxValue;
            // First and last line and the auto detector's min and max slit location share this
            // limit, which matches the handlers at the end that keep them equal in pairs.
            maxValue = (decimal) maxLine; numericUpDownSrcLastLine.Maximum = maxValue;
            maxValue = (decimal) maxLine; numericUpDownSourceAutoDetectMinSlitLoc.Maximum = maxValue;
            maxValue = (decimal) maxLine; numericUpDownSourceAutoDetectMaxSlitLoc.Maximum = maxValue;

            // The self-trigger rectangle is bound by columns in X and rows in Y, whatever the scan
            // direction.
            maxValue = (decimal) cols; numericUpDownSelfTriggerLeft.Maximum = maxValue;
            maxValue = (decimal) rows; numericUpDownSelfTriggerTop.Maximum = maxValue;
            maxValue = (decimal) cols; numericUpDownSelfTriggerRight.Maximum = maxValue;
            maxValue = (decimal) rows; numericUpDownSelfTriggerBottom.Maximum = maxValue;

            // Both user line endpoints may lie anywhere in the frame, X up to cols and Y up to
            // rows.
            maxValue = (decimal) cols; numericUpDownSourceP1X.Maximum = maxValue;
            maxValue = (decimal) rows; numericUpDownSourceP1Y.Maximum = maxValue;
            maxValue = (decimal) cols; numericUpDownSourceP2X.Maximum = maxValue;
            maxValue = (decimal) rows; numericUpDownSourceP2Y.Maximum = maxValue;

            //Source aux point wouldn't make sense limiting in the other direction
            maxValue = (decimal) cols; this.numericUpDownSourceAuxPointX.Maximum = maxValue;
            maxValue = (decimal) rows; this.numericUpDownSourceAuxPointY.Maximum = maxValue;
        }

        /// <summary>
        /// Refreshes the linerate display.
        /// </summary>
        private void UpdateLinerate()
        {
            // This method writes to presentation controls whose ValueChanged handler calls it
            // again; while the lock is set, those nested calls return at once.
            if (LockPresentationControls)
                return;

            // When neither presentation mode is checked the method returns before taking the lock,
            // so the lock is not left set.
            if (!(radioButtonPresentModeFixedLinecount.Checked ||
                  radioButtonPresentModeLengthWidth.Checked))
            {
                // None match so locking seems to be mal-programmed.
                return;
            }

            // Taken here and released after the computation; the early returns above come before
            // this line.
            LockPresentationControls = true;

            // Same resolution choice as in SetControlsLimits, so limits and rates are based on one
            // frame size.
            Size resolution = ImagerFG.IsPreviewingOrCapturing ? ImagerFG.ResolutionAfterUserDef : ImagerFG.get_SourceResolutionIR(0);
            // Lines:
            int linecount, height, width, srcPixels;
            Size deviceResolution = resolution;
            height = deviceResolution.Height; if (height < 0) height = 0;
            width = deviceResolution.Width; if (width < 0) width = 0;
            // srcPixels is the number of pixels in one scanned line: a horizontal line spans the
            // frame width and a vertical one the frame height.
            if (radioButtonSrcTopDown.Checked || radioButtonSrcBottomUp.Checked || radioButtonSrcAutoHorizontal.Checked)
            {
                // Single pixels of these lines stack up over time.
                srcPixels = width;
            }
            else if (radioButtonSrcLeftToRight.Checked || radioButtonSrcRightToLeft.Checked || radioButtonSrcAutoVertical.Checked)
            {
                // Single pixels of these lines stack up over time.
                srcPixels = height;
            }
            else
            {
                // With auxiliary points the polyline stored in Conf.Linescanner.UserLine is
                // measured; otherwise UserLineLength measures the straight line from P1 to P2, and
                // it never returns less than 2.
                if(this.listBoxSourceAuxPoints.Items.Count > 0)
                {
                    //Aux points are used instead of user line!
                    srcPixels = Conf.Linescanner.UserLine.Length;
                }
                else
                {
                    srcPixels = UserLineLength();
                }
            }

            // A srcPixels of 0 skips the whole computation, which keeps objectHeight from being a
            // division by zero.
            if (srcPixels != 0)
            {
                double framerate = ImagerFG.FramerateDevice;

                // How many lines appear?
                double objectHeight, scanRate, pixelrate, objectWidth, scanLength, scanTime, precarriageLength;
                objectWidth = decimal.ToDouble(numericUpDownWidthOfLine.Value);
                // objectHeight is the object size covered by one pixel, also taken as the length
                // one scanned line covers; a width of 100 over 1000 pixels gives 0.1.
                objectHeight = objectWidth / srcPixels; // objectHeight
                pixelrate = decimal.ToDouble(numericUpDownFeedrate.Value);
                scanLength = decimal.ToDouble(numericUpDownScanLength.Value);
                scanTime = decimal.ToDouble(numericUpDownScanTime.Value);
                precarriageLength = decimal.ToDouble(this.numericUpDownPrecarriageLength.Value);
                int precarriageLines;
                precarriageLines = decimal.ToInt32(this.numericUpDownPrecarriageLines.Value);

                // In fixed linecount mode the line count and the scan time are inputs, and
                // feedrate, precarriage length and scan length are derived from them.
                if (radioButtonPresentModeFixedLinecount.Checked)
                {
                    // The linecount is fixed.
                    linecount = decimal.ToInt32(this.numericUpDownHistoryLines.Value);
                    // This equals linecount * objectHeight / scanTime; for 0.1, 500 lines and a
                    // time of 2 it gives a feedrate of 25.
                    scanRate = objectHeight / (scanTime / linecount);
                    precarriageLength = precarriageLines * objectHeight;
                    // The scan length includes the precarriage lines: with 50 of them, (500 + 50)
                    // * 0.1 gives 55, and the precarriage length is 5.
                    scanLength = (linecount + precarriageLines) * objectHeight;
                    // Dependent values:
                    // Assign new pixelrate to the GUI control.
                    SetNumericUpDown_RoundDouble(this.numericUpDownFeedrate, scanRate);
                    // Fill GUI dialog controls:
                    SetNumericUpDown_RoundDouble(this.numericUpDownPrecarriageLength, precarriageLength);
                    // Changed
                    SetNumericUpDown_RoundDouble(this.numericUpDownScanLength, scanLength);
                }
                else
                {
                    // Pixelrate is changeable:
                    precarriageLines = (int) Math.Round(precarriageLength / objectHeight);
                    // In this mode scanRate holds the time one line takes, objectHeight over
                    // feedrate, so 0.1 / 25 gives 0.004.
                    scanRate = objectHeight / pixelrate;
                    // Precarriage lines are subtracted from the lines the scan length holds: a
                    // length of 55 gives round(550) - 50 = 500 lines, and scanTime becomes 500 *
                    // 0.004 = 2.
                    linecount = (int) Math.Round(scanLength / objectHeight) - precarriageLines;
                    scanTime = linecount * scanRate;
                    // Assign timescale changes.
                    SetNumericUpDown_RoundDouble(this.numericUpDownScanTime, scanTime);
                    // Dependent values:
                    if (checkBoxUserTime.Checked)
                    {
                        // A checked user time replaces the derived time and sets the line count: a
                        // time of 3 at 0.004 per line gives 750 lines.
                        scanTime = decimal.ToDouble(this.numericUpDownUserTime.Value);
                        linecount = (int) Math.Round(scanTime / scanRate);
                    }
                    // When the user time is not checked, its control shows the derived scan time.
                    SetNumericUpDown_RoundDouble(this.numericUpDownUserTime, scanTime);

                    // Fill GUI dialog controls:
                    this.SetNumericUpDown(numericUpDownHistoryLines, linecount);
                    this.SetNumericUpDown(numericUpDownPrecarriageLines, precarriageLines);
                }
                double linerate;
                // Lines per time unit, 500 / 2 = 250 here; a scan time of 0 falls back to the line
                // count itself so there is no division by zero.
                if (scanTime > 0)
                {
                    linerate = linecount / scanTime;
                }
                else
                {
                    linerate = linecount;
                }
                SetNumericUpDown_RoundDouble(this.numericUpDownLineRate, linerate);

                // frame sizes vs. frame rate
                int framesArea = 1;
                // Only the fixed-direction modes count the lines from first to last, e.g. 100 to
                // 109 gives 10; the auto and user line modes keep an area of 1.
                if (!radioButtonSrcAutoHorizontal.Checked && !radioButtonSrcAutoVertical.Checked && !radioButtonSrcUserLine.Checked)
                {
                    framesArea = decimal.ToInt32(numericUpDownSrcLastLine.Value) -
                                 decimal.ToInt32(numericUpDownSrcFirstLine.Value) + 1;
                }

                double factorToPixels;
                factorToPixels = framesArea;
                byte linerateExceeded;
                // The rate counts as exceeded when more lines are needed than the frames deliver:
                // a time of 2 at 30 frames per second with an area of 1 allows 60 lines, so 500
                // exceeds it, while an area of 10 would allow 600.
                linerateExceeded = (byte) (linecount > Math.Round(scanTime * framerate * factorToPixels) ? 1 : 0);
                labelHistoryLinerateNote.Visible = 0 != linerateExceeded;
                string toolText;
                if (labelHistoryLinerateNote.Visible)
                {
                    // The tooltip shows the requested linerate next to the reachable rate,
                    // framerate times area, with the line and second unit names.
                    toolText =
                        string.Format
                        (rm.GetString("Str_LS_LinerateExceeded"),
                         linerate,
                         framerate * factorToPixels, units.Lines, units.Seconds);
                }
                else
                {
                    // The empty text removes the tooltip from both controls once the rate is
                    // reachable again.
                    toolText = "";
                }
                toolTip.SetToolTip(numericUpDownLineRate, toolText);
                toolTip.SetToolTip(labelHistoryLinerateNote, toolText);
            }

            // The lock is released in every case, including a srcPixels of 0.
            LockPresentationControls = false;

            return;
        }

        /// <summary>
        /// Calculates the display of the user specified lines.
        /// </summary>
        private void UpdateUserLine()
        {
            // With auxiliary points the user line is a polyline, so its pixel count is taken from
            // Conf.Linescanner.UserLine and the angle field is cleared, because a polyline has no
            // single angle.
            if (this.listBoxSourceAuxPoints.Items.Count > 0)
            {
                //We're dealing with more than two points namely a polyline.
                this.textBoxLinescannerPixels.Text = Conf.Linescanner.UserLine.Length.ToString();
                this.textBoxLinescannerAngle.Text = "";
            }
            else
            {
                int pixelcount = UserLineLength();
                this.textBoxLinescannerPixels.Text = pixelcount.ToString();
                double angle = UserLineAngle();
                // The angle is shown with one decimal and the translated degree unit appended.
                this.textBoxLinescannerAngle.Text = angle.ToString("F1") + this.rm.GetString("Str_UnitDegree");
            }
            return;
        }

        /// <summary>
        /// Returns the length of the user defined line scan line(s).
        /// </summary>
        /// <returns>Length of the line in pixel</returns>
        private int UserLineLength()
        {
            //Turn to whole pixel units...
            int srcPixels;
            decimal x1 = this.numericUpDownSourceP1X.Value;
            decimal y1 = this.numericUpDownSourceP1Y.Value;
            decimal x2 = this.numericUpDownSourceP2X.Value;
            decimal y2 = this.numericUpDownSourceP2Y.Value;
            decimal dx = (x2 - x1);
            decimal dy = (y2 - y1);
            decimal dX2 = (dx * dx);
            decimal dY2 = (dy * dy);
            // The straight distance is truncated and 1 is added to count both end pixels, then an
            // odd count is raised to even: (0,0) to (3,4) gives 6, (0,0) to (6,8) gives 11 and
            // then 12, and equal points give 2.
            srcPixels = (int) Math.Sqrt(decimal.ToDouble(dY2) + decimal.ToDouble(dX2)) + 1;
            //Round up to an even count...
            if (srcPixels % 2 != 0)
                ++srcPixels;
            return srcPixels;
        }

        /// <summary>
        /// Returns the angle of the user line.
        /// </summary>
        /// <returns>Angle in degree</returns>
        private double UserLineAngle()
        {
            decimal x1 = this.numericUpDownSourceP1X.Value;
            decimal y1 = this.numericUpDownSourceP1Y.Value;
            decimal x2 = this.numericUpDownSourceP2X.Value;
            decimal y2 = this.numericUpDownSourceP2Y.Value;
            decimal dx = (x2 - x1);
            decimal dy = (y2 - y1);
            // Atan2 returns radians between -180 and 180 degrees once converted; (0,0) to (10,10)
            // gives 45, and equal points give 0.
            double angle = Math.Atan2(decimal.ToDouble(dy), decimal.ToDouble(dx)) / Math.PI * 180.0d;
            return angle;
        }



        /// <summary>
        /// Fills the source point entries
        /// </summary>
        /// <param name="selectIndex">The index of the entry to select after the operation</param>
        void FillAuxPoints(int selectIndex)
        {
            // The list is cleared before the null and empty checks, so with no auxiliary points it
            // ends up empty.
            this.listBoxSourceAuxPoints.Items.Clear();
            int i;
            if (AuxPoints == null)
                return;
            int matCount = AuxPoints.Length;
            if (matCount == 0)
                return;
            for (i = 0; i < matCount; i++)
            {
                // Entries are numbered from P2, because P1 is the start point; entry i shows
                // P{i+2}.
                this.listBoxSourceAuxPoints.Items.Add(
                    string.Format("P{0}:  [{1}, {2}]", i + 2, AuxPoints[i].X, AuxPoints[i].Y)
                );
            }
            // Setting the selection raises SelectedIndexChanged, which copies the point into the
            // aux spin boxes unless LockAuxPoints is set by the caller.
            this.listBoxSourceAuxPoints.SelectedIndex = selectIndex;

            //Inform the user about the true name of the last point
            this.labelSourceP2.Text = string.Format(this.TextLabelSourceP2, AuxPoints.Length + 2);
        }

        /// <summary>
        /// Updates the text of the currently selected auxiliary point entry.
        /// </summary>
        void UpdateSelectedAuxPoint()
        {
            // Copies the aux spin box values into the selected element of AuxPoints and rewrites
            // only that list entry.
            int selIndex = listBoxSourceAuxPoints.SelectedIndex;
            if (selIndex >= 0)
            {
                int x, y;
                x = decimal.ToInt32(numericUpDownSourceAuxPointX.Value);
                AuxPoints[selIndex].X = x;
                y = decimal.ToInt32(numericUpDownSourceAuxPointY.Value);
                AuxPoints[selIndex].Y = y;

                // Replacing the list item can raise SelectedIndexChanged; with the lock set, that
                // handler returns at once instead of reloading the spin boxes.
                this.LockAuxPoints = true;
                this.listBoxSourceAuxPoints.Items[selIndex] =
                    string.Format("P{0}:  [{1}, {2}]", selIndex + 2, AuxPoints[selIndex].X, AuxPoints[selIndex].Y);
                this.LockAuxPoints = false;

            }
        }

        /// <summary>
        /// Converts the auto detected line to the user defined line
        /// </summary>
        void ConvertAutolineToUserline()
        {
            // Needs a detected centerline with at least two points; a null or shorter line leaves
            // the dialog unchanged.
            Point[] points = ImagerFG.LinescannerSlitCenterline;
            if (points == null)
                // No line detected
                return;
            int lineLength = points.Length;
            if (lineLength >= 2)
            {
                // Convert to local (small) variables
                int matCount = lineLength;

                // The first and last detected points become P1 and P2; for 5 points P1 is
                // points[0], P2 is points[4] and points[1] to points[3] become the auxiliary
                // points.
                this.SetNumericUpDown(this.numericUpDownSourceP1X, points[0].X);
                this.SetNumericUpDown(this.numericUpDownSourceP1Y, points[0].Y);
                int index = matCount - 1; // matCount >= 2 ensures index >= 1
                this.SetNumericUpDown(numericUpDownSourceP2X, points[index].X);
                this.SetNumericUpDown(numericUpDownSourceP2Y, points[index].Y);

                //Count of the auxiliary points
                if (matCount > 2)
                {
                    //We have more than two points
                    matCount -= 2;
                    //Extend or create the auxiliary points
                    if (AuxPoints == null)
                    {
                        AuxPoints = new Point[matCount];
                    }
                    else
                    {
                        // Array.Resize keeps the existing array's elements up to the new length;
                        // the loop below overwrites them all anyway.
                        Array.Resize<Point>(ref AuxPoints, matCount);
                    }
                    //Fill in all additionally given points
                    for (int i = 0; i < matCount; i++)
                    {
                        AuxPoints[i] = points[i + 1];
                    }
                }
                else if (AuxPoints != null)
                {
                    // With exactly two detected points any earlier auxiliary points are dropped; a
                    // null AuxPoints stays null.
                    Array.Resize<Point>(ref AuxPoints, 0);
                }

                //Fill in the auxiliary control
                this.LockAuxPoints = true;
                this.FillAuxPoints(0);
                //Store the selection in the spin entry
                if (this.AuxPoints != null)
                {
                    if (AuxPoints.Length > 0)
                    {
                        // The aux spin boxes are set to point 0 here because the locked selection
                        // handler skipped that.
                        this.SetNumericUpDown(this.numericUpDownSourceAuxPointX, this.AuxPoints[0].X);
                        this.SetNumericUpDown(this.numericUpDownSourceAuxPointY, this.AuxPoints[0].Y);
                    }
                }
                this.LockAuxPoints = false;

                //Switch the user to user line
                this.radioButtonSrcUserLine.Checked = true;
                this.radioButtonSourceAuxPointsModeLines.Checked = true;
                this.Enabling();
            }
        }
        #endregion //@Helper Routines


        #region Controls Layout
        private void StartTimerAutoApply()
        {
            // Disabling and enabling restarts the countdown, so each further change pushes the
            // tick back by a full interval.
            this.timerAutoApply.Enabled = false;
            this.timerAutoApply.Enabled = true;
        }
        private void timerAutoApply_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so each restart leads to one tick only.
            this.timerAutoApply.Enabled = false;
            Enabling();
        }

        #endregion // Controls Layout

        #region Presentation Tab Events
        private void Presentation_ValueChanged(object sender, System.EventArgs e)
        {
            // Derived presentation values are refreshed at once, while Enabling waits for the
            // auto-apply timer.
            UpdateLinerate();
            StartTimerAutoApply();
        }

        private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Enabling();
        }
        #endregion // Presentation Tab Events



        #region Self-Trigger Area

        private void ToolStripMenuItemSelfTriggerAreaTop_Click(object sender, EventArgs e)
        {
            // The area height is a tenth of the largest Y value but at least 4: a maximum of 479
            // gives 47.9, a maximum of 30 gives 4.
            int height = 4, fraction = 10;
            //This to ensure assignment
            SetNumericUpDownToMinimum(numericUpDownSelfTriggerLeft);
            SetNumericUpDownToMaximum(numericUpDownSelfTriggerRight);

            SetNumericUpDownToMinimum(numericUpDownSelfTriggerTop);
            //Again to ensure we get to the top of the visible image
            //This is required because the other moves are valid at a different position only
            decimal newHeight =
                (numericUpDownSelfTriggerBottom.Maximum / fraction > height ?
                 numericUpDownSelfTriggerBottom.Maximum / fraction : height);
            SetNumericUpDown(numericUpDownSelfTriggerBottom, newHeight);
        }
        private void ToolStripMenuItemSelfTriggerAreaBottom_Click(object sender, EventArgs e)
        {
            int height = 4, fraction = 10, invFraction = 9;
            //This to ensure assignment
            SetNumericUpDownToMinimum(numericUpDownSelfTriggerLeft);
            SetNumericUpDownToMaximum(numericUpDownSelfTriggerRight);

            // The top edge sits at 90 percent of the largest Y value or 4 below it, whichever is
            // smaller: 479 gives 431.1, 30 gives 26.
            decimal oldPosition = numericUpDownSelfTriggerTop.Maximum;
            decimal newPosition =
                (oldPosition * invFraction / fraction < (oldPosition - height) ?
                 oldPosition * invFraction / fraction :
                 oldPosition - height);
            SetNumericUpDown(numericUpDownSelfTriggerTop, newPosition);

            SetNumericUpDownToMaximum(numericUpDownSelfTriggerBottom);
        }

        private void ToolStripMenuItemSelfTriggerAreaLeft_Click(object sender, EventArgs e)
        {
            int height = 4, fraction = 10;
            //This to ensure assignment
            SetNumericUpDownToMinimum(numericUpDownSelfTriggerLeft);

            // Same rule as the top preset along X: the right edge is a tenth of the largest X
            // value, but at least 4.
            decimal newWidth =
                (numericUpDownSelfTriggerRight.Maximum / fraction > height
                 ?
                  numericUpDownSelfTriggerRight.Maximum / fraction
                 : height);
            SetNumericUpDown(numericUpDownSelfTriggerRight, newWidth);
            SetNumericUpDownToMinimum(numericUpDownSelfTriggerTop);
            SetNumericUpDownToMaximum(numericUpDownSelfTriggerBottom);
        }

        private void ToolStripMenuItemSelfTriggerAreaRight_Click(object sender, EventArgs e)
        {
            int height = 4, fraction = 10, invFraction = 9;

            // The left edge goes to the smaller of 90 percent of the largest X value and that
            // value minus 4, and the right edge then goes to the maximum.
            decimal oldPosition = numericUpDownSelfTriggerLeft.Maximum;
            decimal newPosition =
                (oldPosition * invFraction / fraction < (oldPosition - height)
                 ?
                  oldPosition * invFraction / fraction :
                  oldPosition - height);
            SetNumericUpDown(numericUpDownSelfTriggerLeft, newPosition);
            SetNumericUpDownToMaximum(numericUpDownSelfTriggerRight);

            SetNumericUpDownToMinimum(numericUpDownSelfTriggerTop);
            SetNumericUpDownToMaximum(numericUpDownSelfTriggerBottom);
        }

        private void ToolStripMenuItemSelfTriggerAreaCenter_Click(object sender, EventArgs e)
        {
            int fraction = 3, invFraction = 2;

            // The centre preset takes the middle third on each axis: a maximum of 639 gives left
            // 213 and right 426.
            SetNumericUpDown(numericUpDownSelfTriggerLeft, numericUpDownSelfTriggerLeft.Maximum / fraction);
            SetNumericUpDown(numericUpDownSelfTriggerRight, numericUpDownSelfTriggerRight.Maximum * invFraction / fraction);

            SetNumericUpDown(numericUpDownSelfTriggerTop, numericUpDownSelfTriggerTop.Maximum / fraction);
            SetNumericUpDown(numericUpDownSelfTriggerBottom, numericUpDownSelfTriggerBottom.Maximum * invFraction / fraction);
        }

        private void ToolStripMenuItemSelfTriggerAreaFull_Click(object sender, EventArgs e)
        {
            SetNumericUpDownToMinimum(numericUpDownSelfTriggerLeft);
            SetNumericUpDownToMaximum(numericUpDownSelfTriggerRight);
            SetNumericUpDownToMinimum(numericUpDownSelfTriggerTop);
            SetNumericUpDownToMaximum(numericUpDownSelfTriggerBottom);
        }

        #endregion // Self-Trigger Area



        #region Source Area
        private void buttonSourceAuxPointAdd_Click(object sender, System.EventArgs e)
        {
            int insertIndex = 0;
            // A null AuxPoints stops the method; an empty array is allowed and gets its first
            // point.
            Point[] points = AuxPoints;
            if (points == null)
                return;

            Point pointFirst = new Point();
            Point pointSecond = new Point();
            Point pointNew;

            // Without auxiliary points the new point goes between P1 and P2 at index 0.
            if (points.Length == 0)
            {
                pointFirst.X = decimal.ToInt32(numericUpDownSourceP1X.Value);
                pointFirst.Y = decimal.ToInt32(numericUpDownSourceP1Y.Value);
                pointSecond.X = decimal.ToInt32(numericUpDownSourceP2X.Value);
                pointSecond.Y = decimal.ToInt32(numericUpDownSourceP2Y.Value);
            }
            else if (listBoxSourceAuxPoints.SelectedIndex == 0)
            {
                pointFirst.X = (int)this.numericUpDownSourceP1X.Value;
                pointFirst.Y = (int)this.numericUpDownSourceP1Y.Value;
                pointSecond = AuxPoints[0];
            }
            else
            {
                // For a selected entry above 0 the new point goes between the previous and the
                // selected auxiliary point and takes the selected index.
                if (listBoxSourceAuxPoints.SelectedIndex > 0)
                    insertIndex = listBoxSourceAuxPoints.SelectedIndex;
                else
                    insertIndex = 0;
                points = AuxPoints;
                pointFirst = points[insertIndex - 1];
                pointSecond = points[insertIndex];
            }

            // Integer midpoint, truncated: X values of 3 and 8 give 5.
            pointNew = new Point((pointSecond.X + pointFirst.X) / 2, (pointSecond.Y + pointFirst.Y) / 2);

            Array.Resize<Point>(ref AuxPoints, AuxPoints.Length + 1);
            // The array is grown first and elements from insertIndex onwards move one place to the
            // end: [A,B,C] with index 2 becomes [A,B,M,C].
            for (int i = AuxPoints.Length - 1; i > insertIndex; i--)
            {
                points = AuxPoints;
                points[i] = points[i - 1];
            }
            AuxPoints[insertIndex] = pointNew;

            int selIndex = AuxPoints.Length - 1;
            int nextPoint = insertIndex + 1;
            // The entry after the new point is selected, limited to the last index, so in the
            // example above C at index 3 is selected.
            FillAuxPoints(nextPoint < selIndex ? nextPoint : selIndex);
            Enabling();
        }

        private void buttonSourceAuxPointRemove_Click(object sender, System.EventArgs e)
        {
            // Removing entry is allowed till the list box is empty.
            if (null == this.AuxPoints || this.listBoxSourceAuxPoints.SelectedIndex < 0 || this.listBoxSourceAuxPoints.Items.Count <= 0)
            {
                return;
            }
            // Later elements move down one place and the array shrinks by one, so the order of the
            // remaining points is kept.
            int selectedIndex = this.listBoxSourceAuxPoints.SelectedIndex;

            //Remove that item
            for (int i = selectedIndex; i < AuxPoints.Length - 1; i++)
            {
                AuxPoints[i] = AuxPoints[i + 1];
            }
            Array.Resize<Point>(ref AuxPoints, AuxPoints.Length - 1);

            int selIdx = AuxPoints.Length - 1;
            // The same index stays selected, or the new last one if the removed point was last;
            // after the last point is removed FillAuxPoints returns before selecting anything.
            FillAuxPoints(selectedIndex >= selIdx ? selIdx : selectedIndex);

            Enabling();
        }

        private void listBoxSourceAuxPoints_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Set while the code itself changes the list or the spin boxes, so selection changes
            // from that code do not reload the point.
            if (this.LockAuxPoints)
                return;

            if (this.listBoxSourceAuxPoints.SelectedIndex >= 0 && AuxPoints.Length != 0)
            {
                int selectedIndex = this.listBoxSourceAuxPoints.SelectedIndex;

                // The lock stops numericUpDownSourceAuxPoint_ValueChanged from writing the
                // half-loaded X and Y pair back into the point.
                this.LockAuxPoints = true;
                this.SetNumericUpDown(this.numericUpDownSourceAuxPointX, this.AuxPoints[selectedIndex].X);
                this.SetNumericUpDown(this.numericUpDownSourceAuxPointY, this.AuxPoints[selectedIndex].Y);
                this.LockAuxPoints = false;
            }
        }

        private void numericUpDownSourceAuxPoint_ValueChanged(object sender, EventArgs e)
        {
            //Take care for "add"/"remove" code changing control values which get assigned to point.
            if (!this.LockAuxPoints && this.listBoxSourceAuxPoints.SelectedIndex >= 0)
                UpdateSelectedAuxPoint();
            // The timer is restarted even when the lock skipped the update, so locked changes
            // still lead to one Enabling call.
            StartTimerAutoApply();
        }

        private void buttonSourceAutoDetectReset_Click(object sender, EventArgs e)
        {
            ImagerFG.ResetLinescannerSlitDetector();
        }

        private void buttonSourceAutoDetectToUserLine_Click(object sender, EventArgs e)
        {
            ConvertAutolineToUserline();
        }

        private void timerSlit_Tick(object sender, EventArgs e)
        {
            // The interval is set on every tick, so from the first tick on the slit display is
            // refreshed once per second.
            timerSlit.Interval = 1000;

            float avg = ImagerFG.LinescannerSlitAverageWidth;
            this.labelSourceAutoDetectAvgSlitWidth1.Text = avg.ToString("F1");

            //Show the detected slit angle
            if (checkBoxSlitAdvanced.Checked)
            {
                // Only shown with advanced slit options; the angle runs from the min to the max
                // centerline point.
                Point ptMin = ImagerFG.LinescannerSlitCenterlineMin, ptMax = ImagerFG.LinescannerSlitCenterlineMax;
                double angZero;
                if (radioButtonSrcAutoHorizontal.Checked)
                    angZero = 0;
                else
                    angZero = -90;
                // Vertical slits are offset by -90 degrees, so a vertical slit (dx 0, dy positive)
                // reads 90 - 90 = 0, the same as a level horizontal slit.
                double ang = (Math.Atan2(ptMax.Y - ptMin.Y, ptMax.X - ptMin.X) / Math.PI * 180.0) + angZero;
                this.labelSlitAngle_.Text = string.Format("{0:0.00}°", ang);
            }
        }

        private void buttonAutoAdjustSlitAngle_Click(object sender, EventArgs e)
        {
            double l, origAngle;
            Rearrange settRea = Conf.Settings.Rea;

            // slit angle
            double angZero;
            if (radioButtonSrcAutoHorizontal.Checked)
                angZero = 0;
            else
                angZero = -90;
            Point ptMin = ImagerFG.LinescannerSlitCenterlineMin, ptMax = ImagerFG.LinescannerSlitCenterlineMax;
            // Same measured slit angle as shown by timerSlit_Tick.
            l = (Math.Atan2(ptMax.Y - ptMin.Y, ptMax.X - ptMin.X) / Math.PI * 180.0) + angZero;

            // image angle
            Size sizeSource = ImagerFG.get_SourceResolutionIR(0);
            // Angle of the source frame's diagonal: 640x480 gives about 36.87 degrees, used by the
            // diagonal rotation modes.
            origAngle = Math.Atan2(sizeSource.Height, sizeSource.Width) / Math.PI * 180.0;

            // The rotation already applied is added to the measured angle; modes not listed leave
            // the measured angle as it is. With UserDef at 5 degrees and a measured 2, the result
            // is 7.
            switch (settRea.Rotation)
            {
                case RotationMode.Clockwise90:
                    {
                        l -= 90;
                    }
                    break;
                case RotationMode.AntiClockwise90:
                    {
                        l += 90;
                    }
                    break;
                case RotationMode.Clockwise180:
                    {
                        l += 180;
                    }
                    break;
                case RotationMode.ClockwiseHorzDia:
                    {
                        l -= origAngle;
                    }
                    break;
                case RotationMode.ClockwiseVertDia:
                    {
                        l -= (90 - origAngle);
                    }
                    break;
                case RotationMode.AntiClockwiseHorzDia:
                    {
                        l += origAngle;
                    }
                    break;
                case RotationMode.AntiClockwiseVertDia:
                    {
                        l += 90 - origAngle;
                    }
                    break;
                case RotationMode.UserDef:
                    {
                        l += settRea.UserDefRotationAngle;
                    }
                    break;
            }

            // Brings the angle into -180 to 180 degrees: 190 becomes -170 and -200 becomes 160.
            if (l > 180) do
                         {
                             l -= 360;
                         } while (l > 180);
            if (l < -180) do
                          {
                              l += 360;
                          } while (l < -180);
            // The adjusted angle is stored as a user-defined rotation, and ForceRestartDisplay is
            // set after the slit detector is reset.
            settRea.Rotation = RotationMode.UserDef;
            settRea.UserDefRotationAngle = l;
            ImagerFG.ResetLinescannerSlitDetector();
            Conf.ForceRestartDisplay = true;

            Enabling();
        }

        #endregion // Source Area



        #region Auto Detector Advanced


        private void numericUpDownSrcFirstLine_ValueChanged(object sender, System.EventArgs e)
        {
            // First line and min slit location mirror each other; the comparison means the partner
            // handler finds equal values and writes nothing back, which ends the exchange.
            if (numericUpDownSourceAutoDetectMinSlitLoc.Value != numericUpDownSrcFirstLine.Value)
                numericUpDownSourceAutoDetectMinSlitLoc.Value = numericUpDownSrcFirstLine.Value;
            UpdateLinerate();
            StartTimerAutoApply();
        }
        private void numericUpDownSrcLastLine_ValueChanged(object sender, System.EventArgs e)
        {
            if (numericUpDownSourceAutoDetectMaxSlitLoc.Value != numericUpDownSrcLastLine.Value)
                numericUpDownSourceAutoDetectMaxSlitLoc.Value = numericUpDownSrcLastLine.Value;
            UpdateLinerate();
            StartTimerAutoApply();
        }

        /// <summary>
        /// Setting SrcFirstLine here raises its handler, which calls UpdateLinerate, so the
        /// linerate is refreshed from this side as well.
        /// </summary>
        private void numericUpDownSourceAutoDetectMinSlitLoc_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownSrcFirstLine.Value != numericUpDownSourceAutoDetectMinSlitLoc.Value)
                numericUpDownSrcFirstLine.Value = numericUpDownSourceAutoDetectMinSlitLoc.Value;
            StartTimerAutoApply();
        }
        private void numericUpDownSourceAutoDetectMaxSlitLoc_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownSrcLastLine.Value != numericUpDownSourceAutoDetectMaxSlitLoc.Value)
                numericUpDownSrcLastLine.Value = numericUpDownSourceAutoDetectMaxSlitLoc.Value;
            StartTimerAutoApply();
        }

        #endregion // Auto Detector Advanced
    }
}
