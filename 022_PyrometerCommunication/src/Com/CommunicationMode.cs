/*
 * Communication mode codes written as byte values: standard 0x00, burst 0x01.
 */
namespace PyrometerCommunication.Com
{
    public enum CommunicationMode
    {
        Standard=0x00,
        Burst=0x01
    }
}
