/*
 * Publishes device, alarm, calibration, merger, network and table notifications from the filter
 * graph to any subscriber, through public events and matching protected raise_ methods that other
 * parts of this partial class call. Each raise_ method reads the event's delegate into a local,
 * invokes it only if it is not null, and passes its arguments through unchanged, so raising an
 * event with no subscribers does nothing. raise_OnSendCalifileProgress is the one that returns a
 * value: it hands back the handler's bool, or false when nobody is subscribed. The four delegate
 * types at the top are declared at namespace level, so any class in DordeLio.FilterGraph can use
 * them.
 */
using System;

using System.Collections;
using System.Drawing;     // Bitmap
using System.Drawing.Imaging;

using System.Security.Cryptography;

using System.Runtime.InteropServices; // Marshal

using System.Security.Principal;

using Microsoft.Win32;    // Registry access

using System.Windows.Forms;

using DordeLio.Ethernet;

using ImagerRemoteDevice;

using DordeLio;

namespace DordeLio.FilterGraph
{
	#region Events

    /// <summary>
    /// Handler is given the current firmware path and returns a string in its place.
    /// </summary>
    public delegate String OnSelectFirmwareFileEventHandler(String currentFirmwarePath);
    /// <summary>
    /// Reports firmware transfer progress as a single int.
    /// </summary>
    public delegate void OnFirmwarePartProgressEventHandler(int progress);

    /// <summary>
    /// Carries a CPU id string and an int timeout.
    /// </summary>
    public delegate void OnPhaseCaliDataDownloadedEventHandler(string cpuId, int timeout);

    /// <summary>
    /// Carries the device id with total and received counts, so a subscriber can compute progress
    /// as nReceived / nTotal.
    /// </summary>
    public delegate void OnReceivedCaliDataEventHandler(ushort deviceId, uint nTotal, uint nReceived);

	#endregion

	/// <summary>
	/// Summary description for DordeLioFilterGraph.
	/// </summary>
	public partial class TDordeLioFilterGraph : IDisposable
	{

        /// <summary>
        /// Delphi declarations
        /// </summary>

#region Delphi Declarations

#region Events
        public event OnTempPickerExEventHandler2 OnTempPickerEx;
        /// <summary>
        /// OnHotspot and OnColdspot share OnSpotMoveEventHandler, so one handler method can
        /// subscribe to both and gets the device id plus an x, y position.
        /// </summary>
        public event OnSpotMoveEventHandler OnHotspot;
        public event OnSpotMoveEventHandler OnColdspot;
        public event OnAlarmEventHandler OnAlarm;
        public event OnTriggerEventHandler OnTrigger;
        /// <summary>
        /// OnTriggerMainApp carries only an event number and the invert flag, whereas OnTrigger
        /// carries the full alarm detail (spots, alarm state, maximum temperature).
        /// </summary>
        public event OnTriggerEventHandler2 OnTriggerMainApp;
        public event OnSnapshotEventHandler2 OnSnapshot;
        public event OnReadCaliDataFromDeviceProgressEventHandler OnReadCaliDataFromDeviceProgress;
        public event OnPIFInEventHandler OnPIFAI;
        public event OnPIFInEventHandler OnPIFDI;

        public event OnDeviceKeyEventHandler OnDeviceKey;

        public event OnIneptUSBServerEventHandler OnIneptUSBServer;

        /// <summary>
        /// OnDebugText and OnDebugCommand share one delegate type; the bool passed along with the
        /// text is named sent.
        /// </summary>
        public event OnDebugTextEventHandler2 OnDebugText;
        public event OnDebugTextEventHandler2 OnDebugCommand;

        public event OnMergerAlarmEventHandler OnMergerAlarm;
        public event EventHandler OnMergerNewFileCommand;
        /// <summary>
        /// This event's delegate type is nested in TDordeLioMerger, so its signature is defined by
        /// that class.
        /// </summary>
        public event DordeLio.Merger.TDordeLioMerger.OnMergedDeviceChangedEventHandler OnMergedDeviceChanged;
        public event OnNewRawFileStateEventHandler OnNewRawFileState;
        public event EventHandler OnEthernetDeviceBroken;
        public event EventHandler OnEthernetDeviceConnected;
        public event OnReconnectStateEventHandler OnEthernetDeviceReconnectState;
        public event EventHandler OnRemoteDeviceBroken;
        public event EventHandler OnRemoteDeviceConnected;
        public event ImagerRemoteDevice.OnPingEventHandler OnPing;
        public event EventHandler OnPingReady;

        /// <summary>
        /// These two events use delegate types nested in ImagerRemoteDevice.Device, so their
        /// signatures are defined by that type.
        /// </summary>
        public event ImagerRemoteDevice.Device.OnSendCalifileProgressEventHandler OnSendCalifileProgress;
        public event ImagerRemoteDevice.Device.OnSendCalifileReadyEventHandler OnSendCalifileReady;

        /// <summary>
        /// The four table events share OnEnergyTableEventHandler2, so a single handler method can
        /// serve several of them.
        /// </summary>
        public event OnEnergyTableEventHandler2 OnEnergyTable;
        public event OnEnergyTableEventHandler2 OnPrimaryTable;

        public event OnEnergyTableEventHandler2 OnNormTable;

        public event OnEnergyTableEventHandler2 OnPrimaryNormalizedTable;

        public event OnSamplePointTableEventHandler2 OnSamplePointTable;

        /// <summary>
        /// OnNewNMEAString and OnNormtableFileNotFound share a string-only delegate type.
        /// </summary>
        public event OnStringEventHandler2 OnNewNMEAString;
        public event OnStringEventHandler2 OnNormtableFileNotFound;

        public event OnCheckAsyncOperationsEventHandler OnCheckAsyncOperations;

        protected void raise_OnTempPickerEx(ushort deviceId, float[] val)
        {
            // The event is read once into a local so that a subscriber removed on another thread
            // between the null check and the call cannot cause a NullReferenceException; every
            // raise_ method below uses the same pattern.
            OnTempPickerExEventHandler2 handler = OnTempPickerEx;
            if (handler != null)
                handler(deviceId, val);
        }

        protected void raise_OnHotspot(ushort deviceId, int x, int y)
        {
            OnSpotMoveEventHandler handler = OnHotspot;
            if (handler != null)
                handler(deviceId, x, y);
        }

        protected void raise_OnColdspot(ushort deviceId, int x, int y)
        {
            OnSpotMoveEventHandler handler = OnColdspot;
            if (handler != null)
                handler(deviceId, x, y);
        }

        /// <summary>
        /// The alarm state and maximum temperature are forwarded as given; nothing here compares or
        /// validates them.
        /// </summary>
        protected void raise_OnAlarm(ushort deviceId, int hotSpot, int coldSpot, AlarmState oldState, float currentMaxTemp)
        {
            OnAlarmEventHandler handler = OnAlarm;
            if (handler != null)
                handler(deviceId, hotSpot, coldSpot, oldState, currentMaxTemp);
        }

        /// <summary>
        /// All eight arguments pass straight through in the same order as the OnTriggerEventHandler
        /// signature.
        /// </summary>
        protected void raise_OnTrigger(ushort deviceId, TEventGrabberMode eventMode, int hotSpot, int coldSpot, bool hasHotspot, AlarmState alarmState, float maxTemp, bool invertAlarmStatus)
        {
            OnTriggerEventHandler handler = OnTrigger;
            if (handler != null)
                handler(deviceId, eventMode, hotSpot, coldSpot, hasHotspot, alarmState, maxTemp, invertAlarmStatus);
        }

        protected void raise_OnTriggerMainApp(ushort deviceId, int event_no, bool invertAlarmStatus)
        {
            OnTriggerEventHandler2 handler = OnTriggerMainApp;
            if (handler != null)
                handler(deviceId, event_no, invertAlarmStatus);
        }

        protected void raise_OnSnapshot(ushort deviceId, SnapshotData snapshot)
        {
            OnSnapshotEventHandler2 handler = OnSnapshot;
            if (handler != null)
                handler(deviceId, snapshot);
        }

        protected void raise_OnReadCaliDataFromDeviceProgress(ushort deviceId, uint nrRead, uint nrTotal, uint callBackCount)
        {
            OnReadCaliDataFromDeviceProgressEventHandler handler = OnReadCaliDataFromDeviceProgress;
            if (handler != null)
                handler(deviceId, nrRead, nrTotal, callBackCount);
        }

        /// <summary>
        /// OnPIFAI and OnPIFDI share OnPIFInEventHandler and pass the same arguments (device id,
        /// bool value, sub id), so subscribers tell them apart only by which event fired.
        /// </summary>
        protected void raise_OnPIFAI(ushort deviceId, bool value, short subId)
        {
            OnPIFInEventHandler handler = OnPIFAI;
            if (handler != null)
                handler(deviceId, value, subId);
        }

        protected void raise_OnPIFDI(ushort deviceId, bool value, short subId)
        {
            OnPIFInEventHandler handler = OnPIFDI;
            if (handler != null)
                handler(deviceId, value, subId);
        }

        protected void raise_OnDeviceKey(ushort deviceId, TDeviceKeys deviceKeyState)
        {
            OnDeviceKeyEventHandler handler = OnDeviceKey;
            if (handler != null)
                handler(deviceId, deviceKeyState);
        }

        /// <summary>
        /// The ArrayList is a reference type, so handlers receive the caller's own list instance,
        /// and any change a handler makes is visible to the caller.
        /// </summary>
        protected void raise_OnIneptUSBServer(System.Collections.ArrayList newDevices)
        {
            OnIneptUSBServerEventHandler handler = OnIneptUSBServer;
            if (handler != null)
                handler(newDevices);
        }

        protected void raise_OnDebugText(String txt, bool sent)
        {
            OnDebugTextEventHandler2 handler = OnDebugText;
            if (handler != null)
                handler(txt, sent);
        }

        protected void raise_OnDebugCommand(String txt, bool sent)
        {
            OnDebugTextEventHandler2 handler = OnDebugCommand;
            if (handler != null)
                handler(txt, sent);
        }

        protected void raise_OnMergerAlarm(bool alarm)
        {
            OnMergerAlarmEventHandler handler = OnMergerAlarm;
            if (handler != null)
                handler(alarm);
        }

        /// <summary>
        /// Sender and args are forwarded unchanged, so subscribers see whatever sender the caller
        /// supplied, which need not be this graph.
        /// </summary>
        protected void raise_OnMergerNewFileCommand(object sender, EventArgs e)
        {
            EventHandler handler = OnMergerNewFileCommand;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnMergedDeviceChanged()
        {
            DordeLio.Merger.TDordeLioMerger.OnMergedDeviceChangedEventHandler handler = OnMergedDeviceChanged;
            if (handler != null)
                handler();
        }

        /// <summary>
        /// Like the other EventHandler-based raise_ methods, this one forwards sender and args
        /// without substituting this.
        /// </summary>
        protected void raise_OnEthernetDeviceBroken(object sender, EventArgs e)
        {
            EventHandler handler = OnEthernetDeviceBroken;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnEthernetDeviceConnected(object sender, EventArgs e)
        {
            EventHandler handler = OnEthernetDeviceConnected;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnEthernetDeviceReconnectState(ReconnectState state)
        {
            OnReconnectStateEventHandler handler = OnEthernetDeviceReconnectState;
            if (handler != null)
                handler(state);
        }

        protected void raise_OnRemoteDeviceBroken(object sender, EventArgs e)
        {
            EventHandler handler = OnRemoteDeviceBroken;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnRemoteDeviceConnected(object sender, EventArgs e)
        {
            EventHandler handler = OnRemoteDeviceConnected;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnPingReady(object sender, EventArgs e)
        {
            EventHandler handler = OnPingReady;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// With several subscribers, a multicast delegate returns the result of the last handler
        /// invoked, so earlier handlers' bool results are discarded.
        /// </summary>
        protected bool raise_OnSendCalifileProgress(int progress)
        {
            ImagerRemoteDevice.Device.OnSendCalifileProgressEventHandler handler = OnSendCalifileProgress;
            if (handler != null)
                return handler(progress);
            // With no subscriber the method reports false, so callers get a defined result even
            // when nobody listens.
            return false;
        }

        protected void raise_OnSendCalifileReady(bool success)
        {
            ImagerRemoteDevice.Device.OnSendCalifileReadyEventHandler handler = OnSendCalifileReady;
            if (handler != null)
                handler(success);
        }

        /// <summary>
        /// Unlike most raise_ methods, the table methods take the table first and the device id
        /// second, matching OnEnergyTableEventHandler2.
        /// </summary>
        protected void raise_OnEnergyTable(float[] energyTable, ushort deviceId)
        {
            OnEnergyTableEventHandler2 handler = OnEnergyTable;
            if (handler != null)
                handler(energyTable, deviceId);
        }

        protected void raise_OnPrimaryTable(float[] energyTable, ushort deviceId)
        {
            OnEnergyTableEventHandler2 handler = OnPrimaryTable;
            if (handler != null)
                handler(energyTable, deviceId);
        }

        protected void raise_OnNormTable(float[] energyTable, ushort deviceId)
        {
            OnEnergyTableEventHandler2 handler = OnNormTable;
            if (handler != null)
                handler(energyTable, deviceId);
        }

        protected void raise_OnPrimaryNormalizedTable(float[] energyTable, ushort deviceId)
        {
            OnEnergyTableEventHandler2 handler = OnPrimaryNormalizedTable;
            if (handler != null)
                handler(energyTable, deviceId);
        }

        /// <summary>
        /// The sample point table is raised without a device id, so subscribers cannot tell from
        /// the arguments which device it belongs to.
        /// </summary>
        protected void raise_OnSamplePointTable(ETSample[] samplePointTable)
        {
            OnSamplePointTableEventHandler2 handler = OnSamplePointTable;
            if (handler != null)
                handler(samplePointTable);
        }

        protected void raise_OnNewNMEAString(String value)
        {
            OnStringEventHandler2 handler = OnNewNMEAString;
            if (handler != null)
                handler(value);
        }

        /// <summary>
        /// Only the file name is passed; the caller decides what counts as not found.
        /// </summary>
        protected void raise_OnNormtableFileNotFound(String filename)
        {
            OnStringEventHandler2 handler = OnNormtableFileNotFound;
            if (handler != null)
                handler(filename);
        }

#endregion

#endregion // Delphi declarations

	}
}
