using System;

namespace DordeLio.Merger
{
    public unsafe partial class MergedImager
    {
        /// <summary>
        /// IPC frame callback: the frame and its metadata go into the next slot of the 20-frame
        /// ring. A full ring drops its oldest frame. With hardware frame sync the frames are
        /// counted from the last selected edge of digital input 0, so frames taken on the same
        /// trigger carry the same SyncronizedFrameCounter on every imager.
        /// </summary>
        protected int Imager_OnNewFrameEx(void* pBuffer, FrameMetadata2* pMetadata)
        {
            FrameObject[] queue = FrQueueIn;
            if (queue == null || pBuffer == null)
                return 1;
            FramerateCounter++;
            FrameObject frame = queue[FrWriteP % 20];
            int size = Data.Size.Width * Data.Size.Height;
            if (size > frame.valueslength)
                size = frame.valueslength;
            Int16* src = (Int16*)pBuffer;
            Int16* dst = frame.values;
            Int16 min = Int16.MaxValue, max = Int16.MinValue;
            for (int i = 0; i < size; i++)
            {
                Int16 v = src[i];
                dst[i] = v;
                if (v != -32768)
                {
                    if (v < min) min = v;
                    if (v > max) max = v;
                }
            }
            minimum_values = min;
            maximum_values = max;

            uint counter = 0;
            if (pMetadata != null)
            {
                frame.ResizeMetadata(pMetadata->AINum);
                int n = Math.Min(frame.metadatasize, sizeof(FrameMetadata2));
                Buffer.MemoryCopy(pMetadata, frame.metadata, frame.metadatasize, n);
                counter = pMetadata->Counter;
                // A gap in the imager's frame counter means frames were lost on the way.
                if (old_framecounter != 0 && counter > (uint)old_framecounter + 1)
                    countLostFrame += (int)(counter - (uint)old_framecounter - 1);
                old_framecounter = (int)counter;

                if (Data.HardwareFrameSync != MergerHardwareFrameSync.Disabled)
                {
                    bool edge = (pMetadata->DigBuf & 1) != 0;
                    bool rising = edge && !old_edge;
                    bool falling = !edge && old_edge;
                    if (rising) countEdgeUp++;
                    if (falling) countEdgeDown++;
                    if ((rising && Data.HardwareFrameSync != MergerHardwareFrameSync.OnFallingEdge) ||
                        (falling && Data.HardwareFrameSync != MergerHardwareFrameSync.OnRisingEdge))
                    {
                        FrameCounterAtEdge = (int)counter;
                        EdgeDetected = true;
                    }
                    old_edge = edge;
                    counter -= (uint)FrameCounterAtEdge;
                }
            }
            frame.SyncronizedFrameCounter = counter;
            FrWriteP++;
            if (FrWriteP - FrReadP > 20)
                FrReadP = FrWriteP - 20;
            if (OnNewFrame != null) OnNewFrame(ImagerIndex, pMetadata);
            return 0;
        }

        /// <summary>
        /// Tells the instance whose configuration folder is the master's, so it can follow it.
        /// </summary>
        public void SetMasterInstanceName(string name)
        {
            if (ipcInitialized)
            {
                global::IPC.SetMasterInstanceName((ushort)ImagerIndex, name);
            }
        }
    }
}
