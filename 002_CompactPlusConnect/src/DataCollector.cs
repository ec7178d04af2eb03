using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CompactPlusConnect.DeviceTypes.Snapshots;
using NLog;
using PyrometerCommunication.Devices;

namespace CompactPlusConnect
{
    /// <summary>
    /// Reads a device: starts and stops its burst or standard reading, decodes each burst frame
    /// (AA AA, then two bytes per graph in burst string order) into one ring buffer per graph that
    /// the main form copies into the diagram, and opens the device's windows.
    /// </summary>
    public abstract class DataCollector
    {
        public const int BUFFER_LENGTH = 10000;

        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected readonly State state;
        private readonly Stopwatch stopwatch = new Stopwatch();
        private GraphName[] burstGraphNames = new GraphName[0];
        private volatile int graphDataPosition;
        private TimeSpan lastBurst;
        private TimeSpan lastCycleTime;

        public Dictionary<GraphName, TimeValuePoint[]> GraphData { get; private set; } = new Dictionary<GraphName, TimeValuePoint[]>();
        public int GraphDataPosition => graphDataPosition;
        public int GraphDataLength => BUFFER_LENGTH;
        public int BufferLength => BUFFER_LENGTH;

        protected DataCollector(State state)
        {
            this.state = state;
        }

        public abstract Device GetDevice();
        public abstract bool IsReading { get; }
        public abstract bool IsOpen { get; }
        public string PortName => GetDevice().PortName;

        public DeviceType GetDeviceType()
        {
            return GetDevice().GetDeviceType();
        }

        /// <summary>
        /// The graphs this device type delivers, in burst string order.
        /// </summary>
        public abstract GraphName[] GetMaxGraphNames();

        /// <summary>
        /// The burst string command code of a graph.
        /// </summary>
        protected abstract byte GetBurstCode(GraphName graphName);
        protected abstract bool SetTemporaryBurstString(byte[] burstString);
        protected abstract bool SetBurstString(byte[] burstString);
        protected abstract void StartDevice(PyrometerCommunication.Com.CommunicationMode mode, PyrometerCommunication.Com.OnNewBurst onNewBurst, PyrometerCommunication.Com.OnException onException);
        protected abstract double DecodeValue(GraphName graphName, byte[] bytes);
        protected abstract double ReadCurrentValue(GraphName graphName);
        public abstract DoublePair GetYaxesBoundaries_NoFahrenheitConvert(GraphType graphType);

        public abstract string GetProcessSource();
        public abstract bool IsLaserOn();
        public abstract void ToggleLaser(bool on);
        public abstract bool SmartRatioActive();
        public abstract bool SmartRatioSupported();
        public abstract void SetSmartRatioActive(bool active);
        public abstract void OpenInformationForm();
        public abstract void OpenParameterForm();
        public abstract void OpenLoopMaintenanceWindow();

        /// <summary>
        /// Auto picks the mode from the diagram resolution (Preferences.GetUsedCommunicationMode);
        /// Standard and Burst are used as they are. The graphs are put into the temporary burst
        /// string, so each frame carries them in this order.
        /// </summary>
        public bool StartReading(CommunicationMode mode, GraphName[] graphNames)
        {
            try
            {
                PyrometerCommunication.Com.CommunicationMode used = mode == CommunicationMode.Auto
                    ? state.Preferences.GetUsedCommunicationMode(GetDeviceType())
                    : (PyrometerCommunication.Com.CommunicationMode)mode;
                StopReading();
                if (!SetTemporaryBurstString(BuildBurstString(graphNames)))
                    return false;
                burstGraphNames = graphNames.ToArray();
                var graphData = new Dictionary<GraphName, TimeValuePoint[]>();
                foreach (GraphName graphName in burstGraphNames)
                    graphData[graphName] = new TimeValuePoint[BUFFER_LENGTH];
                GraphData = graphData;
                graphDataPosition = 0;
                lastBurst = TimeSpan.Zero;
                stopwatch.Restart();
                StartDevice(used, OnBurst, OnException);
                return true;
            }
            catch (Exception e)
            {
                logger.Error(e, "StartReading");
                return false;
            }
        }

        public abstract void StopReading();

        /// <summary>
        /// Resumes a reading StartReading began; before that the device has no receiver for its
        /// frames.
        /// </summary>
        public void ContinueReading()
        {
            if (burstGraphNames.Length > 0)
                GetDevice().RestartReading();
        }

        public void Disconnect()
        {
            GetDevice().Disconnect();
        }

        /// <summary>
        /// Writes the graphs of this device type into the permanent burst string.
        /// </summary>
        public bool ConfigureBurstString()
        {
            return SetBurstString(BuildBurstString(GetMaxGraphNames()));
        }

        private byte[] BuildBurstString(GraphName[] graphNames)
        {
            byte[] burstString = new byte[20];
            for (int i = 0; i < graphNames.Length && i < burstString.Length; i++)
                burstString[i] = GetBurstCode(graphNames[i]);
            return burstString;
        }

        private void OnBurst(byte[] burst)
        {
            TimeSpan time = stopwatch.Elapsed;
            int position = graphDataPosition;
            for (int i = 0; i < burstGraphNames.Length && 2 + 2 * i + 1 < burst.Length; i++)
            {
                byte[] bytes = new byte[] { burst[2 + 2 * i], burst[3 + 2 * i] };
                GraphData[burstGraphNames[i]][position] = new TimeValuePoint(time, DecodeValue(burstGraphNames[i], bytes));
            }
            graphDataPosition = (position + 1) % BUFFER_LENGTH;
            lastCycleTime = time - lastBurst;
            lastBurst = time;
        }

        private void OnException(Exception e)
        {
            logger.Error(e, "Reading stopped");
            Form mainForm = state.MainForm;
            if (mainForm != null && mainForm.IsHandleCreated)
                mainForm.BeginInvoke((Action)state.HandleDeviceGotDisconnected);
        }

        public TimeSpan LastCycleTime()
        {
            return lastCycleTime;
        }

        public bool NeedFahrenheitConvert(GraphName graphName, bool fahrenheit)
        {
            return fahrenheit && graphName.GetGraphType().NeedFahrenheitConvert();
        }

        /// <summary>
        /// The latest value read of a graph, NaN before the first.
        /// </summary>
        public double GetCurrentValue(GraphName graphName)
        {
            TimeValuePoint[] points;
            if (!GraphData.TryGetValue(graphName, out points))
                return double.NaN;
            TimeValuePoint point = points[(graphDataPosition + BUFFER_LENGTH - 1) % BUFFER_LENGTH];
            return point == null ? double.NaN : point.value;
        }

        /// <summary>
        /// Asks the device for the value of each active graph; null when the device does not
        /// answer.
        /// </summary>
        public Pair<GraphName, double>[] ReadCurrentValues()
        {
            try
            {
                var activeGraphNames = state.Preferences.GetActiveGraphOptions().Keys;
                return GetMaxGraphNames().Where(activeGraphNames.Contains)
                    .Select(graphName => new Pair<GraphName, double>(graphName, ReadCurrentValue(graphName))).ToArray();
            }
            catch (Exception e)
            {
                logger.Error(e, "ReadCurrentValues");
                return null;
            }
        }

        private Snapshot GetBoundsSnapshot()
        {
            Snapshot snapshot = new Snapshot(state);
            foreach (GraphType graphType in Enum.GetValues(typeof(GraphType)))
                snapshot.BoundsOfGraphType[graphType] = GetYaxesBoundaries_NoFahrenheitConvert(graphType);
            return snapshot;
        }

        public YAxesBounds GetYAxesBoundaries()
        {
            return GetBoundsSnapshot().GetBounds();
        }

        public Pair<HashSet<string>, HashSet<string>> GetYAxesUnits()
        {
            return GetBoundsSnapshot().GetYAxesUnits(state);
        }

        /// <summary>
        /// Opens the floating window of a graph; at a first open it is placed at the given point
        /// (a Point on screen, or the control that was double-clicked).
        /// </summary>
        public void OpenTemperatureWindow(GraphOptions graphOptions, object location)
        {
            TemperatureWindowInformation info = state.Preferences.GetTemperatureWindowInformation(GetDeviceType(), graphOptions.Name);
            if (info.WindowLocation.IsEmpty)
            {
                if (location is Point)
                    info.WindowLocation = (Point)location;
                else if (location is Control)
                    info.WindowLocation = ((Control)location).PointToScreen(Point.Empty);
            }
            state.ShowFloatingTemperatureWindow(this, graphOptions);
        }
    }
}
