/*
 * Creates the named shared-memory mapping that an external client opens to exchange frames and
 * areas. The name is a fixed prefix followed by InstanceName, so each instance gets its own
 * mapping, and the size covers both frame buffers and the areas buffer.
 */
using System;
using System.Runtime.InteropServices;
using DordeLio.ConfigConf;

namespace DordeLio
{
    #region Class FormIPC

    partial class FormIPC
    {
        #region Message queue support
        int InitFileMapping_Init()
        {
            // Example: a 382x288 frame at 2 bytes per pixel gives 220032, plus zero visible and
            // area bytes, plus 8000, so 228032 bytes in all.
            int bufSize
              = this.FrameBufSize + this.VisFrameBufSize
              + this.AreasBufSize + 8000;

            int result;
            unsafe
            {

                this.hMapFileInit = Module1.CreateFileMappingA((void*)new IntPtr(-1),
                                                               (sbyte*)0, (uint)4,
                                                               (uint)0, (uint)bufSize,
                                                               (sbyte*)((IntPtr)
                                                               (void*)Marshal.StringToHGlobalAnsi("04234d09-fddf-40ac-bda0-af8f1296a352" +
                                                               this.InstanceName)));

                // A non-zero handle yields the last Win32 error and a zero handle yields 1;
                // InitIPC and InitIPC_Visible ignore this value.
                result = ((IntPtr)this.hMapFileInit != IntPtr.Zero) ?
                    Marshal.GetLastWin32Error() : 1;


            }
            return result;
        }
        #endregion
    }

    #endregion
}
