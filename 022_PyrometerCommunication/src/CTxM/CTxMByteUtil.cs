/*
 * Converts CTxM settings between objects and the fixed byte layouts sent to and read from the
 * device. Each encoder writes its fields at fixed offsets, and the matching decoder reads them
 * back from the same offsets. Temperatures and 16-bit values go through ByteUtil at two bytes
 * each. Both 30-byte encoders leave every byte after their last written field zero.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;

namespace PyrometerCommunication.CTxM
{
    public class CTxMByteUtil
    {
        public static byte[] VisualAlarmEntryToBytes(VisualAlarmEntry entry)
        {
            // Seven bytes: source at 0, index at 1, min range at 2–3, max range at 4–5 and LED at
            // 6, the same offsets BytesToVisualAlarmEntry reads.
            byte[] b = new byte[7];
            b[0] = (byte)entry.Source;
            b[1] = (byte)entry.Index;

            // Only the first two bytes of the ByteUtil result are copied, here and for the max
            // range.
            byte[] minRange = ByteUtil.TemperatureToBytes(entry.MinRange);
            b[2] = minRange[0];
            b[3] = minRange[1];

            byte[] maxRange = ByteUtil.TemperatureToBytes(entry.MaxRange);
            b[4] = maxRange[0];
            b[5] = maxRange[1];

            b[6] = (byte)entry.LED;

            return b;
        }

        /// <summary>
        /// Needs at least seven bytes; a shorter array throws IndexOutOfRangeException when the
        /// first missing offset is read.
        /// </summary>
        public static VisualAlarmEntry BytesToVisualAlarmEntry(byte[] bytes)
        {
            return new VisualAlarmEntry((Source)bytes[0], (int)bytes[1])
            {
                MinRange = ByteUtil.BytesToTemperature(new byte[] { bytes[2], bytes[3] }),
                MaxRange = ByteUtil.BytesToTemperature(new byte[] { bytes[4], bytes[5] }),
                LED = (LED)bytes[6]
            };
        }

        /// <summary>
        /// Reads five 16-bit values at offsets 0–8 and four temperatures at 10–16, so the input
        /// must hold at least 18 bytes; anything after offset 17 is ignored.
        /// </summary>
        public static ModelInfo BytesToModelInfo(byte[] bytes)
        {
            var modelInfo = new ModelInfo();
            modelInfo.Modelword = ByteUtil.BytesToInt(bytes, 0);
            modelInfo.ModelFlag1 = ByteUtil.BytesToInt(bytes, 2);
            modelInfo.ModelFlag2 = ByteUtil.BytesToInt(bytes, 4);
            modelInfo.ModelFlag3 = ByteUtil.BytesToInt(bytes, 6);
            modelInfo.ModelFlag4 = ByteUtil.BytesToInt(bytes, 8);

            modelInfo.minTemp = ByteUtil.BytesToTemperature(bytes, 10);
            modelInfo.maxTemp = ByteUtil.BytesToTemperature(bytes, 12);

            modelInfo.minHeadTemp = ByteUtil.BytesToTemperature(bytes, 14);
            modelInfo.maxHeadTemp = ByteUtil.BytesToTemperature(bytes, 16);



            return modelInfo;

        }

        public static byte[] ModelInfoToBytes(ModelInfo modelInfo)
        {
            // The buffer is 30 bytes, but the fields fill only offsets 0–17, so bytes 18–29 are
            // sent as zeros.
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

            return bytes;

        }

        /// <summary>
        /// Decodes three 8-byte UTF-8 slots at offsets 0, 8 and 16. Zero padding written by
        /// ModelStringsToBytes decodes to U+0000 characters that stay in the strings, so "AB" comes
        /// back as "AB" followed by six NUL characters.
        /// </summary>
        public static string[] BytesToModelStrings(byte[] bytes)
        {
            return new string[] { System.Text.Encoding.UTF8.GetString(bytes, 0, 8), System.Text.Encoding.UTF8.GetString(bytes, 8, 8), System.Text.Encoding.UTF8.GetString(bytes, 16, 8) };

        }

        public static byte[] ModelStringsToBytes(string[] modelStrings)
        {
            // The slots at 0, 8 and 16 match BytesToModelStrings, and bytes 24–29 and any unused
            // part of a slot stay zero. modelStrings must hold at least three entries.
            var bytes = new byte[30];
            //strings will be cut at 8 letters
            byte[] first = System.Text.Encoding.UTF8.GetBytes(modelStrings[0]);
            byte[] second = System.Text.Encoding.UTF8.GetBytes(modelStrings[1]);
            byte[] third = System.Text.Encoding.UTF8.GetBytes(modelStrings[2]);
            // The limit counts encoded bytes, so a string with multi-byte characters keeps fewer
            // than eight characters.
            Array.Copy(first, 0, bytes, 0, Math.Min(first.Length, 8));
            Array.Copy(second, 0, bytes, 8, Math.Min(second.Length, 8));
            Array.Copy(third, 0, bytes, 16, Math.Min(third.Length, 8));


            return bytes;

        }
    }
}
