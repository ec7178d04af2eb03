using System.IO;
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
		/// Copies FilenameIn to FilenameOut through a DirectShow graph (reader, splitter, grabber,
		/// multiplexer, writer). This machine has no DirectShow, so no graph is built and the copy
		/// is reported as failed through OnReady.
		/// </summary>
		public void Copy(string FilenameIn, string FilenameOut, RemoveMode removeMode, int Start, int Length, MemoryStream ConfigStream)
		{
			raise_OnReady(FilenameOut, false);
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
