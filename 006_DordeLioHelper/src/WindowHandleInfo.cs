/*
 * Collects the handles of all descendant windows of a given window through the Win32
 * EnumChildWindows call, whose callback appends each handle to a shared list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DordeLio.Helper;

public class WindowHandleInfo
{
	[return: MarshalAs(UnmanagedType.U1)]
	private delegate bool EnumWindowProc(nint hwnd, nint lParam);

	private int cnt;

	private List<nint> childHandles;

	private nint parentHandle;

	[DllImport("user32", EntryPoint = "EnumChildWindows")]
	private static extern bool EnumChildWindows(nint window, EnumWindowProc callback, nint lParam);

	public WindowHandleInfo(nint handle)
	{
		parentHandle = handle;
		childHandles = new List<nint>();
	}

	public List<nint> GetAllChildHandles()
	{
		cnt = 0;
		childHandles.Clear();
		EnumWindowProc callback = EnumWindow;
		EnumChildWindows(parentHandle, callback, IntPtr.Zero);
		// The same list instance is returned on every call and is cleared at the start of the next
		// one.
		return childHandles;
	}

	public int GetCountOfChildWindows()
	{
		GetAllChildHandles();
		return childHandles.Count;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool EnumWindow(nint hWnd, nint lParam)
	{
		childHandles.Add(hWnd);
		cnt++;
		// Returning true keeps the enumeration going.
		return true;
	}
}
