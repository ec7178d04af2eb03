/*
 * Identifies which kind of pyrometer answers on an open serial port and builds the matching device
 * object. GetDevice has a ComManager settle the baud rate. GetDeviceInfo then reads the serial
 * number, firmware revision and minimal model info, in that order. The model word in that info
 * chooses between a RatioDevice and a CTxMDevice. A failure at any step yields null rather than an
 * exception.
 */
using System;
using System.IO.Ports;
using PyrometerCommunication.Com;
using PyrometerCommunication.Devices;
using PyrometerCommunication.CTRatio;
using PyrometerCommunication.CTxM;

namespace PyrometerCommunication.CT
{
    public class CTDeviceDecider
    {
        /// <summary>
        /// Both identification queries send no parameter bytes and expect 4 and 2 answer bytes;
        /// RatioCommands uses the same command bytes for them.
        /// </summary>
        public static readonly Command<uint> SerialNumber 					    = new Command<uint>(new byte[] { 0x0e },							    0xFF,	ByteConverter.UInt32Converter,     0,  4,          "SerialNumber");
        public static readonly Command<int> FirmwareRevision 				    = new Command<int>(new byte[] { 0x0f },							    0xFF,	ByteConverter.Int16Converter,      0,  2,          "FirmwareRevision");
        public static readonly ByteConverter<MinimalModelInfo> MinimalModelInfoConverter
                                                               = new ByteConverter<MinimalModelInfo>(MinimalModelInfo.BytesToModelInfo, MinimalModelInfo.MinimalModelInfoToBytes, "MinimalModelInfoConverter");		
        /// <summary>
        /// Reads the 30-byte model block but keeps only the model word and the temperature range,
        /// enough to classify the device before its type is known.
        /// </summary>
        public static readonly Command<MinimalModelInfo> ModelInfo              = new Command<MinimalModelInfo>(new byte[] { 0x45, 0x00 },				            0xFF,	MinimalModelInfoConverter,  0,  30,          "ModelInfo");

        public static Device GetDevice(SerialPort port)
        {
            // Only a port that is already open is probed; opening it is the caller's job.
            if (!port.IsOpen)
            {
                return null;
            }

            try
            {
                ComManager comManager = new ComManager(port, false);

                bool b = comManager.FindBaudRate();

                if (!b)
                {
                    return null;
                }

                DeviceInfo deviceInfo = GetDeviceInfo(comManager);

                // DeviceType throws ArgumentException for a model word it does not know, and the
                // catch below turns that into null.
                switch(deviceInfo.DeviceType)
                {
                    case DeviceType.CTRatio:
                        return new RatioDevice(port);
                    case DeviceType.CTxM:
                        return new CTxMDevice(port, false);
                    default:
                        return null;                        
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the three queries in order on the given ComManager. ModelStrings stays null, so
        /// ModelString of the result is the empty string.
        /// </summary>
        public static DeviceInfo GetDeviceInfo(ComManager comManager)
        {
            DeviceInfo di = new DeviceInfo();
            di.SerialNumber		= comManager.Get<uint>(SerialNumber);
            di.FirmwareRevision = comManager.Get<int>(FirmwareRevision);
            di.ModelInfo		= comManager.Get<MinimalModelInfo>(ModelInfo);
            return di;
        }
    }
}
