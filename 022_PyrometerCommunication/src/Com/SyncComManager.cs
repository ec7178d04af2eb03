/*
 * Wraps a serial port for a request/response device protocol. Callers build command bytes, Write
 * appends an XOR checksum when enabled, and the WriteAndRead variants hand a write-then-read job
 * to a shared SerialQueue, then block on the returned task for up to MAXWAITTIME milliseconds.
 * Get, tryGet, Set and SetDontWaitForResponse turn a Command<T> into request bytes and use its
 * converter to map replies to values; Set also checks the reply as an echo of what it sent.
 * StartReading runs a thread that requests bursts over and over and passes them to the delegates
 * from SetDelegates. Open must succeed first, since Write and Clear do nothing and Read throws on
 * a closed port.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;

namespace PyrometerCommunication.Com
{
    /// <summary>
    /// Communication manager class that handles the serial port.
    /// All commands are worked off sequentially from the queue.
    /// </summary>
    public class SyncComManager
    {
        /**
         *  Fields. 
         */

        public static readonly int[] BAUD_RATES = { 115200, 921600 };
        /// <summary>
        /// Size of every read buffer. Read throws IOException when more bytes than this are
        /// waiting, so the WriteAndRead paths cannot receive replies longer than 64 bytes.
        /// </summary>
        public const int BUFFER_LENGTH = 64;

        /// <summary>
        /// Key under which WriteAndReadTask appends a description of the failed command to an
        /// exception's Data dictionary before rethrowing it.
        /// </summary>
        public const string ERROR_COMMAND = "CMD";

        /// <summary>
        /// Number of write/read attempts WriteAndReadTask makes before it gives up on getting a
        /// reply of the expected length.
        /// </summary>
        private const int MAXTRIES = 5;
        /// <summary>
        /// Milliseconds the public WriteAndRead and tryWriteAndRead methods wait on the queued task
        /// before treating the exchange as timed out.
        /// </summary>
        private const int MAXWAITTIME = 10000;
        /// <summary>
        /// Minimum gap the burst loop in ReadSynchronously keeps between the end of one request and
        /// the start of the next.
        /// </summary>
        private const int minimumWaitTimeBetweenTwoRequestInMillis = 1;

        protected System.IO.Ports.SerialPort serialPort;
        
        /// <summary>
        /// Shared job queue through which all WriteAndRead variants run their write-then-read work.
        /// Write, Read and Clear called directly do not go through it.
        /// </summary>
        private SerialQueue queue = new SerialQueue();
        private byte[] buffer = new byte[BUFFER_LENGTH];
        private int baudRate;
        private bool isOpening = false;
        /// <summary>
        /// When false, Log and LogLn return at once.
        /// </summary>
        private bool logfile = false;

        /// <summary>
        /// Cleared by StopReading, or by a failing request, to end the ReadSynchronously loop.
        /// </summary>
        public bool KeepReading { get; private set; }
        /// <summary>
        /// True while the ReadSynchronously loop runs. StopReading polls it to wait for the thread
        /// to leave the loop.
        /// </summary>
        public bool IsReading { get; private set; }

        public bool IsOpen { get { return this.serialPort != null && this.serialPort.IsOpen; } }

        /// <summary>
        /// When true, Write appends an XOR checksum byte to any command longer than one byte. Both
        /// constructors turn it on.
        /// </summary>
        public bool UseCheckSum { get; set; }
        /// <summary>
        /// Set by Dispose(bool) so the port is disposed at most once.
        /// </summary>
        public bool disposed { get; private set; }

        public string PortName { get { return serialPort.PortName; } }

        /// <summary>
        /// Receives each burst read by ReadSynchronously; assigned through SetDelegates.
        /// </summary>
        private OnNewBurst onNewBurst;
        /// <summary>
        /// Receives the exception that stops ReadSynchronously; assigned through SetDelegates.
        /// </summary>
        private OnException onException;
        /// <summary>
        /// Payload length of one burst. The loop expects two more bytes than this in each reply.
        /// </summary>
        private int expectedBurstLength;

        /**
         * Constructors.
         */

        public SyncComManager(SerialPort serialPort, bool logfile)
        {
            this.serialPort = serialPort;
            this.UseCheckSum = true;

            // delete log-file on start
            File.Delete("Logfile_" + this.serialPort.PortName + ".log");
            // The log file name includes the port name, so each port has its own file. File.Delete
            // does not fail when the file is absent. The old file is removed even when logging
            // stays off.
            this.logfile = logfile;
        }

        public SyncComManager(string portname, int baudrate, bool logfile)
        {
            // Creates the port with only a name and a baud rate, so other SerialPort settings keep
            // their defaults. The port is not opened here.
            this.serialPort = new SerialPort(portname, baudrate);
            this.UseCheckSum = true;

            // delete log-file on start
            File.Delete("Logfile_" + this.serialPort.PortName + ".log");
            this.logfile = logfile;
        }

        /// <summary>
        /// Queues a job that clears the port, writes cmd and reads the reply, retrying up to
        /// MAXTRIES times until exactly expectedAnswerLength bytes arrive. If no attempt matches,
        /// the job returns a zero-filled array sized to the last attempt's byte count, and callers
        /// detect this by comparing lengths. For example, with expectedAnswerLength 6 and five
        /// attempts that each read 4 bytes, the result is four zero bytes.
        /// </summary>
        private Task<byte[]> WriteAndReadTask(byte[] cmd, int expectedAnswerLength)
        {
            Task<byte[]> ret = queue.Enqueue( () =>
            {
                int nRead = 0;
                try
                {

                    for (int i = 0; i < MAXTRIES; i++)
                    {
                        // A fresh buffer for each attempt keeps bytes from a failed attempt out of
                        // the next one.
                        byte[] readBuffer = new byte[BUFFER_LENGTH];
                        // Discards stale input and output before each write so that a late reply
                        // to an earlier command is not taken as this one's answer.
                        Clear();
                        Write(cmd);
                        var start = DateTime.Now;
                        do
                        {
                            // Stops waiting as soon as the whole answer is buffered. Otherwise
                            // whatever has arrived when the wait ends is read.
                            if (this.serialPort.BytesToRead >= expectedAnswerLength)
                                break;
                        } while ((DateTime.Now - start).Milliseconds < 25);
                        // Read throws IOException if more than BUFFER_LENGTH bytes are waiting;
                        // that leaves the retry loop through the catch block.
                        nRead = Read(readBuffer);
                        if (nRead == expectedAnswerLength)
                        {
                            byte[] result = new byte[nRead];
                            Array.Copy(readBuffer, result, nRead);
                            // Clears again so that trailing bytes after a matched reply do not
                            // reach the next queued job.
                            Clear();

                            return result;
                        }
                    }

                    return new byte[nRead];
                }
                catch (Exception e)
                {
                    // Adds the command's hex bytes and both lengths to the exception's Data under
                    // ERROR_COMMAND, then rethrows, so the task faults with the original
                    // exception.
                    e.Data[ERROR_COMMAND] += string.Format("Cmd {0} didn't respond in time, expected length {1} but got {2}", ByteUtil.BytesToHexString(cmd), expectedAnswerLength.ToString(), nRead);
                    throw;
                }
            });
            return ret;
        }

        /// <summary>
        /// Same retry loop as the overload above, but runs action on the queue's thread right after
        /// a matching reply is copied and the port is cleared. action is not run when no attempt
        /// matches.
        /// </summary>
        private Task<byte[]> WriteAndReadTask(byte[] cmd, int expectedAnswerLength, Action action)
        {
            Task<byte[]> ret = queue.Enqueue(() =>
            {
                int nRead = 0;
                try
                {

                    for (int i = 0; i < MAXTRIES; i++)
                    {
                        byte[] readBuffer = new byte[BUFFER_LENGTH];
                        Clear();
                        Write(cmd);
                        var start = DateTime.Now;
                        do
                        {
                            if (this.serialPort.BytesToRead >= expectedAnswerLength)
                                break;
                        } while ((DateTime.Now - start).Milliseconds < 25);
                        nRead = Read(readBuffer);
                        if (nRead == expectedAnswerLength)
                        {
                            byte[] result = new byte[nRead];
                            Array.Copy(readBuffer, result, nRead);
                            Clear();
                            // An exception from action faults the task with the command details
                            // added, just as a port error would.
                            action();
                            return result;
                        }
                    }

                    return new byte[nRead];
                }
                catch (Exception e)
                {
                    e.Data[ERROR_COMMAND] += string.Format("Cmd {0} didn't respond in time, expected length {1} but got {2}", ByteUtil.BytesToHexString(cmd), expectedAnswerLength.ToString(), nRead);
                    throw;
                }
            });
            return ret;
        }

        /// <summary>
        /// Read synchronously from serial port.
        /// </summary>
        private void ReadSynchronously()
        {
            // Both flags are set here on the reading thread, not in StartReading.
            KeepReading = true;
            IsReading = true;

            var lastTime = DateTime.Now;
            // Drains any bytes already waiting before the first request so that old data is not
            // mixed into the first burst.
            ClearPort();
            while (KeepReading)
            {
                int timeSoFar = (DateTime.Now - lastTime).Milliseconds;
                // Sleeps only for the part of the minimum gap not already spent since the last
                // request. With a 1 ms minimum and 0 ms elapsed it sleeps 1 ms; with 1 ms or more
                // elapsed it does not sleep.
                int toWait = minimumWaitTimeBetweenTwoRequestInMillis - timeSoFar;
                if (toWait > 0)
                {
                    Thread.Sleep(toWait);
                }

                byte[] data;
                try
                {
                    // Each burst is a single-byte request sent through the queued WriteAndRead,
                    // expecting two bytes beyond the burst length. A reply of any other length
                    // leads to an IOException. On a closed port the null result is passed on to
                    // onNewBurst.
                    data = WriteAndRead(new byte[] { 0x53 }, 2 + this.expectedBurstLength);
                    this.onNewBurst(data);
                }
                catch (Exception e)
                {
                    // Any failure, including one thrown by onNewBurst, ends the loop before the
                    // exception is reported.
                    this.KeepReading = false;
                    this.onException(e);
                }
                lastTime = DateTime.Now;
            }

            IsReading = false;
        }

        /// <summary>
        /// Appends the text to the per-port log file without adding a line break. Nothing is
        /// written while logging is off.
        /// </summary>
        private void Log(string line)
        {
            if (!logfile)
                return;
            File.AppendAllText("Logfile_" + this.serialPort.PortName + ".log", line);
        }

        private void LogLn(string line)
        {
            if (!logfile)
                return;
        }

        /// <summary>
        /// Opens the port if it is not already open and reports success. On any failure it calls
        /// Close, which also disposes the port, and returns false.
        /// </summary>
        public bool Open()
        {
            if (this.isOpening == true)
                return true;
            var retValue = false;

            try
            {
                if (!this.serialPort.IsOpen)
                    this.serialPort.Open();

                LogLn("Open : okay");
                retValue = true;
            }
            catch (Exception)
            {
                this.Close();
                LogLn("Open : ERROR");
                retValue = false;
            }

            return retValue;
        }


        /// <summary>
        /// Dispose method from IDisposable interface.
        /// Will be called automatically at the end of "using" or
        /// can be called manually when an object is no longer needed (marked as such).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Actual dispose for IDisposable interface.
        /// </summary>
        /// <param name="disposing">False for finalizer (unmanaged resources only), true for manual dispose (all resources).</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // The port is disposed only on the explicit path; when disposing is false,
                    // nothing is released.
                    serialPort.Dispose();
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Sends a four-byte command before closing an open port, then disposes the manager in
        /// every case, which also disposes the underlying SerialPort.
        /// </summary>
        public void Close()
        {
            try
            {

                if (this.IsOpen)
                {
                    // With UseCheckSum on, Write appends the XOR of these bytes, 0x52, so five
                    // bytes go out.
                    byte[] cmd = new byte[] { 0x52, 0x00, 0x00, 0x00 };
                    Write(cmd);
                    this.serialPort.Close();
                    LogLn("Close");
                }
            }
            catch (IOException)
            {
                // If the write or the close fails with an IOException, closing is tried once more,
                // and a second failure is only printed to the console.
                try
                {
                    this.serialPort.Close();
                    LogLn("Close");
                }
                catch (IOException e)
                {
                    Console.WriteLine(e.ToString());
                }
            }
            Dispose();
        }

        /// <summary>
        /// Writes synchronously on the calling thread without using the queue. It does nothing when
        /// the port is closed.
        /// </summary>
        public void Write(byte[] cmd)
        {
            if (this.IsOpen)
            {
                // Single-byte commands are always sent without a checksum.
                if (cmd.Length > 1 && this.UseCheckSum)
                {
                    // addChecksum returns a new array, so the caller's cmd array is left
                    // unchanged.
                    cmd = addChecksum(cmd);
                }
                LogLn("Write : " + ByteUtil.BytesToHexString(cmd));

                this.serialPort.Write(cmd, 0, cmd.Length);
            }
        }

        /// <summary>
        /// Read from serial port into buffer.
        /// </summary>
        /// <param name="buffer">Buffer where read data is written.</param>
        /// <returns>Number of read bytes.</returns>
        public int Read(byte[] buffer)
        {
            if (IsOpen)
            {
                // Reads only what is already buffered and never waits for more, so a reply still
                // in transit is returned in part.
                var nRead = this.serialPort.BytesToRead;

                if (buffer.Length < nRead)
                {
                    // Throws rather than truncating when the caller's buffer is too small for the
                    // waiting bytes.
                    throw new IOException(string.Format("To many bytes to read, bufferlength = {0}, btr = {1}", buffer.Length, nRead));
                }
                // Mono blocks in Read(buffer, 0, 0) until bytes come, where .NET returns 0.
                if (nRead == 0)
                    return 0;
                this.serialPort.Read(buffer, 0, nRead);
                LogLn("Read : " + ByteUtil.BytesToHexString(buffer, 0, nRead));
                LogLn("");
                return nRead;
            }
            // A closed port is reported as an IOException, not as zero bytes.
            LogLn("Read : TIMEOUT");
            throw new IOException("Can't read bytes");
        }

        /// <summary>
        /// Clear all available output.
        /// Just to be sure no garbage bytes are left in the port during communication.
        /// </summary>
        public void Clear()
        {
            if (!IsOpen)
                return;
            // Clears both directions. WriteAndReadTask calls this before each attempt and after
            // each matched reply.
            this.serialPort.DiscardOutBuffer();
            this.serialPort.DiscardInBuffer();
        }

        /// <summary>
        /// Returns a copy of buffer with one extra byte, the XOR of all its bytes. For example, {
        /// 0x01, 0x02, 0x04 } gives { 0x01, 0x02, 0x04, 0x07 }, and an empty buffer gives { 0x00 }.
        /// </summary>
        public static byte[] addChecksum(byte[] buffer)
        {
            // add checksum
            byte checksum = 0x00;
            foreach (byte b in buffer)
            {
                checksum = (byte)((byte)checksum ^ (byte)b);
            }
            byte[] cmdWithChecksum = new byte[buffer.Length + 1];
            Array.Copy(buffer, cmdWithChecksum, buffer.Length);
            cmdWithChecksum[buffer.Length] = checksum;
            return cmdWithChecksum;
        }

        /// <summary>
        /// Queued exchange with no length check: it writes, waits a fixed 100 ms, then returns
        /// exactly the bytes buffered by then, which may be none. It throws IOException if the task
        /// has not finished within MAXWAITTIME; a fault inside the job surfaces as
        /// AggregateException from Wait.
        /// </summary>
        public byte[] WriteAndRead(byte[] cmd)
        {
            Task < byte[] >ret = queue.Enqueue( () =>
            {
                Write(cmd);
                Task.Delay(100).Wait();
                byte[] readBuffer = new byte[BUFFER_LENGTH];
                int nRead = Read(readBuffer);
                byte[] result = new byte[nRead];
                Array.Copy(readBuffer, result, result.Length);
                return result;
            });

            var success = ret.Wait(MAXWAITTIME);
            if(success)
                return ret.Result;
            else
                throw new IOException();
        }

        /// <summary>
        /// Returns false instead of throwing when the port is closed, on timeout, on a reply of the
        /// wrong length or on a faulted task. It copies the reply into result only on success, so
        /// result must hold at least expectedAnswerLength bytes.
        /// </summary>
        public bool tryWriteAndRead(byte[] cmd, int expectedAnswerLength, byte[] result)
        {
            if(!this.IsOpen)
                return false;

            Task<byte[]> ret = WriteAndReadTask(cmd, expectedAnswerLength);
            try
            {
                var success = ret.Wait(MAXWAITTIME);
                if (success && ret.Result.Length == expectedAnswerLength)
                {
                    Array.Copy(ret.Result, result, expectedAnswerLength);
                    return true;
                }
                else
                    return false;
            }
            catch (AggregateException)
            {
                    return false;
            }
        }

        /// <summary>
        /// Returns null when the port is closed and the reply when its length matches
        /// expectedAnswerLength. A reply of any other length leads to an IOException naming the
        /// command, its hex bytes and both lengths.
        /// </summary>
        public byte[] WriteAndRead(byte[] cmd, int expectedAnswerLength, string name = "")
        {
            if (!this.IsOpen)
                return null;

            Task<byte[]> ret = WriteAndReadTask(cmd, expectedAnswerLength);
            try
            {
            var success = ret.Wait(MAXWAITTIME);
            if (success && ret.Result.Length == expectedAnswerLength)
                return ret.Result;
            else if(!success)
            {
                 if (ret.Exception.InnerExceptions.Count != 0)
                    throw ret.Exception.InnerException;
                 else
                    throw ret.Exception;
            }
            }
            catch (Exception)
            {
            }
            throw new IOException("Cmd " +name+" "+ ByteUtil.BytesToHexString(cmd) + " didn't respond in time, expected length " + expectedAnswerLength.ToString() + " but got " + ret.Result.Length);
        }
        /// <summary>
        /// Same as the overload above, but passes action through so it runs on the queue's thread
        /// after a matching reply.
        /// </summary>
        public byte[] WriteAndRead(byte[] cmd, int expectedAnswerLength, Action action, string name = "")
        {
            if (!this.IsOpen)
                return null;

            Task<byte[]> ret = WriteAndReadTask(cmd, expectedAnswerLength, action);
            try
            {

                var success = ret.Wait(MAXWAITTIME);
                if (success && ret.Result.Length == expectedAnswerLength)
                    return ret.Result;
                else if (!success && ret.Exception != null)
                {
                    if (ret.Exception.InnerExceptions != null && ret.Exception.InnerExceptions.Count != 0)
                        throw ret.Exception.InnerException;
                    else
                        throw ret.Exception;
                }
            }
            catch (Exception)
            {
            }
            throw new IOException("Cmd " +name+" "+ ByteUtil.BytesToHexString(cmd) + " didn't respond in time, expected length " + expectedAnswerLength.ToString() + " but got " + ret.Result.Length);
        }

        /// <summary>
        /// Builds the request from command.cmd followed by command.getbytes, expects
        /// command.answerLength bytes back and converts them with command.converter.
        /// </summary>
        public T Get<T>(Command<T> command)
        {
            LogLn("GET '" + command.name + "'");

            byte[] concatenated = new byte[command.cmd.Length + command.getbytes.Length];
            Array.Copy(command.cmd, concatenated, command.cmd.Length);
            Array.Copy(command.getbytes, 0, concatenated, command.cmd.Length, command.getbytes.Length);

            byte[] result = WriteAndRead(concatenated, command.answerLength, command.name);

            // A null reply means the port was closed; it is reported here as IOException.
            if (result == null)
                throw new IOException();

            return command.converter.FromBytes(result);
        }

        /// <summary>
        /// Unlike Get, pads the request after command.cmd with paramLength bytes of 0xFF instead of
        /// using getbytes. A failed exchange returns false with value set to default(T).
        /// </summary>
        public bool tryGet<T>(Command<T> command, out T value)
        {
            LogLn("TRYGET '" + command.name + "'");

            byte[] concatenated = new byte[command.cmd.Length + command.paramLength];
            Array.Copy(command.cmd, concatenated, command.cmd.Length);

            // For example, a one-byte cmd with paramLength 4 gives a five-byte request of the
            // command followed by four 0xFF; with UseCheckSum on, six bytes go out.
            for (int i = command.cmd.Length; i < concatenated.Length; i++)
                concatenated[i] = 0xFF;

            byte[] result = new byte[command.answerLength];
            bool success = tryWriteAndRead(concatenated, command.answerLength, result);

            if (success)
            {
                value = command.converter.FromBytes(result);
                return true;
            }
            else
            {
                value = default(T);
                return false;
            }
        }

        /// <summary>
        /// Sends command.cmd followed by the converted parameter and treats the reply as an echo of
        /// the parameter bytes. It returns false on a closed port or on any mismatch.
        /// </summary>
        public bool Set<T>(Command<T> command, T param)
        {

            LogLn("SET '" + command.name + "'");

            byte[] cmdBytes = command.cmd;
            byte[] paramBytes = command.converter.ToBytes(param);

            byte[] concatenated = new byte[cmdBytes.Length + paramBytes.Length];
            Array.Copy(cmdBytes, concatenated, cmdBytes.Length);
            Array.Copy(paramBytes, 0, concatenated, cmdBytes.Length, paramBytes.Length);

            byte[] response = WriteAndRead(concatenated, command.answerLength);

            if (response == null)
                return false;

            // When the reply is shorter than the parameter, it must equal the parameter's last
            // answerLength bytes. For example, with paramLength 4 and answerLength 2, response[0]
            // and response[1] are compared with paramBytes[2] and paramBytes[3].
            if (command.answerLength < command.paramLength)
            {
                if (response.Length != command.answerLength)
                    return false;

                for (int i = 0; i < response.Length; i++)
                {
                    if (response[i] != paramBytes[i + command.paramLength - command.answerLength])
                    {
                        return false;
                    }
                }
            }
            else
            {
                // Otherwise the first paramLength reply bytes must equal the parameter bytes in
                // the same order.
                for (int i = 0; i < command.paramLength; i++)
                {
                    if (response[i] != paramBytes[i])
                    {
                        return false;
                    }
                }
            }

            return true;


        }
        /// <summary>
        /// Same echo check as Set, with action run on the queue's thread once a reply of the right
        /// length arrives. Because action runs before the comparison, it runs even if the echo then
        /// fails to match.
        /// </summary>
        public bool Set<T>(Command<T> command, T param, Action action)
        {

            LogLn("SET '" + command.name + "'");

            byte[] cmdBytes = command.cmd;
            byte[] paramBytes = command.converter.ToBytes(param);

            byte[] concatenated = new byte[cmdBytes.Length + paramBytes.Length];
            Array.Copy(cmdBytes, concatenated, cmdBytes.Length);
            Array.Copy(paramBytes, 0, concatenated, cmdBytes.Length, paramBytes.Length);

            byte[] response = WriteAndRead(concatenated, command.answerLength,action);

            if (response == null)
                return false;

            if (command.answerLength < command.paramLength)
            {
                if (response.Length != command.answerLength)
                    return false;

                for (int i = 0; i < response.Length; i++)
                {
                    if (response[i] != paramBytes[i + command.paramLength - command.answerLength])
                    {
                        return false;
                    }
                }
            }
            else
            {
                for (int i = 0; i < command.paramLength; i++)
                {
                    if (response[i] != paramBytes[i])
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the command and parameter directly on the calling thread, skipping the queue and
        /// reading nothing. Any reply stays in the input buffer until the next Clear or read.
        /// </summary>
        public void SetDontWaitForResponse<T>(Command<T> command, T param)
        {
            LogLn("SET (write only) '" + command.name + "'");

            byte[] cmdBytes = command.cmd;
            byte[] paramBytes = command.converter.ToBytes(param);

            byte[] concatenated = new byte[cmdBytes.Length + paramBytes.Length];
            Array.Copy(cmdBytes, concatenated, cmdBytes.Length);
            Array.Copy(paramBytes, 0, concatenated, cmdBytes.Length, paramBytes.Length);

            Write(concatenated);
        }

        /// <summary>
        /// Tries each entry of BAUD_RATES in order on the already open port and stops at the first
        /// rate where a single-byte probe gets a two-byte reply. Returns false if no rate does.
        /// </summary>
        public bool FindBaudRate()
        {
            var readBuf = new byte[BUFFER_LENGTH];
            foreach(int br in BAUD_RATES)
            {
                this.serialPort.BaudRate = br;
                var toRead = this.serialPort.BytesToRead;
                var start = DateTime.Now;
                // Waiting bytes at a new rate suggest the device is still transmitting. After the
                // command below, input is read and discarded for about 10 ms or until a read
                // returns nothing.
                if(toRead > 0)
                {
                    // Terminate all pending burst transmissions by sending restart command (R)
                    Write(new byte[] { 0x52, 0x00, 0x00, 0x00 });
                    do
                    {
                        var remaining = this.serialPort.Read(readBuf, 0, Math.Min(readBuf.Length, this.serialPort.BytesToRead));
                        if (remaining == 0)
                            break;
                    } while ((DateTime.Now - start).Milliseconds < 10);
                }   
                byte[] data;
                try
                {
                    // The probe goes through the queued WriteAndRead, which throws IOException
                    // when the reply length is not 2, so the loop moves on to the next rate.
                    data = WriteAndRead(new byte[] { 0x01 }, 2);
                }
                catch (IOException)
                {
                    continue;
                }
                catch (AggregateException)
                {
                    continue;
                }

                if (data.Length == 2)
                {
                    // The matching rate stays set on the port and is also recorded in baudRate.
                    baudRate = br;
                    return true;
                }
                
            }
            return false;
        }

        /// <summary>
        /// Stores the burst length and starts a new thread running ReadSynchronously. A new Thread
        /// is a foreground thread by default, so a running loop keeps the process alive until
        /// StopReading or an error ends it.
        /// </summary>
        public void StartReading(int expectedBurstLength)
        {
            this.expectedBurstLength = expectedBurstLength;
            var threadstart = new ThreadStart(this.ReadSynchronously);
            var thread = new Thread(threadstart);
            thread.Start();
        }

        /// <summary>
        /// Must be called before StartReading, because ReadSynchronously calls both delegates
        /// without null checks.
        /// </summary>
        public void SetDelegates(OnNewBurst onNewBurst, OnException onException)
        {
            this.onNewBurst = onNewBurst;
            this.onException = onException;
        }

        /// <summary>
        /// Asks the loop to stop and waits at most about 25 ms for IsReading to drop. It can return
        /// while a request is still in flight, since WriteAndRead may wait up to MAXWAITTIME.
        /// </summary>
        public void StopReading()
        {
            KeepReading = false;
            var start = DateTime.Now;
            while (IsReading && (DateTime.Now - start).TotalMilliseconds < 25)
                System.Threading.Thread.Sleep(1);
        }

        /// <summary>
        /// Reads and discards waiting input in chunks of up to 512 bytes until none is left or 25
        /// ms have passed. Unlike Clear, it leaves the output buffer alone.
        /// </summary>
        public void ClearPort()
        {
            if (!serialPort.IsOpen)
                return;
            var buffer = new byte[512];
            int btr;
            var start = DateTime.Now;
            while((btr = serialPort.BytesToRead) > 0 && (DateTime.Now - start).TotalMilliseconds < 25)
                serialPort.Read(buffer, 0, Math.Min(buffer.Length, btr));
        }
    }
}
