namespace DordeLio.Ethernet
{
    public enum ReconnectState
    {
        Searching,
        Found,
        Canceled
    }
}
