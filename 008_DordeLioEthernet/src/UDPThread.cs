/*
 * Receives image rows over UDP and assembles them into frames of 16-bit pixels, raising OnNewFrame
 * each time the last row of a frame arrives. Run, meant as a thread's entry point, binds the port
 * and waits for a first datagram to learn the sender and raise OnConnect. It then picks the header
 * size, rows per packet and closing row from the protocol, and loops until Disconnect sets the
 * stop flag. Once the port is bound, a SocketException stops the loop and raises OnBroken, and a
 * finally block closes the socket and clears connected. One buffer is allocated per Run and handed
 * to every OnNewFrame call, so its contents change as later packets arrive.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Net;


namespace DordeLio.Ethernet
{
    /// <summary>
    /// Passed to Run as its object argument; Run reads Port, FrameWidth, FrameHeight, Protocol,
    /// UDPBufferSize and DropIncompleteFrames.
    /// </summary>
    public class UDPThreadData
    {

        public int Port;
        public int FrameWidth;
        public int FrameHeight;
        public int FrameDepht;
        public double Framerate;
        public int MetadataSize;
        public EthernetProtocol Protocol;
        public int UDPBufferSize;
        public bool DropIncompleteFrames;

    }

    public class UDPThread : IDisposable
    {

        public delegate int OnConnectEventHandler(object Sender, IPAddress address);
        public event OnConnectEventHandler OnConnect;

        public delegate void OnDebugTextEventHandler(string DebugTextString, bool DeleteOldText);
        public event OnDebugTextEventHandler OnDebugText;

        public delegate int OnNewFrameEventHandler(object Sender, Int16[] Data);
        public event OnNewFrameEventHandler OnNewFrame;

        public delegate void OnErrorEventHandler(object Sender, SocketError SocketErrorCode);
        public event OnErrorEventHandler OnError;

        public event EventHandler OnBroken;

        protected UdpClient udpClient;
        protected Mutex MutexConnection;
        protected bool disconnect;
        protected bool connected;

        public delegate void OnMyHandler(Int32 n);

        public UDPThread()
        {
            this.connected = false;
            this.disconnect = false;
            MutexConnection = new Mutex();
        }

        public bool IsConnected
        {
            get { return connected; }
        }

        /// <summary>
        /// Reads and writes the socket's receive timeout in ms; before Run has created a socket,
        /// the getter gives 0 and the setter does nothing.
        /// </summary>
        public int Timeout
        {
            get {
                UdpClient udpClient = this.udpClient;
                if (udpClient != null) {
                    return udpClient.Client.ReceiveTimeout;
                } else {
                    return 0;
                }
            }
            set {
                UdpClient udpClient = this.udpClient;
                if (udpClient != null) {
                    udpClient.Client.ReceiveTimeout = value;
                }
            }
        }

        public void Run(object Data)
        {
            Int32 ByteCounter = 0;
            Int32 HeaderSize;
            Int32 RowsPerPacket;
            Byte[] data = null;
            UDPThreadData udpThreadData = null;
            Int16[] buf = null;
            Exception ex = null;
            Int32 PortNo = ((UDPThreadData)Data).Port;

            this.disconnect = false;
            this.udpClient = null;

            // A bind failure, such as the port already being in use, raises OnError only for a
            // SocketException and returns without raising OnBroken or touching connected.
            try {

                this.udpClient = new UdpClient(PortNo);

            } catch (Exception exception) {

                ex = exception;
                if (ex.GetType() == typeof(SocketException)) {
                    SocketError errorCode = ((SocketException)ex).SocketErrorCode;
                    OnErrorEventHandler OnError = this.OnError;
                    if (OnError != null) {
                        OnError(this, errorCode);
                    }
                }

                return;
            }

            // Applies to the first Receive and every later one; a gap of more than 4 s ends Run
            // through the TimedOut path below unless Timeout is changed.
            this.udpClient.Client.ReceiveTimeout = 4000;

            IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, PortNo);

            try {

                // Used only to learn the sender's address for OnConnect; its contents are
                // overwritten by the first Receive in the loop and never copied into the frame.
                data = udpClient.Receive(ref endPoint);

                OnConnectEventHandler OnConnect = this.OnConnect;
                OnConnect?.Invoke(this, endPoint.Address);

                udpThreadData = (UDPThreadData)Data;
                Int32 udpBufferSize = udpThreadData.UDPBufferSize;
                if (udpBufferSize > 0) {
                    this.udpClient.Client.ReceiveBufferSize = udpBufferSize;
                }

                //
                // UDP protocols
                //
                Int32 EndOfFrame = 0;
                // Each case fixes the header length, rows per packet and the row that closes a
                // frame; an unknown protocol closes the socket and returns, after which the
                // finally block runs as well.
                switch (udpThreadData.Protocol) {

                    case EthernetProtocol.Host80bit2:
                        HeaderSize = 2;
                        RowsPerPacket = 3;

                        // Last row in superframe
                        EndOfFrame = 81;
                        
                        break;

                    case EthernetProtocol.Host80bit3:
                        HeaderSize = 2;
                        RowsPerPacket = 1;

                        // Last row in superframe
                        EndOfFrame = udpThreadData.FrameHeight - 1;

                        break;

                    case EthernetProtocol.HostL320BIT:
                        HeaderSize = 4;

                        if ((udpThreadData.FrameWidth == 132)) {
                            RowsPerPacket = 3;
                            EndOfFrame = 99;
                        } else {
                            RowsPerPacket = 1;
                            if (udpThreadData.FrameHeight == 300) EndOfFrame = 298;  // Last row in superframe
                            else EndOfFrame = udpThreadData.FrameHeight - 1;
                        }

                        break;

                    default:
                        // Need to unrequest and close datasocket!
                        udpClient.Close();
                        ((IDisposable)udpClient)?.Dispose();

                        connected = false;

                        return;

                }

                Int32 LineSize = udpThreadData.FrameWidth;
                Int32 FrameSize = udpThreadData.FrameHeight * LineSize;
                // Bytes of row data per packet, at two per pixel: a width of 80 with 3 rows per
                // packet gives 480.
                Int32 PacketSize = LineSize * RowsPerPacket * 2;

                buf = new Int16[FrameSize];

                bool CompleteFrame = true;
                this.connected = true;

                while (!disconnect) {

                    data = udpClient.Receive(ref endPoint);

                    // ignore packets too short to carry a header
                    if (data == null || data.Length < HeaderSize) {
                        continue;
                    }

                    Int32 RowInFrame = 1;

                    switch (HeaderSize) {

                        // Protocol type
                        case 2:
                            // Two-byte headers carry the row index in the first byte only, so rows
                            // above 255 cannot be addressed.
                            RowInFrame = data[0];
                            break;

                        // x32 format
                        case 4:

                            // The row index is a little-endian 16-bit value, so bytes 0x2C, 0x01
                            // give 300. Rows beyond EndOfFrame are dropped for this header only.
                            RowInFrame = data[1] * 256 + data[0];
                            Int32 NumberOfRowsInPack = data[3] * 256 + data[2];

                            if (RowInFrame > EndOfFrame) {

                                continue;

                            }

                            break;
                    }

                    // ignore rows outside the frame
                    if (RowInFrame < 0 || RowInFrame >= udpThreadData.FrameHeight) {
                        continue;
                    }

                    // Byte offset of the row in the Int16 buffer: width 80 and row 6 give 960.
                    Int32 offset = LineSize * RowInFrame * 2;

                    if (disconnect) break;

                    // Bytes left from this row to the end of the frame; the copy is cut to this
                    // size so a packet near the bottom cannot overrun the buffer. For example,
                    // width 80, height 82 and row 81 leave 160 bytes, which is one row.
                    Int32 restSize = (FrameSize * 2) - offset;

                    int blockSize;
                    if (PacketSize < restSize) {
                        blockSize = PacketSize;
                    } else {
                        blockSize = restSize;
                    }

                    // ignore packets that do not hold the expected row data
                    if (blockSize < 0 || data.Length - HeaderSize < blockSize) {
                        continue;
                    }

                    Buffer.BlockCopy(data, HeaderSize, buf, offset, blockSize);

                    // ByteCounter holds the row expected next and advances by RowsPerPacket, so
                    // with 3 rows per packet the rows must arrive as 0, 3, 6 and so on. Any packet
                    // out of sequence marks the frame incomplete until the closing row resets it.
                    if (RowInFrame != ByteCounter) {
                        CompleteFrame = false;
                    }

                    ByteCounter = ByteCounter + RowsPerPacket;

                    // check whether we reached end of frame
                    if (RowInFrame == EndOfFrame) {

                        // check if frame was complete, raise data event
                        if (!udpThreadData.DropIncompleteFrames || CompleteFrame) {
                            // With DropIncompleteFrames false, a frame with gaps is still raised,
                            // holding rows left over from earlier frames because the buffer is
                            // never cleared.
                            OnNewFrameEventHandler OnNewFrame = this.OnNewFrame;
                            OnNewFrame?.Invoke(this, buf);
                        }

                        ByteCounter = 0;
                        CompleteFrame = true;

                    }

                }

            } catch (Exception exception) {

                // Only an exact SocketException, not a subclass, sets the stop flag and raises
                // OnBroken. A timeout is logged with a short message, and any other error with its
                // full text.
                ex = exception;
                if (ex.GetType() == typeof(SocketException)) {

                    SocketException socketException = (SocketException)ex;

                    this.disconnect = true;
                    EventArgs eventArgs = new EventArgs();

                    EventHandler OnBroken = this.OnBroken;
                    OnBroken?.Invoke(this, eventArgs);

                    if (socketException.SocketErrorCode == SocketError.TimedOut) {

                        string message = "UDPThread timed out";

                        OnDebugTextEventHandler OnDebugText = this.OnDebugText;
                        OnDebugText?.Invoke(message, false);

                        return;

                    }

                }

                string str = ex.ToString();

                OnDebugTextEventHandler OnDebugText2 = this.OnDebugText;
                OnDebugText2?.Invoke(str, false);

            }
            finally {

                // close down
                UdpClient udpClient = this.udpClient;
                udpClient?.Close();
                ((IDisposable)udpClient)?.Dispose();

                // done
                connected = false;

            }

        }

        /// <summary>
        /// The flag is checked between receives, so a stop requested while Receive waits takes
        /// effect only after the next datagram or the timeout, and a timeout then also raises
        /// OnBroken.
        /// </summary>
        public void Disconnect()
        {
            disconnect = true;
        }

        #region "IDisposable support"

        /// <summary>
        /// Does nothing; the socket is closed only by Run's own exit paths.
        /// </summary>
        protected virtual void Dispose(bool A_0)
        {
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
