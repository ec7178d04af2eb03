using System;
using System.Resources;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Ein neues Sample/Bild ist am Samplegrabber angekommen.
	/// </summary>
	/// <param name="Index">Index des Filters im Ziel welcher dieses Bild verarbeitet</param>
	/// <param name="MediaTime">Zeit des Bildes</param>
	/// <param name="MediaSample">Zeiger auf Bild</param>
    public unsafe delegate void SampleEventHandler(int Index, double MediaTime, IMediaSample* MediaSample);

    /// <summary>
    /// Base holding the native filter pointer and resource manager that derived sample grabbers
    /// use.
    /// </summary>
    public class SampleGrabber
    {
        protected unsafe IBaseFilter* pFilter;
        protected ResourceManager rm;
        protected _GUID MediaSubtype;

        public unsafe SampleGrabber(IBaseFilter* pF, ResourceManager _rm, _GUID MediaSubtype)
        {
            pFilter = pF;
            rm = _rm;
            this.MediaSubtype = MediaSubtype;
        }
    }
}
