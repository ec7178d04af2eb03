/*
 * Field calibration mode codes 0 to 2: manual, one point, two point.
 */
namespace PyrometerCommunication.CTxM
{
    public enum FieldCalibrationMode
    {
        Manual = 0,
        OnePoint = 1,
        TwoPoint = 2
    }
}
