// PLACEHOLDER (issue 8): a declaration of the CTRatio device with only the members CompactPlusConnect
// (002) calls, so that 002 compiles until RatioDevice is written (issue 9). Nothing here talks to a device.
using System;
using System.IO;
using System.IO.Ports;
using PyrometerCommunication.Com;
using PyrometerCommunication.Devices;

namespace PyrometerCommunication.CTRatio
{
    public class RatioDevice : Device
    {
        public static Command<double> TProc, TRatio, T1, T2, THead, TBox, Attenuation;
        public RatioConfiguration ratioConfiguration = new RatioConfiguration();
        public RatioDevice(SerialPort port) { throw new NotImplementedException(); }
        public bool IsReading => false;
        public bool IsOpen => false;
        public string PortName => null;
        public bool load(bool force = false) { throw new NotImplementedException(); }
        public bool loadDeviceInfo() { throw new NotImplementedException(); }
        public void RestartReading() { throw new NotImplementedException(); }
        public void Disconnect() { throw new NotImplementedException(); }
        public void Dispose() { throw new NotImplementedException(); }
        public DeviceInfo GetDeviceInfo() { throw new NotImplementedException(); }
        public DeviceType GetDeviceType() { return DeviceType.CTRatio; }
        public void SaveDeviceConfigurationToFile(StreamWriter writer) { throw new NotImplementedException(); }
        public bool LoadDeviceConfigurationFromFile(StreamReader reader) { throw new NotImplementedException(); }
        public static bool LoadDeviceConfigurationFromFile(StreamReader reader, RatioConfiguration configuration) { throw new NotImplementedException(); }
        public bool ResetFactoryDefault() { throw new NotImplementedException(); }
        public bool SetAsFactoryDefault() { throw new NotImplementedException(); }
        public double GetCurrentTemperature() { throw new NotImplementedException(); }
        public void StartReading(CommunicationMode mode, OnNewBurst onNewBurst, OnException onException) { throw new NotImplementedException(); }
        public void StopReading() { throw new NotImplementedException(); }
        public bool RecalcTables() { throw new NotImplementedException(); }
        public byte[] GetDirtyWindowTable(int block) { throw new NotImplementedException(); }
        public bool SetVisualAlarmEntry(Source source, int index, VisualAlarmEntry value, bool force = false) { throw new NotImplementedException(); }
        public double GetTRatio() { throw new NotImplementedException(); }
        public double GetT1() { throw new NotImplementedException(); }
        public double GetT2() { throw new NotImplementedException(); }
        public double GetTHead() { throw new NotImplementedException(); }
        public double GetTBox() { throw new NotImplementedException(); }
        public double GetAttenuation() { throw new NotImplementedException(); }
        public double GetUncommittedValue() { throw new NotImplementedException(); }
        public double GetEpsilonTopForDynamicSlope() { throw new NotImplementedException(); }
        public double GetEpsilonBottomForDynamicSlope() { throw new NotImplementedException(); }
        public bool GetDirtyWindowActive() { throw new NotImplementedException(); }
        public ModelInfo GetModelInfo() { throw new NotImplementedException(); }
        public byte[] GetADCCount4() { throw new NotImplementedException(); }
        public double GetLoopMaintenance1() { throw new NotImplementedException(); }
        public double GetLoopMaintenance2() { throw new NotImplementedException(); }
        public bool SetAverageMode(AverageMode value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAverageTime(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetEmissivity(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetHoldHysteresis(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetHoldMode(HoldMode value, bool force = false) { throw new NotImplementedException(); }
        public bool SetHoldThreshold(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetHoldTime(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetMainDisplaySource(Source value, bool force = false) { throw new NotImplementedException(); }
        public bool SetMaxAttenuation(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetMaxAttenuationFixedValue(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetMaxAttenuationMode(MaxAttenuationMode value, bool force = false) { throw new NotImplementedException(); }
        public bool SetMinAttenuation(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetMinAttenuationFixedValue(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetMinAttenuationMode(MaxAttenuationMode value, bool force = false) { throw new NotImplementedException(); }
        public bool SetMultidropAddress(byte value, bool force = false) { throw new NotImplementedException(); }
        public bool SetOpticalSet(byte value, bool force = false) { throw new NotImplementedException(); }
        public bool SetProcessSource(ProcessSource value, bool force = false) { throw new NotImplementedException(); }
        public bool SetSlope(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetSmartAveragingThreshold(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetTRefForDynamicSlope(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetTemperatureUnit(TemperatureUnit value, bool force = false) { throw new NotImplementedException(); }
        public bool SetUserFieldCalibrationRatioGain(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetUserFieldCalibrationRatioOffset(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetUserFieldCalibrationT1Gain(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetUserFieldCalibrationT1Offset(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetUserFieldCalibrationT2Gain(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetUserFieldCalibrationT2Offset(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetDistiFieldCalibrationRatioGain(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetDistiFieldCalibrationRatioOffset(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetDistiFieldCalibrationT1Gain(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetDistiFieldCalibrationT1Offset(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetDistiFieldCalibrationT2Gain(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetDistiFieldCalibrationT2Offset(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetVisualAlarmSource(Source value, bool force = false) { throw new NotImplementedException(); }
        public bool SetLaser(bool value, bool force = false) { throw new NotImplementedException(); }
        public bool SetDirtyWindowActive(bool value, bool force = false) { throw new NotImplementedException(); }
        public bool SetLoopMaintenance1(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetLoopMaintenance2(double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetTemporaryBurstString(byte[] value, bool force = false) { throw new NotImplementedException(); }
        public bool SetBurstString(byte[] value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAlarmDifferenceMode(int index, DifferenceMode value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAlarmHysteresis(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAlarmNormally(int index, Normally value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAlarmOffValue(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAlarmOnValue(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAlarmSource(int index, Source value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAlarmThreshold(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAnalogFailSafeMaxActive(int index, bool value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAnalogFailSafeMaxRange(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAnalogFailSafeMaxValue(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAnalogFailSafeMinActive(int index, bool value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAnalogFailSafeMinRange(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAnalogFailSafeMinValue(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAnalogMaxValue(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAnalogMinValue(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAnalogSource(int index, Source value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAnalogTMax(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetAnalogTMin(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetOutputMode(int index, OutputMode value, bool force = false) { throw new NotImplementedException(); }
        public bool SetDirtyWindowTable(int index, byte[] value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinFunction(int index, IOPinFunction value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOAlarmThreshold(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOAlarmHysteresis(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinValidLowThreshold(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinValidLowHysteresis(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinValidHighThreshold(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinValidHighHysteresis(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinHoldLoHiThreshold(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinHoldLoHiHysteresis(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinHoldHiLoThreshold(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinHoldHiLoHysteresis(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinHoldResetLowThreshold(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinHoldResetLowHysteresis(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinHoldResetHighThreshold(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinHoldResetHighHysteresis(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinLaserOnLowThreshold(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinLaserOnLowHysteresis(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinLaserOnHighThreshold(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinLaserOnHighHysteresis(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinAnalogSlopeLow(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinAnalogSlopeHigh(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinAnalogSlopemVLow(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinAnalogSlopemVHigh(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinAnalogEmissivityLow(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinAnalogEmissivityHigh(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinAnalogEmissivitymVLow(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinAnalogEmissivitymVHigh(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinUncommittedValueLow(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinUncommittedValueHigh(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinUncommittedValuemVLow(int index, double value, bool force = false) { throw new NotImplementedException(); }
        public bool SetIOPinUncommittedValuemVHigh(int index, double value, bool force = false) { throw new NotImplementedException(); }
    }
}
