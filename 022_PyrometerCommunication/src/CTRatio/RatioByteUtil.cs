/*
 * Converts CTRatio structures to and from the fixed byte layouts their commands carry. The methods
 * come in pairs: each ...ToBytes writes the offsets that its Bytes... counterpart reads.
 * RatioConverter wraps each pair into a ByteConverter. Two-byte numbers go through the ByteUtil
 * helpers, while enum and index fields are single bytes cast directly.
 */
using PyrometerCommunication.CT;
using PyrometerCommunication.Devices;
using System;
using System.Text;

namespace PyrometerCommunication.CTRatio
{
    public class RatioByteUtil
    {
        #region Conversion byte[] und andere Objekte

        /// <summary>
        /// Seven-byte layout: source, index, minimum range (2 bytes), maximum range (2 bytes), LED.
        /// </summary>
        public static byte[] VisualAlarmEntryToBytes(VisualAlarmEntry entry)
        {
            byte[] bytes = new byte[7];
            bytes[0] = (byte)entry.Source;
            bytes[1] = (byte)entry.Index;
            byte[] minRangeBytes = ByteUtil.TemperatureToBytes(entry.MinRange);
            bytes[2] = minRangeBytes[0];
            bytes[3] = minRangeBytes[1];
            byte[] maxRangeBytes = ByteUtil.TemperatureToBytes(entry.MaxRange);
            bytes[4] = maxRangeBytes[0];
            bytes[5] = maxRangeBytes[1];
            bytes[6] = (byte)entry.LED;
            return bytes;
        }

        /// <summary>
        /// Reads the same seven-byte layout back; bytes must hold at least 7 entries or indexing
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static VisualAlarmEntry BytesToVisualAlarmEntry(byte[] bytes)
        {
            return new VisualAlarmEntry((Source)bytes[0], bytes[1])
            {
                MinRange = ByteUtil.BytesToTemperature(new byte[] { bytes[2], bytes[3] }),
                MaxRange = ByteUtil.BytesToTemperature(new byte[] { bytes[4], bytes[5] }),
                LED = (LED)bytes[6]
            };
        }

        /// <summary>
        /// Five two-byte integers sit at offsets 0, 2, 4, 6 and 8, and six temperatures at 10 to
        /// 20. maxBottomTemp and maxTopTemp have no bytes of their own and are set to maxTemp.
        /// </summary>
        public static ModelInfo BytesToModelInfo(byte[] bytes)
        {
            ModelInfo modelInfo = new ModelInfo();
            modelInfo.Modelword = ByteUtil.BytesToInt(bytes, 0);
            modelInfo.ModelFlag1 = ByteUtil.BytesToInt(bytes, 2);
            modelInfo.ModelFlag2 = ByteUtil.BytesToInt(bytes, 4);
            modelInfo.ModelFlag3 = ByteUtil.BytesToInt(bytes, 6);
            modelInfo.ModelFlag4 = ByteUtil.BytesToInt(bytes, 8);
            modelInfo.minTemp = ByteUtil.BytesToTemperature(bytes, 10);
            modelInfo.maxTemp = ByteUtil.BytesToTemperature(bytes, 12);
            modelInfo.minHeadTemp = ByteUtil.BytesToTemperature(bytes, 14);
            modelInfo.maxHeadTemp = ByteUtil.BytesToTemperature(bytes, 16);
            modelInfo.minBottomTemp = ByteUtil.BytesToTemperature(bytes, 18);
            modelInfo.minTopTemp = ByteUtil.BytesToTemperature(bytes, 20);
            modelInfo.maxBottomTemp = modelInfo.maxTemp;
            modelInfo.maxTopTemp = modelInfo.maxTemp;
            return modelInfo;
        }

        /// <summary>
        /// Fills 22 of the 30 bytes, and bytes 22 to 29 stay 0. maxBottomTemp and maxTopTemp are
        /// not written, so after a round trip they come back equal to maxTemp.
        /// </summary>
        public static byte[] ModelInfoToBytes(ModelInfo modelInfo)
        {
            byte[] bytes = new byte[30];
            Array.Copy(ByteUtil.Int16ToBytes(modelInfo.Modelword), 0, bytes, 0, 2);
            Array.Copy(ByteUtil.Int16ToBytes(modelInfo.ModelFlag1), 0, bytes, 2, 2);
            Array.Copy(ByteUtil.Int16ToBytes(modelInfo.ModelFlag2), 0, bytes, 4, 2);
            Array.Copy(ByteUtil.Int16ToBytes(modelInfo.ModelFlag3), 0, bytes, 6, 2);
            Array.Copy(ByteUtil.Int16ToBytes(modelInfo.ModelFlag4), 0, bytes, 8, 2);
            Array.Copy(ByteUtil.TemperatureToBytes(modelInfo.minTemp), 0, bytes, 10, 2);
            Array.Copy(ByteUtil.TemperatureToBytes(modelInfo.maxTemp), 0, bytes, 12, 2);
            Array.Copy(ByteUtil.TemperatureToBytes(modelInfo.minHeadTemp), 0, bytes, 14, 2);
            Array.Copy(ByteUtil.TemperatureToBytes(modelInfo.maxHeadTemp), 0, bytes, 16, 2);
            Array.Copy(ByteUtil.TemperatureToBytes(modelInfo.minBottomTemp), 0, bytes, 18, 2);
            Array.Copy(ByteUtil.TemperatureToBytes(modelInfo.minTopTemp), 0, bytes, 20, 2);
            return bytes;
        }

        /// <summary>
        /// Splits bytes 0 to 23 into three 8-byte UTF-8 strings; any zero padding stays in the
        /// strings as NUL characters.
        /// </summary>
        public static string[] BytesToModelStrings(byte[] bytes)
        {
            return new string[]
            {
                Encoding.UTF8.GetString(bytes, 0, 8),
                Encoding.UTF8.GetString(bytes, 8, 8),
                Encoding.UTF8.GetString(bytes, 16, 8)
            };
        }

        /// <summary>
        /// Each string must encode to at least 8 UTF-8 bytes, since Array.Copy takes exactly 8 and
        /// throws ArgumentException on a shorter source. Longer strings are cut at byte 8, and
        /// bytes 24 to 29 stay 0.
        /// </summary>
        public static byte[] ModelStringsToBytes(string[] modelStrings)
        {
            byte[] bytes = new byte[30];
            Array.Copy(Encoding.UTF8.GetBytes(modelStrings[0]), 0, bytes, 0, 8);
            Array.Copy(Encoding.UTF8.GetBytes(modelStrings[1]), 0, bytes, 8, 8);
            Array.Copy(Encoding.UTF8.GetBytes(modelStrings[2]), 0, bytes, 16, 8);
            return bytes;
        }
        #endregion
    }
}
