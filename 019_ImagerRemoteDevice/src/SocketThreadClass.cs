/*
 * Fetches image frames over a socket in a request/response loop. Run sends a text request for each
 * frame, collects the reply through Receive until it reaches the computed frame size, and passes
 * the frame to OnNewFrame subscribers. The subscriber's return value becomes the next frame number
 * requested. Receive polls the socket under MutexConnection and marks the thread broken after 2 s
 * without data, which raises OnBroken. Connect must succeed on the caller-assigned clientSocket
 * and ipEndpoint before Run can loop. Module1.g_udp, g_frm and g_perf are shared counters reported
 * when the connection breaks.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
namespace ImagerRemoteDevice
{
    public partial class SocketThread : IDisposable
    {
        /// <summary>
        /// Receive skips socket reads during Disconnecting only when Index is 1; other indices keep
        /// reading until disconnected.
        /// </summary>
        private int Index;
        private OnDebugTextEventHandler onDebugText;
        private OnNewFrameEventHandler onNewFrame;
        private EventHandler onBroken;
        private OnMyHandler onValue;

        public Socket clientSocket;
        public IPEndPoint ipEndpoint;
        public bool Connecting;
        public bool Disconnecting;
        public bool Broken;
        /// <summary>
        /// When true, Run sleeps an extra 100 ms before each frame request.
        /// </summary>
        public bool SlowDown;
        /// <summary>
        /// Sent as the trailing 0 or 1 of every frame request.
        /// </summary>
        public bool FailSafeSignal;
        /// <summary>
        /// Held around each socket read in Receive and released on every exit path, including
        /// rethrows.
        /// </summary>
        public Mutex MutexConnection;

        public SocketThread(int index)
        {
            this.Index = index;
            this.SlowDown = false;
            this.Broken = false;
            this.Disconnecting = false;
            this.Connecting = false;
            this.ipEndpoint = null;
            this.clientSocket = null;
            this.MutexConnection = new Mutex();
        }

        public event OnDebugTextEventHandler OnDebugText
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onDebugText = (OnDebugTextEventHandler)Delegate.Combine(this.onDebugText, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onDebugText = (OnDebugTextEventHandler)Delegate.Remove(this.onDebugText, value);
            }
        }

        [SpecialName]
        protected void raise_OnDebugText(string value0, bool value1)
        {
            // Copying the delegate to a local first means a concurrent remove between the null
            // check and the call cannot leave a null to invoke.
            OnDebugTextEventHandler ondebugtextEvent = this.onDebugText;
            if (ondebugtextEvent != null)
            {
                ondebugtextEvent(value0, value1);
            }
        }

        public event OnNewFrameEventHandler OnNewFrame
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onNewFrame = (OnNewFrameEventHandler)Delegate.Combine(this.onNewFrame, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onNewFrame = (OnNewFrameEventHandler)Delegate.Remove(this.onNewFrame, value);
            }
        }

        [SpecialName]
        protected int raise_OnNewFrame(object value0, int value1, byte[] value2, double value3, int value4)
        {
            OnNewFrameEventHandler eventHandler = this.onNewFrame;
            if (eventHandler != null)
            {
                return eventHandler(value0, value1, value2, value3, value4);
            }
            // With no subscriber the result is 0, which Run uses as the next frame number, so
            // requests restart at frame 0.
            return 0;
        }

        public event EventHandler OnBroken
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onBroken = (EventHandler)Delegate.Combine(this.onBroken, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onBroken = (EventHandler)Delegate.Remove(this.onBroken, value);
            }
        }

        [SpecialName]
        protected void raise_OnBroken(object value0, EventArgs value1)
        {
            EventHandler eventHandler = this.onBroken;
            if (eventHandler != null)
            {
                eventHandler(value0, value1);
            }
        }

        public event OnMyHandler OnValue
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onValue = (OnMyHandler)Delegate.Combine(this.onValue, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onValue = (OnMyHandler)Delegate.Remove(this.onValue, value);
            }
        }

        [SpecialName]
        protected void raise_OnValue(int value0)
        {
            OnMyHandler onmyHandler = this.onValue;
            if (onmyHandler != null)
            {
                onmyHandler(value0);
            }
        }

        public bool Connect()
        {
            // Resets the request counter and the start timestamp that Receive reports when it
            // declares the connection broken.
            Module1.g_udp = 0;
            DateTime now = DateTime.Now;
            Module1.g_perf = now.Ticks;
            this.Broken = false;
            // Waits at most 500 ms for the connect; false means it did not finish in time or failed,
            // and a pending attempt is not cancelled here.
            IAsyncResult result = this.clientSocket.BeginConnect(this.ipEndpoint, null, null);
            if (!result.AsyncWaitHandle.WaitOne(500, true))
            {
                return false;
            }
            try
            {
                this.clientSocket.EndConnect(result);
            }
            catch (SocketException)
            {
                return false;
            }
            return true;
        }

        public int Receive(byte[] buffer)
        {
            int num = 0;
            // A thread already marked broken returns 0 at once without reading.
            if (!this.Broken)
            {
                DateTime now = DateTime.Now;
                TimeSpan span = new TimeSpan();
                while (true)
                {
                    DateTime time2;
                    // Polls in 1 ms steps. The 2000 ms limit counts from entry into Receive, so
                    // reads that return 0 bytes keep looping until then.
                    Thread.Sleep(1);
                    span = DateTime.Now - now;
                    if (span.TotalMilliseconds > 2000.0)
                    {
                        time2 = new DateTime(Module1.g_perf);
                        TimeSpan span2 = (TimeSpan)(DateTime.Now - time2);
                        this.DebugText(string.Format("Connection Broken {0} {1} {2}ms", Module1.g_udp, Module1.g_frm, span2.TotalMilliseconds));
                        // Marks the thread broken and raises OnBroken, after which Run no longer
                        // delivers frames from this read.
                        this.SetBroken(true);
                        break;
                    }
                    try
                    {
                        this.MutexConnection.WaitOne();
                        if (this.Connected && ((this.Index != 1) || !this.Disconnecting))
                        {
                            num = this.clientSocket.Receive(buffer);
                        }
                    }
                    catch (Exception exception)
                    {
                        if (exception.GetType() != typeof(SocketException))
                        {
                            this.MutexConnection.ReleaseMutex();
                            throw exception;
                        }
                        // WouldBlock means no data is ready yet, so polling continues. Any other
                        // exception is rethrown after the mutex is released.
                        if (((SocketException)exception).SocketErrorCode == SocketError.WouldBlock)
                        {
                            this.MutexConnection.ReleaseMutex();
                            continue;
                        }
                        this.MutexConnection.ReleaseMutex();
                        throw exception;
                    }
                    this.MutexConnection.ReleaseMutex();
                    if (num != 0)
                    {
                        return num;
                    }
                }
            }
            return num;
        }

        public void Run(object Data)
        {
            DateTime time = DateTime.Now;
            this.DebugText("-------------------------------> SocketThread started: " + time.ToString());
            int num4 = 0;
            byte[] buffer = null;
            try
            {
                SocketThreadData data = (SocketThreadData)Data;
                while (this.Connected && !this.Disconnecting)
                {
                    if (this.SlowDown)
                    {
                        Thread.Sleep(100);
                    }
                    Module1.g_udp++;
                    Module1.g_frm = num4;
                    int num2 = this.FailSafeSignal ? 1 : 0;
                    // For example, frame 42 with FailSafeSignal set gives "frame0000042,1".
                    string s = string.Format("frame{0:0000000},{1}", num4, (num2 > 0) ? 1 : 0);
                    byte[] bytes = Encoding.UTF8.GetBytes(s);
                    // The expected byte count is depth × height × width plus metadata; for
                    // example, 2 × 4 × 5 + 8 = 48 bytes. A fresh buffer is allocated for each
                    // frame.
                    int expectedlength = ((data.FrameDepht * data.FrameHeight) * data.FrameWidth) + data.MetadataSize;
                    buffer = new byte[expectedlength];
                    // A Send result of 0 skips this round, and the loop requests the same frame
                    // number again.
                    if (this.Send(bytes) != 0)
                    {
                        DateTime time4 = DateTime.Now;
                        Thread.Sleep(2);
                        int num = this.Receive(buffer);
                        int fragment = 0;
                        // A short first read starts reassembly. Each further read is placed at
                        // offset num in buffer, for at most 1000 ms, until the count is reached,
                        // the connection breaks or disconnect starts. fragment counts these extra
                        // reads.
                        if ((num != 0) && (num < expectedlength))
                        {
                            DateTime time5 = DateTime.Now;
                            do
                            {
                                fragment++;
                                TimeSpan span = (TimeSpan)(DateTime.Now - time5);
                                if (span.TotalMilliseconds > 1000.0)
                                {
                                    break;
                                }
                                Thread.Sleep(1);
                                // buffer3 is sized to exactly the remaining bytes, so copying all
                                // of it at offset num fits buffer. Only its first num3 bytes are
                                // newly received.
                                byte[] buffer3 = new byte[expectedlength - num];
                                int num3 = this.Receive(buffer3);
                                buffer3.CopyTo(buffer, num);
                                num = num3 + num;
                            }
                            while ((num < expectedlength) && (!this.Broken && !this.Disconnecting));
                        }
                        // Incomplete frames are dropped without notice. The handler's return value
                        // becomes the next requested frame number, and responsetime counts from
                        // just before the first read.
                        if ((num == expectedlength) && !this.Broken)
                        {
                            TimeSpan span2 = (TimeSpan)(DateTime.Now - time4);
                            num4 = this.raise_OnNewFrame(this, num, buffer, span2.TotalMilliseconds, fragment);
                        }
                    }
                }
            }
            catch (Exception exception1)
            {
                // Any exception, including socket errors rethrown by Receive, ends the frame loop
                // and is passed to DebugText.
                this.DebugText(exception1.ToString());
            }
            DateTime time6 = DateTime.Now;
            this.DebugText("-------------------------------> SocketThread ended: " + time6.ToString());
        }

        public void SetBroken(bool Notify)
        {
            // Broken is set even when Notify is false; only the OnBroken event is optional.
            this.Broken = true;
            if (Notify)
            {
                EventHandler eventHandler;
                EventArgs e = new EventArgs();
                eventHandler = this.onBroken;
                if (eventHandler != null)
                {
                    eventHandler(this, e);
                }
            }
        }

        public void DebugText(string Text)
        {
        }

        public bool Connected
        {
            get
            {
                // Returns false instead of throwing when no socket has been assigned.
                return ((this.clientSocket != null) && this.clientSocket.Connected);
            }
        }

        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                // Managed cleanup runs only when called with true, as Dispose() does.
                this.ReleaseResources();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public delegate void OnDebugTextEventHandler(string DebugTextString, bool DeleteOldText);

        public delegate void OnMyHandler(int n);

        /// <summary>
        /// The int returned by the handler is the frame number Run requests next.
        /// </summary>
        public delegate int OnNewFrameEventHandler(object Sender, int Bytes, byte[] Data, double responsetime, int fragments);
    }
}
