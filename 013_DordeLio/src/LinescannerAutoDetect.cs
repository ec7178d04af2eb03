/*
 * Holds line-scanner auto-detect settings: four runtime flags that XML serialization skips, and
 * threshold, width and location limits that it persists. The indexer copies the settings into a
 * caller-supplied native LSSlitConfig and returns the same pointer. The two op_ methods compare
 * objects by their first three runtime flags only.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace DordeLio
{
  [Serializable]
  public class LinescannerAutoDetect
  {
    #region Members
    /// <summary>
    /// The four XmlIgnore flags are not saved. After deserialization they come from the
    /// parameterless constructor, so Enabled and Horizontal come back true and Triggered and
    /// LocationChanged come back false.
    /// </summary>
    [XmlIgnore]
    public bool Enabled;

    [XmlIgnore]
    public bool Horizontal;

    [XmlIgnore]
    public bool Triggered;

    [XmlIgnore]
    public bool LocationChanged;

    [System.ComponentModel.DefaultValue(false)]
    public bool SingleLine;

    [System.ComponentModel.DefaultValue(false)]
    public bool BelowThreshold;

    [System.ComponentModel.DefaultValue(false)]
    public bool LimitLoc;

    [System.ComponentModel.DefaultValue(100)]
    public float Threshold;

    [System.ComponentModel.DefaultValue(1)]
    public UInt16 MinWidth;

    [System.ComponentModel.DefaultValue(20)]
    public UInt16 MaxWidth;

    [System.ComponentModel.DefaultValue(0)]
    public UInt16 MinLoc;

    [System.ComponentModel.DefaultValue(100)]
    public UInt16 MaxLoc;

    #endregion

    #region Constructors
    public LinescannerAutoDetect(LinescannerAutoDetect cfg)
    {
      Enabled = cfg.Enabled;
      Horizontal = cfg.Horizontal;
      Triggered = cfg.Triggered;
      LocationChanged = cfg.LocationChanged;
      BelowThreshold = cfg.BelowThreshold;
      Threshold = cfg.Threshold;
      SingleLine = cfg.SingleLine;
      LimitLoc = cfg.LimitLoc;
      MinWidth = cfg.MinWidth;
      MaxWidth = cfg.MaxWidth;
      MinLoc = cfg.MinLoc;
      MaxLoc = cfg.MaxLoc;
    }
    public LinescannerAutoDetect()
    {
      Enabled = true;
      Horizontal = true;
      Triggered = false;
      LocationChanged = false;
      BelowThreshold = false;
      Threshold = 100;
      SingleLine = false;
      LimitLoc = false;
      MinWidth = 1;
      MaxWidth = 20;
      MinLoc = 0;
      MaxLoc = 100;
    }
    #endregion

    #region Getter & Setter
    /// <summary>
    /// IndexerName exposes this indexer to other languages as Config instead of Item. It has only a
    /// getter, and that getter writes into the struct it is given.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Config")]
    public unsafe LSSlitConfig* this[LSSlitConfig* lsslitconfig]
    {
      get 
      {
        // Writes every persisted setting plus Enabled, Horizontal and Triggered; LocationChanged
        // stays on this object. The caller owns the struct and must pass a valid pointer.
        lsslitconfig->Enabled = Enabled;
        lsslitconfig->Horizontal = Horizontal;
        lsslitconfig->Triggered = Triggered;
        lsslitconfig->BelowThreshold = BelowThreshold;
        lsslitconfig->Threshold = Threshold;
        lsslitconfig->SingleLine = SingleLine;
        lsslitconfig->LimitLoc = LimitLoc;
        lsslitconfig->MinWidth = MinWidth;
        lsslitconfig->MaxWidth = MaxWidth;
        lsslitconfig->MinLoc = MinLoc;
        lsslitconfig->MaxLoc = MaxLoc;
        return lsslitconfig; 
      }
    }

    #endregion

    #region Operators
    /// <summary>
    /// These are ordinary methods named like operator functions, so == on two instances still
    /// compares references. Call op_Equality explicitly to compare Enabled, Horizontal and
    /// Triggered; thresholds and limits are ignored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool op_Equality(LinescannerAutoDetect val)
    {
      return ((Enabled == val.Enabled && Horizontal == val.Horizontal && Triggered == val.Triggered) ? true : false);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool op_Inequality(LinescannerAutoDetect val)
    {
      return ((Enabled == val.Enabled && Horizontal == val.Horizontal && Triggered == val.Triggered) ? false : true);
    }
    #endregion
  }
}
