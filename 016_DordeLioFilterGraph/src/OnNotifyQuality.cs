namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Die Bildqualität hat sich geändert
	/// </summary>
	/// <param name="q">Struktur mit den Daten der neuen Änderungen der Bildqualität</param>
    public unsafe delegate void delOnNotifyQuality(tagQuality* q);
}
