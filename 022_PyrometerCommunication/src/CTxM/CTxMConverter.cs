/*
 * Holds one shared converter per CTxM setting type, each pairing a decode function with an encode
 * function and a name. Enum settings use ByteUtil's generic enum helpers, while visual alarm
 * entries, model info and model strings use the layouts in CTxMByteUtil. The fields are static
 * readonly, so every command that refers to one uses the same instance, created when the class is
 * first used. The class has no access modifier, so it is internal to its assembly.
 */
namespace PyrometerCommunication.CTxM
{
    class CTxMConverter
    {

        /// <summary>
        /// The first delegate decodes bytes into a value, the second encodes a value into bytes,
        /// and the string names the converter.
        /// </summary>
        public static readonly ByteConverter<AverageMode> AverageModeConverter = new ByteConverter<AverageMode>(ByteUtil.BytesToEnum<AverageMode>, ByteUtil.EnumToBytes<AverageMode>, "AverageModeConverter");
        public static readonly ByteConverter<HoldMode> HoldModeConverter = new ByteConverter<HoldMode>(ByteUtil.BytesToEnum<HoldMode>, ByteUtil.EnumToBytes<HoldMode>, "HoldModeConverter");
        public static readonly ByteConverter<Source> SourceConverter = new ByteConverter<Source>(ByteUtil.BytesToEnum<Source>, ByteUtil.EnumToBytes<Source>, "SourceConverter");
        /// <summary>
        /// Differs from SourceConverter only in its encoder, EnumToOneByte, so both decode alike
        /// but may write a different number of bytes.
        /// </summary>
        public static readonly ByteConverter<Source> OneByteSourceConverter = new ByteConverter<Source>(ByteUtil.BytesToEnum<Source>, ByteUtil.EnumToOneByte<Source>, "OneByteSourceConverter");
        public static readonly ByteConverter<OutputMode> OutputModeConverter = new ByteConverter<OutputMode>(ByteUtil.BytesToEnum<OutputMode>, ByteUtil.EnumToBytes<OutputMode>, "OutputModeConverter");
        public static readonly ByteConverter<DifferenceMode> DifferenceModeConverter = new ByteConverter<DifferenceMode>(ByteUtil.BytesToEnum<DifferenceMode>, ByteUtil.EnumToBytes<DifferenceMode>, "DifferenceModeConverter");
        public static readonly ByteConverter<Normally> NormallyConverter = new ByteConverter<Normally>(ByteUtil.BytesToEnum<Normally>, ByteUtil.EnumToBytes<Normally>, "NormallyConverter");
        public static readonly ByteConverter<AmbientTemperatureSource> AmbientTemperatureSourceConverter = new ByteConverter<AmbientTemperatureSource>(ByteUtil.BytesToEnum<AmbientTemperatureSource>, ByteUtil.EnumToBytes<AmbientTemperatureSource>, "AmbientTemperatureSourceConverter");
        public static readonly ByteConverter<IOPinFunction> IOPinFunctionConverter = new ByteConverter<IOPinFunction>(ByteUtil.BytesToEnum<IOPinFunction>, ByteUtil.EnumToBytes<IOPinFunction>, "IOPinFunctionConverter");
        public static readonly ByteConverter<VisualAlarmMode> VisualAlarmModeConverter = new ByteConverter<VisualAlarmMode>(ByteUtil.BytesToEnum<VisualAlarmMode>, ByteUtil.EnumToBytes<VisualAlarmMode>, "VisualAlarmModeConverter");
        public static readonly ByteConverter<BufferEndMode> BufferEndModeConverter = new ByteConverter<BufferEndMode>(ByteUtil.BytesToEnum<BufferEndMode>, ByteUtil.EnumToBytes<BufferEndMode>, "BufferEndModeConverter");
        public static readonly ByteConverter<LED> LEDConverter = new ByteConverter<LED>(ByteUtil.BytesToEnum<LED>, ByteUtil.EnumToBytes<LED>, "LEDConverter");
        public static readonly ByteConverter<FieldCalibrationMode> FieldCalibrationModeConverter = new ByteConverter<FieldCalibrationMode>(ByteUtil.BytesToEnum<FieldCalibrationMode>, ByteUtil.EnumToBytes<FieldCalibrationMode>, "FieldCalibrationModeConverter");

        /// <summary>
        /// Encodes with EnumToByte, unlike the EnumToBytes used by the other enum converters;
        /// decoding is the same.
        /// </summary>
        public static readonly ByteConverter<TemperatureUnit> UnitConverter = new ByteConverter<TemperatureUnit>(ByteUtil.BytesToEnum<TemperatureUnit>, ByteUtil.EnumToByte<TemperatureUnit>, "UnitConverter");

        /// <summary>
        /// Encodes to the seven-byte entry layout of CTxMByteUtil.VisualAlarmEntryToBytes and
        /// decodes from the same offsets.
        /// </summary>
        public static readonly ByteConverter<VisualAlarmEntry> VisualAlarmEntryConverter = new ByteConverter<VisualAlarmEntry>(CTxMByteUtil.BytesToVisualAlarmEntry, CTxMByteUtil.VisualAlarmEntryToBytes, "VisualAlarmEntryConverter");

        /// <summary>
        /// Encodes to 30 bytes, of which only the first 18 carry fields.
        /// </summary>
        public static readonly ByteConverter<ModelInfo> ModelInfoConverter = new ByteConverter<ModelInfo>(CTxMByteUtil.BytesToModelInfo, CTxMByteUtil.ModelInfoToBytes, "ModelInfoConverter");

        /// <summary>
        /// Decoding needs at least 24 bytes, and encoding needs an array of at least three strings.
        /// </summary>
        public static readonly ByteConverter<string[]> ModelStringsConverter = new ByteConverter<string[]>(CTxMByteUtil.BytesToModelStrings, CTxMByteUtil.ModelStringsToBytes, "ModelStringsConverter");


    }
}
