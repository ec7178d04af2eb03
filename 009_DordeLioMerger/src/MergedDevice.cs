/*
 * Describes the merged output device: its image size, frame rate, adjust energy limits, per-source
 * arrays and a MergerDstDev configuration. One constructor copies an existing device. Another
 * builds the device from a configuration, and the third from a source count, filling in fresh
 * MergerSrcDev entries.
 */
using System;
using System.Drawing;

namespace DordeLio.Merger
{
	public class MergedDevice {
		public Size Size;
		public int NominalFramerate;
		public bool TriggeredAdjust;
		public short AdjustMinEnergy;
		public short AdjustMaxEnergy;
        public ExtendedTempRangeMode ExtTempRangeMode;
		public uint[] SerialNumbers;

        /// <summary>
        /// Pixel count; for example, 320 by 240 gives 76800.
        /// </summary>
        public int ImageSize { get { return Size.Width * Size.Height; } }

        public VideoCfg[] VideoConfigs;
		public UInt16[] FWRevs;
		public UInt16[] HWRevs;
		public string[] Names;
		public MergerDstDev Conf;
		public uint timeAfterFlag;

		/// <summary>
		/// Copies only Size and TriggeredAdjust, and builds a new MergerDstDev from md.Conf. Every
		/// other field keeps its default, so NominalFramerate is 0 rather than 100.
		/// </summary>
		public MergedDevice(MergedDevice md) {
			Size = md.Size;
			TriggeredAdjust = md.TriggeredAdjust;
			Conf = new MergerDstDev(md.Conf);
		}
        public MergedDevice(MergerDstDev dev) {
            Size = new Size(0, 0);
            NominalFramerate = 100;
            SerialNumbers = null;
            VideoConfigs = null;
            Names = null;
            TriggeredAdjust = false;
            AdjustMinEnergy = 0;
            AdjustMaxEnergy = 0;
            timeAfterFlag = 0;
            Conf = new MergerDstDev(dev);
        }
        public MergedDevice(int SourceImagerCount) {
            int num;
            this.Size = new Size(0, 0);
            this.NominalFramerate = 100;
            this.SerialNumbers = null;
            this.VideoConfigs = null;
            this.Names = null;
            this.TriggeredAdjust = false;
            this.AdjustMinEnergy = 0;
            this.AdjustMaxEnergy = 0;
            this.timeAfterFlag = 0;
            MergerDstDev dstDev = new MergerDstDev();
            this.Conf = dstDev;
            dstDev.Imagers = new MergerSrcDev[SourceImagerCount];
            // Fills every slot, so Conf.Imagers has no null entries; a count of 0 gives an empty
            // array.
            for (int i = 0; i < SourceImagerCount; i = num + 1) {
                this.Conf.Imagers[i] = new MergerSrcDev();
                num = i;
            }
        }
	}
}
