using System;
using System.Drawing;

namespace DordeLio
{
  /// <summary>
  /// One source imager of the merged device: the instance name (its configuration folder) and
  /// its place in the merged image.
  /// </summary>
  [Serializable]
  public class MergerSrcDev
  {
    #region Members
    public string Name;
    public Point Location;
    public short ValuesOffset;
    #endregion

    #region Constructors
    public MergerSrcDev(MergerSrcDev msd)
    {
      Name = msd.Name;
      Location = msd.Location;
      ValuesOffset = msd.ValuesOffset;
    }

    public MergerSrcDev()
    {
      Name = "";
      Location = new Point(0, 0);
    }
    #endregion
  };
}
