/*
 * Describes one detected device: its type, network address, revisions, strings, supported video
 * formats and a serial pair. SerialNumber picks the effective serial from that pair. The nested
 * EqualsSerialNumber predicate matches a device by that effective value, so a list of devices can
 * be searched by serial.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Net;

namespace DordeLio
{
  public class DeviceData
  {
    public DeviceData(DevType DeviceType)
    {
      this.DeviceType = DeviceType;
      Serial = new FakeSN();
    }

    public UInt32 SerialNumber
    {
      get 
      {
        uint fake = Serial.Fake;
        // A nonzero Fake overrides Real. For example, Fake 0 with Real 1234 yields 1234, while
        // Fake 7 yields 7 whatever Real holds.
        return (fake != 0) ? fake : Serial.Real;
      }
    }

    #region Members
    public DevType DeviceType;
    public bool IsDeviceUsed;
    public int MonikerIndex = 0;

    public IPAddress Address = null;
    public TImagerType ImagerType;
    public UInt16 HWRev;
    public UInt16 FWRev;
    public FakeSN Serial;
    public string ProductString;
    public string VendorString;
    public VideoFormat[] VideoFormats = null;
    #endregion

    #region Helpers
    public class EqualsSerialNumber
    {
      public EqualsSerialNumber(UInt32 sn)
      {
        CompareTo = sn;
      }
      public UInt32 CompareTo;
      /// <summary>
      /// Compares against the effective serial, so a device whose Fake is set matches only that
      /// value and not its Real one.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public bool Match(DeviceData dd)
      {
        return ((dd.SerialNumber == CompareTo) ? true : false);
      }
    }
    #endregion
  }
}
