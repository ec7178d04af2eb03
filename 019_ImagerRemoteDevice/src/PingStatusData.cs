namespace ImagerRemoteDevice
{
    /// <summary>
    /// Progress of a ping sweep: addresses in the range, requests sent and replies received.
    /// </summary>
    public struct PingStatusData
    {
        public bool IsRunning;

        public int TotalCount;

        public int TxCount;

        public int RxCount;
    }
}
