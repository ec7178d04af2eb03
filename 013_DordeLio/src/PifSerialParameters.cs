/*
 * Serializable serial-bus settings: a bus address, baud rate and terminator flag. The defaults are
 * address 0, 115200 baud and the terminator on.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace DordeLio
{
  [Serializable]
  public class PifSerialParameters
  {
    #region Members
    public UInt16 BusAddress;
    public UInt32 Baudrate;
    public bool Terminator;
    #endregion

    #region Constructors
    /// <summary>
    /// The U1 marshaling attribute matters only when this is called through interop, where the bool
    /// crosses as one byte.
    /// </summary>
    public PifSerialParameters(UInt16 BusAddress, UInt32 Baudrate, [MarshalAs(UnmanagedType.U1)]bool Terminator)
    {
      this.BusAddress = BusAddress;
      this.Baudrate = Baudrate;
      this.Terminator = Terminator;
    }
    public PifSerialParameters(PifSerialParameters serial)
    {
      BusAddress = serial.BusAddress;
      Baudrate = serial.Baudrate;
      Terminator = serial.Terminator;
    }
    public PifSerialParameters()
    {
      BusAddress = 0;
      Baudrate = 115200;
      Terminator = true;
    }
    #endregion
  }
}
