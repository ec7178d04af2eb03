/*
 * Plain holder for one frame format's width, height, bit count and average time per frame, filled
 * only through its four-argument constructor.
 */
using System.Xml.Serialization;

namespace DordeLio
{
  public class FrameCfg
  {
    #region Members
    public int Width;
    public int Height;
    public ushort BitCount;
    public long AvgTimePerFrame;
    #endregion

    #region Constructors
    public FrameCfg(int Width, int Height, ushort BitCount, long AvgTimePerFrame)
    {
      this.Width = Width;
      this.Height = Height;
      this.BitCount = BitCount;
      this.AvgTimePerFrame = AvgTimePerFrame;
    }
    #endregion
  };
}
