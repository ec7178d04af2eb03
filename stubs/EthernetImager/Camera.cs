// Stands in for an Ethernet thermal imager as 008_DordeLioEthernet reaches it: 16-bit frames of its own moving
// scene go out over UDP in the HostL320BIT layout (4-byte header: start row and row count, little-endian), and the
// binary commands 008 sends on TCP are answered in ASCII hex from the camera's own state.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EthernetImager
{
    public class Settings
    {
        public string Address = "127.0.0.1";
        public int UdpPort = 50101;
        public int TcpPort = 2000;

        public static Settings Load()
        {
            Settings s = new Settings();
            string v;
            if ((v = ConfigurationManager.AppSettings["Address"]) != null) s.Address = v;
            if ((v = ConfigurationManager.AppSettings["UdpPort"]) != null) s.UdpPort = int.Parse(v);
            if ((v = ConfigurationManager.AppSettings["TcpPort"]) != null) s.TcpPort = int.Parse(v);
            return s;
        }
    }

    public class Format
    {
        public int W, H;
        public int Period;  // frame period in 100 ns

        public Format(int w, int h, int period)
        {
            W = w; H = h; Period = period;
        }
    }

    public class Camera : IDisposable
    {
        public uint Serial = 17000001;
        public ushort HWRev = 1000, FWRev = 2000;
        public string Product = "SimImager", Vendor = "SimVendor";
        public Format[] Formats = { new Format(132, 100, 200000), new Format(160, 120, 400000) };
        public volatile int FormatIndex;
        public ushort FocusMin = 100, FocusMax = 4000, FocusPos = 1234;
        public ushort FlagCycles;
        public float FlagTemperature = 25.0f;
        public volatile bool Sending = true;
        public int GapEvery;            // every GapEvery-th frame loses its middle packet
        public volatile int FrameCount; // frames begun so far

        Settings settings;
        UdpClient udp;
        TcpListener listener;
        List<TcpClient> clients = new List<TcpClient>();
        volatile bool stop;
        Thread sender, acceptor;

        public Camera(Settings settings)
        {
            this.settings = settings;
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Parse(settings.Address), settings.TcpPort);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            // Frames come from the camera's address, to which the client sends its commands.
            udp = new UdpClient(new IPEndPoint(IPAddress.Parse(settings.Address), 0));
            acceptor = new Thread(Accept) { IsBackground = true, Name = "EthernetImager TCP" };
            acceptor.Start();
            sender = new Thread(Send) { IsBackground = true, Name = "EthernetImager UDP" };
            sender.Start();
        }

        // The scene: diagonal stripes that move on by one step each frame, at raw values of a
        // scene at room temperature and above.
        public static short Pixel(int x, int y, int n)
        {
            return (short)(12000 + (70 * x + 30 * y + 50 * n) % 6000);
        }

        public short[] Frame(int n)
        {
            Format f = Formats[FormatIndex];
            short[] frame = new short[f.W * f.H];
            for (int y = 0; y < f.H; y++)
                for (int x = 0; x < f.W; x++)
                    frame[y * f.W + x] = Pixel(x, y, n);
            return frame;
        }

        void Send()
        {
            IPEndPoint to = new IPEndPoint(IPAddress.Parse(settings.Address), settings.UdpPort);
            while (!stop) {
                Format f = Formats[FormatIndex];
                if (Sending) {
                    int n = FrameCount;
                    FrameCount = n + 1;
                    // 132-wide frames go three rows to a packet, all others one row.
                    int rows = f.W == 132 ? 3 : 1;
                    int gapRow = (GapEvery > 0 && n % GapEvery == 0) ? f.H / 2 / rows * rows : -1;
                    for (int start = 0; start < f.H && !stop; start += rows) {
                        if (start == gapRow) continue;
                        int count = Math.Min(rows, f.H - start);
                        byte[] packet = new byte[4 + count * f.W * 2];
                        packet[0] = (byte)start; packet[1] = (byte)(start >> 8);
                        packet[2] = (byte)count; packet[3] = (byte)(count >> 8);
                        int i = 4;
                        for (int y = start; y < start + count; y++)
                            for (int x = 0; x < f.W; x++) {
                                short v = Pixel(x, y, n);
                                packet[i++] = (byte)v; packet[i++] = (byte)(v >> 8);
                            }
                        try { udp.Send(packet, packet.Length, to); } catch (Exception) { if (stop) return; }
                    }
                }
                Thread.Sleep(f.Period / 10000);
            }
        }

        void Accept()
        {
            while (!stop) {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
                lock (clients) clients.Add(client);
                new Thread(Serve) { IsBackground = true, Name = "EthernetImager client" }.Start(client);
            }
        }

        static int CommandLength(int code)
        {
            switch (code) {
                case 0x3510: case 0x3603: case 0x3461: return 2;
                case 0x3601: case 0x3602: case 0x3604: case 0x3605: return 3;
                case 0x3511: return 4;
                case 0x3465: return 5;
                default: return 0;
            }
        }

        void Serve(object o)
        {
            TcpClient client = (TcpClient)o;
            List<byte> pending = new List<byte>();
            byte[] buf = new byte[256];
            try {
                NetworkStream stream = client.GetStream();
                int read;
                while ((read = stream.Read(buf, 0, buf.Length)) > 0) {
                    for (int i = 0; i < read; i++) pending.Add(buf[i]);
                    while (pending.Count >= 2) {
                        int len = CommandLength(pending[0] << 8 | pending[1]);
                        if (len == 0) { pending.Clear(); break; }
                        if (pending.Count < len) break;
                        byte[] reply = Answer(pending.GetRange(0, len).ToArray());
                        pending.RemoveRange(0, len);
                        StringBuilder hex = new StringBuilder();
                        foreach (byte b in reply) hex.Append(b.ToString("X2"));
                        byte[] ascii = Encoding.ASCII.GetBytes(hex.ToString());
                        stream.Write(ascii, 0, ascii.Length);
                    }
                }
            } catch (Exception) {
            } finally {
                client.Close();
                lock (clients) clients.Remove(client);
            }
        }

        byte[] Answer(byte[] cmd)
        {
            byte[] r;
            switch (cmd[0] << 8 | cmd[1]) {
                case 0x3510:    // focus info, little-endian: position @7, min @10, max @12
                    r = new byte[14];
                    r[7] = (byte)FocusPos; r[8] = (byte)(FocusPos >> 8);
                    r[10] = (byte)FocusMin; r[11] = (byte)(FocusMin >> 8);
                    r[12] = (byte)FocusMax; r[13] = (byte)(FocusMax >> 8);
                    return r;
                case 0x3511:    // focus position, little-endian
                    FocusPos = (ushort)(cmd[2] | cmd[3] << 8);
                    return new byte[1];
                case 0x3601: {  // device info, big-endian: HW, FW, serial, then product and vendor strings
                    List<byte> l = new List<byte>();
                    l.AddRange(BigEndian(HWRev, 2));
                    l.AddRange(BigEndian(FWRev, 2));
                    l.AddRange(BigEndian(Serial, 4));
                    l.AddRange(Encoding.UTF8.GetBytes(Product + "\0" + Vendor + "\0"));
                    return l.ToArray();
                }
                case 0x3602:    // format count
                    return new byte[] { (byte)Formats.Length, 0 };
                case 0x3603:    // current format
                    return FormatReply(FormatIndex);
                case 0x3604:    // format i
                    return FormatReply(cmd[2]);
                case 0x3605:    // select format i
                    if (cmd[2] >= Formats.Length) return new byte[] { 1 };
                    FormatIndex = cmd[2];
                    return new byte[1];
                case 0x3465:    // flag cycle count, big-endian
                    FlagCycles = (ushort)(cmd[2] << 8 | cmd[3]);
                    return new byte[1];
                default:        // 0x3461 flag temperature: big-endian signed 1/128 degree @4
                    short t = (short)Math.Round(FlagTemperature * 128);
                    r = new byte[6];
                    r[4] = (byte)(t >> 8); r[5] = (byte)t;
                    return r;
            }
        }

        byte[] FormatReply(int i)
        {
            if (i >= Formats.Length) return new byte[1];
            // big-endian: width @0, height @4, frame period @14
            byte[] r = new byte[18];
            Format f = Formats[i];
            BigEndian((uint)f.W, 4).CopyTo(r, 0);
            BigEndian((uint)f.H, 4).CopyTo(r, 4);
            BigEndian((uint)f.Period, 4).CopyTo(r, 14);
            return r;
        }

        static byte[] BigEndian(uint v, int n)
        {
            byte[] r = new byte[n];
            for (int i = 0; i < n; i++) r[i] = (byte)(v >> (8 * (n - 1 - i)));
            return r;
        }

        public void Dispose()
        {
            stop = true;
            listener.Stop();
            lock (clients) foreach (TcpClient c in clients) c.Close();
            sender.Join();
            udp.Close();
        }
    }
}
