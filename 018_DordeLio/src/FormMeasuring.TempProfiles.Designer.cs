using System;
using System.Drawing;
using System.Windows.Forms;

using DoubleTrackbar;
using WeifenLuo.WinFormsUI.Docking;
using SelectionTrackbar;
using ImagerRemoteDevice;
using DordeLio;



namespace DordeLio
{
	public partial class FormMeasuring : FormImagerOptions, System.Windows.Forms.IWin32Window
	{
		private void InitializeComponentPart3()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMeasuring));

			// 
			// checkBoxMeasureAreaShowInDigiDispGroup
			// 
			resources.ApplyResources(this.checkBoxMeasureAreaShowInDigiDispGroup, "checkBoxMeasureAreaShowInDigiDispGroup");
			this.checkBoxMeasureAreaShowInDigiDispGroup.Name = "checkBoxMeasureAreaShowInDigiDispGroup";
			this.checkBoxMeasureAreaShowInDigiDispGroup.UseVisualStyleBackColor = true;
			this.checkBoxMeasureAreaShowInDigiDispGroup.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// checkBox_UseInSecondaryScreen
			// 
			resources.ApplyResources(this.checkBox_UseInSecondaryScreen, "checkBox_UseInSecondaryScreen");
			this.checkBox_UseInSecondaryScreen.Name = "checkBox_UseInSecondaryScreen";
			this.checkBox_UseInSecondaryScreen.UseVisualStyleBackColor = true;
			this.checkBox_UseInSecondaryScreen.CheckedChanged += new System.EventHandler(this.checkBox_UseInSecondaryScreen_OnCheckedChanged);
			// 
			// labelDistributionRangeUnit
			// 
			resources.ApplyResources(this.labelDistributionRangeUnit, "labelDistributionRangeUnit");
			this.labelDistributionRangeUnit.Name = "labelDistributionRangeUnit";
			// 
			// numericUpDownDistributionHi
			// 
			this.numericUpDownDistributionHi.DecimalPlaces = 1;
			this.numericUpDownDistributionHi.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownDistributionHi, "numericUpDownDistributionHi");
			this.numericUpDownDistributionHi.Name = "numericUpDownDistributionHi";
			this.numericUpDownDistributionHi.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// numericUpDownDistributionLo
			// 
			this.numericUpDownDistributionLo.DecimalPlaces = 1;
			this.numericUpDownDistributionLo.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownDistributionLo, "numericUpDownDistributionLo");
			this.numericUpDownDistributionLo.Name = "numericUpDownDistributionLo";
			this.numericUpDownDistributionLo.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// textBoxMeasureAreaName
			// 
			resources.ApplyResources(this.textBoxMeasureAreaName, "textBoxMeasureAreaName");
			this.textBoxMeasureAreaName.Name = "textBoxMeasureAreaName";
			this.textBoxMeasureAreaName.TextChanged += new System.EventHandler(this.textBoxMeasureAreaName_TextChanged);
			// 
			// groupBoxSuperArea
			// 
			this.groupBoxSuperArea.Controls.Add(this.checkedListBoxSuperArea);
			this.groupBoxSuperArea.Controls.Add(this.labelSuperSelectedAreasSec);
			this.groupBoxSuperArea.Controls.Add(this.checkBoxSuperAreaHighlight);
			resources.ApplyResources(this.groupBoxSuperArea, "groupBoxSuperArea");
			this.groupBoxSuperArea.Name = "groupBoxSuperArea";
			this.groupBoxSuperArea.TabStop = false;
			// 
			// checkedListBoxSuperArea
			// 
			resources.ApplyResources(this.checkedListBoxSuperArea, "checkedListBoxSuperArea");
			this.checkedListBoxSuperArea.CheckOnClick = true;
			this.checkedListBoxSuperArea.MultiColumn = true;
			this.checkedListBoxSuperArea.Name = "checkedListBoxSuperArea";
			this.checkedListBoxSuperArea.SelectedValueChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// labelSuperSelectedAreasSec
			// 
			resources.ApplyResources(this.labelSuperSelectedAreasSec, "labelSuperSelectedAreasSec");
			this.labelSuperSelectedAreasSec.Name = "labelSuperSelectedAreasSec";
			// 
			// checkBoxSuperAreaHighlight
			// 
			resources.ApplyResources(this.checkBoxSuperAreaHighlight, "checkBoxSuperAreaHighlight");
			this.checkBoxSuperAreaHighlight.Name = "checkBoxSuperAreaHighlight";
			this.checkBoxSuperAreaHighlight.UseVisualStyleBackColor = true;
			this.checkBoxSuperAreaHighlight.CheckedChanged += new System.EventHandler(this.checkBoxHideMeasureArea_CheckedChanged);
			// 
			// groupBoxBoundPosition
			// 
			this.groupBoxBoundPosition.Controls.Add(this.numericUpDownAtProfileSizeMin);
			this.groupBoxBoundPosition.Controls.Add(this.numericUpDownAtProfileSize);
			this.groupBoxBoundPosition.Controls.Add(this.numericUpDownAtProfileLoc);
			this.groupBoxBoundPosition.Controls.Add(this.labelAtProfileSizeMin);
			this.groupBoxBoundPosition.Controls.Add(this.labelAtProfileLoc);
			this.groupBoxBoundPosition.Controls.Add(this.labelAtProfilePos);
			this.groupBoxBoundPosition.Controls.Add(this.radioButtonBindToProfile2);
			this.groupBoxBoundPosition.Controls.Add(this.radioButtonBindToProfile1);
			resources.ApplyResources(this.groupBoxBoundPosition, "groupBoxBoundPosition");
			this.groupBoxBoundPosition.Name = "groupBoxBoundPosition";
			this.groupBoxBoundPosition.TabStop = false;
			// 
			// numericUpDownAtProfileSizeMin
			// 
			resources.ApplyResources(this.numericUpDownAtProfileSizeMin, "numericUpDownAtProfileSizeMin");
			this.numericUpDownAtProfileSizeMin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownAtProfileSizeMin.Name = "numericUpDownAtProfileSizeMin";
			this.numericUpDownAtProfileSizeMin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownAtProfileSizeMin.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// numericUpDownAtProfileSize
			// 
			this.numericUpDownAtProfileSize.DecimalPlaces = 1;
			this.numericUpDownAtProfileSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownAtProfileSize, "numericUpDownAtProfileSize");
			this.numericUpDownAtProfileSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownAtProfileSize.Name = "numericUpDownAtProfileSize";
			this.numericUpDownAtProfileSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownAtProfileSize.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// numericUpDownAtProfileLoc
			// 
			this.numericUpDownAtProfileLoc.DecimalPlaces = 1;
			this.numericUpDownAtProfileLoc.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownAtProfileLoc, "numericUpDownAtProfileLoc");
			this.numericUpDownAtProfileLoc.Name = "numericUpDownAtProfileLoc";
			this.numericUpDownAtProfileLoc.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelAtProfileSizeMin
			// 
			resources.ApplyResources(this.labelAtProfileSizeMin, "labelAtProfileSizeMin");
			this.labelAtProfileSizeMin.Name = "labelAtProfileSizeMin";
			// 
			// labelAtProfileLoc
			// 
			resources.ApplyResources(this.labelAtProfileLoc, "labelAtProfileLoc");
			this.labelAtProfileLoc.Name = "labelAtProfileLoc";
			// 
			// labelAtProfilePos
			// 
			resources.ApplyResources(this.labelAtProfilePos, "labelAtProfilePos");
			this.labelAtProfilePos.Name = "labelAtProfilePos";
			// 
			// radioButtonBindToProfile2
			// 
			resources.ApplyResources(this.radioButtonBindToProfile2, "radioButtonBindToProfile2");
			this.radioButtonBindToProfile2.Name = "radioButtonBindToProfile2";
			this.radioButtonBindToProfile2.TabStop = true;
			this.radioButtonBindToProfile2.UseVisualStyleBackColor = true;
			// 
			// radioButtonBindToProfile1
			// 
			resources.ApplyResources(this.radioButtonBindToProfile1, "radioButtonBindToProfile1");
			this.radioButtonBindToProfile1.Name = "radioButtonBindToProfile1";
			this.radioButtonBindToProfile1.TabStop = true;
			this.radioButtonBindToProfile1.UseVisualStyleBackColor = true;
			this.radioButtonBindToProfile1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// labelDistr
			// 
			resources.ApplyResources(this.labelDistr, "labelDistr");
			this.labelDistr.Name = "labelDistr";
			// 
			// labelMeasureAreaShape
			// 
			resources.ApplyResources(this.labelMeasureAreaShape, "labelMeasureAreaShape");
			this.labelMeasureAreaShape.Name = "labelMeasureAreaShape";
			// 
			// labelMeasureAreaMode
			// 
			resources.ApplyResources(this.labelMeasureAreaMode, "labelMeasureAreaMode");
			this.labelMeasureAreaMode.Name = "labelMeasureAreaMode";
			// 
			// comboBoxMeasureMode2
			// 
			this.comboBoxMeasureMode2.FormattingEnabled = true;
			this.comboBoxMeasureMode2.Items.AddRange(new object[] {
            resources.GetString("comboBoxMeasureMode2.Items"),
            resources.GetString("comboBoxMeasureMode2.Items1"),
            resources.GetString("comboBoxMeasureMode2.Items2"),
            resources.GetString("comboBoxMeasureMode2.Items3"),
            resources.GetString("comboBoxMeasureMode2.Items4")});
			resources.ApplyResources(this.comboBoxMeasureMode2, "comboBoxMeasureMode2");
			this.comboBoxMeasureMode2.Name = "comboBoxMeasureMode2";
			this.comboBoxMeasureMode2.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeasureMode2_SelectedIndexChanged);
			// 
			// labelMeasureAreaName
			// 
			resources.ApplyResources(this.labelMeasureAreaName, "labelMeasureAreaName");
			this.labelMeasureAreaName.Name = "labelMeasureAreaName";
			// 
			// comboBoxMeasureMode
			// 
			this.comboBoxMeasureMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxMeasureMode.FormattingEnabled = true;
			this.comboBoxMeasureMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxMeasureMode.Items"),
            resources.GetString("comboBoxMeasureMode.Items1"),
            resources.GetString("comboBoxMeasureMode.Items2"),
            resources.GetString("comboBoxMeasureMode.Items3"),
            resources.GetString("comboBoxMeasureMode.Items4"),
            resources.GetString("comboBoxMeasureMode.Items5"),
            resources.GetString("comboBoxMeasureMode.Items6"),
            resources.GetString("comboBoxMeasureMode.Items7"),
            resources.GetString("comboBoxMeasureMode.Items8"),
            resources.GetString("comboBoxMeasureMode.Items9"),
            resources.GetString("comboBoxMeasureMode.Items10")});
			resources.ApplyResources(this.comboBoxMeasureMode, "comboBoxMeasureMode");
			this.comboBoxMeasureMode.Name = "comboBoxMeasureMode";
			this.comboBoxMeasureMode.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxMeasureMode_DrawItem);
			this.comboBoxMeasureMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeasureMode_SelectedIndexChanged);
			// 
			// labelCombineTempsDistr
			// 
			resources.ApplyResources(this.labelCombineTempsDistr, "labelCombineTempsDistr");
			System.Drawing.Color combineTempsDistrForeColor = System.Drawing.Color.Red;
			this.labelCombineTempsDistr.ForeColor = combineTempsDistrForeColor;
			this.labelCombineTempsDistr.Name = "labelCombineTempsDistr";
			// 
			// labelArea
			// 
			this.labelArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.labelArea, "labelArea");
			this.labelArea.Name = "labelArea";
			// 
			// buttonCalculatedAreaAdd
			// 
			resources.ApplyResources(this.buttonCalculatedAreaAdd, "buttonCalculatedAreaAdd");
			this.buttonCalculatedAreaAdd.Name = "buttonCalculatedAreaAdd";
			this.buttonCalculatedAreaAdd.UseVisualStyleBackColor = true;
			this.buttonCalculatedAreaAdd.Click += new System.EventHandler(this.buttonCalculatedAreaAdd_Click);
			// 
			// buttonMeasureAreaAdd
			// 
			resources.ApplyResources(this.buttonMeasureAreaAdd, "buttonMeasureAreaAdd");
			this.buttonMeasureAreaAdd.Name = "buttonMeasureAreaAdd";
			this.buttonMeasureAreaAdd.UseVisualStyleBackColor = true;
			this.buttonMeasureAreaAdd.Click += new System.EventHandler(this.buttonMeasureAreaAdd_Click);
			// 
			// labelCalculatedAreaAdd
			// 
			resources.ApplyResources(this.labelCalculatedAreaAdd, "labelCalculatedAreaAdd");
			this.labelCalculatedAreaAdd.Name = "labelCalculatedAreaAdd";
			// 
			// labelMeasureAreaAdd
			// 
			resources.ApplyResources(this.labelMeasureAreaAdd, "labelMeasureAreaAdd");
			this.labelMeasureAreaAdd.Name = "labelMeasureAreaAdd";
			// 
			// listBoxMeasureAreas
			// 
			this.listBoxMeasureAreas.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBoxMeasureAreas.FormattingEnabled = true;
			resources.ApplyResources(this.listBoxMeasureAreas, "listBoxMeasureAreas");
			this.listBoxMeasureAreas.Name = "listBoxMeasureAreas";
			this.listBoxMeasureAreas.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxMeasureAreas_DrawItem);
			this.listBoxMeasureAreas.SelectedIndexChanged += new System.EventHandler(this.listBoxMeasureAreas_SelectedIndexChanged);
			this.listBoxMeasureAreas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBoxMeasureAreas_MouseMove);
			// 
			// buttonMeasureAreaUp
			// 
			resources.ApplyResources(this.buttonMeasureAreaUp, "buttonMeasureAreaUp");
			this.buttonMeasureAreaUp.Name = "buttonMeasureAreaUp";
			this.buttonMeasureAreaUp.UseVisualStyleBackColor = true;
			this.buttonMeasureAreaUp.Click += new System.EventHandler(this.buttonMeasureAreaUp_Click);
			// 
			// buttonMeasureAreaRemove
			// 
			resources.ApplyResources(this.buttonMeasureAreaRemove, "buttonMeasureAreaRemove");
			this.buttonMeasureAreaRemove.Name = "buttonMeasureAreaRemove";
			this.buttonMeasureAreaRemove.UseVisualStyleBackColor = true;
			this.buttonMeasureAreaRemove.Click += new System.EventHandler(this.buttonMeasureAreaRemove_Click);
			// 
			// buttonMeasureAreaDown
			// 
			resources.ApplyResources(this.buttonMeasureAreaDown, "buttonMeasureAreaDown");
			this.buttonMeasureAreaDown.Name = "buttonMeasureAreaDown";
			this.buttonMeasureAreaDown.UseVisualStyleBackColor = true;
			this.buttonMeasureAreaDown.Click += new System.EventHandler(this.buttonMeasureAreaDown_Click);
			// 
			// buttonMeasureAreaStandard
			// 
			resources.ApplyResources(this.buttonMeasureAreaStandard, "buttonMeasureAreaStandard");
			this.buttonMeasureAreaStandard.Name = "buttonMeasureAreaStandard";
			this.buttonMeasureAreaStandard.UseVisualStyleBackColor = true;
			this.buttonMeasureAreaStandard.Click += new System.EventHandler(this.buttonMeasureAreaStandard_Click);
			// 
			// groupBoxCalculation
			// 
			resources.ApplyResources(this.groupBoxCalculation, "groupBoxCalculation");
			this.groupBoxCalculation.Controls.Add(this.panelDynCtrls);
			this.groupBoxCalculation.Controls.Add(this.textBoxObjectName);
			this.groupBoxCalculation.Controls.Add(this.labelObjectName);
			this.groupBoxCalculation.Controls.Add(this.comboBoxOperation);
			this.groupBoxCalculation.Controls.Add(this.labelOperation);
			this.groupBoxCalculation.Controls.Add(this.labelOperation1);
			this.groupBoxCalculation.Controls.Add(this.checkBoxCalculatedObjectShowInDigiDispGroup);
			this.groupBoxCalculation.Name = "groupBoxCalculation";
			this.groupBoxCalculation.TabStop = false;
			// 
			// panelDynCtrls
			// 
			resources.ApplyResources(this.panelDynCtrls, "panelDynCtrls");
			this.panelDynCtrls.Controls.Add(this.labelSmartAvg);
			this.panelDynCtrls.Controls.Add(this.labelHysteresis);
			this.panelDynCtrls.Controls.Add(this.labelThreshold);
			this.panelDynCtrls.Controls.Add(this.labelHoldTime);
			this.panelDynCtrls.Controls.Add(this.labelAvgTime);
			this.panelDynCtrls.Controls.Add(this.labelOperand);
			this.panelDynCtrls.Name = "panelDynCtrls";
			// 
			// labelSmartAvg
			// 
			resources.ApplyResources(this.labelSmartAvg, "labelSmartAvg");
			this.labelSmartAvg.Name = "labelSmartAvg";
			// 
			// labelHysteresis
			// 
			resources.ApplyResources(this.labelHysteresis, "labelHysteresis");
			this.labelHysteresis.Name = "labelHysteresis";
			// 
			// labelThreshold
			// 
			resources.ApplyResources(this.labelThreshold, "labelThreshold");
			this.labelThreshold.Name = "labelThreshold";
			// 
			// labelHoldTime
			// 
			resources.ApplyResources(this.labelHoldTime, "labelHoldTime");
			this.labelHoldTime.Name = "labelHoldTime";
			// 
			// labelAvgTime
			// 
			resources.ApplyResources(this.labelAvgTime, "labelAvgTime");
			this.labelAvgTime.Name = "labelAvgTime";
			// 
			// labelOperand
			// 
			resources.ApplyResources(this.labelOperand, "labelOperand");
			this.labelOperand.Name = "labelOperand";
			// 
			// textBoxObjectName
			// 
			resources.ApplyResources(this.textBoxObjectName, "textBoxObjectName");
			this.textBoxObjectName.Name = "textBoxObjectName";
			this.textBoxObjectName.TextChanged += new System.EventHandler(this.textBoxObjectName_TextChanged);
			// 
			// labelObjectName
			// 
			resources.ApplyResources(this.labelObjectName, "labelObjectName");
			this.labelObjectName.Name = "labelObjectName";
			// 
			// comboBoxOperation
			// 
			this.comboBoxOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOperation.FormattingEnabled = true;
			this.comboBoxOperation.Items.AddRange(new object[] {
            resources.GetString("comboBoxOperation.Items"),
            resources.GetString("comboBoxOperation.Items1"),
            resources.GetString("comboBoxOperation.Items2"),
            resources.GetString("comboBoxOperation.Items3"),
            resources.GetString("comboBoxOperation.Items4"),
            resources.GetString("comboBoxOperation.Items5"),
            resources.GetString("comboBoxOperation.Items6"),
            resources.GetString("comboBoxOperation.Items7"),
            resources.GetString("comboBoxOperation.Items8"),
            resources.GetString("comboBoxOperation.Items9")});
			resources.ApplyResources(this.comboBoxOperation, "comboBoxOperation");
			this.comboBoxOperation.Name = "comboBoxOperation";
			this.comboBoxOperation.SelectedIndexChanged += new System.EventHandler(this.comboBoxOperation_SelectedIndexChanged);
			// 
			// labelOperation
			// 
			resources.ApplyResources(this.labelOperation, "labelOperation");
			this.labelOperation.Name = "labelOperation";
			// 
			// labelOperation1
			// 
			resources.ApplyResources(this.labelOperation1, "labelOperation1");
			this.labelOperation1.Name = "labelOperation1";
			// 
			// checkBoxCalculatedObjectShowInDigiDispGroup
			// 
			resources.ApplyResources(this.checkBoxCalculatedObjectShowInDigiDispGroup, "checkBoxCalculatedObjectShowInDigiDispGroup");
			this.checkBoxCalculatedObjectShowInDigiDispGroup.Name = "checkBoxCalculatedObjectShowInDigiDispGroup";
			this.checkBoxCalculatedObjectShowInDigiDispGroup.UseVisualStyleBackColor = true;
			this.checkBoxCalculatedObjectShowInDigiDispGroup.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// tabPageTempProfiles
			// 
			this.tabPageTempProfiles.Controls.Add(this.checkBoxUseTempProfileAlarmColors);
			this.tabPageTempProfiles.Controls.Add(this.checkBoxShowTempProfilePreAlarms);
			this.tabPageTempProfiles.Controls.Add(this.checkBoxShowTempProfileAlarms);
			this.tabPageTempProfiles.Controls.Add(this.labelProfile1);
			this.tabPageTempProfiles.Controls.Add(this.labelTempProfileP2);
			this.tabPageTempProfiles.Controls.Add(this.checkBoxShowTempProfile2InDiagramV);
			this.tabPageTempProfiles.Controls.Add(this.checkBoxShowTempProfile2InDiagramH);
			this.tabPageTempProfiles.Controls.Add(this.numericUpDownTempProfile1P2X);
			this.tabPageTempProfiles.Controls.Add(this.checkBoxShowTempProfile1InDiagramV);
			this.tabPageTempProfiles.Controls.Add(this.checkBoxShowTempProfile1InDiagramH);
			this.tabPageTempProfiles.Controls.Add(this.numericUpDownTempProfile1P2Y);
			this.tabPageTempProfiles.Controls.Add(this.labelShowTempProfileInDiagramV);
			this.tabPageTempProfiles.Controls.Add(this.labelShowTempProfileInDiagramH);
			this.tabPageTempProfiles.Controls.Add(this.labelTempProfileP2X);
			this.tabPageTempProfiles.Controls.Add(this.numericUpDownTempProfile2P1Y);
			this.tabPageTempProfiles.Controls.Add(this.labelTempProfileP2Y);
			this.tabPageTempProfiles.Controls.Add(this.numericUpDownTempProfile2P1X);
			this.tabPageTempProfiles.Controls.Add(this.labelTempProfileP1);
			this.tabPageTempProfiles.Controls.Add(this.numericUpDownTempProfile2P2Y);
			this.tabPageTempProfiles.Controls.Add(this.labelShowTempProfile);
			this.tabPageTempProfiles.Controls.Add(this.numericUpDownTempProfile2P2X);
			this.tabPageTempProfiles.Controls.Add(this.labelProfile2);
			this.tabPageTempProfiles.Controls.Add(this.checkBoxShowTempProfileGripperLabels);
			this.tabPageTempProfiles.Controls.Add(this.numericUpDownTempProfile1P1X);
			this.tabPageTempProfiles.Controls.Add(this.checkBoxShowTempProfileGrippers);
			this.tabPageTempProfiles.Controls.Add(this.numericUpDownTempProfile1P1Y);
			this.tabPageTempProfiles.Controls.Add(this.checkBoxShowTempProfile2);
			this.tabPageTempProfiles.Controls.Add(this.labelTempProfileP1X);
			this.tabPageTempProfiles.Controls.Add(this.checkBoxShowTempProfile1);
			this.tabPageTempProfiles.Controls.Add(this.labelTempProfileP1Y);
			this.tabPageTempProfiles.Controls.Add(this.groupBoxTempProfileCurve);
			this.tabPageTempProfiles.Controls.Add(this.buttonBindMeasureAreasToProfile);
			this.tabPageTempProfiles.Controls.Add(this.groupBoxTempProfileRange);
			resources.ApplyResources(this.tabPageTempProfiles, "tabPageTempProfiles");
			this.tabPageTempProfiles.Name = "tabPageTempProfiles";
			this.tabPageTempProfiles.UseVisualStyleBackColor = true;
			// 
			// checkBoxUseTempProfileAlarmColors
			// 
			resources.ApplyResources(this.checkBoxUseTempProfileAlarmColors, "checkBoxUseTempProfileAlarmColors");
			this.checkBoxUseTempProfileAlarmColors.Name = "checkBoxUseTempProfileAlarmColors";
			this.checkBoxUseTempProfileAlarmColors.UseVisualStyleBackColor = true;
			this.checkBoxUseTempProfileAlarmColors.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// checkBoxShowTempProfilePreAlarms
			// 
			resources.ApplyResources(this.checkBoxShowTempProfilePreAlarms, "checkBoxShowTempProfilePreAlarms");
			this.checkBoxShowTempProfilePreAlarms.Name = "checkBoxShowTempProfilePreAlarms";
			this.checkBoxShowTempProfilePreAlarms.UseVisualStyleBackColor = true;
			this.checkBoxShowTempProfilePreAlarms.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// checkBoxShowTempProfileAlarms
			// 
			resources.ApplyResources(this.checkBoxShowTempProfileAlarms, "checkBoxShowTempProfileAlarms");
			this.checkBoxShowTempProfileAlarms.Name = "checkBoxShowTempProfileAlarms";
			this.checkBoxShowTempProfileAlarms.UseVisualStyleBackColor = true;
			this.checkBoxShowTempProfileAlarms.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// labelProfile1
			// 
			resources.ApplyResources(this.labelProfile1, "labelProfile1");
			this.labelProfile1.Name = "labelProfile1";
			// 
			// labelTempProfileP2
			// 
			resources.ApplyResources(this.labelTempProfileP2, "labelTempProfileP2");
			this.labelTempProfileP2.Name = "labelTempProfileP2";
			// 
			// checkBoxShowTempProfile2InDiagramV
			// 
			resources.ApplyResources(this.checkBoxShowTempProfile2InDiagramV, "checkBoxShowTempProfile2InDiagramV");
			this.checkBoxShowTempProfile2InDiagramV.Name = "checkBoxShowTempProfile2InDiagramV";
			this.checkBoxShowTempProfile2InDiagramV.UseVisualStyleBackColor = true;
			this.checkBoxShowTempProfile2InDiagramV.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// checkBoxShowTempProfile2InDiagramH
			// 
			resources.ApplyResources(this.checkBoxShowTempProfile2InDiagramH, "checkBoxShowTempProfile2InDiagramH");
			this.checkBoxShowTempProfile2InDiagramH.Name = "checkBoxShowTempProfile2InDiagramH";
			this.checkBoxShowTempProfile2InDiagramH.UseVisualStyleBackColor = true;
			this.checkBoxShowTempProfile2InDiagramH.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// numericUpDownTempProfile1P2X
			// 
			resources.ApplyResources(this.numericUpDownTempProfile1P2X, "numericUpDownTempProfile1P2X");
			this.numericUpDownTempProfile1P2X.Name = "numericUpDownTempProfile1P2X";
			this.numericUpDownTempProfile1P2X.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// checkBoxShowTempProfile1InDiagramV
			// 
			resources.ApplyResources(this.checkBoxShowTempProfile1InDiagramV, "checkBoxShowTempProfile1InDiagramV");
			this.checkBoxShowTempProfile1InDiagramV.Name = "checkBoxShowTempProfile1InDiagramV";
			this.checkBoxShowTempProfile1InDiagramV.UseVisualStyleBackColor = true;
			this.checkBoxShowTempProfile1InDiagramV.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// checkBoxShowTempProfile1InDiagramH
			// 
			resources.ApplyResources(this.checkBoxShowTempProfile1InDiagramH, "checkBoxShowTempProfile1InDiagramH");
			this.checkBoxShowTempProfile1InDiagramH.Name = "checkBoxShowTempProfile1InDiagramH";
			this.checkBoxShowTempProfile1InDiagramH.UseVisualStyleBackColor = true;
			this.checkBoxShowTempProfile1InDiagramH.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// numericUpDownTempProfile1P2Y
			// 
			resources.ApplyResources(this.numericUpDownTempProfile1P2Y, "numericUpDownTempProfile1P2Y");
			this.numericUpDownTempProfile1P2Y.Name = "numericUpDownTempProfile1P2Y";
			this.numericUpDownTempProfile1P2Y.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelShowTempProfileInDiagramV
			// 
			resources.ApplyResources(this.labelShowTempProfileInDiagramV, "labelShowTempProfileInDiagramV");
			this.labelShowTempProfileInDiagramV.Name = "labelShowTempProfileInDiagramV";
			// 
			// labelShowTempProfileInDiagramH
			// 
			resources.ApplyResources(this.labelShowTempProfileInDiagramH, "labelShowTempProfileInDiagramH");
			this.labelShowTempProfileInDiagramH.Name = "labelShowTempProfileInDiagramH";
			// 
			// labelTempProfileP2X
			// 
			resources.ApplyResources(this.labelTempProfileP2X, "labelTempProfileP2X");
			this.labelTempProfileP2X.Name = "labelTempProfileP2X";
			// 
			// numericUpDownTempProfile2P1Y
			// 
			resources.ApplyResources(this.numericUpDownTempProfile2P1Y, "numericUpDownTempProfile2P1Y");
			this.numericUpDownTempProfile2P1Y.Name = "numericUpDownTempProfile2P1Y";
			this.numericUpDownTempProfile2P1Y.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelTempProfileP2Y
			// 
			resources.ApplyResources(this.labelTempProfileP2Y, "labelTempProfileP2Y");
			this.labelTempProfileP2Y.Name = "labelTempProfileP2Y";
			// 
			// numericUpDownTempProfile2P1X
			// 
			resources.ApplyResources(this.numericUpDownTempProfile2P1X, "numericUpDownTempProfile2P1X");
			this.numericUpDownTempProfile2P1X.Name = "numericUpDownTempProfile2P1X";
			this.numericUpDownTempProfile2P1X.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelTempProfileP1
			// 
			resources.ApplyResources(this.labelTempProfileP1, "labelTempProfileP1");
			this.labelTempProfileP1.Name = "labelTempProfileP1";
			// 
			// numericUpDownTempProfile2P2Y
			// 
			resources.ApplyResources(this.numericUpDownTempProfile2P2Y, "numericUpDownTempProfile2P2Y");
			this.numericUpDownTempProfile2P2Y.Name = "numericUpDownTempProfile2P2Y";
			this.numericUpDownTempProfile2P2Y.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelShowTempProfile
			// 
			resources.ApplyResources(this.labelShowTempProfile, "labelShowTempProfile");
			this.labelShowTempProfile.Name = "labelShowTempProfile";
			// 
			// numericUpDownTempProfile2P2X
			// 
			resources.ApplyResources(this.numericUpDownTempProfile2P2X, "numericUpDownTempProfile2P2X");
			this.numericUpDownTempProfile2P2X.Name = "numericUpDownTempProfile2P2X";
			this.numericUpDownTempProfile2P2X.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelProfile2
			// 
			resources.ApplyResources(this.labelProfile2, "labelProfile2");
			this.labelProfile2.Name = "labelProfile2";
			// 
			// checkBoxShowTempProfileGripperLabels
			// 
			resources.ApplyResources(this.checkBoxShowTempProfileGripperLabels, "checkBoxShowTempProfileGripperLabels");
			this.checkBoxShowTempProfileGripperLabels.Name = "checkBoxShowTempProfileGripperLabels";
			this.checkBoxShowTempProfileGripperLabels.UseVisualStyleBackColor = true;
			this.checkBoxShowTempProfileGripperLabels.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// numericUpDownTempProfile1P1X
			// 
			resources.ApplyResources(this.numericUpDownTempProfile1P1X, "numericUpDownTempProfile1P1X");
			this.numericUpDownTempProfile1P1X.Name = "numericUpDownTempProfile1P1X";
			this.numericUpDownTempProfile1P1X.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// checkBoxShowTempProfileGrippers
			// 
			resources.ApplyResources(this.checkBoxShowTempProfileGrippers, "checkBoxShowTempProfileGrippers");
			this.checkBoxShowTempProfileGrippers.Name = "checkBoxShowTempProfileGrippers";
			this.checkBoxShowTempProfileGrippers.UseVisualStyleBackColor = true;
			this.checkBoxShowTempProfileGrippers.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// numericUpDownTempProfile1P1Y
			// 
			resources.ApplyResources(this.numericUpDownTempProfile1P1Y, "numericUpDownTempProfile1P1Y");
			this.numericUpDownTempProfile1P1Y.Name = "numericUpDownTempProfile1P1Y";
			this.numericUpDownTempProfile1P1Y.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// checkBoxShowTempProfile2
			// 
			resources.ApplyResources(this.checkBoxShowTempProfile2, "checkBoxShowTempProfile2");
			this.checkBoxShowTempProfile2.Name = "checkBoxShowTempProfile2";
			this.checkBoxShowTempProfile2.UseVisualStyleBackColor = true;
			this.checkBoxShowTempProfile2.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// labelTempProfileP1X
			// 
			resources.ApplyResources(this.labelTempProfileP1X, "labelTempProfileP1X");
			this.labelTempProfileP1X.Name = "labelTempProfileP1X";
			// 
			// checkBoxShowTempProfile1
			// 
			resources.ApplyResources(this.checkBoxShowTempProfile1, "checkBoxShowTempProfile1");
			this.checkBoxShowTempProfile1.Name = "checkBoxShowTempProfile1";
			this.checkBoxShowTempProfile1.UseVisualStyleBackColor = true;
			this.checkBoxShowTempProfile1.CheckedChanged += new System.EventHandler(this.checkBoxMeasuring_CheckedChanged);
			// 
			// labelTempProfileP1Y
			// 
			resources.ApplyResources(this.labelTempProfileP1Y, "labelTempProfileP1Y");
			this.labelTempProfileP1Y.Name = "labelTempProfileP1Y";
			// 
			// groupBoxTempProfileCurve
			// 
			this.groupBoxTempProfileCurve.Controls.Add(this.radioButtonTempProfileCurveAssign);
			this.groupBoxTempProfileCurve.Controls.Add(this.radioButtonTempProfileCurveFull);
			resources.ApplyResources(this.groupBoxTempProfileCurve, "groupBoxTempProfileCurve");
			this.groupBoxTempProfileCurve.Name = "groupBoxTempProfileCurve";
			this.groupBoxTempProfileCurve.TabStop = false;
			// 
			// radioButtonTempProfileCurveAssign
			// 
			resources.ApplyResources(this.radioButtonTempProfileCurveAssign, "radioButtonTempProfileCurveAssign");
			this.radioButtonTempProfileCurveAssign.Name = "radioButtonTempProfileCurveAssign";
			this.radioButtonTempProfileCurveAssign.TabStop = true;
			this.radioButtonTempProfileCurveAssign.UseVisualStyleBackColor = true;
			this.radioButtonTempProfileCurveAssign.CheckedChanged += new System.EventHandler(this.radioButtonHistogramRange_CheckedChanged);
			// 
			// radioButtonTempProfileCurveFull
			// 
			resources.ApplyResources(this.radioButtonTempProfileCurveFull, "radioButtonTempProfileCurveFull");
			this.radioButtonTempProfileCurveFull.Name = "radioButtonTempProfileCurveFull";
			this.radioButtonTempProfileCurveFull.TabStop = true;
			this.radioButtonTempProfileCurveFull.UseVisualStyleBackColor = true;
			this.radioButtonTempProfileCurveFull.CheckedChanged += new System.EventHandler(this.radioButtonHistogramRange_CheckedChanged);
			// 
			// buttonBindMeasureAreasToProfile
			// 
			resources.ApplyResources(this.buttonBindMeasureAreasToProfile, "buttonBindMeasureAreasToProfile");
			this.buttonBindMeasureAreasToProfile.Name = "buttonBindMeasureAreasToProfile";
			this.buttonBindMeasureAreasToProfile.UseVisualStyleBackColor = true;
			this.buttonBindMeasureAreasToProfile.Click += new System.EventHandler(this.button1_Click);
			// 
			// groupBoxTempProfileRange
			// 
			this.groupBoxTempProfileRange.Controls.Add(this.labelTempProfileMaxRangeUnit);
			this.groupBoxTempProfileRange.Controls.Add(this.labelTempProfileMinRangeUnit);
			this.groupBoxTempProfileRange.Controls.Add(this.labelTempProfileMaxRange);
			this.groupBoxTempProfileRange.Controls.Add(this.labelTempProfileMinRange);
			this.groupBoxTempProfileRange.Controls.Add(this.numericUpDownTempProfileMaxRange);
			this.groupBoxTempProfileRange.Controls.Add(this.numericUpDownTempProfileMinRange);
			this.groupBoxTempProfileRange.Controls.Add(this.radioButtonTempProfileRange_Manual);
			this.groupBoxTempProfileRange.Controls.Add(this.radioButtonTempProfileRange_Local);
			this.groupBoxTempProfileRange.Controls.Add(this.radioButtonTempProfileRange_Global);
			resources.ApplyResources(this.groupBoxTempProfileRange, "groupBoxTempProfileRange");
			this.groupBoxTempProfileRange.Name = "groupBoxTempProfileRange";
			this.groupBoxTempProfileRange.TabStop = false;
			// 
			// labelTempProfileMaxRangeUnit
			// 
			resources.ApplyResources(this.labelTempProfileMaxRangeUnit, "labelTempProfileMaxRangeUnit");
			this.labelTempProfileMaxRangeUnit.Name = "labelTempProfileMaxRangeUnit";
			// 
			// labelTempProfileMinRangeUnit
			// 
			resources.ApplyResources(this.labelTempProfileMinRangeUnit, "labelTempProfileMinRangeUnit");
			this.labelTempProfileMinRangeUnit.Name = "labelTempProfileMinRangeUnit";
			// 
			// labelTempProfileMaxRange
			// 
			resources.ApplyResources(this.labelTempProfileMaxRange, "labelTempProfileMaxRange");
			this.labelTempProfileMaxRange.Name = "labelTempProfileMaxRange";
			// 
			// labelTempProfileMinRange
			// 
			resources.ApplyResources(this.labelTempProfileMinRange, "labelTempProfileMinRange");
			this.labelTempProfileMinRange.Name = "labelTempProfileMinRange";
			// 
			// numericUpDownTempProfileMaxRange
			// 
			this.numericUpDownTempProfileMaxRange.DecimalPlaces = 1;
			this.numericUpDownTempProfileMaxRange.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownTempProfileMaxRange, "numericUpDownTempProfileMaxRange");
			this.numericUpDownTempProfileMaxRange.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownTempProfileMaxRange.Name = "numericUpDownTempProfileMaxRange";
			this.numericUpDownTempProfileMaxRange.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownTempProfileMaxRange.ValueChanged += new System.EventHandler(this.numericUpDownTempProfileMaxRange_ValueChanged);
			// 
			// numericUpDownTempProfileMinRange
			// 
			this.numericUpDownTempProfileMinRange.DecimalPlaces = 1;
			this.numericUpDownTempProfileMinRange.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownTempProfileMinRange, "numericUpDownTempProfileMinRange");
			this.numericUpDownTempProfileMinRange.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownTempProfileMinRange.Name = "numericUpDownTempProfileMinRange";
			this.numericUpDownTempProfileMinRange.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownTempProfileMinRange.ValueChanged += new System.EventHandler(this.numericUpDownTempProfileMinRange_ValueChanged);
			// 
			// radioButtonTempProfileRange_Manual
			// 
			resources.ApplyResources(this.radioButtonTempProfileRange_Manual, "radioButtonTempProfileRange_Manual");
			this.radioButtonTempProfileRange_Manual.Name = "radioButtonTempProfileRange_Manual";
			this.radioButtonTempProfileRange_Manual.TabStop = true;
			this.radioButtonTempProfileRange_Manual.UseVisualStyleBackColor = true;
			this.radioButtonTempProfileRange_Manual.CheckedChanged += new System.EventHandler(this.radioButtonHistogramRange_CheckedChanged);
			// 
			// radioButtonTempProfileRange_Local
			// 
			resources.ApplyResources(this.radioButtonTempProfileRange_Local, "radioButtonTempProfileRange_Local");
			this.radioButtonTempProfileRange_Local.Name = "radioButtonTempProfileRange_Local";
			this.radioButtonTempProfileRange_Local.TabStop = true;
			this.radioButtonTempProfileRange_Local.UseVisualStyleBackColor = true;
			this.radioButtonTempProfileRange_Local.CheckedChanged += new System.EventHandler(this.radioButtonHistogramRange_CheckedChanged);
			// 
			// radioButtonTempProfileRange_Global
			// 
			resources.ApplyResources(this.radioButtonTempProfileRange_Global, "radioButtonTempProfileRange_Global");
			this.radioButtonTempProfileRange_Global.Name = "radioButtonTempProfileRange_Global";
			this.radioButtonTempProfileRange_Global.TabStop = true;
			this.radioButtonTempProfileRange_Global.UseVisualStyleBackColor = true;
			this.radioButtonTempProfileRange_Global.CheckedChanged += new System.EventHandler(this.radioButtonHistogramRange_CheckedChanged);
			// 
			// tabPageTTDiagram
			// 
			this.tabPageTTDiagram.Controls.Add(this.buttonTTDiagramMeasuringSettings);
			this.tabPageTTDiagram.Controls.Add(this.groupBoxTTDiagramInitialTime);
			this.tabPageTTDiagram.Controls.Add(this.labelTTDiagramPen);
			this.tabPageTTDiagram.Controls.Add(this.labelTTDiagramShow);
			this.tabPageTTDiagram.Controls.Add(this.labelTTDiagramShowName);
			this.tabPageTTDiagram.Controls.Add(this.tableLayoutPanelTTDiagram);
			this.tabPageTTDiagram.Controls.Add(this.labelTTDiagramPenColor);
			this.tabPageTTDiagram.Controls.Add(this.labelTTDiagramPenWidth);
			this.tabPageTTDiagram.Controls.Add(this.labelTTDiagramRange);
			this.tabPageTTDiagram.Controls.Add(this.labelTTDiagramShowGraph);
			this.tabPageTTDiagram.Controls.Add(this.labelTTDiagramMeasureAreas);
			resources.ApplyResources(this.tabPageTTDiagram, "tabPageTTDiagram");
			this.tabPageTTDiagram.Name = "tabPageTTDiagram";
			this.tabPageTTDiagram.UseVisualStyleBackColor = true;
			// 
			// buttonTTDiagramMeasuringSettings
			// 
			resources.ApplyResources(this.buttonTTDiagramMeasuringSettings, "buttonTTDiagramMeasuringSettings");
			this.buttonTTDiagramMeasuringSettings.Name = "buttonTTDiagramMeasuringSettings";
			this.buttonTTDiagramMeasuringSettings.UseVisualStyleBackColor = true;
			this.buttonTTDiagramMeasuringSettings.Click += new System.EventHandler(this.buttonTTDiagramMeasuringSettings_Click);
			// 
			// groupBoxTTDiagramInitialTime
			// 
			resources.ApplyResources(this.groupBoxTTDiagramInitialTime, "groupBoxTTDiagramInitialTime");
			this.groupBoxTTDiagramInitialTime.Controls.Add(this.groupBoxTTDiagramWhilePlaying);
			this.groupBoxTTDiagramInitialTime.Controls.Add(this.labelTTDiagramInitialTime);
			this.groupBoxTTDiagramInitialTime.Controls.Add(this.labelTTDiagramInitialTimeUnit);
			this.groupBoxTTDiagramInitialTime.Controls.Add(this.numericUpDownTTDiagramInitialTime);
			this.groupBoxTTDiagramInitialTime.Name = "groupBoxTTDiagramInitialTime";
			this.groupBoxTTDiagramInitialTime.TabStop = false;
			// 
			// groupBoxTTDiagramWhilePlaying
			// 
			this.groupBoxTTDiagramWhilePlaying.Controls.Add(this.radioTTDiagramPlayingMaxTime);
			this.groupBoxTTDiagramWhilePlaying.Controls.Add(this.radioTTDiagramPlayingInitTimeFixed);
			this.groupBoxTTDiagramWhilePlaying.Controls.Add(this.radioTTDiagramPlayingInitTime);
			resources.ApplyResources(this.groupBoxTTDiagramWhilePlaying, "groupBoxTTDiagramWhilePlaying");
			this.groupBoxTTDiagramWhilePlaying.Name = "groupBoxTTDiagramWhilePlaying";
			this.groupBoxTTDiagramWhilePlaying.TabStop = false;
			// 
			// radioTTDiagramPlayingMaxTime
			// 
			resources.ApplyResources(this.radioTTDiagramPlayingMaxTime, "radioTTDiagramPlayingMaxTime");
			this.radioTTDiagramPlayingMaxTime.Name = "radioTTDiagramPlayingMaxTime";
			this.radioTTDiagramPlayingMaxTime.TabStop = true;
			this.radioTTDiagramPlayingMaxTime.UseVisualStyleBackColor = true;
			this.radioTTDiagramPlayingMaxTime.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
			// 
			// radioTTDiagramPlayingInitTimeFixed
			// 
			resources.ApplyResources(this.radioTTDiagramPlayingInitTimeFixed, "radioTTDiagramPlayingInitTimeFixed");
			this.radioTTDiagramPlayingInitTimeFixed.Name = "radioTTDiagramPlayingInitTimeFixed";
			this.radioTTDiagramPlayingInitTimeFixed.TabStop = true;
			this.radioTTDiagramPlayingInitTimeFixed.UseVisualStyleBackColor = true;
			this.radioTTDiagramPlayingInitTimeFixed.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
			// 
			// radioTTDiagramPlayingInitTime
			// 
			resources.ApplyResources(this.radioTTDiagramPlayingInitTime, "radioTTDiagramPlayingInitTime");
			this.radioTTDiagramPlayingInitTime.Name = "radioTTDiagramPlayingInitTime";
			this.radioTTDiagramPlayingInitTime.TabStop = true;
			this.radioTTDiagramPlayingInitTime.UseVisualStyleBackColor = true;
			this.radioTTDiagramPlayingInitTime.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
			// 
			// labelTTDiagramInitialTime
			// 
			resources.ApplyResources(this.labelTTDiagramInitialTime, "labelTTDiagramInitialTime");
			this.labelTTDiagramInitialTime.Name = "labelTTDiagramInitialTime";
			// 
			// labelTTDiagramInitialTimeUnit
			// 
			resources.ApplyResources(this.labelTTDiagramInitialTimeUnit, "labelTTDiagramInitialTimeUnit");
			this.labelTTDiagramInitialTimeUnit.Name = "labelTTDiagramInitialTimeUnit";
			// 
			// numericUpDownTTDiagramInitialTime
			// 
			this.numericUpDownTTDiagramInitialTime.DecimalPlaces = 1;
			this.numericUpDownTTDiagramInitialTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownTTDiagramInitialTime, "numericUpDownTTDiagramInitialTime");
			this.numericUpDownTTDiagramInitialTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			this.numericUpDownTTDiagramInitialTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownTTDiagramInitialTime.Name = "numericUpDownTTDiagramInitialTime";
			this.numericUpDownTTDiagramInitialTime.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// labelTTDiagramPen
			// 
			resources.ApplyResources(this.labelTTDiagramPen, "labelTTDiagramPen");
			this.labelTTDiagramPen.Name = "labelTTDiagramPen";
			// 
			// labelTTDiagramShow
			// 
			resources.ApplyResources(this.labelTTDiagramShow, "labelTTDiagramShow");
			this.labelTTDiagramShow.Name = "labelTTDiagramShow";
			// 
			// labelTTDiagramShowName
			// 
			resources.ApplyResources(this.labelTTDiagramShowName, "labelTTDiagramShowName");
			this.labelTTDiagramShowName.Name = "labelTTDiagramShowName";
			// 
			// tableLayoutPanelTTDiagram
			// 
			resources.ApplyResources(this.tableLayoutPanelTTDiagram, "tableLayoutPanelTTDiagram");
			this.tableLayoutPanelTTDiagram.Name = "tableLayoutPanelTTDiagram";
			this.tableLayoutPanelTTDiagram.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanelTTDiagram_CellPaint);
			// 
			// labelTTDiagramPenColor
			// 
			resources.ApplyResources(this.labelTTDiagramPenColor, "labelTTDiagramPenColor");
			this.labelTTDiagramPenColor.Name = "labelTTDiagramPenColor";
			// 
			// labelTTDiagramPenWidth
			// 
			resources.ApplyResources(this.labelTTDiagramPenWidth, "labelTTDiagramPenWidth");
			this.labelTTDiagramPenWidth.Name = "labelTTDiagramPenWidth";
			// 
			// labelTTDiagramRange
			// 
			resources.ApplyResources(this.labelTTDiagramRange, "labelTTDiagramRange");
			this.labelTTDiagramRange.Name = "labelTTDiagramRange";
			// 
			// labelTTDiagramShowGraph
			// 
			resources.ApplyResources(this.labelTTDiagramShowGraph, "labelTTDiagramShowGraph");
			this.labelTTDiagramShowGraph.Name = "labelTTDiagramShowGraph";
			// 
			// labelTTDiagramMeasureAreas
			// 
			resources.ApplyResources(this.labelTTDiagramMeasureAreas, "labelTTDiagramMeasureAreas");
			this.labelTTDiagramMeasureAreas.Name = "labelTTDiagramMeasureAreas";
			// 
			// tabPageDevice
			// 
			this.tabPageDevice.Controls.Add(this.groupBoxFocusMotor);
			this.tabPageDevice.Controls.Add(this.groupBoxChipTemp);
			this.tabPageDevice.Controls.Add(this.groupBoxVideoFormats);
			this.tabPageDevice.Controls.Add(this.groupBoxTempRange);
			this.tabPageDevice.Controls.Add(this.groupBoxDeviceStart);
			this.tabPageDevice.Controls.Add(this.groupBoxFixedRadiometricValues);
			this.tabPageDevice.Controls.Add(this.groupBoxFlag);
			this.tabPageDevice.Controls.Add(this.groupBoxOptics);
			resources.ApplyResources(this.tabPageDevice, "tabPageDevice");
			this.tabPageDevice.Name = "tabPageDevice";
			this.tabPageDevice.UseVisualStyleBackColor = true;
			// 
			// groupBoxFocusMotor
			// 
			this.groupBoxFocusMotor.Controls.Add(this.radioButtonFocusmotorPrioLayout);
			this.groupBoxFocusMotor.Controls.Add(this.radioButtonFocusmotorPrioDevice);
			this.groupBoxFocusMotor.Controls.Add(this.labelFocusmotorPrio);
			resources.ApplyResources(this.groupBoxFocusMotor, "groupBoxFocusMotor");
			this.groupBoxFocusMotor.Name = "groupBoxFocusMotor";
			this.groupBoxFocusMotor.TabStop = false;
			// 
			// radioButtonFocusmotorPrioLayout
			// 
			resources.ApplyResources(this.radioButtonFocusmotorPrioLayout, "radioButtonFocusmotorPrioLayout");
			this.radioButtonFocusmotorPrioLayout.Name = "radioButtonFocusmotorPrioLayout";
			this.radioButtonFocusmotorPrioLayout.TabStop = true;
			this.radioButtonFocusmotorPrioLayout.UseVisualStyleBackColor = true;
			// 
			// radioButtonFocusmotorPrioDevice
			// 
			resources.ApplyResources(this.radioButtonFocusmotorPrioDevice, "radioButtonFocusmotorPrioDevice");
			this.radioButtonFocusmotorPrioDevice.Name = "radioButtonFocusmotorPrioDevice";
			this.radioButtonFocusmotorPrioDevice.TabStop = true;
			this.radioButtonFocusmotorPrioDevice.UseVisualStyleBackColor = true;
			// 
			// labelFocusmotorPrio
			// 
			resources.ApplyResources(this.labelFocusmotorPrio, "labelFocusmotorPrio");
			this.labelFocusmotorPrio.Name = "labelFocusmotorPrio";
			// 
			// groupBoxChipTemp
			// 
			this.groupBoxChipTemp.Controls.Add(this.labelChipTempFixedValueUnit);
			this.groupBoxChipTemp.Controls.Add(this.radioButtonChipTempStd);
			this.groupBoxChipTemp.Controls.Add(this.radioButtonChipTempFixed);
			this.groupBoxChipTemp.Controls.Add(this.numericUpDownChipTempFixedValue);
			this.groupBoxChipTemp.Controls.Add(this.radioButtonChipTempAuto);
			resources.ApplyResources(this.groupBoxChipTemp, "groupBoxChipTemp");
			this.groupBoxChipTemp.Name = "groupBoxChipTemp";
			this.groupBoxChipTemp.TabStop = false;
			// 
			// labelChipTempFixedValueUnit
			// 
			resources.ApplyResources(this.labelChipTempFixedValueUnit, "labelChipTempFixedValueUnit");
			this.labelChipTempFixedValueUnit.Name = "labelChipTempFixedValueUnit";
			// 
			// radioButtonChipTempStd
			// 
			resources.ApplyResources(this.radioButtonChipTempStd, "radioButtonChipTempStd");
			this.radioButtonChipTempStd.Name = "radioButtonChipTempStd";
			this.radioButtonChipTempStd.TabStop = true;
			this.radioButtonChipTempStd.UseVisualStyleBackColor = true;
			this.radioButtonChipTempStd.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// radioButtonChipTempFixed
			// 
			resources.ApplyResources(this.radioButtonChipTempFixed, "radioButtonChipTempFixed");
			this.radioButtonChipTempFixed.Name = "radioButtonChipTempFixed";
			this.radioButtonChipTempFixed.TabStop = true;
			this.radioButtonChipTempFixed.UseVisualStyleBackColor = true;
			this.radioButtonChipTempFixed.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// numericUpDownChipTempFixedValue
			// 
			resources.ApplyResources(this.numericUpDownChipTempFixedValue, "numericUpDownChipTempFixedValue");
			this.numericUpDownChipTempFixedValue.Maximum = new decimal(new int[] {
            55,
            0,
            0,
            0});
			this.numericUpDownChipTempFixedValue.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDownChipTempFixedValue.Name = "numericUpDownChipTempFixedValue";
			this.numericUpDownChipTempFixedValue.Value = new decimal(new int[] {
            55,
            0,
            0,
            0});
			this.numericUpDownChipTempFixedValue.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// radioButtonChipTempAuto
			// 
			resources.ApplyResources(this.radioButtonChipTempAuto, "radioButtonChipTempAuto");
			this.radioButtonChipTempAuto.Name = "radioButtonChipTempAuto";
			this.radioButtonChipTempAuto.TabStop = true;
			this.radioButtonChipTempAuto.UseVisualStyleBackColor = true;
			this.radioButtonChipTempAuto.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// groupBoxVideoFormats
			// 
			this.groupBoxVideoFormats.Controls.Add(this.groupBoxClippedFormatPos);
			this.groupBoxVideoFormats.Controls.Add(this.labelVideoFormatVis);
			this.groupBoxVideoFormats.Controls.Add(this.labelVideoFormatIR);
			this.groupBoxVideoFormats.Controls.Add(this.comboBoxVideoFormats);
			resources.ApplyResources(this.groupBoxVideoFormats, "groupBoxVideoFormats");
			this.groupBoxVideoFormats.Name = "groupBoxVideoFormats";
			this.groupBoxVideoFormats.TabStop = false;
			// 
			// groupBoxClippedFormatPos
			// 
			this.groupBoxClippedFormatPos.Controls.Add(this.buttonClippedFormatPosCenter);
			this.groupBoxClippedFormatPos.Controls.Add(this.numericUpDownClippedFormatPosX);
			this.groupBoxClippedFormatPos.Controls.Add(this.labelClippedFormatPosX);
			this.groupBoxClippedFormatPos.Controls.Add(this.numericUpDownClippedFormatPosY);
			this.groupBoxClippedFormatPos.Controls.Add(this.labelClippedFormatPosY);
			resources.ApplyResources(this.groupBoxClippedFormatPos, "groupBoxClippedFormatPos");
			this.groupBoxClippedFormatPos.Name = "groupBoxClippedFormatPos";
			this.groupBoxClippedFormatPos.TabStop = false;
			// 
			// buttonClippedFormatPosCenter
			// 
			resources.ApplyResources(this.buttonClippedFormatPosCenter, "buttonClippedFormatPosCenter");
			this.buttonClippedFormatPosCenter.Name = "buttonClippedFormatPosCenter";
			this.buttonClippedFormatPosCenter.UseVisualStyleBackColor = true;
			this.buttonClippedFormatPosCenter.Click += new System.EventHandler(this.buttonClippedFormatPosCenter_Click);
			// 
			// numericUpDownClippedFormatPosX
			// 
			resources.ApplyResources(this.numericUpDownClippedFormatPosX, "numericUpDownClippedFormatPosX");
			this.numericUpDownClippedFormatPosX.Name = "numericUpDownClippedFormatPosX";
			this.numericUpDownClippedFormatPosX.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// labelClippedFormatPosX
			// 
			resources.ApplyResources(this.labelClippedFormatPosX, "labelClippedFormatPosX");
			this.labelClippedFormatPosX.Name = "labelClippedFormatPosX";
			// 
			// numericUpDownClippedFormatPosY
			// 
			resources.ApplyResources(this.numericUpDownClippedFormatPosY, "numericUpDownClippedFormatPosY");
			this.numericUpDownClippedFormatPosY.Name = "numericUpDownClippedFormatPosY";
			this.numericUpDownClippedFormatPosY.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// labelClippedFormatPosY
			// 
			resources.ApplyResources(this.labelClippedFormatPosY, "labelClippedFormatPosY");
			this.labelClippedFormatPosY.Name = "labelClippedFormatPosY";
			// 
			// labelVideoFormatVis
			// 
			resources.ApplyResources(this.labelVideoFormatVis, "labelVideoFormatVis");
			this.labelVideoFormatVis.Name = "labelVideoFormatVis";
			// 
			// labelVideoFormatIR
			// 
			resources.ApplyResources(this.labelVideoFormatIR, "labelVideoFormatIR");
			this.labelVideoFormatIR.Name = "labelVideoFormatIR";
			// 
			// comboBoxVideoFormats
			// 
			this.comboBoxVideoFormats.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxVideoFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxVideoFormats.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxVideoFormats, "comboBoxVideoFormats");
			this.comboBoxVideoFormats.Name = "comboBoxVideoFormats";
			this.comboBoxVideoFormats.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxVideoFormats_DrawItem);
			this.comboBoxVideoFormats.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoFormats_SelectedIndexChanged);
			// 
			// groupBoxTempRange
			// 
			this.groupBoxTempRange.Controls.Add(this.labelExtendedTempRange);
			this.groupBoxTempRange.Controls.Add(this.comboBoxExtendedTempRange);
			this.groupBoxTempRange.Controls.Add(this.comboBoxTempRange);
			this.groupBoxTempRange.Controls.Add(this.labelTempRange1);
			this.groupBoxTempRange.Controls.Add(this.checkBoxEnableHighResolutionTemps);
			resources.ApplyResources(this.groupBoxTempRange, "groupBoxTempRange");
			this.groupBoxTempRange.Name = "groupBoxTempRange";
			this.groupBoxTempRange.TabStop = false;
			// 
			// labelExtendedTempRange
			// 
			resources.ApplyResources(this.labelExtendedTempRange, "labelExtendedTempRange");
			this.labelExtendedTempRange.Name = "labelExtendedTempRange";
			// 
			// comboBoxExtendedTempRange
			// 
			this.comboBoxExtendedTempRange.FormattingEnabled = true;
			this.comboBoxExtendedTempRange.Items.AddRange(new object[] {
            resources.GetString("comboBoxExtendedTempRange.Items"),
            resources.GetString("comboBoxExtendedTempRange.Items1"),
            resources.GetString("comboBoxExtendedTempRange.Items2")});
			resources.ApplyResources(this.comboBoxExtendedTempRange, "comboBoxExtendedTempRange");
			this.comboBoxExtendedTempRange.Name = "comboBoxExtendedTempRange";
			this.comboBoxExtendedTempRange.SelectedIndexChanged += new System.EventHandler(this.ConfigChangedHandler);
			// 
			// comboBoxTempRange
			// 
			this.comboBoxTempRange.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxTempRange, "comboBoxTempRange");
			this.comboBoxTempRange.Name = "comboBoxTempRange";
			this.comboBoxTempRange.SelectedIndexChanged += new System.EventHandler(this.comboBoxTempRange_SelectedIndexChanged);
			// 
			// labelTempRange1
			// 
			resources.ApplyResources(this.labelTempRange1, "labelTempRange1");
			this.labelTempRange1.Name = "labelTempRange1";
			// 
			// checkBoxEnableHighResolutionTemps
			// 
			resources.ApplyResources(this.checkBoxEnableHighResolutionTemps, "checkBoxEnableHighResolutionTemps");
			this.checkBoxEnableHighResolutionTemps.Name = "checkBoxEnableHighResolutionTemps";
			this.checkBoxEnableHighResolutionTemps.UseVisualStyleBackColor = true;
			this.checkBoxEnableHighResolutionTemps.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// groupBoxDeviceStart
			// 
			this.groupBoxDeviceStart.Controls.Add(this.buttonPickCurrentSerNo);
			this.groupBoxDeviceStart.Controls.Add(this.textBoxConnectToSerNo);
			this.groupBoxDeviceStart.Controls.Add(this.checkBoxConnectToSerNo);
			resources.ApplyResources(this.groupBoxDeviceStart, "groupBoxDeviceStart");
			this.groupBoxDeviceStart.Name = "groupBoxDeviceStart";
			this.groupBoxDeviceStart.TabStop = false;
			// 
			// buttonPickCurrentSerNo
			// 
			resources.ApplyResources(this.buttonPickCurrentSerNo, "buttonPickCurrentSerNo");
			this.buttonPickCurrentSerNo.Name = "buttonPickCurrentSerNo";
			this.buttonPickCurrentSerNo.UseVisualStyleBackColor = true;
			this.buttonPickCurrentSerNo.Click += new System.EventHandler(this.buttonPickCurrentSerNo_Click);
			// 
			// textBoxConnectToSerNo
			// 
			resources.ApplyResources(this.textBoxConnectToSerNo, "textBoxConnectToSerNo");
			this.textBoxConnectToSerNo.Name = "textBoxConnectToSerNo";
			// 
			// checkBoxConnectToSerNo
			// 
			resources.ApplyResources(this.checkBoxConnectToSerNo, "checkBoxConnectToSerNo");
			this.checkBoxConnectToSerNo.Name = "checkBoxConnectToSerNo";
			this.checkBoxConnectToSerNo.UseVisualStyleBackColor = true;
			this.checkBoxConnectToSerNo.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// groupBoxFixedRadiometricValues
			// 
			this.groupBoxFixedRadiometricValues.Controls.Add(this.labelFixedTAmbUnit);
			this.groupBoxFixedRadiometricValues.Controls.Add(this.labelFixedEmissivity);
			this.groupBoxFixedRadiometricValues.Controls.Add(this.labelFixedTAmb);
			this.groupBoxFixedRadiometricValues.Controls.Add(this.labelFixedTAmb1);
			this.groupBoxFixedRadiometricValues.Controls.Add(this.numericUpDownFixedTAmb);
			this.groupBoxFixedRadiometricValues.Controls.Add(this.labelFixedTransmissivity1);
			this.groupBoxFixedRadiometricValues.Controls.Add(this.labelFixedTransmissivity);
			this.groupBoxFixedRadiometricValues.Controls.Add(this.checkBoxFixedTAmb);
			this.groupBoxFixedRadiometricValues.Controls.Add(this.numericUpDownTransmissivity);
			this.groupBoxFixedRadiometricValues.Controls.Add(this.labelFixedEmissivity1);
			this.groupBoxFixedRadiometricValues.Controls.Add(this.numericUpDownEmissivity);
			resources.ApplyResources(this.groupBoxFixedRadiometricValues, "groupBoxFixedRadiometricValues");
			this.groupBoxFixedRadiometricValues.Name = "groupBoxFixedRadiometricValues";
			this.groupBoxFixedRadiometricValues.TabStop = false;
			// 
			// labelFixedTAmbUnit
			// 
			resources.ApplyResources(this.labelFixedTAmbUnit, "labelFixedTAmbUnit");
			this.labelFixedTAmbUnit.Name = "labelFixedTAmbUnit";
			// 
			// labelFixedEmissivity
			// 
			resources.ApplyResources(this.labelFixedEmissivity, "labelFixedEmissivity");
			this.labelFixedEmissivity.Name = "labelFixedEmissivity";
			// 
			// labelFixedTAmb
			// 
			resources.ApplyResources(this.labelFixedTAmb, "labelFixedTAmb");
			this.labelFixedTAmb.Name = "labelFixedTAmb";
			// 
			// labelFixedTAmb1
			// 
			resources.ApplyResources(this.labelFixedTAmb1, "labelFixedTAmb1");
			this.labelFixedTAmb1.Name = "labelFixedTAmb1";
			// 
			// numericUpDownFixedTAmb
			// 
			this.numericUpDownFixedTAmb.DecimalPlaces = 1;
			this.numericUpDownFixedTAmb.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownFixedTAmb, "numericUpDownFixedTAmb");
			this.numericUpDownFixedTAmb.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericUpDownFixedTAmb.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
			this.numericUpDownFixedTAmb.Name = "numericUpDownFixedTAmb";
			this.numericUpDownFixedTAmb.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
			this.numericUpDownFixedTAmb.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelFixedTransmissivity1
			// 
			resources.ApplyResources(this.labelFixedTransmissivity1, "labelFixedTransmissivity1");
			this.labelFixedTransmissivity1.Name = "labelFixedTransmissivity1";
			// 
			// labelFixedTransmissivity
			// 
			resources.ApplyResources(this.labelFixedTransmissivity, "labelFixedTransmissivity");
			this.labelFixedTransmissivity.Name = "labelFixedTransmissivity";
			// 
			// checkBoxFixedTAmb
			// 
			resources.ApplyResources(this.checkBoxFixedTAmb, "checkBoxFixedTAmb");
			this.checkBoxFixedTAmb.Name = "checkBoxFixedTAmb";
			this.checkBoxFixedTAmb.UseVisualStyleBackColor = true;
			this.checkBoxFixedTAmb.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// numericUpDownTransmissivity
			// 
			this.numericUpDownTransmissivity.DecimalPlaces = 3;
			this.numericUpDownTransmissivity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			resources.ApplyResources(this.numericUpDownTransmissivity, "numericUpDownTransmissivity");
			this.numericUpDownTransmissivity.Maximum = new decimal(new int[] {
            1100,
            0,
            0,
            196608});
		}
	}
}
