#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Runtime.Remoting;

#endregion

namespace DordeLio {
	/// <summary>
	/// Class FormMeasuring implements the form to edit
	/// the measuring configuration.
	/// </summary>
	public partial class FormMeasuring : FormImagerOptions, IWin32Window {
		#region Private Methods

		/// <summary>Initialisation (NOTE:: This section has been splited to avoid the compiler warning CS8093:?
		/// IL-Code ist größer als 65535 Byte für diese Methode)
		/// </summary>
		void InitializeComponentPart7() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMeasuring));
			this.numericUpDownEventGrabberHoldOffTime.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
			resources.ApplyResources(this.labelEventGrabberHoldOffTime, "labelEventGrabberHoldOffTime");
			this.labelEventGrabberHoldOffTime.Name = "labelEventGrabberHoldOffTime";
			this.groupBoxEventGrabberMode.Controls.Add(this.checkBoxEventGrabberExtTriggerFallingEdge);
			this.groupBoxEventGrabberMode.Controls.Add(this.comboBoxEventGrabberExtTrigger);
			this.groupBoxEventGrabberMode.Controls.Add(this.comboBoxEventGrabberTriggeringMeasureArea);
			this.groupBoxEventGrabberMode.Controls.Add(this.labelEventGrabberExtTrigger);
			this.groupBoxEventGrabberMode.Controls.Add(this.labelEventGrabberTriggeringArea);
			this.groupBoxEventGrabberMode.Controls.Add(this.radioButtonEventGrabberModeDisabled);
			this.groupBoxEventGrabberMode.Controls.Add(this.radioButtonEventGrabberModeExternalTriggered);
			this.groupBoxEventGrabberMode.Controls.Add(this.radioButtonEventGrabberModeSelfTriggered);
			resources.ApplyResources(this.groupBoxEventGrabberMode, "groupBoxEventGrabberMode");
			this.groupBoxEventGrabberMode.Name = "groupBoxEventGrabberMode";
			this.groupBoxEventGrabberMode.TabStop = false;
			resources.ApplyResources(this.checkBoxEventGrabberExtTriggerFallingEdge, "checkBoxEventGrabberExtTriggerFallingEdge");
			this.checkBoxEventGrabberExtTriggerFallingEdge.Name = "checkBoxEventGrabberExtTriggerFallingEdge";
			this.checkBoxEventGrabberExtTriggerFallingEdge.UseVisualStyleBackColor = true;
			this.comboBoxEventGrabberExtTrigger.FormattingEnabled = true;
			object[] eventGrabberExtTriggerItems = new object[] {
            resources.GetString("comboBoxEventGrabberExtTrigger.Items")};
			this.comboBoxEventGrabberExtTrigger.Items.AddRange(eventGrabberExtTriggerItems);
			resources.ApplyResources(this.comboBoxEventGrabberExtTrigger, "comboBoxEventGrabberExtTrigger");
			this.comboBoxEventGrabberExtTrigger.Name = "comboBoxEventGrabberExtTrigger";
			this.comboBoxEventGrabberExtTrigger.SelectedIndexChanged += new System.EventHandler(this.comboBoxEventGrabberExtTrigger_SelectedIndexChanged);
			this.comboBoxEventGrabberTriggeringMeasureArea.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			resources.ApplyResources(this.comboBoxEventGrabberTriggeringMeasureArea, "comboBoxEventGrabberTriggeringMeasureArea");
			this.comboBoxEventGrabberTriggeringMeasureArea.Name = "comboBoxEventGrabberTriggeringMeasureArea";
			this.comboBoxEventGrabberTriggeringMeasureArea.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxEventGrabberTriggeringMeasureArea_OnDrawItem);
			this.comboBoxEventGrabberTriggeringMeasureArea.SelectedIndexChanged += new System.EventHandler(this.comboBoxEventGrabberMeasObj_SelectedIndexChanged);
			resources.ApplyResources(this.labelEventGrabberExtTrigger, "labelEventGrabberExtTrigger");
			this.labelEventGrabberExtTrigger.Name = "labelEventGrabberExtTrigger";
			resources.ApplyResources(this.labelEventGrabberTriggeringArea, "labelEventGrabberTriggeringArea");
			this.labelEventGrabberTriggeringArea.Name = "labelEventGrabberTriggeringArea";
			resources.ApplyResources(this.radioButtonEventGrabberModeDisabled, "radioButtonEventGrabberModeDisabled");
			this.radioButtonEventGrabberModeDisabled.Name = "radioButtonEventGrabberModeDisabled";
			this.radioButtonEventGrabberModeDisabled.TabStop = true;
			this.radioButtonEventGrabberModeDisabled.UseVisualStyleBackColor = true;
			this.radioButtonEventGrabberModeDisabled.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
			resources.ApplyResources(this.radioButtonEventGrabberModeExternalTriggered, "radioButtonEventGrabberModeExternalTriggered");
			this.radioButtonEventGrabberModeExternalTriggered.Name = "radioButtonEventGrabberModeExternalTriggered";
			this.radioButtonEventGrabberModeExternalTriggered.TabStop = true;
			this.radioButtonEventGrabberModeExternalTriggered.UseVisualStyleBackColor = true;
			this.radioButtonEventGrabberModeExternalTriggered.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
			resources.ApplyResources(this.radioButtonEventGrabberModeSelfTriggered, "radioButtonEventGrabberModeSelfTriggered");
			this.radioButtonEventGrabberModeSelfTriggered.Name = "radioButtonEventGrabberModeSelfTriggered";
			this.radioButtonEventGrabberModeSelfTriggered.TabStop = true;
			this.radioButtonEventGrabberModeSelfTriggered.UseVisualStyleBackColor = true;
			this.radioButtonEventGrabberModeSelfTriggered.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
			this.groupBoxEventGrabberEnable.Controls.Add(this.checkBoxEventGrabberHoldHist);
			this.groupBoxEventGrabberEnable.Controls.Add(this.checkBoxEventGrabberHoldTempProf);
			this.groupBoxEventGrabberEnable.Controls.Add(this.checkBoxEventGrabberHoldTTDiag);
			this.groupBoxEventGrabberEnable.Controls.Add(this.checkBoxEventGrabberHold3DChart);
			resources.ApplyResources(this.groupBoxEventGrabberEnable, "groupBoxEventGrabberEnable");
			this.groupBoxEventGrabberEnable.Name = "groupBoxEventGrabberEnable";
			this.groupBoxEventGrabberEnable.TabStop = false;
			resources.ApplyResources(this.checkBoxEventGrabberHoldHist, "checkBoxEventGrabberHoldHist");
			this.checkBoxEventGrabberHoldHist.Name = "checkBoxEventGrabberHoldHist";
			this.checkBoxEventGrabberHoldHist.UseVisualStyleBackColor = true;
			this.checkBoxEventGrabberHoldHist.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
			resources.ApplyResources(this.checkBoxEventGrabberHoldTempProf, "checkBoxEventGrabberHoldTempProf");
			this.checkBoxEventGrabberHoldTempProf.Name = "checkBoxEventGrabberHoldTempProf";
			this.checkBoxEventGrabberHoldTempProf.UseVisualStyleBackColor = true;
			this.checkBoxEventGrabberHoldTempProf.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
			resources.ApplyResources(this.checkBoxEventGrabberHoldTTDiag, "checkBoxEventGrabberHoldTTDiag");
			this.checkBoxEventGrabberHoldTTDiag.Name = "checkBoxEventGrabberHoldTTDiag";
			this.checkBoxEventGrabberHoldTTDiag.UseVisualStyleBackColor = true;
			this.checkBoxEventGrabberHoldTTDiag.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
			resources.ApplyResources(this.checkBoxEventGrabberHold3DChart, "checkBoxEventGrabberHold3DChart");
			this.checkBoxEventGrabberHold3DChart.Name = "checkBoxEventGrabberHold3DChart";
			this.checkBoxEventGrabberHold3DChart.UseVisualStyleBackColor = true;
			this.checkBoxEventGrabberHold3DChart.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
			this.tabPageExtComm.Controls.Add(this.groupBoxTemperatureMode);
			this.tabPageExtComm.Controls.Add(this.groupBoxEnableIPC);
			this.tabPageExtComm.Controls.Add(this.groupBoxExtCommMode);
			this.tabPageExtComm.Controls.Add(this.groupBoxComport);
			resources.ApplyResources(this.tabPageExtComm, "tabPageExtComm");
			this.tabPageExtComm.Name = "tabPageExtComm";
			this.tabPageExtComm.UseVisualStyleBackColor = true;
			this.groupBoxTemperatureMode.Controls.Add(this.checkBoxTemperatureMode);
			this.groupBoxTemperatureMode.Controls.Add(this.labelTemperatureModeHint);
			resources.ApplyResources(this.groupBoxTemperatureMode, "groupBoxTemperatureMode");
			this.groupBoxTemperatureMode.Name = "groupBoxTemperatureMode";
			this.groupBoxTemperatureMode.TabStop = false;
			resources.ApplyResources(this.checkBoxTemperatureMode, "checkBoxTemperatureMode");
			this.checkBoxTemperatureMode.Name = "checkBoxTemperatureMode";
			this.checkBoxTemperatureMode.UseVisualStyleBackColor = true;
			this.checkBoxTemperatureMode.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			resources.ApplyResources(this.labelTemperatureModeHint, "labelTemperatureModeHint");
			this.labelTemperatureModeHint.Name = "labelTemperatureModeHint";
			this.groupBoxEnableIPC.Controls.Add(this.numericUpDownIPCTimeout);
			this.groupBoxEnableIPC.Controls.Add(this.checkBoxIPCOnConfigChangedEvent);
			this.groupBoxEnableIPC.Controls.Add(this.checkBoxIPCUseTimeout);
			this.groupBoxEnableIPC.Controls.Add(this.numericUpDownIPCFrameBuffers);
			this.groupBoxEnableIPC.Controls.Add(this.labelIPCFrameBuffers);
			this.groupBoxEnableIPC.Controls.Add(this.comboBoxIPCFrameMode);
			this.groupBoxEnableIPC.Controls.Add(this.labelIPCFrameMode);
			resources.ApplyResources(this.groupBoxEnableIPC, "groupBoxEnableIPC");
			this.groupBoxEnableIPC.Name = "groupBoxEnableIPC";
			this.groupBoxEnableIPC.TabStop = false;
			resources.ApplyResources(this.numericUpDownIPCTimeout, "numericUpDownIPCTimeout");
			this.numericUpDownIPCTimeout.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			this.numericUpDownIPCTimeout.Name = "numericUpDownIPCTimeout";
			this.numericUpDownIPCTimeout.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			resources.ApplyResources(this.checkBoxIPCOnConfigChangedEvent, "checkBoxIPCOnConfigChangedEvent");
			this.checkBoxIPCOnConfigChangedEvent.Name = "checkBoxIPCOnConfigChangedEvent";
			this.checkBoxIPCOnConfigChangedEvent.UseVisualStyleBackColor = true;
			this.checkBoxIPCOnConfigChangedEvent.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			resources.ApplyResources(this.checkBoxIPCUseTimeout, "checkBoxIPCUseTimeout");
			this.checkBoxIPCUseTimeout.Name = "checkBoxIPCUseTimeout";
			this.checkBoxIPCUseTimeout.UseVisualStyleBackColor = true;
			this.checkBoxIPCUseTimeout.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			resources.ApplyResources(this.numericUpDownIPCFrameBuffers, "numericUpDownIPCFrameBuffers");
			this.numericUpDownIPCFrameBuffers.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numericUpDownIPCFrameBuffers.Name = "numericUpDownIPCFrameBuffers";
			this.numericUpDownIPCFrameBuffers.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDownIPCFrameBuffers.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged_Delayed);
			resources.ApplyResources(this.labelIPCFrameBuffers, "labelIPCFrameBuffers");
			this.labelIPCFrameBuffers.Name = "labelIPCFrameBuffers";
			this.comboBoxIPCFrameMode.FormattingEnabled = true;
			this.comboBoxIPCFrameMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxIPCFrameMode.Items"),
            resources.GetString("comboBoxIPCFrameMode.Items1"),
            resources.GetString("comboBoxIPCFrameMode.Items2"),
            resources.GetString("comboBoxIPCFrameMode.Items3")});
			resources.ApplyResources(this.comboBoxIPCFrameMode, "comboBoxIPCFrameMode");
			this.comboBoxIPCFrameMode.Name = "comboBoxIPCFrameMode";
			this.comboBoxIPCFrameMode.SelectedIndexChanged += new System.EventHandler(this.GeneralValueChanged);
			resources.ApplyResources(this.labelIPCFrameMode, "labelIPCFrameMode");
			this.labelIPCFrameMode.Name = "labelIPCFrameMode";
			this.groupBoxExtCommMode.Controls.Add(this.radioButtonWebServer);
			this.groupBoxExtCommMode.Controls.Add(this.radioButtonExtCommCOM);
			this.groupBoxExtCommMode.Controls.Add(this.radioButtonExtCommIPC);
			this.groupBoxExtCommMode.Controls.Add(this.radioButtonExtCommOff);
			resources.ApplyResources(this.groupBoxExtCommMode, "groupBoxExtCommMode");
			this.groupBoxExtCommMode.Name = "groupBoxExtCommMode";
			this.groupBoxExtCommMode.TabStop = false;
			resources.ApplyResources(this.radioButtonWebServer, "radioButtonWebServer");
			this.radioButtonWebServer.Name = "radioButtonWebServer";
			this.radioButtonWebServer.TabStop = true;
			this.radioButtonWebServer.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.radioButtonExtCommCOM, "radioButtonExtCommCOM");
			this.radioButtonExtCommCOM.Name = "radioButtonExtCommCOM";
			this.radioButtonExtCommCOM.TabStop = true;
			this.radioButtonExtCommCOM.UseVisualStyleBackColor = true;
			this.radioButtonExtCommCOM.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			resources.ApplyResources(this.radioButtonExtCommIPC, "radioButtonExtCommIPC");
			this.radioButtonExtCommIPC.Name = "radioButtonExtCommIPC";
			this.radioButtonExtCommIPC.TabStop = true;
			this.radioButtonExtCommIPC.UseVisualStyleBackColor = true;
			this.radioButtonExtCommIPC.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			resources.ApplyResources(this.radioButtonExtCommOff, "radioButtonExtCommOff");
			this.radioButtonExtCommOff.Name = "radioButtonExtCommOff";
			this.radioButtonExtCommOff.TabStop = true;
			this.radioButtonExtCommOff.UseVisualStyleBackColor = true;
			this.radioButtonExtCommOff.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			this.groupBoxComport.Controls.Add(this.buttonExtentSerialReport);
			this.groupBoxComport.Controls.Add(this.groupBoxSerialReport);
			this.groupBoxComport.Controls.Add(this.labelSerialReport);
			this.groupBoxComport.Controls.Add(this.numericUpDownBusAddress);
			this.groupBoxComport.Controls.Add(this.checkBoxUseBusAddress);
			this.groupBoxComport.Controls.Add(this.comboBoxBaudrate);
			this.groupBoxComport.Controls.Add(this.comboBoxComport);
			this.groupBoxComport.Controls.Add(this.labelBaudrate);
			this.groupBoxComport.Controls.Add(this.labelComport);
			resources.ApplyResources(this.groupBoxComport, "groupBoxComport");
			this.groupBoxComport.Name = "groupBoxComport";
			this.groupBoxComport.TabStop = false;
			resources.ApplyResources(this.buttonExtentSerialReport, "buttonExtentSerialReport");
			this.buttonExtentSerialReport.Name = "buttonExtentSerialReport";
			this.buttonExtentSerialReport.UseVisualStyleBackColor = true;
			this.buttonExtentSerialReport.Click += new System.EventHandler(this.buttonExtentSerialReport_Click);
			this.groupBoxSerialReport.Controls.Add(this.numericUpDownStopSerialReport);
			this.groupBoxSerialReport.Controls.Add(this.labelStopLinesSerialReport);
			this.groupBoxSerialReport.Controls.Add(this.labelStopSerialReport);
			this.groupBoxSerialReport.Controls.Add(this.buttonSaveSerialReport);
			this.groupBoxSerialReport.Controls.Add(this.buttonClearSerialReport);
			this.groupBoxSerialReport.Controls.Add(this.checkBoxScrollSerialReport);
			this.groupBoxSerialReport.Controls.Add(this.listBoxSerialReport);
			resources.ApplyResources(this.groupBoxSerialReport, "groupBoxSerialReport");
			this.groupBoxSerialReport.Name = "groupBoxSerialReport";
			this.groupBoxSerialReport.TabStop = false;
			resources.ApplyResources(this.numericUpDownStopSerialReport, "numericUpDownStopSerialReport");
			this.numericUpDownStopSerialReport.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numericUpDownStopSerialReport.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDownStopSerialReport.Name = "numericUpDownStopSerialReport";
			this.numericUpDownStopSerialReport.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			resources.ApplyResources(this.labelStopLinesSerialReport, "labelStopLinesSerialReport");
			this.labelStopLinesSerialReport.Name = "labelStopLinesSerialReport";
			resources.ApplyResources(this.labelStopSerialReport, "labelStopSerialReport");
			this.labelStopSerialReport.Name = "labelStopSerialReport";
			resources.ApplyResources(this.buttonSaveSerialReport, "buttonSaveSerialReport");
			this.buttonSaveSerialReport.Name = "buttonSaveSerialReport";
			this.buttonSaveSerialReport.UseVisualStyleBackColor = true;
			this.buttonSaveSerialReport.Click += new System.EventHandler(this.buttonSaveSerialReport_Click);
			resources.ApplyResources(this.buttonClearSerialReport, "buttonClearSerialReport");
			this.buttonClearSerialReport.Name = "buttonClearSerialReport";
			this.buttonClearSerialReport.UseVisualStyleBackColor = true;
			this.buttonClearSerialReport.Click += new System.EventHandler(this.buttonClearSerialReport_Click);
			resources.ApplyResources(this.checkBoxScrollSerialReport, "checkBoxScrollSerialReport");
			this.checkBoxScrollSerialReport.Checked = true;
			this.checkBoxScrollSerialReport.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxScrollSerialReport.Name = "checkBoxScrollSerialReport";
			this.checkBoxScrollSerialReport.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.listBoxSerialReport, "listBoxSerialReport");
			this.listBoxSerialReport.FormattingEnabled = true;
			this.listBoxSerialReport.Name = "listBoxSerialReport";
			resources.ApplyResources(this.labelSerialReport, "labelSerialReport");
			this.labelSerialReport.Name = "labelSerialReport";
			resources.ApplyResources(this.numericUpDownBusAddress, "numericUpDownBusAddress");
			this.numericUpDownBusAddress.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numericUpDownBusAddress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownBusAddress.Name = "numericUpDownBusAddress";
			this.numericUpDownBusAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownBusAddress.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
			resources.ApplyResources(this.checkBoxUseBusAddress, "checkBoxUseBusAddress");
			this.checkBoxUseBusAddress.Name = "checkBoxUseBusAddress";
			this.checkBoxUseBusAddress.UseVisualStyleBackColor = true;
			this.checkBoxUseBusAddress.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			this.comboBoxBaudrate.FormattingEnabled = true;
			this.comboBoxBaudrate.Items.AddRange(new object[] {
            resources.GetString("comboBoxBaudrate.Items"),
            resources.GetString("comboBoxBaudrate.Items1"),
            resources.GetString("comboBoxBaudrate.Items2"),
            resources.GetString("comboBoxBaudrate.Items3"),
            resources.GetString("comboBoxBaudrate.Items4"),
            resources.GetString("comboBoxBaudrate.Items5"),
            resources.GetString("comboBoxBaudrate.Items6"),
            resources.GetString("comboBoxBaudrate.Items7"),
            resources.GetString("comboBoxBaudrate.Items8"),
            resources.GetString("comboBoxBaudrate.Items9"),
            resources.GetString("comboBoxBaudrate.Items10")});
			resources.ApplyResources(this.comboBoxBaudrate, "comboBoxBaudrate");
			this.comboBoxBaudrate.Name = "comboBoxBaudrate";
			this.comboBoxBaudrate.SelectedIndexChanged += new System.EventHandler(this.GeneralValueChanged);
			this.comboBoxComport.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxComport, "comboBoxComport");
			this.comboBoxComport.Name = "comboBoxComport";
			this.comboBoxComport.SelectedIndexChanged += new System.EventHandler(this.GeneralValueChanged);
			resources.ApplyResources(this.labelBaudrate, "labelBaudrate");
			this.labelBaudrate.Name = "labelBaudrate";
			resources.ApplyResources(this.labelComport, "labelComport");
			this.labelComport.Name = "labelComport";
			resources.ApplyResources(this.tabPageExtendedLayout, "tabPageExtendedLayout");
			this.tabPageExtendedLayout.Name = "tabPageExtendedLayout";
			this.tabPageExtendedLayout.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.numericUpDown2, "numericUpDown2");
			this.numericUpDown2.Name = "numericUpDown2";
			this.timerAutoApply.Interval = 800;
			this.timerAutoApply.Tick += new System.EventHandler(this.timerAutoApply_Tick);
			resources.ApplyResources(this.checkBoxAutoApply, "checkBoxAutoApply");
			this.checkBoxAutoApply.Name = "checkBoxAutoApply";
			this.checkBoxAutoApply.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.buttonApply, "buttonApply");
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			this.toolTip.AutomaticDelay = 100;
			this.numericUpDown1.DecimalPlaces = 3;
			this.numericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
			this.numericUpDown1.Maximum = new decimal(new int[] {
            1100,
            0,
            0,
            196608});
			this.numericUpDown1.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            196608});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Value = new decimal(new int[] {
            1000,
            0,
            0,
            196608});
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			this.panelButtons.Controls.Add(this.tableLayoutPanelButtons);
			resources.ApplyResources(this.panelButtons, "panelButtons");
			this.panelButtons.Name = "panelButtons";
			resources.ApplyResources(this.tableLayoutPanelButtons, "tableLayoutPanelButtons");
			this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
			resources.ApplyResources(this.buttonBack, "buttonBack");
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.UseVisualStyleBackColor = true;
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// toolTipExtraLong
			this.toolTipExtraLong.AutoPopDelay = 32000;
			this.toolTipExtraLong.InitialDelay = 500;
			this.toolTipExtraLong.ReshowDelay = 100;
			this.groupBoxSharpening.Controls.Add(this.checkBoxEnableSharpening);
			resources.ApplyResources(this.groupBoxSharpening, "groupBoxSharpening");
			this.groupBoxSharpening.Name = "groupBoxSharpening";
			this.groupBoxSharpening.TabStop = false;
			resources.ApplyResources(this.checkBoxEnableSharpening, "checkBoxEnableSharpening");
			this.checkBoxEnableSharpening.Name = "checkBoxEnableSharpening";
			this.checkBoxEnableSharpening.UseVisualStyleBackColor = true;
			this.checkBoxEnableSharpening.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
			// FormMeasuring
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControlMeasuring);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.checkBoxAutoApply);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonBack);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMeasuring";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMeasuring_FormClosed);
			this.Load += new System.EventHandler(this.FormMeasuring_Load);
			this.Shown += new System.EventHandler(this.FormMeasuring_Shown);
			this.tabControlMeasuring.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.groupBoxOptimization.ResumeLayout(false);
			this.groupBoxOptimization.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarOptimization)).EndInit();
			this.groupBoxVisibleCam.ResumeLayout(false);
			this.groupBoxVisibleCam.PerformLayout();
			this.groupBoxOther.ResumeLayout(false);
			this.groupBoxOther.PerformLayout();
			this.groupBoxTempRangeSelection.ResumeLayout(false);
			this.groupBoxTempRangeSelection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempRangeMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempRangeMin)).EndInit();
			this.groupBoxDisplayFrameReducer.ResumeLayout(false);
			this.groupBoxDisplayFrameReducer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDisplayExtAvgPercentage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDisplayFramerate)).EndInit();
			this.groupBoxApplicationTitle.ResumeLayout(false);
			this.groupBoxApplicationTitle.PerformLayout();
			this.tabPageMeasureAreas.ResumeLayout(false);
			this.tabPageMeasureAreas.PerformLayout();
			this.groupBoxMOAppearance.ResumeLayout(false);
			this.groupBoxMOAppearance.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedLabelFontSize)).EndInit();
			this.groupBoxMeasureArea.ResumeLayout(false);
			this.groupBoxMeasureArea.PerformLayout();
			this.groupBoxFreePosition.ResumeLayout(false);
			this.groupBoxFreePosition.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSizeX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSizeY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLocX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLocY)).EndInit();
			this.groupBoxLabelInImage.ResumeLayout(false);
			this.groupBoxLabelInImage.PerformLayout();
			this.tableLayoutPanelMeasureAreaShowName.ResumeLayout(false);
			this.groupBoxPolygon.ResumeLayout(false);
			this.groupBoxPolygon.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPolygonX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPolygonY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMetricSize)).EndInit();
			this.panelMeasureAreaGeneral.ResumeLayout(false);
			this.panelMeasureAreaGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasureAreaEmissivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDistributionHi)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDistributionLo)).EndInit();
			this.groupBoxSuperArea.ResumeLayout(false);
			this.groupBoxSuperArea.PerformLayout();
			this.groupBoxBoundPosition.ResumeLayout(false);
			this.groupBoxBoundPosition.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAtProfileSizeMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAtProfileSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAtProfileLoc)).EndInit();
			this.groupBoxCalculation.ResumeLayout(false);
			this.groupBoxCalculation.PerformLayout();
			this.panelDynCtrls.ResumeLayout(false);
			this.panelDynCtrls.PerformLayout();
			this.tabPageTempProfiles.ResumeLayout(false);
			this.tabPageTempProfiles.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempProfile1P2X)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempProfile1P2Y)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempProfile2P1Y)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempProfile2P1X)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempProfile2P2Y)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempProfile2P2X)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempProfile1P1X)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempProfile1P1Y)).EndInit();
			this.groupBoxTempProfileCurve.ResumeLayout(false);
			this.groupBoxTempProfileCurve.PerformLayout();
			this.groupBoxTempProfileRange.ResumeLayout(false);
			this.groupBoxTempProfileRange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempProfileMaxRange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempProfileMinRange)).EndInit();
			this.tabPageTTDiagram.ResumeLayout(false);
			this.tabPageTTDiagram.PerformLayout();
			this.groupBoxTTDiagramInitialTime.ResumeLayout(false);
			this.groupBoxTTDiagramInitialTime.PerformLayout();
			this.groupBoxTTDiagramWhilePlaying.ResumeLayout(false);
			this.groupBoxTTDiagramWhilePlaying.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTTDiagramInitialTime)).EndInit();
			this.tabPageDevice.ResumeLayout(false);
			this.groupBoxFocusMotor.ResumeLayout(false);
			this.groupBoxFocusMotor.PerformLayout();
			this.groupBoxChipTemp.ResumeLayout(false);
			this.groupBoxChipTemp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownChipTempFixedValue)).EndInit();
			this.groupBoxVideoFormats.ResumeLayout(false);
			this.groupBoxVideoFormats.PerformLayout();
			this.groupBoxClippedFormatPos.ResumeLayout(false);
			this.groupBoxClippedFormatPos.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownClippedFormatPosX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownClippedFormatPosY)).EndInit();
			this.groupBoxTempRange.ResumeLayout(false);
			this.groupBoxTempRange.PerformLayout();
			this.groupBoxDeviceStart.ResumeLayout(false);
			this.groupBoxDeviceStart.PerformLayout();
			this.groupBoxFixedRadiometricValues.ResumeLayout(false);
			this.groupBoxFixedRadiometricValues.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedTAmb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTransmissivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEmissivity)).EndInit();
			this.groupBoxFlag.ResumeLayout(false);
			this.groupBoxFlag.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlagAfterInitInterval)).EndInit();
			this.groupBoxFlagWhileRecording.ResumeLayout(false);
			this.groupBoxFlagWhileRecording.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinInterval)).EndInit();
			this.groupBoxOptics.ResumeLayout(false);
			this.groupBoxOptics.PerformLayout();
			this.tabPageDevicePIF.ResumeLayout(false);
			this.tabPageDevicePIF.PerformLayout();
			this.panelPIFType.ResumeLayout(false);
			this.panelPIFType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPIFCount)).EndInit();
			this.tabPageReferencing.ResumeLayout(false);
			this.groupBoxTempRef.ResumeLayout(false);
			this.groupBoxTempRef.PerformLayout();
			this.groupBoxTRefIgnorPixels.ResumeLayout(false);
			this.groupBoxTRefIgnorPixels.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTRefIgnoreLowerPixels)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTRefIgnoreHigherPixelsTemp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTRefIgnoreLowerPixelsTemp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTRefIgnoreHigherPixels)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTRefKeepIfBelow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCompKeepIfBelow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTRefEmissivityMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTRefEmissivityMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedTempRef)).EndInit();
			this.tabPageRecording.ResumeLayout(false);
			this.tabPageRecording.PerformLayout();
			this.FastCaptureGoupBox.ResumeLayout(false);
			this.FastCaptureGoupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PretriggerTime)).EndInit();
			this.groupBoxFilenameManualTriggerdRecording.ResumeLayout(false);
			this.groupBoxFilenameManualTriggerdRecording.PerformLayout();
			this.groupBoxRecordingMode.ResumeLayout(false);
			this.groupBoxRecordingMode.PerformLayout();
			this.groupBoxRecordingGeneral.ResumeLayout(false);
			this.groupBoxRecordingGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimelimit)).EndInit();
			this.groupBoxRecordingFramerate.ResumeLayout(false);
			this.groupBoxRecordingFramerate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecordingFramerate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecordingExtAvgTime)).EndInit();
			this.groupBoxTempRecFile.ResumeLayout(false);
			this.groupBoxTempRecFile.PerformLayout();
			this.groupBoxTimerControlledSnapshots.ResumeLayout(false);
			this.groupBoxTimerControlledSnapshots.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSnapshotCountLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSnapshotTimerInterval)).EndInit();
			this.groupBoxRecordingRawdata.ResumeLayout(false);
			this.groupBoxRecordingRawdata.PerformLayout();
			this.tabPagePlaying.ResumeLayout(false);
			this.groupBoxPlayingGeneral.ResumeLayout(false);
			this.groupBoxPlayingGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPlayRate)).EndInit();
			this.groupBoxPlayingValues.ResumeLayout(false);
			this.groupBoxPlayingValues.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPlayingTAmb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPlayingTransmissivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPlayingEmissivity)).EndInit();
			this.tabPageSnapshots.ResumeLayout(false);
			this.groupBoxFilenameManualTriggerdSnapshots.ResumeLayout(false);
			this.groupBoxFilenameManualTriggerdSnapshots.PerformLayout();
			this.groupBoxStillImages.ResumeLayout(false);
			this.groupBoxStillImages.PerformLayout();
			this.groupBoxStillImageResolution.ResumeLayout(false);
			this.groupBoxStillImageResolution.PerformLayout();
			this.tabPageTrigRecSnap.ResumeLayout(false);
			this.tabPageTrigRecSnap.PerformLayout();
			this.groupBoxHistory.ResumeLayout(false);
			this.groupBoxHistory.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistoryCount)).EndInit();
			this.groupBoxRecordingTimer.ResumeLayout(false);
			this.groupBoxRecordingTemplate.ResumeLayout(false);
			this.groupBoxRecordingTemplate.PerformLayout();
			this.tabPageHistogram.ResumeLayout(false);
			this.groupBoxHistogramGeneral.ResumeLayout(false);
			this.groupBoxHistogramGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistogramStepSize)).EndInit();
			this.groupBoxHistogramSource.ResumeLayout(false);
			this.groupBoxHistogramSource.PerformLayout();
			this.groupBoxHistogramRangeY.ResumeLayout(false);
			this.groupBoxHistogramRangeY.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistogramMaxRangeY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistogramMinRangeY)).EndInit();
			this.groupBoxHistogramRangeX.ResumeLayout(false);
			this.groupBoxHistogramRangeX.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistogramMaxRangeX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHistogramMinRangeX)).EndInit();
			this.tabPageExtMeas.ResumeLayout(false);
			this.groupBoxDenoising.ResumeLayout(false);
			this.groupBoxDenoising.PerformLayout();
			this.groupBoxExtFlagSettings.ResumeLayout(false);
			this.groupBoxExtFlagSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldFramesAfterBiasChange)).EndInit();
			this.groupBoxAngleDependingEmiss.ResumeLayout(false);
			this.groupBoxAngleDependingEmiss.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefPointFactor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefPointY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNormalPointY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNormalPointX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefPointX)).EndInit();
			this.groupBoxRelativeTemps.ResumeLayout(false);
			this.groupBoxRelativeTemps.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRelTempsMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRelTempsMax)).EndInit();
			this.tabPageMeasColors.ResumeLayout(false);
			this.groupBoxImageInformationColors.ResumeLayout(false);
			this.groupBoxImageInformationColors.PerformLayout();
			this.groupBoxPaletteFocus.ResumeLayout(false);
			this.groupBoxPaletteFocus.PerformLayout();
			this.groupBoxMeasColorsExtended.ResumeLayout(false);
			this.groupBoxMeasColorsExtended.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasColorsRangeMidAlpha)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasColorsRangeHighAlpha)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasColorsRange1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeasColorsRangeLow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeasColorsRangeMid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeasColorsRangeHigh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasColorsRangeLowAlpha)).EndInit();
			this.panelMeasColorsRangeLowMode.ResumeLayout(false);
			this.panelMeasColorsRangeLowMode.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasColorsRange2)).EndInit();
			this.panelMeasColorsRangeMidMode.ResumeLayout(false);
			this.panelMeasColorsRangeMidMode.PerformLayout();
			this.panelMeasColorsRangeHighMode.ResumeLayout(false);
			this.panelMeasColorsRangeHighMode.PerformLayout();
			this.groupBoxPalette.ResumeLayout(false);
			this.groupBoxPalette.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPaletteAlpha)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPalette)).EndInit();
			this.tabPageArranging.ResumeLayout(false);
			this.tabPageArranging.PerformLayout();
			this.groupBoxArangeUserDef.ResumeLayout(false);
			this.groupBoxArangeUserDef.PerformLayout();
			this.groupBoxZoom.ResumeLayout(false);
			this.groupBoxZoom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomTop)).EndInit();
			this.groupBoxRotate.ResumeLayout(false);
			this.groupBoxRotate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotateUserDef)).EndInit();
			this.groupBoxMirror.ResumeLayout(false);
			this.groupBoxMirror.PerformLayout();
			this.tabPageAlarms.ResumeLayout(false);
			this.tabPageAlarms.PerformLayout();
			this.tabPageEventGrabber.ResumeLayout(false);
			this.groupBoxEventGrabberExtended.ResumeLayout(false);
			this.groupBoxEventGrabberExtended.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEventGrabberHoldOffTime)).EndInit();
			this.groupBoxEventGrabberMode.ResumeLayout(false);
			this.groupBoxEventGrabberMode.PerformLayout();
			this.groupBoxEventGrabberEnable.ResumeLayout(false);
			this.groupBoxEventGrabberEnable.PerformLayout();
			this.tabPageExtComm.ResumeLayout(false);
			this.groupBoxTemperatureMode.ResumeLayout(false);
			this.groupBoxTemperatureMode.PerformLayout();
			this.groupBoxEnableIPC.ResumeLayout(false);
			this.groupBoxEnableIPC.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIPCTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIPCFrameBuffers)).EndInit();
			this.groupBoxExtCommMode.ResumeLayout(false);
			this.groupBoxExtCommMode.PerformLayout();
			this.groupBoxComport.ResumeLayout(false);
			this.groupBoxComport.PerformLayout();
			this.groupBoxSerialReport.ResumeLayout(false);
			this.groupBoxSerialReport.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopSerialReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBusAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.panelButtons.ResumeLayout(false);
			this.groupBoxSharpening.ResumeLayout(false);
			this.groupBoxSharpening.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion Private Methods 

	}
}
