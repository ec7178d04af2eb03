using System;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using System.Xml.XPath;
using System.IO.Ports;
using System.Timers;


namespace DordeLio
{
    public partial class FormMeasuring : DordeLio.FormImagerOptions
    {
        /// <summary>
        /// Fourth decimal int holds scale and sign: 65536 gives 0.1, sign bit gives -180.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMeasuring));
            // 
            // groupBoxImageInformationColors
            // 
            this.groupBoxImageInformationColors.Controls.Add(this.checkBoxImgInfoColorsAltSpot);
            this.groupBoxImageInformationColors.Controls.Add(this.checkBoxImgInfoColorsContrast);
            this.groupBoxImageInformationColors.Controls.Add(this.buttonImgInfoColorsColdspotContrast);
            this.groupBoxImageInformationColors.Controls.Add(this.buttonImgInfoColorsHotspotContrast);
            this.groupBoxImageInformationColors.Controls.Add(this.buttonImgInfoColorsNormalContrast);
            this.groupBoxImageInformationColors.Controls.Add(this.buttonImgInfoColorsGeneralContrast);
            this.groupBoxImageInformationColors.Controls.Add(this.buttonImgInfoColorsColdspot);
            this.groupBoxImageInformationColors.Controls.Add(this.buttonImgInfoColorsHotspot);
            this.groupBoxImageInformationColors.Controls.Add(this.buttonImgInfoColorsNormal);
            this.groupBoxImageInformationColors.Controls.Add(this.buttonImgInfoColorsGeneral);
            this.groupBoxImageInformationColors.Controls.Add(this.labelImgInfoColorsStandard);
            this.groupBoxImageInformationColors.Controls.Add(this.labelImgInfoColorsColdspot);
            this.groupBoxImageInformationColors.Controls.Add(this.labelImgInfoColorsHotspot);
            this.groupBoxImageInformationColors.Controls.Add(this.labelImgInfoColorsNormal);
            this.groupBoxImageInformationColors.Controls.Add(this.labelImgInfoColorsGeneral);
            resources.ApplyResources(this.groupBoxImageInformationColors, "groupBoxImageInformationColors");
            this.groupBoxImageInformationColors.Name = "groupBoxImageInformationColors";
            this.groupBoxImageInformationColors.TabStop = false;
            // 
            // checkBoxImgInfoColorsAltSpot
            // 
            resources.ApplyResources(this.checkBoxImgInfoColorsAltSpot, "checkBoxImgInfoColorsAltSpot");
            this.checkBoxImgInfoColorsAltSpot.Name = "checkBoxImgInfoColorsAltSpot";
            this.checkBoxImgInfoColorsAltSpot.UseVisualStyleBackColor = true;
            this.checkBoxImgInfoColorsAltSpot.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
            // 
            // checkBoxImgInfoColorsContrast
            // 
            resources.ApplyResources(this.checkBoxImgInfoColorsContrast, "checkBoxImgInfoColorsContrast");
            this.checkBoxImgInfoColorsContrast.Name = "checkBoxImgInfoColorsContrast";
            this.checkBoxImgInfoColorsContrast.UseVisualStyleBackColor = true;
            this.checkBoxImgInfoColorsContrast.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
            // 
            // buttonImgInfoColorsColdspotContrast
            // 
            resources.ApplyResources(this.buttonImgInfoColorsColdspotContrast, "buttonImgInfoColorsColdspotContrast");
            this.buttonImgInfoColorsColdspotContrast.Name = "buttonImgInfoColorsColdspotContrast";
            this.buttonImgInfoColorsColdspotContrast.UseVisualStyleBackColor = true;
            this.buttonImgInfoColorsColdspotContrast.Click += new System.EventHandler(this.buttonImgInfoColors_Click);
            // 
            // buttonImgInfoColorsHotspotContrast
            // 
            resources.ApplyResources(this.buttonImgInfoColorsHotspotContrast, "buttonImgInfoColorsHotspotContrast");
            this.buttonImgInfoColorsHotspotContrast.Name = "buttonImgInfoColorsHotspotContrast";
            this.buttonImgInfoColorsHotspotContrast.UseVisualStyleBackColor = true;
            this.buttonImgInfoColorsHotspotContrast.Click += new System.EventHandler(this.buttonImgInfoColors_Click);
            // 
            // buttonImgInfoColorsNormalContrast
            // 
            resources.ApplyResources(this.buttonImgInfoColorsNormalContrast, "buttonImgInfoColorsNormalContrast");
            this.buttonImgInfoColorsNormalContrast.Name = "buttonImgInfoColorsNormalContrast";
            this.buttonImgInfoColorsNormalContrast.UseVisualStyleBackColor = true;
            this.buttonImgInfoColorsNormalContrast.Click += new System.EventHandler(this.buttonImgInfoColors_Click);
            // 
            // buttonImgInfoColorsGeneralContrast
            // 
            resources.ApplyResources(this.buttonImgInfoColorsGeneralContrast, "buttonImgInfoColorsGeneralContrast");
            this.buttonImgInfoColorsGeneralContrast.Name = "buttonImgInfoColorsGeneralContrast";
            this.buttonImgInfoColorsGeneralContrast.UseVisualStyleBackColor = true;
            this.buttonImgInfoColorsGeneralContrast.Click += new System.EventHandler(this.buttonImgInfoColors_Click);
            // 
            // buttonImgInfoColorsColdspot
            // 
            resources.ApplyResources(this.buttonImgInfoColorsColdspot, "buttonImgInfoColorsColdspot");
            this.buttonImgInfoColorsColdspot.Name = "buttonImgInfoColorsColdspot";
            this.buttonImgInfoColorsColdspot.UseVisualStyleBackColor = true;
            this.buttonImgInfoColorsColdspot.Click += new System.EventHandler(this.buttonImgInfoColors_Click);
            // 
            // buttonImgInfoColorsHotspot
            // 
            resources.ApplyResources(this.buttonImgInfoColorsHotspot, "buttonImgInfoColorsHotspot");
            this.buttonImgInfoColorsHotspot.Name = "buttonImgInfoColorsHotspot";
            this.buttonImgInfoColorsHotspot.UseVisualStyleBackColor = true;
            this.buttonImgInfoColorsHotspot.Click += new System.EventHandler(this.buttonImgInfoColors_Click);
            // 
            // buttonImgInfoColorsNormal
            // 
            resources.ApplyResources(this.buttonImgInfoColorsNormal, "buttonImgInfoColorsNormal");
            this.buttonImgInfoColorsNormal.Name = "buttonImgInfoColorsNormal";
            this.buttonImgInfoColorsNormal.UseVisualStyleBackColor = true;
            this.buttonImgInfoColorsNormal.Click += new System.EventHandler(this.buttonImgInfoColors_Click);
            // 
            // buttonImgInfoColorsGeneral
            // 
            resources.ApplyResources(this.buttonImgInfoColorsGeneral, "buttonImgInfoColorsGeneral");
            this.buttonImgInfoColorsGeneral.Name = "buttonImgInfoColorsGeneral";
            this.buttonImgInfoColorsGeneral.UseVisualStyleBackColor = false;
            this.buttonImgInfoColorsGeneral.Click += new System.EventHandler(this.buttonImgInfoColors_Click);
            // 
            // labelImgInfoColorsStandard
            // 
            resources.ApplyResources(this.labelImgInfoColorsStandard, "labelImgInfoColorsStandard");
            this.labelImgInfoColorsStandard.Name = "labelImgInfoColorsStandard";
            // 
            // labelImgInfoColorsColdspot
            // 
            resources.ApplyResources(this.labelImgInfoColorsColdspot, "labelImgInfoColorsColdspot");
            this.labelImgInfoColorsColdspot.Name = "labelImgInfoColorsColdspot";
            // 
            // labelImgInfoColorsHotspot
            // 
            resources.ApplyResources(this.labelImgInfoColorsHotspot, "labelImgInfoColorsHotspot");
            this.labelImgInfoColorsHotspot.Name = "labelImgInfoColorsHotspot";
            // 
            // labelImgInfoColorsNormal
            // 
            resources.ApplyResources(this.labelImgInfoColorsNormal, "labelImgInfoColorsNormal");
            this.labelImgInfoColorsNormal.Name = "labelImgInfoColorsNormal";
            // 
            // labelImgInfoColorsGeneral
            // 
            resources.ApplyResources(this.labelImgInfoColorsGeneral, "labelImgInfoColorsGeneral");
            this.labelImgInfoColorsGeneral.Name = "labelImgInfoColorsGeneral";
            // 
            // groupBoxPaletteFocus
            // 
            this.groupBoxPaletteFocus.Controls.Add(this.radioButtonPaletteFocusLowRange);
            this.groupBoxPaletteFocus.Controls.Add(this.radioButtonPaletteFocusMidRange);
            this.groupBoxPaletteFocus.Controls.Add(this.radioButtonPaletteFocusHighRange);
            this.groupBoxPaletteFocus.Controls.Add(this.radioButtonPaletteFocusStandard);
            resources.ApplyResources(this.groupBoxPaletteFocus, "groupBoxPaletteFocus");
            this.groupBoxPaletteFocus.Name = "groupBoxPaletteFocus";
            this.groupBoxPaletteFocus.TabStop = false;
            // 
            // radioButtonPaletteFocusLowRange
            // 
            resources.ApplyResources(this.radioButtonPaletteFocusLowRange, "radioButtonPaletteFocusLowRange");
            this.radioButtonPaletteFocusLowRange.Name = "radioButtonPaletteFocusLowRange";
            this.radioButtonPaletteFocusLowRange.TabStop = true;
            this.radioButtonPaletteFocusLowRange.UseVisualStyleBackColor = true;
            this.radioButtonPaletteFocusLowRange.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // radioButtonPaletteFocusMidRange
            // 
            resources.ApplyResources(this.radioButtonPaletteFocusMidRange, "radioButtonPaletteFocusMidRange");
            this.radioButtonPaletteFocusMidRange.Name = "radioButtonPaletteFocusMidRange";
            this.radioButtonPaletteFocusMidRange.TabStop = true;
            this.radioButtonPaletteFocusMidRange.UseVisualStyleBackColor = true;
            this.radioButtonPaletteFocusMidRange.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // radioButtonPaletteFocusHighRange
            // 
            resources.ApplyResources(this.radioButtonPaletteFocusHighRange, "radioButtonPaletteFocusHighRange");
            this.radioButtonPaletteFocusHighRange.Name = "radioButtonPaletteFocusHighRange";
            this.radioButtonPaletteFocusHighRange.TabStop = true;
            this.radioButtonPaletteFocusHighRange.UseVisualStyleBackColor = true;
            this.radioButtonPaletteFocusHighRange.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // radioButtonPaletteFocusStandard
            // 
            resources.ApplyResources(this.radioButtonPaletteFocusStandard, "radioButtonPaletteFocusStandard");
            this.radioButtonPaletteFocusStandard.Name = "radioButtonPaletteFocusStandard";
            this.radioButtonPaletteFocusStandard.TabStop = true;
            this.radioButtonPaletteFocusStandard.UseVisualStyleBackColor = true;
            this.radioButtonPaletteFocusStandard.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // groupBoxMeasColorsExtended
            // 
            this.groupBoxMeasColorsExtended.Controls.Add(this.labelMeasColorsRangeHighAlpha);
            this.groupBoxMeasColorsExtended.Controls.Add(this.labelMeasColorsRangeMidAlpha);
            this.groupBoxMeasColorsExtended.Controls.Add(this.numericUpDownMeasColorsRangeMidAlpha);
            this.groupBoxMeasColorsExtended.Controls.Add(this.numericUpDownMeasColorsRangeHighAlpha);
            this.groupBoxMeasColorsExtended.Controls.Add(this.checkBoxMeasColorsRange1BindToHiAlarm);
            this.groupBoxMeasColorsExtended.Controls.Add(this.checkBoxMeasColorsRange2BindToLoAlarm);
            this.groupBoxMeasColorsExtended.Controls.Add(this.labelMeasColorsRange2Unit);
            this.groupBoxMeasColorsExtended.Controls.Add(this.labelMeasColorsRange1Unit);
            this.groupBoxMeasColorsExtended.Controls.Add(this.labelMeasColorsRange);
            this.groupBoxMeasColorsExtended.Controls.Add(this.doubleTrackbarMeasColorsRangeMid);
            this.groupBoxMeasColorsExtended.Controls.Add(this.labelMeasColorsRangeHigh);
            this.groupBoxMeasColorsExtended.Controls.Add(this.doubleTrackbarMeasColorsRangeLow);
            this.groupBoxMeasColorsExtended.Controls.Add(this.labelMeasColorsRangeThreshold);
            this.groupBoxMeasColorsExtended.Controls.Add(this.doubleTrackbarMeasColorsRangeHigh);
            this.groupBoxMeasColorsExtended.Controls.Add(this.labelMeasColorsRangeMode);
            this.groupBoxMeasColorsExtended.Controls.Add(this.buttonMeasColorsRangeLowCol);
            this.groupBoxMeasColorsExtended.Controls.Add(this.buttonMeasColorsRangeMidCol);
            this.groupBoxMeasColorsExtended.Controls.Add(this.buttonMeasColorsRangeHighCol);
            this.groupBoxMeasColorsExtended.Controls.Add(this.labelMeasColorsRangeLowAlpha);
            this.groupBoxMeasColorsExtended.Controls.Add(this.comboBoxMeasColorsRangeLowPal);
            this.groupBoxMeasColorsExtended.Controls.Add(this.labelMeasColorsRangeMid);
            this.groupBoxMeasColorsExtended.Controls.Add(this.comboBoxMeasColorsRangeMidPal);
            this.groupBoxMeasColorsExtended.Controls.Add(this.labelMeasColorsRangeLow);
            this.groupBoxMeasColorsExtended.Controls.Add(this.comboBoxMeasColorsRangeHighPal);
            this.groupBoxMeasColorsExtended.Controls.Add(this.numericUpDownMeasColorsRange1);
            this.groupBoxMeasColorsExtended.Controls.Add(this.pictureBoxMeasColorsRangeLow);
            this.groupBoxMeasColorsExtended.Controls.Add(this.pictureBoxMeasColorsRangeMid);
            this.groupBoxMeasColorsExtended.Controls.Add(this.pictureBoxMeasColorsRangeHigh);
            this.groupBoxMeasColorsExtended.Controls.Add(this.numericUpDownMeasColorsRangeLowAlpha);
            this.groupBoxMeasColorsExtended.Controls.Add(this.panelMeasColorsRangeLowMode);
            this.groupBoxMeasColorsExtended.Controls.Add(this.numericUpDownMeasColorsRange2);
            this.groupBoxMeasColorsExtended.Controls.Add(this.panelMeasColorsRangeMidMode);
            this.groupBoxMeasColorsExtended.Controls.Add(this.panelMeasColorsRangeHighMode);
            resources.ApplyResources(this.groupBoxMeasColorsExtended, "groupBoxMeasColorsExtended");
            this.groupBoxMeasColorsExtended.Name = "groupBoxMeasColorsExtended";
            this.groupBoxMeasColorsExtended.TabStop = false;
            // 
            // labelMeasColorsRangeHighAlpha
            // 
            resources.ApplyResources(this.labelMeasColorsRangeHighAlpha, "labelMeasColorsRangeHighAlpha");
            this.labelMeasColorsRangeHighAlpha.Name = "labelMeasColorsRangeHighAlpha";
            // 
            // labelMeasColorsRangeMidAlpha
            // 
            resources.ApplyResources(this.labelMeasColorsRangeMidAlpha, "labelMeasColorsRangeMidAlpha");
            this.labelMeasColorsRangeMidAlpha.Name = "labelMeasColorsRangeMidAlpha";
            // 
            // numericUpDownMeasColorsRangeMidAlpha
            // 
            resources.ApplyResources(this.numericUpDownMeasColorsRangeMidAlpha, "numericUpDownMeasColorsRangeMidAlpha");
            this.numericUpDownMeasColorsRangeMidAlpha.Name = "numericUpDownMeasColorsRangeMidAlpha";
            this.numericUpDownMeasColorsRangeMidAlpha.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // numericUpDownMeasColorsRangeHighAlpha
            // 
            resources.ApplyResources(this.numericUpDownMeasColorsRangeHighAlpha, "numericUpDownMeasColorsRangeHighAlpha");
            this.numericUpDownMeasColorsRangeHighAlpha.Name = "numericUpDownMeasColorsRangeHighAlpha";
            this.numericUpDownMeasColorsRangeHighAlpha.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxMeasColorsRange1BindToHiAlarm
            // 
            resources.ApplyResources(this.checkBoxMeasColorsRange1BindToHiAlarm, "checkBoxMeasColorsRange1BindToHiAlarm");
            this.checkBoxMeasColorsRange1BindToHiAlarm.Name = "checkBoxMeasColorsRange1BindToHiAlarm";
            this.checkBoxMeasColorsRange1BindToHiAlarm.UseVisualStyleBackColor = true;
            this.checkBoxMeasColorsRange1BindToHiAlarm.CheckedChanged += new System.EventHandler(this.checkBoxMeasColorsRangeBindToAlarm_CheckedChanged);
            // 
            // checkBoxMeasColorsRange2BindToLoAlarm
            // 
            resources.ApplyResources(this.checkBoxMeasColorsRange2BindToLoAlarm, "checkBoxMeasColorsRange2BindToLoAlarm");
            this.checkBoxMeasColorsRange2BindToLoAlarm.Name = "checkBoxMeasColorsRange2BindToLoAlarm";
            this.checkBoxMeasColorsRange2BindToLoAlarm.UseVisualStyleBackColor = true;
            this.checkBoxMeasColorsRange2BindToLoAlarm.CheckedChanged += new System.EventHandler(this.checkBoxMeasColorsRangeBindToAlarm_CheckedChanged);
            // 
            // labelMeasColorsRange2Unit
            // 
            resources.ApplyResources(this.labelMeasColorsRange2Unit, "labelMeasColorsRange2Unit");
            this.labelMeasColorsRange2Unit.Name = "labelMeasColorsRange2Unit";
            // 
            // labelMeasColorsRange1Unit
            // 
            resources.ApplyResources(this.labelMeasColorsRange1Unit, "labelMeasColorsRange1Unit");
            this.labelMeasColorsRange1Unit.Name = "labelMeasColorsRange1Unit";
            // 
            // labelMeasColorsRange
            // 
            resources.ApplyResources(this.labelMeasColorsRange, "labelMeasColorsRange");
            this.labelMeasColorsRange.Name = "labelMeasColorsRange";
            // 
            // doubleTrackbarMeasColorsRangeMid
            // 
            this.doubleTrackbarMeasColorsRangeMid.Appearance = ((DoubleTrackbar.DoubleTrackbarControl.TrackbarAppearance)(DoubleTrackbar.DoubleTrackbarControl.TrackbarAppearance.Normal));
            this.doubleTrackbarMeasColorsRangeMid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.doubleTrackbarMeasColorsRangeMid, "doubleTrackbarMeasColorsRangeMid");
            this.doubleTrackbarMeasColorsRangeMid.Maximum1 = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeMid.Maximum2 = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeMid.Minimum1 = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeMid.Minimum2 = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeMid.Name = "doubleTrackbarMeasColorsRangeMid";
            this.doubleTrackbarMeasColorsRangeMid.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.doubleTrackbarMeasColorsRangeMid.Value1 = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeMid.Value2 = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeMid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.doubleTrackbarMeasColorsRangeMid_MouseUp);
            // 
            // labelMeasColorsRangeHigh
            // 
            resources.ApplyResources(this.labelMeasColorsRangeHigh, "labelMeasColorsRangeHigh");
            this.labelMeasColorsRangeHigh.Name = "labelMeasColorsRangeHigh";
            // 
            // doubleTrackbarMeasColorsRangeLow
            // 
            this.doubleTrackbarMeasColorsRangeLow.Appearance = ((DoubleTrackbar.DoubleTrackbarControl.TrackbarAppearance)(DoubleTrackbar.DoubleTrackbarControl.TrackbarAppearance.Normal));
            this.doubleTrackbarMeasColorsRangeLow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.doubleTrackbarMeasColorsRangeLow, "doubleTrackbarMeasColorsRangeLow");
            this.doubleTrackbarMeasColorsRangeLow.Maximum1 = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeLow.Maximum2 = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeLow.Minimum1 = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeLow.Minimum2 = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeLow.Name = "doubleTrackbarMeasColorsRangeLow";
            this.doubleTrackbarMeasColorsRangeLow.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.doubleTrackbarMeasColorsRangeLow.Value1 = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeLow.Value2 = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeLow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.doubleTrackbarMeasColorsRangeLow_MouseUp);
            // 
            // labelMeasColorsRangeThreshold
            // 
            resources.ApplyResources(this.labelMeasColorsRangeThreshold, "labelMeasColorsRangeThreshold");
            this.labelMeasColorsRangeThreshold.Name = "labelMeasColorsRangeThreshold";
            // 
            // doubleTrackbarMeasColorsRangeHigh
            // 
            this.doubleTrackbarMeasColorsRangeHigh.Appearance = ((DoubleTrackbar.DoubleTrackbarControl.TrackbarAppearance)(DoubleTrackbar.DoubleTrackbarControl.TrackbarAppearance.Normal));
            this.doubleTrackbarMeasColorsRangeHigh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.doubleTrackbarMeasColorsRangeHigh, "doubleTrackbarMeasColorsRangeHigh");
            this.doubleTrackbarMeasColorsRangeHigh.Maximum1 = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeHigh.Maximum2 = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeHigh.Minimum1 = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeHigh.Minimum2 = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeHigh.Name = "doubleTrackbarMeasColorsRangeHigh";
            this.doubleTrackbarMeasColorsRangeHigh.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.doubleTrackbarMeasColorsRangeHigh.Value1 = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeHigh.Value2 = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.doubleTrackbarMeasColorsRangeHigh.MouseUp += new System.Windows.Forms.MouseEventHandler(this.doubleTrackbarMeasColorsRangeHigh_MouseUp);
            // 
            // labelMeasColorsRangeMode
            // 
            resources.ApplyResources(this.labelMeasColorsRangeMode, "labelMeasColorsRangeMode");
            this.labelMeasColorsRangeMode.Name = "labelMeasColorsRangeMode";
            // 
            // buttonMeasColorsRangeLowCol
            // 
            resources.ApplyResources(this.buttonMeasColorsRangeLowCol, "buttonMeasColorsRangeLowCol");
            this.buttonMeasColorsRangeLowCol.Name = "buttonMeasColorsRangeLowCol";
            this.buttonMeasColorsRangeLowCol.UseVisualStyleBackColor = true;
            this.buttonMeasColorsRangeLowCol.Click += new System.EventHandler(this.buttonMeasColorsRangeLowCol_Click);
            // 
            // buttonMeasColorsRangeMidCol
            // 
            resources.ApplyResources(this.buttonMeasColorsRangeMidCol, "buttonMeasColorsRangeMidCol");
            this.buttonMeasColorsRangeMidCol.Name = "buttonMeasColorsRangeMidCol";
            this.buttonMeasColorsRangeMidCol.UseVisualStyleBackColor = true;
            this.buttonMeasColorsRangeMidCol.Click += new System.EventHandler(this.buttonMeasColorsRangeMidCol_Click);
            // 
            // buttonMeasColorsRangeHighCol
            // 
            resources.ApplyResources(this.buttonMeasColorsRangeHighCol, "buttonMeasColorsRangeHighCol");
            this.buttonMeasColorsRangeHighCol.Name = "buttonMeasColorsRangeHighCol";
            this.buttonMeasColorsRangeHighCol.UseVisualStyleBackColor = true;
            this.buttonMeasColorsRangeHighCol.Click += new System.EventHandler(this.buttonMeasColorsRangeHighCol_Click);
            // 
            // labelMeasColorsRangeLowAlpha
            // 
            resources.ApplyResources(this.labelMeasColorsRangeLowAlpha, "labelMeasColorsRangeLowAlpha");
            this.labelMeasColorsRangeLowAlpha.Name = "labelMeasColorsRangeLowAlpha";
            // 
            // comboBoxMeasColorsRangeLowPal
            // 
            this.comboBoxMeasColorsRangeLowPal.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMeasColorsRangeLowPal, "comboBoxMeasColorsRangeLowPal");
            this.comboBoxMeasColorsRangeLowPal.Name = "comboBoxMeasColorsRangeLowPal";
            this.comboBoxMeasColorsRangeLowPal.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeasColorsRangeLowPal_SelectedIndexChanged);
            // 
            // labelMeasColorsRangeMid
            // 
            resources.ApplyResources(this.labelMeasColorsRangeMid, "labelMeasColorsRangeMid");
            this.labelMeasColorsRangeMid.Name = "labelMeasColorsRangeMid";
            // 
            // comboBoxMeasColorsRangeMidPal
            // 
            this.comboBoxMeasColorsRangeMidPal.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMeasColorsRangeMidPal, "comboBoxMeasColorsRangeMidPal");
            this.comboBoxMeasColorsRangeMidPal.Name = "comboBoxMeasColorsRangeMidPal";
            this.comboBoxMeasColorsRangeMidPal.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeasColorsRangeMidPal_SelectedIndexChanged);
            // 
            // labelMeasColorsRangeLow
            // 
            resources.ApplyResources(this.labelMeasColorsRangeLow, "labelMeasColorsRangeLow");
            this.labelMeasColorsRangeLow.Name = "labelMeasColorsRangeLow";
            // 
            // comboBoxMeasColorsRangeHighPal
            // 
            this.comboBoxMeasColorsRangeHighPal.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMeasColorsRangeHighPal, "comboBoxMeasColorsRangeHighPal");
            this.comboBoxMeasColorsRangeHighPal.Name = "comboBoxMeasColorsRangeHighPal";
            this.comboBoxMeasColorsRangeHighPal.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeasColorsRangeHighPal_SelectedIndexChanged);
            // 
            // numericUpDownMeasColorsRange1
            // 
            this.numericUpDownMeasColorsRange1.DecimalPlaces = 1;
            this.numericUpDownMeasColorsRange1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownMeasColorsRange1, "numericUpDownMeasColorsRange1");
            this.numericUpDownMeasColorsRange1.Name = "numericUpDownMeasColorsRange1";
            this.numericUpDownMeasColorsRange1.ValueChanged += new System.EventHandler(this.numericUpDownMeasColorsRange1_ValueChanged);
            // 
            // pictureBoxMeasColorsRangeLow
            // 
            this.pictureBoxMeasColorsRangeLow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBoxMeasColorsRangeLow, "pictureBoxMeasColorsRangeLow");
            this.pictureBoxMeasColorsRangeLow.Name = "pictureBoxMeasColorsRangeLow";
            this.pictureBoxMeasColorsRangeLow.TabStop = false;
            this.pictureBoxMeasColorsRangeLow.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxMeasColorsRangeLow_Paint);
            // 
            // pictureBoxMeasColorsRangeMid
            // 
            this.pictureBoxMeasColorsRangeMid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBoxMeasColorsRangeMid, "pictureBoxMeasColorsRangeMid");
            this.pictureBoxMeasColorsRangeMid.Name = "pictureBoxMeasColorsRangeMid";
            this.pictureBoxMeasColorsRangeMid.TabStop = false;
            this.pictureBoxMeasColorsRangeMid.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxMeasColorsRangeMid_Paint);
            // 
            // pictureBoxMeasColorsRangeHigh
            // 
            this.pictureBoxMeasColorsRangeHigh.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBoxMeasColorsRangeHigh, "pictureBoxMeasColorsRangeHigh");
            this.pictureBoxMeasColorsRangeHigh.Name = "pictureBoxMeasColorsRangeHigh";
            this.pictureBoxMeasColorsRangeHigh.TabStop = false;
            this.pictureBoxMeasColorsRangeHigh.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxMeasColorsRangeHigh_Paint);
            // 
            // numericUpDownMeasColorsRangeLowAlpha
            // 
            resources.ApplyResources(this.numericUpDownMeasColorsRangeLowAlpha, "numericUpDownMeasColorsRangeLowAlpha");
            this.numericUpDownMeasColorsRangeLowAlpha.Name = "numericUpDownMeasColorsRangeLowAlpha";
            this.numericUpDownMeasColorsRangeLowAlpha.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // panelMeasColorsRangeLowMode
            // 
            this.panelMeasColorsRangeLowMode.Controls.Add(this.radioButtonMeasColorsRangeLowModePalExt);
            this.panelMeasColorsRangeLowMode.Controls.Add(this.radioButtonMeasColorsRangeLowModePal);
            this.panelMeasColorsRangeLowMode.Controls.Add(this.radioButtonMeasColorsRangeLowModeCol);
            this.panelMeasColorsRangeLowMode.Controls.Add(this.radioButtonMeasColorsRangeLowModeOff);
            resources.ApplyResources(this.panelMeasColorsRangeLowMode, "panelMeasColorsRangeLowMode");
            this.panelMeasColorsRangeLowMode.Name = "panelMeasColorsRangeLowMode";
            // 
            // radioButtonMeasColorsRangeLowModePalExt
            // 
            resources.ApplyResources(this.radioButtonMeasColorsRangeLowModePalExt, "radioButtonMeasColorsRangeLowModePalExt");
            this.radioButtonMeasColorsRangeLowModePalExt.Name = "radioButtonMeasColorsRangeLowModePalExt";
            this.radioButtonMeasColorsRangeLowModePalExt.UseVisualStyleBackColor = true;
            this.radioButtonMeasColorsRangeLowModePalExt.CheckedChanged += new System.EventHandler(this.radioButtonMeasColorsRangeLowMode_CheckedChanged);
            // 
            // radioButtonMeasColorsRangeLowModePal
            // 
            resources.ApplyResources(this.radioButtonMeasColorsRangeLowModePal, "radioButtonMeasColorsRangeLowModePal");
            this.radioButtonMeasColorsRangeLowModePal.Name = "radioButtonMeasColorsRangeLowModePal";
            this.radioButtonMeasColorsRangeLowModePal.UseVisualStyleBackColor = true;
            this.radioButtonMeasColorsRangeLowModePal.CheckedChanged += new System.EventHandler(this.radioButtonMeasColorsRangeLowMode_CheckedChanged);
            // 
            // radioButtonMeasColorsRangeLowModeCol
            // 
            resources.ApplyResources(this.radioButtonMeasColorsRangeLowModeCol, "radioButtonMeasColorsRangeLowModeCol");
            this.radioButtonMeasColorsRangeLowModeCol.Name = "radioButtonMeasColorsRangeLowModeCol";
            this.radioButtonMeasColorsRangeLowModeCol.UseVisualStyleBackColor = true;
            this.radioButtonMeasColorsRangeLowModeCol.CheckedChanged += new System.EventHandler(this.radioButtonMeasColorsRangeLowMode_CheckedChanged);
            // 
            // radioButtonMeasColorsRangeLowModeOff
            // 
            resources.ApplyResources(this.radioButtonMeasColorsRangeLowModeOff, "radioButtonMeasColorsRangeLowModeOff");
            this.radioButtonMeasColorsRangeLowModeOff.Checked = true;
            this.radioButtonMeasColorsRangeLowModeOff.Name = "radioButtonMeasColorsRangeLowModeOff";
            this.radioButtonMeasColorsRangeLowModeOff.TabStop = true;
            this.radioButtonMeasColorsRangeLowModeOff.UseVisualStyleBackColor = true;
            this.radioButtonMeasColorsRangeLowModeOff.CheckedChanged += new System.EventHandler(this.radioButtonMeasColorsRangeLowMode_CheckedChanged);
            // 
            // numericUpDownMeasColorsRange2
            // 
            this.numericUpDownMeasColorsRange2.DecimalPlaces = 1;
            this.numericUpDownMeasColorsRange2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownMeasColorsRange2, "numericUpDownMeasColorsRange2");
            this.numericUpDownMeasColorsRange2.Name = "numericUpDownMeasColorsRange2";
            this.numericUpDownMeasColorsRange2.ValueChanged += new System.EventHandler(this.numericUpDownMeasColorsRange2_ValueChanged);
            // 
            // panelMeasColorsRangeMidMode
            // 
            this.panelMeasColorsRangeMidMode.Controls.Add(this.radioButtonMeasColorsRangeMidModePalExt);
            this.panelMeasColorsRangeMidMode.Controls.Add(this.radioButtonMeasColorsRangeMidModePal);
            this.panelMeasColorsRangeMidMode.Controls.Add(this.radioButtonMeasColorsRangeMidModeCol);
            this.panelMeasColorsRangeMidMode.Controls.Add(this.radioButtonMeasColorsRangeMidModeOff);
            resources.ApplyResources(this.panelMeasColorsRangeMidMode, "panelMeasColorsRangeMidMode");
            this.panelMeasColorsRangeMidMode.Name = "panelMeasColorsRangeMidMode";
            // 
            // radioButtonMeasColorsRangeMidModePalExt
            // 
            resources.ApplyResources(this.radioButtonMeasColorsRangeMidModePalExt, "radioButtonMeasColorsRangeMidModePalExt");
            this.radioButtonMeasColorsRangeMidModePalExt.Name = "radioButtonMeasColorsRangeMidModePalExt";
            this.radioButtonMeasColorsRangeMidModePalExt.UseVisualStyleBackColor = true;
            this.radioButtonMeasColorsRangeMidModePalExt.CheckedChanged += new System.EventHandler(this.radioButtonMeasColorsRangeMidMode_CheckedChanged);
            // 
            // radioButtonMeasColorsRangeMidModePal
            // 
            resources.ApplyResources(this.radioButtonMeasColorsRangeMidModePal, "radioButtonMeasColorsRangeMidModePal");
            this.radioButtonMeasColorsRangeMidModePal.Name = "radioButtonMeasColorsRangeMidModePal";
            this.radioButtonMeasColorsRangeMidModePal.UseVisualStyleBackColor = true;
            this.radioButtonMeasColorsRangeMidModePal.CheckedChanged += new System.EventHandler(this.radioButtonMeasColorsRangeMidMode_CheckedChanged);
            // 
            // radioButtonMeasColorsRangeMidModeCol
            // 
            resources.ApplyResources(this.radioButtonMeasColorsRangeMidModeCol, "radioButtonMeasColorsRangeMidModeCol");
            this.radioButtonMeasColorsRangeMidModeCol.Name = "radioButtonMeasColorsRangeMidModeCol";
            this.radioButtonMeasColorsRangeMidModeCol.UseVisualStyleBackColor = true;
            this.radioButtonMeasColorsRangeMidModeCol.CheckedChanged += new System.EventHandler(this.radioButtonMeasColorsRangeMidMode_CheckedChanged);
            // 
            // radioButtonMeasColorsRangeMidModeOff
            // 
            resources.ApplyResources(this.radioButtonMeasColorsRangeMidModeOff, "radioButtonMeasColorsRangeMidModeOff");
            this.radioButtonMeasColorsRangeMidModeOff.Checked = true;
            this.radioButtonMeasColorsRangeMidModeOff.Name = "radioButtonMeasColorsRangeMidModeOff";
            this.radioButtonMeasColorsRangeMidModeOff.TabStop = true;
            this.radioButtonMeasColorsRangeMidModeOff.UseVisualStyleBackColor = true;
            this.radioButtonMeasColorsRangeMidModeOff.CheckedChanged += new System.EventHandler(this.radioButtonMeasColorsRangeMidMode_CheckedChanged);
            // 
            // panelMeasColorsRangeHighMode
            // 
            this.panelMeasColorsRangeHighMode.Controls.Add(this.radioButtonMeasColorsRangeHighModePalExt);
            this.panelMeasColorsRangeHighMode.Controls.Add(this.radioButtonMeasColorsRangeHighModePal);
            this.panelMeasColorsRangeHighMode.Controls.Add(this.radioButtonMeasColorsRangeHighModeCol);
            this.panelMeasColorsRangeHighMode.Controls.Add(this.radioButtonMeasColorsRangeHighModeOff);
            resources.ApplyResources(this.panelMeasColorsRangeHighMode, "panelMeasColorsRangeHighMode");
            this.panelMeasColorsRangeHighMode.Name = "panelMeasColorsRangeHighMode";
            // 
            // radioButtonMeasColorsRangeHighModePalExt
            // 
            resources.ApplyResources(this.radioButtonMeasColorsRangeHighModePalExt, "radioButtonMeasColorsRangeHighModePalExt");
            this.radioButtonMeasColorsRangeHighModePalExt.Name = "radioButtonMeasColorsRangeHighModePalExt";
            this.radioButtonMeasColorsRangeHighModePalExt.UseVisualStyleBackColor = true;
            this.radioButtonMeasColorsRangeHighModePalExt.CheckedChanged += new System.EventHandler(this.radioButtonMeasColorsRangeHighMode_CheckedChanged);
            // 
            // radioButtonMeasColorsRangeHighModePal
            // 
            resources.ApplyResources(this.radioButtonMeasColorsRangeHighModePal, "radioButtonMeasColorsRangeHighModePal");
            this.radioButtonMeasColorsRangeHighModePal.Name = "radioButtonMeasColorsRangeHighModePal";
            this.radioButtonMeasColorsRangeHighModePal.UseVisualStyleBackColor = true;
            this.radioButtonMeasColorsRangeHighModePal.CheckedChanged += new System.EventHandler(this.radioButtonMeasColorsRangeHighMode_CheckedChanged);
            // 
            // radioButtonMeasColorsRangeHighModeCol
            // 
            resources.ApplyResources(this.radioButtonMeasColorsRangeHighModeCol, "radioButtonMeasColorsRangeHighModeCol");
            this.radioButtonMeasColorsRangeHighModeCol.Name = "radioButtonMeasColorsRangeHighModeCol";
            this.radioButtonMeasColorsRangeHighModeCol.UseVisualStyleBackColor = true;
            this.radioButtonMeasColorsRangeHighModeCol.CheckedChanged += new System.EventHandler(this.radioButtonMeasColorsRangeHighMode_CheckedChanged);
            // 
            // radioButtonMeasColorsRangeHighModeOff
            // 
            resources.ApplyResources(this.radioButtonMeasColorsRangeHighModeOff, "radioButtonMeasColorsRangeHighModeOff");
            this.radioButtonMeasColorsRangeHighModeOff.Checked = true;
            this.radioButtonMeasColorsRangeHighModeOff.Name = "radioButtonMeasColorsRangeHighModeOff";
            this.radioButtonMeasColorsRangeHighModeOff.TabStop = true;
            this.radioButtonMeasColorsRangeHighModeOff.UseVisualStyleBackColor = true;
            this.radioButtonMeasColorsRangeHighModeOff.CheckedChanged += new System.EventHandler(this.radioButtonMeasColorsRangeHighMode_CheckedChanged);
            // 
            // groupBoxPalette
            // 
            this.groupBoxPalette.Controls.Add(this.numericUpDownPaletteAlpha);
            this.groupBoxPalette.Controls.Add(this.labelPaletteAlpha);
            this.groupBoxPalette.Controls.Add(this.pictureBoxPalette);
            this.groupBoxPalette.Controls.Add(this.comboBoxPalette);
            resources.ApplyResources(this.groupBoxPalette, "groupBoxPalette");
            this.groupBoxPalette.Name = "groupBoxPalette";
            this.groupBoxPalette.TabStop = false;
            // 
            // numericUpDownPaletteAlpha
            // 
            resources.ApplyResources(this.numericUpDownPaletteAlpha, "numericUpDownPaletteAlpha");
            this.numericUpDownPaletteAlpha.Name = "numericUpDownPaletteAlpha";
            this.numericUpDownPaletteAlpha.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownPaletteAlpha.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // labelPaletteAlpha
            // 
            resources.ApplyResources(this.labelPaletteAlpha, "labelPaletteAlpha");
            this.labelPaletteAlpha.Name = "labelPaletteAlpha";
            // 
            // pictureBoxPalette
            // 
            this.pictureBoxPalette.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBoxPalette, "pictureBoxPalette");
            this.pictureBoxPalette.Name = "pictureBoxPalette";
            this.pictureBoxPalette.TabStop = false;
            this.pictureBoxPalette.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxPalette_Paint);
            // 
            // comboBoxPalette
            // 
            this.comboBoxPalette.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPalette, "comboBoxPalette");
            this.comboBoxPalette.Name = "comboBoxPalette";
            this.comboBoxPalette.SelectedIndexChanged += new System.EventHandler(this.comboBoxPalette_SelectedIndexChanged);
            // 
            // tabPageArranging
            // 
            this.tabPageArranging.Controls.Add(this.textBoxRotateZoomResultingSize);
            this.tabPageArranging.Controls.Add(this.groupBoxArangeUserDef);
            this.tabPageArranging.Controls.Add(this.labelRotateZoomResultingSizeUnit);
            this.tabPageArranging.Controls.Add(this.labelRotateResultingSize);
            this.tabPageArranging.Controls.Add(this.groupBoxZoom);
            this.tabPageArranging.Controls.Add(this.groupBoxRotate);
            this.tabPageArranging.Controls.Add(this.groupBoxMirror);
            resources.ApplyResources(this.tabPageArranging, "tabPageArranging");
            this.tabPageArranging.Name = "tabPageArranging";
            this.tabPageArranging.UseVisualStyleBackColor = true;
            // 
            // textBoxRotateZoomResultingSize
            // 
            resources.ApplyResources(this.textBoxRotateZoomResultingSize, "textBoxRotateZoomResultingSize");
            this.textBoxRotateZoomResultingSize.Name = "textBoxRotateZoomResultingSize";
            this.textBoxRotateZoomResultingSize.ReadOnly = true;
            // 
            // groupBoxArangeUserDef
            // 
            this.groupBoxArangeUserDef.Controls.Add(this.textBoxArrangeUserDefResultingSize);
            this.groupBoxArangeUserDef.Controls.Add(this.labelArrangeFilename);
            this.groupBoxArangeUserDef.Controls.Add(this.labelArrangeUserDefResultingSizeUnit);
            this.groupBoxArangeUserDef.Controls.Add(this.labelArrangeUserDefResultingSize);
            this.groupBoxArangeUserDef.Controls.Add(this.textBoxArrangeFilename);
            this.groupBoxArangeUserDef.Controls.Add(this.buttonBrowseArrangeFilename);
            this.groupBoxArangeUserDef.Controls.Add(this.checkBoxArrangeUserDef);
            resources.ApplyResources(this.groupBoxArangeUserDef, "groupBoxArangeUserDef");
            this.groupBoxArangeUserDef.Name = "groupBoxArangeUserDef";
            this.groupBoxArangeUserDef.TabStop = false;
            // 
            // textBoxArrangeUserDefResultingSize
            // 
            resources.ApplyResources(this.textBoxArrangeUserDefResultingSize, "textBoxArrangeUserDefResultingSize");
            this.textBoxArrangeUserDefResultingSize.Name = "textBoxArrangeUserDefResultingSize";
            this.textBoxArrangeUserDefResultingSize.ReadOnly = true;
            // 
            // labelArrangeFilename
            // 
            resources.ApplyResources(this.labelArrangeFilename, "labelArrangeFilename");
            this.labelArrangeFilename.Name = "labelArrangeFilename";
            // 
            // labelArrangeUserDefResultingSizeUnit
            // 
            resources.ApplyResources(this.labelArrangeUserDefResultingSizeUnit, "labelArrangeUserDefResultingSizeUnit");
            this.labelArrangeUserDefResultingSizeUnit.Name = "labelArrangeUserDefResultingSizeUnit";
            // 
            // labelArrangeUserDefResultingSize
            // 
            resources.ApplyResources(this.labelArrangeUserDefResultingSize, "labelArrangeUserDefResultingSize");
            this.labelArrangeUserDefResultingSize.Name = "labelArrangeUserDefResultingSize";
            // 
            // textBoxArrangeFilename
            // 
            resources.ApplyResources(this.textBoxArrangeFilename, "textBoxArrangeFilename");
            this.textBoxArrangeFilename.Name = "textBoxArrangeFilename";
            this.textBoxArrangeFilename.TextChanged += new System.EventHandler(this.textBoxArrangeFilename_TextChanged);
            // 
            // buttonBrowseArrangeFilename
            // 
            resources.ApplyResources(this.buttonBrowseArrangeFilename, "buttonBrowseArrangeFilename");
            this.buttonBrowseArrangeFilename.Name = "buttonBrowseArrangeFilename";
            this.buttonBrowseArrangeFilename.UseVisualStyleBackColor = true;
            this.buttonBrowseArrangeFilename.Click += new System.EventHandler(this.buttonBrowseArrangeFilename_Click);
            // 
            // checkBoxArrangeUserDef
            // 
            resources.ApplyResources(this.checkBoxArrangeUserDef, "checkBoxArrangeUserDef");
            this.checkBoxArrangeUserDef.Name = "checkBoxArrangeUserDef";
            this.checkBoxArrangeUserDef.UseVisualStyleBackColor = true;
            this.checkBoxArrangeUserDef.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged_Delayed);
            // 
            // labelRotateZoomResultingSizeUnit
            // 
            resources.ApplyResources(this.labelRotateZoomResultingSizeUnit, "labelRotateZoomResultingSizeUnit");
            this.labelRotateZoomResultingSizeUnit.Name = "labelRotateZoomResultingSizeUnit";
            // 
            // labelRotateResultingSize
            // 
            resources.ApplyResources(this.labelRotateResultingSize, "labelRotateResultingSize");
            this.labelRotateResultingSize.Name = "labelRotateResultingSize";
            // 
            // groupBoxZoom
            // 
            this.groupBoxZoom.Controls.Add(this.hScrollBarZoomHorz);
            this.groupBoxZoom.Controls.Add(this.hScrollBarZoomVert);
            this.groupBoxZoom.Controls.Add(this.radioButtonZoomMax);
            this.groupBoxZoom.Controls.Add(this.radioButtonZoomUserDef);
            this.groupBoxZoom.Controls.Add(this.radioButtonZoomOff);
            this.groupBoxZoom.Controls.Add(this.comboBoxZoomRectMObj);
            this.groupBoxZoom.Controls.Add(this.labelZoomRect);
            this.groupBoxZoom.Controls.Add(this.numericUpDownZoomRight);
            this.groupBoxZoom.Controls.Add(this.numericUpDownZoomBottom);
            this.groupBoxZoom.Controls.Add(this.labelZoomRight);
            this.groupBoxZoom.Controls.Add(this.labelZoomBottom);
            this.groupBoxZoom.Controls.Add(this.numericUpDownZoomLeft);
            this.groupBoxZoom.Controls.Add(this.labelZoomTop);
            this.groupBoxZoom.Controls.Add(this.numericUpDownZoomTop);
            this.groupBoxZoom.Controls.Add(this.labelZoomLeft);
            resources.ApplyResources(this.groupBoxZoom, "groupBoxZoom");
            this.groupBoxZoom.Name = "groupBoxZoom";
            this.groupBoxZoom.TabStop = false;
            // 
            // hScrollBarZoomHorz
            // 
            resources.ApplyResources(this.hScrollBarZoomHorz, "hScrollBarZoomHorz");
            this.hScrollBarZoomHorz.Name = "hScrollBarZoomHorz";
            this.hScrollBarZoomHorz.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarZoomHorz_Scroll);
            // 
            // hScrollBarZoomVert
            // 
            resources.ApplyResources(this.hScrollBarZoomVert, "hScrollBarZoomVert");
            this.hScrollBarZoomVert.Name = "hScrollBarZoomVert";
            this.hScrollBarZoomVert.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarZoomVert_Scroll);
            // 
            // radioButtonZoomMax
            // 
            resources.ApplyResources(this.radioButtonZoomMax, "radioButtonZoomMax");
            this.radioButtonZoomMax.Name = "radioButtonZoomMax";
            this.radioButtonZoomMax.TabStop = true;
            this.radioButtonZoomMax.UseVisualStyleBackColor = true;
            this.radioButtonZoomMax.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // radioButtonZoomUserDef
            // 
            resources.ApplyResources(this.radioButtonZoomUserDef, "radioButtonZoomUserDef");
            this.radioButtonZoomUserDef.Name = "radioButtonZoomUserDef";
            this.radioButtonZoomUserDef.TabStop = true;
            this.radioButtonZoomUserDef.UseVisualStyleBackColor = true;
            this.radioButtonZoomUserDef.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // radioButtonZoomOff
            // 
            resources.ApplyResources(this.radioButtonZoomOff, "radioButtonZoomOff");
            this.radioButtonZoomOff.Name = "radioButtonZoomOff";
            this.radioButtonZoomOff.TabStop = true;
            this.radioButtonZoomOff.UseVisualStyleBackColor = true;
            this.radioButtonZoomOff.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // comboBoxZoomRectMObj
            // 
            this.comboBoxZoomRectMObj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZoomRectMObj.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxZoomRectMObj, "comboBoxZoomRectMObj");
            this.comboBoxZoomRectMObj.Name = "comboBoxZoomRectMObj";
            this.comboBoxZoomRectMObj.SelectedIndexChanged += new System.EventHandler(this.comboBoxZoomRectMObj_SelectedIndexChanged);
            // 
            // labelZoomRect
            // 
            resources.ApplyResources(this.labelZoomRect, "labelZoomRect");
            this.labelZoomRect.Name = "labelZoomRect";
            // 
            // numericUpDownZoomRight
            // 
            resources.ApplyResources(this.numericUpDownZoomRight, "numericUpDownZoomRight");
            this.numericUpDownZoomRight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownZoomRight.Name = "numericUpDownZoomRight";
            this.numericUpDownZoomRight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownZoomRight.ValueChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // numericUpDownZoomBottom
            // 
            resources.ApplyResources(this.numericUpDownZoomBottom, "numericUpDownZoomBottom");
            this.numericUpDownZoomBottom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownZoomBottom.Name = "numericUpDownZoomBottom";
            this.numericUpDownZoomBottom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownZoomBottom.ValueChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // labelZoomRight
            // 
            resources.ApplyResources(this.labelZoomRight, "labelZoomRight");
            this.labelZoomRight.Name = "labelZoomRight";
            // 
            // labelZoomBottom
            // 
            resources.ApplyResources(this.labelZoomBottom, "labelZoomBottom");
            this.labelZoomBottom.Name = "labelZoomBottom";
            // 
            // numericUpDownZoomLeft
            // 
            resources.ApplyResources(this.numericUpDownZoomLeft, "numericUpDownZoomLeft");
            this.numericUpDownZoomLeft.Name = "numericUpDownZoomLeft";
            this.numericUpDownZoomLeft.ValueChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // labelZoomTop
            // 
            resources.ApplyResources(this.labelZoomTop, "labelZoomTop");
            this.labelZoomTop.Name = "labelZoomTop";
            // 
            // numericUpDownZoomTop
            // 
            resources.ApplyResources(this.numericUpDownZoomTop, "numericUpDownZoomTop");
            this.numericUpDownZoomTop.Name = "numericUpDownZoomTop";
            this.numericUpDownZoomTop.ValueChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // labelZoomLeft
            // 
            resources.ApplyResources(this.labelZoomLeft, "labelZoomLeft");
            this.labelZoomLeft.Name = "labelZoomLeft";
            // 
            // groupBoxRotate
            // 
            this.groupBoxRotate.Controls.Add(this.hScrollBarRotate);
            this.groupBoxRotate.Controls.Add(this.numericUpDownRotateUserDef);
            this.groupBoxRotate.Controls.Add(this.radioButtonRotateACWVertDia);
            this.groupBoxRotate.Controls.Add(this.radioButtonRotate180);
            this.groupBoxRotate.Controls.Add(this.radioButtonRotateACWHorzDia);
            this.groupBoxRotate.Controls.Add(this.radioButtonRotateACW90);
            this.groupBoxRotate.Controls.Add(this.radioButtonRotateCWVertDia);
            this.groupBoxRotate.Controls.Add(this.radioButtonRotateCW90);
            this.groupBoxRotate.Controls.Add(this.radioButtonRotateCWHorzDia);
            this.groupBoxRotate.Controls.Add(this.radioButtonRotateUserDef);
            this.groupBoxRotate.Controls.Add(this.radioButtonRotateOff);
            resources.ApplyResources(this.groupBoxRotate, "groupBoxRotate");
            this.groupBoxRotate.Name = "groupBoxRotate";
            this.groupBoxRotate.TabStop = false;
            // 
            // hScrollBarRotate
            // 
            this.hScrollBarRotate.LargeChange = 5;
            resources.ApplyResources(this.hScrollBarRotate, "hScrollBarRotate");
            this.hScrollBarRotate.Maximum = 184;
            this.hScrollBarRotate.Minimum = -180;
            this.hScrollBarRotate.Name = "hScrollBarRotate";
            this.hScrollBarRotate.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarRotate_Scroll);
            // 
            // numericUpDownRotateUserDef
            // 
            this.numericUpDownRotateUserDef.DecimalPlaces = 2;
            this.numericUpDownRotateUserDef.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownRotateUserDef, "numericUpDownRotateUserDef");
            this.numericUpDownRotateUserDef.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownRotateUserDef.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numericUpDownRotateUserDef.Name = "numericUpDownRotateUserDef";
            this.numericUpDownRotateUserDef.ValueChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // radioButtonRotateACWVertDia
            // 
            resources.ApplyResources(this.radioButtonRotateACWVertDia, "radioButtonRotateACWVertDia");
            this.radioButtonRotateACWVertDia.ImageList = this.imageListRotate;
            this.radioButtonRotateACWVertDia.Name = "radioButtonRotateACWVertDia";
            this.radioButtonRotateACWVertDia.UseVisualStyleBackColor = true;
            this.radioButtonRotateACWVertDia.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // imageListRotate
            // 
            this.imageListRotate.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListRotate.ImageStream")));
            this.imageListRotate.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageListRotate.Images.SetKeyName(0, "");
            this.imageListRotate.Images.SetKeyName(1, "");
            this.imageListRotate.Images.SetKeyName(2, "");
            this.imageListRotate.Images.SetKeyName(3, "");
            this.imageListRotate.Images.SetKeyName(4, "");
            this.imageListRotate.Images.SetKeyName(5, "");
            this.imageListRotate.Images.SetKeyName(6, "");
            this.imageListRotate.Images.SetKeyName(7, "");
            // 
            // radioButtonRotate180
            // 
            resources.ApplyResources(this.radioButtonRotate180, "radioButtonRotate180");
            this.radioButtonRotate180.ImageList = this.imageListRotate;
            this.radioButtonRotate180.Name = "radioButtonRotate180";
            this.radioButtonRotate180.UseVisualStyleBackColor = true;
            this.radioButtonRotate180.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // radioButtonRotateACWHorzDia
            // 
            resources.ApplyResources(this.radioButtonRotateACWHorzDia, "radioButtonRotateACWHorzDia");
            this.radioButtonRotateACWHorzDia.ImageList = this.imageListRotate;
            this.radioButtonRotateACWHorzDia.Name = "radioButtonRotateACWHorzDia";
            this.radioButtonRotateACWHorzDia.UseVisualStyleBackColor = true;
            this.radioButtonRotateACWHorzDia.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // radioButtonRotateACW90
            // 
            resources.ApplyResources(this.radioButtonRotateACW90, "radioButtonRotateACW90");
            this.radioButtonRotateACW90.ImageList = this.imageListRotate;
            this.radioButtonRotateACW90.Name = "radioButtonRotateACW90";
            this.radioButtonRotateACW90.UseVisualStyleBackColor = true;
            this.radioButtonRotateACW90.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // radioButtonRotateCWVertDia
            // 
            resources.ApplyResources(this.radioButtonRotateCWVertDia, "radioButtonRotateCWVertDia");
            this.radioButtonRotateCWVertDia.ImageList = this.imageListRotate;
            this.radioButtonRotateCWVertDia.Name = "radioButtonRotateCWVertDia";
            this.radioButtonRotateCWVertDia.UseVisualStyleBackColor = true;
            this.radioButtonRotateCWVertDia.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // radioButtonRotateCW90
            // 
            resources.ApplyResources(this.radioButtonRotateCW90, "radioButtonRotateCW90");
            this.radioButtonRotateCW90.ImageList = this.imageListRotate;
            this.radioButtonRotateCW90.Name = "radioButtonRotateCW90";
            this.radioButtonRotateCW90.UseVisualStyleBackColor = true;
            this.radioButtonRotateCW90.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // radioButtonRotateCWHorzDia
            // 
            resources.ApplyResources(this.radioButtonRotateCWHorzDia, "radioButtonRotateCWHorzDia");
            this.radioButtonRotateCWHorzDia.ImageList = this.imageListRotate;
            this.radioButtonRotateCWHorzDia.Name = "radioButtonRotateCWHorzDia";
            this.radioButtonRotateCWHorzDia.UseVisualStyleBackColor = true;
            this.radioButtonRotateCWHorzDia.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // radioButtonRotateUserDef
            // 
            resources.ApplyResources(this.radioButtonRotateUserDef, "radioButtonRotateUserDef");
            this.radioButtonRotateUserDef.Name = "radioButtonRotateUserDef";
            this.radioButtonRotateUserDef.UseVisualStyleBackColor = true;
            this.radioButtonRotateUserDef.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // radioButtonRotateOff
            // 
            resources.ApplyResources(this.radioButtonRotateOff, "radioButtonRotateOff");
            this.radioButtonRotateOff.ImageList = this.imageListRotate;
            this.radioButtonRotateOff.Name = "radioButtonRotateOff";
            this.radioButtonRotateOff.UseVisualStyleBackColor = true;
            this.radioButtonRotateOff.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithRestartDisplay);
            // 
            // groupBoxMirror
            // 
            this.groupBoxMirror.Controls.Add(this.checkBoxMirrorVert);
            this.groupBoxMirror.Controls.Add(this.checkBoxMirrorHorz);
            resources.ApplyResources(this.groupBoxMirror, "groupBoxMirror");
            this.groupBoxMirror.Name = "groupBoxMirror";
            this.groupBoxMirror.TabStop = false;
            // 
            // checkBoxMirrorVert
            // 
            resources.ApplyResources(this.checkBoxMirrorVert, "checkBoxMirrorVert");
            this.checkBoxMirrorVert.Name = "checkBoxMirrorVert";
            this.checkBoxMirrorVert.UseVisualStyleBackColor = true;
            this.checkBoxMirrorVert.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithoutRestartDisplay);
            // 
            // checkBoxMirrorHorz
            // 
            resources.ApplyResources(this.checkBoxMirrorHorz, "checkBoxMirrorHorz");
            this.checkBoxMirrorHorz.Name = "checkBoxMirrorHorz";
            this.checkBoxMirrorHorz.UseVisualStyleBackColor = true;
            this.checkBoxMirrorHorz.CheckedChanged += new System.EventHandler(this.rotatezoom_Changed_WithoutRestartDisplay);
            // 
            // tabPageAlarms
            // 
            this.tabPageAlarms.Controls.Add(this.checkBoxAlarmWhilePlaying);
            this.tabPageAlarms.Controls.Add(this.buttonAlarmsConfig);
            this.tabPageAlarms.Controls.Add(this.tableLayoutPanelAlarms);
            this.tabPageAlarms.Controls.Add(this.labelAlarmAppl);
            this.tabPageAlarms.Controls.Add(this.labelAlarmToPIF);
            this.tabPageAlarms.Controls.Add(this.labelAlarmsTempPreAlarmHi);
            this.tabPageAlarms.Controls.Add(this.labelAlarmsTempAlarmHi);
            this.tabPageAlarms.Controls.Add(this.labelAlarm);
            this.tabPageAlarms.Controls.Add(this.labelShowGraphBar1);
            this.tabPageAlarms.Controls.Add(this.labelShowGraphBar);
            this.tabPageAlarms.Controls.Add(this.labelAlarmsTempPreAlarms);
            this.tabPageAlarms.Controls.Add(this.labelAlarmsTempPreAlarmLo);
            this.tabPageAlarms.Controls.Add(this.labelAlarmsTempAlarms);
            this.tabPageAlarms.Controls.Add(this.labelAlarmsTempAlarmLo);
            this.tabPageAlarms.Controls.Add(this.labelAlarmsTempMax);
            this.tabPageAlarms.Controls.Add(this.labelAlarmsTemps);
            this.tabPageAlarms.Controls.Add(this.labelAlarmsTempMin);
            this.tabPageAlarms.Controls.Add(this.labelAlarmsMeasureArea);
            resources.ApplyResources(this.tabPageAlarms, "tabPageAlarms");
            this.tabPageAlarms.Name = "tabPageAlarms";
            this.tabPageAlarms.UseVisualStyleBackColor = true;
            // 
            // checkBoxAlarmWhilePlaying
            // 
            resources.ApplyResources(this.checkBoxAlarmWhilePlaying, "checkBoxAlarmWhilePlaying");
            this.checkBoxAlarmWhilePlaying.Name = "checkBoxAlarmWhilePlaying";
            this.checkBoxAlarmWhilePlaying.UseVisualStyleBackColor = true;
            this.checkBoxAlarmWhilePlaying.CheckedChanged += new System.EventHandler(this.checkBoxAlarmWhilePlaying_CheckedChanged);
            // 
            // buttonAlarmsConfig
            // 
            resources.ApplyResources(this.buttonAlarmsConfig, "buttonAlarmsConfig");
            this.buttonAlarmsConfig.Name = "buttonAlarmsConfig";
            this.buttonAlarmsConfig.UseVisualStyleBackColor = true;
            this.buttonAlarmsConfig.Click += new System.EventHandler(this.buttonAlarmsConfig_Click);
            // 
            // tableLayoutPanelAlarms
            // 
            resources.ApplyResources(this.tableLayoutPanelAlarms, "tableLayoutPanelAlarms");
            this.tableLayoutPanelAlarms.Name = "tableLayoutPanelAlarms";
            this.tableLayoutPanelAlarms.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanelAlarms_CellPaint);
            // 
            // labelAlarmAppl
            // 
            resources.ApplyResources(this.labelAlarmAppl, "labelAlarmAppl");
            this.labelAlarmAppl.Name = "labelAlarmAppl";
            // 
            // labelAlarmToPIF
            // 
            resources.ApplyResources(this.labelAlarmToPIF, "labelAlarmToPIF");
            this.labelAlarmToPIF.Name = "labelAlarmToPIF";
            // 
            // labelAlarmsTempPreAlarmHi
            // 
            resources.ApplyResources(this.labelAlarmsTempPreAlarmHi, "labelAlarmsTempPreAlarmHi");
            this.labelAlarmsTempPreAlarmHi.Name = "labelAlarmsTempPreAlarmHi";
            // 
            // labelAlarmsTempAlarmHi
            // 
            resources.ApplyResources(this.labelAlarmsTempAlarmHi, "labelAlarmsTempAlarmHi");
            this.labelAlarmsTempAlarmHi.Name = "labelAlarmsTempAlarmHi";
            // 
            // labelAlarm
            // 
            resources.ApplyResources(this.labelAlarm, "labelAlarm");
            this.labelAlarm.Name = "labelAlarm";
            // 
            // labelShowGraphBar1
            // 
            resources.ApplyResources(this.labelShowGraphBar1, "labelShowGraphBar1");
            this.labelShowGraphBar1.Name = "labelShowGraphBar1";
            // 
            // labelShowGraphBar
            // 
            resources.ApplyResources(this.labelShowGraphBar, "labelShowGraphBar");
            this.labelShowGraphBar.Name = "labelShowGraphBar";
            // 
            // labelAlarmsTempPreAlarms
            // 
            resources.ApplyResources(this.labelAlarmsTempPreAlarms, "labelAlarmsTempPreAlarms");
            this.labelAlarmsTempPreAlarms.Name = "labelAlarmsTempPreAlarms";
            // 
            // labelAlarmsTempPreAlarmLo
            // 
            resources.ApplyResources(this.labelAlarmsTempPreAlarmLo, "labelAlarmsTempPreAlarmLo");
            this.labelAlarmsTempPreAlarmLo.Name = "labelAlarmsTempPreAlarmLo";
            // 
            // labelAlarmsTempAlarms
            // 
            resources.ApplyResources(this.labelAlarmsTempAlarms, "labelAlarmsTempAlarms");
            this.labelAlarmsTempAlarms.Name = "labelAlarmsTempAlarms";
            // 
            // labelAlarmsTempAlarmLo
            // 
            resources.ApplyResources(this.labelAlarmsTempAlarmLo, "labelAlarmsTempAlarmLo");
            this.labelAlarmsTempAlarmLo.Name = "labelAlarmsTempAlarmLo";
            // 
            // labelAlarmsTempMax
            // 
            resources.ApplyResources(this.labelAlarmsTempMax, "labelAlarmsTempMax");
            this.labelAlarmsTempMax.Name = "labelAlarmsTempMax";
            // 
            // labelAlarmsTemps
            // 
            resources.ApplyResources(this.labelAlarmsTemps, "labelAlarmsTemps");
            this.labelAlarmsTemps.Name = "labelAlarmsTemps";
            // 
            // labelAlarmsTempMin
            // 
            resources.ApplyResources(this.labelAlarmsTempMin, "labelAlarmsTempMin");
            this.labelAlarmsTempMin.Name = "labelAlarmsTempMin";
            // 
            // labelAlarmsMeasureArea
            // 
            resources.ApplyResources(this.labelAlarmsMeasureArea, "labelAlarmsMeasureArea");
            this.labelAlarmsMeasureArea.Name = "labelAlarmsMeasureArea";
            // 
            // tabPageEventGrabber
            // 
            this.tabPageEventGrabber.Controls.Add(this.groupBoxEventGrabberExtended);
            this.tabPageEventGrabber.Controls.Add(this.groupBoxEventGrabberMode);
            this.tabPageEventGrabber.Controls.Add(this.groupBoxEventGrabberEnable);
            resources.ApplyResources(this.tabPageEventGrabber, "tabPageEventGrabber");
            this.tabPageEventGrabber.Name = "tabPageEventGrabber";
            this.tabPageEventGrabber.UseVisualStyleBackColor = true;
            // 
            // groupBoxEventGrabberExtended
            // 
            this.groupBoxEventGrabberExtended.Controls.Add(this.checkBoxEventGrabbingSnapshot);
            this.groupBoxEventGrabberExtended.Controls.Add(this.checkBoxEventGrabbingWhilePlaying);
            this.groupBoxEventGrabberExtended.Controls.Add(this.numericUpDownEventGrabberHoldOffTime);
            this.groupBoxEventGrabberExtended.Controls.Add(this.labelEventGrabberHoldOffTime);
            resources.ApplyResources(this.groupBoxEventGrabberExtended, "groupBoxEventGrabberExtended");
            this.groupBoxEventGrabberExtended.Name = "groupBoxEventGrabberExtended";
            this.groupBoxEventGrabberExtended.TabStop = false;
            // 
            // checkBoxEventGrabbingSnapshot
            // 
            resources.ApplyResources(this.checkBoxEventGrabbingSnapshot, "checkBoxEventGrabbingSnapshot");
            this.checkBoxEventGrabbingSnapshot.Name = "checkBoxEventGrabbingSnapshot";
            this.checkBoxEventGrabbingSnapshot.UseVisualStyleBackColor = true;
            this.checkBoxEventGrabbingSnapshot.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
            // 
            // checkBoxEventGrabbingWhilePlaying
            // 
            resources.ApplyResources(this.checkBoxEventGrabbingWhilePlaying, "checkBoxEventGrabbingWhilePlaying");
            this.checkBoxEventGrabbingWhilePlaying.Name = "checkBoxEventGrabbingWhilePlaying";
            this.checkBoxEventGrabbingWhilePlaying.UseVisualStyleBackColor = true;
            this.checkBoxEventGrabbingWhilePlaying.CheckedChanged += new System.EventHandler(this.checkBoxEventGrabbingWhilePlaying_CheckedChanged);
            // 
            // numericUpDownEventGrabberHoldOffTime
            // 
            this.numericUpDownEventGrabberHoldOffTime.DecimalPlaces = 1;
            this.numericUpDownEventGrabberHoldOffTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownEventGrabberHoldOffTime, "numericUpDownEventGrabberHoldOffTime");
            this.numericUpDownEventGrabberHoldOffTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpDownEventGrabberHoldOffTime.Name = "numericUpDownEventGrabberHoldOffTime";
        }

    }
}
