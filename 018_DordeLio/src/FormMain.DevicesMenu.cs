/*
 * Carries callbacks from the imaging graph, PIF inputs, device keys and debug sources onto the
 * form's UI thread, and builds the Devices menu. Most handlers pack their arguments into an object
 * array and queue a matching Invoke* method with BeginInvoke; that method then updates a tool
 * window only if the window exists. The Devices menu is rebuilt by clearing every item after
 * RunTimeDevicesIndex and then appending local, Ethernet, remote or merged devices. Ethernet
 * discovery can run on a worker thread that later replaces a placeholder item whose index is kept
 * in RunTimeEthernetDevicesIndex. Reconnect policy, the remote-device MRU list and merger setup
 * are handled here too, and several of these paths clear DeviceMenuPopulated after a change to the
 * listed devices.
 */
using Microsoft.Win32;
using System;
using System.Text;
using System.Xml.Serialization;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Management;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Linq;

namespace DordeLio
{
  public partial class FormMain : Form
  {
    #region PIF globals
    /// <summary>
    /// Looks up the configured mode of analog PIF channel PifChn, which indexes Channel directly
    /// and so must lie inside that array. Each mode queues its handler only while the imager graph
    /// is in a matching state. Otherwise, and for any mode not listed, the event is dropped.
    /// </summary>
    private void OnPIFAI(
      ushort ImgIndex,
      [MarshalAs(UnmanagedType.U1)] bool State,
      short PifChn)
    {
      var noneOrPifState = Conf.Settings.PIF.In.Channel[PifChn].Mode;
      switch (noneOrPifState)
      {
        case DordeLio.ConfigConf.PifInMode.RecControl:
          if (ImagerFG.IsPreviewingOrCapturing)
          {
            var @params = new object[] { ImgIndex, State };
            BeginInvoke(new FilterGraph.OnPIFInDigEventHandler(SetRecordingByPIF2), @params);
          }
          break;
        case DordeLio.ConfigConf.PifInMode.LinescannerControl:
          // Linescanner triggers pass only when State is true, InitialBlackoutTimer is zero and
          // AfterInit is false, so an inactive level or either of those flags blocks the trigger.
          if ((ImagerFG.IsPreviewingOrCapturing || ImagerFG.IsPlaying) && State && InitialBlackoutTimer == 0 && !AfterInit)
          {
            var @params = new object[] { ImgIndex, State };
            BeginInvoke(new FilterGraph.OnPIFInDigEventHandler(TriggerLinescannerByPIF2), @params);
          }
          break;
        case DordeLio.ConfigConf.PifInMode.SwitchTempRange:
          // Temperature-range switching needs IsPreviewing alone, so unlike recording control it
          // is ignored while capturing or playing.
          if (ImagerFG.IsPreviewing)
          {
            var @params = new object[] { ImgIndex, State };
            BeginInvoke(new FilterGraph.OnPIFInDigEventHandler(SwitchTempRangeByPIF2), @params);
          }
          break;
      }
    }

    /// <summary>
    /// Does the same dispatch as OnPIFAI, but reads the digital-input channel configuration under
    /// InDig.
    /// </summary>
    private void OnPIFDI(
      ushort ImgIndex,
      [MarshalAs(UnmanagedType.U1)] bool State,
      short PifChn)
    {
      var noneOrPifState = Conf.Settings.PIF.InDig.Channel[PifChn].Mode;
      switch (noneOrPifState)
      {
        case DordeLio.ConfigConf.PifInDigitalMode.RecControl:
          if (ImagerFG.IsPreviewingOrCapturing)
          {
            var @params = new object[] { ImgIndex, State };
            BeginInvoke(new FilterGraph.OnPIFInDigEventHandler(SetRecordingByPIF2), @params);
          }
          break;
        case DordeLio.ConfigConf.PifInDigitalMode.LinescannerControl:
          // Differs from the analog path by also requiring that no dialog is visible
          // (DialogVisible false).
          if ((ImagerFG.IsPreviewingOrCapturing || ImagerFG.IsPlaying) && State && InitialBlackoutTimer == 0 && !AfterInit && !DialogVisible)
          {
            var @params = new object[] { ImgIndex, State };
            BeginInvoke(new FilterGraph.OnPIFInDigEventHandler(TriggerLinescannerByPIF2), @params);
          }
          break;
        case DordeLio.ConfigConf.PifInDigitalMode.SwitchTempRange:
          if (ImagerFG.IsPreviewing)
          {
            var @params = new object[] { ImgIndex, State };
            BeginInvoke(new FilterGraph.OnPIFInDigEventHandler(SwitchTempRangeByPIF2), @params);
          }
          break;
      }
    }
    #endregion

    #region TDeviceKeys globals

    /// <summary>
    /// The cast keeps the numeric value, so TDeviceKeys and DevKeys must agree value by value for
    /// the keys to map correctly.
    /// </summary>
    private void OnDeviceKey(
      ushort ImgIndex,
      TDeviceKeys Keys)
    {
      object[] @params = { (ToolIRSightKeys.DevKeys)Keys };
      BeginInvoke(new DeviceKeysEventHandler(InvokeOnDeviceKey), @params);
    }

    /// <summary>
    /// Runs on the UI thread through BeginInvoke and hands the key state to the keys tool window.
    /// </summary>
    private void InvokeOnDeviceKey(ToolIRSightKeys.DevKeys Keys)
    {
      toolKeys.DeviceKeys = Keys;
    }
    #endregion

    #region OnIneptUSBServer
    private void OnIneptUSBServer(ArrayList DeviceList)
    {
      object[] @params = { DeviceList };
      BeginInvoke(new FilterGraph.OnIneptUSBServerEventHandler(InvokeOnIneptUSBServer), @params);
    }

    /// <summary>
    /// Warns only when no list is stored yet or the count differs from the stored list, so a repeat
    /// with the same number of devices shows nothing, even if the entries changed. The new list is
    /// stored before the message is built.
    /// </summary>
    private void InvokeOnIneptUSBServer(ArrayList DeviceList)
    {
      ArrayList devs;
      if ((devs = IneptDeviceList) == null || devs.Count != DeviceList.Count)
      {
        IneptDeviceList = DeviceList;
        var enu = DeviceList.GetEnumerator();
        if (enu != null)
        {
          var str = "";
          // Each entry is prefixed with " \n", so entries "A" and "B" give " \nA \nB", and a final
          // " \n" is added before the resource text is formatted. An empty list leaves str empty,
          // so no box is shown but the list is still stored.
          if (enu.MoveNext())
            do
              str += " \n" + enu.Current;
            while (enu.MoveNext());
          if (str.Length > 0)
            MessageBox.Show(string.Format(rm.GetString("Str_IneptUSBServer"), str + " \n"),
              rm.GetString("Str_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
      }
    }
    #endregion

    #region DebugTool

    /// <summary>
    /// Expands the text returned by Program.GetStackTraceText into one debug report per line. A null result
    /// reports nothing.
    /// </summary>
    private void ReportLogStack(int index, int count)
    {
      string lines;
      if ((lines = Program.GetStackTraceText(index, count)) != null)
      {
        // Each line goes to Report with an empty argument array, so the line itself serves as the
        // string.Format format.
        var array = lines.Split('\n');
        if (array != null)
          for (var i = 0; i < array.Length; i++)
          {
            object[] args = { };
            Report(array[i], args);
          }
      }
    }

    /// <summary>
    /// Report sends DeleteOldText as false, and ReportAppend below sends it as true.
    /// </summary>
    private void Report(string format, params object[] args)
    {
      OnDebugText(string.Format(format, args), false);
    }

    private void ReportAppend(string format, params object[] args)
    {
      OnDebugText(string.Format(format, args), true);
    }

    /// <summary>
    /// Unlike OnDebugText, this ignores AllowDebugTexts and always queues through BeginInvoke, even
    /// on the UI thread. The timestamp is taken at the call, not when the queued call runs.
    /// </summary>
    private void OnDebugCommand(string str, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText)
    {
      if (!IsClosing)
      {
        object[] @params = { str, DeleteOldText, DateTime.Now };
        BeginInvoke(new FilterGraph.OnDebugTextTimeEventHandler(InvokeOnDebugText), @params);
      }
    }

    /// <summary>
    /// Off the UI thread the text is queued with a timestamp from now. On the UI thread it is
    /// handled at once, so its order relative to other UI work is kept.
    /// </summary>
    private void OnDebugText(string str, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText)
    {
      if (AllowDebugTexts && !IsClosing)
      {
        if (InvokeRequired)
        {
          object[] @params = { str, DeleteOldText, DateTime.Now };
          BeginInvoke(new FilterGraph.OnDebugTextTimeEventHandler(InvokeOnDebugText), @params);
        }
        else
        {
          var time = DateTime.Now;
          InvokeOnDebugText(str, DeleteOldText, time);
        }
      }
    }

    private void InvokeOnDebugText(string str, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText, DateTime time)
    {
      TimeSpan interval;
      // Texts starting with "#EP#" go only to the event-protocol log, and only when
      // EventProtocolDebug is set. They never reach the debug report window.
      if (str.StartsWith("#EP#"))
      {
        if (EventProtocolDebug != null)
          LogDebugText(str, time);
      }
      else
      {
        ToolDebugReport tot;
        if ((tot = toolDebugReport) != null && IsDebug)
        {
          // With report time ticked and DeleteOldText false, the text gets two five-digit
          // millisecond prefixes: time since dtStart and time since the last stamped line.
          // Example: dtStart at 0, dtLast at 1200 ms and the call at 1250 ms give "01250 00050
          // text". Only stamped lines move dtLast forward.
          if (!DeleteOldText && tot.checkBoxReportTime.Checked)
          {
            var interval2 = time - dtLast;
            interval = time - dtStart;
            str = string.Format("{0:D5} {1:D5} {2}", (int)interval.TotalMilliseconds,
              (int)interval2.TotalMilliseconds, str);
            dtLast = time;
          }
          toolDebugReport.DebugText(str, DeleteOldText);
        }
      }
    }

    /// <summary>
    /// Off the UI thread this queues a call to itself through BeginInvoke. On the UI thread it
    /// forwards the line to the measuring form only while a dialog is visible and that form exists.
    /// </summary>
    private void OnSerialReport(string str, [MarshalAs(UnmanagedType.U1)] bool Tx)
    {
      if (InvokeRequired)
      {
        object[] @params = { str, Tx };
        BeginInvoke(new FormIPC.OnDebugTextEventHandler2(OnSerialReport), @params);
      }
      else if (DialogVisible)
      {
        FormMeasuring frm2;
        if ((frm2 = formMeasuring) != null)
          frm2.SerialReportText(str, Tx);
      }
    }

    /// <summary>
    /// Sets the flag straight on the FormIPC instance, without marshalling, on whatever thread
    /// calls it. Nothing happens if that form does not exist.
    /// </summary>
    private void OnReportSerialChanged([MarshalAs(UnmanagedType.U1)] bool Report)
    {
      FormIPC frm2;
      if ((frm2 = formExtComm) != null)
        frm2.DoReportSerial = Report;
    }
    #endregion

    #region  M_Tools

    /// <summary>
    /// The table callbacks do nothing unless IsDebug is set. The array reference is queued, not a
    /// copy, so the UI thread sees the same array object the caller passed.
    /// </summary>
    private void OnEnergyTable(
      float[] Tab,
      ushort zeroIndex)
    {
      if (IsDebug)
      {
        object[] @params = { Tab, zeroIndex };
        BeginInvoke(new FilterGraph.OnEnergyTableEventHandler2(InvokeOnEnergyTable), @params);
      }
    }

    /// <summary>
    /// Runs on the UI thread and hands the energy table to the temperature-table tool, if it is
    /// open.
    /// </summary>
    private void InvokeOnEnergyTable(
      float[] Tab,
      ushort zeroIndex)
    {
      ToolTempTable tot;
      if ((tot = toolTempTable) != null)
        tot.SetEnergyTable(Tab, zeroIndex);
    }

    /// <summary>
    /// Same pattern as OnEnergyTable, but for the primary table.
    /// </summary>
    private void OnPrimaryTable(
      float[] Tab,
      ushort zeroIndex)
    {
      if (IsDebug)
      {
        object[] @params = { Tab, zeroIndex };
        BeginInvoke(new FilterGraph.OnEnergyTableEventHandler2(InvokeOnPrimaryTable), @params);
      }
    }

    private void InvokeOnPrimaryTable(
      float[] Tab,
      ushort zeroIndex)
    {
      ToolTempTable tot;
      if ((tot = toolTempTable) != null)
        tot.SetPrimaryTable(Tab, zeroIndex);
    }

    /// <summary>
    /// Same pattern as OnEnergyTable, but for the norm table.
    /// </summary>
    private void OnNormTable(
      float[] Tab,
      ushort zeroIndex)
    {
      if (IsDebug)
      {
        object[] @params = { Tab, zeroIndex };
        BeginInvoke(new FilterGraph.OnEnergyTableEventHandler2(InvokeOnNormTable), @params);
      }
    }

    private void InvokeOnNormTable(
      float[] Tab,
      ushort zeroIndex)
    {
      ToolTempTable tot;
      if ((tot = toolTempTable) != null)
        tot.SetNormTable(Tab, zeroIndex);
    }

    /// <summary>
    /// Same pattern as OnEnergyTable, but for the primary normalized table.
    /// </summary>
    private void OnPrimaryNormalizedTable(
      float[] Tab,
      ushort zeroIndex)
    {
      if (IsDebug)
      {
        object[] @params = { Tab, zeroIndex };
        BeginInvoke(new FilterGraph.OnEnergyTableEventHandler2(InvokeOnPrimaryNormalizedTable), @params);
      }
    }

    private void InvokeOnPrimaryNormalizedTable(
      float[] Tab,
      ushort zeroIndex)
    {
      ToolTempTable tot;
      if ((tot = toolTempTable) != null)
        tot.SetPrimaryNormalizedTable(Tab, zeroIndex);
    }

    /// <summary>
    /// Queues the sample points for the temperature-table tool, in debug mode only.
    /// </summary>
    private void OnSamplePointTable(FilterGraph.ETSample[] Tab)
    {
      if (IsDebug)
      {
        object[] @params = { Tab };
        BeginInvoke(new FilterGraph.OnSamplePointTableEventHandler2(InvokeOnSamplePointTable), @params);
      }
    }

    private void InvokeOnSamplePointTable(
      FilterGraph.ETSample[] Tab)
    {
      ToolTempTable tot;
      if ((tot = toolTempTable) != null)
        tot.SetOnSamplePointTable(Tab);
    }

    #endregion

    #region Menue  

    /// <summary>
    /// Removes every Tools item at or after RunTimeOptionsIndex and keeps the fixed items before
    /// it. With 8 items and index 5, three items are removed.
    /// </summary>
    private void MakeMenuOptions()
    {
      ToolStripItemCollection dropDown;
      var index = RunTimeOptionsIndex;
      if ((dropDown = MenuItem_Tools.DropDown.Items).Count > index)
        do
          dropDown.RemoveAt(index);
        while (dropDown.Count > index);
    }

    /// <summary>
    /// Viewer instances skip this. Otherwise it marks the menu populated, resets NumVCapDevices to
    /// zero and rebuilds every item after the fixed ones.
    /// </summary>
    private void AddDevicesToMenu([MarshalAs(UnmanagedType.U1)] bool SynchronouslySeekingForEthernetDevices)
    {
      if (!IsViewerInstance)
      {
        DeviceMenuPopulated = true;
        ImagerFG.NumVCapDevices = 0;
        var dropDown = MenuItem_Devices.DropDown.Items;
        if (dropDown.Count == -1)
          Program.ShowError(rm, "Err_CleaningDeviceMenu");
        else
        {
          if (dropDown.Count > RunTimeDevicesIndex)
            do
              dropDown.RemoveAt(RunTimeDevicesIndex);
            while (dropDown.Count > RunTimeDevicesIndex);
          // Without merging, the Ethernet and debug settings are copied to ImagerFG before
          // EnumVideoDevices is called below.
          if (!Conf.Merging.Available)
          {
            ImagerFG.ReportHID = Appl.Debug.Report.ReportHID;
            ImagerFG.EthernetPort = Appl.EthernetDev.Port;
            ImagerFG.EthernetUDPBufferSize = Appl.EthernetDev.UDPBufferSize;
            ImagerFG.EthernetDropIncompleteFrames = Appl.EthernetDev.DropIncompleteFrames ? 1 : 0;
            ImagerFG.FakeSerial = new FakeSN(Appl.Debug.ReplaceSN);
            Thread th;

            // With a synchronous search the Ethernet devices are enumerated inline. Otherwise only
            // local devices are listed now, and a worker thread adds Ethernet devices afterwards
            // in place of a placeholder.
            var enu = ImagerFG.EnumVideoDevices(Appl.EthernetDev.Enable && SynchronouslySeekingForEthernetDevices).GetEnumerator();
            AddLocalDevicesToMenu(enu, false);
            if (Appl.EthernetDev.Enable && !SynchronouslySeekingForEthernetDevices)
            {
              th = new Thread(AddDevicesToMenu_AppendEthernet);
              th.Name = "AppendEthernet";
              th.Start();
            }
            // Remote devices from the MRU list follow the local and Ethernet entries.
            if (Appl.RemoteDev.Enable)
              AddRemoteDevicesToMenu();
          }
          else
            AddMergedDevicesToMenu();
        }
      }
    }

    /// <summary>
    /// Runs on the worker thread. Invoke blocks until AddLocalDevicesToMenu, in append mode, has
    /// run on the UI thread. Any exception from that call is swallowed. A null or empty result, or
    /// a closing form, leaves the placeholder in place.
    /// </summary>
    private void AddDevicesToMenu_AppendEthernet()
    {
      var arrayList = ImagerFG.EnumVideoDevices(true);
      IEnumerator enu;
      if (!IsClosing && arrayList != null
                    && arrayList.Count != 0
                    && (enu = arrayList.GetEnumerator()) != null)
        try
        {
          object[] @params = { enu, true };
          Invoke(new AddDevicesToMenuAppendEthernetReadyEventHandler(AddLocalDevicesToMenu), @params);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Walks the device names alongside imagerIdx, which indexes the ImagerFG queries. Items are
    /// inserted from position at onward, so each new item follows the one before it.
    /// </summary>
    private void AddLocalDevicesToMenu(IEnumerator LocalDevicesEnumerator,
      [MarshalAs(UnmanagedType.U1)] bool AppendEthernetOnly)
    {
      if (LocalDevicesEnumerator != null)
      {
        var info = new Corporate.CorporateInfo();
        var dropDown = MenuItem_Devices.DropDown.Items;
        ToolStripMenuItem menuItem = null;
        var at = dropDown.Count;
        // Append mode removes the "Searching" placeholder and inserts at its old position. It then
        // sets the index to -1, so a second append call, or one made with no placeholder, returns
        // at once.
        if (AppendEthernetOnly)
        {
          var ethernetIdx = RunTimeEthernetDevicesIndex;
          if (ethernetIdx < 0)
            return;
          dropDown.RemoveAt(ethernetIdx);
          at = ethernetIdx;
          RunTimeEthernetDevicesIndex = -1;
        }
        var imagerIdx = 0;
        while (LocalDevicesEnumerator.MoveNext())
        {
          // Entries skipped here, or for a zero serial number, do not advance imagerIdx, so the
          // next name is queried with the same index.
          if (ImagerFG.GetVideoChannelIndex(imagerIdx) != 0)
            continue;
          var serialNumber = (long)ImagerFG.GetSerialnumber(imagerIdx);
          if (serialNumber == 0)
            continue;
          var ethernet = ImagerFG.IsEthernetDeviceBySerialNumber((ulong)serialNumber);
          // In append mode non-Ethernet devices are already listed, so they are skipped, but they
          // still advance imagerIdx.
          if (AppendEthernetOnly && !ethernet)
          {
            imagerIdx++;
            continue;
          }
          // Builds labels like "X  (#1234)". A substituted serial adds " (real:#5678)", and an
          // Ethernet device adds "  (address : port)".
          var text = string.Format("{0}  (#{1})", GetDeviceTypeName(ImagerFG.GetImagerType((ulong)serialNumber)), serialNumber);
          var fakeOf = ImagerFG.IsFakeOfSerialNumber((ulong)serialNumber);
          if (fakeOf != 0)
            text += string.Format(" (real:#{0})", fakeOf);
          if (ethernet)
            text += string.Format("  ({0} : {1})", ImagerFG.GetIPAddress(imagerIdx), ImagerFG.EthernetPort);
          var deviceName = (string)LocalDevicesEnumerator.Current;
          // Drops a " CH0" suffix and everything after it. The test is i2 > 0, so a name that
          // starts with it is left unchanged.
          var i2 = deviceName.IndexOf(" CH0");
          if (i2 > 0)
            deviceName = deviceName.Remove(i2);
          var selected = (ulong)serialNumber == Appl.Main.SerialNo;
          // Names starting with "!" are shown grayed and wired to the "already used" notice. The
          // exceptions are the configured serial number and calibration mode, which stay
          // selectable.
          if (deviceName.StartsWith("!") && !selected && !IsCali)
          {
            dropDown.Insert(at, new ToolStripMenuItem(text));
            menuItem = (ToolStripMenuItem)dropDown[at++];
            menuItem.Click += OnClick_VDevices_IsUsed;
            // The numeric suffix is the menu count after the insert, so it follows menu size, not
            // imager index.
            menuItem.Name = string.Format("MenuItem_Devices_Video{0:D}", dropDown.Count);
            menuItem.ForeColor = SystemColors.GrayText;
          }
          else
          {
            dropDown.Insert(at, new ToolStripMenuItem(text, imageList_Device.Images[ethernet ? 1 : 0]));
            menuItem = (ToolStripMenuItem)dropDown[at++];
            menuItem.Click += OnClick_VDevices_Select;
            menuItem.Name = string.Format("MenuItem_Devices_Video{0:D}", dropDown.Count);
            // Only the configured device is checked and shown bold, and only while some graph is
            // built.
            if (selected && ImagerFG.IsAnyGraphBuilt)
            {
              menuItem.Checked = true;
              menuItem.Font = SetBold(menuItem.Font);
            }
          }
          imagerIdx++;
        }
        // A full pass with Ethernet enabled appends a grayed placeholder with no click handler and
        // records its index for the worker thread to replace.
        if (!AppendEthernetOnly && Appl.EthernetDev.Enable)
        {
          dropDown.Add("Searching for Ethernet device", imageList_Device.Images[1]);
          var ethernetIdx = dropDown.Count - 1;
          RunTimeEthernetDevicesIndex = ethernetIdx;
          menuItem = (ToolStripMenuItem)dropDown[ethernetIdx];
          menuItem.Name = "MenuItem_Devices_SearchEthernet";
          menuItem.ForeColor = SystemColors.GrayText;
        }
      }
    }

    /// <summary>
    /// Adds one item per MRU entry that parses as an IP address and skips the rest. A single
    /// separator goes before the first valid entry.
    /// </summary>
    private void AddRemoteDevicesToMenu()
    {
      IPAddress ipAddress = null;
      ToolStripItemCollection drop2;
      ImagerRemoteDevice.Device device;
      ToolStripMenuItem menuItem;
      var dropDown = MenuItem_Devices.DropDown.Items;
      bool sepExists = false;
      var mru = Appl.RemoteDev.MRUList;
      if (mru != null)
        for (var i = 0; i < mru.Length; i++)
        {
          if (!IPAddress.TryParse(mru[i], out ipAddress))
            continue;
          if (!sepExists)
          {
            dropDown.Add("-");
            sepExists = true;
          }
          long serial;
          bool isConnected;
          // The connected address takes its serial from ImagerFG. Any other address is probed with
          // a temporary Device: Connect is called once after setting Connecting and once after
          // setting Disconnecting on connection 0, and the serial is read between the two calls.
          if (ConnectedRemoteDeviceAddress != null && ConnectedRemoteDeviceAddress.ToString() == ipAddress.ToString())
          {
            serial = (long)ImagerFG.GetSerialnumber();
            isConnected = true;
          }
          else
          {
            device = new ImagerRemoteDevice.Device();
            device.Connections[0].Connecting = true;
            device.Connect(0, ipAddress, (short)Appl.RemoteDev.PortControl);
            serial = device.SerialNumber;
            device.Connections[0].Disconnecting = true;
            device.Connect(0, ipAddress, (short)Appl.RemoteDev.PortControl);
            if (device != null)
              device.Dispose();
            isConnected = false;
          }
          // A serial above zero marks the address as reachable. An unreachable one stays listed
          // but disabled, with no click handler and no Connect entry.
          bool exists = serial > 0;
          string text = rm.GetString("Str_RemoteDevice") + ": " + ipAddress;
          if (exists)
            text = text + ":  #" + serial;
          dropDown.Add(text);
          menuItem = (ToolStripMenuItem)dropDown[dropDown.Count - 1];
          menuItem.Enabled = exists;
          if (exists)
            menuItem.Click += OnClick_RemoteDevices_Select;
          menuItem.Name = string.Format("MenuItem_Devices_Remote{0:D}", dropDown.Count);
          // The Tag holds the IPAddress, and RemoveRemoteDevice casts it back.
          menuItem.Tag = ipAddress;
          if (isConnected && ImagerFG.IsRemoteDevice)
          {
            menuItem.Checked = true;
            menuItem.Font = SetBold(menuItem.Font);
          }
          drop2 = menuItem.DropDown.Items;
          if (exists)
          {
            drop2.Add(rm.GetString("Str_Connect"));
            menuItem = (ToolStripMenuItem)drop2[drop2.Count - 1];
            menuItem.Click += OnClick_RemoteDevices_Select;
            menuItem.Name = string.Format("MenuItem_Devices_Remote_Connect{0:D}", dropDown.Count);
            menuItem.Tag = ipAddress;
            // Restart and Reboot are offered only for the address ImagerFG is currently connected
            // to.
            if (ImagerFG.RemoteDeviceIsConnected && ipAddress.ToString() == ImagerFG.RemoteDeviceIPAddress.ToString())
            {
              drop2.Add(rm.GetString("Str_Restart"));
              menuItem = (ToolStripMenuItem)drop2[drop2.Count - 1];
              menuItem.Click += OnClick_RemoteDevices_Restart;
              menuItem.Name = string.Format("MenuItem_Devices_Remote_Restart{0:D}", dropDown.Count);
              menuItem.Tag = ipAddress;
              drop2.Add(rm.GetString("Str_Reboot"));
              menuItem = (ToolStripMenuItem)drop2[drop2.Count - 1];
              menuItem.Click += OnClick_RemoteDevices_Reboot;
              menuItem.Name = string.Format("MenuItem_Devices_Remote_Reboot{0:D}", dropDown.Count);
              menuItem.Tag = ipAddress;
            }
          }
          // Remove is added under every listed address, reachable or not.
          drop2.Add(rm.GetString("Str_Remove"));
          menuItem = (ToolStripMenuItem)drop2[drop2.Count - 1];
          menuItem.Click += OnClick_RemoteDevices_Remove;
          menuItem.Name = string.Format("MenuItem_Devices_Remote_Remove{0:D}", dropDown.Count);
          menuItem.Tag = ipAddress;
        }
    }

    /// <summary>
    /// Lists the merged serials joined by " + ", so [11, 22] gives "#11 + #22". A null or empty
    /// list falls back to MasterSerialNumber. With no merger the parentheses stay empty.
    /// </summary>
    private void AddMergedDevicesToMenu()
    {
      string result;
      ToolStripMenuItem menuItem;
      var dropDown = MenuItem_Devices.DropDown.Items;
      result = "";
      Merger.TDordeLioMerger imagerMerger;
      if ((imagerMerger = ImagerMerger) != null)
        if (imagerMerger.SerialNumbers != null && ImagerMerger.SerialNumbers.Length > 0)
        {
          for (var i = 0; i < ImagerMerger.SerialNumbers.Length; i++)
          {
            if (i != 0)
              result += " + ";
            result = result + "#" + ImagerMerger.SerialNumbers[i];
          }
        }
        else
          result = result + "#" + ImagerMerger.MasterSerialNumber;
      dropDown.Add(string.Format("{0}: ({1})", rm.GetString("Str_MergedDevice"), result));
      menuItem = (ToolStripMenuItem)dropDown[dropDown.Count - 1];
      menuItem.Click += OnClick_MergedDevices_Select;
      // The format string has no placeholder, so the count is ignored and the name is fixed.
      menuItem.Name = string.Format("MenuItem_Devices_Merged", dropDown.Count);
      if (ImagerFG.IsMergedDevice)
      {
        menuItem.Checked = true;
        menuItem.Font = SetBold(menuItem.Font);
      }
    }

    private void SetStatusLabel(string str)
    {
      StatusLabel_Text.Text = str;
    }
    #endregion

    #region MergingConnect
    private void MergingConnect()
    {
      // Runs only when merging is available, the first merged serial is nonzero and this is not a
      // viewer instance.
      if (Conf.Merging.Available
        && ImagerMerger != null && ImagerMerger.SerialNumbers != null && ImagerMerger.SerialNumbers.Length > 0
        && ImagerMerger.SerialNumbers[0] != 0 && !IsViewerInstance)
      {
        IsMergingConnectPendingTimer = 0;
        // Delay is read as milliseconds and divided with integers, then 5 seconds are added: 2500
        // gives 2 + 5 = 7 seconds from now.
        var timeSpan = new TimeSpan(0, 0, Conf.Merging.Device.StartOptions.Delay / 1000 + 5);
        TimeToFlagAfterAllMergersAreConnected = DateTime.Now + timeSpan;
        DeviceMenuPopulated = false;
        AfterChooseDevices(ImagerFG.ChooseMergedDevices());
        ConfigChanged(this, false, true);
      }
    }
    #endregion

    #region MergerConfig

    //
    // Richtet Imager für die Überblendung ein
    //

    [return: MarshalAs(UnmanagedType.U1)]
    private bool MergerConfig()
    {
      // Sends the effective field of view, temperature range and extended-range mode to the
      // imager, and always returns true.
      var eff = Effective;
      var tempRange = eff.TempRange;
      ImagerFG.MergerConfig(eff.Optics.Fov, tempRange.Min, tempRange.Max, Conf.Main.ExtTempRangeMode);
      return true;
    }
    #endregion

    #region ReconnectVideoDeviceBySerialNumber
    [return: MarshalAs(UnmanagedType.U1)]
    private bool ReconnectVideoDeviceBySerialNumber()
    {
      // Does nothing and returns false if the connect policy rejects ReconnectSerialNo.
      if (!CheckReconnectVideoDevice(ReconnectSerialNo))
        return false;
      ImagerFG.EthernetPort = Appl.EthernetDev.Port;
      ImagerFG.FakeSerial = new FakeSN(Appl.Debug.ReplaceSN);
      // Enumerates synchronously, including Ethernet devices when enabled, so the serial number
      // can be found before choosing. On failure the imager is freed.
      ImagerFG.EnumVideoDevices(Appl.EthernetDev.Enable);
      var connected = ChooseLocalDevices((ulong)ReconnectSerialNo, true);
      AfterChooseDevices(connected);
      if (connected)
        ConfigChanged(this, true, true);
      else
        FreeImager(true);
      return connected;
    }

    /// <summary>
    /// Maps the connect mode to a yes or no. Last accepts only the stored SerialNo, and Never
    /// refuses. Any refuses only when a fixed nonzero ConnectToSerNo is set and differs: 500
    /// configured and 600 reconnecting gives false. Other modes accept.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    private bool CheckReconnectVideoDevice(long reconnectSerialNo)
    {
      bool result;
      switch (Appl.Main.DevConnect)
      {
        default:
          result = true;
          break;
        case ConfigAppl.DeviceConnectMode.Last:
          result = (ulong)reconnectSerialNo == Appl.Main.SerialNo;
          break;
        case ConfigAppl.DeviceConnectMode.Never:
          result = false;
          break;
        case ConfigAppl.DeviceConnectMode.Any:
          if (Conf.Settings.ConnectSerNo && Conf.Settings.ConnectToSerNo != 0
              && reconnectSerialNo != (long)Conf.Settings.ConnectToSerNo)
            result = false;
          else
            result = true;
          break;
      }
      return result;
    }
    #endregion


    #region RemoteConnectionConfig
    private void RestartRemoteDevice()
    {
      ImagerFG.RestartRemoteDevice();
    }

    private void RebootRemoteDevice()
    {
      ImagerFG.RebootRemoteDevice();
    }

    private void RemoveRemoteDevice(ToolStripItem Item)
    {
      if (Item != null && Item.Tag != null)
      {
        ConfigAppl.RemoteDeviceSection remoteDev;
        var ipAddr = ((IPAddress)Item.Tag).ToString();
        // If the removed address is the configured one, it is cleared. When it is also the device
        // in use, the imager is freed first and the device type reset to Local.
        if ((remoteDev = Appl.RemoteDev).IPAddr == ipAddr)
        {
          if (Appl.RemoteDev.Enable && Appl.Settings.UsedDevType == DevType.Remote)
          {
            FreeImager(true);
            Appl.Settings.UsedDevType = DevType.Local;
          }
          remoteDev.IPAddr = null;
        }
        var count = remoteDev.MRUList.Length;
        var removed = false;
        int i = 0;
        if (count >= 1)
        {
          // Once the match is found, each later entry shifts down one slot before the array
          // shrinks by one. Removing b from [a,b,c] gives [a,c]. Only one slot is removed, so a
          // later duplicate remains.
          for (; i < count; i++)
          {
            if (removed || remoteDev.MRUList[i] == ipAddr)
            {
              removed = true;
              if (i < count - 1)
              {
                string[] mruList;
                (mruList = remoteDev.MRUList)[i] = mruList[i + 1];
              }
            }
          }
          if (removed)
          {
            // Removing the only entry sets the list to null instead of an empty array.
            // DeviceMenuPopulated is cleared only when something was removed.
            if (count == 1)
              remoteDev.MRUList = null;
            else
              Array.Resize<string>(ref remoteDev.MRUList, count - 1);
            DeviceMenuPopulated = false;
          }
        }
      }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private bool RemoteConnectionConfig(
      [MarshalAs(UnmanagedType.U1)] bool SetVideoFormat, [MarshalAs(UnmanagedType.U1)] bool DoConfigPIF)
    {
      // Fails when no remote address is connected. Without SetVideoFormat a null format is passed.
      if (ConnectedRemoteDeviceAddress == null)
        return false;
      var videoFormat = SetVideoFormat ? Conf.Settings.Videoformat : null;
      var eff = Effective;
      var tempRange = eff.TempRange;
      ImagerFG.RemoteConnectionConfig(
        Appl.RemoteDev.RemoteReducing
        , eff.Optics.Fov, tempRange.Min, tempRange.Max, videoFormat);
      // Outside calibration the TEC temperature is always set. In calibration it is set only for
      // hardware revisions 2100–2198 and 4000–4198.
      if ((!IsCali ||

        ImagerFG.HardwareRev >= 2100 && ImagerFG.HardwareRev < 2199
        || ImagerFG.HardwareRev >= 4000U && ImagerFG.HardwareRev < 4199
       ))
        ImagerHID_SetTempTEC();
      if (DoConfigPIF)
        ConfigPIF(true);
      return true;
    }
    #endregion
    #region Misc

    /// <summary>
    /// Shows the "already used" notice with the item's text and clears DeviceMenuPopulated.
    /// </summary>
    private void VideoDeviceIsUsed(ToolStripItem Item)
    {
      object[] @params = { Item.Text };
      Program.ShowInformation(rm, "Err_UsedAlready", @params);
      DeviceMenuPopulated = false;
    }
    #endregion
  }
}
