/*
 * Holds the fields, constructor and disposal logic for a Windows Forms dialog that edits
 * linescanner settings, derived from FormImagerOptions. The constructor stores the application,
 * configuration and calibration settings, the effective values, the unit provider and the filter
 * graph in private fields. It then builds the controls through InitializeComponent and adds the
 * chosen temperature unit to several captions. If construction throws, the partly built form is
 * disposed before the exception is rethrown. Dispose releases the designer component container and
 * then defers to the base form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DordeLio;
using DordeLio.ConfigConf;
using DordeLio.ConfigCali;
using DordeLio.ConfigAppl;
using ExtNumericUpDown;

namespace DordeLio
{
	public partial class FormConfigLinescanner : FormImagerOptions
	{
		/// <summary>
		/// Control references from here down are only declared in this part of the class; the
		/// constructor reads them only after InitializeComponent, which means they are expected to
		/// exist by then.
		/// </summary>
		private Button buttonApply;
		private Button buttonCancel;
		private Button buttonOK;
		private GroupBox groupBoxSourceDirection;
		private RadioButton radioButtonSrcBottomUp;
		private RadioButton radioButtonSrcTopDown;
		private GroupBox groupBoxSourceLines;
		private Label labelSrcLastRow;
		private Label labelSrcFirstRow;
		private NumericUpDown numericUpDownSrcLastLine;
		private NumericUpDown numericUpDownSrcFirstLine;
		private RadioButton radioButtonSrcRightToLeft;
		private RadioButton radioButtonSrcLeftToRight;
		private GroupBox groupBoxPresentationDirection;
		private RadioButton radioButtonDstRightToLeft;
		private RadioButton radioButtonDstBottomUp;
		private RadioButton radioButtonDstLeftToRight;
		private RadioButton radioButtonDstTopDown;
		private CheckBox checkBoxEnable;
		private Label labelScanTime;
		private GroupBox groupBoxMode;
		private RadioButton radioButtonModeContinuous;
		private RadioButton radioButtonModeExternalTriggered;
		private CheckBox checkBoxHistoryTimeAutoSync;
		private CheckBox checkBoxKeepAspectRatio;
		private TabControl tabControlLinescanner;
		private TabPage tabPageGeneral;
		private TabPage tabPageSource;
		private TabPage tabPagePresentation;
		private RadioButton radioButtonModeSelfTriggered;
		private TabPage tabPageSnapshots;
		private GroupBox groupBoxAutoSnapshots;
		private CheckBox checkBoxSnapshotsWithCompleteLinescansOnly;
		private CheckBox checkBoxAutoSnapshot;
		private NumericUpDown numericUpDownAutoSnapshot;
		private GroupBox groupBoxSelfTriggerThresholds;
		private CheckBox checkBoxSelfTriggerThresholdMax;
		private CheckBox checkBoxSelfTriggerThresholdMin;
		private NumericUpDown numericUpDownSelfTriggerRight;
		private NumericUpDown numericUpDownSelfTriggerBottom;
		private Label labelSelfTriggerRight;
		private Label labelSelfTriggerBottom;
		private NumericUpDown numericUpDownSelfTriggerLeft;
		private Label labelSelfTriggerTop;
		private NumericUpDown numericUpDownSelfTriggerTop;
		private Label labelSelfTriggerLeft;
		private NumericUpDown numericUpDownSelfTriggerThresholdMin;
		private NumericUpDown numericUpDownSelfTriggerThresholdMax;
		private NumericUpDown numericUpDown4;
		private NumericUpDown numericUpDown5;
		private NumericUpDown numericUpDownZoomRight;
		private NumericUpDown numericUpDownZoomBottom;
		private Label labelZoomRight;
		private Label labelZoomBottom;
		private NumericUpDown numericUpDownZoomLeft;
		private Label labelZoomTop;
		private NumericUpDown numericUpDownZoomTop;
		private Label labelZoomLeft;
		private Label label3;
		private Label label4;
		private GroupBox groupBoxSelfTriggerArea;
		private GroupBox groupBoxSelfTriggerRect;
		private Label labelSrcLastCol;
		private Label labelSrcFirstCol;
		private Label labelSelfTriggerHoldoffTime;
		private NumericUpDown numericUpDownSelfTriggerHoldoffTime;
		private GroupBox groupBoxFlagOperation;
		private CheckBox checkBoxFlagAvoidDuringScan;
		private CheckBox checkBoxFlagForceAfterScan;
		private Label labelHistoryLinerate;
		private CheckBox checkBoxAutoApply;
		/// <summary>
		/// Named with its full type because a timer type is declared in more than one .NET
		/// namespace.
		/// </summary>
		private System.Windows.Forms.Timer timerAutoApply;
		private GroupBox groupBoxExtTriggerOptions;
		private CheckBox checkBoxExtTriggerAvoidRetrigger;
		private CheckBox checkBoxSightingView;
		private TabPage tabPageSightingView;
		private GroupBox groupBoxSightingView;
		private CheckBox checkBoxAltTempRangeSV;
		private ComboBox comboBoxAltTempRangeSV;
		private CheckBox checkBoxShowSourceLinesRect;
		private CheckBox checkBoxShowSelfTriggerRect;
		private CheckBox checkBoxSnapshotsWhilePlaying;
		private CheckBox checkBoxSnapshotsWhileRecording;
		private GroupBox groupBoxAltTempRangeScaleSV;
		private Label labelTempRangeMax;
		private Label labelTempRangeMin;
		private NumericUpDown numericUpDownTempRangeMax;
		private NumericUpDown numericUpDownTempRangeMin;
		private RadioButton radioButtonTempRangeManual;
		private RadioButton radioButtonTempRange3Sigma;
		private RadioButton radioButtonTempRange1Sigma;
		private RadioButton radioButtonTempRangeMinMax;
		private CheckBox checkBoxAltTempRangeScaleSV;
		private TabPage tabPageExtended;
		private GroupBox groupBoxReferencing;
		private Label labelRefMode;
		private RadioButton radioButtonRefModeAlways;
		private RadioButton radioButtonRefModeEnd;
		private RadioButton radioButtonRefModeRunning;
		private RadioButton radioButtonSrcUserLine;
		private GroupBox groupBoxSourcePoints;
		private NumericUpDown numericUpDownSourceP1Y;
		private NumericUpDown numericUpDownSourceP2Y;
		private Label labelSourcePointX;
		private Label labelSourcePointY;
		private NumericUpDown numericUpDownSourceP1X;
		private Label labelSourceP2;
		private NumericUpDown numericUpDownSourceP2X;
		private Label labelSourceP1;
		private TextBox textBoxLinescannerPixels;
		private Label labelLinescannerPixels;
		private TextBox textBoxLinescannerAngle;
		private Label labelLinescannerAngle;
		private GroupBox groupBoxAnalyzeOperation;
		private CheckBox checkBoxAnalyzeAvoidDuringScan;
		private MenuStrip menuStripSetDefaultSelfTriggerArea;
		private ToolStripMenuItem setDefaultToolStripMenuItem;
		private ToolStripMenuItem ToolStripMenuItemSelfTriggerAreaTop;
		private ToolStripMenuItem ToolStripMenuItemSelfTriggerAreaBottom;
		private ToolStripMenuItem ToolStripMenuItemSelfTriggerAreaLeft;
		private ToolStripMenuItem ToolStripMenuItemSelfTriggerAreaRight;
		private ToolStripMenuItem ToolStripMenuItemSelfTriggerAreaCenter;
		private ToolStripMenuItem ToolStripMenuItemSelfTriggerAreaFull;
		private Panel panelSetDefault;
		private Label labelAutoSnapshot;
		/// <summary>
		/// Some numeric inputs use ExtNumericUpDownControl from the imported ExtNumericUpDown
		/// namespace instead of the standard NumericUpDown.
		/// </summary>
		private ExtNumericUpDownControl numericUpDownFeedrate;
		private NumericUpDown numericUpDownSourceAuxPointY;
		private NumericUpDown numericUpDownSourceAuxPointX;
		private ListBox listBoxSourceAuxPoints;
		private Button buttonSourceAuxPointAdd;
		private Button buttonSourceAuxPointRemove;
		private Label labelSourceUseAuxPoints;
		private Label labelSourceAuxPointsMode;
		private RadioButton radioButtonSourceAuxPointsModeSplines;
		private RadioButton radioButtonSourceAuxPointsModeLines;
		private CheckBox checkBoxEnableBuffering;
		private GroupBox groupBoxCorrectingOperation;
		private CheckBox checkBoxCorrectingAvoidDuringScan;
		private CheckBox checkBoxMirrorLine;
		private CheckBox checkBoxShowSlit;
		private RadioButton radioButtonSrcAutoVertical;
		private RadioButton radioButtonSrcAutoHorizontal;
		private GroupBox groupBoxSourceAutoDetect;
		private NumericUpDown numericUpDownSourceAutoDetectThreshold;
		private Label labelSourceAutoDetectThresholdUnit;
		private RadioButton radioButtonAutoDetectAboveThreshold;
		private RadioButton radioButtonAutoDetectBelowThreshold;
		private Button buttonSourceAutoDetectReset;
		private CheckBox checkBoxSlitAdvanced;
		private Label labelSourceAutoDetectMinMaxSlitWidth;
		private NumericUpDown numericUpDownSourceAutoDetectMinSlitWidth;
		private Button buttonSourceAutoDetectToUserLine;
		private ExtNumericUpDownControl numericUpDownPrecarriageLength;
		private Label labelSourceAutoDetectAvgSlitWidth1;
		private Label labelSourceAutoDetectAvgSlitWidth;
		private System.Windows.Forms.Timer timerSlit;
		private Panel panelSourceAutoDetectAdvanced;
		private Label labelSlitAngleHorzLine;
		private Label labelSlitAngle_;
		private Button buttonAutoAdjustSlitAngle;
		private Label labelSlitAngleVertLine;
		private Label labelSourceAutoDetectMinMaxSlitWidth1;
		private NumericUpDown numericUpDownSourceAutoDetectMaxSlitWidth;
		private GroupBox groupBoxSourceAutoDetectSlitLoc;
		private CheckBox checkBoxSourceAutoDetectSlitLoc;
		private GroupBox groupBoxSourceAutoDetectSlitWidth;
		private Label labelSourceAutoDetect;
		private NumericUpDown numericUpDownSourceAutoDetectMinSlitLoc;
		private Label labelSourceAutoDetectSlitLoc;
		private NumericUpDown numericUpDownSourceAutoDetectMaxSlitLoc;
		private GroupBox AveragingGroupBox;
		private Label labelAveragingTempThreshold;
		private NumericUpDown numericUpDownAveragingTempThreshold;
		private NumericUpDown numericUpDownAveragingPixels;
		private Label labelAveragingPixels;
		private CheckBox checkBoxAveragingEnable;
		private ComboBox comboBoxReprocessMergingSeparateObjects;
		private Label labelReprocessMergingSeparateObjects;
		private CheckBox checkBoxReprocessMerging;
		private TextBox textBoxPresentationUnit;
		private ExtNumericUpDownControl numericUpDownWidthOfLine;
		private ExtNumericUpDownControl numericUpDownPrecarriageLines;
		private ExtNumericUpDownControl numericUpDownScanLength;
		private ExtNumericUpDownControl numericUpDownHistoryLines;
		private ExtNumericUpDownControl numericUpDownScanTime;
		private Label labelFeedrateUnit;
		private Label labelWidthOfLine;
		private Label labelHistoryLinerateNote;
		private ToolTip toolTip;
		private Label labelHistoryLinerateUnit;
		private NumericUpDown numericUpDownExtTriggerDelay;
		private Label labelExtTriggerDelay;
		private Label labelPrecarriageLinesUnit;
		private Label labelPrecarriageLengthUnit;
		private Label labelFixedLinecountUnit;
		private Label labelSelfTriggerThresholdsNote; 
		private Label labelScanLengthUnit;
		private Label labelScanLength;
		private GroupBox groupBoxPresentation;
		private Panel panelPresentTime;
		private Panel panelPresentWidth;
		private Panel panelMode;
		private Label labelPresentationMode;
		private Label labelScanTimeUnit;
		private Label labelFixedLinecount;
		private Label labelFeedrate;
		private Panel panelPresentLength;
		private Panel panelPresentLinerate;
		private Panel panelPresentAutoSync;
		private Panel panelPresentLineCount;
		private Panel panelPresentFeedrate;
		private Panel panelPresentPrecarriage;
		private ExtNumericUpDownControl numericUpDownLineRate;
		private Label labelPresentationUnit;
		private Label labelWidthOfLineUnit;
		private Label labelPrecarriageLength;
		private Panel panelPresentUserTime;
		private CheckBox checkBoxUserTime;
		private Label labelUserTimeUnit;
		private ExtNumericUpDownControl numericUpDownUserTime;
		private RadioButton radioButtonPresentModeFixedLinecount;
		private RadioButton radioButtonPresentModeLengthWidth;
		private Panel panelPresentKeepPixels;
		private CheckBox checkBoxKeepPixels;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		// implementation of "imager/analysis objects"
		private DordeLio.FilterGraph.TDordeLioFilterGraph ImagerFG;
		// configurations, interface-to-Units, effective values
		private DordeLio.ConfigAppl.Config Appl;
		/// <summary>
		/// Configuration, calibration and effective-value objects are received from the caller and
		/// kept as references; the constructor stores them without reading them.
		/// </summary>
		private DordeLio.ConfigConf.Config Conf;
		private DordeLio.ConfigCali.Config Cali;
		private EffectiveValues Effective;
		/// <summary>
		/// Supplies the Celsius and Fahrenheit strings that the constructor chooses between for
		/// every temperature caption.
		/// </summary>
		private DordeLio.Units units;
		// internal auxiliary objects
		private string sTemperatureUnit;
		/// <summary>
		/// Not assigned in this part of the class, so it stays null until other code sets it.
		/// </summary>
		private Point[] AuxPoints;
		/// <summary>
		/// Set to true in the constructor before any control exists.
		/// </summary>
		private bool LockAuxPoints;
		private string TextLabelSourceP2;
		/// <summary>
		/// Starts at -1, which no list index can equal, so the first comparison with a real
		/// presentation mode index always finds a difference.
		/// </summary>
		private int OldPresentationModeIndex;
		/// <summary>
		/// Starts as false in the constructor.
		/// </summary>
		private bool LockPresentationControls;
		/// <summary>
		/// These handler fields and the public resource manager are not assigned in the
		/// constructor, so they remain null until other code sets them.
		/// </summary>
		private EventHandler changedHandler;
		private EventHandler updateHandler;
		public System.Resources.ResourceManager rm;

		/// <summary>
		/// Takes the shared settings objects, the unit provider and the filter graph, which are all
		/// supplied by the caller. None of them are copied or checked here. appl is dereferenced
		/// for its temperature setting before InitializeComponent, so a null appl throws inside the
		/// try block and takes the dispose-and-rethrow path.
		/// </summary>
		public FormConfigLinescanner(
			DordeLio.ConfigAppl.Config appl, DordeLio.ConfigConf.Config conf, DordeLio.ConfigCali.Config cali,
			EffectiveValues effective, DordeLio.Units _units,
			DordeLio.FilterGraph.TDordeLioFilterGraph imagerFG)
		{
			// Wraps all construction, so a failure at any step, such as the appl lookup or
			// InitializeComponent, still releases the form's resources.
			try
			{
				Appl = appl;
				Conf = conf;
				Cali = cali;
				Effective = effective;
				this.units = _units;
				this.ImagerFG = imagerFG;
				// Set before InitializeComponent runs, so it is already true while the designer
				// code builds the controls.
				LockAuxPoints = true;
				// Chooses Celsius only when the setting equals TUnit.Celsius; any other value
				// gives the Fahrenheit string. For example, a Celsius setting makes every suffix
				// below use units.Celsius.
				sTemperatureUnit = (appl.Settings.TemperatureUnit == DordeLio.Temperature.TUnit.Celsius) ? this.units.Celsius : this.units.Fahrenheit;
				// These two state fields are set explicitly before InitializeComponent runs, so
				// they already have their starting values while the controls are built.
				OldPresentationModeIndex = -1;
				LockPresentationControls = false;
				//
				// Erforderlich für die Windows Form-Designerunterstützung
				//
				InitializeComponent();
				// These lines run after InitializeComponent because the designer text must already
				// be there to append to. A designer caption T becomes "T [unit]". The caption is
				// not reset first, so running this code twice on the same controls would append
				// the suffix twice.
				checkBoxSelfTriggerThresholdMin.Text += $" [{sTemperatureUnit}]";
				checkBoxSelfTriggerThresholdMax.Text += $" [{sTemperatureUnit}]";
				labelAveragingTempThreshold.Text += $" [{sTemperatureUnit}]";
				labelTempRangeMin.Text += $" [{sTemperatureUnit}]";
				labelTempRangeMax.Text += $" [{sTemperatureUnit}]";
				// This label receives only the bare unit string through assignment, replacing its
				// designer text instead of appending to it.
				labelSourceAutoDetectThresholdUnit.Text = sTemperatureUnit;
			}
			catch
			{
				// Calls the base class Dispose directly with true, releasing the window handle and
				// base-form resources of the partly built form before the caller sees the failure.
				base.Dispose(true);
				// A bare throw rethrows the original exception with its stack trace intact, so the
				// constructor never returns a half-initialized form.
				throw;
			}
		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed objects are released only on the explicit disposal path (disposing true),
			// not when a finalizer calls with false.
			if( disposing )
			{
				// components starts as null and is disposed only if something has assigned it, so
				// a form whose container was never created skips this step.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs whether disposing is true or false, so the base form always gets to release its
			// own handle and resources.
			base.Dispose( disposing );
		}
	}
}
