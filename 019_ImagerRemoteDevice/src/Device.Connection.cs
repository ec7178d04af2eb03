namespace ImagerRemoteDevice
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    public partial class Device
    {
        /// <summary>
        /// Acts on the flags of connection Index: Disconnecting closes it (the flag stays set until
        /// the caller asks to connect again), Connecting opens it. Index 0 is the control
        /// connection, index 1 the frame connection, whose thread starts requesting frames once
        /// it is open.
        /// </summary>
        public void Connect(int Index, IPAddress Address, short Port)
        {
            // Any index other than 0 is treated as the frame connection below.
            SocketThread thread = Connections[Index];
            if (thread.Disconnecting)
            {
                // The socket is shut down and dropped while MutexConnection is held, so code that
                // takes the same mutex never sees it half closed.
                thread.MutexConnection.WaitOne();
                try
                {
                    if (thread.clientSocket != null)
                    {
                        // Shutdown throws SocketException on a socket that never connected. It is
                        // ignored so Close still runs.
                        try
                        {
                            thread.clientSocket.Shutdown(SocketShutdown.Both);
                        }
                        catch (SocketException)
                        {
                        }
                        thread.clientSocket.Close();
                    }
                    thread.clientSocket = null;
                }
                finally
                {
                    thread.MutexConnection.ReleaseMutex();
                }
                // Only the control connection records the connected address.
                if (Index == 0)
                {
                    ipConnectedAddress = null;
                }
            }
            else if (thread.Connecting)
            {
                // A request on an open connection is answered by clearing the flag and nothing
                // else.
                if (thread.Connected)
                {
                    thread.Connecting = false;
                    return;
                }
                // A socket left from an earlier attempt is closed before the new one replaces it.
                if (thread.clientSocket != null)
                {
                    thread.clientSocket.Close();
                }
                thread.clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Port is signed, so ports above 32767 arrive negative. The ushort cast maps them
                // back, e.g. -1 becomes 65535.
                thread.ipEndpoint = new IPEndPoint(Address, (ushort)Port);
                bool connected = thread.Connect() && thread.clientSocket.Connected;
                // Cleared on success and failure alike, so one request makes exactly one attempt.
                thread.Connecting = false;
                if (!connected)
                {
                    thread.clientSocket.Close();
                    thread.clientSocket = null;
                    DebugText("Connect failed: " + thread.ipEndpoint);
                    raise_OnConnectFailed(this, EventArgs.Empty);
                    return;
                }
                // Receive polls the socket, so it must not block while holding the mutex.
                thread.clientSocket.Blocking = false;
                if (Index == 0)
                {
                    ResetValues();
                    ipConnectedAddress = Address;
                    // The serial number is whatever follows the first four characters of the
                    // reply. A short or non-numeric reply leaves SerialNumber unchanged.
                    string str = Command("?SN");
                    int num;
                    if ((str != null) && (str.Length > 4) && int.TryParse(str.Remove(0, 4), out num))
                    {
                        SerialNumber = num;
                    }
                    raise_OnControlConnected(this, EventArgs.Empty);
                }
                else
                {
                    // A background thread, so an open frame connection does not keep the process
                    // alive.
                    Thread frameThread = new Thread(new ParameterizedThreadStart(thread.Run))
                    {
                        Name = "SocketThread",
                        IsBackground = true
                    };
                    frameThread.Start(ThreadData);
                    raise_OnFrameConnected(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Reads the frame geometry over the control connection into ThreadData.
        /// </summary>
        public bool Init()
        {
            FlushBuffer();
            ThreadData.FrameWidth = FrameWidth;
            ThreadData.FrameHeight = FrameHeight;
            ThreadData.FrameDepht = FrameDepht;
            ThreadData.MetadataSize = MetadataSize;
            // A zero or negative value in any dimension counts as no camera.
            IRCamDetected = (ThreadData.FrameWidth > 0) && (ThreadData.FrameHeight > 0) && (ThreadData.FrameDepht > 0);
            return IRCamDetected;
        }

        private static uint AddressToUInt(IPAddress Address)
        {
            byte[] b = Address.GetAddressBytes();
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }

        /// <summary>
        /// Pings every address from FromAddr to ToAddr with at most one request per slot of the
        /// PingArray outstanding, then waits for the last replies.
        /// </summary>
        private void GetIPs_Worker(object Data)
        {
            PingData data = (PingData)Data;
            uint from = AddressToUInt(data.FromAddr);
            uint to = AddressToUInt(data.ToAddr);
            pingStatusData.TotalCount = (to >= from) ? (int)(to - from + 1) : 0;
            for (ulong addr = from; (addr <= to) && pingStatusData.IsRunning; addr++)
            {
                PingObject slot = null;
                // Waits in 1 ms steps for a free slot. Stopping the sweep ends the wait with no
                // slot.
                while ((slot == null) && pingStatusData.IsRunning)
                {
                    data.PingMutex.WaitOne();
                    foreach (PingObject obj in data.PingArray)
                    {
                        if (!obj.used)
                        {
                            obj.used = true;
                            slot = obj;
                            break;
                        }
                    }
                    data.PingMutex.ReleaseMutex();
                    if (slot == null)
                    {
                        Module1.Sleep(1);
                    }
                }
                if (slot == null)
                {
                    break;
                }
                uint a = (uint)addr;
                slot.Address = new IPAddress(new byte[] { (byte)(a >> 24), (byte)(a >> 16), (byte)(a >> 8), (byte)a });
                // Each slot creates its Ping once and keeps it. The handler is attached only then,
                // so it fires once per reply.
                if (slot.pingSender == null)
                {
                    slot.pingSender = new Ping();
                    slot.pingSender.PingCompleted += data.pingCompletedEventHandler;
                }
                // Counted before sending, under the mutex the reply handler also uses for RxCount.
                data.PingMutex.WaitOne();
                pingStatusData.TxCount++;
                data.PingMutex.ReleaseMutex();
                try
                {
                    // 1000 ms timeout. The PingData goes along as user state so the reply handler
                    // can find the slot array.
                    slot.pingSender.SendAsync(slot.Address, 1000, data);
                }
                catch (Exception exception)
                {
                    DebugText(exception.Message);
                    data.PingMutex.WaitOne();
                    pingStatusData.RxCount++;
                    slot.used = false;
                    data.PingMutex.ReleaseMutex();
                    raise_OnPing(this, IPState.IP_ERROR, slot.Address, null, 0, pingStatusData);
                }
            }
            // Replies still outstanding are awaited for at most two ping timeouts.
            DateTime start = DateTime.Now;
            while ((pingStatusData.TxCount > pingStatusData.RxCount) && ((DateTime.Now - start).TotalMilliseconds < 2000.0))
            {
                Module1.Sleep(10);
            }
            pingStatusData.IsRunning = false;
        }

        private void Device_OnPingReply(object sender, PingCompletedEventArgs e)
        {
            PingData data = (PingData)e.UserState;
            PingObject slot = null;
            // Each slot owns one Ping, so the sender identifies the slot.
            foreach (PingObject obj in data.PingArray)
            {
                if (obj.pingSender == sender)
                {
                    slot = obj;
                    break;
                }
            }
            IPAddress address = slot.Address;
            IPState state;
            long roundtripTime = 0;
            string hostname = null;
            if (e.Cancelled)
            {
                state = IPState.IP_ADDRESS_CANCELED;
            }
            else if ((e.Error != null) || (e.Reply == null))
            {
                state = IPState.IP_ERROR;
            }
            else if (e.Reply.Status == IPStatus.Success)
            {
                state = IPState.IP_SUCCESS;
                roundtripTime = e.Reply.RoundtripTime;
                try
                {
                    // The reverse lookup runs only for hosts that answered. When it fails, the
                    // host name stays null.
                    hostname = Dns.GetHostEntry(address).HostName;
                }
                catch (Exception)
                {
                    hostname = null;
                }
            }
            else
            {
                state = IPState.IP_NO_RESPONSE;
            }
            // The slot is freed and the reply counted before the event, so the worker can reuse
            // the slot while handlers run.
            data.PingMutex.WaitOne();
            pingStatusData.RxCount++;
            slot.used = false;
            data.PingMutex.ReleaseMutex();
            // A handler answering false stops the sweep; replies already under way still arrive.
            if (!raise_OnPing(this, state, address, hostname, roundtripTime, pingStatusData))
            {
                pingStatusData.IsRunning = false;
            }
        }

        /// <summary>
        /// Uploads a calibration file over the control connection: "CDATSEND=name,size", then
        /// blocks of "CDATBLK=base64" each acknowledged with "CDATACK=received", then "CDATEND",
        /// which the camera answers with "CDATOK" once the file is stored.
        /// </summary>
        private void SendCalifile1(object Filename)
        {
            string filename = (string)Filename;
            bool status = false;
            SendingCalifile = true;
            try
            {
                byte[] file = File.ReadAllBytes(filename);
                // The camera must answer "CDATREADY". Any other reply ends the upload with status
                // false.
                string str = SendBuffer(Encoding.UTF8.GetBytes(string.Format("CDATSEND={0},{1}", Path.GetFileName(filename), file.Length)));
                if (str == "CDATREADY")
                {
                    int offset = 0;
                    bool go = true;
                    while (go && (offset < file.Length))
                    {
                        // Blocks of at most 512 bytes, so a 1300-byte file goes as 512, 512 and
                        // 276.
                        int count = Math.Min(0x200, file.Length - offset);
                        str = SendBuffer(Encoding.UTF8.GetBytes("CDATBLK=" + Convert.ToBase64String(file, offset, count)));
                        // The acknowledgement carries the running byte count, e.g. "CDATACK=1024"
                        // after the second block. Any other reply stops the upload.
                        if (str != string.Format("CDATACK={0}", offset + count))
                        {
                            break;
                        }
                        offset += count;
                        // Computed in long so offset * 100 cannot overflow. 1024 of 4096 bytes
                        // reports 25. A handler returning false stops after this block.
                        go = raise_OnSendCalifileProgress((int)((offset * 100L) / file.Length));
                    }
                    // Only a complete file is closed with "CDATEND". An empty file skips the loop
                    // and is closed at once.
                    if (offset == file.Length)
                    {
                        status = SendBuffer(Encoding.UTF8.GetBytes("CDATEND")) == "CDATOK";
                    }
                }
            }
            catch (Exception exception)
            {
                DebugText(exception.Message);
            }
            // Reached on every path, exceptions included, so the ready event always follows.
            SendingCalifile = false;
            raise_OnSendCalifileReady(status);
        }
    }
}
