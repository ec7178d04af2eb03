// Stands in for a CT pyrometer (CTxM or CTRatio family) at the far end of its serial line.
// It answers the protocol as PyrometerCommunication (022) speaks it: XOR checksum after every
// request longer than one byte, 0xFF filler bytes meaning "read", an echo of the value on a write,
// replies of exactly the expected length, burst frames (AA AA + payload) streamed while burst mode
// is on or polled with 0x53. Values are kept per command, so a value written is read back; the
// temperatures change over time. Like a serial line, it drops the bursts nobody reads.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;

namespace PyrometerStandIn
{
    /// <summary>
    /// How a request starting with a given byte is framed: the command bytes that name the value
    /// (prefix), the parameter bytes after them and the reply length. Handler null means a stored
    /// value (read on filler bytes, else written and echoed).
    /// </summary>
    public class CommandShape
    {
        public int PrefixLength;
        public int ParamLength;
        public int AnswerLength;
        public Func<byte[], byte[]> Handler;
    }

    public class CTPyrometer : IDisposable
    {
        private readonly PseudoTerminal pty;
        private readonly Dictionary<byte, CommandShape> commands = new Dictionary<byte, CommandShape>();
        private readonly Dictionary<string, byte[]> values = new Dictionary<string, byte[]>();
        private Dictionary<string, byte[]> defaults = new Dictionary<string, byte[]>();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private readonly Thread reader;
        private readonly Thread streamer;
        private volatile bool running = true;

        public DeviceModel Model { get; private set; }
        public uint SerialNumber = 123456;
        public int FirmwareRevision = 0x0203;

        /// <summary>Burst mode on (command 0x52): frames are streamed back to back.</summary>
        public bool Bursting { get; private set; }
        public int Requests { get; private set; }
        /// <summary>Line faults: the next n replies lose their last byte.</summary>
        public int ShortAnswers;
        /// <summary>Line faults: the next n requests arrive with a wrong checksum and get no reply.</summary>
        public int CorruptRequests;

        public string PortName { get { return pty.PortName; } }

        public CTPyrometer(DeviceModel model, string linkName = null)
        {
            Model = model;
            Define(0x01, 1, 0, 2, r => Temperature(TProc));
            Define(0x02, 1, 0, 2, r => Temperature(THead));
            Define(0x03, 1, 0, 2, r => Temperature(TBox));
            Define(0x04, 1, 2, 2);
            Define(0x05, 1, 2, 2);
            Define(0x06, 2, 2, 2);
            Define(0x07, 2, 2, 2);
            Define(0x09, 1, 1, 1);
            Define(0x0E, 1, 0, 4, r => new byte[] { (byte)(SerialNumber >> 24), (byte)(SerialNumber >> 16), (byte)(SerialNumber >> 8), (byte)SerialNumber });
            Define(0x0F, 1, 0, 2, r => Word(FirmwareRevision));
            Define(0x10, 1, 1, 1);
            Define(0x25, 1, 1, 1);
            Define(0x3C, 5, 4, 4, SetAsDefault);
            Define(0x45, 2, 0, 0, r => r[1] == 0 ? Model.ModelInfoBlock() : Model.ModelStringsBlock());
            Define(0x51, 1, 20, 20);
            Define(0x52, 1, 3, 0, r => { Bursting = r[1] == 1; return null; });
            Define(0x53, 1, 0, 0, r => Frame());
            Define(0x73, 1, 1, 1);
            Define(0x80, 1, 1, 1);
            Define(0xA9, 12, 0, 1, FactoryDefault);
            SetDefault(new byte[] { 0x04 }, Word(1000));
            SetDefault(new byte[] { 0x05 }, Word(1000));
            SetDefault(new byte[] { 0x51 }, new byte[] { 0x01, 0x02, 0x03 });
            SetDefault(new byte[] { 0x80 }, new byte[] { 0x80 });
            model.Define(this);

            pty = new PseudoTerminal(linkName);
            reader = new Thread(Listen) { IsBackground = true, Name = "CT stand-in" };
            reader.Start();
            streamer = new Thread(Stream) { IsBackground = true, Name = "CT stand-in burst" };
            streamer.Start();
        }

        public double TProc { get { return 300 + 50 * Math.Sin(clock.Elapsed.TotalSeconds * Math.PI / 2); } }
        public double THead { get { return 35 + Math.Sin(clock.Elapsed.TotalSeconds); } }
        public double TBox { get { return 30 + 0.5 * Math.Sin(clock.Elapsed.TotalSeconds); } }

        public void Define(byte first, int prefixLength, int paramLength, int answerLength, Func<byte[], byte[]> handler = null)
        {
            var shape = new CommandShape { PrefixLength = prefixLength, ParamLength = paramLength, AnswerLength = answerLength };
            shape.Handler = handler ?? (r => Stored(shape, r));
            commands[first] = shape;
        }

        public void SetDefault(byte[] prefix, byte[] value)
        {
            defaults[Key(prefix)] = value;
        }

        /// <summary>The value stored under the command bytes, else its default, else zeros.</summary>
        public byte[] Value(byte[] prefix, int length)
        {
            byte[] value;
            lock (values)
            {
                if (!values.TryGetValue(Key(prefix), out value) && !defaults.TryGetValue(Key(prefix), out value))
                    value = new byte[0];
            }
            var result = new byte[length];
            Array.Copy(value, result, Math.Min(length, value.Length));
            return result;
        }

        public void Store(byte[] prefix, byte[] value)
        {
            lock (values)
                values[Key(prefix)] = value;
        }

        /// <summary>
        /// All filler bytes read the value; anything else writes it and is echoed (its tail, when
        /// the reply is shorter than the value).
        /// </summary>
        public byte[] Stored(CommandShape shape, byte[] request)
        {
            byte[] prefix = request.Take(shape.PrefixLength).ToArray();
            byte[] param = request.Skip(shape.PrefixLength).ToArray();
            if (param.All(b => b == 0xFF))
                return Value(prefix, shape.AnswerLength);
            Store(prefix, param);
            var echo = new byte[shape.AnswerLength];
            int n = Math.Min(echo.Length, param.Length);
            Array.Copy(param, param.Length - n, echo, 0, n);
            return echo;
        }

        public static byte[] Word(int value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }

        public static byte[] Temperature(double celsius)
        {
            return Word((int)Math.Round(celsius * 10 + 1000));
        }

        private static string Key(byte[] prefix)
        {
            return BitConverter.ToString(prefix);
        }

        private byte[] FactoryDefault(byte[] request)
        {
            if (Encoding.ASCII.GetString(request, 1, 11) != "FACTDEFAULT")
                return new byte[] { 0 };
            lock (values)
                values.Clear();
            return new byte[] { 1 };
        }

        /// <summary>
        /// 3C F0 05 and 3C F0 04 with their codes make the present values the new factory defaults.
        /// </summary>
        private byte[] SetAsDefault(byte[] request)
        {
            byte[] answer = Stored(commands[0x3C], request);
            if (request[1] == 0xF0 && request[2] == 0x04)
            {
                lock (values)
                {
                    foreach (var pair in values)
                        defaults[pair.Key] = pair.Value;
                }
            }
            return answer;
        }

        /// <summary>
        /// AA AA and two bytes for each command in the burst string, up to its first zero.
        /// </summary>
        public byte[] Frame()
        {
            var frame = new List<byte> { 0xAA, 0xAA };
            foreach (byte c in Value(new byte[] { 0x51 }, 20).TakeWhile(c => c != 0))
            {
                CommandShape shape;
                if (commands.TryGetValue(c, out shape) && shape.PrefixLength == 1 && shape.ParamLength == 0)
                    frame.AddRange(shape.Handler(new byte[] { c }));
                else
                    frame.AddRange(Value(new byte[] { c }, 2));
            }
            return frame.ToArray();
        }

        private void Listen()
        {
            PseudoTerminal.Hurry();
            var buffer = new byte[256];
            var pending = new List<byte>();
            while (running)
            {
                int n;
                try
                {
                    n = pty.Read(buffer, 20);
                }
                catch (Exception)
                {
                    if (running)
                        throw;
                    return;
                }
                if (n == 0)
                {
                    // A request is written at once, so bytes left over after a quiet spell are a
                    // broken one.
                    pending.Clear();
                    continue;
                }
                pending.AddRange(buffer.Take(n));
                while (pending.Count > 0)
                {
                    CommandShape shape;
                    if (!commands.TryGetValue(pending[0], out shape))
                    {
                        pending.Clear();
                        break;
                    }
                    int length = shape.PrefixLength + shape.ParamLength;
                    int total = length > 1 ? length + 1 : length;
                    if (pending.Count < total)
                        break;
                    byte[] request = pending.Take(length).ToArray();
                    bool valid = true;
                    if (total > length)
                    {
                        byte checksum = 0;
                        foreach (byte b in request)
                            checksum ^= b;
                        valid = checksum == pending[length];
                        if (CorruptRequests > 0)
                        {
                            CorruptRequests--;
                            valid = false;
                        }
                    }
                    pending.RemoveRange(0, total);
                    if (!valid)
                        continue;
                    Requests++;
                    byte[] answer = shape.Handler(request);
                    if (answer == null || answer.Length == 0)
                        continue;
                    if (ShortAnswers > 0)
                    {
                        ShortAnswers--;
                        answer = answer.Take(answer.Length - 1).ToArray();
                    }
                    pty.Write(answer);
                }
            }
        }

        private void Stream()
        {
            PseudoTerminal.Hurry();
            while (running)
            {
                // A device stops at once on burst off: no frame follows a request still unread.
                if (Bursting && !pty.InputPending())
                {
                    pty.DropUnread(1024);
                    pty.Write(Frame());
                }
                Thread.Sleep(5);
            }
        }

        public void Dispose()
        {
            running = false;
            reader.Join(500);
            streamer.Join(500);
            pty.Dispose();
        }
    }
}
