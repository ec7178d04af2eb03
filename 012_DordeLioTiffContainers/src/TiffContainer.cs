/*
 * Wraps a native GDIinterface struct held in unmanaged memory and forwards image creation,
 * property and save calls to it. The constructor allocates and constructs the struct. Bitmap-based
 * methods lock the whole bitmap, pass its width, height, stride and first-scanline pointer to the
 * native side, then unlock it. Dispose runs Cleanup on the struct before releasing its memory.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DordeLio.TiffContainers
{
	public unsafe class TiffContainer : IDisposable
	{
		public TiffContainer()
		{
			GDIinterface* instance = (GDIinterface*)Marshal.AllocHGlobal(sizeof(GDIinterface));
			bool constructed = false;
			GDIinterface* created;
			// If Construct throws, the finally block frees the allocation, so a failed constructor
			// leaks no unmanaged memory.
			try
			{
				created = instance->Construct();
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Marshal.FreeHGlobal((IntPtr)instance);
				}
			}
			// The field is assigned only after a successful Construct, so it never refers to an
			// unconstructed struct.
			currentGDIinterface = created;
		}

		public void CreateImageFromFile(char* Filename)
		{
			currentGDIinterface->CreateImageFromFile(Filename);
		}

		public void CreatefromScratch()
		{
			currentGDIinterface->CreatefromScratch();
		}

		/// <summary>
		/// GDI+ pads each row, so the stride can exceed width times four bytes per pixel. Scan0 is
		/// only valid until UnlockBits.
		/// </summary>
		public void Createfrom32Bitmap(ref Bitmap Source)
		{
			int loc_width = (int)Source.Width;
			int loc_height = (int)Source.Height;
			Rectangle locRect = new Rectangle();
			locRect.Y = 0;
			locRect.X = 0;
			locRect.Width = loc_width;
			locRect.Height = loc_height;
			// Locking as 32 bpp ARGB converts the pixels to the four-byte layout the native side reads.
			BitmapData bmpData = Source.LockBits(locRect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			int loc_stride = bmpData.Stride;
			IntPtr Scan0 = bmpData.Scan0;
			byte* ptrScan0 = (byte*)Scan0.ToPointer();
			currentGDIinterface->Createfrom32Bitmap(loc_width, loc_height, loc_stride, ptrScan0);
			Source.UnlockBits(bmpData);
		}

		/// <summary>
		/// In 24 bpp the stride is rounded up to a multiple of four bytes. For width 3, that is 9
		/// bytes of pixels and a 12-byte stride.
		/// </summary>
		public void Createfrom24Bitmap(ref Bitmap Source)
		{
			int loc_width = (int)Source.Width;
			int loc_height = (int)Source.Height;
			Rectangle locRect = new Rectangle();
			locRect.Y = 0;
			locRect.X = 0;
			locRect.Width = loc_width;
			locRect.Height = loc_height;
			BitmapData bmpData = Source.LockBits(locRect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			int loc_stride = bmpData.Stride;
			IntPtr Scan0 = bmpData.Scan0;
			byte* ptrScan0 = (byte*)Scan0.ToPointer();
			currentGDIinterface->Createfrom24Bitmap(loc_width, loc_height, loc_stride, ptrScan0);
			Source.UnlockBits(bmpData);
		}

		/// <summary>
		/// The buffer overloads take height before width, the reverse of the bitmap overloads.
		/// </summary>
		public void CreatefromBuffer24bit(void* buffer, int loc_height, int loc_width, bool RGB)
		{
			currentGDIinterface->Createfrom24BitBuffer(buffer, loc_height, loc_width, RGB);
		}

		public void CreatePropertydata(uint Lenght)
		{
			currentGDIinterface->CreatePropertydata(Lenght);
		}

		public void SetPropertyDatatoImage()
		{
			currentGDIinterface->SetPropertyDatatoImage();
		}

		public bool SaveFirstImage(char* Filename)
		{
			return currentGDIinterface->SaveFirstImage(Filename);
		}

		public bool SaveAddImage(char* Filename)
		{
			return currentGDIinterface->SaveAddImage(Filename);
		}

		public bool SaveAddImagefromEnergyBuffer32bit(byte* buffer, int loc_height, int loc_width)
		{
			return currentGDIinterface->SaveAddImagefromEnergyBuffer32bit(buffer, loc_height, loc_width);
		}

		public bool SaveAddImagefromImageBuffer24bit(byte* buffer, int loc_height, int loc_width, bool RGB)
		{
			return currentGDIinterface->SaveAddImagefromImageBuffer24bit(buffer, loc_height, loc_width, RGB);
		}

		public bool SaveAddImagefromBitmap(ref Bitmap Source)
		{
			int loc_width = (int)Source.Width;
			int loc_height = (int)Source.Height;
			Rectangle locRect = new Rectangle();
			locRect.Y = 0;
			locRect.X = 0;
			locRect.Width = loc_width;
			locRect.Height = loc_height;
			// Locking in the bitmap's own format skips any conversion, so the native side receives
			// whatever pixel layout the source already has.
			BitmapData bmpData = Source.LockBits(locRect, ImageLockMode.ReadWrite, Source.PixelFormat);
			int loc_stride = bmpData.Stride;
			IntPtr Scan0 = bmpData.Scan0;
			byte* ptrScan0 = (byte*)Scan0.ToPointer();
			bool result = currentGDIinterface->SaveAddImage(loc_width, loc_height, loc_stride, ptrScan0);
			Source.UnlockBits(bmpData);
			return result;
		}

		public bool FinalizeImage()
		{
			return currentGDIinterface->Finalize();
		}

		/// <summary>
		/// Every forwarding method dereferences this pointer without a check, so they require a
		/// container that has not been disposed.
		/// </summary>
		private GDIinterface* currentGDIinterface;

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The null check and the reset below make a second Dispose a no-op. Cleanup runs
				// before FreeHGlobal because freeing releases the memory that holds the struct.
				if (currentGDIinterface != null)
				{
					currentGDIinterface->Cleanup();
					Marshal.FreeHGlobal((IntPtr)currentGDIinterface);
					currentGDIinterface = null;
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
