using System;
using PyrometerCommunication;
using PyrometerCommunication.Com;
using PyrometerCommunication.CTRatio;
using PyrometerCommunication.Devices;

namespace CompactPlusConnect.CTRatio
{
    /// <summary>
    /// Reads a CTRatio: process, ratio, wide and narrow band temperatures, head, box and
    /// attenuation.
    /// </summary>
    public class RatioDataCollector : DataCollector
    {
        /// <summary>
        /// Every name here must map in GetCommand, or burst coding and decoding throw
        /// ArgumentException.
        /// </summary>
        private static readonly GraphName[] graphNames = { GraphName.TProc, GraphName.TRatio, GraphName.TWB, GraphName.TNB, GraphName.THead, GraphName.TBox, GraphName.Attenuation };

        private readonly RatioDevice device;

        public RatioDataCollector(State state, RatioDevice device) : base(state)
        {
            this.device = device;
        }

        public override Device GetDevice() => device;
        public override bool IsReading => device.IsReading;
        public override bool IsOpen => device.IsOpen;

        public override GraphName[] GetMaxGraphNames()
        {
            return graphNames;
        }

        /// <summary>
        /// Wide band is read with T1 and narrow band with T2.
        /// </summary>
        private static Command<double> GetCommand(GraphName graphName)
        {
            switch (graphName)
            {
                case GraphName.TProc: return RatioDevice.TProc;
                case GraphName.TRatio: return RatioDevice.TRatio;
                case GraphName.TWB: return RatioDevice.T1;
                case GraphName.TNB: return RatioDevice.T2;
                case GraphName.THead: return RatioDevice.THead;
                case GraphName.TBox: return RatioDevice.TBox;
                case GraphName.Attenuation: return RatioDevice.Attenuation;
                default: throw new ArgumentException("No CTRatio value: " + graphName);
            }
        }

        protected override byte GetBurstCode(GraphName graphName)
        {
            // The burst code is the command's first byte.
            return GetCommand(graphName).cmd[0];
        }

        protected override bool SetTemporaryBurstString(byte[] burstString)
        {
            return device.SetTemporaryBurstString(burstString, true);
        }

        protected override bool SetBurstString(byte[] burstString)
        {
            return device.SetBurstString(burstString, true);
        }

        protected override void StartDevice(PyrometerCommunication.Com.CommunicationMode mode, OnNewBurst onNewBurst, OnException onException)
        {
            device.StartReading(mode, onNewBurst, onException);
        }

        public override void StopReading()
        {
            device.StopReading();
        }

        protected override double DecodeValue(GraphName graphName, byte[] bytes)
        {
            return GetCommand(graphName).converter.FromBytes(bytes);
        }

        /// <summary>
        /// Direct query outside the burst; every name not listed, including TBox, reads the box
        /// temperature.
        /// </summary>
        protected override double ReadCurrentValue(GraphName graphName)
        {
            switch (graphName)
            {
                case GraphName.TRatio: return device.GetTRatio();
                case GraphName.TWB: return device.GetT1();
                case GraphName.TNB: return device.GetT2();
                case GraphName.Attenuation: return device.GetAttenuation();
                case GraphName.TProc: return device.GetCurrentTemperature();
                case GraphName.THead: return device.GetTHead();
                default: return device.GetTBox();
            }
        }

        /// <summary>
        /// Object, wide and narrow band temperatures span the model's ranges; the rest keep the
        /// snapshot defaults of a CTRatio.
        /// </summary>
        public override DoublePair GetYaxesBoundaries_NoFahrenheitConvert(GraphType graphType)
        {
            // Without model information every graph type uses the CTRatio snapshot defaults.
            ModelInfo info = device.ratioConfiguration.ModelInfo;
            if (info != null && graphType == GraphType.ObjectTemperature)
                return new DoublePair(info.minTemp, info.maxTemp);
            if (info != null && graphType == GraphType.TopTemperature)
                return new DoublePair(info.minTopTemp, info.maxTopTemp);
            if (info != null && graphType == GraphType.BottomTemperature)
                return new DoublePair(info.minBottomTemp, info.maxBottomTemp);
            return DeviceTypes.Snapshots.Snapshot.GetDefaultBounds(DeviceType.CTRatio)[graphType];
        }

        public override string GetProcessSource()
        {
            ProcessSource source = device.ratioConfiguration.ProcessSource;
            // The key prefix is the full type name with its namespace, unlike the short name used
            // for the pin function keys; the source name is the fallback.
            return State.GetValue(State.GenStrings, typeof(ProcessSource) + "_" + source, source.ToString());
        }

        public override bool IsLaserOn()
        {
            return device.ratioConfiguration.Laser;
        }

        public override void ToggleLaser(bool on)
        {
            device.SetLaser(on, true);
        }

        public override bool SmartRatioActive()
        {
            // Smart ratio is the device's dirty window function.
            return device.ratioConfiguration.DirtyWindowActive;
        }

        public override bool SmartRatioSupported()
        {
            // Only a known model can report support; without model information it is off.
            return device.ratioConfiguration.ModelInfo != null && device.ratioConfiguration.ModelInfo.HasDirtyWindow();
        }

        public override void SetSmartRatioActive(bool active)
        {
            device.SetDirtyWindowActive(active, true);
        }

        public override void OpenInformationForm()
        {
            using (var form = new InformationForm(state, device))
                form.ShowDialog();
        }

        public override void OpenParameterForm()
        {
            // Opens on the last used page and stores the page shown at closing.
            using (var form = new ParametersForm(state, state.Preferences.LastCTRatioParameterPage, device))
            {
                form.ShowDialog();
                state.Preferences.LastCTRatioParameterPage = form.SelectedTabControlIndex;
            }
        }

        public override void OpenLoopMaintenanceWindow()
        {
            using (var form = new LoopMaintenanceForm(state, device))
                form.ShowDialog();
        }
    }
}
