/*
 * Contract for a pyrometer device: loading its data and info, reading the current temperature,
 * saving and restoring configuration through text streams, factory default handling, restarting
 * reads and disconnecting; it is disposable so callers can release it.
 */
using System;
using System.IO;

namespace PyrometerCommunication.Devices
{
    public interface Device : IDisposable
    {
        bool load(bool force = false);
        bool loadDeviceInfo();
        string PortName { get; }

        void RestartReading();
        void Disconnect();

        DeviceInfo GetDeviceInfo();
        DeviceType GetDeviceType();

        void SaveDeviceConfigurationToFile(StreamWriter writer);
        bool LoadDeviceConfigurationFromFile(StreamReader reader);

        bool ResetFactoryDefault();
        bool SetAsFactoryDefault();

        double GetCurrentTemperature();
    }
}
