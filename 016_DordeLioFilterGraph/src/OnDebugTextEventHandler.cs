using System.Runtime.InteropServices;
using System;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Ein Debug-Text steht zur Verfügung
	/// </summary>
	/// <param name="dev">Index der Quelle</param>
	/// <param name="DebugTextString">Debug-Text als 8-Bit ANSI Text</param>
	/// <param name="DeleteOldText">true, falls der bisher angezeigte Text gelöscht werden soll.</param>
    public unsafe delegate void OnDebugTextEventHandler(ushort dev, sbyte* DebugTextString, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText);

    /// <summary>
    /// Ein Debug-Text steht zur Verfügung
    /// </summary>
    /// <param name="str">Der erhaltene Text</param>
    /// <param name="DeleteOldText">true, falls der bisher angezeigte Text vor der Darstellung des neuen Textes gelöscht werden soll.</param>
    public delegate void OnDebugTextEventHandler2(string str, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText);

    /// <summary>
    /// Ein Debug-Text mit Zeitstempel steht zur Verfügung
    /// </summary>
    /// <param name="str">Der erhaltene Text</param>
    /// <param name="DeleteOldText">true, falls der bisher angezeigte Text vor der Darstellung des neuen Textes gelöscht werden soll.</param>
    /// <param name="datetime">Zeitstempel des Textes</param>
    public delegate void OnDebugTextTimeEventHandler(string str, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText, DateTime datetime);
}
