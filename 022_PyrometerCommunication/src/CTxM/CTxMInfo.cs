namespace PyrometerCommunication.CTxM
{
    /// <summary>
    /// Analog output scaling from a temperature span to a mA or mV span, with fail-safe values
    /// for out-of-range conditions.
    /// </summary>
    [System.Serializable]
    public class AnalogOutput
    {
        public Source Source { get; set; }
        public double ValueMin_mA { get; set; }
        public double ValueMax_mA { get; set; }
        public double ValueMin_mV { get; set; }
        public double ValueMax_mV { get; set; }
        public double TMin { get; set; }
        public double TMax { get; set; }
        public double FailSafeMinValue_mA { get; set; }
        public double FailSafeMaxValue_mA { get; set; }
        public double FailSafeMinValue_mV { get; set; }
        public double FailSafeMaxValue_mV { get; set; }
        public double FailSafeMinRange { get; set; }
        public double FailSafeMaxRange { get; set; }
        public bool FailSafeMinActive { get; set; }
        public bool FailSafeMaxActive { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as AnalogOutput;
            if (other == null) return false;
            // other is typed AnalogOutput here, so this call binds to the private overload below
            // and does not recurse.
            return this.Equals(other);
        }
        /// <summary>
        /// Every property is compared with ==, so doubles must match exactly, and a NaN in any
        /// field makes an instance unequal even to itself.
        /// </summary>
        private bool Equals(AnalogOutput other)
        {
            bool eq = true;
            eq &= (this.Source == other.Source);
            eq &= (this.ValueMin_mA == other.ValueMin_mA);
            eq &= (this.ValueMax_mA == other.ValueMax_mA);
            eq &= (this.ValueMin_mV == other.ValueMin_mV);
            eq &= (this.ValueMax_mV == other.ValueMax_mV);
            eq &= (this.TMin == other.TMin);
            eq &= (this.TMax == other.TMax);
            eq &= (this.FailSafeMinValue_mA == other.FailSafeMinValue_mA);
            eq &= (this.FailSafeMaxValue_mA == other.FailSafeMaxValue_mA);
            eq &= (this.FailSafeMinValue_mV == other.FailSafeMinValue_mV);
            eq &= (this.FailSafeMaxValue_mV == other.FailSafeMaxValue_mV);
            eq &= (this.FailSafeMinRange == other.FailSafeMinRange);
            eq &= (this.FailSafeMaxRange == other.FailSafeMaxRange);
            eq &= (this.FailSafeMinActive == other.FailSafeMinActive);
            eq &= (this.FailSafeMaxActive == other.FailSafeMaxActive);
            return eq;
        }
        /// <summary>
        /// Must hash the same properties that Equals compares, so a property added to one list has
        /// to go into the other. Changing a property changes the hash, so an instance held as a key
        /// in a hashed collection must not be modified.
        /// </summary>
        public override int GetHashCode()
        {
            return HashUtil.GetHashCode(this.Source, this.ValueMin_mA, this.ValueMax_mA, this.ValueMin_mV, this.ValueMax_mV, this.TMin, this.TMax, this.FailSafeMinValue_mA, this.FailSafeMaxValue_mA, this.FailSafeMinValue_mV, this.FailSafeMaxValue_mV, this.FailSafeMinRange, this.FailSafeMaxRange, this.FailSafeMinActive, this.FailSafeMaxActive);
        }
    }

    /// <summary>
    /// Alarm settings of an output (mA or mV levels) and of the digital output AL2.
    /// </summary>
    [System.Serializable]
    public class Alarm
    {
        public Source Source { get; set; }
        public double Threshold { get; set; }
        public double Hysteresis { get; set; }
        public double OffValue_mA { get; set; }
        public double OnValue_mA { get; set; }
        public double OffValue_mV { get; set; }
        public double OnValue_mV { get; set; }
        public Normally Normally { get; set; }
        public DifferenceMode DifferenceMode { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Alarm;
            if (other == null) return false;
            return this.Equals(other);
        }
        /// <summary>
        /// This is the same exact comparison as in AnalogOutput: a NaN threshold or hysteresis
        /// makes the alarm unequal to itself.
        /// </summary>
        private bool Equals(Alarm other)
        {
            bool eq = true;
            eq &= (this.Source == other.Source);
            eq &= (this.Threshold == other.Threshold);
            eq &= (this.Hysteresis == other.Hysteresis);
            eq &= (this.OffValue_mA == other.OffValue_mA);
            eq &= (this.OnValue_mA == other.OnValue_mA);
            eq &= (this.OffValue_mV == other.OffValue_mV);
            eq &= (this.OnValue_mV == other.OnValue_mV);
            eq &= (this.Normally == other.Normally);
            eq &= (this.DifferenceMode == other.DifferenceMode);
            return eq;
        }
        /// <summary>
        /// Keep this list in step with the fields compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return HashUtil.GetHashCode(this.Source, this.Threshold, this.Hysteresis, this.OffValue_mA, this.OnValue_mA, this.OffValue_mV, this.OnValue_mV, this.Normally, this.DifferenceMode);
        }
    }

    /// <summary>
    /// One device output; its mode selects whether the analog or the alarm settings apply.
    /// </summary>
    [System.Serializable]
    public class Output
    {
        /// <summary>
        /// The index is part of equality: two outputs with identical settings but different indices
        /// are unequal.
        /// </summary>
        public readonly byte index;
        public OutputMode Mode { get; set; }
        /// <summary>
        /// Analog and Alarm must not be set to null, because Equals calls Equals on this instance's
        /// values.
        /// </summary>
        public AnalogOutput Analog { get; set; }
        public Alarm Alarm { get; set; }

        public Output(byte index)
        {
            this.index = index;
            this.Analog = new AnalogOutput();
            this.Alarm = new Alarm();
        }
        /// <summary>
        /// This leaves index at 0, but Analog and Alarm are still created because Equals
        /// dereferences both.
        /// </summary>
        public Output()
        {
            this.Analog = new AnalogOutput();
            this.Alarm = new Alarm();
        }
        public override bool Equals(object obj)
        {
            var other = obj as Output;
            if (other == null) return false;
            return this.Equals(other);
        }
        private bool Equals(Output other)
        {
            bool eq = true;
            eq &= this.index == other.index;
            eq &= this.Mode == other.Mode;
            eq &= this.Analog.Equals(other.Analog);
            eq &= this.Alarm.Equals(other.Alarm);
            return eq;
        }
        public override int GetHashCode()
        {
            return HashUtil.GetHashCode(index, Mode, Analog, Alarm);
        }
    }

    /// <summary>
    /// Alarm settings without output levels; equality covers the same five fields as in Alarm.
    /// </summary>
    [System.Serializable]
    public class IOAlarm
    {
        public Source Source { get; set; }
        public double Threshold { get; set; }
        public double Hysteresis { get; set; }
        public Normally Normally { get; set; }
        public DifferenceMode DifferenceMode { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as IOAlarm;
            if (other == null) return false;
            return this.Equals(other);
        }
        private bool Equals(IOAlarm other)
        {
            bool eq = true;
            eq &= (this.Source == other.Source);
            eq &= (this.Threshold == other.Threshold);
            eq &= (this.Hysteresis == other.Hysteresis);
            eq &= (this.Normally == other.Normally);
            eq &= (this.DifferenceMode == other.DifferenceMode);
            return eq;
        }
        public override int GetHashCode()
        {
            return HashUtil.GetHashCode(this.Source, this.Threshold, this.Hysteresis, this.Normally, this.DifferenceMode);
        }
    }

    /// <summary>
    /// A snapshot of live readings.
    /// </summary>
    [System.Serializable]
    public class CurrentValues
    {
        /// <summary>
        /// Equals is not overridden, so snapshots compare by reference, not by these readings.
        /// </summary>
        public double TProc { get; set; }
        public double THead { get; set; }
        public double TBox { get; set; }
    }
}
