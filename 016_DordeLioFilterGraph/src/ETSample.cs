using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Ein Meßpunkt der Emissionstabelle
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ETSample
	{
        /// <summary>
		/// ADU-Wert 
		/// </summary>
        public short ADU;
        /// <summary>
		/// Temperaturwert
		/// </summary>
        public float Temp;
	}
}
