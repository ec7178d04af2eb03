/*
 * Holds one frame as unmanaged buffers obtained from Module1.@new and returned through
 * Module1.delete: a 16-bit value array, a parallel per-pixel relevance flag array and a metadata
 * block. Resize and ResizeMetadata replace a buffer only when its size changes, and the old
 * contents are discarded. FreeValues releases all three buffers once, guarded by the disposed
 * flag, and Dispose reaches it in both modes.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DordeLio.Merger {
	public class FrameObject :IDisposable {
		private bool disposed;        
		public int valueslength;
		public Int32 PIFnAI;
		public unsafe Int16 *values;
		public int metadatasize;
		public unsafe void *metadata;
		public unsafe bool *RelevantForOffset;
		public UInt32 SyncronizedFrameCounter;
		public Int16 DeletePixels;

		public unsafe FrameObject(int size) {
			this.disposed = false;
			this.valueslength = size;
			this.values = null;
			this.RelevantForOffset = null;
			// With a size of 0 or less, both pixel buffers stay null. Otherwise values gets 4
			// bytes per element, for example 400 bytes for size 100, or uint.MaxValue bytes when
			// the doubled size exceeds int.MaxValue.
			if (size > 0)	{
                uint size_1 = (uint)size << 1;
                uint size_minus_1 = 0;
                if (size_1 <= int.MaxValue)                
                    size_minus_1 = size_1 << 1;                
                else
                    size_minus_1 = uint.MaxValue;

                this.values = (Int16*)(Module1.@new(size_minus_1));
				this.RelevantForOffset = (bool*)(Module1.@new((uint)this.valueslength));
			}
			// As ResizeMetadata gives for PIFnAI 1: a whole FrameMetadata2, which the merged
			// frame hands on.
			this.metadatasize = sizeof(FrameMetadata2);
			this.metadata = Module1.@new((uint)this.metadatasize);
			this.PIFnAI = 1;
		}

		
		public unsafe void Resize(int newsize) {
			bool* relevantForOffset;
			Int16* values_1;

			// Asking for the same size does nothing and keeps the existing data. Any other size
			// frees both pixel buffers and reallocates them with the constructor's sizing, and a
			// size of 0 or less leaves them null.
			if (this.valueslength != newsize) {
				values_1 = this.values;
				if (values_1 != null) {
					Module1.delete(values_1);
				}
				this.values = (Int16*)null;
				relevantForOffset = this.RelevantForOffset;
				if (relevantForOffset != null) {
					Module1.delete(relevantForOffset);
				}
				this.RelevantForOffset = (bool*)null;
				this.valueslength = newsize;
				if (newsize > 0)	{
                    uint size = (uint)newsize << 1;
                    uint size_minus_1 = 0;
                    if (size <= int.MaxValue)
                        size_minus_1 = size << 1;
                    else
                        size_minus_1 = uint.MaxValue;


                    this.values = (Int16*)(Module1.@new(size_minus_1));
					this.RelevantForOffset = (bool*)(Module1.@new((uint)this.valueslength));
				}
			}
		}

		public unsafe int ResizeMetadata(int newPIFnAI) {
			// Asking for the same PIFnAI returns the current size without reallocating.
			if (this.PIFnAI != newPIFnAI) {
				int num;
				void* mwdata;
				// Values below 1 are clamped to 1; metadata is never smaller than FrameMetadata2.
				if (newPIFnAI <= 1) {
					num = 1;
				} else {
					num = newPIFnAI;
				}
				this.PIFnAI = num;
				// For example, PIFnAI 4 gives 4*2+76 = 84 bytes, raised to the size of
				// FrameMetadata2. Previous metadata contents are lost.
				this.metadatasize = Math.Max(num * 2 + 76, sizeof(FrameMetadata2));
				mwdata = this.metadata;
				if (mwdata != null) {
					Module1.delete(mwdata);
				}
				this.metadata = null;
				this.metadata = Module1.@new((uint)this.metadatasize);
			}
			return this.metadatasize;
		}

		public unsafe void FreeValues() {
			Int16* values_1;
			// Later calls do nothing, including the one from Dispose after an explicit FreeValues,
			// so no buffer is released twice.
			if (!this.disposed)
			{
				this.disposed = true;
				values_1 = this.values;
				if (values_1 != null)
				{
					Module1.delete(values_1);
				}

				this.values = (Int16*)null;
				
				bool* relevantForOffset = this.RelevantForOffset;
				if (relevantForOffset != null)
				{
					Module1.delete(relevantForOffset);
				}
				
				this.RelevantForOffset = (bool*)null;
				void* metadata = this.metadata;
				if (metadata != null)
				{
					Module1.delete(metadata);
				}
				
				this.metadata = (void*)null;
			}
		}
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {
			// Both branches free the buffers, but only the non-disposing path swallows exceptions,
			// so a failure there does not propagate.
			if (!A_0) {
				try {
					this.FreeValues();
				}
				catch {
				}
			} else {
				this.FreeValues();
			}
		}

		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
