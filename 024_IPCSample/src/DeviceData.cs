namespace IPCSample
{
    /// <summary>
    /// Latest temperature readings from the camera, all in degree Celsius.
    /// </summary>
    public class DeviceData
    {
        public float TempChip;     // in degree Celsius
        public float TempFlag;     // in degree Celsius
        public float TempBox;      // in degree Celsius
        public float TempTarget;   // in degree Celsius
    }
}
