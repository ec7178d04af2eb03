using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using DordeLio.FilterGraph;
using Diagram;
using DordeLio.Avi2;

namespace DordeLio
{
	public partial class FormMeasuring : FormImagerOptions
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Decimal arrays keep scale in the last int's high word: {1,0,0,65536} is 0.1,
		/// {1000,0,0,196608} is 1.000.
		/// </summary>
		private void InitializeComponentPart2()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMeasuring));

			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCompKeepIfBelow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTRefEmissivityMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTRefEmissivityMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedTempRef)).BeginInit();


			this.tabPageRecording.SuspendLayout();
			FastCaptureGoupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PretriggerTime)).BeginInit();
			this.groupBoxFilenameManualTriggerdRecording.SuspendLayout();
			this.groupBoxRecordingMode.SuspendLayout();
			this.groupBoxRecordingGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimelimit)).BeginInit();
			this.groupBoxRecordingFramerate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecordingFramerate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecordingExtAvgTime)).BeginInit();
			this.groupBoxTempRecFile.SuspendLayout();
			this.groupBoxTimerControlledSnapshots.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSnapshotCountLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSnapshotTimerInterval)).BeginInit();
			this.groupBoxRecordingRawdata.SuspendLayout();
			this.tabPagePlaying.SuspendLayout();
			this.groupBoxPlayingGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPlayRate)).BeginInit();
			this.groupBoxPlayingValues.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPlayingTAmb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPlayingTransmissivity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPlayingEmissivity)).BeginInit();
			this.tabPageSnapshots.SuspendLayout();
			this.groupBoxFilenameManualTriggerdSnapshots.SuspendLayout();
			this.groupBoxStillImages.SuspendLayout();
			this.groupBoxStillImageResolution.SuspendLayout();
			this.tabPageTrigRecSnap.SuspendLayout();
			this.groupBoxHistory.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistoryCount)).BeginInit();
			this.groupBoxRecordingTimer.SuspendLayout();
			this.groupBoxRecordingTemplate.SuspendLayout();



			this.tabPageHistogram.SuspendLayout();
			this.groupBoxHistogramGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistogramStepSize)).BeginInit();
			this.groupBoxHistogramSource.SuspendLayout();
			this.groupBoxHistogramRangeY.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistogramMaxRangeY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistogramMinRangeY)).BeginInit();
			this.groupBoxHistogramRangeX.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistogramMaxRangeX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistogramMinRangeX)).BeginInit();

			this.tabPageExtMeas.SuspendLayout();
			this.groupBoxDenoising.SuspendLayout();
			this.groupBoxExtFlagSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldFramesAfterBiasChange)).BeginInit();

			// 
			// groupBoxAngleDependingEmiss
			// 
			this.groupBoxAngleDependingEmiss.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefPointFactor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefPointY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNormalPointY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNormalPointX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefPointX)).BeginInit();

			//
			// groupBoxRelativeTemps
			//
			this.groupBoxRelativeTemps.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRelTempsMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRelTempsMax)).BeginInit();

			// 
			// tabPageMeasColors
			// 
			this.tabPageMeasColors.SuspendLayout();
			this.groupBoxImageInformationColors.SuspendLayout();

			// 
			// groupBoxPaletteFocus
			//
			this.groupBoxPaletteFocus.SuspendLayout();

			// 
			// groupBoxMeasColorsExtended
			// 
			this.groupBoxMeasColorsExtended.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasColorsRangeMidAlpha)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasColorsRangeHighAlpha)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasColorsRange1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeasColorsRangeLow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeasColorsRangeMid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeasColorsRangeHigh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasColorsRangeLowAlpha)).BeginInit();
			this.panelMeasColorsRangeLowMode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasColorsRange2)).BeginInit();
			this.panelMeasColorsRangeMidMode.SuspendLayout();
			this.panelMeasColorsRangeHighMode.SuspendLayout();

			// 
			// groupBoxPalette
			// 
			this.groupBoxPalette.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPaletteAlpha)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPalette)).BeginInit();

			// 
			// tabPageArranging
			// 
			this.tabPageArranging.SuspendLayout();
			this.groupBoxArangeUserDef.SuspendLayout();

			//
			// groupBoxZoom
			//
			this.groupBoxZoom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomTop)).BeginInit();

			//
			// groupBoxRotate
			//
			this.groupBoxRotate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotateUserDef)).BeginInit();
			//
			// groupBoxMirror
			//
			this.groupBoxMirror.SuspendLayout();

			// 
			// tabPageAlarms
			// 
			this.tabPageAlarms.SuspendLayout();

			// 
			// tabPageEventGrabber
			// 
			this.tabPageEventGrabber.SuspendLayout();
			this.groupBoxEventGrabberExtended.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEventGrabberHoldOffTime)).BeginInit();
			this.groupBoxEventGrabberMode.SuspendLayout();
			this.groupBoxEventGrabberEnable.SuspendLayout();


			// 
			// tabPageExtComm
			// 
			this.tabPageExtComm.SuspendLayout();
			this.groupBoxTemperatureMode.SuspendLayout();
			this.groupBoxEnableIPC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIPCTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIPCFrameBuffers)).BeginInit();
			this.groupBoxExtCommMode.SuspendLayout();
			this.groupBoxComport.SuspendLayout();
			this.groupBoxSerialReport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopSerialReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBusAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			//
			// panelButtons
			//
			this.panelButtons.SuspendLayout();
			//
			// groupBoxSharpening
			//
			this.groupBoxSharpening.SuspendLayout();

			this.SuspendLayout();

			//
			// tabControlMeasuring
			//
			resources.ApplyResources(this.tabControlMeasuring, "tabControlMeasuring");
			this.tabControlMeasuring.Controls.Add(this.tabPageGeneral);
			this.tabControlMeasuring.Controls.Add(this.tabPageMeasureAreas);
			this.tabControlMeasuring.Controls.Add(this.tabPageTempProfiles);
			this.tabControlMeasuring.Controls.Add(this.tabPageTTDiagram);
			this.tabControlMeasuring.Controls.Add(this.tabPageDevice);
			this.tabControlMeasuring.Controls.Add(this.tabPageDevicePIF);
			this.tabControlMeasuring.Controls.Add(this.tabPageReferencing);
			this.tabControlMeasuring.Controls.Add(this.tabPageRecording);
			this.tabControlMeasuring.Controls.Add(this.tabPagePlaying);
			this.tabControlMeasuring.Controls.Add(this.tabPageSnapshots);
			this.tabControlMeasuring.Controls.Add(this.tabPageTrigRecSnap);
			this.tabControlMeasuring.Controls.Add(this.tabPageCaptureScreen);
			this.tabControlMeasuring.Controls.Add(this.tabPageHistogram);
			this.tabControlMeasuring.Controls.Add(this.tabPageExtMeas);
			this.tabControlMeasuring.Controls.Add(this.tabPageMeasColors);
			this.tabControlMeasuring.Controls.Add(this.tabPageArranging);
			this.tabControlMeasuring.Controls.Add(this.tabPageAlarms);
			this.tabControlMeasuring.Controls.Add(this.tabPageEventGrabber);
			this.tabControlMeasuring.Controls.Add(this.tabPageExtComm);
			this.tabControlMeasuring.Controls.Add(this.tabPageExtendedLayout);
			this.tabControlMeasuring.Multiline = true;
			this.tabControlMeasuring.Name = "tabControlMeasuring";
			this.tabControlMeasuring.SelectedIndex = 0;
			this.tabControlMeasuring.SelectedIndexChanged += new System.EventHandler(this.tabControlMeasuring_SelectedIndexChanged);
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.groupBoxOptimization);
			this.tabPageGeneral.Controls.Add(this.groupBoxVisibleCam);
			this.tabPageGeneral.Controls.Add(this.groupBoxOther);
			this.tabPageGeneral.Controls.Add(this.groupBoxTempRangeSelection);
			this.tabPageGeneral.Controls.Add(this.groupBoxDisplayFrameReducer);
			this.tabPageGeneral.Controls.Add(this.groupBoxApplicationTitle);
			resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.UseVisualStyleBackColor = true;
			this.tabPageGeneral.Click += new System.EventHandler(this.radioButton_CheckedChanged_Delayed);
			// 
			// groupBoxOptimization
			//
			this.groupBoxOptimization.Controls.Add(this.trackBarOptimization);
			this.groupBoxOptimization.Controls.Add(this.labelOptimizationPerformance);
			this.groupBoxOptimization.Controls.Add(this.labelOptimizationQuality);
			resources.ApplyResources(this.groupBoxOptimization, "groupBoxOptimization");
			this.groupBoxOptimization.Name = "groupBoxOptimization";
			this.groupBoxOptimization.TabStop = false;
			// 
			// trackBarOptimization
			// 
			resources.ApplyResources(this.trackBarOptimization, "trackBarOptimization");
			this.trackBarOptimization.BackColor = SystemColors.Window;
			this.trackBarOptimization.LargeChange = 1;
			this.trackBarOptimization.Maximum = 2;
			this.trackBarOptimization.Name = "trackBarOptimization";
			this.trackBarOptimization.TickStyle = TickStyle.TopLeft;
			this.trackBarOptimization.ValueChanged += new System.EventHandler(this.trackBarOptimization_ValueChanged);
			// 
			// labelOptimizationPerformance
			//
			resources.ApplyResources(this.labelOptimizationPerformance, "labelOptimizationPerformance");
			this.labelOptimizationPerformance.Name = "labelOptimizationPerformance";
			// 
			// labelOptimizationQuality
			//
			resources.ApplyResources(this.labelOptimizationQuality, "labelOptimizationQuality");
			this.labelOptimizationQuality.Name = "labelOptimizationQuality";
			// 
			// groupBoxVisibleCam
			//
			this.groupBoxVisibleCam.Controls.Add(this.checkBoxAntiFlicker);
			this.groupBoxVisibleCam.Controls.Add(this.checkBoxFusion);
			this.groupBoxVisibleCam.Controls.Add(this.checkBoxUseVisible);
			resources.ApplyResources(this.groupBoxVisibleCam, "groupBoxVisibleCam");
			this.groupBoxVisibleCam.Name = "groupBoxVisibleCam";
			this.groupBoxVisibleCam.TabStop = false;
			// 
			// checkBoxAntiFlicker
			//
			resources.ApplyResources(this.checkBoxAntiFlicker, "checkBoxAntiFlicker");
			this.checkBoxAntiFlicker.Name = "checkBoxAntiFlicker";
			this.checkBoxAntiFlicker.UseVisualStyleBackColor = true;
			this.checkBoxAntiFlicker.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// checkBoxFusion
			//
			resources.ApplyResources(this.checkBoxFusion, "checkBoxFusion");
			this.checkBoxFusion.Name = "checkBoxFusion";
			this.checkBoxFusion.UseVisualStyleBackColor = true;
			this.checkBoxFusion.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// checkBoxUseVisible
			//
			resources.ApplyResources(this.checkBoxUseVisible, "checkBoxUseVisible");
			this.checkBoxUseVisible.Name = "checkBoxUseVisible";
			this.checkBoxUseVisible.UseVisualStyleBackColor = true;
			this.checkBoxUseVisible.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// groupBoxOther
			//
			this.groupBoxOther.Controls.Add(this.checkBoxWidenNarrowFormats);
			this.groupBoxOther.Controls.Add(this.checkBoxKeepAspectRatio);
			this.groupBoxOther.Controls.Add(this.checkBoxPreventScreensaver);
			resources.ApplyResources(this.groupBoxOther, "groupBoxOther");
			this.groupBoxOther.Name = "groupBoxOther";
			this.groupBoxOther.TabStop = false;
			this.groupBoxOther.UseCompatibleTextRendering = true;
			// 
			// checkBoxWidenNarrowFormats
			//
			resources.ApplyResources(this.checkBoxWidenNarrowFormats, "checkBoxWidenNarrowFormats");
			this.checkBoxWidenNarrowFormats.Name = "checkBoxWidenNarrowFormats";
			this.checkBoxWidenNarrowFormats.UseVisualStyleBackColor = true;
			this.checkBoxWidenNarrowFormats.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxKeepAspectRatio
			//
			resources.ApplyResources(this.checkBoxKeepAspectRatio, "checkBoxKeepAspectRatio");
			this.checkBoxKeepAspectRatio.Name = "checkBoxKeepAspectRatio";
			this.checkBoxKeepAspectRatio.UseVisualStyleBackColor = true;
			this.checkBoxKeepAspectRatio.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxPreventScreensaver
			//
			resources.ApplyResources(this.checkBoxPreventScreensaver, "checkBoxPreventScreensaver");
			this.checkBoxPreventScreensaver.Name = "checkBoxPreventScreensaver";
			this.checkBoxPreventScreensaver.UseVisualStyleBackColor = true;
			// 
			// groupBoxTempRangeSelection
			// 
			this.groupBoxTempRangeSelection.Controls.Add(this.labelTempRangeMaxUnit);
			this.groupBoxTempRangeSelection.Controls.Add(this.labelTempRangeMinUnit);
			this.groupBoxTempRangeSelection.Controls.Add(this.labelTempRangeMax);
			this.groupBoxTempRangeSelection.Controls.Add(this.labelTempRangeMin);
			this.groupBoxTempRangeSelection.Controls.Add(this.numericUpDownTempRangeMax);
			this.groupBoxTempRangeSelection.Controls.Add(this.checkBoxARM_Optimization);
			this.groupBoxTempRangeSelection.Controls.Add(this.numericUpDownTempRangeMin);
			this.groupBoxTempRangeSelection.Controls.Add(this.radioButtonTempRangeManual);
			this.groupBoxTempRangeSelection.Controls.Add(this.radioButtonTempRange3Sigma);
			this.groupBoxTempRangeSelection.Controls.Add(this.radioButtonTempRange1Sigma);
			this.groupBoxTempRangeSelection.Controls.Add(this.radioButtonTempRangeMinMax);
			resources.ApplyResources(this.groupBoxTempRangeSelection, "groupBoxTempRangeSelection");
			this.groupBoxTempRangeSelection.Name = "groupBoxTempRangeSelection";
			this.groupBoxTempRangeSelection.TabStop = false;
			this.groupBoxTempRangeSelection.Enter += new System.EventHandler(this.groupBoxTempRangeSelection_Enter);
			// 
			// labelTempRangeMaxUnit
			//
			resources.ApplyResources(this.labelTempRangeMaxUnit, "labelTempRangeMaxUnit");
			this.labelTempRangeMaxUnit.Name = "labelTempRangeMaxUnit";
			// 
			// labelTempRangeMinUnit
			//
			resources.ApplyResources(this.labelTempRangeMinUnit, "labelTempRangeMinUnit");
			this.labelTempRangeMinUnit.Name = "labelTempRangeMinUnit";
			// 
			// labelTempRangeMax
			//
			resources.ApplyResources(this.labelTempRangeMax, "labelTempRangeMax");
			this.labelTempRangeMax.Name = "labelTempRangeMax";
			// 
			// labelTempRangeMin
			//
			resources.ApplyResources(this.labelTempRangeMin, "labelTempRangeMin");
			this.labelTempRangeMin.Name = "labelTempRangeMin";
			// 
			// numericUpDownTempRangeMax
			//
			this.numericUpDownTempRangeMax.DecimalPlaces = 1;
			this.numericUpDownTempRangeMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownTempRangeMax, "numericUpDownTempRangeMax");
			this.numericUpDownTempRangeMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownTempRangeMax.Name = "numericUpDownTempRangeMax";
			this.numericUpDownTempRangeMax.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownTempRangeMax.ValueChanged += new System.EventHandler(this.numericUpDownTempRangeMax_ValueChanged);
			// 
			// checkBoxARM_Optimization
			//
			resources.ApplyResources(this.checkBoxARM_Optimization, "checkBoxARM_Optimization");
			this.checkBoxARM_Optimization.Name = "checkBoxARM_Optimization";
			this.checkBoxARM_Optimization.UseVisualStyleBackColor = true;
			this.checkBoxARM_Optimization.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// numericUpDownTempRangeMin
			// 
			this.numericUpDownTempRangeMin.DecimalPlaces = 1;
			this.numericUpDownTempRangeMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownTempRangeMin, "numericUpDownTempRangeMin");
			this.numericUpDownTempRangeMin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownTempRangeMin.Name = "numericUpDownTempRangeMin";
			this.numericUpDownTempRangeMin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownTempRangeMin.ValueChanged += new System.EventHandler(this.numericUpDownTempRangeMin_ValueChanged);
			// 
			// radioButtonTempRangeManual
			//
			resources.ApplyResources(this.radioButtonTempRangeManual, "radioButtonTempRangeManual");
			this.radioButtonTempRangeManual.Name = "radioButtonTempRangeManual";
			this.radioButtonTempRangeManual.TabStop = true;
			this.radioButtonTempRangeManual.UseVisualStyleBackColor = true;
			this.radioButtonTempRangeManual.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// radioButtonTempRange3Sigma
			//
			resources.ApplyResources(this.radioButtonTempRange3Sigma, "radioButtonTempRange3Sigma");
			this.radioButtonTempRange3Sigma.Name = "radioButtonTempRange3Sigma";
			this.radioButtonTempRange3Sigma.TabStop = true;
			this.radioButtonTempRange3Sigma.UseVisualStyleBackColor = true;
			this.radioButtonTempRange3Sigma.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// radioButtonTempRange1Sigma
			//
			resources.ApplyResources(this.radioButtonTempRange1Sigma, "radioButtonTempRange1Sigma");
			this.radioButtonTempRange1Sigma.Name = "radioButtonTempRange1Sigma";
			this.radioButtonTempRange1Sigma.TabStop = true;
			this.radioButtonTempRange1Sigma.UseVisualStyleBackColor = true;
			this.radioButtonTempRange1Sigma.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// radioButtonTempRangeMinMax
			//
			resources.ApplyResources(this.radioButtonTempRangeMinMax, "radioButtonTempRangeMinMax");
			this.radioButtonTempRangeMinMax.Name = "radioButtonTempRangeMinMax";
			this.radioButtonTempRangeMinMax.TabStop = true;
			this.radioButtonTempRangeMinMax.UseVisualStyleBackColor = true;
			this.radioButtonTempRangeMinMax.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// groupBoxDisplayFrameReducer
			//
			this.groupBoxDisplayFrameReducer.Controls.Add(this.labelDisplayReduceMode);
			this.groupBoxDisplayFrameReducer.Controls.Add(this.comboBoxDisplayReduceMode);
			this.groupBoxDisplayFrameReducer.Controls.Add(this.numericUpDownDisplayExtAvgPercentage);
			this.groupBoxDisplayFrameReducer.Controls.Add(this.checkBoxHighSpeedTemps);
			this.groupBoxDisplayFrameReducer.Controls.Add(this.numericUpDownDisplayFramerate);
			this.groupBoxDisplayFrameReducer.Controls.Add(this.labelDisplayExtAvgPercentageUnit);
			this.groupBoxDisplayFrameReducer.Controls.Add(this.labelDisplayExtAvgPercentage);
			this.groupBoxDisplayFrameReducer.Controls.Add(this.labelDisplayFramerateUnit);
			this.groupBoxDisplayFrameReducer.Controls.Add(this.labelDisplayFramerate);
			resources.ApplyResources(this.groupBoxDisplayFrameReducer, "groupBoxDisplayFrameReducer");
			this.groupBoxDisplayFrameReducer.Name = "groupBoxDisplayFrameReducer";
			this.groupBoxDisplayFrameReducer.TabStop = false;
			// 
			// labelDisplayReduceMode
			// 
			resources.ApplyResources(this.labelDisplayReduceMode, "labelDisplayReduceMode");
			this.labelDisplayReduceMode.Name = "labelDisplayReduceMode";
			// 
			// comboBoxDisplayReduceMode
			// 
			this.comboBoxDisplayReduceMode.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBoxDisplayReduceMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDisplayReduceMode.FormattingEnabled = true;
			this.comboBoxDisplayReduceMode.Items.AddRange(new object[] {
			resources.GetString("comboBoxDisplayReduceMode.Items"),
			resources.GetString("comboBoxDisplayReduceMode.Items1"),
			resources.GetString("comboBoxDisplayReduceMode.Items2"),
			resources.GetString("comboBoxDisplayReduceMode.Items3"),
			resources.GetString("comboBoxDisplayReduceMode.Items4"),
			resources.GetString("comboBoxDisplayReduceMode.Items5")});
			resources.ApplyResources(this.comboBoxDisplayReduceMode, "comboBoxDisplayReduceMode");
			this.comboBoxDisplayReduceMode.Name = "comboBoxDisplayReduceMode";
			comboBoxDisplayReduceMode.DrawItem += new DrawItemEventHandler(comboBoxDisplayReduceMode_DrawItem);
			this.comboBoxDisplayReduceMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxDisplayReduceMode_SelectedIndexChanged);
			// 
			// numericUpDownDisplayExtAvgPercentage
			//
			resources.ApplyResources(this.numericUpDownDisplayExtAvgPercentage, "numericUpDownDisplayExtAvgPercentage");
			this.numericUpDownDisplayExtAvgPercentage.Name = "numericUpDownDisplayExtAvgPercentage";
			this.numericUpDownDisplayExtAvgPercentage.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// checkBoxHighSpeedTemps
			//
			resources.ApplyResources(this.checkBoxHighSpeedTemps, "checkBoxHighSpeedTemps");
			this.checkBoxHighSpeedTemps.Name = "checkBoxHighSpeedTemps";
			this.checkBoxHighSpeedTemps.UseVisualStyleBackColor = true;
			this.checkBoxHighSpeedTemps.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// numericUpDownDisplayFramerate
			//
			resources.ApplyResources(this.numericUpDownDisplayFramerate, "numericUpDownDisplayFramerate");
			this.numericUpDownDisplayFramerate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownDisplayFramerate.Name = "numericUpDownDisplayFramerate";
			this.numericUpDownDisplayFramerate.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numericUpDownDisplayFramerate.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// labelDisplayExtAvgPercentageUnit
			//
			resources.ApplyResources(this.labelDisplayExtAvgPercentageUnit, "labelDisplayExtAvgPercentageUnit");
			this.labelDisplayExtAvgPercentageUnit.Name = "labelDisplayExtAvgPercentageUnit";
			// 
			// labelDisplayExtAvgPercentage
			//
			resources.ApplyResources(this.labelDisplayExtAvgPercentage, "labelDisplayExtAvgPercentage");
			this.labelDisplayExtAvgPercentage.Name = "labelDisplayExtAvgPercentage";
			// 
			// labelDisplayFramerateUnit
			//
			resources.ApplyResources(this.labelDisplayFramerateUnit, "labelDisplayFramerateUnit");
			this.labelDisplayFramerateUnit.Name = "labelDisplayFramerateUnit";
			// 
			// labelDisplayFramerate
			//
			resources.ApplyResources(this.labelDisplayFramerate, "labelDisplayFramerate");
			this.labelDisplayFramerate.Name = "labelDisplayFramerate";
			// 
			// groupBoxApplicationTitle
			//
			this.groupBoxApplicationTitle.Controls.Add(this.checkBoxApplicationTitleRevisionName);
			this.groupBoxApplicationTitle.Controls.Add(this.checkBoxApplicationTitleInstanceName);
			this.groupBoxApplicationTitle.Controls.Add(this.textBoxApplicationTitle);
			this.groupBoxApplicationTitle.Controls.Add(this.radioButtonApplicationTitleUserdef);
			this.groupBoxApplicationTitle.Controls.Add(this.radioButtonApplicationTitleDefault);
			resources.ApplyResources(this.groupBoxApplicationTitle, "groupBoxApplicationTitle");
			this.groupBoxApplicationTitle.Name = "groupBoxApplicationTitle";
			this.groupBoxApplicationTitle.TabStop = false;
			this.groupBoxApplicationTitle.Enter += new System.EventHandler(this.groupBoxApplicationTitle_Enter);
			// 
			// checkBoxApplicationTitleRevisionName
			//
			resources.ApplyResources(this.checkBoxApplicationTitleRevisionName, "checkBoxApplicationTitleRevisionName");
			this.checkBoxApplicationTitleRevisionName.Name = "checkBoxApplicationTitleRevisionName";
			this.checkBoxApplicationTitleRevisionName.UseVisualStyleBackColor = true;
			// 
			// checkBoxApplicationTitleInstanceName
			//
			resources.ApplyResources(this.checkBoxApplicationTitleInstanceName, "checkBoxApplicationTitleInstanceName");
			this.checkBoxApplicationTitleInstanceName.Name = "checkBoxApplicationTitleInstanceName";
			this.checkBoxApplicationTitleInstanceName.UseVisualStyleBackColor = true;
			// 
			// textBoxApplicationTitle
			//
			resources.ApplyResources(this.textBoxApplicationTitle, "textBoxApplicationTitle");
			this.textBoxApplicationTitle.Name = "textBoxApplicationTitle";
			// 
			// radioButtonApplicationTitleUserdef
			//
			resources.ApplyResources(this.radioButtonApplicationTitleUserdef, "radioButtonApplicationTitleUserdef");
			this.radioButtonApplicationTitleUserdef.Name = "radioButtonApplicationTitleUserdef";
			this.radioButtonApplicationTitleUserdef.TabStop = true;
			this.radioButtonApplicationTitleUserdef.UseVisualStyleBackColor = true;
			this.radioButtonApplicationTitleUserdef.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// radioButtonApplicationTitleDefault
			//
			resources.ApplyResources(this.radioButtonApplicationTitleDefault, "radioButtonApplicationTitleDefault");
			this.radioButtonApplicationTitleDefault.Name = "radioButtonApplicationTitleDefault";
			this.radioButtonApplicationTitleDefault.TabStop = true;
			this.radioButtonApplicationTitleDefault.UseVisualStyleBackColor = true;
			// 
			// tabPageMeasureAreas
			// 
			this.tabPageMeasureAreas.Controls.Add(this.groupBoxMOAppearance);
			this.tabPageMeasureAreas.Controls.Add(this.groupBoxMeasureArea);
			this.tabPageMeasureAreas.Controls.Add(this.labelCombineTempsDistr);
			this.tabPageMeasureAreas.Controls.Add(this.labelArea);
			this.tabPageMeasureAreas.Controls.Add(this.buttonCalculatedAreaAdd);
			this.tabPageMeasureAreas.Controls.Add(this.buttonMeasureAreaAdd);
			this.tabPageMeasureAreas.Controls.Add(this.labelCalculatedAreaAdd);
			this.tabPageMeasureAreas.Controls.Add(this.labelMeasureAreaAdd);
			this.tabPageMeasureAreas.Controls.Add(this.listBoxMeasureAreas);
			this.tabPageMeasureAreas.Controls.Add(this.buttonMeasureAreaUp);
			this.tabPageMeasureAreas.Controls.Add(this.buttonMeasureAreaRemove);
			this.tabPageMeasureAreas.Controls.Add(this.buttonMeasureAreaDown);
			this.tabPageMeasureAreas.Controls.Add(this.buttonMeasureAreaStandard);
			this.tabPageMeasureAreas.Controls.Add(this.groupBoxCalculation);
			resources.ApplyResources(this.tabPageMeasureAreas, "tabPageMeasureAreas");
			this.tabPageMeasureAreas.Name = "tabPageMeasureAreas";
			this.tabPageMeasureAreas.UseVisualStyleBackColor = true;
			// 
			// groupBoxMOAppearance
			// 
			this.groupBoxMOAppearance.Controls.Add(this.checkBoxFixedLabelFontSize);
			this.groupBoxMOAppearance.Controls.Add(this.labelFixedLabelFontSize);
			this.groupBoxMOAppearance.Controls.Add(this.checkBoxVisualizer);
			this.groupBoxMOAppearance.Controls.Add(this.checkBoxShowMeasureArea);
			this.groupBoxMOAppearance.Controls.Add(this.checkBoxStaggerMeasureAreas);
			this.groupBoxMOAppearance.Controls.Add(this.checkBoxShowMeasureAreaGrippers);
			this.groupBoxMOAppearance.Controls.Add(this.numericUpDownFixedLabelFontSize);
			this.groupBoxMOAppearance.Controls.Add(this.checkBoxShowMeasureAreaGripperLabels);
			resources.ApplyResources(this.groupBoxMOAppearance, "groupBoxMOAppearance");
			this.groupBoxMOAppearance.Name = "groupBoxMOAppearance";
			this.groupBoxMOAppearance.TabStop = false;
			// 
			// checkBoxFixedLabelFontSize
			//
			resources.ApplyResources(this.checkBoxFixedLabelFontSize, "checkBoxFixedLabelFontSize");
			this.checkBoxFixedLabelFontSize.Name = "checkBoxFixedLabelFontSize";
			this.checkBoxFixedLabelFontSize.UseVisualStyleBackColor = true;
			this.checkBoxFixedLabelFontSize.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// labelFixedLabelFontSize
			//
			resources.ApplyResources(this.labelFixedLabelFontSize, "labelFixedLabelFontSize");
			this.labelFixedLabelFontSize.Name = "labelFixedLabelFontSize";
			// 
			// checkBoxVisualizer
			//
			resources.ApplyResources(this.checkBoxVisualizer, "checkBoxVisualizer");
			this.checkBoxVisualizer.Name = "checkBoxVisualizer";
			this.checkBoxVisualizer.UseVisualStyleBackColor = true;
			this.checkBoxVisualizer.CheckedChanged += new System.EventHandler(this.checkBoxVisualizer_CheckedChanged);
			// 
			// checkBoxShowMeasureArea
			//
			resources.ApplyResources(this.checkBoxShowMeasureArea, "checkBoxShowMeasureArea");
			this.checkBoxShowMeasureArea.Name = "checkBoxShowMeasureArea";
			this.checkBoxShowMeasureArea.UseVisualStyleBackColor = true;
			this.checkBoxShowMeasureArea.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// checkBoxStaggerMeasureAreas
			//
			resources.ApplyResources(this.checkBoxStaggerMeasureAreas, "checkBoxStaggerMeasureAreas");
			this.checkBoxStaggerMeasureAreas.Name = "checkBoxStaggerMeasureAreas";
			this.checkBoxStaggerMeasureAreas.UseVisualStyleBackColor = true;
			this.checkBoxStaggerMeasureAreas.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// checkBoxShowMeasureAreaGrippers
			//
			resources.ApplyResources(this.checkBoxShowMeasureAreaGrippers, "checkBoxShowMeasureAreaGrippers");
			this.checkBoxShowMeasureAreaGrippers.Name = "checkBoxShowMeasureAreaGrippers";
			this.checkBoxShowMeasureAreaGrippers.UseVisualStyleBackColor = true;
			this.checkBoxShowMeasureAreaGrippers.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// numericUpDownFixedLabelFontSize
			//
			resources.ApplyResources(this.numericUpDownFixedLabelFontSize, "numericUpDownFixedLabelFontSize");
			this.numericUpDownFixedLabelFontSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericUpDownFixedLabelFontSize.Name = "numericUpDownFixedLabelFontSize";
			this.numericUpDownFixedLabelFontSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numericUpDownFixedLabelFontSize.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// checkBoxShowMeasureAreaGripperLabels
			//
			resources.ApplyResources(this.checkBoxShowMeasureAreaGripperLabels, "checkBoxShowMeasureAreaGripperLabels");
			this.checkBoxShowMeasureAreaGripperLabels.Name = "checkBoxShowMeasureAreaGripperLabels";
			this.checkBoxShowMeasureAreaGripperLabels.UseVisualStyleBackColor = true;
			this.checkBoxShowMeasureAreaGripperLabels.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// groupBoxMeasureArea
			// 
			this.groupBoxMeasureArea.Controls.Add(this.groupBoxFreePosition);
			this.groupBoxMeasureArea.Controls.Add(this.groupBoxLabelInImage);
			this.groupBoxMeasureArea.Controls.Add(this.textBoxMeasureAreaUnit);
			this.groupBoxMeasureArea.Controls.Add(this.groupBoxPolygon);
			this.groupBoxMeasureArea.Controls.Add(this.numericUpDownMetricSize);
			this.groupBoxMeasureArea.Controls.Add(this.labelAreaSize);
			this.groupBoxMeasureArea.Controls.Add(this.panelMeasureAreaGeneral);

			this.groupBoxMeasureArea.Controls.Add(this.labelDistributionRangeUnit);
			this.groupBoxMeasureArea.Controls.Add(this.numericUpDownDistributionHi);
			this.groupBoxMeasureArea.Controls.Add(this.numericUpDownDistributionLo);
			this.groupBoxMeasureArea.Controls.Add(this.textBoxMeasureAreaName);
			this.groupBoxMeasureArea.Controls.Add(this.groupBoxSuperArea);
			this.groupBoxMeasureArea.Controls.Add(this.groupBoxBoundPosition);
			this.groupBoxMeasureArea.Controls.Add(this.labelDistr);
			this.groupBoxMeasureArea.Controls.Add(this.labelMeasureAreaShape);
			this.groupBoxMeasureArea.Controls.Add(this.labelMeasureAreaMode);
			this.groupBoxMeasureArea.Controls.Add(this.comboBoxMeasureMode2);
			this.groupBoxMeasureArea.Controls.Add(this.labelMeasureAreaName);
			this.groupBoxMeasureArea.Controls.Add(this.comboBoxMeasureMode);
			resources.ApplyResources(this.groupBoxMeasureArea, "groupBoxMeasureArea");
			this.groupBoxMeasureArea.Name = "groupBoxMeasureArea";
			this.groupBoxMeasureArea.TabStop = false;
			this.groupBoxMeasureArea.Enter += new System.EventHandler(this.groupBoxMeasureArea_Enter);
			// 
			// groupBoxFreePosition
			//
			this.groupBoxFreePosition.Controls.Add(this.checkBoxColdSpot);
			this.groupBoxFreePosition.Controls.Add(this.checkBoxHotSpot);
			this.groupBoxFreePosition.Controls.Add(this.labelLocation);
			this.groupBoxFreePosition.Controls.Add(this.labelMeasureSize);
			this.groupBoxFreePosition.Controls.Add(this.numericUpDownSizeX);
			this.groupBoxFreePosition.Controls.Add(this.numericUpDownSizeY);
			this.groupBoxFreePosition.Controls.Add(this.labelMeasureSizeX);
			this.groupBoxFreePosition.Controls.Add(this.buttonSizeStandard);
			this.groupBoxFreePosition.Controls.Add(this.labelMeasureSizeY);
			this.groupBoxFreePosition.Controls.Add(this.buttonLocCenter);
			this.groupBoxFreePosition.Controls.Add(this.numericUpDownLocX);
			this.groupBoxFreePosition.Controls.Add(this.labelMeasureLocY);
			this.groupBoxFreePosition.Controls.Add(this.numericUpDownLocY);
			this.groupBoxFreePosition.Controls.Add(this.labelMeasureLocX);
			this.groupBoxFreePosition.ForeColor = SystemColors.ControlText;
			resources.ApplyResources(this.groupBoxFreePosition, "groupBoxFreePosition");
			this.groupBoxFreePosition.Name = "groupBoxFreePosition";
			this.groupBoxFreePosition.TabStop = false;
			// 
			// checkBoxColdSpot
			//
			resources.ApplyResources(this.checkBoxColdSpot, "checkBoxColdSpot");
			this.checkBoxColdSpot.Name = "checkBoxColdSpot";
			this.checkBoxColdSpot.UseVisualStyleBackColor = true;
			this.checkBoxColdSpot.CheckedChanged += new System.EventHandler(this.checkBoxColdSpot_CheckedChanged);
			// 
			// checkBoxHotSpot
			//
			resources.ApplyResources(this.checkBoxHotSpot, "checkBoxHotSpot");
			this.checkBoxHotSpot.Name = "checkBoxHotSpot";
			this.checkBoxHotSpot.UseVisualStyleBackColor = true;
			this.checkBoxHotSpot.CheckedChanged += new System.EventHandler(this.checkBoxHotSpot_CheckedChanged);
			// 
			// labelLocation
			//
			resources.ApplyResources(this.labelLocation, "labelLocation");
			this.labelLocation.Name = "labelLocation";
			// 
			// labelMeasureSize
			//
			resources.ApplyResources(this.labelMeasureSize, "labelMeasureSize");
			this.labelMeasureSize.Name = "labelMeasureSize";
			// 
			// numericUpDownSizeX
			//
			resources.ApplyResources(this.numericUpDownSizeX, "numericUpDownSizeX");
			this.numericUpDownSizeX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownSizeX.Name = "numericUpDownSizeX";
			this.numericUpDownSizeX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownSizeX.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// numericUpDownSizeY
			//
			resources.ApplyResources(this.numericUpDownSizeY, "numericUpDownSizeY");
			this.numericUpDownSizeY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownSizeY.Name = "numericUpDownSizeY";
			this.numericUpDownSizeY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownSizeY.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelMeasureSizeX
			//
			resources.ApplyResources(this.labelMeasureSizeX, "labelMeasureSizeX");
			this.labelMeasureSizeX.Name = "labelMeasureSizeX";
			// 
			// buttonSizeStandard
			//
			resources.ApplyResources(this.buttonSizeStandard, "buttonSizeStandard");
			this.buttonSizeStandard.Name = "buttonSizeStandard";
			this.buttonSizeStandard.UseVisualStyleBackColor = true;
			this.buttonSizeStandard.Click += new System.EventHandler(this.buttonSizeStandard_Click);
			// 
			// labelMeasureSizeY
			//
			resources.ApplyResources(this.labelMeasureSizeY, "labelMeasureSizeY");
			this.labelMeasureSizeY.Name = "labelMeasureSizeY";
			// 
			// buttonLocCenter
			//
			resources.ApplyResources(this.buttonLocCenter, "buttonLocCenter");
			this.buttonLocCenter.Name = "buttonLocCenter";
			this.buttonLocCenter.UseVisualStyleBackColor = true;
			this.buttonLocCenter.Click += new System.EventHandler(this.buttonLocCenter_Click);
			// 
			// numericUpDownLocX
			//
			resources.ApplyResources(this.numericUpDownLocX, "numericUpDownLocX");
			this.numericUpDownLocX.Name = "numericUpDownLocX";
			this.numericUpDownLocX.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelMeasureLocY
			//
			resources.ApplyResources(this.labelMeasureLocY, "labelMeasureLocY");
			this.labelMeasureLocY.Name = "labelMeasureLocY";
			// 
			// numericUpDownLocY
			//
			resources.ApplyResources(this.numericUpDownLocY, "numericUpDownLocY");
			this.numericUpDownLocY.Name = "numericUpDownLocY";
			this.numericUpDownLocY.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelMeasureLocX
			//
			resources.ApplyResources(this.labelMeasureLocX, "labelMeasureLocX");
			this.labelMeasureLocX.Name = "labelMeasureLocX";
			// 
			// groupBoxLabelInImage
			// 
			this.groupBoxLabelInImage.Controls.Add(this.checkBoxShowMeasureAreaName);
			this.groupBoxLabelInImage.Controls.Add(this.checkBoxShowMeasureAreaValue);
			this.groupBoxLabelInImage.Controls.Add(this.checkBoxShowMeasureArea2Lines);
			this.groupBoxLabelInImage.Controls.Add(this.checkBoxShowMeasureAreaMode);
			this.groupBoxLabelInImage.Controls.Add(this.labelMeasureAreaShowName);
			this.groupBoxLabelInImage.Controls.Add(this.checkBoxAdjustNameAtBorder);
			this.groupBoxLabelInImage.Controls.Add(this.tableLayoutPanelMeasureAreaShowName);
			resources.ApplyResources(this.groupBoxLabelInImage, "groupBoxLabelInImage");
			this.groupBoxLabelInImage.Name = "groupBoxLabelInImage";
			this.groupBoxLabelInImage.TabStop = false;
			// 
			// checkBoxShowMeasureAreaName
			//
			resources.ApplyResources(this.checkBoxShowMeasureAreaName, "checkBoxShowMeasureAreaName");
			this.checkBoxShowMeasureAreaName.Name = "checkBoxShowMeasureAreaName";
			this.checkBoxShowMeasureAreaName.UseVisualStyleBackColor = true;
			this.checkBoxShowMeasureAreaName.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// checkBoxShowMeasureAreaValue
			//
			resources.ApplyResources(this.checkBoxShowMeasureAreaValue, "checkBoxShowMeasureAreaValue");
			this.checkBoxShowMeasureAreaValue.Name = "checkBoxShowMeasureAreaValue";
			this.checkBoxShowMeasureAreaValue.UseVisualStyleBackColor = true;
			this.checkBoxShowMeasureAreaValue.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// checkBoxShowMeasureArea2Lines
			//
			resources.ApplyResources(this.checkBoxShowMeasureArea2Lines, "checkBoxShowMeasureArea2Lines");
			this.checkBoxShowMeasureArea2Lines.Name = "checkBoxShowMeasureArea2Lines";
			this.checkBoxShowMeasureArea2Lines.UseVisualStyleBackColor = true;
			this.checkBoxShowMeasureArea2Lines.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// checkBoxShowMeasureAreaMode
			//
			resources.ApplyResources(this.checkBoxShowMeasureAreaMode, "checkBoxShowMeasureAreaMode");
			this.checkBoxShowMeasureAreaMode.Name = "checkBoxShowMeasureAreaMode";
			this.checkBoxShowMeasureAreaMode.UseVisualStyleBackColor = true;
			this.checkBoxShowMeasureAreaMode.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// labelMeasureAreaShowName
			//
			resources.ApplyResources(this.labelMeasureAreaShowName, "labelMeasureAreaShowName");
			this.labelMeasureAreaShowName.Name = "labelMeasureAreaShowName";
			this.labelMeasureAreaShowName.Click += new System.EventHandler(this.labelMeasureAreaShowName_Click);
			// 
			// checkBoxAdjustNameAtBorder
			//
			resources.ApplyResources(this.checkBoxAdjustNameAtBorder, "checkBoxAdjustNameAtBorder");
			this.checkBoxAdjustNameAtBorder.Name = "checkBoxAdjustNameAtBorder";
			this.checkBoxAdjustNameAtBorder.UseVisualStyleBackColor = true;
			this.checkBoxAdjustNameAtBorder.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// tableLayoutPanelMeasureAreaShowName
			//
			resources.ApplyResources(this.tableLayoutPanelMeasureAreaShowName, "tableLayoutPanelMeasureAreaShowName");
			this.tableLayoutPanelMeasureAreaShowName.Controls.Add(this.panelMASN05, 2, 4);
			this.tableLayoutPanelMeasureAreaShowName.Controls.Add(this.panelMASN01, 1, 0);
			this.tableLayoutPanelMeasureAreaShowName.Controls.Add(this.panelMASN02, 2, 0);
			this.tableLayoutPanelMeasureAreaShowName.Controls.Add(this.panelMASN03, 3, 0);
			this.tableLayoutPanelMeasureAreaShowName.Controls.Add(this.panelMASN04, 1, 4);
			this.tableLayoutPanelMeasureAreaShowName.Controls.Add(this.panelMASN06, 3, 4);
			this.tableLayoutPanelMeasureAreaShowName.Controls.Add(this.panelMASN07, 0, 1);
			this.tableLayoutPanelMeasureAreaShowName.Controls.Add(this.panelMASN08, 0, 2);
			this.tableLayoutPanelMeasureAreaShowName.Controls.Add(this.panelMASN09, 0, 3);
			this.tableLayoutPanelMeasureAreaShowName.Controls.Add(this.panelMASN10, 4, 1);
			this.tableLayoutPanelMeasureAreaShowName.Controls.Add(this.panelMASN11, 4, 2);
			this.tableLayoutPanelMeasureAreaShowName.Controls.Add(this.panelMASN12, 4, 3);
			this.tableLayoutPanelMeasureAreaShowName.Controls.Add(this.panelMASN00, 2, 2);
			this.tableLayoutPanelMeasureAreaShowName.Name = "tableLayoutPanelMeasureAreaShowName";
			this.tableLayoutPanelMeasureAreaShowName.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanelMeasureAreaShowName_Paint);
			panelMASN05.BackColor = SystemColors.ControlDark;
			resources.ApplyResources(this.panelMASN05, "panelMASN05");
			panelMASN05.Name = "panelMASN05";
			panelMASN05.Click += new System.EventHandler(this.buttonMASN_Click);
			panelMASN01.BackColor = SystemColors.ControlDark;
			resources.ApplyResources(this.panelMASN01, "panelMASN01");
			panelMASN01.Name = "panelMASN01";
			panelMASN01.Click += new System.EventHandler(this.buttonMASN_Click);
			panelMASN02.BackColor = SystemColors.ControlDark;
			resources.ApplyResources(this.panelMASN02, "panelMASN02");
			panelMASN02.Name = "panelMASN02";
			panelMASN02.Click += new System.EventHandler(this.buttonMASN_Click);
			panelMASN03.BackColor = SystemColors.ControlDark;
			resources.ApplyResources(this.panelMASN03, "panelMASN03");
			panelMASN03.Name = "panelMASN03";
			panelMASN03.Click += new System.EventHandler(this.buttonMASN_Click);
			panelMASN04.BackColor = SystemColors.ControlDark;
			resources.ApplyResources(this.panelMASN04, "panelMASN04");
			panelMASN04.Name = "panelMASN04";
			panelMASN04.Click += new System.EventHandler(this.buttonMASN_Click);
			panelMASN06.BackColor = SystemColors.ControlDark;
			resources.ApplyResources(this.panelMASN06, "panelMASN06");
			panelMASN06.Name = "panelMASN06";
			panelMASN06.Click += new System.EventHandler(this.buttonMASN_Click);
			panelMASN07.BackColor = SystemColors.ControlDark;
			resources.ApplyResources(this.panelMASN07, "panelMASN07");
			panelMASN07.Name = "panelMASN07";
			panelMASN07.Click += new System.EventHandler(this.buttonMASN_Click);
			panelMASN08.BackColor = SystemColors.ControlDark;
			resources.ApplyResources(this.panelMASN08, "panelMASN08");
			panelMASN08.Name = "panelMASN08";
			panelMASN08.Click += new System.EventHandler(this.buttonMASN_Click);
			panelMASN09.BackColor = SystemColors.ControlDark;
			resources.ApplyResources(this.panelMASN09, "panelMASN09");
			panelMASN09.Name = "panelMASN09";
			panelMASN09.Click += new System.EventHandler(this.buttonMASN_Click);
			panelMASN10.BackColor = SystemColors.ControlDark;
			resources.ApplyResources(this.panelMASN10, "panelMASN10");
			panelMASN10.Name = "panelMASN10";
			panelMASN10.Click += new System.EventHandler(this.buttonMASN_Click);
			panelMASN11.BackColor = SystemColors.ControlDark;
			resources.ApplyResources(this.panelMASN11, "panelMASN11");
			panelMASN11.Name = "panelMASN11";
			panelMASN11.Click += new System.EventHandler(this.buttonMASN_Click);
			panelMASN12.BackColor = SystemColors.ControlDark;
			resources.ApplyResources(this.panelMASN12, "panelMASN12");
			panelMASN12.Name = "panelMASN12";
			panelMASN12.Click += new System.EventHandler(this.buttonMASN_Click);
			panelMASN00.BackColor = SystemColors.ControlDark;
			resources.ApplyResources(this.panelMASN00, "panelMASN00");
			panelMASN00.Name = "panelMASN00";
			panelMASN00.Click += new System.EventHandler(this.buttonMASN_Click);
			// 
			// textBoxMeasureAreaUnit
			//
			resources.ApplyResources(this.textBoxMeasureAreaUnit, "textBoxMeasureAreaUnit");
			this.textBoxMeasureAreaUnit.Name = "textBoxMeasureAreaUnit";
			this.textBoxMeasureAreaUnit.TextChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// groupBoxPolygon
			//
			this.groupBoxPolygon.Controls.Add(this.labelPolygonTurn);
			this.groupBoxPolygon.Controls.Add(this.labelPolygonMirror);
			this.groupBoxPolygon.Controls.Add(this.numericUpDownPolygonX);
			this.groupBoxPolygon.Controls.Add(this.labelPolygonY);
			this.groupBoxPolygon.Controls.Add(this.numericUpDownPolygonY);
			this.groupBoxPolygon.Controls.Add(this.labelPolygonX);
			this.groupBoxPolygon.Controls.Add(this.listBoxPolygonPoints);
			this.groupBoxPolygon.Controls.Add(this.buttonPolygonMirrorVertical);
			this.groupBoxPolygon.Controls.Add(this.buttonPolygonTurnRight);
			this.groupBoxPolygon.Controls.Add(this.buttonPolygonPointAdd);
			this.groupBoxPolygon.Controls.Add(this.buttonPolygonTurnLeft);
			this.groupBoxPolygon.Controls.Add(this.buttonPolygonPointDown);
			this.groupBoxPolygon.Controls.Add(this.buttonPolygonMirrorHorizontal);
			this.groupBoxPolygon.Controls.Add(this.buttonPolygonPointRemove);
			this.groupBoxPolygon.Controls.Add(this.buttonPolygonPointUp);
			resources.ApplyResources(this.groupBoxPolygon, "groupBoxPolygon");
			this.groupBoxPolygon.Name = "groupBoxPolygon";
			this.groupBoxPolygon.TabStop = false;
			// 
			// labelPolygonTurn
			//
			resources.ApplyResources(this.labelPolygonTurn, "labelPolygonTurn");
			this.labelPolygonTurn.Name = "labelPolygonTurn";
			// 
			// labelPolygonMirror
			//
			resources.ApplyResources(this.labelPolygonMirror, "labelPolygonMirror");
			this.labelPolygonMirror.Name = "labelPolygonMirror";
			// 
			// numericUpDownPolygonX
			//
			resources.ApplyResources(this.numericUpDownPolygonX, "numericUpDownPolygonX");
			this.numericUpDownPolygonX.Name = "numericUpDownPolygonX";
			this.numericUpDownPolygonX.ValueChanged += new System.EventHandler(this.numericUpDownPolygonX_ValueChanged);
			// 
			// labelPolygonY
			//
			resources.ApplyResources(this.labelPolygonY, "labelPolygonY");
			this.labelPolygonY.Name = "labelPolygonY";
			// 
			// numericUpDownPolygonY
			//
			resources.ApplyResources(this.numericUpDownPolygonY, "numericUpDownPolygonY");
			this.numericUpDownPolygonY.Name = "numericUpDownPolygonY";
			this.numericUpDownPolygonY.ValueChanged += new System.EventHandler(this.numericUpDownPolygonY_ValueChanged);
			// 
			// labelPolygonX
			//
			resources.ApplyResources(this.labelPolygonX, "labelPolygonX");
			this.labelPolygonX.Name = "labelPolygonX";

			// 
			// listBoxPolygonPoints
			//
			this.listBoxPolygonPoints.FormattingEnabled = true;
			resources.ApplyResources(this.listBoxPolygonPoints, "listBoxPolygonPoints");
			this.listBoxPolygonPoints.Name = "listBoxPolygonPoints";
			this.listBoxPolygonPoints.SelectedIndexChanged += new System.EventHandler(this.listBoxPolygonPoints_SelectedIndexChanged);
			// 
			// buttonPolygonMirrorVertical
			//
			resources.ApplyResources(this.buttonPolygonMirrorVertical, "buttonPolygonMirrorVertical");
			this.buttonPolygonMirrorVertical.Name = "buttonPolygonMirrorVertical";
			this.buttonPolygonMirrorVertical.UseVisualStyleBackColor = true;
			this.buttonPolygonMirrorVertical.Click += new System.EventHandler(this.buttonPolygonMirrorVertical_Click);
			// 
			// buttonPolygonTurnRight
			//
			resources.ApplyResources(this.buttonPolygonTurnRight, "buttonPolygonTurnRight");
			this.buttonPolygonTurnRight.Name = "buttonPolygonTurnRight";
			this.buttonPolygonTurnRight.UseVisualStyleBackColor = true;
			this.buttonPolygonTurnRight.Click += new System.EventHandler(this.buttonPolygonTurnRight_Click);
			// 
			// buttonPolygonPointAdd
			//
			resources.ApplyResources(this.buttonPolygonPointAdd, "buttonPolygonPointAdd");
			this.buttonPolygonPointAdd.Name = "buttonPolygonPointAdd";
			this.buttonPolygonPointAdd.UseVisualStyleBackColor = true;
			this.buttonPolygonPointAdd.Click += new System.EventHandler(this.buttonPolygonPointAdd_Click);
			// 
			// buttonPolygonTurnLeft
			//
			resources.ApplyResources(this.buttonPolygonTurnLeft, "buttonPolygonTurnLeft");
			this.buttonPolygonTurnLeft.Name = "buttonPolygonTurnLeft";
			this.buttonPolygonTurnLeft.UseVisualStyleBackColor = true;
			this.buttonPolygonTurnLeft.Click += new System.EventHandler(this.buttonPolygonTurnLeft_Click);
			// 
			// buttonPolygonPointDown
			//
			resources.ApplyResources(this.buttonPolygonPointDown, "buttonPolygonPointDown");
			this.buttonPolygonPointDown.Name = "buttonPolygonPointDown";
			this.buttonPolygonPointDown.UseVisualStyleBackColor = true;
			this.buttonPolygonPointDown.Click += new System.EventHandler(this.buttonPolygonPointDown_Click);
			// 
			// buttonPolygonMirrorHorizontal
			//
			resources.ApplyResources(this.buttonPolygonMirrorHorizontal, "buttonPolygonMirrorHorizontal");
			this.buttonPolygonMirrorHorizontal.Name = "buttonPolygonMirrorHorizontal";
			this.buttonPolygonMirrorHorizontal.UseVisualStyleBackColor = true;
			this.buttonPolygonMirrorHorizontal.Click += new System.EventHandler(this.buttonPolygonMirrorHorizontal_Click);
			// 
			// buttonPolygonPointRemove
			//
			resources.ApplyResources(this.buttonPolygonPointRemove, "buttonPolygonPointRemove");
			this.buttonPolygonPointRemove.Name = "buttonPolygonPointRemove";
			this.buttonPolygonPointRemove.UseVisualStyleBackColor = true;
			this.buttonPolygonPointRemove.Click += new System.EventHandler(this.buttonPolygonPointRemove_Click);
			// 
			// buttonPolygonPointUp
			//
			resources.ApplyResources(this.buttonPolygonPointUp, "buttonPolygonPointUp");
			this.buttonPolygonPointUp.Name = "buttonPolygonPointUp";
			this.buttonPolygonPointUp.UseVisualStyleBackColor = true;
			this.buttonPolygonPointUp.Click += new System.EventHandler(this.buttonPolygonPointUp_Click);

			// 
			// numericUpDownMetricSize
			//
			this.numericUpDownMetricSize.DecimalPlaces = 2;
			resources.ApplyResources(this.numericUpDownMetricSize, "numericUpDownMetricSize");
			this.numericUpDownMetricSize.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numericUpDownMetricSize.Name = "numericUpDownMetricSize";
			this.numericUpDownMetricSize.Value = new decimal(new int[] {
            1000000,
            0,
            0,
            131072});
			this.numericUpDownMetricSize.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// labelAreaSize
			//
			resources.ApplyResources(this.labelAreaSize, "labelAreaSize");
			this.labelAreaSize.Name = "labelAreaSize";

			// 
			// panelMeasureAreaGeneral
			//
			this.panelMeasureAreaGeneral.Controls.Add(this.checkBoxBindToTempProfile);
			this.panelMeasureAreaGeneral.Controls.Add(this.checkBoxExcludeArea);
			this.panelMeasureAreaGeneral.Controls.Add(this.checkBoxMeasureAreaEmissivity);
			this.panelMeasureAreaGeneral.Controls.Add(this.labelSpotExclusion);
			this.panelMeasureAreaGeneral.Controls.Add(this.checkBoxHideMeasureArea);
			this.panelMeasureAreaGeneral.Controls.Add(this.checkBoxIncludeArea);
			this.panelMeasureAreaGeneral.Controls.Add(this.numericUpDownMeasureAreaEmissivity);
			this.panelMeasureAreaGeneral.Controls.Add(this.checkBoxMeasureAreaShowInDigiDispGroup);
			this.panelMeasureAreaGeneral.Controls.Add(this.checkBox_UseInSecondaryScreen);
			resources.ApplyResources(this.panelMeasureAreaGeneral, "panelMeasureAreaGeneral");
			this.panelMeasureAreaGeneral.Name = "panelMeasureAreaGeneral";
			// 
			// checkBoxBindToTempProfile
			//
			resources.ApplyResources(this.checkBoxBindToTempProfile, "checkBoxBindToTempProfile");
			this.checkBoxBindToTempProfile.Name = "checkBoxBindToTempProfile";
			this.checkBoxBindToTempProfile.UseVisualStyleBackColor = true;
			this.checkBoxBindToTempProfile.CheckedChanged += new System.EventHandler(this.checkBoxBindToTempProfile_CheckedChanged);
			// 
			// checkBoxExcludeArea
			//
			resources.ApplyResources(this.checkBoxExcludeArea, "checkBoxExcludeArea");
			this.checkBoxExcludeArea.Name = "checkBoxExcludeArea";
			this.checkBoxExcludeArea.UseVisualStyleBackColor = true;
			this.checkBoxExcludeArea.CheckedChanged += new System.EventHandler(this.checkBoxExcludeArea_CheckedChanged);
			// 
			// checkBoxMeasureAreaEmissivity
			//
			resources.ApplyResources(this.checkBoxMeasureAreaEmissivity, "checkBoxMeasureAreaEmissivity");
			this.checkBoxMeasureAreaEmissivity.Name = "checkBoxMeasureAreaEmissivity";
			this.checkBoxMeasureAreaEmissivity.UseVisualStyleBackColor = true;
			this.checkBoxMeasureAreaEmissivity.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// labelSpotExclusion
			//
			resources.ApplyResources(this.labelSpotExclusion, "labelSpotExclusion");
			this.labelSpotExclusion.Name = "labelSpotExclusion";
			// 
			// checkBoxHideMeasureArea
			//
			resources.ApplyResources(this.checkBoxHideMeasureArea, "checkBoxHideMeasureArea");
			this.checkBoxHideMeasureArea.Name = "checkBoxHideMeasureArea";
			this.checkBoxHideMeasureArea.UseVisualStyleBackColor = true;
			this.checkBoxHideMeasureArea.CheckedChanged += new System.EventHandler(this.checkBoxHideMeasureArea_CheckedChanged);
			// 
			// checkBoxIncludeArea
			//
			resources.ApplyResources(this.checkBoxIncludeArea, "checkBoxIncludeArea");
			this.checkBoxIncludeArea.Name = "checkBoxIncludeArea";
			this.checkBoxIncludeArea.UseVisualStyleBackColor = true;
			this.checkBoxIncludeArea.CheckedChanged += new System.EventHandler(this.checkBoxIncludeArea_CheckedChanged);
			// 
			// numericUpDownMeasureAreaEmissivity
			//
			this.numericUpDownMeasureAreaEmissivity.DecimalPlaces = 3;
			this.numericUpDownMeasureAreaEmissivity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			resources.ApplyResources(this.numericUpDownMeasureAreaEmissivity, "numericUpDownMeasureAreaEmissivity");
			this.numericUpDownMeasureAreaEmissivity.Maximum = new decimal(new int[] {
            1100,
            0,
            0,
            196608});
			this.numericUpDownMeasureAreaEmissivity.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            196608});
			this.numericUpDownMeasureAreaEmissivity.Name = "numericUpDownMeasureAreaEmissivity";
			this.numericUpDownMeasureAreaEmissivity.Value = new decimal(new int[] {
            1000,
            0,
            0,
            196608});
			this.numericUpDownMeasureAreaEmissivity.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged_Delayed);
			// 
			// checkBoxMeasureAreaShowInDigiDispGroup
			//
			resources.ApplyResources(this.checkBoxMeasureAreaShowInDigiDispGroup, "checkBoxMeasureAreaShowInDigiDispGroup");
		}
		#endregion
	}
}
