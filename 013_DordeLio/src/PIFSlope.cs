/*
 * Models a straight line between a temperature range (low, high) and a volt range (voltlow,
 * volthigh), in the form volt = factor * temp + offset. priorityFactorOffset decides which side is
 * authoritative. When it is false, Calc derives factor and offset from the two ranges; when it is
 * true, Calc derives low and high from factor and offset. Each property setter stores its value
 * and then calls Calc. The lowercase fields are what XML writes, and assigning them directly skips
 * Calc.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

namespace DordeLio
{
  [Serializable]
  public class PIFSlope
  {
    #region Members
    [DefaultValue(false)]
    public bool priorityFactorOffset;
    [DefaultValue((double)0)]
    public float low;
    [DefaultValue((double)100)]
    public float high;
    [DefaultValue(0)]
    public ushort voltlow;
    [DefaultValue(1000)]
    public ushort volthigh;
    [DefaultValue((float)0)]
    public float factor;
    [DefaultValue((float)0)]
    public float offset;
    #endregion

    #region Helper Functions
    public void Calc()
    {
      if (!priorityFactorOffset)
      {
        // Example: low 0, high 100, voltlow 0, volthigh 1000 gives factor 10 and offset 0. The
        // ushort difference becomes a signed int, so a volthigh below voltlow gives a negative
        // factor. Equal low and high fall back to factor 1.
        factor = (high == low) ? 1 : (volthigh - voltlow) / (high - low);
        offset = voltlow - factor * low;
      }
      else if (factor != 0)
      {
        // Inverts the line at both volt ends in double. For example, factor 10, offset 0 and volts
        // 0..1000 give low 0 and high 100. With factor 0 neither value changes.
        low = (float)(((double)voltlow - offset) / ((double)factor));
        high = (float)(((double)volthigh - offset) / ((double)factor));
      }
    }

    /// <summary>
    /// Clamps the temperature range to min..max. A low below min becomes min, and voltlow is
    /// rounded up from the line at min. A high above max becomes max, and volthigh is rounded down.
    /// Calc then runs unless neither end moved. Example: factor 10, offset 0 and range 0..100 over
    /// 0..1000 with Normalize(10, 90) give volts 100..900, and Calc restores factor 10 and offset
    /// 0.
    /// </summary>
    public void Normalize(float min, float max)
    {
      bool lowChanged = false;
      if (low < min)
      {
        float newVoltLow = (float)Math.Ceiling(factor * min + offset);
        voltlow = (ushort)(newVoltLow);
        low = min;
        lowChanged = true;
      }
      if (high > max)
      {
        float newVoltHigh = (float)Math.Floor(factor * max + offset);
        volthigh = (ushort)newVoltHigh;
        high = max;
      }
      else if (lowChanged == false)
        return;
      Calc();
    }
    
    /// <summary>
    /// XmlIgnore on these wrapper properties limits XML to the lowercase fields, so deserializing
    /// sets the fields without calling Calc; factor and offset are restored from their own saved
    /// fields.
    /// </summary>
    [XmlIgnore]
    public bool PriorityFactorOffset
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get { return priorityFactorOffset; }
      [param: MarshalAs(UnmanagedType.U1)]
      set 
      {
        priorityFactorOffset = value;
        // Switching the flag recomputes at once. For example, setting it to false replaces factor
        // and offset using the current ranges.
        Calc();
      }
    }

    [XmlIgnore]
    public float Low
    {
      get { return low; }
      set
      {
        low = value;
        Calc();
      }
    }

    [XmlIgnore]
    public float High
    {
      get
      {
        return high;
      }
      set
      {
        high = value;
        Calc();
      }
    }

    [XmlIgnore]
    public ushort VoltLow
    {
      get { return voltlow; }
      set
      {
        voltlow = value;
        Calc();
      }
    }

    [XmlIgnore]
    public ushort VoltHigh
    {
      get { return volthigh; }
      set
      {
        volthigh = value;
        Calc();
      }
    }

    [XmlIgnore]
    public float Factor
    {
      get { return factor; }
    }

    [XmlIgnore]
    public float Offset
    {
      get { return offset; }
    }

    [XmlIgnore]
    public float Factor_Fahrenheit
    {
      // One degree in the low..high range spans 1.8 Fahrenheit degrees, so this is the
      // range-derived factor divided by 1.8. It is computed from the ranges whichever side is
      // authoritative.
      get { return (float)(volthigh - voltlow) / ((high - low) * 1.8f); }
    }

    [XmlIgnore]
    public float Offset_Fahrenheit
    {
      get
      {
        double val = voltlow;
        // low * 1.8 + 32 converts the low end to Fahrenheit, so voltlow maps to that Fahrenheit
        // value. For example, 0..100 over 0..1000 gives factor 1000/180, about 5.556, and offset 0
        // - 5.556 * 32, about -177.8.
        return (float)(val - Factor_Fahrenheit * (low * 1.8 + 32));
      }
    }
    #endregion

    #region Operators
    /// <summary>
    /// Called as a method, not as ==. In factor/offset mode it compares factor truncated to
    /// thousandths and offset truncated to an integer, so factors 1.2345 and 1.2349 with offsets
    /// 3.2 and 3.9 count as equal. Otherwise it compares low and high rounded to five decimals and
    /// the volt ends exactly. Only this object's mode decides which test is used.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool op_Equality(PIFSlope val)
    {
      if (priorityFactorOffset)
      {
        if ((int)(factor * 1000) == (int)(val.factor * 1000) &&
            (int)offset == (int)(val.offset))
          return true;
        return false;
      }
      else
      {
        if (Math.Round((decimal)low, 5) == Math.Round((decimal)val.low, 5) &&
            Math.Round((decimal)high, 5) == Math.Round((decimal)val.high, 5) &&
            voltlow == val.voltlow &&
            volthigh == val.volthigh)
          return true;
        else
          return false;
      }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool op_Inequality(PIFSlope val)
    {
      // Gives the exact negation of op_Equality, using the same per-mode tolerances.
      if (priorityFactorOffset)
      {
        if ((int)(factor * 1000) == (int)(val.factor * 1000) &&
            (int)offset == (int)(val.offset))
          return false;
        return true;
      }
      else
      {
        if (Math.Round((decimal)low, 5) == Math.Round((decimal)val.low, 5) &&
            Math.Round((decimal)high, 5) == Math.Round((decimal)val.high, 5) &&
            voltlow == val.voltlow &&
            volthigh == val.volthigh)
          return false;
        else
          return true;
      }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// volthigh is fixed at 1000, and Calc derives low and high from the given slope. For example,
    /// factor 10 and offset 0 give 0..100.
    /// </summary>
    public PIFSlope(float factor, float offset, ushort voltlow)
    {
      priorityFactorOffset = true;
      this.factor = factor;
      this.offset = offset;
      this.voltlow = voltlow;
      this.volthigh = 1000;
      Calc();
    }
    public PIFSlope(float factor, float offset)
    {
      priorityFactorOffset = true;
      this.factor = factor;
      this.offset = offset;
      this.voltlow = 0;
      this.volthigh = 1000;
      Calc();
    }

    public PIFSlope(float low, float high, ushort voltlow, ushort volthigh)
    {
      priorityFactorOffset = false;
      this.low = low;
      this.high = high;
      this.voltlow = voltlow;
      this.volthigh = volthigh;
      Calc();
    }

    public PIFSlope(PIFSlope slope)
    {
      priorityFactorOffset = slope.priorityFactorOffset;

      low = slope.low;
      high = slope.high;

      voltlow = slope.voltlow;
      volthigh = slope.volthigh;

      factor = slope.factor;
      offset = slope.offset;

      // Recomputes the derived side from the copied authoritative one, so a source whose fields
      // were assigned directly is brought back into agreement.
      Calc();
    }
    public PIFSlope()
    {
      priorityFactorOffset = false;
      low = 0;
      high = 100;
      voltlow = 0;
      volthigh = 1000;
      // The defaults map 0..100 onto 0..1000, so Calc sets factor 10 and offset 0.
      Calc();
    }

    public float FTemp(ushort _volt)
    {
      // Inverts the line in double: with factor 10 and offset 0, FTemp(500) gives 50. A factor of
      // 0 yields infinity or NaN instead of throwing.
      return (float)(((double)_volt - offset) / factor);
    }
    public ushort FVolt(float _temp)
    {
      double dTmp = (factor * _temp + offset);
      // Clamps to 0..1024 before the ushort cast, which truncates. For example, factor 10, offset
      // 0 and temp 150 give 1500, which returns 1024; any result of 0 or below returns 0.
      float fTmp = (dTmp > 0) ? ((dTmp < 1024) ? (float)dTmp : 1024) : 0;
      return (ushort)fTmp;
    }
    public int FVoltUnlimited(float _temp)
    {
      // Same line with no clamping. The result is truncated toward zero, so -2.7 becomes -2.
      return (int)(factor * _temp + offset);
    }
    #endregion

  }
}
