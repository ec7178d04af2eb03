/*
 * Controls a remote imager over a text command protocol carried on two SocketThread connections:
 * Command sends a request on connection 0 through SendBuffer and returns the raw reply, and the
 * getters strip a fixed-length prefix from that reply and parse the rest. Several values are read
 * once and kept in fields that ResetValues fills with "not yet read" markers (0, 0x0fff or
 * 0xffff). Most newer features are gated on Version.Build, which is itself queried and cached on
 * first use. GetIPs starts a ping scan on the thread pool, and SendCalifile starts an upload on
 * its own thread. While an upload runs, Command answers every request with an empty string.
 * Defining DEBUG here makes the Debug.Write and Debug.WriteLine calls in this file compile in.
 */
#define DEBUG

namespace ImagerRemoteDevice
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using DordeLio;

    public partial class Device : IDisposable
    {
        /// <summary>
        /// Backing field for OnPing; raise_OnPing reads it once into a local so a concurrent
        /// unsubscribe can't null it between the check and the call.
        /// </summary>
        private OnPingEventHandler onPing;
        private EventHandler onControlConnected;
        private EventHandler onFrameConnected;
        private EventHandler onConnectFailed;
        /// <summary>
        /// Always holds two entries. Index 0 carries the request/reply commands used by SendBuffer
        /// and FlushBuffer. Index 1 receives FailSafeSignal and is marked broken with false by
        /// CloseApplication, Reboot and Shutdown. Dispose_internal sets both entries to null.
        /// </summary>
        public SocketThread[] Connections;
        public IPAddress ipConnectedAddress;
        public bool IRCamDetected;
        public int SerialNumber;
        /// <summary>
        /// The en-US culture is used for parsing and formatting numbers, so the device always sees
        /// and sends '.' as the decimal separator, whatever the thread culture is.
        /// </summary>
        protected CultureInfo culture;
        /// <summary>
        /// While this is true, Command returns "" without touching the socket, so every getter
        /// falls back to its default value. Command1 ignores this flag.
        /// </summary>
        private bool SendingCalifile;
        /// <summary>
        /// Replaced by each GetIPs call and disposed in Dispose_internal.
        /// </summary>
        private PingData pingData;
        /// <summary>
        /// Cached device version. Version re-queries while this is null or while its Major or Build
        /// is 0.
        /// </summary>
        private Version m_Version;
        /// <summary>
        /// The value 0x0fff means "not yet read". The PifType getter compares against 0xfff, which
        /// is the same number, and on old firmware it stores 0xffff instead.
        /// </summary>
        private ushort m_PifType;
        /// <summary>
        /// The PIF count fields use 0xffff as "not yet read"; the matching GetPif...Count method
        /// fills each one on first call.
        /// </summary>
        private ushort m_PifAOCnt;
        private ushort m_PifAICnt;
        private ushort m_PifDOCnt;
        private ushort m_PifDICnt;
        private ushort m_PifFSCnt;
        /// <summary>
        /// A value of 0 means "not read", so a failed or zero reply is asked for again on the next
        /// get of HardwareRev.
        /// </summary>
        private short m_HardwareRev;
        private short m_FirmwareRev;
        private bool m_TecEnable;
        /// <summary>
        /// Becomes true only when the TecEnable setter runs. From then on the getter returns
        /// m_TecEnable without querying the device.
        /// </summary>
        private bool m_TecEnable_Valid;
        /// <summary>
        /// Last analog output value sent on each of three channels. It starts at 0xffff, which is
        /// above the accepted range, so the first valid SetPifAO call on a channel always differs
        /// and gets sent.
        /// </summary>
        private ushort[] m_PifOut;
        /// <summary>
        /// Bit n holds the last digital output state sent for channel n. For example, with channels
        /// 0 and 3 on, the value is 9.
        /// </summary>
        private uint m_PifDO;
        /// <summary>
        /// Static, so every Device instance shares one ping status. Both the constructor and GetIPs
        /// reset its counters.
        /// </summary>
        private static PingStatusData pingStatusData;

        private OnSendCalifileProgressEventHandler onSendCalifileProgress;
        private OnSendCalifileReadyEventHandler onSendCalifileReady;
        private SocketThread.OnDebugTextEventHandler onDebugText;
        /// <summary>
        /// Created in the constructor. Dispose_internal disposes it only when the object implements
        /// IDisposable.
        /// </summary>
        public SocketThreadData ThreadData;
        /// <summary>
        /// The handler's bool return is marshalled as a one-byte value.
        /// raise_OnSendCalifileProgress yields false when nobody is subscribed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool OnSendCalifileProgressEventHandler(int Value);

        public delegate void OnSendCalifileReadyEventHandler([MarshalAs(UnmanagedType.U1)] bool Status);

        /// <summary>
        /// MethodImplOptions.Synchronized locks the instance during add and remove, so concurrent
        /// subscribers don't overwrite each other's Delegate.Combine result.
        /// </summary>
        public event OnPingEventHandler OnPing
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onPing = (OnPingEventHandler)Delegate.Combine(onPing, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onPing = (OnPingEventHandler)Delegate.Remove(onPing, value);
            }
        }

        /// <summary>
        /// Returns false with no subscribers. With several handlers, a multicast delegate call
        /// returns the last handler's result, and the earlier results are discarded.
        /// </summary>
        [SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        protected bool raise_OnPing(object value0, IPState value1, IPAddress value2, string value3, long value4, PingStatusData value5)
        {
            OnPingEventHandler e = onPing;
            return (e != null) && e(value0, value1, value2, value3, value4, value5);
        }

        /// <summary>
        /// Same synchronized add/remove pattern as OnPing.
        /// </summary>
        public event EventHandler OnControlConnected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onControlConnected = (EventHandler)Delegate.Combine(onControlConnected, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onControlConnected = (EventHandler)Delegate.Remove(onControlConnected, value);
            }
        }

        /// <summary>
        /// Local copy of the delegate guards against a handler being removed between the null check
        /// and the invoke.
        /// </summary>
        [SpecialName]
        protected void raise_OnControlConnected(object value0, EventArgs value1)
        {
            EventHandler e = onControlConnected;
            if (e != null)
            {
                e(value0, value1);
            }
        }

        /// <summary>
        /// Same synchronized add/remove pattern as OnPing.
        /// </summary>
        public event EventHandler OnFrameConnected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onFrameConnected = (EventHandler)Delegate.Combine(onFrameConnected, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onFrameConnected = (EventHandler)Delegate.Remove(onFrameConnected, value);
            }
        }

        [SpecialName]
        protected void raise_OnFrameConnected(object value0, EventArgs value1)
        {
            EventHandler e = onFrameConnected;
            if (e != null)
            {
                e(value0, value1);
            }
        }

        /// <summary>
        /// Same synchronized add/remove pattern as OnPing.
        /// </summary>
        public event EventHandler OnConnectFailed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onConnectFailed = (EventHandler)Delegate.Combine(onConnectFailed, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onConnectFailed = (EventHandler)Delegate.Remove(onConnectFailed, value);
            }
        }

        [SpecialName]
        protected void raise_OnConnectFailed(object value0, EventArgs value1)
        {
            EventHandler e = onConnectFailed;
            if (e != null)
            {
                e(value0, value1);
            }
        }

        /// <summary>
        /// Builds the two connections as index 0 and 1, each disconnected and with no endpoint or
        /// socket. It then resets the shared ping counters and clears every cached device value
        /// through ResetValues.
        /// </summary>
        public Device()
        {
            Connections = new SocketThread[2];
            for (int i = 0; i < 2; i++)
            {
                Connections[i] = new SocketThread(i)
                {
                    Disconnecting = false,
                    Connecting = false,
                    ipEndpoint = null,
                    clientSocket = null
                };
                // Routes each connection's debug text through SocketThread_OnDebugText to the
                // subscribers of this Device's OnDebugText.
                Connections[i].OnDebugText += new SocketThread.OnDebugTextEventHandler(SocketThread_OnDebugText);
            }
            pingStatusData.IsRunning = false;
            pingStatusData.TotalCount = 0;
            pingStatusData.RxCount = 0;
            pingStatusData.TxCount = 0;
            ipConnectedAddress = null;
            ThreadData = new SocketThreadData();
            culture = new CultureInfo("en-US", false);
            SendingCalifile = false;
            ResetValues();
        }

        /// <summary>
        /// Prepares a fresh PingData with 100 PingObject slots, a Mutex and Device_OnPingReply as
        /// the completion handler, then queues GetIPs_Worker. IsRunning is set before the null
        /// check, so if either address is null no worker is queued and IsRunning stays true.
        /// </summary>
        public void GetIPs(IPAddress FromAddr, IPAddress ToAddr)
        {
            pingData = new PingData();
            pingData.pingCompletedEventHandler = new PingCompletedEventHandler(this.Device_OnPingReply);
            pingData.PingArray = new PingObject[100];
            pingData.PingMutex = new Mutex();
            int num2 = 0;
            // Fills every one of the 100 slots with a new PingObject marked unused.
            if (0 < pingData.PingArray.Length)
            {
                do
                {
                    pingData.PingArray[num2] = new PingObject();
                    pingData.PingArray[num2++].used = false;
                }
                while (num2 < pingData.PingArray.Length);
            }
            pingStatusData.TotalCount = 0;
            pingStatusData.RxCount = 0;
            pingStatusData.TxCount = 0;
            pingStatusData.IsRunning = true;
            Debug.WriteLine("GetIPs: from:" + FromAddr + " to:" + ToAddr);
            if ((FromAddr != null) && (ToAddr != null))
            {
                pingData.FromAddr = FromAddr;
                pingData.ToAddr = ToAddr;
                // GetIPs_Worker runs on a thread-pool thread and receives pingData as its state
                // object. GetIPs returns at once.
                ThreadPool.QueueUserWorkItem(new WaitCallback(GetIPs_Worker), pingData);
            }
        }

        /// <summary>
        /// Disposes the ping data, forces a garbage collection, then disposes and nulls both
        /// connections. Afterwards SendBuffer sees null entries and returns null, as if not
        /// connected.
        /// </summary>
        private void Dispose_internal()
        {
            if (pingData != null)
            {
                pingData.Dispose();
            }
            pingData = null;
            GC.Collect();
            for (int i = 0; i < 2; i++)
            {
                if (Connections[i] != null)
                {
                    Connections[i].Dispose();
                }
                Connections[i] = null;
            }
            IDisposable threadData = ThreadData as IDisposable;
            if (threadData != null)
            {
                threadData.Dispose();
            }
        }

        /// <summary>
        /// Puts every cached device value back to its "not read" marker, so the next getter calls
        /// query the device again. m_PifType uses 0x0fff while the counts use 0xffff.
        /// </summary>
        protected void ResetValues()
        {
            IRCamDetected = false;
            SerialNumber = 0;
            m_Version = null;
            m_PifType = 0x0fff;
            m_PifFSCnt = 0xffff;
            m_PifDICnt = 0xffff;
            m_PifDOCnt = 0xffff;
            m_PifAICnt = 0xffff;
            m_PifAOCnt = 0xffff;
            m_FirmwareRev = 0;
            m_HardwareRev = 0;
            m_TecEnable_Valid = false;
            m_TecEnable = false;
            m_PifOut = new ushort[3];
            for (int i = 0; i < 3; i++)
            {
                m_PifOut[i] = 0xffff;
            }
            m_PifDO = 0;
        }

        /// <summary>
        /// Sends msg on connection 0, then blocks in a single Receive into a 256-byte buffer and
        /// decodes the bytes as UTF-8, so at most 256 bytes are read per call. It returns null if
        /// there is no connection or no bytes came back. On an exception it returns the exception
        /// text as if it were a reply, so a getter that strips a prefix from that text will usually
        /// fail to parse it and return its default.
        /// </summary>
        private string SendBuffer(byte[] msg)
        {
            string str = null;
            try
            {
                SocketThread[] connections = Connections;
                if ((connections != null) && (connections.Length != 0))
                {
                    SocketThread thread = connections[0];
                    if ((thread != null) && thread.Connected)
                    {
                        byte[] buffer = new byte[0x100];
                        int num = Connections[0].Send(msg);
                        num = Connections[0].Receive(buffer);
                        if (num > 0)
                        {
                            str = Encoding.UTF8.GetString(buffer, 0, num);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                str = exception.ToString();
            }
            return str;
        }

        /// <summary>
        /// Sends "FLUSH" and pauses with Module1.Sleep(50). It calls Receive only when the socket
        /// reports Available data, so it doesn't block when the device answers nothing, and in that
        /// case it returns null.
        /// </summary>
        private string FlushBuffer()
        {
            string str = null;
            try
            {
                SocketThread[] connections = Connections;
                if ((connections != null) && (connections.Length != 0))
                {
                    SocketThread thread = connections[0];
                    if ((thread != null) && thread.Connected)
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes("FLUSH");
                        byte[] buffer2 = new byte[0x100];
                        int num = Connections[0].Send(bytes);
                        Module1.Sleep(50);
                        if (Connections[0].clientSocket.Available > 0)
                        {
                            num = Connections[0].Receive(buffer2);
                            if (num > 0)
                            {
                                str = Encoding.UTF8.GetString(buffer2, 0, num);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                str = exception.ToString();
            }
            return str;
        }
        /// <summary>
        /// Only on build 1011 (0x3f3) or newer. For index 3 and Cmd "VF" it sends "?VF(03)". A
        /// reply such as "!VF(03)=640,480,50.0" splits on ( ) = , into
        /// ["!VF","03","","640","480","50.0"]: part 1 must equal the index, and parts 3 to 5 give
        /// width, height and framerate. Any failed parse returns null. A reply of 16 characters or
        /// fewer returns null. A longer reply that doesn't split into six parts returns the new
        /// VideoCfg with its fields unset.
        /// </summary>
        private VideoCfg GetVideoFormatAndConfigHelper(int index, string Cmd)
        {
            VideoCfg cfg = null;
            if (this.Version.Build >= 0x3f3)
            {
                // The format {1:00} pads the index to at least two digits, so 3 becomes "03".
                string str = this.Command(string.Format("?{0}({1:00})", Cmd, index));
                if ((str != null) && (str.Length > 0x10))
                {
                    cfg = new VideoCfg();
                    char[] separator = new char[] { '(', ')', '=', ',' };
                    string[] strArray = str.Split(separator);
                    if (strArray.Length == 6)
                    {
                        int num;
                        if (!(int.TryParse(strArray[1].Trim(), out num) && (num == index)))
                        {
                            return null;
                        }
                        if (!int.TryParse(strArray[3].Trim(), out cfg.Width))
                        {
                            return null;
                        }
                        if (!int.TryParse(strArray[4].Trim(), out cfg.Height))
                        {
                            return null;
                        }
                        // Parsed with the en-US culture, so a framerate like "50.0" reads
                        // correctly on machines that use a decimal comma.
                        if (!double.TryParse(strArray[5].Trim(), NumberStyles.Float, this.culture, out cfg.Framerate))
                        {
                            return null;
                        }
                    }
                }
            }
            return cfg;
        }

        /// <summary>
        /// Strips AnswerPrefixLength characters and parses the rest as ushort. For example,
        /// "!PAICNT=2" with a prefix of 8 yields 2. A null reply, a too-short reply or an
        /// unparsable reply all return 0, which can't be told apart from a real 0.
        /// </summary>
        private ushort GetWORD_Command(string Cmd, ushort AnswerPrefixLength)
        {
            string str = this.Command(Cmd);
            ushort num;
            if (((str != null) && (str.Length >= AnswerPrefixLength)) && ushort.TryParse(str.Remove(0, AnswerPrefixLength), out num))
            {
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Same synchronized add/remove pattern as OnPing.
        /// </summary>
        public event OnSendCalifileProgressEventHandler OnSendCalifileProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onSendCalifileProgress = (OnSendCalifileProgressEventHandler)Delegate.Combine(onSendCalifileProgress, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onSendCalifileProgress = (OnSendCalifileProgressEventHandler)Delegate.Remove(onSendCalifileProgress, value);
            }
        }

        /// <summary>
        /// Returns false when nobody is subscribed. Otherwise it returns the last handler's result.
        /// </summary>
        [SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        protected bool raise_OnSendCalifileProgress(int value0)
        {
            OnSendCalifileProgressEventHandler e = onSendCalifileProgress;

            if (((e != null) && e(value0)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same synchronized add/remove pattern as OnPing.
        /// </summary>
        public event OnSendCalifileReadyEventHandler OnSendCalifileReady
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onSendCalifileReady = (OnSendCalifileReadyEventHandler)Delegate.Combine(onSendCalifileReady, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onSendCalifileReady = (OnSendCalifileReadyEventHandler)Delegate.Remove(onSendCalifileReady, value);
            }
        }

        [SpecialName]
        protected void raise_OnSendCalifileReady([MarshalAs(UnmanagedType.U1)] bool value0)
        {
            OnSendCalifileReadyEventHandler e = onSendCalifileReady;
            if (e != null)
            {
                e(value0);
            }
        }

        /// <summary>
        /// Same synchronized add/remove pattern as OnPing.
        /// </summary>
        public event SocketThread.OnDebugTextEventHandler OnDebugText
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onDebugText = (SocketThread.OnDebugTextEventHandler)Delegate.Combine(onDebugText, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onDebugText = (SocketThread.OnDebugTextEventHandler)Delegate.Remove(onDebugText, value);
            }
        }

        [SpecialName]
        protected void raise_OnDebugText(string value0, [MarshalAs(UnmanagedType.U1)] bool value1)
        {
            SocketThread.OnDebugTextEventHandler e = onDebugText;
            if (e != null)
            {
                e(value0, value1);
            }
        }

        /// <summary>
        /// Queried with "?HWREV" only while the cache is 0. The reply must be longer than 7
        /// characters, and the first 7 are dropped, so "!HWREV=12" gives 12. An unparsable reply
        /// stores 0, and the next get asks again.
        /// </summary>
        public short HardwareRev
        {
            get
            {
                if (this.m_HardwareRev == 0)
                {
                    string str = this.Command("?HWREV");
                    if ((str != null) && (str.Length > 7))
                    {
                        short num;
                        int num2;
                        if (short.TryParse(str.Remove(0, 7), out num))
                        {
                            num2 = num;
                        }
                        else
                        {
                            num2 = 0;
                        }
                        this.m_HardwareRev = (short) num2;
                    }
                    else
                    {
                        this.m_HardwareRev = 0;
                    }
                }
                return this.m_HardwareRev;
            }
        }

        /// <summary>
        /// Same caching and 7-character prefix as HardwareRev, but using "?FWREV".
        /// </summary>
        public short FirmwareRev
        {
            get
            {
                if (this.m_FirmwareRev == 0)
                {
                    string str = this.Command("?FWREV");
                    if ((str != null) && (str.Length > 7))
                    {
                        short num;
                        int num2;
                        if (short.TryParse(str.Remove(0, 7), out num))
                        {
                            num2 = num;
                        }
                        else
                        {
                            num2 = 0;
                        }
                        this.m_FirmwareRev = (short) num2;
                    }
                    else
                    {
                        this.m_FirmwareRev = 0;
                    }
                }
                return this.m_FirmwareRev;
            }
        }

        /// <summary>
        /// Not cached: each get sends "?FW", drops 4 characters and parses the rest, so a reply
        /// like "!FW=382" gives 382. A short or unparsable reply gives 0.
        /// </summary>
        public int FrameWidth
        {
            get
            {
                string str = this.Command("?FW");
                if ((str != null) && (str.Length > 4))
                {
                    int num;
                    int num2;
                    if (int.TryParse(str.Remove(0, 4), out num))
                    {
                        num2 = num;
                    }
                    else
                    {
                        num2 = 0;
                    }
                    return num2;
                }
                return 0;
            }
        }

        /// <summary>
        /// Same as FrameWidth, but using "?FH".
        /// </summary>
        public int FrameHeight
        {
            get
            {
                string str = this.Command("?FH");
                if ((str != null) && (str.Length > 4))
                {
                    int num;
                    int num2;
                    if (int.TryParse(str.Remove(0, 4), out num))
                    {
                        num2 = num;
                    }
                    else
                    {
                        num2 = 0;
                    }
                    return num2;
                }
                return 0;
            }
        }

        /// <summary>
        /// Same as FrameWidth, but using "?FD".
        /// </summary>
        public int FrameDepht
        {
            get
            {
                string str = this.Command("?FD");
                if ((str != null) && (str.Length > 4))
                {
                    int num;
                    int num2;
                    if (int.TryParse(str.Remove(0, 4), out num))
                    {
                        num2 = num;
                    }
                    else
                    {
                        num2 = 0;
                    }
                    return num2;
                }
                return 0;
            }
        }

        /// <summary>
        /// The getter drops 4 characters and maps SKP, AVG, MIN, MAX and EXT to their modes.
        /// Anything else, including "OFF", an empty reply or an error, gives MOD_OFF. The setter
        /// sends the matching code, sends OFF for any other enum value, and ignores the reply.
        /// </summary>
        public TReduceMode ReduceMode
        {
            get
            {
                string str = this.Command("?RM");
                if ((str != null) && (str.Length > 4))
                {
                    str = str.Remove(0, 4);
                    if (str == "SKP")
                    {
                        return TReduceMode.MOD_SKIP;
                    }
                    if (str == "AVG")
                    {
                        return TReduceMode.MOD_AVG;
                    }
                    if (str == "MIN")
                    {
                        return TReduceMode.MOD_MIN;
                    }
                    if (str == "MAX")
                    {
                        return TReduceMode.MOD_MAX;
                    }
                    if (str == "EXT")
                    {
                        return TReduceMode.MOD_EXTSYNC;
                    }
                }
                return TReduceMode.MOD_OFF;
            }
            set
            {
                string str;
                switch (value)
                {
                    case TReduceMode.MOD_SKIP:
                        str = "SKP";
                        break;

                    case TReduceMode.MOD_AVG:
                        str = "AVG";
                        break;

                    case TReduceMode.MOD_MIN:
                        str = "MIN";
                        break;

                    case TReduceMode.MOD_MAX:
                        str = "MAX";
                        break;

                    case TReduceMode.MOD_EXTSYNC:
                        str = "EXT";
                        break;

                    default:
                        str = "OFF";
                        break;
                }
                this.Command("!RM=" + str);
            }
        }

        public double Framerate
        {
            get
            {
                string str = this.Command("?FR");
                if ((str != null) && (str.Length > 4))
                {
                    // Uses decimal.Parse rather than TryParse, so a reply whose text after 4
                    // characters isn't a number throws FormatException to the caller instead of
                    // returning 0.
                    return decimal.ToDouble(decimal.Parse(str.Remove(0, 4), NumberStyles.Number, culture.NumberFormat));
                }
                return 0.0;
            }
        }

        /// <summary>
        /// The prefix here is 5 characters. The setter pads to two digits, so 5 is sent as
        /// "!RFR=05".
        /// </summary>
        public int RemoteFramerate
        {
            get
            {
                string str = this.Command("?RFR");
                if ((str != null) && (str.Length > 5))
                {
                    str = str.Remove(0, 5);
                    int num;
                    int num2;
                    if (int.TryParse(str, NumberStyles.Integer, this.culture.NumberFormat, out num))
                    {
                        num2 = num;
                    }
                    else
                    {
                        num2 = 0;
                    }
                    return num2;
                }
                return 0;
            }
            set
            {
                this.Command(string.Format("!RFR={0:00}", value));
            }
        }

        public int MetadataSize
        {
            get
            {
                string str = this.Command("?FM");
                if ((str != null) && (str.Length > 4))
                {
                    // Parses with the current thread culture rather than the en-US one, and throws
                    // on non-numeric text. decimal.ToInt32 truncates toward zero.
                    return decimal.ToInt32(decimal.Parse(str.Remove(0, 4), NumberStyles.Number));
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns "" for the exact reply "!CALISTAT=OK", and the text after the 10-character
        /// "!MISSCALI=" prefix when a file is missing. Every other case gives "Error", including a
        /// null reply and the "" that Command returns during an upload.
        /// </summary>
        public string MissingCalifile
        {
            get
            {
                string str = this.Command("?CALISTAT");
                if (str != null)
                {
                    if (str == "!CALISTAT=OK")
                    {
                        return "";
                    }
                    if (str.StartsWith("!MISSCALI="))
                    {
                        return str.Remove(0, 10);
                    }
                }
                return "Error";
            }
        }

        public Version Version
        {
            get
            {
                if ((m_Version == null) || ((m_Version.Major == 0) || (m_Version.Build == 0)))
                {
                    string str = this.Command("?VERSION");
                    if (((str != null) && (str.Length >= 0x10)) && str.StartsWith("!VERSION="))
                    {
                        this.m_Version = new Version(str.Remove(0, 9));
                    }
                    else
                    {
                        this.m_Version = new Version(0, 0, 0, 0);
                    }
                }
                return this.m_Version;
            }
        }

        /// <summary>
        /// Firmware older than build 1011 reports 1 without asking. Otherwise it drops 7 characters
        /// and parses the rest, and falls back to 1 on a short or unparsable reply.
        /// </summary>
        public int VideoFormatCount
        {
            get
            {
                if (this.Version.Build < 0x3f3)
                {
                    return 1;
                }
                string str = this.Command("?VFCNT");
                if ((str != null) && (str.Length >= 8))
                {
                    decimal num;
                    if (decimal.TryParse(str.Remove(0, 7), out num))
                    {
                        return decimal.ToInt32(num);
                    }
                }
                return 1;
            }
        }

        /// <summary>
        /// Same gate and 7-character prefix as VideoFormatCount. The setter does nothing on old
        /// firmware and otherwise sends the index padded to two digits.
        /// </summary>
        public int VideoFormatIndex
        {
            get
            {
                if (this.Version.Build < 0x3f3)
                {
                    return 1;
                }
                string str = this.Command("?VFIDX");
                if ((str != null) && (str.Length >= 8))
                {
                    decimal num;
                    if (decimal.TryParse(str.Remove(0, 7), out num))
                    {
                        return decimal.ToInt32(num);
                    }
                }
                return 1;
            }
            set
            {
                if (Version.Build >= 0x3f3)
                {
                    Command(string.Format("!VFIDX={0:00}", value));
                }
            }
        }

        /// <summary>
        /// Before the first set, each get queries "?TECE" and is true only for the exact
        /// "!TECE=ON", and that result isn't cached. Once the setter has run, its value is cached
        /// and returned without asking the device, even though the setter ignores the device's
        /// reply.
        /// </summary>
        public bool TecEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (this.Version.Build < 0x3f3)
                {
                    return false;
                }
                if (this.m_TecEnable_Valid)
                {
                    return this.m_TecEnable;
                }
                string str = this.Command("?TECE");
                return ((str != null) && (str == "!TECE=ON"));
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (Version.Build >= 0x3f3)
                {
                    m_TecEnable = value;
                    m_TecEnable_Valid = true;
                    if (this.m_TecEnable)
                    {
                        Command("!TECE=ON");
                    }
                    else
                    {
                        Command("!TECE=OFF");
                    }
                }
            }
        }

        /// <summary>
        /// The device reports an integer in hundredths, so "2534" after the 6-character prefix
        /// becomes 25.34. The value -100 marks old firmware or a failed read. The setter multiplies
        /// by 100 and truncates, so 25.347 is sent as "!TECT=2534".
        /// </summary>
        public float TempTec
        {
            get
            {
                if (this.Version.Build < 0x3f3)
                {
                    return -100f;
                }
                string str = this.Command("?TECT");
                int num;
                if ((str != null) && ((str.Length >= 6) && int.TryParse(str.Remove(0, 6), out num)))
                {
                    return (num * 0.01f);
                }
                return -100f;
            }
            set
            {
                if (Version.Build >= 0x3f3)
                {
                    Command(string.Format(culture, "!TECT={0}", new object[] { (int) (value * 100.0) }));
                }
            }
        }

        /// <summary>
        /// Same hundredths scaling and -100 fallback as TempTec, with a 7-character prefix.
        /// </summary>
        public float TempChipRef
        {
            get
            {
                if (this.Version.Build < 0x3f3)
                {
                    return -100f;
                }
                string str = this.Command("?TCREF");
                int num;
                if ((str != null) && ((str.Length >= 7) && int.TryParse(str.Remove(0, 7), out num)))
                {
                    return (num * 0.01f);
                }
                return -100f;
            }
        }

        /// <summary>
        /// Returns the static status that every Device instance shares.
        /// </summary>
        public PingStatusData PingStatus
        {
            get
            {
                return Device.pingStatusData;
            }
        }

        /// <summary>
        /// Gated on build 1011. It drops 7 characters, and returns 0 on old firmware or on a bad
        /// reply.
        /// </summary>
        public int PIFSerial
        {
            get
            {
                if (this.Version.Build < 0x3f3)
                {
                    return 0;
                }
                string str = this.Command("?PIFSN");
                int num;
                if (((str != null) && (str.Length >= 7)) && int.TryParse(str.Remove(0, 7), out num))
                {
                    return num;
                }
                return 0;
            }
        }

        /// <summary>
        /// On build 1013 (0x3f5) or older it stores and returns 0xffff every time. On newer builds
        /// it queries only while the field still holds 0x0fff. A null or short reply stores 0,
        /// which stops further queries. A long enough but unparsable reply leaves 0x0fff, so the
        /// next get asks again.
        /// </summary>
        public ushort PifType
        {
            get
            {
                if (Version.Build <= 0x3f5)
                {
                    m_PifType = 0xffff;
                    return m_PifType;
                }
                if (m_PifType == 0xfff)
                {
                    string str = this.Command("?PIFVER");
                    if ((str != null) && (str.Length >= 8))
                    {
                        ushort num;
                        if (ushort.TryParse(str.Remove(0, 8), out num))
                        {
                            m_PifType = num;
                        }
                    }
                    else
                    {
                        m_PifType = 0;
                    }
                }
                return this.m_PifType;
            }
        }

        /// <summary>
        /// Runs SendCalifile1 on a new thread named "SendCalifile" with the file name as its
        /// argument. The caller returns at once.
        /// </summary>
        public void SendCalifile(string Filename)
        {
            Thread thread = new Thread(new ParameterizedThreadStart(SendCalifile1))
            {
                Name = "SendCalifile"
            };
            thread.Start(Filename);
        }

        /// <summary>
        /// Only the file name is sent, with the directory removed by Path.GetFileName, so
        /// "cal/x.dat" becomes "CDATCHECK=x.dat". The result is true only for the exact reply
        /// "CDATOK".
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckCalifile(string Filename)
        {
            string str = string.Format("CDATCHECK={0}", Path.GetFileName(Filename));
            Debug.Write(str);
            str = this.Command(str);
            Debug.WriteLine(" -> " + str);
            return ((str != null) && (str == "CDATOK"));
        }

        /// <summary>
        /// Goes straight to SendBuffer, so it still sends while SendingCalifile is true and writes
        /// no debug output.
        /// </summary>
        public string Command1(string CmdStr)
        {
            return this.SendBuffer(Encoding.UTF8.GetBytes(CmdStr));
        }

        /// <summary>
        /// During an upload this returns "" without sending anything. Otherwise it writes the reply
        /// to debug output and returns it, which may be null or exception text, as SendBuffer
        /// describes.
        /// </summary>
        public string Command(string CmdStr)
        {
            if (this.SendingCalifile)
            {
                return "";
            }
            string str2 = this.SendBuffer(Encoding.UTF8.GetBytes(CmdStr));
            Debug.WriteLine(str2);
            return str2;
        }

        /// <summary>
        /// The reply is ignored. Connection 0 is then marked broken with true and connection 1 with
        /// false, which assumes both entries are still non-null.
        /// </summary>
        public void CloseApplication()
        {
            this.Command("CLOSEAPP");
            this.Connections[0].SetBroken(true);
            this.Connections[1].SetBroken(false);
        }

        /// <summary>
        /// Same send-then-mark-broken sequence as CloseApplication, with "REBOOT".
        /// </summary>
        public void Reboot()
        {
            this.Command("REBOOT");
            this.Connections[0].SetBroken(true);
            this.Connections[1].SetBroken(false);
        }

        /// <summary>
        /// Same send-then-mark-broken sequence as CloseApplication, with "SHUTDOWN".
        /// </summary>
        public void Shutdown()
        {
            this.Command("SHUTDOWN");
            this.Connections[0].SetBroken(true);
            this.Connections[1].SetBroken(false);
        }

        public void StartFlag()
        {
            this.Command("FLAG");
        }

        /// <summary>
        /// Formatted with the en-US culture, so FOV 2 with a range of 0 to 250.5 is sent as
        /// "!FOVTR=2,0,250.5".
        /// </summary>
        public void SetOpticsAndTemprange(int FOV, float TempRangeMin, float TempRangeMax)
        {
            this.Command(string.Format(culture, "!FOVTR={0},{1},{2}", FOV, TempRangeMin, TempRangeMax));
        }

        /// <summary>
        /// Reading HardwareRev and FirmwareRev may send up to two queries when they aren't cached.
        /// The short values are cast to ushort for the native call.
        /// </summary>
        public TImagerType GetDeviceType()
        {
           return GetDeviceTypeByHWFW((ushort)HardwareRev, (ushort)FirmwareRev);
        }

        /// <summary>
        /// Native lookup in Imager.dll that maps the two revision numbers to an imager type.
        /// </summary>
        [DllImport("Imager.dll", EntryPoint = "GetDeviceTypeByHWFW")]
        private static extern TImagerType GetDeviceTypeByHWFW(ushort HWRev, ushort FWRev);
        /// <summary>
        /// Writes the count through the caller's pointer and caches it. On build 1030 (0x406) or
        /// newer the device is asked. Older firmware uses PifType: 1 gives 1, 2 or 6 gives 2, and
        /// any other value gives 0, including the 0xffff that PifType returns on build 1013 or
        /// older.
        /// </summary>
        public unsafe void GetPifAICount(ushort* pVal)
        {
            if (this.m_PifAICnt == 0xffff)
            {
                if (Version.Build >= 0x406)
                {
                    m_PifAICnt = GetWORD_Command("?PAICNT", 8);
                }
                else
                {
                    switch (PifType)
                    {
                        case 1:
                            m_PifAICnt = 1;
                            break;

                        case 2:
                        case 6:
                            m_PifAICnt = 2;
                            break;
                        default:
                            m_PifAICnt = 0;
                            break;
                    }
                }
            }
            *pVal = this.m_PifAICnt;
        }

        /// <summary>
        /// Same caching and gate as GetPifAICount. On older firmware, PifType 1, 2 or 6 gives one
        /// digital input and any other type gives none.
        /// </summary>
        public unsafe void GetPifDICount(ushort* pVal)
        {
            if (this.m_PifDICnt == 0xffff)
            {
                if (Version.Build >= 0x406)
                {
                    this.m_PifDICnt = this.GetWORD_Command("?PDICNT", 8);
                }
                else
                {
                    switch (this.PifType)
                    {
                        case 1:
                        case 2:
                        case 6:
                            this.m_PifDICnt = 1;
                            break;

                        default:
                            this.m_PifDICnt = 0;
                            break;
                    }
                }
            }
            *pVal = this.m_PifDICnt;
        }

        /// <summary>
        /// Same caching and gate as GetPifAICount. On older firmware, PifType 1 gives 1 and PifType
        /// 2 or 6 gives 3.
        /// </summary>
        public unsafe void GetPifAOCount(ushort* pVal)
        {
            if (this.m_PifAOCnt == 0xffff)
            {
                if (this.Version.Build >= 0x406)
                {
                    this.m_PifAOCnt = this.GetWORD_Command("?PAOCNT", 8);
                }
                else
                {
                    switch (this.PifType)
                    {
                        case 1:
                            this.m_PifAOCnt = 1;
                            break;

                        case 2:
                        case 6:
                            this.m_PifAOCnt = 3;
                            break;

                        default:
                            this.m_PifAOCnt = 0;
                            break;
                    }
                }
            }
            *pVal = this.m_PifAOCnt;
        }

        /// <summary>
        /// Firmware older than build 1030 is taken to have no digital outputs, without asking the
        /// device.
        /// </summary>
        public unsafe void GetPifDOCount(ushort* pVal)
        {
            if (this.m_PifDOCnt == 0xffff)
            {
                if (this.Version.Build >= 0x406)
                {
                    this.m_PifDOCnt = this.GetWORD_Command("?PDOCNT", 8);
                }
                else
                {
                    this.m_PifDOCnt = 0;
                }
            }
            *pVal = this.m_PifDOCnt;
        }

        /// <summary>
        /// The value 1030 here equals the 0x406 used by the other count methods. On older firmware,
        /// PifType 2 or 6 gives 1 and any other type gives 0.
        /// </summary>
        public unsafe void GetPifFSCount(ushort* pVal)
        {
            if (m_PifFSCnt == 0xFFFF)
            {
                if (Version.Build >= 1030)
                {
                    m_PifFSCnt = GetWORD_Command("?PFSCNT", 8);
                }
                else
                {
                    int num;
                    if ((PifType == 2) || (PifType == 6))
                    {
                        num = 1;
                    }
                    else
                    {
                        num = 0;
                    }
                    m_PifFSCnt = (ushort)num;
                }
            }
            *pVal = this.m_PifFSCnt;
        }

        /// <summary>
        /// Voltages of 0x400 (1024) or more and channels of 3 or more are ignored, and nothing is
        /// sent when the value matches the last one for that channel. On build 1014 (0x3f6) or
        /// newer, 512 on channel 1 is sent as "!PAOX=0512,01". Older firmware only sends channel 0,
        /// as "!PAO=0512", although the cache is still updated for channels 1 and 2.
        /// </summary>
        public void SetPifAO(ushort Voltage, ushort PifChn)
        {
            if (Voltage < 0x400)
            {
                ushort[] m_PifOut = this.m_PifOut;
                if (PifChn < m_PifOut.Length)
                {
                    int num = PifChn;
                    if (Voltage != m_PifOut[num])
                    {
                        m_PifOut[num] = Voltage;
                        if (this.Version.Build >= 0x3f6)
                        {
                            this.Command(string.Format("!PAOX={0:0000},{1:00}", Voltage, PifChn));
                        }
                        else if (PifChn == 0)
                        {
                            this.Command(string.Format("!PAO={0:0000}", Voltage));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only on build 1030 or newer. It sends "!PDOX=1,03" for channel 3 on, and only when that
        /// changes the mask: turning channel 3 on from a mask of 0 gives 8 and sends, while
        /// repeating the call sends nothing.
        /// </summary>
        public void SetPifDO([MarshalAs(UnmanagedType.U1)] bool Value, ushort PifChn)
        {
            if (this.Version.Build >= 0x406)
            {
                uint num2;
                uint mPifDO;
                // C# masks a uint shift count to its low 5 bits, so channel 33 would act on bit 1.
                uint num5 = ((uint)1) << PifChn;
                if (Value)
                {
                    mPifDO = this.m_PifDO;
                    num2 = mPifDO | num5;
                }
                else
                {
                    mPifDO = this.m_PifDO;
                    num2 = ~num5 & mPifDO;
                }
                if (num2 != mPifDO)
                {
                    this.m_PifDO = num2;
                    int num4 = Value ? 1 : 0;
                    this.Command(string.Format("!PDOX={0},{1:00}", num4, PifChn));
                }
            }
        }

        /// <summary>
        /// Only sets the flag on connection 1. Nothing is sent from here.
        /// </summary>
        public void FailSafe([MarshalAs(UnmanagedType.U1)] bool Val)
        {
            this.Connections[1].FailSafeSignal = Val;
        }

        /// <summary>
        /// Queries a video configuration with the "VC" command through the shared parser.
        /// </summary>
        public VideoCfg GetVideoConfig(int index)
        {
            return this.GetVideoFormatAndConfigHelper(index, "VC");
        }

        /// <summary>
        /// Queries a video format with the "VF" command through the shared parser.
        /// </summary>
        public VideoCfg GetVideoFormat(int index)
        {
            return this.GetVideoFormatAndConfigHelper(index, "VF");
        }

        /// <summary>
        /// Re-raises a connection's debug text on this Device's OnDebugText, reading the delegate
        /// once into a local.
        /// </summary>
        public void SocketThread_OnDebugText(string str, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText)
        {
            SocketThread.OnDebugTextEventHandler e = this.onDebugText;
            if (e != null)
            {
                e(str, DeleteOldText);
            }
        }

        public void DebugText(string Text)
        {
        }

        /// <summary>
        /// Cleanup runs only when called from Dispose with true. With false it does nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Dispose_internal();
            }
        }

        /// <summary>
        /// Releases connections, ping data and thread data, then tells the GC that no finalizer
        /// needs to run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
