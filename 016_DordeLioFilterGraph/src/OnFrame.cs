
namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Ein Bild ist angekommen
	/// </summary>
	/// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
	/// <param name="dev">Nummer der Kamera wo das Bild auftritt</param>
	/// <param name="Buffer">Zeiger zu einem Struct der verfügbaren Bildbuffern eines Bildes</param>
    public unsafe delegate void delOnFrame(ushort ActiveDevice, int dev, FrameBuffer* Buffer);
}
