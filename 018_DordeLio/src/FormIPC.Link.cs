using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DordeLio.ConfigConf;

namespace DordeLio
{
    /// <summary>
    /// Message bases of the file commands a client sends; the command is the offset from its base.
    /// </summary>
    public static class OptIPC
    {
        /// <summary>
        /// A file command is sent as this base plus the RemoteCommand value.
        /// </summary>
        public const int IPC_FILE_COMMAND = 1306;

        public enum IPC_TOUCAM
        {
            IPCTC_RAWFILE_COMMAND = 1320
        }
    }

    /// <summary>
    /// The imager's end of the IPC link: one IPCServer per instance name carries the frames, area
    /// temperatures, values and events to the IPC clients and their setters and commands back; in
    /// COM mode the same commands arrive as text lines on the serial port.
    /// </summary>
    partial class FormIPC
    {
        private IPCServer ipcServer;

        private void timer_Tick(object sender, EventArgs e)
        {
            // The counter runs down to 0 and stays there.
            if (InitCounter > 0)
                --InitCounter;
            switch (extCommMode)
            {
                case ExternalCommunicationMode.IPC:
                    // The server is made on the first IPC tick. The handler is set before Start,
                    // so no request finds it unset.
                    if (ipcServer == null)
                    {
                        ipcServer = new IPCServer(InstanceName);
                        ipcServer.SetHandler = OnIPCRequest;
                        ipcServer.Start();
                    }
                    // Values are refreshed before a change is signalled, so the signal never goes
                    // out ahead of the values it concerns.
                    UpdateIPCValues();
                    if (ConfigChangedFlag)
                    {
                        ConfigChangedFlag = false;
                        ipcServer.ConfigChanged();
                    }
                    FlushStrings();
                    break;
                case ExternalCommunicationMode.COM:
                    // After one failed Open (no access, missing or bad port name) denied stays
                    // set, and no later tick tries again.
                    if (!serialPort.IsOpen && !denied)
                    {
                        try
                        {
                            serialPort.Open();
                        }
                        catch (UnauthorizedAccessException)
                        {
                            denied = true;
                        }
                        catch (IOException)
                        {
                            denied = true;
                        }
                        catch (ArgumentException)
                        {
                            denied = true;
                        }
                    }
                    // Mono raises no DataReceived: the commands are read here. A port whose other
                    // end went away is closed, to be opened again on a later tick.
                    try
                    {
                        if (serialPort.IsOpen && serialPort.BytesToRead > 0)
                            OnDataReceived(0);
                    }
                    catch (IOException)
                    {
                        serialPort.Close();
                    }
                    FlushStrings();
                    break;
                case ExternalCommunicationMode.WebServer:
                    screenCapture.RestartServerTimer_Tick(sender, e);
                    break;
            }
            Notify();
        }

        private unsafe void UpdateIPCValues()
        {
            System.Collections.Hashtable v = ipcServer.Values;
            // Clamped before the cast: -1 would otherwise go out as 65535.
            v["InitCounter"] = (ushort)Math.Max((short)0, InitCounter);
            v["TempTarget"] = TargetTemp;
            if (Version != null)
                v["VersionApplication"] = ((long)Version.Major << 48) | ((long)Version.Minor << 32) | ((long)Math.Max(Version.Build, 0) << 16) | (long)Math.Max(Version.Revision, 0);
            ushort opticsCount = GetOpticsCount();
            v["OpticsCount"] = opticsCount;
            // A negative optics index goes out as 0.
            v["OpticsIndex"] = (ushort)Math.Max((sbyte)Effective.nOptics, (sbyte)0);
            for (int i = 0; i < opticsCount; i++)
            {
                v["OpticsFOV[" + i + "]"] = GetOpticsFOV(i);
                v["OpticsSerialNumber[" + i + "]"] = GetOpticsSerNo(i);
            }
            ushort rangeCount = GetTempRangeCount();
            v["TempRangeCount"] = rangeCount;
            // Without calibration or optics the value from an earlier tick stays in the table.
            if (Cali != null && opticsCount != 0)
                v["TempRangeIndex"] = (ushort)Math.Max(Cali.GetTempRangeIndex(Effective.Optics, Effective.TempRange), 0);
            for (int i = 0; i < rangeCount; i++)
            {
                // The ranges are kept in tenths of a degree plus 1000.
                v["TempMinRange[" + i + "]"] = (GetTempMinRange(i) - 1000) / 10f;
                // A stored 1250 goes out as 25.0, a stored 800 as -20.0.
                v["TempMaxRange[" + i + "]"] = (GetTempMaxRange(i) - 1000) / 10f;
            }
            ushort formatCount = GetVideoFormatCount();
            v["VideoFormatCount"] = formatCount;
            v["VideoFormatIndex"] = (ushort)Math.Max(ImagerFG.GetCurrVideoFormatIndex(), 0);
            for (int i = 0; i < formatCount; i++)
            {
                GetVideoFormatData(i, 0);
                global::VideoFormat format = new global::VideoFormat();
                format.WidthIR = GetVideoFormatData(i, 1);
                format.HeightIR = GetVideoFormatData(i, 2);
                format.FramerateIR = GetVideoFormatData(i, 3);
                v["VideoFormat[" + i + "]"] = format;
            }
            float t;
            // Each temperature is written only when its getter succeeds; otherwise the value from
            // an earlier tick stays.
            if (ImagerFG.GetTempChip(&t) >= 0)
                v["TempChip"] = t;
            if (ImagerFG.GetTempFlag(&t) >= 0)
                v["TempFlag"] = t;
            if (ImagerFG.GetTempBox(&t) >= 0)
                v["TempBox"] = t;
            if (ImagerFG.GetTempOptics(&t) >= 0)
                v["TempOptics"] = t;
            v["SerialNumber"] = (uint)ImagerFG.Serialnumber;
            v["Hardware_Model"] = (byte)ImagerFG.ImagerType;
            v["Hardware_Spec"] = (byte)ImagerFG.HardwareRev;
            // The device reports one firmware revision.
            v["Firmware_MSP"] = (ushort)ImagerFG.FirmwareRev;
            v["Firmware_Cypress"] = (ushort)ImagerFG.FirmwareRev;
            v["PID"] = ImagerFG.PID;
            v["VID"] = ImagerFG.VID;
            v["TempRangeDecimal[0]"] = ImagerFG.TemprangeDecimal_CaliValue;
            v["TempRangeDecimal[1]"] = (ushort)ImagerFG.TemprangeDecimal_EffValue;
            long dll;
            // The engine library serves the camera and its HID part.
            if (ImagerFG.GetImagerDLLVersion(&dll) >= 0)
                v["VersionCD_DLL"] = v["VersionHID_DLL"] = dll;
            v["FixedEmissivity"] = (float)Conf.Settings.Emissivity;
            v["FixedTransmissivity"] = (float)Conf.Settings.Transmissivity;
            v["FixedTempAmbient"] = (float)Conf.Settings.FixedTAmb;
            v["MainWindowRect"] = formMain.Bounds;
            // Called with false, false here, against true and the requested state in the setter
            // below.
            v["MainWindowEmbedded"] = EmbeddedHandler != null && EmbeddedHandler(false, false);
        }

        /// <summary>
        /// A client's setter or command; runs the matching function on the UI thread and returns
        /// the effective value.
        /// </summary>
        private object OnIPCRequest(string name, object value)
        {
            // Requests may come from another thread; the call is redone on the UI thread and its
            // result returned.
            if (InvokeRequired)
                return Invoke(new IPCServer.RequestHandler(OnIPCRequest), name, value);
            Active = true;
            // Bad values throw from the conversions (text for a number, -1 for a ushort, a text
            // for the rectangle). ComCommand answers these as unknown commands.
            switch (name)
            {
                case "OpticsIndex":
                    return SetOpticsIndex(Convert.ToUInt16(value));
                case "TempRangeIndex":
                    return SetTempRangeIndex(Convert.ToUInt16(value));
                case "IPCMode":
                    // The client's choice of colours or grey; the frames stay as configured.
                    ushort mode = Convert.ToUInt16(value);
                    if (ipcServer != null)
                        ipcServer.Values[name] = mode;
                    return mode;
                case "VideoFormatIndex":
                    // Applied only when it differs from the format in use, as the optics and the range.
                    ushort formatIndex = Convert.ToUInt16(value);
                    // A null result leaves the configuration untouched; the reply is always the
                    // index in use afterwards.
                    VideoFormat format = formatIndex != ImagerFG.GetCurrVideoFormatIndex() ? ImagerFG.SetVideoFormat(formatIndex) : null;
                    if (format != null)
                    {
                        Conf.Settings.Videoformat = format;
                        ConfigChanged(true);
                    }
                    return (ushort)Math.Max(ImagerFG.GetCurrVideoFormatIndex(), 0);
                case "FixedEmissivity":
                    return (float)SetFixedEmissivity(ToDouble(value));
                case "FixedTransmissivity":
                    return (float)SetFixedTransmissivity(ToDouble(value));
                case "FixedTempAmbient":
                    return (float)SetFixedTempAmbient(ToDouble(value));
                case "RenewFlag":
                    return RenewFlagHandler != null && RenewFlagHandler();
                case "Flag":
                    // True asks for a closed flag; the reply is true only when the handler reports
                    // it closed. From COM only "true" or "false" convert.
                    return SetFlagHandler != null && SetFlagHandler(Convert.ToBoolean(value) ? TFlagState.fsClose : TFlagState.fsOpen) == TFlagState.fsClose;
                case "MainWindowEmbedded":
                    return EmbeddedHandler != null && EmbeddedHandler(true, Convert.ToBoolean(value));
                case "MainWindowRect":
                    System.Drawing.Rectangle r = (System.Drawing.Rectangle)value;
                    if (WindowPosHandler != null)
                        WindowPosHandler(new ConfigFile.Rect(r.X, r.Y, r.Width, r.Height));
                    // The reply is the bounds after the handler ran, which may differ from the
                    // rectangle asked for.
                    return formMain.Bounds;
                case "CloseApplication":
                    if (CloseApplHandler != null)
                        CloseApplHandler();
                    // COM answers this null as 0.
                    return null;
                case "FileOpen":
                    // Without a handler, -1 goes out as 65535.
                    return (ushort)(FileOpenHandler != null ? FileOpenHandler((string)value) : -1);
                case "MasterInstanceName":
                    return MasterInstanceNameHandler != null ? MasterInstanceNameHandler((string)value) : -1;
                case "FileSnapshot":
                    return RunFileCommand(FileCommandHandler, OptIPC.IPC_FILE_COMMAND + (int)RemoteCommand.snapshot);
                case "FileRecord":
                    return RunFileCommand(FileCommandHandler, OptIPC.IPC_FILE_COMMAND + (int)RemoteCommand.start);
                case "FileStop":
                    return RunFileCommand(FileCommandHandler, OptIPC.IPC_FILE_COMMAND + (int)RemoteCommand.stop);
                case "FilePlay":
                    return RunFileCommand(FileCommandHandler, OptIPC.IPC_FILE_COMMAND + (int)RemoteCommand.start_replay);
                case "FilePause":
                    return RunFileCommand(FileCommandHandler, OptIPC.IPC_FILE_COMMAND + (int)RemoteCommand.pause_replay);
            }
            if (name.StartsWith("PifOut[") && name.EndsWith("]"))
            {
                // The text between the brackets: "PifOut[2]" gives channel 2. A value above 255
                // throws OverflowException.
                byte channel = byte.Parse(name.Substring(7, name.Length - 8));
                // The client gives volts; the outputs take hundredths of a volt.
                return SetPifAO((ushort)Math.Round(Convert.ToDouble(value) * 100.0), channel) == 0 ? Convert.ToSingle(value) : -1f;
            }
            // Unknown names give null, which COM answers as an unknown command.
            return null;
        }

        /// <summary>
        /// A client's number (a float from IPC, a text from COM) as the double it stands for: 0.85f
        /// is 0.85, not 0.850000023841858. A text is a plain number: "0,5" is none (not 5).
        /// </summary>
        private static double ToDouble(object value)
        {
            // Float allows sign, exponent and blanks, so "1e-1" is 0.1, but no group separators.
            return (double)(value is string ? decimal.Parse((string)value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture)
                : Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        private static object RunFileCommand(CommandEventHandler handler, int command)
        {
            return handler != null ? handler(command) : -1;
        }

        public unsafe void OnIPCFrame(FrameBuffer* Buffer)
        {
            // Read once, so the check and the calls use the same server even if the field changes
            // meanwhile.
            IPCServer server = ipcServer;
            if (server == null || FrameBufSize == 0)
                return;
            short[] frame;
            // Float temperatures (4 bytes) are packed into 16-bit values, so the depth sent is 2.
            if (ImagerFG.IPCFramemode == DordeLio.FilterGraph.IPCFrameMode.Temps && FrameDepht == 4)
            {
                // The engine's temperatures are floats; the link carries T * 10^decimals + 1000.
                float scale = (float)Math.Pow(10, ImagerFG.TemprangeDecimal_EffValue);
                float* temps = (float*)Buffer;
                frame = new short[FrameWidth * FrameHeight];
                for (int i = 0; i < frame.Length; i++)
                    frame[i] = (short)(temps[i] * scale + 1000.5f);
                server.FrameInit(FrameWidth, FrameHeight, 2);
            }
            else
            {
                // FrameBufSize counts bytes, and two of them make one value.
                frame = new short[FrameBufSize / 2];
                System.Runtime.InteropServices.Marshal.Copy((IntPtr)Buffer, frame, 0, frame.Length);
                server.FrameInit(FrameWidth, FrameHeight, FrameDepht);
            }
            server.NewFrame(frame, NewMetadata(++FrameCounter));
            Active = true;
        }

        public unsafe void OnIPCFrame_Visible(FrameBuffer* Buffer)
        {
            // The link carries no visible stream; the frames are only counted.
            ++VisFrameCounter;
        }

        public unsafe void OnIPCAreas(AreaBuffer* Buffer, int AreaCount)
        {
            IPCServer server = ipcServer;
            if (server == null)
                return;
            float* values = (float*)Buffer->LinesData.Value;
            float[] temps = new float[AreaCount];
            sbyte[] alarms = new sbyte[AreaCount];
            MeasuringObject[] objects = Conf.Measuring.Objects;
            for (int i = 0; i < AreaCount; i++)
            {
                temps[i] = values[i];
                // -1 below the low alarm, 1 above the high one. It is 0 inside, or when the area
                // has no measuring object or no alarms.
                if (i < objects.Length && objects[i].Alarms != null)
                    alarms[i] = (sbyte)(temps[i] < objects[i].Alarms.TempAlarmLo ? -1 : (temps[i] > objects[i].Alarms.TempAlarmHi ? 1 : 0));
            }
            server.NewAreas(temps, alarms, NewMetadata(++AreasBufferCounter));
            Active = true;
        }

        private unsafe FrameMetadata2 NewMetadata(int counter)
        {
            FrameMetadata2 md = new FrameMetadata2();
            md.Size = sizeof(FrameMetadata2);
            md.Counter = (uint)counter;
            // Local time in 100 ns ticks.
            md.Timestamp = DateTime.Now.Ticks;
            // The device's counter, flag and temperatures of the current frame (tenths plus 1000).
            DordeLio.FilterGraph.SnapshotMetadata frame = ImagerFG.Metadata;
            // Without metadata the device fields stay 0.
            if (frame != null)
            {
                md.CounterHW = frame.CounterHW;
                md.FlagState = frame.FlagState;
                // A stored 1235 gives 23.5.
                md.TempChip = (frame.TempChip - 1000) / 10f;
                md.TempFlag = (frame.TempFlag - 1000) / 10f;
                md.TempBox = (frame.TempBox - 1000) / 10f;
                md.TempOptics = (frame.TempOptics - 1000) / 10f;
            }
            // The hot and cold spots as the engine last reported them.
            md.XPositionHotspot = Conf.HotSpotLoc.X;
            md.YPositionHotspot = Conf.HotSpotLoc.Y;
            md.XPositionColdspot = Conf.ColdSpotLoc.X;
            md.YPositionColdspot = Conf.ColdSpotLoc.Y;
            return md;
        }

        /// <summary>
        /// Sends a string (a path, an NMEA sentence) to the client; queued strings go out on the
        /// next timer tick, in order.
        /// </summary>
        void SendString(string str, uint msg, int counter, bool queued)
        {
            // Callers may be on other threads. The mutex guards the queue, and StringsPending lets
            // FlushStrings skip it while empty.
            if (queued)
            {
                MutexStringQueue.WaitOne();
                try
                {
                    StringQueue.Enqueue(new SendObjData(str, (int)msg, counter));
                    StringsPending = true;
                }
                finally
                {
                    MutexStringQueue.ReleaseMutex();
                }
                return;
            }
            switch (extCommMode)
            {
                case ExternalCommunicationMode.IPC:
                    if (ipcServer != null)
                    {
                        // Message 1301 goes out as an NMEA string, every other one as a file
                        // command reply.
                        if (msg == 1301U)
                            ipcServer.NMEAString(str);
                        else
                            ipcServer.FileCommandReady(str);
                    }
                    break;
                case ExternalCommunicationMode.COM:
                    if (serialPort.IsOpen)
                        serialPort.Write(str + "\r");
                    break;
            }
        }

        unsafe void SendBuffer(byte* buf, int len, uint msg, int counter, bool queued)
        {
            byte[] data = new byte[len];
            System.Runtime.InteropServices.Marshal.Copy((IntPtr)buf, data, 0, len);
            if (ipcServer != null)
                ipcServer.Values[msg == 1302U ? "Metadata" : "LinescannerSlitCenterLine"] = data;
        }

        private void FlushStrings()
        {
            // Checked without the lock; a string queued just after this check goes out on the next
            // tick.
            if (!StringsPending)
                return;
            List<SendObjData> pending = new List<SendObjData>();
            MutexStringQueue.WaitOne();
            try
            {
                // The queue is drained under the mutex and sent after its release, so a slow
                // serial write never holds up callers that queue.
                while (StringQueue.Count != 0)
                    pending.Add(StringQueue.Dequeue());
                StringsPending = false;
            }
            finally
            {
                MutexStringQueue.ReleaseMutex();
            }
            foreach (SendObjData d in pending)
            {
                SendString(d.Str, (uint)d.MsgID, d.Counter, false);
                d.Dispose();
            }
        }

        /// <summary>
        /// COM mode: each line ending in CR is a command, "Name" reads a value and "Name=Value"
        /// sets it; the answer is the value followed by CR.
        /// </summary>
        private void OnDataReceived(int code)
        {
            if (!serialPort.IsOpen)
                return;
            // Partial text waits here until its CR arrives on a later tick.
            Queue += serialPort.ReadExisting();
            int end;
            while ((end = Queue.IndexOf('\r')) >= 0)
            {
                // Trim drops the LF of a CRLF ending, which begins the next piece; blank lines are
                // skipped.
                string cmd = Queue.Substring(0, end).Trim();
                Queue = Queue.Substring(end + 1);
                if (cmd.Length == 0)
                    continue;
                if (IsReportCom && OnSerialReport != null)
                    OnSerialReport(cmd, false);
                string answer = ComCommand(cmd);
                serialPort.Write(answer);
                Active = true;
            }
        }

        private unsafe string ComCommand(string cmd)
        {
            // The first '=' splits, so "A=b=c" sets A to "b=c". "FixedEmissivity = 0.9" has the
            // name "FixedEmissivity " and is unknown.
            int eq = cmd.IndexOf('=');
            string name = eq < 0 ? cmd : cmd.Substring(0, eq);
            object result = null;
            if (eq >= 0)
            {
                // A value the setter cannot take (a text for a number) is answered as a command not known.
                try
                {
                    // Only these three exceptions are taken; any other passes to the caller.
                    result = OnIPCRequest(name, cmd.Substring(eq + 1));
                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }
                catch (InvalidCastException)
                {
                }
            }
            else
            {
                // These names run their command without a value; a null reply is answered as 0.
                switch (name)
                {
                    case "RenewFlag":
                    case "CloseApplication":
                    case "FileSnapshot":
                    case "FileRecord":
                    case "FileStop":
                    case "FilePlay":
                    case "FilePause":
                        result = OnIPCRequest(name, null);
                        if (result == null)
                            result = 0;
                        break;
                    default:
                        // Made without Start, only to hold the values read over COM.
                        if (ipcServer == null)
                        {
                            ipcServer = new IPCServer(InstanceName);
                            ipcServer.SetHandler = OnIPCRequest;
                        }
                        UpdateIPCValues();
                        result = ipcServer.Get(name, -1);
                        break;
                }
            }
            if (result == null)
            {
                // UnknownCmd fills the 256-byte buffer and returns how many bytes it used.
                sbyte* answ = stackalloc sbyte[256];
                int len = UnknownCmd(answ, 256, cmd);
                return new string(answ, 0, len);
            }
            return Convert.ToString(result, System.Globalization.CultureInfo.InvariantCulture) + "\r";
        }
    }
}
