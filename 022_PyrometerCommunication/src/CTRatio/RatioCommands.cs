/*
 * Declares the CTRatio command table as static fields. Each field pairs command bytes, a byte
 * converter and a parameter length with a getter and a setter on a RatioConfiguration, so one list
 * drives both device traffic and the configuration object. RatioIndexedCommand and
 * RatioSourceIndexedCommand fields build their command bytes and names from an output or pin index
 * (and a source), with Outputs and Pins listing the indices. Plain Command fields have no
 * configuration accessor and are sent on their own. RatioCommand<T>, at the end, holds the Command
 * and the two delegates.
 */
using PyrometerCommunication.Devices;
using System;
using System.ComponentModel;

namespace PyrometerCommunication.CTRatio
{
    /// <summary>
    /// The CTRatio command table. Parameters a CTxM also has keep the CTxM command bytes (0x04,
    /// 0x06 xx, 0x07 xx, 0x09, 0x0E, 0x0F, 0x10, 0x11 i xx, 0x15 i xx 00, 0x18/0x19, 0x3C 04 xx,
    /// 0x25, 0x45 xx, 0x51, 0x6E, 0x6F 00, 0x73, 0x8F xx); where the CTxM has one channel the
    /// ratio adds the channel (0 ratio, 1 T1, 2 T2) after them. The ratio-only ones follow the same
    /// scheme: 0x08 slope, 0x1A xx attenuation limits, 0x1B optical set, 0x1C xx dynamic slope,
    /// 0x1D/0x1E b/0x1F dirty window, 0x74 process source, I/O pin parameter 0x8x analog slope.
    /// </summary>
    public class RatioCommands
    {
        /// <summary>
        /// Index list for the two outputs; the name lambdas add 1, so index 0 shows as output 1.
        /// Static fields initialize in declaration order, so this array must stay above every field
        /// that passes it, or those commands would receive null.
        /// </summary>
        private static readonly int[] Outputs = { 0, 1 };
        /// <summary>
        /// Index list for the three I/O pins. Pin() passes it while the pin fields are being
        /// initialized, so it too must stay declared before them.
        /// </summary>
        private static readonly int[] Pins = { 0, 1, 2 };

        /// <summary>
        /// The identification commands use the constructor that also takes an answer length. They
        /// send no parameter bytes and expect fixed answers of 4, 2, 30 and 3 × 8 bytes.
        /// </summary>
        public static readonly RatioCommand<uint> SerialNumber = new RatioCommand<uint>(new byte[] { 0x0E }, 0xFF, ByteConverter.UInt32Converter, 0, 4, "SerialNumber", c => c.SerialNumber, (v, c) => c.SerialNumber = v);
        public static readonly RatioCommand<int> FirmwareRevision = new RatioCommand<int>(new byte[] { 0x0F }, 0xFF, ByteConverter.Int16Converter, 0, 2, "FirmwareRevision", c => c.FirmwareRevision, (v, c) => c.FirmwareRevision = v);
        /// <summary>
        /// Reads the same 45 00 block as the minimal model info in CTDeviceDecider, but decodes
        /// every field through RatioConverter.ModelInfoConverter.
        /// </summary>
        public static readonly RatioCommand<ModelInfo> ModelInfo = new RatioCommand<ModelInfo>(new byte[] { 0x45, 0x00 }, 0xFF, RatioConverter.ModelInfoConverter, 0, 30, "ModelInfo", c => c.ModelInfo, (v, c) => c.ModelInfo = v);
        /// <summary>
        /// One answer carries three 8-byte text fields, which RatioByteUtil.BytesToModelStrings
        /// splits apart.
        /// </summary>
        public static readonly RatioCommand<string[]> ModelStrings = new RatioCommand<string[]>(new byte[] { 0x45, 0x01 }, 0xFF, RatioConverter.ModelStringsConverter, 0, 3 * 8, "ModelStrings", c => c.ModelStrings, (v, c) => c.ModelStrings = v);

        /// <summary>
        /// From here on the constructor without an answer length is used; the last number is the
        /// parameter length. The getter and setter name the RatioConfiguration property, which can
        /// differ from the command name (AverageTime maps to AveragingTime).
        /// </summary>
        public static readonly RatioCommand<double> Emissivity = new RatioCommand<double>(new byte[] { 0x04 }, 0xFF, ByteConverter.Decimal1000Converter, 2, "Emissivity", c => c.Emissivity, (v, c) => c.Emissivity = v);
        public static readonly RatioCommand<double> Slope = new RatioCommand<double>(new byte[] { 0x08 }, 0xFF, ByteConverter.Decimal1000Converter, 2, "Slope", c => c.Slope, (v, c) => c.Slope = v);
        /// <summary>
        /// The 06 family shares its first byte, and the second byte picks the averaging item: 00
        /// time, 01 mode, 02 smart threshold.
        /// </summary>
        public static readonly RatioCommand<double> AverageTime = new RatioCommand<double>(new byte[] { 0x06, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, "AverageTime", c => c.AveragingTime, (v, c) => c.AveragingTime = v);
        public static readonly RatioCommand<AverageMode> AverageMode = new RatioCommand<AverageMode>(new byte[] { 0x06, 0x01 }, 0xFF, RatioConverter.AverageModeConverter, 2, "AverageMode", c => c.AveragingMode, (v, c) => c.AveragingMode = v);
        public static readonly RatioCommand<double> SmartAveragingThreshold = new RatioCommand<double>(new byte[] { 0x06, 0x02 }, 0xFF, ByteConverter.Decimal10Converter, 2, "SmartAveragingThreshold", c => c.SmartAveragingThreshold, (v, c) => c.SmartAveragingThreshold = v);
        /// <summary>
        /// The 07 family works the same way: 00 mode, 01 time, 02 threshold (a temperature), 03
        /// hysteresis (Decimal10).
        /// </summary>
        public static readonly RatioCommand<HoldMode> HoldMode = new RatioCommand<HoldMode>(new byte[] { 0x07, 0x00 }, 0xFF, RatioConverter.HoldModeConverter, 2, "HoldMode", c => c.HoldMode, (v, c) => c.HoldMode = v);
        public static readonly RatioCommand<double> HoldTime = new RatioCommand<double>(new byte[] { 0x07, 0x01 }, 0xFF, ByteConverter.Decimal1000Converter, 2, "HoldTime", c => c.HoldTime, (v, c) => c.HoldTime = v);
        public static readonly RatioCommand<double> HoldThreshold = new RatioCommand<double>(new byte[] { 0x07, 0x02 }, 0xFF, ByteConverter.TemperatureConverter, 2, "HoldThreshold", c => c.HoldThreshold, (v, c) => c.HoldThreshold = v);
        public static readonly RatioCommand<double> HoldHysteresis = new RatioCommand<double>(new byte[] { 0x07, 0x03 }, 0xFF, ByteConverter.Decimal10Converter, 2, "HoldHysteresis", c => c.HoldHysteresis, (v, c) => c.HoldHysteresis = v);
        /// <summary>
        /// A one-byte parameter encoded through UnitConverter, not through the two-byte enum
        /// converters.
        /// </summary>
        public static readonly RatioCommand<TemperatureUnit> TemperatureUnit = new RatioCommand<TemperatureUnit>(new byte[] { 0x09 }, 0xFF, RatioConverter.UnitConverter, 1, "TemperatureUnit", c => c.TemperatureUnit, (v, c) => c.TemperatureUnit = v);
        public static readonly RatioCommand<byte> MultidropAddress = new RatioCommand<byte>(new byte[] { 0x10 }, 0xFF, ByteConverter.OneByteConverter, 1, "MultidropAddress", c => c.MultiDropAddress, (v, c) => c.MultiDropAddress = v);
        /// <summary>
        /// The 0x73 parameter is one byte, so it uses OneByteSourceConverter. VisualAlarmSource and
        /// the output and pin sources use the two-byte SourceConverter instead.
        /// </summary>
        public static readonly RatioCommand<Source> MainDisplaySource = new RatioCommand<Source>(new byte[] { 0x73 }, 0xFF, RatioConverter.OneByteSourceConverter, 1, "MainDisplaySource", c => c.MainDisplaySource, (v, c) => c.MainDisplaySource = v);
        public static readonly RatioCommand<ProcessSource> ProcessSource = new RatioCommand<ProcessSource>(new byte[] { 0x74 }, 0xFF, RatioConverter.ProcessSourceConverter, 1, "ProcessSource", c => c.ProcessSource, (v, c) => c.ProcessSource = v);
        /// <summary>
        /// The value is stored in OpticalSetNumber, not in a property named OpticalSet.
        /// </summary>
        public static readonly RatioCommand<byte> OpticalSet = new RatioCommand<byte>(new byte[] { 0x1B }, 0xFF, ByteConverter.OneByteConverter, 1, "OpticalSet", c => c.OpticalSetNumber, (v, c) => c.OpticalSetNumber = v);
        public static readonly RatioCommand<bool> Laser = new RatioCommand<bool>(new byte[] { 0x25 }, 0xFF, ByteConverter.OneByteBoolConverter, 1, "Laser", c => c.Laser, (v, c) => c.Laser = v);
        /// <summary>
        /// Carries a 20-byte raw parameter through NoChangesConverter, so the bytes pass unchanged
        /// between device and configuration.
        /// </summary>
        public static readonly RatioCommand<byte[]> BurstString = new RatioCommand<byte[]>(new byte[] { 0x51 }, 0xFF, ByteConverter.NoChangesConverter, 2 * 10, "BurstString", c => c.BurstString, (v, c) => c.BurstString = v);
        /// <summary>
        /// Sends the same 0x51 byte and length as BurstString. It differs only in its name and in
        /// the configuration property it fills.
        /// </summary>
        public static readonly RatioCommand<byte[]> TemporaryBurstString = new RatioCommand<byte[]>(new byte[] { 0x51 }, 0xFF, ByteConverter.NoChangesConverter, 2 * 10, "TemporaryBurstString", c => c.TemporaryBurstString, (v, c) => c.TemporaryBurstString = v);

        /// <summary>
        /// In the 1A family, the high nibble of the second byte picks the limit (0x0_ maximum, 0x1_
        /// minimum). The low nibble picks the item: 0 value, 1 mode, 2 fixed temperature.
        /// </summary>
        public static readonly RatioCommand<double> MaxAttenuation = new RatioCommand<double>(new byte[] { 0x1A, 0x00 }, 0xFF, ByteConverter.Decimal10Converter, 2, "MaxAttenuation", c => c.MaxAttenuation, (v, c) => c.MaxAttenuation = v);
        public static readonly RatioCommand<MaxAttenuationMode> MaxAttenuationMode = new RatioCommand<MaxAttenuationMode>(new byte[] { 0x1A, 0x01 }, 0xFF, RatioConverter.MaxAttenuationModeConverter, 2, "MaxAttenuationMode", c => c.MaxAttenuationMode, (v, c) => c.MaxAttenuationMode = v);
        public static readonly RatioCommand<double> MaxAttenuationFixedValue = new RatioCommand<double>(new byte[] { 0x1A, 0x02 }, 0xFF, ByteConverter.TemperatureConverter, 2, "MaxAttenuationFixedValue", c => c.MaxAttenuationFixedValue, (v, c) => c.MaxAttenuationFixedValue = v);
        public static readonly RatioCommand<double> MinAttenuation = new RatioCommand<double>(new byte[] { 0x1A, 0x10 }, 0xFF, ByteConverter.Decimal10Converter, 2, "MinAttenuation", c => c.MinAttenuation, (v, c) => c.MinAttenuation = v);
        /// <summary>
        /// The minimum mode reuses the MaxAttenuationMode enum and its converter.
        /// </summary>
        public static readonly RatioCommand<MaxAttenuationMode> MinAttenuationMode = new RatioCommand<MaxAttenuationMode>(new byte[] { 0x1A, 0x11 }, 0xFF, RatioConverter.MaxAttenuationModeConverter, 2, "MinAttenuationMode", c => c.MinAttenuationMode, (v, c) => c.MinAttenuationMode = v);
        public static readonly RatioCommand<double> MinAttenuationFixedValue = new RatioCommand<double>(new byte[] { 0x1A, 0x12 }, 0xFF, ByteConverter.TemperatureConverter, 2, "MinAttenuationFixedValue", c => c.MinAttenuationFixedValue, (v, c) => c.MinAttenuationFixedValue = v);

        /// <summary>
        /// Dynamic slope: the reference temperature is only sent; the epsilons of both channels
        /// that would make them read it, the uncommitted value and the ADC counts (UInt32 T1, T2)
        /// are only read.
        /// </summary>
        public static readonly Command<double> TRefForDynamicSlope = new Command<double>(new byte[] { 0x1C, 0x00 }, 0xFF, ByteConverter.TemperatureConverter, 2, "TRefForDynamicSlope");
        /// <summary>
        /// The dynamic slope items are plain Commands: no configuration accessor, each sent or read
        /// on its own.
        /// </summary>
        public static readonly Command<double> EpsilonTopForDynamicSlope = new Command<double>(new byte[] { 0x1C, 0x01 }, 0xFF, ByteConverter.Decimal1000Converter, 2, "EpsilonTopForDynamicSlope");
        public static readonly Command<double> EpsilonBottomForDynamicSlope = new Command<double>(new byte[] { 0x1C, 0x02 }, 0xFF, ByteConverter.Decimal1000Converter, 2, "EpsilonBottomForDynamicSlope");
        public static readonly Command<double> UncommittedValue = new Command<double>(new byte[] { 0x1C, 0x03 }, 0xFF, ByteConverter.TemperatureConverter, 2, "UncommittedValue");
        /// <summary>
        /// Takes a 2-byte parameter and answers 8 bytes, which are returned raw for the caller to
        /// split into the two UInt32 counts.
        /// </summary>
        public static readonly Command<byte[]> ADCCount4 = new Command<byte[]>(new byte[] { 0x1C, 0x04 }, 0xFF, ByteConverter.NoChangesConverter, 2, 2 * 4, "ADCCount4");

        /// <summary>
        /// The smart ratio (dirty window) table: 126 blocks of 16 bytes, taken into use by
        /// RecalcTables, which answers 1 when the device accepts the table.
        /// </summary>
        public static readonly RatioCommand<bool> DirtyWindowActive = new RatioCommand<bool>(new byte[] { 0x1D }, 0xFF, ByteConverter.OneByteBoolConverter, 1, "DirtyWindowActive", c => c.DirtyWindowActive, (v, c) => c.DirtyWindowActive = v);
        /// <summary>
        /// The index goes into the second command byte through a byte cast, so indices above 255
        /// wrap. The index list is null instead of an array like Outputs. The name adds no 1, so
        /// block 0 is called DirtyWindowTable0.
        /// </summary>
        public static readonly RatioIndexedCommand<byte[]> DirtyWindowTable = new RatioIndexedCommand<byte[]>(index => new byte[] { 0x1E, (byte)index }, 0xFF, ByteConverter.NoChangesConverter, 16, index => "DirtyWindowTable" + index, null, (c, index) => c.DirtyWindowTable[index], (v, c, index) => c.DirtyWindowTable[index] = v);
        /// <summary>
        /// Sends no parameter and reads a one-byte answer through OneByteBoolConverter. As a plain
        /// Command it is tied to no configuration property.
        /// </summary>
        public static readonly Command<bool> RecalcTables = new Command<bool>(new byte[] { 0x1F }, 0xFF, ByteConverter.OneByteBoolConverter, 0, 1, "RecalcTables");

        /// <summary>
        /// 8F 00 and 8F 01 are plain Commands with Decimal10 values and no configuration accessor.
        /// </summary>
        public static readonly Command<double> LoopMaintenance1 = new Command<double>(new byte[] { 0x8F, 0x00 }, 0xFF, ByteConverter.Decimal10Converter, 2, "LoopMaintenance1");
        public static readonly Command<double> LoopMaintenance2 = new Command<double>(new byte[] { 0x8F, 0x01 }, 0xFF, ByteConverter.Decimal10Converter, 2, "LoopMaintenance2");

        /// <summary>
        /// Maps to VisualAlarm.Source as a two-byte parameter under 6F 00.
        /// </summary>
        public static readonly RatioCommand<Source> VisualAlarmSource = new RatioCommand<Source>(new byte[] { 0x6F, 0x00 }, 0xFF, RatioConverter.SourceConverter, 2, "VisualAlarmSource", c => c.VisualAlarm.Source, (v, c) => c.VisualAlarm.Source = v);
        /// <summary>
        /// Source and index lead the 7 parameter bytes; a read sends them followed by five 0xFF.
        /// </summary>
        public static readonly RatioSourceIndexedCommand<VisualAlarmEntry> VisualAlarmEntry = new RatioSourceIndexedCommand<VisualAlarmEntry>((source, i) => new byte[] { 0x6E }, 0xFF, RatioConverter.VisualAlarmEntryConverter, 7, (source, i) => "VisualAlarmEntry_" + i + "_" + source, new int[] { 0, 1, 2, 3, 4, 5, 6, 7 }, (c, source, i) => c.VisualAlarm.Entries[source][i], (v, c, source, i) => c.VisualAlarm.Entries[source][i] = v);

        /// <summary>
        /// User field calibration per channel: 18 ch offset, 19 ch gain (ch 0 ratio, 1 T1, 2 T2).
        /// </summary>
        public static readonly RatioCommand<double> UserFieldCalibrationRatioOffset = new RatioCommand<double>(new byte[] { 0x18, 0x00 }, 0xFF, ByteConverter.TemperatureConverter, 2, "UserFieldCalibrationRatioOffset", c => c.UserFieldCalibration.RatioOffset, (v, c) => c.UserFieldCalibration.RatioOffset = v);
        /// <summary>
        /// The last command byte is the channel: 01 is T1, 02 is T2. The accessors store T1 in
        /// TopOffset and TopGain, and T2 in BottomOffset and BottomGain.
        /// </summary>
        public static readonly RatioCommand<double> UserFieldCalibrationT1Offset = new RatioCommand<double>(new byte[] { 0x18, 0x01 }, 0xFF, ByteConverter.TemperatureConverter, 2, "UserFieldCalibrationT1Offset", c => c.UserFieldCalibration.TopOffset, (v, c) => c.UserFieldCalibration.TopOffset = v);
        public static readonly RatioCommand<double> UserFieldCalibrationT2Offset = new RatioCommand<double>(new byte[] { 0x18, 0x02 }, 0xFF, ByteConverter.TemperatureConverter, 2, "UserFieldCalibrationT2Offset", c => c.UserFieldCalibration.BottomOffset, (v, c) => c.UserFieldCalibration.BottomOffset = v);
        /// <summary>
        /// Gains use GainConverter, while the offsets above use the temperature converter.
        /// </summary>
        public static readonly RatioCommand<double> UserFieldCalibrationRatioGain = new RatioCommand<double>(new byte[] { 0x19, 0x00 }, 0xFF, ByteConverter.GainConverter, 2, "UserFieldCalibrationRatioGain", c => c.UserFieldCalibration.RatioGain, (v, c) => c.UserFieldCalibration.RatioGain = v);
        public static readonly RatioCommand<double> UserFieldCalibrationT1Gain = new RatioCommand<double>(new byte[] { 0x19, 0x01 }, 0xFF, ByteConverter.GainConverter, 2, "UserFieldCalibrationT1Gain", c => c.UserFieldCalibration.TopGain, (v, c) => c.UserFieldCalibration.TopGain = v);
        public static readonly RatioCommand<double> UserFieldCalibrationT2Gain = new RatioCommand<double>(new byte[] { 0x19, 0x02 }, 0xFF, ByteConverter.GainConverter, 2, "UserFieldCalibrationT2Gain", c => c.UserFieldCalibration.BottomGain, (v, c) => c.UserFieldCalibration.BottomGain = v);
        /// <summary>
        /// Disti calibration in the CTxM form (3C 04 xx 00 00, 4-byte values), xx = 0 + ch for the
        /// offset and 0x10 + ch for the gain.
        /// </summary>
        public static readonly RatioCommand<double> DistiFieldCalibrationRatioOffset = new RatioCommand<double>(new byte[] { 0x3C, 0x04, 0x00, 0x00, 0x00 }, 0xFF, FourByteConverter.TemperatureConverter, 4, "DistiFieldCalibrationRatioOffset", c => c.DistiFieldCalibration.RatioOffset, (v, c) => c.DistiFieldCalibration.RatioOffset = v);
        /// <summary>
        /// Only the third command byte changes between the six Disti fields, and the last two stay
        /// 00. Values travel as 4 bytes through FourByteConverter.
        /// </summary>
        public static readonly RatioCommand<double> DistiFieldCalibrationT1Offset = new RatioCommand<double>(new byte[] { 0x3C, 0x04, 0x01, 0x00, 0x00 }, 0xFF, FourByteConverter.TemperatureConverter, 4, "DistiFieldCalibrationT1Offset", c => c.DistiFieldCalibration.TopOffset, (v, c) => c.DistiFieldCalibration.TopOffset = v);
        public static readonly RatioCommand<double> DistiFieldCalibrationT2Offset = new RatioCommand<double>(new byte[] { 0x3C, 0x04, 0x02, 0x00, 0x00 }, 0xFF, FourByteConverter.TemperatureConverter, 4, "DistiFieldCalibrationT2Offset", c => c.DistiFieldCalibration.BottomOffset, (v, c) => c.DistiFieldCalibration.BottomOffset = v);
        /// <summary>
        /// Adding 0x10 to the channel byte switches from offset to gain: 0x10 ratio, 0x11 T1, 0x12
        /// T2.
        /// </summary>
        public static readonly RatioCommand<double> DistiFieldCalibrationRatioGain = new RatioCommand<double>(new byte[] { 0x3C, 0x04, 0x10, 0x00, 0x00 }, 0xFF, FourByteConverter.GainConverter, 4, "DistiFieldCalibrationRatioGain", c => c.DistiFieldCalibration.RatioGain, (v, c) => c.DistiFieldCalibration.RatioGain = v);
        public static readonly RatioCommand<double> DistiFieldCalibrationT1Gain = new RatioCommand<double>(new byte[] { 0x3C, 0x04, 0x11, 0x00, 0x00 }, 0xFF, FourByteConverter.GainConverter, 4, "DistiFieldCalibrationT1Gain", c => c.DistiFieldCalibration.TopGain, (v, c) => c.DistiFieldCalibration.TopGain = v);
        public static readonly RatioCommand<double> DistiFieldCalibrationT2Gain = new RatioCommand<double>(new byte[] { 0x3C, 0x04, 0x12, 0x00, 0x00 }, 0xFF, FourByteConverter.GainConverter, 4, "DistiFieldCalibrationT2Gain", c => c.DistiFieldCalibration.BottomGain, (v, c) => c.DistiFieldCalibration.BottomGain = v);

        /// <summary>
        /// Output i: 11 i xx, with the CTxM parameter numbers (its mA variants for the values).
        /// </summary>
        public static readonly RatioIndexedCommand<OutputMode> OutputMode = new RatioIndexedCommand<OutputMode>(index => new byte[] { 0x11, (byte)index, 0x00 }, 0xFF, RatioConverter.OutputModeConverter, 2, index => "OutputMode" + (index + 1), Outputs, (c, index) => c.Outputs[index].Mode, (v, c, index) => c.Outputs[index].Mode = v);
        /// <summary>
        /// In 11 i xx, the output index is the second byte and xx the parameter: 0x1_ for analog
        /// settings, 0x2_ for alarm settings. For index 1 the command is 11 01 10 and the name is
        /// AnalogSource2.
        /// </summary>
        public static readonly RatioIndexedCommand<Source> AnalogSource = new RatioIndexedCommand<Source>(index => new byte[] { 0x11, (byte)index, 0x10 }, 0xFF, RatioConverter.SourceConverter, 2, index => "AnalogSource" + (index + 1), Outputs, (c, index) => c.Outputs[index].Analog.Source, (v, c, index) => c.Outputs[index].Analog.Source = v);
        /// <summary>
        /// Output minimum and maximum values use Decimal1000, while AnalogTMin and AnalogTMax use
        /// the temperature converter.
        /// </summary>
        public static readonly RatioIndexedCommand<double> AnalogMinValue = new RatioIndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x11 }, 0xFF, ByteConverter.Decimal1000Converter, 2, index => "AnalogMinValue" + (index + 1), Outputs, (c, index) => c.Outputs[index].Analog.ValueMin, (v, c, index) => c.Outputs[index].Analog.ValueMin = v);
        public static readonly RatioIndexedCommand<double> AnalogMaxValue = new RatioIndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x12 }, 0xFF, ByteConverter.Decimal1000Converter, 2, index => "AnalogMaxValue" + (index + 1), Outputs, (c, index) => c.Outputs[index].Analog.ValueMax, (v, c, index) => c.Outputs[index].Analog.ValueMax = v);
        public static readonly RatioIndexedCommand<double> AnalogTMin = new RatioIndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x13 }, 0xFF, ByteConverter.TemperatureConverter, 2, index => "AnalogTMin" + (index + 1), Outputs, (c, index) => c.Outputs[index].Analog.TMin, (v, c, index) => c.Outputs[index].Analog.TMin = v);
        public static readonly RatioIndexedCommand<double> AnalogTMax = new RatioIndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x14 }, 0xFF, ByteConverter.TemperatureConverter, 2, index => "AnalogTMax" + (index + 1), Outputs, (c, index) => c.Outputs[index].Analog.TMax, (v, c, index) => c.Outputs[index].Analog.TMax = v);
        /// <summary>
        /// Fail-safe parameters run from 0x18 to 0x1D: two output values, two temperature ranges
        /// and two enable flags. There is no entry for 0x15 to 0x17.
        /// </summary>
        public static readonly RatioIndexedCommand<double> AnalogFailSafeMinValue = new RatioIndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x18 }, 0xFF, ByteConverter.Decimal1000Converter, 2, index => "AnalogFailSafeMinValue" + (index + 1), Outputs, (c, index) => c.Outputs[index].Analog.FailSafeMinValue, (v, c, index) => c.Outputs[index].Analog.FailSafeMinValue = v);
        public static readonly RatioIndexedCommand<double> AnalogFailSafeMaxValue = new RatioIndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x19 }, 0xFF, ByteConverter.Decimal1000Converter, 2, index => "AnalogFailSafeMaxValue" + (index + 1), Outputs, (c, index) => c.Outputs[index].Analog.FailSafeMaxValue, (v, c, index) => c.Outputs[index].Analog.FailSafeMaxValue = v);
        public static readonly RatioIndexedCommand<double> AnalogFailSafeMinRange = new RatioIndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x1A }, 0xFF, ByteConverter.TemperatureConverter, 2, index => "AnalogFailSafeMinRange" + (index + 1), Outputs, (c, index) => c.Outputs[index].Analog.FailSafeMinRange, (v, c, index) => c.Outputs[index].Analog.FailSafeMinRange = v);
        public static readonly RatioIndexedCommand<double> AnalogFailSafeMaxRange = new RatioIndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x1B }, 0xFF, ByteConverter.TemperatureConverter, 2, index => "AnalogFailSafeMaxRange" + (index + 1), Outputs, (c, index) => c.Outputs[index].Analog.FailSafeMaxRange, (v, c, index) => c.Outputs[index].Analog.FailSafeMaxRange = v);
        /// <summary>
        /// The enable flags are two-byte parameters, so they use TwoByteBoolConverter rather than
        /// the one-byte bool converter.
        /// </summary>
        public static readonly RatioIndexedCommand<bool> AnalogFailSafeMinActive = new RatioIndexedCommand<bool>(index => new byte[] { 0x11, (byte)index, 0x1C }, 0xFF, ByteConverter.TwoByteBoolConverter, 2, index => "AnalogFailSafeMinActive" + (index + 1), Outputs, (c, index) => c.Outputs[index].Analog.FailSafeMinActive, (v, c, index) => c.Outputs[index].Analog.FailSafeMinActive = v);
        public static readonly RatioIndexedCommand<bool> AnalogFailSafeMaxActive = new RatioIndexedCommand<bool>(index => new byte[] { 0x11, (byte)index, 0x1D }, 0xFF, ByteConverter.TwoByteBoolConverter, 2, index => "AnalogFailSafeMaxActive" + (index + 1), Outputs, (c, index) => c.Outputs[index].Analog.FailSafeMaxActive, (v, c, index) => c.Outputs[index].Analog.FailSafeMaxActive = v);
        /// <summary>
        /// Alarm settings of output i occupy parameters 0x20 to 0x26 with the same 11 i xx layout.
        /// </summary>
        public static readonly RatioIndexedCommand<Source> AlarmSource = new RatioIndexedCommand<Source>(index => new byte[] { 0x11, (byte)index, 0x20 }, 0xFF, RatioConverter.SourceConverter, 2, index => "AlarmSource" + (index + 1), Outputs, (c, index) => c.Outputs[index].Alarm.Source, (v, c, index) => c.Outputs[index].Alarm.Source = v);
        public static readonly RatioIndexedCommand<double> AlarmThreshold = new RatioIndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x21 }, 0xFF, ByteConverter.TemperatureConverter, 2, index => "AlarmThreshold" + (index + 1), Outputs, (c, index) => c.Outputs[index].Alarm.Threshold, (v, c, index) => c.Outputs[index].Alarm.Threshold = v);
        /// <summary>
        /// Hysteresis uses Decimal10, like the other hysteresis fields in this table.
        /// </summary>
        public static readonly RatioIndexedCommand<double> AlarmHysteresis = new RatioIndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x22 }, 0xFF, ByteConverter.Decimal10Converter, 2, index => "AlarmHysteresis" + (index + 1), Outputs, (c, index) => c.Outputs[index].Alarm.Hysteresis, (v, c, index) => c.Outputs[index].Alarm.Hysteresis = v);
        public static readonly RatioIndexedCommand<double> AlarmOffValue = new RatioIndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x23 }, 0xFF, ByteConverter.Decimal1000Converter, 2, index => "AlarmOffValue" + (index + 1), Outputs, (c, index) => c.Outputs[index].Alarm.OffValue, (v, c, index) => c.Outputs[index].Alarm.OffValue = v);
        public static readonly RatioIndexedCommand<double> AlarmOnValue = new RatioIndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x24 }, 0xFF, ByteConverter.Decimal1000Converter, 2, index => "AlarmOnValue" + (index + 1), Outputs, (c, index) => c.Outputs[index].Alarm.OnValue, (v, c, index) => c.Outputs[index].Alarm.OnValue = v);
        public static readonly RatioIndexedCommand<Normally> AlarmNormally = new RatioIndexedCommand<Normally>(index => new byte[] { 0x11, (byte)index, 0x25 }, 0xFF, RatioConverter.NormallyConverter, 2, index => "AlarmNormally" + (index + 1), Outputs, (c, index) => c.Outputs[index].Alarm.Normally, (v, c, index) => c.Outputs[index].Alarm.Normally = v);
        public static readonly RatioIndexedCommand<DifferenceMode> AlarmDifferenceMode = new RatioIndexedCommand<DifferenceMode>(index => new byte[] { 0x11, (byte)index, 0x26 }, 0xFF, RatioConverter.DifferenceModeConverter, 2, index => "AlarmDifferenceMode" + (index + 1), Outputs, (c, index) => c.Outputs[index].Alarm.DifferenceMode, (v, c, index) => c.Outputs[index].Alarm.DifferenceMode = v);

        /// <summary>
        /// I/O pin i: 15 i xx 00, with the CTxM parameter numbers; thresholds are temperatures.
        /// </summary>
        public static readonly RatioIndexedCommand<IOPinFunction> IOPinFunction = new RatioIndexedCommand<IOPinFunction>(index => new byte[] { 0x15, (byte)index, 0x00, 0x00 }, 0xFF, RatioConverter.IOPinFunctionConverter, 2, index => "IOPinFunction" + (index + 1), Pins, (c, index) => c.IOPins[index].Function, (v, c, index) => c.IOPins[index].Function = v);
        /// <summary>
        /// Built inline like IOPinFunction; the remaining pin fields go through the Pin helpers,
        /// which produce the same 15 i xx 00 layout.
        /// </summary>
        public static readonly RatioIndexedCommand<Source> IOAlarmSource = new RatioIndexedCommand<Source>(index => new byte[] { 0x15, (byte)index, 0x10, 0x00 }, 0xFF, RatioConverter.SourceConverter, 2, index => "IOAlarmSource" + (index + 1), Pins, (c, index) => c.IOPins[index].Alarm.Source, (v, c, index) => c.IOPins[index].Alarm.Source = v);
        /// <summary>
        /// Thresholds and hysteresis come in pairs at xx0 and xx1 (0x11 and 0x12 for the alarm).
        /// Thresholds use PinTemperature and hysteresis uses PinDifference.
        /// </summary>
        public static readonly RatioIndexedCommand<double> IOAlarmThreshold = PinTemperature(0x11, "IOAlarmThreshold", p => p.Alarm.Threshold, (p, v) => p.Alarm.Threshold = v);
        public static readonly RatioIndexedCommand<double> IOAlarmHysteresis = PinDifference(0x12, "IOAlarmHysteresis", p => p.Alarm.Hysteresis, (p, v) => p.Alarm.Hysteresis = v);
        public static readonly RatioIndexedCommand<double> IOPinValidLowThreshold = PinTemperature(0x20, "IOPinValidLowThreshold", p => p.ValidLowThreshold, (p, v) => p.ValidLowThreshold = v);
        public static readonly RatioIndexedCommand<double> IOPinValidLowHysteresis = PinDifference(0x21, "IOPinValidLowHysteresis", p => p.ValidLowHysteresis, (p, v) => p.ValidLowHysteresis = v);
        public static readonly RatioIndexedCommand<double> IOPinValidHighThreshold = PinTemperature(0x30, "IOPinValidHighThreshold", p => p.ValidHighThreshold, (p, v) => p.ValidHighThreshold = v);
        public static readonly RatioIndexedCommand<double> IOPinValidHighHysteresis = PinDifference(0x31, "IOPinValidHighHysteresis", p => p.ValidHighHysteresis, (p, v) => p.ValidHighHysteresis = v);
        public static readonly RatioIndexedCommand<double> IOPinHoldLoHiThreshold = PinTemperature(0x40, "IOPinHoldLoHiThreshold", p => p.HoldLoHiThreshold, (p, v) => p.HoldLoHiThreshold = v);
        public static readonly RatioIndexedCommand<double> IOPinHoldLoHiHysteresis = PinDifference(0x41, "IOPinHoldLoHiHysteresis", p => p.HoldLoHiHysteresis, (p, v) => p.HoldLoHiHysteresis = v);
        public static readonly RatioIndexedCommand<double> IOPinHoldHiLoThreshold = PinTemperature(0x50, "IOPinHoldHiLoThreshold", p => p.HoldHiLoThreshold, (p, v) => p.HoldHiLoThreshold = v);
        public static readonly RatioIndexedCommand<double> IOPinHoldHiLoHysteresis = PinDifference(0x51, "IOPinHoldHiLoHysteresis", p => p.HoldHiLoHysteresis, (p, v) => p.HoldHiLoHysteresis = v);
        public static readonly RatioIndexedCommand<double> IOPinHoldResetLowThreshold = PinTemperature(0x60, "IOPinHoldResetLowThreshold", p => p.HoldResetLowThreshold, (p, v) => p.HoldResetLowThreshold = v);
        public static readonly RatioIndexedCommand<double> IOPinHoldResetLowHysteresis = PinDifference(0x61, "IOPinHoldResetLowHysteresis", p => p.HoldResetLowHysteresis, (p, v) => p.HoldResetLowHysteresis = v);
        public static readonly RatioIndexedCommand<double> IOPinHoldResetHighThreshold = PinTemperature(0x70, "IOPinHoldResetHighThreshold", p => p.HoldResetHighThreshold, (p, v) => p.HoldResetHighThreshold = v);
        public static readonly RatioIndexedCommand<double> IOPinHoldResetHighHysteresis = PinDifference(0x71, "IOPinHoldResetHighHysteresis", p => p.HoldResetHighHysteresis, (p, v) => p.HoldResetHighHysteresis = v);
        /// <summary>
        /// The 0x8_ and 0x9_ items and the mV items of 0xA_ use PinDecimal.
        /// </summary>
        public static readonly RatioIndexedCommand<double> IOPinAnalogSlopemVLow = PinDecimal(0x80, "IOPinAnalogSlopemVLow", p => p.AnalogSlopemVLow, (p, v) => p.AnalogSlopemVLow = v);
        public static readonly RatioIndexedCommand<double> IOPinAnalogSlopemVHigh = PinDecimal(0x81, "IOPinAnalogSlopemVHigh", p => p.AnalogSlopemVHigh, (p, v) => p.AnalogSlopemVHigh = v);
        public static readonly RatioIndexedCommand<double> IOPinAnalogSlopeLow = PinDecimal(0x82, "IOPinAnalogSlopeLow", p => p.AnalogSlopeLow, (p, v) => p.AnalogSlopeLow = v);
        public static readonly RatioIndexedCommand<double> IOPinAnalogSlopeHigh = PinDecimal(0x83, "IOPinAnalogSlopeHigh", p => p.AnalogSlopeHigh, (p, v) => p.AnalogSlopeHigh = v);
        public static readonly RatioIndexedCommand<double> IOPinAnalogEmissivitymVLow = PinDecimal(0x90, "IOPinAnalogEmissivitymVLow", p => p.AnalogEmissivitymVLow, (p, v) => p.AnalogEmissivitymVLow = v);
        public static readonly RatioIndexedCommand<double> IOPinAnalogEmissivitymVHigh = PinDecimal(0x91, "IOPinAnalogEmissivitymVHigh", p => p.AnalogEmissivitymVHigh, (p, v) => p.AnalogEmissivitymVHigh = v);
        public static readonly RatioIndexedCommand<double> IOPinAnalogEmissivityLow = PinDecimal(0x92, "IOPinAnalogEmissivityLow", p => p.AnalogEmissivityLow, (p, v) => p.AnalogEmissivityLow = v);
        public static readonly RatioIndexedCommand<double> IOPinAnalogEmissivityHigh = PinDecimal(0x93, "IOPinAnalogEmissivityHigh", p => p.AnalogEmissivityHigh, (p, v) => p.AnalogEmissivityHigh = v);
        public static readonly RatioIndexedCommand<double> IOPinUncommittedValuemVLow = PinDecimal(0xA0, "IOPinUncommittedValuemVLow", p => p.UncommittedValuemVLow, (p, v) => p.UncommittedValuemVLow = v);
        public static readonly RatioIndexedCommand<double> IOPinUncommittedValuemVHigh = PinDecimal(0xA1, "IOPinUncommittedValuemVHigh", p => p.UncommittedValuemVHigh, (p, v) => p.UncommittedValuemVHigh = v);
        /// <summary>
        /// The uncommitted values at 0xA2 and 0xA3 are temperatures, unlike their mV end points at
        /// 0xA0 and 0xA1.
        /// </summary>
        public static readonly RatioIndexedCommand<double> IOPinUncommittedValueLow = PinTemperature(0xA2, "IOPinUncommittedValueLow", p => p.UncommittedValueLow, (p, v) => p.UncommittedValueLow = v);
        public static readonly RatioIndexedCommand<double> IOPinUncommittedValueHigh = PinTemperature(0xA3, "IOPinUncommittedValueHigh", p => p.UncommittedValueHigh, (p, v) => p.UncommittedValueHigh = v);
        /// <summary>
        /// Laser-on thresholds and hysteresis follow the same pairing under 0xB_ and 0xC_.
        /// </summary>
        public static readonly RatioIndexedCommand<double> IOPinLaserOnLowThreshold = PinTemperature(0xB0, "IOPinLaserOnLowThreshold", p => p.LaserOnLowThreshold, (p, v) => p.LaserOnLowThreshold = v);
        public static readonly RatioIndexedCommand<double> IOPinLaserOnLowHysteresis = PinDifference(0xB1, "IOPinLaserOnLowHysteresis", p => p.LaserOnLowHysteresis, (p, v) => p.LaserOnLowHysteresis = v);
        public static readonly RatioIndexedCommand<double> IOPinLaserOnHighThreshold = PinTemperature(0xC0, "IOPinLaserOnHighThreshold", p => p.LaserOnHighThreshold, (p, v) => p.LaserOnHighThreshold = v);
        public static readonly RatioIndexedCommand<double> IOPinLaserOnHighHysteresis = PinDifference(0xC1, "IOPinLaserOnHighHysteresis", p => p.LaserOnHighHysteresis, (p, v) => p.LaserOnHighHysteresis = v);

        /// <summary>
        /// Each helper only chooses the converter: temperature for thresholds, Decimal10 for
        /// hysteresis, Decimal1000 for slopes and emissivity. Pin builds the command.
        /// </summary>
        private static RatioIndexedCommand<double> PinTemperature(byte parameter, string name, Func<IOPin, double> get, Action<IOPin, double> set)
        {
            return Pin(parameter, ByteConverter.TemperatureConverter, name, get, set);
        }

        /// <summary>
        /// Used for every hysteresis value of a pin.
        /// </summary>
        private static RatioIndexedCommand<double> PinDifference(byte parameter, string name, Func<IOPin, double> get, Action<IOPin, double> set)
        {
            return Pin(parameter, ByteConverter.Decimal10Converter, name, get, set);
        }

        /// <summary>
        /// Used for the analog slope, analog emissivity and uncommitted mV items.
        /// </summary>
        private static RatioIndexedCommand<double> PinDecimal(byte parameter, string name, Func<IOPin, double> get, Action<IOPin, double> set)
        {
            return Pin(parameter, ByteConverter.Decimal1000Converter, name, get, set);
        }

        /// <summary>
        /// Builds a per-pin command 15 i parameter 00 with a 2-byte value over the Pins indices.
        /// The accessors take an IOPin, so the lambdas select c.IOPins[index] first. For index 2,
        /// parameter 0x11 and name IOAlarmThreshold, the command bytes are 15 02 11 00 and the name
        /// is IOAlarmThreshold3.
        /// </summary>
        private static RatioIndexedCommand<double> Pin(byte parameter, ByteConverter<double> converter, string name, Func<IOPin, double> get, Action<IOPin, double> set)
        {
            return new RatioIndexedCommand<double>(index => new byte[] { 0x15, (byte)index, parameter, 0x00 }, 0xFF, converter, 2, index => name + (index + 1), Pins, (c, index) => get(c.IOPins[index]), (v, c, index) => set(c.IOPins[index], v));
        }
    }

    /// <summary>
    /// Couples one Command with accessors into a RatioConfiguration. set takes the value first and
    /// the configuration second, matching the lambdas in RatioCommands.
    /// </summary>
    public class RatioCommand<T>
    {
        public readonly Action<T, RatioConfiguration> set;
        public readonly Func<RatioConfiguration, T> get;
        public readonly Command<T> command;

        public RatioCommand(Command<T> command, Func<RatioConfiguration, T> get, Action<T, RatioConfiguration> set)
        {
            this.get = get;
            this.set = set;
            this.command = command;
        }

        /// <summary>
        /// Write-only form: get throws NotSupportedException every time it is called. Code that
        /// reads values out of a configuration must skip such commands or catch that exception.
        /// </summary>
        public RatioCommand(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, String name, Action<T, RatioConfiguration> set)
        {
            get = (configution) => { throw new System.NotSupportedException(); };
            this.set = set;
            this.command = new Command<T>(cmd, burst, converter, paramLength, name);
        }

        /// <summary>
        /// Form with a parameter length only, used by most of the table.
        /// </summary>
        public RatioCommand(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, String name, Func<RatioConfiguration, T> get, Action<T, RatioConfiguration> set)
        {
            this.get = get;
            this.set = set;
            this.command = new Command<T>(cmd, burst, converter, paramLength, name);
        }

        /// <summary>
        /// Form with both a parameter length and an answer length, used by the identification
        /// commands.
        /// </summary>
        public RatioCommand(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, int answerLength, String name, Func<RatioConfiguration, T> get, Action<T, RatioConfiguration> set)
        {
            this.get = get;
            this.set = set;
            this.command = new Command<T>(cmd, burst, converter, paramLength, answerLength, name);
        }

        /// <summary>
        /// Delegates to the wrapped Command, so the text is whatever Command.ToString produces.
        /// </summary>
        public override string ToString()
        {
            return command.ToString();
        }
    }
}
