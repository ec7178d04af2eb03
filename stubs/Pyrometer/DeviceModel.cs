// Stands in for the model block of a CT pyrometer (command 0x45: model word, flags, ranges and
// model strings), which decides whether the program takes the device for a CTxM or a CTRatio, and
// for the commands only that family knows.
using System;
using System.Diagnostics;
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

        /// <summary>"CTxM" (the default) or "CTRatio".</summary>
        public static DeviceModel Get(string name)
        {
            switch (name)
            {
                case null:
                case "CTxM":
                    return new CTxMModel();
                case "CTRatio":
                    return new RatioModel();
                default:
                    throw new ArgumentException("Unknown model " + name);
            }
        }

        /// <summary>
        /// The visual alarm ranges of each source start as the object range, with no LED.
        /// </summary>
        protected void DefineVisualAlarmDefaults(CTPyrometer device, int sources)
        {
            var entry = new byte[5];
            CTPyrometer.Temperature(Temperatures[0]).CopyTo(entry, 0);
            CTPyrometer.Temperature(Temperatures[1]).CopyTo(entry, 2);
            for (byte source = 0; source < sources; source++)
            {
                for (byte index = 0; index < 8; index++)
                    device.SetDefault(new byte[] { 0x6E, source, index }, entry);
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
            DefineVisualAlarmDefaults(device, 3);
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
        internal static byte[] VisualAlarmEntry(CTPyrometer device, byte[] request)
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

    /// <summary>
    /// A CTRatio: model word 0x1000 with all ratio flags (dynamic slope, optical sets, uncommitted
    /// value, I/O laser, dirty window, min attenuation). It looks at an object near 1000 °C through
    /// a window whose attenuation drifts: each channel (Wien, T1 1.05 µm, T2 0.9 µm) reads low by
    /// the attenuation and the set emissivity, their ratio does not (shifted only by the set slope).
    /// </summary>
    public class RatioModel : DeviceModel
    {
        private const double C2 = 14388;
        private const double Lambda1 = 1.05;
        private const double Lambda2 = 0.9;
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private CTPyrometer device;

        public RatioModel()
        {
            Modelword = 0x1000;
            Flags[0] = 0x3F;
            Temperatures = new double[] { 700, 1800, -20, 120, 800, 650 };
            ModelStrings = new[] { "CTRATIO", "2MH", "CF2" };
        }

        public double TObject { get { return 1000 + 100 * Math.Sin(clock.Elapsed.TotalSeconds * Math.PI / 2); } }
        /// <summary>Attenuation of the window, %.</summary>
        public double AttenuationPercent { get { return 30 + 20 * Math.Sin(clock.Elapsed.TotalSeconds * 0.7); } }
        public double T1 { get { return Channel(Lambda1); } }
        public double T2 { get { return Channel(Lambda2); } }
        public double TRatio { get { return 1 / (1 / Kelvin(TObject) + Math.Log(Number(new byte[] { 0x08 }) / 1000) / (C2 * (1 / Lambda1 - 1 / Lambda2))) - 273.15; } }

        public override void Define(CTPyrometer device)
        {
            this.device = device;
            device.Define(0x01, 1, 0, 2, r => CTPyrometer.Temperature(TProcess()));
            device.Define(0x08, 1, 2, 2);
            device.Define(0x0A, 1, 0, 2, r => CTPyrometer.Temperature(TRatio));
            device.Define(0x0B, 1, 0, 2, r => CTPyrometer.Temperature(T1));
            device.Define(0x0C, 1, 0, 2, r => CTPyrometer.Temperature(T2));
            device.Define(0x0D, 1, 0, 2, r => CTPyrometer.Word((int)Math.Round(AttenuationPercent * 10)));
            device.Define(0x11, 3, 2, 2);
            device.Define(0x15, 4, 2, 2);
            device.Define(0x18, 2, 2, 2);
            device.Define(0x19, 2, 2, 2);
            device.Define(0x1A, 2, 2, 2);
            device.Define(0x1B, 1, 1, 1);
            device.Define(0x1C, 2, 2, 2, DynamicSlope);
            device.Define(0x1D, 1, 1, 1);
            device.Define(0x1E, 2, 16, 16);
            device.Define(0x1F, 1, 0, 1, RecalcTables);
            device.Define(0x6E, 1, 7, 7, r => CTxMModel.VisualAlarmEntry(device, r));
            device.Define(0x6F, 2, 2, 2);
            device.Define(0x74, 1, 1, 1);
            device.Define(0x8F, 2, 2, 2);
            device.SetDefault(new byte[] { 0x08 }, CTPyrometer.Word(1000));
            device.SetDefault(new byte[] { 0x1A, 0x00 }, CTPyrometer.Word(950));
            device.SetDefault(new byte[] { 0x1C, 0x00 }, CTPyrometer.Temperature(1000));
            DefineVisualAlarmDefaults(device, 7);
            for (byte channel = 0; channel < 3; channel++)
            {
                device.SetDefault(new byte[] { 0x18, channel }, CTPyrometer.Temperature(0));
                device.SetDefault(new byte[] { 0x19, channel }, CTPyrometer.Word(0x8000));
                device.SetDefault(new byte[] { 0x3C, 0x04, channel, 0x00, 0x00 }, new byte[] { 0, 0, 0x03, 0xE8 });
                device.SetDefault(new byte[] { 0x3C, 0x04, (byte)(0x10 + channel), 0x00, 0x00 }, new byte[] { 0, 0, 0x80, 0 });
            }
        }

        private static double Kelvin(double celsius)
        {
            return celsius + 273.15;
        }

        private int Number(byte[] prefix)
        {
            byte[] value = device.Value(prefix, 2);
            return value[0] * 256 + value[1];
        }

        private double Channel(double lambda)
        {
            double emissivity = Number(new byte[] { 0x04 }) / 1000.0;
            double transmission = 1 - AttenuationPercent / 100;
            return 1 / (1 / Kelvin(TObject) - lambda / C2 * Math.Log(transmission / emissivity)) - 273.15;
        }

        /// <summary>The process value is the one the process source (0x74) names.</summary>
        private double TProcess()
        {
            switch (device.Value(new byte[] { 0x74 }, 1)[0])
            {
                case 1: return T1;
                case 2: return T2;
                default: return TRatio;
            }
        }

        /// <summary>
        /// 1C 00: reference temperature (stored). 1C 01 / 02: the emissivity that makes T1 / T2
        /// read the reference. 1C 03: the uncommitted input, a reference sensor on the object.
        /// 1C 04: ADC counts of T1 and T2 (UInt32 each).
        /// </summary>
        private byte[] DynamicSlope(byte[] request)
        {
            byte[] prefix = { 0x1C, request[1] };
            bool read = request[2] == 0xFF && request[3] == 0xFF;
            double tRef = (Number(new byte[] { 0x1C, 0x00 }) - 1000) / 10.0;
            switch (request[1])
            {
                case 0:
                    if (read)
                        return device.Value(prefix, 2);
                    device.Store(prefix, new[] { request[2], request[3] });
                    return new[] { request[2], request[3] };
                case 1:
                case 2:
                    double lambda = request[1] == 1 ? Lambda1 : Lambda2;
                    double epsilon = Math.Exp(C2 / lambda * (1 / Kelvin(tRef) - 1 / Kelvin(Channel(lambda))));
                    return CTPyrometer.Word((int)Math.Round(Math.Min(epsilon, 60) * 1000));
                case 3:
                    return CTPyrometer.Temperature(TObject);
                default:
                    var counts = new byte[8];
                    Count(T1, Lambda1).CopyTo(counts, 0);
                    Count(T2, Lambda2).CopyTo(counts, 4);
                    return counts;
            }
        }

        private static byte[] Count(double celsius, double lambda)
        {
            uint count = (uint)(4e9 * Math.Exp(-C2 / (lambda * Kelvin(celsius))));
            return new byte[] { (byte)(count >> 24), (byte)(count >> 16), (byte)(count >> 8), (byte)count };
        }

        /// <summary>
        /// Takes the dirty window table (1E b, 126 blocks of four floats; the first 42 hold the
        /// transmission axis, ended by zeros) into use when that axis rises; answers 1, else 0.
        /// </summary>
        private byte[] RecalcTables(byte[] request)
        {
            float last = float.MinValue;
            for (byte block = 0; block < 42; block++)
            {
                byte[] value = device.Value(new byte[] { 0x1E, block }, 16);
                for (int i = 0; i < 4; i++)
                {
                    float x = BitConverter.ToSingle(value, 4 * i);
                    if (x == 0)
                        return new byte[] { 1 };
                    if (float.IsNaN(x) || x < last)
                        return new byte[] { 0 };
                    last = x;
                }
            }
            return new byte[] { 1 };
        }
    }
}
