/*
 * Stores four-part version numbers for several components; SoftwareInfo starts each at all zeros,
 * so none is null until reassigned.
 */
using System;

namespace IPCSample
{
    public class Version  // structure to store software version number
    {
        public ushort Major;
        public ushort Minor;
        public ushort Build;
        public ushort Revision;

        public Version()
        {
            Revision = 0;
            Build = 0;
            Minor = 0;
            Major = 0;
        }
        /// <summary>
        /// Splits a 64-bit value into four 16-bit parts, highest first; each cast keeps the low 16
        /// bits after its shift, e.g. 0x0001000200030004 gives 1.2.3.4.
        /// </summary>
        public Version(long vers)
        {
            Major = (ushort)(vers >> 48);
            Minor = (ushort)(vers >> 32);
            Build = (ushort)(vers >> 16);
            Revision = (ushort)(vers);
        }
    };


    public class SoftwareInfo
    { 
        public Version HID_DLL;
        public Version CD_DLL;
        public Version IPC_DLL;
        public Version Application;

        public SoftwareInfo()
        {
            HID_DLL = new Version();
            CD_DLL = new Version();
            IPC_DLL = new Version();
            Application = new Version();
        }
    }
}
