/*
 * Defines the serializable settings model of a ratio pyrometer. RatioConfiguration combines scalar
 * settings with nested objects for two outputs, three I/O pins, a visual alarm holding eight
 * entries per Source value, three field calibrations and model information. The nested types
 * override Equals field by field, and RatioConfiguration.Equals delegates to them, so
 * configurations compare by selected values rather than by reference. Copy clones a whole
 * configuration through a BinaryFormatter round-trip, and the types it reaches carry
 * [Serializable]. ModelInfo tests capability bits in ModelFlag1, and CurrentValues holds seven
 * readings with value equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PyrometerCommunication.CTRatio
{
    [Serializable]
    public class RatioConfiguration
    {


        /// <summary>
        /// Sentinel hold time: HoldTimeIsInfinite reports true only when HoldTime is exactly this
        /// value.
        /// </summary>
        public const double INFINITE_HOLD_TIME = 65d;

        /// <summary>
        /// Builds a usable default in which every nested object exists, so the nested comparisons
        /// in Equals meet real children on a fresh instance. Emissivity, slope, transmission and
        /// maximum attenuation start at 1. ModelStrings has three null slots, TemporaryBurstString
        /// is 20 zero bytes, and BurstString stays null.
        /// </summary>
        public RatioConfiguration()
        {
            // Outputs get indexes 0 and 1 and the pins get 0 to 2; Equals reads Outputs[0] and
            // Outputs[1] directly, so the array must keep at least two entries.
            Outputs = new Output[] { new Output(0), new Output(1) };
            IOPins = new IOPin[] { new IOPin(0), new IOPin(1), new IOPin(2) };
            VisualAlarm = new VisualAlarm();
            UserFieldCalibration = new FieldCalibration();
            DistiFieldCalibration = new FieldCalibration();
            DefaultDistiFieldCalibration = new FieldCalibration();
            ModelInfo = new ModelInfo();
            ModelStrings = new string[3];
            TemporaryBurstString = new byte[20];
            Emissivity = 1d;
            Slope = 1d;
            Transmission = 1d;
            MaxAttenuation = 1d;
            MaxAttenuationFixedValue = 0d;
            CheckSum = true;
            // Only the outer array is allocated; each of the 168 rows stays null until assigned.
            DirtyWindowTable = new byte[168][];
        }
        /// <summary>
        /// Returns a deep copy of source, not of this instance. Serializing into memory and
        /// deserializing again rebuilds every nested object, so the clone shares no arrays,
        /// dictionaries or children with source. BinaryFormatter throws if it reaches an object
        /// whose type is not marked [Serializable].
        /// </summary>
        public RatioConfiguration Copy(RatioConfiguration source)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(ms, source);
                // Rewinds the stream so Deserialize reads from the start of what was just written;
                // left at the end, the read would fail.
                ms.Position = 0;
                // The as cast yields null instead of throwing if the deserialized object is not a
                // RatioConfiguration.
                return bf.Deserialize(ms) as RatioConfiguration;
            }
        }
        public int FirmwareRevision { get; set; }
        public uint SerialNumber { get; set; }
        public ModelInfo ModelInfo { get; set; }
        public string[] ModelStrings { get; set; }
        public double Emissivity { get; set; }
        public double Slope { get; set; }
        public double Transmission { get; set; }
        public double MaxAttenuation { get; set; }
        public MaxAttenuationMode MaxAttenuationMode { get; set; }
        public double MaxAttenuationFixedValue { get; set; }
        public double MinAttenuation { get; set; }
        public MaxAttenuationMode MinAttenuationMode { get; set; }
        public double MinAttenuationFixedValue { get; set; }
        public byte[] TemporaryBurstString { get; set; }
        public byte[] BurstString { get; set; }
        public bool CheckSum { get; set; }
        public double AveragingTime { get; set; }
        public AverageMode AveragingMode { get; set; }
        public double SmartAveragingThreshold { get; set; }
        public double HoldTime { get; set; }
        /// <summary>
        /// Exact floating-point comparison with INFINITE_HOLD_TIME: a HoldTime of 65 gives true,
        /// and 64.999 gives false.
        /// </summary>
        public bool HoldTimeIsInfinite { get { return HoldTime == INFINITE_HOLD_TIME; } }
        public double HoldThreshold { get; set; }
        public double HoldHysteresis { get; set; }
        public HoldMode HoldMode { get; set; }
        public Output[] Outputs { get; set; }
        public byte MultiDropAddress { get; set; }
        public IOPin[] IOPins { get; set; }
        public VisualAlarm VisualAlarm { get; set; }
        public Source MainDisplaySource { get; set; }
        public ProcessSource ProcessSource { get; set; }
        public FieldCalibration UserFieldCalibration { get; set; }
        public FieldCalibration DistiFieldCalibration { get; set; }
        public FieldCalibration DefaultDistiFieldCalibration { get; set; }
        public byte OpticalSetNumber { get; set; }
        public TemperatureUnit TemperatureUnit { get; set; }
        public bool Laser { get; set; }
        /// <summary>
        /// Starts from zero and XORs in each requested colour flag once. For example, red and blue
        /// gives LED.Red ^ LED.Blue, and all false gives (LED)0.
        /// </summary>
        public static LED GetLED(bool red, bool green, bool blue)
        {
            var result = (LED)0;
            if (red) result ^= LED.Red;
            if (green) result ^= LED.Green;
            if (blue) result ^= LED.Blue;
            return result;
        }

        /// <summary>
        /// Null and objects of any other type give false; otherwise the typed overload decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as RatioConfiguration;
            if (other == null) return false;
            return this.Equals(other);
        }
        /// <summary>
        /// Compares only the listed settings; fields not named here, such as serial number,
        /// firmware and attenuation minimums, do not affect equality. Reference types such as
        /// IOPins, calibrations, outputs and VisualAlarm are compared by value through Equals.
        /// </summary>
        public bool Equals(RatioConfiguration other)
        {
            // Uses &= instead of returning early, so every comparison runs even after a mismatch.
            // other must be non-null, because its members are read without a check.
            bool eq = true;
            eq &= (this.AveragingMode == other.AveragingMode);
            eq &= (this.AveragingTime == other.AveragingTime);
            eq &= (this.CheckSum == other.CheckSum);
            eq &= (this.Emissivity == other.Emissivity);
            // object.Equals treats two nulls as equal and otherwise calls FieldCalibration.Equals.
            eq &= object.Equals(this.UserFieldCalibration, other.UserFieldCalibration);
            eq &= (this.HoldHysteresis == other.HoldHysteresis);
            eq &= (this.HoldMode == other.HoldMode);
            eq &= (this.HoldThreshold == other.HoldThreshold);
            eq &= (this.HoldTime == other.HoldTime);
            eq &= (this.HoldTimeIsInfinite == other.HoldTimeIsInfinite);
            // The same array reference, including both null, counts as equal. Otherwise both
            // arrays must exist and match pin by pin, in order and length, through IOPin.Equals.
            eq &= (this.IOPins == other.IOPins) || (this.IOPins != null && other.IOPins != null && this.IOPins.SequenceEqual(other.IOPins));
            eq &= (this.MainDisplaySource == other.MainDisplaySource);
            eq &= (this.MaxAttenuationFixedValue == other.MaxAttenuationFixedValue);
            eq &= (this.MaxAttenuationMode == other.MaxAttenuationMode);
            eq &= (this.MultiDropAddress == other.MultiDropAddress);
            // Only the first two outputs are compared, and both arrays need at least two entries
            // or indexing throws IndexOutOfRangeException.
            eq &= object.Equals(this.Outputs[0], other.Outputs[0]);
            eq &= object.Equals(this.Outputs[1], other.Outputs[1]);
            eq &= (this.ProcessSource == other.ProcessSource);
            eq &= (this.Slope == other.Slope);
            eq &= (this.SmartAveragingThreshold == other.SmartAveragingThreshold);
            eq &= (this.Transmission == other.Transmission);
            eq &= object.Equals(this.VisualAlarm, other.VisualAlarm);
            return eq;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public bool DirtyWindowActive { get; set; }
        public byte[][] DirtyWindowTable { get; set; }
    }

    /// <summary>
    /// Holds a model word, four flag words and min/max ranges for several temperatures; the
    /// capability checks below read only ModelFlag1.
    /// </summary>
    [Serializable]
    public class ModelInfo
    {

        /// <summary>
        /// Single-bit masks for ModelFlag1: each Has method ANDs ModelFlag1 with one mask and
        /// reports whether any bit remains set.
        /// </summary>
        public const int DYNAMIC_SLOPE_FLAG = 1;
        public const int OPTICAL_SETS = 2;
        public const int UNCOMMITTED_VALUE_FLAGS = 4;
        public const int IO_LASER = 8;
        public const int DirtyWindow = 0x10;
        public const int MinAttenuation = 0x20;
        public int Modelword { get; set; }
        public int ModelFlag1 { get; set; }
        public int ModelFlag2 { get; set; }
        public int ModelFlag3 { get; set; }
        public int ModelFlag4 { get; set; }
        public double minTemp { get; set; }
        public double maxTemp { get; set; }
        public double minHeadTemp { get; set; }
        public double maxHeadTemp { get; set; }
        public double minBottomTemp { get; set; }
        public double maxBottomTemp { get; set; }
        public double minTopTemp { get; set; }
        public double maxTopTemp { get; set; }

        /// <summary>
        /// Copies all thirteen properties of other into this instance; other must be non-null. All
        /// the properties are value types, so the two objects stay independent afterwards.
        /// </summary>
        public void Copy(ModelInfo other)
        {
            this.Modelword = other.Modelword;
            this.ModelFlag1 = other.ModelFlag1;
            this.ModelFlag2 = other.ModelFlag2;
            this.ModelFlag3 = other.ModelFlag3;
            this.ModelFlag4 = other.ModelFlag4;
            this.minTemp = other.minTemp;
            this.maxTemp = other.maxTemp;
            this.minHeadTemp = other.minHeadTemp;
            this.maxHeadTemp = other.maxHeadTemp;
            this.minBottomTemp = other.minBottomTemp;
            this.maxBottomTemp = other.maxBottomTemp;
            this.minTopTemp = other.minTopTemp;
            this.maxTopTemp = other.maxTopTemp;
        }

        /// <summary>
        /// Example: with ModelFlag1 = 0x0A, bits 0x02 and 0x08 are set, so HasOpticalSets and
        /// HasIOLaser return true. This method returns false because 0x0A &amp; 0x04 is 0.
        /// </summary>
        public bool HasUncommittedValue()
        {
            return (ModelFlag1 & UNCOMMITTED_VALUE_FLAGS) > 0;
        }
        public bool HasIOLaser()
        {
            return (ModelFlag1 & IO_LASER) > 0;
        }
        public bool HasOpticalSets()
        {
            return (ModelFlag1 & OPTICAL_SETS) > 0;
        }
        public bool HasDirtyWindow()
        {
            return (ModelFlag1 & DirtyWindow) > 0;
        }
        public bool HasMinAttenuation()
        {
            return (ModelFlag1 & MinAttenuation) > 0;
        }
    }

    /// <summary>
    /// Offset and gain pairs for the ratio, bottom and top values. Equals and GetHashCode both use
    /// all six values, so equal instances hash alike.
    /// </summary>
    [Serializable]
    public class FieldCalibration
    {
        public double RatioOffset { get; set; }
        public double RatioGain { get; set; }
        public double BottomOffset { get; set; }
        public double BottomGain { get; set; }
        public double TopOffset { get; set; }
        public double TopGain { get; set; }
        /// <summary>
        /// Defaults to an identity calibration: every offset is 0 and every gain is 1.
        /// </summary>
        public FieldCalibration()
        {
            RatioOffset = 0;
            RatioGain = 1;
            BottomOffset = 0;
            BottomGain = 1;
            TopOffset = 0;
            TopGain = 1;
        }
        /// <summary>
        /// Overwrites all six values from other, which must be non-null.
        /// </summary>
        public void Copy(FieldCalibration other)
        {
            RatioOffset = other.RatioOffset;
            RatioGain = other.RatioGain;
            BottomOffset = other.BottomOffset;
            BottomGain = other.BottomGain;
            TopOffset = other.TopOffset;
            TopGain = other.TopGain;
        }
        public override bool Equals(object obj)
        {
            var other = obj as FieldCalibration;
            if (other == null) return false;
            // Exact double comparison, so gains of 1.0 and 1.0000001 make the two calibrations
            // unequal.
            return RatioOffset == other.RatioOffset && RatioGain == other.RatioGain
                && BottomOffset == other.BottomOffset && BottomGain == other.BottomGain
                && TopOffset == other.TopOffset && TopGain == other.TopGain;
        }
        public override int GetHashCode()
        {
            return HashUtil.GetHashCode(RatioOffset, RatioGain, BottomOffset, BottomGain, TopOffset, TopGain);
        }
    }
    /// <summary>
    /// Holds alarm settings plus a table of eight VisualAlarmEntry objects for each Source value.
    /// </summary>
    [Serializable]
    public class VisualAlarm
    {
        public Dictionary<Source, VisualAlarmEntry[]> Entries
        {
            get { return entries;}
            set { this.entries = value; }
        }
        /// <summary>
        /// Gives every Source enum value its own array of eight entries, each built with its source
        /// and its position 0 to 7. Equals depends on every Source key being present and every
        /// array holding at least eight entries.
        /// </summary>
        public VisualAlarm()
        {
            Entries = new Dictionary<Source, VisualAlarmEntry[]>();


            foreach (Source source in Enum.GetValues(typeof(Source)))
            {
                var entries = new VisualAlarmEntry[8];
                for (int i = 0; i < 8; i++) entries[i] = new VisualAlarmEntry(source, i);
                Entries.Add(source, entries);
            }
        }
        public VisualAlarmMode Mode { get; set; }
        public Source Source { get; set; }
        public double Low { get; set; }
        public double High { get; set; }
        public double Hysteresis { get; set; }
        public Normally LowAlarmIsNormally { get; set; }
        public Normally HighAlarmIsNormally { get; set; }
        private Dictionary<Source, VisualAlarmEntry[]> entries = new Dictionary<Source, VisualAlarmEntry[]>();

        public override bool Equals(object obj)
        {
            var other = obj as VisualAlarm;
            if (other == null) return false;
            return Equals(other);
        }
        /// <summary>
        /// Compares Source and the eight entries under every Source key; Mode, Low, High,
        /// Hysteresis and the two Normally settings take no part. It throws KeyNotFoundException if
        /// either dictionary lacks a Source key, which can happen after the Entries setter installs
        /// a different dictionary.
        /// </summary>
        bool Equals(VisualAlarm other)
        {
            var eq = true;
            eq &= (this.Source == other.Source);
            foreach (Source source in Enum.GetValues(typeof(Source)))
            {
                var entries1 = Entries[source];
                var entries2 = other.Entries[source];
                // There is no early exit, so every entry is compared even after a mismatch;
                // object.Equals treats two null entries as equal.
                for (int i = 0; i < 8; i++) eq &= object.Equals(entries1[i], entries2[i]);
            }
            
            return eq;
        }
        public override int GetHashCode()
        {
            HashUtil.GetHashCode(Entries);
            return HashUtil.GetHashCode(Source, Mode, Low, High, Hysteresis, HighAlarmIsNormally, LowAlarmIsNormally, Entries);
        }
    }
    /// <summary>
    /// Holds three pins as named properties with indexes 0, 1 and 2. Equality goes pin by pin
    /// through IOPin.Equals and stops at the first mismatch. It throws if one of this instance's
    /// pins is null, but returns false if only the other's pin is null.
    /// </summary>
    public class IOPins{
        public IOPin IOPin1 { get; set; }
        public IOPin IOPin2 { get; set; }
        public IOPin IOPin3 { get; set; }
        public IOPins()
        {
            IOPin1 = new IOPin(0);
            IOPin2 = new IOPin(1);
            IOPin3 = new IOPin(2);
        }
        public override bool Equals(object obj)
        {
            var other = obj as IOPins;
            if (other == null) return false;
            return this.Equals(other);
        }
        private bool Equals(IOPins other)
        {
            return IOPin1.Equals(other.IOPin1) && IOPin2.Equals(other.IOPin2) && IOPin3.Equals(other.IOPin3);
        }
        public override int GetHashCode()
        {
            return HashUtil.GetHashCode(IOPin1, IOPin2, IOPin3);
        }
    }
    /// <summary>
    /// Configuration of one I/O pin: its function, an attached IOAlarm, and thresholds, hystereses
    /// and analog scaling ranges.
    /// </summary>
    [Serializable]
    public class IOPin
    {
        public int Index { get; set; }
        public IOPinFunction Function { get; set; }
        public IOAlarm Alarm { get; set; }
        public double ValidLowThreshold { get; set; }
        public double ValidLowHysteresis { get; set; }
        public double ValidHighThreshold { get; set; }
        public double ValidHighHysteresis { get; set; }
        public double HoldLoHiThreshold { get; set; }
        public double HoldLoHiHysteresis { get; set; }
        public double HoldHiLoThreshold { get; set; }
        public double HoldHiLoHysteresis { get; set; }
        public double HoldResetLowThreshold { get; set; }
        public double HoldResetLowHysteresis { get; set; }
        public double HoldResetHighThreshold { get; set; }
        public double HoldResetHighHysteresis { get; set; }
        public double AnalogSlopeLow { get; set; }
        public double AnalogSlopeHigh { get; set; }
        public double AnalogSlopemVLow { get; set; }
        public double AnalogSlopemVHigh { get; set; }
        public double AnalogEmissivityLow { get; set; }
        public double AnalogEmissivityHigh { get; set; }
        public double AnalogEmissivitymVLow { get; set; }
        public double AnalogEmissivitymVHigh { get; set; }
        public double UncommittedValuemVLow { get; set; }
        public double UncommittedValuemVHigh { get; set; }
        public double UncommittedValueLow { get; set; }
        public double UncommittedValueHigh { get; set; }
        public double LaserOnLowThreshold { get; set; }
        public double LaserOnLowHysteresis { get; set; }
        public double LaserOnHighThreshold { get; set; }
        public double LaserOnHighHysteresis { get; set; }

        /// <summary>
        /// Both constructors create Alarm, because Equals calls Alarm.Equals without a null check.
        /// The parameterless constructor leaves Index at 0.
        /// </summary>
        public IOPin(int index)
        {
            this.Index = index;
            Alarm = new IOAlarm();
        }
        public IOPin()
        {
            Alarm = new IOAlarm();
        }
        public override bool Equals(object obj)
        {
            var other = obj as IOPin;
            if (other == null) return false;
            return this.Equals(other);
        }
        /// <summary>
        /// Compares the alarm, function, index, hold and valid thresholds with their hystereses,
        /// and the analog slope and emissivity ranges. The uncommitted-value and laser-on
        /// properties take no part, so pins that differ only there compare equal.
        /// </summary>
        private bool Equals(IOPin other)
        {
            bool eq = true;
            eq &= (this.Alarm.Equals(other.Alarm));
            eq &= (this.AnalogEmissivityHigh == other.AnalogEmissivityHigh);
            eq &= (this.AnalogEmissivityLow == other.AnalogEmissivityLow);
            eq &= (this.AnalogEmissivitymVHigh == other.AnalogEmissivitymVHigh);
            eq &= (this.AnalogEmissivitymVLow == other.AnalogEmissivitymVLow);
            eq &= (this.AnalogSlopeHigh == other.AnalogSlopeHigh);
            eq &= (this.AnalogSlopeLow == other.AnalogSlopeLow);
            eq &= (this.AnalogSlopemVHigh == other.AnalogSlopemVHigh);
            eq &= (this.AnalogSlopemVLow == other.AnalogSlopemVLow);
            eq &= (this.Function == other.Function);
            eq &= (this.HoldHiLoHysteresis == other.HoldHiLoHysteresis);
            eq &= (this.HoldHiLoThreshold == other.HoldHiLoThreshold);
            eq &= (this.HoldLoHiHysteresis == other.HoldLoHiHysteresis);
            eq &= (this.HoldLoHiThreshold == other.HoldLoHiThreshold);
            eq &= (this.HoldResetHighHysteresis == other.HoldResetHighHysteresis);
            eq &= (this.HoldResetHighThreshold == other.HoldResetHighThreshold);
            eq &= (this.HoldResetLowHysteresis == other.HoldResetLowHysteresis);
            eq &= (this.HoldResetLowThreshold == other.HoldResetLowThreshold);
            eq &= (this.Index == other.Index);
            eq &= (this.ValidHighHysteresis == other.ValidHighHysteresis);
            eq &= (this.ValidHighThreshold == other.ValidHighThreshold);
            eq &= (this.ValidLowHysteresis == other.ValidLowHysteresis);
            eq &= (this.ValidLowThreshold == other.ValidLowThreshold);
            return eq;
        }
        /// <summary>
        /// Hashes exactly the properties that Equals compares, so pins that compare equal produce
        /// equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return HashUtil.GetHashCode(this.Alarm, this.AnalogEmissivityHigh, this.AnalogEmissivityLow, this.AnalogEmissivitymVHigh,
                this.AnalogEmissivitymVLow, this.AnalogSlopeHigh, this.AnalogSlopeLow, this.AnalogSlopemVHigh, this.AnalogSlopemVLow, this.Function,
                this.HoldHiLoHysteresis, this.HoldHiLoThreshold, this.HoldLoHiHysteresis,
                this.HoldLoHiThreshold, this.HoldResetHighHysteresis, this.HoldResetHighThreshold,
                this.HoldResetLowHysteresis, this.HoldResetLowThreshold, this.Index, this.ValidHighHysteresis,
                this.ValidHighThreshold, this.ValidLowHysteresis, this.ValidLowThreshold);
        }
    }

    /// <summary>
    /// Holds the source, the value and temperature ranges, and the fail-safe values, ranges and
    /// switches of one analog output.
    /// </summary>
    [Serializable]
    public class AnalogOutput
    {
        public Source Source { get; set; }
        public double ValueMin { get; set; }
        public double ValueMax { get; set; }
        public double TMin { get; set; }
        public double TMax { get; set; }
        public double FailSafeMinValue { get; set; }
        public double FailSafeMaxValue { get; set; }
        public double FailSafeMinRange { get; set; }
        public double FailSafeMaxRange { get; set; }
        public bool FailSafeMinActive { get; set; }
        public bool FailSafeMaxActive { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as AnalogOutput;
            if (other == null) return false;
            return this.Equals(other);
        }
        /// <summary>
        /// Every property takes part with an exact comparison; GetHashCode hashes the same set in a
        /// different order.
        /// </summary>
        private bool Equals(AnalogOutput other)
        {
            bool eq = true;
            eq &= (this.Source == other.Source);
            eq &= (this.ValueMin == other.ValueMin);
            eq &= (this.ValueMax == other.ValueMax);
            eq &= (this.TMin == other.TMin);
            eq &= (this.TMax == other.TMax);
            eq &= (this.FailSafeMinValue == other.FailSafeMinValue);
            eq &= (this.FailSafeMaxValue == other.FailSafeMaxValue);
            eq &= (this.FailSafeMinRange == other.FailSafeMinRange);
            eq &= (this.FailSafeMaxRange == other.FailSafeMaxRange);
            eq &= (this.FailSafeMinActive == other.FailSafeMinActive);
            eq &= (this.FailSafeMaxActive == other.FailSafeMaxActive);
            return eq;
        }
        public override int GetHashCode()
        {
            return HashUtil.GetHashCode(this.Source, this.ValueMin, this.ValueMax, this.TMin, this.TMax, this.FailSafeMaxActive, this.FailSafeMaxRange, this.FailSafeMaxValue, this.FailSafeMinActive, this.FailSafeMinRange, this.FailSafeMinValue);
        }
    }
    [Serializable]
    public class Alarm
    {
        public Source Source { get; set; }
        public double Threshold { get; set; }
        public double Hysteresis { get; set; }
        public double OffValue { get; set; }
        public double OnValue { get; set; }
        public Normally Normally { get; set; }
        public DifferenceMode DifferenceMode { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Alarm;
            if (other == null) return false;
            return this.Equals(other);
        }
        /// <summary>
        /// All seven properties take part, and GetHashCode hashes the same seven.
        /// </summary>
        private bool Equals(Alarm other)
        {
            bool eq = true;
            eq &= (this.Source == other.Source);
            eq &= (this.Threshold == other.Threshold);
            eq &= (this.Hysteresis == other.Hysteresis);
            eq &= (this.OffValue == other.OffValue);
            eq &= (this.OnValue == other.OnValue);
            eq &= (this.Normally == other.Normally);
            eq &= (this.DifferenceMode == other.DifferenceMode);
            return eq;
        }
        public override int GetHashCode()
        {
            return HashUtil.GetHashCode(this.Source, this.Threshold, this.Hysteresis, this.OffValue, this.OnValue, this.Normally, this.DifferenceMode);
        }
    }
    [Serializable]
    public class Output
    {
        /// <summary>
        /// Fixed at construction; the parameterless constructor leaves it 0.
        /// </summary>
        public readonly byte index;
        public OutputMode Mode { get; set; }
        public AnalogOutput Analog { get; set; }
        public Alarm Alarm { get; set; }
        /// <summary>
        /// The int literals 0 and 1 passed by RatioConfiguration convert to byte implicitly,
        /// because they are constants in range.
        /// </summary>
        public Output(byte index)
        {
            this.index = index;
            this.Analog = new AnalogOutput();
            this.Alarm = new Alarm();
        }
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
        /// <summary>
        /// Analog and Alarm are compared by value through their Equals overrides.
        /// </summary>
        private bool Equals(Output other)
        {
            bool eq = true;
            eq &= this.index == other.index;
            eq &= this.Mode == other.Mode;
            eq &= object.Equals(this.Analog, other.Analog);
            eq &= object.Equals(this.Alarm, other.Alarm);
            return eq;
        }
        public override int GetHashCode()
        {
            return HashUtil.GetHashCode(index, Mode, Analog, Alarm);
        }
    }
    [Serializable]
    public class IOAlarm
    {
        public byte SourceByte
        {
            // Casts Source's underlying value to byte. In the default unchecked context only the
            // low 8 bits remain, so a value of 257 would give 1.
            get { return (byte)Source; }
        }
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
        /// <summary>
        /// All five settings take part; SourceByte follows from Source, so it adds nothing.
        /// </summary>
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
    /// Seven double readings with exact value equality; all seven take part in both Equals and
    /// GetHashCode.
    /// </summary>
    public class CurrentValues
    {
        public double TProc { get; set; }
        public double TRatio { get; set; }
        public double T1 { get; set; }
        public double T2 { get; set; }
        public double THead { get; set; }
        public double TBox { get; set; }
        public double Attenuation { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as CurrentValues;
            if (other == null) return false;
            return this.Equals(other);
        }
        private bool Equals(CurrentValues other)
        {
            var eq = true;
            eq &= TProc == other.TProc;
            eq &= TRatio == other.TRatio;
            eq &= T1 == other.T1;
            eq &= T2 == other.T2;
            eq &= Attenuation == other.Attenuation;
            eq &= THead == other.THead;
            eq &= TBox == other.TBox;
            return eq;
        }
        public override int GetHashCode()
        {
            return HashUtil.GetHashCode(TProc, TRatio, T1, T2, Attenuation, THead, TBox);
        }
    }
    public static class EnumExtensions
    {
        /// <summary>
        /// Only IOPinFunction.Alarm is treated as an output; every other enum value counts as an
        /// input.
        /// </summary>
        public static bool IsInput(this IOPinFunction function)
        {
            return function == IOPinFunction.Alarm ? false : true;
        }
    }
}
