/*
 * Codes for what happens when the buffer ends: stop 0, overwrite 1.
 */
namespace PyrometerCommunication.CTxM
{
    public enum BufferEndMode
    {
        Stop = 0,
        Overwrite = 1
    }
}
