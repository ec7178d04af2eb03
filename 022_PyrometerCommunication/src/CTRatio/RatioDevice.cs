using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Threading;
using PyrometerCommunication.Com;
using PyrometerCommunication.Devices;

namespace PyrometerCommunication.CTRatio
{
    /// <summary>
    /// A CTRatio on a serial port, built like CTxMDevice: every setting goes through a
    /// RatioCommands entry, whose get and set keep ratioConfiguration as the cache of the last
    /// values read from or written to the device.
    /// </summary>
    public class RatioDevice : Device
    {
        #region Commands
        /// <summary>
        /// The measurements go straight through comManager and never change ratioConfiguration.
        /// </summary>
        public static Command<double> TProc = new Command<double>(new byte[] { 0x01 }, 1, ByteConverter.TemperatureConverter, 0, 2, "TProc");
        public static Command<double> TRatio = new Command<double>(new byte[] { 0x0A }, 2, ByteConverter.TemperatureConverter, 0, 2, "TRatio");
        public static Command<double> T1 = new Command<double>(new byte[] { 0x0B }, 3, ByteConverter.TemperatureConverter, 0, 2, "T1");
        public static Command<double> T2 = new Command<double>(new byte[] { 0x0C }, 4, ByteConverter.TemperatureConverter, 0, 2, "T2");
        public static Command<double> Attenuation = new Command<double>(new byte[] { 0x0D }, 5, ByteConverter.Decimal10Converter, 0, 2, "Attenuation");
        public static Command<double> THead = new Command<double>(new byte[] { 0x02 }, 6, ByteConverter.TemperatureConverter, 0, 2, "THead");
        public static Command<double> TBox = new Command<double>(new byte[] { 0x03 }, 7, ByteConverter.TemperatureConverter, 0, 2, "TBox");
        #endregion

        /// <summary>
        /// Also filled by LoadDeviceConfigurationFromFile, after which it holds the file's values
        /// rather than the device's.
        /// </summary>
        public RatioConfiguration ratioConfiguration = new RatioConfiguration();

        private ComManager comManager;
        /// <summary>
        /// Set only by a successful load. It decides whether Disconnect writes the burst string
        /// back.
        /// </summary>
        private bool configLoaded;
        public string PortName { get { return comManager.PortName; } }
        public bool IsOpen { get { return comManager.IsOpen; } }
        public bool IsReading { get { return comManager.IsReading; } }

        public RatioDevice(SerialPort port)
        {
            comManager = new ComManager(port, false);
        }

        public DeviceType GetDeviceType()
        {
            return DeviceType.CTRatio;
        }

        /// <summary>
        /// From the cache only; loadDeviceInfo must have run.
        /// </summary>
        public DeviceInfo GetDeviceInfo()
        {
            // Only the model word and the temperature limits of the model are copied.
            DeviceInfo deviceInfo = new DeviceInfo();
            deviceInfo.FirmwareRevision = ratioConfiguration.FirmwareRevision;
            deviceInfo.SerialNumber = ratioConfiguration.SerialNumber;
            MinimalModelInfo minimalModelInfo = new MinimalModelInfo();
            minimalModelInfo.Modelword = ratioConfiguration.ModelInfo.Modelword;
            minimalModelInfo.minTemp = ratioConfiguration.ModelInfo.minTemp;
            minimalModelInfo.maxTemp = ratioConfiguration.ModelInfo.maxTemp;
            deviceInfo.ModelInfo = minimalModelInfo;
            return deviceInfo;
        }

        #region Reading
        /// <summary>
        /// As CTxMDevice: the frame length follows the burst string just read.
        /// </summary>
        public void RestartReading()
        {
            // Stopped first so the new frame length takes effect.
            if (IsReading)
                StopReading();
            // If the burst string cannot be read, the cached one is used. Without a cached one,
            // reading is not started and nothing is reported.
            try
            {
                Get(RatioCommands.BurstString);
            }
            catch (Exception)
            {
                if (ratioConfiguration.BurstString == null)
                    return;
            }
            comManager.StartReading(ExpectedBurstLength(ratioConfiguration.BurstString));
        }

        public void StartReading(CommunicationMode mode, OnNewBurst onNewBurst, OnException onException)
        {
            // Delegates and mode must be in place before RestartReading starts the reader.
            comManager.SetDelegates(onNewBurst, onException);
            comManager.ReadingMode = mode;
            RestartReading();
        }

        /// <summary>
        /// Two bytes per command up to the first zero of the burst string.
        /// </summary>
        private int ExpectedBurstLength(byte[] burstString)
        {
            int length = 0;
            // For example {0x01, 0x0A, 0x00, ...} gives 4 bytes. Only the first 20 entries are
            // looked at.
            for (int i = 0; i < 20; i++)
            {
                if (burstString[i] == 0x0)
                    return length;
                length += 2;
            }
            return 20;
        }

        public void StopReading()
        {
            comManager.StopReading();
        }

        /// <summary>
        /// Puts the permanent burst string back when a configuration was loaded, then closes the
        /// port.
        /// </summary>
        public void Disconnect()
        {
            comManager.StopReading();
            // Force is needed because the cache already holds this value, and Set would otherwise
            // send nothing.
            if (configLoaded && ratioConfiguration.BurstString != null)
                SetBurstString(ratioConfiguration.BurstString, true);
            comManager.Close();
        }

        /// <summary>
        /// Goes through Disconnect, so it also writes the burst string back.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
        }
        #endregion

        #region Get and set
        /// <summary>
        /// Reads the value and stores it in the cache; a read that throws leaves the cache as it was.
        /// </summary>
        private T Get<T>(RatioCommand<T> command)
        {
            T value = comManager.Get(command.command);
            command.set(value, ratioConfiguration);
            return value;
        }

        /// <summary>
        /// Without force a value equal to the cached one is not sent; the cache changes only when
        /// the device accepts the value.
        /// </summary>
        private bool Set<T>(RatioCommand<T> command, T value, bool force)
        {
            // For byte[] values the default comparer compares references, so a new array with the
            // same contents is still sent. Doubles must match exactly to be skipped.
            if (!force && EqualityComparer<T>.Default.Equals(value, command.get(ratioConfiguration))) { return true; }
            bool result = comManager.Set(command.command, value);
            // A refused or failed write leaves the cache on the old value.
            if (result) { command.set(value, ratioConfiguration); }
            return result;
        }

        /// <summary>
        /// A read sends the source and the index in front of the filler bytes.
        /// </summary>
        private static RatioCommand<VisualAlarmEntry> VisualAlarmEntryCommand(Source source, int index)
        {
            // The request bytes live in one shared command, so the returned entry must be used
            // before the next call with another source or index.
            RatioCommands.VisualAlarmEntry.sourceIndexedCommand.getbytes[0] = (byte)source;
            RatioCommands.VisualAlarmEntry.sourceIndexedCommand.getbytes[1] = (byte)index;
            return RatioCommands.VisualAlarmEntry[source, index];
        }

        /// <summary>
        /// Uncached reads: each call queries the device and leaves ratioConfiguration alone.
        /// </summary>
        public double GetCurrentTemperature() { return comManager.Get(TProc); }
        public double GetTRatio() { return comManager.Get(TRatio); }
        public double GetT1() { return comManager.Get(T1); }
        public double GetT2() { return comManager.Get(T2); }
        public double GetTHead() { return comManager.Get(THead); }
        public double GetTBox() { return comManager.Get(TBox); }
        public double GetAttenuation() { return comManager.Get(Attenuation); }
        public double GetUncommittedValue() { return comManager.Get(RatioCommands.UncommittedValue); }
        public double GetEpsilonTopForDynamicSlope() { return comManager.Get(RatioCommands.EpsilonTopForDynamicSlope); }
        public double GetEpsilonBottomForDynamicSlope() { return comManager.Get(RatioCommands.EpsilonBottomForDynamicSlope); }
        public byte[] GetADCCount4() { return comManager.Get(RatioCommands.ADCCount4); }
        /// <summary>
        /// These three read through Get and so also update the cache.
        /// </summary>
        public ModelInfo GetModelInfo() { return Get(RatioCommands.ModelInfo); }
        public bool GetDirtyWindowActive() { return Get(RatioCommands.DirtyWindowActive); }
        public byte[] GetDirtyWindowTable(int block) { return Get(RatioCommands.DirtyWindowTable[block]); }
        public bool RecalcTables() { return comManager.Get(RatioCommands.RecalcTables); }

        /// <summary>
        /// The reference temperature and the loop maintenance values are not cached: every call
        /// goes to the device and force is ignored.
        /// </summary>
        public bool SetTRefForDynamicSlope(double value, bool force = false) { return comManager.Set(RatioCommands.TRefForDynamicSlope, value); }
        public double GetLoopMaintenance1() { return comManager.Get(RatioCommands.LoopMaintenance1); }
        public double GetLoopMaintenance2() { return comManager.Get(RatioCommands.LoopMaintenance2); }
        public bool SetLoopMaintenance1(double value, bool force = false) { return comManager.Set(RatioCommands.LoopMaintenance1, value); }
        public bool SetLoopMaintenance2(double value, bool force = false) { return comManager.Set(RatioCommands.LoopMaintenance2, value); }

        /// <summary>
        /// Each of these setters goes through Set: unchanged values are skipped unless forced, and
        /// accepted ones are cached.
        /// </summary>
        public bool SetEmissivity(double value, bool force = false) { return Set(RatioCommands.Emissivity, value, force); }
        public bool SetSlope(double value, bool force = false) { return Set(RatioCommands.Slope, value, force); }
        public bool SetAverageMode(AverageMode value, bool force = false) { return Set(RatioCommands.AverageMode, value, force); }
        public bool SetAverageTime(double value, bool force = false) { return Set(RatioCommands.AverageTime, value, force); }
        public bool SetSmartAveragingThreshold(double value, bool force = false) { return Set(RatioCommands.SmartAveragingThreshold, value, force); }
        public bool SetHoldMode(HoldMode value, bool force = false) { return Set(RatioCommands.HoldMode, value, force); }
        public bool SetHoldTime(double value, bool force = false) { return Set(RatioCommands.HoldTime, value, force); }
        public bool SetHoldThreshold(double value, bool force = false) { return Set(RatioCommands.HoldThreshold, value, force); }
        public bool SetHoldHysteresis(double value, bool force = false) { return Set(RatioCommands.HoldHysteresis, value, force); }
        public bool SetTemperatureUnit(TemperatureUnit value, bool force = false) { return Set(RatioCommands.TemperatureUnit, value, force); }
        public bool SetMultidropAddress(byte value, bool force = false) { return Set(RatioCommands.MultidropAddress, value, force); }
        public bool SetMainDisplaySource(Source value, bool force = false) { return Set(RatioCommands.MainDisplaySource, value, force); }
        public bool SetProcessSource(ProcessSource value, bool force = false) { return Set(RatioCommands.ProcessSource, value, force); }
        public bool SetOpticalSet(byte value, bool force = false) { return Set(RatioCommands.OpticalSet, value, force); }
        public bool SetLaser(bool value, bool force = false) { return Set(RatioCommands.Laser, value, force); }
        public bool SetBurstString(byte[] value, bool force = false) { return Set(RatioCommands.BurstString, value, force); }
        public bool SetTemporaryBurstString(byte[] value, bool force = false) { return Set(RatioCommands.TemporaryBurstString, value, force); }
        public bool SetMaxAttenuation(double value, bool force = false) { return Set(RatioCommands.MaxAttenuation, value, force); }
        public bool SetMaxAttenuationMode(MaxAttenuationMode value, bool force = false) { return Set(RatioCommands.MaxAttenuationMode, value, force); }
        public bool SetMaxAttenuationFixedValue(double value, bool force = false) { return Set(RatioCommands.MaxAttenuationFixedValue, value, force); }
        public bool SetMinAttenuation(double value, bool force = false) { return Set(RatioCommands.MinAttenuation, value, force); }
        public bool SetMinAttenuationMode(MaxAttenuationMode value, bool force = false) { return Set(RatioCommands.MinAttenuationMode, value, force); }
        public bool SetMinAttenuationFixedValue(double value, bool force = false) { return Set(RatioCommands.MinAttenuationFixedValue, value, force); }
        public bool SetDirtyWindowActive(bool value, bool force = false) { return Set(RatioCommands.DirtyWindowActive, value, force); }
        public bool SetDirtyWindowTable(int index, byte[] value, bool force = false) { return Set(RatioCommands.DirtyWindowTable[index], value, force); }
        public bool SetVisualAlarmSource(Source value, bool force = false) { return Set(RatioCommands.VisualAlarmSource, value, force); }
        public bool SetVisualAlarmEntry(Source source, int index, VisualAlarmEntry value, bool force = false) { return Set(RatioCommands.VisualAlarmEntry[source, index], value, force); }
        public bool SetUserFieldCalibrationRatioOffset(double value, bool force = false) { return Set(RatioCommands.UserFieldCalibrationRatioOffset, value, force); }
        public bool SetUserFieldCalibrationRatioGain(double value, bool force = false) { return Set(RatioCommands.UserFieldCalibrationRatioGain, value, force); }
        public bool SetUserFieldCalibrationT1Offset(double value, bool force = false) { return Set(RatioCommands.UserFieldCalibrationT1Offset, value, force); }
        public bool SetUserFieldCalibrationT1Gain(double value, bool force = false) { return Set(RatioCommands.UserFieldCalibrationT1Gain, value, force); }
        public bool SetUserFieldCalibrationT2Offset(double value, bool force = false) { return Set(RatioCommands.UserFieldCalibrationT2Offset, value, force); }
        public bool SetUserFieldCalibrationT2Gain(double value, bool force = false) { return Set(RatioCommands.UserFieldCalibrationT2Gain, value, force); }
        public bool SetDistiFieldCalibrationRatioOffset(double value, bool force = false) { return Set(RatioCommands.DistiFieldCalibrationRatioOffset, value, force); }
        public bool SetDistiFieldCalibrationRatioGain(double value, bool force = false) { return Set(RatioCommands.DistiFieldCalibrationRatioGain, value, force); }
        public bool SetDistiFieldCalibrationT1Offset(double value, bool force = false) { return Set(RatioCommands.DistiFieldCalibrationT1Offset, value, force); }
        public bool SetDistiFieldCalibrationT1Gain(double value, bool force = false) { return Set(RatioCommands.DistiFieldCalibrationT1Gain, value, force); }
        public bool SetDistiFieldCalibrationT2Offset(double value, bool force = false) { return Set(RatioCommands.DistiFieldCalibrationT2Offset, value, force); }
        public bool SetDistiFieldCalibrationT2Gain(double value, bool force = false) { return Set(RatioCommands.DistiFieldCalibrationT2Gain, value, force); }

        /// <summary>
        /// index picks one of the outputs. Load and the file cover indices 0 and 1.
        /// </summary>
        public bool SetOutputMode(int index, OutputMode value, bool force = false) { return Set(RatioCommands.OutputMode[index], value, force); }
        public bool SetAnalogSource(int index, Source value, bool force = false) { return Set(RatioCommands.AnalogSource[index], value, force); }
        public bool SetAnalogMinValue(int index, double value, bool force = false) { return Set(RatioCommands.AnalogMinValue[index], value, force); }
        public bool SetAnalogMaxValue(int index, double value, bool force = false) { return Set(RatioCommands.AnalogMaxValue[index], value, force); }
        public bool SetAnalogTMin(int index, double value, bool force = false) { return Set(RatioCommands.AnalogTMin[index], value, force); }
        public bool SetAnalogTMax(int index, double value, bool force = false) { return Set(RatioCommands.AnalogTMax[index], value, force); }
        public bool SetAnalogFailSafeMinValue(int index, double value, bool force = false) { return Set(RatioCommands.AnalogFailSafeMinValue[index], value, force); }
        public bool SetAnalogFailSafeMaxValue(int index, double value, bool force = false) { return Set(RatioCommands.AnalogFailSafeMaxValue[index], value, force); }
        public bool SetAnalogFailSafeMinRange(int index, double value, bool force = false) { return Set(RatioCommands.AnalogFailSafeMinRange[index], value, force); }
        public bool SetAnalogFailSafeMaxRange(int index, double value, bool force = false) { return Set(RatioCommands.AnalogFailSafeMaxRange[index], value, force); }
        public bool SetAnalogFailSafeMinActive(int index, bool value, bool force = false) { return Set(RatioCommands.AnalogFailSafeMinActive[index], value, force); }
        public bool SetAnalogFailSafeMaxActive(int index, bool value, bool force = false) { return Set(RatioCommands.AnalogFailSafeMaxActive[index], value, force); }
        public bool SetAlarmSource(int index, Source value, bool force = false) { return Set(RatioCommands.AlarmSource[index], value, force); }
        public bool SetAlarmThreshold(int index, double value, bool force = false) { return Set(RatioCommands.AlarmThreshold[index], value, force); }
        public bool SetAlarmHysteresis(int index, double value, bool force = false) { return Set(RatioCommands.AlarmHysteresis[index], value, force); }
        public bool SetAlarmOffValue(int index, double value, bool force = false) { return Set(RatioCommands.AlarmOffValue[index], value, force); }
        public bool SetAlarmOnValue(int index, double value, bool force = false) { return Set(RatioCommands.AlarmOnValue[index], value, force); }
        public bool SetAlarmNormally(int index, Normally value, bool force = false) { return Set(RatioCommands.AlarmNormally[index], value, force); }
        public bool SetAlarmDifferenceMode(int index, DifferenceMode value, bool force = false) { return Set(RatioCommands.AlarmDifferenceMode[index], value, force); }

        /// <summary>
        /// index picks one of the IO pins. Load and the file cover indices 0 to 2.
        /// </summary>
        public bool SetIOPinFunction(int index, IOPinFunction value, bool force = false) { return Set(RatioCommands.IOPinFunction[index], value, force); }
        public bool SetIOAlarmThreshold(int index, double value, bool force = false) { return Set(RatioCommands.IOAlarmThreshold[index], value, force); }
        public bool SetIOAlarmHysteresis(int index, double value, bool force = false) { return Set(RatioCommands.IOAlarmHysteresis[index], value, force); }
        public bool SetIOPinValidLowThreshold(int index, double value, bool force = false) { return Set(RatioCommands.IOPinValidLowThreshold[index], value, force); }
        public bool SetIOPinValidLowHysteresis(int index, double value, bool force = false) { return Set(RatioCommands.IOPinValidLowHysteresis[index], value, force); }
        public bool SetIOPinValidHighThreshold(int index, double value, bool force = false) { return Set(RatioCommands.IOPinValidHighThreshold[index], value, force); }
        public bool SetIOPinValidHighHysteresis(int index, double value, bool force = false) { return Set(RatioCommands.IOPinValidHighHysteresis[index], value, force); }
        public bool SetIOPinHoldLoHiThreshold(int index, double value, bool force = false) { return Set(RatioCommands.IOPinHoldLoHiThreshold[index], value, force); }
        public bool SetIOPinHoldLoHiHysteresis(int index, double value, bool force = false) { return Set(RatioCommands.IOPinHoldLoHiHysteresis[index], value, force); }
        public bool SetIOPinHoldHiLoThreshold(int index, double value, bool force = false) { return Set(RatioCommands.IOPinHoldHiLoThreshold[index], value, force); }
        public bool SetIOPinHoldHiLoHysteresis(int index, double value, bool force = false) { return Set(RatioCommands.IOPinHoldHiLoHysteresis[index], value, force); }
        public bool SetIOPinHoldResetLowThreshold(int index, double value, bool force = false) { return Set(RatioCommands.IOPinHoldResetLowThreshold[index], value, force); }
        public bool SetIOPinHoldResetLowHysteresis(int index, double value, bool force = false) { return Set(RatioCommands.IOPinHoldResetLowHysteresis[index], value, force); }
        public bool SetIOPinHoldResetHighThreshold(int index, double value, bool force = false) { return Set(RatioCommands.IOPinHoldResetHighThreshold[index], value, force); }
        public bool SetIOPinHoldResetHighHysteresis(int index, double value, bool force = false) { return Set(RatioCommands.IOPinHoldResetHighHysteresis[index], value, force); }
        public bool SetIOPinLaserOnLowThreshold(int index, double value, bool force = false) { return Set(RatioCommands.IOPinLaserOnLowThreshold[index], value, force); }
        public bool SetIOPinLaserOnLowHysteresis(int index, double value, bool force = false) { return Set(RatioCommands.IOPinLaserOnLowHysteresis[index], value, force); }
        public bool SetIOPinLaserOnHighThreshold(int index, double value, bool force = false) { return Set(RatioCommands.IOPinLaserOnHighThreshold[index], value, force); }
        public bool SetIOPinLaserOnHighHysteresis(int index, double value, bool force = false) { return Set(RatioCommands.IOPinLaserOnHighHysteresis[index], value, force); }
        public bool SetIOPinAnalogSlopeLow(int index, double value, bool force = false) { return Set(RatioCommands.IOPinAnalogSlopeLow[index], value, force); }
        public bool SetIOPinAnalogSlopeHigh(int index, double value, bool force = false) { return Set(RatioCommands.IOPinAnalogSlopeHigh[index], value, force); }
        public bool SetIOPinAnalogSlopemVLow(int index, double value, bool force = false) { return Set(RatioCommands.IOPinAnalogSlopemVLow[index], value, force); }
        public bool SetIOPinAnalogSlopemVHigh(int index, double value, bool force = false) { return Set(RatioCommands.IOPinAnalogSlopemVHigh[index], value, force); }
        public bool SetIOPinAnalogEmissivityLow(int index, double value, bool force = false) { return Set(RatioCommands.IOPinAnalogEmissivityLow[index], value, force); }
        public bool SetIOPinAnalogEmissivityHigh(int index, double value, bool force = false) { return Set(RatioCommands.IOPinAnalogEmissivityHigh[index], value, force); }
        public bool SetIOPinAnalogEmissivitymVLow(int index, double value, bool force = false) { return Set(RatioCommands.IOPinAnalogEmissivitymVLow[index], value, force); }
        public bool SetIOPinAnalogEmissivitymVHigh(int index, double value, bool force = false) { return Set(RatioCommands.IOPinAnalogEmissivitymVHigh[index], value, force); }
        public bool SetIOPinUncommittedValueLow(int index, double value, bool force = false) { return Set(RatioCommands.IOPinUncommittedValueLow[index], value, force); }
        public bool SetIOPinUncommittedValueHigh(int index, double value, bool force = false) { return Set(RatioCommands.IOPinUncommittedValueHigh[index], value, force); }
        public bool SetIOPinUncommittedValuemVLow(int index, double value, bool force = false) { return Set(RatioCommands.IOPinUncommittedValuemVLow[index], value, force); }
        public bool SetIOPinUncommittedValuemVHigh(int index, double value, bool force = false) { return Set(RatioCommands.IOPinUncommittedValuemVHigh[index], value, force); }
        #endregion

        #region Load
        /// <summary>
        /// Serial number, firmware, model block and model strings; load reads the optional groups
        /// by the model flags, so this comes first.
        /// </summary>
        public bool loadDeviceInfo()
        {
            // Values read before a failure stay in the cache even when false is returned.
            try
            {
                Get(RatioCommands.SerialNumber);
                Get(RatioCommands.FirmwareRevision);
                Get(RatioCommands.ModelInfo);
                Get(RatioCommands.ModelStrings);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// As CTxMDevice: skipped when loaded unless forced, up to three passes in Standard mode.
        /// </summary>
        public bool load(bool force = false)
        {
            if (configLoaded && !force) { return true; }
            // Each pass first switches to Standard mode. A failed pass may already have changed
            // part of the cache.
            for (int i = 0; i < 3; i++)
            {
                comManager.ChangeCommunicationModeTo(CommunicationMode.Standard);
                if (loadHelper())
                {
                    configLoaded = true;
                    return true;
                }
            }
            return false;
        }

        private bool loadHelper()
        {
            try
            {
                // The groups come from the cached ModelInfo. When it is null, every group is read,
                // including those the model may lack.
                ForEachCommand(new ReadStep(this), ratioConfiguration.ModelInfo);
                // Read on load but outside ForEachCommand, so it is never written to or read from
                // a file.
                Get(RatioCommands.TemporaryBurstString);
                // Runs only when every read above succeeded.
                ratioConfiguration.DefaultDistiFieldCalibration.Copy(ratioConfiguration.DistiFieldCalibration);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool ResetFactoryDefault()
        {
            // A successful reset makes the cache stale, so the whole configuration is read again.
            // That reload's result does not affect the return value.
            bool result = comManager.Get(Commons.FactoryDefault);
            if (result) { load(true); }
            return result;
        }

        public bool SetAsFactoryDefault()
        {
            bool result = true;
            // &= does not short-circuit, so the second write is sent even when the first fails.
            result &= comManager.Set(Commons.SetAsFactoryDefault1, new byte[] { 0x5e, 0x10, 0x00, 0x00 });
            result &= comManager.Set(Commons.SetAsFactoryDefault2, new byte[] { 0x5e, 0x1a, 0x5d, 0xef });
            return result;
        }

        /// <summary>
        /// What is done with each configuration command: read from the device, written to or read
        /// from a file.
        /// </summary>
        private interface IStep
        {
            void Run<T>(RatioCommand<T> command);
        }

        /// <summary>
        /// The configuration, command by command. The groups a model may lack are only taken when
        /// its flags have them; modelInfo null takes all (files).
        /// </summary>
        private static void ForEachCommand(IStep step, ModelInfo modelInfo)
        {
            // The order here is the order of the file lines and of the device reads.
            bool all = modelInfo == null;
            step.Run(RatioCommands.Emissivity);
            step.Run(RatioCommands.Slope);
            step.Run(RatioCommands.AverageTime);
            step.Run(RatioCommands.AverageMode);
            step.Run(RatioCommands.SmartAveragingThreshold);
            step.Run(RatioCommands.HoldMode);
            step.Run(RatioCommands.HoldTime);
            step.Run(RatioCommands.HoldThreshold);
            step.Run(RatioCommands.HoldHysteresis);
            step.Run(RatioCommands.TemperatureUnit);
            step.Run(RatioCommands.MultidropAddress);
            step.Run(RatioCommands.MainDisplaySource);
            step.Run(RatioCommands.ProcessSource);
            step.Run(RatioCommands.MaxAttenuation);
            step.Run(RatioCommands.MaxAttenuationMode);
            step.Run(RatioCommands.MaxAttenuationFixedValue);
            if (all || modelInfo.HasMinAttenuation())
            {
                step.Run(RatioCommands.MinAttenuation);
                step.Run(RatioCommands.MinAttenuationMode);
                step.Run(RatioCommands.MinAttenuationFixedValue);
            }
            if (all || modelInfo.HasOpticalSets())
                step.Run(RatioCommands.OpticalSet);
            if (all || modelInfo.HasDirtyWindow())
                step.Run(RatioCommands.DirtyWindowActive);
            step.Run(RatioCommands.Laser);
            step.Run(RatioCommands.BurstString);
            for (int i = 0; i < 2; i++)
            {
                step.Run(RatioCommands.OutputMode[i]);
                step.Run(RatioCommands.AnalogSource[i]);
                step.Run(RatioCommands.AnalogMinValue[i]);
                step.Run(RatioCommands.AnalogMaxValue[i]);
                step.Run(RatioCommands.AnalogTMin[i]);
                step.Run(RatioCommands.AnalogTMax[i]);
                step.Run(RatioCommands.AnalogFailSafeMinValue[i]);
                step.Run(RatioCommands.AnalogFailSafeMaxValue[i]);
                step.Run(RatioCommands.AnalogFailSafeMinRange[i]);
                step.Run(RatioCommands.AnalogFailSafeMaxRange[i]);
                step.Run(RatioCommands.AnalogFailSafeMinActive[i]);
                step.Run(RatioCommands.AnalogFailSafeMaxActive[i]);
                step.Run(RatioCommands.AlarmSource[i]);
                step.Run(RatioCommands.AlarmThreshold[i]);
                step.Run(RatioCommands.AlarmHysteresis[i]);
                step.Run(RatioCommands.AlarmOffValue[i]);
                step.Run(RatioCommands.AlarmOnValue[i]);
                step.Run(RatioCommands.AlarmNormally[i]);
                step.Run(RatioCommands.AlarmDifferenceMode[i]);
            }
            for (int i = 0; i < 3; i++)
            {
                step.Run(RatioCommands.IOPinFunction[i]);
                step.Run(RatioCommands.IOAlarmSource[i]);
                step.Run(RatioCommands.IOAlarmThreshold[i]);
                step.Run(RatioCommands.IOAlarmHysteresis[i]);
                step.Run(RatioCommands.IOPinValidLowThreshold[i]);
                step.Run(RatioCommands.IOPinValidLowHysteresis[i]);
                step.Run(RatioCommands.IOPinValidHighThreshold[i]);
                step.Run(RatioCommands.IOPinValidHighHysteresis[i]);
                step.Run(RatioCommands.IOPinHoldLoHiThreshold[i]);
                step.Run(RatioCommands.IOPinHoldLoHiHysteresis[i]);
                step.Run(RatioCommands.IOPinHoldHiLoThreshold[i]);
                step.Run(RatioCommands.IOPinHoldHiLoHysteresis[i]);
                step.Run(RatioCommands.IOPinHoldResetLowThreshold[i]);
                step.Run(RatioCommands.IOPinHoldResetLowHysteresis[i]);
                step.Run(RatioCommands.IOPinHoldResetHighThreshold[i]);
                step.Run(RatioCommands.IOPinHoldResetHighHysteresis[i]);
                step.Run(RatioCommands.IOPinAnalogSlopemVLow[i]);
                step.Run(RatioCommands.IOPinAnalogSlopemVHigh[i]);
                step.Run(RatioCommands.IOPinAnalogSlopeLow[i]);
                step.Run(RatioCommands.IOPinAnalogSlopeHigh[i]);
                step.Run(RatioCommands.IOPinAnalogEmissivitymVLow[i]);
                step.Run(RatioCommands.IOPinAnalogEmissivitymVHigh[i]);
                step.Run(RatioCommands.IOPinAnalogEmissivityLow[i]);
                step.Run(RatioCommands.IOPinAnalogEmissivityHigh[i]);
                if (all || modelInfo.HasUncommittedValue())
                {
                    step.Run(RatioCommands.IOPinUncommittedValuemVLow[i]);
                    step.Run(RatioCommands.IOPinUncommittedValuemVHigh[i]);
                    step.Run(RatioCommands.IOPinUncommittedValueLow[i]);
                    step.Run(RatioCommands.IOPinUncommittedValueHigh[i]);
                }
                if (all || modelInfo.HasIOLaser())
                {
                    step.Run(RatioCommands.IOPinLaserOnLowThreshold[i]);
                    step.Run(RatioCommands.IOPinLaserOnLowHysteresis[i]);
                    step.Run(RatioCommands.IOPinLaserOnHighThreshold[i]);
                    step.Run(RatioCommands.IOPinLaserOnHighHysteresis[i]);
                }
            }
            step.Run(RatioCommands.VisualAlarmSource);
            // Every Source value times eight entries, in the order of the enum.
            foreach (Source source in Enum.GetValues(typeof(Source)))
            {
                for (int i = 0; i < 8; i++)
                    step.Run(VisualAlarmEntryCommand(source, i));
            }
            step.Run(RatioCommands.UserFieldCalibrationRatioOffset);
            step.Run(RatioCommands.UserFieldCalibrationRatioGain);
            step.Run(RatioCommands.UserFieldCalibrationT1Offset);
            step.Run(RatioCommands.UserFieldCalibrationT1Gain);
            step.Run(RatioCommands.UserFieldCalibrationT2Offset);
            step.Run(RatioCommands.UserFieldCalibrationT2Gain);
            step.Run(RatioCommands.DistiFieldCalibrationRatioOffset);
            step.Run(RatioCommands.DistiFieldCalibrationRatioGain);
            step.Run(RatioCommands.DistiFieldCalibrationT1Offset);
            step.Run(RatioCommands.DistiFieldCalibrationT1Gain);
            step.Run(RatioCommands.DistiFieldCalibrationT2Offset);
            step.Run(RatioCommands.DistiFieldCalibrationT2Gain);
        }

        /// <summary>
        /// Each Get both reads and caches. The first exception ends the whole pass.
        /// </summary>
        private class ReadStep : IStep
        {
            private readonly RatioDevice device;

            public ReadStep(RatioDevice device)
            {
                this.device = device;
            }

            public void Run<T>(RatioCommand<T> command)
            {
                device.Get(command);
            }
        }
        #endregion

        #region File
        /// <summary>
        /// Written as CTxMDevice writes its file: under the de-DE culture, one "name=value" line
        /// per command, keyed by the command name. Enums and flags are written as numbers, block
        /// values (visual alarm entries, the burst string) as hex.
        /// </summary>
        public void SaveDeviceConfigurationToFile(StreamWriter writer)
        {
            CultureInfo backup = Thread.CurrentThread.CurrentCulture;
            // Under the German culture doubles are written with a decimal comma, e.g. 0.95 as
            // "0,95". The file loader switches to the same culture to read them.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("DE-de");
            writer.WriteLine("[File]");
            writer.WriteLine("FileRev=1.0");
            // Not read back by LoadDeviceConfigurationFromFile.
            writer.WriteLine("Date=" + DateTime.Now.ToString());
            writer.WriteLine("[Config]");
            ForEachCommand(new WriteFileStep(writer, ratioConfiguration), ratioConfiguration.ModelInfo);
            Thread.CurrentThread.CurrentCulture = backup;
        }

        /// <summary>
        /// Fills the given configuration only; nothing is sent to the device. Unknown keys are
        /// passed over, a value that does not parse ends the read with false.
        /// </summary>
        public static bool LoadDeviceConfigurationFromFile(StreamReader reader, RatioConfiguration configuration)
        {
            CultureInfo backup = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("DE-de");
            var lines = new Dictionary<string, string>();
            // The first line is always dropped unread. Section headers are skipped by the test
            // below.
            string line = reader.ReadLine();
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Contains("[")) { continue; }
                // A line with no '=' or with more than one is passed over. A repeated key keeps
                // its last value.
                string[] split = line.Split('=');
                if (split.Length == 2)
                    lines[split[0]] = split[1];
            }
            bool result = true;
            try
            {
                // Null model info takes every group. A key missing from the file leaves that value
                // as it was.
                ForEachCommand(new ReadFileStep(lines, configuration), null);
            }
            catch (Exception)
            {
                result = false;
            }
            Thread.CurrentThread.CurrentCulture = backup;
            return result;
        }

        /// <summary>
        /// Fills this device's cache from the file. Afterwards, Set without force skips every value
        /// equal to the file's, so writing them to the device needs force.
        /// </summary>
        public bool LoadDeviceConfigurationFromFile(StreamReader reader)
        {
            return LoadDeviceConfigurationFromFile(reader, ratioConfiguration);
        }

        private class WriteFileStep : IStep
        {
            private readonly StreamWriter writer;
            private readonly RatioConfiguration configuration;

            public WriteFileStep(StreamWriter writer, RatioConfiguration configuration)
            {
                this.writer = writer;
                this.configuration = configuration;
            }

            public void Run<T>(RatioCommand<T> command)
            {
                // Values never read stay null and get no line.
                object value = command.get(configuration);
                if (value == null)
                    return;
                string text;
                // Enums and bools are written as numbers (true is 1), doubles and bytes in the
                // current culture, and everything else as the hex of its converter bytes.
                if (value is Enum || value is bool)
                    text = Convert.ToInt32(value).ToString();
                else if (value is double || value is byte)
                    text = Convert.ToString(value);
                else
                    text = ByteUtil.BytesToHexString(command.command.converter.ToBytes((T)value));
                writer.WriteLine(command.command.name + "=" + text);
            }
        }

        private class ReadFileStep : IStep
        {
            private readonly Dictionary<string, string> lines;
            private readonly RatioConfiguration configuration;

            public ReadFileStep(Dictionary<string, string> lines, RatioConfiguration configuration)
            {
                this.lines = lines;
                this.configuration = configuration;
            }

            public void Run<T>(RatioCommand<T> command)
            {
                string text;
                if (!lines.TryGetValue(command.command.name, out text))
                    return;
                T value;
                // Any positive number reads as true. Doubles are parsed in the current culture, so
                // "0,95" under the German culture. Block values go back through the command's
                // converter.
                if (typeof(T).IsEnum)
                    value = EnumUtil.Get<T>(int.Parse(text));
                else if (typeof(T) == typeof(bool))
                    value = (T)(object)(int.Parse(text) > 0);
                else if (typeof(T) == typeof(double) || typeof(T) == typeof(byte))
                    value = (T)Convert.ChangeType(text, typeof(T));
                else
                    value = command.command.converter.FromBytes(ByteUtil.StringToHex(text));
                // Values are stored one by one, so a later parse error leaves the earlier ones
                // already changed.
                command.set(value, configuration);
            }
        }
        #endregion
    }
}
