using System;
using System.IO;
using System.Text;
using System.Resources;
using System.Runtime.InteropServices;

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
		/// Copies the recording FilenameIn to FilenameOut in the recording format of the imager's
		/// graph (016): its header, the recording metadata, the layout, then fixed-size frames.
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
				using (BinaryReader r = new BinaryReader(new FileStream(FilenameIn, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				using (BinaryWriter w = new BinaryWriter(File.Create(tmp)))
				{
					byte[] header;
					byte[] metadata;
					byte[] layout;
					int frameBytes = ReadHeader(r, out header, out metadata, out layout);
					if (frameBytes <= 0)
						throw new InvalidDataException(FilenameIn);
					if (ConfigStream != null)
						layout = ConfigStream.ToArray();
					w.Write(header);
					w.Write(metadata.Length);
					w.Write(layout.Length);
					w.Write(metadata);
					w.Write(layout);
					long frames = (r.BaseStream.Length - r.BaseStream.Position) / frameBytes;
					int percent = -1;
					for (long i = 0; i < frames; i++)
					{
						byte[] frame = r.ReadBytes(frameBytes);
						bool inside = i >= Start && i < (long)Start + Length;
						if ((removeMode == RemoveMode.Cut && inside) || (removeMode == RemoveMode.Trim && !inside))
							continue;
						w.Write(frame);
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
		/// Reads the header of a recording: "IMGRAVI1", width and height (uint16), frame rate
		/// (double), the size of a frame's metadata (int32), kept as Header; then the lengths of
		/// the recording metadata and of the layout (int32 each) and both. Returns the size of a
		/// frame (timestamp, metadata, 16-bit values), or 0 for another kind of file.
		/// </summary>
		internal static int ReadHeader(BinaryReader r, out byte[] Header, out byte[] Metadata, out byte[] Layout)
		{
			Header = r.ReadBytes(24);
			Metadata = Layout = null;
			if (Header.Length < 24 || Encoding.ASCII.GetString(Header, 0, 8) != "IMGRAVI1")
				return 0;
			int metadataLength = r.ReadInt32(), layoutLength = r.ReadInt32();
			Metadata = r.ReadBytes(metadataLength);
			Layout = r.ReadBytes(layoutLength);
			return 8 + BitConverter.ToInt32(Header, 20) + BitConverter.ToUInt16(Header, 8) * BitConverter.ToUInt16(Header, 10) * 2;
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
