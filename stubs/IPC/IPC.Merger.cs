// Stand-in for the imager's IPC client library: the calls the merger (009) makes on each source
// imager. Values and commands go through the same value link as the other calls; the four
// callbacks are kept per index for the imager's end to call.
using System;
using System.Collections.Generic;
using System.Drawing;

public unsafe partial class IPC
{
    public delegate int delOnFileCommand(TFileCommand command);
    public delegate int delOnNewRawFileState(sbyte state);
    public delegate int delOnBufferSend(byte* buffer);

    private static readonly Dictionary<string, Delegate> mergerCallbacks = new Dictionary<string, Delegate>();

    private static int SetCallback(ushort index, string name, Delegate d)
    {
        lock (mergerCallbacks)
            mergerCallbacks[name + "[" + index + "]"] = d;
        return S_OK;
    }

    public static int SetCallback_OnFileCommand(ushort index, delOnFileCommand d) { return SetCallback(index, "FileCommand", d); }
    public static int SetCallback_OnNewRawFileState(ushort index, delOnNewRawFileState d) { return SetCallback(index, "NewRawFileState", d); }
    public static int SetCallback_OnPlayMetadata(ushort index, delOnBufferSend d) { return SetCallback(index, "PlayMetadata", d); }
    public static int SetCallback_OnLSSlitCenterLine(ushort index, delOnBufferSend d) { return SetCallback(index, "LSSlitCenterLine", d); }

    public static void LoadCurrentLayout(ushort index) { Set<object>(index, "LoadCurrentLayout", null); }
    public static void SaveCurrentLayout(ushort index) { Set<object>(index, "SaveCurrentLayout", null); }
    public static void SetMasterInstanceName(ushort index, string name) { Set<object>(index, "MasterInstanceName", name); }
    public static ushort SetExtTempRangeMode(ushort index, ushort mode) { return Set<ushort>(index, "ExtTempRangeMode", mode); }

    /// <summary>
    /// End points of the slit a line scanner detected, in the imager's frame.
    /// </summary>
    public static void GetLinescannerSlitMin(ushort index, tagPOINT* p) { Point v = Get<Point>(index, "LinescannerSlitMin"); p->x = v.X; p->y = v.Y; }
    public static void GetLinescannerSlitMax(ushort index, tagPOINT* p) { Point v = Get<Point>(index, "LinescannerSlitMax"); p->x = v.X; p->y = v.Y; }

    public static void SetPifAO(ushort index, byte channel, float volt) { Set<object>(index, "PifAO[" + channel + "]", volt); }
    public static void SetPifDO(ushort index, byte channel, bool value) { Set<object>(index, "PifDO[" + channel + "]", value); }
    public static ushort GetPifAICount(ushort index) { return Get<ushort>(index, "PifAICount"); }
    public static ushort GetPifDICount(ushort index) { return Get<ushort>(index, "PifDICount"); }
    public static ushort GetPifAOCount(ushort index) { return Get<ushort>(index, "PifAOCount"); }
    public static ushort GetPifDOCount(ushort index) { return Get<ushort>(index, "PifDOCount"); }
    public static ushort GetPifFSCount(ushort index) { return Get<ushort>(index, "PifFSCount"); }
    public static float GetPifAI(ushort index, byte channel) { return Get<float>(index, "PifAI", channel); }
    public static uint GetPifDI(ushort index) { return Get<uint>(index, "PifDI"); }
    public static void FailSafe(ushort index, bool value) { Set<object>(index, "FailSafe", value); }
    public static void RawFileRecord(ushort index) { Set<object>(index, "RawFileRecord", null); }
    public static void RawFileReplay(ushort index) { Set<object>(index, "RawFileReplay", null); }
    public static void RawFileStop(ushort index) { Set<object>(index, "RawFileStop", null); }
    public static void RawFilePause(ushort index) { Set<object>(index, "RawFilePause", null); }
    public static uint GetPIFSerialNumber(ushort index) { return Get<uint>(index, "PIFSerialNumber"); }
    public static ushort GetPifType(ushort index) { return Get<ushort>(index, "PifType"); }
    public static byte GetPifDeviceCount(ushort index) { return Get<byte>(index, "PifDeviceCount"); }
    public static ushort GetHardwareRev(ushort index) { return Get<ushort>(index, "HardwareRev"); }
    public static ushort GetFirmwareRev(ushort index) { return Get<ushort>(index, "FirmwareRev"); }

    /// <summary>
    /// Average time per frame in 100 ns units (400000 is 25 fps).
    /// </summary>
    public static uint GetAvgTimePerFrame(ushort index) { return Get<uint>(index, "AvgTimePerFrame"); }
}
