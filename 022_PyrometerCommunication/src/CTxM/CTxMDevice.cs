/*
 * Talks to a pyrometer through a ComManager and keeps a local copy of its settings. Static Command
 * objects describe each setting, and paired Get and Set methods hand them to comManager. Most
 * getters store what they read in ctxMConfiguration. Most setters skip a write that matches that
 * cache and update it only after the write succeeds. load runs every getter to fill the cache, and
 * Save pushes a configuration back through the setters. The file methods write and parse key=value
 * text under the German culture, and StartReading and RestartReading size the streamed burst
 * frames from the cached burst list.
 */
using PyrometerCommunication.Com;
using PyrometerCommunication.Devices;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace PyrometerCommunication.CTxM {
    /// <summary>
    /// One instance owns one ComManager, either passed in or built by a constructor around a
    /// SerialPort. Every exchange, reading state and stream callback goes through that manager.
    /// Dispose only calls Disconnect, so a using block stops streaming and closes the port when it
    /// ends.
    /// </summary>
    public class CTxMDevice : Device, IDisposable {
        //Commands
        #region Commands
        public static Command<double> TProc = new Command<double>(new byte[] { 0x01 }, 1, ByteConverter.TemperatureConverter, 0, 2, "TProc");
        /// <summary>
        /// Read only by GetTHead; no cache slot, file key or setter exists for this value.
        /// </summary>
        public static Command<double> THead = new Command<double>(new byte[] { 0x02 }, 6, ByteConverter.TemperatureConverter, 0, 2, "THead");
        /// <summary>
        /// Read only by GetTBox; like THead it has no cache slot, so the device is asked on every
        /// call.
        /// </summary>
        public static Command<double> TBox = new Command<double>(new byte[] { 0x03 }, 7, ByteConverter.TemperatureConverter, 0, 2, "TBox");
        /// <summary>
        /// loadHelper reads this as the first setting after the baud rate, and Save applies it
        /// first. It is cached as Emissivity and written to files under the key Eps.
        /// </summary>
        public static Command<double> Emissivity = new Command<double>(new byte[] { 0x04 }, 8, ByteConverter.Decimal1000Converter, 2, "Emissivity");
        /// <summary>
        /// tryGeneral reads Transmission from a Trans1 key. SaveGeneral writes no line with that
        /// key, so reading a file written by this class leaves the target configuration's
        /// Transmission as it was.
        /// </summary>
        public static Command<double> Transmission = new Command<double>(new byte[] { 0x05 }, 0xFF, ByteConverter.Decimal1000Converter, 2, "Transmission");
        /// <summary>
        /// The three averaging commands share the leading byte 0x06 and differ in the second byte.
        /// loadHelper reads the time before the mode, while Save applies the mode before the time.
        /// </summary>
        public static Command<double> AverageTime = new Command<double>(new byte[] { 0x06, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, "AverageTime");
        public static Command<AverageMode> AverageMode = new Command<AverageMode>(new byte[] { 0x6, 0x01 }, 0xFF, CTxMConverter.AverageModeConverter, 2, "AverageMode");
        public static Command<double> SmartAveragingThreshold = new Command<double>(new byte[] { 0x6, 0x02 }, 0xFF, ByteConverter.Decimal10Converter, 2, "SmartAveragingThreshold");
        /// <summary>
        /// The four hold commands share the leading byte 0x07. loadHelper reads them in declaration
        /// order, SaveGeneral writes them under HoldMode, HoldTime, HoldThreshold and
        /// HoldHysteresis, and Save applies them in that same order.
        /// </summary>
        public static Command<HoldMode> HoldMode = new Command<HoldMode>(new byte[] { 0x07, 0x00 }, 0xFF, CTxMConverter.HoldModeConverter, 2, "HoldMode");
        public static Command<double> HoldTime = new Command<double>(new byte[] { 0x07, 0x01 }, 0xFF, ByteConverter.Decimal1000Converter, 2, "HoldTime");
        public static Command<double> HoldThreshold = new Command<double>(new byte[] { 0x07, 0x02 }, 0xFF, ByteConverter.TemperatureConverter, 2, "HoldThreshold");
        public static Command<double> HoldHysteresis = new Command<double>(new byte[] { 0x07, 0x03 }, 0xFF, ByteConverter.Decimal10Converter, 2, "HoldHysteresis");
        /// <summary>
        /// Cached as TemperatureUnit and written to files as the enum's integer; tryGeneral turns
        /// that integer back into the enum with EnumUtil.Get.
        /// </summary>
        public static Command<TemperatureUnit> TemperatureUnit = new Command<TemperatureUnit>(new byte[] { 0x09 }, 0xFF, CTxMConverter.UnitConverter, 1, "TemperatureUnit");
        /// <summary>
        /// SerialNumber, FirmwareRevision, ModelInfo and ModelStrings have getters but no setters.
        /// loadDeviceInfo reads all four, and GetDeviceInfo and loadHelper work only from what
        /// those reads cached.
        /// </summary>
        public static Command<UInt32> SerialNumber = new Command<UInt32>(new byte[] { 0x0E }, 0xFF, ByteConverter.UInt32Converter, 0, 4, "SerialNumber");
        public static Command<int> FirmwareRevision = new Command<int>(new byte[] { 0x0F }, 0xFF, ByteConverter.Int16Converter, 0, 2, "FirmwareRevision");
        public static Command<ModelInfo> ModelInfo = new Command<ModelInfo>(new byte[] { 0x45, 0x00 }, 0xFF, CTxMConverter.ModelInfoConverter, 0, 30, "ModelInfo");
        public static Command<string[]> ModelStrings = new Command<string[]>(new byte[] { 0x45, 0x01 }, 0xFF, CTxMConverter.ModelStringsConverter, 0, 6 * 4, "ModelStrings");
        /// <summary>
        /// Cached as MultiDropAddress and stored in files under RS485addr. tryGeneral parses an int
        /// and casts it to byte, which wraps in the default unchecked context, so 300 becomes 44.
        /// </summary>
        public static Command<byte> MultidropAddress = new Command<byte>(new byte[] { 0x10 }, 0xFF, ByteConverter.OneByteConverter, 1, "MultidropAddress");
        /// <summary>
        /// The visual alarm commands share the leading byte 0x6F and are cached inside
        /// ctxMConfiguration.VisualAlarm. SaveVisualAlarm and tryVisualAlarm use the VisualAlarm_
        /// prefix for their keys.
        /// </summary>
        public static Command<Source> VisualAlarmSource = new Command<Source>(new byte[] { 0x6F, 0x00 }, 0xFF, CTxMConverter.SourceConverter, 2, "VisualAlarmSource");
        public static Command<VisualAlarmMode> VisualAlarmMode = new Command<VisualAlarmMode>(new byte[] { 0x6F, 0x01 }, 0xFF, CTxMConverter.VisualAlarmModeConverter, 2, "VisualAlarmMode");
        /// <summary>
        /// Low and high limits use TemperatureConverter, while the hysteresis below uses
        /// Decimal10Converter, so the three values are encoded differently even though they share
        /// one prefix.
        /// </summary>
        public static Command<double> VisualAlarmLow = new Command<double>(new byte[] { 0x6f, 0x02 }, 0xFF, ByteConverter.TemperatureConverter, 2, "VisualAlarmLow");
        public static Command<double> VisualAlarmHigh = new Command<double>(new byte[] { 0x6f, 0x03 }, 0xFF, ByteConverter.TemperatureConverter, 2, "VisualAlarmHigh");
        public static Command<double> VisualAlarmHysteresis = new Command<double>(new byte[] { 0x6f, 0x04 }, 0xFF, ByteConverter.Decimal10Converter, 2, "VisualAlarmHysteresis");
        public static Command<Normally> VisualAlarmLowAlarmIsNormally = new Command<Normally>(new byte[] { 0x6F, 0x05 }, 0xFF, CTxMConverter.NormallyConverter, 2, "VisualAlarmLowAlarmIsNormally");
        public static Command<Normally> VisualAlarmHighAlarmIsNormally = new Command<Normally>(new byte[] { 0x6F, 0x06 }, 0xFF, CTxMConverter.NormallyConverter, 2, "VisualAlarmHighAlarmIsNormally");
        /// <summary>
        /// The byte lambda returns the same single byte for every source and index, so
        /// GetVisualAlarmEntry writes source and index into the static getbytes array before each
        /// read. Names come out as VisualAlarmEntry_3_X for index 3 and a source X. The int array
        /// holds 0 to 7, the same range that loadHelper, Save and tryVisualAlarm loop over for each
        /// source.
        /// </summary>
        public static SourceIndexedCommand<VisualAlarmEntry> VisualAlarmEntry = new SourceIndexedCommand<VisualAlarmEntry>((source, i) => { return new byte[] { 0x6e }; }, 0xFF, CTxMConverter.VisualAlarmEntryConverter, 7, 7, new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }, (source, i) => { return "VisualAlarmEntry_" + i + "_" + source; }, new int[] { 0, 1, 2, 3, 4, 5, 6, 7 });
        //BURST STRING
        public static Command<byte[]> BurstString = new Command<byte[]>(new byte[] { 0x51 }, 0xFF, ByteConverter.NoChangesConverter, 2 * 10, "BurstString");
        /// <summary>
        /// Unlike the other source commands, this one uses OneByteSourceConverter. Its cache slot,
        /// MainDisplaySource, is written to files and read back from them under the same name.
        /// </summary>
        public static Command<Source> MainDisplaySource = new Command<Source>(new byte[] { 0x73 }, 0xFF, CTxMConverter.OneByteSourceConverter, 1, "MainDisplaySource");
        /// <summary>
        /// loadHelper reads the laser state once for every model, and a second time when the cached
        /// ModelInfo reports HasIOLaser.
        /// </summary>
        public static Command<bool> Laser = new Command<bool>(new byte[] { 0x25 }, 0xFF, ByteConverter.OneByteBoolConverter, 1, "Laser");
        /// <summary>
        /// Indexed commands compute their bytes and name from the output index. For index 1 the
        /// lambdas give 0x11, 0x01, 0x00 and OutputMode2, so names count from 1 while indexes count
        /// from 0. loadHelper and Save use indexes 0 and 1, which match Outputs[0] and Outputs[1].
        /// </summary>
        public static IndexedCommand<OutputMode> OutputMode = new IndexedCommand<OutputMode>(index => new byte[] { 0x11, (byte)index, 0x00 }, 0xFF, CTxMConverter.OutputModeConverter, 2, (index) => "OutputMode" + (index + 1));
        /// <summary>
        /// The analog source of an output uses third byte 0x10, and each later analog setting of
        /// the same output counts up from there in the third byte while the second byte keeps the
        /// index.
        /// </summary>
        public static IndexedCommand<Source> AnalogSource = new IndexedCommand<Source>(index => new byte[] { 0x11, (byte)index, 0x10 }, 0xFF, CTxMConverter.SourceConverter, 2, (index) => "AnalogSource" + (index + 1));
        public static IndexedCommand<double> AnalogMinValue_mA = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x11 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "AnalogMinValue" + (index + 1));
        public static IndexedCommand<double> AnalogMaxValue_mA = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x12 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "AnalogMaxValue" + (index + 1));
        public static IndexedCommand<double> AnalogTMin = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x13 }, 0xFF, ByteConverter.TemperatureConverter, 2, (index) => "AnalogTMin" + (index + 1));
        public static IndexedCommand<double> AnalogTMax = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x14 }, 0xFF, ByteConverter.TemperatureConverter, 2, (index) => "AnalogTMax" + (index + 1));
        public static IndexedCommand<double> AnalogMinValue_mV = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x15 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "AnalogMinValue" + (index + 1));
        public static IndexedCommand<double> AnalogMaxValue_mV = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x16 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "AnalogMaxValue" + (index + 1));
        /// <summary>
        /// The fail-safe commands use third bytes 0x18 to 0x1F for an output. The two Active flags
        /// go through TwoByteBoolConverter and are stored in files as 1 or 0, and tryOutput treats
        /// any value above 0 as true.
        /// </summary>
        public static IndexedCommand<double> AnalogFailSafeMinValue_mA = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x18 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "AnalogFailSafeMinValue" + (index + 1));
        public static IndexedCommand<double> AnalogFailSafeMaxValue_mA = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x19 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "AnalogFailSafeMaxValue" + (index + 1));
        /// <summary>
        /// The fail-safe ranges use TemperatureConverter, while the fail-safe mA and mV values
        /// around them use Decimal1000Converter.
        /// </summary>
        public static IndexedCommand<double> AnalogFailSafeMinRange = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x1A }, 0xFF, ByteConverter.TemperatureConverter, 2, (index) => "AnalogFailSafeMinRange" + (index + 1));
        public static IndexedCommand<double> AnalogFailSafeMaxRange = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x1B }, 0xFF, ByteConverter.TemperatureConverter, 2, (index) => "AnalogFailSafeMaxRange" + (index + 1));
        public static IndexedCommand<bool> AnalogFailSafeMinActive = new IndexedCommand<bool>(index => new byte[] { 0x11, (byte)index, 0x1C }, 0xFF, ByteConverter.TwoByteBoolConverter, 2, (index) => "AnalogFailSafeMinActive" + (index + 1));
        public static IndexedCommand<bool> AnalogFailSafeMaxActive = new IndexedCommand<bool>(index => new byte[] { 0x11, (byte)index, 0x1D }, 0xFF, ByteConverter.TwoByteBoolConverter, 2, (index) => "AnalogFailSafeMaxActive" + (index + 1));
        public static IndexedCommand<double> AnalogFailSafeMinValue_mV = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x1E }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "AnalogFailSafeMinValue" + (index + 1));
        public static IndexedCommand<double> AnalogFailSafeMaxValue_mV = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x1F }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "AnalogFailSafeMaxValue" + (index + 1));
        /// <summary>
        /// Output alarm commands use third bytes 0x20 to 0x28. The mV pair sits at 0x27 and 0x28,
        /// after Normally at 0x25 and DifferenceMode at 0x26, so byte order and declaration order
        /// differ.
        /// </summary>
        public static IndexedCommand<Source> AlarmSource = new IndexedCommand<Source>(index => new byte[] { 0x11, (byte)index, 0x20 }, 0xFF, CTxMConverter.SourceConverter, 2, (index) => "AlarmSource" + (index + 1));
        public static IndexedCommand<double> AlarmThreshold = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x21 }, 0xFF, ByteConverter.TemperatureConverter, 2, (index) => "AlarmThreshold" + (index + 1));
        /// <summary>
        /// Alarm hysteresis uses Decimal10Converter, like every other hysteresis here except the
        /// laser-on pair.
        /// </summary>
        public static IndexedCommand<double> AlarmHysteresis = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x22 }, 0xFF, ByteConverter.Decimal10Converter, 2, (index) => "AlarmHysteresis" + (index + 1));
        public static IndexedCommand<double> AlarmOffValue_mA = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x23 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "AlarmOffValue" + (index + 1));
        public static IndexedCommand<double> AlarmOnValue_mA = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x24 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "AlarmOnValue" + (index + 1));
        public static IndexedCommand<double> AlarmOffValue_mV = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x27 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "AlarmOffValue" + (index + 1));
        public static IndexedCommand<double> AlarmOnValue_mV = new IndexedCommand<double>(index => new byte[] { 0x11, (byte)index, 0x28 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "AlarmOnValue" + (index + 1));
        public static IndexedCommand<Normally> AlarmNormally = new IndexedCommand<Normally>(index => new byte[] { 0x11, (byte)index, 0x25 }, 0xFF, CTxMConverter.NormallyConverter, 2, (index) => "AlarmNormally" + (index + 1));
        public static IndexedCommand<DifferenceMode> AlarmDifferenceMode = new IndexedCommand<DifferenceMode>(index => new byte[] { 0x11, (byte)index, 0x26 }, 0xFF, CTxMConverter.DifferenceModeConverter, 2, (index) => "AlarmDifferenceMode" + (index + 1));
        /// <summary>
        /// AL2 has a fixed, unindexed command set led by 0x12. loadHelper reads all five values and
        /// SaveAL2 writes them under DigitalOutputAL2_, but Save does not send them to the device.
        /// </summary>
        public static Command<Source> AL2Source = new Command<Source>(new byte[] { 0x12, 0x00 }, 0xFF, CTxMConverter.SourceConverter, 2, "AL2Source");
        public static Command<double> AL2Threshold = new Command<double>(new byte[] { 0x12, 0x01 }, 0xFF, ByteConverter.TemperatureConverter, 2, "AL2Threshold");
        public static Command<double> AL2Hysteresis = new Command<double>(new byte[] { 0x12, 0x02 }, 0xFF, ByteConverter.Decimal10Converter, 2, "AL2Hysteresis");
        public static Command<Normally> AL2Normally = new Command<Normally>(new byte[] { 0x12, 0x03 }, 0xFF, CTxMConverter.NormallyConverter, 2, "AL2Normally");
        public static Command<DifferenceMode> AL2DifferenceMode = new Command<DifferenceMode>(new byte[] { 0x12, 0x04 }, 0xFF, CTxMConverter.DifferenceModeConverter, 2, "AL2DifferenceMode");
        /// <summary>
        /// IO pin commands are four bytes: 0x15, the pin index, a third byte per setting, and 0x00.
        /// For index 2 the lambda gives 0x15, 0x02, 0x00, 0x00 and the name IOPinFunction3.
        /// loadHelper and Save cover indexes 0 to 2.
        /// </summary>
        public static IndexedCommand<IOPinFunction> IOPinFunction = new IndexedCommand<IOPinFunction>(index => new byte[] { 0x15, (byte)index, 0x00, 0x00 }, 0xFF, CTxMConverter.IOPinFunctionConverter, 2, (index) => "IOPinFunction" + (index + 1));
        //IOPin Alarm...
        public static IndexedCommand<Source> IOAlarmSource = new IndexedCommand<Source>(index => new byte[] { 0x15, (byte)index, 0x10, 0x00 }, 0xFF, CTxMConverter.SourceConverter, 2, (index) => "IOAlarmSource" + (index + 1));
        public static IndexedCommand<double> IOAlarmThreshold = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x11, 0x00 }, 0xFF, ByteConverter.TemperatureConverter, 2, (index) => "IOAlarmThreshold" + (index + 1));
        public static IndexedCommand<double> IOAlarmHysteresis = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x12, 0x00 }, 0xFF, ByteConverter.Decimal10Converter, 2, (index) => "IOAlarmHysteresis" + (index + 1));
        public static IndexedCommand<Normally> IOAlarmNormally = new IndexedCommand<Normally>(index => new byte[] { 0x15, (byte)index, 0x13, 0x00 }, 0xFF, CTxMConverter.NormallyConverter, 2, (index) => "IOAlarmNormally" + (index + 1));
        public static IndexedCommand<DifferenceMode> IOAlarmDifferenceMode = new IndexedCommand<DifferenceMode>(index => new byte[] { 0x15, (byte)index, 0x14, 0x00 }, 0xFF, CTxMConverter.DifferenceModeConverter, 2, (index) => "IOAlarmDifferenceMode" + (index + 1));
        /// <summary>
        /// The valid, hold and hold-reset thresholds use Decimal1000Converter, and their hysteresis
        /// values use Decimal10Converter. Each threshold has a third byte ending in 0, and its
        /// hysteresis has the next byte, ending in 1.
        /// </summary>
        public static IndexedCommand<double> IOPinValidLowThreshold = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x20, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinValidLowThreshold" + (index + 1));
        public static IndexedCommand<double> IOPinValidLowHysteresis = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x21, 0x00 }, 0xFF, ByteConverter.Decimal10Converter, 2, (index) => "IOPinValidLowHysteresis" + (index + 1));
        public static IndexedCommand<double> IOPinValidHighThreshold = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x30, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinValidHighThreshold" + (index + 1));
        public static IndexedCommand<double> IOPinValidHighHysteresis = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x31, 0x00 }, 0xFF, ByteConverter.Decimal10Converter, 2, (index) => "IOPinValidHighHysteresis" + (index + 1));
        public static IndexedCommand<double> IOPinHoldLoHiThreshold = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x40, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinHoldLoHiThreshold" + (index + 1));
        public static IndexedCommand<double> IOPinHoldLoHiHysteresis = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x41, 0x00 }, 0xFF, ByteConverter.Decimal10Converter, 2, (index) => "IOPinHoldLoHiHysteresis" + (index + 1));
        public static IndexedCommand<double> IOPinHoldHiLoThreshold = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x50, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinHoldHiLoThreshold" + (index + 1));
        public static IndexedCommand<double> IOPinHoldHiLoHysteresis = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x51, 0x00 }, 0xFF, ByteConverter.Decimal10Converter, 2, (index) => "IOPinHoldHiLoHysteresis" + (index + 1));
        public static IndexedCommand<double> IOPinHoldResetLowThreshold = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x60, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinHoldResetLowThreshold" + (index + 1));
        public static IndexedCommand<double> IOPinHoldResetLowHysteresis = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x61, 0x00 }, 0xFF, ByteConverter.Decimal10Converter, 2, (index) => "IOPinHoldResetLowHysteresis" + (index + 1));
        public static IndexedCommand<double> IOPinHoldResetHighThreshold = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x70, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinHoldResetHighThreshold" + (index + 1));
        public static IndexedCommand<double> IOPinHoldResetHighHysteresis = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x71, 0x00 }, 0xFF, ByteConverter.Decimal10Converter, 2, (index) => "IOPinHoldResetHighHysteresis" + (index + 1));
        /// <summary>
        /// The analog input scaling commands use third bytes 0x90 to 0x9B in groups of four: two mV
        /// limits, then the two matching values. Emissivity, ambient temperature and transmitted
        /// radiation follow in turn.
        /// </summary>
        public static IndexedCommand<double> IOPinAnalogEmissivitymVLow = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x90, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinAnalogEmissivitymVLow" + (index + 1));
        public static IndexedCommand<double> IOPinAnalogEmissivitymVHigh = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x91, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinAnalogEmissivitymVHigh" + (index + 1));
        public static IndexedCommand<double> IOPinAnalogEmissivityLow = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x92, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinAnalogEmissivityLow" + (index + 1));
        public static IndexedCommand<double> IOPinAnalogEmissivityHigh = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x93, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinAnalogEmissivityHigh" + (index + 1));
        public static IndexedCommand<double> IOPinAmbientTemperaturemVLow = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x94, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinAmbientTemperaturemVLow" + (index + 1));
        public static IndexedCommand<double> IOPinAmbientTemperaturemVHigh = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x95, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinAmbientTemperaturemVHigh" + (index + 1));
        /// <summary>
        /// These two ambient limits are temperatures and use TemperatureConverter, while the mV
        /// limits just above use Decimal1000Converter.
        /// </summary>
        public static IndexedCommand<double> IOPinAmbientTemperatureLow = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x96, 0x00 }, 0xFF, ByteConverter.TemperatureConverter, 2, (index) => "IOPinAmbientTemperatureLow" + (index + 1));
        public static IndexedCommand<double> IOPinAmbientTemperatureHigh = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x97, 0x00 }, 0xFF, ByteConverter.TemperatureConverter, 2, (index) => "IOPinAmbientTemperatureHigh" + (index + 1));
        public static IndexedCommand<double> IOPinAnalogTransmittedRadiationmVLow = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x98, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinAnalogTransmittedRadiationmVLow" + (index + 1));
        public static IndexedCommand<double> IOPinAnalogTransmittedRadiationmVHigh = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x99, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinAnalogTransmittedRadiationmVHigh" + (index + 1));
        public static IndexedCommand<double> IOPinAnalogTransmittedRadiationLow = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x9A, 0x00 }, 0xFF, ByteConverter.TemperatureConverter, 2, (index) => "IOPinAnalogTransmittedRadiationLow" + (index + 1));
        public static IndexedCommand<double> IOPinAnalogTransmittedRadiationHigh = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0x9B, 0x00 }, 0xFF, ByteConverter.TemperatureConverter, 2, (index) => "IOPinAnalogTransmittedRadiationHigh" + (index + 1));
        /// <summary>
        /// loadHelper reads the four uncommitted commands only when the cached ModelInfo reports
        /// HasUncommittedValue. The mV high command is named IOPinUncommittedmVHigh, while its
        /// getter and cache slot say UncommittedValuemVHigh.
        /// </summary>
        public static IndexedCommand<double> IOPinUncommittedValuemVLow = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0xA0, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinUncommittedValuemVLow" + (index + 1));
        public static IndexedCommand<double> IOPinUncommittedmVHigh = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0xA1, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinUncommittedmVHigh" + (index + 1));
        public static IndexedCommand<double> IOPinUncommittedLow = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0xA2, 0x00 }, 0xFF, ByteConverter.TemperatureConverter, 2, (index) => "IOPinUncommittedLow" + (index + 1));
        public static IndexedCommand<double> IOPinUncommittedHigh = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0xA3, 0x00 }, 0xFF, ByteConverter.TemperatureConverter, 2, (index) => "IOPinUncommittedHigh" + (index + 1));
        /// <summary>
        /// The laser-on commands use third bytes 0xB0, 0xB1, 0xC0 and 0xC1. loadHelper reads them
        /// only when the cached ModelInfo reports HasIOLaser.
        /// </summary>
        public static IndexedCommand<double> IOPinLaserOnLowThreshold = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0xB0, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinLaserOnLowThreshold" + (index + 1));
        public static IndexedCommand<double> IOPinLaserOnLowHysteresis = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0xB1, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinLaserOnLowHysteresis" + (index + 1));
        public static IndexedCommand<double> IOPinLaserOnHighThreshold = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0xC0, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinLaserOnHighThreshold" + (index + 1));
        public static IndexedCommand<double> IOPinLaserOnHighHysteresis = new IndexedCommand<double>(index => new byte[] { 0x15, (byte)index, 0xC1, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, (index) => "IOPinLaserOnHighHysteresis" + (index + 1));
        /// <summary>
        /// User calibration uses one-byte commands with the shared byte converters. The Disti pair
        /// below uses five-byte command arrays with FourByteConverter.
        /// </summary>
        public static Command<double> UserFieldCalibrationOffset = new Command<double>(new byte[] { 0x18 }, 0xFF, ByteConverter.TemperatureConverter, 2, "UserFieldCalibrationOffset");
        public static Command<double> UserFieldCalibrationGain = new Command<double>(new byte[] { 0x19 }, 0xFF, ByteConverter.GainConverter, 2, "UserFieldCalibrationGain");
        /// <summary>
        /// loadHelper copies the Disti pair it reads into DefaultDistiFieldCalibration, and Save
        /// copies the pair it applies into the same snapshot.
        /// </summary>
        public static Command<double> DistiFieldCalibrationOffset = new Command<double>(new byte[] { 0x3C, 0x04, 0x00, 0x00, 0x00 }, 0xFF, FourByteConverter.TemperatureConverter, 4, "DistiFieldCalibrationOffset");
        public static Command<double> DistiFieldCalibrationGain = new Command<double>(new byte[] { 0x3C, 0x04, 0x10, 0x00, 0x00 }, 0xFF, FourByteConverter.GainConverter, 4, "DistiFieldCalibrationGain");
        /// <summary>
        /// Only GetPanelLock and SetPanelLock use this command; load and Save do not include it.
        /// </summary>
        public static Command<bool> PanelLock = new Command<bool>(new byte[] { 0x43 }, 0xFF, ByteConverter.OneByteBoolConverter, 1, "PanelLock");
        /// <summary>
        /// The ambient temperature source and value share the leading byte 0x13. The source is
        /// cached as AmbientTemperatureMode, which is also its file key.
        /// </summary>
        public static Command<AmbientTemperatureSource> AmbientTemperatureSource = new Command<AmbientTemperatureSource>(new byte[] { 0x13, 0x00 }, 0xFF, CTxMConverter.AmbientTemperatureSourceConverter, 2, "AmbientTemperatureSource");
        public static Command<double> AmbientTemperatureFix = new Command<double>(new byte[] { 0x13, 0x01 }, 0xFF, ByteConverter.TemperatureConverter, 2, "AmbientTemperatureFix");
        /// <summary>
        /// Declared without static, unlike the other commands, so each instance builds its own
        /// copies of this command and the next one. The private getters and the public setters use
        /// this instance's copies.
        /// </summary>
        public Command<double> TransmissionRadiationFix = new Command<double>(new byte[] { 0x14, 0x01 }, 0xFF, ByteConverter.TemperatureConverter, 2, "TransmissionRadiationFix");
        public Command<double> ObjectTransmission = new Command<double>(new byte[] { 0x14, 0x00 }, 0xFF, ByteConverter.Decimal1000Converter, 2, "ObjectTransmission");

        /// <summary>
        /// The loop maintenance getters and setters bypass the cache and run no skip test, so every
        /// call is a device exchange.
        /// </summary>
        public static Command<double> LoopMaintenance1 = new Command<double>(new byte[] { 0x8f, 0x00 }, 0xFF, ByteConverter.Decimal10Converter, 2, "LoopMaintenance1");
        public static Command<double> LoopMaintenance2 = new Command<double>(new byte[] { 0x8f, 0x01 }, 0xFF, ByteConverter.Decimal10Converter, 2, "LoopMaintenance2");

        /// <summary>
        /// Used by GetBaudrate and SetBaudrate. The cached value is written to files through ToInt
        /// and read back through BaudrateExtension.FromInt.
        /// </summary>
        public static Command<Baudrate> Baudrate = new Command<Baudrate>(new byte[] { 0x80 }, 0xFF, ByteConverter.BaudrateConverter, 1, "Baudrate");
        #endregion

        /// <summary>
        /// This is the cache that getters fill and setters compare against. It reflects the device
        /// only for values read or written successfully since construction. GetDeviceInfo,
        /// SaveDeviceConfigurationToFile and the skip tests all read it without asking the device.
        /// </summary>
        public CTxMConfiguration ctxMConfiguration = new CTxMConfiguration();
        /// <summary>
        /// A second configuration object, separate from the cache. Filling it through the static
        /// LoadDeviceConfigurationFromFile and passing it to Save lets the setters compare the
        /// file's values with the cached ones.
        /// </summary>
        public CTxMConfiguration ctxMConfigurationLoad = new CTxMConfiguration();


        /// <summary>
        /// Assigned once by a constructor; every exchange, port property and streaming state of
        /// this device goes through it.
        /// </summary>
        private ComManager comManager;
        /// <summary>
        /// Holds the mode last passed to StartReading. ChangeReadingMode and the Standard switch in
        /// load go to comManager directly and leave this property unchanged.
        /// </summary>
        public CommunicationMode ReadingMode { get; private set; }
        /// <summary>
        /// Set to true by the first successful load and never reset here, neither by a later failed
        /// forced load nor by Disconnect. load uses it to skip reloading.
        /// </summary>
        public bool ConfigLoaded { get; private set; }
        public string PortName { get { return comManager.PortName; } }
        public bool IsOpen { get { return comManager.IsOpen; } }
        public bool IsReading { get { return comManager.IsReading; } }

        public CTxMDevice(ComManager comManager) {
            this.comManager = comManager;
        }
        /// <summary>
        /// Creates the ComManager around the caller's SerialPort; logFile is passed through
        /// unchanged.
        /// </summary>
        public CTxMDevice(SerialPort port, bool logFile) {
            comManager = new ComManager(port, logFile);
        }
        /// <summary>
        /// Builds a SerialPort from name and rate only, so data bits, parity and stop bits start at
        /// SerialPort's defaults of 8, None and One.
        /// </summary>
        public CTxMDevice(string portname, int baudrate, bool logFile) {
            comManager = new ComManager(new SerialPort(portname, baudrate), logFile);
        }
        /// <summary>
        /// Stops a running stream, reads the burst list again, and starts reading frames of the
        /// length that list implies. If the read throws and no burst list was ever cached, it
        /// returns without starting and without reporting anything. If an older list is cached,
        /// reading starts with that list's length.
        /// </summary>
        public void RestartReading() {
            if (IsReading)
                StopReading();
            try {
                // GetBurstString already stores into the cache. When it throws, neither store
                // runs, so the earlier cached list stays in place for the checks below.
                ctxMConfiguration.BurstString = GetBurstString();
            } catch (Exception) {
                if (ctxMConfiguration.BurstString == null)
                    return;
            }
            // The frame length comes from the burst string just read from the device, or the
            // cached one if that read failed, so it matches the list the device is streaming.
            int length = ExpectedBurstLength(ctxMConfiguration.BurstString);
            comManager.StartReading(length);
        }
        /// <summary>
        /// Mode and callbacks are given to comManager before RestartReading starts the stream.
        /// ReadingMode is set both here and on comManager, so the property matches what the manager
        /// was told.
        /// </summary>
        public void StartReading(CommunicationMode mode, OnNewBurst onNewBurst, OnException onException) {
            ReadingMode = mode;
            comManager.SetDelegates(onNewBurst, onException);
            comManager.ReadingMode = mode;
            RestartReading();
        }
        /// <summary>
        /// Counts the nonzero bytes before the first zero among the first 20 bytes and returns two
        /// per byte: 0x01, 0x06, 0x00 gives 4, and a zero first byte gives 0. If none of the 20
        /// bytes is zero, 20 is returned. An array shorter than 20 throws when no zero comes before
        /// its end.
        /// </summary>
        private int ExpectedBurstLength(byte[] burstString) {
            int length = 0;
            for (int i = 0; i < 20; i++) {
                if (burstString[i] == 0x0)
                    return length;
                length += 2;
            }
            return 20;
        }
        /// <summary>
        /// Changes only comManager's mode; ReadingMode here keeps the value set by StartReading.
        /// </summary>
        public void ChangeReadingMode(CommunicationMode communicationMode) {
            comManager.ChangeReadingMode(communicationMode);
        }
        /// <summary>
        /// A raw exchange: the caller supplies the command bytes and the reply length, no converter
        /// runs, and the cache is not touched.
        /// </summary>
        public byte[] GetBytes(byte[] commandbytes, int expectedLength) {
            return comManager.WriteAndRead(commandbytes, expectedLength);
        }
        /// <summary>
        /// Delegates the search to comManager and leaves the cached Baudrate setting as it was.
        /// </summary>
        public bool FindBaudrate() {
            return comManager.FindBaudRate();
        }
        /// <summary>
        /// Returns the rate of the local port as comManager reports it, unlike GetBaudrate, which
        /// asks the device.
        /// </summary>
        public int GetCurrentBaudrate() {
            return comManager.GetBaudrate();
        }
        /// <summary>
        /// A constant; it asks nothing of the device and works before any load.
        /// </summary>
        public DeviceType GetDeviceType() {
            return DeviceType.CTxM;
        }
        /// <summary>
        /// Built only from the cache, with no device traffic. GetSerialNumber, GetFirmwareRevision
        /// and GetModelInfo, as run by loadDeviceInfo, must have succeeded first, and reading the
        /// model fields needs a cached ModelInfo.
        /// </summary>
        public DeviceInfo GetDeviceInfo() {
            DeviceInfo deviceInfo = new DeviceInfo();
            deviceInfo.FirmwareRevision = ctxMConfiguration.FirmwareRevision;
            deviceInfo.SerialNumber = ctxMConfiguration.SerialNumber;
            // Only Modelword, minTemp and maxTemp are copied; the rest of the cached ModelInfo is
            // not included.
            MinimalModelInfo minimalModelInfo = new MinimalModelInfo();
            minimalModelInfo.Modelword = ctxMConfiguration.ModelInfo.Modelword;
            minimalModelInfo.minTemp = ctxMConfiguration.ModelInfo.minTemp;
            minimalModelInfo.maxTemp = ctxMConfiguration.ModelInfo.maxTemp;
            deviceInfo.ModelInfo = minimalModelInfo;
            return deviceInfo;
        }
        /// <summary>
        /// Streaming stops first and the port closes last, so the burst string step in between runs
        /// while nothing is being streamed.
        /// </summary>
        public void Disconnect() {
            comManager.StopReading();
            if (ConfigLoaded && ctxMConfiguration.BurstString != null)
                SetBurstString(ctxMConfiguration.BurstString);
            comManager.Close();
        }
        /// <summary>
        /// Disposing and disconnecting are the same operation, so calling both runs the stop and
        /// close sequence twice.
        /// </summary>
        public void Dispose() {
            Disconnect();
        }
        /// <summary>
        /// Compares byte arrays by content. Either side being null gives false, so two nulls also
        /// count as different, and a length mismatch gives false; otherwise the bytes are compared
        /// one by one. SetTemporaryBurstString is its only caller.
        /// </summary>
        private bool SequentialEquals(byte[] bs1, byte[] bs2) {
            if (bs1 == null || bs2 == null)
                return false;
            if (bs1.Length != bs2.Length)
                return false;
            for (int i = 0; i < bs1.Length; i++) {
                if (bs1[i] != bs2[i]) {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Stops only the stream; the port stays open, and RestartReading can resume with the
        /// cached burst list.
        /// </summary>
        public void StopReading() {
            comManager.StopReading();
        }
        /// <summary>
        /// Replaces the stream callbacks without restarting the stream; StartReading calls the same
        /// manager method.
        /// </summary>
        public void SetDelegates(OnNewBurst onNewBurst, OnException onException) {
            comManager.SetDelegates(onNewBurst, onException);
        }
        /// <summary>
        /// Runs the same exchange as GetTProc, and nothing is cached.
        /// </summary>
        public double GetCurrentTemperature() {
            return GetTProc();
        }
        /// <summary>
        /// Issues Commons.FactoryDefault through the typed Get, whose bool result reports success,
        /// then forces a full reload so the cache follows the reset device. The reload's outcome is
        /// not returned, so a failed reload still yields true and leaves ConfigLoaded at its
        /// earlier value.
        /// </summary>
        public bool ResetFactoryDefault() {
            bool result = comManager.Get(Commons.FactoryDefault);
            if (result) { load(true); }
            return result;
        }
        /// <summary>
        /// Sends two fixed payloads in order. Because &amp;= does not short-circuit, the second is
        /// sent even if the first fails, and true means both reported success. The cache is not
        /// touched.
        /// </summary>
        public bool SetAsFactoryDefault() {
            bool result = true;
            result &= comManager.Set(Commons.SetAsFactoryDefault1, new byte[] { 0x5e, 0x10, 0x00, 0x00 });
            result &= comManager.Set(Commons.SetAsFactoryDefault2, new byte[] { 0x5e, 0x1a, 0x5d, 0xef });
            return result;
        }
        /// <summary>
        /// Passes through whatever burst data comManager returns; nothing here parses or caches it.
        /// </summary>
        public byte[] GetBurstData() {
            return comManager.GetBurstData();
        }
        /// <summary>
        /// No cache slot exists for TProc, THead or TBox, so these three getters always ask the
        /// device and never affect the skip tests.
        /// </summary>
        public double GetTProc() { return comManager.Get(TProc); }
        public double GetTHead() { return comManager.Get(THead); }
        public double GetTBox() { return comManager.Get(TBox); }
        /// <summary>
        /// This is the pattern most getters below follow: read through comManager, store the value
        /// in the matching cache slot, and return it. If the read throws, the exception reaches the
        /// caller and the cache keeps its old value, because the store comes after the read.
        /// </summary>
        public double GetEmissivity() {
            double value = comManager.Get(Emissivity);
            ctxMConfiguration.Emissivity = value;
            return value;
        }
        /// <summary>
        /// This is the pattern most setters below follow. Without force, a value equal to the cache
        /// returns true with no traffic; otherwise the write is sent and the cache is updated only
        /// on success. With 0.95 cached, SetEmissivity(0.95) sends nothing, while
        /// SetEmissivity(0.9) sends and caches 0.9. Before any read, the cache holds
        /// CTxMConfiguration's starting value, so a set equal to that value is skipped unless
        /// forced.
        /// </summary>
        public bool SetEmissivity(double value, bool force = false) {
            // Double.Equals is exact, so 0.9500001 against a cached 0.95 counts as a change and is
            // sent.
            if (!force && value.Equals(ctxMConfiguration.Emissivity)) { return true; }
            bool result = comManager.Set(Emissivity, value);
            if (result) { ctxMConfiguration.Emissivity = value; }
            return result;
        }
        /// <summary>
        /// loadHelper reads this right after emissivity, and this cache slot is what Save's
        /// SetTransmission compares with.
        /// </summary>
        public double GetTransmission() {
            double value = comManager.Get(Transmission);
            ctxMConfiguration.Transmission = value;
            return value;
        }
        public bool SetTransmission(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Transmission)) { return true; }
            bool result = comManager.Set(Transmission, value);
            if (result) { ctxMConfiguration.Transmission = value; }
            return result;
        }
        /// <summary>
        /// Cached as AveragingTime and stored in files under AvgTime; like emissivity, it uses
        /// Decimal1000Converter.
        /// </summary>
        public double GetAverageTime() {
            double value = comManager.Get(AverageTime);
            ctxMConfiguration.AveragingTime = value;
            return value;
        }
        /// <summary>
        /// Save calls this after SetAverageMode, so the mode reaches the device before the time.
        /// </summary>
        public bool SetAverageTime(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.AveragingTime)) { return true; }
            bool result = comManager.Set(AverageTime, value);
            if (result) { ctxMConfiguration.AveragingTime = value; }
            return result;
        }
        /// <summary>
        /// SaveGeneral writes the cached mode as its integer under AvgMode, and tryGeneral maps
        /// that integer back with EnumUtil.Get.
        /// </summary>
        public AverageMode GetAverageMode() {
            AverageMode value = comManager.Get(AverageMode);
            ctxMConfiguration.AveragingMode = value;
            return value;
        }
        /// <summary>
        /// Equals on an enum compares the underlying values, so setting the cached mode again is
        /// skipped unless force is true.
        /// </summary>
        public bool SetAverageMode(AverageMode value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.AveragingMode)) { return true; }
            bool result = comManager.Set(AverageMode, value);
            if (result) { ctxMConfiguration.AveragingMode = value; }
            return result;
        }
        /// <summary>
        /// Uses Decimal10Converter, unlike the averaging time. It is cached as
        /// SmartAveragingThreshold and stored in files under SmartThreshold.
        /// </summary>
        public double GetSmartAveragingThreshold() {
            double value = comManager.Get(SmartAveragingThreshold);
            ctxMConfiguration.SmartAveragingThreshold = value;
            return value;
        }
        /// <summary>
        /// Save applies this after the averaging mode and time, and before any hold setting.
        /// </summary>
        public bool SetSmartAveragingThreshold(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.SmartAveragingThreshold)) { return true; }
            bool result = comManager.Set(SmartAveragingThreshold, value);
            if (result) { ctxMConfiguration.SmartAveragingThreshold = value; }
            return result;
        }
        /// <summary>
        /// The first of the four hold reads in loadHelper; the enum is stored in files as its
        /// integer under HoldMode.
        /// </summary>
        public HoldMode GetHoldMode() {
            HoldMode value = comManager.Get(HoldMode);
            ctxMConfiguration.HoldMode = value;
            return value;
        }
        /// <summary>
        /// Save applies the hold mode before the hold time, threshold and hysteresis, the same
        /// order loadHelper reads them in.
        /// </summary>
        public bool SetHoldMode(HoldMode value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.HoldMode)) { return true; }
            bool result = comManager.Set(HoldMode, value);
            if (result) { ctxMConfiguration.HoldMode = value; }
            return result;
        }
        /// <summary>
        /// Uses Decimal1000Converter; file key HoldTime.
        /// </summary>
        public double GetHoldTime() {
            double value = comManager.Get(HoldTime);
            ctxMConfiguration.HoldTime = value;
            return value;
        }
        /// <summary>
        /// The cache stores the double passed in, not a value read back, so the cache and the
        /// device can differ until the next GetHoldTime or load.
        /// </summary>
        public bool SetHoldTime(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.HoldTime)) { return true; }
            bool result = comManager.Set(HoldTime, value);
            if (result) { ctxMConfiguration.HoldTime = value; }
            return result;
        }
        /// <summary>
        /// Uses TemperatureConverter, like the alarm thresholds; file key HoldThreshold.
        /// </summary>
        public double GetHoldThreshold() {
            double value = comManager.Get(HoldThreshold);
            ctxMConfiguration.HoldThreshold = value;
            return value;
        }
        public bool SetHoldThreshold(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.HoldThreshold)) { return true; }
            bool result = comManager.Set(HoldThreshold, value);
            if (result) { ctxMConfiguration.HoldThreshold = value; }
            return result;
        }
        /// <summary>
        /// Uses Decimal10Converter; file key HoldHysteresis.
        /// </summary>
        public double GetHoldHysteresis() {
            double value = comManager.Get(HoldHysteresis);
            ctxMConfiguration.HoldHysteresis = value;
            return value;
        }
        public bool SetHoldHysteresis(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.HoldHysteresis)) { return true; }
            bool result = comManager.Set(HoldHysteresis, value);
            if (result) { ctxMConfiguration.HoldHysteresis = value; }
            return result;
        }
        /// <summary>
        /// Cached as TemperatureUnit; loadHelper reads it after the hold settings.
        /// </summary>
        public TemperatureUnit GetTemperatureUnit() {
            TemperatureUnit value = comManager.Get(TemperatureUnit);
            ctxMConfiguration.TemperatureUnit = value;
            return value;
        }
        /// <summary>
        /// Only the cached unit changes here. Temperatures cached earlier are not read again, so
        /// they keep the numbers read before the change until the next load.
        /// </summary>
        public bool SetTemperatureUnit(TemperatureUnit value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.TemperatureUnit)) { return true; }
            bool result = comManager.Set(TemperatureUnit, value);
            if (result) { ctxMConfiguration.TemperatureUnit = value; }
            return result;
        }
        /// <summary>
        /// No setter exists. loadDeviceInfo reads this, and GetDeviceInfo copies the cached number.
        /// </summary>
        public UInt32 GetSerialNumber() {
            uint value = comManager.Get(SerialNumber);
            ctxMConfiguration.SerialNumber = value;
            return value;
        }
        /// <summary>
        /// Read with Int16Converter into an int and cached as FirmwareRevision for GetDeviceInfo.
        /// </summary>
        public int GetFirmwareRevision() {
            int value = comManager.Get(FirmwareRevision);
            ctxMConfiguration.FirmwareRevision = value;
            return value;
        }
        /// <summary>
        /// The cached ModelInfo decides which optional IO pin groups loadHelper reads, through
        /// HasUncommittedValue and HasIOLaser, and supplies three fields to GetDeviceInfo.
        /// loadHelper never calls this getter, so loadDeviceInfo or a direct call must run first.
        /// </summary>
        public ModelInfo GetModelInfo() {
            ModelInfo modelInfo = comManager.Get(ModelInfo);
            ctxMConfiguration.ModelInfo = modelInfo;
            return modelInfo;
        }
        /// <summary>
        /// Cached as ModelStrings; loadDeviceInfo reads it last of its four values.
        /// </summary>
        public string[] GetModelStrings() {
            string[] value = comManager.Get(ModelStrings);
            ctxMConfiguration.ModelStrings = value;
            return value;
        }
        /// <summary>
        /// Cached as MultiDropAddress and written to files as RS485addr.
        /// </summary>
        public byte GetMultidropAddress() {
            byte value = comManager.Get(MultidropAddress);
            ctxMConfiguration.MultiDropAddress = value;
            return value;
        }
        /// <summary>
        /// Save applies the address after the temperature unit and before the ambient temperature
        /// settings.
        /// </summary>
        public bool SetMultidropAddress(byte value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.MultiDropAddress)) { return true; }
            bool result = comManager.Set(MultidropAddress, value);
            if (result) { ctxMConfiguration.MultiDropAddress = value; }
            return result;
        }
        /// <summary>
        /// The visual alarm getters store into the VisualAlarm object inside the cache, not into
        /// top-level fields.
        /// </summary>
        public Source GetVisualAlarmSource() {
            Source value = comManager.Get(VisualAlarmSource);
            ctxMConfiguration.VisualAlarm.Source = value;
            return value;
        }
        /// <summary>
        /// Save sends the visual alarm source first among the visual alarm values, then the limits,
        /// hysteresis and the two normally settings.
        /// </summary>
        public bool SetVisualAlarmSource(Source value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.VisualAlarm.Source)) { return true; }
            bool result = comManager.Set(VisualAlarmSource, value);
            if (result) { ctxMConfiguration.VisualAlarm.Source = value; }
            return result;
        }
        /// <summary>
        /// Cached in VisualAlarm.Mode, which SaveVisualAlarm writes as VisualAlarm_Mode and
        /// tryVisualAlarm reads back.
        /// </summary>
        public VisualAlarmMode GetVisualAlarmMode() {
            VisualAlarmMode value = comManager.Get(VisualAlarmMode);
            ctxMConfiguration.VisualAlarm.Mode = value;
            return value;
        }
        public bool SetVisualAlarmMode(VisualAlarmMode value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.VisualAlarm.Mode)) { return true; }
            bool result = comManager.Set(VisualAlarmMode, value);
            if (result) { ctxMConfiguration.VisualAlarm.Mode = value; }
            return result;
        }
        /// <summary>
        /// Uses TemperatureConverter; file key VisualAlarm_Low.
        /// </summary>
        public double GetVisualAlarmLow() {
            double value = comManager.Get(VisualAlarmLow);
            ctxMConfiguration.VisualAlarm.Low = value;
            return value;
        }
        public bool SetVisualAlarmLow(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.VisualAlarm.Low)) { return true; }
            bool result = comManager.Set(VisualAlarmLow, value);
            if (result) { ctxMConfiguration.VisualAlarm.Low = value; }
            return result;
        }
        /// <summary>
        /// Uses TemperatureConverter; file key VisualAlarm_High.
        /// </summary>
        public double GetVisualAlarmHigh() {
            double value = comManager.Get(VisualAlarmHigh);
            ctxMConfiguration.VisualAlarm.High = value;
            return value;
        }
        public bool SetVisualAlarmHigh(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.VisualAlarm.High)) { return true; }
            bool result = comManager.Set(VisualAlarmHigh, value);
            if (result) { ctxMConfiguration.VisualAlarm.High = value; }
            return result;
        }
        /// <summary>
        /// Uses Decimal10Converter; file key VisualAlarm_Hysteresis.
        /// </summary>
        public double GetVisualAlarmHysteresis() {
            double value = comManager.Get(VisualAlarmHysteresis);
            ctxMConfiguration.VisualAlarm.Hysteresis = value;
            return value;
        }
        public bool SetVisualAlarmHysteresis(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.VisualAlarm.Hysteresis)) { return true; }
            bool result = comManager.Set(VisualAlarmHysteresis, value);
            if (result) { ctxMConfiguration.VisualAlarm.Hysteresis = value; }
            return result;
        }
        /// <summary>
        /// Cached as VisualAlarm.LowAlarmIsNormally and stored in files as the enum's integer under
        /// VisualAlarm_LowOpenClose.
        /// </summary>
        public Normally GetVisualAlarmLowAlarmIsNormally() {
            Normally value = comManager.Get(VisualAlarmLowAlarmIsNormally);
            ctxMConfiguration.VisualAlarm.LowAlarmIsNormally = value;
            return value;
        }
        public bool SetVisualAlarmLowAlarmIsNormally(Normally value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.VisualAlarm.LowAlarmIsNormally)) { return true; }
            bool result = comManager.Set(VisualAlarmLowAlarmIsNormally, value);
            if (result) { ctxMConfiguration.VisualAlarm.LowAlarmIsNormally = value; }
            return result;
        }
        /// <summary>
        /// The high-side counterpart, stored under VisualAlarm_HighOpenClose.
        /// </summary>
        public Normally GetVisualAlarmHighAlarmIsNormally() {
            Normally value = comManager.Get(VisualAlarmHighAlarmIsNormally);
            ctxMConfiguration.VisualAlarm.HighAlarmIsNormally = value;
            return value;
        }
        public bool SetVisualAlarmHighAlarmIsNormally(Normally value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.VisualAlarm.HighAlarmIsNormally)) { return true; }
            bool result = comManager.Set(VisualAlarmHighAlarmIsNormally, value);
            if (result) { ctxMConfiguration.VisualAlarm.HighAlarmIsNormally = value; }
            return result;
        }
        /// <summary>
        /// Writes source and index into bytes 0 and 1 of the static command's getbytes array before
        /// the read; because the field is static, every instance sees that change. The result is
        /// stored in Entries[source][index], so index must fit that array; loadHelper uses 0 to 7.
        /// </summary>
        public VisualAlarmEntry GetVisualAlarmEntry(Source source, int index) {
            VisualAlarmEntry.getbytes[0] = (byte)source;
            VisualAlarmEntry.getbytes[1] = (byte)index;
            VisualAlarmEntry value = comManager.Get(VisualAlarmEntry[source, index]);
            ctxMConfiguration.VisualAlarm.Entries[source][index] = value;
            return value;
        }
        /// <summary>
        /// The skip test uses VisualAlarmEntry's own Equals. Unlike the getter, this method leaves
        /// getbytes alone and relies on the indexer for the request.
        /// </summary>
        public bool SetVisualAlarmEntry(Source source, int index, VisualAlarmEntry value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.VisualAlarm.Entries[source][index])) { return true; }
            bool result = comManager.Set(VisualAlarmEntry[source, index], value);
            if (result) { ctxMConfiguration.VisualAlarm.Entries[source][index] = value; }
            return result;
        }
        /// <summary>
        /// Called by loadHelper and by RestartReading before each stream start; the cached copy is
        /// what ExpectedBurstLength sizes frames from.
        /// </summary>
        public byte[] GetBurstString() {
            byte[] value = comManager.Get(BurstString);
            ctxMConfiguration.BurstString = value;
            return value;
        }
        /// <summary>
        /// The skip test calls Equals on the array, which for byte[] compares references. A new
        /// array with the same bytes is therefore sent, and only the very array already cached is
        /// skipped.
        /// </summary>
        public bool SetBurstString(byte[] value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.BurstString)) { return true; }
            bool result = comManager.Set(BurstString, value);
            if (result) { ctxMConfiguration.BurstString = value; }
            return result;
        }
        /// <summary>
        /// Uses the same device command as GetBurstString. Only the cache slot differs:
        /// TemporaryBurstString.
        /// </summary>
        public byte[] GetTemporaryBurstString() {
            byte[] value = comManager.Get(BurstString);
            ctxMConfiguration.TemporaryBurstString = value;
            return value;
        }
        /// <summary>
        /// The skip test compares contents here. Without force, a null cached TemporaryBurstString
        /// counts as different, so the list is sent.
        /// </summary>
        public bool SetTemporaryBurstString(byte[] value, bool force = false) {
            if (!force && SequentialEquals(value, ctxMConfiguration.TemporaryBurstString)) { return true; }
            bool result = comManager.Set(BurstString, value);
            if (result) { ctxMConfiguration.TemporaryBurstString = value; }
            return result;
        }
        /// <summary>
        /// Cached as MainDisplaySource; SaveGeneral writes it and tryGeneral reads it under the
        /// same key.
        /// </summary>
        public Source GetMainDisplaySource() {
            Source value = comManager.Get(MainDisplaySource);
            ctxMConfiguration.MainDisplaySource = value;
            return value;
        }
        public bool SetMainDisplaySource(Source value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.MainDisplaySource)) { return true; }
            bool result = comManager.Set(MainDisplaySource, value);
            if (result) { ctxMConfiguration.MainDisplaySource = value; }
            return result;
        }
        /// <summary>
        /// loadHelper reads this once for every model, and a second time when HasIOLaser is true.
        /// </summary>
        public bool GetLaser() {
            bool value = comManager.Get(Laser);
            ctxMConfiguration.Laser = value;
            return value;
        }
        /// <summary>
        /// Comparing bools with Equals means repeating the cached state is skipped unless forced.
        /// </summary>
        public bool SetLaser(bool value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Laser)) { return true; }
            bool result = comManager.Set(Laser, value);
            if (result) { ctxMConfiguration.Laser = value; }
            return result;
        }
        /// <summary>
        /// index picks both the command bytes and the Outputs slot, so it must be valid for
        /// Outputs; loadHelper and Save use 0 and 1.
        /// </summary>
        public OutputMode GetOutputMode(int index) {
            OutputMode value = comManager.Get(OutputMode[index]);
            ctxMConfiguration.Outputs[index].Mode = value;
            return value;
        }
        /// <summary>
        /// Save applies the mode first for each output, before its analog and alarm values.
        /// </summary>
        public bool SetOutputMode(int index, OutputMode value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Mode)) { return true; }
            bool result = comManager.Set(OutputMode[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Mode = value; }
            return result;
        }
        /// <summary>
        /// The value lands in Outputs[index].Analog.Source, which SaveOutput writes as
        /// Output0_Analog_Source or Output1_Analog_Source.
        /// </summary>
        public Source GetAnalogSource(int index, bool force = false) {
            Source value = comManager.Get(AnalogSource[index]);
            ctxMConfiguration.Outputs[index].Analog.Source = value;
            return value;
        }
        public bool SetAnalogSource(int index, Source value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.Source)) { return true; }
            bool result = comManager.Set(AnalogSource[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.Source = value; }
            return result;
        }
        /// <summary>
        /// The mA and mV limits are separate cache slots in Analog, and both use
        /// Decimal1000Converter. loadHelper reads mA before mV for each output.
        /// </summary>
        public double GetAnalogMinValue_mA(int index) {
            double value = comManager.Get(AnalogMinValue_mA[index]);
            ctxMConfiguration.Outputs[index].Analog.ValueMin_mA = value;
            return value;
        }
        public bool SetAnalogMinValue_mA(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.ValueMin_mA)) { return true; }
            bool result = comManager.Set(AnalogMinValue_mA[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.ValueMin_mA = value; }
            return result;
        }
        public double GetAnalogMaxValue_mA(int index) {
            double value = comManager.Get(AnalogMaxValue_mA[index]);
            ctxMConfiguration.Outputs[index].Analog.ValueMax_mA = value;
            return value;
        }
        public bool SetAnalogMaxValue_mA(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.ValueMax_mA)) { return true; }
            bool result = comManager.Set(AnalogMaxValue_mA[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.ValueMax_mA = value; }
            return result;
        }
        /// <summary>
        /// The analog output's temperature limits use TemperatureConverter; files store them under
        /// the keys Output0_Analog_Tmin, Output0_Analog_Tmax and their Output1 counterparts.
        /// </summary>
        public double GetAnalogTMin(int index) {
            double value = comManager.Get(AnalogTMin[index]);
            ctxMConfiguration.Outputs[index].Analog.TMin = value;
            return value;
        }
        public bool SetAnalogTMin(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.TMin)) { return true; }
            bool result = comManager.Set(AnalogTMin[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.TMin = value; }
            return result;
        }
        public double GetAnalogTMax(int index) {
            double value = comManager.Get(AnalogTMax[index]);
            ctxMConfiguration.Outputs[index].Analog.TMax = value;
            return value;
        }
        public bool SetAnalogTMax(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.TMax)) { return true; }
            bool result = comManager.Set(AnalogTMax[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.TMax = value; }
            return result;
        }
        public double GetAnalogMinValue_mV(int index) {
            double value = comManager.Get(AnalogMinValue_mV[index]);
            ctxMConfiguration.Outputs[index].Analog.ValueMin_mV = value;
            return value;
        }
        public bool SetAnalogMinValue_mV(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.ValueMin_mV)) { return true; }
            bool result = comManager.Set(AnalogMinValue_mV[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.ValueMin_mV = value; }
            return result;
        }
        public double GetAnalogMaxValue_mV(int index) {
            double value = comManager.Get(AnalogMaxValue_mV[index]);
            ctxMConfiguration.Outputs[index].Analog.ValueMax_mV = value;
            return value;
        }
        public bool SetAnalogMaxValue_mV(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.ValueMax_mV)) { return true; }
            bool result = comManager.Set(AnalogMaxValue_mV[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.ValueMax_mV = value; }
            return result;
        }
        /// <summary>
        /// The fail-safe values follow the same getter and setter pattern for indexes 0 and 1.
        /// loadHelper reads the mA pair before the mV pair and the ranges.
        /// </summary>
        public double GetAnalogFailSafeMinValue_mA(int index) {
            double value = comManager.Get(AnalogFailSafeMinValue_mA[index]);
            ctxMConfiguration.Outputs[index].Analog.FailSafeMinValue_mA = value;
            return value;
        }
        public bool SetAnalogFailSafeMinValue_mA(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.FailSafeMinValue_mA)) { return true; }
            bool result = comManager.Set(AnalogFailSafeMinValue_mA[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.FailSafeMinValue_mA = value; }
            return result;
        }
        public double GetAnalogFailSafeMaxValue_mA(int index) {
            double value = comManager.Get(AnalogFailSafeMaxValue_mA[index]);
            ctxMConfiguration.Outputs[index].Analog.FailSafeMaxValue_mA = value;
            return value;
        }
        public bool SetAnalogFailSafeMaxValue_mA(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.FailSafeMaxValue_mA)) { return true; }
            bool result = comManager.Set(AnalogFailSafeMaxValue_mA[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.FailSafeMaxValue_mA = value; }
            return result;
        }
        /// <summary>
        /// FailSafeMinRange and FailSafeMaxRange use TemperatureConverter, unlike the mA and mV
        /// fail-safe values.
        /// </summary>
        public double GetAnalogFailSafeMinRange(int index) {
            double value = comManager.Get(AnalogFailSafeMinRange[index]);
            ctxMConfiguration.Outputs[index].Analog.FailSafeMinRange = value;
            return value;
        }
        public bool SetAnalogFailSafeMinRange(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.FailSafeMinRange)) { return true; }
            bool result = comManager.Set(AnalogFailSafeMinRange[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.FailSafeMinRange = value; }
            return result;
        }
        public double GetAnalogFailSafeMaxRange(int index) {
            double value = comManager.Get(AnalogFailSafeMaxRange[index]);
            ctxMConfiguration.Outputs[index].Analog.FailSafeMaxRange = value;
            return value;
        }
        public bool SetAnalogFailSafeMaxRange(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.FailSafeMaxRange)) { return true; }
            bool result = comManager.Set(AnalogFailSafeMaxRange[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.FailSafeMaxRange = value; }
            return result;
        }
        /// <summary>
        /// Read with TwoByteBoolConverter; SaveOutput writes true as 1 and false as 0.
        /// </summary>
        public bool GetAnalogFailSafeMinActive(int index) {
            bool value = comManager.Get(AnalogFailSafeMinActive[index]);
            ctxMConfiguration.Outputs[index].Analog.FailSafeMinActive = value;
            return value;
        }
        public bool SetAnalogFailSafeMinActive(int index, bool value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.FailSafeMinActive)) { return true; }
            bool result = comManager.Set(AnalogFailSafeMinActive[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.FailSafeMinActive = value; }
            return result;
        }
        public bool GetAnalogFailSafeMaxActive(int index) {
            bool value = comManager.Get(AnalogFailSafeMaxActive[index]);
            ctxMConfiguration.Outputs[index].Analog.FailSafeMaxActive = value;
            return value;
        }
        public bool SetAnalogFailSafeMaxActive(int index, bool value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.FailSafeMaxActive)) { return true; }
            bool result = comManager.Set(AnalogFailSafeMaxActive[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.FailSafeMaxActive = value; }
            return result;
        }
        public double GetAnalogFailSafeMinValue_mV(int index) {
            double value = comManager.Get(AnalogFailSafeMinValue_mV[index]);
            ctxMConfiguration.Outputs[index].Analog.FailSafeMinValue_mV = value;
            return value;
        }
        public bool SetAnalogFailSafeMinValue_mV(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.FailSafeMinValue_mV)) { return true; }
            bool result = comManager.Set(AnalogFailSafeMinValue_mV[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.FailSafeMinValue_mV = value; }
            return result;
        }
        public double GetAnalogFailSafeMaxValue_mV(int index) {
            double value = comManager.Get(AnalogFailSafeMaxValue_mV[index]);
            ctxMConfiguration.Outputs[index].Analog.FailSafeMaxValue_mV = value;
            return value;
        }
        public bool SetAnalogFailSafeMaxValue_mV(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Analog.FailSafeMaxValue_mV)) { return true; }
            bool result = comManager.Set(AnalogFailSafeMaxValue_mV[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Analog.FailSafeMaxValue_mV = value; }
            return result;
        }
        /// <summary>
        /// Output alarm settings live in Outputs[index].Alarm, and SaveOutput writes them under the
        /// Output0_Alarm_ and Output1_Alarm_ prefixes.
        /// </summary>
        public Source GetAlarmSource(int index) {
            Source value = comManager.Get(AlarmSource[index]);
            ctxMConfiguration.Outputs[index].Alarm.Source = value;
            return value;
        }
        public bool SetAlarmSource(int index, Source value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Alarm.Source)) { return true; }
            bool result = comManager.Set(AlarmSource[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Alarm.Source = value; }
            return result;
        }
        /// <summary>
        /// Uses TemperatureConverter. Its file key is spelled Theshold, and tryOutput reads the
        /// same spelling.
        /// </summary>
        public double GetAlarmThreshold(int index) {
            double value = comManager.Get(AlarmThreshold[index]);
            ctxMConfiguration.Outputs[index].Alarm.Threshold = value;
            return value;
        }
        public bool SetAlarmThreshold(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Alarm.Threshold)) { return true; }
            bool result = comManager.Set(AlarmThreshold[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Alarm.Threshold = value; }
            return result;
        }
        public double GetAlarmHysteresis(int index) {
            double value = comManager.Get(AlarmHysteresis[index]);
            ctxMConfiguration.Outputs[index].Alarm.Hysteresis = value;
            return value;
        }
        public bool SetAlarmHysteresis(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Alarm.Hysteresis)) { return true; }
            bool result = comManager.Set(AlarmHysteresis[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Alarm.Hysteresis = value; }
            return result;
        }
        /// <summary>
        /// The alarm off and on levels come in mA and mV pairs, each with its own third command
        /// byte and cache slot.
        /// </summary>
        public double GetAlarmOffValue_mA(int index) {
            double value = comManager.Get(AlarmOffValue_mA[index]);
            ctxMConfiguration.Outputs[index].Alarm.OffValue_mA = value;
            return value;
        }
        public bool SetAlarmOffValue_mA(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Alarm.OffValue_mA)) { return true; }
            bool result = comManager.Set(AlarmOffValue_mA[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Alarm.OffValue_mA = value; }
            return result;
        }
        public double GetAlarmOnValue_mA(int index) {
            double value = comManager.Get(AlarmOnValue_mA[index]);
            ctxMConfiguration.Outputs[index].Alarm.OnValue_mA = value;
            return value;
        }
        public bool SetAlarmOnValue_mA(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Alarm.OnValue_mA)) { return true; }
            bool result = comManager.Set(AlarmOnValue_mA[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Alarm.OnValue_mA = value; }
            return result;
        }
        public double GetAlarmOffValue_mV(int index) {
            double value = comManager.Get(AlarmOffValue_mV[index]);
            ctxMConfiguration.Outputs[index].Alarm.OffValue_mV = value;
            return value;
        }
        public bool SetAlarmOffValue_mV(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Alarm.OffValue_mV)) { return true; }
            bool result = comManager.Set(AlarmOffValue_mV[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Alarm.OffValue_mV = value; }
            return result;
        }
        public double GetAlarmOnValue_mV(int index) {
            double value = comManager.Get(AlarmOnValue_mV[index]);
            ctxMConfiguration.Outputs[index].Alarm.OnValue_mV = value;
            return value;
        }
        public bool SetAlarmOnValue_mV(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Alarm.OnValue_mV)) { return true; }
            bool result = comManager.Set(AlarmOnValue_mV[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Alarm.OnValue_mV = value; }
            return result;
        }
        /// <summary>
        /// Cached as Alarm.Normally and stored as the enum's integer under the OpenClose key.
        /// </summary>
        public Normally GetAlarmNormally(int index) {
            Normally value = comManager.Get(AlarmNormally[index]);
            ctxMConfiguration.Outputs[index].Alarm.Normally = value;
            return value;
        }
        public bool SetAlarmNormally(int index, Normally value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Alarm.Normally)) { return true; }
            bool result = comManager.Set(AlarmNormally[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Alarm.Normally = value; }
            return result;
        }
        /// <summary>
        /// The last output alarm read in loadHelper's per-output loop.
        /// </summary>
        public DifferenceMode GetAlarmDifferenceMode(int index) {
            DifferenceMode value = comManager.Get(AlarmDifferenceMode[index]);
            ctxMConfiguration.Outputs[index].Alarm.DifferenceMode = value;
            return value;
        }
        public bool SetAlarmDifferenceMode(int index, DifferenceMode value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.Outputs[index].Alarm.DifferenceMode)) { return true; }
            bool result = comManager.Set(AlarmDifferenceMode[index], value);
            if (result) { ctxMConfiguration.Outputs[index].Alarm.DifferenceMode = value; }
            return result;
        }
        /// <summary>
        /// AL2 values are cached in ctxMConfiguration.AL2 and written by SaveAL2; they follow the
        /// usual getter and setter pattern.
        /// </summary>
        public Source GetAL2Source() {
            Source value = comManager.Get(AL2Source);
            ctxMConfiguration.AL2.Source = value;
            return value;
        }
        /// <summary>
        /// Save does not call the AL2 setters, so AL2 values reach the device only through direct
        /// calls.
        /// </summary>
        public bool SetAL2Source(Source value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.AL2.Source)) { return true; }
            bool result = comManager.Set(AL2Source, value);
            if (result) { ctxMConfiguration.AL2.Source = value; }
            return result;
        }
        public double GetAL2Threshold() {
            double value = comManager.Get(AL2Threshold);
            ctxMConfiguration.AL2.Threshold = value;
            return value;
        }
        public bool SetAL2Threshold(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.AL2.Threshold)) { return true; }
            bool result = comManager.Set(AL2Threshold, value);
            if (result) { ctxMConfiguration.AL2.Threshold = value; }
            return result;
        }
        public double GetAL2Hysteresis() {
            double value = comManager.Get(AL2Hysteresis);
            ctxMConfiguration.AL2.Hysteresis = value;
            return value;
        }
        public bool SetAL2Hysteresis(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.AL2.Hysteresis)) { return true; }
            bool result = comManager.Set(AL2Hysteresis, value);
            if (result) { ctxMConfiguration.AL2.Hysteresis = value; }
            return result;
        }
        public Normally GetAL2Normally() {
            Normally value = comManager.Get(AL2Normally);
            ctxMConfiguration.AL2.Normally = value;
            return value;
        }
        public bool SetAL2Normally(Normally value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.AL2.Normally)) { return true; }
            bool result = comManager.Set(AL2Normally, value);
            if (result) { ctxMConfiguration.AL2.Normally = value; }
            return result;
        }
        public DifferenceMode GetAL2DifferenceMode() {
            DifferenceMode value = comManager.Get(AL2DifferenceMode);
            ctxMConfiguration.AL2.DifferenceMode = value;
            return value;
        }
        public bool SetAL2DifferenceMode(DifferenceMode value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.AL2.DifferenceMode)) { return true; }
            bool result = comManager.Set(AL2DifferenceMode, value);
            if (result) { ctxMConfiguration.AL2.DifferenceMode = value; }
            return result;
        }
        /// <summary>
        /// Builds the request by hand instead of through a Command: seven bytes with second byte
        /// 0x0F and 0xFF padding, expecting a six-byte reply. Byte 5 of the reply is taken as the
        /// source, and a reply shorter than six bytes throws on that index.
        /// </summary>
        public Source GetRelay1Source() {
            byte[] bytes = new byte[] { 0x16, 0x0F, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            byte[] returned = comManager.WriteAndRead(bytes, 6);
            byte result = returned[5];
            ctxMConfiguration.Relay1.Source = (Source)result;
            return (Source)result;
        }
        /// <summary>
        /// The new source goes into byte 6, and success means the device echoed it in byte 5; the
        /// cache is updated only then. No skip test runs, whatever force is, so every call is sent.
        /// </summary>
        public bool SetRelay1Source(Source value, bool force = false) {
            byte[] bytes = new byte[] { 0x16, 0x0F, 0xFF, 0xFF, 0xFF, 0xFF, 0x00 };
            bytes[6] = (byte)value;
            byte[] returned = comManager.WriteAndRead(bytes, 6);
            byte result = returned[5];
            bool equals = result == (int)value;
            if (equals) { ctxMConfiguration.Relay1.Source = (Source)result; }
            return equals;
        }
        /// <summary>
        /// The second byte carries the source and padding fills the rest. Relay.Entry.From6Bytes
        /// parses the six-byte reply into Entries[(int)source]. For a source whose value is 2, the
        /// request starts 0x16, 0x02.
        /// </summary>
        public Relay.Entry GetRelay1Entry(Source source) {
            byte[] bytes = new byte[] { 0x16, 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            bytes[1] = (byte)source;
            byte[] returned = comManager.WriteAndRead(bytes, 6);
            Relay.Entry entry = Relay.Entry.From6Bytes(returned);
            ctxMConfiguration.Relay1.Entries[(int)source] = entry;
            return entry;
        }
        /// <summary>
        /// Sends the first five bytes of value.GetBytes() after 0x16 and the source byte, then
        /// requires a six-byte reply whose bytes 1 to 5 equal those five bytes. Any mismatch
        /// returns false without touching the cache, and no skip test runs, whatever force is.
        /// </summary>
        public bool SetRelay1Entry(Source source, Relay.Entry value, bool force = false) {
            byte[] sub = value.GetBytes();
            byte[] bytes = new byte[] { 0x16, (byte)source, sub[0], sub[1], sub[2], sub[3], sub[4] };
            byte[] returned = comManager.WriteAndRead(bytes, 6);
            if (returned.Length != 6) { return false; }//New source of >=7 would return 7+
            for (int i = 0; i < 5; i++) {
                if (returned[i + 1] != sub[i]) {
                    return false;
                }
            }
            ctxMConfiguration.Relay1.Entries[(int)source] = value;
            return true;
        }
        /// <summary>
        /// Same layout as GetRelay1Source, with second byte 0x1F instead of 0x0F.
        /// </summary>
        public Source GetRelay2Source() {
            byte[] bytes = new byte[] { 0x16, 0x1F, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            byte[] returned = comManager.WriteAndRead(bytes, 6);
            byte result = returned[5];
            ctxMConfiguration.Relay2.Source = (Source)result;
            return (Source)result;
        }
        /// <summary>
        /// Same echo check as SetRelay1Source, with second byte 0x1F.
        /// </summary>
        public bool SetRelay2Source(Source value, bool force = false) {
            byte[] bytes = new byte[] { 0x16, 0x1F, 0xFF, 0xFF, 0xFF, 0xFF, 0x00 };
            bytes[6] = (byte)value;
            byte[] returned = comManager.WriteAndRead(bytes, 6);
            byte result = returned[5];
            bool equals = result == (int)value;
            if (equals) { ctxMConfiguration.Relay2.Source = (Source)result; }
            return equals;
        }
        /// <summary>
        /// Relay 2 entries set bit 0x10 in the second byte on top of the source: a source whose
        /// value is 2 gives 0x12, where relay 1 would send 0x02.
        /// </summary>
        public Relay.Entry GetRelay2Entry(Source source) {
            byte second = (byte)(0x10 | (byte)source);
            byte[] bytes = new byte[] { 0x16, 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            bytes[1] = second;
            byte[] returned = comManager.WriteAndRead(bytes, 6);
            Relay.Entry entry = Relay.Entry.From6Bytes(returned);
            ctxMConfiguration.Relay2.Entries[(int)source] = entry;
            return entry;
        }
        /// <summary>
        /// Builds the same 0x10 | source byte as the getter and checks the echo of the five entry
        /// bytes just as SetRelay1Entry does.
        /// </summary>
        public bool SetRelay2Entry(Source source, Relay.Entry value, bool force = false) {
            byte second = (byte)(0x10 | (byte)source);
            byte[] sub = value.GetBytes();
            byte[] bytes = new byte[] { 0x16, second, sub[0], sub[1], sub[2], sub[3], sub[4] };
            byte[] returned = comManager.WriteAndRead(bytes, 6);
            if (returned.Length != 6) { return false; }//New source of >=5 would return 7+
            for (int i = 0; i < 5; i++) {
                if (returned[i + 1] != sub[i]) {
                    return false;
                }
            }
            ctxMConfiguration.Relay2.Entries[(int)source] = value;
            return true;
        }
        /// <summary>
        /// IO pin settings are cached in IOPins[index]; loadHelper and Save use indexes 0 to 2.
        /// </summary>
        public IOPinFunction GetIOPinFunction(int index) {
            IOPinFunction value = comManager.Get(IOPinFunction[index]);
            ctxMConfiguration.IOPins[index].Function = value;
            return value;
        }
        /// <summary>
        /// Save applies the pin function first for each pin, before its alarm and scaling values.
        /// </summary>
        public bool SetIOPinFunction(int index, IOPinFunction value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].Function)) { return true; }
            bool result = comManager.Set(IOPinFunction[index], value);
            if (result) { ctxMConfiguration.IOPins[index].Function = value; }
            return result;
        }
        /// <summary>
        /// The IO alarm values live in IOPins[index].Alarm and are written under IOPin0_Alarm_ to
        /// IOPin2_Alarm_. Here the threshold key is spelled Threshold.
        /// </summary>
        public Source GetIOAlarmSource(int index) {
            Source value = comManager.Get(IOAlarmSource[index]);
            ctxMConfiguration.IOPins[index].Alarm.Source = value;
            return value;
        }
        public bool SetIOAlarmSource(int index, Source value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].Alarm.Source)) { return true; }
            bool result = comManager.Set(IOAlarmSource[index], value);
            if (result) { ctxMConfiguration.IOPins[index].Alarm.Source = value; }
            return result;
        }
        public double GetIOAlarmThreshold(int index) {
            double value = comManager.Get(IOAlarmThreshold[index]);
            ctxMConfiguration.IOPins[index].Alarm.Threshold = value;
            return value;
        }
        public bool SetIOAlarmThreshold(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].Alarm.Threshold)) { return true; }
            bool result = comManager.Set(IOAlarmThreshold[index], value);
            if (result) { ctxMConfiguration.IOPins[index].Alarm.Threshold = value; }
            return result;
        }
        public double GetIOAlarmHysteresis(int index) {
            double value = comManager.Get(IOAlarmHysteresis[index]);
            ctxMConfiguration.IOPins[index].Alarm.Hysteresis = value;
            return value;
        }
        public bool SetIOAlarmHysteresis(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].Alarm.Hysteresis)) { return true; }
            bool result = comManager.Set(IOAlarmHysteresis[index], value);
            if (result) { ctxMConfiguration.IOPins[index].Alarm.Hysteresis = value; }
            return result;
        }
        public Normally GetIOAlarmNormally(int index) {
            Normally value = comManager.Get(IOAlarmNormally[index]);
            ctxMConfiguration.IOPins[index].Alarm.Normally = value;
            return value;
        }
        public bool SetIOAlarmNormally(int index, Normally value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].Alarm.Normally)) { return true; }
            bool result = comManager.Set(IOAlarmNormally[index], value);
            if (result) { ctxMConfiguration.IOPins[index].Alarm.Normally = value; }
            return result;
        }
        public DifferenceMode GetIOAlarmDifferenceMode(int index) {
            DifferenceMode value = comManager.Get(IOAlarmDifferenceMode[index]);
            ctxMConfiguration.IOPins[index].Alarm.DifferenceMode = value;
            return value;
        }
        public bool SetIOAlarmDifferenceMode(int index, DifferenceMode value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].Alarm.DifferenceMode)) { return true; }
            bool result = comManager.Set(IOAlarmDifferenceMode[index], value);
            if (result) { ctxMConfiguration.IOPins[index].Alarm.DifferenceMode = value; }
            return result;
        }
        /// <summary>
        /// Valid and hold thresholds use Decimal1000Converter, and their hysteresis values use
        /// Decimal10Converter. Each pair is read threshold first.
        /// </summary>
        public double GetIOPinValidLowThreshold(int index) {
            double value = comManager.Get(IOPinValidLowThreshold[index]);
            ctxMConfiguration.IOPins[index].ValidLowThreshold = value;
            return value;
        }
        public bool SetIOPinValidLowThreshold(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].ValidLowThreshold)) { return true; }
            bool result = comManager.Set(IOPinValidLowThreshold[index], value);
            if (result) { ctxMConfiguration.IOPins[index].ValidLowThreshold = value; }
            return result;
        }
        public double GetIOPinValidLowHysteresis(int index) {
            double value = comManager.Get(IOPinValidLowHysteresis[index]);
            ctxMConfiguration.IOPins[index].ValidLowHysteresis = value;
            return value;
        }
        public bool SetIOPinValidLowHysteresis(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].ValidLowHysteresis)) { return true; }
            bool result = comManager.Set(IOPinValidLowHysteresis[index], value);
            if (result) { ctxMConfiguration.IOPins[index].ValidLowHysteresis = value; }
            return result;
        }
        public double GetIOPinValidHighThreshold(int index) {
            double value = comManager.Get(IOPinValidHighThreshold[index]);
            ctxMConfiguration.IOPins[index].ValidHighThreshold = value;
            return value;
        }
        public bool SetIOPinValidHighThreshold(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].ValidHighThreshold)) { return true; }
            bool result = comManager.Set(IOPinValidHighThreshold[index], value);
            if (result) { ctxMConfiguration.IOPins[index].ValidHighThreshold = value; }
            return result;
        }
        public double GetIOPinValidHighHysteresis(int index) {
            double value = comManager.Get(IOPinValidHighHysteresis[index]);
            ctxMConfiguration.IOPins[index].ValidHighHysteresis = value;
            return value;
        }
        public bool SetIOPinValidHighHysteresis(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].ValidHighHysteresis)) { return true; }
            bool result = comManager.Set(IOPinValidHighHysteresis[index], value);
            if (result) { ctxMConfiguration.IOPins[index].ValidHighHysteresis = value; }
            return result;
        }
        /// <summary>
        /// HoldLoHi and HoldHiLo are separate threshold and hysteresis pairs, each with its own
        /// cache slot and file key.
        /// </summary>
        public double GetIOPinHoldLoHiThreshold(int index) {
            double value = comManager.Get(IOPinHoldLoHiThreshold[index]);
            ctxMConfiguration.IOPins[index].HoldLoHiThreshold = value;
            return value;
        }
        public bool SetIOPinHoldLoHiThreshold(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].HoldLoHiThreshold)) { return true; }
            bool result = comManager.Set(IOPinHoldLoHiThreshold[index], value);
            if (result) { ctxMConfiguration.IOPins[index].HoldLoHiThreshold = value; }
            return result;
        }
        public double GetIOPinHoldLoHiHysteresis(int index) {
            double value = comManager.Get(IOPinHoldLoHiHysteresis[index]);
            ctxMConfiguration.IOPins[index].HoldLoHiHysteresis = value;
            return value;
        }
        public bool SetIOPinHoldLoHiHysteresis(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].HoldLoHiHysteresis)) { return true; }
            bool result = comManager.Set(IOPinHoldLoHiHysteresis[index], value);
            if (result) { ctxMConfiguration.IOPins[index].HoldLoHiHysteresis = value; }
            return result;
        }
        public double GetIOPinHoldHiLoThreshold(int index) {
            double value = comManager.Get(IOPinHoldHiLoThreshold[index]);
            ctxMConfiguration.IOPins[index].HoldHiLoThreshold = value;
            return value;
        }
        public bool SetIOPinHoldHiLoThreshold(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].HoldHiLoThreshold)) { return true; }
            bool result = comManager.Set(IOPinHoldHiLoThreshold[index], value);
            if (result) { ctxMConfiguration.IOPins[index].HoldHiLoThreshold = value; }
            return result;
        }
        public double GetIOPinHoldHiLoHysteresis(int index) {
            double value = comManager.Get(IOPinHoldHiLoHysteresis[index]);
            ctxMConfiguration.IOPins[index].HoldHiLoHysteresis = value;
            return value;
        }
        public bool SetIOPinHoldHiLoHysteresis(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].HoldHiLoHysteresis)) { return true; }
            bool result = comManager.Set(IOPinHoldHiLoHysteresis[index], value);
            if (result) { ctxMConfiguration.IOPins[index].HoldHiLoHysteresis = value; }
            return result;
        }
        /// <summary>
        /// The hold-reset pairs follow the same layout, with third bytes 0x60, 0x61, 0x70 and 0x71.
        /// </summary>
        public double GetIOPinHoldResetLowThreshold(int index) {
            double value = comManager.Get(IOPinHoldResetLowThreshold[index]);
            ctxMConfiguration.IOPins[index].HoldResetLowThreshold = value;
            return value;
        }
        public bool SetIOPinHoldResetLowThreshold(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].HoldResetLowThreshold)) { return true; }
            bool result = comManager.Set(IOPinHoldResetLowThreshold[index], value);
            if (result) { ctxMConfiguration.IOPins[index].HoldResetLowThreshold = value; }
            return result;
        }
        public double GetIOPinHoldResetLowHysteresis(int index) {
            double value = comManager.Get(IOPinHoldResetLowHysteresis[index]);
            ctxMConfiguration.IOPins[index].HoldResetLowHysteresis = value;
            return value;
        }
        public bool SetIOPinHoldResetLowHysteresis(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].HoldResetLowHysteresis)) { return true; }
            bool result = comManager.Set(IOPinHoldResetLowHysteresis[index], value);
            if (result) { ctxMConfiguration.IOPins[index].HoldResetLowHysteresis = value; }
            return result;
        }
        public double GetIOPinHoldResetHighThreshold(int index) {
            double value = comManager.Get(IOPinHoldResetHighThreshold[index]);
            ctxMConfiguration.IOPins[index].HoldResetHighThreshold = value;
            return value;
        }
        public bool SetIOPinHoldResetHighThreshold(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].HoldResetHighThreshold)) { return true; }
            bool result = comManager.Set(IOPinHoldResetHighThreshold[index], value);
            if (result) { ctxMConfiguration.IOPins[index].HoldResetHighThreshold = value; }
            return result;
        }
        public double GetIOPinHoldResetHighHysteresis(int index) {
            double value = comManager.Get(IOPinHoldResetHighHysteresis[index]);
            ctxMConfiguration.IOPins[index].HoldResetHighHysteresis = value;
            return value;
        }
        public bool SetIOPinHoldResetHighHysteresis(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].HoldResetHighHysteresis)) { return true; }
            bool result = comManager.Set(IOPinHoldResetHighHysteresis[index], value);
            if (result) { ctxMConfiguration.IOPins[index].HoldResetHighHysteresis = value; }
            return result;
        }
        /// <summary>
        /// Analog emissivity scaling is cached as two mV limits and two values. SaveIOPin writes
        /// them under keys with AnalogEmissivity1 in the name, and tryIOPins maps those keys back
        /// to these slots.
        /// </summary>
        public double GetIOPinAnalogEmissivitymVLow(int index) {
            double value = comManager.Get(IOPinAnalogEmissivitymVLow[index]);
            ctxMConfiguration.IOPins[index].AnalogEmissivitymVLow = value;
            return value;
        }
        public bool SetIOPinAnalogEmissivitymVLow(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].AnalogEmissivitymVLow)) { return true; }
            bool result = comManager.Set(IOPinAnalogEmissivitymVLow[index], value);
            if (result) { ctxMConfiguration.IOPins[index].AnalogEmissivitymVLow = value; }
            return result;
        }
        public double GetIOPinAnalogEmissivitymVHigh(int index) {
            double value = comManager.Get(IOPinAnalogEmissivitymVHigh[index]);
            ctxMConfiguration.IOPins[index].AnalogEmissivitymVHigh = value;
            return value;
        }
        public bool SetIOPinAnalogEmissivitymVHigh(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].AnalogEmissivitymVHigh)) { return true; }
            bool result = comManager.Set(IOPinAnalogEmissivitymVHigh[index], value);
            if (result) { ctxMConfiguration.IOPins[index].AnalogEmissivitymVHigh = value; }
            return result;
        }
        public double GetIOPinAnalogEmissivityLow(int index) {
            double value = comManager.Get(IOPinAnalogEmissivityLow[index]);
            ctxMConfiguration.IOPins[index].AnalogEmissivityLow = value;
            return value;
        }
        public bool SetIOPinAnalogEmissivityLow(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].AnalogEmissivityLow)) { return true; }
            bool result = comManager.Set(IOPinAnalogEmissivityLow[index], value);
            if (result) { ctxMConfiguration.IOPins[index].AnalogEmissivityLow = value; }
            return result;
        }
        public double GetIOPinAnalogEmissivityHigh(int index) {
            double value = comManager.Get(IOPinAnalogEmissivityHigh[index]);
            ctxMConfiguration.IOPins[index].AnalogEmissivityHigh = value;
            return value;
        }
        public bool SetIOPinAnalogEmissivityHigh(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].AnalogEmissivityHigh)) { return true; }
            bool result = comManager.Set(IOPinAnalogEmissivityHigh[index], value);
            if (result) { ctxMConfiguration.IOPins[index].AnalogEmissivityHigh = value; }
            return result;
        }
        /// <summary>
        /// The ambient temperature mV limits use Decimal1000Converter, while the Low and High
        /// values use TemperatureConverter.
        /// </summary>
        public double GetIOPinAmbientTemperaturemVLow(int index) {
            double value = comManager.Get(IOPinAmbientTemperaturemVLow[index]);
            ctxMConfiguration.IOPins[index].AmbientTemperaturemVLow = value;
            return value;
        }
        public bool SetIOPinAmbientTemperaturemVLow(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].AmbientTemperaturemVLow)) { return true; }
            bool result = comManager.Set(IOPinAmbientTemperaturemVLow[index], value);
            if (result) { ctxMConfiguration.IOPins[index].AmbientTemperaturemVLow = value; }
            return result;
        }
        public double GetIOPinAmbientTemperaturemVHigh(int index) {
            double value = comManager.Get(IOPinAmbientTemperaturemVHigh[index]);
            ctxMConfiguration.IOPins[index].AmbientTemperaturemVHigh = value;
            return value;
        }
        public bool SetIOPinAmbientTemperaturemVHigh(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].AmbientTemperaturemVHigh)) { return true; }
            bool result = comManager.Set(IOPinAmbientTemperaturemVHigh[index], value);
            if (result) { ctxMConfiguration.IOPins[index].AmbientTemperaturemVHigh = value; }
            return result;
        }
        public double GetIOPinAmbientTemperatureLow(int index) {
            double value = comManager.Get(IOPinAmbientTemperatureLow[index]);
            ctxMConfiguration.IOPins[index].AmbientTemperatureLow = value;
            return value;
        }
        public bool SetIOPinAmbientTemperatureLow(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].AmbientTemperatureLow)) { return true; }
            bool result = comManager.Set(IOPinAmbientTemperatureLow[index], value);
            if (result) { ctxMConfiguration.IOPins[index].AmbientTemperatureLow = value; }
            return result;
        }
        public double GetIOPinAmbientTemperatureHigh(int index) {
            double value = comManager.Get(IOPinAmbientTemperatureHigh[index]);
            ctxMConfiguration.IOPins[index].AmbientTemperatureHigh = value;
            return value;
        }
        public bool SetIOPinAmbientTemperatureHigh(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].AmbientTemperatureHigh)) { return true; }
            bool result = comManager.Set(IOPinAmbientTemperatureHigh[index], value);
            if (result) { ctxMConfiguration.IOPins[index].AmbientTemperatureHigh = value; }
            return result;
        }
        /// <summary>
        /// Transmitted radiation scaling follows the same mV-and-value layout, with third bytes
        /// 0x98 to 0x9B.
        /// </summary>
        public double GetIOPinAnalogTransmittedRadiationmVLow(int index) {
            double value = comManager.Get(IOPinAnalogTransmittedRadiationmVLow[index]);
            ctxMConfiguration.IOPins[index].AnalogTransmittedRadiationmVLow = value;
            return value;
        }
        public bool SetIOPinAnalogTransmittedRadiationmVLow(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].AnalogTransmittedRadiationmVLow)) { return true; }
            bool result = comManager.Set(IOPinAnalogTransmittedRadiationmVLow[index], value);
            if (result) { ctxMConfiguration.IOPins[index].AnalogTransmittedRadiationmVLow = value; }
            return result;
        }
        public double GetIOPinAnalogTransmittedRadiationmVHigh(int index) {
            double value = comManager.Get(IOPinAnalogTransmittedRadiationmVHigh[index]);
            ctxMConfiguration.IOPins[index].AnalogTransmittedRadiationmVHigh = value;
            return value;
        }
        public bool SetIOPinAnalogTransmittedRadiationmVHigh(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].AnalogTransmittedRadiationmVHigh)) { return true; }
            bool result = comManager.Set(IOPinAnalogTransmittedRadiationmVHigh[index], value);
            if (result) { ctxMConfiguration.IOPins[index].AnalogTransmittedRadiationmVHigh = value; }
            return result;
        }
        public double GetIOPinAnalogTransmittedRadiationLow(int index) {
            double value = comManager.Get(IOPinAnalogTransmittedRadiationLow[index]);
            ctxMConfiguration.IOPins[index].AnalogTransmittedRadiationLow = value;
            return value;
        }
        public bool SetIOPinAnalogTransmittedRadiationLow(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].AnalogTransmittedRadiationLow)) { return true; }
            bool result = comManager.Set(IOPinAnalogTransmittedRadiationLow[index], value);
            if (result) { ctxMConfiguration.IOPins[index].AnalogTransmittedRadiationLow = value; }
            return result;
        }
        public double GetIOPinAnalogTransmittedRadiationHigh(int index) {
            double value = comManager.Get(IOPinAnalogTransmittedRadiationHigh[index]);
            ctxMConfiguration.IOPins[index].AnalogTransmittedRadiationHigh = value;
            return value;
        }
        public bool SetIOPinAnalogTransmittedRadiationHigh(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].AnalogTransmittedRadiationHigh)) { return true; }
            bool result = comManager.Set(IOPinAnalogTransmittedRadiationHigh[index], value);
            if (result) { ctxMConfiguration.IOPins[index].AnalogTransmittedRadiationHigh = value; }
            return result;
        }
        /// <summary>
        /// loadHelper reads this only when HasUncommittedValue is true. The value pair uses
        /// TemperatureConverter and the mV pair uses Decimal1000Converter.
        /// </summary>
        public double GetIOPinUncommittedValuemVLow(int index) {
            double value = comManager.Get(IOPinUncommittedValuemVLow[index]);
            ctxMConfiguration.IOPins[index].UncommittedValuemVLow = value;
            return value;
        }
        public bool SetIOPinUncommittedValuemVLow(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].UncommittedValuemVLow)) { return true; }
            bool result = comManager.Set(IOPinUncommittedValuemVLow[index], value);
            if (result) { ctxMConfiguration.IOPins[index].UncommittedValuemVLow = value; }
            return result;
        }
        /// <summary>
        /// Uses the command named IOPinUncommittedmVHigh, while the cache slot is
        /// UncommittedValuemVHigh.
        /// </summary>
        public double GetIOPinUncommittedValuemVHigh(int index) {
            double value = comManager.Get(IOPinUncommittedmVHigh[index]);
            ctxMConfiguration.IOPins[index].UncommittedValuemVHigh = value;
            return value;
        }
        public bool SetIOPinUncommittedValuemVHigh(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].UncommittedValuemVHigh)) { return true; }
            bool result = comManager.Set(IOPinUncommittedmVHigh[index], value);
            if (result) { ctxMConfiguration.IOPins[index].UncommittedValuemVHigh = value; }
            return result;
        }
        public double GetIOPinUncommittedValueLow(int index) {
            double value = comManager.Get(IOPinUncommittedLow[index]);
            ctxMConfiguration.IOPins[index].UncommittedValueLow = value;
            return value;
        }
        public bool SetIOPinUncommittedValueLow(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].UncommittedValueLow)) { return true; }
            bool result = comManager.Set(IOPinUncommittedLow[index], value);
            if (result) { ctxMConfiguration.IOPins[index].UncommittedValueLow = value; }
            return result;
        }
        public double GetIOPinUncommittedValueHigh(int index) {
            double value = comManager.Get(IOPinUncommittedHigh[index]);
            ctxMConfiguration.IOPins[index].UncommittedValueHigh = value;
            return value;
        }
        public bool SetIOPinUncommittedValueHigh(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].UncommittedValueHigh)) { return true; }
            bool result = comManager.Set(IOPinUncommittedHigh[index], value);
            if (result) { ctxMConfiguration.IOPins[index].UncommittedValueHigh = value; }
            return result;
        }
        /// <summary>
        /// loadHelper reads this only when HasIOLaser is true; all four laser-on values go through
        /// Decimal1000Converter.
        /// </summary>
        public double GetIOPinLaserOnLowThreshold(int index) {
            double value = comManager.Get(IOPinLaserOnLowThreshold[index]);
            ctxMConfiguration.IOPins[index].LaserOnLowThreshold = value;
            return value;
        }
        public bool SetIOPinLaserOnLowThreshold(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].LaserOnLowThreshold)) { return true; }
            bool result = comManager.Set(IOPinLaserOnLowThreshold[index], value);
            if (result) { ctxMConfiguration.IOPins[index].LaserOnLowThreshold = value; }
            return result;
        }
        public double GetIOPinLaserOnLowHysteresis(int index) {
            double value = comManager.Get(IOPinLaserOnLowHysteresis[index]);
            ctxMConfiguration.IOPins[index].LaserOnLowHysteresis = value;
            return value;
        }
        public bool SetIOPinLaserOnLowHysteresis(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].LaserOnLowHysteresis)) { return true; }
            bool result = comManager.Set(IOPinLaserOnLowHysteresis[index], value);
            if (result) { ctxMConfiguration.IOPins[index].LaserOnLowHysteresis = value; }
            return result;
        }
        public double GetIOPinLaserOnHighThreshold(int index) {
            double value = comManager.Get(IOPinLaserOnHighThreshold[index]);
            ctxMConfiguration.IOPins[index].LaserOnHighThreshold = value;
            return value;
        }
        public bool SetIOPinLaserOnHighThreshold(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].LaserOnHighThreshold)) { return true; }
            bool result = comManager.Set(IOPinLaserOnHighThreshold[index], value);
            if (result) { ctxMConfiguration.IOPins[index].LaserOnHighThreshold = value; }
            return result;
        }
        public double GetIOPinLaserOnHighHysteresis(int index) {
            double value = comManager.Get(IOPinLaserOnHighHysteresis[index]);
            ctxMConfiguration.IOPins[index].LaserOnHighHysteresis = value;
            return value;
        }
        public bool SetIOPinLaserOnHighHysteresis(int index, double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.IOPins[index].LaserOnHighHysteresis)) { return true; }
            bool result = comManager.Set(IOPinLaserOnHighHysteresis[index], value);
            if (result) { ctxMConfiguration.IOPins[index].LaserOnHighHysteresis = value; }
            return result;
        }
        /// <summary>
        /// Cached in UserFieldCalibration; SaveFieldCalibration writes these as
        /// FieldCalibration_RatioOffset and FieldCalibration_RatioGain.
        /// </summary>
        public double GetUserFieldCalibrationOffset() {
            double value = comManager.Get(UserFieldCalibrationOffset);
            ctxMConfiguration.UserFieldCalibration.Offset = value;
            return value;
        }
        public bool SetUserFieldCalibrationOffset(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.UserFieldCalibration.Offset)) { return true; }
            bool result = comManager.Set(UserFieldCalibrationOffset, value);
            if (result) { ctxMConfiguration.UserFieldCalibration.Offset = value; }
            return result;
        }
        /// <summary>
        /// Uses ByteConverter.GainConverter, while the Disti gain uses
        /// FourByteConverter.GainConverter.
        /// </summary>
        public double GetUserFieldCalibrationGain() {
            double value = comManager.Get(UserFieldCalibrationGain);
            ctxMConfiguration.UserFieldCalibration.Gain = value;
            return value;
        }
        public bool SetUserFieldCalibrationGain(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.UserFieldCalibration.Gain)) { return true; }
            bool result = comManager.Set(UserFieldCalibrationGain, value);
            if (result) { ctxMConfiguration.UserFieldCalibration.Gain = value; }
            return result;
        }
        /// <summary>
        /// Read with FourByteConverter. loadHelper copies the Disti pair it reads into
        /// DefaultDistiFieldCalibration, and Save does the same with the pair it applies.
        /// </summary>
        public double GetDistiFieldCalibrationOffset() {
            double value = comManager.Get(DistiFieldCalibrationOffset);
            ctxMConfiguration.DistiFieldCalibration.Offset = value;
            return value;
        }
        public bool SetDistiFieldCalibrationOffset(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.DistiFieldCalibration.Offset)) { return true; }
            bool result = comManager.Set(DistiFieldCalibrationOffset, value);
            if (result) { ctxMConfiguration.DistiFieldCalibration.Offset = value; }
            return result;
        }
        public double GetDistiFieldCalibrationGain() {
            double value = comManager.Get(DistiFieldCalibrationGain);
            ctxMConfiguration.DistiFieldCalibration.Gain = value;
            return value;
        }
        public bool SetDistiFieldCalibrationGain(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.DistiFieldCalibration.Gain)) { return true; }
            bool result = comManager.Set(DistiFieldCalibrationGain, value);
            if (result) { ctxMConfiguration.DistiFieldCalibration.Gain = value; }
            return result;
        }
        /// <summary>
        /// load and Save do not include PanelLock; only this getter and its setter touch it.
        /// </summary>
        public bool GetPanelLock() {
            bool value = comManager.Get(PanelLock);
            ctxMConfiguration.PanelLock = value;
            return value;
        }
        public bool SetPanelLock(bool value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.PanelLock)) { return true; }
            bool result = comManager.Set(PanelLock, value);
            if (result) { ctxMConfiguration.PanelLock = value; }
            return result;
        }
        /// <summary>
        /// The cache slot and file key are named AmbientTemperatureMode, although the command is
        /// AmbientTemperatureSource.
        /// </summary>
        public AmbientTemperatureSource GetAmbientTemperatureSource() {
            AmbientTemperatureSource value = comManager.Get(AmbientTemperatureSource);
            ctxMConfiguration.AmbientTemperatureMode = value;
            return value;
        }
        public bool SetAmbientTemperatureSource(AmbientTemperatureSource value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.AmbientTemperatureMode)) { return true; }
            bool result = comManager.Set(AmbientTemperatureSource, value);
            if (result) { ctxMConfiguration.AmbientTemperatureMode = value; }
            return result;
        }
        /// <summary>
        /// Private, as are the two getters after it, and loadHelper is their only caller. The value
        /// is cached as FixedAmbientTemperature.
        /// </summary>
        double GetAmbientTemperatureFix() {
            double value = comManager.Get(AmbientTemperatureFix);
            ctxMConfiguration.FixedAmbientTemperature = value;
            return value;
        }
        public bool SetAmbientTemperatureFix(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.FixedAmbientTemperature)) { return true; }
            bool result = comManager.Set(AmbientTemperatureFix, value);
            if (result) { ctxMConfiguration.FixedAmbientTemperature = value; }
            return result;
        }
        /// <summary>
        /// Uses this instance's own command object and caches the value under the same name.
        /// </summary>
        double GetTransmissionRadiationFix() {
            double value = comManager.Get(TransmissionRadiationFix);
            ctxMConfiguration.TransmissionRadiationFix = value;
            return value;
        }
        public bool SetTransmissionRadiationFix(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.TransmissionRadiationFix)) { return true; }
            bool result = comManager.Set(TransmissionRadiationFix, value);
            if (result) { ctxMConfiguration.TransmissionRadiationFix = value; }
            return result;
        }
        /// <summary>
        /// Uses this instance's own ObjectTransmission command with Decimal1000Converter; file key
        /// ObjectTransmission.
        /// </summary>
        double GetObjectTransmission() {
            double value = comManager.Get(ObjectTransmission);
            ctxMConfiguration.ObjectTransmission = value;
            return value;
        }
        public bool SetObjectTransmission(double value, bool force = false) {
            if (!force && value.Equals(ctxMConfiguration.ObjectTransmission)) { return true; }
            bool result = comManager.Set(ObjectTransmission, value);
            if (result) { ctxMConfiguration.ObjectTransmission = value; }
            return result;
        }
        /// <summary>
        /// No cache slot and no skip test, whatever force is: each loop maintenance get or set is
        /// one device exchange.
        /// </summary>
        public double GetLoopMaintenance1() {
            return comManager.Get(LoopMaintenance1);
        }
        public bool SetLoopMaintenance1(double value, bool force = false) {
            return comManager.Set(LoopMaintenance1, value);
        }
        public double GetLoopMaintenance2() {
            return comManager.Get(LoopMaintenance2);
        }
        public bool SetLoopMaintenance2(double value, bool force = false) {
            return comManager.Set(LoopMaintenance2, value);
        }
        /// <summary>
        /// The skip test compares with == on the enum. Set receives a callback that calls
        /// comManager.SetBaudrade with baudrate.ToInt(), so the local port is switched to the new
        /// rate as part of the write. The cache is updated only on success.
        /// </summary>
        public bool SetBaudrate(Baudrate baudrate, bool force = false) {
            if (!force && baudrate == ctxMConfiguration.Baudrate) { return true; }
            bool result = comManager.Set(Baudrate, baudrate, () => {
                comManager.SetBaudrade(baudrate.ToInt());
            });
            if (result) {
                ctxMConfiguration.Baudrate = baudrate;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Stores the device's rate in the cache before returning it. Any exception, from the read
        /// or after it, returns Baudrate.None; if the read itself throws, the cache keeps its old
        /// value. loadHelper calls this first, and because nothing is rethrown, a failed baud read
        /// never fails the load.
        /// </summary>
        public Baudrate GetBaudrate() {
            try {
                ctxMConfiguration.Baudrate = comManager.Get(Baudrate);
                int brate = ctxMConfiguration.Baudrate.ToInt();
                int current = comManager.GetBaudrate();
                return ctxMConfiguration.Baudrate;
            } catch (Exception) {
                return PyrometerCommunication.Devices.Baudrate.None;
            }
        }
        /// <summary>
        /// Reads the four identity values in order and returns false at the first exception; values
        /// read before that stay cached.
        /// </summary>
        public bool loadDeviceInfo() {
            try {
                GetSerialNumber();
                GetFirmwareRevision();
                GetModelInfo();
                GetModelStrings();
            } catch (Exception) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns at once when a configuration is already loaded and force is false. Otherwise it
        /// makes up to three attempts, each switching comManager to Standard mode and running
        /// loadHelper from the start. ConfigLoaded becomes true only after a successful attempt,
        /// and three failures return false without clearing it.
        /// </summary>
        public bool load(bool force = false) {
            if (ConfigLoaded && !force) { return true; }
            for (int i = 0; i < 3; i++) {
                comManager.ChangeCommunicationModeTo(CommunicationMode.Standard);
                bool result = loadHelper();
                if (result) {
                    ConfigLoaded = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the whole configuration into the cache and returns false at the first exception.
        /// Values read before the failure stay cached, and load retries from the top. It switches
        /// to Standard mode itself, so it also works when called alone. It needs a ModelInfo cached
        /// by an earlier GetModelInfo.
        /// </summary>
        public bool loadHelper() {
            comManager.ChangeCommunicationModeTo(CommunicationMode.Standard);
            try { //If there is an exception while load here something is wrong anyway
                GetBaudrate();//Should be first to set baudrate correctly
                GetEmissivity();
                GetTransmission();
                GetAverageTime();
                GetAverageMode();
                GetSmartAveragingThreshold();
                GetHoldMode();
                GetHoldTime();
                GetHoldThreshold();
                GetHoldHysteresis();
                GetTemperatureUnit();
                GetMultidropAddress();
                // Two outputs, indexes 0 and 1, with 25 reads each.
                for (int i = 0; i < 2; i++) {
                    GetOutputMode(i);
                    GetAnalogSource(i);
                    GetAnalogMinValue_mA(i);
                    GetAnalogMaxValue_mA(i);
                    GetAnalogMinValue_mV(i);
                    GetAnalogMaxValue_mV(i);
                    GetAnalogTMin(i);
                    GetAnalogTMax(i);
                    GetAnalogFailSafeMinValue_mA(i);
                    GetAnalogFailSafeMaxValue_mA(i);
                    GetAnalogFailSafeMinValue_mV(i);
                    GetAnalogFailSafeMaxValue_mV(i);
                    GetAnalogFailSafeMinRange(i);
                    GetAnalogFailSafeMaxRange(i);
                    GetAnalogFailSafeMinActive(i);
                    GetAnalogFailSafeMaxActive(i);
                    GetAlarmSource(i);
                    GetAlarmThreshold(i);
                    GetAlarmHysteresis(i);
                    GetAlarmOffValue_mA(i);
                    GetAlarmOnValue_mA(i);
                    GetAlarmOffValue_mV(i);
                    GetAlarmOnValue_mV(i);
                    GetAlarmNormally(i);
                    GetAlarmDifferenceMode(i);
                }
                // Three IO pins, each with 30 reads, plus 4 more when HasUncommittedValue is true
                // and 4 more when HasIOLaser is true.
                for (int i = 0; i < 3; i++) {
                    GetIOPinFunction(i);
                    GetIOAlarmSource(i);
                    GetIOAlarmThreshold(i);
                    GetIOAlarmHysteresis(i);
                    GetIOAlarmNormally(i);
                    GetIOAlarmDifferenceMode(i);
                    GetIOPinValidLowThreshold(i);
                    GetIOPinValidLowHysteresis(i);
                    GetIOPinValidHighThreshold(i);
                    GetIOPinValidHighHysteresis(i);
                    GetIOPinHoldLoHiThreshold(i);
                    GetIOPinHoldLoHiHysteresis(i);
                    GetIOPinHoldHiLoThreshold(i);
                    GetIOPinHoldHiLoHysteresis(i);
                    GetIOPinHoldResetLowThreshold(i);
                    GetIOPinHoldResetLowHysteresis(i);
                    GetIOPinHoldResetHighThreshold(i);
                    GetIOPinHoldResetHighHysteresis(i);
                    GetIOPinAnalogEmissivitymVLow(i);
                    GetIOPinAnalogEmissivitymVHigh(i);
                    GetIOPinAnalogEmissivityLow(i);
                    GetIOPinAnalogEmissivityHigh(i);
                    // The check uses the ModelInfo cached before loadHelper started, since nothing
                    // in this method reads it again.
                    if (ctxMConfiguration.ModelInfo.HasUncommittedValue()) {
                        GetIOPinUncommittedValuemVLow(i);
                        GetIOPinUncommittedValuemVHigh(i);
                        GetIOPinUncommittedValueLow(i);
                        GetIOPinUncommittedValueHigh(i);
                    }
                    if (ctxMConfiguration.ModelInfo.HasIOLaser()) {
                        GetIOPinLaserOnLowThreshold(i);
                        GetIOPinLaserOnLowHysteresis(i);
                        GetIOPinLaserOnHighThreshold(i);
                        GetIOPinLaserOnHighHysteresis(i);
                    }
                    GetIOPinAnalogTransmittedRadiationmVLow(i);
                    GetIOPinAnalogTransmittedRadiationmVHigh(i);
                    GetIOPinAnalogTransmittedRadiationLow(i);
                    GetIOPinAnalogTransmittedRadiationHigh(i);
                    GetIOPinAmbientTemperaturemVLow(i);
                    GetIOPinAmbientTemperaturemVHigh(i);
                    GetIOPinAmbientTemperatureLow(i);
                    GetIOPinAmbientTemperatureHigh(i);
                }
                GetLaser();
                GetVisualAlarmSource();
                GetVisualAlarmLow();
                GetVisualAlarmHigh();
                GetVisualAlarmHysteresis();
                GetVisualAlarmLowAlarmIsNormally();
                GetVisualAlarmHighAlarmIsNormally();
                // One read per source and index, so N values in Source give 8N reads, each going
                // through GetVisualAlarmEntry's getbytes update.
                foreach (Source source in Enum.GetValues(typeof(Source))) {
                    for (int i = 0; i < 8; i++) {
                        GetVisualAlarmEntry(source, i);
                    }
                }
                GetUserFieldCalibrationOffset();
                GetUserFieldCalibrationGain();
                GetDistiFieldCalibrationOffset();
                GetDistiFieldCalibrationGain();
                // Snapshots the Disti calibration just read as the default; Save later updates the
                // same snapshot from the configuration it applies.
                ctxMConfiguration.DefaultDistiFieldCalibration.Copy(ctxMConfiguration.DistiFieldCalibration);
                // Both burst slots are filled from the same device command, so right after load
                // they hold the same list.
                GetBurstString();
                GetTemporaryBurstString();
                if (ctxMConfiguration.ModelInfo.HasIOLaser())//Does not belong to config necessarely so no extra read if not needed
                    GetLaser();
                GetAmbientTemperatureSource();
                GetAmbientTemperatureFix();
                GetObjectTransmission();
                GetTransmissionRadiationFix();
                GetAL2Source();
                GetAL2Threshold();
                GetAL2Hysteresis();
                GetAL2Normally();
                GetAL2DifferenceMode();
                // Relay sources and entries are read through the hand-built exchanges, one entry
                // per Source value for each relay.
                GetRelay1Source();
                foreach (Source source in Enum.GetValues(typeof(Source))) {
                    GetRelay1Entry(source);
                }
                GetRelay2Source();
                foreach (Source source in Enum.GetValues(typeof(Source))) {
                    GetRelay2Entry(source);
                }
            } catch (Exception) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the cached configuration, not fresh device values, as sections of key=value
        /// lines. The thread culture is switched to German for the duration, so doubles use a
        /// comma: 0.95 is written as 0,95. LoadDeviceConfigurationFromFile switches culture the
        /// same way and parses them back. The original culture is restored at the end.
        /// </summary>
        public void SaveDeviceConfigurationToFile(StreamWriter writer) {
            CultureInfo backup = Thread.CurrentThread.CurrentCulture;
            CultureInfo invariantCulture = new CultureInfo("DE-de");
            Thread.CurrentThread.CurrentCulture = invariantCulture;
            writer.WriteLine("[File]");
            // ReadAndParse rejects files whose FileRev is below 4.0, so this number must stay at
            // or above that.
            writer.WriteLine("FileRev=4.0");
            // Formatted under the German culture; tryFile parses it under the same culture and
            // fails the whole load if it cannot.
            writer.WriteLine("Date=" + DateTime.Now.ToString());
            writer.WriteLine("[Config]");
            SaveGeneral(writer);
            SaveOutput(writer, ctxMConfiguration.Outputs[0]);
            SaveOutput(writer, ctxMConfiguration.Outputs[1]);
            SaveAL2(writer, ctxMConfiguration.AL2);
            SaveRelay(writer, 1, ctxMConfiguration.Relay1);
            SaveRelay(writer, 2, ctxMConfiguration.Relay2);
            SaveIOPin(writer, ctxMConfiguration.IOPins[0]);
            SaveIOPin(writer, ctxMConfiguration.IOPins[1]);
            SaveIOPin(writer, ctxMConfiguration.IOPins[2]);
            SaveVisualAlarm(writer, ctxMConfiguration.VisualAlarm);
            SaveFieldCalibration(writer, ctxMConfiguration.UserFieldCalibration);
            SaveDistiFiledCalibration(writer, ctxMConfiguration.DistiFieldCalibration);
            Thread.CurrentThread.CurrentCulture = backup;
        }
        /// <summary>
        /// Enum values are written as integers and booleans as 1 or 0, matching what tryGeneral
        /// parses.
        /// </summary>
        public void SaveGeneral(StreamWriter writer) {
            writer.WriteLine("Eps=" + ctxMConfiguration.Emissivity);
            // The burst list is written as a hex string through ByteUtil and read back through
            // ByteUtil.StringToHex.
            writer.WriteLine("BurstString=" + ByteUtil.BytesToHexString(ctxMConfiguration.BurstString));
            writer.WriteLine("AvgTime=" + ctxMConfiguration.AveragingTime);
            writer.WriteLine("AvgMode=" + (int)ctxMConfiguration.AveragingMode);
            writer.WriteLine("SmartThreshold=" + ctxMConfiguration.SmartAveragingThreshold);
            writer.WriteLine("HoldMode=" + (int)ctxMConfiguration.HoldMode);
            writer.WriteLine("HoldTime=" + ctxMConfiguration.HoldTime);
            writer.WriteLine("HoldThreshold=" + ctxMConfiguration.HoldThreshold);
            writer.WriteLine("HoldHysteresis=" + ctxMConfiguration.HoldHysteresis);
            writer.WriteLine("RS485addr=" + ctxMConfiguration.MultiDropAddress);
            writer.WriteLine("Checksum=" + (ctxMConfiguration.CheckSum ? 1 : 0));
            writer.WriteLine("Baudrate=" + ctxMConfiguration.Baudrate.ToInt());
            writer.WriteLine("MainDisplaySource=" + (int)ctxMConfiguration.MainDisplaySource);
            writer.WriteLine("TemperatureUnit=" + (int)ctxMConfiguration.TemperatureUnit);
            writer.WriteLine("AmbientTemperatureMode=" + (int)ctxMConfiguration.AmbientTemperatureMode);
            writer.WriteLine("FixedAmbientTemperature=" + ctxMConfiguration.FixedAmbientTemperature);
            writer.WriteLine("ObjectTransmission=" + ctxMConfiguration.ObjectTransmission);
            writer.WriteLine("TransmissionRadiationFix=" + ctxMConfiguration.TransmissionRadiationFix);
        }
        /// <summary>
        /// Entry keys are built from the source name and entry.Index, for example
        /// VisualAlarm_X_Entry3_LED for index 3 of source X. tryVisualAlarm matches only indexes 0
        /// to 7, so entries with other indexes are not read back.
        /// </summary>
        public void SaveVisualAlarm(StreamWriter writer, VisualAlarm visualAlarm) {
            writer.WriteLine("VisualAlarm_Source=" + (int)visualAlarm.Source);
            writer.WriteLine("VisualAlarm_Mode=" + (int)visualAlarm.Mode);
            writer.WriteLine("VisualAlarm_Low=" + visualAlarm.Low);
            writer.WriteLine("VisualAlarm_High=" + visualAlarm.High);
            writer.WriteLine("VisualAlarm_LowOpenClose=" + (int)visualAlarm.LowAlarmIsNormally);
            writer.WriteLine("VisualAlarm_HighOpenClose=" + (int)visualAlarm.HighAlarmIsNormally);
            writer.WriteLine("VisualAlarm_Hysteresis=" + visualAlarm.Hysteresis);
            foreach (KeyValuePair<Source, VisualAlarmEntry[]> val in visualAlarm.Entries) {
                foreach (VisualAlarmEntry entry in val.Value) {
                    string fixC = "VisualAlarm_" + val.Key.ToString() + "_Entry" + entry.Index + "_";
                    writer.WriteLine(fixC + "LED=" + (int)entry.LED);
                    writer.WriteLine(fixC + "MinRange=" + entry.MinRange);
                    writer.WriteLine(fixC + "MaxRange=" + entry.MaxRange);
                }
            }
        }
        /// <summary>
        /// The key prefix comes from pin.Index, and tryIOPins matches only IOPin0_ to IOPin2_, so
        /// pins must carry indexes 0 to 2 to be read back.
        /// </summary>
        public void SaveIOPin(StreamWriter writer, IOPin pin) {
            string fixC = "IOPin" + pin.Index + "_";
            writer.WriteLine(fixC + "Function=" + (int)pin.Function);
            string fix2 = fixC + "Alarm_";
            writer.WriteLine(fix2 + "Source=" + (int)pin.Alarm.Source);
            writer.WriteLine(fix2 + "Threshold=" + pin.Alarm.Threshold);
            writer.WriteLine(fix2 + "Hysteresis=" + pin.Alarm.Hysteresis);
            writer.WriteLine(fix2 + "OpenClose=" + (int)pin.Alarm.Normally);
            writer.WriteLine(fix2 + "DifferenceMode=" + (int)pin.Alarm.DifferenceMode);
            writer.WriteLine(fixC + "ValidLowThreshold=" + pin.ValidLowThreshold);
            writer.WriteLine(fixC + "ValidLowHysteresis=" + pin.ValidLowHysteresis);
            writer.WriteLine(fixC + "ValidHighThreshold=" + pin.ValidHighThreshold);
            writer.WriteLine(fixC + "ValidHighHysteresis=" + pin.ValidHighHysteresis);
            writer.WriteLine(fixC + "HoldLoHiThreshold=" + pin.HoldLoHiThreshold);
            writer.WriteLine(fixC + "HoldLoHiHysteresis=" + pin.HoldLoHiHysteresis);
            writer.WriteLine(fixC + "HoldHiLoThreshold=" + pin.HoldHiLoThreshold);
            writer.WriteLine(fixC + "HoldHiLoHysteresis=" + pin.HoldHiLoHysteresis);
            writer.WriteLine(fixC + "HoldResetLowThreshold=" + pin.HoldResetLowThreshold);
            writer.WriteLine(fixC + "HoldResetLowHysteresis=" + pin.HoldResetLowHysteresis);
            writer.WriteLine(fixC + "HoldResetHighThreshold=" + pin.HoldResetHighThreshold);
            writer.WriteLine(fixC + "HoldResetHighHysteresis=" + pin.HoldResetHighHysteresis);
            // These keys say AnalogEmissivity1 while the cache slots have no 1; tryIOPins uses the
            // same keys.
            writer.WriteLine(fixC + "AnalogEmissivity1Low=" + pin.AnalogEmissivityLow);
            writer.WriteLine(fixC + "AnalogEmissivity1High=" + pin.AnalogEmissivityHigh);
            writer.WriteLine(fixC + "AnalogEmissivity1mVLow=" + pin.AnalogEmissivitymVLow);
            writer.WriteLine(fixC + "AnalogEmissivity1mVHigh=" + pin.AnalogEmissivitymVHigh);
            writer.WriteLine(fixC + "AmbientTemperaturemVLow=" + pin.AmbientTemperaturemVLow);
            writer.WriteLine(fixC + "AmbientTemperaturemVHigh=" + pin.AmbientTemperaturemVHigh);
            writer.WriteLine(fixC + "AmbientTemperatureLow=" + pin.AmbientTemperatureLow);
            writer.WriteLine(fixC + "AmbientTemperatureHigh=" + pin.AmbientTemperatureHigh);
            writer.WriteLine(fixC + "AnalogTransmittedRadiationmVLow=" + pin.AnalogTransmittedRadiationmVLow);
            writer.WriteLine(fixC + "AnalogTransmittedRadiationmVHigh=" + pin.AnalogTransmittedRadiationmVHigh);
            writer.WriteLine(fixC + "AnalogTransmittedRadiationLow=" + pin.AnalogTransmittedRadiationLow);
            writer.WriteLine(fixC + "AnalogTransmittedRadiationHigh=" + pin.AnalogTransmittedRadiationHigh);
        }
        /// <summary>
        /// The prefix comes from output.index, and tryOutput knows only Output0_ and Output1_, so
        /// outputs must carry index 0 or 1 to be read back.
        /// </summary>
        public void SaveOutput(StreamWriter writer, Output output) {
            string fixC = "Output" + output.index + "_";
            writer.WriteLine(fixC + "Mode=" + (int)output.Mode);
            string fix2 = fixC + "Analog_";
            writer.WriteLine(fix2 + "Source=" + (int)output.Analog.Source);
            writer.WriteLine(fix2 + "ValueMin_mA=" + (int)output.Analog.ValueMin_mA);
            writer.WriteLine(fix2 + "ValueMax_mA=" + (int)output.Analog.ValueMax_mA);
            writer.WriteLine(fix2 + "ValueMin_mV=" + (int)output.Analog.ValueMin_mV);
            writer.WriteLine(fix2 + "ValueMax_mV=" + (int)output.Analog.ValueMax_mV);
            writer.WriteLine(fix2 + "Tmin=" + (int)output.Analog.TMin);
            writer.WriteLine(fix2 + "Tmax=" + (int)output.Analog.TMax);
            writer.WriteLine(fix2 + "FailSafeMinValue_mA=" + output.Analog.FailSafeMinValue_mA);
            writer.WriteLine(fix2 + "FailSafeMaxValue_mA=" + output.Analog.FailSafeMaxValue_mA);
            writer.WriteLine(fix2 + "FailSafeMinRange=" + output.Analog.FailSafeMinRange);
            writer.WriteLine(fix2 + "FailSafeMaxRange=" + output.Analog.FailSafeMaxRange);
            writer.WriteLine(fix2 + "FailSafeMinActive=" + (output.Analog.FailSafeMinActive ? 1 : 0));
            writer.WriteLine(fix2 + "FailSafeMaxActive=" + (output.Analog.FailSafeMaxActive ? 1 : 0));
            string fix3 = fixC + "Alarm_";
            writer.WriteLine(fix3 + "Source=" + (int)output.Alarm.Source);
            // Theshold is the spelling tryOutput expects, so changing it on one side alone breaks
            // reading.
            writer.WriteLine(fix3 + "Theshold=" + output.Alarm.Threshold);
            writer.WriteLine(fix3 + "Hysteresis=" + output.Alarm.Hysteresis);
            writer.WriteLine(fix3 + "OffValue_mA=" + output.Alarm.OffValue_mA);
            writer.WriteLine(fix3 + "OnValue_mA=" + output.Alarm.OnValue_mA);
            writer.WriteLine(fix3 + "OffValue_mV=" + output.Alarm.OffValue_mV);
            writer.WriteLine(fix3 + "OnValue_mV=" + output.Alarm.OnValue_mV);
            writer.WriteLine(fix3 + "OpenClose=" + (int)output.Alarm.Normally);
            writer.WriteLine(fix3 + "DifferenceMode=" + (int)output.Alarm.DifferenceMode);
        }
        /// <summary>
        /// AL2 keys use the DigitalOutputAL2_ prefix, including the Theshold spelling that tryAL2
        /// expects.
        /// </summary>
        void SaveAL2(StreamWriter writer, Alarm alarm) {
            string fix3 = "DigitalOutputAL2_";
            writer.WriteLine(fix3 + "Source=" + (int)alarm.Source);
            writer.WriteLine(fix3 + "Theshold=" + alarm.Threshold);
            writer.WriteLine(fix3 + "Hysteresis=" + alarm.Hysteresis);
            writer.WriteLine(fix3 + "OpenClose=" + (int)alarm.Normally);
            writer.WriteLine(fix3 + "DifferenceMode=" + (int)alarm.DifferenceMode);
        }
        /// <summary>
        /// Entry keys number entries by their position in relay.Entries, the same position
        /// tryRelays indexes with, so Relay1_0_Threshold belongs to Entries[0].
        /// </summary>
        void SaveRelay(StreamWriter writer, int index, Relay relay) {
            string fix = "Relay" + index + "_";
            writer.WriteLine(fix + "Source=" + (int)relay.Source);
            int i = 0;
            foreach (Relay.Entry entry in relay.Entries) {
                string fix2 = fix + i + "_";
                writer.WriteLine(fix2 + "Threshold=" + entry.Threshold);
                writer.WriteLine(fix2 + "Hysteresis=" + entry.Hysteresis);
                writer.WriteLine(fix2 + "OpenClose=" + (int)entry.Normally);
                writer.WriteLine(fix2 + "DifferenceMode=" + (int)entry.DifferenceMode);
                i++;
            }
        }
        /// <summary>
        /// Writes the cached Disti calibration under DistiFieldCalibration_;
        /// tryFieldCalibrationDisti reads the same keys.
        /// </summary>
        static void SaveDistiFiledCalibration(StreamWriter writer, FieldCalibration fieldCalibration) {
            string fix2 = "DistiFieldCalibration_";
            writer.WriteLine(fix2 + "Offset=" + fieldCalibration.Offset);
            writer.WriteLine(fix2 + "Gain=" + fieldCalibration.Gain);
        }
        /// <summary>
        /// The user calibration keys have Ratio in their names, and tryFieldCalibration matches
        /// exactly those keys.
        /// </summary>
        static void SaveFieldCalibration(StreamWriter writer, FieldCalibration fieldCalibration) {
            string fix2 = "FieldCalibration_";
            writer.WriteLine(fix2 + "RatioOffset=" + fieldCalibration.Offset);
            writer.WriteLine(fix2 + "RatioGain=" + fieldCalibration.Gain);
        }
        /// <summary>
        /// Parses into the given configuration under the German culture and restores the caller's
        /// culture afterwards. Nothing is sent to the device, and the cache is untouched unless
        /// config is ctxMConfiguration. On a false result, config may already hold values from
        /// lines read before the failing one.
        /// </summary>
        public static bool LoadDeviceConfigurationFromFile(StreamReader reader, CTxMConfiguration config) {
            CultureInfo backup = Thread.CurrentThread.CurrentCulture;
            CultureInfo invariantCulture = new CultureInfo("DE-de");
            Thread.CurrentThread.CurrentCulture = invariantCulture;
            bool result = ReadAndParse(reader, config);
            Thread.CurrentThread.CurrentCulture = backup;
            return result;
        }
        /// <summary>
        /// Parses straight into the cache, with no device traffic, so afterwards the cache matches
        /// the file rather than the device. Setters then skip any value equal to what the file set,
        /// and Save(ctxMConfiguration) compares every value with itself and sends nothing.
        /// </summary>
        public bool LoadDeviceConfigurationFromFile(StreamReader reader) {
            return LoadDeviceConfigurationFromFile(reader, ctxMConfiguration);
        }

        #region Save
        /// <summary>
        /// Applies config through the setters without force, so only values that differ from the
        /// cache are sent, and each setter updates the cache on success. Because &amp;= does not
        /// short-circuit, every setter runs even after a failure, and the result is true only if
        /// all succeeded. An exception from comManager stops the sequence and reaches the caller.
        /// </summary>
        public bool Save(CTxMConfiguration config) {
            bool result = true;
            result &= SetEmissivity(config.Emissivity);
            result &= SetTransmission(config.Transmission);
            result &= SetAverageMode(config.AveragingMode);
            result &= SetAverageTime(config.AveragingTime);
            result &= SetSmartAveragingThreshold(config.SmartAveragingThreshold);
            result &= SetHoldMode(config.HoldMode);
            result &= SetHoldTime(config.HoldTime);
            result &= SetHoldThreshold(config.HoldThreshold);
            result &= SetHoldHysteresis(config.HoldHysteresis);
            result &= SetTemperatureUnit(config.TemperatureUnit);
            result &= SetMultidropAddress(config.MultiDropAddress);
            result &= SetAmbientTemperatureSource(config.AmbientTemperatureMode);
            result &= SetAmbientTemperatureFix(config.FixedAmbientTemperature);
            result &= SetObjectTransmission(config.ObjectTransmission);
            result &= SetTransmissionRadiationFix(config.TransmissionRadiationFix);

            // Outputs 0 and 1, in the same order loadHelper reads them.
            for (int i = 0; i < 2; i++) {
                result &= SetOutputMode(i, config.Outputs[i].Mode);
                result &= SetAnalogSource(i, config.Outputs[i].Analog.Source);
                result &= SetAnalogMinValue_mA(i, config.Outputs[i].Analog.ValueMin_mA);
                result &= SetAnalogMaxValue_mA(i, config.Outputs[i].Analog.ValueMax_mA);
                result &= SetAnalogMinValue_mV(i, config.Outputs[i].Analog.ValueMin_mV);
                result &= SetAnalogMaxValue_mV(i, config.Outputs[i].Analog.ValueMax_mV);
                result &= SetAnalogTMin(i, config.Outputs[i].Analog.TMin);
                result &= SetAnalogTMax(i, config.Outputs[i].Analog.TMax);
                result &= SetAnalogFailSafeMinValue_mA(i, config.Outputs[i].Analog.FailSafeMinValue_mA);
                result &= SetAnalogFailSafeMaxValue_mA(i, config.Outputs[i].Analog.FailSafeMaxValue_mA);
                result &= SetAnalogFailSafeMinValue_mV(i, config.Outputs[i].Analog.FailSafeMinValue_mV);
                result &= SetAnalogFailSafeMaxValue_mV(i, config.Outputs[i].Analog.FailSafeMaxValue_mV);
                result &= SetAnalogFailSafeMinRange(i, config.Outputs[i].Analog.FailSafeMinRange);
                result &= SetAnalogFailSafeMaxRange(i, config.Outputs[i].Analog.FailSafeMaxRange);
                result &= SetAnalogFailSafeMinActive(i, config.Outputs[i].Analog.FailSafeMinActive);
                result &= SetAnalogFailSafeMaxActive(i, config.Outputs[i].Analog.FailSafeMaxActive);
                result &= SetAlarmSource(i, config.Outputs[i].Alarm.Source);
                result &= SetAlarmThreshold(i, config.Outputs[i].Alarm.Threshold);
                result &= SetAlarmHysteresis(i, config.Outputs[i].Alarm.Hysteresis);
                result &= SetAlarmOffValue_mA(i, config.Outputs[i].Alarm.OffValue_mA);
                result &= SetAlarmOnValue_mA(i, config.Outputs[i].Alarm.OnValue_mA);
                result &= SetAlarmOffValue_mV(i, config.Outputs[i].Alarm.OffValue_mV);
                result &= SetAlarmOnValue_mV(i, config.Outputs[i].Alarm.OnValue_mV);
                result &= SetAlarmNormally(i, config.Outputs[i].Alarm.Normally);
                result &= SetAlarmDifferenceMode(i, config.Outputs[i].Alarm.DifferenceMode);
            }
            // IO pins 0 to 2, in the order loadHelper reads them, except that the ambient
            // temperature and transmitted radiation groups come in reverse order.
            for (int i = 0; i < 3; i++) {
                result &= SetIOPinFunction(i, config.IOPins[i].Function);
                result &= SetIOAlarmSource(i, config.IOPins[i].Alarm.Source);
                result &= SetIOAlarmThreshold(i, config.IOPins[i].Alarm.Threshold);
                result &= SetIOAlarmHysteresis(i, config.IOPins[i].Alarm.Hysteresis);
                result &= SetIOAlarmNormally(i, config.IOPins[i].Alarm.Normally);
                result &= SetIOAlarmDifferenceMode(i, config.IOPins[i].Alarm.DifferenceMode);
                result &= SetIOPinValidLowThreshold(i, config.IOPins[i].ValidLowThreshold);
                result &= SetIOPinValidLowHysteresis(i, config.IOPins[i].ValidLowHysteresis);
                result &= SetIOPinValidHighThreshold(i, config.IOPins[i].ValidHighThreshold);
                result &= SetIOPinValidHighHysteresis(i, config.IOPins[i].ValidHighHysteresis);
                result &= SetIOPinHoldLoHiThreshold(i, config.IOPins[i].HoldLoHiThreshold);
                result &= SetIOPinHoldLoHiHysteresis(i, config.IOPins[i].HoldLoHiHysteresis);
                result &= SetIOPinHoldHiLoThreshold(i, config.IOPins[i].HoldHiLoThreshold);
                result &= SetIOPinHoldHiLoHysteresis(i, config.IOPins[i].HoldHiLoHysteresis);
                result &= SetIOPinHoldResetLowThreshold(i, config.IOPins[i].HoldResetLowThreshold);
                result &= SetIOPinHoldResetLowHysteresis(i, config.IOPins[i].HoldResetLowHysteresis);
                result &= SetIOPinHoldResetHighThreshold(i, config.IOPins[i].HoldResetHighThreshold);
                result &= SetIOPinHoldResetHighHysteresis(i, config.IOPins[i].HoldResetHighHysteresis);
                result &= SetIOPinAnalogEmissivitymVLow(i, config.IOPins[i].AnalogEmissivitymVLow);
                result &= SetIOPinAnalogEmissivitymVHigh(i, config.IOPins[i].AnalogEmissivitymVHigh);
                result &= SetIOPinAnalogEmissivityLow(i, config.IOPins[i].AnalogEmissivityLow);
                result &= SetIOPinAnalogEmissivityHigh(i, config.IOPins[i].AnalogEmissivityHigh);
                result &= SetIOPinAmbientTemperaturemVLow(i, config.IOPins[i].AmbientTemperaturemVLow);
                result &= SetIOPinAmbientTemperaturemVHigh(i, config.IOPins[i].AmbientTemperaturemVHigh);
                result &= SetIOPinAmbientTemperatureLow(i, config.IOPins[i].AmbientTemperatureLow);
                result &= SetIOPinAmbientTemperatureHigh(i, config.IOPins[i].AmbientTemperatureHigh);
                result &= SetIOPinAnalogTransmittedRadiationmVLow(i, config.IOPins[i].AnalogTransmittedRadiationmVLow);
                result &= SetIOPinAnalogTransmittedRadiationmVHigh(i, config.IOPins[i].AnalogTransmittedRadiationmVHigh);
                result &= SetIOPinAnalogTransmittedRadiationLow(i, config.IOPins[i].AnalogTransmittedRadiationLow);
                result &= SetIOPinAnalogTransmittedRadiationHigh(i, config.IOPins[i].AnalogTransmittedRadiationHigh);
            }
            result &= SetVisualAlarmSource(config.VisualAlarm.Source);
            result &= SetVisualAlarmLow(config.VisualAlarm.Low);
            result &= SetVisualAlarmHigh(config.VisualAlarm.High);
            result &= SetVisualAlarmHysteresis(config.VisualAlarm.Hysteresis);
            result &= SetVisualAlarmLowAlarmIsNormally(config.VisualAlarm.LowAlarmIsNormally);
            result &= SetVisualAlarmHighAlarmIsNormally(config.VisualAlarm.HighAlarmIsNormally);
            // Each of the eight entries per source is compared with the cache by
            // VisualAlarmEntry's Equals, and only the differing ones are sent.
            foreach (Source source in Enum.GetValues(typeof(Source))) {
                for (int i = 0; i < 8; i++) {
                    result &= SetVisualAlarmEntry(source, i, config.VisualAlarm.Entries[source][i]);
                }
            }
            result &= SetUserFieldCalibrationOffset(config.UserFieldCalibration.Offset);
            result &= SetUserFieldCalibrationGain(config.UserFieldCalibration.Gain);
            result &= SetDistiFieldCalibrationOffset(config.DistiFieldCalibration.Offset);
            result &= SetDistiFieldCalibrationGain(config.DistiFieldCalibration.Gain);
            // Runs whatever the setters returned, so the default snapshot takes config's Disti
            // values even when their writes failed.
            ctxMConfiguration.DefaultDistiFieldCalibration.Copy(config.DistiFieldCalibration);
            return result;
        }
        #endregion

        #region Read
        /// <summary>
        /// Reads key=value lines and offers each one to every try function; each function assigns
        /// only the keys it knows, so an unknown key passes all of them and is ignored. The first
        /// parse error, or a FileRev below 4.0, returns false at once and leaves earlier lines
        /// applied. Lines are handled in file order, so values before the FileRev line are applied
        /// before the version is checked.
        /// </summary>
        private static bool ReadAndParse(StreamReader reader, CTxMConfiguration config) {
            // The first line is dropped unread whatever it holds, so a file without the [File]
            // header loses its first setting.
            string line = reader.ReadLine();// Skip first line "[File]"
            while ((line = reader.ReadLine()) != null) {
                // Section headers such as [Config] carry no settings, so any line containing [ is
                // skipped.
                if (line.Contains("[")) { continue; }
                string[] split = line.Split('=');
                // Empty lines and lines with more than one = sign are skipped, not rejected.
                if (split.Length != 2) { continue; }
                //First try if we can read and the file revision is still compatible with this software
                if (!tryFile(split)) { return false; }
                if (!tryGeneral(split, config)) { return false; }
                if (!tryOutput(split, config)) { return false; }
                if (!tryAL2(split, config)) { return false; }
                if (!tryRelays(split, config)) { return false; }
                if (!tryIOPins(split, config)) { return false; }
                if (!tryVisualAlarm(split, config)) { return false; }
                if (!tryFieldCalibration(split, config)) { return false; }
                if (!tryFieldCalibrationDisti(split, config)) { return false; }
                continue;
            }
            return true;
        }
        #region Help read and parse
        /// <summary>
        /// Matches DistiFieldCalibration_Offset and DistiFieldCalibration_Gain. double.Parse uses
        /// the thread culture, which the callers have set to German, so 0,5 parses as 0.5 while 0.5
        /// parses as 5.
        /// </summary>
        private static bool tryFieldCalibrationDisti(string[] split, CTxMConfiguration config) {
            string fix2 = "DistiFieldCalibration_";
            try {
                if (split[0] == fix2 + "Offset") config.DistiFieldCalibration.Offset = double.Parse(split[1]);
                if (split[0] == fix2 + "Gain") config.DistiFieldCalibration.Gain = double.Parse(split[1]);
            } catch (Exception) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Matches FieldCalibration_RatioOffset and FieldCalibration_RatioGain and stores them in
        /// UserFieldCalibration.
        /// </summary>
        private static bool tryFieldCalibration(string[] split, CTxMConfiguration config) {
            string fix2 = "FieldCalibration_";
            try {
                if (split[0] == fix2 + "RatioOffset") config.UserFieldCalibration.Offset = double.Parse(split[1]);
                if (split[0] == fix2 + "RatioGain") config.UserFieldCalibration.Gain = double.Parse(split[1]);
            } catch (Exception) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// FileRev is parsed with Version.Parse, which does not depend on culture, so 4.0 and 4.1
        /// pass and 3.9 fails. The Date line is parsed only to check it, and an unreadable date
        /// fails the load.
        /// </summary>
        private static bool tryFile(string[] split) {
            try {
                if (split[0] == "FileRev") {
                    Version version = Version.Parse(split[1]);
                    if (version < new Version(4, 0)) { return false; }
                }
                if (split[0] == "Date") {
                    DateTime dateTime = DateTime.Parse(split[1]);
                }
            } catch (Exception) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Handles the top-level keys. Enum keys are parsed as int and mapped through EnumUtil.Get,
        /// and a boolean counts as true for any value above 0, so 0 and negative numbers mean
        /// false.
        /// </summary>
        private static bool tryGeneral(string[] split, CTxMConfiguration config) {
            try {
                if (split[0] == "Eps") config.Emissivity = double.Parse(split[1]);
                if (split[0] == "Trans1") config.Transmission = double.Parse(split[1]);
                if (split[0] == "BurstString") config.BurstString = ByteUtil.StringToHex(split[1]);
                if (split[0] == "AvgTime") config.AveragingTime = double.Parse(split[1]);
                if (split[0] == "AvgMode") config.AveragingMode = EnumUtil.Get<AverageMode>(int.Parse(split[1]));
                if (split[0] == "SmartThreshold") config.SmartAveragingThreshold = double.Parse(split[1]);
                if (split[0] == "HoldMode") config.HoldMode = EnumUtil.Get<HoldMode>(int.Parse(split[1]));
                if (split[0] == "HoldTime") config.HoldTime = double.Parse(split[1]);
                if (split[0] == "HoldThreshold") config.HoldThreshold = double.Parse(split[1]);
                if (split[0] == "HoldHysteresis") config.HoldHysteresis = double.Parse(split[1]);
                // The cast wraps in the default unchecked context, so 300 becomes 44.
                if (split[0] == "RS485addr") config.MultiDropAddress = (byte)(int.Parse(split[1]));
                if (split[0] == "Checksum") config.CheckSum = int.Parse(split[1]) > 0;
                if (split[0] == "Baudrate") config.Baudrate = BaudrateExtension.FromInt(int.Parse(split[1]));
                if (split[0] == "MainDisplaySource") config.MainDisplaySource = EnumUtil.Get<Source>(int.Parse(split[1]));
                if (split[0] == "TemperatureUnit") config.TemperatureUnit = EnumUtil.Get<TemperatureUnit>(int.Parse(split[1]));
                if (split[0] == "AmbientTemperatureMode") config.AmbientTemperatureMode = EnumUtil.Get<AmbientTemperatureSource>(int.Parse(split[1]));
                if (split[0] == "FixedAmbientTemperature") config.FixedAmbientTemperature = double.Parse(split[1]);
                if (split[0] == "ObjectTransmission") config.ObjectTransmission = double.Parse(split[1]);
                if (split[0] == "TransmissionRadiationFix") config.TransmissionRadiationFix = double.Parse(split[1]);
            } catch (Exception) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Every output key is spelled out in full for Output0_ and Output1_; a key for any other
        /// index matches nothing and is ignored.
        /// </summary>
        private static bool tryOutput(string[] split, CTxMConfiguration config) {
            try {
                if (split[0] == "Output0_Mode") config.Outputs[0].Mode = EnumUtil.Get<OutputMode>(int.Parse(split[1]));
                if (split[0] == "Output0_Analog_Source") config.Outputs[0].Analog.Source = EnumUtil.Get<Source>(int.Parse(split[1]));
                if (split[0] == "Output0_Analog_ValueMin_mA") config.Outputs[0].Analog.ValueMin_mA = double.Parse(split[1]);
                if (split[0] == "Output0_Analog_ValueMax_mA") config.Outputs[0].Analog.ValueMax_mA = double.Parse(split[1]);
                if (split[0] == "Output0_Analog_ValueMin_mV") config.Outputs[0].Analog.ValueMin_mV = double.Parse(split[1]);
                if (split[0] == "Output0_Analog_ValueMax_mV") config.Outputs[0].Analog.ValueMax_mV = double.Parse(split[1]);
                if (split[0] == "Output0_Analog_Tmin") config.Outputs[0].Analog.TMin = double.Parse(split[1]);
                if (split[0] == "Output0_Analog_Tmax") config.Outputs[0].Analog.TMax = double.Parse(split[1]);
                if (split[0] == "Output0_Analog_FailSafeMinValue_mA") config.Outputs[0].Analog.FailSafeMinValue_mA = double.Parse(split[1]);
                if (split[0] == "Output0_Analog_FailSafeMaxValue_mA") config.Outputs[0].Analog.FailSafeMaxValue_mA = double.Parse(split[1]);
                if (split[0] == "Output0_Analog_FailSafeMinValue_mV") config.Outputs[0].Analog.FailSafeMinValue_mV = double.Parse(split[1]);
                if (split[0] == "Output0_Analog_FailSafeMaxValue_mV") config.Outputs[0].Analog.FailSafeMaxValue_mV = double.Parse(split[1]);
                if (split[0] == "Output0_Analog_FailSafeMinRange") config.Outputs[0].Analog.FailSafeMinRange = double.Parse(split[1]);
                if (split[0] == "Output0_Analog_FailSafeMaxRange") config.Outputs[0].Analog.FailSafeMaxRange = double.Parse(split[1]);
                if (split[0] == "Output0_Analog_FailSafeMinActive") config.Outputs[0].Analog.FailSafeMinActive = int.Parse(split[1]) > 0;
                if (split[0] == "Output0_Analog_FailSafeMaxActive") config.Outputs[0].Analog.FailSafeMaxActive = int.Parse(split[1]) > 0;
                if (split[0] == "Output0_Alarm_Source") config.Outputs[0].Alarm.Source = EnumUtil.Get<Source>(int.Parse(split[1]));
                if (split[0] == "Output0_Alarm_Theshold") config.Outputs[0].Alarm.Threshold = double.Parse(split[1]);
                if (split[0] == "Output0_Alarm_Hysteresis") config.Outputs[0].Alarm.Hysteresis = double.Parse(split[1]);
                if (split[0] == "Output0_Alarm_OffValue_mA") config.Outputs[0].Alarm.OffValue_mA = double.Parse(split[1]);
                if (split[0] == "Output0_Alarm_OnValue_mA") config.Outputs[0].Alarm.OnValue_mA = double.Parse(split[1]);
                if (split[0] == "Output0_Alarm_OffValue_mV") config.Outputs[0].Alarm.OffValue_mV = double.Parse(split[1]);
                if (split[0] == "Output0_Alarm_OnValue_mV") config.Outputs[0].Alarm.OnValue_mV = double.Parse(split[1]);
                if (split[0] == "Output0_Alarm_OpenClose") config.Outputs[0].Alarm.Normally = EnumUtil.Get<Normally>(int.Parse(split[1]));
                if (split[0] == "Output0_Alarm_DifferenceMode") config.Outputs[0].Alarm.DifferenceMode = EnumUtil.Get<DifferenceMode>(int.Parse(split[1]));

                if (split[0] == "Output1_Mode") config.Outputs[1].Mode = EnumUtil.Get<OutputMode>(int.Parse(split[1]));
                if (split[0] == "Output1_Analog_Source") config.Outputs[1].Analog.Source = EnumUtil.Get<Source>(int.Parse(split[1]));
                if (split[0] == "Output1_Analog_ValueMin_mA") config.Outputs[1].Analog.ValueMin_mA = double.Parse(split[1]);
                if (split[0] == "Output1_Analog_ValueMax_mA") config.Outputs[1].Analog.ValueMax_mA = double.Parse(split[1]);
                if (split[0] == "Output1_Analog_ValueMin_mV") config.Outputs[1].Analog.ValueMin_mV = double.Parse(split[1]);
                if (split[0] == "Output1_Analog_ValueMax_mV") config.Outputs[1].Analog.ValueMax_mV = double.Parse(split[1]);
                if (split[0] == "Output1_Analog_Tmin") config.Outputs[1].Analog.TMin = double.Parse(split[1]);
                if (split[0] == "Output1_Analog_Tmax") config.Outputs[1].Analog.TMax = double.Parse(split[1]);
                if (split[0] == "Output1_Analog_FailSafeMinValue_mA") config.Outputs[1].Analog.FailSafeMinValue_mA = double.Parse(split[1]);
                if (split[0] == "Output1_Analog_FailSafeMaxValue_mA") config.Outputs[1].Analog.FailSafeMaxValue_mA = double.Parse(split[1]);
                if (split[0] == "Output1_Analog_FailSafeMinValue_mV") config.Outputs[1].Analog.FailSafeMinValue_mV = double.Parse(split[1]);
                if (split[0] == "Output1_Analog_FailSafeMaxValue_mV") config.Outputs[1].Analog.FailSafeMaxValue_mV = double.Parse(split[1]);
                if (split[0] == "Output1_Analog_FailSafeMinRange") config.Outputs[1].Analog.FailSafeMinRange = double.Parse(split[1]);
                if (split[0] == "Output1_Analog_FailSafeMaxRange") config.Outputs[1].Analog.FailSafeMaxRange = double.Parse(split[1]);
                if (split[0] == "Output1_Analog_FailSafeMinActive") config.Outputs[1].Analog.FailSafeMinActive = int.Parse(split[1]) > 0;
                if (split[0] == "Output1_Analog_FailSafeMaxActive") config.Outputs[1].Analog.FailSafeMaxActive = int.Parse(split[1]) > 0;
                if (split[0] == "Output1_Alarm_Source") config.Outputs[1].Alarm.Source = EnumUtil.Get<Source>(int.Parse(split[1]));
                if (split[0] == "Output1_Alarm_Theshold") config.Outputs[1].Alarm.Threshold = double.Parse(split[1]);
                if (split[0] == "Output1_Alarm_Hysteresis") config.Outputs[1].Alarm.Hysteresis = double.Parse(split[1]);
                if (split[0] == "Output1_Alarm_OffValue_mA") config.Outputs[1].Alarm.OffValue_mA = double.Parse(split[1]);
                if (split[0] == "Output1_Alarm_OnValue_mA") config.Outputs[1].Alarm.OnValue_mA = double.Parse(split[1]);
                if (split[0] == "Output1_Alarm_OffValue_mV") config.Outputs[1].Alarm.OffValue_mV = double.Parse(split[1]);
                if (split[0] == "Output1_Alarm_OnValue_mV") config.Outputs[1].Alarm.OnValue_mV = double.Parse(split[1]);
                if (split[0] == "Output1_Alarm_OpenClose") config.Outputs[1].Alarm.Normally = EnumUtil.Get<Normally>(int.Parse(split[1]));
                if (split[0] == "Output1_Alarm_DifferenceMode") config.Outputs[1].Alarm.DifferenceMode = EnumUtil.Get<DifferenceMode>(int.Parse(split[1]));
            } catch (Exception) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks each line against the keys of IOPin0_ to IOPin2_ in turn, so a key for another
        /// pin index is ignored.
        /// </summary>
        private static bool tryIOPins(string[] split, CTxMConfiguration config) {
            try {
                for (int i = 0; i < 3; i++) {
                    string fix = "IOPin" + i + "_";
                    if (split[0] == fix + "Function") config.IOPins[i].Function = EnumUtil.Get<IOPinFunction>(int.Parse(split[1]));
                    if (split[0] == fix + "Alarm_Source") config.IOPins[i].Alarm.Source = EnumUtil.Get<Source>(int.Parse(split[1]));
                    if (split[0] == fix + "Alarm_Threshold") config.IOPins[i].Alarm.Threshold = double.Parse(split[1]);
                    if (split[0] == fix + "Alarm_Source") config.IOPins[i].Alarm.Source = EnumUtil.Get<Source>(int.Parse(split[1]));
                    if (split[0] == fix + "Alarm_Hysteresis") config.IOPins[i].Alarm.Hysteresis = double.Parse(split[1]);
                    if (split[0] == fix + "Alarm_OpenClose") config.IOPins[i].Alarm.Normally = EnumUtil.Get<Normally>(int.Parse(split[1]));
                    if (split[0] == fix + "Alarm_DifferenceMode") config.IOPins[i].Alarm.DifferenceMode = EnumUtil.Get<DifferenceMode>(int.Parse(split[1]));
                    if (split[0] == fix + "ValidLowThreshold") config.IOPins[i].ValidLowThreshold = double.Parse(split[1]);
                    if (split[0] == fix + "ValidLowHysteresis") config.IOPins[i].ValidLowHysteresis = double.Parse(split[1]);
                    if (split[0] == fix + "ValidHighThreshold") config.IOPins[i].ValidHighThreshold = double.Parse(split[1]);
                    if (split[0] == fix + "ValidHighHysteresis") config.IOPins[i].ValidHighHysteresis = double.Parse(split[1]);
                    if (split[0] == fix + "HoldLoHiThreshold") config.IOPins[i].HoldLoHiThreshold = double.Parse(split[1]);
                    if (split[0] == fix + "HoldLoHiHysteresis") config.IOPins[i].HoldLoHiHysteresis = double.Parse(split[1]);
                    if (split[0] == fix + "HoldHiLoThreshold") config.IOPins[i].HoldHiLoThreshold = double.Parse(split[1]);
                    if (split[0] == fix + "HoldHiLoHysteresis") config.IOPins[i].HoldHiLoHysteresis = double.Parse(split[1]);
                    if (split[0] == fix + "HoldResetLowThreshold") config.IOPins[i].HoldResetLowThreshold = double.Parse(split[1]);
                    if (split[0] == fix + "HoldResetLowHysteresis") config.IOPins[i].HoldResetLowHysteresis = double.Parse(split[1]);
                    if (split[0] == fix + "HoldResetHighThreshold") config.IOPins[i].HoldResetHighThreshold = double.Parse(split[1]);
                    if (split[0] == fix + "HoldResetHighHysteresis") config.IOPins[i].HoldResetHighHysteresis = double.Parse(split[1]);
                    if (split[0] == fix + "AnalogEmissivity1Low") config.IOPins[i].AnalogEmissivityLow = double.Parse(split[1]);
                    if (split[0] == fix + "AnalogEmissivity1High") config.IOPins[i].AnalogEmissivityHigh = double.Parse(split[1]);
                    if (split[0] == fix + "AnalogEmissivity1mVLow") config.IOPins[i].AnalogEmissivitymVLow = double.Parse(split[1]);
                    if (split[0] == fix + "AnalogEmissivity1mVHigh") config.IOPins[i].AnalogEmissivitymVHigh = double.Parse(split[1]);
                    if (split[0] == fix + "AmbientTemperaturemVLow") config.IOPins[i].AmbientTemperaturemVLow = double.Parse(split[1]);
                    if (split[0] == fix + "AmbientTemperaturemVHigh") config.IOPins[i].AmbientTemperaturemVHigh = double.Parse(split[1]);
                    if (split[0] == fix + "AmbientTemperatureLow") config.IOPins[i].AmbientTemperatureLow = double.Parse(split[1]);
                    if (split[0] == fix + "AmbientTemperatureHigh") config.IOPins[i].AmbientTemperatureHigh = double.Parse(split[1]);
                    if (split[0] == fix + "AnalogTransmittedRadiationmVLow") config.IOPins[i].AnalogTransmittedRadiationmVLow = double.Parse(split[1]);
                    if (split[0] == fix + "AnalogTransmittedRadiationmVHigh") config.IOPins[i].AnalogTransmittedRadiationmVHigh = double.Parse(split[1]);
                    if (split[0] == fix + "AnalogTransmittedRadiationLow") config.IOPins[i].AnalogTransmittedRadiationLow = double.Parse(split[1]);
                    if (split[0] == fix + "AnalogTransmittedRadiationHigh") config.IOPins[i].AnalogTransmittedRadiationHigh = double.Parse(split[1]);
                }
            } catch (Exception) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Entry keys are checked for every position up to Entries.Length, so keys for positions
        /// beyond what the configuration holds are ignored.
        /// </summary>
        private static bool tryRelays(string[] split, CTxMConfiguration config) {
            try {
                if (split[0] == "Relay1_Source") config.Relay1.Source = EnumUtil.Get<Source>(int.Parse(split[1]));
                for (int i = 0; i < config.Relay1.Entries.Length; i++) {
                    if (split[0] == "Relay1_" + i + "_Threshold") config.Relay1.Entries[i].Threshold = double.Parse(split[1]);
                    if (split[0] == "Relay1_" + i + "_Hysteresis") config.Relay1.Entries[i].Hysteresis = double.Parse(split[1]);
                    if (split[0] == "Relay1_" + i + "_OpenClose") config.Relay1.Entries[i].Normally = EnumUtil.Get<Normally>(int.Parse(split[1]));
                    if (split[0] == "Relay1_" + i + "_DifferenceMode") config.Relay1.Entries[i].DifferenceMode = EnumUtil.Get<DifferenceMode>(int.Parse(split[1]));
                }
                if (split[0] == "Relay2_Source") config.Relay2.Source = EnumUtil.Get<Source>(int.Parse(split[1]));
                for (int i = 0; i < config.Relay2.Entries.Length; i++) {
                    if (split[0] == "Relay2_" + i + "_Threshold") config.Relay2.Entries[i].Threshold = double.Parse(split[1]);
                    if (split[0] == "Relay2_" + i + "_Hysteresis") config.Relay2.Entries[i].Hysteresis = double.Parse(split[1]);
                    if (split[0] == "Relay2_" + i + "_OpenClose") config.Relay2.Entries[i].Normally = EnumUtil.Get<Normally>(int.Parse(split[1]));
                    if (split[0] == "Relay2_" + i + "_DifferenceMode") config.Relay2.Entries[i].DifferenceMode = EnumUtil.Get<DifferenceMode>(int.Parse(split[1]));
                }
            } catch (Exception) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// AL2 keys keep the Theshold spelling that SaveAL2 writes.
        /// </summary>
        private static bool tryAL2(string[] split, CTxMConfiguration config) {
            try {
                if (split[0] == "DigitalOutputAL2_Source") config.AL2.Source = EnumUtil.Get<Source>(int.Parse(split[1]));
                if (split[0] == "DigitalOutputAL2_Theshold") config.AL2.Threshold = double.Parse(split[1]);
                if (split[0] == "DigitalOutputAL2_Hysteresis") config.AL2.Hysteresis = double.Parse(split[1]);
                if (split[0] == "DigitalOutputAL2_OpenClose") config.AL2.Normally = EnumUtil.Get<Normally>(int.Parse(split[1]));
                if (split[0] == "DigitalOutputAL2_DifferenceMode") config.AL2.DifferenceMode = EnumUtil.Get<DifferenceMode>(int.Parse(split[1]));
            } catch (Exception) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Entry keys are rebuilt from source.ToString(), so renaming a Source member makes older
        /// files' entry lines match nothing. Each line is compared against 24 keys per source, 8
        /// indexes times 3 fields.
        /// </summary>
        static bool tryVisualAlarm(string[] split, CTxMConfiguration config) {
            try {
                if (split[0] == "VisualAlarm_Source") config.VisualAlarm.Source = EnumUtil.Get<Source>(int.Parse(split[1]));
                if (split[0] == "VisualAlarm_Mode") config.VisualAlarm.Mode = EnumUtil.Get<VisualAlarmMode>(int.Parse(split[1]));
                if (split[0] == "VisualAlarm_Low") config.VisualAlarm.Low = double.Parse(split[1]);
                if (split[0] == "VisualAlarm_High") config.VisualAlarm.High = double.Parse(split[1]);
                if (split[0] == "VisualAlarm_LowOpenClose") config.VisualAlarm.LowAlarmIsNormally = EnumUtil.Get<Normally>(int.Parse(split[1]));
                if (split[0] == "VisualAlarm_HighOpenClose") config.VisualAlarm.HighAlarmIsNormally = EnumUtil.Get<Normally>(int.Parse(split[1]));
                if (split[0] == "VisualAlarm_Hysteresis") config.VisualAlarm.Hysteresis = double.Parse(split[1]);
                foreach (Source source in Enum.GetValues(typeof(Source))) {
                    for (int i = 0; i < 8; i++) {
                        string fix = "VisualAlarm_" + source.ToString() + "_Entry" + i + "_";
                        // LED is cast directly from the int instead of going through EnumUtil.Get,
                        // so any integer is accepted.
                        if (split[0] == fix + "LED") config.VisualAlarm.Entries[source][i].LED = (LED)int.Parse(split[1]);
                        if (split[0] == fix + "MinRange") config.VisualAlarm.Entries[source][i].MinRange = double.Parse(split[1]);
                        if (split[0] == fix + "MaxRange") config.VisualAlarm.Entries[source][i].MaxRange = double.Parse(split[1]);
                    }
                }
            } catch (Exception) {
                return false;
            }
            return true;
        }
        #endregion
        #endregion

    }
}
