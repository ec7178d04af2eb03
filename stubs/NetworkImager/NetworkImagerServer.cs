// Stand-in for a network imager (a thermal camera reached over TCP, as ImagerRemoteDevice talks to
// it): a control port answering the text commands from its own state and a frame port serving
// frames of FrameDepht*FrameHeight*FrameWidth+MetadataSize bytes computed per request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace NetworkImager
{
    public class NetworkImagerServer : IDisposable
    {
        private class VideoMode
        {
            public int Width, Height;
            public double Framerate;
            public VideoMode(int w, int h, double fr) { Width = w; Height = h; Framerate = fr; }
        }

        private static readonly VideoMode[] VideoFormats =
        {
            new VideoMode(160, 120, 27.0), new VideoMode(160, 120, 9.0), new VideoMode(80, 60, 80.0)
        };
        private const double SensorFramerate = 120.0;
        private const int FrameDepht = 2;
        private const int MetadataSize = 64;

        private readonly TcpListener controlListener, frameListener;
        private readonly List<Socket> clients = new List<Socket>();
        private readonly object sync = new object();
        private readonly string[] requiredCalifiles;
        private readonly Dictionary<string, byte[]> califiles = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private bool running;

        public string Version = "1.2.1031.0";
        public short HardwareRev = 2;
        public short FirmwareRev = 87;
        public int SerialNumber = 12345;
        public int VideoFormatIndex;
        public string ReduceMode = "OFF";
        public int RemoteFramerate = 27;
        public bool TecEnable;
        public int TecTemp = 2500;
        public int PifSerial = 4711;
        public int PifVersion = 2;
        public int[] PifAO = new int[3];
        public uint PifDO;
        public int Fov = 23;
        public string TempRange = "-20,100";
        public int FlagCount;
        public int FramesServed;

        public NetworkImagerServer(IPAddress address, int controlPort, int framePort, string[] califiles)
        {
            controlListener = new TcpListener(address, controlPort);
            frameListener = new TcpListener(address, framePort);
            requiredCalifiles = califiles;
        }

        public IPAddress Address { get { return ((IPEndPoint)controlListener.LocalEndpoint).Address; } }
        public int ControlPort { get { return ((IPEndPoint)controlListener.LocalEndpoint).Port; } }
        public int FramePort { get { return ((IPEndPoint)frameListener.LocalEndpoint).Port; } }

        public void Start()
        {
            running = true;
            controlListener.Start();
            frameListener.Start();
            StartThread(() => AcceptLoop(controlListener, ServeControl));
            StartThread(() => AcceptLoop(frameListener, ServeFrames));
        }

        private static void StartThread(ThreadStart start)
        {
            new Thread(start) { IsBackground = true }.Start();
        }

        private void AcceptLoop(TcpListener listener, Action<Socket> serve)
        {
            try
            {
                while (running)
                {
                    Socket s = listener.AcceptSocket();
                    lock (sync) { clients.Add(s); }
                    StartThread(() => { try { serve(s); } catch (Exception) { } finally { Drop(s); } });
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Drop(Socket s)
        {
            lock (sync) { clients.Remove(s); }
            s.Close();
        }

        /// <summary>Closes every client connection, as the camera does on CLOSEAPP, REBOOT and SHUTDOWN.</summary>
        public void DropClients()
        {
            lock (sync)
            {
                foreach (Socket s in clients.ToArray())
                {
                    try { s.Shutdown(SocketShutdown.Both); } catch (SocketException) { }
                    s.Close();
                }
                clients.Clear();
            }
        }

        private void ServeControl(Socket s)
        {
            byte[] buffer = new byte[0x10000];
            string upload = null;
            int uploadSize = 0;
            List<byte> uploaded = null;
            int n;
            while ((n = s.Receive(buffer)) > 0)
            {
                string cmd = Encoding.UTF8.GetString(buffer, 0, n);
                string reply;
                if (cmd.StartsWith("CDATSEND="))
                {
                    string[] p = cmd.Substring(9).Split(',');
                    upload = p[0];
                    uploadSize = int.Parse(p[1]);
                    uploaded = new List<byte>();
                    reply = "CDATREADY";
                }
                else if (cmd.StartsWith("CDATBLK=") && (uploaded != null))
                {
                    uploaded.AddRange(Convert.FromBase64String(cmd.Substring(8)));
                    reply = "CDATACK=" + uploaded.Count;
                }
                else if ((cmd == "CDATEND") && (uploaded != null))
                {
                    reply = (uploaded.Count == uploadSize) ? "CDATOK" : "CDATERR";
                    if (uploaded.Count == uploadSize)
                    {
                        lock (sync) { califiles[upload] = uploaded.ToArray(); }
                    }
                    uploaded = null;
                }
                else
                {
                    reply = Answer(cmd);
                }
                if (reply != null)
                {
                    s.Send(Encoding.UTF8.GetBytes(reply));
                }
                if ((cmd == "CLOSEAPP") || (cmd == "REBOOT") || (cmd == "SHUTDOWN"))
                {
                    Thread.Sleep(50);
                    DropClients();
                    return;
                }
            }
        }

        /// <summary>Answer to one control command; null for FLUSH, which only drains.</summary>
        public string Answer(string cmd)
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            VideoMode vf = VideoFormats[VideoFormatIndex];
            lock (sync)
            {
                switch (cmd)
                {
                    case "FLUSH": return null;
                    case "?VERSION": return "!VERSION=" + Version;
                    case "?HWREV": return "!HWREV=" + HardwareRev;
                    case "?FWREV": return "!FWREV=" + FirmwareRev;
                    case "?SN": return "!SN=" + SerialNumber;
                    case "?FW": return "!FW=" + vf.Width;
                    case "?FH": return "!FH=" + vf.Height;
                    case "?FD": return "!FD=" + FrameDepht;
                    case "?FM": return "!FM=" + MetadataSize;
                    case "?FR": return "!FR=" + vf.Framerate.ToString("0.00", c);
                    case "?RM": return "!RM=" + ReduceMode;
                    case "?RFR": return "!RFR=" + RemoteFramerate.ToString("00");
                    case "?VFCNT": return "!VFCNT=" + VideoFormats.Length;
                    case "?VFIDX": return "!VFIDX=" + VideoFormatIndex.ToString("00");
                    case "?TECE": return "!TECE=" + (TecEnable ? "ON" : "OFF");
                    case "?TECT": return "!TECT=" + TecTemp;
                    // The chip follows the TEC set point while the TEC runs, else it sits above ambient.
                    case "?TCREF": return "!TCREF=" + (TecEnable ? TecTemp : 3150);
                    case "?PIFSN": return "!PIFSN=" + PifSerial;
                    case "?PIFVER": return "!PIFVER=" + PifVersion;
                    case "?PAICNT": return "!PAICNT=2";
                    case "?PDICNT": return "!PDICNT=1";
                    case "?PAOCNT": return "!PAOCNT=" + PifAO.Length;
                    case "?PDOCNT": return "!PDOCNT=2";
                    case "?PFSCNT": return "!PFSCNT=1";
                    case "?CALISTAT":
                        foreach (string f in requiredCalifiles)
                        {
                            if (!califiles.ContainsKey(f))
                            {
                                return "!MISSCALI=" + f;
                            }
                        }
                        return "!CALISTAT=OK";
                    case "FLAG":
                        FlagCount++;
                        return cmd;
                    case "CLOSEAPP":
                    case "REBOOT":
                    case "SHUTDOWN":
                        return cmd;
                }
                string[] p = cmd.Split(new char[] { '(', ')', '=', ',' });
                int i;
                if ((cmd.StartsWith("?VF(") || cmd.StartsWith("?VC(")) && int.TryParse(p[1], out i) && (i >= 0) && (i < VideoFormats.Length))
                {
                    double fr = cmd.StartsWith("?VF(") ? VideoFormats[i].Framerate : SensorFramerate;
                    return string.Format(c, "!{0}({1:00})={2},{3},{4:0.0}", cmd.Substring(1, 2), i, VideoFormats[i].Width, VideoFormats[i].Height, fr);
                }
                if (cmd.StartsWith("!RM=") && (Array.IndexOf(new string[] { "OFF", "SKP", "AVG", "MIN", "MAX", "EXT" }, p[1]) >= 0))
                {
                    ReduceMode = p[1];
                }
                else if (cmd.StartsWith("!RFR=") && int.TryParse(p[1], out i))
                {
                    RemoteFramerate = i;
                }
                else if (cmd.StartsWith("!VFIDX=") && int.TryParse(p[1], out i) && (i >= 0) && (i < VideoFormats.Length))
                {
                    VideoFormatIndex = i;
                }
                else if (cmd.StartsWith("!TECE="))
                {
                    TecEnable = p[1] == "ON";
                }
                else if (cmd.StartsWith("!TECT=") && int.TryParse(p[1], out i))
                {
                    TecTemp = i;
                }
                else if (cmd.StartsWith("!PAOX=") && (p.Length == 3) && int.TryParse(p[2], out i) && (i < PifAO.Length))
                {
                    PifAO[i] = int.Parse(p[1]);
                }
                else if (cmd.StartsWith("!PAO=") && int.TryParse(p[1], out i))
                {
                    PifAO[0] = i;
                }
                else if (cmd.StartsWith("!PDOX=") && (p.Length == 3) && int.TryParse(p[2], out i))
                {
                    PifDO = (p[1] == "1") ? (PifDO | (1u << i)) : (PifDO & ~(1u << i));
                }
                else if (cmd.StartsWith("!FOVTR=") && (p.Length == 4) && int.TryParse(p[1], out i))
                {
                    Fov = i;
                    TempRange = p[2] + "," + p[3];
                }
                else if (cmd.StartsWith("CDATCHECK="))
                {
                    return califiles.ContainsKey(p[1]) ? "CDATOK" : "CDATMISSING";
                }
                else
                {
                    return "?ERR=" + cmd;
                }
                // A setting is acknowledged by echoing it.
                return cmd;
            }
        }

        private void ServeFrames(Socket s)
        {
            byte[] buffer = new byte[256];
            StringBuilder pending = new StringBuilder();
            int n;
            while ((n = s.Receive(buffer)) > 0)
            {
                pending.Append(Encoding.UTF8.GetString(buffer, 0, n));
                // A request is "frame" + 7 digits + "," + fail-safe flag: 14 characters.
                while (pending.Length >= 14)
                {
                    string req = pending.ToString(0, 14);
                    pending.Remove(0, 14);
                    int frame;
                    if (req.StartsWith("frame") && int.TryParse(req.Substring(5, 7), out frame))
                    {
                        s.Send(MakeFrame(frame, req[13] == '1'));
                    }
                }
            }
        }

        /// <summary>
        /// Frame number Frame: 16-bit raw pixels of 8000+200*T (T in °C), a 25 °C background with a
        /// 60 °C spot moving one pixel per frame, then the metadata: frame number, fail-safe flag,
        /// flag count and chip temperature as 32-bit integers.
        /// </summary>
        public byte[] MakeFrame(int Frame, bool FailSafe)
        {
            VideoMode vf = VideoFormats[VideoFormatIndex];
            byte[] data = new byte[vf.Width * vf.Height * FrameDepht + MetadataSize];
            int sx = Frame % vf.Width, sy = vf.Height / 2;
            for (int y = 0; y < vf.Height; y++)
            {
                for (int x = 0; x < vf.Width; x++)
                {
                    double d2 = (x - sx) * (x - sx) + (y - sy) * (y - sy);
                    double t = 25.0 + 35.0 * Math.Exp(-d2 / 50.0);
                    ushort v = (ushort)(8000 + t * 200);
                    int o = (y * vf.Width + x) * FrameDepht;
                    data[o] = (byte)v;
                    data[o + 1] = (byte)(v >> 8);
                }
            }
            int m = vf.Width * vf.Height * FrameDepht;
            lock (sync)
            {
                BitConverter.GetBytes(Frame).CopyTo(data, m);
                BitConverter.GetBytes(FailSafe ? 1 : 0).CopyTo(data, m + 4);
                BitConverter.GetBytes(FlagCount).CopyTo(data, m + 8);
                BitConverter.GetBytes(TecEnable ? TecTemp : 3150).CopyTo(data, m + 12);
                FramesServed++;
            }
            return data;
        }

        public void Dispose()
        {
            running = false;
            controlListener.Stop();
            frameListener.Stop();
            DropClients();
        }
    }
}
