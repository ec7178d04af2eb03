/*
 * Serializable trigger settings for one event grabber: a trigger mode, flags for the views it
 * captures, a hold-off time and a grabber index. The DefaultValue attributes record the same
 * values that the parameterless constructor assigns.
 */
using System;
using System.ComponentModel;

namespace DordeLio
{
  [Serializable]
  public class EventGrabber
  {
    #region Enums
    public enum TriggerMode
    {
      Off,
      UntilNextAlarm,
      WhileAlarm,
      ExternalFallingEdge,
      ExternalRisingEdge,
      ExternalIsHigh,
      ExternalIsLow
    }

    #endregion

    #region Members
    [DefaultValue(TriggerMode.Off)]
    public TriggerMode Mode;
    [DefaultValue(false)]
    public bool Chart3D;
    [DefaultValue(false)]
    public bool TTDiag;
    [DefaultValue(false)]
    public bool Hist;
    [DefaultValue(false)]
    public bool TempProf;
    [DefaultValue(0)]
    public float HoldOffTime;
    [DefaultValue(-1)]
    public int GrabberIndex;
    [DefaultValue(false)]
    public bool TriggerSnapshot;
    #endregion

    #region Extended Members
    /// <summary>
    /// Excluded from XML, yet the copy constructor still copies it. A copy made in memory keeps the
    /// value, while a saved and reloaded object gets false from the parameterless constructor.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public bool IsGrabberArea;
    #endregion

    #region Constructors
    public EventGrabber(EventGrabber eg)
    {
      Mode = eg.Mode;
      Chart3D = eg.Chart3D;
      TTDiag = eg.TTDiag;
      Hist = eg.Hist;
      TempProf = eg.TempProf;
      HoldOffTime = eg.HoldOffTime;
      GrabberIndex = eg.GrabberIndex;
      IsGrabberArea = eg.IsGrabberArea;
      TriggerSnapshot = eg.TriggerSnapshot;
    }

    public EventGrabber()
    {
      Mode = TriggerMode.Off;
      Chart3D = false;
      TTDiag = false;
      Hist = false;
      TempProf = false;
      HoldOffTime = 0;
      GrabberIndex = -1;
      IsGrabberArea = false;
      TriggerSnapshot = false;
    }
    #endregion
  }
}
