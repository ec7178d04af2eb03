/*
 * Copies autonomous-mode settings between an unmanaged tagAutonomousSettings block and managed
 * fields, using fixed byte offsets. The pointer constructor reads the block, and GetValues writes
 * the current fields back at the same offsets. The parameterless constructor gives an all-zero
 * configuration that needs no block. The four AutonomousConfigEntry objects each take one 32-byte
 * slot, and the scalar fields follow them.
 */
using System;

namespace DordeLio.FilterGraph
{
	public class AutonomousConfig
	{
		public AutonomousConfigEntry Emissivity;
		public AutonomousConfigEntry Transmissivity;
		public AutonomousConfigEntry TAmbient;
		public AutonomousConfigEntry TReference;
		public byte TReferenceMeasureAreaIndex;
		public byte TReferenceFittingMode;
		public bool TReferenceConsiderFlag;
		public byte TempTEC_Mode;
		public double TempTEC_FixedValue;
		public bool FlagAutomatic_Enable;
		public int FlagAutomatic_MinInterval;
		public int FlagAutomatic_MaxInterval;
		public byte OpticsIndex;
		public byte TemprangeIndex;
		public byte VideoFormatIndex;

		/// <summary>
		/// Reads each field at a fixed byte offset. The highest byte read is 158, so the block must
		/// span at least 159 bytes.
		/// </summary>
		public unsafe AutonomousConfig(tagAutonomousSettings* Settings)
        {
			Emissivity = new AutonomousConfigEntry((tagAutonomousEntry*)Settings);
            // Adding an int to an IntPtr advances by bytes, so +32 selects the second 32-byte
            // entry slot; the four entries sit at 0, 32, 64 and 96.
            Transmissivity = new AutonomousConfigEntry((tagAutonomousEntry*)((IntPtr)Settings + 32));
            TAmbient = new AutonomousConfigEntry((tagAutonomousEntry*)((IntPtr)Settings + 64));
            TReference = new AutonomousConfigEntry((tagAutonomousEntry*)((IntPtr)Settings + 96));

            TReferenceMeasureAreaIndex = *((byte*)Settings + 128);
            TReferenceFittingMode = *((byte*)Settings + 129);
            // Any nonzero byte reads as true, so a stored 2 also gives true.
            TReferenceConsiderFlag = *((byte*)Settings + 130)==0?false:true;

            TempTEC_Mode = *((byte*)Settings + 131);
            // The double is read at offset 136, not 132, so bytes 132 to 135 are never read.
            TempTEC_FixedValue = *((double*)((IntPtr)Settings+136));

            FlagAutomatic_Enable = *((byte*)Settings + 144)==0?false:true;
            // The ints start at 148 and 152, so bytes 145 to 147 after the flag byte are skipped.
            FlagAutomatic_MinInterval = *((int*)((IntPtr)Settings + 148));
            FlagAutomatic_MaxInterval = *((int*)((IntPtr)Settings + 152));

            OpticsIndex = *((byte*)Settings + 156);
            TemprangeIndex = *((byte*)Settings + 157);
            VideoFormatIndex = *((byte*)Settings + 158);
        }

        public AutonomousConfig()
        {
            Emissivity = new AutonomousConfigEntry();
            Transmissivity = new AutonomousConfigEntry();
            TAmbient = new AutonomousConfigEntry();
            TReference = new AutonomousConfigEntry();
            TempTEC_Mode = 0;

            TReferenceFittingMode = 0;
            TReferenceMeasureAreaIndex = 0;

            FlagAutomatic_Enable = false;
            TReferenceConsiderFlag = false;

            TempTEC_FixedValue = 0.0;

            VideoFormatIndex = 0;
            TemprangeIndex = 0;
            OpticsIndex = 0;

            FlagAutomatic_MaxInterval = 0;
            FlagAutomatic_MinInterval = 0;
        }

        /// <summary>
        /// Writes the fields into the block at the same offsets the pointer constructor reads. The
        /// scalar fields round-trip, except that a nonzero bool byte such as 2 is written back as
        /// 1. The skipped bytes 132 to 135 and 145 to 147 are left as they were.
        /// </summary>
        public unsafe void GetValues(tagAutonomousSettings* Settings)
        {
            Emissivity.GetValues((tagAutonomousEntry*)Settings);
            Transmissivity.GetValues((tagAutonomousEntry*)((IntPtr)Settings + 32));
            TAmbient.GetValues((tagAutonomousEntry*)((IntPtr)Settings + 64));
            TReference.GetValues((tagAutonomousEntry*)((IntPtr)Settings + 96));

            *((byte*)Settings + 128) = TReferenceMeasureAreaIndex;
            *((byte*)Settings + 129) = TReferenceFittingMode;
            *((byte*)Settings + 130) = TReferenceConsiderFlag == false ? (byte)0 : (byte)1;

            *((byte*)Settings + 131) = TempTEC_Mode;
            *((double*)((IntPtr)Settings + 136)) = TempTEC_FixedValue;

            *((byte*)Settings + 144) = FlagAutomatic_Enable == false ? (byte)0 : (byte)1;
            *((int*)((IntPtr)Settings + 148)) = FlagAutomatic_MinInterval;
            *((int*)((IntPtr)Settings + 152)) = FlagAutomatic_MaxInterval;

            *((byte*)Settings + 156) = OpticsIndex;
            *((byte*)Settings + 157) = TemprangeIndex;
            *((byte*)Settings + 158) = VideoFormatIndex;
        }
    }
}
