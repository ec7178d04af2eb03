using System;
using System.Windows.Forms;

namespace IPCSample
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// FormMulti is given IntPtr.Zero, the null handle, as its argument.
			Application.Run(new FormMulti(IntPtr.Zero));
		}
	}
}
