/*
 * Shows a CTxM device's configuration in a tabbed dialog so it can be edited. The second
 * constructor builds the controls and places the two relay boxes inside a collapsible group. It
 * also restores the tab that was open last. On Load the form fills the combo boxes and sets the
 * numeric ranges for the model. It then loads the configuration, sets °F or °C on the unit labels
 * and writes the configuration into the controls. isFillingDialog is shared by all of these steps
 * and is set while they write into controls; each helper saves the flag and restores it, so nested
 * calls leave it as they found it.
 */
using CompactPlusConnect.Util;
using PyrometerCommunication.CTxM;
using PyrometerCommunication.Devices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace CompactPlusConnect.CTxM
{
    public partial class ParametersForm : Form
    {
        private const int DELAY = 300;

        /// <summary>
        /// Source of preferences, language resources and combo box filling. Every part of the form
        /// reads its settings from here.
        /// </summary>
        private State state;
        /// <summary>
        /// Device whose configuration is shown. Only the second constructor sets it, and Load,
        /// BindEnumsToComboBoxes, AdjustBoundaries and FillDialog all read it without a null check.
        /// </summary>
        private CTxMDevice ctxMDevice = null;

        /// <summary>
        /// Unit choice copied from the preferences when the form is built. AdjustBoundaries uses it
        /// to convert the model's temperature limits.
        /// </summary>
        private bool fahrenheit;

        /// <summary>
        /// Plain labels, not UnitLabel, on the eight visual alarm range rows. SetFahrenheit
        /// therefore does not change them.
        /// </summary>
        private readonly List<System.Windows.Forms.Label> visualAlarmUnitLabels = new List<System.Windows.Forms.Label>();
        /// <summary>
        /// UnitLabels that show an absolute temperature. SetFahrenheit switches them between
        /// Celsius and Fahrenheit.
        /// </summary>
        private readonly List<UnitLabel> temperatureUnitLabels = new List<UnitLabel>();
        /// <summary>
        /// UnitLabels that show a temperature difference. In Celsius they get
        /// Unit.CelsiusHysteresis instead of Unit.Celsius.
        /// </summary>
        private readonly List<UnitLabel> hysteresisUnitLabels = new List<UnitLabel>();

        /// <summary>
        /// True while code, not the user, writes into controls. It is true from the second
        /// constructor until the end of Load, and AdjustBoundaries and FillDialog also set it for
        /// their own duration.
        /// </summary>
        private bool isFillingDialog = false;

        /// <summary>
        /// Guard so AddUnitLabels fills the three lists only once. Running it again would add every
        /// label a second time.
        /// </summary>
        private bool unitLabelsHaveBeenAdded = false;

        private DateTime lastValuesApplied = DateTime.Now;
        private bool applySheduled = false;
        /// <summary>
        /// Forward map: combo index to baudrate. Reverse map: baudrate back to combo index. The
        /// reverse map also covers Baudrate.None and sends it to index 0, so an unreported rate
        /// still selects a valid entry, and the temporary rates, which the device can report too.
        /// </summary>
        private readonly Bidictionary<int, Baudrate> BaudrateComboBoxIndexToBaudrate =
            new Bidictionary<int, Baudrate>(
                new Dictionary<int, Baudrate> { { 0, Baudrate.Permanent115200 }, { 1, Baudrate.Permanent921600 } },
                new Dictionary<Baudrate, int>() { { Baudrate.Permanent115200, 0 }, { Baudrate.Permanent921600, 1 }, { Baudrate.Temporary115200, 0 }, { Baudrate.Temporary921600, 1 }, { Baudrate.None, 0 } }
            );

        /// <summary>
        /// Container for designer components such as the timer and the image list.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Controls created by InitializeComponent. Apart from the relay boxes, this file touches
        /// only those it sets ranges, units, text or visibility on.
        /// </summary>
        private Button SaveConfigButton;
        private Button LoadConfigButton;
        private Button FactoryDefaultButton;
        private Button OKButton;
        private Button CancelParameterButton;
        private Button ApplyButton;
        private System.Windows.Forms.Timer TemperatureUpdateTimer;
        private TabPage AdvancedSettingsTabPage;
        private GroupBox UsbCommunicationGroupBox;
        private CheckBox CheckSumCheckBox;
        private GroupBox MultidropGroupBox;
        private NumericUpDown MultiDropNumericUpDown;
        private System.Windows.Forms.Label MultidropAddressLabel;
        private TabPage DisplayTabPage;
        private GroupBox VisualAlarmRangesGroupBox;
        /// <summary>
        /// The visual alarm range rows numbered 1 to 8 each have a panel, red, green and blue check
        /// boxes, min and max fields, and two unit labels. The rows differ only in their number
        /// suffix.
        /// </summary>
        private Panel panel8;
        private CheckBox redCheckBox8;
        private CheckBox greenCheckBox8;
        private CheckBox blueCheckBox8;
        private System.Windows.Forms.Label TemperatureUnit2Label8;
        private NumericUpDown MaxRangeNumericUpDown8;
        private System.Windows.Forms.Label TemperatureUnit1Label8;
        private NumericUpDown MinRangeNumericUpdown8;
        private Panel panel7;
        private CheckBox redCheckBox7;
        private CheckBox greenCheckBox7;
        private CheckBox blueCheckBox7;
        private System.Windows.Forms.Label TemperatureUnit2Label7;
        private NumericUpDown MaxRangeNumericUpDown7;
        private System.Windows.Forms.Label TemperatureUnit1Label7;
        private NumericUpDown MinRangeNumericUpdown7;
        private Panel panel6;
        private CheckBox redCheckBox6;
        private CheckBox greenCheckBox6;
        private CheckBox blueCheckBox6;
        private System.Windows.Forms.Label TemperatureUnit2Label6;
        private NumericUpDown MaxRangeNumericUpDown6;
        private System.Windows.Forms.Label TemperatureUnit1Label6;
        private NumericUpDown MinRangeNumericUpdown6;
        private Panel rangePanel5;
        private CheckBox redCheckBox5;
        private CheckBox greenCheckBox5;
        private CheckBox blueCheckBox5;
        private System.Windows.Forms.Label TemperatureUnit2Label5;
        private NumericUpDown MaxRangeNumericUpDown5;
        private System.Windows.Forms.Label TemperatureUnit1Label5;
        private NumericUpDown MinRangeNumericUpdown5;
        private ComboBox VisualAlarmRangesSourceComboBox;
        private Panel panel4;
        private CheckBox redCheckBox4;
        private CheckBox greenCheckBox4;
        private CheckBox blueCheckBox4;
        private System.Windows.Forms.Label TemperatureUnit2Label4;
        private NumericUpDown MaxRangeNumericUpDown4;
        private System.Windows.Forms.Label TemperatureUnit1Label4;
        private NumericUpDown MinRangeNumericUpdown4;
        private System.Windows.Forms.Label label2;
        private Panel panel3;
        private CheckBox redCheckBox3;
        private CheckBox greenCheckBox3;
        private CheckBox blueCheckBox3;
        private System.Windows.Forms.Label TemperatureUnit2Label3;
        private NumericUpDown MaxRangeNumericUpDown3;
        private System.Windows.Forms.Label TemperatureUnit1Label3;
        private NumericUpDown MinRangeNumericUpdown3;
        private Panel panel2;
        private CheckBox redCheckBox2;
        private CheckBox greenCheckBox2;
        private CheckBox blueCheckBox2;
        private System.Windows.Forms.Label TemperatureUnit2Label2;
        private NumericUpDown MaxRangeNumericUpDown2;
        private System.Windows.Forms.Label TemperatureUnit1Label2;
        private NumericUpDown MinRangeNumericUpdown2;
        private Panel RangePanel1;
        private CheckBox redCheckBox1;
        private CheckBox greenCheckBox1;
        private CheckBox blueCheckBox1;
        private System.Windows.Forms.Label TemperatureUnit2Label1;
        private NumericUpDown MaxRangeNumericUpDown1;
        private System.Windows.Forms.Label TemperatureUnit1Label1;
        private NumericUpDown MinRangeNumericUpdown1;
        private Panel HeaderPanel;
        private System.Windows.Forms.Label ToLabel;
        private PictureBox pictureBox3;
        private System.Windows.Forms.Label FromLabel;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private TabPage IOPinTabPage;
        private GroupBox IOPin3GroupBox;
        private IOPinControl ioPinControl3;
        private GroupBox IOPin1GroupBox;
        private IOPinControl ioPinControl1;
        private GroupBox IOPin2GroupBox;
        private IOPinControl ioPinControl2;
        private TabPage OutputTabPage;
        private GroupBox Output2GroupBox;
        private OutputControl outputControl2;
        private GroupBox Output1GroupBox;
        private OutputControl outputControl1;
        private TabPage SignalProcessingTabPage;
        private GroupBox EmissionGroupBox;
        private System.Windows.Forms.Label EmmissivityLabel;
        private System.Windows.Forms.Label TransmissionLabel;
        private NumericUpDown EmissivityNumericUpDown;
        private NumericUpDown TransmissionNumericUpDown;
        private TextBox ProcessTemperatureTextBpx;
        private GroupBox postProcessingGroupBox;
        private GroupBox AveragingGroupbox;
        private NumericUpDown SmartAveragingThresholdNumericUpDown;
        private ComboBox AveragingModeComboBox;
        private System.Windows.Forms.Label averagingModeLabel;
        private NumericUpDown AveragingTimeNumericUpDown;
        private System.Windows.Forms.Label AveragingTimeLabel;
        private GroupBox HoldGroupbox;
        private NumericUpDown HoldHysteresisNumericUpDown;
        private NumericUpDown HoldThresholdNumericUpDown;
        private NumericUpDown holdtimeNumericUpDown;
        private System.Windows.Forms.Label HoldtimeLabel;
        private ComboBox HoldModeCombobox;
        private System.Windows.Forms.Label HoldmodeLabel;
        private TabControl ParameterTabControl;
        private GroupBox FieldCalibrationGroupBox;
        private System.Windows.Forms.Label FieldCalibrationOffsetLabel;
        private System.Windows.Forms.Label FieldCalibrationGainLabel;
        private NumericUpDown FieldCalibrationGainNumericUpDown;
        private NumericUpDown FieldCalibrationOffsetNumericUpDown;
        private Panel InfoPanel;
        private System.Windows.Forms.Label FirmwareLabel;
        private System.Windows.Forms.Label FirmwareDescriptorLabel;
        private System.Windows.Forms.Label SerialNumberLabel;
        private System.Windows.Forms.Label SerialNumberDescriptorLabel;
        private CheckBox holdInfiniteTimeCheckBox;
        private Button SetAsDafaultButton;
        private UnitLabel tProcessUnitLabel;
        private UnitLabel smartAveragingHysteresisUnitLabel;
        private UnitLabel holdHysteresisUnitLabel;
        private UnitLabel holdThresholdUnitLabel;
        private TabPage fieldCalibrationTabPage;
        private GroupBox DistiFieldCalibrationGroupBox;
        private System.Windows.Forms.Label ratioOffsetDistriLabel;
        private System.Windows.Forms.Label ratioGainDistiLabel;
        private NumericUpDown GainDistiNumericUpDown;
        private NumericUpDown OffsetDistiNumericUpDown;
        private ComboBox fieldCalibrationModeComboBox;
        private System.Windows.Forms.Label label1;
        private GroupBox p2FieldCalibrationGroupBox;
        private GroupBox p1FieldCalibrationGroupBox;
        private UnitLabel p1ActualUnitLabel;
        private UnitLabel p1SetUnitLabel;
        private NumericUpDown p2ActualNumericUpDown;
        private NumericUpDown p2SetNumericUpDown;
        private UnitLabel p2ActualUnitLabel;
        private UnitLabel p2SetUnitLabel;
        private NumericUpDown p1ActualNumericUpDown;
        private NumericUpDown p1SetNumericUpDown;
        private Button lastValueFieldCalibrationButton;
        private Chart fieldCalibrationChart;
        private GroupBox GeneralGroupBox;
        private ComboBox DisplayTemperatureUnitComboBox;
        private System.Windows.Forms.Label TemperatureUnitLabel;
        private ComboBox MainDisplaySourceComboBox;
        private System.Windows.Forms.Label MainDisplaySourceLoabel;
        private NumericUpDown ratioGainDistiNumericUpDown;
        private NumericUpDown p1ActualRatioNumericUpDown;
        private NumericUpDown p2ActualRatioNumericUpDown;
        private GroupBox UserInterfaceGroupBox;
        private Button PanelLockButton;
        private ImageList userlockImageList;
        private ComboBox baudrateComboBox;
        private System.Windows.Forms.Label BaudrateLabel;
        private GroupBox DigitalOutputAlGroupBox;
        private ComboBox DigitalOutputNormallyComboBox;
        private NumericUpDown DigitalOutputThresholdNumericUpDown;
        private System.Windows.Forms.Label DigitalOutputNormallyLabel;
        private System.Windows.Forms.Label digitalOutputSourceLabel;
        private ComboBox DigitalOutputModeComboBox;
        private UnitLabel DigitalOutputThresholdLabel;
        private Chart UserFieldCalChart;
        private GroupBox UserFieldCalP2GroupBox;
        private NumericUpDown UserFieldCalP2ActualNumericUpDown;
        private NumericUpDown UserFieldCalP2SetNumericUpDown;
        private UnitLabel UserFieldCalP2ActualLAbel;
        private UnitLabel UserFieldCalP2SetLabel;
        private GroupBox UserFieldCalP1GroupBox;
        private NumericUpDown UserFieldCalP1ActualNumericUpDown;
        private NumericUpDown UserFieldCalP1SetNumericUpDown;
        private UnitLabel UserFieldCalP1ActualLabel;
        private UnitLabel UserFieldCalP1SetLabel;
        private ComboBox UserFieldCalModeComboBox;
        private System.Windows.Forms.Label UserFieldCalModeLabel;
        private GroupBox AmbientTemperatureGroupBox;
        private UnitLabel FixedAmbientTemperatureLabel;
        private NumericUpDown FixedAmbientNumericUpDown;
        private System.Windows.Forms.Label AmbientTemperatureModeLabel;
        private ComboBox AmbientTemperatureModeComboBox;
        private GroupBox transmittedRatiationGroupBox;
        private System.Windows.Forms.Label TransmittedRatiationExternalLabel;
        private UnitLabel TransmissionRadiationFixTemperatureLabel;
        private NumericUpDown TransmissionRadiationFixTemperatureNumericUpDown;
        private NumericUpDown ObjectTransmissionNumericUpDown;
        private System.Windows.Forms.Label ObjectTransmssionLabel;
        private System.Windows.Forms.Label ExternalAmbientTemperatureLabel;
        private ComboBox DigitalOutputDifferenceModeComboBox;
        private System.Windows.Forms.Label DigitalOutputDifferenceModeLabel;
        private UnitLabel DigitalOutputHystereisLabel;
        private NumericUpDown DigitalOutputHysteresisNumericUpDown;
        /// <summary>
        /// The second constructor adds RelaysGroupBox to this panel and moves Relay1GroupBox and
        /// Relay2GroupBox into RelaysGroupBox.
        /// </summary>
        private UIToolbox.ExpandingPanel RelaysExpandingPanel;
        private GroupBox Relay1GroupBox;
        private UnitLabel Relay1HysteresisLabel;
        private NumericUpDown Relay1HysteresisNumericUpDown;
        private ComboBox Relay1DifferenceModeComboBox;
        private System.Windows.Forms.Label Relay1DifferenceModeLabel;
        private UnitLabel Relay1ThresholdLabel;
        private ComboBox Relay1NormallyComboBox;
        private NumericUpDown Relay1ThresholdNumericUpDown;
        private System.Windows.Forms.Label Relay1NormallyLabel;
        private System.Windows.Forms.Label Relay1SourceLabel;
        private ComboBox Relay1SourceComboBox;
        private GroupBox Relay2GroupBox;
        private UnitLabel Relay2HysteresisLabel;
        private NumericUpDown Relay2HysteresisNumericUpDown;
        private ComboBox Relay2DifferenceModeComboBox;
        private System.Windows.Forms.Label Relay2DifferenceModeLabel;
        private UnitLabel Relay2ThresholdLabel;
        private ComboBox Relay2NormallyComboBox;
        private NumericUpDown Relay2ThresholdNumericUpDown;
        private System.Windows.Forms.Label Relay2NormallyLabel;
        private System.Windows.Forms.Label Relay2SourceLabel;
        private ComboBox Relay2SourceComboBox;
        private UIToolbox.CollapsibleGroupBox RelaysGroupBox;

        /// <summary>
        /// Builds the form without a device, so ctxMDevice stays null and fahrenheit stays false.
        /// The relay grouping and the tab restore done by the other constructor are skipped here.
        /// </summary>
        public ParametersForm(State state)
        {
            this.state = state;
            InitializeComponent();
            ApplyLanguages();
            // Stops the temperature update timer, whatever the designer set, so it does not run in
            // this form.
            TemperatureUpdateTimer.Enabled = false;
        }

        /// <summary>
        /// Builds the form for a given device and reopens the tab that was last used. The unit
        /// choice is taken from the preferences here, before the controls exist.
        /// </summary>
        public ParametersForm(State state, int lastParameterFormPageOpened, CTxMDevice ctxMDevice)
        {
            this.state = state;
            this.ctxMDevice = ctxMDevice;
            fahrenheit = state.Preferences.Fahrenheit;

            // Set before InitializeComponent, so any events raised while the designer code sets
            // initial values already see the flag as true. Load clears it again.
            isFillingDialog = true;
            InitializeComponent();
            ApplyLanguages();
            RelaysExpandingPanel.AddGroup(RelaysGroupBox);
            RelaysGroupBox.Controls.Add(Relay1GroupBox);
            RelaysGroupBox.Controls.Add(Relay2GroupBox);
            // The collapsed state of the relay group comes from the stored preference, so the
            // group reopens the way the user left it.
            RelaysGroupBox.IsCollapsed = state.Preferences.CTxMRelaisCollapsed;

            // Math.Max turns a negative stored page, for example -1, into 0, so the first tab
            // opens.
            ParameterTabControl.SelectedIndex = Math.Max(0, lastParameterFormPageOpened);
        }

        /// <summary>
        /// Index of the tab now shown. It is the kind of value the second constructor accepts as
        /// lastParameterFormPageOpened.
        /// </summary>
        public int SelectedTabControlIndex
        {
            get { return ParameterTabControl.SelectedIndex; }
        }

        private void ApplyLanguages()
        {
            // Applies translated texts to this form's controls, looked up under this form's
            // resource name.
            state.ApplyLanguage(this, "CompactPlusConnect.CTxM.ParametersForm");
        }

        /// <summary>
        /// Fills every enum combo box from the shared "CompactPlusConnect.CTxM.Enums" resource.
        /// Combos that use the same enum type get the items in the same order. The output and IO
        /// pin child controls fill their own combos, and the IO pins also receive the device's
        /// ModelInfo, so ctxMDevice must be set first.
        /// </summary>
        private void BindEnumsToComboBoxes()
        {
            state.FillComboBox<AverageMode>(AveragingModeComboBox, "CompactPlusConnect.CTxM.Enums");
            state.FillComboBox<HoldMode>(HoldModeCombobox, "CompactPlusConnect.CTxM.Enums");

            state.FillComboBox<Source>(MainDisplaySourceComboBox, "CompactPlusConnect.CTxM.Enums");
            state.FillComboBox<TemperatureUnit>(DisplayTemperatureUnitComboBox, "CompactPlusConnect.CTxM.Enums");

            state.FillComboBox<Source>(VisualAlarmRangesSourceComboBox, "CompactPlusConnect.CTxM.Enums");
            state.FillComboBox<FieldCalibrationMode>(fieldCalibrationModeComboBox, "CompactPlusConnect.CTxM.Enums");
            state.FillComboBox<FieldCalibrationMode>(UserFieldCalModeComboBox, "CompactPlusConnect.CTxM.Enums");

            state.FillComboBox<Normally>(DigitalOutputNormallyComboBox, "CompactPlusConnect.CTxM.Enums");

            state.FillComboBox<Source>(Relay1SourceComboBox, "CompactPlusConnect.CTxM.Enums");
            state.FillComboBox<Normally>(Relay1NormallyComboBox, "CompactPlusConnect.CTxM.Enums");
            state.FillComboBox<DifferenceMode>(Relay1DifferenceModeComboBox, "CompactPlusConnect.CTxM.Enums");

            state.FillComboBox<Source>(DigitalOutputModeComboBox, "CompactPlusConnect.CTxM.Enums");

            state.FillComboBox<Normally>(Relay2NormallyComboBox, "CompactPlusConnect.CTxM.Enums");
            state.FillComboBox<Source>(Relay2SourceComboBox, "CompactPlusConnect.CTxM.Enums");
            state.FillComboBox<DifferenceMode>(Relay2DifferenceModeComboBox, "CompactPlusConnect.CTxM.Enums");

            state.FillComboBox<DifferenceMode>(DigitalOutputDifferenceModeComboBox, "CompactPlusConnect.CTxM.Enums");

            // Unlike the other calls, this one passes AmbientTemperatureSource.ExtmV as an extra
            // argument to FillComboBox.
            state.FillComboBox(AmbientTemperatureModeComboBox, "CompactPlusConnect.CTxM.Enums", AmbientTemperatureSource.ExtmV);

            outputControl1.BindEnumsToComboBoxes(state);
            outputControl2.BindEnumsToComboBoxes(state);

            ModelInfo modelInfo = ctxMDevice.ctxMConfiguration.ModelInfo;
            ioPinControl1.BindEnumsToComboBoxes(state, modelInfo);
            ioPinControl2.BindEnumsToComboBoxes(state, modelInfo);
            ioPinControl3.BindEnumsToComboBoxes(state, modelInfo);
        }

        /// <summary>
        /// Collects the unit labels into the three lists that SetFahrenheit walks through. Labels
        /// left out, such as the relay and digital output hysteresis labels or the user field
        /// calibration labels, keep whatever unit they already had.
        /// </summary>
        private void AddUnitLabels()
        {
            if (unitLabelsHaveBeenAdded) return;
            unitLabelsHaveBeenAdded = true;

            // First the "from" labels of rows 1 to 8, then the "to" labels of the same rows, 16
            // labels in all.
            visualAlarmUnitLabels.Add(TemperatureUnit1Label1);
            visualAlarmUnitLabels.Add(TemperatureUnit1Label2);
            visualAlarmUnitLabels.Add(TemperatureUnit1Label3);
            visualAlarmUnitLabels.Add(TemperatureUnit1Label4);
            visualAlarmUnitLabels.Add(TemperatureUnit1Label5);
            visualAlarmUnitLabels.Add(TemperatureUnit1Label6);
            visualAlarmUnitLabels.Add(TemperatureUnit1Label7);
            visualAlarmUnitLabels.Add(TemperatureUnit1Label8);

            visualAlarmUnitLabels.Add(TemperatureUnit2Label1);
            visualAlarmUnitLabels.Add(TemperatureUnit2Label2);
            visualAlarmUnitLabels.Add(TemperatureUnit2Label3);
            visualAlarmUnitLabels.Add(TemperatureUnit2Label4);
            visualAlarmUnitLabels.Add(TemperatureUnit2Label5);
            visualAlarmUnitLabels.Add(TemperatureUnit2Label6);
            visualAlarmUnitLabels.Add(TemperatureUnit2Label7);
            visualAlarmUnitLabels.Add(TemperatureUnit2Label8);

            // Nine absolute temperature labels here, plus two more added at the end, makes eleven.
            temperatureUnitLabels.Add(holdThresholdUnitLabel);
            temperatureUnitLabels.Add(tProcessUnitLabel);
            temperatureUnitLabels.Add(p1SetUnitLabel);
            temperatureUnitLabels.Add(p1ActualUnitLabel);
            temperatureUnitLabels.Add(p2SetUnitLabel);
            temperatureUnitLabels.Add(p2ActualUnitLabel);
            temperatureUnitLabels.Add(DigitalOutputThresholdLabel);
            temperatureUnitLabels.Add(Relay1ThresholdLabel);
            temperatureUnitLabels.Add(Relay2ThresholdLabel);

            // Two difference labels, for the hold hysteresis and the smart averaging threshold.
            hysteresisUnitLabels.Add(holdHysteresisUnitLabel);
            hysteresisUnitLabels.Add(smartAveragingHysteresisUnitLabel);

            temperatureUnitLabels.Add(FixedAmbientTemperatureLabel);
            temperatureUnitLabels.Add(TransmissionRadiationFixTemperatureLabel);
        }

        /// <summary>
        /// Load handler. It runs the fill sequence in an order that matters: combos first, then
        /// ranges, then the configuration, then units, then values. It ends by clearing
        /// isFillingDialog and running the IO pin mode handler once.
        /// </summary>
        private void ParameterForm_Load(object sender, EventArgs e)
        {
            // Set again because Load may run after isFillingDialog has been changed since the
            // constructor. Every step below runs with the flag set until it is cleared near the
            // end.
            isFillingDialog = true;

            SerialNumberLabel.Text = ctxMDevice.ctxMConfiguration.SerialNumber.ToString();
            FirmwareLabel.Text = ctxMDevice.ctxMConfiguration.FirmwareRevision.ToString();
            // Must run before the SelectedIndex lines below. Setting index 0 on a combo box that
            // has no items throws ArgumentOutOfRangeException.
            BindEnumsToComboBoxes();

            // Both field calibration mode combos and the ambient mode combo start on their first
            // entry.
            UserFieldCalModeComboBox.SelectedIndex = 0;
            fieldCalibrationModeComboBox.SelectedIndex = 0;
            AmbientTemperatureModeComboBox.SelectedIndex = 0;

            ModelInfo modelInfo = ctxMDevice.ctxMConfiguration.ModelInfo;
            // Ranges are set before the configuration is written into the controls. A
            // NumericUpDown throws when its Value is set outside Minimum..Maximum, so the limits
            // must already fit the model and unit.
            AdjustBoundaries(modelInfo, fahrenheit);

            // If reading the configuration fails, the user sees a warning and the form still fills
            // from whatever configuration the device object holds.
            bool success = loadConfig();

            if ( !success )
            {
                MessageBox.Show( "Warning: An Error accured when reading the device configuration." );
            }

            // Has to come before SetFahrenheit, which does nothing while the lists are empty.
            AddUnitLabels();

            SetFahrenheit(state.Preferences.Fahrenheit);
            FillDialog();

            //
            // Adjust visibility of elements
            //
            SetAsDafaultButton.Visible = state.Preferences.Cali;

            // With auto apply on, Apply and Cancel are hidden. Only the Cali preference keeps the
            // set-as-default button and the field calibration tab visible.
            ApplyButton.Visible = !state.Preferences.AutoApply;
            CancelParameterButton.Visible = !state.Preferences.AutoApply;

            if (!state.Preferences.Cali)
                ParameterTabControl.TabPages.Remove(fieldCalibrationTabPage);

            // A form that does not fit on the screen is maximized so all of it can be reached.
            if (!FormUtil.IsFullyOnScreen(this))
            {
                WindowState = FormWindowState.Maximized;
            }

            isFillingDialog = false;

            // Called once with null sender and arguments after the flag is cleared, so the handler
            // must accept nulls. It brings the form up to date with the IO pin modes now loaded.
            IOPinControl_ModeChanged(null, null);
        }

        /// <summary>
        /// Sets the unit on every label in the two lists. The parameter hides the field of the same
        /// name; Load passes state.Preferences.Fahrenheit.
        /// </summary>
        private void SetFahrenheit(bool fahrenheit)
        {
            Unit unit = fahrenheit ? Unit.Fahrenheit : Unit.Celsius;
            foreach (UnitLabel unitLabel in temperatureUnitLabels)
            {
                unitLabel.Unit = unit;
            }
            // Differences use their own Celsius unit, Unit.CelsiusHysteresis. In Fahrenheit both
            // lists share Unit.Fahrenheit.
            Unit unitHysteresis = fahrenheit ? Unit.Fahrenheit : Unit.CelsiusHysteresis;
            foreach (UnitLabel unitLabel in hysteresisUnitLabels)
            {
                unitLabel.Unit = unitHysteresis;
            }
        }
        /// <summary>
        /// Sets the Minimum and Maximum of the temperature and hysteresis fields from the model's
        /// temperature limits. The limits are converted to the chosen unit first, and each output
        /// and IO pin control is handed its part of the configuration.
        /// </summary>
        private void AdjustBoundaries(ModelInfo modelInfo, bool fahrenheit)
        {
            // This local named state hides the State field. It saves the caller's isFillingDialog
            // value, which is put back at the end.
            bool state = isFillingDialog;
            isFillingDialog = true;

            decimal min = (decimal)(double)ConvertUtil.ConvertTemperatureToFahrenheit(modelInfo.minTemp, fahrenheit);
            decimal max = (decimal)(double)ConvertUtil.ConvertTemperatureToFahrenheit(modelInfo.maxTemp, fahrenheit);
            // Hysteresis may be at most half the span. For example, if the converted limits are 0
            // and 1000, thresholds run from 0 to 1000 and hysteresis from 0 to 500.
            decimal maxHysteresis = (max - min) / 2m;

            HoldThresholdNumericUpDown.Minimum = min;
            HoldThresholdNumericUpDown.Maximum = max;
            HoldHysteresisNumericUpDown.Minimum = 0m;
            HoldHysteresisNumericUpDown.Maximum = maxHysteresis;

            FixedAmbientNumericUpDown.Minimum = min;
            FixedAmbientNumericUpDown.Maximum = max;

            TransmissionRadiationFixTemperatureNumericUpDown.Minimum = min;
            TransmissionRadiationFixTemperatureNumericUpDown.Maximum = max;

            Relay1ThresholdNumericUpDown.Minimum = min;
            Relay1ThresholdNumericUpDown.Maximum = max;
            Relay1HysteresisNumericUpDown.Minimum = 0m;
            Relay1HysteresisNumericUpDown.Maximum = maxHysteresis;

            Relay2ThresholdNumericUpDown.Minimum = min;
            Relay2ThresholdNumericUpDown.Maximum = max;
            Relay2HysteresisNumericUpDown.Minimum = 0m;
            Relay2HysteresisNumericUpDown.Maximum = maxHysteresis;

            // Outputs must hold at least two entries and IOPins at least three. Otherwise these
            // indexes throw IndexOutOfRangeException.
            outputControl1.AdjustBoundaries(modelInfo, fahrenheit, ctxMDevice.ctxMConfiguration.Outputs[0]);
            outputControl2.AdjustBoundaries(modelInfo, fahrenheit, ctxMDevice.ctxMConfiguration.Outputs[1]);
            ioPinControl1.AdjustBoundaries(modelInfo, fahrenheit, ctxMDevice.ctxMConfiguration.IOPins[0].Alarm.Source);
            ioPinControl2.AdjustBoundaries(modelInfo, fahrenheit, ctxMDevice.ctxMConfiguration.IOPins[1].Alarm.Source);
            ioPinControl3.AdjustBoundaries(modelInfo, fahrenheit, ctxMDevice.ctxMConfiguration.IOPins[2].Alarm.Source);

            isFillingDialog = state;
        }

        /// <summary>
        /// Writes the device's current configuration into the controls through FillDialogValues.
        /// isFillingDialog is true for the whole write and then goes back to the value the caller
        /// had.
        /// </summary>
        private void FillDialog()
        {
            bool state = isFillingDialog;
            isFillingDialog = true;

            FillDialogValues(ctxMDevice.ctxMConfiguration);

            isFillingDialog = state;
        }
    }
}
