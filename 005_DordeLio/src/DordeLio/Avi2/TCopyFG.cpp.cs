using System;
using DordeLio.Avi2;
using std;
using System.Resources;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;

namespace DordeLio.Avi2
{
 	/// <summary>A TCopyFG.</summary>
    public partial class TCopyFG :IDisposable 
	{
		
		/// <summary>A delegate to main class in DordelioAvi that handles the OnSample events of the grabber.</summary>
		public unsafe delegate int OnSampleEventHandler(double n, IMediaSample* pms);
		private OnSampleEventHandler DelegateOnSample;

		/// <summary>A delegate without arguments.</summary>
		public delegate void VoidEventHandler();
		
		#region internal variables
		
		/// <summary>The duration time.</summary>
		private double fDurationTime;
		
		/// <summary>The start time.</summary>
		private double fStartTime;
		
		/// <summary>The stop time.</summary>
		private double fStopTime;
		
		/// <summary>The duration media time.</summary>
		private long fDurationMediaTime;
		
		/// <summary>The start media time.</summary>
		private long fStartMediaTime;
		
		/// <summary>The stop media time.</summary>
		private long fStopMediaTime;
		
		/// <summary>The stop frame.</summary>
		private long fStopFrame;
		
		/// <summary>Size of the cap file .</summary>
		private ushort wCapFileSize;
		
		/// <summary>true to want preview.</summary>
		private bool fWantPreview;
		
		/// <summary>The cap start time.</summary>
		private int lCapStartTime;
		
		/// <summary>The cap stop time.</summary>
		private int lCapStopTime;
		
		/// <summary>The ms capabilities.</summary>
		private uint MSCapabilities;
		
		/// <summary>Width of the frame.</summary>
		private int FrameWidth;
		
		/// <summary>Height of the frame.</summary>
		private int FrameHeight;
		
		/// <summary>A pointer to builder.</summary>
		private unsafe ISampleCaptureGraphBuilder* pBuilder;
		
		/// <summary>Name of the frame data.</summary>
		private string friendlyName;
		
		/// <summary>true to is paused.</summary>
		private bool fPaused;
		
		/// <summary>true to save filter graph.</summary>
		private bool fSaveFilterGraph;

        /// <summary>true to construction is finished properly.</summary>
        private bool IsBuilt;

        /// <summary>Pathname of the configuration directory.</summary>
		private string fConfigDirectory;
		
		/// <summary>A filter graph unmanaged C++ pointer.</summary>
		private unsafe TFilterGraph_unmanaged* FGunm;
		
		/// <summary>Manager for RM.</summary>
		public ResourceManager rm;
		
		/// <summary>Name of the test object.</summary>
		public string TestString;
		
		#endregion
		
		#region events ONPROGRESS and ONREADY
		
		/// <summary>A delegate to handle progress events.</summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public delegate bool ProgressEventHandler(int Progress);

        /// <summary>A delegate to handle ready events.</summary>
        /// <param name="Filename">    string containing the filename of the just processed file.</param>
        /// <param name="Success">     true to success.</param>
		public delegate void ReadyEventHandler(string Filename, [MarshalAs(UnmanagedType.U1)] bool Success);

		/// <summary>Event queue for all listeners interested in OnProgress events.</summary>
		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event ProgressEventHandler OnProgress;
		
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool raise_OnProgress(int value0)
		{
            ProgressEventHandler h = OnProgress;
            if (h != null) return h(value0);

            else return false;
		}

		/// <summary>Event queue for all listeners interested in OnReady events.</summary>
		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event ReadyEventHandler OnReady;
		
		protected void raise_OnReady(string value0, [MarshalAs(UnmanagedType.U1)] bool value1)
		{
            ReadyEventHandler h = OnReady;
            if (h != null) h(value0, value1);
		}

        #endregion

        #region public void onReady(string Filename, bool Success)
        public void onReady(string Filename, [MarshalAs(UnmanagedType.U1)] bool Success)
        {
            ReadyEventHandler h = OnReady;
            if (h != null) h(Filename, Success);
        }
        #endregion
        #region public bool onProgress(int Progress)
        [return: MarshalAs(UnmanagedType.U1)]
        public bool onProgress(int Progress)
        {
            ProgressEventHandler h = OnProgress;
            if (h != null) return h(Progress);
            return false;
        }
        #endregion

        /// <summary>Gets or sets the size of the cap file.</summary>
        /// <value>The size of the cap file.</value>
        public ushort CapFileSize
        {
            get { return wCapFileSize; }
            set { wCapFileSize = value; }
        }

		#region internal section

        //---------------------------------------------------------------------

        /// <summary>Inits the DirectShow component object model</summary>
        /// <returns>true if it succeeds, false if it fails.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ComInit()
        {
            return true;
        }

        #region bool MakeBuilder
        /// <summary>Makes a builder</summary>
        /// <returns>true if it succeeds, false if it fails.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MakeBuilder()
        {
            // Builder is created once and reused on later calls.
            if (pBuilder != null) return true;
            ISampleCaptureGraphBuilder* obj = (ISampleCaptureGraphBuilder*)Module1.@new(16u);
            ISampleCaptureGraphBuilder* builder;
            try
            {
                // If the constructor throws, the raw allocation is freed and the exception
                // rethrown so no memory leaks.
                builder = obj != null ? Module1.ConstructSampleCaptureGraphBuilder(obj) : null;
            }
            catch
            {
                Module1.delete((void*)obj);
                throw;
            }
            pBuilder = builder;
            return pBuilder != null;
        }
        #endregion

		/// <summary>Cleans up.</summary>
		/// <param name="success">true to indicates whether the construction of the filter graph was successful.</param>
		/// <param name="Name">    The name.</param>
		/// <returns>true if it succeeds, false if it fails.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool CleanUp([MarshalAs(UnmanagedType.U1)] bool success, string Name)
		{
			string src;
			// For example Name "Copy" gives OIFG_Copy.grf.
			src = string.Format("OIFG_{0}.grf", Name);

            if (success == true)
            {
                // success
                SaveGraphFile(src);
                IsBuilt = true;

            }
            else
            {
                // failure
                SaveGraphFile(string.Format("OIFG_{0}Failed.grf", Name));
                // On failure the graph is saved under a Failed name before teardown so the broken
                // state can be inspected.
                TearDownGraph();
            }
            // Returns success unchanged so callers can chain it as their own result.
            return success;
		}

		/// <summary>Gets the name of the filter.</summary>
		/// <param name="index">Zero-based index of the filter.</param>
        /// <returns>The name of the filter.</returns>
		public unsafe string FilterName(int index)
		{
			// Reads a char pointer from a table of 48-byte records starting 64 bytes into the
			// unmanaged graph; index is not range-checked.
			return new string((sbyte*)*(int*)((byte*)FGunm + index * 48 + 64));
		}

		/// <summary>Deletes the file.</summary>
		/// <param name="Filename">string containing the filename.</param>
		/// <returns>true if it succeeds, false if it fails.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool DeleteFile(string Filename)
		{
			if (File.Exists(Filename))
			{
				// Collecting and running finalizers first releases any handles still held by
				// unreferenced objects, which could otherwise block the delete.
				GC.Collect();
				GC.WaitForPendingFinalizers();
				File.Delete(Filename);
				if (File.Exists(Filename))
				{
					Thread.Sleep(1);
				}
				// Returns true whenever the file existed, even if it is still present after the
				// delete.
				return true;
			}
			return false;
		}

		/// <summary>Sets the positions.</summary>
		private void SetPositions()
		{

		}

		/// <summary>Check failed.</summary>
		/// <param name="hr">   The hr.</param>
		/// <param name="ResID">Identifier for the resource.</param>
		/// <param name="args"> A variable-length parameters list containing arguments.</param>
		/// <returns>true if it succeeds, false if it fails.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool CheckFailed(int hr, string ResID, params object[] args)
		{
			// Negative HRESULT values mean failure; in that case ThrowDSException is called with
			// the resource message.
			if (hr < 0)
			{
				Module1.ThrowDSException(rm, ResID, args);
				return true;
			}
			return false;
		}

		/// <summary>This function is called to release the current grabber.</summary>
		/// <param name="A_0">dispose.</param>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				do_dtor_x();
			}
		}
		#endregion	

		/// <summary>Releases the current grabberobject.</summary>
		public void Dispose()
		{
			// Unmanaged teardown happens only on explicit disposal; nothing is done from a
			// finalizer path.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
