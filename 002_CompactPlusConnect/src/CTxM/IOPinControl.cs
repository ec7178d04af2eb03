namespace CompactPlusConnect.CTxM
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using CompactPlusConnect.Util;
    using PyrometerCommunication.CTxM;

    /// <summary>
    /// One I/O pin: its function and the values that function uses (threshold and hysteresis, or
    /// a range with its mV input range).
    /// </summary>
    public class IOPinControl : UserControl
    {
        private enum Kind { Temperature, Difference, Plain, mV }

        /// <summary>
        /// A value of a function: how it is shown, read from the configuration and sent.
        /// </summary>
        private class PinValue
        {
            public string Name;
            public Kind Kind;
            public Func<IOPin, double> Get;
            public Func<CTxMDevice, int, double, bool, bool> Set;

            public PinValue(string name, Kind kind, Func<IOPin, double> get, Func<CTxMDevice, int, double, bool, bool> set)
            {
                Name = name;
                Kind = kind;
                Get = get;
                Set = set;
            }
        }

        private static readonly Dictionary<IOPinFunction, PinValue[]> functionValues = new Dictionary<IOPinFunction, PinValue[]>
        {
            { IOPinFunction.None, new PinValue[0] },
            { IOPinFunction.Alarm, new[] {
                new PinValue("Threshold", Kind.Temperature, p => p.Alarm.Threshold, (d, i, v, f) => d.SetIOAlarmThreshold(i, v, f)),
                new PinValue("Hysteresis", Kind.Difference, p => p.Alarm.Hysteresis, (d, i, v, f) => d.SetIOAlarmHysteresis(i, v, f)) } },
            { IOPinFunction.ValidLow, new[] {
                new PinValue("Threshold", Kind.mV, p => p.ValidLowThreshold, (d, i, v, f) => d.SetIOPinValidLowThreshold(i, v, f)),
                new PinValue("Hysteresis", Kind.mV, p => p.ValidLowHysteresis, (d, i, v, f) => d.SetIOPinValidLowHysteresis(i, v, f)) } },
            { IOPinFunction.ValidHigh, new[] {
                new PinValue("Threshold", Kind.mV, p => p.ValidHighThreshold, (d, i, v, f) => d.SetIOPinValidHighThreshold(i, v, f)),
                new PinValue("Hysteresis", Kind.mV, p => p.ValidHighHysteresis, (d, i, v, f) => d.SetIOPinValidHighHysteresis(i, v, f)) } },
            { IOPinFunction.HoldLoHi, new[] {
                new PinValue("Threshold", Kind.mV, p => p.HoldLoHiThreshold, (d, i, v, f) => d.SetIOPinHoldLoHiThreshold(i, v, f)),
                new PinValue("Hysteresis", Kind.mV, p => p.HoldLoHiHysteresis, (d, i, v, f) => d.SetIOPinHoldLoHiHysteresis(i, v, f)) } },
            { IOPinFunction.HoldHiLo, new[] {
                new PinValue("Threshold", Kind.mV, p => p.HoldHiLoThreshold, (d, i, v, f) => d.SetIOPinHoldHiLoThreshold(i, v, f)),
                new PinValue("Hysteresis", Kind.mV, p => p.HoldHiLoHysteresis, (d, i, v, f) => d.SetIOPinHoldHiLoHysteresis(i, v, f)) } },
            { IOPinFunction.HoldResetLow, new[] {
                new PinValue("Threshold", Kind.mV, p => p.HoldResetLowThreshold, (d, i, v, f) => d.SetIOPinHoldResetLowThreshold(i, v, f)),
                new PinValue("Hysteresis", Kind.mV, p => p.HoldResetLowHysteresis, (d, i, v, f) => d.SetIOPinHoldResetLowHysteresis(i, v, f)) } },
            { IOPinFunction.HoldResetHigh, new[] {
                new PinValue("Threshold", Kind.mV, p => p.HoldResetHighThreshold, (d, i, v, f) => d.SetIOPinHoldResetHighThreshold(i, v, f)),
                new PinValue("Hysteresis", Kind.mV, p => p.HoldResetHighHysteresis, (d, i, v, f) => d.SetIOPinHoldResetHighHysteresis(i, v, f)) } },
            { IOPinFunction.AnalogEmissivity, new[] {
                new PinValue("Low", Kind.Plain, p => p.AnalogEmissivityLow, (d, i, v, f) => d.SetIOPinAnalogEmissivityLow(i, v, f)),
                new PinValue("High", Kind.Plain, p => p.AnalogEmissivityHigh, (d, i, v, f) => d.SetIOPinAnalogEmissivityHigh(i, v, f)),
                new PinValue("mVLow", Kind.mV, p => p.AnalogEmissivitymVLow, (d, i, v, f) => d.SetIOPinAnalogEmissivitymVLow(i, v, f)),
                new PinValue("mVHigh", Kind.mV, p => p.AnalogEmissivitymVHigh, (d, i, v, f) => d.SetIOPinAnalogEmissivitymVHigh(i, v, f)) } },
            { IOPinFunction.UncommittedValue, new[] {
                new PinValue("Low", Kind.Plain, p => p.UncommittedValueLow, (d, i, v, f) => d.SetIOPinUncommittedValueLow(i, v, f)),
                new PinValue("High", Kind.Plain, p => p.UncommittedValueHigh, (d, i, v, f) => d.SetIOPinUncommittedValueHigh(i, v, f)),
                new PinValue("mVLow", Kind.mV, p => p.UncommittedValuemVLow, (d, i, v, f) => d.SetIOPinUncommittedValuemVLow(i, v, f)),
                new PinValue("mVHigh", Kind.mV, p => p.UncommittedValuemVHigh, (d, i, v, f) => d.SetIOPinUncommittedValuemVHigh(i, v, f)) } },
            { IOPinFunction.LaserOnLow, new[] {
                new PinValue("Threshold", Kind.mV, p => p.LaserOnLowThreshold, (d, i, v, f) => d.SetIOPinLaserOnLowThreshold(i, v, f)),
                new PinValue("Hysteresis", Kind.mV, p => p.LaserOnLowHysteresis, (d, i, v, f) => d.SetIOPinLaserOnLowHysteresis(i, v, f)) } },
            { IOPinFunction.LaserOnHigh, new[] {
                new PinValue("Threshold", Kind.mV, p => p.LaserOnHighThreshold, (d, i, v, f) => d.SetIOPinLaserOnHighThreshold(i, v, f)),
                new PinValue("Hysteresis", Kind.mV, p => p.LaserOnHighHysteresis, (d, i, v, f) => d.SetIOPinLaserOnHighHysteresis(i, v, f)) } },
            { IOPinFunction.AmbientTemperature, new[] {
                new PinValue("Low", Kind.Temperature, p => p.AmbientTemperatureLow, (d, i, v, f) => d.SetIOPinAmbientTemperatureLow(i, v, f)),
                new PinValue("High", Kind.Temperature, p => p.AmbientTemperatureHigh, (d, i, v, f) => d.SetIOPinAmbientTemperatureHigh(i, v, f)),
                new PinValue("mVLow", Kind.mV, p => p.AmbientTemperaturemVLow, (d, i, v, f) => d.SetIOPinAmbientTemperaturemVLow(i, v, f)),
                new PinValue("mVHigh", Kind.mV, p => p.AmbientTemperaturemVHigh, (d, i, v, f) => d.SetIOPinAmbientTemperaturemVHigh(i, v, f)) } },
            { IOPinFunction.TransmittedRadiation, new[] {
                new PinValue("Low", Kind.Temperature, p => p.AnalogTransmittedRadiationLow, (d, i, v, f) => d.SetIOPinAnalogTransmittedRadiationLow(i, v, f)),
                new PinValue("High", Kind.Temperature, p => p.AnalogTransmittedRadiationHigh, (d, i, v, f) => d.SetIOPinAnalogTransmittedRadiationHigh(i, v, f)),
                new PinValue("mVLow", Kind.mV, p => p.AnalogTransmittedRadiationmVLow, (d, i, v, f) => d.SetIOPinAnalogTransmittedRadiationmVLow(i, v, f)),
                new PinValue("mVHigh", Kind.mV, p => p.AnalogTransmittedRadiationmVHigh, (d, i, v, f) => d.SetIOPinAnalogTransmittedRadiationmVHigh(i, v, f)) } },
        };

        private readonly ComboBox FunctionComboBox = new ComboBox();
        private readonly Label[] valueLabels = new Label[4];
        private readonly NumericUpDown[] valueNumericUpDowns = new NumericUpDown[4];
        private readonly List<IOPinFunction> functions = new List<IOPinFunction>();
        private State state;
        private ModelInfo modelInfo;
        private bool fahrenheit;
        private bool filling;

        public int IOPinNumber { get; set; }
        public event EventHandler ValueChanged;
        public event EventHandler ModeChanged;

        public IOPinControl()
        {
            FunctionComboBox.Name = "FunctionComboBox";
            FunctionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            FunctionComboBox.SetBounds(3, 3, 200, 21);
            FunctionComboBox.SelectedIndexChanged += FunctionComboBox_SelectedIndexChanged;
            Controls.Add(FunctionComboBox);
            for (int i = 0; i < valueNumericUpDowns.Length; i++)
            {
                valueLabels[i] = new Label { Name = "ValueLabel" + (i + 1), AutoSize = true, Location = new Point(3, 33 + 26 * i) };
                valueNumericUpDowns[i] = new NumericUpDown { Name = "ValueNumericUpDown" + (i + 1), DecimalPlaces = 1, Location = new Point(110, 30 + 26 * i), Width = 93 };
                valueNumericUpDowns[i].ValueChanged += (sender, e) => { if (!filling) ValueChanged?.Invoke(this, e); };
                Controls.Add(valueLabels[i]);
                Controls.Add(valueNumericUpDowns[i]);
            }
            Size = new Size(210, 136);
            ShowValues(IOPinFunction.None, null);
        }

        /// <summary>
        /// Lists the pin functions; the uncommitted value and the laser only where the model has
        /// them.
        /// </summary>
        public void BindEnumsToComboBoxes(State state, ModelInfo modelInfo)
        {
            this.state = state;
            this.modelInfo = modelInfo;
            functions.Clear();
            FunctionComboBox.Items.Clear();
            foreach (IOPinFunction function in Enum.GetValues(typeof(IOPinFunction)))
            {
                if (function == IOPinFunction.UncommittedValue && (modelInfo == null || (modelInfo.ModelFlag1 & 4) == 0))
                    continue;
                if ((function == IOPinFunction.LaserOnLow || function == IOPinFunction.LaserOnHigh) && (modelInfo == null || (modelInfo.ModelFlag1 & 8) == 0))
                    continue;
                functions.Add(function);
                string key = typeof(IOPinFunction).Name + "_" + function;
                FunctionComboBox.Items.Add(state.LanguageIni.GetString(State.CTxM_ENUMS_SECTION, key, function.ToString()));
            }
        }

        /// <summary>
        /// Sets the model and unit the value bounds follow.
        /// </summary>
        public void AdjustBoundaries(ModelInfo modelInfo, bool fahrenheit, Source alarmSource)
        {
            this.modelInfo = modelInfo;
            this.fahrenheit = fahrenheit;
            bool wasFilling = filling;
            filling = true;
            ShowValues(GetIOMode(), null);
            filling = wasFilling;
        }

        public IOPinFunction GetIOMode()
        {
            int index = FunctionComboBox.SelectedIndex;
            return index < 0 ? IOPinFunction.None : functions[index];
        }

        public void Fill(CTxMConfiguration configuration, int index, bool fahrenheit)
        {
            this.fahrenheit = fahrenheit;
            IOPin pin = configuration.IOPins[index];
            filling = true;
            FunctionComboBox.SelectedIndex = functions.IndexOf(pin.Function);
            ShowValues(pin.Function, pin);
            filling = false;
        }

        public void Apply(CTxMDevice device, int index, bool fahrenheit, bool force)
        {
            IOPinFunction function = GetIOMode();
            device.SetIOPinFunction(index, function, force);
            PinValue[] values = functionValues[function];
            for (int i = 0; i < values.Length; i++)
            {
                double value = FromDisplay(values[i].Kind, valueNumericUpDowns[i].Value);
                values[i].Set(device, index, value, force);
            }
        }

        private void FunctionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (filling)
                return;
            ShowValues(GetIOMode(), null);
            ModeChanged?.Invoke(this, e);
            ValueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Shows the values of a function, filled from pin when given.
        /// </summary>
        private void ShowValues(IOPinFunction function, IOPin pin)
        {
            PinValue[] values = functionValues[function];
            bool wasFilling = filling;
            filling = true;
            for (int i = 0; i < valueNumericUpDowns.Length; i++)
            {
                bool visible = i < values.Length;
                valueLabels[i].Visible = visible;
                valueNumericUpDowns[i].Visible = visible;
                if (!visible)
                    continue;
                SetBounds(values[i].Kind, valueNumericUpDowns[i]);
                valueLabels[i].Text = Label(values[i]);
                if (pin != null)
                    valueNumericUpDowns[i].SetValue(ToDisplay(values[i].Kind, values[i].Get(pin)));
            }
            filling = wasFilling;
        }

        private string Label(PinValue value)
        {
            string text = state == null ? value.Name : state.LanguageIni.GetString(typeof(IOPinControl).FullName, value.Name, value.Name);
            switch (value.Kind)
            {
                case Kind.Temperature:
                case Kind.Difference:
                    return text + " [" + (fahrenheit ? State.FAHRENHEIT : State.CELSIUS) + "]";
                case Kind.mV:
                    return text + " [mV]";
                default:
                    return text;
            }
        }

        private void SetBounds(Kind kind, NumericUpDown numericUpDown)
        {
            double min = modelInfo == null ? -100 : modelInfo.minTemp;
            double max = modelInfo == null ? 3000 : modelInfo.maxTemp;
            switch (kind)
            {
                case Kind.Temperature:
                    numericUpDown.Minimum = (decimal)ConvertUtil.ConvertTemperatureToFahrenheit(Math.Min(min, -100), fahrenheit);
                    numericUpDown.Maximum = (decimal)ConvertUtil.ConvertTemperatureToFahrenheit(max, fahrenheit);
                    numericUpDown.DecimalPlaces = 1;
                    break;
                case Kind.Difference:
                    numericUpDown.Minimum = 0;
                    numericUpDown.Maximum = (decimal)ConvertUtil.ConvertDifferenceToFahrenheit(max - min, fahrenheit);
                    numericUpDown.DecimalPlaces = 1;
                    break;
                case Kind.mV:
                    numericUpDown.Minimum = 0;
                    numericUpDown.Maximum = 10000;
                    numericUpDown.DecimalPlaces = 3;
                    break;
                default:
                    numericUpDown.Minimum = 0;
                    numericUpDown.Maximum = 10000;
                    numericUpDown.DecimalPlaces = 3;
                    break;
            }
        }

        private double ToDisplay(Kind kind, double value)
        {
            if (kind == Kind.Temperature)
                return ConvertUtil.ConvertTemperatureToFahrenheit(value, fahrenheit);
            if (kind == Kind.Difference)
                return ConvertUtil.ConvertDifferenceToFahrenheit(value, fahrenheit);
            if (kind == Kind.mV)
                return value * 1000;
            return value;
        }

        private double FromDisplay(Kind kind, decimal value)
        {
            if (fahrenheit && kind == Kind.Temperature)
                return (double)ConvertUtil.FahrenheitToCelsius(value);
            if (fahrenheit && kind == Kind.Difference)
                return (double)ConvertUtil.FahrenheitToCelsiusDifference(value);
            if (kind == Kind.mV)
                return (double)value / 1000;
            return (double)value;
        }
    }
}
