using System;
using System.Windows.Forms;

namespace IPCSample
{
	/// <summary>
	/// One imager's panel: the fast measuring sample's form (024) on its own index of the shared
	/// IPC instance, shown inside FormMulti.
	/// </summary>
	public class FormImager : FormMain
	{
		public unsafe FormImager(IntPtr hostHandle, IPC ipc, int index, string instanceName)
			: base((HWND__*)hostHandle)
		{
			TopLevel = false;
			FormBorderStyle = FormBorderStyle.None;
			this.ipc = ipc;
			Index = (ushort)index;
			Controls["textBoxInstanceName"].Text = instanceName;
		}
	}
}
