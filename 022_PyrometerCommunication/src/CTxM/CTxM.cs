/*
 * Models a set of device settings as serializable objects, with CTxMConfiguration as the root that
 * owns outputs, alarm and relay objects, three IO pins, a visual alarm table, field calibrations,
 * model information and current values. The constructor fills these with fresh default objects, so
 * callers can reach nested members without null checks until they replace them. A deep copy is
 * made by round-tripping the whole graph through BinaryFormatter, which is why each class here
 * carries [Serializable]. Equality is value-based over a chosen subset of settings and passes down
 * into Output, VisualAlarm and IOPin, the last two comparing their own contents.
 */
namespace PyrometerCommunication.CTxM
{
    using PyrometerCommunication.Devices;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;

    [System.Serializable]
    public class CTxMConfiguration
    {
        /// <summary>
        /// HoldTimeIsInfinite treats a HoldTime exactly equal to this value as infinite; 65.0
        /// reports true while 64.99 does not, since the check is an exact double comparison.
        /// </summary>
        public const double INFINITE_HOLD_TIME = 65;

        public CTxMConfiguration()
        {
            // Equals reads Outputs[0] and Outputs[1] directly, so the array must keep at least two
            // elements; these carry indices 0 and 1.
            this.Outputs = new Output[] { new Output(0), new Output(1) };
            this.AL2 = new Alarm();
            this.Relay1 = new Relay();
            this.Relay2 = new Relay();
            // Three pins with indices 0 to 2; IOPin equality includes Index, so a pin only matches
            // the pin at the same position.
            this.IOPins = new IOPin[] { new IOPin(0), new IOPin(1), new IOPin(2) };
            this.VisualAlarm = new VisualAlarm();
            this.UserFieldCalibration = new FieldCalibration();
            this.DistiFieldCalibration = new FieldCalibration();
            this.DefaultDistiFieldCalibration = new FieldCalibration();
            this.ModelInfo = new ModelInfo();
            // The three slots start out null; nothing here fills them.
            this.ModelStrings = new string[3];
            // Both burst buffers start as 20 zeroed bytes.
            this.BurstString = new byte[20];
            this.TemporaryBurstString = new byte[20];

            this.CurrentValues = new CurrentValues();

            // Emissivity and Transmission start at 1.0 and CheckSum at true; every other numeric
            // or enum setting keeps its default of zero.
            this.Emissivity = 1.0;
            this.Transmission = 1.0;
            this.CheckSum = true;
        }

        /// <summary>
        /// Returns a deep copy of source, not of this instance, by serializing the whole object
        /// graph into memory and reading it back, so no nested object is shared with the original.
        /// Every object reachable from source must be of a serializable type, or Serialize throws a
        /// SerializationException.
        /// </summary>
        public CTxMConfiguration Copy(CTxMConfiguration source)
        {
            //we will be using a binary formatter to copy our object
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, source);
                // Rewinds the stream so Deserialize reads from the first byte that Serialize
                // wrote; without it the read would start at the end of the stream.
                ms.Position = 0;
                // The as cast yields null instead of throwing if the stream holds some other type.
                return bf.Deserialize(ms) as CTxMConfiguration;
            }
        }

        public int FirmwareRevision { get; set; }
        public uint SerialNumber { get; set; }
        public ModelInfo ModelInfo { get; set; }
        public string[] ModelStrings { get; set; }
        public double Emissivity { get; set; }
        public double Transmission { get; set; }
        public byte[] BurstString { get; set; }
        public byte[] TemporaryBurstString { get; set; }
        public bool CheckSum { get; set; }

        public double AveragingTime { get; set; }
        public AverageMode AveragingMode { get; set; }
        public double SmartAveragingThreshold { get; set; }
        public double HoldTime { get; set; }
        public bool HoldTimeIsInfinite { get { return HoldTime == INFINITE_HOLD_TIME; } }
        public double HoldThreshold { get; set; }
        public double HoldHysteresis { get; set; }
        public HoldMode HoldMode { get; set; }

        public Output[] Outputs { get; set; }
        public Alarm AL2 { get; set; }
        public Relay Relay1 { get; set; }
        public Relay Relay2 { get; set; }

        public byte MultiDropAddress { get; set; }
        public IOPin[] IOPins { get; set; }

        public VisualAlarm VisualAlarm { get; set; }

        public Source MainDisplaySource { get; set; }
        public FieldCalibration UserFieldCalibration { get; set; }
        public FieldCalibration DistiFieldCalibration { get; set; }
        public FieldCalibration DefaultDistiFieldCalibration { get; set; }
        public TemperatureUnit TemperatureUnit { get; set; }

        public CurrentValues CurrentValues { get; set; }

        public bool Laser { get; set; }
        public bool PanelLock { get; set; }

        public AmbientTemperatureSource AmbientTemperatureMode { get; set; }
        public double FixedAmbientTemperature { get; set; }
        public double TransmissionRadiationFix { get; set; }
        public double ObjectTransmission { get; set; }

        public Baudrate Baudrate { get; set; }

        /// <summary>
        /// Builds an LED flag value starting from zero, with each true argument XORing its flag in.
        /// For red and blue true and green false the result is LED.Red ^ LED.Blue; all three false
        /// gives 0.
        /// </summary>
        public static LED GetLED(bool red, bool green, bool blue)
        {
            LED result = 0;
            if (red)    result^= LED.Red;
            if (green)  result^= LED.Green;
            if (blue)   result^= LED.Blue;
            return result;
        }

        /// <summary>
        /// Any object that is null or not a CTxMConfiguration compares unequal; otherwise the typed
        /// overload decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as CTxMConfiguration;
            if (other == null)
                return false;
            else
                return Equals(other);
        }

        /// <summary>
        /// Accumulates every comparison with &amp;= rather than returning at the first mismatch, so
        /// all listed members are read even after a difference. other and its nested objects must
        /// be non-null, because their members are read directly. Doubles are compared exactly with
        /// ==. Members not listed, such as SerialNumber, FirmwareRevision, ModelInfo, the relays,
        /// AL2, Baudrate and Laser, do not affect the result.
        /// </summary>
        public bool Equals(CTxMConfiguration other)
        {
            bool result = true;
            result &= AveragingMode == other.AveragingMode;
            result &= AveragingTime == other.AveragingTime;
            result &= CheckSum == other.CheckSum;
            result &= Emissivity == other.Emissivity;
            // FieldCalibration does not override equality, so its offset and gain are compared
            // directly.
            result &= UserFieldCalibration.Offset == other.UserFieldCalibration.Offset;
            result &= UserFieldCalibration.Gain == other.UserFieldCalibration.Gain;
            result &= HoldHysteresis == other.HoldHysteresis;
            result &= HoldMode == other.HoldMode;
            result &= HoldThreshold == other.HoldThreshold;
            result &= HoldTime == other.HoldTime;
            // HoldTimeIsInfinite is derived from HoldTime, so this line can only differ when the
            // HoldTime line already did.
            result &= HoldTimeIsInfinite == other.HoldTimeIsInfinite;
            // This compares the pins element by element, so two deep copies with identical pins
            // compare equal here.
            result &= IOPins.SequenceEqual(other.IOPins);
            result &= MainDisplaySource == other.MainDisplaySource;
            result &= MultiDropAddress == other.MultiDropAddress;
            // object.Equals treats two null outputs as equal and one null as unequal, and
            // otherwise defers to the output's own Equals.
            result &= object.Equals(Outputs[0], other.Outputs[0]);
            result &= object.Equals(Outputs[1], other.Outputs[1]);
            result &= SmartAveragingThreshold == other.SmartAveragingThreshold;
            result &= Transmission == other.Transmission;
            // Goes through VisualAlarm's override, which compares its Source and alarm entries.
            result &= object.Equals(VisualAlarm, other.VisualAlarm);
            result &= PanelLock == other.PanelLock;
            return result;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Holds model identification words and temperature limits; the Has methods each test a single
    /// bit of ModelFlag1 against one of the private masks.
    /// </summary>
    [System.Serializable]
    public class ModelInfo
    {
        public int Modelword { get; set; }

        public int ModelFlag1 { get; set; }
        private const int DYNAMIC_SLOPE_FLAG = 0x01;
        private const int OPTICAL_SETS = 0x02;
        private const int UNCOMMITTED_VALUE_FLAGS = 0x04;
        private const int IO_LASER = 0x08;

        public int ModelFlag2 { get; set; }
        public int ModelFlag3 { get; set; }
        public int ModelFlag4 { get; set; }

        public double minTemp { get; set; }
        public double maxTemp { get; set; }
        public double minHeadTemp { get; set; }
        public double maxHeadTemp { get; set; }

        /// <summary>
        /// Copies every value from other into this instance field by field; other must be non-null.
        /// </summary>
        public void Copy(ModelInfo other)
        {
            Modelword = other.Modelword;
            ModelFlag1 = other.ModelFlag1;
            ModelFlag2 = other.ModelFlag2;
            ModelFlag3 = other.ModelFlag3;
            ModelFlag4 = other.ModelFlag4;
            minTemp = other.minTemp;
            maxTemp = other.maxTemp;
            minHeadTemp = other.minHeadTemp;
            maxHeadTemp = other.maxHeadTemp;
        }

        public bool HasUncommittedValue()
        {
            // A bit test: with ModelFlag1 = 0x0C, 0x0C & 0x04 is 4, so this returns true, while
            // 0x0A gives 0 and false.
            return (ModelFlag1 & UNCOMMITTED_VALUE_FLAGS) > 0;
        }
        public bool HasIOLaser()
        {
            // Same bit test with mask 0x08; ModelFlag1 = 0x0C has it set, 0x04 does not.
            return (ModelFlag1 & IO_LASER) > 0;
        }
        public bool HasOpticalSets()
        {
            // Same bit test with mask 0x02; ModelFlag1 = 0x0A has it set, 0x0C does not.
            return (ModelFlag1 & OPTICAL_SETS) > 0;
        }
    }

    /// <summary>
    /// An offset and gain pair whose defaults are 0.0 and 1.0; Copy overwrites both from another
    /// instance, which must be non-null.
    /// </summary>
    [System.Serializable]
    public class FieldCalibration
    {
        public FieldCalibration()
        {
            Offset = 0.0;
            Gain = 1.0;
        }

        public double Offset { get; set; }
        public double Gain { get; set; }

        public void Copy(FieldCalibration other)
        {
            Offset = other.Offset;
            Gain = other.Gain;
        }
    }

    /// <summary>
    /// Keeps, for each Source value, a table of eight alarm entries alongside a single mode,
    /// limits, hysteresis and normal states.
    /// </summary>
    [System.Serializable]
    public class VisualAlarm
    {
        private Dictionary<Source, VisualAlarmEntry[]> entries = new Dictionary<Source, VisualAlarmEntry[]>();
        public Dictionary<Source, VisualAlarmEntry[]> Entries
        {
            get
            {
                return entries;
            }
            set
            {
                entries = value;
            }
        }
        public Source Source { get; set; }

        /// <summary>
        /// Builds one array of eight fresh entries for each value that Enum.GetValues returns for
        /// Source, so after construction every Source key is present and Equals can index any of
        /// them.
        /// </summary>
        public VisualAlarm()
        {
            Entries = new Dictionary<Source, VisualAlarmEntry[]>();
            VisualAlarmEntry[] va;
            foreach (Source source in System.Enum.GetValues(typeof(Source)))
            {
                va = new VisualAlarmEntry[8];
                for (int i = 0; i < 8; i++)
                    va[i] = new VisualAlarmEntry();
                // Dictionary.Add throws if a key repeats, which would happen if two Source names
                // shared one value.
                Entries.Add(source, va);
            }
        }

        public VisualAlarmMode Mode { get; set; }
        public double Low { get; set; }
        public double High { get; set; }
        public double Hysteresis { get; set; }

        public Normally LowAlarmIsNormally { get; set; }
        public Normally HighAlarmIsNormally { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as VisualAlarm;
            if (other == null)
                return false;
            else
                return Equals(other);
        }

        /// <summary>
        /// Compares only Source and then, for every Source value, the eight entries position by
        /// position through object.Equals. Both instances must hold every Source key with at least
        /// eight elements, or the indexer or array access throws; a dictionary given to the Entries
        /// setter has to keep that shape.
        /// </summary>
        private bool Equals(VisualAlarm other)
        {
            bool result = true;

            result &= this.Source == other.Source;

            VisualAlarmEntry[] v1, v2;
            foreach (Source source in System.Enum.GetValues(typeof(Source)))
            {
                v1 = this.Entries[source];
                v2 = other.Entries[source];
                for (int i = 0; i < 8; i++)
                    result &= object.Equals(v1[i], v2[i]);
            }
            return result;
        }

        public override int GetHashCode()
        {
        HashUtil.GetHashCode(Entries);
        // Combines Source, Mode, the limits, hysteresis, both normal states and Entries through
        // HashUtil.
        return HashUtil.GetHashCode(Source, Mode, Low, High, Hysteresis, HighAlarmIsNormally, LowAlarmIsNormally, Entries);
            
        }
    }

    /// <summary>
    /// Groups three named pins, created with indices 0, 1 and 2.
    /// </summary>
    [System.Serializable]
    public class IOPins
    {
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
            if (other == null)
                return false;
            else
                return Equals(other);
        }

        /// <summary>
        /// Compares the three pins in order with &amp;&amp; so it stops at the first mismatch; each
        /// comparison uses IOPin's override, and each pin of this instance must be non-null when
        /// reached.
        /// </summary>
        private bool Equals(IOPins other)
        {
            return IOPin1.Equals(other.IOPin1) &&
                   IOPin2.Equals(other.IOPin2) &&
                   IOPin3.Equals(other.IOPin3);
        }

        public override int GetHashCode()
        {
            return HashUtil.GetHashCode(IOPin1, IOPin2, IOPin3);
        }
    }

    [System.Serializable]
    public class IOPin
    {
        public int Index { get; set; }
        public IOPinFunction Function { get; set; }

        /// <summary>
        /// Both constructors create an IOAlarm so Equals can call Alarm.Equals without first
        /// checking for null.
        /// </summary>
        public IOPin(int index)
        {
            this.Index = index;
            this.Alarm = new IOAlarm();
        }

        /// <summary>
        /// Leaves Index at 0, the same as the first pin.
        /// </summary>
        public IOPin()
        {
            Alarm = new IOAlarm();
        }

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

        public double AmbientTemperaturemVLow { get; set; }

        public double AmbientTemperaturemVHigh { get; set; }

        public double AmbientTemperatureLow { get; set; }
        public double AmbientTemperatureHigh { get; set; }

        public double AnalogTransmittedRadiationmVLow { get; set; }

        public double AnalogTransmittedRadiationmVHigh { get; set; }

        public double AnalogTransmittedRadiationLow { get; set; }
        public double AnalogTransmittedRadiationHigh { get; set; }


        public override bool Equals(object obj)
        {
            var other = obj as IOPin;
            if (other == null)
                return false;
            else
                return Equals(other);
        }

        /// <summary>
        /// Compares Alarm, Function, Index and the valid, hold, hold-reset and analog emissivity
        /// values, all with exact equality. The uncommitted value, laser-on, ambient temperature
        /// and transmitted radiation settings take no part, so two pins differing only there
        /// compare equal.
        /// </summary>
        private bool Equals(IOPin other)
        {
            bool result = true;
            // Calls Alarm's own Equals, so this pin's Alarm must be non-null.
            result &= this.Alarm.Equals(other.Alarm);
            result &= this.AnalogEmissivityHigh == other.AnalogEmissivityHigh;
            result &= this.AnalogEmissivityLow == other.AnalogEmissivityLow;
            result &= this.AnalogEmissivitymVHigh == other.AnalogEmissivitymVHigh;
            result &= this.AnalogEmissivitymVLow == other.AnalogEmissivitymVLow;
            result &= this.Function == other.Function;
            result &= this.HoldHiLoHysteresis == other.HoldHiLoHysteresis;
            result &= this.HoldHiLoThreshold == other.HoldHiLoThreshold;
            result &= this.HoldLoHiHysteresis == other.HoldLoHiHysteresis;
            result &= this.HoldLoHiThreshold == other.HoldLoHiThreshold;
            result &= this.HoldResetHighHysteresis == other.HoldResetHighHysteresis;
            result &= this.HoldResetHighThreshold == other.HoldResetHighThreshold;
            result &= this.HoldResetLowHysteresis == other.HoldResetLowHysteresis;
            result &= this.HoldResetLowThreshold == other.HoldResetLowThreshold;
            result &= this.Index == other.Index;
            result &= this.ValidHighHysteresis == other.ValidHighHysteresis;
            result &= this.ValidHighThreshold == other.ValidHighThreshold;
            result &= this.ValidLowHysteresis == other.ValidLowHysteresis;
            result &= this.ValidLowThreshold == other.ValidLowThreshold;

            return result;
        }

        public override int GetHashCode()
        {
            // Combines exactly the same nineteen members that Equals compares, through HashUtil.
            return HashUtil.GetHashCode(Alarm, AnalogEmissivityHigh, AnalogEmissivityLow, AnalogEmissivitymVHigh,
                AnalogEmissivitymVLow, Function, HoldHiLoHysteresis, HoldHiLoThreshold,
                HoldLoHiHysteresis, HoldLoHiThreshold, HoldResetHighHysteresis, HoldResetHighThreshold,
                HoldResetLowHysteresis, HoldResetLowThreshold, Index, ValidHighHysteresis,
                ValidHighThreshold, ValidLowHysteresis, ValidLowThreshold);
        }
    }

    public static class EnumExtensions
    {
        /// <summary>
        /// Treats only IOPinFunction.Alarm as not an input; every other value, including an integer
        /// cast to the enum that matches no name, counts as an input.
        /// </summary>
        public static bool IsInput(this IOPinFunction function)
        {
            switch (function)
            {
                case IOPinFunction.Alarm:
                    return false;
                default:
                    return true;
            }
        }
    }
}
