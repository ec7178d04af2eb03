
namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Ein neues Bild ist angekommen
	/// </summary>
	/// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
	/// <param name="Buffer">Zeiger zu einem Struct der verfügbaren Bildbuffern eines Bildes</param>
    public unsafe delegate void delOnNewFrame(ushort ActiveDevice, NewFrameBuffer* Buffer);
}
