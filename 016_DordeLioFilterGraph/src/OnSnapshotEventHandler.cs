
namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Der SnapshotGrabberfilter hatte eine Aufnahme erhalten
	/// </summary>
	/// <param name="dev">Nummer der Kamera</param>
	/// <param name="buffer">Struktur der Aufnahmedaten</param>
    public unsafe delegate void OnSnapshotEventHandler(ushort dev, SnapshotBuffer* buffer);

    /// <summary>
    /// Snapshot event that passes the data as a managed structure instead of a native buffer
    /// pointer.
    /// </summary>
    public delegate void OnSnapshotEventHandler2(ushort dev, SnapshotData SSData);
}
