/*
 * Pairs a DynamicAnswerLengthCommand<T> with a setter that stores a decoded value into a
 * RatioConfiguration. The second constructor builds that command from its raw parts and chains to
 * the first. Unlike the indexed wrappers, this wrapper holds no getter, only the command and the
 * setter.
 */
using System;

namespace PyrometerCommunication.CTRatio
{
    public class RatioDynamicAnswerLengthCommand<T>
    {
        public readonly DynamicAnswerLengthCommand<T> dynamicAnswerLengthCommand;
        public readonly Action<T, RatioConfiguration> set;
        public RatioDynamicAnswerLengthCommand(DynamicAnswerLengthCommand<T> dynamicAnswerLengthCommand, Action<T, RatioConfiguration> set)
        {
            this.dynamicAnswerLengthCommand = dynamicAnswerLengthCommand;
            this.set = set;
        }
        public RatioDynamicAnswerLengthCommand(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, string name, Action<T, RatioConfiguration> set)
            : this(new DynamicAnswerLengthCommand<T>(cmd, burst, converter, paramLength, name), set)
        {
        }
    }
}
