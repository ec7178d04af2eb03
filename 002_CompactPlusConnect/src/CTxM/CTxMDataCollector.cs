using System;
using PyrometerCommunication;
using PyrometerCommunication.Com;
using PyrometerCommunication.CTxM;
using PyrometerCommunication.Devices;

namespace CompactPlusConnect.CTxM
{
    /// <summary>
    /// Reads a CTxM: the process, head and box temperatures.
    /// </summary>
    public class CTxMDataCollector : DataCollector
    {
        /// <summary>
        /// Only process, head and box; each must map in GetCommand.
        /// </summary>
        private static readonly GraphName[] graphNames = { GraphName.TProc, GraphName.THead, GraphName.TBox };

        private readonly CTxMDevice device;

        public CTxMDataCollector(State state, CTxMDevice device) : base(state)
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

        protected override byte GetBurstCode(GraphName graphName)
        {
            return GetCommand(graphName).cmd[0];
        }

        private static Command<double> GetCommand(GraphName graphName)
        {
            switch (graphName)
            {
                case GraphName.TProc: return CTxMDevice.TProc;
                case GraphName.THead: return CTxMDevice.THead;
                case GraphName.TBox: return CTxMDevice.TBox;
                default: throw new ArgumentException("No CTxM value: " + graphName);
            }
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

        protected override double ReadCurrentValue(GraphName graphName)
        {
            // A missing reply, or any result that is not a byte array, becomes a TimeoutException
            // naming the graph.
            return device.GetBytes(GetCommand(graphName).cmd, 2) is byte[] bytes
                ? DecodeValue(graphName, bytes)
                : throw new TimeoutException("No answer to " + graphName);
        }

        /// <summary>
        /// Object temperatures span the model's range, ambient ones the head's.
        /// </summary>
        public override DoublePair GetYaxesBoundaries_NoFahrenheitConvert(GraphType graphType)
        {
            // Ambient graphs use the head range; without model information all types fall back to
            // the CTxM snapshot defaults.
            ModelInfo info = device.ctxMConfiguration.ModelInfo;
            if (info != null && graphType == GraphType.ObjectTemperature)
                return new DoublePair(info.minTemp, info.maxTemp);
            if (info != null && graphType == GraphType.AmbientTemperature)
                return new DoublePair(info.minHeadTemp, info.maxHeadTemp);
            return DeviceTypes.Snapshots.Snapshot.GetDefaultBounds(DeviceType.CTxM)[graphType];
        }

        public override string GetProcessSource()
        {
            // A CTxM has no process source, so this is always empty.
            return "";
        }

        public override bool IsLaserOn()
        {
            return device.ctxMConfiguration.Laser;
        }

        public override void ToggleLaser(bool on)
        {
            device.SetLaser(on, true);
        }

        public override bool SmartRatioActive()
        {
            // No smart ratio on a CTxM: never active, never supported, and setting it does
            // nothing.
            return false;
        }

        public override bool SmartRatioSupported()
        {
            return false;
        }

        public override void SetSmartRatioActive(bool active)
        {
        }

        public override void OpenInformationForm()
        {
            using (var form = new InformationForm(state, device))
                form.ShowDialog();
        }

        public override void OpenParameterForm()
        {
            // Opens on the last used CTxM page and stores the page shown at closing, kept apart
            // from the CTRatio page.
            using (var form = new ParametersForm(state, state.Preferences.LastCTxMParameterPage, device))
            {
                form.ShowDialog();
                state.Preferences.LastCTxMParameterPage = form.SelectedTabControlIndex;
            }
        }

        public override void OpenLoopMaintenanceWindow()
        {
            // Uses the CTxM form, not the CTRatio LoopMaintenanceForm.
            using (var form = new CTxMLoopMaintenanceForm(state, device))
                form.ShowDialog();
        }
    }
}
