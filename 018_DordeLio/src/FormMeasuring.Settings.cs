using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;

namespace DordeLio
{
	public partial class FormMeasuring : FormImagerOptions
	{
		/// <summary>
		/// A temperature of the configuration (Celsius) in the display unit of the dialog.
		/// </summary>
		private decimal TempToDialog(double celsius)
		{
			// Conversion for Fahrenheit: 20 °C shows as 68 °F. For Celsius the value passes
			// through unchanged.
			return (decimal)(TemperatureUnit == DordeLio.Temperature.TUnit.Fahrenheit ? celsius * 1.8 + 32.0 : celsius);
		}

		private double TempFromDialog(NumericUpDown numericUpDown)
		{
			double t = decimal.ToDouble(numericUpDown.Value);
			// This is the inverse of TempToDialog: 68 °F gives 20 °C. The result is always in
			// Celsius, whatever unit the dialog shows.
			return TemperatureUnit == DordeLio.Temperature.TUnit.Fahrenheit ? (t - 32.0) / 1.8 : t;
		}

		private void FillReducing(Reducing r, ComboBox mode, NumericUpDown framerate, NumericUpDown ext, bool extIsTime)
		{
			// The combo items must follow the order of ReduceMode, because the enum value is used
			// directly as the index.
			mode.SelectedIndex = (int)r.Mode;
			SetNumericUpDown(framerate, (decimal)r.Framerate);
			// The same control holds either an average time or a percentage. extIsTime must match
			// the flag EarnReducing gets for this control.
			SetNumericUpDown(ext, extIsTime ? r.ExtAvgTime : (decimal)r.ExtAvgPercentage);
		}

		private void EarnReducing(Reducing r, ComboBox mode, NumericUpDown framerate, NumericUpDown ext, bool extIsTime)
		{
			// An index of -1 means nothing is selected, and the stored mode is kept.
			if (mode.SelectedIndex >= 0)
				r.Mode = (ReduceMode)mode.SelectedIndex;
			r.Framerate = decimal.ToDouble(framerate.Value);
			if (extIsTime)
				r.ExtAvgTime = decimal.ToUInt32(ext.Value);
			else
				r.ExtAvgPercentage = decimal.ToDouble(ext.Value);
		}

		private void FillTempProfile(TTempProfile p, CheckBox show, CheckBox diagramH, CheckBox diagramV, NumericUpDown p1X, NumericUpDown p1Y, NumericUpDown p2X, NumericUpDown p2Y)
		{
			show.Checked = p.ShowInImage;
			diagramH.Checked = p.ShowInDiagramH;
			diagramV.Checked = p.ShowInDiagramV;
			SetNumericUpDown(p1X, p.P1.X);
			SetNumericUpDown(p1Y, p.P1.Y);
			SetNumericUpDown(p2X, p.P2.X);
			SetNumericUpDown(p2Y, p.P2.Y);
		}

		private void EarnTempProfile(TTempProfile p, CheckBox show, CheckBox diagramH, CheckBox diagramV, NumericUpDown p1X, NumericUpDown p1Y, NumericUpDown p2X, NumericUpDown p2Y)
		{
			p.ShowInImage = show.Checked;
			p.ShowInDiagramH = diagramH.Checked;
			p.ShowInDiagramV = diagramV.Checked;
			// decimal.ToInt32 truncates toward zero, so 12.7 becomes 12.
			p.P1 = new Point(decimal.ToInt32(p1X.Value), decimal.ToInt32(p1Y.Value));
			p.P2 = new Point(decimal.ToInt32(p2X.Value), decimal.ToInt32(p2Y.Value));
		}

		/// <summary>The colours of the image information in the order of DisplayOverVideo.Colors: standard, then contrast.</summary>
		private Button[] ImgInfoColorButtons()
		{
			return new Button[] { buttonImgInfoColorsGeneral, buttonImgInfoColorsNormal, buttonImgInfoColorsHotspot, buttonImgInfoColorsColdspot,
				buttonImgInfoColorsGeneralContrast, buttonImgInfoColorsNormalContrast, buttonImgInfoColorsHotspotContrast, buttonImgInfoColorsColdspotContrast };
		}

		/// <summary>
		/// The settings of the general, device, measure-area appearance, profile, time diagram, colour,
		/// recording, playing, snapshot, histogram, extended and external communication pages, from
		/// Conf; EarnSettings writes them back.
		/// </summary>
		protected void FillSettings()
		{
			SettingsSection s = Conf.Settings;
			// General
			radioButtonTempRangeManual.Checked = s.AutoRangeMode == (byte)DordeLio.AutoRangeMode._Manual;
			radioButtonTempRangeMinMax.Checked = s.AutoRangeMode == (byte)DordeLio.AutoRangeMode._MinMax;
			radioButtonTempRange1Sigma.Checked = s.AutoRangeMode == (byte)DordeLio.AutoRangeMode._1Sigma;
			radioButtonTempRange3Sigma.Checked = s.AutoRangeMode == (byte)DordeLio.AutoRangeMode._3Sigma;
			checkBoxARM_Optimization.Checked = s.useNonLinearColorTable;
			// With no stored scale the boxes keep their current values. EarnSettings always stores
			// a new Range, so the scale is not null afterwards.
			if (s.TempRangeScale != null)
			{
				SetNumericUpDown(numericUpDownTempRangeMax, TempToDialog(s.TempRangeScale.Max));
				SetNumericUpDown(numericUpDownTempRangeMin, TempToDialog(s.TempRangeScale.Min));
			}
			// The unit labels are copied from labelFixedTAmbUnit, so that label must already show
			// the display unit.
			labelTempRangeMinUnit.Text = labelTempRangeMaxUnit.Text = labelFixedTAmbUnit.Text;
			FillReducing(s.DisplayReducing, comboBoxDisplayReduceMode, numericUpDownDisplayFramerate, numericUpDownDisplayExtAvgPercentage, false);
			checkBoxHighSpeedTemps.Checked = Conf.Main.HighspeedTemps;
			checkBoxUseVisible.Checked = s.UseVisible;
			// A missing Fusion section shows as unchecked, and EarnSettings then leaves it null.
			checkBoxFusion.Checked = s.Fusion != null && s.Fusion.Enable;
			checkBoxAntiFlicker.Checked = s.AntiFlicker;
			checkBoxWidenNarrowFormats.Checked = s.WidenNarrowFormats;
			checkBoxKeepAspectRatio.Checked = s.KeepAspectRatio;
			checkBoxPreventScreensaver.Checked = s.PreventScreensaver;
			radioButtonApplicationTitleUserdef.Checked = s.TitleMode;
			radioButtonApplicationTitleDefault.Checked = !s.TitleMode;
			textBoxApplicationTitle.Text = s.ApplicationTitle;
			checkBoxApplicationTitleInstanceName.Checked = s.TitleInstName;
			checkBoxApplicationTitleRevisionName.Checked = s.TitleRevision;

			// Device
			FlagAutomatic flag = s.AutoFlag;
			checkBoxFlagAutomatic.Checked = flag.Enable;
			checkBoxFlagMinInterval.Checked = flag.UseMinInterval;
			SetNumericUpDown(numericUpDownMinInterval, flag.MinInterval);
			checkBoxFlagMaxInterval.Checked = flag.UseMaxInterval;
			SetNumericUpDown(numericUpDownMaxInterval, flag.MaxInterval);
			checkBoxFlagForceAfterInit.Checked = flag.ForceAfterInit;
			SetNumericUpDown(numericUpDownFlagAfterInitInterval, flag.IntervalAfterInit);
			radioButtonFlagUseWhileRecordingUse.Checked = flag.WhileRecording == FlagAutomatic.Operation.Use;
			radioButtonFlagUseWhileRecordingAvoid.Checked = flag.WhileRecording == FlagAutomatic.Operation.Avoid;
			radioButtonFlagUseWhileRecordingSmart.Checked = flag.WhileRecording == FlagAutomatic.Operation.Smart;
			checkBoxFlagForceAfterBiasChange.Checked = flag.ForceAfterBiasChange;
			checkBoxHoldFramesAfterBiasChange.Checked = flag.HoldFramesAfterBiasChange;
			SetNumericUpDown(numericUpDownHoldFramesAfterBiasChange, flag.IntervalAfterBiasChange);
			checkBoxEnableHighResolutionTemps.Checked = Conf.Main.HighresolutionTemps;
			radioButtonChipTempStd.Checked = s.TChipOp.Mode == TChipOperation.OpMode.Standard;
			radioButtonChipTempAuto.Checked = s.TChipOp.Mode == TChipOperation.OpMode.Auto;
			radioButtonChipTempFixed.Checked = s.TChipOp.Mode == TChipOperation.OpMode.Fixed;
			// The chip temperature's range (10 .. 55 °C) in the display unit, as its unit label.
			numericUpDownChipTempFixedValue.Minimum = TempToDialog(10);
			numericUpDownChipTempFixedValue.Maximum = TempToDialog(55);
			// The value is set after the limits, so it is checked against the range in the display
			// unit. For Fahrenheit that range is 50 .. 131.
			SetNumericUpDown(numericUpDownChipTempFixedValue, TempToDialog(s.TChipOp.FixedValue));
			SetNumericUpDown(numericUpDownEmissivity, (decimal)s.Emissivity);
			SetNumericUpDown(numericUpDownTransmissivity, (decimal)s.Transmissivity);
			checkBoxFixedTAmb.Checked = s.UseFixedTAmb;
			SetNumericUpDown(numericUpDownFixedTAmb, TempToDialog(s.FixedTAmb));
			checkBoxConnectToSerNo.Checked = s.ConnectSerNo;
			// A serial number of 0 shows as an empty box. EarnSettings turns an empty or
			// unreadable box back into 0.
			textBoxConnectToSerNo.Text = s.ConnectToSerNo == 0 ? "" : s.ConnectToSerNo.ToString();
			// The types in the order of comboBoxPIFType, as EarnSettings takes them back.
			comboBoxPIFType.SelectedIndex = Array.IndexOf(PifTypes, s.PIF.PifType);
			SetNumericUpDown(numericUpDownPIFCount, s.PIF.PifDeviceCount);
			checkBoxProprietaryPIF.Checked = s.PIF.ProprietaryPIF;
			if (s.Focusmotor != null)
			{
				radioButtonFocusmotorPrioLayout.Checked = s.Focusmotor.Prio == FocusmotorCfg.Priority.Layout;
				radioButtonFocusmotorPrioDevice.Checked = s.Focusmotor.Prio == FocusmotorCfg.Priority.Device;
			}

			// Reference temperature (the reference area is filled with the measure areas)
			TReference tref = s.TRef;
			// The combo items must follow the enum order, because the enum value is used as the
			// index.
			comboBoxTempRefSource.SelectedIndex = (int)tref.Source;
			comboBoxTempRefFitMode.SelectedIndex = (int)tref.FitMode;
			SetNumericUpDown(numericUpDownFixedTempRef, TempToDialog(tref.FixedValue));
			checkBoxTRefKeepIfBelow.Checked = tref.KeepIfTRefBelow;
			SetNumericUpDown(numericUpDownTRefKeepIfBelow, TempToDialog(tref.KeepIfTRefBelowValue));
			checkBoxTCompKeepIfBelow.Checked = tref.KeepIfTCompBelow;
			SetNumericUpDown(numericUpDownTCompKeepIfBelow, TempToDialog(tref.KeepIfTCompBelowValue));
			SetNumericUpDown(numericUpDownTRefEmissivityMin, (decimal)tref.MinEmiss);
			SetNumericUpDown(numericUpDownTRefEmissivityMax, (decimal)tref.MaxEmiss);
			IgnoreRefPixels ignore = tref.IgnorePixels;
			checkBoxTRefIgnoreHigherPixels.Checked = ignore.Ignore;
			SetNumericUpDown(numericUpDownTRefIgnoreHigherPixelsTemp, TempToDialog(ignore.AboveValue));
			SetNumericUpDown(numericUpDownTRefIgnoreHigherPixels, ignore.Neighbors);
			checkBoxTRefIgnoreLowerPixels.Checked = ignore.IgnoreLow;
			SetNumericUpDown(numericUpDownTRefIgnoreLowerPixelsTemp, TempToDialog(ignore.BelowValue));
			SetNumericUpDown(numericUpDownTRefIgnoreLowerPixels, ignore.NeighborsLow);
			checkBoxTRefIgnorePixelsVisualize.Checked = ignore.Visualize;

			// Measure areas, temperature profiles, time diagram and colours of the image information
			TDisplayOverVideo dov = Conf.Measuring.DisplayOverVideo;
			checkBoxShowMeasureArea.Checked = dov.ShowMeasureArea;
			// Any nonzero visualizer mode shows as checked. EarnSettings stores 1 or 0, so another
			// nonzero mode becomes 1.
			checkBoxVisualizer.Checked = dov.IncludeExcludeAreaVisualizerMode != 0;
			checkBoxStaggerMeasureAreas.Checked = dov.StaggerMeasureAreas;
			checkBoxSuperAreaHighlight.Checked = dov.HighlightSuperArea;
			checkBoxFixedLabelFontSize.Checked = Conf.Measuring.UseMObjectFixedLabelFontSize;
			SetNumericUpDown(numericUpDownFixedLabelFontSize, Conf.Measuring.MObjectFixedLabelFontSize);
			FillTempProfile(dov.TempProfile[0], checkBoxShowTempProfile1, checkBoxShowTempProfile1InDiagramH, checkBoxShowTempProfile1InDiagramV,
				numericUpDownTempProfile1P1X, numericUpDownTempProfile1P1Y, numericUpDownTempProfile1P2X, numericUpDownTempProfile1P2Y);
			FillTempProfile(dov.TempProfile[1], checkBoxShowTempProfile2, checkBoxShowTempProfile2InDiagramH, checkBoxShowTempProfile2InDiagramV,
				numericUpDownTempProfile2P1X, numericUpDownTempProfile2P1Y, numericUpDownTempProfile2P2X, numericUpDownTempProfile2P2Y);
			checkBoxShowTempProfileAlarms.Checked = dov.TempProfileShowAlarms;
			checkBoxShowTempProfilePreAlarms.Checked = dov.TempProfileShowWarning;
			checkBoxUseTempProfileAlarmColors.Checked = dov.TempProfileUseAlarmColors;
			radioButtonTempProfileRange_Global.Checked = dov.TempProfileScaleMode == Diagram.ScaleMode.Global;
			radioButtonTempProfileRange_Local.Checked = dov.TempProfileScaleMode == Diagram.ScaleMode.Local;
			radioButtonTempProfileRange_Manual.Checked = dov.TempProfileScaleMode == Diagram.ScaleMode.Manual;
			SetNumericUpDown(numericUpDownTempProfileMinRange, TempToDialog(dov.TempProfileMinRange));
			SetNumericUpDown(numericUpDownTempProfileMaxRange, TempToDialog(dov.TempProfileMaxRange));
			radioButtonTempProfileCurveAssign.Checked = dov.TempProfileAssign;
			radioButtonTempProfileCurveFull.Checked = !dov.TempProfileAssign;
			SetNumericUpDown(numericUpDownTTDiagramInitialTime, (decimal)Conf.Diagram.InitTime);
			radioTTDiagramPlayingInitTimeFixed.Checked = Conf.Diagram.PlayMode == Diagram.PlayingMode.InitTime_FixValue;
			radioTTDiagramPlayingInitTime.Checked = Conf.Diagram.PlayMode == Diagram.PlayingMode.InitTime_VideoLength;
			radioTTDiagramPlayingMaxTime.Checked = Conf.Diagram.PlayMode == Diagram.PlayingMode.MaxTime_VideoLength;
			// The dialog shows transparency in percent, which is the complement of PaletteAlpha.
			// For example, an alpha of 0.75 shows as 25.
			SetNumericUpDown(numericUpDownPaletteAlpha, (decimal)((1.0 - s.PaletteAlpha) * 100.0));
			checkBoxImgInfoColorsContrast.Checked = dov.UseContrastColor;
			checkBoxImgInfoColorsAltSpot.Checked = dov.UseAltColorsForSpots;
			Button[] colors = ImgInfoColorButtons();
			// The loop stops at the shorter of the two arrays. Extra colours or buttons are left
			// unchanged.
			for (int i = 0; i < colors.Length && i < dov.Colors.Length; i++)
				colors[i].BackColor = Color.FromArgb(dov.Colors[i]);

			// Recording
			RecordingSection rec = Conf.Recording;
			radioButtonRecordingModeVideo.Checked = rec.RecMode == RecordingMode.Video;
			radioButtonRecordingModeSnapshot.Checked = rec.RecMode == RecordingMode.Snapshot;
			radioButtonRecordingModeRaw.Checked = rec.RecMode == RecordingMode.Raw;
			checkBoxTimelimit.Checked = rec.UseTimeLimit;
			SetNumericUpDown(numericUpDownTimelimit, rec.TimeLimit);
			checkBoxSaveAfterStop.Checked = rec.SaveAfterStop;
			checkBoxPlayAfterStop.Checked = rec.PlayAfterStop;
			checkBoxRadiometric.Checked = rec.Radiometric;
			FillReducing(rec.RecordingReducing, comboBoxRecordingReduceMode, numericUpDownRecordingFramerate, numericUpDownRecordingExtAvgTime, true);
			SetNumericUpDown(numericUpDownSnapshotTimerInterval, rec.SnapshotRecInterval);
			SetNumericUpDown(numericUpDownSnapshotCountLimit, rec.SnapshotRecCount);
			checkBoxTimerControlledSnapshotsDisableNotifier.Checked = rec.DisableNotifier;
			checkBoxRawdataRecordFlag.Checked = rec.RawfileFlagRecord;
			checkBoxRawdataReplayFlag.Checked = rec.RawfileFlagReplay;
			checkBox_FastCapture.Checked = rec.UseFastCaptureII;
			radioButtonRecordingFilenameTemplate.Checked = rec.UseTemplateForManTrigRecs;
			radioButtonRecordingFilenameDialog.Checked = !rec.UseTemplateForManTrigRecs;
			CalculateTotalTime();

			// Snapshots and triggered recording
			radioButtonStillImgResModeGenuine.Checked = rec.StillImgResMode == SnapshotResolutionMode.Genuine;
			radioButtonStillImgResModeMagnified.Checked = rec.StillImgResMode == SnapshotResolutionMode.Magnified;
			radioButtonStillImgResModeUserdef.Checked = rec.StillImgResMode == SnapshotResolutionMode.Userdef;
			checkBoxStillImgDrawOvl.Checked = rec.StillImgDrawOvl;
			checkBoxStillImgSecondView.Checked = rec.StillImgSecondView;
			radioButtonSnapshotFilenameTemplate.Checked = rec.UseTemplateForManTrigSnaps;
			radioButtonSnapshotFilenameDialog.Checked = !rec.UseTemplateForManTrigSnaps;
			SetNumericUpDown(numericUpDownHistoryCount, rec.HistoryCount);
			checkBoxHistoryIgnoreLastSnapshot.Checked = rec.HistoryIgnoreLastSnapshot;
			checkBoxHistoryShowVisible.Checked = rec.HistoryShowVisible;
			checkBoxHistoryReverseOrder.Checked = rec.HistoryReverseOrder;
			comboBoxHistoryViewerInstanceLayoutMode.SelectedIndex = (int)rec.HistoryViewerInstanceLayoutMode;
			// A file type beyond the list leaves the current selection unchanged. EarnSettings
			// then stores whatever index is selected.
			if ((int)rec.SnapshotFileType < comboBoxSnapshotFiletype.Items.Count)
				comboBoxSnapshotFiletype.SelectedIndex = (int)rec.SnapshotFileType;
			checkBoxTrigSnapshotsToMRUList.Checked = rec.TrigSnapshotsToMRUList;
			checkBoxSaveTrigRecordingsToFile.Checked = rec.TrigRecSaveFile;

			// Playing
			PlayingSection play = Conf.Playing;
			checkBoxPlayRate.Checked = play.UsePlayRate;
			SetNumericUpDown(numericUpDownPlayRate, (decimal)play.PlayRate);
			checkBoxPlayInfinite.Checked = play.Infinite;
			checkBoxPlaySelectionOnly.Checked = play.SelectionOnly;
			checkBoxPlayingEmissivity.Checked = play.UseEmissivity;
			SetNumericUpDown(numericUpDownPlayingEmissivity, (decimal)play.Emissivity);
			checkBoxPlayingTAmb.Checked = play.UseTAmb;
			SetNumericUpDown(numericUpDownPlayingTAmb, TempToDialog(play.TAmb));
			checkBoxPlayingTransmissivity.Checked = play.UseTransmissivity;
			SetNumericUpDown(numericUpDownPlayingTransmissivity, (decimal)play.Transmissivity);
			checkBoxPlayingDisableTRef.Checked = play.DisableTRef;

			// Histogram
			HistogramSection h = Conf.Histogram;
			radioButtonHistogramRangeX_Auto.Checked = h.RangeModeX;
			radioButtonHistogramRangeX_Manual.Checked = !h.RangeModeX;
			radioButtonHistogramRangeY_Auto.Checked = h.RangeModeY;
			radioButtonHistogramRangeY_Manual.Checked = !h.RangeModeY;
			SetNumericUpDown(numericUpDownHistogramMinRangeX, TempToDialog(h.MinRangeX));
			SetNumericUpDown(numericUpDownHistogramMaxRangeX, TempToDialog(h.MaxRangeX));
			SetNumericUpDown(numericUpDownHistogramMinRangeY, (decimal)h.MinRangeY);
			SetNumericUpDown(numericUpDownHistogramMaxRangeY, (decimal)h.MaxRangeY);
			// The step size is a temperature difference, so it is only scaled by 1.8 and takes no
			// 32 offset. For example, 2 °C becomes 3.6 °F.
			SetNumericUpDown(numericUpDownHistogramStepSize, TemperatureUnit == DordeLio.Temperature.TUnit.Fahrenheit ? (decimal)(h.StepSize * 1.8) : (decimal)h.StepSize);
			radioButtonHistogramSourceMObj.Checked = h.UseMObj;
			radioButtonHistogramSourceWholeImage.Checked = !h.UseMObj;
			checkBoxHistogramDisplayCurrent.Checked = h.DisplayCurrentTemp;
			checkBoxHistogramDisplayMeanSigma.Checked = h.DisplayMeanSigma;
			checkBoxHistogramDisplaySource.Checked = h.DisplaySource;
			checkBoxHistogramDisplayValues.Checked = h.DisplayValues;
			checkBoxHistogramUsePaletteColors.Checked = h.UsePaletteColors;

			// Extended measuring, arranging, event grabber
			comboBoxDenoising.SelectedIndex = (int)s.Denoising;
			AngleDepEmiss angle = s.AngleDependingEmiss;
			checkBoxUseAngleDepEmiss.Checked = angle.Use;
			SetNumericUpDown(numericUpDownNormalPointX, angle.P0.X);
			SetNumericUpDown(numericUpDownNormalPointY, angle.P0.Y);
			SetNumericUpDown(numericUpDownRefPointX, angle.P1.X);
			SetNumericUpDown(numericUpDownRefPointY, angle.P1.Y);
			SetNumericUpDown(numericUpDownRefPointFactor, (decimal)angle.FactorAtP1);
			RelativeTemps rel = s.RelTemps;
			checkBoxUseRelTempsAreasMin.Checked = (rel.Use & UseRelativeTemps.AreasMin) != 0;
			checkBoxUseRelTempsAreasMax.Checked = (rel.Use & UseRelativeTemps.AreasMax) != 0;
			checkBoxUseRelTempsSpotsMin.Checked = (rel.Use & UseRelativeTemps.SpotsMin) != 0;
			checkBoxUseRelTempsSpotsMax.Checked = (rel.Use & UseRelativeTemps.SpotsMax) != 0;
			checkBoxUseRelTempsRangeMin.Checked = (rel.Use & UseRelativeTemps.RangeMin) != 0;
			checkBoxUseRelTempsRangeMax.Checked = (rel.Use & UseRelativeTemps.RangeMax) != 0;
			SetNumericUpDown(numericUpDownRelTempsMin, TempToDialog(rel.MinTemp));
			SetNumericUpDown(numericUpDownRelTempsMax, TempToDialog(rel.MaxTemp));
			// Any sharpening mode other than Off shows as checked. EarnSettings writes Simple3x3
			// back, so a different mode does not survive a round trip.
			checkBoxEnableSharpening.Checked = s.Sharpening != SharpMode.Off;
			checkBoxMirrorHorz.Checked = s.MirrorHorizontal;
			checkBoxMirrorVert.Checked = s.MirrorVertical;
			Rearrange rea = s.Rea;
			radioButtonRotateOff.Checked = rea.Rotation == RotationMode.Off;
			radioButtonRotateCW90.Checked = rea.Rotation == RotationMode.Clockwise90;
			radioButtonRotateACW90.Checked = rea.Rotation == RotationMode.AntiClockwise90;
			radioButtonRotate180.Checked = rea.Rotation == RotationMode.Clockwise180;
			radioButtonRotateCWHorzDia.Checked = rea.Rotation == RotationMode.ClockwiseHorzDia;
			radioButtonRotateCWVertDia.Checked = rea.Rotation == RotationMode.ClockwiseVertDia;
			radioButtonRotateACWHorzDia.Checked = rea.Rotation == RotationMode.AntiClockwiseHorzDia;
			radioButtonRotateACWVertDia.Checked = rea.Rotation == RotationMode.AntiClockwiseVertDia;
			radioButtonRotateUserDef.Checked = rea.Rotation == RotationMode.UserDef;
			SetNumericUpDown(numericUpDownRotateUserDef, (decimal)rea.UserDefRotationAngle);
			radioButtonZoomOff.Checked = rea.Zoom == ZoomMode.Off;
			radioButtonZoomMax.Checked = rea.Zoom == ZoomMode.Max;
			radioButtonZoomUserDef.Checked = rea.Zoom == ZoomMode.UserDef;
			SetNumericUpDown(numericUpDownZoomLeft, rea.ZoomRect.Left);
			SetNumericUpDown(numericUpDownZoomTop, rea.ZoomRect.Top);
			SetNumericUpDown(numericUpDownZoomRight, rea.ZoomRect.Right);
			SetNumericUpDown(numericUpDownZoomBottom, rea.ZoomRect.Bottom);
			checkBoxArrangeUserDef.Checked = rea.UseUserDef;
			textBoxArrangeFilename.Text = rea.FilenameUserDef;
			EventGrabber eg = s.EventGrabber;
			radioButtonEventGrabberModeDisabled.Checked = eg.Mode == EventGrabber.TriggerMode.Off;
			// Both alarm-driven modes show as the self-triggered button.
			radioButtonEventGrabberModeSelfTriggered.Checked = eg.Mode == EventGrabber.TriggerMode.UntilNextAlarm || eg.Mode == EventGrabber.TriggerMode.WhileAlarm;
			// This relies on every external trigger mode sorting at or after ExternalFallingEdge
			// in TriggerMode. Only the falling-edge mode checks the edge box.
			radioButtonEventGrabberModeExternalTriggered.Checked = eg.Mode >= EventGrabber.TriggerMode.ExternalFallingEdge;
			checkBoxEventGrabberExtTriggerFallingEdge.Checked = eg.Mode == EventGrabber.TriggerMode.ExternalFallingEdge;
			checkBoxEventGrabberHold3DChart.Checked = eg.Chart3D;
			checkBoxEventGrabberHoldTTDiag.Checked = eg.TTDiag;
			checkBoxEventGrabberHoldHist.Checked = eg.Hist;
			checkBoxEventGrabberHoldTempProf.Checked = eg.TempProf;
			SetNumericUpDown(numericUpDownEventGrabberHoldOffTime, (decimal)eg.HoldOffTime);
			checkBoxEventGrabbingSnapshot.Checked = eg.TriggerSnapshot;

			// External communication
			ExternalCommunicationSection ec = Conf.ExtComm;
			radioButtonExtCommOff.Checked = ec.Mode == ExternalCommunicationMode.Off;
			radioButtonExtCommIPC.Checked = ec.Mode == ExternalCommunicationMode.IPC;
			radioButtonExtCommCOM.Checked = ec.Mode == ExternalCommunicationMode.COM;
			// Both web server modes show as the same button. EarnSettings keeps FastWebserver when
			// that button stays checked.
			radioButtonWebServer.Checked = ec.Mode == ExternalCommunicationMode.WebServer || ec.Mode == ExternalCommunicationMode.FastWebserver;
			// The first frame mode (off) was removed from the list in the constructor.
			comboBoxIPCFrameMode.SelectedIndex = Math.Min((int)ec.IPCFramemode, comboBoxIPCFrameMode.Items.Count) - 1;
			SetNumericUpDown(numericUpDownIPCFrameBuffers, ec.IPCFrameBuffers);
			checkBoxIPCUseTimeout.Checked = ec.IPCUseTimeout;
			SetNumericUpDown(numericUpDownIPCTimeout, ec.IPCTimeout);
			checkBoxIPCOnConfigChangedEvent.Checked = ec.IPCSelfNotification;
			comboBoxComport.Items.Clear();
			comboBoxComport.Items.AddRange(Ports);
			// The text is set after the port list is rebuilt from Ports, so the stored port is
			// applied to the new items.
			comboBoxComport.Text = ec.Comport;
			comboBoxBaudrate.Text = ec.Baudrate.ToString();
			checkBoxUseBusAddress.Checked = ec.UseBusAddress;
			SetNumericUpDown(numericUpDownBusAddress, ec.BusAddress);
		}

		/// <summary>
		/// Writes the dialog controls back into Conf, mirroring FillSettings. Temperatures are
		/// converted back to Celsius. A group of radio buttons with none checked, or a list with no
		/// selection, keeps the stored value.
		/// </summary>
		protected void EarnSettings()
		{
			SettingsSection s = Conf.Settings;
			// If none of these buttons is checked, the stored mode is kept.
			if (radioButtonTempRangeManual.Checked) s.AutoRangeMode = (byte)DordeLio.AutoRangeMode._Manual;
			if (radioButtonTempRangeMinMax.Checked) s.AutoRangeMode = (byte)DordeLio.AutoRangeMode._MinMax;
			if (radioButtonTempRange1Sigma.Checked) s.AutoRangeMode = (byte)DordeLio.AutoRangeMode._1Sigma;
			if (radioButtonTempRange3Sigma.Checked) s.AutoRangeMode = (byte)DordeLio.AutoRangeMode._3Sigma;
			s.useNonLinearColorTable = checkBoxARM_Optimization.Checked;
			// The range is always replaced, with min passed first. Nothing here checks that min is
			// at most max.
			s.TempRangeScale = new Range((float)TempFromDialog(numericUpDownTempRangeMin), (float)TempFromDialog(numericUpDownTempRangeMax));
			EarnReducing(s.DisplayReducing, comboBoxDisplayReduceMode, numericUpDownDisplayFramerate, numericUpDownDisplayExtAvgPercentage, false);
			Conf.Main.HighspeedTemps = checkBoxHighSpeedTemps.Checked;
			s.UseVisible = checkBoxUseVisible.Checked;
			if (s.Fusion != null)
				s.Fusion.Enable = checkBoxFusion.Checked;
			s.AntiFlicker = checkBoxAntiFlicker.Checked;
			s.WidenNarrowFormats = checkBoxWidenNarrowFormats.Checked;
			s.KeepAspectRatio = checkBoxKeepAspectRatio.Checked;
			s.PreventScreensaver = checkBoxPreventScreensaver.Checked;
			s.TitleMode = radioButtonApplicationTitleUserdef.Checked;
			s.ApplicationTitle = textBoxApplicationTitle.Text;
			s.TitleInstName = checkBoxApplicationTitleInstanceName.Checked;
			s.TitleRevision = checkBoxApplicationTitleRevisionName.Checked;

			FlagAutomatic flag = s.AutoFlag;
			flag.Enable = checkBoxFlagAutomatic.Checked;
			flag.UseMinInterval = checkBoxFlagMinInterval.Checked;
			flag.MinInterval = decimal.ToInt32(numericUpDownMinInterval.Value);
			flag.UseMaxInterval = checkBoxFlagMaxInterval.Checked;
			flag.MaxInterval = decimal.ToInt32(numericUpDownMaxInterval.Value);
			flag.ForceAfterInit = checkBoxFlagForceAfterInit.Checked;
			flag.IntervalAfterInit = decimal.ToInt32(numericUpDownFlagAfterInitInterval.Value);
			if (radioButtonFlagUseWhileRecordingUse.Checked) flag.WhileRecording = FlagAutomatic.Operation.Use;
			if (radioButtonFlagUseWhileRecordingAvoid.Checked) flag.WhileRecording = FlagAutomatic.Operation.Avoid;
			if (radioButtonFlagUseWhileRecordingSmart.Checked) flag.WhileRecording = FlagAutomatic.Operation.Smart;
			flag.ForceAfterBiasChange = checkBoxFlagForceAfterBiasChange.Checked;
			flag.HoldFramesAfterBiasChange = checkBoxHoldFramesAfterBiasChange.Checked;
			flag.IntervalAfterBiasChange = decimal.ToInt32(numericUpDownHoldFramesAfterBiasChange.Value);
			Conf.Main.HighresolutionTemps = checkBoxEnableHighResolutionTemps.Checked;
			// The extended range mode is written only when an item is selected, and the index is
			// cast directly to the enum.
			if (comboBoxExtendedTempRange.SelectedIndex >= 0)
				Conf.Main.ExtTempRangeMode = (ExtendedTempRangeMode)comboBoxExtendedTempRange.SelectedIndex;
			// The radial distortion mode is written only when calibration data exists and both
			// lists have a selection. The optics list index must match Cali.Temperature.Optics.
			if (Cali != null && comboBoxOptics.SelectedIndex >= 0 && comboBoxRadDistCorr.SelectedIndex >= 0)
			{
				ConfigCali.OpticsDef optics = Cali.Temperature.Optics[comboBoxOptics.SelectedIndex];
				s.Set_RadialDistortionMode(optics.FOV, optics.OptId, (RadDistCorrMode)comboBoxRadDistCorr.SelectedIndex);
			}
			// IndexOf in FillSettings gives -1 for a type that is not in PifTypes. With no
			// selection, the stored type is kept.
			if (comboBoxPIFType.SelectedIndex >= 0)
				s.PIF.PifType = PifTypes[comboBoxPIFType.SelectedIndex];
			// decimal.ToByte throws OverflowException above 255.
			s.PIF.PifDeviceCount = decimal.ToByte(numericUpDownPIFCount.Value);
			s.PIF.ProprietaryPIF = checkBoxProprietaryPIF.Checked;
			if (radioButtonChipTempStd.Checked) s.TChipOp.Mode = TChipOperation.OpMode.Standard;
			if (radioButtonChipTempAuto.Checked) s.TChipOp.Mode = TChipOperation.OpMode.Auto;
			if (radioButtonChipTempFixed.Checked) s.TChipOp.Mode = TChipOperation.OpMode.Fixed;
			s.TChipOp.FixedValue = TempFromDialog(numericUpDownChipTempFixedValue);
			s.Emissivity = decimal.ToDouble(numericUpDownEmissivity.Value);
			s.Transmissivity = decimal.ToDouble(numericUpDownTransmissivity.Value);
			s.UseFixedTAmb = checkBoxFixedTAmb.Checked;
			s.FixedTAmb = TempFromDialog(numericUpDownFixedTAmb);
			s.ConnectSerNo = checkBoxConnectToSerNo.Checked;
			ulong serNo;
			// An empty or unreadable serial number connects to none.
			s.ConnectToSerNo = ulong.TryParse(textBoxConnectToSerNo.Text.Trim(), out serNo) ? serNo : 0;
			if (s.Focusmotor != null)
				s.Focusmotor.Prio = radioButtonFocusmotorPrioLayout.Checked ? FocusmotorCfg.Priority.Layout : FocusmotorCfg.Priority.Device;

			TReference tref = s.TRef;
			if (comboBoxTempRefSource.SelectedIndex >= 0)
				tref.Source = (TReferenceSource)comboBoxTempRefSource.SelectedIndex;
			if (comboBoxTempRefFitMode.SelectedIndex >= 0)
				tref.FitMode = (TReferenceFitMode)comboBoxTempRefFitMode.SelectedIndex;
			// The selected index is stored as the measuring object number.
			if (comboBoxTempRefMObj.SelectedIndex >= 0)
				tref.MeasuringObject = comboBoxTempRefMObj.SelectedIndex;
			tref.FixedValue = TempFromDialog(numericUpDownFixedTempRef);
			tref.KeepIfTRefBelow = checkBoxTRefKeepIfBelow.Checked;
			tref.KeepIfTRefBelowValue = TempFromDialog(numericUpDownTRefKeepIfBelow);
			tref.KeepIfTCompBelow = checkBoxTCompKeepIfBelow.Checked;
			tref.KeepIfTCompBelowValue = TempFromDialog(numericUpDownTCompKeepIfBelow);
			tref.MinEmiss = decimal.ToDouble(numericUpDownTRefEmissivityMin.Value);
			tref.MaxEmiss = decimal.ToDouble(numericUpDownTRefEmissivityMax.Value);
			IgnoreRefPixels ignore = tref.IgnorePixels;
			ignore.Ignore = checkBoxTRefIgnoreHigherPixels.Checked;
			ignore.AboveValue = TempFromDialog(numericUpDownTRefIgnoreHigherPixelsTemp);
			ignore.Neighbors = decimal.ToInt32(numericUpDownTRefIgnoreHigherPixels.Value);
			ignore.IgnoreLow = checkBoxTRefIgnoreLowerPixels.Checked;
			ignore.BelowValue = TempFromDialog(numericUpDownTRefIgnoreLowerPixelsTemp);
			ignore.NeighborsLow = decimal.ToInt32(numericUpDownTRefIgnoreLowerPixels.Value);
			ignore.Visualize = checkBoxTRefIgnorePixelsVisualize.Checked;

			TDisplayOverVideo dov = Conf.Measuring.DisplayOverVideo;
			dov.ShowMeasureArea = checkBoxShowMeasureArea.Checked;
			dov.IncludeExcludeAreaVisualizerMode = checkBoxVisualizer.Checked ? 1 : 0;
			dov.StaggerMeasureAreas = checkBoxStaggerMeasureAreas.Checked;
			dov.HighlightSuperArea = checkBoxSuperAreaHighlight.Checked;
			Conf.Measuring.UseMObjectFixedLabelFontSize = checkBoxFixedLabelFontSize.Checked;
			// decimal.ToUInt16 throws OverflowException outside 0 .. 65535.
			Conf.Measuring.MObjectFixedLabelFontSize = decimal.ToUInt16(numericUpDownFixedLabelFontSize.Value);
			EarnTempProfile(dov.TempProfile[0], checkBoxShowTempProfile1, checkBoxShowTempProfile1InDiagramH, checkBoxShowTempProfile1InDiagramV,
				numericUpDownTempProfile1P1X, numericUpDownTempProfile1P1Y, numericUpDownTempProfile1P2X, numericUpDownTempProfile1P2Y);
			EarnTempProfile(dov.TempProfile[1], checkBoxShowTempProfile2, checkBoxShowTempProfile2InDiagramH, checkBoxShowTempProfile2InDiagramV,
				numericUpDownTempProfile2P1X, numericUpDownTempProfile2P1Y, numericUpDownTempProfile2P2X, numericUpDownTempProfile2P2Y);
			dov.TempProfileShowAlarms = checkBoxShowTempProfileAlarms.Checked;
			dov.TempProfileShowWarning = checkBoxShowTempProfilePreAlarms.Checked;
			dov.TempProfileUseAlarmColors = checkBoxUseTempProfileAlarmColors.Checked;
			if (radioButtonTempProfileRange_Global.Checked) dov.TempProfileScaleMode = Diagram.ScaleMode.Global;
			if (radioButtonTempProfileRange_Local.Checked) dov.TempProfileScaleMode = Diagram.ScaleMode.Local;
			if (radioButtonTempProfileRange_Manual.Checked) dov.TempProfileScaleMode = Diagram.ScaleMode.Manual;
			dov.TempProfileMinRange = (float)TempFromDialog(numericUpDownTempProfileMinRange);
			dov.TempProfileMaxRange = (float)TempFromDialog(numericUpDownTempProfileMaxRange);
			dov.TempProfileAssign = radioButtonTempProfileCurveAssign.Checked;
			Conf.Diagram.InitTime = decimal.ToDouble(numericUpDownTTDiagramInitialTime.Value);
			if (radioTTDiagramPlayingInitTimeFixed.Checked) Conf.Diagram.PlayMode = Diagram.PlayingMode.InitTime_FixValue;
			if (radioTTDiagramPlayingInitTime.Checked) Conf.Diagram.PlayMode = Diagram.PlayingMode.InitTime_VideoLength;
			if (radioTTDiagramPlayingMaxTime.Checked) Conf.Diagram.PlayMode = Diagram.PlayingMode.MaxTime_VideoLength;
			// The index is checked against the palette list, and only the file name is stored,
			// without its directory.
			if (comboBoxPalette.SelectedIndex >= 0 && comboBoxPalette.SelectedIndex < Appl.PaletteFilenames.Count)
				s.PaletteFilename = Path.GetFileName(Appl.PaletteFilenames[comboBoxPalette.SelectedIndex].ToString());
			// This is the inverse of FillSettings: 25 percent gives an alpha of 0.75, and 100
			// gives 0.
			s.PaletteAlpha = 1.0 - decimal.ToDouble(numericUpDownPaletteAlpha.Value) / 100.0;
			dov.UseContrastColor = checkBoxImgInfoColorsContrast.Checked;
			dov.UseAltColorsForSpots = checkBoxImgInfoColorsAltSpot.Checked;
			Button[] colors = ImgInfoColorButtons();
			// As in FillSettings, the loop stops at the shorter array, so extra stored colours
			// keep their values.
			for (int i = 0; i < colors.Length && i < dov.Colors.Length; i++)
				dov.Colors[i] = colors[i].BackColor.ToArgb();

			RecordingSection rec = Conf.Recording;
			if (radioButtonRecordingModeVideo.Checked) rec.RecMode = RecordingMode.Video;
			if (radioButtonRecordingModeSnapshot.Checked) rec.RecMode = RecordingMode.Snapshot;
			if (radioButtonRecordingModeRaw.Checked) rec.RecMode = RecordingMode.Raw;
			rec.UseTimeLimit = checkBoxTimelimit.Checked;
			rec.TimeLimit = decimal.ToUInt32(numericUpDownTimelimit.Value);
			rec.SaveAfterStop = checkBoxSaveAfterStop.Checked;
			rec.PlayAfterStop = checkBoxPlayAfterStop.Checked;
			rec.Radiometric = checkBoxRadiometric.Checked;
			EarnReducing(rec.RecordingReducing, comboBoxRecordingReduceMode, numericUpDownRecordingFramerate, numericUpDownRecordingExtAvgTime, true);
			rec.SnapshotRecInterval = decimal.ToInt32(numericUpDownSnapshotTimerInterval.Value);
			rec.SnapshotRecCount = decimal.ToInt32(numericUpDownSnapshotCountLimit.Value);
			rec.DisableNotifier = checkBoxTimerControlledSnapshotsDisableNotifier.Checked;
			rec.RawfileFlagRecord = checkBoxRawdataRecordFlag.Checked;
			rec.RawfileFlagReplay = checkBoxRawdataReplayFlag.Checked;
			rec.UseFastCaptureII = checkBox_FastCapture.Checked;
			rec.UseTemplateForManTrigRecs = radioButtonRecordingFilenameTemplate.Checked;
			if (radioButtonStillImgResModeGenuine.Checked) rec.StillImgResMode = SnapshotResolutionMode.Genuine;
			if (radioButtonStillImgResModeMagnified.Checked) rec.StillImgResMode = SnapshotResolutionMode.Magnified;
			if (radioButtonStillImgResModeUserdef.Checked) rec.StillImgResMode = SnapshotResolutionMode.Userdef;
			rec.StillImgDrawOvl = checkBoxStillImgDrawOvl.Checked;
			rec.StillImgSecondView = checkBoxStillImgSecondView.Checked;
			rec.UseTemplateForManTrigSnaps = radioButtonSnapshotFilenameTemplate.Checked;
			rec.HistoryCount = decimal.ToInt32(numericUpDownHistoryCount.Value);
			rec.HistoryIgnoreLastSnapshot = checkBoxHistoryIgnoreLastSnapshot.Checked;
			rec.HistoryShowVisible = checkBoxHistoryShowVisible.Checked;
			rec.HistoryReverseOrder = checkBoxHistoryReverseOrder.Checked;
			if (comboBoxHistoryViewerInstanceLayoutMode.SelectedIndex >= 0)
				rec.HistoryViewerInstanceLayoutMode = (ViewerInstanceLayoutMode)comboBoxHistoryViewerInstanceLayoutMode.SelectedIndex;
			if (comboBoxSnapshotFiletype.SelectedIndex >= 0)
				rec.SnapshotFileType = (TSnapshotFiletype)comboBoxSnapshotFiletype.SelectedIndex;
			rec.TrigSnapshotsToMRUList = checkBoxTrigSnapshotsToMRUList.Checked;
			rec.TrigRecSaveFile = checkBoxSaveTrigRecordingsToFile.Checked;

			PlayingSection play = Conf.Playing;
			play.UsePlayRate = checkBoxPlayRate.Checked;
			play.PlayRate = decimal.ToDouble(numericUpDownPlayRate.Value);
			play.Infinite = checkBoxPlayInfinite.Checked;
			play.SelectionOnly = checkBoxPlaySelectionOnly.Checked;
			play.UseEmissivity = checkBoxPlayingEmissivity.Checked;
			play.Emissivity = decimal.ToDouble(numericUpDownPlayingEmissivity.Value);
			play.UseTAmb = checkBoxPlayingTAmb.Checked;
			play.TAmb = TempFromDialog(numericUpDownPlayingTAmb);
			play.UseTransmissivity = checkBoxPlayingTransmissivity.Checked;
			play.Transmissivity = decimal.ToDouble(numericUpDownPlayingTransmissivity.Value);
			play.DisableTRef = checkBoxPlayingDisableTRef.Checked;

			HistogramSection h = Conf.Histogram;
			h.RangeModeX = radioButtonHistogramRangeX_Auto.Checked;
			h.RangeModeY = radioButtonHistogramRangeY_Auto.Checked;
			h.MinRangeX = (float)TempFromDialog(numericUpDownHistogramMinRangeX);
			h.MaxRangeX = (float)TempFromDialog(numericUpDownHistogramMaxRangeX);
			h.MinRangeY = (float)numericUpDownHistogramMinRangeY.Value;
			h.MaxRangeY = (float)numericUpDownHistogramMaxRangeY.Value;
			// This is the inverse of the step-size scaling in FillSettings: 3.6 °F becomes 2 °C.
			// There is no offset, because the value is a difference and not a temperature.
			h.StepSize = (float)(TemperatureUnit == DordeLio.Temperature.TUnit.Fahrenheit ? decimal.ToDouble(numericUpDownHistogramStepSize.Value) / 1.8 : decimal.ToDouble(numericUpDownHistogramStepSize.Value));
			h.UseMObj = radioButtonHistogramSourceMObj.Checked;
			// The selected index is stored as the measuring object number, as a short.
			if (comboBoxHistogramSourceMObj.SelectedIndex >= 0)
				h.MObj = (short)comboBoxHistogramSourceMObj.SelectedIndex;
			h.DisplayCurrentTemp = checkBoxHistogramDisplayCurrent.Checked;
			h.DisplayMeanSigma = checkBoxHistogramDisplayMeanSigma.Checked;
			h.DisplaySource = checkBoxHistogramDisplaySource.Checked;
			h.DisplayValues = checkBoxHistogramDisplayValues.Checked;
			h.UsePaletteColors = checkBoxHistogramUsePaletteColors.Checked;

			if (comboBoxDenoising.SelectedIndex >= 0)
				s.Denoising = (DenoiseMode)comboBoxDenoising.SelectedIndex;
			AngleDepEmiss angle = s.AngleDependingEmiss;
			angle.Use = checkBoxUseAngleDepEmiss.Checked;
			angle.P0 = new Point(decimal.ToInt32(numericUpDownNormalPointX.Value), decimal.ToInt32(numericUpDownNormalPointY.Value));
			angle.P1 = new Point(decimal.ToInt32(numericUpDownRefPointX.Value), decimal.ToInt32(numericUpDownRefPointY.Value));
			angle.FactorAtP1 = decimal.ToSingle(numericUpDownRefPointFactor.Value);
			RelativeTemps rel = s.RelTemps;
			// This starts from None, so every flag the dialog does not show is cleared as well.
			// Only the six checked boxes are set again.
			rel.Use = UseRelativeTemps.None;
			if (checkBoxUseRelTempsAreasMin.Checked) rel.Use |= UseRelativeTemps.AreasMin;
			if (checkBoxUseRelTempsAreasMax.Checked) rel.Use |= UseRelativeTemps.AreasMax;
			if (checkBoxUseRelTempsSpotsMin.Checked) rel.Use |= UseRelativeTemps.SpotsMin;
			if (checkBoxUseRelTempsSpotsMax.Checked) rel.Use |= UseRelativeTemps.SpotsMax;
			if (checkBoxUseRelTempsRangeMin.Checked) rel.Use |= UseRelativeTemps.RangeMin;
			if (checkBoxUseRelTempsRangeMax.Checked) rel.Use |= UseRelativeTemps.RangeMax;
			rel.MinTemp = (float)TempFromDialog(numericUpDownRelTempsMin);
			rel.MaxTemp = (float)TempFromDialog(numericUpDownRelTempsMax);
			// When the box is checked the mode is always Simple3x3, whatever mode was stored
			// before.
			s.Sharpening = checkBoxEnableSharpening.Checked ? SharpMode.Simple3x3 : SharpMode.Off;
			s.MirrorHorizontal = checkBoxMirrorHorz.Checked;
			s.MirrorVertical = checkBoxMirrorVert.Checked;
			Rearrange rea = s.Rea;
			if (radioButtonRotateOff.Checked) rea.Rotation = RotationMode.Off;
			if (radioButtonRotateCW90.Checked) rea.Rotation = RotationMode.Clockwise90;
			if (radioButtonRotateACW90.Checked) rea.Rotation = RotationMode.AntiClockwise90;
			if (radioButtonRotate180.Checked) rea.Rotation = RotationMode.Clockwise180;
			if (radioButtonRotateCWHorzDia.Checked) rea.Rotation = RotationMode.ClockwiseHorzDia;
			if (radioButtonRotateCWVertDia.Checked) rea.Rotation = RotationMode.ClockwiseVertDia;
			if (radioButtonRotateACWHorzDia.Checked) rea.Rotation = RotationMode.AntiClockwiseHorzDia;
			if (radioButtonRotateACWVertDia.Checked) rea.Rotation = RotationMode.AntiClockwiseVertDia;
			if (radioButtonRotateUserDef.Checked) rea.Rotation = RotationMode.UserDef;
			rea.UserDefRotationAngle = decimal.ToDouble(numericUpDownRotateUserDef.Value);
			if (radioButtonZoomOff.Checked) rea.Zoom = ZoomMode.Off;
			if (radioButtonZoomMax.Checked) rea.Zoom = ZoomMode.Max;
			if (radioButtonZoomUserDef.Checked) rea.Zoom = ZoomMode.UserDef;
			// The rectangle is built from left, top, width and height. For example, left 10 and
			// right 110 give a width of 100. Right is not checked against left.
			rea.ZoomRect = new ConfigFile.Rect(numericUpDownZoomLeft.Value, numericUpDownZoomTop.Value,
				numericUpDownZoomRight.Value - numericUpDownZoomLeft.Value, numericUpDownZoomBottom.Value - numericUpDownZoomTop.Value);
			// This runs after ZoomRect is replaced, so it works on the values just entered, using
			// source resolution 0.
			rea.PixelToRelative1(ImagerFG.get_SourceResolutionIR(0));
			rea.UseUserDef = checkBoxArrangeUserDef.Checked;
			rea.FilenameUserDef = textBoxArrangeFilename.Text;
			EventGrabber eg = s.EventGrabber;
			// Self triggered keeps a while-alarm mode; the other self-triggered mode is until the next alarm.
			if (radioButtonEventGrabberModeDisabled.Checked) eg.Mode = EventGrabber.TriggerMode.Off;
			if (radioButtonEventGrabberModeSelfTriggered.Checked && eg.Mode != EventGrabber.TriggerMode.WhileAlarm) eg.Mode = EventGrabber.TriggerMode.UntilNextAlarm;
			// When the edge box is unchecked, an external trigger is stored as the rising edge.
			if (radioButtonEventGrabberModeExternalTriggered.Checked) eg.Mode = checkBoxEventGrabberExtTriggerFallingEdge.Checked ? EventGrabber.TriggerMode.ExternalFallingEdge : EventGrabber.TriggerMode.ExternalRisingEdge;
			eg.Chart3D = checkBoxEventGrabberHold3DChart.Checked;
			eg.TTDiag = checkBoxEventGrabberHoldTTDiag.Checked;
			eg.Hist = checkBoxEventGrabberHoldHist.Checked;
			eg.TempProf = checkBoxEventGrabberHoldTempProf.Checked;
			eg.HoldOffTime = (float)numericUpDownEventGrabberHoldOffTime.Value;
			eg.TriggerSnapshot = checkBoxEventGrabbingSnapshot.Checked;

			ExternalCommunicationSection ec = Conf.ExtComm;
			if (radioButtonExtCommOff.Checked) ec.Mode = ExternalCommunicationMode.Off;
			if (radioButtonExtCommIPC.Checked) ec.Mode = ExternalCommunicationMode.IPC;
			if (radioButtonExtCommCOM.Checked) ec.Mode = ExternalCommunicationMode.COM;
			// A stored FastWebserver mode is kept while the web server button stays checked;
			// otherwise the web server mode is WebServer.
			if (radioButtonWebServer.Checked && ec.Mode != ExternalCommunicationMode.FastWebserver) ec.Mode = ExternalCommunicationMode.WebServer;
			if (comboBoxIPCFrameMode.SelectedIndex >= 0)
				ec.IPCFramemode = (IPCFrameMode)(comboBoxIPCFrameMode.SelectedIndex + 1);
			ec.IPCFrameBuffers = decimal.ToInt32(numericUpDownIPCFrameBuffers.Value);
			ec.IPCUseTimeout = checkBoxIPCUseTimeout.Checked;
			ec.IPCTimeout = decimal.ToInt32(numericUpDownIPCTimeout.Value);
			ec.IPCSelfNotification = checkBoxIPCOnConfigChangedEvent.Checked;
			ec.Comport = comboBoxComport.Text;
			int baudrate;
			// A baud rate that is not a number keeps the one before.
			if (int.TryParse(comboBoxBaudrate.Text, out baudrate) && baudrate > 0)
				ec.Baudrate = baudrate;
			ec.UseBusAddress = checkBoxUseBusAddress.Checked;
			ec.BusAddress = decimal.ToUInt16(numericUpDownBusAddress.Value);
		}
	}
}
