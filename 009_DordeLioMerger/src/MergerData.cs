/*
 * Holds the merger's working state: the IPC object, the merged imagers, the output frame queue
 * with its write and read positions, and the merged device description. Dispose releases the
 * imagers first and then the frame queue. Each release disposes every non-null entry, clears its
 * slot and drops the array.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DordeLio.Merger  {
	public class MergerData :IDisposable {
		public IPC ipc;
		public MergedImager[] Imagers;
		public int FrWriteP;
		public int FrReadP;
		public FrameObject[] FrQueueOut;
		public MergedDevice Device;
		public string ImagerPath;

		public void ReleaseImagers()
		{
            int i;
            // A null array means it was already released, so repeated calls do nothing. Each slot
            // is cleared after disposal, so no imager is disposed twice through this array.
            if(this.Imagers != null)
            {
                for(i = 0; i < this.Imagers.Length; i++)
                {
                    MergedImager mergedImager = this.Imagers[i];
                    if (mergedImager != null)
                    {
                        ((IDisposable)mergedImager).Dispose();
                    }
                    this.Imagers[i] = null;
                }
                if (this.Imagers != null)
                {
                    this.Imagers = null;
                }
                this.Imagers = null;
            }
		}

		public void ReleaseQueues() {
            int i;
            // Disposing each FrameObject frees its unmanaged buffers. The array is then dropped,
            // so a later call finds null and returns.
            if(this.FrQueueOut != null) {
                for(i = 0; i < this.FrQueueOut.Length; i++) {
                    FrameObject frameObject = this.FrQueueOut[i];
                    if (frameObject != null) {
                        ((IDisposable)frameObject).Dispose();
                    }
                    this.FrQueueOut[i] = null;
                }
                if (this.FrQueueOut != null) {
                    this.FrQueueOut = null;
                }
                this.FrQueueOut = null;
            }
		}

		public MergerData() {
            this.FrQueueOut = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {
			// Only the non-disposing path swallows exceptions from the release calls.
			if (!A_0) {
				try {
					this.ReleaseImagers();
					this.ReleaseQueues();
				}
				catch {
				}
			} else {
				this.ReleaseImagers();
				this.ReleaseQueues();
			}
		}

		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
