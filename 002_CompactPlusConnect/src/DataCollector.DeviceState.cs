/*
 * Adds GetDeviceState to DataCollector. IsReading is checked first, so a reading collector reports
 * Measuring even when it is also open.
 */
using PyrometerCommunication;

namespace CompactPlusConnect
{
    public static class DataCollectorExtensions
    {
        public static DeviceState GetDeviceState(this DataCollector dataCollector)
        {
            if (dataCollector.IsReading)
            {
                return DeviceState.Measuring;
            }
            else if (dataCollector.IsOpen)
            {
                return DeviceState.Connected;
            }
            else
            {
                return DeviceState.Disconnected;
            }
        }

    }
}
