/*
 * Callback type that takes one burst as a raw byte array.
 */
namespace PyrometerCommunication.Com
{
    public delegate void OnNewBurst(byte[] burst);
}
