using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace DordeLio
{
    public partial class FormConfigLinescanner
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigLinescanner));
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxSourceDirection = new System.Windows.Forms.GroupBox();
            this.radioButtonSrcAutoVertical = new System.Windows.Forms.RadioButton();
            this.radioButtonSrcUserLine = new System.Windows.Forms.RadioButton();
            this.radioButtonSrcRightToLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonSrcBottomUp = new System.Windows.Forms.RadioButton();
            this.radioButtonSrcLeftToRight = new System.Windows.Forms.RadioButton();
            this.radioButtonSrcTopDown = new System.Windows.Forms.RadioButton();
            this.radioButtonSrcAutoHorizontal = new System.Windows.Forms.RadioButton();
            this.groupBoxSourceLines = new System.Windows.Forms.GroupBox();
            this.numericUpDownSrcLastLine = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSrcFirstLine = new System.Windows.Forms.NumericUpDown();
            this.labelSrcLastRow = new System.Windows.Forms.Label();
            this.labelSrcFirstRow = new System.Windows.Forms.Label();
            this.labelSrcLastCol = new System.Windows.Forms.Label();
            this.labelSrcFirstCol = new System.Windows.Forms.Label();
            this.numericUpDownScanTime = new ExtNumericUpDown.ExtNumericUpDownControl();
            this.groupBoxPresentationDirection = new System.Windows.Forms.GroupBox();
            this.radioButtonDstRightToLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonDstBottomUp = new System.Windows.Forms.RadioButton();
            this.checkBoxMirrorLine = new System.Windows.Forms.CheckBox();
            this.radioButtonDstLeftToRight = new System.Windows.Forms.RadioButton();
            this.radioButtonDstTopDown = new System.Windows.Forms.RadioButton();
            this.checkBoxKeepAspectRatio = new System.Windows.Forms.CheckBox();
            this.checkBoxHistoryTimeAutoSync = new System.Windows.Forms.CheckBox();
            this.numericUpDownHistoryLines = new ExtNumericUpDown.ExtNumericUpDownControl();
            this.labelScanTime = new System.Windows.Forms.Label();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.groupBoxMode = new System.Windows.Forms.GroupBox();
            this.radioButtonModeContinuous = new System.Windows.Forms.RadioButton();
            this.radioButtonModeSelfTriggered = new System.Windows.Forms.RadioButton();
            this.radioButtonModeExternalTriggered = new System.Windows.Forms.RadioButton();
            this.tabControlLinescanner = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.groupBoxCorrectingOperation = new System.Windows.Forms.GroupBox();
            this.checkBoxCorrectingAvoidDuringScan = new System.Windows.Forms.CheckBox();
            this.groupBoxAnalyzeOperation = new System.Windows.Forms.GroupBox();
            this.checkBoxAnalyzeAvoidDuringScan = new System.Windows.Forms.CheckBox();
            this.groupBoxSelfTriggerThresholds = new System.Windows.Forms.GroupBox();
            this.checkBoxSelfTriggerThresholdMax = new System.Windows.Forms.CheckBox();
            this.checkBoxSelfTriggerThresholdMin = new System.Windows.Forms.CheckBox();
            this.numericUpDownSelfTriggerThresholdMin = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSelfTriggerThresholdMax = new System.Windows.Forms.NumericUpDown();
            this.labelSelfTriggerThresholdsNote = new System.Windows.Forms.Label();
            this.labelSelfTriggerHoldoffTime = new System.Windows.Forms.Label();
            this.numericUpDownSelfTriggerHoldoffTime = new System.Windows.Forms.NumericUpDown();
            this.groupBoxFlagOperation = new System.Windows.Forms.GroupBox();
            this.checkBoxFlagAvoidDuringScan = new System.Windows.Forms.CheckBox();
            this.checkBoxFlagForceAfterScan = new System.Windows.Forms.CheckBox();
            this.groupBoxSelfTriggerArea = new System.Windows.Forms.GroupBox();
            this.panelSetDefault = new System.Windows.Forms.Panel();
            this.menuStripSetDefaultSelfTriggerArea = new System.Windows.Forms.MenuStrip();
            this.setDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSelfTriggerAreaTop = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSelfTriggerAreaBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSelfTriggerAreaLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSelfTriggerAreaRight = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSelfTriggerAreaCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSelfTriggerAreaFull = new System.Windows.Forms.ToolStripMenuItem();
            this.numericUpDownSelfTriggerRight = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSelfTriggerBottom = new System.Windows.Forms.NumericUpDown();
            this.labelSelfTriggerRight = new System.Windows.Forms.Label();
            this.labelSelfTriggerBottom = new System.Windows.Forms.Label();
            this.numericUpDownSelfTriggerLeft = new System.Windows.Forms.NumericUpDown();
            this.labelSelfTriggerTop = new System.Windows.Forms.Label();
            this.numericUpDownSelfTriggerTop = new System.Windows.Forms.NumericUpDown();
            this.labelSelfTriggerLeft = new System.Windows.Forms.Label();
            this.groupBoxExtTriggerOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxExtTriggerAvoidRetrigger = new System.Windows.Forms.CheckBox();
            this.numericUpDownExtTriggerDelay = new System.Windows.Forms.NumericUpDown();
            this.labelExtTriggerDelay = new System.Windows.Forms.Label();
            this.tabPageSource = new System.Windows.Forms.TabPage();
            this.groupBoxSourceAutoDetect = new System.Windows.Forms.GroupBox();
            this.groupBoxSourceAutoDetectSlitLoc = new System.Windows.Forms.GroupBox();
            this.numericUpDownSourceAutoDetectMinSlitLoc = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSourceAutoDetectMaxSlitLoc = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSourceAutoDetectSlitLoc = new System.Windows.Forms.CheckBox();
            this.labelSourceAutoDetectSlitLoc = new System.Windows.Forms.Label();
            this.groupBoxSourceAutoDetectSlitWidth = new System.Windows.Forms.GroupBox();
            this.numericUpDownSourceAutoDetectMinSlitWidth = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSourceAutoDetectMaxSlitWidth = new System.Windows.Forms.NumericUpDown();
            this.labelSourceAutoDetectAvgSlitWidth = new System.Windows.Forms.Label();
            this.labelSourceAutoDetectAvgSlitWidth1 = new System.Windows.Forms.Label();
            this.labelSourceAutoDetectMinMaxSlitWidth1 = new System.Windows.Forms.Label();
            this.labelSourceAutoDetectMinMaxSlitWidth = new System.Windows.Forms.Label();
            this.panelSourceAutoDetectAdvanced = new System.Windows.Forms.Panel();
            this.labelSlitAngle_ = new System.Windows.Forms.Label();
            this.labelSlitAngleVertLine = new System.Windows.Forms.Label();
            this.labelSlitAngleHorzLine = new System.Windows.Forms.Label();
            this.buttonAutoAdjustSlitAngle = new System.Windows.Forms.Button();
            this.labelSourceAutoDetect = new System.Windows.Forms.Label();
            this.checkBoxSlitAdvanced = new System.Windows.Forms.CheckBox();
            this.buttonSourceAutoDetectToUserLine = new System.Windows.Forms.Button();
            this.buttonSourceAutoDetectReset = new System.Windows.Forms.Button();
            this.radioButtonAutoDetectAboveThreshold = new System.Windows.Forms.RadioButton();
            this.radioButtonAutoDetectBelowThreshold = new System.Windows.Forms.RadioButton();
            this.labelSourceAutoDetectThresholdUnit = new System.Windows.Forms.Label();
            this.numericUpDownSourceAutoDetectThreshold = new System.Windows.Forms.NumericUpDown();
            this.groupBoxSourcePoints = new System.Windows.Forms.GroupBox();
            this.labelSourceAuxPointsMode = new System.Windows.Forms.Label();
            this.radioButtonSourceAuxPointsModeSplines = new System.Windows.Forms.RadioButton();
            this.radioButtonSourceAuxPointsModeLines = new System.Windows.Forms.RadioButton();
            this.labelSourceUseAuxPoints = new System.Windows.Forms.Label();
            this.buttonSourceAuxPointAdd = new System.Windows.Forms.Button();
            this.buttonSourceAuxPointRemove = new System.Windows.Forms.Button();
            this.listBoxSourceAuxPoints = new System.Windows.Forms.ListBox();
            this.textBoxLinescannerAngle = new System.Windows.Forms.TextBox();
            this.textBoxLinescannerPixels = new System.Windows.Forms.TextBox();
            this.numericUpDownSourceAuxPointY = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSourceP1Y = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSourceP2Y = new System.Windows.Forms.NumericUpDown();
            this.labelSourcePointX = new System.Windows.Forms.Label();
            this.labelSourcePointY = new System.Windows.Forms.Label();
            this.numericUpDownSourceAuxPointX = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSourceP1X = new System.Windows.Forms.NumericUpDown();
            this.labelLinescannerAngle = new System.Windows.Forms.Label();
            this.labelLinescannerPixels = new System.Windows.Forms.Label();
            this.labelSourceP2 = new System.Windows.Forms.Label();
            this.numericUpDownSourceP2X = new System.Windows.Forms.NumericUpDown();
            this.labelSourceP1 = new System.Windows.Forms.Label();
            this.tabPagePresentation = new System.Windows.Forms.TabPage();
            this.groupBoxPresentation = new System.Windows.Forms.GroupBox();
            this.panelPresentKeepPixels = new System.Windows.Forms.Panel();
            this.checkBoxKeepPixels = new System.Windows.Forms.CheckBox();
            this.panelPresentUserTime = new System.Windows.Forms.Panel();
            this.checkBoxUserTime = new System.Windows.Forms.CheckBox();
            this.labelUserTimeUnit = new System.Windows.Forms.Label();
            this.numericUpDownUserTime = new ExtNumericUpDown.ExtNumericUpDownControl();
            this.panelPresentLinerate = new System.Windows.Forms.Panel();
            this.labelHistoryLinerate = new System.Windows.Forms.Label();
            this.labelHistoryLinerateUnit = new System.Windows.Forms.Label();
            this.numericUpDownLineRate = new ExtNumericUpDown.ExtNumericUpDownControl();
            this.labelHistoryLinerateNote = new System.Windows.Forms.Label();
            this.panelPresentAutoSync = new System.Windows.Forms.Panel();
            this.panelPresentPrecarriage = new System.Windows.Forms.Panel();
            this.numericUpDownPrecarriageLines = new ExtNumericUpDown.ExtNumericUpDownControl();
            this.labelPrecarriageLinesUnit = new System.Windows.Forms.Label();
            this.labelPrecarriageLength = new System.Windows.Forms.Label();
            this.numericUpDownPrecarriageLength = new ExtNumericUpDown.ExtNumericUpDownControl();
            this.labelPrecarriageLengthUnit = new System.Windows.Forms.Label();
            this.panelPresentLineCount = new System.Windows.Forms.Panel();
            this.labelFixedLinecount = new System.Windows.Forms.Label();
            this.labelFixedLinecountUnit = new System.Windows.Forms.Label();
            this.panelPresentFeedrate = new System.Windows.Forms.Panel();
            this.labelFeedrate = new System.Windows.Forms.Label();
            this.numericUpDownFeedrate = new ExtNumericUpDown.ExtNumericUpDownControl();
            this.labelFeedrateUnit = new System.Windows.Forms.Label();
            this.panelPresentTime = new System.Windows.Forms.Panel();
            this.labelScanTimeUnit = new System.Windows.Forms.Label();
            this.panelPresentLength = new System.Windows.Forms.Panel();
            this.labelScanLength = new System.Windows.Forms.Label();
            this.labelScanLengthUnit = new System.Windows.Forms.Label();
            this.numericUpDownScanLength = new ExtNumericUpDown.ExtNumericUpDownControl();
            this.panelPresentWidth = new System.Windows.Forms.Panel();
            this.labelWidthOfLineUnit = new System.Windows.Forms.Label();
            this.labelWidthOfLine = new System.Windows.Forms.Label();
            this.numericUpDownWidthOfLine = new ExtNumericUpDown.ExtNumericUpDownControl();
            this.panelMode = new System.Windows.Forms.Panel();
            this.radioButtonPresentModeFixedLinecount = new System.Windows.Forms.RadioButton();
            this.radioButtonPresentModeLengthWidth = new System.Windows.Forms.RadioButton();
            this.labelPresentationUnit = new System.Windows.Forms.Label();
            this.textBoxPresentationUnit = new System.Windows.Forms.TextBox();
            this.labelPresentationMode = new System.Windows.Forms.Label();
            this.tabPageSnapshots = new System.Windows.Forms.TabPage();
            this.groupBoxAutoSnapshots = new System.Windows.Forms.GroupBox();
            this.labelAutoSnapshot = new System.Windows.Forms.Label();
            this.checkBoxSnapshotsWhilePlaying = new System.Windows.Forms.CheckBox();
            this.checkBoxSnapshotsWhileRecording = new System.Windows.Forms.CheckBox();
            this.checkBoxSnapshotsWithCompleteLinescansOnly = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoSnapshot = new System.Windows.Forms.CheckBox();
            this.numericUpDownAutoSnapshot = new System.Windows.Forms.NumericUpDown();
            this.tabPageSightingView = new System.Windows.Forms.TabPage();
            this.groupBoxSightingView = new System.Windows.Forms.GroupBox();
            this.groupBoxAltTempRangeScaleSV = new System.Windows.Forms.GroupBox();
            this.labelTempRangeMax = new System.Windows.Forms.Label();
            this.labelTempRangeMin = new System.Windows.Forms.Label();
            this.numericUpDownTempRangeMax = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTempRangeMin = new System.Windows.Forms.NumericUpDown();
            this.radioButtonTempRangeManual = new System.Windows.Forms.RadioButton();
            this.radioButtonTempRange3Sigma = new System.Windows.Forms.RadioButton();
            this.radioButtonTempRange1Sigma = new System.Windows.Forms.RadioButton();
            this.radioButtonTempRangeMinMax = new System.Windows.Forms.RadioButton();
            this.checkBoxShowSelfTriggerRect = new System.Windows.Forms.CheckBox();
            this.checkBoxShowSlit = new System.Windows.Forms.CheckBox();
            this.checkBoxShowSourceLinesRect = new System.Windows.Forms.CheckBox();
            this.checkBoxAltTempRangeScaleSV = new System.Windows.Forms.CheckBox();
            this.checkBoxAltTempRangeSV = new System.Windows.Forms.CheckBox();
            this.comboBoxAltTempRangeSV = new System.Windows.Forms.ComboBox();
            this.tabPageExtended = new System.Windows.Forms.TabPage();
            this.checkBoxReprocessMerging = new System.Windows.Forms.CheckBox();
            this.comboBoxReprocessMergingSeparateObjects = new System.Windows.Forms.ComboBox();
            this.labelReprocessMergingSeparateObjects = new System.Windows.Forms.Label();
            this.AveragingGroupBox = new System.Windows.Forms.GroupBox();
            this.checkBoxAveragingEnable = new System.Windows.Forms.CheckBox();
            this.numericUpDownAveragingPixels = new System.Windows.Forms.NumericUpDown();
            this.labelAveragingPixels = new System.Windows.Forms.Label();
            this.labelAveragingTempThreshold = new System.Windows.Forms.Label();
            this.numericUpDownAveragingTempThreshold = new System.Windows.Forms.NumericUpDown();
            this.checkBoxEnableBuffering = new System.Windows.Forms.CheckBox();
            this.groupBoxReferencing = new System.Windows.Forms.GroupBox();
            this.labelRefMode = new System.Windows.Forms.Label();
            this.radioButtonRefModeEnd = new System.Windows.Forms.RadioButton();
            this.radioButtonRefModeRunning = new System.Windows.Forms.RadioButton();
            this.radioButtonRefModeAlways = new System.Windows.Forms.RadioButton();
            this.checkBoxAutoApply = new System.Windows.Forms.CheckBox();
            this.timerAutoApply = new System.Windows.Forms.Timer(this.components);
            this.checkBoxSightingView = new System.Windows.Forms.CheckBox();
            this.timerSlit = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxSourceDirection.SuspendLayout();
            this.groupBoxSourceLines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSrcLastLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSrcFirstLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScanTime)).BeginInit();
            this.groupBoxPresentationDirection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistoryLines)).BeginInit();
            this.groupBoxMode.SuspendLayout();
            this.tabControlLinescanner.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupBoxCorrectingOperation.SuspendLayout();
            this.groupBoxAnalyzeOperation.SuspendLayout();
            this.groupBoxSelfTriggerThresholds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerThresholdMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerThresholdMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerHoldoffTime)).BeginInit();
            this.groupBoxFlagOperation.SuspendLayout();
            this.groupBoxSelfTriggerArea.SuspendLayout();
            this.panelSetDefault.SuspendLayout();
            this.menuStripSetDefaultSelfTriggerArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerTop)).BeginInit();
            this.groupBoxExtTriggerOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExtTriggerDelay)).BeginInit();
            this.tabPageSource.SuspendLayout();
            this.groupBoxSourceAutoDetect.SuspendLayout();
            this.groupBoxSourceAutoDetectSlitLoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAutoDetectMinSlitLoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAutoDetectMaxSlitLoc)).BeginInit();
            this.groupBoxSourceAutoDetectSlitWidth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAutoDetectMinSlitWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAutoDetectMaxSlitWidth)).BeginInit();
            this.panelSourceAutoDetectAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAutoDetectThreshold)).BeginInit();
            this.groupBoxSourcePoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAuxPointY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceP1Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceP2Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAuxPointX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceP1X)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceP2X)).BeginInit();
            this.tabPagePresentation.SuspendLayout();
            this.groupBoxPresentation.SuspendLayout();
            this.panelPresentKeepPixels.SuspendLayout();
            this.panelPresentUserTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUserTime)).BeginInit();
            this.panelPresentLinerate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineRate)).BeginInit();
            this.panelPresentAutoSync.SuspendLayout();
            this.panelPresentPrecarriage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecarriageLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecarriageLength)).BeginInit();
            this.panelPresentLineCount.SuspendLayout();
            this.panelPresentFeedrate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFeedrate)).BeginInit();
            this.panelPresentTime.SuspendLayout();
            this.panelPresentLength.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScanLength)).BeginInit();
            this.panelPresentWidth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthOfLine)).BeginInit();
            this.panelMode.SuspendLayout();
            this.tabPageSnapshots.SuspendLayout();
            this.groupBoxAutoSnapshots.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutoSnapshot)).BeginInit();
            this.tabPageSightingView.SuspendLayout();
            this.groupBoxSightingView.SuspendLayout();
            this.groupBoxAltTempRangeScaleSV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempRangeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempRangeMin)).BeginInit();
            this.tabPageExtended.SuspendLayout();
            this.AveragingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAveragingPixels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAveragingTempThreshold)).BeginInit();
            this.groupBoxReferencing.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBoxSourceDirection
            // 
            this.groupBoxSourceDirection.Controls.Add(this.radioButtonSrcAutoVertical);
            this.groupBoxSourceDirection.Controls.Add(this.radioButtonSrcUserLine);
            this.groupBoxSourceDirection.Controls.Add(this.radioButtonSrcRightToLeft);
            this.groupBoxSourceDirection.Controls.Add(this.radioButtonSrcBottomUp);
            this.groupBoxSourceDirection.Controls.Add(this.radioButtonSrcLeftToRight);
            this.groupBoxSourceDirection.Controls.Add(this.radioButtonSrcTopDown);
            this.groupBoxSourceDirection.Controls.Add(this.radioButtonSrcAutoHorizontal);
            resources.ApplyResources(this.groupBoxSourceDirection, "groupBoxSourceDirection");
            this.groupBoxSourceDirection.Name = "groupBoxSourceDirection";
            this.groupBoxSourceDirection.TabStop = false;
            // 
            // radioButtonSrcAutoVertical
            // 
            resources.ApplyResources(this.radioButtonSrcAutoVertical, "radioButtonSrcAutoVertical");
            this.radioButtonSrcAutoVertical.Name = "radioButtonSrcAutoVertical";
            this.radioButtonSrcAutoVertical.TabStop = true;
            this.radioButtonSrcAutoVertical.UseVisualStyleBackColor = true;
            this.radioButtonSrcAutoVertical.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged_Delayed);
            // 
            // radioButtonSrcUserLine
            // 
            resources.ApplyResources(this.radioButtonSrcUserLine, "radioButtonSrcUserLine");
            this.radioButtonSrcUserLine.Name = "radioButtonSrcUserLine";
            this.radioButtonSrcUserLine.TabStop = true;
            this.radioButtonSrcUserLine.UseVisualStyleBackColor = true;
            this.radioButtonSrcUserLine.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged_Delayed);
            // 
            // radioButtonSrcRightToLeft
            // 
            resources.ApplyResources(this.radioButtonSrcRightToLeft, "radioButtonSrcRightToLeft");
            this.radioButtonSrcRightToLeft.Name = "radioButtonSrcRightToLeft";
            this.radioButtonSrcRightToLeft.TabStop = true;
            this.radioButtonSrcRightToLeft.UseVisualStyleBackColor = true;
            this.radioButtonSrcRightToLeft.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged_Delayed);
            // 
            // radioButtonSrcBottomUp
            // 
            resources.ApplyResources(this.radioButtonSrcBottomUp, "radioButtonSrcBottomUp");
            this.radioButtonSrcBottomUp.Name = "radioButtonSrcBottomUp";
            this.radioButtonSrcBottomUp.TabStop = true;
            this.radioButtonSrcBottomUp.UseVisualStyleBackColor = true;
            this.radioButtonSrcBottomUp.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged_Delayed);
            // 
            // radioButtonSrcLeftToRight
            // 
            resources.ApplyResources(this.radioButtonSrcLeftToRight, "radioButtonSrcLeftToRight");
            this.radioButtonSrcLeftToRight.Name = "radioButtonSrcLeftToRight";
            this.radioButtonSrcLeftToRight.TabStop = true;
            this.radioButtonSrcLeftToRight.UseVisualStyleBackColor = true;
            this.radioButtonSrcLeftToRight.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged_Delayed);
            // 
            // radioButtonSrcTopDown
            // 
            resources.ApplyResources(this.radioButtonSrcTopDown, "radioButtonSrcTopDown");
            this.radioButtonSrcTopDown.Name = "radioButtonSrcTopDown";
            this.radioButtonSrcTopDown.TabStop = true;
            this.radioButtonSrcTopDown.UseVisualStyleBackColor = true;
            this.radioButtonSrcTopDown.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged_Delayed);
            // 
            // radioButtonSrcAutoHorizontal
            // 
            resources.ApplyResources(this.radioButtonSrcAutoHorizontal, "radioButtonSrcAutoHorizontal");
            this.radioButtonSrcAutoHorizontal.Name = "radioButtonSrcAutoHorizontal";
            this.radioButtonSrcAutoHorizontal.TabStop = true;
            this.radioButtonSrcAutoHorizontal.UseVisualStyleBackColor = true;
            this.radioButtonSrcAutoHorizontal.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged_Delayed);
            // 
            // groupBoxSourceLines
            // 
            this.groupBoxSourceLines.Controls.Add(this.numericUpDownSrcLastLine);
            this.groupBoxSourceLines.Controls.Add(this.numericUpDownSrcFirstLine);
            this.groupBoxSourceLines.Controls.Add(this.labelSrcLastRow);
            this.groupBoxSourceLines.Controls.Add(this.labelSrcFirstRow);
            this.groupBoxSourceLines.Controls.Add(this.labelSrcLastCol);
            this.groupBoxSourceLines.Controls.Add(this.labelSrcFirstCol);
            resources.ApplyResources(this.groupBoxSourceLines, "groupBoxSourceLines");
            this.groupBoxSourceLines.Name = "groupBoxSourceLines";
            this.groupBoxSourceLines.TabStop = false;
            // 
            // numericUpDownSrcLastLine
            // 
            resources.ApplyResources(this.numericUpDownSrcLastLine, "numericUpDownSrcLastLine");
            this.numericUpDownSrcLastLine.Maximum = new decimal(new int[] {
            239,
            0,
            0,
            0});
            this.numericUpDownSrcLastLine.Name = "numericUpDownSrcLastLine";
            this.numericUpDownSrcLastLine.ValueChanged += new System.EventHandler(this.numericUpDownSrcLastLine_ValueChanged);
            // 
            // numericUpDownSrcFirstLine
            // 
            resources.ApplyResources(this.numericUpDownSrcFirstLine, "numericUpDownSrcFirstLine");
            this.numericUpDownSrcFirstLine.Maximum = new decimal(new int[] {
            239,
            0,
            0,
            0});
            this.numericUpDownSrcFirstLine.Name = "numericUpDownSrcFirstLine";
            this.numericUpDownSrcFirstLine.ValueChanged += new System.EventHandler(this.numericUpDownSrcFirstLine_ValueChanged);
            // 
            // labelSrcLastRow
            // 
            resources.ApplyResources(this.labelSrcLastRow, "labelSrcLastRow");
            this.labelSrcLastRow.Name = "labelSrcLastRow";
            // 
            // labelSrcFirstRow
            // 
            resources.ApplyResources(this.labelSrcFirstRow, "labelSrcFirstRow");
            this.labelSrcFirstRow.Name = "labelSrcFirstRow";
            // 
            // labelSrcLastCol
            // 
            resources.ApplyResources(this.labelSrcLastCol, "labelSrcLastCol");
            this.labelSrcLastCol.Name = "labelSrcLastCol";
            // 
            // labelSrcFirstCol
            // 
            resources.ApplyResources(this.labelSrcFirstCol, "labelSrcFirstCol");
            this.labelSrcFirstCol.Name = "labelSrcFirstCol";
            // 
            // numericUpDownScanTime
            // 
            this.numericUpDownScanTime.DecimalPlaces = 1;
            this.numericUpDownScanTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownScanTime, "numericUpDownScanTime");
            this.numericUpDownScanTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpDownScanTime.Name = "numericUpDownScanTime";
            this.numericUpDownScanTime.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownScanTime.ValueChanged += new System.EventHandler(this.Presentation_ValueChanged);
            // 
            // groupBoxPresentationDirection
            // 
            this.groupBoxPresentationDirection.Controls.Add(this.radioButtonDstRightToLeft);
            this.groupBoxPresentationDirection.Controls.Add(this.radioButtonDstBottomUp);
            this.groupBoxPresentationDirection.Controls.Add(this.checkBoxMirrorLine);
            this.groupBoxPresentationDirection.Controls.Add(this.radioButtonDstLeftToRight);
            this.groupBoxPresentationDirection.Controls.Add(this.radioButtonDstTopDown);
            resources.ApplyResources(this.groupBoxPresentationDirection, "groupBoxPresentationDirection");
            this.groupBoxPresentationDirection.Name = "groupBoxPresentationDirection";
            this.groupBoxPresentationDirection.TabStop = false;
            // 
            // radioButtonDstRightToLeft
            // 
            resources.ApplyResources(this.radioButtonDstRightToLeft, "radioButtonDstRightToLeft");
            this.radioButtonDstRightToLeft.Name = "radioButtonDstRightToLeft";
            this.radioButtonDstRightToLeft.TabStop = true;
            this.radioButtonDstRightToLeft.UseVisualStyleBackColor = true;
            this.radioButtonDstRightToLeft.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged_Delayed);
            // 
            // radioButtonDstBottomUp
            // 
            resources.ApplyResources(this.radioButtonDstBottomUp, "radioButtonDstBottomUp");
            this.radioButtonDstBottomUp.Name = "radioButtonDstBottomUp";
            this.radioButtonDstBottomUp.TabStop = true;
            this.radioButtonDstBottomUp.UseVisualStyleBackColor = true;
            this.radioButtonDstBottomUp.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged_Delayed);
            // 
            // checkBoxMirrorLine
            // 
            resources.ApplyResources(this.checkBoxMirrorLine, "checkBoxMirrorLine");
            this.checkBoxMirrorLine.Name = "checkBoxMirrorLine";
            this.checkBoxMirrorLine.UseVisualStyleBackColor = true;
            this.checkBoxMirrorLine.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // radioButtonDstLeftToRight
            // 
            resources.ApplyResources(this.radioButtonDstLeftToRight, "radioButtonDstLeftToRight");
            this.radioButtonDstLeftToRight.Name = "radioButtonDstLeftToRight";
            this.radioButtonDstLeftToRight.TabStop = true;
            this.radioButtonDstLeftToRight.UseVisualStyleBackColor = true;
            this.radioButtonDstLeftToRight.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged_Delayed);
            // 
            // radioButtonDstTopDown
            // 
            resources.ApplyResources(this.radioButtonDstTopDown, "radioButtonDstTopDown");
            this.radioButtonDstTopDown.Name = "radioButtonDstTopDown";
            this.radioButtonDstTopDown.TabStop = true;
            this.radioButtonDstTopDown.UseVisualStyleBackColor = true;
            this.radioButtonDstTopDown.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged_Delayed);
            // 
            // checkBoxKeepAspectRatio
            // 
            resources.ApplyResources(this.checkBoxKeepAspectRatio, "checkBoxKeepAspectRatio");
            this.checkBoxKeepAspectRatio.Name = "checkBoxKeepAspectRatio";
            this.checkBoxKeepAspectRatio.UseVisualStyleBackColor = true;
            this.checkBoxKeepAspectRatio.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxHistoryTimeAutoSync
            // 
            resources.ApplyResources(this.checkBoxHistoryTimeAutoSync, "checkBoxHistoryTimeAutoSync");
            this.checkBoxHistoryTimeAutoSync.Name = "checkBoxHistoryTimeAutoSync";
            this.checkBoxHistoryTimeAutoSync.UseVisualStyleBackColor = true;
            this.checkBoxHistoryTimeAutoSync.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // numericUpDownHistoryLines
            // 
            resources.ApplyResources(this.numericUpDownHistoryLines, "numericUpDownHistoryLines");
            this.numericUpDownHistoryLines.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numericUpDownHistoryLines.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownHistoryLines.Name = "numericUpDownHistoryLines";
            this.numericUpDownHistoryLines.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownHistoryLines.ValueChanged += new System.EventHandler(this.Presentation_ValueChanged);
            // 
            // labelScanTime
            // 
            resources.ApplyResources(this.labelScanTime, "labelScanTime");
            this.labelScanTime.Name = "labelScanTime";
            // 
            // checkBoxEnable
            // 
            resources.ApplyResources(this.checkBoxEnable, "checkBoxEnable");
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged_Delayed);
            // 
            // groupBoxMode
            // 
            this.groupBoxMode.Controls.Add(this.radioButtonModeContinuous);
            this.groupBoxMode.Controls.Add(this.radioButtonModeSelfTriggered);
            this.groupBoxMode.Controls.Add(this.radioButtonModeExternalTriggered);
            resources.ApplyResources(this.groupBoxMode, "groupBoxMode");
            this.groupBoxMode.Name = "groupBoxMode";
            this.groupBoxMode.TabStop = false;
            // 
            // radioButtonModeContinuous
            // 
            resources.ApplyResources(this.radioButtonModeContinuous, "radioButtonModeContinuous");
            this.radioButtonModeContinuous.Name = "radioButtonModeContinuous";
            this.radioButtonModeContinuous.TabStop = true;
            this.radioButtonModeContinuous.UseVisualStyleBackColor = true;
            this.radioButtonModeContinuous.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonModeSelfTriggered
            // 
            resources.ApplyResources(this.radioButtonModeSelfTriggered, "radioButtonModeSelfTriggered");
            this.radioButtonModeSelfTriggered.Name = "radioButtonModeSelfTriggered";
            this.radioButtonModeSelfTriggered.TabStop = true;
            this.radioButtonModeSelfTriggered.UseVisualStyleBackColor = true;
            this.radioButtonModeSelfTriggered.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonModeExternalTriggered
            // 
            resources.ApplyResources(this.radioButtonModeExternalTriggered, "radioButtonModeExternalTriggered");
            this.radioButtonModeExternalTriggered.Name = "radioButtonModeExternalTriggered";
            this.radioButtonModeExternalTriggered.TabStop = true;
            this.radioButtonModeExternalTriggered.UseVisualStyleBackColor = true;
            this.radioButtonModeExternalTriggered.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // tabControlLinescanner
            // 
            resources.ApplyResources(this.tabControlLinescanner, "tabControlLinescanner");
            this.tabControlLinescanner.Controls.Add(this.tabPageGeneral);
            this.tabControlLinescanner.Controls.Add(this.tabPageSource);
            this.tabControlLinescanner.Controls.Add(this.tabPagePresentation);
            this.tabControlLinescanner.Controls.Add(this.tabPageSnapshots);
            this.tabControlLinescanner.Controls.Add(this.tabPageSightingView);
            this.tabControlLinescanner.Controls.Add(this.tabPageExtended);
            this.tabControlLinescanner.Name = "tabControlLinescanner";
            this.tabControlLinescanner.SelectedIndex = 0;
            this.tabControlLinescanner.SelectedIndexChanged += new System.EventHandler(this.tabControlLinescanner_SelectedIndexChanged);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.groupBoxCorrectingOperation);
            this.tabPageGeneral.Controls.Add(this.groupBoxAnalyzeOperation);
            this.tabPageGeneral.Controls.Add(this.groupBoxSelfTriggerThresholds);
            this.tabPageGeneral.Controls.Add(this.groupBoxFlagOperation);
            this.tabPageGeneral.Controls.Add(this.groupBoxSelfTriggerArea);
            this.tabPageGeneral.Controls.Add(this.groupBoxMode);
            this.tabPageGeneral.Controls.Add(this.groupBoxExtTriggerOptions);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBoxCorrectingOperation
            // 
            this.groupBoxCorrectingOperation.Controls.Add(this.checkBoxCorrectingAvoidDuringScan);
            resources.ApplyResources(this.groupBoxCorrectingOperation, "groupBoxCorrectingOperation");
            this.groupBoxCorrectingOperation.Name = "groupBoxCorrectingOperation";
            this.groupBoxCorrectingOperation.TabStop = false;
            // 
            // checkBoxCorrectingAvoidDuringScan
            // 
            resources.ApplyResources(this.checkBoxCorrectingAvoidDuringScan, "checkBoxCorrectingAvoidDuringScan");
            this.checkBoxCorrectingAvoidDuringScan.Name = "checkBoxCorrectingAvoidDuringScan";
            this.checkBoxCorrectingAvoidDuringScan.UseVisualStyleBackColor = true;
            this.checkBoxCorrectingAvoidDuringScan.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // groupBoxAnalyzeOperation
            // 
            this.groupBoxAnalyzeOperation.Controls.Add(this.checkBoxAnalyzeAvoidDuringScan);
            resources.ApplyResources(this.groupBoxAnalyzeOperation, "groupBoxAnalyzeOperation");
            this.groupBoxAnalyzeOperation.Name = "groupBoxAnalyzeOperation";
            this.groupBoxAnalyzeOperation.TabStop = false;
            // 
            // checkBoxAnalyzeAvoidDuringScan
            // 
            resources.ApplyResources(this.checkBoxAnalyzeAvoidDuringScan, "checkBoxAnalyzeAvoidDuringScan");
            this.checkBoxAnalyzeAvoidDuringScan.Name = "checkBoxAnalyzeAvoidDuringScan";
            this.checkBoxAnalyzeAvoidDuringScan.UseVisualStyleBackColor = true;
            this.checkBoxAnalyzeAvoidDuringScan.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // groupBoxSelfTriggerThresholds
            // 
            this.groupBoxSelfTriggerThresholds.Controls.Add(this.checkBoxSelfTriggerThresholdMax);
            this.groupBoxSelfTriggerThresholds.Controls.Add(this.checkBoxSelfTriggerThresholdMin);
            this.groupBoxSelfTriggerThresholds.Controls.Add(this.numericUpDownSelfTriggerThresholdMin);
            this.groupBoxSelfTriggerThresholds.Controls.Add(this.numericUpDownSelfTriggerThresholdMax);
            this.groupBoxSelfTriggerThresholds.Controls.Add(this.labelSelfTriggerThresholdsNote);
            this.groupBoxSelfTriggerThresholds.Controls.Add(this.labelSelfTriggerHoldoffTime);
            this.groupBoxSelfTriggerThresholds.Controls.Add(this.numericUpDownSelfTriggerHoldoffTime);
            resources.ApplyResources(this.groupBoxSelfTriggerThresholds, "groupBoxSelfTriggerThresholds");
            this.groupBoxSelfTriggerThresholds.Name = "groupBoxSelfTriggerThresholds";
            this.groupBoxSelfTriggerThresholds.TabStop = false;
            // 
            // checkBoxSelfTriggerThresholdMax
            // 
            resources.ApplyResources(this.checkBoxSelfTriggerThresholdMax, "checkBoxSelfTriggerThresholdMax");
            this.checkBoxSelfTriggerThresholdMax.Name = "checkBoxSelfTriggerThresholdMax";
            this.checkBoxSelfTriggerThresholdMax.UseVisualStyleBackColor = true;
            this.checkBoxSelfTriggerThresholdMax.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxSelfTriggerThresholdMin
            // 
            resources.ApplyResources(this.checkBoxSelfTriggerThresholdMin, "checkBoxSelfTriggerThresholdMin");
            this.checkBoxSelfTriggerThresholdMin.Name = "checkBoxSelfTriggerThresholdMin";
            this.checkBoxSelfTriggerThresholdMin.UseVisualStyleBackColor = true;
            this.checkBoxSelfTriggerThresholdMin.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // numericUpDownSelfTriggerThresholdMin
            // 
            this.numericUpDownSelfTriggerThresholdMin.DecimalPlaces = 1;
            this.numericUpDownSelfTriggerThresholdMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownSelfTriggerThresholdMin, "numericUpDownSelfTriggerThresholdMin");
            this.numericUpDownSelfTriggerThresholdMin.Name = "numericUpDownSelfTriggerThresholdMin";
            this.numericUpDownSelfTriggerThresholdMin.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // numericUpDownSelfTriggerThresholdMax
            // 
            this.numericUpDownSelfTriggerThresholdMax.DecimalPlaces = 1;
            this.numericUpDownSelfTriggerThresholdMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownSelfTriggerThresholdMax, "numericUpDownSelfTriggerThresholdMax");
            this.numericUpDownSelfTriggerThresholdMax.Name = "numericUpDownSelfTriggerThresholdMax";
            this.numericUpDownSelfTriggerThresholdMax.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // labelSelfTriggerThresholdsNote
            // 
            resources.ApplyResources(this.labelSelfTriggerThresholdsNote, "labelSelfTriggerThresholdsNote");
            this.labelSelfTriggerThresholdsNote.Name = "labelSelfTriggerThresholdsNote";
            // 
            // labelSelfTriggerHoldoffTime
            // 
            resources.ApplyResources(this.labelSelfTriggerHoldoffTime, "labelSelfTriggerHoldoffTime");
            this.labelSelfTriggerHoldoffTime.Name = "labelSelfTriggerHoldoffTime";
            // 
            // numericUpDownSelfTriggerHoldoffTime
            // 
            this.numericUpDownSelfTriggerHoldoffTime.DecimalPlaces = 1;
            this.numericUpDownSelfTriggerHoldoffTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownSelfTriggerHoldoffTime, "numericUpDownSelfTriggerHoldoffTime");
            this.numericUpDownSelfTriggerHoldoffTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpDownSelfTriggerHoldoffTime.Name = "numericUpDownSelfTriggerHoldoffTime";
            this.numericUpDownSelfTriggerHoldoffTime.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // groupBoxFlagOperation
            // 
            this.groupBoxFlagOperation.Controls.Add(this.checkBoxFlagAvoidDuringScan);
            this.groupBoxFlagOperation.Controls.Add(this.checkBoxFlagForceAfterScan);
            resources.ApplyResources(this.groupBoxFlagOperation, "groupBoxFlagOperation");
            this.groupBoxFlagOperation.Name = "groupBoxFlagOperation";
            this.groupBoxFlagOperation.TabStop = false;
            // 
            // checkBoxFlagAvoidDuringScan
            // 
            resources.ApplyResources(this.checkBoxFlagAvoidDuringScan, "checkBoxFlagAvoidDuringScan");
            this.checkBoxFlagAvoidDuringScan.Name = "checkBoxFlagAvoidDuringScan";
            this.checkBoxFlagAvoidDuringScan.UseVisualStyleBackColor = true;
            this.checkBoxFlagAvoidDuringScan.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxFlagForceAfterScan
            // 
            resources.ApplyResources(this.checkBoxFlagForceAfterScan, "checkBoxFlagForceAfterScan");
            this.checkBoxFlagForceAfterScan.Name = "checkBoxFlagForceAfterScan";
            this.checkBoxFlagForceAfterScan.UseVisualStyleBackColor = true;
            this.checkBoxFlagForceAfterScan.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // groupBoxSelfTriggerArea
            // 
            this.groupBoxSelfTriggerArea.Controls.Add(this.panelSetDefault);
            this.groupBoxSelfTriggerArea.Controls.Add(this.numericUpDownSelfTriggerRight);
            this.groupBoxSelfTriggerArea.Controls.Add(this.numericUpDownSelfTriggerBottom);
            this.groupBoxSelfTriggerArea.Controls.Add(this.labelSelfTriggerRight);
            this.groupBoxSelfTriggerArea.Controls.Add(this.labelSelfTriggerBottom);
            this.groupBoxSelfTriggerArea.Controls.Add(this.numericUpDownSelfTriggerLeft);
            this.groupBoxSelfTriggerArea.Controls.Add(this.labelSelfTriggerTop);
            this.groupBoxSelfTriggerArea.Controls.Add(this.numericUpDownSelfTriggerTop);
            this.groupBoxSelfTriggerArea.Controls.Add(this.labelSelfTriggerLeft);
            resources.ApplyResources(this.groupBoxSelfTriggerArea, "groupBoxSelfTriggerArea");
            this.groupBoxSelfTriggerArea.Name = "groupBoxSelfTriggerArea";
            this.groupBoxSelfTriggerArea.TabStop = false;
            // 
            // panelSetDefault
            // 
            this.panelSetDefault.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSetDefault.Controls.Add(this.menuStripSetDefaultSelfTriggerArea);
            resources.ApplyResources(this.panelSetDefault, "panelSetDefault");
            this.panelSetDefault.Name = "panelSetDefault";
            // 
            // menuStripSetDefaultSelfTriggerArea
            // 
            resources.ApplyResources(this.menuStripSetDefaultSelfTriggerArea, "menuStripSetDefaultSelfTriggerArea");
            this.menuStripSetDefaultSelfTriggerArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setDefaultToolStripMenuItem});
            this.menuStripSetDefaultSelfTriggerArea.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.menuStripSetDefaultSelfTriggerArea.Name = "menuStripSetDefaultSelfTriggerArea";
            // 
            // setDefaultToolStripMenuItem
            // 
            this.setDefaultToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemSelfTriggerAreaTop,
            this.ToolStripMenuItemSelfTriggerAreaBottom,
            this.ToolStripMenuItemSelfTriggerAreaLeft,
            this.ToolStripMenuItemSelfTriggerAreaRight,
            this.ToolStripMenuItemSelfTriggerAreaCenter,
            this.ToolStripMenuItemSelfTriggerAreaFull});
            resources.ApplyResources(this.setDefaultToolStripMenuItem, "setDefaultToolStripMenuItem");
            this.setDefaultToolStripMenuItem.Name = "setDefaultToolStripMenuItem";
            // 
            // ToolStripMenuItemSelfTriggerAreaTop
            // 
            this.ToolStripMenuItemSelfTriggerAreaTop.Name = "ToolStripMenuItemSelfTriggerAreaTop";
            resources.ApplyResources(this.ToolStripMenuItemSelfTriggerAreaTop, "ToolStripMenuItemSelfTriggerAreaTop");
            this.ToolStripMenuItemSelfTriggerAreaTop.Click += new System.EventHandler(this.ToolStripMenuItemSelfTriggerAreaTop_Click);
            // 
            // ToolStripMenuItemSelfTriggerAreaBottom
            // 
            this.ToolStripMenuItemSelfTriggerAreaBottom.Name = "ToolStripMenuItemSelfTriggerAreaBottom";
            resources.ApplyResources(this.ToolStripMenuItemSelfTriggerAreaBottom, "ToolStripMenuItemSelfTriggerAreaBottom");
            this.ToolStripMenuItemSelfTriggerAreaBottom.Click += new System.EventHandler(this.ToolStripMenuItemSelfTriggerAreaBottom_Click);
            // 
            // ToolStripMenuItemSelfTriggerAreaLeft
            // 
            this.ToolStripMenuItemSelfTriggerAreaLeft.Name = "ToolStripMenuItemSelfTriggerAreaLeft";
            resources.ApplyResources(this.ToolStripMenuItemSelfTriggerAreaLeft, "ToolStripMenuItemSelfTriggerAreaLeft");
            this.ToolStripMenuItemSelfTriggerAreaLeft.Click += new System.EventHandler(this.ToolStripMenuItemSelfTriggerAreaLeft_Click);
            // 
            // ToolStripMenuItemSelfTriggerAreaRight
            // 
            this.ToolStripMenuItemSelfTriggerAreaRight.Name = "ToolStripMenuItemSelfTriggerAreaRight";
            resources.ApplyResources(this.ToolStripMenuItemSelfTriggerAreaRight, "ToolStripMenuItemSelfTriggerAreaRight");
            this.ToolStripMenuItemSelfTriggerAreaRight.Click += new System.EventHandler(this.ToolStripMenuItemSelfTriggerAreaRight_Click);
            // 
            // ToolStripMenuItemSelfTriggerAreaCenter
            // 
            this.ToolStripMenuItemSelfTriggerAreaCenter.Name = "ToolStripMenuItemSelfTriggerAreaCenter";
            resources.ApplyResources(this.ToolStripMenuItemSelfTriggerAreaCenter, "ToolStripMenuItemSelfTriggerAreaCenter");
            this.ToolStripMenuItemSelfTriggerAreaCenter.Click += new System.EventHandler(this.ToolStripMenuItemSelfTriggerAreaCenter_Click);
            // 
            // ToolStripMenuItemSelfTriggerAreaFull
            // 
            this.ToolStripMenuItemSelfTriggerAreaFull.Name = "ToolStripMenuItemSelfTriggerAreaFull";
            resources.ApplyResources(this.ToolStripMenuItemSelfTriggerAreaFull, "ToolStripMenuItemSelfTriggerAreaFull");
            this.ToolStripMenuItemSelfTriggerAreaFull.Click += new System.EventHandler(this.ToolStripMenuItemSelfTriggerAreaFull_Click);
            // 
            // numericUpDownSelfTriggerRight
            // 
            resources.ApplyResources(this.numericUpDownSelfTriggerRight, "numericUpDownSelfTriggerRight");
            this.numericUpDownSelfTriggerRight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSelfTriggerRight.Name = "numericUpDownSelfTriggerRight";
            this.numericUpDownSelfTriggerRight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSelfTriggerRight.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // numericUpDownSelfTriggerBottom
            // 
            resources.ApplyResources(this.numericUpDownSelfTriggerBottom, "numericUpDownSelfTriggerBottom");
            this.numericUpDownSelfTriggerBottom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSelfTriggerBottom.Name = "numericUpDownSelfTriggerBottom";
            this.numericUpDownSelfTriggerBottom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSelfTriggerBottom.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // labelSelfTriggerRight
            // 
            resources.ApplyResources(this.labelSelfTriggerRight, "labelSelfTriggerRight");
            this.labelSelfTriggerRight.Name = "labelSelfTriggerRight";
            // 
            // labelSelfTriggerBottom
            // 
            resources.ApplyResources(this.labelSelfTriggerBottom, "labelSelfTriggerBottom");
            this.labelSelfTriggerBottom.Name = "labelSelfTriggerBottom";
            // 
            // numericUpDownSelfTriggerLeft
            // 
            resources.ApplyResources(this.numericUpDownSelfTriggerLeft, "numericUpDownSelfTriggerLeft");
            this.numericUpDownSelfTriggerLeft.Name = "numericUpDownSelfTriggerLeft";
            this.numericUpDownSelfTriggerLeft.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // labelSelfTriggerTop
            // 
            resources.ApplyResources(this.labelSelfTriggerTop, "labelSelfTriggerTop");
            this.labelSelfTriggerTop.Name = "labelSelfTriggerTop";
            // 
            // numericUpDownSelfTriggerTop
            // 
            resources.ApplyResources(this.numericUpDownSelfTriggerTop, "numericUpDownSelfTriggerTop");
            this.numericUpDownSelfTriggerTop.Name = "numericUpDownSelfTriggerTop";
            this.numericUpDownSelfTriggerTop.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // labelSelfTriggerLeft
            // 
            resources.ApplyResources(this.labelSelfTriggerLeft, "labelSelfTriggerLeft");
            this.labelSelfTriggerLeft.Name = "labelSelfTriggerLeft";
            // 
            // groupBoxExtTriggerOptions
            // 
            this.groupBoxExtTriggerOptions.Controls.Add(this.checkBoxExtTriggerAvoidRetrigger);
            this.groupBoxExtTriggerOptions.Controls.Add(this.numericUpDownExtTriggerDelay);
            this.groupBoxExtTriggerOptions.Controls.Add(this.labelExtTriggerDelay);
            resources.ApplyResources(this.groupBoxExtTriggerOptions, "groupBoxExtTriggerOptions");
            this.groupBoxExtTriggerOptions.Name = "groupBoxExtTriggerOptions";
            this.groupBoxExtTriggerOptions.TabStop = false;
            // 
            // checkBoxExtTriggerAvoidRetrigger
            // 
            resources.ApplyResources(this.checkBoxExtTriggerAvoidRetrigger, "checkBoxExtTriggerAvoidRetrigger");
            this.checkBoxExtTriggerAvoidRetrigger.Name = "checkBoxExtTriggerAvoidRetrigger";
            this.checkBoxExtTriggerAvoidRetrigger.UseVisualStyleBackColor = true;
            this.checkBoxExtTriggerAvoidRetrigger.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // numericUpDownExtTriggerDelay
            // 
            this.numericUpDownExtTriggerDelay.DecimalPlaces = 1;
            this.numericUpDownExtTriggerDelay.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownExtTriggerDelay, "numericUpDownExtTriggerDelay");
            this.numericUpDownExtTriggerDelay.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpDownExtTriggerDelay.Name = "numericUpDownExtTriggerDelay";
            this.numericUpDownExtTriggerDelay.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // labelExtTriggerDelay
            // 
            resources.ApplyResources(this.labelExtTriggerDelay, "labelExtTriggerDelay");
            this.labelExtTriggerDelay.Name = "labelExtTriggerDelay";
            // 
            // tabPageSource
            // 
            this.tabPageSource.Controls.Add(this.groupBoxSourceAutoDetect);
            this.tabPageSource.Controls.Add(this.groupBoxSourceDirection);
            this.tabPageSource.Controls.Add(this.groupBoxSourceLines);
            this.tabPageSource.Controls.Add(this.groupBoxSourcePoints);
            resources.ApplyResources(this.tabPageSource, "tabPageSource");
            this.tabPageSource.Name = "tabPageSource";
            this.tabPageSource.UseVisualStyleBackColor = true;
            // 
            // groupBoxSourceAutoDetect
            // 
            this.groupBoxSourceAutoDetect.Controls.Add(this.groupBoxSourceAutoDetectSlitLoc);
            this.groupBoxSourceAutoDetect.Controls.Add(this.groupBoxSourceAutoDetectSlitWidth);
            this.groupBoxSourceAutoDetect.Controls.Add(this.panelSourceAutoDetectAdvanced);
            this.groupBoxSourceAutoDetect.Controls.Add(this.labelSourceAutoDetect);
            this.groupBoxSourceAutoDetect.Controls.Add(this.checkBoxSlitAdvanced);
            this.groupBoxSourceAutoDetect.Controls.Add(this.buttonSourceAutoDetectToUserLine);
            this.groupBoxSourceAutoDetect.Controls.Add(this.buttonSourceAutoDetectReset);
            this.groupBoxSourceAutoDetect.Controls.Add(this.radioButtonAutoDetectAboveThreshold);
            this.groupBoxSourceAutoDetect.Controls.Add(this.radioButtonAutoDetectBelowThreshold);
            this.groupBoxSourceAutoDetect.Controls.Add(this.labelSourceAutoDetectThresholdUnit);
            this.groupBoxSourceAutoDetect.Controls.Add(this.numericUpDownSourceAutoDetectThreshold);
            resources.ApplyResources(this.groupBoxSourceAutoDetect, "groupBoxSourceAutoDetect");
            this.groupBoxSourceAutoDetect.Name = "groupBoxSourceAutoDetect";
            this.groupBoxSourceAutoDetect.TabStop = false;
            // 
            // groupBoxSourceAutoDetectSlitLoc
            // 
            this.groupBoxSourceAutoDetectSlitLoc.Controls.Add(this.numericUpDownSourceAutoDetectMinSlitLoc);
            this.groupBoxSourceAutoDetectSlitLoc.Controls.Add(this.numericUpDownSourceAutoDetectMaxSlitLoc);
            this.groupBoxSourceAutoDetectSlitLoc.Controls.Add(this.checkBoxSourceAutoDetectSlitLoc);
            this.groupBoxSourceAutoDetectSlitLoc.Controls.Add(this.labelSourceAutoDetectSlitLoc);
            resources.ApplyResources(this.groupBoxSourceAutoDetectSlitLoc, "groupBoxSourceAutoDetectSlitLoc");
            this.groupBoxSourceAutoDetectSlitLoc.Name = "groupBoxSourceAutoDetectSlitLoc";
            this.groupBoxSourceAutoDetectSlitLoc.TabStop = false;
            // 
            // numericUpDownSourceAutoDetectMinSlitLoc
            // 
            resources.ApplyResources(this.numericUpDownSourceAutoDetectMinSlitLoc, "numericUpDownSourceAutoDetectMinSlitLoc");
            this.numericUpDownSourceAutoDetectMinSlitLoc.Name = "numericUpDownSourceAutoDetectMinSlitLoc";
            this.numericUpDownSourceAutoDetectMinSlitLoc.ValueChanged += new System.EventHandler(this.numericUpDownSourceAutoDetectMinSlitLoc_ValueChanged);
            // 
            // numericUpDownSourceAutoDetectMaxSlitLoc
            // 
            resources.ApplyResources(this.numericUpDownSourceAutoDetectMaxSlitLoc, "numericUpDownSourceAutoDetectMaxSlitLoc");
            this.numericUpDownSourceAutoDetectMaxSlitLoc.Name = "numericUpDownSourceAutoDetectMaxSlitLoc";
            this.numericUpDownSourceAutoDetectMaxSlitLoc.ValueChanged += new System.EventHandler(this.numericUpDownSourceAutoDetectMaxSlitLoc_ValueChanged);
            // 
            // checkBoxSourceAutoDetectSlitLoc
            // 
            resources.ApplyResources(this.checkBoxSourceAutoDetectSlitLoc, "checkBoxSourceAutoDetectSlitLoc");
            this.checkBoxSourceAutoDetectSlitLoc.Name = "checkBoxSourceAutoDetectSlitLoc";
            this.checkBoxSourceAutoDetectSlitLoc.UseVisualStyleBackColor = true;
            this.checkBoxSourceAutoDetectSlitLoc.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // labelSourceAutoDetectSlitLoc
            // 
            resources.ApplyResources(this.labelSourceAutoDetectSlitLoc, "labelSourceAutoDetectSlitLoc");
            this.labelSourceAutoDetectSlitLoc.Name = "labelSourceAutoDetectSlitLoc";
            // 
            // groupBoxSourceAutoDetectSlitWidth
            // 
            this.groupBoxSourceAutoDetectSlitWidth.Controls.Add(this.numericUpDownSourceAutoDetectMinSlitWidth);
            this.groupBoxSourceAutoDetectSlitWidth.Controls.Add(this.numericUpDownSourceAutoDetectMaxSlitWidth);
            this.groupBoxSourceAutoDetectSlitWidth.Controls.Add(this.labelSourceAutoDetectAvgSlitWidth);
            this.groupBoxSourceAutoDetectSlitWidth.Controls.Add(this.labelSourceAutoDetectAvgSlitWidth1);
            this.groupBoxSourceAutoDetectSlitWidth.Controls.Add(this.labelSourceAutoDetectMinMaxSlitWidth1);
            this.groupBoxSourceAutoDetectSlitWidth.Controls.Add(this.labelSourceAutoDetectMinMaxSlitWidth);
            resources.ApplyResources(this.groupBoxSourceAutoDetectSlitWidth, "groupBoxSourceAutoDetectSlitWidth");
            this.groupBoxSourceAutoDetectSlitWidth.Name = "groupBoxSourceAutoDetectSlitWidth";
            this.groupBoxSourceAutoDetectSlitWidth.TabStop = false;
            // 
            // numericUpDownSourceAutoDetectMinSlitWidth
            // 
            resources.ApplyResources(this.numericUpDownSourceAutoDetectMinSlitWidth, "numericUpDownSourceAutoDetectMinSlitWidth");
            this.numericUpDownSourceAutoDetectMinSlitWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSourceAutoDetectMinSlitWidth.Name = "numericUpDownSourceAutoDetectMinSlitWidth";
            this.numericUpDownSourceAutoDetectMinSlitWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSourceAutoDetectMinSlitWidth.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // numericUpDownSourceAutoDetectMaxSlitWidth
            // 
            resources.ApplyResources(this.numericUpDownSourceAutoDetectMaxSlitWidth, "numericUpDownSourceAutoDetectMaxSlitWidth");
            this.numericUpDownSourceAutoDetectMaxSlitWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownSourceAutoDetectMaxSlitWidth.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownSourceAutoDetectMaxSlitWidth.Name = "numericUpDownSourceAutoDetectMaxSlitWidth";
            this.numericUpDownSourceAutoDetectMaxSlitWidth.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownSourceAutoDetectMaxSlitWidth.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // labelSourceAutoDetectAvgSlitWidth
            // 
            resources.ApplyResources(this.labelSourceAutoDetectAvgSlitWidth, "labelSourceAutoDetectAvgSlitWidth");
            this.labelSourceAutoDetectAvgSlitWidth.Name = "labelSourceAutoDetectAvgSlitWidth";
            // 
            // labelSourceAutoDetectAvgSlitWidth1
            // 
            this.labelSourceAutoDetectAvgSlitWidth1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelSourceAutoDetectAvgSlitWidth1, "labelSourceAutoDetectAvgSlitWidth1");
            this.labelSourceAutoDetectAvgSlitWidth1.Name = "labelSourceAutoDetectAvgSlitWidth1";
            // 
            // labelSourceAutoDetectMinMaxSlitWidth1
            // 
            resources.ApplyResources(this.labelSourceAutoDetectMinMaxSlitWidth1, "labelSourceAutoDetectMinMaxSlitWidth1");
            this.labelSourceAutoDetectMinMaxSlitWidth1.Name = "labelSourceAutoDetectMinMaxSlitWidth1";
            // 
            // labelSourceAutoDetectMinMaxSlitWidth
            // 
            resources.ApplyResources(this.labelSourceAutoDetectMinMaxSlitWidth, "labelSourceAutoDetectMinMaxSlitWidth");
            this.labelSourceAutoDetectMinMaxSlitWidth.Name = "labelSourceAutoDetectMinMaxSlitWidth";
            // 
            // panelSourceAutoDetectAdvanced
            // 
            this.panelSourceAutoDetectAdvanced.Controls.Add(this.labelSlitAngle_);
            this.panelSourceAutoDetectAdvanced.Controls.Add(this.labelSlitAngleVertLine);
            this.panelSourceAutoDetectAdvanced.Controls.Add(this.labelSlitAngleHorzLine);
            this.panelSourceAutoDetectAdvanced.Controls.Add(this.buttonAutoAdjustSlitAngle);
            resources.ApplyResources(this.panelSourceAutoDetectAdvanced, "panelSourceAutoDetectAdvanced");
            this.panelSourceAutoDetectAdvanced.Name = "panelSourceAutoDetectAdvanced";
            // 
            // labelSlitAngle_
            // 
            this.labelSlitAngle_.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelSlitAngle_, "labelSlitAngle_");
            this.labelSlitAngle_.Name = "labelSlitAngle_";
            // 
            // labelSlitAngleVertLine
            // 
            resources.ApplyResources(this.labelSlitAngleVertLine, "labelSlitAngleVertLine");
            this.labelSlitAngleVertLine.Name = "labelSlitAngleVertLine";
            // 
            // labelSlitAngleHorzLine
            // 
            resources.ApplyResources(this.labelSlitAngleHorzLine, "labelSlitAngleHorzLine");
            this.labelSlitAngleHorzLine.Name = "labelSlitAngleHorzLine";
            // 
            // buttonAutoAdjustSlitAngle
            // 
            resources.ApplyResources(this.buttonAutoAdjustSlitAngle, "buttonAutoAdjustSlitAngle");
            this.buttonAutoAdjustSlitAngle.Name = "buttonAutoAdjustSlitAngle";
            this.buttonAutoAdjustSlitAngle.UseVisualStyleBackColor = true;
            this.buttonAutoAdjustSlitAngle.Click += new System.EventHandler(this.buttonAutoAdjustSlitAngle_Click);
            // 
            // labelSourceAutoDetect
            // 
            resources.ApplyResources(this.labelSourceAutoDetect, "labelSourceAutoDetect");
            this.labelSourceAutoDetect.Name = "labelSourceAutoDetect";
            // 
            // checkBoxSlitAdvanced
            // 
            resources.ApplyResources(this.checkBoxSlitAdvanced, "checkBoxSlitAdvanced");
            this.checkBoxSlitAdvanced.Name = "checkBoxSlitAdvanced";
            this.checkBoxSlitAdvanced.UseVisualStyleBackColor = true;
            this.checkBoxSlitAdvanced.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // buttonSourceAutoDetectToUserLine
            // 
            resources.ApplyResources(this.buttonSourceAutoDetectToUserLine, "buttonSourceAutoDetectToUserLine");
            this.buttonSourceAutoDetectToUserLine.Name = "buttonSourceAutoDetectToUserLine";
            this.buttonSourceAutoDetectToUserLine.UseVisualStyleBackColor = true;
            this.buttonSourceAutoDetectToUserLine.Click += new System.EventHandler(this.buttonSourceAutoDetectToUserLine_Click);
            // 
            // buttonSourceAutoDetectReset
            // 
            resources.ApplyResources(this.buttonSourceAutoDetectReset, "buttonSourceAutoDetectReset");
            this.buttonSourceAutoDetectReset.Name = "buttonSourceAutoDetectReset";
            this.buttonSourceAutoDetectReset.UseVisualStyleBackColor = true;
            this.buttonSourceAutoDetectReset.Click += new System.EventHandler(this.buttonSourceAutoDetectReset_Click);
            // 
            // radioButtonAutoDetectAboveThreshold
            // 
            resources.ApplyResources(this.radioButtonAutoDetectAboveThreshold, "radioButtonAutoDetectAboveThreshold");
            this.radioButtonAutoDetectAboveThreshold.Name = "radioButtonAutoDetectAboveThreshold";
            this.radioButtonAutoDetectAboveThreshold.TabStop = true;
            this.radioButtonAutoDetectAboveThreshold.UseVisualStyleBackColor = true;
            this.radioButtonAutoDetectAboveThreshold.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonAutoDetectBelowThreshold
            // 
            resources.ApplyResources(this.radioButtonAutoDetectBelowThreshold, "radioButtonAutoDetectBelowThreshold");
            this.radioButtonAutoDetectBelowThreshold.Name = "radioButtonAutoDetectBelowThreshold";
            this.radioButtonAutoDetectBelowThreshold.TabStop = true;
            this.radioButtonAutoDetectBelowThreshold.UseVisualStyleBackColor = true;
            this.radioButtonAutoDetectBelowThreshold.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // labelSourceAutoDetectThresholdUnit
            // 
            resources.ApplyResources(this.labelSourceAutoDetectThresholdUnit, "labelSourceAutoDetectThresholdUnit");
            this.labelSourceAutoDetectThresholdUnit.Name = "labelSourceAutoDetectThresholdUnit";
            // 
            // numericUpDownSourceAutoDetectThreshold
            // 
            this.numericUpDownSourceAutoDetectThreshold.DecimalPlaces = 1;
            this.numericUpDownSourceAutoDetectThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownSourceAutoDetectThreshold, "numericUpDownSourceAutoDetectThreshold");
            this.numericUpDownSourceAutoDetectThreshold.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericUpDownSourceAutoDetectThreshold.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.numericUpDownSourceAutoDetectThreshold.Name = "numericUpDownSourceAutoDetectThreshold";
            this.numericUpDownSourceAutoDetectThreshold.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // groupBoxSourcePoints
            // 
            this.groupBoxSourcePoints.Controls.Add(this.labelSourceAuxPointsMode);
            this.groupBoxSourcePoints.Controls.Add(this.radioButtonSourceAuxPointsModeSplines);
            this.groupBoxSourcePoints.Controls.Add(this.radioButtonSourceAuxPointsModeLines);
            this.groupBoxSourcePoints.Controls.Add(this.labelSourceUseAuxPoints);
            this.groupBoxSourcePoints.Controls.Add(this.buttonSourceAuxPointAdd);
            this.groupBoxSourcePoints.Controls.Add(this.buttonSourceAuxPointRemove);
            this.groupBoxSourcePoints.Controls.Add(this.listBoxSourceAuxPoints);
            this.groupBoxSourcePoints.Controls.Add(this.textBoxLinescannerAngle);
            this.groupBoxSourcePoints.Controls.Add(this.textBoxLinescannerPixels);
            this.groupBoxSourcePoints.Controls.Add(this.numericUpDownSourceAuxPointY);
            this.groupBoxSourcePoints.Controls.Add(this.numericUpDownSourceP1Y);
            this.groupBoxSourcePoints.Controls.Add(this.numericUpDownSourceP2Y);
            this.groupBoxSourcePoints.Controls.Add(this.labelSourcePointX);
            this.groupBoxSourcePoints.Controls.Add(this.labelSourcePointY);
            this.groupBoxSourcePoints.Controls.Add(this.numericUpDownSourceAuxPointX);
            this.groupBoxSourcePoints.Controls.Add(this.numericUpDownSourceP1X);
            this.groupBoxSourcePoints.Controls.Add(this.labelLinescannerAngle);
            this.groupBoxSourcePoints.Controls.Add(this.labelLinescannerPixels);
            this.groupBoxSourcePoints.Controls.Add(this.labelSourceP2);
            this.groupBoxSourcePoints.Controls.Add(this.numericUpDownSourceP2X);
            this.groupBoxSourcePoints.Controls.Add(this.labelSourceP1);
            resources.ApplyResources(this.groupBoxSourcePoints, "groupBoxSourcePoints");
            this.groupBoxSourcePoints.Name = "groupBoxSourcePoints";
            this.groupBoxSourcePoints.TabStop = false;
            // 
            // labelSourceAuxPointsMode
            // 
            resources.ApplyResources(this.labelSourceAuxPointsMode, "labelSourceAuxPointsMode");
            this.labelSourceAuxPointsMode.Name = "labelSourceAuxPointsMode";
            // 
            // radioButtonSourceAuxPointsModeSplines
            // 
            resources.ApplyResources(this.radioButtonSourceAuxPointsModeSplines, "radioButtonSourceAuxPointsModeSplines");
            this.radioButtonSourceAuxPointsModeSplines.Name = "radioButtonSourceAuxPointsModeSplines";
            this.radioButtonSourceAuxPointsModeSplines.TabStop = true;
            this.radioButtonSourceAuxPointsModeSplines.UseVisualStyleBackColor = true;
            this.radioButtonSourceAuxPointsModeSplines.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonSourceAuxPointsModeLines
            // 
            resources.ApplyResources(this.radioButtonSourceAuxPointsModeLines, "radioButtonSourceAuxPointsModeLines");
            this.radioButtonSourceAuxPointsModeLines.Name = "radioButtonSourceAuxPointsModeLines";
            this.radioButtonSourceAuxPointsModeLines.TabStop = true;
            this.radioButtonSourceAuxPointsModeLines.UseVisualStyleBackColor = true;
            this.radioButtonSourceAuxPointsModeLines.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // labelSourceUseAuxPoints
            // 
            resources.ApplyResources(this.labelSourceUseAuxPoints, "labelSourceUseAuxPoints");
            this.labelSourceUseAuxPoints.Name = "labelSourceUseAuxPoints";
            // 
            // buttonSourceAuxPointAdd
            // 
            resources.ApplyResources(this.buttonSourceAuxPointAdd, "buttonSourceAuxPointAdd");
            this.buttonSourceAuxPointAdd.Name = "buttonSourceAuxPointAdd";
            this.buttonSourceAuxPointAdd.UseVisualStyleBackColor = true;
            this.buttonSourceAuxPointAdd.Click += new System.EventHandler(this.buttonSourceAuxPointAdd_Click);
            // 
            // buttonSourceAuxPointRemove
            // 
            resources.ApplyResources(this.buttonSourceAuxPointRemove, "buttonSourceAuxPointRemove");
            this.buttonSourceAuxPointRemove.Name = "buttonSourceAuxPointRemove";
            this.buttonSourceAuxPointRemove.UseVisualStyleBackColor = true;
            this.buttonSourceAuxPointRemove.Click += new System.EventHandler(this.buttonSourceAuxPointRemove_Click);
            // 
            // listBoxSourceAuxPoints
            // 
            this.listBoxSourceAuxPoints.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxSourceAuxPoints, "listBoxSourceAuxPoints");
            this.listBoxSourceAuxPoints.Name = "listBoxSourceAuxPoints";
            this.listBoxSourceAuxPoints.SelectedIndexChanged += new System.EventHandler(this.listBoxSourceAuxPoints_SelectedIndexChanged);
            // 
            // textBoxLinescannerAngle
            // 
            resources.ApplyResources(this.textBoxLinescannerAngle, "textBoxLinescannerAngle");
            this.textBoxLinescannerAngle.Name = "textBoxLinescannerAngle";
            this.textBoxLinescannerAngle.ReadOnly = true;
            // 
            // textBoxLinescannerPixels
            // 
            resources.ApplyResources(this.textBoxLinescannerPixels, "textBoxLinescannerPixels");
            this.textBoxLinescannerPixels.Name = "textBoxLinescannerPixels";
            this.textBoxLinescannerPixels.ReadOnly = true;
            // 
            // numericUpDownSourceAuxPointY
            // 
            resources.ApplyResources(this.numericUpDownSourceAuxPointY, "numericUpDownSourceAuxPointY");
            this.numericUpDownSourceAuxPointY.Name = "numericUpDownSourceAuxPointY";
            this.numericUpDownSourceAuxPointY.ValueChanged += new System.EventHandler(this.numericUpDownSourceAuxPoint_ValueChanged);
            // 
            // numericUpDownSourceP1Y
            // 
            resources.ApplyResources(this.numericUpDownSourceP1Y, "numericUpDownSourceP1Y");
            this.numericUpDownSourceP1Y.Name = "numericUpDownSourceP1Y";
            this.numericUpDownSourceP1Y.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged_Delayed);
            // 
            // numericUpDownSourceP2Y
            // 
            resources.ApplyResources(this.numericUpDownSourceP2Y, "numericUpDownSourceP2Y");
            this.numericUpDownSourceP2Y.Name = "numericUpDownSourceP2Y";
            this.numericUpDownSourceP2Y.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged_Delayed);
            // 
            // labelSourcePointX
            // 
            resources.ApplyResources(this.labelSourcePointX, "labelSourcePointX");
            this.labelSourcePointX.Name = "labelSourcePointX";
            // 
            // labelSourcePointY
            // 
            resources.ApplyResources(this.labelSourcePointY, "labelSourcePointY");
            this.labelSourcePointY.Name = "labelSourcePointY";
            // 
            // numericUpDownSourceAuxPointX
            // 
            resources.ApplyResources(this.numericUpDownSourceAuxPointX, "numericUpDownSourceAuxPointX");
            this.numericUpDownSourceAuxPointX.Name = "numericUpDownSourceAuxPointX";
            this.numericUpDownSourceAuxPointX.ValueChanged += new System.EventHandler(this.numericUpDownSourceAuxPoint_ValueChanged);
            // 
            // numericUpDownSourceP1X
            // 
            resources.ApplyResources(this.numericUpDownSourceP1X, "numericUpDownSourceP1X");
            this.numericUpDownSourceP1X.Name = "numericUpDownSourceP1X";
            this.numericUpDownSourceP1X.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged_Delayed);
            // 
            // labelLinescannerAngle
            // 
            resources.ApplyResources(this.labelLinescannerAngle, "labelLinescannerAngle");
            this.labelLinescannerAngle.Name = "labelLinescannerAngle";
            // 
            // labelLinescannerPixels
            // 
            resources.ApplyResources(this.labelLinescannerPixels, "labelLinescannerPixels");
            this.labelLinescannerPixels.Name = "labelLinescannerPixels";
            // 
            // labelSourceP2
            // 
            resources.ApplyResources(this.labelSourceP2, "labelSourceP2");
            this.labelSourceP2.Name = "labelSourceP2";
            // 
            // numericUpDownSourceP2X
            // 
            resources.ApplyResources(this.numericUpDownSourceP2X, "numericUpDownSourceP2X");
            this.numericUpDownSourceP2X.Name = "numericUpDownSourceP2X";
            this.numericUpDownSourceP2X.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged_Delayed);
            // 
            // labelSourceP1
            // 
            resources.ApplyResources(this.labelSourceP1, "labelSourceP1");
            this.labelSourceP1.Name = "labelSourceP1";
            // 
            // tabPagePresentation
            // 
            this.tabPagePresentation.Controls.Add(this.groupBoxPresentation);
            this.tabPagePresentation.Controls.Add(this.checkBoxKeepAspectRatio);
            this.tabPagePresentation.Controls.Add(this.groupBoxPresentationDirection);
            resources.ApplyResources(this.tabPagePresentation, "tabPagePresentation");
            this.tabPagePresentation.Name = "tabPagePresentation";
            this.tabPagePresentation.UseVisualStyleBackColor = true;
            // 
            // groupBoxPresentation
            // 
            this.groupBoxPresentation.Controls.Add(this.panelPresentKeepPixels);
            this.groupBoxPresentation.Controls.Add(this.panelPresentUserTime);
            this.groupBoxPresentation.Controls.Add(this.panelPresentLinerate);
            this.groupBoxPresentation.Controls.Add(this.panelPresentAutoSync);
            this.groupBoxPresentation.Controls.Add(this.panelPresentPrecarriage);
            this.groupBoxPresentation.Controls.Add(this.panelPresentLineCount);
            this.groupBoxPresentation.Controls.Add(this.panelPresentFeedrate);
            this.groupBoxPresentation.Controls.Add(this.panelPresentTime);
            this.groupBoxPresentation.Controls.Add(this.panelPresentLength);
            this.groupBoxPresentation.Controls.Add(this.panelPresentWidth);
            this.groupBoxPresentation.Controls.Add(this.panelMode);
            resources.ApplyResources(this.groupBoxPresentation, "groupBoxPresentation");
            this.groupBoxPresentation.Name = "groupBoxPresentation";
            this.groupBoxPresentation.TabStop = false;
            // 
            // panelPresentKeepPixels
            // 
            this.panelPresentKeepPixels.Controls.Add(this.checkBoxKeepPixels);
            resources.ApplyResources(this.panelPresentKeepPixels, "panelPresentKeepPixels");
            this.panelPresentKeepPixels.Name = "panelPresentKeepPixels";
            // 
            // checkBoxKeepPixels
            // 
            resources.ApplyResources(this.checkBoxKeepPixels, "checkBoxKeepPixels");
            this.checkBoxKeepPixels.Name = "checkBoxKeepPixels";
            this.checkBoxKeepPixels.UseVisualStyleBackColor = true;
            this.checkBoxKeepPixels.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // panelPresentUserTime
            // 
            this.panelPresentUserTime.Controls.Add(this.checkBoxUserTime);
            this.panelPresentUserTime.Controls.Add(this.labelUserTimeUnit);
            this.panelPresentUserTime.Controls.Add(this.numericUpDownUserTime);
            resources.ApplyResources(this.panelPresentUserTime, "panelPresentUserTime");
            this.panelPresentUserTime.Name = "panelPresentUserTime";
            // 
            // checkBoxUserTime
            // 
            resources.ApplyResources(this.checkBoxUserTime, "checkBoxUserTime");
            this.checkBoxUserTime.Name = "checkBoxUserTime";
            this.checkBoxUserTime.UseVisualStyleBackColor = false;
            this.checkBoxUserTime.CheckedChanged += new System.EventHandler(this.Presentation_ValueChanged);
            // 
            // labelUserTimeUnit
            // 
            resources.ApplyResources(this.labelUserTimeUnit, "labelUserTimeUnit");
            this.labelUserTimeUnit.Name = "labelUserTimeUnit";
            // 
            // numericUpDownUserTime
            // 
            this.numericUpDownUserTime.DecimalPlaces = 1;
            this.numericUpDownUserTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownUserTime, "numericUpDownUserTime");
            this.numericUpDownUserTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpDownUserTime.Name = "numericUpDownUserTime";
            this.numericUpDownUserTime.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownUserTime.ValueChanged += new System.EventHandler(this.Presentation_ValueChanged);
            // 
            // panelPresentLinerate
            // 
            this.panelPresentLinerate.Controls.Add(this.labelHistoryLinerate);
            this.panelPresentLinerate.Controls.Add(this.labelHistoryLinerateUnit);
            this.panelPresentLinerate.Controls.Add(this.numericUpDownLineRate);
            this.panelPresentLinerate.Controls.Add(this.labelHistoryLinerateNote);
            resources.ApplyResources(this.panelPresentLinerate, "panelPresentLinerate");
            this.panelPresentLinerate.Name = "panelPresentLinerate";
            // 
            // labelHistoryLinerate
            // 
            resources.ApplyResources(this.labelHistoryLinerate, "labelHistoryLinerate");
            this.labelHistoryLinerate.Name = "labelHistoryLinerate";
            // 
            // labelHistoryLinerateUnit
            // 
            resources.ApplyResources(this.labelHistoryLinerateUnit, "labelHistoryLinerateUnit");
            this.labelHistoryLinerateUnit.Name = "labelHistoryLinerateUnit";
            // 
            // numericUpDownLineRate
            // 
            this.numericUpDownLineRate.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownLineRate, "numericUpDownLineRate");
            this.numericUpDownLineRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLineRate.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownLineRate.Name = "numericUpDownLineRate";
            this.numericUpDownLineRate.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownLineRate.ValueChanged += new System.EventHandler(this.Presentation_ValueChanged);
            // 
            // labelHistoryLinerateNote
            // 
            resources.ApplyResources(this.labelHistoryLinerateNote, "labelHistoryLinerateNote");
            this.labelHistoryLinerateNote.ForeColor = System.Drawing.Color.Red;
            this.labelHistoryLinerateNote.Name = "labelHistoryLinerateNote";
            // 
            // panelPresentAutoSync
            // 
            this.panelPresentAutoSync.Controls.Add(this.checkBoxHistoryTimeAutoSync);
            resources.ApplyResources(this.panelPresentAutoSync, "panelPresentAutoSync");
            this.panelPresentAutoSync.Name = "panelPresentAutoSync";
            // 
            // panelPresentPrecarriage
            // 
            this.panelPresentPrecarriage.Controls.Add(this.numericUpDownPrecarriageLines);
            this.panelPresentPrecarriage.Controls.Add(this.labelPrecarriageLinesUnit);
            this.panelPresentPrecarriage.Controls.Add(this.labelPrecarriageLength);
            this.panelPresentPrecarriage.Controls.Add(this.numericUpDownPrecarriageLength);
            this.panelPresentPrecarriage.Controls.Add(this.labelPrecarriageLengthUnit);
            resources.ApplyResources(this.panelPresentPrecarriage, "panelPresentPrecarriage");
            this.panelPresentPrecarriage.Name = "panelPresentPrecarriage";
            // 
            // numericUpDownPrecarriageLines
            // 
            resources.ApplyResources(this.numericUpDownPrecarriageLines, "numericUpDownPrecarriageLines");
            this.numericUpDownPrecarriageLines.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownPrecarriageLines.Name = "numericUpDownPrecarriageLines";
            this.numericUpDownPrecarriageLines.ValueChanged += new System.EventHandler(this.Presentation_ValueChanged);
            // 
            // labelPrecarriageLinesUnit
            // 
            resources.ApplyResources(this.labelPrecarriageLinesUnit, "labelPrecarriageLinesUnit");
            this.labelPrecarriageLinesUnit.Name = "labelPrecarriageLinesUnit";
            // 
            // labelPrecarriageLength
            // 
            resources.ApplyResources(this.labelPrecarriageLength, "labelPrecarriageLength");
            this.labelPrecarriageLength.Name = "labelPrecarriageLength";
            // 
            // numericUpDownPrecarriageLength
            // 
            this.numericUpDownPrecarriageLength.DecimalPlaces = 3;
            this.numericUpDownPrecarriageLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numericUpDownPrecarriageLength, "numericUpDownPrecarriageLength");
            this.numericUpDownPrecarriageLength.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numericUpDownPrecarriageLength.Name = "numericUpDownPrecarriageLength";
            this.numericUpDownPrecarriageLength.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownPrecarriageLength.ValueChanged += new System.EventHandler(this.Presentation_ValueChanged);
            // 
            // labelPrecarriageLengthUnit
            // 
            resources.ApplyResources(this.labelPrecarriageLengthUnit, "labelPrecarriageLengthUnit");
            this.labelPrecarriageLengthUnit.Name = "labelPrecarriageLengthUnit";
            // 
            // panelPresentLineCount
            // 
            this.panelPresentLineCount.Controls.Add(this.labelFixedLinecount);
            this.panelPresentLineCount.Controls.Add(this.numericUpDownHistoryLines);
            this.panelPresentLineCount.Controls.Add(this.labelFixedLinecountUnit);
            resources.ApplyResources(this.panelPresentLineCount, "panelPresentLineCount");
            this.panelPresentLineCount.Name = "panelPresentLineCount";
            // 
            // labelFixedLinecount
            // 
            resources.ApplyResources(this.labelFixedLinecount, "labelFixedLinecount");
            this.labelFixedLinecount.Name = "labelFixedLinecount";
            // 
            // labelFixedLinecountUnit
            // 
            resources.ApplyResources(this.labelFixedLinecountUnit, "labelFixedLinecountUnit");
            this.labelFixedLinecountUnit.Name = "labelFixedLinecountUnit";
            // 
            // panelPresentFeedrate
            // 
            this.panelPresentFeedrate.Controls.Add(this.labelFeedrate);
            this.panelPresentFeedrate.Controls.Add(this.numericUpDownFeedrate);
            this.panelPresentFeedrate.Controls.Add(this.labelFeedrateUnit);
            resources.ApplyResources(this.panelPresentFeedrate, "panelPresentFeedrate");
            this.panelPresentFeedrate.Name = "panelPresentFeedrate";
            // 
            // labelFeedrate
            // 
            resources.ApplyResources(this.labelFeedrate, "labelFeedrate");
            this.labelFeedrate.Name = "labelFeedrate";
            // 
            // numericUpDownFeedrate
            // 
            this.numericUpDownFeedrate.DecimalPlaces = 3;
            this.numericUpDownFeedrate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numericUpDownFeedrate, "numericUpDownFeedrate");
            this.numericUpDownFeedrate.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownFeedrate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownFeedrate.Name = "numericUpDownFeedrate";
            this.numericUpDownFeedrate.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownFeedrate.ValueChanged += new System.EventHandler(this.Presentation_ValueChanged);
            // 
            // labelFeedrateUnit
            // 
            resources.ApplyResources(this.labelFeedrateUnit, "labelFeedrateUnit");
            this.labelFeedrateUnit.Name = "labelFeedrateUnit";
            // 
            // panelPresentTime
            // 
            this.panelPresentTime.Controls.Add(this.labelScanTimeUnit);
            this.panelPresentTime.Controls.Add(this.labelScanTime);
            this.panelPresentTime.Controls.Add(this.numericUpDownScanTime);
            resources.ApplyResources(this.panelPresentTime, "panelPresentTime");
            this.panelPresentTime.Name = "panelPresentTime";
            // 
            // labelScanTimeUnit
            // 
            resources.ApplyResources(this.labelScanTimeUnit, "labelScanTimeUnit");
            this.labelScanTimeUnit.Name = "labelScanTimeUnit";
            // 
            // panelPresentLength
            // 
            this.panelPresentLength.Controls.Add(this.labelScanLength);
            this.panelPresentLength.Controls.Add(this.labelScanLengthUnit);
            this.panelPresentLength.Controls.Add(this.numericUpDownScanLength);
            resources.ApplyResources(this.panelPresentLength, "panelPresentLength");
            this.panelPresentLength.Name = "panelPresentLength";
            // 
            // labelScanLength
            // 
            resources.ApplyResources(this.labelScanLength, "labelScanLength");
            this.labelScanLength.Name = "labelScanLength";
            // 
            // labelScanLengthUnit
            // 
            resources.ApplyResources(this.labelScanLengthUnit, "labelScanLengthUnit");
            this.labelScanLengthUnit.Name = "labelScanLengthUnit";
            // 
            // numericUpDownScanLength
            // 
            this.numericUpDownScanLength.DecimalPlaces = 2;
            this.numericUpDownScanLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownScanLength, "numericUpDownScanLength");
            this.numericUpDownScanLength.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpDownScanLength.Name = "numericUpDownScanLength";
            this.numericUpDownScanLength.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownScanLength.ValueChanged += new System.EventHandler(this.Presentation_ValueChanged);
            // 
            // panelPresentWidth
            // 
            this.panelPresentWidth.Controls.Add(this.labelWidthOfLineUnit);
            this.panelPresentWidth.Controls.Add(this.labelWidthOfLine);
            this.panelPresentWidth.Controls.Add(this.numericUpDownWidthOfLine);
            resources.ApplyResources(this.panelPresentWidth, "panelPresentWidth");
            this.panelPresentWidth.Name = "panelPresentWidth";
            // 
            // labelWidthOfLineUnit
            // 
            resources.ApplyResources(this.labelWidthOfLineUnit, "labelWidthOfLineUnit");
            this.labelWidthOfLineUnit.Name = "labelWidthOfLineUnit";
            // 
            // labelWidthOfLine
            // 
            resources.ApplyResources(this.labelWidthOfLine, "labelWidthOfLine");
            this.labelWidthOfLine.Name = "labelWidthOfLine";
            // 
            // numericUpDownWidthOfLine
            // 
            this.numericUpDownWidthOfLine.DecimalPlaces = 2;
            this.numericUpDownWidthOfLine.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownWidthOfLine, "numericUpDownWidthOfLine");
            this.numericUpDownWidthOfLine.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownWidthOfLine.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownWidthOfLine.Name = "numericUpDownWidthOfLine";
            this.numericUpDownWidthOfLine.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownWidthOfLine.ValueChanged += new System.EventHandler(this.Presentation_ValueChanged);
            // 
            // panelMode
            // 
            this.panelMode.Controls.Add(this.radioButtonPresentModeFixedLinecount);
            this.panelMode.Controls.Add(this.radioButtonPresentModeLengthWidth);
            this.panelMode.Controls.Add(this.labelPresentationUnit);
            this.panelMode.Controls.Add(this.textBoxPresentationUnit);
            this.panelMode.Controls.Add(this.labelPresentationMode);
            resources.ApplyResources(this.panelMode, "panelMode");
            this.panelMode.Name = "panelMode";
            // 
            // radioButtonPresentModeFixedLinecount
            // 
            resources.ApplyResources(this.radioButtonPresentModeFixedLinecount, "radioButtonPresentModeFixedLinecount");
            this.radioButtonPresentModeFixedLinecount.Name = "radioButtonPresentModeFixedLinecount";
            this.radioButtonPresentModeFixedLinecount.TabStop = true;
            this.radioButtonPresentModeFixedLinecount.UseVisualStyleBackColor = true;
            this.radioButtonPresentModeFixedLinecount.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonPresentModeLengthWidth
            // 
            resources.ApplyResources(this.radioButtonPresentModeLengthWidth, "radioButtonPresentModeLengthWidth");
            this.radioButtonPresentModeLengthWidth.Name = "radioButtonPresentModeLengthWidth";
            this.radioButtonPresentModeLengthWidth.TabStop = true;
            this.radioButtonPresentModeLengthWidth.UseVisualStyleBackColor = true;
            this.radioButtonPresentModeLengthWidth.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // labelPresentationUnit
            // 
            resources.ApplyResources(this.labelPresentationUnit, "labelPresentationUnit");
            this.labelPresentationUnit.Name = "labelPresentationUnit";
            // 
            // textBoxPresentationUnit
            // 
            resources.ApplyResources(this.textBoxPresentationUnit, "textBoxPresentationUnit");
            this.textBoxPresentationUnit.Name = "textBoxPresentationUnit";
            this.textBoxPresentationUnit.TextChanged += new System.EventHandler(this.textBoxPresentationUnit_TextChanged);
            // 
            // labelPresentationMode
            // 
            resources.ApplyResources(this.labelPresentationMode, "labelPresentationMode");
            this.labelPresentationMode.Name = "labelPresentationMode";
            // 
            // tabPageSnapshots
            // 
            this.tabPageSnapshots.Controls.Add(this.groupBoxAutoSnapshots);
            resources.ApplyResources(this.tabPageSnapshots, "tabPageSnapshots");
            this.tabPageSnapshots.Name = "tabPageSnapshots";
            this.tabPageSnapshots.UseVisualStyleBackColor = true;
            // 
            // groupBoxAutoSnapshots
            // 
            this.groupBoxAutoSnapshots.Controls.Add(this.labelAutoSnapshot);
            this.groupBoxAutoSnapshots.Controls.Add(this.checkBoxSnapshotsWhilePlaying);
            this.groupBoxAutoSnapshots.Controls.Add(this.checkBoxSnapshotsWhileRecording);
            this.groupBoxAutoSnapshots.Controls.Add(this.checkBoxSnapshotsWithCompleteLinescansOnly);
            this.groupBoxAutoSnapshots.Controls.Add(this.checkBoxAutoSnapshot);
            this.groupBoxAutoSnapshots.Controls.Add(this.numericUpDownAutoSnapshot);
            resources.ApplyResources(this.groupBoxAutoSnapshots, "groupBoxAutoSnapshots");
            this.groupBoxAutoSnapshots.Name = "groupBoxAutoSnapshots";
            this.groupBoxAutoSnapshots.TabStop = false;
            // 
            // labelAutoSnapshot
            // 
            resources.ApplyResources(this.labelAutoSnapshot, "labelAutoSnapshot");
            this.labelAutoSnapshot.Name = "labelAutoSnapshot";
            // 
            // checkBoxSnapshotsWhilePlaying
            // 
            resources.ApplyResources(this.checkBoxSnapshotsWhilePlaying, "checkBoxSnapshotsWhilePlaying");
            this.checkBoxSnapshotsWhilePlaying.Name = "checkBoxSnapshotsWhilePlaying";
            this.checkBoxSnapshotsWhilePlaying.UseVisualStyleBackColor = true;
            this.checkBoxSnapshotsWhilePlaying.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxSnapshotsWhileRecording
            // 
            resources.ApplyResources(this.checkBoxSnapshotsWhileRecording, "checkBoxSnapshotsWhileRecording");
            this.checkBoxSnapshotsWhileRecording.Name = "checkBoxSnapshotsWhileRecording";
            this.checkBoxSnapshotsWhileRecording.UseVisualStyleBackColor = true;
            this.checkBoxSnapshotsWhileRecording.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxSnapshotsWithCompleteLinescansOnly
            // 
            resources.ApplyResources(this.checkBoxSnapshotsWithCompleteLinescansOnly, "checkBoxSnapshotsWithCompleteLinescansOnly");
            this.checkBoxSnapshotsWithCompleteLinescansOnly.Name = "checkBoxSnapshotsWithCompleteLinescansOnly";
            this.checkBoxSnapshotsWithCompleteLinescansOnly.UseVisualStyleBackColor = true;
            this.checkBoxSnapshotsWithCompleteLinescansOnly.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxAutoSnapshot
            // 
            resources.ApplyResources(this.checkBoxAutoSnapshot, "checkBoxAutoSnapshot");
            this.checkBoxAutoSnapshot.Name = "checkBoxAutoSnapshot";
            this.checkBoxAutoSnapshot.UseVisualStyleBackColor = true;
            this.checkBoxAutoSnapshot.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // numericUpDownAutoSnapshot
            // 
            resources.ApplyResources(this.numericUpDownAutoSnapshot, "numericUpDownAutoSnapshot");
            this.numericUpDownAutoSnapshot.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownAutoSnapshot.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownAutoSnapshot.Name = "numericUpDownAutoSnapshot";
            this.numericUpDownAutoSnapshot.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownAutoSnapshot.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // tabPageSightingView
            // 
            this.tabPageSightingView.Controls.Add(this.groupBoxSightingView);
            resources.ApplyResources(this.tabPageSightingView, "tabPageSightingView");
            this.tabPageSightingView.Name = "tabPageSightingView";
            this.tabPageSightingView.UseVisualStyleBackColor = true;
            // 
            // groupBoxSightingView
            // 
            this.groupBoxSightingView.Controls.Add(this.groupBoxAltTempRangeScaleSV);
            this.groupBoxSightingView.Controls.Add(this.checkBoxShowSelfTriggerRect);
            this.groupBoxSightingView.Controls.Add(this.checkBoxShowSlit);
            this.groupBoxSightingView.Controls.Add(this.checkBoxShowSourceLinesRect);
            this.groupBoxSightingView.Controls.Add(this.checkBoxAltTempRangeScaleSV);
            this.groupBoxSightingView.Controls.Add(this.checkBoxAltTempRangeSV);
            this.groupBoxSightingView.Controls.Add(this.comboBoxAltTempRangeSV);
            resources.ApplyResources(this.groupBoxSightingView, "groupBoxSightingView");
            this.groupBoxSightingView.Name = "groupBoxSightingView";
            this.groupBoxSightingView.TabStop = false;
            // 
            // groupBoxAltTempRangeScaleSV
            // 
            this.groupBoxAltTempRangeScaleSV.Controls.Add(this.labelTempRangeMax);
            this.groupBoxAltTempRangeScaleSV.Controls.Add(this.labelTempRangeMin);
            this.groupBoxAltTempRangeScaleSV.Controls.Add(this.numericUpDownTempRangeMax);
            this.groupBoxAltTempRangeScaleSV.Controls.Add(this.numericUpDownTempRangeMin);
            this.groupBoxAltTempRangeScaleSV.Controls.Add(this.radioButtonTempRangeManual);
            this.groupBoxAltTempRangeScaleSV.Controls.Add(this.radioButtonTempRange3Sigma);
            this.groupBoxAltTempRangeScaleSV.Controls.Add(this.radioButtonTempRange1Sigma);
            this.groupBoxAltTempRangeScaleSV.Controls.Add(this.radioButtonTempRangeMinMax);
            resources.ApplyResources(this.groupBoxAltTempRangeScaleSV, "groupBoxAltTempRangeScaleSV");
            this.groupBoxAltTempRangeScaleSV.Name = "groupBoxAltTempRangeScaleSV";
            this.groupBoxAltTempRangeScaleSV.TabStop = false;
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
            this.numericUpDownTempRangeMax.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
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
            this.numericUpDownTempRangeMin.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // radioButtonTempRangeManual
            // 
            resources.ApplyResources(this.radioButtonTempRangeManual, "radioButtonTempRangeManual");
            this.radioButtonTempRangeManual.Name = "radioButtonTempRangeManual";
            this.radioButtonTempRangeManual.TabStop = true;
            this.radioButtonTempRangeManual.UseVisualStyleBackColor = true;
            this.radioButtonTempRangeManual.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonTempRange3Sigma
            // 
            resources.ApplyResources(this.radioButtonTempRange3Sigma, "radioButtonTempRange3Sigma");
            this.radioButtonTempRange3Sigma.Name = "radioButtonTempRange3Sigma";
            this.radioButtonTempRange3Sigma.TabStop = true;
            this.radioButtonTempRange3Sigma.UseVisualStyleBackColor = true;
            this.radioButtonTempRange3Sigma.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonTempRange1Sigma
            // 
            resources.ApplyResources(this.radioButtonTempRange1Sigma, "radioButtonTempRange1Sigma");
            this.radioButtonTempRange1Sigma.Name = "radioButtonTempRange1Sigma";
            this.radioButtonTempRange1Sigma.TabStop = true;
            this.radioButtonTempRange1Sigma.UseVisualStyleBackColor = true;
            this.radioButtonTempRange1Sigma.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonTempRangeMinMax
            // 
            resources.ApplyResources(this.radioButtonTempRangeMinMax, "radioButtonTempRangeMinMax");
            this.radioButtonTempRangeMinMax.Name = "radioButtonTempRangeMinMax";
            this.radioButtonTempRangeMinMax.TabStop = true;
            this.radioButtonTempRangeMinMax.UseVisualStyleBackColor = true;
            this.radioButtonTempRangeMinMax.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // checkBoxShowSelfTriggerRect
            // 
            resources.ApplyResources(this.checkBoxShowSelfTriggerRect, "checkBoxShowSelfTriggerRect");
            this.checkBoxShowSelfTriggerRect.Name = "checkBoxShowSelfTriggerRect";
            this.checkBoxShowSelfTriggerRect.UseVisualStyleBackColor = true;
            this.checkBoxShowSelfTriggerRect.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxShowSlit
            // 
            resources.ApplyResources(this.checkBoxShowSlit, "checkBoxShowSlit");
            this.checkBoxShowSlit.Name = "checkBoxShowSlit";
            this.checkBoxShowSlit.UseVisualStyleBackColor = true;
            this.checkBoxShowSlit.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxShowSourceLinesRect
            // 
            resources.ApplyResources(this.checkBoxShowSourceLinesRect, "checkBoxShowSourceLinesRect");
            this.checkBoxShowSourceLinesRect.Name = "checkBoxShowSourceLinesRect";
            this.checkBoxShowSourceLinesRect.UseVisualStyleBackColor = true;
            this.checkBoxShowSourceLinesRect.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxAltTempRangeScaleSV
            // 
            resources.ApplyResources(this.checkBoxAltTempRangeScaleSV, "checkBoxAltTempRangeScaleSV");
            this.checkBoxAltTempRangeScaleSV.Name = "checkBoxAltTempRangeScaleSV";
            this.checkBoxAltTempRangeScaleSV.UseVisualStyleBackColor = true;
            this.checkBoxAltTempRangeScaleSV.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxAltTempRangeSV
            // 
            resources.ApplyResources(this.checkBoxAltTempRangeSV, "checkBoxAltTempRangeSV");
            this.checkBoxAltTempRangeSV.Name = "checkBoxAltTempRangeSV";
            this.checkBoxAltTempRangeSV.UseVisualStyleBackColor = true;
            this.checkBoxAltTempRangeSV.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // comboBoxAltTempRangeSV
            // 
            this.comboBoxAltTempRangeSV.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAltTempRangeSV, "comboBoxAltTempRangeSV");
            this.comboBoxAltTempRangeSV.Name = "comboBoxAltTempRangeSV";
            this.comboBoxAltTempRangeSV.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // tabPageExtended
            // 
            this.tabPageExtended.Controls.Add(this.checkBoxReprocessMerging);
            this.tabPageExtended.Controls.Add(this.comboBoxReprocessMergingSeparateObjects);
            this.tabPageExtended.Controls.Add(this.labelReprocessMergingSeparateObjects);
            this.tabPageExtended.Controls.Add(this.AveragingGroupBox);
            this.tabPageExtended.Controls.Add(this.checkBoxEnableBuffering);
            this.tabPageExtended.Controls.Add(this.groupBoxReferencing);
            resources.ApplyResources(this.tabPageExtended, "tabPageExtended");
            this.tabPageExtended.Name = "tabPageExtended";
            this.tabPageExtended.UseVisualStyleBackColor = true;
            // 
            // checkBoxReprocessMerging
            // 
            resources.ApplyResources(this.checkBoxReprocessMerging, "checkBoxReprocessMerging");
            this.checkBoxReprocessMerging.Name = "checkBoxReprocessMerging";
            this.checkBoxReprocessMerging.UseVisualStyleBackColor = true;
            this.checkBoxReprocessMerging.CheckedChanged += new System.EventHandler(this.checkBoxReprocessMerging_CheckedChanged);
            // 
            // comboBoxReprocessMergingSeparateObjects
            // 
            this.comboBoxReprocessMergingSeparateObjects.FormattingEnabled = true;
            this.comboBoxReprocessMergingSeparateObjects.Items.AddRange(new object[] {
            resources.GetString("comboBoxReprocessMergingSeparateObjects.Items"),
            resources.GetString("comboBoxReprocessMergingSeparateObjects.Items1")});
            resources.ApplyResources(this.comboBoxReprocessMergingSeparateObjects, "comboBoxReprocessMergingSeparateObjects");
            this.comboBoxReprocessMergingSeparateObjects.Name = "comboBoxReprocessMergingSeparateObjects";
            this.comboBoxReprocessMergingSeparateObjects.SelectedIndexChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // labelReprocessMergingSeparateObjects
            // 
            resources.ApplyResources(this.labelReprocessMergingSeparateObjects, "labelReprocessMergingSeparateObjects");
            this.labelReprocessMergingSeparateObjects.Name = "labelReprocessMergingSeparateObjects";
            // 
            // AveragingGroupBox
            // 
            this.AveragingGroupBox.Controls.Add(this.checkBoxAveragingEnable);
            this.AveragingGroupBox.Controls.Add(this.numericUpDownAveragingPixels);
            this.AveragingGroupBox.Controls.Add(this.labelAveragingPixels);
            this.AveragingGroupBox.Controls.Add(this.labelAveragingTempThreshold);
            this.AveragingGroupBox.Controls.Add(this.numericUpDownAveragingTempThreshold);
            resources.ApplyResources(this.AveragingGroupBox, "AveragingGroupBox");
            this.AveragingGroupBox.Name = "AveragingGroupBox";
            this.AveragingGroupBox.TabStop = false;
            // 
            // checkBoxAveragingEnable
            // 
            resources.ApplyResources(this.checkBoxAveragingEnable, "checkBoxAveragingEnable");
            this.checkBoxAveragingEnable.Name = "checkBoxAveragingEnable";
            this.checkBoxAveragingEnable.UseVisualStyleBackColor = true;
            this.checkBoxAveragingEnable.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // numericUpDownAveragingPixels
            // 
            resources.ApplyResources(this.numericUpDownAveragingPixels, "numericUpDownAveragingPixels");
            this.numericUpDownAveragingPixels.Name = "numericUpDownAveragingPixels";
            this.numericUpDownAveragingPixels.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // labelAveragingPixels
            // 
            resources.ApplyResources(this.labelAveragingPixels, "labelAveragingPixels");
            this.labelAveragingPixels.Name = "labelAveragingPixels";
            // 
            // labelAveragingTempThreshold
            // 
            resources.ApplyResources(this.labelAveragingTempThreshold, "labelAveragingTempThreshold");
            this.labelAveragingTempThreshold.Name = "labelAveragingTempThreshold";
            this.labelAveragingTempThreshold.Click += new System.EventHandler(this.labelAveragingTempThreshold_Click);
            // 
            // numericUpDownAveragingTempThreshold
            // 
            this.numericUpDownAveragingTempThreshold.DecimalPlaces = 1;
            this.numericUpDownAveragingTempThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownAveragingTempThreshold, "numericUpDownAveragingTempThreshold");
            this.numericUpDownAveragingTempThreshold.Name = "numericUpDownAveragingTempThreshold";
            this.numericUpDownAveragingTempThreshold.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // checkBoxEnableBuffering
            // 
            resources.ApplyResources(this.checkBoxEnableBuffering, "checkBoxEnableBuffering");
            this.checkBoxEnableBuffering.Name = "checkBoxEnableBuffering";
            this.checkBoxEnableBuffering.UseVisualStyleBackColor = true;
            this.checkBoxEnableBuffering.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // groupBoxReferencing
            // 
            this.groupBoxReferencing.Controls.Add(this.labelRefMode);
            this.groupBoxReferencing.Controls.Add(this.radioButtonRefModeEnd);
            this.groupBoxReferencing.Controls.Add(this.radioButtonRefModeRunning);
            this.groupBoxReferencing.Controls.Add(this.radioButtonRefModeAlways);
            resources.ApplyResources(this.groupBoxReferencing, "groupBoxReferencing");
            this.groupBoxReferencing.Name = "groupBoxReferencing";
            this.groupBoxReferencing.TabStop = false;
            // 
            // labelRefMode
            // 
            resources.ApplyResources(this.labelRefMode, "labelRefMode");
            this.labelRefMode.Name = "labelRefMode";
            // 
            // radioButtonRefModeEnd
            // 
            resources.ApplyResources(this.radioButtonRefModeEnd, "radioButtonRefModeEnd");
            this.radioButtonRefModeEnd.Name = "radioButtonRefModeEnd";
            this.radioButtonRefModeEnd.TabStop = true;
            this.radioButtonRefModeEnd.UseVisualStyleBackColor = true;
            this.radioButtonRefModeEnd.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonRefModeRunning
            // 
            resources.ApplyResources(this.radioButtonRefModeRunning, "radioButtonRefModeRunning");
            this.radioButtonRefModeRunning.Name = "radioButtonRefModeRunning";
            this.radioButtonRefModeRunning.TabStop = true;
            this.radioButtonRefModeRunning.UseVisualStyleBackColor = true;
            this.radioButtonRefModeRunning.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonRefModeAlways
            // 
            resources.ApplyResources(this.radioButtonRefModeAlways, "radioButtonRefModeAlways");
            this.radioButtonRefModeAlways.Name = "radioButtonRefModeAlways";
            this.radioButtonRefModeAlways.TabStop = true;
            this.radioButtonRefModeAlways.UseVisualStyleBackColor = true;
            this.radioButtonRefModeAlways.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // checkBoxAutoApply
            // 
            resources.ApplyResources(this.checkBoxAutoApply, "checkBoxAutoApply");
            this.checkBoxAutoApply.Name = "checkBoxAutoApply";
            this.checkBoxAutoApply.UseVisualStyleBackColor = true;
            // 
            // timerAutoApply
            // 
            this.timerAutoApply.Interval = 800;
            this.timerAutoApply.Tick += new System.EventHandler(this.timerAutoApply_Tick);
            // 
            // checkBoxSightingView
            // 
            resources.ApplyResources(this.checkBoxSightingView, "checkBoxSightingView");
            this.checkBoxSightingView.Name = "checkBoxSightingView";
            this.checkBoxSightingView.UseVisualStyleBackColor = true;
            this.checkBoxSightingView.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged_Delayed);
            // 
            // timerSlit
            // 
            this.timerSlit.Tick += new System.EventHandler(this.timerSlit_Tick);
            // 
            // FormConfigLinescanner
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxAutoApply);
            this.Controls.Add(this.tabControlLinescanner);
            this.Controls.Add(this.checkBoxSightingView);
            this.Controls.Add(this.checkBoxEnable);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStripSetDefaultSelfTriggerArea;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfigLinescanner";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormConfigLinescanner_FormClosed);
            this.Load += new System.EventHandler(this.FormConfigLinescanner_Load);
            this.Shown += new System.EventHandler(this.FormConfigLinescanner_Shown);
            this.groupBoxSourceDirection.ResumeLayout(false);
            this.groupBoxSourceDirection.PerformLayout();
            this.groupBoxSourceLines.ResumeLayout(false);
            this.groupBoxSourceLines.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSrcLastLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSrcFirstLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScanTime)).EndInit();
            this.groupBoxPresentationDirection.ResumeLayout(false);
            this.groupBoxPresentationDirection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistoryLines)).EndInit();
            this.groupBoxMode.ResumeLayout(false);
            this.groupBoxMode.PerformLayout();
            this.tabControlLinescanner.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.groupBoxCorrectingOperation.ResumeLayout(false);
            this.groupBoxAnalyzeOperation.ResumeLayout(false);
            this.groupBoxSelfTriggerThresholds.ResumeLayout(false);
            this.groupBoxSelfTriggerThresholds.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerThresholdMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerThresholdMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerHoldoffTime)).EndInit();
            this.groupBoxFlagOperation.ResumeLayout(false);
            this.groupBoxFlagOperation.PerformLayout();
            this.groupBoxSelfTriggerArea.ResumeLayout(false);
            this.groupBoxSelfTriggerArea.PerformLayout();
            this.panelSetDefault.ResumeLayout(false);
            this.panelSetDefault.PerformLayout();
            this.menuStripSetDefaultSelfTriggerArea.ResumeLayout(false);
            this.menuStripSetDefaultSelfTriggerArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelfTriggerTop)).EndInit();
            this.groupBoxExtTriggerOptions.ResumeLayout(false);
            this.groupBoxExtTriggerOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExtTriggerDelay)).EndInit();
            this.tabPageSource.ResumeLayout(false);
            this.groupBoxSourceAutoDetect.ResumeLayout(false);
            this.groupBoxSourceAutoDetect.PerformLayout();
            this.groupBoxSourceAutoDetectSlitLoc.ResumeLayout(false);
            this.groupBoxSourceAutoDetectSlitLoc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAutoDetectMinSlitLoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAutoDetectMaxSlitLoc)).EndInit();
            this.groupBoxSourceAutoDetectSlitWidth.ResumeLayout(false);
            this.groupBoxSourceAutoDetectSlitWidth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAutoDetectMinSlitWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAutoDetectMaxSlitWidth)).EndInit();
            this.panelSourceAutoDetectAdvanced.ResumeLayout(false);
            this.panelSourceAutoDetectAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAutoDetectThreshold)).EndInit();
            this.groupBoxSourcePoints.ResumeLayout(false);
            this.groupBoxSourcePoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAuxPointY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceP1Y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceP2Y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceAuxPointX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceP1X)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceP2X)).EndInit();
            this.tabPagePresentation.ResumeLayout(false);
            this.tabPagePresentation.PerformLayout();
            this.groupBoxPresentation.ResumeLayout(false);
            this.panelPresentKeepPixels.ResumeLayout(false);
            this.panelPresentKeepPixels.PerformLayout();
            this.panelPresentUserTime.ResumeLayout(false);
            this.panelPresentUserTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUserTime)).EndInit();
            this.panelPresentLinerate.ResumeLayout(false);
            this.panelPresentLinerate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineRate)).EndInit();
            this.panelPresentAutoSync.ResumeLayout(false);
            this.panelPresentAutoSync.PerformLayout();
            this.panelPresentPrecarriage.ResumeLayout(false);
            this.panelPresentPrecarriage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecarriageLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecarriageLength)).EndInit();
            this.panelPresentLineCount.ResumeLayout(false);
            this.panelPresentLineCount.PerformLayout();
            this.panelPresentFeedrate.ResumeLayout(false);
            this.panelPresentFeedrate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFeedrate)).EndInit();
            this.panelPresentTime.ResumeLayout(false);
            this.panelPresentTime.PerformLayout();
            this.panelPresentLength.ResumeLayout(false);
            this.panelPresentLength.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScanLength)).EndInit();
            this.panelPresentWidth.ResumeLayout(false);
            this.panelPresentWidth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthOfLine)).EndInit();
            this.panelMode.ResumeLayout(false);
            this.panelMode.PerformLayout();
            this.tabPageSnapshots.ResumeLayout(false);
            this.groupBoxAutoSnapshots.ResumeLayout(false);
            this.groupBoxAutoSnapshots.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutoSnapshot)).EndInit();
            this.tabPageSightingView.ResumeLayout(false);
            this.groupBoxSightingView.ResumeLayout(false);
            this.groupBoxSightingView.PerformLayout();
            this.groupBoxAltTempRangeScaleSV.ResumeLayout(false);
            this.groupBoxAltTempRangeScaleSV.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempRangeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempRangeMin)).EndInit();
            this.tabPageExtended.ResumeLayout(false);
            this.tabPageExtended.PerformLayout();
            this.AveragingGroupBox.ResumeLayout(false);
            this.AveragingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAveragingPixels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAveragingTempThreshold)).EndInit();
            this.groupBoxReferencing.ResumeLayout(false);
            this.groupBoxReferencing.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

                }
}
