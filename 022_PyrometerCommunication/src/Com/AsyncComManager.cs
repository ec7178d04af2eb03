using System;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace PyrometerCommunication.Com
{
    ////////////////////////////////////
    /// Make sure we're in Async reading mode whenever sending data
    /// Make sure Async reading stops when closing comport or disposing
    ///
    /// <inheritdoc />
    /// <summary>
    /// Manages all serial communication over a COM port with Async inputreading in mind
    /// </summary>
    public class AsyncComManager : IDisposable
    {
        //for debugging purpose
        private int bytecounter;

        //for debugging purpose
        private int burstcount;

        //for debugging purpose
        private int burstcounter;
        private const int BUFFER_LENGTH = 1024;
        private readonly byte[] buffer = new byte[BUFFER_LENGTH];

        private SerialPort serialPort;

        //for debugging purpose
        private int expectedBurstLength;
        private int failures;
        private bool keepAsyncReading;
        private readonly object readLock = new object();
        private byte[] newBurst = new byte[64];
        /// <summary>
        /// -1 means no frame is being built and the code is looking for a 0xAA, 0xAA header.
        /// </summary>
        private int newBurstPosition = -1;
        /// <summary>
        /// True when the previous byte was a single 0xAA that may start a header.
        /// </summary>
        private bool needOneMore;
        private OnException onException;
        private OnNewBurst onNewBurst;

        //for debugging purpose
        private DateTime startd = DateTime.Now;
        private Action startReading;

        //Public Methods and Properties
        public bool IsAsyncReading { get; private set; }

        public bool Disposed { get; private set; }

        #region Public Methods

        public AsyncComManager(SerialPort serialPort)
        {
            this.serialPort = serialPort;
        }

        public AsyncComManager(SerialPort serialPort, OnNewBurst onBurst, OnException onException)
        {
            this.serialPort = serialPort;
            onNewBurst = onBurst;
            this.onException = onException;
        }

        public AsyncComManager(string portname, int baudrate, OnNewBurst onBurst, OnException onException)
        {
            serialPort = new SerialPort(portname, baudrate);
            onNewBurst = onBurst;
            this.onException = onException;
        }

        /// <summary>
        ///     Starts reading of the Serialport asyncronously with a bufferlength of 1024 bytes
        /// </summary>
        public void StartAsyncReading(int expectedBurstLength)
        {
            // Without a frame callback, reading never starts.
            if (onNewBurst is null)
            {
                return;
            }

            // The frame array holds the two header bytes plus expectedBurstLength data bytes, e.g.
            // 10 gives a 12-byte array that is complete at position 12.
            newBurst = new byte[expectedBurstLength + 2];
            newBurstPosition = -1;
            needOneMore = false;
            this.expectedBurstLength = expectedBurstLength;
            // The completion callback calls this delegate to issue the next read, so after the
            // first read on the new thread, reading goes on from each completed read.
            startReading = StartReading;
            lock (readLock)
            {
                keepAsyncReading = true;
                // A read that is still pending goes on as the read chain.
                if (IsAsyncReading)
                {
                    return;
                }

                IsAsyncReading = true;
            }

            var thread = new Thread(StartReading) { Priority = ThreadPriority.Highest };
            thread.Start();
        }

        public bool StopReading()
        {
            try
            {
                keepAsyncReading = false;
                var dt1 = DateTime.Now;
                // Waits at most 25 ms for the pending read to finish; if no data arrives in that
                // time, the result is false.
                do
                {
                    if (!IsAsyncReading)
                    {
                        break;
                    }
                }
                while ((DateTime.Now - dt1).TotalMilliseconds < 25);

                //Empty the buffer
                for (var i = serialPort.BytesToRead; i > 0; i = serialPort.BytesToRead)
                {
                    // 1024 matches the buffer length, so each read fits.
                    serialPort.Read(buffer, 0, Math.Min(1024, i));
                }

                // True only if the read loop finished within the wait.
                return !IsAsyncReading;
            }
            catch (Exception)
            {
                // Any exception while stopping or draining, such as the port already being closed,
                // is reported as false.
                return false;
            }
        }

        public void Close()
        {
            try
            {
                if (IsOpen())
                {
                    serialPort.Close();
                }
            }
            catch (IOException e)
            {
                onException(e);
            }

            // Close always disposes the manager, including a port that was passed in from outside.
            Dispose();
        }

        #endregion

        #region Dispose

        // Implement IDisposable.
        /// <inheritdoc />
        /// <summary>
        ///     Dispose the port and free serialport memory
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        /// <inheritdoc />
        /// <summary>
        ///     Dispose the port and free serialport memory
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }

            if (disposing)
            {
                // The manager disposes the serial port it was given, so the caller should not
                // reuse it afterwards.
                serialPort.Dispose();
            }

            Disposed = true;
        }

        #endregion

        #region Public methods

        /// <inheritdoc />
        /// <summary>
        ///     Sets the new delegates for handling new Bursts and exceptions
        /// </summary>
        public void SetDelegates(OnNewBurst onNewBurst, OnException onException)
        {
            this.onNewBurst = onNewBurst;
            this.onException = onException;
        }

        #endregion

        #region Private methods

        private void StartReading()
        {
            var dt1 = DateTime.Now;
            do
            {
                // Waits up to 25 ms for at least 64 bytes so each read tends to collect more than
                // a few bytes.
                if (serialPort.BytesToRead >= 64)
                {
                    break;
                }
            }
            while ((DateTime.Now - dt1).TotalMilliseconds < 25);

            //This will try to read of the complete burst +HEADER, actual read may vary returns how much is read
            serialPort.BaseStream.BeginRead(buffer, 0, buffer.Length, ar =>
            {
                try
                {
                    if (IsOpen())
                    {
                        var actualReadLength = serialPort.BaseStream.EndRead(ar);

                        bytecounter += actualReadLength;

                        //leave for debugging purpose
                        var ms = (DateTime.Now - startd).TotalMilliseconds;
                        var t = ms / bytecounter;

                        HandleIncomingDataBuffer(buffer, actualReadLength); //important reading method
                    }
                }
                catch (IOException exc)
                {
                    onException(exc);
                }

                // IsAsyncReading only turns false once a read completes after StopReading cleared
                // keepAsyncReading or the port was closed.
                bool readAgain;
                lock (readLock)
                {
                    readAgain = IsOpen() && keepAsyncReading;
                    if (!readAgain)
                    {
                        IsAsyncReading = false;
                    }
                }

                // The read chain ends as soon as the port is closed or stopping was requested.
                if (readAgain)
                {
                    startReading();
                }
            }, null);
        }

        /// <summary>
        ///     Handles a given buffer with a amount of bytes correctly (both burst validation and returning)
        /// </summary>
        private void HandleIncomingDataBuffer(byte[] buffer, int actualReadLength)
        {
            for (var i = 0; i < actualReadLength; i++)
            {
                HandleByte(buffer[i]);
            }
        }

        private void HandleByte(byte b)
        {
            if (newBurstPosition == -1) //are we looking for a new burst (0xAA, 0xAA)
            {
                // A lone 0xAA followed by any other byte counts as a failure, and the search
                // starts over at the next byte.
                if (needOneMore) //last byte was 0xAA, wie need to confirm now that its really a new burst
                {
                    if (b == 0xAA) //definitely a new burst
                    {
                        newBurstPosition = 0; //ok
                        newBurst = new byte[expectedBurstLength + 2];
                        newBurst[newBurstPosition++] = 0xAA;
                        newBurst[newBurstPosition++] = 0xAA;
                        needOneMore = false;
                    }
                    else
                    {
                        needOneMore = false; //was never a new burst
                        failures++;
                    }
                }
                else //nothing special leads up to a new burst
                {
                    if (b == 0xAA) //maybe a new burst
                    {
                        needOneMore = true; //so we need to know the next bit
                    }
                }
            }
            else //new burst being built
            {
                // A full frame is only delivered once the next 0xAA, 0xAA header follows it, so
                // the latest frame is held back until the next one starts.
                if (newBurstPosition ==
                    expectedBurstLength + 2) //below is next burstheader ( only in matrix mode selected, as 0xAA, 0xAA, 0xAA, 0xAA will occur)
                {
                    if (b == 0xAA) //could be new burst next
                    {
                        if (needOneMore) //yeah it is
                        {
                            burstcount++; //
                            burstcounter++; //for debugging purposes
                            // This array is handed to the callback and newBurst is replaced right
                            // after, so the receiver keeps a frame that later bytes never
                            // overwrite.
                            onNewBurst(newBurst); //new burst callback
                            newBurstPosition = 0;
                            newBurst = new byte[expectedBurstLength + 2];
                            newBurst[newBurstPosition++] = 0xAA;
                            newBurst[newBurstPosition++] = 0xAA;
                            needOneMore = false;
                        }
                        else
                        {
                            needOneMore = true; //no sure, need to conform first
                        }
                    }
                    else //not the look of a new burst
                    {
                        // Any other byte after a full frame throws the frame away and goes back to
                        // searching for a header.
                        newBurstPosition = -1;
                        failures++;
                        needOneMore = false;
                    }
                }
                else //all bytes
                {
                    // Data bytes are copied without checking, so 0xAA inside a frame never
                    // restarts the header search.
                    newBurst[newBurstPosition] = b;
                    newBurstPosition++;
                }
            }
        }

        private bool IsOpen()
        {
            // Also guards against a null port.
            return !(serialPort is null) && serialPort.IsOpen;
        }

        #endregion
    }
}
