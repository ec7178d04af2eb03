/*
 * Plain record of one source imager: its size and location, name, serial number, revisions,
 * nominal frame rate, frame sync setting and playback state.
 */
using System;
using System.Drawing;

namespace DordeLio.Merger
{
    public class ImagerData
    {
        public Size Size;
        public Point Location;
        public string Name;
        public uint SerialNumber;
        public int NominalFramerate;
        public MergerHardwareFrameSync HardwareFrameSync;
        public UInt16 FWRev;
        public UInt16 HWRev;
        public bool Playing;
        public bool PlayingAndPaused;
    }
}
