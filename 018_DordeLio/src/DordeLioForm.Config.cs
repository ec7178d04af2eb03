/*
 * Continues the designer setup of the measuring form's option tabs: it applies localized resources
 * to each control, places controls in their group boxes and connects their change events to
 * handlers.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO.Ports;
using DordeLio;
using Microsoft.Win32;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;
using ImagerRemoteDevice;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace DordeLio {
    public partial class FormMeasuring : FormImagerOptions, IWin32Window {
        /// <summary>
        /// Each decimal array keeps its scale in bits 16 to 23 of the fourth int. So 65536 means
        /// one decimal place, making {1,0,0,65536} equal 0.1, and -2147483648 sets the sign bit,
        /// giving -50.
        /// </summary>
        private void InitializeComponentPart5() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMeasuring));
            // 
            // checkBoxRawdataRecordFlag
            // 
            this.checkBoxRawdataRecordFlag.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // labelRecordingRawdata
            // 
            resources.ApplyResources(this.labelRecordingRawdata, "labelRecordingRawdata");
            this.labelRecordingRawdata.Name = "labelRecordingRawdata";
            // 
            // tabPagePlaying
            // 
            this.tabPagePlaying.Controls.Add(this.groupBoxPlayingGeneral);
            this.tabPagePlaying.Controls.Add(this.groupBoxPlayingValues);
            resources.ApplyResources(this.tabPagePlaying, "tabPagePlaying");
            this.tabPagePlaying.Name = "tabPagePlaying";
            this.tabPagePlaying.UseVisualStyleBackColor = true;
            // 
            // groupBoxPlayingGeneral
            // 
            this.groupBoxPlayingGeneral.Controls.Add(this.labelPlayRateLimitation);
            this.groupBoxPlayingGeneral.Controls.Add(this.checkBoxPlayRate);
            this.groupBoxPlayingGeneral.Controls.Add(this.numericUpDownPlayRate);
            this.groupBoxPlayingGeneral.Controls.Add(this.checkBoxPlaySelectionOnly);
            this.groupBoxPlayingGeneral.Controls.Add(this.labelPlayRateUnit);
            this.groupBoxPlayingGeneral.Controls.Add(this.checkBoxPlayInfinite);
            resources.ApplyResources(this.groupBoxPlayingGeneral, "groupBoxPlayingGeneral");
            this.groupBoxPlayingGeneral.Name = "groupBoxPlayingGeneral";
            this.groupBoxPlayingGeneral.TabStop = false;
            // 
            // labelPlayRateLimitation
            // 
            resources.ApplyResources(this.labelPlayRateLimitation, "labelPlayRateLimitation");
            this.labelPlayRateLimitation.Name = "labelPlayRateLimitation";
            // 
            // checkBoxPlayRate
            // 
            resources.ApplyResources(this.checkBoxPlayRate, "checkBoxPlayRate");
            this.checkBoxPlayRate.Name = "checkBoxPlayRate";
            this.checkBoxPlayRate.UseVisualStyleBackColor = true;
            this.checkBoxPlayRate.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // numericUpDownPlayRate
            // 
            this.numericUpDownPlayRate.DecimalPlaces = 2;
            this.numericUpDownPlayRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownPlayRate, "numericUpDownPlayRate");
            this.numericUpDownPlayRate.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownPlayRate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownPlayRate.Name = "numericUpDownPlayRate";
            this.numericUpDownPlayRate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPlayRate.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxPlaySelectionOnly
            // 
            resources.ApplyResources(this.checkBoxPlaySelectionOnly, "checkBoxPlaySelectionOnly");
            this.checkBoxPlaySelectionOnly.Name = "checkBoxPlaySelectionOnly";
            this.checkBoxPlaySelectionOnly.UseVisualStyleBackColor = true;
            this.checkBoxPlaySelectionOnly.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // labelPlayRateUnit
            // 
            resources.ApplyResources(this.labelPlayRateUnit, "labelPlayRateUnit");
            this.labelPlayRateUnit.Name = "labelPlayRateUnit";
            // 
            // checkBoxPlayInfinite
            // 
            resources.ApplyResources(this.checkBoxPlayInfinite, "checkBoxPlayInfinite");
            this.checkBoxPlayInfinite.Name = "checkBoxPlayInfinite";
            this.checkBoxPlayInfinite.UseVisualStyleBackColor = true;
            this.checkBoxPlayInfinite.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // groupBoxPlayingValues
            // 
            this.groupBoxPlayingValues.Controls.Add(this.labelPlayingTAmbUnit);
            this.groupBoxPlayingValues.Controls.Add(this.numericUpDownPlayingTAmb);
            this.groupBoxPlayingValues.Controls.Add(this.numericUpDownPlayingTransmissivity);
            this.groupBoxPlayingValues.Controls.Add(this.numericUpDownPlayingEmissivity);
            this.groupBoxPlayingValues.Controls.Add(this.checkBoxPlayingTAmb);
            this.groupBoxPlayingValues.Controls.Add(this.checkBoxPlayingDisableTRef);
            this.groupBoxPlayingValues.Controls.Add(this.checkBoxPlayingTransmissivity);
            this.groupBoxPlayingValues.Controls.Add(this.checkBoxPlayingEmissivity);
            resources.ApplyResources(this.groupBoxPlayingValues, "groupBoxPlayingValues");
            this.groupBoxPlayingValues.Name = "groupBoxPlayingValues";
            this.groupBoxPlayingValues.TabStop = false;
            // 
            // labelPlayingTAmbUnit
            // 
            resources.ApplyResources(this.labelPlayingTAmbUnit, "labelPlayingTAmbUnit");
            this.labelPlayingTAmbUnit.Name = "labelPlayingTAmbUnit";
            // 
            // numericUpDownPlayingTAmb
            // 
            this.numericUpDownPlayingTAmb.DecimalPlaces = 1;
            this.numericUpDownPlayingTAmb.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownPlayingTAmb, "numericUpDownPlayingTAmb");
            this.numericUpDownPlayingTAmb.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownPlayingTAmb.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.numericUpDownPlayingTAmb.Name = "numericUpDownPlayingTAmb";
            this.numericUpDownPlayingTAmb.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDownPlayingTAmb.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // numericUpDownPlayingTransmissivity
            // 
            this.numericUpDownPlayingTransmissivity.DecimalPlaces = 3;
            this.numericUpDownPlayingTransmissivity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numericUpDownPlayingTransmissivity, "numericUpDownPlayingTransmissivity");
            this.numericUpDownPlayingTransmissivity.Maximum = new decimal(new int[] {
            11,
            0,
            0,
            65536});
            this.numericUpDownPlayingTransmissivity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownPlayingTransmissivity.Name = "numericUpDownPlayingTransmissivity";
            this.numericUpDownPlayingTransmissivity.Value = new decimal(new int[] {
            1000,
            0,
            0,
            196608});
            this.numericUpDownPlayingTransmissivity.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // numericUpDownPlayingEmissivity
            // 
            this.numericUpDownPlayingEmissivity.DecimalPlaces = 3;
            this.numericUpDownPlayingEmissivity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numericUpDownPlayingEmissivity, "numericUpDownPlayingEmissivity");
            this.numericUpDownPlayingEmissivity.Maximum = new decimal(new int[] {
            11,
            0,
            0,
            65536});
            this.numericUpDownPlayingEmissivity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownPlayingEmissivity.Name = "numericUpDownPlayingEmissivity";
            this.numericUpDownPlayingEmissivity.Value = new decimal(new int[] {
            1000,
            0,
            0,
            196608});
            this.numericUpDownPlayingEmissivity.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxPlayingTAmb
            // 
            resources.ApplyResources(this.checkBoxPlayingTAmb, "checkBoxPlayingTAmb");
            this.checkBoxPlayingTAmb.Name = "checkBoxPlayingTAmb";
            this.checkBoxPlayingTAmb.UseVisualStyleBackColor = true;
            this.checkBoxPlayingTAmb.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxPlayingDisableTRef
            // 
            resources.ApplyResources(this.checkBoxPlayingDisableTRef, "checkBoxPlayingDisableTRef");
            this.checkBoxPlayingDisableTRef.Name = "checkBoxPlayingDisableTRef";
            this.checkBoxPlayingDisableTRef.UseVisualStyleBackColor = true;
            this.checkBoxPlayingDisableTRef.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxPlayingTransmissivity
            // 
            resources.ApplyResources(this.checkBoxPlayingTransmissivity, "checkBoxPlayingTransmissivity");
            this.checkBoxPlayingTransmissivity.Name = "checkBoxPlayingTransmissivity";
            this.checkBoxPlayingTransmissivity.UseVisualStyleBackColor = true;
            this.checkBoxPlayingTransmissivity.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxPlayingEmissivity
            // 
            resources.ApplyResources(this.checkBoxPlayingEmissivity, "checkBoxPlayingEmissivity");
            this.checkBoxPlayingEmissivity.Name = "checkBoxPlayingEmissivity";
            this.checkBoxPlayingEmissivity.UseVisualStyleBackColor = true;
            this.checkBoxPlayingEmissivity.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // tabPageSnapshots
            // 
            this.tabPageSnapshots.Controls.Add(this.groupBoxFilenameManualTriggerdSnapshots);
            this.tabPageSnapshots.Controls.Add(this.groupBoxStillImages);
            resources.ApplyResources(this.tabPageSnapshots, "tabPageSnapshots");
            this.tabPageSnapshots.Name = "tabPageSnapshots";
            this.tabPageSnapshots.UseVisualStyleBackColor = true;
            // 
            // groupBoxFilenameManualTriggerdSnapshots
            // 
            this.groupBoxFilenameManualTriggerdSnapshots.Controls.Add(this.radioButtonSnapshotFilenameTemplate);
            this.groupBoxFilenameManualTriggerdSnapshots.Controls.Add(this.radioButtonSnapshotFilenameDialog);
            resources.ApplyResources(this.groupBoxFilenameManualTriggerdSnapshots, "groupBoxFilenameManualTriggerdSnapshots");
            this.groupBoxFilenameManualTriggerdSnapshots.Name = "groupBoxFilenameManualTriggerdSnapshots";
            this.groupBoxFilenameManualTriggerdSnapshots.TabStop = false;
            // 
            // radioButtonSnapshotFilenameTemplate
            // 
            resources.ApplyResources(this.radioButtonSnapshotFilenameTemplate, "radioButtonSnapshotFilenameTemplate");
            this.radioButtonSnapshotFilenameTemplate.Name = "radioButtonSnapshotFilenameTemplate";
            this.radioButtonSnapshotFilenameTemplate.TabStop = true;
            this.radioButtonSnapshotFilenameTemplate.UseVisualStyleBackColor = true;
            // 
            // radioButtonSnapshotFilenameDialog
            // 
            resources.ApplyResources(this.radioButtonSnapshotFilenameDialog, "radioButtonSnapshotFilenameDialog");
            this.radioButtonSnapshotFilenameDialog.Name = "radioButtonSnapshotFilenameDialog";
            this.radioButtonSnapshotFilenameDialog.TabStop = true;
            this.radioButtonSnapshotFilenameDialog.UseVisualStyleBackColor = true;
            // 
            // groupBoxStillImages
            // 
            this.groupBoxStillImages.Controls.Add(this.groupBoxStillImageResolution);
            this.groupBoxStillImages.Controls.Add(this.checkBoxStillImgSecondView);
            this.groupBoxStillImages.Controls.Add(this.checkBoxStillImgDrawOvl);
            resources.ApplyResources(this.groupBoxStillImages, "groupBoxStillImages");
            this.groupBoxStillImages.Name = "groupBoxStillImages";
            this.groupBoxStillImages.TabStop = false;
            // 
            // groupBoxStillImageResolution
            // 
            this.groupBoxStillImageResolution.Controls.Add(this.labelStillImgResModeUserdef);
            this.groupBoxStillImageResolution.Controls.Add(this.labelStillImgResModeGenuine);
            this.groupBoxStillImageResolution.Controls.Add(this.labelStillImgResModeMagnified);
            this.groupBoxStillImageResolution.Controls.Add(this.radioButtonStillImgResModeUserdef);
            this.groupBoxStillImageResolution.Controls.Add(this.radioButtonStillImgResModeMagnified);
            this.groupBoxStillImageResolution.Controls.Add(this.radioButtonStillImgResModeGenuine);
            resources.ApplyResources(this.groupBoxStillImageResolution, "groupBoxStillImageResolution");
            this.groupBoxStillImageResolution.Name = "groupBoxStillImageResolution";
            this.groupBoxStillImageResolution.TabStop = false;
            // 
            // labelStillImgResModeUserdef
            // 
            resources.ApplyResources(this.labelStillImgResModeUserdef, "labelStillImgResModeUserdef");
            this.labelStillImgResModeUserdef.Name = "labelStillImgResModeUserdef";
            // 
            // labelStillImgResModeGenuine
            // 
            resources.ApplyResources(this.labelStillImgResModeGenuine, "labelStillImgResModeGenuine");
            this.labelStillImgResModeGenuine.Name = "labelStillImgResModeGenuine";
            // 
            // labelStillImgResModeMagnified
            // 
            resources.ApplyResources(this.labelStillImgResModeMagnified, "labelStillImgResModeMagnified");
            this.labelStillImgResModeMagnified.Name = "labelStillImgResModeMagnified";
            // 
            // radioButtonStillImgResModeUserdef
            // 
            resources.ApplyResources(this.radioButtonStillImgResModeUserdef, "radioButtonStillImgResModeUserdef");
            this.radioButtonStillImgResModeUserdef.Name = "radioButtonStillImgResModeUserdef";
            this.radioButtonStillImgResModeUserdef.TabStop = true;
            this.radioButtonStillImgResModeUserdef.UseVisualStyleBackColor = true;
            this.radioButtonStillImgResModeUserdef.CheckedChanged += new System.EventHandler(this.radioButtonStillImgResMode_CheckedChanged);
            // 
            // radioButtonStillImgResModeMagnified
            // 
            resources.ApplyResources(this.radioButtonStillImgResModeMagnified, "radioButtonStillImgResModeMagnified");
            this.radioButtonStillImgResModeMagnified.Name = "radioButtonStillImgResModeMagnified";
            this.radioButtonStillImgResModeMagnified.TabStop = true;
            this.radioButtonStillImgResModeMagnified.UseVisualStyleBackColor = true;
            this.radioButtonStillImgResModeMagnified.CheckedChanged += new System.EventHandler(this.radioButtonStillImgResMode_CheckedChanged);
            // 
            // radioButtonStillImgResModeGenuine
            // 
            resources.ApplyResources(this.radioButtonStillImgResModeGenuine, "radioButtonStillImgResModeGenuine");
            this.radioButtonStillImgResModeGenuine.Name = "radioButtonStillImgResModeGenuine";
            this.radioButtonStillImgResModeGenuine.TabStop = true;
            this.radioButtonStillImgResModeGenuine.UseVisualStyleBackColor = true;
            this.radioButtonStillImgResModeGenuine.CheckedChanged += new System.EventHandler(this.radioButtonStillImgResMode_CheckedChanged);
            // 
            // checkBoxStillImgSecondView
            // 
            resources.ApplyResources(this.checkBoxStillImgSecondView, "checkBoxStillImgSecondView");
            this.checkBoxStillImgSecondView.Name = "checkBoxStillImgSecondView";
            this.checkBoxStillImgSecondView.UseVisualStyleBackColor = true;
            // 
            // checkBoxStillImgDrawOvl
            // 
            resources.ApplyResources(this.checkBoxStillImgDrawOvl, "checkBoxStillImgDrawOvl");
            this.checkBoxStillImgDrawOvl.Name = "checkBoxStillImgDrawOvl";
            this.checkBoxStillImgDrawOvl.UseVisualStyleBackColor = true;
            // 
            // tabPageTrigRecSnap
            // 
            this.tabPageTrigRecSnap.Controls.Add(this.checkBoxSaveTrigRecordingsToFile);
            this.tabPageTrigRecSnap.Controls.Add(this.groupBoxHistory);
            this.tabPageTrigRecSnap.Controls.Add(this.groupBoxRecordingTimer);
            this.tabPageTrigRecSnap.Controls.Add(this.comboBoxSnapshotFiletype);
            this.tabPageTrigRecSnap.Controls.Add(this.groupBoxRecordingTemplate);
            this.tabPageTrigRecSnap.Controls.Add(this.checkBoxTrigSnapshotsToMRUList);
            this.tabPageTrigRecSnap.Controls.Add(this.labelSnapshotFiletype);
            resources.ApplyResources(this.tabPageTrigRecSnap, "tabPageTrigRecSnap");
            this.tabPageTrigRecSnap.Name = "tabPageTrigRecSnap";
            this.tabPageTrigRecSnap.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveTrigRecordingsToFile
            // 
            resources.ApplyResources(this.checkBoxSaveTrigRecordingsToFile, "checkBoxSaveTrigRecordingsToFile");
            this.checkBoxSaveTrigRecordingsToFile.Name = "checkBoxSaveTrigRecordingsToFile";
            this.checkBoxSaveTrigRecordingsToFile.UseVisualStyleBackColor = true;
            this.checkBoxSaveTrigRecordingsToFile.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // groupBoxHistory
            // 
            this.groupBoxHistory.Controls.Add(this.labelHistoryCount);
            this.groupBoxHistory.Controls.Add(this.numericUpDownHistoryCount);
            this.groupBoxHistory.Controls.Add(this.checkBoxHistoryIgnoreLastSnapshot);
            this.groupBoxHistory.Controls.Add(this.checkBoxHistoryReverseOrder);
            this.groupBoxHistory.Controls.Add(this.checkBoxHistoryShowVisible);
            this.groupBoxHistory.Controls.Add(this.labelHistoryViewerInstanceLayoutMode);
            this.groupBoxHistory.Controls.Add(this.comboBoxHistoryViewerInstanceLayoutMode);
            resources.ApplyResources(this.groupBoxHistory, "groupBoxHistory");
            this.groupBoxHistory.Name = "groupBoxHistory";
            this.groupBoxHistory.TabStop = false;
            // 
            // labelHistoryCount
            // 
            resources.ApplyResources(this.labelHistoryCount, "labelHistoryCount");
            this.labelHistoryCount.Name = "labelHistoryCount";
            // 
            // numericUpDownHistoryCount
            // 
            resources.ApplyResources(this.numericUpDownHistoryCount, "numericUpDownHistoryCount");
            this.numericUpDownHistoryCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownHistoryCount.Name = "numericUpDownHistoryCount";
            this.numericUpDownHistoryCount.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownHistoryCount.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxHistoryIgnoreLastSnapshot
            // 
            resources.ApplyResources(this.checkBoxHistoryIgnoreLastSnapshot, "checkBoxHistoryIgnoreLastSnapshot");
            this.checkBoxHistoryIgnoreLastSnapshot.Name = "checkBoxHistoryIgnoreLastSnapshot";
            this.checkBoxHistoryIgnoreLastSnapshot.UseVisualStyleBackColor = true;
            this.checkBoxHistoryIgnoreLastSnapshot.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxHistoryReverseOrder
            // 
            resources.ApplyResources(this.checkBoxHistoryReverseOrder, "checkBoxHistoryReverseOrder");
            this.checkBoxHistoryReverseOrder.Name = "checkBoxHistoryReverseOrder";
            this.checkBoxHistoryReverseOrder.UseVisualStyleBackColor = true;
            this.checkBoxHistoryReverseOrder.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxHistoryShowVisible
            // 
            resources.ApplyResources(this.checkBoxHistoryShowVisible, "checkBoxHistoryShowVisible");
            this.checkBoxHistoryShowVisible.Name = "checkBoxHistoryShowVisible";
            this.checkBoxHistoryShowVisible.UseVisualStyleBackColor = true;
            this.checkBoxHistoryShowVisible.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // labelHistoryViewerInstanceLayoutMode
            // 
            resources.ApplyResources(this.labelHistoryViewerInstanceLayoutMode, "labelHistoryViewerInstanceLayoutMode");
            this.labelHistoryViewerInstanceLayoutMode.Name = "labelHistoryViewerInstanceLayoutMode";
            // 
            // comboBoxHistoryViewerInstanceLayoutMode
            // 
            this.comboBoxHistoryViewerInstanceLayoutMode.FormattingEnabled = true;
            this.comboBoxHistoryViewerInstanceLayoutMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxHistoryViewerInstanceLayoutMode.Items"),
            resources.GetString("comboBoxHistoryViewerInstanceLayoutMode.Items1"),
            resources.GetString("comboBoxHistoryViewerInstanceLayoutMode.Items2")});
            resources.ApplyResources(this.comboBoxHistoryViewerInstanceLayoutMode, "comboBoxHistoryViewerInstanceLayoutMode");
            this.comboBoxHistoryViewerInstanceLayoutMode.Name = "comboBoxHistoryViewerInstanceLayoutMode";
            // 
            // groupBoxRecordingTimer
            // 
            this.groupBoxRecordingTimer.Controls.Add(this.buttonTimerEventRemove);
            this.groupBoxRecordingTimer.Controls.Add(this.buttonTimerEventEdit);
            this.groupBoxRecordingTimer.Controls.Add(this.buttonTimerEventAdd);
            this.groupBoxRecordingTimer.Controls.Add(this.listBoxRecordingTimerEvents);
            resources.ApplyResources(this.groupBoxRecordingTimer, "groupBoxRecordingTimer");
            this.groupBoxRecordingTimer.Name = "groupBoxRecordingTimer";
            this.groupBoxRecordingTimer.TabStop = false;
            // 
            // buttonTimerEventRemove
            // 
            resources.ApplyResources(this.buttonTimerEventRemove, "buttonTimerEventRemove");
            this.buttonTimerEventRemove.Name = "buttonTimerEventRemove";
            this.buttonTimerEventRemove.UseVisualStyleBackColor = true;
            this.buttonTimerEventRemove.Click += new System.EventHandler(this.buttonTimerEventRemove_Click);
            // 
            // buttonTimerEventEdit
            // 
            resources.ApplyResources(this.buttonTimerEventEdit, "buttonTimerEventEdit");
            this.buttonTimerEventEdit.Name = "buttonTimerEventEdit";
            this.buttonTimerEventEdit.UseVisualStyleBackColor = true;
            this.buttonTimerEventEdit.Click += new System.EventHandler(this.buttonTimerEventEdit_Click);
            // 
            // buttonTimerEventAdd
            // 
            resources.ApplyResources(this.buttonTimerEventAdd, "buttonTimerEventAdd");
            this.buttonTimerEventAdd.Name = "buttonTimerEventAdd";
            this.buttonTimerEventAdd.UseVisualStyleBackColor = true;
            this.buttonTimerEventAdd.Click += new System.EventHandler(this.buttonTimerEventAdd_Click);
            // 
            // listBoxRecordingTimerEvents
            // 
            this.listBoxRecordingTimerEvents.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBoxRecordingTimerEvents.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxRecordingTimerEvents, "listBoxRecordingTimerEvents");
            this.listBoxRecordingTimerEvents.Name = "listBoxRecordingTimerEvents";
            this.listBoxRecordingTimerEvents.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxRecordingTimerEvents_DrawItem);
            this.listBoxRecordingTimerEvents.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBoxRecordingTimerEvents_MeasureItem);
            // 
            // comboBoxSnapshotFiletype
            // 
            this.comboBoxSnapshotFiletype.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxSnapshotFiletype, "comboBoxSnapshotFiletype");
            this.comboBoxSnapshotFiletype.Name = "comboBoxSnapshotFiletype";
            // 
            // groupBoxRecordingTemplate
            // 
            this.groupBoxRecordingTemplate.Controls.Add(this.comboBoxSubdirectory);
            this.groupBoxRecordingTemplate.Controls.Add(this.labelSubdirectory);
            this.groupBoxRecordingTemplate.Controls.Add(this.textBoxRecordingTemplatePrefix);
            this.groupBoxRecordingTemplate.Controls.Add(this.labelRecordingTemplatePrefix);
            this.groupBoxRecordingTemplate.Controls.Add(this.labelRecordingTemplatePath);
            this.groupBoxRecordingTemplate.Controls.Add(this.textBoxRecordingTemplateSample);
            this.groupBoxRecordingTemplate.Controls.Add(this.labelRecordingTemplate);
            this.groupBoxRecordingTemplate.Controls.Add(this.textBoxRecordingTemplatePath);
            this.groupBoxRecordingTemplate.Controls.Add(this.buttonBrowseRecordingTemplate);
            resources.ApplyResources(this.groupBoxRecordingTemplate, "groupBoxRecordingTemplate");
            this.groupBoxRecordingTemplate.Name = "groupBoxRecordingTemplate";
            this.groupBoxRecordingTemplate.TabStop = false;
            // 
            // comboBoxSubdirectory
            // 
            this.comboBoxSubdirectory.FormattingEnabled = true;
            this.comboBoxSubdirectory.Items.AddRange(new object[] {
            resources.GetString("comboBoxSubdirectory.Items"),
            resources.GetString("comboBoxSubdirectory.Items1"),
            resources.GetString("comboBoxSubdirectory.Items2"),
            resources.GetString("comboBoxSubdirectory.Items3")});
            resources.ApplyResources(this.comboBoxSubdirectory, "comboBoxSubdirectory");
            this.comboBoxSubdirectory.Name = "comboBoxSubdirectory";
            this.comboBoxSubdirectory.SelectedIndexChanged += new System.EventHandler(this.comboBoxSubdirectory_SelectedIndexChanged);
            // 
            // labelSubdirectory
            // 
            resources.ApplyResources(this.labelSubdirectory, "labelSubdirectory");
            this.labelSubdirectory.Name = "labelSubdirectory";
            // 
            // textBoxRecordingTemplatePrefix
            // 
            resources.ApplyResources(this.textBoxRecordingTemplatePrefix, "textBoxRecordingTemplatePrefix");
            this.textBoxRecordingTemplatePrefix.Name = "textBoxRecordingTemplatePrefix";
            this.textBoxRecordingTemplatePrefix.TextChanged += new System.EventHandler(this.textBoxRecordingTemplatePrefix_TextChanged);
            // 
            // labelRecordingTemplatePrefix
            // 
            resources.ApplyResources(this.labelRecordingTemplatePrefix, "labelRecordingTemplatePrefix");
            this.labelRecordingTemplatePrefix.Name = "labelRecordingTemplatePrefix";
            // 
            // labelRecordingTemplatePath
            // 
            resources.ApplyResources(this.labelRecordingTemplatePath, "labelRecordingTemplatePath");
            this.labelRecordingTemplatePath.Name = "labelRecordingTemplatePath";
            // 
            // textBoxRecordingTemplateSample
            // 
            resources.ApplyResources(this.textBoxRecordingTemplateSample, "textBoxRecordingTemplateSample");
            this.textBoxRecordingTemplateSample.Name = "textBoxRecordingTemplateSample";
            this.textBoxRecordingTemplateSample.ReadOnly = true;
            // 
            // labelRecordingTemplate
            // 
            resources.ApplyResources(this.labelRecordingTemplate, "labelRecordingTemplate");
            this.labelRecordingTemplate.Name = "labelRecordingTemplate";
            // 
            // textBoxRecordingTemplatePath
            // 
            resources.ApplyResources(this.textBoxRecordingTemplatePath, "textBoxRecordingTemplatePath");
            this.textBoxRecordingTemplatePath.Name = "textBoxRecordingTemplatePath";
            this.textBoxRecordingTemplatePath.TextChanged += new System.EventHandler(this.textBoxRecordingTemplatePath_TextChanged);
            // 
            // buttonBrowseRecordingTemplate
            // 
            resources.ApplyResources(this.buttonBrowseRecordingTemplate, "buttonBrowseRecordingTemplate");
            this.buttonBrowseRecordingTemplate.Name = "buttonBrowseRecordingTemplate";
            this.buttonBrowseRecordingTemplate.UseVisualStyleBackColor = true;
            this.buttonBrowseRecordingTemplate.Click += new System.EventHandler(this.buttonBrowseRecordingTemplate_Click);
            // 
            // checkBoxTrigSnapshotsToMRUList
            // 
            resources.ApplyResources(this.checkBoxTrigSnapshotsToMRUList, "checkBoxTrigSnapshotsToMRUList");
            this.checkBoxTrigSnapshotsToMRUList.Name = "checkBoxTrigSnapshotsToMRUList";
            this.checkBoxTrigSnapshotsToMRUList.UseVisualStyleBackColor = true;
            this.checkBoxTrigSnapshotsToMRUList.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // labelSnapshotFiletype
            // 
            resources.ApplyResources(this.labelSnapshotFiletype, "labelSnapshotFiletype");
            this.labelSnapshotFiletype.Name = "labelSnapshotFiletype";
            // 
            // tabPageCaptureScreen
            // 
            resources.ApplyResources(this.tabPageCaptureScreen, "tabPageCaptureScreen");
            this.tabPageCaptureScreen.Name = "tabPageCaptureScreen";
            this.tabPageCaptureScreen.UseVisualStyleBackColor = true;
            // 
            // tabPageHistogram
            // 
            this.tabPageHistogram.Controls.Add(this.groupBoxHistogramGeneral);
            this.tabPageHistogram.Controls.Add(this.groupBoxHistogramSource);
            this.tabPageHistogram.Controls.Add(this.groupBoxHistogramRangeY);
            this.tabPageHistogram.Controls.Add(this.groupBoxHistogramRangeX);
            resources.ApplyResources(this.tabPageHistogram, "tabPageHistogram");
            this.tabPageHistogram.Name = "tabPageHistogram";
            this.tabPageHistogram.UseVisualStyleBackColor = true;
            // 
            // groupBoxHistogramGeneral
            // 
            this.groupBoxHistogramGeneral.Controls.Add(this.labelHistogramDisplay);
            this.groupBoxHistogramGeneral.Controls.Add(this.checkBoxHistogramDisplayCurrent);
            this.groupBoxHistogramGeneral.Controls.Add(this.labelHistogramStepSize);
            this.groupBoxHistogramGeneral.Controls.Add(this.labelHistogramStepSizeUnit);
            this.groupBoxHistogramGeneral.Controls.Add(this.checkBoxHistogramUsePaletteColors);
            this.groupBoxHistogramGeneral.Controls.Add(this.numericUpDownHistogramStepSize);
            this.groupBoxHistogramGeneral.Controls.Add(this.checkBoxHistogramDisplayValues);
            this.groupBoxHistogramGeneral.Controls.Add(this.checkBoxHistogramDisplayMeanSigma);
            this.groupBoxHistogramGeneral.Controls.Add(this.checkBoxHistogramDisplaySource);
            resources.ApplyResources(this.groupBoxHistogramGeneral, "groupBoxHistogramGeneral");
            this.groupBoxHistogramGeneral.Name = "groupBoxHistogramGeneral";
            this.groupBoxHistogramGeneral.TabStop = false;
            // 
            // labelHistogramDisplay
            // 
            resources.ApplyResources(this.labelHistogramDisplay, "labelHistogramDisplay");
            this.labelHistogramDisplay.Name = "labelHistogramDisplay";
            // 
            // checkBoxHistogramDisplayCurrent
            // 
            resources.ApplyResources(this.checkBoxHistogramDisplayCurrent, "checkBoxHistogramDisplayCurrent");
            this.checkBoxHistogramDisplayCurrent.Name = "checkBoxHistogramDisplayCurrent";
            this.checkBoxHistogramDisplayCurrent.UseVisualStyleBackColor = true;
            this.checkBoxHistogramDisplayCurrent.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // labelHistogramStepSize
            // 
            resources.ApplyResources(this.labelHistogramStepSize, "labelHistogramStepSize");
            this.labelHistogramStepSize.Name = "labelHistogramStepSize";
            // 
            // labelHistogramStepSizeUnit
            // 
            resources.ApplyResources(this.labelHistogramStepSizeUnit, "labelHistogramStepSizeUnit");
            this.labelHistogramStepSizeUnit.Name = "labelHistogramStepSizeUnit";
            // 
            // checkBoxHistogramUsePaletteColors
            // 
            resources.ApplyResources(this.checkBoxHistogramUsePaletteColors, "checkBoxHistogramUsePaletteColors");
            this.checkBoxHistogramUsePaletteColors.Name = "checkBoxHistogramUsePaletteColors";
            this.checkBoxHistogramUsePaletteColors.UseVisualStyleBackColor = true;
            this.checkBoxHistogramUsePaletteColors.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // numericUpDownHistogramStepSize
            // 
            this.numericUpDownHistogramStepSize.DecimalPlaces = 1;
            this.numericUpDownHistogramStepSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownHistogramStepSize, "numericUpDownHistogramStepSize");
            this.numericUpDownHistogramStepSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownHistogramStepSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownHistogramStepSize.Name = "numericUpDownHistogramStepSize";
            this.numericUpDownHistogramStepSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownHistogramStepSize.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxHistogramDisplayValues
            // 
            resources.ApplyResources(this.checkBoxHistogramDisplayValues, "checkBoxHistogramDisplayValues");
            this.checkBoxHistogramDisplayValues.Name = "checkBoxHistogramDisplayValues";
            this.checkBoxHistogramDisplayValues.UseVisualStyleBackColor = true;
            this.checkBoxHistogramDisplayValues.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxHistogramDisplayMeanSigma
            // 
            resources.ApplyResources(this.checkBoxHistogramDisplayMeanSigma, "checkBoxHistogramDisplayMeanSigma");
            this.checkBoxHistogramDisplayMeanSigma.Name = "checkBoxHistogramDisplayMeanSigma";
            this.checkBoxHistogramDisplayMeanSigma.UseVisualStyleBackColor = true;
            this.checkBoxHistogramDisplayMeanSigma.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxHistogramDisplaySource
            // 
            resources.ApplyResources(this.checkBoxHistogramDisplaySource, "checkBoxHistogramDisplaySource");
            this.checkBoxHistogramDisplaySource.Name = "checkBoxHistogramDisplaySource";
            this.checkBoxHistogramDisplaySource.UseVisualStyleBackColor = true;
            this.checkBoxHistogramDisplaySource.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // groupBoxHistogramSource
            // 
            this.groupBoxHistogramSource.Controls.Add(this.comboBoxHistogramSourceMObj);
            this.groupBoxHistogramSource.Controls.Add(this.radioButtonHistogramSourceWholeImage);
            this.groupBoxHistogramSource.Controls.Add(this.radioButtonHistogramSourceMObj);
            resources.ApplyResources(this.groupBoxHistogramSource, "groupBoxHistogramSource");
            this.groupBoxHistogramSource.Name = "groupBoxHistogramSource";
            this.groupBoxHistogramSource.TabStop = false;
            // 
            // comboBoxHistogramSourceMObj
            // 
            this.comboBoxHistogramSourceMObj.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxHistogramSourceMObj.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxHistogramSourceMObj, "comboBoxHistogramSourceMObj");
            this.comboBoxHistogramSourceMObj.Name = "comboBoxHistogramSourceMObj";
            this.comboBoxHistogramSourceMObj.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxHistogramSourceMObj_DrawItem);
            this.comboBoxHistogramSourceMObj.SelectedIndexChanged += new System.EventHandler(this.comboBoxHistogramSourceMObj_SelectedIndexChanged);
            // 
            // radioButtonHistogramSourceWholeImage
            // 
            resources.ApplyResources(this.radioButtonHistogramSourceWholeImage, "radioButtonHistogramSourceWholeImage");
            this.radioButtonHistogramSourceWholeImage.Name = "radioButtonHistogramSourceWholeImage";
            this.radioButtonHistogramSourceWholeImage.TabStop = true;
            this.radioButtonHistogramSourceWholeImage.UseVisualStyleBackColor = true;
            this.radioButtonHistogramSourceWholeImage.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // radioButtonHistogramSourceMObj
            // 
            resources.ApplyResources(this.radioButtonHistogramSourceMObj, "radioButtonHistogramSourceMObj");
            this.radioButtonHistogramSourceMObj.Name = "radioButtonHistogramSourceMObj";
            this.radioButtonHistogramSourceMObj.TabStop = true;
            this.radioButtonHistogramSourceMObj.UseVisualStyleBackColor = true;
            this.radioButtonHistogramSourceMObj.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // groupBoxHistogramRangeY
            // 
            this.groupBoxHistogramRangeY.Controls.Add(this.radioButtonHistogramRangeY_Manual);
            this.groupBoxHistogramRangeY.Controls.Add(this.labelHistogramMaxRangeY);
            this.groupBoxHistogramRangeY.Controls.Add(this.labelHistogramMinRangeY);
            this.groupBoxHistogramRangeY.Controls.Add(this.labelHistogramMaxRangeYUnit);
            this.groupBoxHistogramRangeY.Controls.Add(this.labelHistogramMinRangeYUnit);
            this.groupBoxHistogramRangeY.Controls.Add(this.numericUpDownHistogramMaxRangeY);
            this.groupBoxHistogramRangeY.Controls.Add(this.numericUpDownHistogramMinRangeY);
            this.groupBoxHistogramRangeY.Controls.Add(this.radioButtonHistogramRangeY_Auto);
            resources.ApplyResources(this.groupBoxHistogramRangeY, "groupBoxHistogramRangeY");
            this.groupBoxHistogramRangeY.Name = "groupBoxHistogramRangeY";
            this.groupBoxHistogramRangeY.TabStop = false;
            // 
            // radioButtonHistogramRangeY_Manual
            // 
            resources.ApplyResources(this.radioButtonHistogramRangeY_Manual, "radioButtonHistogramRangeY_Manual");
            this.radioButtonHistogramRangeY_Manual.Name = "radioButtonHistogramRangeY_Manual";
            this.radioButtonHistogramRangeY_Manual.TabStop = true;
            this.radioButtonHistogramRangeY_Manual.UseVisualStyleBackColor = true;
            this.radioButtonHistogramRangeY_Manual.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // labelHistogramMaxRangeY
            // 
            resources.ApplyResources(this.labelHistogramMaxRangeY, "labelHistogramMaxRangeY");
            this.labelHistogramMaxRangeY.Name = "labelHistogramMaxRangeY";
            // 
            // labelHistogramMinRangeY
            // 
            resources.ApplyResources(this.labelHistogramMinRangeY, "labelHistogramMinRangeY");
            this.labelHistogramMinRangeY.Name = "labelHistogramMinRangeY";
            // 
            // labelHistogramMaxRangeYUnit
            // 
            resources.ApplyResources(this.labelHistogramMaxRangeYUnit, "labelHistogramMaxRangeYUnit");
            this.labelHistogramMaxRangeYUnit.Name = "labelHistogramMaxRangeYUnit";
            // 
            // labelHistogramMinRangeYUnit
            // 
            resources.ApplyResources(this.labelHistogramMinRangeYUnit, "labelHistogramMinRangeYUnit");
            this.labelHistogramMinRangeYUnit.Name = "labelHistogramMinRangeYUnit";
            // 
            // numericUpDownHistogramMaxRangeY
            // 
            this.numericUpDownHistogramMaxRangeY.DecimalPlaces = 1;
            this.numericUpDownHistogramMaxRangeY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownHistogramMaxRangeY, "numericUpDownHistogramMaxRangeY");
            this.numericUpDownHistogramMaxRangeY.Name = "numericUpDownHistogramMaxRangeY";
            this.numericUpDownHistogramMaxRangeY.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownHistogramMaxRangeY.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // numericUpDownHistogramMinRangeY
            // 
            this.numericUpDownHistogramMinRangeY.DecimalPlaces = 1;
            this.numericUpDownHistogramMinRangeY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownHistogramMinRangeY, "numericUpDownHistogramMinRangeY");
            this.numericUpDownHistogramMinRangeY.Name = "numericUpDownHistogramMinRangeY";
            this.numericUpDownHistogramMinRangeY.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // radioButtonHistogramRangeY_Auto
            // 
            resources.ApplyResources(this.radioButtonHistogramRangeY_Auto, "radioButtonHistogramRangeY_Auto");
            this.radioButtonHistogramRangeY_Auto.Name = "radioButtonHistogramRangeY_Auto";
            this.radioButtonHistogramRangeY_Auto.TabStop = true;
            this.radioButtonHistogramRangeY_Auto.UseVisualStyleBackColor = true;
            this.radioButtonHistogramRangeY_Auto.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // groupBoxHistogramRangeX
            // 
            this.groupBoxHistogramRangeX.Controls.Add(this.labelHistogramMaxRangeX);
            this.groupBoxHistogramRangeX.Controls.Add(this.labelHistogramMinRangeX);
            this.groupBoxHistogramRangeX.Controls.Add(this.numericUpDownHistogramMaxRangeX);
            this.groupBoxHistogramRangeX.Controls.Add(this.labelHistogramMaxRangeXUnit);
            this.groupBoxHistogramRangeX.Controls.Add(this.labelHistogramMinRangeXUnit);
            this.groupBoxHistogramRangeX.Controls.Add(this.numericUpDownHistogramMinRangeX);
            this.groupBoxHistogramRangeX.Controls.Add(this.radioButtonHistogramRangeX_Manual);
            this.groupBoxHistogramRangeX.Controls.Add(this.radioButtonHistogramRangeX_Auto);
            resources.ApplyResources(this.groupBoxHistogramRangeX, "groupBoxHistogramRangeX");
            this.groupBoxHistogramRangeX.Name = "groupBoxHistogramRangeX";
            this.groupBoxHistogramRangeX.TabStop = false;
            // 
            // labelHistogramMaxRangeX
            // 
            resources.ApplyResources(this.labelHistogramMaxRangeX, "labelHistogramMaxRangeX");
            this.labelHistogramMaxRangeX.Name = "labelHistogramMaxRangeX";
            // 
            // labelHistogramMinRangeX
            // 
            resources.ApplyResources(this.labelHistogramMinRangeX, "labelHistogramMinRangeX");
            this.labelHistogramMinRangeX.Name = "labelHistogramMinRangeX";
            // 
            // numericUpDownHistogramMaxRangeX
            // 
            resources.ApplyResources(this.numericUpDownHistogramMaxRangeX, "numericUpDownHistogramMaxRangeX");
            this.numericUpDownHistogramMaxRangeX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownHistogramMaxRangeX.Name = "numericUpDownHistogramMaxRangeX";
            this.numericUpDownHistogramMaxRangeX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownHistogramMaxRangeX.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // labelHistogramMaxRangeXUnit
            // 
            resources.ApplyResources(this.labelHistogramMaxRangeXUnit, "labelHistogramMaxRangeXUnit");
            this.labelHistogramMaxRangeXUnit.Name = "labelHistogramMaxRangeXUnit";
            // 
            // labelHistogramMinRangeXUnit
            // 
            resources.ApplyResources(this.labelHistogramMinRangeXUnit, "labelHistogramMinRangeXUnit");
            this.labelHistogramMinRangeXUnit.Name = "labelHistogramMinRangeXUnit";
            // 
            // numericUpDownHistogramMinRangeX
            // 
            resources.ApplyResources(this.numericUpDownHistogramMinRangeX, "numericUpDownHistogramMinRangeX");
            this.numericUpDownHistogramMinRangeX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownHistogramMinRangeX.Name = "numericUpDownHistogramMinRangeX";
            this.numericUpDownHistogramMinRangeX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownHistogramMinRangeX.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // radioButtonHistogramRangeX_Manual
            // 
            resources.ApplyResources(this.radioButtonHistogramRangeX_Manual, "radioButtonHistogramRangeX_Manual");
            this.radioButtonHistogramRangeX_Manual.Name = "radioButtonHistogramRangeX_Manual";
            this.radioButtonHistogramRangeX_Manual.TabStop = true;
            this.radioButtonHistogramRangeX_Manual.UseVisualStyleBackColor = true;
            this.radioButtonHistogramRangeX_Manual.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // radioButtonHistogramRangeX_Auto
            // 
            resources.ApplyResources(this.radioButtonHistogramRangeX_Auto, "radioButtonHistogramRangeX_Auto");
            this.radioButtonHistogramRangeX_Auto.Name = "radioButtonHistogramRangeX_Auto";
            this.radioButtonHistogramRangeX_Auto.TabStop = true;
            this.radioButtonHistogramRangeX_Auto.UseVisualStyleBackColor = true;
            this.radioButtonHistogramRangeX_Auto.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // tabPageExtMeas
            // 
            this.tabPageExtMeas.Controls.Add(this.groupBoxSharpening);
            this.tabPageExtMeas.Controls.Add(this.groupBoxDenoising);
            this.tabPageExtMeas.Controls.Add(this.groupBoxExtFlagSettings);
            this.tabPageExtMeas.Controls.Add(this.groupBoxAngleDependingEmiss);
            this.tabPageExtMeas.Controls.Add(this.groupBoxRelativeTemps);
            resources.ApplyResources(this.tabPageExtMeas, "tabPageExtMeas");
            this.tabPageExtMeas.Name = "tabPageExtMeas";
            this.tabPageExtMeas.UseVisualStyleBackColor = true;
            // 
            // groupBoxDenoising
            // 
            this.groupBoxDenoising.Controls.Add(this.comboBoxDenoising);
            this.groupBoxDenoising.Controls.Add(this.labelDenoisingMode);
            resources.ApplyResources(this.groupBoxDenoising, "groupBoxDenoising");
            this.groupBoxDenoising.Name = "groupBoxDenoising";
            this.groupBoxDenoising.TabStop = false;
            // 
            // comboBoxDenoising
            // 
            this.comboBoxDenoising.FormattingEnabled = true;
            this.comboBoxDenoising.Items.AddRange(new object[] {
            resources.GetString("comboBoxDenoising.Items"),
            resources.GetString("comboBoxDenoising.Items1"),
            resources.GetString("comboBoxDenoising.Items2"),
            resources.GetString("comboBoxDenoising.Items3"),
            resources.GetString("comboBoxDenoising.Items4")});
            resources.ApplyResources(this.comboBoxDenoising, "comboBoxDenoising");
            this.comboBoxDenoising.Name = "comboBoxDenoising";
            this.comboBoxDenoising.SelectedIndexChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // labelDenoisingMode
            // 
            resources.ApplyResources(this.labelDenoisingMode, "labelDenoisingMode");
            this.labelDenoisingMode.Name = "labelDenoisingMode";
            // 
            // groupBoxExtFlagSettings
            // 
            this.groupBoxExtFlagSettings.Controls.Add(this.buttonExtFlagSettings);
            this.groupBoxExtFlagSettings.Controls.Add(this.checkBoxFlagForceAfterBiasChange);
            this.groupBoxExtFlagSettings.Controls.Add(this.checkBoxHoldFramesAfterBiasChange);
            this.groupBoxExtFlagSettings.Controls.Add(this.numericUpDownHoldFramesAfterBiasChange);
            this.groupBoxExtFlagSettings.Controls.Add(this.labelHoldFramesWhileBiasChangeUnit);
            resources.ApplyResources(this.groupBoxExtFlagSettings, "groupBoxExtFlagSettings");
            this.groupBoxExtFlagSettings.Name = "groupBoxExtFlagSettings";
            this.groupBoxExtFlagSettings.TabStop = false;
            // 
            // buttonExtFlagSettings
            // 
            resources.ApplyResources(this.buttonExtFlagSettings, "buttonExtFlagSettings");
            this.buttonExtFlagSettings.Name = "buttonExtFlagSettings";
            this.buttonExtFlagSettings.UseVisualStyleBackColor = true;
            this.buttonExtFlagSettings.Click += new System.EventHandler(this.buttonExtFlagSettings_Click);
            // 
            // checkBoxFlagForceAfterBiasChange
            // 
            resources.ApplyResources(this.checkBoxFlagForceAfterBiasChange, "checkBoxFlagForceAfterBiasChange");
            this.checkBoxFlagForceAfterBiasChange.Name = "checkBoxFlagForceAfterBiasChange";
            this.checkBoxFlagForceAfterBiasChange.UseVisualStyleBackColor = true;
            this.checkBoxFlagForceAfterBiasChange.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
            // 
            // checkBoxHoldFramesAfterBiasChange
            // 
            resources.ApplyResources(this.checkBoxHoldFramesAfterBiasChange, "checkBoxHoldFramesAfterBiasChange");
            this.checkBoxHoldFramesAfterBiasChange.Name = "checkBoxHoldFramesAfterBiasChange";
            this.checkBoxHoldFramesAfterBiasChange.UseVisualStyleBackColor = true;
            this.checkBoxHoldFramesAfterBiasChange.CheckedChanged += new System.EventHandler(this.ConfigChangedHandler);
            // 
            // numericUpDownHoldFramesAfterBiasChange
            // 
            resources.ApplyResources(this.numericUpDownHoldFramesAfterBiasChange, "numericUpDownHoldFramesAfterBiasChange");
            this.numericUpDownHoldFramesAfterBiasChange.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownHoldFramesAfterBiasChange.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownHoldFramesAfterBiasChange.Name = "numericUpDownHoldFramesAfterBiasChange";
            this.numericUpDownHoldFramesAfterBiasChange.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownHoldFramesAfterBiasChange.ValueChanged += new System.EventHandler(this.ConfigChangedHandler);
            // 
            // labelHoldFramesWhileBiasChangeUnit
            // 
            resources.ApplyResources(this.labelHoldFramesWhileBiasChangeUnit, "labelHoldFramesWhileBiasChangeUnit");
            this.labelHoldFramesWhileBiasChangeUnit.Name = "labelHoldFramesWhileBiasChangeUnit";
            // 
            // groupBoxAngleDependingEmiss
            // 
            this.groupBoxAngleDependingEmiss.Controls.Add(this.checkBoxUseAngleDepEmiss);
            this.groupBoxAngleDependingEmiss.Controls.Add(this.textBoxNormalPointFactor);
            this.groupBoxAngleDependingEmiss.Controls.Add(this.labelRefPoint);
            this.groupBoxAngleDependingEmiss.Controls.Add(this.numericUpDownRefPointFactor);
            this.groupBoxAngleDependingEmiss.Controls.Add(this.numericUpDownRefPointY);
            this.groupBoxAngleDependingEmiss.Controls.Add(this.numericUpDownNormalPointY);
            this.groupBoxAngleDependingEmiss.Controls.Add(this.labelNormalPoint);
            this.groupBoxAngleDependingEmiss.Controls.Add(this.numericUpDownNormalPointX);
            this.groupBoxAngleDependingEmiss.Controls.Add(this.numericUpDownRefPointX);
            this.groupBoxAngleDependingEmiss.Controls.Add(this.labelPointFact);
            this.groupBoxAngleDependingEmiss.Controls.Add(this.labelPointX);
            this.groupBoxAngleDependingEmiss.Controls.Add(this.labelPointY);
            resources.ApplyResources(this.groupBoxAngleDependingEmiss, "groupBoxAngleDependingEmiss");
            this.groupBoxAngleDependingEmiss.Name = "groupBoxAngleDependingEmiss";
            this.groupBoxAngleDependingEmiss.TabStop = false;
            // 
            // checkBoxUseAngleDepEmiss
            // 
            resources.ApplyResources(this.checkBoxUseAngleDepEmiss, "checkBoxUseAngleDepEmiss");
            this.checkBoxUseAngleDepEmiss.Name = "checkBoxUseAngleDepEmiss";
            this.checkBoxUseAngleDepEmiss.UseVisualStyleBackColor = true;
            this.checkBoxUseAngleDepEmiss.CheckedChanged += new System.EventHandler(this.AngleDependingEmiss_ValueChanged);
            // 
            // textBoxNormalPointFactor
            // 
            resources.ApplyResources(this.textBoxNormalPointFactor, "textBoxNormalPointFactor");
            this.textBoxNormalPointFactor.Name = "textBoxNormalPointFactor";
            this.textBoxNormalPointFactor.ReadOnly = true;
            // 
            // labelRefPoint
            // 
            resources.ApplyResources(this.labelRefPoint, "labelRefPoint");
            this.labelRefPoint.Name = "labelRefPoint";
            // 
            // numericUpDownRefPointFactor
            // 
            this.numericUpDownRefPointFactor.DecimalPlaces = 3;
            this.numericUpDownRefPointFactor.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numericUpDownRefPointFactor, "numericUpDownRefPointFactor");
            this.numericUpDownRefPointFactor.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownRefPointFactor.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownRefPointFactor.Name = "numericUpDownRefPointFactor";
            this.numericUpDownRefPointFactor.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRefPointFactor.ValueChanged += new System.EventHandler(this.AngleDependingEmiss_ValueChanged);
            // 
            // numericUpDownRefPointY
            // 
            resources.ApplyResources(this.numericUpDownRefPointY, "numericUpDownRefPointY");
            this.numericUpDownRefPointY.Name = "numericUpDownRefPointY";
            this.numericUpDownRefPointY.ValueChanged += new System.EventHandler(this.AngleDependingEmiss_ValueChanged);
            // 
            // numericUpDownNormalPointY
            // 
            resources.ApplyResources(this.numericUpDownNormalPointY, "numericUpDownNormalPointY");
            this.numericUpDownNormalPointY.Name = "numericUpDownNormalPointY";
            this.numericUpDownNormalPointY.ValueChanged += new System.EventHandler(this.AngleDependingEmiss_ValueChanged);
            // 
            // labelNormalPoint
            // 
            resources.ApplyResources(this.labelNormalPoint, "labelNormalPoint");
            this.labelNormalPoint.Name = "labelNormalPoint";
            // 
            // numericUpDownNormalPointX
            // 
            resources.ApplyResources(this.numericUpDownNormalPointX, "numericUpDownNormalPointX");
            this.numericUpDownNormalPointX.Name = "numericUpDownNormalPointX";
            this.numericUpDownNormalPointX.ValueChanged += new System.EventHandler(this.AngleDependingEmiss_ValueChanged);
            // 
            // numericUpDownRefPointX
            // 
            resources.ApplyResources(this.numericUpDownRefPointX, "numericUpDownRefPointX");
            this.numericUpDownRefPointX.Name = "numericUpDownRefPointX";
            this.numericUpDownRefPointX.ValueChanged += new System.EventHandler(this.AngleDependingEmiss_ValueChanged);
            // 
            // labelPointFact
            // 
            resources.ApplyResources(this.labelPointFact, "labelPointFact");
            this.labelPointFact.Name = "labelPointFact";
            // 
            // labelPointX
            // 
            resources.ApplyResources(this.labelPointX, "labelPointX");
            this.labelPointX.Name = "labelPointX";
            // 
            // labelPointY
            // 
            resources.ApplyResources(this.labelPointY, "labelPointY");
            this.labelPointY.Name = "labelPointY";
            // 
            // groupBoxRelativeTemps
            // 
            this.groupBoxRelativeTemps.Controls.Add(this.labelRelTempsUnit);
            this.groupBoxRelativeTemps.Controls.Add(this.checkBoxUseRelTempsRangeMax);
            this.groupBoxRelativeTemps.Controls.Add(this.numericUpDownRelTempsMin);
            this.groupBoxRelativeTemps.Controls.Add(this.checkBoxUseRelTempsSpotsMax);
            this.groupBoxRelativeTemps.Controls.Add(this.checkBoxUseRelTempsAreasMax);
            this.groupBoxRelativeTemps.Controls.Add(this.checkBoxUseRelTempsRangeMin);
            this.groupBoxRelativeTemps.Controls.Add(this.checkBoxUseRelTempsSpotsMin);
            this.groupBoxRelativeTemps.Controls.Add(this.checkBoxUseRelTempsAreasMin);
            this.groupBoxRelativeTemps.Controls.Add(this.labelRelTempsMax);
            this.groupBoxRelativeTemps.Controls.Add(this.numericUpDownRelTempsMax);
            this.groupBoxRelativeTemps.Controls.Add(this.labelUseRelTempsRange);
            this.groupBoxRelativeTemps.Controls.Add(this.labelUseRelTempsSpots);
            this.groupBoxRelativeTemps.Controls.Add(this.labelRelTemps);
            this.groupBoxRelativeTemps.Controls.Add(this.labelUseRelTempsAreas);
            this.groupBoxRelativeTemps.Controls.Add(this.labelRelTempsMin);
            resources.ApplyResources(this.groupBoxRelativeTemps, "groupBoxRelativeTemps");
            this.groupBoxRelativeTemps.Name = "groupBoxRelativeTemps";
            this.groupBoxRelativeTemps.TabStop = false;
            // 
            // labelRelTempsUnit
            // 
            resources.ApplyResources(this.labelRelTempsUnit, "labelRelTempsUnit");
            this.labelRelTempsUnit.Name = "labelRelTempsUnit";
            // 
            // checkBoxUseRelTempsRangeMax
            // 
            resources.ApplyResources(this.checkBoxUseRelTempsRangeMax, "checkBoxUseRelTempsRangeMax");
            this.checkBoxUseRelTempsRangeMax.Name = "checkBoxUseRelTempsRangeMax";
            this.checkBoxUseRelTempsRangeMax.UseVisualStyleBackColor = true;
            this.checkBoxUseRelTempsRangeMax.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // numericUpDownRelTempsMin
            // 
            this.numericUpDownRelTempsMin.DecimalPlaces = 1;
            this.numericUpDownRelTempsMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownRelTempsMin, "numericUpDownRelTempsMin");
            this.numericUpDownRelTempsMin.Name = "numericUpDownRelTempsMin";
            this.numericUpDownRelTempsMin.ValueChanged += new System.EventHandler(this.numericUpDownRelTempsMin_ValueChanged);
            // 
            // checkBoxUseRelTempsSpotsMax
            // 
            resources.ApplyResources(this.checkBoxUseRelTempsSpotsMax, "checkBoxUseRelTempsSpotsMax");
            this.checkBoxUseRelTempsSpotsMax.Name = "checkBoxUseRelTempsSpotsMax";
            this.checkBoxUseRelTempsSpotsMax.UseVisualStyleBackColor = true;
            this.checkBoxUseRelTempsSpotsMax.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxUseRelTempsAreasMax
            // 
            resources.ApplyResources(this.checkBoxUseRelTempsAreasMax, "checkBoxUseRelTempsAreasMax");
            this.checkBoxUseRelTempsAreasMax.Name = "checkBoxUseRelTempsAreasMax";
            this.checkBoxUseRelTempsAreasMax.UseVisualStyleBackColor = true;
            this.checkBoxUseRelTempsAreasMax.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxUseRelTempsRangeMin
            // 
            resources.ApplyResources(this.checkBoxUseRelTempsRangeMin, "checkBoxUseRelTempsRangeMin");
            this.checkBoxUseRelTempsRangeMin.Name = "checkBoxUseRelTempsRangeMin";
            this.checkBoxUseRelTempsRangeMin.UseVisualStyleBackColor = true;
            this.checkBoxUseRelTempsRangeMin.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxUseRelTempsSpotsMin
            // 
            resources.ApplyResources(this.checkBoxUseRelTempsSpotsMin, "checkBoxUseRelTempsSpotsMin");
            this.checkBoxUseRelTempsSpotsMin.Name = "checkBoxUseRelTempsSpotsMin";
            this.checkBoxUseRelTempsSpotsMin.UseVisualStyleBackColor = true;
            this.checkBoxUseRelTempsSpotsMin.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxUseRelTempsAreasMin
            // 
            resources.ApplyResources(this.checkBoxUseRelTempsAreasMin, "checkBoxUseRelTempsAreasMin");
            this.checkBoxUseRelTempsAreasMin.Name = "checkBoxUseRelTempsAreasMin";
            this.checkBoxUseRelTempsAreasMin.UseVisualStyleBackColor = true;
            this.checkBoxUseRelTempsAreasMin.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // labelRelTempsMax
            // 
            resources.ApplyResources(this.labelRelTempsMax, "labelRelTempsMax");
            this.labelRelTempsMax.Name = "labelRelTempsMax";
            // 
            // numericUpDownRelTempsMax
            // 
            this.numericUpDownRelTempsMax.DecimalPlaces = 1;
            this.numericUpDownRelTempsMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownRelTempsMax, "numericUpDownRelTempsMax");
            this.numericUpDownRelTempsMax.Name = "numericUpDownRelTempsMax";
            this.numericUpDownRelTempsMax.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownRelTempsMax.ValueChanged += new System.EventHandler(this.numericUpDownRelTempsMax_ValueChanged);
            // 
            // labelUseRelTempsRange
            // 
            resources.ApplyResources(this.labelUseRelTempsRange, "labelUseRelTempsRange");
            this.labelUseRelTempsRange.Name = "labelUseRelTempsRange";
            // 
            // labelUseRelTempsSpots
            // 
            resources.ApplyResources(this.labelUseRelTempsSpots, "labelUseRelTempsSpots");
            this.labelUseRelTempsSpots.Name = "labelUseRelTempsSpots";
            // 
            // labelRelTemps
            // 
            resources.ApplyResources(this.labelRelTemps, "labelRelTemps");
            this.labelRelTemps.Name = "labelRelTemps";
            // 
            // labelUseRelTempsAreas
            // 
            resources.ApplyResources(this.labelUseRelTempsAreas, "labelUseRelTempsAreas");
            this.labelUseRelTempsAreas.Name = "labelUseRelTempsAreas";
            // 
            // labelRelTempsMin
            // 
            resources.ApplyResources(this.labelRelTempsMin, "labelRelTempsMin");
            this.labelRelTempsMin.Name = "labelRelTempsMin";
            // 
            // tabPageMeasColors
            // 
            this.tabPageMeasColors.Controls.Add(this.groupBoxImageInformationColors);
            this.tabPageMeasColors.Controls.Add(this.groupBoxPaletteFocus);
            this.tabPageMeasColors.Controls.Add(this.groupBoxMeasColorsExtended);
            this.tabPageMeasColors.Controls.Add(this.groupBoxPalette);
            resources.ApplyResources(this.tabPageMeasColors, "tabPageMeasColors");
            this.tabPageMeasColors.Name = "tabPageMeasColors";
            this.tabPageMeasColors.UseVisualStyleBackColor = true;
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
        }
    }
}
