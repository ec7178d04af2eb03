/*
 * Holds a device's identity and capability values as plain public fields with no logic, so callers
 * fill and read them directly.
 */
using System;

namespace IPCSample
{
    public class DeviceInfo
    {
        public ushort HW_Model;
        public byte HW_Spec;              // Hardware Version
        public uint SerialNumber;
        public uint SerialNumberULIS;
        public ushort FW_MSP;              // firmware version
        public ushort FW_Cypress;          // firmware version
        public ushort PID;                // USB PID
        public ushort VID;                // USB VID
        /// <summary>
        /// Min and max of the temperature range are stored apart, and nothing here checks that min
        /// stays below max.
        /// </summary>
        public float TempMinRange;        
        public float TempMaxRange;
        public ushort TempRangeDecimal_EffValue;
        public ushort TempRangeDecimal_CaliValue;
        public ushort OpticsFOV;
        public uint OpticsSerialNumber;
    }
}
