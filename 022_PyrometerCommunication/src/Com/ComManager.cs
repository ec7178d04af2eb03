/*
 * Manages one serial link to a pyrometer and switches it between two ways of talking to the
 * device. In Standard mode, requests go through the SyncComManager and wait for a reply. In Burst
 * mode, the AsyncComManager reads a continuous stream and hands it to the OnNewBurst callback.
 * Both managers share one SerialPort, so CommunicationMode records which of them drives it, and
 * request methods return null, throw, switch mode or skip the reply outside Standard. A typical
 * order is Open, FindBaudRate, Get and Set calls, StartReading and StopReading, then Close.
 */
using System;
using System.Threading;

namespace PyrometerCommunication.Com
{
    public class ComManager
    {


        private System.IO.Ports.SerialPort port;

        private SyncComManager syncComManager;
        private AsyncComManager asyncComManager;

        /// <summary>
        /// FindBaudRate tries these rates in this order and keeps the first one at which the device
        /// answers.
        /// </summary>
        public static readonly int[] BAUD_RATES = new int[] { 115200, 921600 };

        /// <summary>
        /// Zero until StartReading is called. RestartReading does nothing while it is zero, and
        /// GetBurstData asks for two more bytes than this value.
        /// </summary>
        private int lastExpectedBurtLength = 0;


        /// <summary>
        /// Only this constructor sets ReadingMode, to Burst; the others leave it at the enum's
        /// default value.
        /// </summary>
        public ComManager(System.IO.Ports.SerialPort serialPort, OnNewBurst onNewBurst, OnException onException, bool logFile)
        {
            port = serialPort;


            syncComManager = new SyncComManager(serialPort, logFile);
            this.CommunicationMode = CommunicationMode.Standard;

            asyncComManager = new AsyncComManager(serialPort, onNewBurst, onException);
            ReadingMode = CommunicationMode.Burst;

            this.IsReading = false;
        }

        /// <summary>
        /// Creates and keeps its own SerialPort, which stays closed until Open is called.
        /// </summary>
        public ComManager(string portname, int baudrate, OnNewBurst onNewBurst, OnException onException, bool logFile)
        {
            port = new System.IO.Ports.SerialPort(portname, baudrate);

            syncComManager = new SyncComManager(port, logFile);
            this.CommunicationMode = CommunicationMode.Standard;

            asyncComManager = new AsyncComManager(port, onNewBurst, onException);
            this.IsReading = false;

        }


        /// <summary>
        /// The async manager gets no callbacks here, so SetDelegates must supply them later.
        /// CommunicationMode is not assigned and keeps its default value.
        /// </summary>
        public ComManager(System.IO.Ports.SerialPort serialPort, bool logFile)
        {
            this.port = serialPort;
            syncComManager = new SyncComManager(serialPort, logFile);
            asyncComManager = new AsyncComManager(serialPort, null, null);
            this.IsReading = false;
        }



        public CommunicationMode CommunicationMode
        {
            get;
            private set;
        }
        public CommunicationMode ReadingMode { get; set; }
        /// <summary>
        /// Set by a successful Open and cleared only by Close or a failed Open, so it stays true
        /// while the port is in use.
        /// </summary>
        public bool IsOpening { get; private set; }
        public string PortName { get { return this.port.PortName; } }
        public bool IsOpen { get { return port != null && this.port.IsOpen; } }
        public bool IsReading { get; private set; }

        /// <summary>
        /// Makes up to three attempts. An exception in any step counts as one failed attempt, and
        /// the method returns false after the third.
        /// </summary>
        private bool turnOnBurstMode()
        {
            int count = 0;

            while (count < 3)
            {
                try
                {

                    // Discards waiting input, reading until a read returns nothing or the timer
                    // check ends the loop, before the start frame is written.
                    byte[] tempBuffer = new byte[64];
                    DateTime begin = DateTime.Now;
                    do
                    {
                        if (this.syncComManager.Read(tempBuffer) == 0)
                        {
                            break;
                        }
                    } while ((DateTime.Now - begin).Milliseconds < 25);

                    // This frame differs from the one in TurnOffBurstIfNessessary only in its
                    // second byte: 1 here, 0 there.
                    syncComManager.Write(new byte[] { 0x52, 0x1, 0x0, 0x0 });

                    return true;
                }
                catch (Exception)
                {
                    count++;
                    continue;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends the stop frame unconditionally, then reads and discards input until a read returns
        /// nothing, pausing 1 ms between reads. It makes up to three attempts; if all of them
        /// throw, it returns without reporting failure.
        /// </summary>
        private void TurnOffBurstIfNessessary()
        {
            int count = 0;
            while (count < 3)
            {
                try
                {



                    this.syncComManager.Write(new byte[] { 0x52, 0x0, 0x0, 0x0 });

                    byte[] bytes = new byte[1024];
                    while (this.syncComManager.Read(bytes) != 0)
                    {
                        System.Threading.Thread.Sleep(1);
                    }
                }
                catch (Exception)
                {
                    count++;
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Raw request: returns null both outside Standard mode and when the sync manager reports
        /// failure, so callers cannot tell the two cases apart.
        /// </summary>
        public byte[] WriteAndRead(byte[] command, int expectedLength)
        {
            if (this.CommunicationMode == CommunicationMode.Standard)
            {
                var result = new byte[expectedLength];
                bool b = this.syncComManager.tryWriteAndRead(command, expectedLength, result);
                if (b)
                {
                    return result;
                }
                else { return null; }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike tryGet, which switches to Standard first, this throws ThreadStateException when
        /// not in Standard mode and leaves any stream running.
        /// </summary>
        public T Get<T>(Command<T> command)
        {
            if (this.CommunicationMode != CommunicationMode.Standard)
            {
                throw new ThreadStateException("Was in Burst Mode when trying to Read " + command.ToString());
            }

            return syncComManager.Get(command);

        }
        public bool tryGet<T>(Command<T> command, out T value)
        {
            if (this.CommunicationMode != CommunicationMode.Standard)
            {
                // Switching stops async reading and sends the stop frame, so a running burst ends
                // as a side effect of this call.
                ChangeCommunicationModeTo(CommunicationMode.Standard);
            }

            return syncComManager.tryGet(command, out value);

        }

        /// <summary>
        /// In Standard mode, the result is the sync manager's outcome. Otherwise the command is
        /// written without waiting, and true is returned whether or not the device accepted it.
        /// </summary>
        public bool Set<T>(Command<T> command, T value)
        {


            if (this.CommunicationMode == CommunicationMode.Standard)
            {
                return this.syncComManager.Set(command, value);
            }
            else
            {
                this.syncComManager.SetDontWaitForResponse(command, value);
                return true;
            }
        }

        /// <summary>
        /// This Method takes an additional Action as a parameter wich gets executed as soon as the setting has finished. This is nessessary especially for the TxM as some settings may throw Exceptions sometimes (e.g. TxM configure skin_temp unit to celcius ). If an exception shuld occure, the action won't execute, making it easier to track such faults
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="command"></param>
        /// <param name="value"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public bool Set<T>(Command<T> command, T value, Action action)
        {


            if (this.CommunicationMode == CommunicationMode.Standard)
            {
                return this.syncComManager.Set(command, value, action);
            }
            else
            {
                this.syncComManager.SetDontWaitForResponse(command, value);
                return true;
            }
        }

        /// <summary>
        /// Does nothing when already in the requested mode, so repeated calls send nothing to the
        /// device.
        /// </summary>
        public void ChangeCommunicationModeTo(CommunicationMode newCommunicationMode)
        {
            if (newCommunicationMode == this.CommunicationMode)
            {
                return;
            }

            switch (newCommunicationMode)
            {
                case CommunicationMode.Standard:
                    // The async reader is stopped and IsReading cleared before the stop frame and
                    // drain, and the mode is recorded only after both.
                    asyncComManager.StopReading();
                    IsReading = false;
                    this.TurnOffBurstIfNessessary();
                    this.CommunicationMode = CommunicationMode.Standard;

                    break;
                case CommunicationMode.Burst:
                    if (this.IsReading)
                    {
                        CommunicationMode = CommunicationMode.Burst;
                    }
                    // The mode becomes Burst even when turnOnBurstMode gives up after three failed
                    // attempts.
                    this.turnOnBurstMode();
                    this.CommunicationMode = CommunicationMode.Burst;
                    break;
                default:
                    throw new ArgumentException("Unknown CommunicationMode: " + newCommunicationMode);
            }


        }

        /// <summary>
        /// Polls one sample in Standard mode by sending a single-byte request and expecting 2 +
        /// lastExpectedBurtLength bytes, for example 12 bytes after StartReading(10). Returns null
        /// in Burst mode or when the read fails.
        /// </summary>
        public byte[] GetBurstData()
        {
            if (this.CommunicationMode == CommunicationMode.Standard)
            {
                var result = new byte[2 + lastExpectedBurtLength];
                bool b = this.syncComManager.tryWriteAndRead(new byte[] { 0x53 }, 2 + lastExpectedBurtLength, result);
                if (b)
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// A second call while IsOpening is set returns true at once without touching the port.
        /// </summary>
        public bool Open()
        {
            if (this.IsOpening)
            {
                return true;
            }
            this.IsOpening = true;
            try
            {
                if (!port.IsOpen)
                {
                    port.Open();
                }
                return true;
            }
            catch (Exception)
            {
                // On failure the flag is cleared so a later Open can try again, and the sync
                // manager is closed.
                this.IsOpening = false;
                syncComManager.Close();
                return false;
            }
        }

        /// <summary>
        /// Requires an open port and returns false otherwise. For each rate in BAUD_RATES, it sets
        /// the port, clears leftover input and sends a one-byte probe that expects a two-byte
        /// reply; the first rate that gets a reply is kept. If none answers, the port stays at the
        /// last rate tried, 921600, and the method returns false.
        /// </summary>
        public bool FindBaudRate()
        {
            if (!port.IsOpen)
            {
                return false;
            }

            TurnOffBurstIfNessessary();

            byte[] emptyBuffer = new byte[64];

            try
            {
                foreach (int baudrate in BAUD_RATES)
                {


                    port.BaudRate = baudrate;

                    // If anything arrives unasked at this rate, the stop frame is sent and input
                    // is drained until a read returns nothing or the 10 ms check ends the loop.
                    int count = this.syncComManager.Read(emptyBuffer);

                    var emtyTime = DateTime.Now;

                    if (count > 0)
                    {
                        syncComManager.Write(new byte[] { 0x52, 0x0, 0x0, 0x0 });

                        do
                        {
                            if (this.syncComManager.Read(emptyBuffer) == 0)
                            {
                                break;
                            }

                        } while ((DateTime.Now - emtyTime).Milliseconds < 10);
                    }


                    var buffer = new byte[2];

                    var b = syncComManager.tryWriteAndRead(new byte[] { 0x01 }, 2, buffer);

                    if (b)
                    {
                        port.BaudRate = baudrate;
                        return true;
                    }
                }
                return false;

            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Errors from stopping the stream or closing the port are swallowed. IsOpening and
        /// CommunicationMode are reset either way.
        /// </summary>
        public void Close()
        {
            try
            {
                TurnOffBurstIfNessessary();
                port.Close();

            }
            catch (Exception)
            {

            }

            this.IsOpening = false;
            this.CommunicationMode = CommunicationMode.Standard;
        }

        /// <summary>
        /// IsReading is set and the length stored before the mode change, so RestartReading can
        /// reuse the length later. The reader that starts matches ReadingMode, not the mode held
        /// before the call.
        /// </summary>
        public void StartReading(int expectedBurstLength)
        {
            this.IsReading = true;
            this.lastExpectedBurtLength = expectedBurstLength;
            this.ChangeCommunicationModeTo(this.ReadingMode);

            switch (this.ReadingMode)
            {
                case CommunicationMode.Standard:
                    syncComManager.StartReading(expectedBurstLength);
                    break;
                case CommunicationMode.Burst:
                    asyncComManager.StartAsyncReading(expectedBurstLength);
                    break;
                default:
                    throw new ArgumentException("Unknown Communicationmode: " + this.ReadingMode);
            }
        }

        /// <summary>
        /// Returns at once if StartReading was never called, because the stored length is still
        /// zero.
        /// </summary>
        public void RestartReading()
        {
            if (lastExpectedBurtLength == 0)
            {
                return;
            }
            this.IsReading = true;
            ChangeCommunicationModeTo(ReadingMode);

            switch (this.ReadingMode)
            {
                case CommunicationMode.Standard:
                    syncComManager.StartReading(lastExpectedBurtLength);
                    break;
                case CommunicationMode.Burst:
                    asyncComManager.StartAsyncReading(lastExpectedBurtLength);
                    break;
                default:
                    throw new ArgumentException("Unknown Communicationmode: " + this.ReadingMode);
            }
        }

        /// <summary>
        /// In Burst mode, a false result from the first StopReading call leads to exactly one more
        /// try. Afterwards the link goes back to Standard, which sends the stop frame if it was in
        /// Burst.
        /// </summary>
        public void StopReading()
        {
            this.IsReading = false;
            switch (this.ReadingMode)
            {
                case CommunicationMode.Standard:
                    syncComManager.StopReading();
                    break;
                case CommunicationMode.Burst:

                    bool b = asyncComManager.StopReading();
                    if (!b)
                    {
                        asyncComManager.StopReading();
                    }
                    break;
                default:
                    throw new ArgumentException("Unknown Mode: " + this.ReadingMode);
            }

            ChangeCommunicationModeTo(CommunicationMode.Standard);
        }

        /// <summary>
        /// Both managers get the same callbacks, whichever reading mode is used next.
        /// </summary>
        public void SetDelegates(OnNewBurst onNewBurst, OnException onException)
        {

            asyncComManager.SetDelegates(onNewBurst, onException);
            syncComManager.SetDelegates(onNewBurst, onException);
        }

        /// <summary>
        /// While idle, only the setting changes. While reading, a different mode stops the current
        /// reader and restarts in the new mode with the last burst length.
        /// </summary>
        public void ChangeReadingMode(CommunicationMode communicationMode)
        {
            if (!this.IsReading)
            {
                this.ReadingMode = communicationMode;
            }
            else
            {
                if (ReadingMode != communicationMode)
                {
                    StopReading();
                    ReadingMode = communicationMode;
                    RestartReading();
                }
            }
        }

        /// <summary>
        /// Applies the rate to the port directly, without checking it against BAUD_RATES or the
        /// device.
        /// </summary>
        public void SetBaudrade(int baudrate)
        {
            port.BaudRate = baudrate;
        }
        public int GetBaudrate()
        {
            return port.BaudRate;
        }

    }
}
