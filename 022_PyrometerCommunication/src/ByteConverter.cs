using System;
using PyrometerCommunication.Devices;

namespace PyrometerCommunication
{
    /// <summary>
    /// Converters between the device's big-endian byte values and their meaning.
    /// </summary>
    public abstract class ByteConverter
    {
        /// <summary>
        /// The non-generic base lets converters of any type be held together and told apart by
        /// name.
        /// </summary>
        public readonly string name;

        protected ByteConverter(string name)
        {
            this.name = name;
        }

        public static readonly ByteConverter<double> TemperatureConverter = new ByteConverter<double>(ByteUtil.BytesToTemperature, ByteUtil.TemperatureToBytes, "TemperatureConverter");
        public static readonly ByteConverter<double> Decimal1000Converter = new ByteConverter<double>(ByteUtil.BytesToDouble, ByteUtil.DoubleToBytes, "Decimal1000Converter");
        public static readonly ByteConverter<double> Decimal10Converter = new ByteConverter<double>(ByteUtil.BytesToDouble10, ByteUtil.Double10ToBytes, "Decimal10Converter");
        public static readonly ByteConverter<double> GainConverter = new ByteConverter<double>(ByteUtil.BytesToGain, ByteUtil.GainToBytes, "GainConverter");
        public static readonly ByteConverter<uint> UInt32Converter = new ByteConverter<uint>(ByteUtil.BytesToUInt32, ByteUtil.UInt32ToBytes, "UInt32Converter");
        public static readonly ByteConverter<int> Int16Converter = new ByteConverter<int>(ByteUtil.BytesToInt, ByteUtil.Int16ToBytes, "Int16Converter");
        /// <summary>
        /// Only the first byte is read; any further bytes are ignored.
        /// </summary>
        public static readonly ByteConverter<byte> OneByteConverter = new ByteConverter<byte>(bytes => bytes[0], ByteUtil.ByteToBytes, "OneByteConverter");
        /// <summary>
        /// Returns the very array it was given, in both directions, so changes made by the caller
        /// show through.
        /// </summary>
        public static readonly ByteConverter<byte[]> NoChangesConverter = new ByteConverter<byte[]>(bytes => bytes, bytes => bytes, "NoChangesConverter");
        public static readonly ByteConverter<bool> OneByteBoolConverter = new ByteConverter<bool>(ByteUtil.BytesToBool, ByteUtil.BoolToOneByte, "OneByteBoolConverter");
        /// <summary>
        /// Reads like OneByteBoolConverter but writes two bytes.
        /// </summary>
        public static readonly ByteConverter<bool> TwoByteBoolConverter = new ByteConverter<bool>(ByteUtil.BytesToBool, ByteUtil.BoolToTwoBytes, "TwoByteBoolConverter");
        public static readonly ByteConverter<Baudrate> BaudrateConverter = new ByteConverter<Baudrate>(ByteUtil.BytesToEnum<Baudrate>, ByteUtil.EnumToOneByte<Baudrate>, "BaudrateConverter");
    }

    /// <summary>
    /// No length checks here; each delegate decides what a short array does.
    /// </summary>
    public class ByteConverter<T> : ByteConverter
    {
        private readonly Func<byte[], T> fromBytes;
        private readonly Func<T, byte[]> toBytes;

        public ByteConverter(Func<byte[], T> fromBytes, Func<T, byte[]> toBytes, string name) : base(name)
        {
            this.fromBytes = fromBytes;
            this.toBytes = toBytes;
        }

        public T FromBytes(byte[] bytes)
        {
            return fromBytes(bytes);
        }

        public byte[] ToBytes(T value)
        {
            return toBytes(value);
        }
    }

    /// <summary>
    /// Four-byte big-endian values, scaled like their two-byte counterparts.
    /// </summary>
    public class FourByteConverter
    {
        /// <summary>
        /// Stored as tenths with an offset of 1000: 25.0 is written as 1250, and 1250 reads back as
        /// 25.0. Convert.ToInt32 rounds halves to the even number.
        /// </summary>
        public static readonly ByteConverter<double> TemperatureConverter = new ByteConverter<double>(bytes => (FourByteUtil.BytesToInt32(bytes) - 1000) / 10.0, t => FourByteUtil.Int32ToBytes(Convert.ToInt32(t * 10.0 + 1000.0)), "FourByteTemperatureConverter");
        /// <summary>
        /// 32768 stands for a gain of 1.0, so 0.5 is 16384. A gain of 65536 or more overflows
        /// Int32, and Convert.ToInt32 throws.
        /// </summary>
        public static readonly ByteConverter<double> GainConverter = new ByteConverter<double>(bytes => FourByteUtil.BytesToInt32(bytes) / 32768.0, g => FourByteUtil.Int32ToBytes(Convert.ToInt32(g * 32768.0)), "FourByteGainConverter");
    }
}
