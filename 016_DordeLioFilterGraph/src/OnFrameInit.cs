
namespace DordeLio.FilterGraph
{
	/// <summary>
	/// Die Framekonfiguration hat sich verändert.
	/// </summary>
	/// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
	/// <param name="dev">Nummer des Kamera</param>
	/// <param name="Config">Zeiger zu einem Struct der Framekonfigurationsdaten</param>
    public unsafe delegate void delOnFrameInit(ushort ActiveDevice, int dev, FrameConfig* Config);
}
