/*
 * Edits the settings of one process-interface port in a modal dialog and writes them into the PIF
 * section of the configuration passed in. The constructor stores the configuration objects, the
 * port kind, the analog flag, the channel index and a mode object. On Shown, FillDialog and
 * Enabling run, and then the saved auto-apply flag is restored. Every control change goes through
 * Enabling, which recomputes enabled states and the autonomous flag, and calls EarnDialog when
 * auto-apply is checked. OK and Apply call EarnDialog directly, which turns the displayed volts or
 * milliamps into raw counts and raises ConfigChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DordeLio.FilterGraph;
using DordeLio.ConfigConf;

namespace DordeLio
{
	/// <summary>
	/// Zusammenfassung für FormPIFOptions.
	/// </summary>
	public partial class FormPIFOptions : FormImagerOptions
	{
		#region private members

		/// <summary>
		/// Carries the auto-apply choice across dialog instances: EarnDialog copies the checkbox
		/// into it, and FormPIFOptions_Shown pushes it back into the checkbox.
		/// </summary>
		public bool AutoApply;

		protected ConfigConf.Config Conf;
		protected ConfigAppl.Config Appl;
		protected ConfigCali.Config Cali;
		protected TDordeLioFilterGraph ImagerFG;
		/// <summary>
		/// Boxed enum whose type must match PortType: PifInMode for AI, PifOutMode for AO,
		/// PifInDigitalMode for DI and PifOutDigitalMode for DO. Enabling and EarnDialog cast it
		/// accordingly, while the FS branches never read it.
		/// </summary>
		protected object /*PifOutMode or PifInMode*/ Mode;
		protected bool isAutonomousMode;
		protected ResourceManager rm;
		protected PifPortType PortType;
		/// <summary>
		/// Taken from conf.Settings.PIF in the constructor; EarnDialog writes every edited value
		/// into this object.
		/// </summary>
		protected PIFSection Pif;

		public bool IsAnalog;
		/// <summary>
		/// Selects the entry in the Channel arrays of Pif.Out, Pif.InDig, Pif.OutDig or Pif.OutFS
		/// that EarnDialog writes.
		/// </summary>
		protected int PifIndex;

		protected Units units;
		/// <summary>
		/// Designer label texts captured once and used as format templates, so each FillLabels call
		/// starts from the template and not from text it produced earlier.
		/// </summary>
		protected string labelPIFout0Text;
		protected string labelPIFout1Text;
		protected string labelPIFout2Text;
		protected string label0Text;
		protected string label1Text;
		protected string label2Text;
		/// <summary>
		/// Shared by every combo box wired to comboBoxAnalogOutputMode_SelectedIndexChanged, so it
		/// holds the last accepted index of whichever combo box changed most recently; it starts at
		/// 0.
		/// </summary>
		protected int cbAnalogOutputMode_LastValidIndex;
		#endregion
		#region InputSettings
		private ComboBox comboBoxPIFSelection1;
		private ComboBox comboBoxPIFSelection0;
		private Label labelPIFSelection1;
		private Label labelPIFSelection0;
		private NumericUpDown numericUpDownAltVal1;
		private CheckBox checkBoxAltVal1;
		private CheckBox checkBoxAltVal0;
		private NumericUpDown numericUpDownAltVal0;
		private Label labelOptionText;
		private TextBox textBoxOption;
		#endregion
		#region OutputSettings
		/// <summary>
		/// Slope in which the three output spinners currently show their values; it starts at 0.01,
		/// which matches index 0, and is updated only after the spinners have been rescaled.
		/// </summary>
		private float LastSlopeRatio;
		private CheckBox checkBoxPIFOption1;
		private Label labelOption;
		private NumericUpDown numericUpDownOption;
		private ComboBox comboBoxAnalogOutputMode;
		private Label labelAnalogOutputMode;
		private Button buttonOK;
		private Label labelPIFout2;
		private Label labelPIFout1;
		private Label labelPIFout0;
		private NumericUpDown numericUpDownPIFoutVolt2;
		private NumericUpDown numericUpDownPIFoutVolt1;
		private NumericUpDown numericUpDownPIFoutVolt0;
		private CheckBox checkBoxAutoApply;
		private Button buttonCancel;
		private Button buttonApply;
		#endregion
		private Label labelPIFinThreshold;
		private CheckBox checkBoxPIFOption0;
		private NumericUpDown numericUpDownPIFinThreshold;
		private GroupBox groupInterface;
		private Label labelModus1;
		private Label labelModus;
		private Label labelInterface1;
		private Label labelInterface;
		private GroupBox groupBoxInputSettings;
		private CheckBox checkBoxAutonomous;
		private System.ComponentModel.Container components;

		#region public members (properties)
		/// <summary>
		/// Raised at the end of each EarnDialog call, whether or not any value actually changed.
		/// </summary>
		public event EventHandler ConfigChanged;
		public bool IsAutonomousMode
		{
			get
			{
				return isAutonomousMode;
			}
		}

		/// <summary>
		/// SlopeRatio
		/// </summary>
		float SlopeRatio
		{
			get
			{
				// Display units per raw count for the selected output mode. EarnDialog inverts it,
				// giving 100 counts per volt at index 0 and 50 counts per milliamp at indices 1
				// and 2; no selection (-1) falls back to 0.01.
				switch (comboBoxAnalogOutputMode.SelectedIndex)
				{
					case 0: return 0.01f;
					case 1:
					case 2: return 0.02f;
					default: return 0.01f;
				}
			}
		}

		/// <summary>
		/// SlopeMinValue
		/// </summary>
		ushort SlopeMinValue
		{
			get
			{
				// Lower spinner limit for the selected mode: 0 for indices 0 and 1, and 4 for
				// index 2, which together with SlopeMaxValue gives a 4..20 range.
				switch (comboBoxAnalogOutputMode.SelectedIndex)
				{
					case 0: return 0;
					case 1: return (0);
					case 2: return 4;
					default: return 0;
				}
			}
		}

		/// <summary>
		/// SlopeMaxValue
		/// </summary>
		ushort SlopeMaxValue
		{
			get
			{
				switch (comboBoxAnalogOutputMode.SelectedIndex)
				{
					case 0: return 10;//[V]
					case 1: return (20);//[mA]
					case 2: return 20;
					default: return 10;
				}
			}
		}
		#endregion
		
		#region Construction and Destruction
		public FormPIFOptions(ConfigConf.Config conf, ConfigAppl.Config appl, ConfigCali.Config cali, object mode, ResourceManager _rm, Units _units, TDordeLioFilterGraph imagerFG, bool isAnalog, PifPortType portType, int pifIndex)
		{
            // Must run first because the label texts captured below exist only after the designer
            // has built the controls.
            InitializeComponent();

            Conf = conf;
            Appl = appl;
            Cali = cali;
            Mode = mode;
            Pif = conf.Settings.PIF;
            rm = _rm;
            ImagerFG = imagerFG;
            units = _units;
            IsAnalog = isAnalog;
            PortType = portType;
            PifIndex = pifIndex;

            // The captured texts are format templates: {0} takes the quantity name, {1} the
            // per-row text (empty here) and {2} the unit, as filled in by FillLabels.
            labelPIFout0Text = labelPIFout0.Text;
            labelPIFout1Text = labelPIFout1.Text;
            labelPIFout2Text = labelPIFout2.Text;
            label0Text = "";
            label1Text = "";
            label2Text = "";

            LastSlopeRatio = 0.01f;
            isAutonomousMode = false;
		}



		/// <summary>
		/// protected override void Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Both branches end in base.Dispose; only the managed path also releases the designer
			// container.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				base.Dispose(disposing);
			}
			else
			{
				base.Dispose(false);
			}
		}

        #endregion

        #region private functions

        /// <summary>
        /// Enabling
        /// </summary>
        void Enabling()
        {
            // interface
            if (IsAnalog)
            {
                // For alarm, flag-status and fail-safe outputs, the autonomous flag counts only
                // when its checkbox is both visible and checked, so a hidden checkbox always
                // yields false.
                switch (PortType)
                {
                    case PifPortType.AO:
                        switch ((PifOutMode)Mode)
                        {
                            case PifOutMode.Alarm:
                                isAutonomousMode = (checkBoxAutonomous.Visible && checkBoxAutonomous.Checked);
                                break;
                            case PifOutMode.FailSafe:
                                // The fail-safe flag-cycle row is editable only while
                                // checkBoxPIFOption1 is ticked.
                                labelOption.Enabled = checkBoxPIFOption1.Checked;
                                numericUpDownOption.Enabled = checkBoxPIFOption1.Checked;
                                isAutonomousMode = (checkBoxAutonomous.Visible && checkBoxAutonomous.Checked);
                                break;
                        }
                        break;
                }
            }
            else
            {
                switch (PortType)
                {
                    case PifPortType.DO:
                        switch ((PifOutDigitalMode)Mode)
                        {
                            case PifOutDigitalMode.FlagStatus:
                                isAutonomousMode = (checkBoxAutonomous.Visible && checkBoxAutonomous.Checked);
                                break;
                            case PifOutDigitalMode.FailSafe:
                                labelOption.Enabled = checkBoxPIFOption1.Checked;
                                numericUpDownOption.Enabled = checkBoxPIFOption1.Checked;
                                isAutonomousMode = (checkBoxAutonomous.Visible && checkBoxAutonomous.Checked);
                                break;
                        }
                        break;
                    // An FS port has no mode switch; it always uses the fail-safe enabling rules.
                    case PifPortType.FS:
                        labelOption.Enabled = checkBoxPIFOption1.Checked;
                        numericUpDownOption.Enabled = checkBoxPIFOption1.Checked;
                        isAutonomousMode = (checkBoxAutonomous.Visible && checkBoxAutonomous.Checked);
                        break;
                }
            }

            // Editfelder aktivieren
            numericUpDownAltVal0.Enabled = checkBoxAltVal0.Checked;
            // Each alternative emissivity spinner follows its own checkbox, for every port type.
            numericUpDownAltVal1.Enabled = checkBoxAltVal1.Checked;

            // Buttons
            EnablingOKApply();
        }

        /// <summary>
        /// EnablingOKApply
        /// </summary>
        void EnablingOKApply()
        {
            // Both buttons are enabled unconditionally. With auto-apply on, each control change is
            // written to the configuration at once, which means Cancel cannot undo it.
            buttonOK.Enabled = true;
            buttonApply.Enabled = true;
            if (checkBoxAutoApply.Checked)
            {
                EarnDialog();
            }
        }

        /// <summary>
        /// EarnDialog
        /// </summary>
        void EarnDialog()
        {
            decimal dec, currentRatio;

            // The flag is copied on every write, including the writes done by OK and Apply.
            AutoApply = checkBoxAutoApply.Checked;

            // The conversion factor from display units to raw counts. At index 0, a 5.00 V spinner
            // value times 100 gives 500; at index 1, 12 mA times 50 gives 600. Decimal.ToUInt16
            // truncates any fraction and throws OverflowException for results outside 0..65535.
            dec = 1 / (decimal)SlopeRatio;

            if (IsAnalog)
            { // analog
                switch (PortType)
                {	// ein-ausgang
                    case PifPortType.AI:
                        switch ((PifInMode)Mode)
                        {
                            // Each analog input mode stores its own threshold and "if lower"
                            // polarity. The same spinner and checkbox feed whichever mode is
                            // active.
                            case PifInMode.FlagControl:
                                Pif.In.FlagOpenIfLower = checkBoxPIFOption0.Checked;
                                Pif.In.FlagThreshold = Decimal.ToUInt16(numericUpDownPIFinThreshold.Value * dec);
                                break;
                            case PifInMode.RecControl:
                                Pif.In.RecordingIfLower = checkBoxPIFOption0.Checked;
                                Pif.In.RecordingThreshold = Decimal.ToUInt16(numericUpDownPIFinThreshold.Value * dec);
                                break;
                            case PifInMode.SnapControl:
                                Pif.In.SnapshotIfLower = checkBoxPIFOption0.Checked;
                                Pif.In.SnapshotThreshold = Decimal.ToUInt16(numericUpDownPIFinThreshold.Value * dec);
                                break;
                            case PifInMode.LinescannerControl:
                                Pif.In.LinescannerIfLower = checkBoxPIFOption0.Checked;
                                Pif.In.LinescannerThreshold = Decimal.ToUInt16(numericUpDownPIFinThreshold.Value * dec);
                                break;
                            // An uncommitted input has nothing to store.
                            case PifInMode.Uncommitted: break;
                            case PifInMode.ResetPeakValleyHold:
                                Pif.In.ResetPeakValleyHoldIfLower = checkBoxPIFOption0.Checked;
                                Pif.In.ResetPeakValleyHoldThreshold = Decimal.ToUInt16(numericUpDownPIFinThreshold.Value * dec);
                                break;
                            // Only the threshold is stored for this mode; checkBoxPIFOption0 is
                            // not read.
                            case PifInMode.TriggerEventGrabber:
                                Pif.In.TriggerEventGrabberThreshold = Decimal.ToUInt16(numericUpDownPIFinThreshold.Value * dec);
                                break;
                            case PifInMode.SwitchTempRange:
                                Pif.In.SwitchTempRange.Threshold = Decimal.ToUInt16(numericUpDownPIFinThreshold.Value * dec);
                                // The combo box indices are stored directly as temperature range
                                // numbers, so their item order must match the calibration's range
                                // order. An empty selection (-1) would not fit in a ushort.
                                Pif.In.SwitchTempRange.TR1 = (ushort)comboBoxPIFSelection0.SelectedIndex;
                                Pif.In.SwitchTempRange.TR2 = (ushort)comboBoxPIFSelection1.SelectedIndex;
                                Pif.In.SwitchTempRange.UseEmiss1 = checkBoxAltVal0.Checked;
                                Pif.In.SwitchTempRange.UseEmiss2 = checkBoxAltVal1.Checked;
                                {	// Emissionswert
                                    currentRatio = numericUpDownAltVal0.Value;
                                    Pif.In.SwitchTempRange.Emissivity1 = Decimal.ToSingle(currentRatio);
                                }
                                {	// Emissionswert
                                    currentRatio = numericUpDownAltVal1.Value;
                                    Pif.In.SwitchTempRange.Emissivity2 = Decimal.ToSingle(currentRatio);
                                }
                                break;
                        }
                        break;
                    case PifPortType.AO:
                        switch ((PifOutMode)Mode)
                        {
                            case PifOutMode.FlagStatus:
                                Pif.Out.FlagOpen = Decimal.ToUInt16(numericUpDownPIFoutVolt0.Value * dec);
                                Pif.Out.FlagClosed = Decimal.ToUInt16(numericUpDownPIFoutVolt1.Value * dec);
                                Pif.Out.FlagMoving = Decimal.ToUInt16(numericUpDownPIFoutVolt2.Value * dec);
                                break;
                            case PifOutMode.Alarm:
                                // Alarm outputs store one raw level for the idle state and one for
                                // the alarm state in the selected channel. The autonomous flag is
                                // written only when the filter graph allows autonomous mode.
                                Pif.Out.Channel[PifIndex].NoAlarmVoltage = Decimal.ToUInt16(numericUpDownPIFoutVolt0.Value * dec);
                                Pif.Out.Channel[PifIndex].AlarmVoltage = Decimal.ToUInt16(numericUpDownPIFoutVolt1.Value * dec);
                                if (ImagerFG.AllowAllAutonomousMode)
                                {
                                    Pif.Out.Channel[PifIndex].IsAutonomous = isAutonomousMode;
                                }
                                break;
                            case PifOutMode.FailSafe:
                                Pif.Out.FailSafeVoltage = Decimal.ToUInt16(numericUpDownPIFoutVolt0.Value * dec);
                                Pif.FS.OnAlarm = checkBoxPIFOption0.Checked;
                                Pif.FS.OnFlagTO = checkBoxPIFOption1.Checked;
                                // The spinner shows one less than the stored cycle count: a value
                                // of 4 is stored as 5.
                                Pif.FS.FlagCycle = (ushort)(Decimal.ToUInt16(numericUpDownOption.Value) + 1);
                                if (ImagerFG.AllowAllAutonomousMode)
                                {
                                    Pif.Out.Channel[PifIndex].IsAutonomous = isAutonomousMode;
                                }
                                break;
                            case PifOutMode.FrameSync:
                                Pif.Out.FrameSyncVoltage = Decimal.ToUInt16(numericUpDownPIFoutVolt0.Value * dec);
                                break;
                             // Center-pixel output has no settings to store.
                             case PifOutMode.CenterPixel: break; // Nicht einstellbar!!!
                            case PifOutMode.RecStatus:
                            case PifOutMode.LScanStatus:
                            case PifOutMode.BiasChangeStatus:
                            case PifOutMode.AutonomousStatus:
                            case PifOutMode.ManualSignal/* Manu@l */:
                                // Status and manual-signal outputs share the idle and active
                                // levels; only the manual signal also stores a name and a reset
                                // time, the latter truncated to a whole number.
                                Pif.Out.Channel[PifIndex].NoAlarmVoltage = Decimal.ToUInt16(numericUpDownPIFoutVolt0.Value * dec);
                                Pif.Out.Channel[PifIndex].AlarmVoltage = Decimal.ToUInt16(numericUpDownPIFoutVolt1.Value * dec);
                                if ((PifOutMode)Mode == PifOutMode.ManualSignal)
                                {
                                    Pif.Out.Channel[PifIndex].ManualSigName = textBoxOption.Text;
                                    Pif.Out.Channel[PifIndex].ManualSigResetTime = Decimal.ToInt32(numericUpDownOption.Value);
                                }
                                break;
                        }
                        // The unit is stored as the raw combo box index, and only while the combo
                        // box is enabled.
                        if (comboBoxAnalogOutputMode.Enabled)
                        {
                            Pif.Out.Channel[PifIndex].Unit = (PifPortUnit)comboBoxAnalogOutputMode.SelectedIndex;
                        }
                        break;
                }
            }
            else
            { // digital
                switch (PortType)
                {
                    case PifPortType.DI:
                        switch ((PifInDigitalMode)Mode)
                        {
                            // Every digital input mode other than SwitchTempRange stores only the
                            // low-active polarity of the channel.
                            default:
                                Pif.InDig.Channel[PifIndex].LowActive = checkBoxPIFOption0.Checked;
                                break;
                            // The digital variant writes the same SwitchTempRange fields as the
                            // analog one, except the threshold.
                            case PifInDigitalMode.SwitchTempRange:
                                Pif.In.SwitchTempRange.TR1 = (ushort)comboBoxPIFSelection0.SelectedIndex;
                                Pif.In.SwitchTempRange.TR2 = (ushort)comboBoxPIFSelection1.SelectedIndex;
                                Pif.In.SwitchTempRange.UseEmiss1 = checkBoxAltVal0.Checked;
                                Pif.In.SwitchTempRange.UseEmiss2 = checkBoxAltVal1.Checked;
                                {	// Emissionswert
                                    currentRatio = numericUpDownAltVal0.Value;
                                    Pif.In.SwitchTempRange.Emissivity1 = Decimal.ToSingle(currentRatio);
                                }
                                {	// Emissionswert
                                    currentRatio = numericUpDownAltVal1.Value;
                                    Pif.In.SwitchTempRange.Emissivity2 = Decimal.ToSingle(currentRatio);
                                }
                                break;
                        }
                        break;
                        
                    case PifPortType.DO:
                        switch ((PifOutDigitalMode)Mode)
                        {
                            case PifOutDigitalMode.Alarm:
                            case PifOutDigitalMode.FlagStatus:
                            case PifOutDigitalMode.RecStatus:
                            case PifOutDigitalMode.LScanStatus:
                            case PifOutDigitalMode.BiasChangeStatus:
                            case PifOutDigitalMode.AutonomousStatus:
                            case PifOutDigitalMode.ManualSignal:
                                Pif.OutDig.Channel[PifIndex].LowActive = checkBoxPIFOption0.Checked;
                                // Unlike the analog branch, digital outputs also require the
                                // autonomous checkbox to be visible before its flag is stored.
                                if (ImagerFG.AllowAllAutonomousMode && checkBoxAutonomous.Visible)
                                {
                                    Pif.OutDig.Channel[PifIndex].IsAutonomous = isAutonomousMode;
                                }
                                if ((PifOutDigitalMode)Mode == PifOutDigitalMode.ManualSignal)
                                {
                                    Pif.OutDig.Channel[PifIndex].ManualSigName = textBoxOption.Text;
                                    Pif.OutDig.Channel[PifIndex].ManualSigResetTime = Decimal.ToInt32(numericUpDownOption.Value);
                                }
                                break;
                            case PifOutDigitalMode.FailSafe:
                                Pif.FS.OnAlarm = checkBoxPIFOption0.Checked;
                                Pif.FS.OnFlagTO = checkBoxPIFOption1.Checked;
                                Pif.FS.FlagCycle = (ushort)(Decimal.ToUInt16(numericUpDownOption.Value) + 1);
                                if (ImagerFG.AllowAllAutonomousMode && checkBoxAutonomous.Visible)
                                {
                                    Pif.OutDig.Channel[PifIndex].IsAutonomous = isAutonomousMode;
                                }
                                break;
                        }
                        break;

                    // Fail-safe settings go to the shared Pif.FS block, while the autonomous flag
                    // goes to the OutFS channel.
                    case PifPortType.FS:
                        Pif.FS.OnAlarm = checkBoxPIFOption0.Checked;
                        Pif.FS.OnFlagTO = checkBoxPIFOption1.Checked;
                        Pif.FS.FlagCycle = (ushort)(Decimal.ToUInt16(numericUpDownOption.Value) + 1);
                        if (ImagerFG.AllowAllAutonomousMode && checkBoxAutonomous.Visible)
                        {
                            Pif.OutFS.Channel[PifIndex].IsAutonomous = isAutonomousMode;
                        }
                        break;
                }
            }
            // Raised after all fields have been written, so listeners see the complete new state.
            if (ConfigChanged != null)
                ConfigChanged(this, new EventArgs());
        }
        /// <summary>
        /// ShowControls
        /// </summary>
        /// <param name="ctrl1"></param>
        /// <param name="ctrl2"></param>
        /// <param name="top"></param>
        /// <param name="tab"></param>
        void ShowControls(Control ctrl1, Control ctrl2, int top, ref int tab)
        {
            // Moves ctrl1 to the given top and shows it. A null ctrl1 does nothing.
            if (ctrl1 != null)
            {
                int tmpTop = ctrl1.Top;
                ctrl1.Visible = true;
                ctrl1.Top = top;
                if (ctrl2 != null)
                {
                    // Keeps ctrl2's vertical offset to ctrl1. With ctrl1 at 40, ctrl2 at 43 and
                    // top 100, tmpTop becomes -3 and ctrl2 moves to 103.
                    tmpTop -= ctrl2.Top;
                    ctrl2.Visible = true;
                    ctrl2.Top = top - tmpTop;
                    // tab grows to the rightmost ctrl1 edge seen, but only for rows that have a
                    // second control.
                    tab = (ctrl1.Right > tab) ? ctrl1.Right : tab;
                }
            }
        }

        /// <summary>
        /// FillLabels
        /// </summary>
        void FillLabels()
        {
            string neuLabelEinheit;
            string neuLabel;

            // Index 0 labels the rows as voltage in volts; any other index, including no
            // selection, labels them as current in milliamps.
            if (comboBoxAnalogOutputMode.SelectedIndex == 0)
            {
                neuLabel = rm.GetString("Str_Voltage");
                neuLabelEinheit = units.Volt;
            }
            else
            {
                neuLabel = rm.GetString("Str_Current");
                neuLabelEinheit = units.MilliAmp;
            }

            labelPIFout0.Text = String.Format(labelPIFout0Text, neuLabel, label0Text, neuLabelEinheit);
            labelPIFout1.Text = String.Format(labelPIFout1Text, neuLabel, label1Text, neuLabelEinheit);
            labelPIFout2.Text = String.Format(labelPIFout2Text, neuLabel, label2Text, neuLabelEinheit);
        }

        void UpdateNumericUpDown(NumericUpDown nud)
        {
            // Rescales the value from the old slope to the new one. Going from index 0 to 1, 5 V
            // becomes 0.02 / 0.01 × 5 = 10 mA.
            float NumericUpDownValue = Decimal.ToSingle(nud.Value);
            float FieldValue = (float)((double)SlopeRatio / (double)LastSlopeRatio * NumericUpDownValue);
            // The new limits are set before the rescaled value is applied. NumericUpDown clamps
            // its current Value to new limits, which can raise ValueChanged in between.
            decimal Min = new decimal(SlopeMinValue);
            nud.Minimum = Min;
            decimal Max = new decimal(SlopeMaxValue);
            nud.Maximum = Max;
            SetNumericUpDown(nud, (decimal)(FieldValue));
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPIFOptions));
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBoxAutoApply = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.labelPIFinThreshold = new System.Windows.Forms.Label();
            this.checkBoxPIFOption0 = new System.Windows.Forms.CheckBox();
            this.numericUpDownPIFinThreshold = new System.Windows.Forms.NumericUpDown();
            this.groupInterface = new System.Windows.Forms.GroupBox();
            this.comboBoxAnalogOutputMode = new System.Windows.Forms.ComboBox();
            this.labelAnalogOutputMode = new System.Windows.Forms.Label();
            this.labelModus1 = new System.Windows.Forms.Label();
            this.labelModus = new System.Windows.Forms.Label();
            this.labelInterface1 = new System.Windows.Forms.Label();
            this.labelInterface = new System.Windows.Forms.Label();
            this.groupBoxInputSettings = new System.Windows.Forms.GroupBox();
            this.textBoxOption = new System.Windows.Forms.TextBox();
            this.comboBoxPIFSelection1 = new System.Windows.Forms.ComboBox();
            this.comboBoxPIFSelection0 = new System.Windows.Forms.ComboBox();
            this.checkBoxAutonomous = new System.Windows.Forms.CheckBox();
            this.labelPIFSelection1 = new System.Windows.Forms.Label();
            this.labelPIFSelection0 = new System.Windows.Forms.Label();
            this.labelPIFout2 = new System.Windows.Forms.Label();
            this.labelOptionText = new System.Windows.Forms.Label();
            this.labelOption = new System.Windows.Forms.Label();
            this.numericUpDownOption = new System.Windows.Forms.NumericUpDown();
            this.labelPIFout1 = new System.Windows.Forms.Label();
            this.numericUpDownAltVal1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPIFoutVolt2 = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAltVal1 = new System.Windows.Forms.CheckBox();
            this.checkBoxAltVal0 = new System.Windows.Forms.CheckBox();
            this.checkBoxPIFOption1 = new System.Windows.Forms.CheckBox();
            this.numericUpDownAltVal0 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPIFoutVolt1 = new System.Windows.Forms.NumericUpDown();
            this.labelPIFout0 = new System.Windows.Forms.Label();
            this.numericUpDownPIFoutVolt0 = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPIFinThreshold)).BeginInit();
            this.groupInterface.SuspendLayout();
            this.groupBoxInputSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAltVal1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPIFoutVolt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAltVal0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPIFoutVolt1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPIFoutVolt0)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxAutoApply
            // 
            resources.ApplyResources(this.checkBoxAutoApply, "checkBoxAutoApply");
            this.checkBoxAutoApply.Name = "checkBoxAutoApply";
            this.checkBoxAutoApply.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // labelPIFinThreshold
            // 
            resources.ApplyResources(this.labelPIFinThreshold, "labelPIFinThreshold");
            this.labelPIFinThreshold.Name = "labelPIFinThreshold";
            // 
            // checkBoxPIFOption0
            // 
            resources.ApplyResources(this.checkBoxPIFOption0, "checkBoxPIFOption0");
            this.checkBoxPIFOption0.Name = "checkBoxPIFOption0";
            this.checkBoxPIFOption0.UseVisualStyleBackColor = true;
            this.checkBoxPIFOption0.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // numericUpDownPIFinThreshold
            // 
            this.numericUpDownPIFinThreshold.DecimalPlaces = 2;
            this.numericUpDownPIFinThreshold.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            resources.ApplyResources(this.numericUpDownPIFinThreshold, "numericUpDownPIFinThreshold");
            this.numericUpDownPIFinThreshold.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownPIFinThreshold.Name = "numericUpDownPIFinThreshold";
            this.numericUpDownPIFinThreshold.Value = new decimal(new int[] { 5000, 0, 0, 196608 });
            this.numericUpDownPIFinThreshold.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // groupInterface
            // 
            this.groupInterface.Controls.Add(this.comboBoxAnalogOutputMode);
            this.groupInterface.Controls.Add(this.labelAnalogOutputMode);
            this.groupInterface.Controls.Add(this.labelModus1);
            this.groupInterface.Controls.Add(this.labelModus);
            this.groupInterface.Controls.Add(this.labelInterface1);
            this.groupInterface.Controls.Add(this.labelInterface);
            resources.ApplyResources(this.groupInterface, "groupInterface");
            this.groupInterface.Name = "groupInterface";
            this.groupInterface.TabStop = false;
            // 
            // comboBoxAnalogOutputMode
            // 
            this.comboBoxAnalogOutputMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxAnalogOutputMode.FormattingEnabled = true;
            this.comboBoxAnalogOutputMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxAnalogOutputMode.Items"),
            resources.GetString("comboBoxAnalogOutputMode.Items1"),
            resources.GetString("comboBoxAnalogOutputMode.Items2")});
            resources.ApplyResources(this.comboBoxAnalogOutputMode, "comboBoxAnalogOutputMode");
            this.comboBoxAnalogOutputMode.Name = "comboBoxAnalogOutputMode";
            this.comboBoxAnalogOutputMode.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxAnalogOutputMode_DrawItem);
            this.comboBoxAnalogOutputMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnalogOutputMode_SelectedIndexChanged);
            // 
            // labelAnalogOutputMode
            // 
            resources.ApplyResources(this.labelAnalogOutputMode, "labelAnalogOutputMode");
            this.labelAnalogOutputMode.Name = "labelAnalogOutputMode";
            // 
            // labelModus1
            // 
            resources.ApplyResources(this.labelModus1, "labelModus1");
            this.labelModus1.Name = "labelModus1";
            // 
            // labelModus
            // 
            resources.ApplyResources(this.labelModus, "labelModus");
            this.labelModus.Name = "labelModus";
            // 
            // labelInterface1
            // 
            resources.ApplyResources(this.labelInterface1, "labelInterface1");
            this.labelInterface1.Name = "labelInterface1";
            // 
            // labelInterface
            // 
            resources.ApplyResources(this.labelInterface, "labelInterface");
            this.labelInterface.Name = "labelInterface";
            // 
            // groupBoxInputSettings
            // 
            this.groupBoxInputSettings.Controls.Add(this.textBoxOption);
            this.groupBoxInputSettings.Controls.Add(this.comboBoxPIFSelection1);
            this.groupBoxInputSettings.Controls.Add(this.comboBoxPIFSelection0);
            this.groupBoxInputSettings.Controls.Add(this.checkBoxAutonomous);
            this.groupBoxInputSettings.Controls.Add(this.labelPIFSelection1);
            this.groupBoxInputSettings.Controls.Add(this.labelPIFSelection0);
            this.groupBoxInputSettings.Controls.Add(this.labelPIFout2);
            this.groupBoxInputSettings.Controls.Add(this.labelOptionText);
            this.groupBoxInputSettings.Controls.Add(this.labelOption);
            this.groupBoxInputSettings.Controls.Add(this.labelPIFinThreshold);
            this.groupBoxInputSettings.Controls.Add(this.numericUpDownOption);
            this.groupBoxInputSettings.Controls.Add(this.labelPIFout1);
            this.groupBoxInputSettings.Controls.Add(this.numericUpDownPIFinThreshold);
            this.groupBoxInputSettings.Controls.Add(this.numericUpDownAltVal1);
            this.groupBoxInputSettings.Controls.Add(this.numericUpDownPIFoutVolt2);
            this.groupBoxInputSettings.Controls.Add(this.checkBoxAltVal1);
            this.groupBoxInputSettings.Controls.Add(this.checkBoxAltVal0);
            this.groupBoxInputSettings.Controls.Add(this.checkBoxPIFOption1);
            this.groupBoxInputSettings.Controls.Add(this.numericUpDownAltVal0);
            this.groupBoxInputSettings.Controls.Add(this.checkBoxPIFOption0);
            this.groupBoxInputSettings.Controls.Add(this.numericUpDownPIFoutVolt1);
            this.groupBoxInputSettings.Controls.Add(this.labelPIFout0);
            this.groupBoxInputSettings.Controls.Add(this.numericUpDownPIFoutVolt0);
            resources.ApplyResources(this.groupBoxInputSettings, "groupBoxInputSettings");
            this.groupBoxInputSettings.Name = "groupBoxInputSettings";
            this.groupBoxInputSettings.TabStop = false;
            // 
            // textBoxOption
            // 
            resources.ApplyResources(this.textBoxOption, "textBoxOption");
            this.textBoxOption.Name = "textBoxOption";
            this.textBoxOption.TextChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // comboBoxPIFSelection1
            // 
            this.comboBoxPIFSelection1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxPIFSelection1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPIFSelection1, "comboBoxPIFSelection1");
            this.comboBoxPIFSelection1.Name = "comboBoxPIFSelection1";
            this.comboBoxPIFSelection1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxAnalogOutputMode_DrawItem);
            this.comboBoxPIFSelection1.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnalogOutputMode_SelectedIndexChanged);
            // 
            // comboBoxPIFSelection0
            // 
            this.comboBoxPIFSelection0.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxPIFSelection0.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPIFSelection0, "comboBoxPIFSelection0");
            this.comboBoxPIFSelection0.Name = "comboBoxPIFSelection0";
            this.comboBoxPIFSelection0.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxAnalogOutputMode_DrawItem);
            this.comboBoxPIFSelection0.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnalogOutputMode_SelectedIndexChanged);
            // 
            // checkBoxAutonomous
            // 
            resources.ApplyResources(this.checkBoxAutonomous, "checkBoxAutonomous");
            this.checkBoxAutonomous.Name = "checkBoxAutonomous";
            this.checkBoxAutonomous.UseVisualStyleBackColor = true;
            this.checkBoxAutonomous.CheckedChanged += new System.EventHandler(this.checkBoxAutonomous_CheckedChanged);
            // 
            // labelPIFSelection1
            // 
            resources.ApplyResources(this.labelPIFSelection1, "labelPIFSelection1");
            this.labelPIFSelection1.Name = "labelPIFSelection1";
            // 
            // labelPIFSelection0
            // 
            resources.ApplyResources(this.labelPIFSelection0, "labelPIFSelection0");
            this.labelPIFSelection0.Name = "labelPIFSelection0";
            // 
            // labelPIFout2
            // 
            resources.ApplyResources(this.labelPIFout2, "labelPIFout2");
            this.labelPIFout2.Name = "labelPIFout2";
            // 
            // labelOptionText
            // 
            resources.ApplyResources(this.labelOptionText, "labelOptionText");
            this.labelOptionText.Name = "labelOptionText";
            // 
            // labelOption
            // 
            resources.ApplyResources(this.labelOption, "labelOption");
            this.labelOption.Name = "labelOption";
            // 
            // numericUpDownOption
            // 
            resources.ApplyResources(this.numericUpDownOption, "numericUpDownOption");
            this.numericUpDownOption.Name = "numericUpDownOption";
            this.numericUpDownOption.Value = new decimal(new int[] { 5000, 0, 0, 196608 });
            this.numericUpDownOption.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // labelPIFout1
            // 
            resources.ApplyResources(this.labelPIFout1, "labelPIFout1");
            this.labelPIFout1.Name = "labelPIFout1";
            // 
            // numericUpDownAltVal1
            // 
            this.numericUpDownAltVal1.DecimalPlaces = 2;
            this.numericUpDownAltVal1.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            resources.ApplyResources(this.numericUpDownAltVal1, "numericUpDownAltVal1");
            this.numericUpDownAltVal1.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numericUpDownAltVal1.Name = "numericUpDownAltVal1";
            this.numericUpDownAltVal1.Value = new decimal(new int[] { 10000, 0, 0, 196608 });
            this.numericUpDownAltVal1.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // numericUpDownPIFoutVolt2
            // 
            this.numericUpDownPIFoutVolt2.DecimalPlaces = 2;
            this.numericUpDownPIFoutVolt2.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            resources.ApplyResources(this.numericUpDownPIFoutVolt2, "numericUpDownPIFoutVolt2");
            this.numericUpDownPIFoutVolt2.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numericUpDownPIFoutVolt2.Name = "numericUpDownPIFoutVolt2";
            this.numericUpDownPIFoutVolt2.Value = new decimal(new int[] { 10000, 0, 0, 196608 });
            this.numericUpDownPIFoutVolt2.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxAltVal1
            // 
            resources.ApplyResources(this.checkBoxAltVal1, "checkBoxAltVal1");
            this.checkBoxAltVal1.Name = "checkBoxAltVal1";
            this.checkBoxAltVal1.UseVisualStyleBackColor = true;
            this.checkBoxAltVal1.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxAltVal0
            // 
            resources.ApplyResources(this.checkBoxAltVal0, "checkBoxAltVal0");
            this.checkBoxAltVal0.Name = "checkBoxAltVal0";
            this.checkBoxAltVal0.UseVisualStyleBackColor = true;
            this.checkBoxAltVal0.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxPIFOption1
            // 
            resources.ApplyResources(this.checkBoxPIFOption1, "checkBoxPIFOption1");
            this.checkBoxPIFOption1.Name = "checkBoxPIFOption1";
            this.checkBoxPIFOption1.UseVisualStyleBackColor = true;
            this.checkBoxPIFOption1.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // numericUpDownAltVal0
            // 
            this.numericUpDownAltVal0.DecimalPlaces = 2;
            this.numericUpDownAltVal0.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            resources.ApplyResources(this.numericUpDownAltVal0, "numericUpDownAltVal0");
            this.numericUpDownAltVal0.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numericUpDownAltVal0.Name = "numericUpDownAltVal0";
            this.numericUpDownAltVal0.Value = new decimal(new int[] { 10000, 0, 0, 196608 });
            this.numericUpDownAltVal0.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // numericUpDownPIFoutVolt1
            // 
            this.numericUpDownPIFoutVolt1.DecimalPlaces = 2;
            this.numericUpDownPIFoutVolt1.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            resources.ApplyResources(this.numericUpDownPIFoutVolt1, "numericUpDownPIFoutVolt1");
            this.numericUpDownPIFoutVolt1.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numericUpDownPIFoutVolt1.Name = "numericUpDownPIFoutVolt1";
            this.numericUpDownPIFoutVolt1.Value = new decimal(new int[] { 10000, 0, 0, 196608 });
            this.numericUpDownPIFoutVolt1.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // labelPIFout0
            // 
            resources.ApplyResources(this.labelPIFout0, "labelPIFout0");
            this.labelPIFout0.Name = "labelPIFout0";
            // 
            // numericUpDownPIFoutVolt0
            // 
            this.numericUpDownPIFoutVolt0.DecimalPlaces = 2;
            this.numericUpDownPIFoutVolt0.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            resources.ApplyResources(this.numericUpDownPIFoutVolt0, "numericUpDownPIFoutVolt0");
            this.numericUpDownPIFoutVolt0.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numericUpDownPIFoutVolt0.Name = "numericUpDownPIFoutVolt0";
            this.numericUpDownPIFoutVolt0.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // FormPIFOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxInputSettings);
            this.Controls.Add(this.groupInterface);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxAutoApply);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPIFOptions";
            this.Shown += new System.EventHandler(this.FormPIFOptions_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPIFinThreshold)).EndInit();
            this.groupInterface.ResumeLayout(false);
            this.groupInterface.PerformLayout();
            this.groupBoxInputSettings.ResumeLayout(false);
            this.groupBoxInputSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAltVal1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPIFoutVolt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAltVal0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPIFoutVolt1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPIFoutVolt0)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// GeneralValueChanged
        /// </summary>
        private void GeneralValueChanged(object sender, EventArgs e)
        {
            // Shared by the checkboxes, spinners and text box, so any edit re-runs enabling and,
            // with auto-apply on, writes the configuration.
            Enabling();
        }

        /// <summary>
        /// FormPIFOptions_Shown
        /// </summary>
        private void FormPIFOptions_Shown(object sender, EventArgs e)
        {
            // Nothing is filled in the designer; at runtime FillDialog runs before Enabling so
            // that enabled states reflect the loaded values.
            if (!DesignMode)
            {
                FillDialog();
                Enabling();
                // Restored last: the checkbox is still unchecked while FillDialog and Enabling
                // run, so they cannot trigger a write, and it has no change handler of its own.
                checkBoxAutoApply.Checked = AutoApply;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The button's DialogResult closes the dialog after the write.
            EarnDialog();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            EarnDialog();
        }

        /// <summary>
        /// comboBoxAnalogOutputMode_SelectedIndexChanged
        /// </summary>
        private void comboBoxAnalogOutputMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // Items marked with the "-d-" prefix are refused: the selection reverts to the last
            // valid index. That assignment raises this handler again with the valid index, so the
            // return avoids running the rest twice.
            if (cb.SelectedIndex >= 0)
            {
                if (cb.SelectedItem.ToString().StartsWith("-d-"))
                {
                    cb.SelectedIndex = cbAnalogOutputMode_LastValidIndex;
                    return;
                }
                cbAnalogOutputMode_LastValidIndex = cb.SelectedIndex;
            }
            FillLabels();

            // Auto-apply is switched off while the three spinners are rescaled. Otherwise each
            // spinner's ValueChanged would write the configuration while LastSlopeRatio still held
            // the old slope.
            bool autoApply = checkBoxAutoApply.Checked;
            checkBoxAutoApply.Checked = false;
            UpdateNumericUpDown(numericUpDownPIFoutVolt0);
            UpdateNumericUpDown(numericUpDownPIFoutVolt1);
            UpdateNumericUpDown(numericUpDownPIFoutVolt2);
            // Updated only after all three spinners have been rescaled, because each rescale
            // divides by the old slope.
            LastSlopeRatio = SlopeRatio;
            checkBoxAutoApply.Checked = autoApply;

            // Runs once with auto-apply restored, so a single consistent write happens if it is
            // on.
            Enabling();
        }

        private void checkBoxAutonomous_CheckedChanged(object sender, EventArgs e)
        {
            Enabling();
        }

        /// <summary>
        /// comboBoxAnalogOutputMode_DrawItem
        /// </summary>
        private void comboBoxAnalogOutputMode_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when there is no item to draw, so only the background and focus
            // rectangle are painted.
            if (e.Index >= 0)
            {
                string text = ((ComboBox)sender).Items[e.Index].ToString();
                if (text.StartsWith("-d-"))
                {
                    // The three-character marker is removed before drawing, and the item is drawn
                    // in light grey to show it cannot be chosen.
                    text = text.Remove(0, 3);
                    e.Graphics.DrawString(text, e.Font, Brushes.LightGray, e.Bounds);
                }
                else
                {
                    e.Graphics.DrawString(text, e.Font, Brushes.Black, e.Bounds);
                }
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// DisableComboBoxItem
        /// </summary>
        private void DisableComboBoxItem(ComboBox cb, int index)
        {
            // Replaces the item with a prefixed copy at the same position: after the insert, the
            // original sits at index + 1 and is removed there. The index must not be negative;
            // indices past the end are ignored.
            if (index < cb.Items.Count)
            {
                string text = cb.Items[index].ToString();
                cb.Items.Insert(index, "-d-" + text);
                cb.Items.RemoveAt(index + 1);
            }
        }

        /// <summary>
        /// AddTempRanges
        /// </summary>
        private object[] AddTempRanges()
        {
            // Builds one entry per temperature range of the current optics. The array starts at
            // the full range count and is shrunk to the entries actually kept.
            int opticsIndex = Cali.GetOpticsIndex(Conf.Settings.CurrentOptics);
            ConfigCali.TemperatureRange[] tempRanges = Cali.Temperature.Optics[opticsIndex].TempRanges;
            object[] items = new object[tempRanges.Length];
            int count = 0;

            for (int tr = 0; tr < tempRanges.Length; tr++)
            {
                string item = TempRangeString((ushort)opticsIndex, (ushort)tr);
                ConfigCali.Framerate[] framerates = tempRanges[tr].Framerates;
                // Ranges with framerate data are annotated with the video formats whose framerate
                // they support. Ranges without framerate data keep the plain range label.
                if (framerates != null && framerates.Length != 0)
                {
                    string formats = "";
                    int formatCount = ImagerFG.GetVideoFormatCount();
                    ImagerFG.GetVideoFormatIndex(Conf.Settings.Videoformat);
                    // The format passed to VideoFormat.ToString has three placeholders, the third
                    // printed with no decimals and followed by the hertz unit.
                    string formatString = "{0}x{1} @ {2:0}" + units.Hertz;
                    for (int vf = 0; vf < formatCount; vf++)
                    {
                        // Only the first configuration of each video format is checked; null
                        // configurations are skipped.
                        VideoFormat[] videoConfig = ImagerFG.GetVideoConfig(vf);
                        if (videoConfig != null)
                        {
                            OPTICS optics = Cali.GetOptics((ushort)opticsIndex);
                            // The framerate lookup uses opticsIndex, as does the range label
                            // above.
                            if (Cali.GetFramerateIndex(optics, Cali.GetTempRange(optics, tr), (ushort)videoConfig[0].FR) >= 0)
                            {
                                if (formats.Length != 0)
                                {
                                    // Formats are joined with ", ", for example "A, B" for two
                                    // matching formats.
                                    formats += ", ";
                                }
                                formats += videoConfig[0].ToString(formatString);
                            }
                        }
                    }
                    if (formats.Length != 0)
                    {
                        item += " (" + formats + ")";
                    }
                    else
                    {
                        // A range that has framerate data but matches no video format is dropped
                        // from the list.
                        item = "";
                    }
                }
                if (!String.IsNullOrEmpty(item))
                {
                    items[count] = item;
                    count++;
                }
            }
            // Trims the unused tail, so the result holds exactly count entries, which may be none.
            Array.Resize<object>(ref items, count);
            return items;
        }

        /// <summary>
        /// TempRangeString
        /// </summary>
        private string TempRangeString(ushort nOptics, ushort nTempRange)
        {
            // Formats the range limits in the application's temperature unit with zero decimals,
            // as "min..max " with a trailing space that is part of the result.
            Range range = Cali.GetTempRange(Cali.GetOptics(nOptics), nTempRange);
            DordeLio.Temperature.Temperature min = new DordeLio.Temperature.Temperature(units, range.Min, Appl.Settings.TemperatureUnit);
            min.Decimal = 0;
            DordeLio.Temperature.Temperature max = new DordeLio.Temperature.Temperature(units, range.Max, Appl.Settings.TemperatureUnit);
            max.Decimal = 0;
            return String.Format("{0}..{1} ", min, max);
        }

        #endregion
        

	}
}
