/*
 * A Windows Forms dialog that shows and edits the configuration of a ratio pyrometer held in a
 * RatioDevice, grouped into tabs for signal processing, outputs, IO pins, display, advanced
 * settings and field calibration. Construction stores the shared State, the device and the
 * Fahrenheit preference, applies the UI language and reopens the last tab. The Load handler then
 * fills the enum combo boxes, sets numeric limits from the model's temperature range, loads the
 * configuration, shows only the controls the model supports, sets unit labels and fills in the
 * values. The isFillingDialog flag is held true throughout this work and restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CompactPlusConnect.Util;
using PyrometerCommunication.CTRatio;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;
using NLog;

namespace CompactPlusConnect.CTRatio
{
	public partial class ParametersForm : Form
	{
        /// <summary>
        /// Shared application state, used for language resources, enum combo filling and
        /// preferences such as Fahrenheit, Cali and AutoApply.
        /// </summary>
        State state;
		/// <summary>
		/// The sixteen unit labels of the eight visual-alarm range rows, gathered by AddUnitLabels.
		/// They are typed as plain Label, so SetFahrenheit does not change their unit.
		/// </summary>
		readonly List<Label> visualAlarmUnitLabels = new List<Label>();
		/// <summary>
		/// UnitLabels for absolute temperatures. SetFahrenheit switches these between Celsius and
		/// Fahrenheit.
		/// </summary>
		readonly List<UnitLabel> temperatureUnitLabels = new List<UnitLabel>();
		/// <summary>
		/// UnitLabels for temperature differences. SetFahrenheit switches these between
		/// CelsiusDifference and Fahrenheit.
		/// </summary>
		readonly List<UnitLabel> hysteresisUnitLabels = new List<UnitLabel>();
		/// <summary>
		/// The device whose ratioConfiguration supplies model info, serial number, firmware,
		/// outputs and IO pins. The Load path needs it to be non-null.
		/// </summary>
		RatioDevice ratioDevice;
		/// <summary>
		/// Taken from state.Preferences.Fahrenheit by the second constructor and passed to
		/// AdjustBoundaries during Load. The first constructor leaves it false.
		/// </summary>
		bool fahrenheit;
		/// <summary>
		/// True while the dialog is being filled by code rather than edited by the user.
		/// AdjustBoundaries and FillDialog save the old value and restore it, so nested calls
		/// inside Load do not clear it early.
		/// </summary>
		bool isFillingDialog = false;
		/// <summary>
		/// Makes AddUnitLabels run its body only once, so a second call does not add every label to
		/// the lists again.
		/// </summary>
		bool unitLabelsHaveBeenAdded = false;
		const int DELAY = 300;
		DateTime lastValuesApplied = DateTime.Now;
		bool applySheduled = false;
		bool smartRatioMeasurementActive = false;

		IContainer components = null;
		/// <summary>
		/// Controls built by InitializeComponent. The groups numbered 1 to 8 form the eight
		/// visual-alarm range rows, each with a panel, red, green and blue checkboxes, min and max
		/// inputs, and two unit labels.
		/// </summary>
		Timer TemperatureUpdateTimer;
		TabPage AdvancedSettingsTabPage;
		GroupBox UsbCommunicationGroupBox;
		CheckBox CheckSumCheckBox;
		GroupBox MultidropGroupBox;
		NumericUpDown MultiDropNumericUpDown;
		Label MultidropAddressLabel;
		TabPage DisplayTabPage;
		GroupBox VisualAlarmRangesGroupBox;
		Panel RangePanel8;
		CheckBox redCheckBox8;
		CheckBox greenCheckBox8;
		CheckBox blueCheckBox8;
		Label TemperatureUnit2Label8;
		NumericUpDown MaxRangeNumericUpDown8;
		Label TemperatureUnit1Label8;
		NumericUpDown MinRangeNumericUpdown8;
		Panel RangePanel7;
		CheckBox redCheckBox7;
		CheckBox greenCheckBox7;
		CheckBox blueCheckBox7;
		Label TemperatureUnit2Label7;
		NumericUpDown MaxRangeNumericUpDown7;
		Label TemperatureUnit1Label7;
		NumericUpDown MinRangeNumericUpdown7;
		Panel RangePanel6;
		CheckBox redCheckBox6;
		CheckBox greenCheckBox6;
		CheckBox blueCheckBox6;
		Label TemperatureUnit2Label6;
		NumericUpDown MaxRangeNumericUpDown6;
		Label TemperatureUnit1Label6;
		NumericUpDown MinRangeNumericUpdown6;
		Panel RangePanel5;
		CheckBox redCheckBox5;
		CheckBox greenCheckBox5;
		CheckBox blueCheckBox5;
		Label TemperatureUnit2Label5;
		NumericUpDown MaxRangeNumericUpDown5;
		Label TemperatureUnit1Label5;
		NumericUpDown MinRangeNumericUpdown5;
		ComboBox VisualAlarmRangesSourceComboBox;
		Panel RangePanel4;
		CheckBox redCheckBox4;
		CheckBox greenCheckBox4;
		CheckBox blueCheckBox4;
		Label TemperatureUnit2Label4;
		NumericUpDown MaxRangeNumericUpDown4;
		Label TemperatureUnit1Label4;
		NumericUpDown MinRangeNumericUpdown4;
		Label visualAlarmSourceLabel;
		Panel RangePanel3;
		CheckBox redCheckBox3;
		CheckBox greenCheckBox3;
		CheckBox blueCheckBox3;
		Label TemperatureUnit2Label3;
		NumericUpDown MaxRangeNumericUpDown3;
		Label TemperatureUnit1Label3;
		NumericUpDown MinRangeNumericUpdown3;
		Panel RangePanel2;
		CheckBox redCheckBox2;
		CheckBox greenCheckBox2;
		CheckBox blueCheckBox2;
		Label TemperatureUnit2Label2;
		NumericUpDown MaxRangeNumericUpDown2;
		Label TemperatureUnit1Label2;
		NumericUpDown MinRangeNumericUpdown2;
		Panel RangePanel1;
		CheckBox redCheckBox1;
		CheckBox greenCheckBox1;
		CheckBox blueCheckBox1;
		Label TemperatureUnit2Label1;
		NumericUpDown MaxRangeNumericUpDown1;
		Label TemperatureUnit1Label1;
		NumericUpDown MinRangeNumericUpdown1;
		Panel HeaderPanel;
		Label ToLabel;
		PictureBox pictureBox3;
		Label FromLabel;
		PictureBox pictureBox2;
		PictureBox pictureBox1;
		TabPage IOPinTabPage;
		GroupBox IOPin3GroupBox;
		IOPinControl ioPinControl3;
		GroupBox IOPin1GroupBox;
		IOPinControl ioPinControl1;
		GroupBox IOPin2GroupBox;
		IOPinControl ioPinControl2;
		TabPage OutputTabPage;
		GroupBox Output2GroupBox;
		OutputControl outputControl2;
		GroupBox Output1GroupBox;
		OutputControl outputControl1;
		TabPage SignalProcessingTabPage;
		GroupBox EmissionGroupBox;
		Label MaxAttenuationLabel;
		NumericUpDown MaxAttenuationNumericUpDown;
		GroupBox postProcessingGroupBox;
		ComboBox ProcessSourceComboBox;
		Label ProcessSourceLabel;
		GroupBox AveragingGroupbox;
		NumericUpDown SmartAveragingThresholdNumericUpDown;
		ComboBox AveragingModeComboBox;
		Label averagingModeLabel;
		NumericUpDown AveragingTimeNumericUpDown;
		Label AveragingTimeLabel;
		GroupBox HoldGroupbox;
		NumericUpDown HoldHysteresisNumericUpDown;
		NumericUpDown HoldThresholdNumericUpDown;
		NumericUpDown holdtimeNumericUpDown;
		Label HoldtimeLabel;
		ComboBox HoldModeCombobox;
		Label HoldmodeLabel;
		TabControl ParameterTabControl;
		Label MaxAttenuationModeLabel;
		ComboBox MaxAttenuationComboBox;
		NumericUpDown FixedTRatioValueNumericUpDown;
		GroupBox FieldCalibrationGroupBox;
		GroupBox RatioFieldCalibrationGroupBox;
		Label FieldCalibrationOffsetLabel;
		Label FieldCalibrationGainLabel;
		NumericUpDown RatioFieldCalibrationGainNumericUpDown;
		NumericUpDown RatioFieldCalibrationOffsetNumericUpDown;
		GroupBox BottomFieldCalibrationGroupBox;
		Label bottomOffsetLabel;
		Label label10;
		NumericUpDown BottomFieldCalibrationGainNumericUpDown;
		NumericUpDown BottomFieldCalibrationOffsetNumericUpDown;
		GroupBox TopFieldCalibrationGroupBox;
		Label TopOffsetLabel;
		Label label8;
		NumericUpDown TopFieldCalibrationGainNumericUpDown;
		NumericUpDown TopFieldCalibrationOffsetNumericUpDown;
		Panel InfoPanel;
		Label FirmwareLabel;
		Label FirmwareDescriptorLabel;
		Label SerialNumberLabel;
		Label SerialNumberDescriptorLabel;
		Panel MaxAttenuationFixedPanel;
		CheckBox holdInfiniteTimeCheckBox;
		UnitLabel FixedTRatioValueUnitLabel;
		UnitLabel smartAveragingHysteresisUnitLabel;
		UnitLabel holdHysteresisUnitLabel;
		UnitLabel holdThresholdUnitLabel;
		TabPage fieldCalibrationTabPage;
		GroupBox DistiFieldCalibrationGroupBox;
		GroupBox ratioDistiGroupBox;
		Label ratioOffsetDistriLabel;
		Label ratioGainDistiLabel;
		NumericUpDown ratioGainDistiNumericUpDown;
		NumericUpDown ratioOffsetDistiNumericUpDown;
		GroupBox bottomDistriGroupBox;
		Label bottomOffsetDistiLabel;
		Label bottomGainDistiLAbel;
		NumericUpDown bottomGainDistiNumericUpDown;
		NumericUpDown bottomOffsetDistiNumericUpDown;
		GroupBox topDistiGroupBox;
		Label topOffsetDistiLabel;
		Label topGainDistiLabel;
		NumericUpDown topGainDistiNumericUpDown;
		NumericUpDown topOffsetDistiNUmericUpDown;
		ComboBox fieldCalibrationModeComboBox;
		Label ModeDistriLabel;
		GroupBox p2FieldCalibrationGroupBox;
		GroupBox p1FieldCalibrationGroupBox;
		UnitLabel p1ActualT2UnitLabel;
		UnitLabel p1ActualT1UnitLabel;
		UnitLabel p1ActualRatioUnitLabel;
		UnitLabel p1SetUnitLabel;
		NumericUpDown p2ActualT2NumericUpDown;
		NumericUpDown p2ActualT1NumericUpDown;
		NumericUpDown p2ActualRatioNumericUpDown;
		NumericUpDown p2SetNumericUpDown;
		UnitLabel p2ActualT2UnitLabel;
		UnitLabel p2ActualT1UnitLabel;
		UnitLabel p2ActualRatioUnitLabel;
		UnitLabel p2SetUnitLabel;
		NumericUpDown p1ActualT2NumericUpDown;
		NumericUpDown p1ActualT1NumericUpDown;
		NumericUpDown p1ActualRatioNumericUpDown;
		NumericUpDown p1SetNumericUpDown;
		Button lastValueFieldCalibrationButton;
		Chart DistiFieldCalibrationChart;
		GroupBox opticalSetGroupBox;
		Label opticalSetNumberLAbel;
		NumericUpDown opticalSetNumericUpDown;
		GroupBox GeneralGroupBox;
		ComboBox MainDisplaySourceComboBox;
		Label MainDisplaySourceLoabel;
		ComboBox DisplayTemperatureUnitComboBox;
		Label TemperatureUnitLabel;
		Button FactoryDefaultButton;
		Button CancelParameterButton;
		Button OKButton;
		Button LoadConfigButton;
		Button ApplyButton;
		Button SaveConfigButton;
		Button SetAsDafaultButton;
		GroupBox RatioModeGroupBox;
		RadioButton SmartRatioRadioButton;
		RadioButton standardRatioRadioButton;
		ToolTip toolTip1;
		GroupBox smartGroupBox;
		Button TeachInButton;
		GroupBox standardGroupBox;
		TextBox emissivity2TextBox;
		Label Emissivity2Label;
		Label EmmissivityLabel;
		Label SlopeLabel;
		NumericUpDown EmissivityNumericUpDown;
		NumericUpDown SlopeNumericUpDown;
		TextBox AttenuationTextBox;
		Label AttenuationLabel;
		TextBox NarrowBandTemperatureTextBox;
		TextBox WideBandTemperatureTextBox;
		TextBox RatioTemperatureTextBpx;
		UnitLabel tRatioLUnitLabel;
		UnitLabel t2UnitLabel;
		UnitLabel t1UnitLabel;
		Label ActualTemperatureLabel;
		Button CalculateSlopeButton;
		NumericUpDown ActualTemperatureNumericUpDown;
		Chart UserFieldCalibrationChart;
		GroupBox UserP2GroupBox;
		NumericUpDown UserP2ActualT2NumericUpDown;
		NumericUpDown UserP2ActualT1NumericUpDown;
		NumericUpDown UserP2ActualRatioNumericUpDown;
		NumericUpDown UserP2SetNumericUpDown;
		UnitLabel UserP2ActualT2Label;
		UnitLabel UserP2ActualT1Label;
		UnitLabel UserP2ActualRatioLabel;
		UnitLabel UserP2SetLabel;
		GroupBox UserP1FieldCalGroupBox;
		NumericUpDown UserP1ActualT2NumericUpDown;
		NumericUpDown UserP1ActualT1NumericUpDown;
		NumericUpDown UserP1ActualRatioNumericUpDown;
		NumericUpDown UserP1SetNumericUpDown;
		UnitLabel UserP1ActualT2Label;
		UnitLabel UserP1ActualT1Label;
		UnitLabel UserP1ActualRatioLabel;
		UnitLabel UserP1SetLabel;
		ComboBox UserFieldCalModeComboBox;
		Label UserFieldCalModeLabel;
		Button SmartRatioMeaserentOnOffButton;
		Label minAttnLabel;
		Panel FixedMinAttnPanel;
		UnitLabel FixedMinAttnTratioValueLabel;
		NumericUpDown FixedMinAttnTRatioValueNumericUpDown;
		Label MinAttnModeLabel;
		ComboBox MinAttenuationComboBox;
		NumericUpDown MinAttenuationNumericUpDown;

		/// <summary>
		/// Returns the index of the open tab. This is the same kind of value the second constructor
		/// takes as lastParameterFormPageOpened to reopen that page.
		/// </summary>
		public int SelectedTabControlIndex { get { return ParameterTabControl.SelectedIndex; } }

		/// <summary>
		/// Builds the dialog without a device, so ratioDevice stays null and fahrenheit stays
		/// false. It disables the temperature update timer and applies the language through the
		/// static State.state instance rather than the state argument.
		/// </summary>
		public ParametersForm(State state)
		{
            this.state = state;
			InitializeComponent();
			TemperatureUpdateTimer.Enabled = false;
            State.state.ApplyLanguage(this, typeof(ParametersForm).FullName);
		}

		/// <summary>
		/// isFillingDialog is set before InitializeComponent, so any change events raised while
		/// controls are created or the tab index is set see the dialog as filling. Setting
		/// SelectedIndex last selects the remembered page.
		/// </summary>
		public ParametersForm(State state, int lastParameterFormPageOpened, RatioDevice ratioDevice)
		{
            this.state = state;
			this.ratioDevice = ratioDevice;
			this.fahrenheit = state.Preferences.Fahrenheit;
			isFillingDialog = true;
			InitializeComponent();
			ApplyLanguages();
			ParameterTabControl.SelectedIndex = lastParameterFormPageOpened;
		}

		/// <summary>
		/// The form's full type name is the key under which the language strings for this dialog
		/// are looked up.
		/// </summary>
		void ApplyLanguages()
		{
            state.ApplyLanguage(this, typeof(ParametersForm).FullName);
		}

		/// <summary>
		/// Fills each combo box with the values of its enum through the State helper, all from the
		/// same enum resource namespace. MaxAttenuationMode feeds both the max and min attenuation
		/// combos, Source feeds both the main display and visual-alarm combos, and
		/// FieldCalibrationMode feeds both calibration mode combos. The IO pin controls also
		/// receive the model info, so their choices can depend on the model. This reads
		/// ratioDevice, so it needs a device.
		/// </summary>
		void BindEnumsToComboBoxes()
		{
            state.FillComboBox<ProcessSource>(ProcessSourceComboBox, "CompactPlusConnect.CTRatio.Enums");
			state.FillComboBox<AverageMode>(AveragingModeComboBox, "CompactPlusConnect.CTRatio.Enums");
			state.FillComboBox<HoldMode>(HoldModeCombobox, "CompactPlusConnect.CTRatio.Enums");
			state.FillComboBox<MaxAttenuationMode>(MaxAttenuationComboBox, "CompactPlusConnect.CTRatio.Enums");
			state.FillComboBox<MaxAttenuationMode>(MinAttenuationComboBox, "CompactPlusConnect.CTRatio.Enums");
			state.FillComboBox<Source>(MainDisplaySourceComboBox, "CompactPlusConnect.CTRatio.Enums");
			state.FillComboBox<TemperatureUnit>(DisplayTemperatureUnitComboBox, "CompactPlusConnect.CTRatio.Enums");
			state.FillComboBox<Source>(VisualAlarmRangesSourceComboBox, "CompactPlusConnect.CTRatio.Enums");
            state.FillComboBox<FieldCalibrationMode>(fieldCalibrationModeComboBox, "CompactPlusConnect.CTRatio.Enums");
            state.FillComboBox<FieldCalibrationMode>(UserFieldCalModeComboBox, "CompactPlusConnect.CTRatio.Enums");

			outputControl1.BindEnumsToComboBoxes(state);
			outputControl2.BindEnumsToComboBoxes(state);
			ModelInfo modelInfo = ratioDevice.ratioConfiguration.ModelInfo;

			ioPinControl1.BindEnumsToComboBoxes(state, modelInfo);
			ioPinControl2.BindEnumsToComboBoxes(state, modelInfo);
			ioPinControl3.BindEnumsToComboBoxes(state, modelInfo);
		}

		/// <summary>
		/// After the early return, the lists hold a fixed order. In visualAlarmUnitLabels, index i
		/// is the first unit label of range row i+1 and index i+8 is its second unit label. There
		/// are 22 temperature labels and 2 hysteresis labels.
		/// </summary>
		void AddUnitLabels()
		{
            if (unitLabelsHaveBeenAdded) return;
            
            unitLabelsHaveBeenAdded = true;
            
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

			temperatureUnitLabels.Add(FixedTRatioValueUnitLabel);
			temperatureUnitLabels.Add(holdThresholdUnitLabel);
			temperatureUnitLabels.Add(tRatioLUnitLabel);
			temperatureUnitLabels.Add(t1UnitLabel);
			temperatureUnitLabels.Add(t2UnitLabel);
			temperatureUnitLabels.Add(p1SetUnitLabel);
			temperatureUnitLabels.Add(p1ActualRatioUnitLabel);
			temperatureUnitLabels.Add(p1ActualT1UnitLabel);
			temperatureUnitLabels.Add(p1ActualT2UnitLabel);
			temperatureUnitLabels.Add(p2SetUnitLabel);
			temperatureUnitLabels.Add(p2ActualRatioUnitLabel);
			temperatureUnitLabels.Add(p2ActualT1UnitLabel);
			temperatureUnitLabels.Add(p2ActualT2UnitLabel);
			temperatureUnitLabels.Add(FixedMinAttnTratioValueLabel);
			temperatureUnitLabels.Add(UserP1SetLabel);
			temperatureUnitLabels.Add(UserP1ActualRatioLabel);
			temperatureUnitLabels.Add(UserP1ActualT1Label);
			temperatureUnitLabels.Add(UserP1ActualT2Label);
			temperatureUnitLabels.Add(UserP2SetLabel);
			temperatureUnitLabels.Add(UserP2ActualRatioLabel);
			temperatureUnitLabels.Add(UserP2ActualT1Label);
			temperatureUnitLabels.Add(UserP2ActualT2Label);

			hysteresisUnitLabels.Add(holdHysteresisUnitLabel);
			hysteresisUnitLabels.Add(smartAveragingHysteresisUnitLabel);
		}

		/// <summary>
		/// The order of steps matters. Limits are set before loadConfig and FillDialog so the
		/// values written land in the new ranges, since NumericUpDown rejects a Value outside
		/// Minimum to Maximum. AddUnitLabels must run before SetFahrenheit, which walks the lists
		/// it builds.
		/// </summary>
		void ParameterForm_Load(object sender, EventArgs e)
		{
			isFillingDialog = true;

			SerialNumberLabel.Text = ratioDevice.ratioConfiguration.SerialNumber.ToString();
			FirmwareLabel.Text = ratioDevice.ratioConfiguration.FirmwareRevision.ToString();

			BindEnumsToComboBoxes();

			ModelInfo modelInfo = ratioDevice.ratioConfiguration.ModelInfo;
            
			AdjustBoundaries(modelInfo, fahrenheit);

			bool success = loadConfig();
			// A failed read only shows a warning. The dialog still opens and is filled from
			// whatever ratioConfiguration holds.
			if(!success)
			{
				MessageBox.Show("Warning: An Error accured when reading the device configuration.");
			}
			AddUnitLabels();
			// Controls for optical sets, smart ratio and the dirty-window slope calculation, and
			// minimum attenuation are shown only when the model reports that feature.
			opticalSetGroupBox.Visible = modelInfo.HasOpticalSets();
			SmartRatioRadioButton.Visible = modelInfo.HasDirtyWindow();
			CalculateSlopeButton.Visible = modelInfo.HasDirtyWindow();
			ActualTemperatureLabel.Visible = modelInfo.HasDirtyWindow();
			ActualTemperatureNumericUpDown.Visible = modelInfo.HasDirtyWindow();
			MinAttenuationComboBox.Visible = modelInfo.HasMinAttenuation();
			MinAttenuationNumericUpDown.Visible = modelInfo.HasMinAttenuation();
			minAttnLabel.Visible = modelInfo.HasMinAttenuation();
			MinAttnModeLabel.Visible = modelInfo.HasMinAttenuation();
			FixedMinAttnPanel.Visible = modelInfo.HasMinAttenuation();
			FixedMinAttnTratioValueLabel.Visible = modelInfo.HasMinAttenuation();
			FixedMinAttnTRatioValueNumericUpDown.Visible = modelInfo.HasMinAttenuation();

			SetFahrenheit(state.Preferences.Fahrenheit);
			FillDialog();

			// Set as default is shown only when Cali is set. With AutoApply on, Apply and Cancel
			// are hidden.
			SetAsDafaultButton.Visible = state.Preferences.Cali;
			ApplyButton.Visible = !state.Preferences.AutoApply;
			CancelParameterButton.Visible = !state.Preferences.AutoApply;
			
			// Without Cali, the field calibration tab is taken out of the tab control, which
			// shifts the indices of any tabs after it.
			if(!state.Preferences.Cali)
			{
				ParameterTabControl.TabPages.Remove(fieldCalibrationTabPage); 
			}
			
			// If the form does not fit on screen, it drops to an 8-point font and takes the size
			// and position of the largest rectangle that still fits.
			if (!FormUtil.IsFullyOnScreen(this))
			{
				this.Font = new Font(this.Font.FontFamily, 8); // Smaler Font, so dialog will fit on screen
				Rectangle r = FormUtil.BiggestRectangleStillOnScreen(this);
				this.Size = r.Size;
				this.Location = r.Location;
			}

			// Cleared only here at the end, so all programmatic changes made during Load count as
			// filling.
			isFillingDialog = false;            
		}

		/// <summary>
		/// Absolute temperatures and differences use separate units in Celsius. For example, a hold
		/// hysteresis of 5 reads as a 5-degree difference (CelsiusDifference) rather than 5 °C,
		/// while in Fahrenheit both kinds of label use Unit.Fahrenheit.
		/// </summary>
		void SetFahrenheit(bool fahrenheit)
		{
			Unit unit = fahrenheit ? Unit.Fahrenheit : Unit.Celsius;
			foreach(UnitLabel temperatureUnitLabel in temperatureUnitLabels)
			{
				temperatureUnitLabel.Unit = unit;
			}
			unit = fahrenheit ? Unit.Fahrenheit : Unit.CelsiusDifference;
			foreach(UnitLabel hysteresisUnitLabel in hysteresisUnitLabels)
			{
				hysteresisUnitLabel.Unit = unit;
			}
		}

		/// <summary>
		/// Converts the model's minimum and maximum temperature with the fahrenheit flag and uses
		/// them as limits for the hold threshold, the fixed TRatio values and the actual
		/// temperature. The hold hysteresis may range from zero to half the span. For example, a
		/// range of 100 to 1100 allows a hysteresis of 0 to 500. The output and IO pin controls get
		/// their own limits from configuration entries 0 to 1 and 0 to 2, so the configuration must
		/// hold at least that many.
		/// </summary>
		void AdjustBoundaries(ModelInfo modelInfo, bool fahrenheit)
		{
			// The flag is saved and restored, so the limit changes count as filling even when this
			// runs outside Load, and the caller's flag value is kept.
			bool wasFillingDialog = isFillingDialog;
			isFillingDialog = true;
			
			Decimal minTemp = (decimal)ConvertUtil.ConvertTemperatureToFahrenheit(modelInfo.minTemp, fahrenheit);
			Decimal maxTemp = (decimal)ConvertUtil.ConvertTemperatureToFahrenheit(modelInfo.maxTemp, fahrenheit);
            
			HoldThresholdNumericUpDown.Minimum = minTemp;
			HoldThresholdNumericUpDown.Maximum = maxTemp;
			HoldHysteresisNumericUpDown.Minimum = 0;
			HoldHysteresisNumericUpDown.Maximum = (maxTemp - minTemp) / 2;

			FixedTRatioValueNumericUpDown.Minimum = minTemp;
			FixedTRatioValueNumericUpDown.Maximum = maxTemp;
			FixedMinAttnTRatioValueNumericUpDown.Minimum = minTemp;
			FixedMinAttnTRatioValueNumericUpDown.Maximum = maxTemp;
			ActualTemperatureNumericUpDown.Minimum = minTemp;
			ActualTemperatureNumericUpDown.Maximum = maxTemp;
			
			outputControl1.AdjustBoundaries(modelInfo, fahrenheit, ratioDevice.ratioConfiguration.Outputs[0]);
			outputControl2.AdjustBoundaries(modelInfo, fahrenheit, ratioDevice.ratioConfiguration.Outputs[1]);
			
			ioPinControl1.AdjustBoundaries(modelInfo, fahrenheit, ratioDevice.ratioConfiguration.IOPins[0].Alarm.Source);
			ioPinControl2.AdjustBoundaries(modelInfo, fahrenheit, ratioDevice.ratioConfiguration.IOPins[1].Alarm.Source);
			ioPinControl3.AdjustBoundaries(modelInfo, fahrenheit, ratioDevice.ratioConfiguration.IOPins[2].Alarm.Source);
			
			isFillingDialog = wasFillingDialog;
		}

		/// <summary>
		/// Wraps FillDialogValues in the filling flag and restores the caller's value afterwards.
		/// Inside Load it stays true; when called on its own it goes back to false.
		/// </summary>
		void FillDialog(RatioConfiguration config)
		{
		  bool wasFillingDialog = isFillingDialog;
		  isFillingDialog = true;

		  FillDialogValues(config);

		  isFillingDialog = wasFillingDialog;
		}

		/// <summary>
		/// Refills the dialog from the configuration the device currently holds.
		/// </summary>
		void FillDialog()
		{
			FillDialog(ratioDevice.ratioConfiguration);
		}

    }
}
