/*
 * Wraps one input recording so callers can read its info or copy it on a background thread.
 * GetInfo opens the file with RaviReader and exposes its layout block as a config stream. CopyTo
 * clones this object and wires the clone's events back to this instance's onProgress and onReady.
 * It then starts a thread that runs the clone's DoCopyTo, which hands the job to a TCopyFG. That
 * way progress and completion reach this object's subscribers. A progress handler's bool result is
 * passed back to the caller, and it is false when nobody is subscribed.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;
using System.IO;
using System.Resources;
using DirectShow;

using std;

namespace DordeLio.Avi2
{
	[Serializable]
	public enum RemoveMode
	{
		Off,
		Cut,
		Trim
	};

	public class FilterIndex1
	{
		public const ushort AviDec = 0;
		public const ushort Reader = 1;
		public const ushort AviSplit = 2;
		public const ushort AviMux = 3;
		public const ushort InfTee = 4;
		public const ushort Writer = 5;
		public const ushort Grabber = 6;
		/// <summary>
		/// Indices 0 to 6 name seven filters, so this value equals the filter count; None uses the
		/// same value.
		/// </summary>
		public const ushort All_Filters = 7;
		public const ushort None = 7;
	};

	[return: MarshalAs(UnmanagedType.U1)]
	public delegate bool ProgressEventHandler(int Progress);
	public delegate void ReadyEventHandler(string Filename, [MarshalAs(UnmanagedType.U1)] bool Success);


	public class AviObject2
	{
		[method: MethodImpl(MethodImplOptions.Synchronized)]
        public event ProgressEventHandler OnProgress;
		
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool raise_OnProgress(int value0)
		{
            // The delegate is read into a local first, so an unsubscribe on another thread between
            // the null check and the call cannot leave a null to invoke.
            ProgressEventHandler h = OnProgress;
            if (h != null) return h(value0);

            return false;
		}
		
		[method: MethodImpl(MethodImplOptions.Synchronized)]
        public event ReadyEventHandler OnReady;
		
		protected void raise_OnReady(string value0, [MarshalAs(UnmanagedType.U1)] bool value1)
		{
            ReadyEventHandler h = OnReady;
            if (h != null) h(value0, value1);
		}
		
		ResourceManager rm;

        bool fSaveFilterGraph;
        string fConfigDirectory;
        string fFilenameIn;

        public AviObject2(ResourceManager Rm, [MarshalAs(UnmanagedType.U1)] bool SaveFilterGraph, string FilenameIn, string ConfigDirectory)
        {
            fSaveFilterGraph = SaveFilterGraph;
            fConfigDirectory = ConfigDirectory;  
            fFilenameIn = FilenameIn;
            rm = Rm;
        }

        public AviObject2(string FilenameIn)
            : this(null, false, FilenameIn, null)
        {
        }

        /// <summary>
        /// Reads the info of the input recording: its layout, held in one block ahead of the
        /// frames; null when the file is no recording.
        /// </summary>
        public AviInfo GetInfo()
        {
            AviInfo info = new AviInfo();
            try
            {
                using (RaviReader r = RaviReader.Open(fFilenameIn))
                {
                    // A null reader or an IOException both give null, so callers cannot tell an
                    // unreadable file from a non-recording.
                    if (r == null)
                        return null;
                    // An empty layout leaves ConfigStream and InfoFrameCount at their defaults.
                    if (r.Layout.Length > 0)
                    {
                        info.ConfigStream = new MemoryStream(r.Layout);
                        info.InfoFrameCount = 1;
                    }
                }
            }
            catch (IOException)
            {
                return null;
            }
            return info;
        }

        /// <summary>
        /// Public forwarders like this one are what CopyTo attaches to the clone's events, so the
        /// clone's raises reach this instance's subscribers.
        /// </summary>
        public void onReady(string Filename, [MarshalAs(UnmanagedType.U1)] bool Success)
        {
            ReadyEventHandler h = OnReady;
            if (h != null) h(Filename, Success);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool onProgress(int Progress)
        {
            ProgressEventHandler h = OnProgress;
            if (h != null) return h(Progress);
            return false;
        }

        public void CopyTo(string FilenameOut, RemoveMode removeMode, int Start, int Length, MemoryStream ConfigStream)
        {
           
            // The worker thread gets its own object, built from the same settings and input file.
            AviObject2 backgroundWork = new AviObject2 (this.rm, this.fSaveFilterGraph, this.fFilenameIn, this.fConfigDirectory);
            backgroundWork.OnProgress += new ProgressEventHandler (onProgress);
            backgroundWork.OnReady += new ReadyEventHandler (onReady);

            Thread th = new Thread(new ParameterizedThreadStart(backgroundWork.DoCopyTo));
            // TCopyDataObject copies the config bytes here on the calling thread, so the caller
            // may reuse its stream once CopyTo returns.
            th.Start(new TCopyDataObject(FilenameOut, removeMode, Start, Length, ConfigStream));
          }

        private void DoCopyTo(Object data)
        {
            TCopyDataObject data1data1;
            
            TCopyFG fg = new TCopyFG(this.rm, fSaveFilterGraph, this.fConfigDirectory);
            fg.OnProgress += new TCopyFG.ProgressEventHandler(onProgress);
            fg.OnReady +=new TCopyFG.ReadyEventHandler(onReady);

            data1data1 = (TCopyDataObject)data;
            // Copy runs synchronously on the worker thread, and the filter graph is disposed only
            // after it returns.
            fg.Copy(this.fFilenameIn, data1data1.FilenameOut, data1data1.Mode, data1data1.Start, data1data1.Length, data1data1.ConfigStream);
            fg.Dispose();
        }


	}
}
