







/*
 * Reworks the measuring options dialog for touch use and builds a grid of large start buttons for
 * its tab pages. AdaptDialogForTabletMode adds fixed pixel offsets to the Top and Height of many
 * controls through the IncY, IncH and IncYH helpers. Within each section, a control sitting below
 * enlarged controls is shifted by the running total of the growth above it, so these values depend
 * on one another. Every helper adds to the current geometry rather than setting it, so each
 * further call of AdaptDialogForTabletMode shifts everything again. FillStartButtons makes one
 * button per tab page, up to 25, each carrying its page in Tag and wired to StartButton_Click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO.Ports;
using System.Management;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Xml.XPath;



namespace DordeLio
{
    #region Measuring

    public partial class FormMeasuring : FormImagerOptions
    {
        #region Helpers for appearance in Tablet mode

        /// <summary>
        /// Works in sections that follow the dialog's tabs. In each one a group box gets taller and
        /// its rows step down by equal amounts (mostly 6 or 8 px), opening extra space between
        /// rows. The final height increase of a group usually equals the shift of its last row, so
        /// the rows stay inside the group. Changing one offset means checking the rows and groups
        /// below it, which were computed from the same running sum.
        /// </summary>
        private void AdaptDialogForTabletMode()
        {
            // MEASURING

            IncH(new Control[] { groupBoxTempRangeSelection, groupBoxDisplayFrameReducer }, 24);
            // Rows step down by 8 px each (8, 16), so each row sits 8 px lower than the row before
            // it within the temperature range area.
            IncY(new Control[] { radioButtonTempRangeManual, labelTempRangeMin, numericUpDownTempRangeMin }, 8);
            IncY(new Control[] { labelTempRangeMax, numericUpDownTempRangeMax }, 16);
            IncY(checkBoxARM_Optimization, 24);
            IncY(new Control[] { labelDisplayFramerate, numericUpDownDisplayFramerate, labelDisplayFramerateUnit }, 6);
            IncY(new Control[] { labelDisplayExtAvgPercentage, numericUpDownDisplayExtAvgPercentage, labelDisplayExtAvgPercentageUnit }, 12);
            // checkBoxHighSpeedTemps is moved here and again below by 8, so it ends 26 px lower
            // than its designer position.
            IncY(checkBoxHighSpeedTemps, 18);

            // IncYH adds the first value to Top and the second to Height, so the group moves 24
            // down and grows 8.
            IncYH(groupBoxApplicationTitle, 24, 8);
            IncYH(groupBoxOptimization, 32, 8);
            IncY(checkBoxHighSpeedTemps, 8);
            IncYH(groupBoxOther, 32, 8);
            IncY(checkBoxPreventScreensaver, 8);
            IncYH(groupBoxVisibleCam, 40, 8);
            IncY(checkBoxFusion, 8);
            IncY(checkBoxAntiFlicker, 16);

            // The measure-area group grows by 54, which covers the largest row shift inside it
            // (18) plus the extra gaps of the rows below it.
            IncH(groupBoxMeasureArea, 54);
            IncY(new Control[] { labelMeasureAreaMode, comboBoxMeasureMode }, 6);
            IncY(new Control[] { comboBoxMeasureMode2, numericUpDownDistributionLo, labelDistr, numericUpDownDistributionHi, labelDistributionRangeUnit }, 12);
            IncY(new Control[] { labelAreaSize, numericUpDownMetricSize, textBoxMeasureAreaUnit }, 12);
            IncY(panelMeasureAreaGeneral, 18);
            IncY(new Control[] { checkBoxMeasureAreaEmissivity, numericUpDownMeasureAreaEmissivity }, 6);
            IncY(checkBoxMeasureAreaShowInDigiDispGroup, 12);

            // Both controls get the same 18 px shift, which keeps them on one line.
            IncY(new Control[] { checkBox_UseInSecondaryScreen, checkBoxHideMeasureArea }, 18);

            // The include, exclude and spot-exclusion rows continue the step pattern at 24, 30 and
            // 27.
            IncY(checkBoxIncludeArea, 24);
            IncY(checkBoxExcludeArea, 30);
            IncY(labelSpotExclusion, 27);

            IncH(groupBoxLabelInImage, 30);
            IncY(checkBoxShowMeasureAreaMode, 6);
            IncY(checkBoxShowMeasureAreaValue, 12);
            IncY(checkBoxShowMeasureArea2Lines, 18);
            IncY(labelMeasureAreaShowName, 24);
            IncY(tableLayoutPanelMeasureAreaShowName, 24);
            IncY(checkBoxAdjustNameAtBorder, 30);

            // The free-position, bound-position and polygon groups get the same shift and growth,
            // so they stay aligned with each other.
            IncYH(new Control[] { groupBoxFreePosition, groupBoxBoundPosition, groupBoxPolygon }, 36, 18);

            IncY(new Control[] { labelMeasureLocY, numericUpDownLocY, checkBoxColdSpot }, 6);
            IncY(new Control[] { labelMeasureSizeX, numericUpDownSizeX, labelMeasureSize }, 12);
            IncY(new Control[] { labelMeasureSizeY, numericUpDownSizeY, buttonLocCenter, buttonSizeStandard }, 18);

            IncY(numericUpDownAtProfileSize, 6);
            IncY(new Control[] { labelAtProfileSizeMin, numericUpDownAtProfileSizeMin }, 12);

            // The top two polygon buttons only grow. The pair below moves down by that same 6 px
            // and also grows 6, so the stacked buttons do not overlap.
            IncH(new Control[] { buttonPolygonPointAdd, buttonPolygonPointUp }, 6);
            IncYH(new Control[] { buttonPolygonPointRemove, buttonPolygonPointDown }, 6, 6);
            IncY(new Control[] { labelPolygonMirror, buttonPolygonMirrorVertical, buttonPolygonMirrorHorizontal }, 12);
            IncY(new Control[] { labelPolygonTurn, buttonPolygonTurnLeft, buttonPolygonTurnRight }, 18);

            // Records the gap between the list box and the label below it before the list is
            // resized. The gap is read again afterwards, so the label can be moved by the change
            // in the list box's actual bottom edge.
            int areaUnderListBox = labelArea.Top - listBoxMeasureAreas.Bottom;
            // The cast truncates, e.g. a TouchFontSize of 13 gives 19.5 and then an ItemHeight of
            // 19.
            listBoxMeasureAreas.ItemHeight = (int)(Appl.Main.TouchFontSize * 1.5);
            // Shrinks the list by one item height, which frees room for the taller rows below it.
            IncH(listBoxMeasureAreas, -listBoxMeasureAreas.ItemHeight);
            int areaUnderListBoxNew = labelArea.Top - listBoxMeasureAreas.Bottom;
            // delta is the old gap minus the new gap, which is negative when the list's bottom
            // edge moved up. For example, if the bottom rises by 19, the gap grows by 19, and
            // delta is -19.
            int delta = areaUnderListBox - areaUnderListBoxNew;

            // A negative delta moves the label up by the space the list box gave back.
            IncY(labelArea, delta);
            // Only the Top offset is passed here, so IncYH's default height increase of 18
            // applies. The group moves with the label and grows 18, which holds its four rows
            // spaced 6 apart (6 to 24).
            IncYH(groupBoxMOAppearance, delta);
            IncY(checkBoxShowMeasureArea, 6);
            IncY(checkBoxVisualizer, 12);
            IncY(checkBoxShowMeasureAreaGrippers, 18);
            IncY(checkBoxShowMeasureAreaGripperLabels, 24);

            // Each of these buttons grows 8. Each control below is shifted by the total growth
            // above it: the calculated-area button and its label by 8 and 16, then the remove, up
            // and down buttons by 16, 24 and 32. The standard button is shifted by 40 and does not
            // grow.
            IncH(buttonMeasureAreaAdd, 8);
            IncY(labelMeasureAreaAdd, 8);
            IncYH(buttonCalculatedAreaAdd, 8, 8);
            IncY(labelCalculatedAreaAdd, 16);
            IncYH(buttonMeasureAreaRemove, 16, 8);
            IncYH(buttonMeasureAreaUp, 24, 8);
            IncYH(buttonMeasureAreaDown, 32, 8);
            IncY(buttonMeasureAreaStandard, 40);

            // Temperature profile rows step down by 8 per row (8 to 88 across the alarm
            // checkboxes). Each row moves its label together with the two profile columns.
            IncY(new Control[] { labelTempProfileP1Y, numericUpDownTempProfile1P1Y, numericUpDownTempProfile2P1Y }, 8);
            IncY(new Control[] { labelTempProfileP2X, numericUpDownTempProfile1P2X, numericUpDownTempProfile2P2X, labelTempProfileP2 }, 16);
            IncY(new Control[] { labelTempProfileP2Y, numericUpDownTempProfile1P2Y, numericUpDownTempProfile2P2Y }, 24);
            IncY(new Control[] { labelShowTempProfile, checkBoxShowTempProfile1, checkBoxShowTempProfile2 }, 32);
            IncY(new Control[] { labelShowTempProfileInDiagramH, checkBoxShowTempProfile1InDiagramH, checkBoxShowTempProfile2InDiagramH }, 40);
            IncY(new Control[] { labelShowTempProfileInDiagramV, checkBoxShowTempProfile1InDiagramV, checkBoxShowTempProfile2InDiagramV }, 48);
            IncY(checkBoxShowTempProfileGrippers, 56);
            IncY(checkBoxShowTempProfileGripperLabels, 64);

            IncY(checkBoxShowTempProfileAlarms, 72);
            IncY(checkBoxShowTempProfilePreAlarms, 80);
            IncY(checkBoxUseTempProfileAlarmColors, 88);
            // The profile range and curve groups get their own small 8 px adjustment, which is
            // independent of the row shifts above.
            IncH(groupBoxTempProfileRange, 8);
            IncY(new Control[] { radioButtonTempProfileRange_Manual, labelTempProfileMaxRange, numericUpDownTempProfileMaxRange, labelTempProfileMaxRangeUnit }, 8);
            IncYH(groupBoxTempProfileCurve, 8, 8);
            IncY(radioButtonTempProfileCurveFull, 8);

            // Interval rows step by 8 inside the flag group, which grows 32. The while-recording
            // subgroup is then moved 24 and grows 8 so it clears the moved rows.
            IncH(groupBoxFlag, 32);
            IncY(new Control[] { checkBoxFlagMinInterval, numericUpDownMinInterval, labelFlagMinIntervalUnit }, 8);
            IncY(new Control[] { checkBoxFlagMaxInterval, numericUpDownMaxInterval, labelFlagMaxIntervalUnit }, 16);
            IncY(new Control[] { checkBoxFlagForceAfterInit, numericUpDownFlagAfterInitInterval, labelFlagAfterInitIntervalUnit, labelFlagForceAfterInit1 }, 24);
            IncYH(groupBoxFlagWhileRecording, 24, 8);
            IncY(radioButtonFlagUseWhileRecordingSmart, 8);

            IncYH(new Control[] { groupBoxChipTemp, groupBoxOptics }, 32, 8);
            IncY(new Control[] { radioButtonChipTempFixed, numericUpDownChipTempFixedValue, labelChipTempFixedValueUnit }, 8);

            // These three groups only move down by 40, with no change in height.
            IncY(new Control[] { groupBoxFixedRadiometricValues, groupBoxTempRange, groupBoxVideoFormats }, 40);

            // The reference-temperature group grows 72. Its rows step by 8 up to 40, and the
            // ignore-pixels subgroup is moved 48 and grows 24 for its own rows.
            IncH(groupBoxTempRef, 72);
            IncY(new Control[] { labelTempRefMObj, comboBoxTempRefMObj }, 8);
            IncY(new Control[] { checkBoxTRefKeepIfBelow, numericUpDownTRefKeepIfBelow, labelKeepTRefIfBelowUnit }, 16);
            IncY(new Control[] { checkBoxTCompKeepIfBelow, numericUpDownTCompKeepIfBelow, labelKeepTCompIfBelowUnit, labelKeepTCompIfBelowNote }, 24);
            IncY(new Control[] { labelTRefEmissivityLimits, labelTRefEmissivityLimits1, numericUpDownTRefEmissivityMin, numericUpDownTRefEmissivityMax }, 32);
            IncY(new Control[] { labelFixedTempRef, numericUpDownFixedTempRef, labelFixedTempRefUnit }, 40);

            IncYH(groupBoxTRefIgnorPixels, 48, 24);
            IncY(new Control[] { checkBoxTRefIgnoreHigherPixels, numericUpDownTRefIgnoreHigherPixelsTemp, labelTRefIgnoreHigherPixelsTempUnit, numericUpDownTRefIgnoreHigherPixels, labelTRefIgnoreHigherPixelsUnit }, 8);
            IncY(new Control[] { checkBoxTRefIgnoreLowerPixels, numericUpDownTRefIgnoreLowerPixelsTemp, labelTRefIgnoreLowerPixelsTempUnit, numericUpDownTRefIgnoreLowerPixels, labelTRefIgnoreLowerPixelsUnit }, 16);
            // The note label gets the same 16 px as the lower-pixels row, so it stays level with
            // that row.
            IncY(labelTRefIgnorePixelsTempNote, 16);
            IncY(checkBoxTRefIgnorePixelsVisualize, 24);

            // RECORDING

            IncH(new Control[] { groupBoxRecordingFramerate, groupBoxRecordingGeneral, groupBoxTimerControlledSnapshots }, 24);
            IncY(new Control[] { labelRecordingFramerate, numericUpDownRecordingFramerate, labelRecordingFramerateUnit }, 8);
            IncY(new Control[] { labelRecordingExtAvgTime, numericUpDownRecordingExtAvgTime, labelRecordingExtAvgTimeUnit }, 16);
            IncY(checkBoxRadiometric, 8);
            IncY(checkBoxSaveAfterStop, 16);
            IncY(checkBoxPlayAfterStop, 24);

            IncY(new Control[] { labelSnapshotCountLimit, numericUpDownSnapshotCountLimit }, 8);
            IncY(new Control[] { labelSnapshotTotalTime, labelSnapTotalTime, labelSnapTotalTimeUnit }, 16);
            IncY(checkBoxTimerControlledSnapshotsDisableNotifier, 24);

            // The file groups below the recording groups move 24 to match the 24 px those groups
            // grew.
            IncY(new Control[] { groupBoxTempRecFile, groupBoxFilenameManualTriggerdRecording }, 24);
            IncY(radioButtonRecordingFilenameTemplate, 8);

            // The general playing group grows 16 for its two shifted checkboxes. The values group
            // below is moved by that 16 and grows 24 for its three rows.
            IncH(groupBoxPlayingGeneral, 16);
            IncY(checkBoxPlayInfinite, 8);
            IncY(checkBoxPlaySelectionOnly, 16);
            IncYH(groupBoxPlayingValues, 16, 24);
            IncY(new Control[] { checkBoxPlayingTAmb, numericUpDownPlayingTAmb, labelPlayingTAmbUnit }, 8);
            IncY(new Control[] { checkBoxPlayingTransmissivity, numericUpDownPlayingTransmissivity }, 16);
            IncY(checkBoxPlayingDisableTRef, 24);

            // The outer still-image group and its inner resolution group grow separately (24 and
            // 16). The resolution rows shift by 8 and 16, and the overlay checkbox by 24.
            IncH(groupBoxStillImages, 24);
            IncH(groupBoxStillImageResolution, 16);
            IncY(new Control[] { radioButtonStillImgResModeMagnified, labelStillImgResModeMagnified }, 8);
            IncY(new Control[] { radioButtonStillImgResModeUserdef, labelStillImgResModeUserdef }, 16);
            IncY(checkBoxStillImgDrawOvl, 24);

            IncYH(groupBoxFilenameManualTriggerdSnapshots, 24, 8);
            IncY(radioButtonSnapshotFilenameTemplate, 8);

            // HISTOGRAM
            
            IncH(new Control[] { groupBoxHistogramRangeX, groupBoxHistogramRangeY }, 24);
            IncY(new Control[] { radioButtonHistogramRangeX_Manual, radioButtonHistogramRangeY_Manual }, 8);
            IncY(new Control[] { labelHistogramMinRangeX, numericUpDownHistogramMinRangeX, labelHistogramMinRangeXUnit, labelHistogramMinRangeY, numericUpDownHistogramMinRangeY, labelHistogramMinRangeYUnit }, 16);
            IncY(new Control[] { labelHistogramMaxRangeX, numericUpDownHistogramMaxRangeX, labelHistogramMaxRangeXUnit, labelHistogramMaxRangeY, numericUpDownHistogramMaxRangeY, labelHistogramMaxRangeYUnit }, 24);

            IncYH(groupBoxHistogramSource, 24, 8);
            IncY(new Control[] { radioButtonHistogramSourceMObj, comboBoxHistogramSourceMObj }, 8);

            // Five general histogram rows step by 8 up to 40, while the group grows only 32.
            IncH(groupBoxHistogramGeneral, 32);
            IncY(checkBoxHistogramDisplayMeanSigma, 8);
            IncY(checkBoxHistogramDisplaySource, 16);
            IncY(checkBoxHistogramDisplayValues, 24);
            IncY(checkBoxHistogramUsePaletteColors, 32);
            IncY(new Control[] { labelHistogramStepSize, numericUpDownHistogramStepSize, labelHistogramStepSizeUnit }, 40);

            // GENERAL 

            IncH(groupBoxRelativeTemps, 32);
            IncY(new Control[] { numericUpDownRelTempsMin, numericUpDownRelTempsMax, labelRelTempsUnit }, 8);
            IncY(new Control[] { labelUseRelTempsAreas, checkBoxUseRelTempsAreasMin, checkBoxUseRelTempsAreasMax }, 16);
            IncY(new Control[] { labelUseRelTempsSpots, checkBoxUseRelTempsSpotsMin, checkBoxUseRelTempsSpotsMax }, 24);
            IncY(new Control[] { labelUseRelTempsRange, checkBoxUseRelTempsRangeMin, checkBoxUseRelTempsRangeMax }, 32);

            IncY(groupBoxExtFlagSettings, 40);

            // Emissivity Lens Compensation
            
            IncYH(groupBoxAngleDependingEmiss, 48, 16);
            IncY(new Control[] { labelNormalPoint, numericUpDownNormalPointX, numericUpDownNormalPointY, textBoxNormalPointFactor }, 8);
            IncY(new Control[] { labelRefPoint, numericUpDownRefPointX, numericUpDownRefPointY, numericUpDownRefPointFactor }, 16);

            // Palette

            IncH(groupBoxPaletteFocus, 24);
            IncY(radioButtonPaletteFocusHighRange, 8);
            IncY(radioButtonPaletteFocusMidRange, 16);
            IncY(radioButtonPaletteFocusLowRange, 24);

            // Image Colors

            IncYH(groupBoxImageInformationColors, 24, 32);
            IncY(new Control[] { labelImgInfoColorsGeneral, buttonImgInfoColorsGeneral, buttonImgInfoColorsGeneralContrast }, 8);
            IncY(new Control[] { labelImgInfoColorsNormal, buttonImgInfoColorsNormal, buttonImgInfoColorsNormalContrast }, 16);
            IncY(new Control[] { labelImgInfoColorsHotspot, buttonImgInfoColorsHotspot, buttonImgInfoColorsHotspotContrast, checkBoxImgInfoColorsAltSpot }, 24);
            IncY(new Control[] { labelImgInfoColorsColdspot, buttonImgInfoColorsColdspot, buttonImgInfoColorsColdspotContrast }, 32);

            // Colors for Temp Range Measure

            IncH(groupBoxMeasColorsExtended, 56);
            IncY(new Control[] { numericUpDownMeasColorsRange1, labelMeasColorsRange1Unit, checkBoxMeasColorsRange1BindToHiAlarm }, 16);
            IncY(labelMeasColorsRangeMid, 32);
            IncY(new Control[] { numericUpDownMeasColorsRange2, labelMeasColorsRange2Unit, checkBoxMeasColorsRange2BindToLoAlarm }, 48);
            IncY(labelMeasColorsRangeLow, 64);

            // Inside the high-range panel, the three mode radio buttons step by 8. The colour
            // button, palette combo, trackbar and alpha row start again at 8, 16 and 24.
            IncH(panelMeasColorsRangeHighMode, 24);
            IncY(radioButtonMeasColorsRangeHighModeCol, 8);
            IncY(radioButtonMeasColorsRangeHighModePal, 16);
            IncY(radioButtonMeasColorsRangeHighModePalExt, 24);
            IncY(new Control[] { buttonMeasColorsRangeHighCol, comboBoxMeasColorsRangeHighPal }, 8);
            IncY(doubleTrackbarMeasColorsRangeHigh, 16);
            IncY(new Control[] { labelMeasColorsRangeHighAlpha, numericUpDownMeasColorsRangeHighAlpha }, 24);

            // The mid-range panel moves 32 and grows 24. Its contents continue the 8 px steps from
            // 8 to 56.
            IncYH(panelMeasColorsRangeMidMode, 32, 24);
            IncY(radioButtonMeasColorsRangeMidModeCol, 8);
            IncY(radioButtonMeasColorsRangeMidModePal, 16);
            IncY(radioButtonMeasColorsRangeMidModePalExt, 24);
            IncY(pictureBoxMeasColorsRangeMid, 32);
            IncY(new Control[] { buttonMeasColorsRangeMidCol, comboBoxMeasColorsRangeMidPal }, 40);
            IncY(doubleTrackbarMeasColorsRangeMid, 48);
            IncY(new Control[] { labelMeasColorsRangeMidAlpha, numericUpDownMeasColorsRangeMidAlpha }, 56);

            // The low-range panel moves 64 and grows 24. The picture box and the controls after it
            // start at 64, matching the panel's own shift.
            IncYH(panelMeasColorsRangeLowMode, 64, 24);
            IncY(radioButtonMeasColorsRangeLowModeCol, 8);
            IncY(radioButtonMeasColorsRangeLowModePal, 16);
            IncY(radioButtonMeasColorsRangeLowModePalExt, 24);
            IncY(pictureBoxMeasColorsRangeLow, 64);
            IncY(new Control[] { buttonMeasColorsRangeLowCol, comboBoxMeasColorsRangeLowPal }, 72);
            IncY(doubleTrackbarMeasColorsRangeLow, 80);
            IncY(new Control[] { labelMeasColorsRangeLowAlpha, numericUpDownMeasColorsRangeLowAlpha }, 88);

            // Event Grabber

            IncH(groupBoxEventGrabberEnable, 24);
            IncY(checkBoxEventGrabberHoldTTDiag, 8); 
            IncY(checkBoxEventGrabberHoldTempProf, 16);
            IncY(checkBoxEventGrabberHoldHist, 24);

            IncY(groupBoxEventGrabberExtended, 24);
        }

        /// <summary>
        /// Adds y to Top for each control in order. A positive value moves down and a negative
        /// value moves up. An empty array changes nothing.
        /// </summary>
        private void IncY(Control[] controls, int y)
        {
            for (int i = 0; i < controls.Length; i++) controls[i].Top += y;
        }

        private void IncY(Control control, int y)
        {
            control.Top += y;
        }

        /// <summary>
        /// Adds h to Height for each control. A negative h makes the control shorter.
        /// </summary>
        private void IncH(Control[] controls, int h)
        {
            for (int i = 0; i < controls.Length; i++) controls[i].Height += h;
        }

        private void IncH(Control control, int h)
        {
            control.Height += h;
        }

        /// <summary>
        /// Moves each control down by y and makes it taller by h. When an argument is left out, it
        /// defaults to 18.
        /// </summary>
        private void IncYH(Control[] controls, int y = 18, int h = 18)
        {
            for (int i = 0; i < controls.Length; i++)
            {
                controls[i].Height += h;
                controls[i].Top += y;
            }
        }

        /// <summary>
        /// Single-control form of IncYH with the same 18 px defaults. It is used with only a Top
        /// offset for groupBoxMOAppearance, so that group also grows 18.
        /// </summary>
        private void IncYH(Control control, int y = 18, int h = 18)
        {
            control.Height += h;
            control.Top += y;
        }

        #endregion


        #region Fill Start Buttons

        /// <summary>
        /// Builds one button per tab page, capped at 25 pages, inside a square table. It uses the
        /// first pages in tab order.
        /// </summary>
        private void FillStartButtons()
        {
            int count;

            // count is the smaller of the page count and 25, so a dialog with 30 pages still gets
            // only 25 buttons.
            if (tabControlMeasuring.TabPages.Count < 25)
                count = tabControlMeasuring.TabPages.Count;
            else
                count = 25;

            Button[] buttons = new Button[count];

            // The side length is the integer part of the square root of count. For example, 25
            // pages give a 5x5 grid, while 12 pages give 3x3 (nine cells for twelve buttons). Any
            // extra buttons are placed according to the panel's GrowStyle. With no pages the table
            // has zero rows and columns and no buttons.
            tableLayoutPanelButtons.ColumnCount = (int)Math.Sqrt(count);
            tableLayoutPanelButtons.RowCount = tableLayoutPanelButtons.ColumnCount;

            // A single font, 1.5 times the form's font size, is created once and shared by every
            // button.
            Font font = new Font(Font.Name, Font.Size * 1.5F, Font.Style, Font.Unit);

            for (int i = 0; i < count; i++)
            {
                buttons[i] = new Button();

                buttons[i].Text = tabControlMeasuring.TabPages[i].Text;
                // The button name is "button_" followed by the page name, so each button's name
                // matches its page.
                buttons[i].Name = "button_" + tabControlMeasuring.TabPages[i].Name;
                buttons[i].Dock = DockStyle.Fill;

                // The page itself is stored in Tag. Every button uses the same click handler, so
                // Tag is what tells the buttons apart.
                buttons[i].Tag = tabControlMeasuring.TabPages[i];
                buttons[i].Click += new EventHandler(StartButton_Click);

                buttons[i].Font = font;
            }

            // Adding the buttons in array order fills the table cells in tab order. Calling this
            // again would append a second set of buttons.
            tableLayoutPanelButtons.Controls.AddRange(buttons);
        }

        #endregion
    }

    #endregion
}
