// Stand-in for the imager's IPC client library (the IPC class over ImagerIPC2.dll): programs
// link to the imager instance named in Init, read its values and receive its frames, areas
// buffers and events through callbacks on their UI thread. The imager's end is IPCServer.
using System;
using System.Drawing;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;

public unsafe partial class IPC : IDisposable
{
    public const int S_OK = 0;
    public const int E_FAIL = unchecked((int)0x80004005);

    public delegate int delOnServerStopped(int reason);
    public delegate int delOnFrameInit(int frameWidth, int frameHeight, int frameDepth);
    public delegate int delOnAreasInit(int areaCount, int areasBufferSize);
    public delegate int delOnNewFrameEx(void* pBuffer, FrameMetadata* pMetadata);
    public delegate int delOnNewFrameEx2(void* pBuffer, FrameMetadata2* pMetadata);
    public delegate int delOnInitCompleted();
    public delegate int delOnConfigChanged(int reserved);
    public delegate int delOnFileCommandReady(char* path);
    public delegate int delOnStringSend(char* text);

    // The programs keep their delegates here while the library holds them.
    public delOnServerStopped OnServerStopped;
    public delOnFrameInit OnFrameIRInit;
    public delOnAreasInit OnAreasInit;
    public delOnNewFrameEx OnNewFrameIREx;
    public delOnNewFrameEx2 OnNewFrameIREx2;
    public delOnNewFrameEx2 OnNewAreasBuffer;
    public delOnInitCompleted OnInitCompleted;
    public delOnConfigChanged OnConfigChanged;
    public delOnFileCommandReady OnFileCommandReady;
    public delOnStringSend OnNewNMEAString;

    private class Link
    {
        public IPCServer Server;
        public int Session;
        public int EventSeq;
        public SynchronizationContext Context;
        public delOnServerStopped ServerStopped;
        public delOnFrameInit FrameInit;
        public delOnAreasInit AreasInit;
        public delOnNewFrameEx NewFrameEx;
        public delOnNewFrameEx2 NewFrameEx2;
        public delOnNewFrameEx2 NewAreasBuffer;
        public delOnInitCompleted InitCompleted;
        public delOnConfigChanged ConfigChanged;
        public delOnFileCommandReady FileCommandReady;
        public delOnStringSend NMEAString;
    }

    private static Link[] links = new Link[0];
    private static readonly object linksLock = new object();
    private static IpcClientChannel clientChannel;

    public IPC(ushort count)
    {
        L((ushort)(count - 1));
    }

    public void Dispose()
    {
        for (ushort i = 0; i < links.Length; i++)
            Release(i);
    }

    private static Link L(ushort index)
    {
        lock (linksLock)
        {
            if (index >= links.Length)
            {
                Link[] a = new Link[index + 1];
                Array.Copy(links, a, links.Length);
                for (int i = links.Length; i < a.Length; i++)
                    a[i] = new Link();
                links = a;
            }
            return links[index];
        }
    }

    #region Lifecycle
    public static int Init(ushort index)
    {
        return Init(index, "");
    }

    /// <summary>
    /// Links index to the imager serving instanceName; fails while no imager serves it.
    /// </summary>
    public static int Init(ushort index, string instanceName)
    {
        Release(index);
        Link l = L(index);
        lock (linksLock)
        {
            if (clientChannel == null)
            {
                clientChannel = new IpcClientChannel();
                ChannelServices.RegisterChannel(clientChannel, false);
            }
        }
        try
        {
            IPCServer server = (IPCServer)Activator.GetObject(typeof(IPCServer), "ipc://" + IPCServer.PortName(instanceName) + "/server");
            l.EventSeq = server.Connect();
            l.Server = server;
            return S_OK;
        }
        catch (Exception)
        {
            return E_FAIL;
        }
    }

    /// <summary>
    /// Starts delivery: the callbacks run on the thread that calls Run (its UI thread).
    /// </summary>
    public static int Run(ushort index)
    {
        Link l = L(index);
        IPCServer server = l.Server;
        if (server == null)
            return E_FAIL;
        l.Context = SynchronizationContext.Current ?? new SynchronizationContext();
        int session = ++l.Session;
        Thread t = new Thread(() => Poll(l, session, server));
        t.IsBackground = true;
        t.Start();
        return S_OK;
    }

    public static int Release(ushort index)
    {
        Link l = L(index);
        l.Session++;
        l.Server = null;
        l.ServerStopped = null;
        l.FrameInit = null;
        l.AreasInit = null;
        l.NewFrameEx = null;
        l.NewFrameEx2 = null;
        l.NewAreasBuffer = null;
        l.InitCompleted = null;
        l.ConfigChanged = null;
        l.FileCommandReady = null;
        l.NMEAString = null;
        return S_OK;
    }

    private static void Poll(Link l, int session, IPCServer server)
    {
        int width = 0, height = 0, depth = 0, areaCount = -1, frameSeq = 0, areasSeq = 0, eventSeq = l.EventSeq;
        bool first = true;
        while (l.Session == session)
        {
            IPCPacket p;
            try
            {
                p = server.Poll(frameSeq, areasSeq, eventSeq);
            }
            catch (Exception)
            {
                Deliver(l, session, () => l.ServerStopped?.Invoke(0));
                return;
            }
            if (p.FrameWidth != width || p.FrameHeight != height || p.FrameDepth != depth)
            {
                width = p.FrameWidth;
                height = p.FrameHeight;
                depth = p.FrameDepth;
                if (width > 0)
                    Deliver(l, session, () => l.FrameInit?.Invoke(p.FrameWidth, p.FrameHeight, p.FrameDepth));
            }
            if (p.AreaCount != areaCount)
            {
                areaCount = p.AreaCount;
                if (areaCount >= 0)
                    Deliver(l, session, () => l.AreasInit?.Invoke(p.AreaCount, p.AreaCount * 5));
            }
            if (first)
            {
                first = false;
                Deliver(l, session, () => l.InitCompleted?.Invoke());
            }
            if (p.Frame != null)
                Deliver(l, session, () => NewFrame(l, p.Frame, p.FrameMetadata));
            if (p.Areas != null)
                Deliver(l, session, () => NewAreas(l, p.Areas, p.AreasMetadata));
            foreach (IPCEvent e in p.Events)
                Deliver(l, session, () => Event(l, e));
            frameSeq = p.FrameSeq;
            areasSeq = p.AreasSeq;
            eventSeq = p.EventSeq;
            if (p.Frame == null && p.Areas == null)
                Thread.Sleep(10);
        }
    }

    private static void Deliver(Link l, int session, Action a)
    {
        try
        {
            l.Context.Send(_ => { if (l.Session == session) a(); }, null);
        }
        catch (Exception)
        {
        }
    }

    private static void NewFrame(Link l, short[] frame, byte[] metadata)
    {
        fixed (short* pf = frame)
        fixed (byte* pm = metadata)
        {
            FrameMetadata2* m2 = (FrameMetadata2*)pm;
            l.NewFrameEx2?.Invoke(pf, m2);
            if (l.NewFrameEx != null)
            {
                FrameMetadata m = new FrameMetadata();
                m.Size = sizeof(FrameMetadata);
                m.Counter = m2->Counter;
                m.CounterHW = m2->CounterHW;
                m.Timestamp = m2->Timestamp;
                m.TimestampMedia = m2->TimestampMedia;
                m.FlagState = m2->FlagState;
                m.TempChip = m2->TempChip;
                m.TempFlag = m2->TempFlag;
                m.TempBox = m2->TempBox;
                m.PIFin[0] = m2->AnaBuf[0];
                m.PIFin[1] = m2->AnaBuf[1];
                l.NewFrameEx(pf, &m);
            }
        }
    }

    private static void NewAreas(Link l, byte[] areas, byte[] metadata)
    {
        fixed (byte* pa = areas)
        fixed (byte* pm = metadata)
            l.NewAreasBuffer?.Invoke(pa, (FrameMetadata2*)pm);
    }

    private static void Event(Link l, IPCEvent e)
    {
        fixed (char* text = e.Text)
        {
            switch (e.Kind)
            {
                case IPCEvent.ConfigChanged:
                    l.ConfigChanged?.Invoke(0);
                    break;
                case IPCEvent.FileCommandReady:
                    l.FileCommandReady?.Invoke(text);
                    break;
                case IPCEvent.NMEAString:
                    l.NMEAString?.Invoke(text);
                    break;
            }
        }
    }
    #endregion

    #region Callbacks
    public static int SetCallback_OnServerStopped(ushort index, delOnServerStopped d) { L(index).ServerStopped = d; return S_OK; }
    public static int SetCallback_OnFrameInit(ushort index, delOnFrameInit d) { L(index).FrameInit = d; return S_OK; }
    public static int SetCallback_OnAreasInit(ushort index, delOnAreasInit d) { L(index).AreasInit = d; return S_OK; }
    public static int SetCallback_OnNewFrameEx(ushort index, delOnNewFrameEx d) { L(index).NewFrameEx = d; return S_OK; }
    public static int SetCallback_OnNewFrameEx2(ushort index, delOnNewFrameEx2 d) { L(index).NewFrameEx2 = d; return S_OK; }
    public static int SetCallback_OnNewAreasBuffer(ushort index, delOnNewFrameEx2 d) { L(index).NewAreasBuffer = d; return S_OK; }
    public static int SetCallback_OnInitCompleted(ushort index, delOnInitCompleted d) { L(index).InitCompleted = d; return S_OK; }
    public static int SetCallback_OnConfigChanged(ushort index, delOnConfigChanged d) { L(index).ConfigChanged = d; return S_OK; }
    public static int SetCallback_OnFileCommandReady(ushort index, delOnFileCommandReady d) { L(index).FileCommandReady = d; return S_OK; }
    public static int SetCallback_OnNewNMEAString(ushort index, delOnStringSend d) { L(index).NMEAString = d; return S_OK; }
    #endregion

    #region Values
    private static T Convert<T>(object v)
    {
        if (v == null)
            return default(T);
        if (v is T)
            return (T)v;
        return (T)System.Convert.ChangeType(v, typeof(T));
    }

    private static T Get<T>(ushort index, string name, int arg = -1)
    {
        IPCServer server = L(index).Server;
        try
        {
            return server == null ? default(T) : Convert<T>(server.Get(name, arg));
        }
        catch (Exception)
        {
            return default(T);
        }
    }

    private static T Set<T>(ushort index, string name, object value)
    {
        IPCServer server = L(index).Server;
        try
        {
            return server == null ? default(T) : Convert<T>(server.Set(name, value));
        }
        catch (Exception)
        {
            return default(T);
        }
    }

    public static ushort GetInitCounter(ushort index) { return Get<ushort>(index, "InitCounter"); }
    public static float GetTempTarget(ushort index) { return Get<float>(index, "TempTarget"); }
    public static float GetTempChip(ushort index) { return Get<float>(index, "TempChip"); }
    public static float GetTempFlag(ushort index) { return Get<float>(index, "TempFlag"); }
    public static float GetTempBox(ushort index) { return Get<float>(index, "TempBox"); }
    public static float GetTempOptics(ushort index) { return Get<float>(index, "TempOptics"); }
    public static ushort GetMeasureAreaCount(ushort index) { return Get<ushort>(index, "MeasureAreaCount"); }
    public static float GetTempMeasureArea(ushort index, uint area) { return Get<float>(index, "TempMeasureArea", (int)area); }
    public static long GetVersionApplication(ushort index) { return Get<long>(index, "VersionApplication"); }
    public static long GetVersionCD_DLL(ushort index) { return Get<long>(index, "VersionCD_DLL"); }
    public static long GetVersionHID_DLL(ushort index) { return Get<long>(index, "VersionHID_DLL"); }

    /// <summary>
    /// This library's own version, 16 bits a field, Major in the top bits.
    /// </summary>
    public static long GetVersionIPC_DLL(ushort index)
    {
        Version v = typeof(IPC).Assembly.GetName().Version;
        return ((long)v.Major << 48) | ((long)v.Minor << 32) | ((long)v.Build << 16) | (long)v.Revision;
    }

    public static byte GetHardware_Model(ushort index) { return Get<byte>(index, "Hardware_Model"); }
    public static byte GetHardware_Spec(ushort index) { return Get<byte>(index, "Hardware_Spec"); }
    public static uint GetSerialNumber(ushort index) { return Get<uint>(index, "SerialNumber"); }
    public static ushort GetFirmware_MSP(ushort index) { return Get<ushort>(index, "Firmware_MSP"); }
    public static ushort GetFirmware_Cypress(ushort index) { return Get<ushort>(index, "Firmware_Cypress"); }
    public static ushort GetPID(ushort index) { return Get<ushort>(index, "PID"); }
    public static ushort GetVID(ushort index) { return Get<ushort>(index, "VID"); }
    public static ushort GetOpticsCount(ushort index) { return Get<ushort>(index, "OpticsCount"); }
    public static ushort GetOpticsIndex(ushort index) { return Get<ushort>(index, "OpticsIndex"); }
    public static ushort SetOpticsIndex(ushort index, ushort value) { return Set<ushort>(index, "OpticsIndex", value); }
    public static ushort GetOpticsFOV(ushort index, uint optics) { return Get<ushort>(index, "OpticsFOV", (int)optics); }
    public static uint GetOpticsSerialNumber(ushort index, uint optics) { return Get<uint>(index, "OpticsSerialNumber", (int)optics); }
    public static ushort GetTempRangeCount(ushort index) { return Get<ushort>(index, "TempRangeCount"); }
    public static ushort GetTempRangeIndex(ushort index) { return Get<ushort>(index, "TempRangeIndex"); }
    public static ushort SetTempRangeIndex(ushort index, ushort value) { return Set<ushort>(index, "TempRangeIndex", value); }
    public static float GetTempMinRange(ushort index, uint range) { return Get<float>(index, "TempMinRange", (int)range); }
    public static float GetTempMaxRange(ushort index, uint range) { return Get<float>(index, "TempMaxRange", (int)range); }
    public static ushort GetTempRangeDecimal(ushort index, bool effective) { return Get<ushort>(index, "TempRangeDecimal", effective ? 1 : 0); }
    public static ushort GetVideoFormatCount(ushort index) { return Get<ushort>(index, "VideoFormatCount"); }
    public static ushort GetVideoFormatIndex(ushort index) { return Get<ushort>(index, "VideoFormatIndex"); }
    public static ushort SetVideoFormatIndex(ushort index, ushort value) { return Set<ushort>(index, "VideoFormatIndex", value); }

    public static int GetVideoFormat(ushort index, uint format, out VideoFormat videoFormat)
    {
        object v = null;
        IPCServer server = L(index).Server;
        try
        {
            v = server == null ? null : server.Get("VideoFormat", (int)format);
        }
        catch (Exception)
        {
        }
        videoFormat = v is VideoFormat ? (VideoFormat)v : new VideoFormat();
        return v is VideoFormat ? S_OK : E_FAIL;
    }

    public static ushort GetIPCMode(ushort index) { return Get<ushort>(index, "IPCMode"); }
    public static ushort SetIPCMode(ushort index, ushort mode) { return Set<ushort>(index, "IPCMode", mode); }
    public static float GetFixedEmissivity(ushort index) { return Get<float>(index, "FixedEmissivity"); }
    public static float GetFixedTransmissivity(ushort index) { return Get<float>(index, "FixedTransmissivity"); }
    public static float GetFixedTempAmbient(ushort index) { return Get<float>(index, "FixedTempAmbient"); }
    public static float SetFixedEmissivity(ushort index, float value) { return Set<float>(index, "FixedEmissivity", value); }
    public static float SetFixedTempAmbient(ushort index, float value) { return Set<float>(index, "FixedTempAmbient", value); }
    public static float SetPifOut(ushort index, ushort channel, float value) { return Set<float>(index, "PifOut[" + channel + "]", value); }
    #endregion

    #region Commands
    public static bool RenewFlag(ushort index) { return Set<bool>(index, "RenewFlag", null); }
    public static bool SetFlag(ushort index, bool close) { return Set<bool>(index, "Flag", close); }
    public static bool GetMainWindowEmbedded(ushort index) { return Get<bool>(index, "MainWindowEmbedded"); }
    public static bool SetMainWindowEmbedded(ushort index, bool embedded) { return Set<bool>(index, "MainWindowEmbedded", embedded); }
    public Rectangle GetMainWindowRect(ushort index) { return Get<Rectangle>(index, "MainWindowRect"); }
    public Rectangle SetMainWindowRect(ushort index, Rectangle rect) { return Set<Rectangle>(index, "MainWindowRect", rect); }
    public static void CloseApplication(ushort index) { Set<object>(index, "CloseApplication", null); }
    public static ushort FileOpen(ushort index, string path) { return Set<ushort>(index, "FileOpen", path); }
    public static void FilePlay(ushort index) { Set<object>(index, "FilePlay", null); }
    public static void FilePause(ushort index) { Set<object>(index, "FilePause", null); }
    public static void FileStop(ushort index) { Set<object>(index, "FileStop", null); }
    public static void FileRecord(ushort index) { Set<object>(index, "FileRecord", null); }
    public static void FileSnapshot(ushort index) { Set<object>(index, "FileSnapshot", null); }
    #endregion
}
