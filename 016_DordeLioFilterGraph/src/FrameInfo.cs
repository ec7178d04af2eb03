using System;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Framerate Informationen
	/// </summary>
	public struct FrameInfo
	{
        /// <summary>
		/// Bildfrequenz vom Gerät
		/// </summary>
        public double FramerateDevice;
        /// <summary>
		/// Bildfrequenz der Anzeige
		/// </summary>
        public double FramerateDisplay;
        /// <summary>
		/// Bildfrequenz bei der Aufnahme
		/// </summary>
        public double FramerateRecording;
        /// <summary>
		/// Gesamtzahl von empfangenen Bildern
		/// </summary>
        public int CountDev;
        /// <summary>
		/// Zahl von bisher angezeigten Bildern
		/// </summary>
        public int CountDisp;
        /// <summary>
		/// Zahl von bisher aufgenommenen Bildern
		/// </summary>
        public int CountRec;
        /// <summary>
		/// Zeitpunkt
		/// </summary>
        public DateTime Time;
        /// <summary>
		/// Abgelaufenen Zeit ab Start
		/// </summary>
        public TimeSpan TimeSinceStart;
	}
}
