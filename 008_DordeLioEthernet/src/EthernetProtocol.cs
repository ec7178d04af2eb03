namespace DordeLio.Ethernet
{
    /// <summary>
    /// UDP packet layouts read by UDPThread. The RAW16 names chosen by Imager all send 16-bit rows
    /// that can lie beyond row 255, which only the 4-byte header of HostL320BIT can address.
    /// </summary>
    public enum EthernetProtocol
    {
        Host80bit2,
        Host80bit3,
        HostL320BIT,
        RAW16 = HostL320BIT,
        RAW16_T = HostL320BIT,
        RAW16_768H = HostL320BIT,
        RAW16_T_EXCLUSIVE = HostL320BIT
    }
}
