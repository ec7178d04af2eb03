/*
 * Plain holder for width, height and frame rate, which one VideoFormat constructor copies.
 */
namespace DordeLio
{
  public class VideoCfg
  {

    public VideoCfg()
    {
    }

    #region Members
    public int Width;
    public int Height;
    public double Framerate;
    #endregion
  };
}
