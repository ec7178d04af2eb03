/*
 * Defines the plain data model for a device: software component versions, fixed device identity,
 * configuration and live temperature readings, all grouped under one Device object. Every type is
 * a field-only container that starts at zero. Version can also unpack one packed 64-bit number
 * into four 16-bit parts.
 */
using System; using System.Collections.Generic; using System.ComponentModel; using System.Data; using System.Data.SqlClient; using System.Drawing; using System.IO; using System.IO.Ports; using System.Reflection; using System.Runtime.InteropServices; using System.Runtime.Serialization; using System.Runtime.Serialization.Formatters.Soap; using System.Text; using System.Threading; using System.Threading.Tasks; using System.Windows.Forms;
namespace IPCSample
{
    public class DeviceData
    {
        public float TempChip = 0f;
        public float TempFlag = 0f;
        public float TempBox = 0f;
        public float TempTarget = 0f;
    }

    public class DeviceSetup
    {
        public ushort IPCMode = 0;
        public ushort OpticsIndex = 0;
        public ushort TempRangeIndex = 0;
        public ushort VideoFormatIndex = 0;
        public float FixedEmissivity = 0f;
        public float FixedTransmissivity = 0f;
        public float FixedTempAmbient = 0f;
    }

    public class DeviceInfo
    {
        public byte HW_Model = 0;
        public byte HW_Spec = 0;
        public uint SerialNumber = 0;
        public uint SerialNumberULIS = 0;
        public ushort FW_MSP = 0;
        public ushort FW_Cypress = 0;
        public ushort PID = 0;
        public ushort VID = 0;
        public float TempMinRange = 0f;
        public float TempMaxRange = 0f;
        public ushort TempRangeDecimal_EffValue = 0;
        public ushort TempRangeDecimal_CaliValue = 0;
        public ushort OpticsFOV = 0;
        public uint OpticsSerialNumber = 0;
    }

    /// <summary>
    /// Inside IPCSample this class hides System.Version, so the unqualified name Version means this
    /// type here.
    /// </summary>
    public class Version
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
        /// Takes the four 16-bit groups from highest to lowest, so 0x0001000200030004 gives Major
        /// 1, Minor 2, Build 3 and Revision 4. Each mask keeps exactly 16 bits, so the sign fill
        /// from shifting a negative long never reaches Major.
        /// </summary>
        public Version(long vers)
        {
            Major    = (ushort)((vers >> 48) & 0xFFFF);
            Minor    = (ushort)((vers >> 32) & 0xFFFF);
            Build    = (ushort)((vers >> 16) & 0xFFFF);
            Revision = (ushort)((vers >>  0) & 0xFFFF);
        }
    }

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

    public class Device
    {
        /// <summary>
        /// Readonly fixes only these references; callers update the fields of each part in place.
        /// </summary>
        public readonly SoftwareInfo SoftInfo = new SoftwareInfo();
        public readonly DeviceInfo Info    = new DeviceInfo();
        public readonly DeviceSetup Setup  = new DeviceSetup();
        public readonly DeviceData Data    = new DeviceData();
    }
};
