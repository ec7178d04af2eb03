/*
 * Pairs a real serial number with an override value. DeviceData.SerialNumber uses Fake whenever it
 * is nonzero, so a Fake of 0 means no override.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DordeLio
{
  public class FakeSN
  {
    #region Members
    [DefaultValue(0)]
    public UInt32 Real;
    [DefaultValue(0)]
    public UInt32 Fake;
    #endregion

    #region Constructors
    public FakeSN(FakeSN f)
    {
      Real = f.Real;
      Fake = f.Fake;
    }
    public FakeSN()
    {
      Fake = 0;
      Real = 0;
    }
    #endregion
  }
}
