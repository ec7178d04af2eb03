// Stands in for the model block of a CT pyrometer (command 0x45: model word, flags, ranges and
// model strings), which decides whether the program takes the device for a CTxM or a CTRatio, and
// for the commands only that family knows.
using System;
using System.Text;

namespace PyrometerStandIn
{
    public abstract class DeviceModel
    {
        public int Modelword;
        public int[] Flags = new int[4];
        /// <summary>Ranges after the flags, °C: min/max object, min/max head, then family ones.</summary>
        public double[] Temperatures;
        public string[] ModelStrings;
        public int ModelStringsLength = 24;

        /// <summary>Adds the commands of the family and their defaults.</summary>
        public abstract void Define(CTPyrometer device);

        /// <summary>"CTxM" (the default); a family added later is named here too.</summary>
        public static DeviceModel Get(string name)
        {
            switch (name)
            {
                case null:
                case "CTxM":
                    return new CTxMModel();
                default:
                    throw new ArgumentException("Unknown model " + name);
            }
        }

        public byte[] ModelInfoBlock()
        {
            var block = new byte[30];
            CTPyrometer.Word(Modelword).CopyTo(block, 0);
            for (int i = 0; i < Flags.Length; i++)
                CTPyrometer.Word(Flags[i]).CopyTo(block, 2 + 2 * i);
            for (int i = 0; i < Temperatures.Length; i++)
                CTPyrometer.Temperature(Temperatures[i]).CopyTo(block, 10 + 2 * i);
            return block;
        }

        public byte[] ModelStringsBlock()
        {
            var block = new byte[ModelStringsLength];
            for (int i = 0; i < ModelStrings.Length; i++)
                Encoding.ASCII.GetBytes(ModelStrings[i].PadRight(8).Substring(0, 8)).CopyTo(block, 8 * i);
            return block;
        }
    }

    /// <summary>
    /// A CT 2M: model word 0x0400, two outputs, AL2, three I/O pins, relay board, visual alarm.
    /// </summary>
    public class CTxMModel : DeviceModel
    {
        public CTxMModel()
        {
            Modelword = 0x0400;
            Temperatures = new double[] { -50, 975, -20, 180 };
            ModelStrings = new[] { "CT2M", "LT15", "CF1" };
        }

        public override void Define(CTPyrometer device)
        {
            device.Define(0x11, 3, 2, 2);
            device.Define(0x12, 2, 2, 2);
            device.Define(0x13, 2, 2, 2);
            device.Define(0x14, 2, 2, 2);
            device.Define(0x15, 4, 2, 2);
            device.Define(0x16, 2, 5, 6, r => Relay(device, r));
            device.Define(0x18, 1, 2, 2);
            device.Define(0x19, 1, 2, 2);
            device.Define(0x43, 1, 1, 1);
            device.Define(0x6E, 1, 7, 7, r => VisualAlarmEntry(device, r));
            device.Define(0x6F, 2, 2, 2);
            device.Define(0x8F, 2, 2, 2);
            device.SetDefault(new byte[] { 0x19 }, CTPyrometer.Word(0x8000));
            device.SetDefault(new byte[] { 0x3C, 0x04, 0x10, 0x00, 0x00 }, new byte[] { 0, 0, 0x80, 0 });
        }

        /// <summary>
        /// 16 0F / 16 1F: source of relay 1 / 2, in the last byte (all filler reads it). 16 s /
        /// 16 1s: the 5-byte entry of relay 1 / 2 for source s. The reply is the selector and 5 bytes.
        /// </summary>
        private static byte[] Relay(CTPyrometer device, byte[] request)
        {
            byte[] prefix = { 0x16, request[1] };
            bool read = true;
            for (int i = 2; i < 7; i++)
                read &= request[i] == 0xFF;
            var answer = new byte[6];
            answer[0] = request[1];
            if ((request[1] & 0x0F) == 0x0F)
            {
                if (!read)
                    device.Store(prefix, new[] { request[6] });
                for (int i = 1; i < 5; i++)
                    answer[i] = 0xFF;
                answer[5] = device.Value(prefix, 1)[0];
                return answer;
            }
            if (!read)
                device.Store(prefix, new[] { request[2], request[3], request[4], request[5], request[6] });
            device.Value(prefix, 5).CopyTo(answer, 1);
            return answer;
        }

        /// <summary>
        /// 6E src idx + 5 bytes (min, max, LED) writes entry idx of the source; src idx FF×5 reads it.
        /// </summary>
        private static byte[] VisualAlarmEntry(CTPyrometer device, byte[] request)
        {
            byte[] prefix = { 0x6E, request[1], request[2] };
            bool read = true;
            for (int i = 3; i < 8; i++)
                read &= request[i] == 0xFF;
            if (!read)
                device.Store(prefix, new[] { request[3], request[4], request[5], request[6], request[7] });
            var answer = new byte[7];
            answer[0] = request[1];
            answer[1] = request[2];
            device.Value(prefix, 5).CopyTo(answer, 2);
            return answer;
        }
    }
}
