using System;
using System.Runtime.InteropServices;

namespace NetBoxLister2
{
	static class Module1
	{
		// milliseconds since system start, as winmm's timeGetTime
		public static uint timeGetTime() {
			return (uint)Environment.TickCount;
		}

		[DllImport( "user32.dll", EntryPoint = "SetForegroundWindow" )]
		private static extern unsafe int SetForegroundWindow_user32( HWND__* hWnd );

		// brings the window to the front; where user32 is missing (Mono on Linux) nothing happens
		public static unsafe int SetForegroundWindow( HWND__* hWnd ) {
			try {
				return SetForegroundWindow_user32( hWnd );
			} catch( DllNotFoundException ) {
				return 0;
			} catch( EntryPointNotFoundException ) {
				return 0;
			}
		}
	}
}
