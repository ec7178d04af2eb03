using System;

namespace PyrometerCommunication.CTxM
{
    /// <summary>
    /// A relay of the relay board: the source it switches on and one entry (threshold,
    /// hysteresis, contact) per source.
    /// </summary>
    [Serializable]
    public class Relay
    {
        public Source Source { get; set; }
        public Entry[] Entries { get; set; }

        public Relay()
        {
            Entries = new Entry[Enum.GetValues(typeof(Source)).Length];
            for (int i = 0; i < Entries.Length; i++)
                Entries[i] = new Entry();
        }

        public Entry GetEntry(Source source)
        {
            return Entries[(int)source];
        }

        public Entry GetCurrentEntry()
        {
            return GetEntry(Source);
        }

        /// <summary>
        /// Sent as 5 bytes after 0x16 and the selector: threshold (2, like a temperature),
        /// hysteresis in tenths (1), normally (1), difference mode (1).
        /// </summary>
        [Serializable]
        public class Entry
        {
            public double Threshold { get; set; }
            public double Hysteresis { get; set; }
            public Normally Normally { get; set; }
            public DifferenceMode DifferenceMode { get; set; }

            public byte[] GetBytes()
            {
                byte[] threshold = ByteUtil.TemperatureToBytes(Threshold);
                return new byte[] { threshold[0], threshold[1], Convert.ToByte(Hysteresis * 10.0), (byte)Normally, (byte)DifferenceMode };
            }

            /// <summary>
            /// The reply is the selector byte followed by the 5 entry bytes.
            /// </summary>
            public static Entry From6Bytes(byte[] bytes)
            {
                return new Entry()
                {
                    Threshold = ByteUtil.BytesToTemperature(bytes, 1),
                    Hysteresis = bytes[3] / 10.0,
                    Normally = EnumUtil.Get<Normally>(bytes[4]),
                    DifferenceMode = EnumUtil.Get<DifferenceMode>(bytes[5])
                };
            }
        }
    }
}
