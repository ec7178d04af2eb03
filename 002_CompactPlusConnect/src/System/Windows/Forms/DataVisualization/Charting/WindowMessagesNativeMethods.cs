/*
 * Turns a control's redrawing off and back on by sending it the Win32 WM_SETREDRAW message, so
 * that many changes can be made without a repaint after each one.
 */
using System;
using System.Runtime.InteropServices;
using CompactPlusConnect;
using UIToolbox;
using System.Windows.Forms.DataVisualization.Charting;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal static class WindowMessagesNativeMethods
    {
        private const int WM_SETREDRAW = 0x000B;

        [DllImport( "user32.dll" )]
        private static extern IntPtr SendMessage( IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam );

        public static void SuspendDrawing( Control parent )
        {
            SendMessage( parent.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero );
        }

        public static void ResumeDrawing( Control parent )
        {
            SendMessage( parent.Handle, WM_SETREDRAW, new IntPtr( 1 ), IntPtr.Zero );
            // Refresh repaints the control, since nothing was drawn while redrawing was off.
            parent.Refresh();
        }
    }
}
