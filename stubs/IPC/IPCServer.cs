// Stand-in for the imager's end of its IPC link (the window and shared memory of ImagerIPC2): the
// imager program hosts one IPCServer per instance name and hands it frames, areas, values and
// events; IPC clients reach it over a .NET Remoting IpcChannel named after the instance.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

public class IPCServer : MarshalByRefObject
{
    public delegate object RequestHandler(string name, object value);

    /// <summary>
    /// Values the clients read with IPC.GetX, keyed "X" or "X[n]" for indexed getters.
    /// </summary>
    public readonly Hashtable Values = Hashtable.Synchronized(new Hashtable());
    /// <summary>
    /// Called for each client setter or command ("FixedEmissivity", "Flag", "FilePlay", ...);
    /// returns the effective value. Without a handler the value is stored in Values.
    /// </summary>
    public RequestHandler SetHandler;

    private readonly string instanceName;
    private IpcServerChannel channel;
    private readonly object sync = new object();
    private int frameWidth, frameHeight, frameDepth, frameSeq;
    private short[] frame;
    private byte[] frameMetadata;
    private int areaCount = -1, areasSeq;
    private byte[] areas, areasMetadata;
    private readonly List<IPCEvent> events = new List<IPCEvent>();
    private int eventSeq;

    public IPCServer(string instanceName)
    {
        this.instanceName = instanceName ?? "";
    }

    public static string PortName(string instanceName)
    {
        return "ImagerIPC_" + (instanceName ?? "");
    }

    public void Start()
    {
        channel = new IpcServerChannel(PortName(instanceName), PortName(instanceName));
        ChannelServices.RegisterChannel(channel, false);
        RemotingServices.Marshal(this, "server");
    }

    /// <summary>
    /// Closes the link; clients see OnServerStopped on their next poll.
    /// </summary>
    public void Stop()
    {
        if (channel == null)
            return;
        RemotingServices.Disconnect(this);
        ChannelServices.UnregisterChannel(channel);
        channel = null;
    }

    public override object InitializeLifetimeService()
    {
        return null;
    }

    public void FrameInit(int width, int height, int depth)
    {
        lock (sync)
        {
            frameWidth = width;
            frameHeight = height;
            frameDepth = depth;
        }
    }

    public unsafe void NewFrame(short[] buffer, FrameMetadata2 metadata)
    {
        byte[] md = ToBytes(&metadata, sizeof(FrameMetadata2));
        lock (sync)
        {
            frame = (short[])buffer.Clone();
            frameMetadata = md;
            frameSeq++;
        }
    }

    /// <summary>
    /// An areas buffer holds the area temperatures (floats) followed by one alarm byte per area
    /// (below 0 low, above 0 high).
    /// </summary>
    public unsafe void NewAreas(float[] temperatures, sbyte[] alarms, FrameMetadata2 metadata)
    {
        byte[] buf = new byte[temperatures.Length * 5];
        Buffer.BlockCopy(temperatures, 0, buf, 0, temperatures.Length * 4);
        Buffer.BlockCopy(alarms, 0, buf, temperatures.Length * 4, temperatures.Length);
        byte[] md = ToBytes(&metadata, sizeof(FrameMetadata2));
        Values["MeasureAreaCount"] = temperatures.Length;
        for (int i = 0; i < temperatures.Length; i++)
            Values["TempMeasureArea[" + i + "]"] = temperatures[i];
        lock (sync)
        {
            areaCount = temperatures.Length;
            areas = buf;
            areasMetadata = md;
            areasSeq++;
        }
    }

    public void ConfigChanged()
    {
        AddEvent(IPCEvent.ConfigChanged, null);
    }

    public void FileCommandReady(string path)
    {
        AddEvent(IPCEvent.FileCommandReady, path);
    }

    public void NMEAString(string text)
    {
        AddEvent(IPCEvent.NMEAString, text);
    }

    private void AddEvent(int kind, string text)
    {
        lock (sync)
        {
            events.Add(new IPCEvent { Seq = ++eventSeq, Kind = kind, Text = text });
            if (events.Count > 64)
                events.RemoveAt(0);
        }
    }

    private static unsafe byte[] ToBytes(void* p, int size)
    {
        byte[] b = new byte[size];
        System.Runtime.InteropServices.Marshal.Copy((IntPtr)p, b, 0, size);
        return b;
    }

    // Called by the clients through the channel.

    /// <summary>
    /// Returns the current event number, so a new client sees only later events.
    /// </summary>
    public int Connect()
    {
        lock (sync)
            return eventSeq;
    }

    public object Get(string name, int arg)
    {
        return Values[arg < 0 ? name : name + "[" + arg + "]"];
    }

    public object Set(string name, object value)
    {
        RequestHandler handler = SetHandler;
        if (handler != null)
            return handler(name, value);
        Values[name] = value;
        return value;
    }

    /// <summary>
    /// Returns what changed since the client's last poll: the frame and areas buffer when newer,
    /// and the events it has not seen.
    /// </summary>
    public IPCPacket Poll(int lastFrameSeq, int lastAreasSeq, int lastEventSeq)
    {
        IPCPacket p = new IPCPacket();
        lock (sync)
        {
            p.FrameWidth = frameWidth;
            p.FrameHeight = frameHeight;
            p.FrameDepth = frameDepth;
            p.AreaCount = areaCount;
            p.FrameSeq = frameSeq;
            if (frameSeq != lastFrameSeq)
            {
                p.Frame = frame;
                p.FrameMetadata = frameMetadata;
            }
            p.AreasSeq = areasSeq;
            if (areasSeq != lastAreasSeq)
            {
                p.Areas = areas;
                p.AreasMetadata = areasMetadata;
            }
            p.Events = events.FindAll(e => e.Seq > lastEventSeq).ToArray();
            p.EventSeq = eventSeq;
        }
        return p;
    }
}

[Serializable]
public class IPCEvent
{
    public const int ConfigChanged = 1, FileCommandReady = 2, NMEAString = 3;
    public int Seq;
    public int Kind;
    public string Text;
}

[Serializable]
public class IPCPacket
{
    public int FrameWidth, FrameHeight, FrameDepth, AreaCount;
    public int FrameSeq, AreasSeq, EventSeq;
    public short[] Frame;
    public byte[] FrameMetadata, Areas, AreasMetadata;
    public IPCEvent[] Events;
}
