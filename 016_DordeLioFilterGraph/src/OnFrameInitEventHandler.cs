using System;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Die Framekonfiguration wurde initialisiert
	/// </summary>
	/// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
	/// <param name="ProcInstIndex">Index der Verarbeitungsinstanz</param>
	/// <param name="tFC">Framekonfiguration</param>
    public delegate void OnFrameInitEventHandler(ushort ActiveDevice, int ProcInstIndex, FrameCfg tFC);
}
