/*
 * Keeps one TCP connection to a fixed endpoint and exchanges request and reply messages over it.
 * Run, meant as a thread's entry point, connects, sets connected and raises OnConnect, then idles
 * until connected is cleared, after which it closes the stream and client. Command uses the client
 * and stream that Run creates, so it can only be called from another thread once Run has
 * connected. It writes a request, reads an ASCII hex reply and retries with longer timeouts. When
 * every retry fails, Command clears connected and raises OnBroken, which also ends Run's idle
 * loop.
 */
using System;
using System.Text;
using System.Net;
using System.Threading;
using System.Net.Sockets;

namespace DordeLio.Ethernet
{
    /// <summary>
    /// Passed to Run as its object argument; Run casts it to this type, so an argument of any other
    /// type throws there.
    /// </summary>
    public class TCPThreadData
    {

        public int FrameWidth;
        public int FrameHeight;
        public int FrameDepht;
        public double Framerate;
        public int MetadataSize;

    }

    public class TCPThread : IDisposable
    {

        public delegate int OnConnectEventHandler(object Sender, IPAddress address);
        public event OnConnectEventHandler OnConnect;

        public delegate void OnDebugTextEventHandler(string DebugTextString, bool DeleteOldText);

        public event OnDebugTextEventHandler OnDebugText;

        public event OnDebugTextEventHandler OnDebugCommand;

        public event EventHandler OnBroken;

        protected Mutex MutexConnection;
        protected TcpClient tcpClient;
        protected IPEndPoint tcpEndPoint;
        protected NetworkStream stream;
        protected bool connected;
        protected byte[] bytesRead;
        protected bool active;
        protected bool reportHID;

        public TCPThread(IPEndPoint EndPoint)
        {
            connected = false;
            tcpEndPoint = EndPoint;
            MutexConnection = new Mutex();
        }

        public bool IsConnected
        {
            get { return connected; }
        }

        public bool ReportHID
        {
            get { return reportHID; }
            set { reportHID = value; }
        }

        public void Run(object Data)
        {
            TCPThreadData tdata = (TCPThreadData)Data;

            tcpClient = new TcpClient();
            // This is only the starting value; Command sets its own timeout on every trial.
            tcpClient.Client.ReceiveTimeout = 100; // msec
            // A failed Connect throws out of Run before connected is set or any event is raised.
            tcpClient.Connect(tcpEndPoint);
            stream = tcpClient.GetStream();
            // Each reply is taken from a single Read into this buffer, so a reply longer than the
            // receive buffer size is cut off.
            bytesRead = new byte[tcpClient.ReceiveBufferSize];


            {
                var withBlock = this;

                // log start message
                DateTime now = DateTime.Now;
                string message = "TCPThread started: " + now.ToString();

                OnDebugTextEventHandler OnDebugText = this.OnDebugText;
                OnDebugText?.Invoke(message, false);

                // connection established
                withBlock.connected = true;
                IPAddress address = tcpEndPoint.Address;

                OnConnectEventHandler OnConnect = this.OnConnect;
                OnConnect?.Invoke(this, address);

                try {

                    // Polls the flag between 100-unit Module1.Sleep calls; Disconnect or Command's
                    // failure path clears it.
                    while (withBlock.connected) {

                        // do nothing
                        Module1.Sleep(100);

                    }

                } catch (Exception exception) {

                    string sr = exception.ToString();
                    OnDebugTextEventHandler OnDebugText2 = this.OnDebugText;
                    OnDebugText2?.Invoke(sr, false);

                }

                // close stream and connection
                stream.Close();
                tcpClient.Close();

                // log end message
                DateTime now1 = DateTime.Now;
                string message1 = "TCPThread ended: " + now1.ToString();

                OnDebugTextEventHandler OnDebugText1 = this.OnDebugText;
                OnDebugText1?.Invoke(message1, false);

            }


        }

        public byte[] Command(byte[] Cmd, byte trials)
        {

            // command reader
            string debugText;

            // The read timeout grows with each trial as (trial + 8) * 250 ms, so three trials wait
            // 2000, 2250 and 2500 ms. With trials of 0, no attempt is made and the method goes
            // straight to the failure path, dropping the connection.
            for (byte trial = 0; trial < trials; trial++) {

                // wait a bit between retrys, but not before first one
                if (trial != 0) Thread.Sleep(100);

                // set read timeout
                tcpClient.Client.ReceiveTimeout = (trial + 8) * 250;

                // die, if not connected anymore
                if (!connected) return null;

                // prepare debug text
                debugText = "";

                // return value
                byte[] returnValue = null;

                // write command
                try {

                    // flush stream
                    stream.Flush();

                    DateTime start = DateTime.Now;

                    // send command
                    stream.Write(Cmd, 0, Cmd.Length);

                    if (reportHID) {

                        // add HID command to debug text
                        debugText += string.Format("hid: -->");

                        if ((trial != 0)) {
                            debugText += string.Format(" ({0})", trial);
                        }

                        for (int i = 0; i < Cmd.Length; i++) {
                            debugText += string.Format(" {0:X2}", Cmd[i]);
                        }

                    }

                    // prepare for request timeout
                    active = true;

                    // receive response
                    byte[] bytesRead = this.bytesRead;
                    // One Read per trial: a reply arriving in several pieces is parsed only as far
                    // as this first piece, and a timeout throws into the catch below.
                    int numBytesRead = stream.Read(bytesRead, 0, bytesRead.Length);

                    // Zero bytes means the peer closed the stream; returnValue stays null and the
                    // trial counts as failed.
                    if (numBytesRead > 0) {

                        // add elapsed time to debug text
                        TimeSpan elapsed = DateTime.Now - start;

                        if (reportHID) {
                            debugText += string.Format(" <-- {{{0:F3}s}}", elapsed.TotalSeconds);
                        }

                        string hexString = Encoding.UTF8.GetString(this.bytesRead, 0, numBytesRead);

                        // convert received ASCII hex to bytes in return value
                        System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
                        // Two hex characters make one byte, and at most 50 bytes are returned: 7
                        // characters give 3 bytes with the last character ignored, and 120
                        // characters are capped at 50.
                        int rbytes = numBytesRead / 2;
                        int retLen = (rbytes >= 50) ? 50 : rbytes;

                        int i = retLen;
                        byte[] values = new byte[retLen];
                        for (i = 0; i <= retLen - 1; i++) {
                            string bytes = hexString.Substring((i * 2), 2);
                            byte parsedValue;
                            // A pair that is not valid hex leaves 0 in that slot rather than
                            // failing the trial.
                            if (byte.TryParse(bytes, System.Globalization.NumberStyles.HexNumber, culture, out parsedValue)) {
                                values[i] = parsedValue;
                            }

                            if (reportHID) {
                                debugText += " " + bytes;
                            }

                        }

                        returnValue = values;

                    }


                } catch (Exception) {

                    // adding receive timeout information to debugtext
                    if (reportHID) {
                        // Any exception from the write, the read or the parsing ends this trial;
                        // the trace labels it a timeout whatever its cause.
                        debugText += " <-- timeout";
                    }

                }

                // log debug text
                if (reportHID) {

                    OnDebugTextEventHandler OnDebugCommand = this.OnDebugCommand;
                    OnDebugCommand?.Invoke(debugText, false);

                }

                if (returnValue != null) {

                    // ok, return value
                    return returnValue;

                }
            }

            // all trials failed, log event, close connection
            string message = string.Format("failed after {0} trials ", trials);

            OnDebugTextEventHandler OnDebugText = this.OnDebugText;
            OnDebugText?.Invoke(message, false);

            // Clearing the flag ends Run's idle loop, which then closes the stream and client.
            this.connected = false;
            EventArgs eventArgs = new EventArgs();

            EventHandler OnBroken = this.OnBroken;
            OnBroken?.Invoke(this, eventArgs);

            return null;
        }

        public void Disconnect()
        {
            connected = false;
        }

        /// <summary>
        /// Returns true only when connected and a Command attempt has run since the previous call.
        /// Reading clears the flag, so two calls with no Command between them give true, then
        /// false.
        /// </summary>
        public bool CheckActive()
        {
            int retValue = (connected && active) ? 1 : 0;

            active = false;

            return (retValue != 0);

        }

        #region "IDisposable support"

        /// <summary>
        /// Only logs when disposing; the connection is closed only by Run once connected is
        /// cleared.
        /// </summary>
        protected virtual void Dispose(bool A_0)
        {

            if (A_0) {

                DateTime now = DateTime.Now;
                string message = "Destroy TCPThread: " + now.ToString();

                OnDebugTextEventHandler OnDebugText = this.OnDebugText;
                OnDebugText?.Invoke(message, false);

            }

        }

        #region "IDisposable support"

        // Do not change or add Overridable to these methods.
        // Put cleanup code in Dispose(ByVal disposing As Boolean).
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #endregion

    }

}
