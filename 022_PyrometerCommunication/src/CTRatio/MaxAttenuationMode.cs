/*
 * Maximum attenuation mode codes: fixed is 0, last valid value is 1.
 */
namespace PyrometerCommunication.CTRatio
{
    public enum MaxAttenuationMode
    {
        Fixed = 0,
        LastValidValue = 1,
    }
}
