/*
 * Declares the ByteConverter instances the CTRatio commands use, each pairing a decoder, an
 * encoder and a name. The enum converters all decode through ByteUtil.BytesToEnum and differ only
 * in the encoder, which matches the parameter length of the command that uses them. The structure
 * converters wrap the RatioByteUtil method pairs.
 */
using PyrometerCommunication.Devices;

namespace PyrometerCommunication.CTRatio
{
    public class RatioConverter
    {
        /// <summary>
        /// Enum converters that encode with EnumToBytes, used by commands with two-byte parameters
        /// such as AverageMode (06 01) and the output and pin enums.
        /// </summary>
        public static readonly ByteConverter<AverageMode> AverageModeConverter					        = new ByteConverter<AverageMode>(ByteUtil.BytesToEnum<AverageMode>, ByteUtil.EnumToBytes<AverageMode>, "AverageModeConverter");
        public static readonly ByteConverter<HoldMode> HoldModeConverter						        = new ByteConverter<HoldMode>(ByteUtil.BytesToEnum<HoldMode>, ByteUtil.EnumToBytes<HoldMode>, "HoldModeConverter");
        public static readonly ByteConverter<Source> SourceConverter							        = new ByteConverter<Source>(ByteUtil.BytesToEnum<Source>, ByteUtil.EnumToBytes<Source>, "SourceConverter");
        /// <summary>
        /// ProcessSource (0x74) sends a one-byte parameter, so it encodes with EnumToOneByte while
        /// decoding stays the same.
        /// </summary>
        public static readonly ByteConverter<ProcessSource> ProcessSourceConverter				        = new ByteConverter<ProcessSource>(ByteUtil.BytesToEnum<ProcessSource>, ByteUtil.EnumToOneByte<ProcessSource>, "ProcessSourceConverter");
        /// <summary>
        /// Same enum as SourceConverter, but for one-byte source parameters such as
        /// MainDisplaySource (0x73). The two-byte SourceConverter serves the output, pin and visual
        /// alarm sources.
        /// </summary>
        public static readonly ByteConverter<Source> OneByteSourceConverter					            = new ByteConverter<Source>(ByteUtil.BytesToEnum<Source>, ByteUtil.EnumToOneByte<Source>, "OneByteSourceConverter");
        public static readonly ByteConverter<OutputMode> OutputModeConverter					        = new ByteConverter<OutputMode>(ByteUtil.BytesToEnum<OutputMode>, ByteUtil.EnumToBytes<OutputMode>, "OutputModeConverter");
        public static readonly ByteConverter<DifferenceMode> DifferenceModeConverter			        = new ByteConverter<DifferenceMode>(ByteUtil.BytesToEnum<DifferenceMode>, ByteUtil.EnumToBytes<DifferenceMode>, "DifferenceModeConverter");
        public static readonly ByteConverter<Normally> NormallyConverter						        = new ByteConverter<Normally>(ByteUtil.BytesToEnum<Normally>, ByteUtil.EnumToBytes<Normally>, "NormallyConverter");
        public static readonly ByteConverter<AmbientTemperatureSource> AmbientTemperatureSourceConverter= new ByteConverter<AmbientTemperatureSource>(ByteUtil.BytesToEnum<AmbientTemperatureSource>, ByteUtil.EnumToBytes<AmbientTemperatureSource>, "AmbientTemperatureSourceConverter");
        public static readonly ByteConverter<IOPinFunction> IOPinFunctionConverter				        = new ByteConverter<IOPinFunction>(ByteUtil.BytesToEnum<IOPinFunction>, ByteUtil.EnumToBytes<IOPinFunction>, "IOPinFunctionConverter");
        public static readonly ByteConverter<VisualAlarmMode> VisualAlarmModeConverter			        = new ByteConverter<VisualAlarmMode>(ByteUtil.BytesToEnum<VisualAlarmMode>, ByteUtil.EnumToBytes<VisualAlarmMode>, "VisualAlarmModeConverter");
        public static readonly ByteConverter<BufferEndMode> BufferEndModeConverter				        = new ByteConverter<BufferEndMode>(ByteUtil.BytesToEnum<BufferEndMode>, ByteUtil.EnumToBytes<BufferEndMode>, "BufferEndModeConverter");
        public static readonly ByteConverter<LED> LEDConverter								            = new ByteConverter<LED>(ByteUtil.BytesToEnum<LED>, ByteUtil.EnumToBytes<LED>, "LEDConverter");
        public static readonly ByteConverter<MaxAttenuationMode> MaxAttenuationModeConverter	        = new ByteConverter<MaxAttenuationMode>(ByteUtil.BytesToEnum<MaxAttenuationMode>, ByteUtil.EnumToBytes<MaxAttenuationMode>, "MaxAttenuationModeConverter");
        /// <summary>
        /// Encodes with EnumToByte, a third encoder, for the one-byte TemperatureUnit command.
        /// </summary>
        public static readonly ByteConverter<TemperatureUnit> UnitConverter						        = new ByteConverter<TemperatureUnit>(ByteUtil.BytesToEnum<TemperatureUnit>, ByteUtil.EnumToByte<TemperatureUnit>, "UnitConverter");
        /// <summary>
        /// Converts a visual alarm entry through RatioByteUtil's 7-byte layout: source, index, two
        /// temperatures, LED.
        /// </summary>
        public static readonly ByteConverter<VisualAlarmEntry> VisualAlarmEntryConverter		        = new ByteConverter<VisualAlarmEntry>(RatioByteUtil.BytesToVisualAlarmEntry, RatioByteUtil.VisualAlarmEntryToBytes, "VisualAlarmEntryConverter");
        /// <summary>
        /// Converts the 30-byte model block; the encoder leaves bytes 22 to 29 at zero.
        /// </summary>
        public static readonly ByteConverter<ModelInfo> ModelInfoConverter						        = new ByteConverter<ModelInfo>(RatioByteUtil.BytesToModelInfo, RatioByteUtil.ModelInfoToBytes, "ModelInfoConverter");
        /// <summary>
        /// Converts the three 8-byte model strings; each string must encode to at least 8 UTF-8
        /// bytes when written.
        /// </summary>
        public static readonly ByteConverter<string[]> ModelStringsConverter					        = new ByteConverter<string[]>(RatioByteUtil.BytesToModelStrings, RatioByteUtil.ModelStringsToBytes, "ModelStringsConverter");
    }
}
