using System;
using System.Resources;
using System.Windows.Forms;

namespace DordeLio
{
    public partial class FormMeasuring : FormImagerOptions
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FormMeasuring));
            //  
            // numericUpDownTransmissivity
            //
            this.numericUpDownTransmissivity.Minimum = new decimal(new int[4] {
			100,
			0,
			0,
			196608});

            this.numericUpDownTransmissivity.Name = "numericUpDownTransmissivity";
            this.numericUpDownTransmissivity.Value = new decimal(new int[4] {
			1000,
			0,
			0,
			196608});

            this.numericUpDownTransmissivity.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);

            componentResourceManager.ApplyResources(this.labelFixedEmissivity1, "labelFixedEmissivity1");
            this.labelFixedEmissivity1.Name = "labelFixedEmissivity1";

            this.numericUpDownEmissivity.DecimalPlaces = 3;
            this.numericUpDownEmissivity.Increment = new decimal(new int[4] {
			1,
			0,
			0,
			196608});

            componentResourceManager.ApplyResources(this.numericUpDownEmissivity, "numericUpDownEmissivity");
            this.numericUpDownEmissivity.Maximum = new decimal(new int[4] {
			1100,
			0,
			0,
			196608});


            this.numericUpDownEmissivity.Minimum = new decimal(new int[4] {
			100,
			0,
			0,
			196608});

            this.numericUpDownEmissivity.Name = "numericUpDownEmissivity";

            this.numericUpDownEmissivity.Value = new decimal(new int[4] {
			1000,
			0,
			0,
			196608});

            this.numericUpDownEmissivity.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);

            this.groupBoxFlag.Controls.Add(this.numericUpDownFlagAfterInitInterval);
            this.groupBoxFlag.Controls.Add(this.groupBoxFlagWhileRecording);
            this.groupBoxFlag.Controls.Add(this.labelFlagAfterInitIntervalUnit);
            this.groupBoxFlag.Controls.Add(this.labelFlagMaxIntervalUnit);
            this.groupBoxFlag.Controls.Add(this.labelFlagMinIntervalUnit);
            this.groupBoxFlag.Controls.Add(this.numericUpDownMaxInterval);
            this.groupBoxFlag.Controls.Add(this.numericUpDownMinInterval);
            this.groupBoxFlag.Controls.Add(this.checkBoxFlagForceAfterInit);
            this.groupBoxFlag.Controls.Add(this.checkBoxFlagMaxInterval);
            this.groupBoxFlag.Controls.Add(this.labelFlagForceAfterInit1);
            this.groupBoxFlag.Controls.Add(this.checkBoxFlagMinInterval);
            this.groupBoxFlag.Controls.Add(this.checkBoxFlagAutomatic);
            componentResourceManager.ApplyResources(this.groupBoxFlag, "groupBoxFlag");
            this.groupBoxFlag.Name = "groupBoxFlag";
            this.groupBoxFlag.TabStop = false;
            //  
            // numericUpDownFlagAfterInitInterval
            //  

            componentResourceManager.ApplyResources(this.numericUpDownFlagAfterInitInterval, "numericUpDownFlagAfterInitInterval");
            this.numericUpDownFlagAfterInitInterval.Maximum = new decimal(new int[4] {
			86400,
			0,
			0,
			0});

            this.numericUpDownFlagAfterInitInterval.Minimum = new decimal(new int[4] {
			1,
			0,
			0,
			0});

            this.numericUpDownFlagAfterInitInterval.Name = "numericUpDownFlagAfterInitInterval";
            this.numericUpDownFlagAfterInitInterval.Value = new decimal(new int[4] {
			60,
			0,
			0,
			0});

            this.numericUpDownFlagAfterInitInterval.ValueChanged += new System.EventHandler(this.numericUpDownMaxInterval_ValueChanged);

            this.groupBoxFlagWhileRecording.Controls.Add(this.radioButtonFlagUseWhileRecordingUse);
            this.groupBoxFlagWhileRecording.Controls.Add(this.radioButtonFlagUseWhileRecordingSmart);
            this.groupBoxFlagWhileRecording.Controls.Add(this.radioButtonFlagUseWhileRecordingAvoid);
            componentResourceManager.ApplyResources(this.groupBoxFlagWhileRecording, "groupBoxFlagWhileRecording");
            this.groupBoxFlagWhileRecording.Name = "groupBoxFlagWhileRecording";
            this.groupBoxFlagWhileRecording.TabStop = false;

            componentResourceManager.ApplyResources(this.radioButtonFlagUseWhileRecordingUse, "radioButtonFlagUseWhileRecordingUse");
            this.radioButtonFlagUseWhileRecordingUse.Name = "radioButtonFlagUseWhileRecordingUse";
            this.radioButtonFlagUseWhileRecordingUse.TabStop = true;

            this.radioButtonFlagUseWhileRecordingUse.UseVisualStyleBackColor = true;
            this.radioButtonFlagUseWhileRecordingUse.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.radioButtonFlagUseWhileRecordingSmart, "radioButtonFlagUseWhileRecordingSmart");
            this.radioButtonFlagUseWhileRecordingSmart.Name = "radioButtonFlagUseWhileRecordingSmart";
            this.radioButtonFlagUseWhileRecordingSmart.TabStop = true;

            this.radioButtonFlagUseWhileRecordingSmart.UseVisualStyleBackColor = true;
            this.radioButtonFlagUseWhileRecordingSmart.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.radioButtonFlagUseWhileRecordingAvoid, "radioButtonFlagUseWhileRecordingAvoid");
            this.radioButtonFlagUseWhileRecordingAvoid.Name = "radioButtonFlagUseWhileRecordingAvoid";
            this.radioButtonFlagUseWhileRecordingAvoid.TabStop = true;

            this.radioButtonFlagUseWhileRecordingAvoid.UseVisualStyleBackColor = true;
            this.radioButtonFlagUseWhileRecordingAvoid.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            //  
            // labelFlagAfterInitIntervalUnit
            //  

            componentResourceManager.ApplyResources(this.labelFlagAfterInitIntervalUnit, "labelFlagAfterInitIntervalUnit");
            this.labelFlagAfterInitIntervalUnit.Name = "labelFlagAfterInitIntervalUnit";

            componentResourceManager.ApplyResources(this.labelFlagMaxIntervalUnit, "labelFlagMaxIntervalUnit");
            this.labelFlagMaxIntervalUnit.Name = "labelFlagMaxIntervalUnit";

            componentResourceManager.ApplyResources(this.labelFlagMinIntervalUnit, "labelFlagMinIntervalUnit");
            this.labelFlagMinIntervalUnit.Name = "labelFlagMinIntervalUnit";

            componentResourceManager.ApplyResources(this.numericUpDownMaxInterval, "numericUpDownMaxInterval");
            this.numericUpDownMaxInterval.Maximum = new decimal(new int[4] {
			86400,
			0,
			0,
			0});


            this.numericUpDownMaxInterval.Minimum = new decimal(new int[4] {
			5,
			0,
			0,
			0});

            this.numericUpDownMaxInterval.Name = "numericUpDownMaxInterval";

            this.numericUpDownMaxInterval.Value = new decimal(new int[4] {
			60,
			0,
			0,
			0});

            this.numericUpDownMaxInterval.ValueChanged += new System.EventHandler(this.numericUpDownMaxInterval_ValueChanged);

            //  
            // numericUpDownMinInterval
            //

            componentResourceManager.ApplyResources(this.numericUpDownMinInterval, "numericUpDownMinInterval");
            this.numericUpDownMinInterval.Maximum = new decimal(new int[4] {
			86400,
			0,
			0,
			0});


            this.numericUpDownMinInterval.Minimum = new decimal(new int[4] {
			5,
			0,
			0,
			0});

            this.numericUpDownMinInterval.Name = "numericUpDownMinInterval";

            this.numericUpDownMinInterval.Value = new decimal(new int[4] {
			30,
			0,
			0,
			0});

            this.numericUpDownMinInterval.ValueChanged += new System.EventHandler(this.numericUpDownMinInterval_ValueChanged);

            componentResourceManager.ApplyResources(this.checkBoxFlagForceAfterInit, "checkBoxFlagForceAfterInit");
            this.checkBoxFlagForceAfterInit.Name = "checkBoxFlagForceAfterInit";
            this.checkBoxFlagForceAfterInit.UseVisualStyleBackColor = true;
            this.checkBoxFlagForceAfterInit.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.checkBoxFlagMaxInterval, "checkBoxFlagMaxInterval");
            this.checkBoxFlagMaxInterval.Name = "checkBoxFlagMaxInterval";
            this.checkBoxFlagMaxInterval.UseVisualStyleBackColor = true;
            this.checkBoxFlagMaxInterval.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.labelFlagForceAfterInit1, "labelFlagForceAfterInit1");
            this.labelFlagForceAfterInit1.Name = "labelFlagForceAfterInit1";

            componentResourceManager.ApplyResources(this.checkBoxFlagMinInterval, "checkBoxFlagMinInterval");
            this.checkBoxFlagMinInterval.Name = "checkBoxFlagMinInterval";
            this.checkBoxFlagMinInterval.UseVisualStyleBackColor = true;
            this.checkBoxFlagMinInterval.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.checkBoxFlagAutomatic, "checkBoxFlagAutomatic");
            this.checkBoxFlagAutomatic.Name = "checkBoxFlagAutomatic";
            this.checkBoxFlagAutomatic.UseVisualStyleBackColor = true;
            this.checkBoxFlagAutomatic.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            this.groupBoxOptics.Controls.Add(this.comboBoxRadDistCorr);
            this.groupBoxOptics.Controls.Add(this.labelRadDistCorrection);
            this.groupBoxOptics.Controls.Add(this.labelFixedOptics1);
            this.groupBoxOptics.Controls.Add(this.labelFixedOptics);
            this.groupBoxOptics.Controls.Add(this.comboBoxOptics);
            componentResourceManager.ApplyResources(this.groupBoxOptics, "groupBoxOptics");
            this.groupBoxOptics.Name = "groupBoxOptics";
            this.groupBoxOptics.TabStop = false;
            //  
            // comboBoxRadDistCorr
            //  
            this.comboBoxRadDistCorr.FormattingEnabled = true;

            this.comboBoxRadDistCorr.Items.AddRange(new object[3] {
			componentResourceManager.GetString("comboBoxRadDistCorr.Items"),
			componentResourceManager.GetString("comboBoxRadDistCorr.Items1"),
			componentResourceManager.GetString("comboBoxRadDistCorr.Items2")});

            componentResourceManager.ApplyResources(this.comboBoxRadDistCorr, "comboBoxRadDistCorr");
            this.comboBoxRadDistCorr.Name = "comboBoxRadDistCorr";

            this.comboBoxRadDistCorr.SelectedIndexChanged += new System.EventHandler(this.comboBoxRadDistCorr_SelectedIndexChanged);

            componentResourceManager.ApplyResources(this.labelRadDistCorrection, "labelRadDistCorrection");
            this.labelRadDistCorrection.Name = "labelRadDistCorrection";

            this.comboBoxOptics.FormattingEnabled = true;

            componentResourceManager.ApplyResources(this.comboBoxOptics, "comboBoxOptics");
            this.comboBoxOptics.Name = "comboBoxOptics";

            this.comboBoxOptics.SelectedIndexChanged += new System.EventHandler(this.comboBoxOptics_SelectedIndexChanged);

            componentResourceManager.ApplyResources(this.labelFixedOptics, "labelFixedOptics");
            this.labelFixedOptics.Name = "labelFixedOptics";

            componentResourceManager.ApplyResources(this.labelFixedOptics1, "labelFixedOptics1");
            this.labelFixedOptics1.Name = "labelFixedOptics1";

            this.tabPageDevicePIF.Controls.Add(this.panelPIFType);
            this.tabPageDevicePIF.Controls.Add(this.buttonPifPortsAsDevice);
            this.tabPageDevicePIF.Controls.Add(this.tableLayoutPanelPifs);
            this.tabPageDevicePIF.Controls.Add(this.checkBoxProprietaryPIF);
            componentResourceManager.ApplyResources(this.tabPageDevicePIF, "tabPageDevicePIF");
            this.tabPageDevicePIF.Name = "tabPageDevicePIF";
            this.tabPageDevicePIF.UseVisualStyleBackColor = true;
            //  
            // panelPIFType
            //  
            this.panelPIFType.Controls.Add(this.numericUpDownPIFCount);
            this.panelPIFType.Controls.Add(this.labelPIFCount);
            this.panelPIFType.Controls.Add(this.labelPifTypeFixed);
            this.panelPIFType.Controls.Add(this.labelPIFType);
            this.panelPIFType.Controls.Add(this.comboBoxPIFType);

            componentResourceManager.ApplyResources(this.panelPIFType, "panelPIFType");
            this.panelPIFType.Name = "panelPIFType";

            componentResourceManager.ApplyResources(this.numericUpDownPIFCount, "numericUpDownPIFCount");

            this.numericUpDownPIFCount.Maximum = new decimal(new int[4] {
			3,
			0,
			0,
			0});

            this.numericUpDownPIFCount.Name = "numericUpDownPIFCount";

            this.numericUpDownPIFCount.Value = new decimal(new int[4] {
			1,
			0,
			0,
			0});

            this.numericUpDownPIFCount.ValueChanged += new System.EventHandler(this.numericUpDownPIFCount_ValueChanged);
            //  
            // labelPIFCount
            //  
            componentResourceManager.ApplyResources(this.labelPIFCount, "labelPIFCount");
            this.labelPIFCount.Name = "labelPIFCount";
            //  
            // labelPifTypeFixed
            //  
            componentResourceManager.ApplyResources(this.labelPifTypeFixed, "labelPifTypeFixed");
            this.labelPifTypeFixed.Name = "labelPifTypeFixed";
            //  
            // labelPIFType
            //  
            componentResourceManager.ApplyResources(this.labelPIFType, "labelPIFType");
            this.labelPIFType.Name = "labelPIFType";
            //  
            // comboBoxPIFType
            //  

            this.comboBoxPIFType.AutoCompleteCustomSource.AddRange(new string[4] {
			componentResourceManager.GetString("comboBoxPIFType.AutoCompleteCustomSource"),
			componentResourceManager.GetString("comboBoxPIFType.AutoCompleteCustomSource1"),
			componentResourceManager.GetString("comboBoxPIFType.AutoCompleteCustomSource2"),
			componentResourceManager.GetString("comboBoxPIFType.AutoCompleteCustomSource3")});
            this.comboBoxPIFType.FormattingEnabled = true;

            this.comboBoxPIFType.Items.AddRange(new object[5] {
			componentResourceManager.GetString("comboBoxPIFType.Items"),
			componentResourceManager.GetString("comboBoxPIFType.Items1"),
			componentResourceManager.GetString("comboBoxPIFType.Items2"),
			componentResourceManager.GetString("comboBoxPIFType.Items3"),
			componentResourceManager.GetString("comboBoxPIFType.Items4")});

            componentResourceManager.ApplyResources(this.comboBoxPIFType, "comboBoxPIFType");
            this.comboBoxPIFType.Name = "comboBoxPIFType";

            this.comboBoxPIFType.SelectedIndexChanged += new System.EventHandler(this.comboBoxPIFType_SelectedIndexChanged);

            componentResourceManager.ApplyResources(this.buttonPifPortsAsDevice, "buttonPifPortsAsDevice");
            this.buttonPifPortsAsDevice.Name = "buttonPifPortsAsDevice";
            this.buttonPifPortsAsDevice.UseVisualStyleBackColor = true;
            this.buttonPifPortsAsDevice.Click += new System.EventHandler(this.buttonPifPortsAsDevice_Click);

            componentResourceManager.ApplyResources(this.tableLayoutPanelPifs, "tableLayoutPanelPifs");
            this.tableLayoutPanelPifs.Name = "tableLayoutPanelPifs";


            componentResourceManager.ApplyResources(this.checkBoxProprietaryPIF, "checkBoxProprietaryPIF");
            this.checkBoxProprietaryPIF.Name = "checkBoxProprietaryPIF";
            this.checkBoxProprietaryPIF.UseVisualStyleBackColor = true;
            this.checkBoxProprietaryPIF.CheckedChanged += new System.EventHandler(this.checkBoxProprietaryPIF_CheckedChanged);

            this.tabPageReferencing.Controls.Add(this.groupBoxTempRef);
            componentResourceManager.ApplyResources(this.tabPageReferencing, "tabPageReferencing");
            this.tabPageReferencing.Name = "tabPageReferencing";
            this.tabPageReferencing.UseVisualStyleBackColor = true;
            //  
            // groupBoxTempRef
            //  
            this.groupBoxTempRef.Controls.Add(this.groupBoxTRefIgnorPixels);
            this.groupBoxTempRef.Controls.Add(this.labelKeepTCompIfBelowNote);
            this.groupBoxTempRef.Controls.Add(this.labelKeepTRefIfBelowUnit);
            this.groupBoxTempRef.Controls.Add(this.labelKeepTCompIfBelowUnit);
            this.groupBoxTempRef.Controls.Add(this.labelTRefEmissivityLimits1);
            this.groupBoxTempRef.Controls.Add(this.labelFixedTempRefUnit);
            this.groupBoxTempRef.Controls.Add(this.numericUpDownTRefKeepIfBelow);
            this.groupBoxTempRef.Controls.Add(this.numericUpDownTCompKeepIfBelow);
            this.groupBoxTempRef.Controls.Add(this.labelTRefEmissivityLimits);
            this.groupBoxTempRef.Controls.Add(this.numericUpDownTRefEmissivityMin);
            this.groupBoxTempRef.Controls.Add(this.numericUpDownTRefEmissivityMax);
            this.groupBoxTempRef.Controls.Add(this.labelFixedTempRef);
            this.groupBoxTempRef.Controls.Add(this.numericUpDownFixedTempRef);
            this.groupBoxTempRef.Controls.Add(this.comboBoxTempRefMObj);
            this.groupBoxTempRef.Controls.Add(this.comboBoxTempRefFitMode);
            this.groupBoxTempRef.Controls.Add(this.comboBoxTempRefSource);
            this.groupBoxTempRef.Controls.Add(this.checkBoxTRefKeepIfBelow);
            this.groupBoxTempRef.Controls.Add(this.checkBoxTCompKeepIfBelow);
            this.groupBoxTempRef.Controls.Add(this.labelTempRefMObj);
            this.groupBoxTempRef.Controls.Add(this.labelTempRefFitMode);
            this.groupBoxTempRef.Controls.Add(this.labelTempRefSource);
            componentResourceManager.ApplyResources(this.groupBoxTempRef, "groupBoxTempRef");
            this.groupBoxTempRef.Name = "groupBoxTempRef";
            this.groupBoxTempRef.TabStop = false;
            //
            // groupBoxTRefIgnorPixels
            //
            this.groupBoxTRefIgnorPixels.Controls.Add(this.labelTRefIgnorePixelsTemps);
            this.groupBoxTRefIgnorPixels.Controls.Add(this.checkBoxTRefIgnorePixelsVisualize);
            this.groupBoxTRefIgnorPixels.Controls.Add(this.numericUpDownTRefIgnoreLowerPixels);
            this.groupBoxTRefIgnorPixels.Controls.Add(this.checkBoxTRefIgnoreHigherPixels);
            this.groupBoxTRefIgnorPixels.Controls.Add(this.labelTRefIgnoreLowerPixelsUnit);
            this.groupBoxTRefIgnorPixels.Controls.Add(this.numericUpDownTRefIgnoreHigherPixelsTemp);
            this.groupBoxTRefIgnorPixels.Controls.Add(this.labelTRefIgnoreHigherPixelsTempUnit);
            this.groupBoxTRefIgnorPixels.Controls.Add(this.labelTRefIgnoreLowerPixelsTempUnit);
            this.groupBoxTRefIgnorPixels.Controls.Add(this.labelTRefIgnorePixelsTempNote);
            this.groupBoxTRefIgnorPixels.Controls.Add(this.numericUpDownTRefIgnoreLowerPixelsTemp);
            this.groupBoxTRefIgnorPixels.Controls.Add(this.labelTRefIgnoreHigherPixelsUnit);
            this.groupBoxTRefIgnorPixels.Controls.Add(this.checkBoxTRefIgnoreLowerPixels);
            this.groupBoxTRefIgnorPixels.Controls.Add(this.numericUpDownTRefIgnoreHigherPixels);
            this.groupBoxTRefIgnorPixels.Controls.Add(this.labelTRefIgnorePixels);
            componentResourceManager.ApplyResources(this.groupBoxTRefIgnorPixels, "groupBoxTRefIgnorPixels");
            this.groupBoxTRefIgnorPixels.Name = "groupBoxTRefIgnorPixels";
            this.groupBoxTRefIgnorPixels.TabStop = false;
            //
            // labelTRefIgnorePixelsTemps
            //
            componentResourceManager.ApplyResources(this.labelTRefIgnorePixelsTemps, "labelTRefIgnorePixelsTemps");
            this.labelTRefIgnorePixelsTemps.Name = "labelTRefIgnorePixelsTemps";
            //
            // checkBoxTRefIgnorePixelsVisualize
            //
            componentResourceManager.ApplyResources(this.checkBoxTRefIgnorePixelsVisualize, "checkBoxTRefIgnorePixelsVisualize");
            this.checkBoxTRefIgnorePixelsVisualize.Name = "checkBoxTRefIgnorePixelsVisualize";
            this.checkBoxTRefIgnorePixelsVisualize.UseVisualStyleBackColor = true;
            this.checkBoxTRefIgnorePixelsVisualize.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            //
            // numericUpDownTRefIgnoreLowerPixels
            //
            componentResourceManager.ApplyResources(this.numericUpDownTRefIgnoreLowerPixels, "numericUpDownTRefIgnoreLowerPixels");
            this.numericUpDownTRefIgnoreLowerPixels.Name = "numericUpDownTRefIgnoreLowerPixels";
            this.numericUpDownTRefIgnoreLowerPixels.Value = new decimal(new int[4] {
			5,
			0,
			0,
			0});
            this.numericUpDownTRefIgnoreLowerPixels.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            //
            // checkBoxTRefIgnoreHigherPixels
            //
            componentResourceManager.ApplyResources(this.checkBoxTRefIgnoreHigherPixels, "checkBoxTRefIgnoreHigherPixels");
            this.checkBoxTRefIgnoreHigherPixels.Name = "checkBoxTRefIgnoreHigherPixels";
            this.checkBoxTRefIgnoreHigherPixels.UseVisualStyleBackColor = true;
            this.checkBoxTRefIgnoreHigherPixels.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            //
            // labelTRefIgnoreLowerPixelsUnit
            //
            componentResourceManager.ApplyResources(this.labelTRefIgnoreLowerPixelsUnit, "labelTRefIgnoreLowerPixelsUnit");
            this.labelTRefIgnoreLowerPixelsUnit.Name = "labelTRefIgnoreLowerPixelsUnit";
            //
            // numericUpDownTRefIgnoreHigherPixelsTemp
            //
            this.numericUpDownTRefIgnoreHigherPixelsTemp.DecimalPlaces = 1;
            this.numericUpDownTRefIgnoreHigherPixelsTemp.Increment = new decimal(new int[4] {
			1,
			0,
			0,
			65536});

            componentResourceManager.ApplyResources(this.numericUpDownTRefIgnoreHigherPixelsTemp, "numericUpDownTRefIgnoreHigherPixelsTemp");
            this.numericUpDownTRefIgnoreHigherPixelsTemp.Maximum = new decimal(new int[4] {
			1000,
			0,
			0,
			0});


            this.numericUpDownTRefIgnoreHigherPixelsTemp.Minimum = new decimal(new int[4] {
			50,
			0,
			0,
			-2147483648});

            this.numericUpDownTRefIgnoreHigherPixelsTemp.Name = "numericUpDownTRefIgnoreHigherPixelsTemp";
            this.numericUpDownTRefIgnoreHigherPixelsTemp.Value = new decimal(new int[4] {
			20,
			0,
			0,
			0});

            this.numericUpDownTRefIgnoreHigherPixelsTemp.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            //
            // labelTRefIgnoreHigherPixelsTempUnit
            //
            componentResourceManager.ApplyResources(this.labelTRefIgnoreHigherPixelsTempUnit, "labelTRefIgnoreHigherPixelsTempUnit");
            this.labelTRefIgnoreHigherPixelsTempUnit.Name = "labelTRefIgnoreHigherPixelsTempUnit";
            //
            // labelTRefIgnoreLowerPixelsTempUnit
            //
            componentResourceManager.ApplyResources(this.labelTRefIgnoreLowerPixelsTempUnit, "labelTRefIgnoreLowerPixelsTempUnit");
            this.labelTRefIgnoreLowerPixelsTempUnit.Name = "labelTRefIgnoreLowerPixelsTempUnit";
            //
            // labelTRefIgnorePixelsTempNote
            //
            componentResourceManager.ApplyResources(this.labelTRefIgnorePixelsTempNote, "labelTRefIgnorePixelsTempNote");
            this.labelTRefIgnorePixelsTempNote.Name = "labelTRefIgnorePixelsTempNote";
            //
            // numericUpDownTRefIgnoreLowerPixelsTemp
            //
            this.numericUpDownTRefIgnoreLowerPixelsTemp.DecimalPlaces = 1;
            this.numericUpDownTRefIgnoreLowerPixelsTemp.Increment = new decimal(new int[4] {
			1,
			0,
			0,
			65536});

            componentResourceManager.ApplyResources(this.numericUpDownTRefIgnoreLowerPixelsTemp, "numericUpDownTRefIgnoreLowerPixelsTemp");
            this.numericUpDownTRefIgnoreLowerPixelsTemp.Maximum = new decimal(new int[4] {
			1000,
			0,
			0,
			0});


            this.numericUpDownTRefIgnoreLowerPixelsTemp.Minimum = new decimal(new int[4] {
			50,
			0,
			0,
			-2147483648});

            this.numericUpDownTRefIgnoreLowerPixelsTemp.Name = "numericUpDownTRefIgnoreLowerPixelsTemp";
            this.numericUpDownTRefIgnoreLowerPixelsTemp.Value = new decimal(new int[4] {
			20,
			0,
			0,
			0});

            this.numericUpDownTRefIgnoreLowerPixelsTemp.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            //
            // labelTRefIgnoreHigherPixelsUnit
            //
            componentResourceManager.ApplyResources(this.labelTRefIgnoreHigherPixelsUnit, "labelTRefIgnoreHigherPixelsUnit");
            this.labelTRefIgnoreHigherPixelsUnit.Name = "labelTRefIgnoreHigherPixelsUnit";
            //
            // checkBoxTRefIgnoreLowerPixels
            //
            componentResourceManager.ApplyResources(this.checkBoxTRefIgnoreLowerPixels, "checkBoxTRefIgnoreLowerPixels");
            this.checkBoxTRefIgnoreLowerPixels.Name = "checkBoxTRefIgnoreLowerPixels";
            this.checkBoxTRefIgnoreLowerPixels.UseVisualStyleBackColor = true;
            this.checkBoxTRefIgnoreLowerPixels.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            //
            // numericUpDownTRefIgnoreHigherPixels
            //
            componentResourceManager.ApplyResources(this.numericUpDownTRefIgnoreHigherPixels, "numericUpDownTRefIgnoreHigherPixels");
            this.numericUpDownTRefIgnoreHigherPixels.Maximum = new decimal(new int[4] {
			9,
			0,
			0,
			0});


            this.numericUpDownTRefIgnoreHigherPixels.Minimum = new decimal(new int[4] {
			50,
			0,
			0,
			-2147483648});

            this.numericUpDownTRefIgnoreHigherPixels.Name = "numericUpDownTRefIgnoreHigherPixels";

            this.numericUpDownTRefIgnoreHigherPixels.Value = new decimal(new int[4] {
			5,
			0,
			0,
			0});

            this.numericUpDownTRefIgnoreHigherPixels.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            //
            // labelTRefIgnorePixels
            //
            componentResourceManager.ApplyResources(this.labelTRefIgnorePixels, "labelTRefIgnorePixels");
            this.labelTRefIgnorePixels.Name = "labelTRefIgnorePixels";
            this.labelTRefIgnorePixels.Click += new System.EventHandler(this.labelTRefIgnoreHigherPixels_Click);

            componentResourceManager.ApplyResources(this.labelKeepTCompIfBelowNote, "labelKeepTCompIfBelowNote");
            this.labelKeepTCompIfBelowNote.Name = "labelKeepTCompIfBelowNote";

            componentResourceManager.ApplyResources(this.labelKeepTRefIfBelowUnit, "labelKeepTRefIfBelowUnit");
            this.labelKeepTRefIfBelowUnit.Name = "labelKeepTRefIfBelowUnit";

            componentResourceManager.ApplyResources(this.labelKeepTCompIfBelowUnit, "labelKeepTCompIfBelowUnit");
            this.labelKeepTCompIfBelowUnit.Name = "labelKeepTCompIfBelowUnit";

            componentResourceManager.ApplyResources(this.labelTRefEmissivityLimits1, "labelTRefEmissivityLimits1");
            this.labelTRefEmissivityLimits1.Name = "labelTRefEmissivityLimits1";

            componentResourceManager.ApplyResources(this.labelFixedTempRefUnit, "labelFixedTempRefUnit");
            this.labelFixedTempRefUnit.Name = "labelFixedTempRefUnit";

            this.numericUpDownTRefKeepIfBelow.DecimalPlaces = 1;
            this.numericUpDownTRefKeepIfBelow.Increment = new decimal(new int[4] {
			1,
			0,
			0,
			65536});

            componentResourceManager.ApplyResources(this.numericUpDownTRefKeepIfBelow, "numericUpDownTRefKeepIfBelow");
            this.numericUpDownTRefKeepIfBelow.Maximum = new decimal(new int[4] {
			1000,
			0,
			0,
			0});


            this.numericUpDownTRefKeepIfBelow.Minimum = new decimal(new int[4] {
			50,
			0,
			0,
			-2147483648});

            this.numericUpDownTRefKeepIfBelow.Name = "numericUpDownTRefKeepIfBelow";

            this.numericUpDownTRefKeepIfBelow.Value = new decimal(new int[4] {
			20,
			0,
			0,
			0});

            this.numericUpDownTRefKeepIfBelow.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);

            this.numericUpDownTCompKeepIfBelow.DecimalPlaces = 1;
            this.numericUpDownTCompKeepIfBelow.Increment = new decimal(new int[4] {
			1,
			0,
			0,
			65536});

            componentResourceManager.ApplyResources(this.numericUpDownTCompKeepIfBelow, "numericUpDownTCompKeepIfBelow");
            this.numericUpDownTCompKeepIfBelow.Maximum = new decimal(new int[4] {
			1000,
			0,
			0,
			0});


            this.numericUpDownTCompKeepIfBelow.Minimum = new decimal(new int[4] {
			50,
			0,
			0,
			-2147483648});

            this.numericUpDownTCompKeepIfBelow.Name = "numericUpDownTCompKeepIfBelow";

            this.numericUpDownTCompKeepIfBelow.Value = new decimal(new int[4] {
			20,
			0,
			0,
			0});

            this.numericUpDownTCompKeepIfBelow.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);

            componentResourceManager.ApplyResources(this.labelTRefEmissivityLimits, "labelTRefEmissivityLimits");
            this.labelTRefEmissivityLimits.Name = "labelTRefEmissivityLimits";

            this.numericUpDownTRefEmissivityMin.DecimalPlaces = 3;
            this.numericUpDownTRefEmissivityMin.Increment = new decimal(new int[4] {
			1,
			0,
			0,
			196608});

            componentResourceManager.ApplyResources(this.numericUpDownTRefEmissivityMin, "numericUpDownTRefEmissivityMin");
            this.numericUpDownTRefEmissivityMin.Maximum = new decimal(new int[4] {
			11,
			0,
			0,
			65536});


            this.numericUpDownTRefEmissivityMin.Minimum = new decimal(new int[4] {
			1,
			0,
			0,
			131072});

            this.numericUpDownTRefEmissivityMin.Name = "numericUpDownTRefEmissivityMin";

            this.numericUpDownTRefEmissivityMin.Value = new decimal(new int[4] {
			1,
			0,
			0,
			0});

            this.numericUpDownTRefEmissivityMin.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);

            this.numericUpDownTRefEmissivityMax.DecimalPlaces = 3;
            this.numericUpDownTRefEmissivityMax.Increment = new decimal(new int[4] {
			1,
			0,
			0,
			196608});

            componentResourceManager.ApplyResources(this.numericUpDownTRefEmissivityMax, "numericUpDownTRefEmissivityMax");
            this.numericUpDownTRefEmissivityMax.Maximum = new decimal(new int[4] {
			11,
			0,
			0,
			65536});


            this.numericUpDownTRefEmissivityMax.Minimum = new decimal(new int[4] {
			1,
			0,
			0,
			131072});

            this.numericUpDownTRefEmissivityMax.Name = "numericUpDownTRefEmissivityMax";

            this.numericUpDownTRefEmissivityMax.Value = new decimal(new int[4] {
			1,
			0,
			0,
			0});

            this.numericUpDownTRefEmissivityMax.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);

            componentResourceManager.ApplyResources(this.labelFixedTempRef, "labelFixedTempRef");
            this.labelFixedTempRef.Name = "labelFixedTempRef";

            this.numericUpDownFixedTempRef.DecimalPlaces = 1;
            this.numericUpDownFixedTempRef.Increment = new decimal(new int[4] {
			1,
			0,
			0,
			65536});

            componentResourceManager.ApplyResources(this.numericUpDownFixedTempRef, "numericUpDownFixedTempRef");
            this.numericUpDownFixedTempRef.Maximum = new decimal(new int[4] {
			1000,
			0,
			0,
			0});


            this.numericUpDownFixedTempRef.Minimum = new decimal(new int[4] {
			50,
			0,
			0,
			-2147483648});

            this.numericUpDownFixedTempRef.Name = "numericUpDownFixedTempRef";

            this.numericUpDownFixedTempRef.Value = new decimal(new int[4] {
			20,
			0,
			0,
			0});

            this.numericUpDownFixedTempRef.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);

            this.comboBoxTempRefMObj.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxTempRefMObj.FormattingEnabled = true;

            componentResourceManager.ApplyResources(this.comboBoxTempRefMObj, "comboBoxTempRefMObj");
            this.comboBoxTempRefMObj.Name = "comboBoxTempRefMObj";
            this.comboBoxTempRefMObj.DrawItem += new DrawItemEventHandler(this.comboBoxTempRefMObj_DrawItem);
            this.comboBoxTempRefMObj.SelectedIndexChanged += new System.EventHandler(this.comboBoxTempRefMObj_SelectedIndexChanged);

            this.comboBoxTempRefFitMode.FormattingEnabled = true;

            this.comboBoxTempRefFitMode.Items.AddRange(new object[3] {
			componentResourceManager.GetString("comboBoxTempRefFitMode.Items"),
			componentResourceManager.GetString("comboBoxTempRefFitMode.Items1"),
			componentResourceManager.GetString("comboBoxTempRefFitMode.Items2")});

            componentResourceManager.ApplyResources(this.comboBoxTempRefFitMode, "comboBoxTempRefFitMode");
            this.comboBoxTempRefFitMode.Name = "comboBoxTempRefFitMode";

            this.comboBoxTempRefFitMode.SelectedIndexChanged += new System.EventHandler(this.checkBox_CheckedChanged);

            this.comboBoxTempRefSource.FormattingEnabled = true;

            this.comboBoxTempRefSource.Items.AddRange(new object[4] {
			componentResourceManager.GetString("comboBoxTempRefSource.Items"),
			componentResourceManager.GetString("comboBoxTempRefSource.Items1"),
			componentResourceManager.GetString("comboBoxTempRefSource.Items2"),
			componentResourceManager.GetString("comboBoxTempRefSource.Items3")});

            componentResourceManager.ApplyResources(this.comboBoxTempRefSource, "comboBoxTempRefSource");
            this.comboBoxTempRefSource.Name = "comboBoxTempRefSource";

            this.comboBoxTempRefSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxTempRefSource_SelectedIndexChanged);

            componentResourceManager.ApplyResources(this.checkBoxTRefKeepIfBelow, "checkBoxTRefKeepIfBelow");
            this.checkBoxTRefKeepIfBelow.Name = "checkBoxTRefKeepIfBelow";
            this.checkBoxTRefKeepIfBelow.UseVisualStyleBackColor = true;
            this.checkBoxTRefKeepIfBelow.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.checkBoxTCompKeepIfBelow, "checkBoxTCompKeepIfBelow");
            this.checkBoxTCompKeepIfBelow.Name = "checkBoxTCompKeepIfBelow";
            this.checkBoxTCompKeepIfBelow.UseVisualStyleBackColor = true;
            this.checkBoxTCompKeepIfBelow.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.labelTempRefMObj, "labelTempRefMObj");
            this.labelTempRefMObj.Name = "labelTempRefMObj";

            componentResourceManager.ApplyResources(this.labelTempRefFitMode, "labelTempRefFitMode");
            this.labelTempRefFitMode.Name = "labelTempRefFitMode";

            componentResourceManager.ApplyResources(this.labelTempRefSource, "labelTempRefSource");
            this.labelTempRefSource.Name = "labelTempRefSource";
            //
            // tabPageRecording
            //
            this.tabPageRecording.Controls.Add(this.FastCaptureGoupBox);
            this.tabPageRecording.Controls.Add(this.groupBoxFilenameManualTriggerdRecording);
            this.tabPageRecording.Controls.Add(this.groupBoxRecordingMode);
            this.tabPageRecording.Controls.Add(this.checkBox_FastCapture);
            this.tabPageRecording.Controls.Add(this.groupBoxRecordingGeneral);
            this.tabPageRecording.Controls.Add(this.groupBoxRecordingFramerate);
            this.tabPageRecording.Controls.Add(this.groupBoxTempRecFile);
            this.tabPageRecording.Controls.Add(this.groupBoxTimerControlledSnapshots);
            this.tabPageRecording.Controls.Add(this.groupBoxRecordingRawdata);

            componentResourceManager.ApplyResources(this.tabPageRecording, "tabPageRecording");
            this.tabPageRecording.Name = "tabPageRecording";
            this.tabPageRecording.UseVisualStyleBackColor = true;
            //
            // FastCaptureGoupBox
            //

            this.FastCaptureGoupBox.Controls.Add(this.FastCapture_pretriggerTimeLabel_sec);
            this.FastCaptureGoupBox.Controls.Add(this.FastCaptureScrollBar);
            this.FastCaptureGoupBox.Controls.Add(this.numericUpDown_PretriggerTime);
            this.FastCaptureGoupBox.Controls.Add(this.FastCapture_pretriggerTimeLabel_post);
            this.FastCaptureGoupBox.Controls.Add(this.FastCapture_Triggertimeinseclimit_valuelabel);
            this.FastCaptureGoupBox.Controls.Add(this.FastCapture_pretriggerTimeLabel);
            this.FastCaptureGoupBox.Controls.Add(this.FastCapture_Triggertimeinseclimit_label);
            componentResourceManager.ApplyResources(this.FastCaptureGoupBox, "FastCaptureGoupBox");
            this.FastCaptureGoupBox.Name = "FastCaptureGoupBox";
            this.FastCaptureGoupBox.TabStop = false;

            componentResourceManager.ApplyResources(this.FastCapture_pretriggerTimeLabel_sec, "FastCapture_pretriggerTimeLabel_sec");
            this.FastCapture_pretriggerTimeLabel_sec.Name = "FastCapture_pretriggerTimeLabel_sec";

            componentResourceManager.ApplyResources(this.FastCaptureScrollBar, "FastCaptureScrollBar");
            this.FastCaptureScrollBar.Maximum = 1000;
            this.FastCaptureScrollBar.Name = "FastCaptureScrollBar";
            this.FastCaptureScrollBar.Value = 500;
            this.FastCaptureScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.FastCaptureScrollBar_Scroll);

            this.numericUpDown_PretriggerTime.DecimalPlaces = 2;
            this.numericUpDown_PretriggerTime.Increment = new decimal(new int[4] {
			1,
			0,
			0,
			131072});

            componentResourceManager.ApplyResources(this.numericUpDown_PretriggerTime, "numericUpDown_PretriggerTime");
            this.numericUpDown_PretriggerTime.Maximum = new decimal(new int[4] {
			1000000,
			0,
			0,
			0});


            this.numericUpDown_PretriggerTime.Minimum = new decimal(new int[4] {
			1000000,
			0,
			0,
			-2147483648});

            this.numericUpDown_PretriggerTime.Name = "numericUpDown_PretriggerTime";
            this.numericUpDown_PretriggerTime.ValueChanged += new System.EventHandler(this.numericUpDown_PretriggerTime_ValueChanged);

            componentResourceManager.ApplyResources(this.FastCapture_pretriggerTimeLabel_post, "FastCapture_pretriggerTimeLabel_post");
            this.FastCapture_pretriggerTimeLabel_post.Name = "FastCapture_pretriggerTimeLabel_post";

            componentResourceManager.ApplyResources(this.FastCapture_Triggertimeinseclimit_valuelabel, "FastCapture_Triggertimeinseclimit_valuelabel");
            this.FastCapture_Triggertimeinseclimit_valuelabel.Name = "FastCapture_Triggertimeinseclimit_valuelabel";

            componentResourceManager.ApplyResources(this.FastCapture_pretriggerTimeLabel, "FastCapture_pretriggerTimeLabel");
            this.FastCapture_pretriggerTimeLabel.Name = "FastCapture_pretriggerTimeLabel";

            componentResourceManager.ApplyResources(this.FastCapture_Triggertimeinseclimit_label, "FastCapture_Triggertimeinseclimit_label");
            this.FastCapture_Triggertimeinseclimit_label.Name = "FastCapture_Triggertimeinseclimit_label";
            //
            // groupBoxFilenameManualTriggerdRecording
            //
            this.groupBoxFilenameManualTriggerdRecording.Controls.Add(this.radioButtonRecordingFilenameTemplate);
            this.groupBoxFilenameManualTriggerdRecording.Controls.Add(this.radioButtonRecordingFilenameDialog);
            componentResourceManager.ApplyResources(this.groupBoxFilenameManualTriggerdRecording, "groupBoxFilenameManualTriggerdRecording");
            this.groupBoxFilenameManualTriggerdRecording.Name = "groupBoxFilenameManualTriggerdRecording";
            this.groupBoxFilenameManualTriggerdRecording.TabStop = false;

            componentResourceManager.ApplyResources(this.radioButtonRecordingFilenameTemplate, "radioButtonRecordingFilenameTemplate");
            this.radioButtonRecordingFilenameTemplate.Name = "radioButtonRecordingFilenameTemplate";
            this.radioButtonRecordingFilenameTemplate.TabStop = true;
            this.radioButtonRecordingFilenameTemplate.UseVisualStyleBackColor = true;

            componentResourceManager.ApplyResources(this.radioButtonRecordingFilenameDialog, "radioButtonRecordingFilenameDialog");
            this.radioButtonRecordingFilenameDialog.Name = "radioButtonRecordingFilenameDialog";
            this.radioButtonRecordingFilenameDialog.TabStop = true;
            this.radioButtonRecordingFilenameDialog.UseVisualStyleBackColor = true;

            this.groupBoxRecordingMode.Controls.Add(this.radioButtonRecordingModeRaw);
            this.groupBoxRecordingMode.Controls.Add(this.radioButtonRecordingModeSnapshot);
            this.groupBoxRecordingMode.Controls.Add(this.radioButtonRecordingModeVideo);
            componentResourceManager.ApplyResources(this.groupBoxRecordingMode, "groupBoxRecordingMode");
            this.groupBoxRecordingMode.Name = "groupBoxRecordingMode";
            this.groupBoxRecordingMode.TabStop = false;

            componentResourceManager.ApplyResources(this.radioButtonRecordingModeRaw, "radioButtonRecordingModeRaw");
            this.radioButtonRecordingModeRaw.Name = "radioButtonRecordingModeRaw";
            this.radioButtonRecordingModeRaw.TabStop = true;
            this.radioButtonRecordingModeRaw.UseVisualStyleBackColor = true;

            componentResourceManager.ApplyResources(this.radioButtonRecordingModeSnapshot, "radioButtonRecordingModeSnapshot");
            this.radioButtonRecordingModeSnapshot.Name = "radioButtonRecordingModeSnapshot";
            this.radioButtonRecordingModeSnapshot.TabStop = true;
            this.radioButtonRecordingModeSnapshot.UseVisualStyleBackColor = true;
            this.radioButtonRecordingModeSnapshot.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.radioButtonRecordingModeVideo, "radioButtonRecordingModeVideo");
            this.radioButtonRecordingModeVideo.Name = "radioButtonRecordingModeVideo";
            this.radioButtonRecordingModeVideo.TabStop = true;
            this.radioButtonRecordingModeVideo.UseVisualStyleBackColor = true;
            this.radioButtonRecordingModeVideo.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.checkBox_FastCapture, "checkBox_FastCapture");
            this.checkBox_FastCapture.Name = "checkBox_FastCapture";
            this.checkBox_FastCapture.UseVisualStyleBackColor = true;
            this.checkBox_FastCapture.CheckedChanged += new System.EventHandler(this.checkBox_FastCapture_CheckedChanged);

            this.groupBoxRecordingGeneral.Controls.Add(this.labelRecordingTimeLimit);
            this.groupBoxRecordingGeneral.Controls.Add(this.checkBoxTimelimit);
            this.groupBoxRecordingGeneral.Controls.Add(this.checkBoxRadiometric);
            this.groupBoxRecordingGeneral.Controls.Add(this.checkBoxPlayAfterStop);
            this.groupBoxRecordingGeneral.Controls.Add(this.numericUpDownTimelimit);
            this.groupBoxRecordingGeneral.Controls.Add(this.checkBoxSaveAfterStop);
            this.groupBoxRecordingGeneral.Controls.Add(this.labelTimelimitUnit);
            componentResourceManager.ApplyResources(this.groupBoxRecordingGeneral, "groupBoxRecordingGeneral");
            this.groupBoxRecordingGeneral.Name = "groupBoxRecordingGeneral";
            this.groupBoxRecordingGeneral.TabStop = false;
            //
            // labelRecordingTimeLimit
            //
            componentResourceManager.ApplyResources(this.labelRecordingTimeLimit, "labelRecordingTimeLimit");
            this.labelRecordingTimeLimit.Name = "labelRecordingTimeLimit";

            componentResourceManager.ApplyResources(this.checkBoxTimelimit, "checkBoxTimelimit");
            this.checkBoxTimelimit.Name = "checkBoxTimelimit";
            this.checkBoxTimelimit.UseVisualStyleBackColor = true;
            this.checkBoxTimelimit.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.checkBoxRadiometric, "checkBoxRadiometric");
            this.checkBoxRadiometric.Name = "checkBoxRadiometric";
            this.checkBoxRadiometric.UseVisualStyleBackColor = true;
            this.checkBoxRadiometric.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.checkBoxPlayAfterStop, "checkBoxPlayAfterStop");
            this.checkBoxPlayAfterStop.Name = "checkBoxPlayAfterStop";
            this.checkBoxPlayAfterStop.UseVisualStyleBackColor = true;
            this.checkBoxPlayAfterStop.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.numericUpDownTimelimit, "numericUpDownTimelimit");
            this.numericUpDownTimelimit.Maximum = new decimal(new int[4] {
			86400,
			0,
			0,
			0});

            this.numericUpDownTimelimit.Name = "numericUpDownTimelimit";

            this.numericUpDownTimelimit.Value = new decimal(new int[4] {
			1,
			0,
			0,
			0});

            this.numericUpDownTimelimit.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);

            componentResourceManager.ApplyResources(this.checkBoxSaveAfterStop, "checkBoxSaveAfterStop");
            this.checkBoxSaveAfterStop.Name = "checkBoxSaveAfterStop";
            this.checkBoxSaveAfterStop.UseVisualStyleBackColor = true;
            this.checkBoxSaveAfterStop.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.labelTimelimitUnit, "labelTimelimitUnit");
            this.labelTimelimitUnit.Name = "labelTimelimitUnit";

            this.groupBoxRecordingFramerate.Controls.Add(this.labelRecordingFramerate);
            this.groupBoxRecordingFramerate.Controls.Add(this.labelRecordingExtAvgTime);
            this.groupBoxRecordingFramerate.Controls.Add(this.labelRecordingFrameReducingMode);
            this.groupBoxRecordingFramerate.Controls.Add(this.comboBoxRecordingReduceMode);
            this.groupBoxRecordingFramerate.Controls.Add(this.numericUpDownRecordingFramerate);
            this.groupBoxRecordingFramerate.Controls.Add(this.labelRecordingFramerateUnit);
            this.groupBoxRecordingFramerate.Controls.Add(this.numericUpDownRecordingExtAvgTime);
            this.groupBoxRecordingFramerate.Controls.Add(this.labelRecordingExtAvgTimeUnit);
            componentResourceManager.ApplyResources(this.groupBoxRecordingFramerate, "groupBoxRecordingFramerate");
            this.groupBoxRecordingFramerate.Name = "groupBoxRecordingFramerate";
            this.groupBoxRecordingFramerate.TabStop = false;
            //
            // labelRecordingFramerate
            //
            componentResourceManager.ApplyResources(this.labelRecordingFramerate, "labelRecordingFramerate");
            this.labelRecordingFramerate.Name = "labelRecordingFramerate";

            componentResourceManager.ApplyResources(this.labelRecordingExtAvgTime, "labelRecordingExtAvgTime");
            this.labelRecordingExtAvgTime.Name = "labelRecordingExtAvgTime";

            componentResourceManager.ApplyResources(this.labelRecordingFrameReducingMode, "labelRecordingFrameReducingMode");
            this.labelRecordingFrameReducingMode.Name = "labelRecordingFrameReducingMode";

            this.comboBoxRecordingReduceMode.FormattingEnabled = true;

            this.comboBoxRecordingReduceMode.Items.AddRange(new object[6] {
			componentResourceManager.GetString("comboBoxRecordingReduceMode.Items"),
			componentResourceManager.GetString("comboBoxRecordingReduceMode.Items1"),
			componentResourceManager.GetString("comboBoxRecordingReduceMode.Items2"),
			componentResourceManager.GetString("comboBoxRecordingReduceMode.Items3"),
			componentResourceManager.GetString("comboBoxRecordingReduceMode.Items4"),
			componentResourceManager.GetString("comboBoxRecordingReduceMode.Items5")});

            componentResourceManager.ApplyResources(this.comboBoxRecordingReduceMode, "comboBoxRecordingReduceMode");
            this.comboBoxRecordingReduceMode.Name = "comboBoxRecordingReduceMode";
            this.comboBoxRecordingReduceMode.SelectedIndexChanged += new System.EventHandler(this.GeneralValueChanged);

            this.numericUpDownRecordingFramerate.DecimalPlaces = 3;
            this.numericUpDownRecordingFramerate.Increment = new decimal(new int[4] {
			1,
			0,
			0,
			196608});

            componentResourceManager.ApplyResources(this.numericUpDownRecordingFramerate, "numericUpDownRecordingFramerate");
            this.numericUpDownRecordingFramerate.Minimum = new decimal(new int[4] {
			1,
			0,
			0,
			196608});

            this.numericUpDownRecordingFramerate.Name = "numericUpDownRecordingFramerate";

            this.numericUpDownRecordingFramerate.Value = new decimal(new int[4] {
			1,
			0,
			0,
			0});

            this.numericUpDownRecordingFramerate.ValueChanged += new System.EventHandler(this.numericUpDownRecordingFramerate_ValueChanged);

            componentResourceManager.ApplyResources(this.labelRecordingFramerateUnit, "labelRecordingFramerateUnit");
            this.labelRecordingFramerateUnit.Name = "labelRecordingFramerateUnit";

            this.numericUpDownRecordingExtAvgTime.Increment = new decimal(new int[4] {
			10,
			0,
			0,
			0});

            componentResourceManager.ApplyResources(this.numericUpDownRecordingExtAvgTime, "numericUpDownRecordingExtAvgTime");
            this.numericUpDownRecordingExtAvgTime.Maximum = new decimal(new int[4] {
			1000,
			0,
			0,
			0});


            this.numericUpDownRecordingExtAvgTime.Minimum = new decimal(new int[4] {
			10,
			0,
			0,
			0});

            this.numericUpDownRecordingExtAvgTime.Name = "numericUpDownRecordingExtAvgTime";

            this.numericUpDownRecordingExtAvgTime.Value = new decimal(new int[4] {
			10,
			0,
			0,
			0});

            this.numericUpDownRecordingExtAvgTime.ValueChanged += new System.EventHandler(this.numericUpDownRecordingExtAvgTime_ValueChanged);

            componentResourceManager.ApplyResources(this.labelRecordingExtAvgTimeUnit, "labelRecordingExtAvgTimeUnit");
            this.labelRecordingExtAvgTimeUnit.Name = "labelRecordingExtAvgTimeUnit";

            this.groupBoxTempRecFile.Controls.Add(this.labelEstFileSize);
            this.groupBoxTempRecFile.Controls.Add(this.labelEstimatedFileSize);
            this.groupBoxTempRecFile.Controls.Add(this.textBoxTempRecFile);
            this.groupBoxTempRecFile.Controls.Add(this.buttonBrowseTempRecFile);
            componentResourceManager.ApplyResources(this.groupBoxTempRecFile, "groupBoxTempRecFile");
            this.groupBoxTempRecFile.Name = "groupBoxTempRecFile";
            this.groupBoxTempRecFile.TabStop = false;
            //
            // labelEstFileSize
            //
            componentResourceManager.ApplyResources(this.labelEstFileSize, "labelEstFileSize");
            this.labelEstFileSize.Name = "labelEstFileSize";

            componentResourceManager.ApplyResources(this.labelEstimatedFileSize, "labelEstimatedFileSize");
            this.labelEstimatedFileSize.Name = "labelEstimatedFileSize";

            componentResourceManager.ApplyResources(this.textBoxTempRecFile, "textBoxTempRecFile");
            this.textBoxTempRecFile.Name = "textBoxTempRecFile";

            componentResourceManager.ApplyResources(this.buttonBrowseTempRecFile, "buttonBrowseTempRecFile");
            this.buttonBrowseTempRecFile.Name = "buttonBrowseTempRecFile";
            this.buttonBrowseTempRecFile.UseVisualStyleBackColor = true;
            this.buttonBrowseTempRecFile.Click += new System.EventHandler(this.buttonBrowseTempRecFile_Click);

            this.groupBoxTimerControlledSnapshots.Controls.Add(this.labelSnapshotTimerInterval1);
            this.groupBoxTimerControlledSnapshots.Controls.Add(this.checkBoxTimerControlledSnapshotsDisableNotifier);
            this.groupBoxTimerControlledSnapshots.Controls.Add(this.labelSnapTotalTime);
            this.groupBoxTimerControlledSnapshots.Controls.Add(this.labelSnapshotCountLimit);
            this.groupBoxTimerControlledSnapshots.Controls.Add(this.labelSnapshotTotalTime);
            this.groupBoxTimerControlledSnapshots.Controls.Add(this.labelSnapshotTimerInterval);
            this.groupBoxTimerControlledSnapshots.Controls.Add(this.numericUpDownSnapshotCountLimit);
            this.groupBoxTimerControlledSnapshots.Controls.Add(this.numericUpDownSnapshotTimerInterval);
            this.groupBoxTimerControlledSnapshots.Controls.Add(this.labelSnapTotalTimeUnit);
            this.groupBoxTimerControlledSnapshots.Controls.Add(this.labelSnapshotTimerIntervalUnit);
            componentResourceManager.ApplyResources(this.groupBoxTimerControlledSnapshots, "groupBoxTimerControlledSnapshots");
            this.groupBoxTimerControlledSnapshots.Name = "groupBoxTimerControlledSnapshots";
            this.groupBoxTimerControlledSnapshots.TabStop = false;
            //  
            // labelSnapshotTimerInterval1
            //  
            componentResourceManager.ApplyResources(this.labelSnapshotTimerInterval1, "labelSnapshotTimerInterval1");
            this.labelSnapshotTimerInterval1.Name = "labelSnapshotTimerInterval1";
            //  
            // checkBoxTimerControlledSnapshotsDisableNotifier  
            //  
            componentResourceManager.ApplyResources(this.checkBoxTimerControlledSnapshotsDisableNotifier, "checkBoxTimerControlledSnapshotsDisableNotifier");
            this.checkBoxTimerControlledSnapshotsDisableNotifier.Name = "checkBoxTimerControlledSnapshotsDisableNotifier";
            this.checkBoxTimerControlledSnapshotsDisableNotifier.UseVisualStyleBackColor = true;
            this.checkBoxTimerControlledSnapshotsDisableNotifier.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
            //  
            // labelSnapTotalTime  
            //  
            componentResourceManager.ApplyResources(this.labelSnapTotalTime, "labelSnapTotalTime");
            this.labelSnapTotalTime.Name = "labelSnapTotalTime";
            //  
            // labelSnapshotCountLimit
            //  
            componentResourceManager.ApplyResources(this.labelSnapshotCountLimit, "labelSnapshotCountLimit");
            this.labelSnapshotCountLimit.Name = "labelSnapshotCountLimit";
            //  
            // labelSnapshotTotalTime  
            //  
            componentResourceManager.ApplyResources(this.labelSnapshotTotalTime, "labelSnapshotTotalTime");
            this.labelSnapshotTotalTime.Name = "labelSnapshotTotalTime";
            //  
            // labelSnapshotTimerInterval
            //  
            componentResourceManager.ApplyResources(this.labelSnapshotTimerInterval, "labelSnapshotTimerInterval");
            this.labelSnapshotTimerInterval.Name = "labelSnapshotTimerInterval";
            //
            // numericUpDownSnapshotCountLimit
            //
            componentResourceManager.ApplyResources(this.numericUpDownSnapshotCountLimit, "numericUpDownSnapshotCountLimit");
            this.numericUpDownSnapshotCountLimit.Maximum = new decimal(new int[4] {
			1000000,
			0,
			0,
			0});


            this.numericUpDownSnapshotCountLimit.Minimum = new decimal(new int[4] {
			1,
			0,
			0,
			0});

            this.numericUpDownSnapshotCountLimit.Name = "numericUpDownSnapshotCountLimit";

            this.numericUpDownSnapshotCountLimit.Value = new decimal(new int[4] {
			1,
			0,
			0,
			0});

            this.numericUpDownSnapshotCountLimit.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            //
            // numericUpDownSnapshotTimerInterval
            //
            componentResourceManager.ApplyResources(this.numericUpDownSnapshotTimerInterval, "numericUpDownSnapshotTimerInterval");
            this.numericUpDownSnapshotTimerInterval.Maximum = new decimal(new int[4] {
			86400,
			0,
			0,
			0});

            this.numericUpDownSnapshotTimerInterval.Name = "numericUpDownSnapshotTimerInterval";

            this.numericUpDownSnapshotTimerInterval.Value = new decimal(new int[4] {
			1,
			0,
			0,
			0});

            this.numericUpDownSnapshotTimerInterval.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            //  
            // labelSnapTotalTimeUnit
            //  
            componentResourceManager.ApplyResources(this.labelSnapTotalTimeUnit, "labelSnapTotalTimeUnit");
            this.labelSnapTotalTimeUnit.Name = "labelSnapTotalTimeUnit";
            //  
            // labelSnapshotTimerIntervalUnit  
            //  
            componentResourceManager.ApplyResources(this.labelSnapshotTimerIntervalUnit, "labelSnapshotTimerIntervalUnit");
            this.labelSnapshotTimerIntervalUnit.Name = "labelSnapshotTimerIntervalUnit";

            this.groupBoxRecordingRawdata.Controls.Add(this.labelRawdataFlag);
            this.groupBoxRecordingRawdata.Controls.Add(this.checkBoxRawdataReplayFlag);
            this.groupBoxRecordingRawdata.Controls.Add(this.checkBoxRawdataRecordFlag);
            this.groupBoxRecordingRawdata.Controls.Add(this.labelRecordingRawdata);
            componentResourceManager.ApplyResources(this.groupBoxRecordingRawdata, "groupBoxRecordingRawdata");
            this.groupBoxRecordingRawdata.Name = "groupBoxRecordingRawdata";
            this.groupBoxRecordingRawdata.TabStop = false;
            //
            // labelRawdataFlag
            //
            componentResourceManager.ApplyResources(this.labelRawdataFlag, "labelRawdataFlag");
            this.labelRawdataFlag.Name = "labelRawdataFlag";

            componentResourceManager.ApplyResources(this.checkBoxRawdataReplayFlag, "checkBoxRawdataReplayFlag");
            this.checkBoxRawdataReplayFlag.Name = "checkBoxRawdataReplayFlag";
            this.checkBoxRawdataReplayFlag.UseVisualStyleBackColor = true;
            this.checkBoxRawdataReplayFlag.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);

            componentResourceManager.ApplyResources(this.checkBoxRawdataRecordFlag, "checkBoxRawdataRecordFlag");
            this.checkBoxRawdataRecordFlag.Name = "checkBoxRawdataRecordFlag";
            this.checkBoxRawdataRecordFlag.UseVisualStyleBackColor = true;
        }
    }
}
