/*
 * Declares the state of the FormMeasuring options window: Windows Forms control fields, including
 * a TabControl with many TabPage fields, followed by working fields for configuration objects,
 * remembered list indices, lock flags, GDI+ drawing resources and stored event-handler delegates.
 * Only deviceTypesNames has an initializer, so at construction every other reference here is null,
 * every int is 0 and every bool is false until other code assigns them. The Timer alias binds the
 * bare name Timer to System.Windows.Forms.Timer, because System.Threading and System.Windows.Forms
 * are both imported and both define a Timer type, so the unqualified name would otherwise be
 * ambiguous. Implementing IWin32Window lets an instance be passed wherever an owner window is
 * expected, such as MessageBox.Show or ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace DordeLio;

public partial class FormMeasuring : FormImagerOptions, IWin32Window
{
    #region des Winform-Designers verwaltete Felder
    // ReSharper disable UnassignedReadonlyField
    protected string[] Ports;
    /// <summary>
    /// The fully qualified System.Windows.Forms.Button is the same type as the bare Button used
    /// elsewhere, because that namespace is imported. The array is null until allocated, and its
    /// length is fixed from then on, so every index must stay below Length or
    /// IndexOutOfRangeException follows.
    /// </summary>
    protected System.Windows.Forms.Button[] ImgInfoColorsButtons;

    /// <summary>
    /// CheckBox.Checked is a bool, while CheckState adds Indeterminate when ThreeState is true.
    /// Setting Checked from code raises CheckedChanged exactly as a user click does, so code that
    /// updates these boxes also reaches their change handlers.
    /// </summary>
    private CheckBox checkBoxMeasureAreaShowInDigiDispGroup;
    private CheckBox checkBoxCalculatedObjectShowInDigiDispGroup;
    private CheckBox  checkBoxShowMeasureAreaValue;
    private CheckBox  checkBoxShowMeasureAreaMode;
    private GroupBox  groupBoxLabelInImage;
    private Label     labelMeasureAreaShape;
    private CheckBox  checkBoxShowMeasureArea2Lines;
    private CheckBox  checkBoxAdjustNameAtBorder;
    private Button    buttonClippedFormatPosCenter;
    private Label     labelRadDistCorrection;
    /// <summary>
    /// ComboBox.SelectedIndex is -1 when nothing is selected, so code must check it before indexing
    /// Items. Setting SelectedIndex from code raises SelectedIndexChanged as a user pick does, but
    /// assigning the index that is already selected raises nothing.
    /// </summary>
    private ComboBox  comboBoxRadDistCorr;
    /// <summary>
    /// A RadioButton with AutoCheck, the default, unchecks every other AutoCheck radio button that
    /// shares its parent control. CheckedChanged then fires for both the newly checked and the
    /// newly unchecked button, so a shared handler runs twice per switch and has to test Checked to
    /// know which call it is in.
    /// </summary>
    private RadioButton radioTTDiagramPlayingInitTimeFixed;
    private Label labelOptimizationPerformance;
    private Label labelOptimizationQuality;
    private GroupBox groupBoxStillImageResolution;
    private Label labelStillImgResModeUserdef;
    private Label labelStillImgResModeMagnified;
    private RadioButton radioButtonStillImgResModeUserdef;
    private RadioButton radioButtonStillImgResModeMagnified;
    private RadioButton radioButtonStillImgResModeGenuine;
    /// <summary>
    /// TrackBar.Value must lie within Minimum..Maximum, and assigning a value outside that range
    /// throws ArgumentOutOfRangeException rather than clamping it. A stored setting therefore has
    /// to be clamped to the control's range before it is assigned.
    /// </summary>
    private TrackBar trackBarOptimization;
    private CheckBox checkBoxARM_Optimization;
    private CaptureScreenControl captureScreenControl;
    private ExtendedLayoutControl extendedLayoutControl;
    /// <summary>
    /// This field is public, unlike the neighbouring control fields, so other classes can reach
    /// this control instance directly. Assigning a different object to the field does not change
    /// what is shown on screen, which is whatever instance sits in a parent's Controls collection.
    /// </summary>
    public ScreenCaptureServerControl screenCaptureServerControl;
    /// <summary>
    /// With ComboBoxStyle.DropDown, Text can hold typed text that matches no item while
    /// SelectedIndex stays -1. With DropDownList, only items from Items can be chosen.
    /// </summary>
    private ComboBox comboBoxExtendedTempRange;
    private Label  labelExtendedTempRange;
    private Label labelShowGraphBar1;
    private CheckBox checkBoxAlarmWhilePlaying;
    private TabPage tabPageEventGrabber;
    private GroupBox groupBoxEventGrabberEnable;
    private RadioButton radioButtonEventGrabberModeSelfTriggered;
    private GroupBox groupBoxEventGrabberMode;
    private RadioButton radioButtonEventGrabberModeDisabled;
    private RadioButton radioButtonEventGrabberModeExternalTriggered;
    private GroupBox groupBoxEventGrabberExtended;
    /// <summary>
    /// NumericUpDown.Value is a decimal, and setting it outside Minimum..Maximum from code throws
    /// ArgumentOutOfRangeException. Text the user types is constrained to that range instead, and
    /// ValueChanged fires for both user and code changes.
    /// </summary>
    private NumericUpDown numericUpDownEventGrabberHoldOffTime;
    private Label labelEventGrabberHoldOffTime;
    private ComboBox comboBoxEventGrabberExtTrigger;
    private ComboBox comboBoxEventGrabberTriggeringMeasureArea;
    private Label labelEventGrabberExtTrigger;
    private Label labelHistogramMaxRangeYUnit;
    private Label labelHistogramMinRangeYUnit;
    private Label labelHistogramMaxRangeXUnit;
    private Label labelHistogramMinRangeXUnit;
    private Label labelChipTempFixedValueUnit;
    private Label labelFixedTempRefUnit;
    private Label labelFixedTAmbUnit;
    private Label labelPlayingTAmbUnit;
    private Label labelTempProfileMaxRangeUnit;
    private Label labelTempProfileMinRangeUnit;
    private Label labelMeasColorsRange2Unit;
    private Label labelMeasColorsRange1Unit;
    private Label labelArrangeUserDefResultingSizeUnit;
    private Label labelRotateZoomResultingSizeUnit;
    private Label labelRelTempsUnit;
    private CheckBox checkBoxEventGrabbingWhilePlaying;
    private TableLayoutPanel tableLayoutPanelPifs;
    private NumericUpDown numericUpDownFixedLabelFontSize;
    private CheckBox checkBox_UseInSecondaryScreen;
    private Button buttonPifPortsAsDevice;
    private Panel panelPIFType;
    private ComboBox comboBoxPIFType;
    private Label labelFixedLabelFontSize;
    private Label labelPIFType;
    private NumericUpDown numericUpDownPIFCount;
    private Label labelPIFCount;
    private GroupBox groupBoxMOAppearance;
    private CheckBox checkBoxFixedLabelFontSize;
    private Label labelTempRangeMaxUnit;
    private Label labelTempRangeMinUnit;
    private CheckBox checkBoxEventGrabberHoldHist;
    private CheckBox checkBoxEventGrabberHoldTempProf;
    private CheckBox checkBoxEventGrabberHoldTTDiag;
    private CheckBox checkBoxEventGrabberHold3DChart;
    private CheckBox checkBoxEventGrabbingSnapshot;
    private Label labelEventGrabberTriggeringArea;
    private CheckBox checkBoxEventGrabberExtTriggerFallingEdge;
    /// <summary>
    /// A single ToolTip applies one AutoPopDelay and InitialDelay to every control it serves.
    /// Separate ToolTip instances, such as this one, toolTipLong and toolTip, are what let groups
    /// of controls keep their hints on screen for different lengths of time.
    /// </summary>
    private ToolTip toolTipExtraLong;
    private Label labelFlagAfterInitIntervalUnit;
    private NumericUpDown numericUpDownFlagAfterInitInterval;
    private CheckBox checkBoxFlagForceAfterInit;
    private Label labelFlagForceAfterInit1;
    private CheckBox checkBoxSaveTrigRecordingsToFile;
    private Label labelTempRange1;
    private Label labelAreaSize;
    private Panel panelMeasureAreaGeneral;
    private RadioButton radioButtonRecordingModeRaw;
    private GroupBox groupBoxRecordingRawdata;
    private Label labelRecordingRawdata;
    private Label labelRawdataFlag;
    private CheckBox checkBoxRawdataReplayFlag;
    private CheckBox checkBoxRawdataRecordFlag;
    private TextBox textBoxMeasureAreaUnit;
    private NumericUpDown numericUpDownMetricSize;
    private Label labelKeepTCompIfBelowUnit;
    private NumericUpDown numericUpDownTCompKeepIfBelow;
    private CheckBox checkBoxTCompKeepIfBelow;
    private GroupBox groupBoxFocusMotor;
    private RadioButton radioButtonFocusmotorPrioLayout;
    private RadioButton radioButtonFocusmotorPrioDevice;
    private Label labelFocusmotorPrio;
    private NumericUpDown numericUpDownTRefIgnoreHigherPixels;
    private Label labelTRefIgnoreHigherPixelsTempUnit;
    private NumericUpDown numericUpDownTRefIgnoreHigherPixelsTemp;
    private CheckBox checkBoxTRefIgnoreHigherPixels;
    private CheckBox checkBoxTRefIgnorePixelsVisualize;
    private Label labelTRefIgnoreHigherPixelsUnit;
    private TabPage tabPageReferencing;
    private Label labelTRefIgnorePixels;
    private Label labelTRefEmissivityLimits1;
    private Label labelTRefEmissivityLimits;
    private NumericUpDown numericUpDownTRefEmissivityMin;
    private NumericUpDown numericUpDownTRefEmissivityMax;
    private CheckBox checkBoxMeasColorsRange1BindToHiAlarm;
    private CheckBox checkBoxMeasColorsRange2BindToLoAlarm;
    private ComboBox comboBoxSubdirectory;
    private Label labelSubdirectory;
    private CheckBox checkBoxHoldFramesAfterBiasChange;
    private CheckBox checkBoxFlagForceAfterBiasChange;
    private Label labelHoldFramesWhileBiasChangeUnit;
    private NumericUpDown numericUpDownHoldFramesAfterBiasChange;
    private RadioButton radioButtonWebServer;
    private GroupBox groupBoxExtFlagSettings;
    private Button buttonExtFlagSettings;
    private CheckBox checkBoxVisualizer;
    private CheckBox checkBoxExcludeArea;
    private CheckBox checkBoxIncludeArea;
    private Label labelSpotExclusion;
    private CheckBox checkBoxHideMeasureArea;
    private Label labelStillImgResModeGenuine;
    private CheckBox checkBox_FastCapture;
    private Label FastCapture_pretriggerTimeLabel;
    private NumericUpDown numericUpDown_PretriggerTime;
    private Label labelTRefIgnorePixelsTempNote;
    private Label labelKeepTCompIfBelowNote;
    private Label FastCapture_Triggertimeinseclimit_valuelabel;
    private Label FastCapture_Triggertimeinseclimit_label;
    private Label labelKeepTRefIfBelowUnit;
    private NumericUpDown numericUpDownTRefKeepIfBelow;
    private CheckBox checkBoxTRefKeepIfBelow;
    private GroupBox groupBoxSuperArea;
    private CheckBox checkBoxSuperAreaHighlight;
    private Label labelSuperSelectedAreasSec;
    /// <summary>
    /// CheckedListBox.ItemCheck fires before the check state changes. Inside that handler
    /// GetItemChecked still returns the old state, and the new state is only available from
    /// ItemCheckEventArgs.NewValue.
    /// </summary>
    private CheckedListBox checkedListBoxSuperArea;
    private GroupBox FastCaptureGoupBox;
    private Label FastCapture_pretriggerTimeLabel_sec;
    /// <summary>
    /// A user can drag a scroll bar only up to Maximum - LargeChange + 1, although code may set
    /// Value anywhere in Minimum..Maximum and gets ArgumentOutOfRangeException outside it. For
    /// example, with Minimum 0, Maximum 100 and LargeChange 10, the thumb stops at 91.
    /// </summary>
    private HScrollBar FastCaptureScrollBar;
    private Label FastCapture_pretriggerTimeLabel_post;
    private GroupBox groupBoxTemperatureMode;
    private Label labelRecordingTimeLimit;
    private CheckBox checkBoxTemperatureMode;
    private NumericUpDown numericUpDownTRefIgnoreLowerPixels;
    private Label labelTRefIgnoreLowerPixelsUnit;
    private Label labelTRefIgnoreLowerPixelsTempUnit;
    private NumericUpDown numericUpDownTRefIgnoreLowerPixelsTemp;
    private CheckBox checkBoxTRefIgnoreLowerPixels;
    private Label labelTRefIgnorePixelsTemps;
    private GroupBox groupBoxTRefIgnorPixels;
    private CheckBox checkBoxStillImgSecondView;
    private GroupBox groupBoxDenoising;
    private ComboBox comboBoxDenoising;
    private Label labelDenoisingMode;
    private GroupBox groupBoxSerialReport;
    /// <summary>
    /// ListBox.Items grows by one entry per Add, and nothing in ListBox itself caps its size. Each
    /// Add repaints the list unless the additions are wrapped in BeginUpdate and EndUpdate.
    /// </summary>
    private ListBox listBoxSerialReport;
    /// <summary>
    /// This field is public, so code outside this class can read the limit directly. Value is a
    /// decimal, so an integer use needs an explicit conversion such as (int), which truncates
    /// toward zero; for example, 12.9 becomes 12.
    /// </summary>
    public NumericUpDown numericUpDownStopSerialReport;
    private Label labelStopLinesSerialReport;
    private Label labelStopSerialReport;
    private Button buttonSaveSerialReport;
    private Button buttonClearSerialReport;
    /// <summary>
    /// This field and numericUpDownStopSerialReport are the only serial-report controls declared
    /// public. The group box, list, labels and buttons stay private to this class.
    /// </summary>
    public CheckBox checkBoxScrollSerialReport;
    private Button buttonExtentSerialReport;
    private Label labelSerialReport;
    private CheckBox checkBoxIPCOnConfigChangedEvent;
    private Label labelPifTypeFixed;
    private CheckBox checkBoxWidenNarrowFormats;
    private CheckBox checkBoxStaggerMeasureAreas;
    private RadioButton radioButtonTempProfileRange_Local;
    private Label labelTemperatureModeHint;
    private GroupBox groupBoxSharpening;
    private CheckBox checkBoxEnableSharpening;

    /// <summary>
    /// Code running on this System.Threading.Thread must not touch WinForms controls directly,
    /// because controls belong to the thread that created their handles; it has to marshal through
    /// Control.Invoke or BeginInvoke. A Thread object can be started only once, and a second Start
    /// throws ThreadStateException.
    /// </summary>
    protected Thread threadPortnames;
    protected bool DoCheckUserFriendlyPortnames;
    protected bool comboBoxTempRefSourceLock;
    protected bool comboBoxHoldTriggerLock;
    protected Temperature.TUnit TemperatureUnit;
    /// <summary>
    /// This array of TabPage references is independent of tabControlMeasuring.TabPages. Adding
    /// pages to, or removing them from, that collection leaves the array unchanged, and the array
    /// stays null until allocated.
    /// </summary>
    protected TabPage[]  TabPages;
    /// <summary>
    /// This field is typed as a plain object, the kind of reference a lock statement takes. It is
    /// null until assigned, and locking on null throws ArgumentNullException, so it must be created
    /// before any lock uses it.
    /// </summary>
    protected object ScrollBarZoomLocker;
    /// <summary>
    /// GDI+ brushes implement IDisposable and hold native handles, so each brush created for this
    /// form needs Dispose when the form is done with it. A brush taken from the static Brushes
    /// class is shared and must not be disposed.
    /// </summary>
    protected Brush GrayBrush;
    protected Brush RedBrush;
    protected Brush GreenBrush;
    protected Brush ForeBrush;
    protected Brush WhiteBrush;
    protected Brush ListBoxBackBrush;

    private Label  labelArea;
    private Label  labelHysteresis;
    private Label  labelThreshold;
    private Label  labelHoldTime;
    private Label  labelAvgTime;
    private Label  labelOperand;
    private Label  labelSmartAvg;
    private Label  labelCombineTempsDistr;

    /// <summary>
    /// Disabling a GroupBox also disables every child control inside it. A child reports Enabled as
    /// false while its parent is disabled, and it returns to its own setting once the parent is
    /// enabled again.
    /// </summary>
    private GroupBox groupBoxRecordingTimer;
    private Button buttonTimerEventRemove;
    private Button buttonTimerEventAdd;
    /// <summary>
    /// SelectedIndex is -1 when no entry is selected, so any path that edits or removes the
    /// selected entry has to check for -1 before indexing Items. Removing an item can also change
    /// which entry is selected.
    /// </summary>
    private ListBox listBoxRecordingTimerEvents;
    private Button buttonTimerEventEdit;
    private CheckBox checkBoxUseBusAddress;
    private NumericUpDown numericUpDownBusAddress;
    private GroupBox groupBoxHistory;
    private CheckBox checkBoxHistoryReverseOrder;
    private Label labelPlayRateLimitation;
    private Label  labelFixedTAmb;
    private Label  labelFixedTransmissivity1;
    private Label  labelFixedEmissivity1;
    private Label  labelFixedTAmb1;
    private RadioButton radioButtonZoomOff;
    private RadioButton radioButtonZoomMax;
    private RadioButton radioButtonZoomUserDef;
    private HScrollBar hScrollBarZoomVert;
    private HScrollBar hScrollBarRotate;
    private HScrollBar hScrollBarZoomHorz;
    private GroupBox groupBoxClippedFormatPos;
    private NumericUpDown numericUpDownClippedFormatPosY;
    private Label labelClippedFormatPosY;
    private NumericUpDown numericUpDownClippedFormatPosX;
    private Label labelClippedFormatPosX;
    private Button buttonCalculatedAreaAdd;
    private GroupBox groupBoxCalculation;
    private Panel panelDynCtrls;
    private TextBox textBoxObjectName;
    private Label labelObjectName;
    private ComboBox comboBoxOperation;
    private Label  labelOperation;
    private Label labelOperation1;
    private Label labelCalculatedAreaAdd;
    private Label labelMeasureAreaAdd;
    private ComboBox comboBoxMeasureMode2;
    private NumericUpDown numericUpDownDistributionHi;
    private NumericUpDown numericUpDownDistributionLo;
    private Label labelDistr;
    private Label labelDistributionRangeUnit;
    private Panel panelButtons;
    private TableLayoutPanel tableLayoutPanelButtons;
    private Button  buttonBack;
    private GroupBox groupBoxAngleDependingEmiss;
    private Label labelRefPoint;
    private NumericUpDown numericUpDownRefPointY;
    private NumericUpDown numericUpDownNormalPointY;
    private Label labelNormalPoint;
    private NumericUpDown numericUpDownNormalPointX;
    private NumericUpDown numericUpDownRefPointX;
    private Label labelPointX;
    private Label labelPointY;
    private NumericUpDown numericUpDownRefPointFactor;
    private Label labelPointFact;
    private TextBox textBoxNormalPointFactor;
    private CheckBox checkBoxUseAngleDepEmiss;
    private GroupBox groupBoxPolygon;
    private ListBox listBoxPolygonPoints;
    private Button buttonPolygonPointAdd;
    private Button buttonPolygonPointDown;
    private Button buttonPolygonPointRemove;
    private Button buttonPolygonPointUp;
    private NumericUpDown numericUpDownPolygonX;
    private Label labelPolygonY;
    private NumericUpDown numericUpDownPolygonY;
    private Label labelPolygonX;
    private Button buttonPolygonMirrorVertical;
    private Button buttonPolygonTurnRight;
    private Button buttonPolygonTurnLeft;
    private Button buttonPolygonMirrorHorizontal;
    private Label labelPolygonTurn;
    private Label labelPolygonMirror;
    /// <summary>
    /// Besides AutoPopDelay, ShowAlways and IsBalloon are also set per ToolTip instance, not per
    /// control. Each control can carry one text in each of toolTip, toolTipLong and
    /// toolTipExtraLong at the same time.
    /// </summary>
    private ToolTip toolTipLong;
    private GroupBox groupBoxPlayingValues;
    private NumericUpDown numericUpDownPlayingTAmb;
    private NumericUpDown numericUpDownPlayingEmissivity;
    private CheckBox checkBoxPlayingTAmb;
    private CheckBox checkBoxPlayingEmissivity;
    private GroupBox groupBoxPlayingGeneral;
    private Button buttonTTDiagramMeasuringSettings;
    private CheckBox checkBoxHighSpeedTemps;
    private GroupBox groupBoxOther;
    private CheckBox checkBoxMeasureAreaEmissivity;
    private NumericUpDown numericUpDownMeasureAreaEmissivity;
    private Label labelFixedTransmissivity;
    private NumericUpDown numericUpDownTransmissivity;
    private NumericUpDown numericUpDownPlayingTransmissivity;
    private CheckBox checkBoxPlayingTransmissivity;
    private CheckBox checkBoxPlayingDisableTRef;
    private TabPage tabPageTrigRecSnap;
    private ComboBox comboBoxSnapshotFiletype;
    private GroupBox groupBoxRecordingTemplate;
    private TextBox textBoxRecordingTemplatePrefix;
    private Label labelRecordingTemplatePrefix;
    private Label labelRecordingTemplatePath;
    private TextBox textBoxRecordingTemplateSample;
    private Label labelRecordingTemplate;
    private TextBox textBoxRecordingTemplatePath;
    private Button buttonBrowseRecordingTemplate;
    private CheckBox checkBoxHistoryIgnoreLastSnapshot;
    private Label labelSnapshotFiletype;
    private Label labelHistoryCount;
    private Label labelHistoryViewerInstanceLayoutMode;
    private ComboBox comboBoxHistoryViewerInstanceLayoutMode;
    private NumericUpDown numericUpDownHistoryCount;
    private CheckBox checkBoxTrigSnapshotsToMRUList;
    private CheckBox checkBoxAutoApply;
    /// <summary>
    /// Whether a click on buttonApply, buttonCancel or buttonOK also closes the form depends on its
    /// Button.DialogResult. When that is set on a form shown modally, the click closes the form and
    /// ShowDialog returns that value.
    /// </summary>
    private Button buttonApply;
    private Button buttonCancel;
    private Button buttonOK;
    private Label labelProfile1;
    private Label  labelTempProfileP2;
    private CheckBox  checkBoxShowTempProfile2InDiagramV;
    private CheckBox  checkBoxShowTempProfile2InDiagramH;
    private NumericUpDown numericUpDownTempProfile1P2X;
    private CheckBox  checkBoxShowTempProfile1InDiagramV;
    private CheckBox  checkBoxShowTempProfile1InDiagramH;
    private NumericUpDown numericUpDownTempProfile1P2Y;
    private Label  labelShowTempProfileInDiagramV;
    private Label  labelShowTempProfileInDiagramH;
    private Label  labelTempProfileP2X;
    private NumericUpDown numericUpDownTempProfile2P1Y;
    private Label  labelTempProfileP2Y;
    private NumericUpDown numericUpDownTempProfile2P1X;
    private Label  labelTempProfileP1;
    private NumericUpDown numericUpDownTempProfile2P2Y;
    private Label labelShowTempProfile;
    private NumericUpDown numericUpDownTempProfile2P2X;
    private Label labelProfile2;
    private CheckBox checkBoxShowTempProfileGripperLabels;
    private NumericUpDown numericUpDownTempProfile1P1X;
    private CheckBox checkBoxShowTempProfileGrippers;
    private NumericUpDown numericUpDownTempProfile1P1Y;
    private CheckBox checkBoxShowTempProfile2;
    private Label  labelTempProfileP1X;
    private CheckBox checkBoxShowTempProfile1;
    private Label  labelTempProfileP1Y;
    private TabPage tabPageHistogram;
    private GroupBox groupBoxHistogramRangeY;
    private RadioButton radioButtonHistogramRangeY_Manual;
    private Label labelHistogramMaxRangeY;
    private Label labelHistogramMinRangeY;
    private NumericUpDown numericUpDownHistogramMaxRangeY;
    private NumericUpDown numericUpDownHistogramMinRangeY;
    private RadioButton radioButtonHistogramRangeY_Auto;
    private CheckBox checkBoxHistogramUsePaletteColors;
    private CheckBox checkBoxHistogramDisplayMeanSigma;
    private NumericUpDown numericUpDownHistogramStepSize;
    private Label labelHistogramStepSize;
    private CheckBox checkBoxHistogramDisplayCurrent;
    private GroupBox groupBoxHistogramRangeX;
    private Label labelHistogramMaxRangeX;
    private Label labelHistogramMinRangeX;
    private NumericUpDown numericUpDownHistogramMaxRangeX;
    private NumericUpDown numericUpDownHistogramMinRangeX;
    private RadioButton radioButtonHistogramRangeX_Manual;
    private RadioButton radioButtonHistogramRangeX_Auto;
    private GroupBox groupBoxTempRef;
    private Label labelFixedTempRef;
    private NumericUpDown numericUpDownFixedTempRef;
    private ComboBox comboBoxTempRefMObj;
    private ComboBox comboBoxTempRefFitMode;
    /// <summary>
    /// ComboBox raises SelectedIndexChanged from code assignments as well as from user picks. A
    /// bool set around programmatic updates, like the protected comboBoxTempRefSourceLock, lets a
    /// handler tell the two apart.
    /// </summary>
    private ComboBox comboBoxTempRefSource;
    private Label labelTempRefMObj;
    private Label labelTempRefFitMode;
    private Label labelTempRefSource;
    private GroupBox groupBoxTempRange;
    private ComboBox comboBoxTempRange;
    private NumericUpDown numericUpDownFixedTAmb;
    private CheckBox checkBoxFixedTAmb;
    private GroupBox groupBoxFixedRadiometricValues;
    private Label labelFixedEmissivity;
    private NumericUpDown numericUpDownEmissivity;
    private GroupBox groupBoxFlag;
    private Label labelFlagMaxIntervalUnit;
    private Label labelFlagMinIntervalUnit;
    private NumericUpDown numericUpDownMaxInterval;
    private NumericUpDown numericUpDownMinInterval;
    private CheckBox checkBoxFlagMaxInterval;
    private CheckBox checkBoxFlagMinInterval;
    private CheckBox checkBoxFlagAutomatic;
    private GroupBox groupBoxOptics;
    private ComboBox comboBoxOptics;
    private Label labelFixedOptics;
    private Label labelFixedOptics1;
    private RadioButton radioButtonFlagUseWhileRecordingSmart;
    private RadioButton radioButtonFlagUseWhileRecordingAvoid;
    private RadioButton radioButtonFlagUseWhileRecordingUse;
    private GroupBox groupBoxRecordingFramerate;
    private Label labelRecordingFramerate;
    private Label labelRecordingExtAvgTime;
    private Label labelRecordingFrameReducingMode;
    private ComboBox comboBoxRecordingReduceMode;
    private NumericUpDown numericUpDownRecordingFramerate;
    private Label labelRecordingFramerateUnit;
    private NumericUpDown numericUpDownRecordingExtAvgTime;
    private Label labelRecordingExtAvgTimeUnit;
    private CheckBox checkBoxPlayAfterStop;
    private CheckBox checkBoxSaveAfterStop;
    private Label labelTimelimitUnit;
    private NumericUpDown numericUpDownTimelimit;
    private CheckBox checkBoxRadiometric;
    private CheckBox checkBoxTimelimit;
    private DoubleTrackbar.DoubleTrackbarControl doubleTrackbarMeasColorsRangeMid;
    private DoubleTrackbar.DoubleTrackbarControl doubleTrackbarMeasColorsRangeLow;
    private DoubleTrackbar.DoubleTrackbarControl doubleTrackbarMeasColorsRangeHigh;
    private Button buttonMeasColorsRangeLowCol;
    private Button buttonMeasColorsRangeMidCol;
    private Button buttonMeasColorsRangeHighCol;
    private ComboBox comboBoxMeasColorsRangeLowPal;
    private ComboBox comboBoxMeasColorsRangeMidPal;
    private ComboBox comboBoxMeasColorsRangeHighPal;
    /// <summary>
    /// Assigning a new Image to a PictureBox does not dispose the previous one. The old bitmap
    /// stays alive and holds its GDI+ resources until whoever created it disposes it.
    /// </summary>
    private PictureBox pictureBoxMeasColorsRangeLow;
    private PictureBox pictureBoxMeasColorsRangeMid;
    private PictureBox pictureBoxMeasColorsRangeHigh;
    private Panel panelMeasColorsRangeLowMode;
    private RadioButton radioButtonMeasColorsRangeLowModePalExt;
    private RadioButton radioButtonMeasColorsRangeLowModePal;
    private RadioButton radioButtonMeasColorsRangeLowModeCol;
    private RadioButton radioButtonMeasColorsRangeLowModeOff;
    private Panel panelMeasColorsRangeMidMode;
    private RadioButton radioButtonMeasColorsRangeMidModePalExt;
    private RadioButton radioButtonMeasColorsRangeMidModePal;
    private RadioButton radioButtonMeasColorsRangeMidModeCol;
    private RadioButton radioButtonMeasColorsRangeMidModeOff;
    private Panel panelMeasColorsRangeHighMode;
    private RadioButton radioButtonMeasColorsRangeHighModePalExt;
    private RadioButton radioButtonMeasColorsRangeHighModePal;
    private RadioButton radioButtonMeasColorsRangeHighModeCol;
    private RadioButton radioButtonMeasColorsRangeHighModeOff;
    private NumericUpDown numericUpDownMeasColorsRange2;
    private NumericUpDown numericUpDownMeasColorsRange1;
    private Label labelMeasColorsRangeLow;
    private Label labelMeasColorsRangeMid;
    private Label labelMeasColorsRangeMode;
    private Label labelMeasColorsRangeThreshold;
    private Label labelMeasColorsRange;
    private Label labelMeasColorsRangeHigh;
    private Button buttonAlarmsConfig;
    private TableLayoutPanel tableLayoutPanelAlarms;
    private Label labelAlarmToPIF;
    private Label labelAlarmsTempAlarmHi;
    private Label labelAlarm;
    private Label labelShowGraphBar;
    private Label labelAlarmsTempAlarms;
    private Label labelAlarmsTempAlarmLo;
    private Label labelAlarmsTempMax;
    private Label labelAlarmsTemps;
    private Label labelAlarmsTempMin;
    private Label labelAlarmsMeasureArea;
    private GroupBox groupBoxFlagWhileRecording;
    private NumericUpDown numericUpDownIPCFrameBuffers;
    private Label labelIPCFrameBuffers;
    private TableLayoutPanel tableLayoutPanelMeasureAreaShowName;
    private Label labelMeasureAreaShowName;
    private ToolTip toolTip;
    private CheckBox checkBoxShowMeasureAreaName;
    private Panel panelMASN05;
    private Panel panelMASN01;
    private Panel panelMASN02;
    private Panel panelMASN03;
    private Panel panelMASN04;
    private Panel panelMASN06;
    private Panel panelMASN07;
    private Panel panelMASN08;
    private Panel panelMASN09;
    private Panel panelMASN10;
    private Panel panelMASN11;
    private Panel panelMASN12;
    private Panel panelMASN00;
    private CheckBox checkBoxApplicationTitleRevisionName;
    private CheckBox checkBoxApplicationTitleInstanceName;
    private GroupBox groupBoxVideoFormats;
    private ComboBox comboBoxVideoFormats;
    private Label labelVideoFormatVis;
    private Label labelVideoFormatIR;
    private NumericUpDown numericUpDownMeasColorsRangeHighAlpha;
    private NumericUpDown numericUpDownMeasColorsRangeLowAlpha;
    private NumericUpDown numericUpDownMeasColorsRangeMidAlpha;
    private Label labelMeasColorsRangeLowAlpha;
    private Label labelMeasColorsRangeMidAlpha;
    private Label labelMeasColorsRangeHighAlpha;
    private NumericUpDown numericUpDownPaletteAlpha;
    private Label labelPaletteAlpha;
    private GroupBox groupBoxRecordingGeneral;
    private GroupBox groupBoxMeasColorsExtended;
    private GroupBox groupBoxDeviceStart;
    private CheckBox checkBoxConnectToSerNo;
    private TextBox textBoxConnectToSerNo;
    private Button buttonPickCurrentSerNo;
    private GroupBox groupBoxChipTemp;
    private RadioButton radioButtonChipTempFixed;
    private RadioButton radioButtonChipTempAuto;
    private NumericUpDown numericUpDownChipTempFixedValue;
    private NumericUpDown numericUpDown1;
    private CheckBox checkBoxIPCUseTimeout;
    private NumericUpDown numericUpDownIPCTimeout;
    private CheckBox checkBoxFusion;
    private CheckBox checkBoxUseVisible;
    private Label labelEstFileSize;
    private Label labelEstimatedFileSize;
    private GroupBox groupBoxHistogramSource;
    private ComboBox comboBoxHistogramSourceMObj;
    private RadioButton radioButtonHistogramSourceWholeImage;
    private RadioButton radioButtonHistogramSourceMObj;
    private CheckBox checkBoxHistogramDisplaySource;
    private CheckBox checkBox2;
    private Label labelTTDiagramInitialTime;
    private GroupBox groupBoxTTDiagramWhilePlaying;
    private RadioButton radioTTDiagramPlayingMaxTime;
    private RadioButton radioButtonChipTempStd;
    private RadioButton radioTTDiagramPlayingInitTime;
    private CheckBox checkBoxEnableHighResolutionTemps;
    private GroupBox groupBoxPaletteFocus;
    private RadioButton radioButtonPaletteFocusLowRange;
    private RadioButton radioButtonPaletteFocusMidRange;
    private RadioButton radioButtonPaletteFocusHighRange;
    private RadioButton radioButtonPaletteFocusStandard;
    private GroupBox groupBoxVisibleCam;
    private CheckBox checkBoxAntiFlicker;
    private GroupBox groupBoxRecordingMode;
    private RadioButton radioButtonRecordingModeSnapshot;
    private RadioButton radioButtonRecordingModeVideo;
    private GroupBox groupBoxTimerControlledSnapshots;
    private Label labelSnapshotTimerInterval;
    private NumericUpDown numericUpDownSnapshotTimerInterval;
    private Label labelSnapshotTimerIntervalUnit;
    private Label labelSnapshotCountLimit;
    private NumericUpDown numericUpDownSnapshotCountLimit;
    private Label labelSnapTotalTime;
    private Label labelSnapshotTotalTime;
    private CheckBox checkBoxTimerControlledSnapshotsDisableNotifier;
    private Label labelSnapshotTimerInterval1;
    private CheckBox checkBoxHistoryShowVisible;
    private Label labelSnapTotalTimeUnit;
    private GroupBox groupBoxFilenameManualTriggerdRecording;
    private RadioButton radioButtonRecordingFilenameTemplate;
    private RadioButton radioButtonRecordingFilenameDialog;
    private CheckBox checkBoxProprietaryPIF;
    private Label labelHistogramStepSizeUnit;
    private CheckBox checkBoxHistogramDisplayValues;
    private GroupBox groupBoxHistogramGeneral;
    private Label labelHistogramDisplay;
    private GroupBox groupBoxImageInformationColors;
    private Label labelImgInfoColorsGeneral;
    private Button buttonImgInfoColorsGeneral;
    private Button buttonImgInfoColorsColdspotContrast;
    private Button buttonImgInfoColorsHotspotContrast;
    private Button buttonImgInfoColorsNormalContrast;
    private Button buttonImgInfoColorsGeneralContrast;
    private Button buttonImgInfoColorsColdspot;
    private Button buttonImgInfoColorsHotspot;
    private Button buttonImgInfoColorsNormal;
    private Label labelImgInfoColorsColdspot;
    private Label labelImgInfoColorsHotspot;
    private Label labelImgInfoColorsNormal;
    private CheckBox checkBoxImgInfoColorsContrast;
    private CheckBox checkBoxImgInfoColorsAltSpot;
    private Label labelImgInfoColorsStandard;
    private Label labelAlarmsTempPreAlarmHi;
    private Label labelAlarmsTempPreAlarms;
    private Label labelAlarmsTempPreAlarmLo;
    private CheckBox checkBoxShowTempProfileAlarms;
    private CheckBox checkBoxShowTempProfilePreAlarms;
    private CheckBox checkBoxUseTempProfileAlarmColors;
    private Label labelAlarmAppl;
    /// <summary>
    /// TabControl raises Selecting before the visible page changes, and setting
    /// TabControlCancelEventArgs.Cancel there keeps the current page. SelectedIndexChanged fires
    /// only after the switch, when SelectedTab already refers to the new page.
    /// </summary>
    private TabControl tabControlMeasuring;
    private TabPage tabPageMeasureAreas;
    private TabPage tabPageTempProfiles;
    private CheckBox checkBoxShowMeasureAreaGripperLabels;
    private ListBox listBoxMeasureAreas;
    private CheckBox checkBoxShowMeasureAreaGrippers;
    private Button buttonMeasureAreaAdd;
    private Button buttonMeasureAreaUp;
    private CheckBox checkBoxShowMeasureArea;
    private Button buttonMeasureAreaRemove;
    private Button buttonMeasureAreaDown;
    private Button buttonMeasureAreaStandard;
    private GroupBox groupBoxMeasureArea;
    private CheckBox checkBoxBindToTempProfile;
    private TextBox textBoxMeasureAreaName;
    private Label labelMeasureAreaMode;
    private Label labelMeasureAreaName;
    private ComboBox comboBoxMeasureMode;
    private GroupBox groupBoxBoundPosition;
    private NumericUpDown numericUpDownAtProfileSizeMin;
    private NumericUpDown numericUpDownAtProfileSize;
    private NumericUpDown numericUpDownAtProfileLoc;
    private Label labelAtProfileSizeMin;
    private Label labelAtProfileLoc;
    private Label labelAtProfilePos;
    private RadioButton radioButtonBindToProfile2;
    private RadioButton radioButtonBindToProfile1;
    private GroupBox groupBoxFreePosition;
    private Label labelLocation;
    private Label labelMeasureSize;
    private NumericUpDown numericUpDownSizeX;
    private NumericUpDown numericUpDownSizeY;
    private Label labelMeasureSizeX;
    private Button buttonSizeStandard;
    private Label labelMeasureSizeY;
    private Button buttonLocCenter;
    private NumericUpDown numericUpDownLocX;
    private Label labelMeasureLocY;
    private NumericUpDown numericUpDownLocY;
    private Label labelMeasureLocX;
    private Button buttonBindMeasureAreasToProfile;
    private GroupBox groupBoxTempProfileRange;
    private Label labelTempProfileMaxRange;
    private Label labelTempProfileMinRange;
    private NumericUpDown numericUpDownTempProfileMaxRange;
    private NumericUpDown numericUpDownTempProfileMinRange;
    private RadioButton radioButtonTempProfileRange_Manual;
    private RadioButton radioButtonTempProfileRange_Global;
    private CheckBox checkBoxColdSpot;
    private CheckBox checkBoxHotSpot;
    private TabPage tabPageGeneral;
    private TabPage tabPageDevice;
    private TabPage tabPageDevicePIF;
    private TabPage tabPageRecording;
    private GroupBox groupBoxPalette;
    private PictureBox pictureBoxPalette;
    private ComboBox comboBoxPalette;
    private GroupBox groupBoxMirror;
    private CheckBox checkBoxMirrorVert;
    private CheckBox checkBoxMirrorHorz;
    private CheckBox checkBoxKeepAspectRatio;
    private TabPage tabPagePlaying;
    private TabPage tabPageSnapshots;
    private CheckBox checkBoxPlayInfinite;
    private Label labelPlayRateUnit;
    private NumericUpDown numericUpDownPlayRate;
    private CheckBox checkBoxPlayRate;
    private GroupBox groupBoxStillImages;
    private CheckBox checkBoxStillImgDrawOvl;
    private TabPage tabPageMeasColors;
    /// <summary>
    /// ColorDialog.ShowDialog returns DialogResult.OK only when the user confirms a choice. On
    /// Cancel, the Color property keeps its previous value, so the result must be checked before
    /// Color is read.
    /// </summary>
    private ColorDialog colorDialog;
    private TabPage tabPageAlarms;
    private NumericUpDown numericUpDown2;
    /// <summary>
    /// Through the using alias this is a System.Windows.Forms.Timer. Its Tick is raised on the UI
    /// thread through the message loop, so handlers can touch controls directly, but a handler that
    /// blocks also freezes the form. Ticks stop while Enabled is false and resume from a full
    /// Interval after Start.
    /// </summary>
    private Timer timerAutoApply;
    private ImageList imageListRotate;
    private TabPage tabPageArranging;
    private GroupBox groupBoxArangeUserDef;
    private TextBox textBoxArrangeUserDefResultingSize;
    private Label labelArrangeFilename;
    private Label labelArrangeUserDefResultingSize;
    private TextBox textBoxArrangeFilename;
    private Button buttonBrowseArrangeFilename;
    private CheckBox checkBoxArrangeUserDef;
    private GroupBox groupBoxZoom;
    private NumericUpDown numericUpDownZoomRight;
    private NumericUpDown numericUpDownZoomBottom;
    private Label labelZoomRight;
    private Label labelZoomBottom;
    private NumericUpDown numericUpDownZoomLeft;
    private Label labelZoomTop;
    private NumericUpDown numericUpDownZoomTop;
    private Label labelZoomLeft;
    private GroupBox groupBoxRotate;
    private TextBox textBoxRotateZoomResultingSize;
    private Label labelRotateResultingSize;
    private NumericUpDown numericUpDownRotateUserDef;
    private RadioButton radioButtonRotateACWVertDia;
    private RadioButton radioButtonRotate180;
    private RadioButton radioButtonRotateACWHorzDia;
    private RadioButton radioButtonRotateACW90;
    private RadioButton radioButtonRotateCWVertDia;
    private RadioButton radioButtonRotateCW90;
    private RadioButton radioButtonRotateCWHorzDia;
    private RadioButton radioButtonRotateUserDef;
    private RadioButton radioButtonRotateOff;
    private ComboBox comboBoxZoomRectMObj;
    private Label labelZoomRect;
    private MenuStrip menuStrip1;
    private ToolStripMenuItem zoomRectToolStripMenuItem;
    private ToolStripMenuItem area1ToolStripMenuItem;
    private CheckBox checkBox1;
    private GroupBox groupBoxTempProfileCurve;
    private RadioButton radioButtonTempProfileCurveAssign;
    private RadioButton radioButtonTempProfileCurveFull;
    private CheckBox checkBoxPlaySelectionOnly;
    private GroupBox groupBoxApplicationTitle;
    private TextBox textBoxApplicationTitle;
    private RadioButton radioButtonApplicationTitleUserdef;
    private RadioButton radioButtonApplicationTitleDefault;
    private CheckBox checkBoxPreventScreensaver;
    private GroupBox groupBoxDisplayFrameReducer;
    private ComboBox comboBoxDisplayReduceMode;
    private ComboBox comboBox1;
    private NumericUpDown numericUpDownDisplayExtAvgPercentage;
    private NumericUpDown numericUpDownDisplayFramerate;
    private Label labelDisplayExtAvgPercentageUnit;
    private Label labelDisplayExtAvgPercentage;
    private Label labelDisplayFramerateUnit;
    private Label labelDisplayFramerate;
    private Label labelDisplayReduceMode;
    private GroupBox groupBoxFilenameManualTriggerdSnapshots;
    private RadioButton radioButtonSnapshotFilenameTemplate;
    private RadioButton radioButtonSnapshotFilenameDialog;
    private TabPage tabPageTTDiagram;
    private Label labelTTDiagramShowName;
    private TableLayoutPanel tableLayoutPanelTTDiagram;
    private Label labelTTDiagramPenColor;
    private Label labelTTDiagramPenWidth;
    private Label labelTTDiagramRange;
    private Label labelTTDiagramShowGraph;
    private Label labelTTDiagramMeasureAreas;
    private Label labelTTDiagramPen;
    private Label labelTTDiagramShow;
    private GroupBox groupBoxTTDiagramInitialTime;
    private NumericUpDown numericUpDownTTDiagramInitialTime;
    private CheckBox checkBoxTTDiagramInitialTimeEqualVideoLen;
    private Label labelTTDiagramInitialTimeUnit;
    private GroupBox groupBoxTempRangeSelection;
    private Label labelTempRangeMax;
    private Label labelTempRangeMin;
    private NumericUpDown numericUpDownTempRangeMax;
    private NumericUpDown numericUpDownTempRangeMin;
    private RadioButton radioButtonTempRangeManual;
    private RadioButton radioButtonTempRangeMinMax;
    private RadioButton radioButtonTempRange3Sigma;
    private RadioButton radioButtonTempRange1Sigma;
    private TabPage tabPageExtMeas;
    private GroupBox groupBoxRelativeTemps;
    private CheckBox checkBoxUseRelTempsRangeMax;
    private CheckBox checkBoxUseRelTempsSpotsMax;
    private CheckBox checkBoxUseRelTempsAreasMax;
    private CheckBox checkBoxUseRelTempsRangeMin;
    private CheckBox checkBoxUseRelTempsSpotsMin;
    private CheckBox checkBoxUseRelTempsAreasMin;
    private Label labelRelTempsMax;
    private NumericUpDown numericUpDownRelTempsMax;
    private Label labelUseRelTempsRange;
    private Label labelUseRelTempsSpots;
    private Label labelRelTemps;
    private Label labelUseRelTempsAreas;
    private Label labelRelTempsMin;
    private NumericUpDown numericUpDownRelTempsMin;
    private GroupBox groupBoxOptimization;
    private GroupBox groupBoxTempRecFile;
    private TextBox textBoxTempRecFile;
    private Button buttonBrowseTempRecFile;
    private TabPage tabPageExtComm;
    private GroupBox groupBoxEnableIPC;
    private ComboBox comboBoxIPCFrameMode;
    private Label labelIPCFrameMode;
    private GroupBox groupBoxExtCommMode;
    private RadioButton radioButtonExtCommCOM;
    private RadioButton radioButtonExtCommIPC;
    private RadioButton radioButtonExtCommOff;
    private GroupBox groupBoxComport;
    private ComboBox comboBoxBaudrate;
    private ComboBox comboBoxComport;
    private Label labelBaudrate;
    private Label labelComport;
    private TabPage tabPageCaptureScreen;
    private TabPage tabPageExtendedLayout;

    // ReSharper restore UnassignedReadonlyField

    #endregion

    private System.ComponentModel.IContainer components;
    private FilterGraph.TDordeLioFilterGraph ImagerFG;
    private ConfigAppl.Config Appl;
    private ConfigConf.Config Conf;
    private ConfigCali.Config Cali;
    /// <summary>
    /// A ToolStripComboBox hosts a regular ComboBox, which is reachable through its ComboBox
    /// property. Its Items, SelectedIndex and SelectedIndexChanged behave the same way as on the
    /// form's other combo boxes.
    /// </summary>
    private ToolStripComboBox LayoutsComboBox;
    private Units units;
    private ConfigConf.MeasuringObjects Objects;
    /// <summary>
    /// This index starts at 0, which is a valid index of a first item, rather than the -1 that
    /// ListBox and ComboBox use for no selection. Until it is assigned, it therefore reads as if
    /// the first entry were selected.
    /// </summary>
    private int SelAreaIndex;
    /// <summary>
    /// The remembered combo box indices here, like listBoxMeasureAreas_LastHoveredIndex below, also
    /// start at 0 instead of -1. Restoring one of them into an empty ComboBox, whose only valid
    /// SelectedIndex is -1, throws ArgumentOutOfRangeException.
    /// </summary>
    private int comboBoxDisplayReduceMode_LastItemIndex;
    private int comboBoxTempRefMObj_LastItemIndex;
    private int comboBoxHistogramSourceMObj_LastItemIndex;
    private int comboBoxVideoFormats_LastItemIndex;

    /// <summary>
    /// All three ints start at 0, so until they are assigned they compare equal to each other and
    /// to index 0.
    /// </summary>
    private int StandardMeasuringObject;
    private int HotSpotObject;
    private int ColdSpotObject;
    private string FlagBoxTitle;
    private int EmissivityTop;
    private int TAmbTop;
    private List<ControlTriple> ControlTriples; // 3 controls for each measurement object
    private List<ControlTriple> ControlTriplesAlarms; // 3 controls for each alarm
    private List<ControlTriple> ControlTriplesTTDiagram; // 3 controls for each measurement object
    /// <summary>
    /// Size is a struct, so these three fields never hold null; they start as 0 x 0, equal to
    /// Size.Empty. The == operator compares Width and Height, so a stored value compares equal to a
    /// new one of the same dimensions.
    /// </summary>
    private Size EffectiveResolutionIR;
    private Size SourceResolutionIR;
    private Size Last_Resolution;
    private bool LimitFramerate;
    private bool IsLinescannerSightingView;
    private bool EnableSkipWithVisCam;
    private ConfigConf.ExtColorsSection ExtColors;
    /// <summary>
    /// These fields are public and carry no property logic, so callers can set them with no
    /// notification to this form. Code that depends on them sees only the value they hold at the
    /// moment it reads them.
    /// </summary>
    public bool DontEnable;
    public bool DontEnable_DuringFillDialog;
    public bool DontEarnArea;
    public bool DontEarnClippingFormatPosition;
    public bool AllowAutonomousMode;
    public int Enable_Zoom;
    /// <summary>
    /// The collection expression [] creates a new empty List&lt;string&gt; for each instance, so
    /// the list is not null after construction. Because the field is public, other classes can add
    /// to the list or replace it outright.
    /// </summary>
    public List<string> deviceTypesNames = [];
    /// <summary>
    /// These bools start as false. A flag set before code changes a control and cleared afterwards
    /// lets that control's change handler return early, since CheckBox, ComboBox and NumericUpDown
    /// raise their change events for programmatic updates too.
    /// </summary>
    private bool LockEarnExtColors;
    private bool LockEarnPIF;
    private bool LockNumericUpDown;
    private bool LockComboBox;
    private bool LockCheckBox;
    /// <summary>
    /// These three arrays are null until allocated, and each has a fixed length once created. Code
    /// that fills them in parallel must index all three with the same bound to avoid
    /// IndexOutOfRangeException.
    /// </summary>
    private ComboBox[] comboBoxOperands;
    private NumericUpDown[] numericUpDownParams;
    private CheckBox[] checkBoxOptions;
    /// <summary>
    /// As a static field, OpText is shared by every FormMeasuring instance, so an assignment from
    /// one instance is visible to all of them. It stays null until first assigned.
    /// </summary>
    private static string[] OpText;
    private int ctrlCount;
    private int comboBoxOperation_LastValidIndex;
    private int listBoxMeasureAreas_LastHoveredIndex;
    private int comboBoxMeasureMode_LastValidIndex;
    /// <summary>
    /// Font objects are immutable and implement IDisposable. A bold variant is therefore a separate
    /// Font, for example new Font(baseFont, FontStyle.Bold), and each Font created for this form
    /// needs its own Dispose.
    /// </summary>
    private Font BoldFont;
    private Font WingdingsFont;
    private bool UseExternalProbeForReferencing;
    private int StandardRowHeight_tlpAlarms;
    private int StandardRowHeight_tlpAlarms1;
    private int StandardRowHeight_tlpAlarms2;
    private int StandardRowHeight_tlpTTDiagram;
    private int StandardRowHeight_tlpTTDiagram1;
    private int StandardRowHeight_tlpTTDiagram2;
    private int StandardRowHeight_tlpPifs;
    private int StandardRowHeight_tlpPifs1;
    private int StandardRowHeight_Offset;
    /// <summary>
    /// Pen, like the brushes above, wraps a native GDI+ object and implements IDisposable. A pen
    /// kept in a field for repeated drawing lives until it is disposed.
    /// </summary>
    private Pen PenSeparator;
    private TableLayoutPanel currTableLayoutPanel;
    private TabPage OldSelectedTab;
    private int[] Count;
    private int TextWidthIR;
    private int TextWidthIRVis;
    private Range AbsoltueTemperatureRange;
    /// <summary>
    /// Keeping a handler delegate in a field lets the same instance be passed to both += and -=.
    /// The -= operator removes a handler only when it receives an equal delegate, so removing a
    /// freshly written lambda leaves the original one subscribed.
    /// </summary>
    private EventHandler changedHandler;
    private PolygonPointSelectedEventHandler polygonPointSelectedHandler;
    private FilterGraph.OnDebugTextEventHandler2 debugTextHandler;
    private BoolEventHandler boolHandler;

    /// <summary>
    /// ResourceManager.GetString returns null when the named resource is absent from every culture
    /// searched, and it throws MissingManifestResourceException when no resource set can be found
    /// at all. Because this field is public, other classes can share this instance.
    /// </summary>
    public ResourceManager rm;
    public bool IsDebug;
    public bool IsAngleDepEmiss;
    public bool IsMergedInstance;
    public bool ArrangedResolutionDirty;
}
