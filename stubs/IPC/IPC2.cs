// Stand-in for the C# wrapper IPC2.IPC2 of the imager's IPC client library (as 001 calls it):
// the same link as IPC, with the frame callback taking plain pointers.
using System;

namespace IPC2
{
    public unsafe class IPC2
    {
        public delegate int delOnServerStopped(int reason);
        public delegate int delOnNewFrameEx(IntPtr data, IntPtr Metadata);
        public delegate int delOnInitCompleted();

        public delOnServerStopped OnServerStopped;
        public delOnNewFrameEx OnNewFrameIREx;
        public delOnInitCompleted OnInitCompleted;


        public IPC2(ushort count)
        {
            new global::IPC(count);
        }

        public static int Init(ushort index) { return global::IPC.Init(index); }
        public static int Init(ushort index, string instanceName) { return global::IPC.Init(index, instanceName); }
        public static int Run(ushort index) { return global::IPC.Run(index); }
        public static int Release(ushort index) { return global::IPC.Release(index); }
        public static ushort GetInitCounter(ushort index) { return global::IPC.GetInitCounter(index); }
        public static ushort GetMeasureAreaCount(ushort index) { return global::IPC.GetMeasureAreaCount(index); }
        public static float GetTempMeasureArea(ushort index, uint area) { return global::IPC.GetTempMeasureArea(index, area); }

        public static int SetCallback_OnServerStopped(ushort index, delOnServerStopped d)
        {
            return global::IPC.SetCallback_OnServerStopped(index, d == null ? null : new global::IPC.delOnServerStopped(d));
        }

        public static int SetCallback_OnNewFrameEx(ushort index, delOnNewFrameEx d)
        {
            return global::IPC.SetCallback_OnNewFrameEx2(index, d == null ? null : (global::IPC.delOnNewFrameEx2)((p, m) => d((IntPtr)p, (IntPtr)m)));
        }

        public static int SetCallback_OnInitCompleted(ushort index, delOnInitCompleted d)
        {
            return global::IPC.SetCallback_OnInitCompleted(index, d == null ? null : new global::IPC.delOnInitCompleted(d));
        }
    }
}
