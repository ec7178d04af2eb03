using System;

namespace PyrometerCommunication
{
    /// <summary>
    /// One device command: the command bytes, the parameter and answer lengths and the filler
    /// bytes (0xFF) sent in place of the parameter when the value is read.
    /// </summary>
    public abstract class Command
    {
        public readonly byte[] cmd;
        public readonly byte burst;
        public readonly int paramLength;
        public readonly int answerLength;
        public readonly byte[] getbytes;
        public readonly string name;

        protected Command(byte[] cmd, byte burst, int paramLength, int answerLength, byte[] getbytes, string name)
        {
            this.cmd = cmd;
            this.burst = burst;
            this.paramLength = paramLength;
            this.answerLength = answerLength;
            this.getbytes = getbytes;
            this.name = name;
        }

        public static byte[] GetBytes(int paramLength)
        {
            byte[] bytes = new byte[paramLength];
            for (int i = 0; i < paramLength; i++)
                bytes[i] = 0xFF;
            return bytes;
        }

        public override string ToString()
        {
            return name + " (" + ByteUtil.BytesToHexString(cmd) + ")";
        }
    }

    public class Command<T> : Command
    {
        public readonly ByteConverter<T> converter;

        public Command(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, string name)
            : this(cmd, burst, converter, paramLength, paramLength, name)
        {
        }

        public Command(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, int answerLength, string name)
            : this(cmd, burst, converter, paramLength, answerLength, GetBytes(paramLength), name)
        {
        }

        public Command(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, int answerLength, byte[] getbytes, string name)
            : base(cmd, burst, paramLength, answerLength, getbytes, name)
        {
            this.converter = converter;
        }
    }

    /// <summary>
    /// A command whose bytes and name depend on an index, e.g. the output or I/O pin number.
    /// </summary>
    public class IndexedCommand<T>
    {
        public readonly Func<int, byte[]> cmd;
        public readonly byte burst;
        public readonly ByteConverter<T> converter;
        public readonly int paramLength;
        public readonly Func<int, string> name;

        public IndexedCommand(Func<int, byte[]> cmd, byte burst, ByteConverter<T> converter, int paramLength, Func<int, string> name)
        {
            this.cmd = cmd;
            this.burst = burst;
            this.converter = converter;
            this.paramLength = paramLength;
            this.name = name;
        }

        public Command<T> Get(int index)
        {
            return new Command<T>(cmd(index), burst, converter, paramLength, name(index));
        }

        public Command<T> this[int index]
        {
            get { return Get(index); }
        }
    }

    /// <summary>
    /// A command whose reply length is only known from the reply itself.
    /// </summary>
    public class DynamicAnswerLengthCommand<T> : Command<T>
    {
        public DynamicAnswerLengthCommand(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, string name)
            : base(cmd, burst, converter, paramLength, name)
        {
        }
    }
}
