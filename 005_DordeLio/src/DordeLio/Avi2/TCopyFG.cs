using System;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using DirectShow;

namespace DordeLio.Avi2
{
	/// <summary>The construction and the copy of TCopyFG.</summary>
	public partial class TCopyFG
	{
		public unsafe TCopyFG(ResourceManager Rm, [MarshalAs(UnmanagedType.U1)] bool SaveFilterGraph, string ConfigDirectory)
		{
			rm = Rm;
			fSaveFilterGraph = SaveFilterGraph;
			fConfigDirectory = ConfigDirectory;
			FGunm = (TFilterGraph_unmanaged*)Module1.@new((uint)sizeof(TFilterGraph_unmanaged));
		}

		/// <summary>
		/// Copies the recording FilenameIn to FilenameOut through the DirectShow stand-in: its
		/// format, the recording metadata, the layout, then the frames.
		/// Off copies all frames, Cut all but the Length frames from Start, Trim only those.
		/// ConfigStream null keeps the layout, an empty one removes it, another replaces it.
		/// Progress goes out in percent (false cancels), the end through OnReady. The copy is
		/// written beside FilenameOut and then replaces it, so a file may be copied onto itself.
		/// </summary>
		public void Copy(string FilenameIn, string FilenameOut, RemoveMode removeMode, int Start, int Length, MemoryStream ConfigStream)
		{
			string tmp = FilenameOut + ".tmp";
			bool success = false;
			try
			{
				using (RaviReader r = RaviReader.Open(FilenameIn) ?? throw new InvalidDataException(FilenameIn))
				using (RaviWriter w = new RaviWriter(tmp, r.Width, r.Height, r.Framerate, r.MetadataBytes, r.Metadata, ConfigStream != null ? ConfigStream.ToArray() : r.Layout))
				{
					long frames = r.FrameCount;
					int percent = -1;
					for (long i = 0; i < frames; i++)
					{
						bool inside = i >= Start && i < (long)Start + Length;
						if ((removeMode == RemoveMode.Cut && inside) || (removeMode == RemoveMode.Trim && !inside))
							continue;
						long time;
						byte[] frame = r.ReadFrame(i, out time);
						w.WriteFrame(time, frame);
						if ((int)(i * 100 / frames) != percent)
						{
							percent = (int)(i * 100 / frames);
							if (!raise_OnProgress(percent))
								throw new OperationCanceledException();
						}
					}
					success = true;
				}
				if (File.Exists(FilenameOut))
					File.Delete(FilenameOut);
				File.Move(tmp, FilenameOut);
			}
			catch (Exception)
			{
				success = false;
			}
			if (File.Exists(tmp))
				File.Delete(tmp);
			raise_OnReady(FilenameOut, success);
		}

		/// <summary>
		/// Saves the built graph as Name when SaveFilterGraph is set; without DirectShow no graph
		/// is built, so there is nothing to save.
		/// </summary>
		public void SaveGraphFile(string Name)
		{
		}

		public unsafe void TearDownGraph()
		{
			IsBuilt = false;
			if (pBuilder != null)
			{
				Module1.delete((void*)pBuilder);
				pBuilder = null;
			}
		}

		private unsafe void do_dtor_x()
		{
			TearDownGraph();
			Module1.delete((void*)FGunm);
			FGunm = null;
		}
	}
}
