/*
 * Builds device commands addressed by a Source value and an integer index. SourceIndexedCommand<T>
 * keeps a byte-pattern factory, a name factory, a converter and fixed lengths. On each request it
 * calls the factories with the pair to produce a new Command<T>, and its non-generic base lets
 * callers obtain such commands without knowing T. RatioSourceIndexedCommand<T> wraps one of these
 * with get and set delegates over RatioConfiguration, and for each (source, index) it returns a
 * RatioCommand<T> with that pair bound in.
 */
using System;
using System.Text;

namespace PyrometerCommunication.CTRatio
{
    public abstract class SourceIndexedCommand
    {

        /// <summary>
        /// Type-erased access that returns the same command as the generic Get, typed as Command.
        /// </summary>
        public abstract Command GetCommand(Source source, int i);
    }
    public class SourceIndexedCommand<T> : SourceIndexedCommand
    {
        public readonly Func<Source, int, byte[]> cmd;
        public readonly int paramLength;
        public readonly int answerLength;
        public readonly byte[] getbytes;
        public readonly byte burst;
        /// <summary>
        /// The same converter object as converter, stored under its non-generic base type.
        /// </summary>
        public readonly ByteConverter nongenericConverter;
        public readonly Func<Source, int, string> name;
        public readonly ByteConverter<T> converter;
        public SourceIndexedCommand(Func<Source, int, byte[]> cmd, byte burst, ByteConverter<T> converter, int paramLength, int answerLength, byte[] getbytes, Func<Source, int, string> name, int[] possibleIndexes)
        {
            this.converter = converter;
            this.nongenericConverter = converter;
            this.cmd = cmd;
            this.paramLength = paramLength;
            this.answerLength = answerLength;
            this.burst = burst;
            this.name = name;
            this.getbytes = getbytes;
        }
        public SourceIndexedCommand(Func<Source, int, byte[]> cmd, byte burst, ByteConverter<T> converter, int paramLength, int answerLength, Func<Source, int, string> name)
        {
            this.converter = converter;
            this.nongenericConverter = converter;
            this.cmd = cmd;
            this.paramLength = paramLength;
            this.answerLength = answerLength;
            this.burst = burst;
            this.name = name;
            // Derives getbytes from paramLength through Command.GetBytes instead of taking it from
            // the caller.
            this.getbytes = Command.GetBytes(paramLength);
        }
        public SourceIndexedCommand(Func<Source, int, byte[]> cmd, byte burst, ByteConverter<T> converter, int paramLength, int answerLength, byte[] getbytes, Func<Source, int, string> name)
        {
            this.converter = converter;
            this.nongenericConverter = converter;
            this.cmd = cmd;
            this.paramLength = paramLength;
            this.answerLength = answerLength;
            this.burst = burst;
            this.name = name;
            this.getbytes = getbytes;
        }
        /// <summary>
        /// Calls both factories on every request, so each call yields a new Command&lt;T&gt;. For
        /// example, Get(s, 2) takes its bytes from cmd(s, 2) and its name from name(s, 2).
        /// </summary>
        public Command<T> Get(Source source, int i)
        {
            return new Command<T>(cmd(source, i), burst, converter, paramLength, answerLength, getbytes, name(source, i));
        }
        public override Command GetCommand(Source source, int i)
        {
            return Get(source, i);
        }
        /// <summary>
        /// Produces the same result as Get(source, index).
        /// </summary>
        public Command<T> this[Source source, int index]
        {
            get
            {
                return new Command<T>(cmd(source, index), burst, converter, paramLength, answerLength, getbytes, name(source, index));
            }
        }
    }

    public class RatioSourceIndexedCommand<T>
    {
        public readonly Action<T, RatioConfiguration, Source, int> set;
        public readonly Func<RatioConfiguration, Source, int, T> get;

        public readonly SourceIndexedCommand<T> sourceIndexedCommand;

        public RatioSourceIndexedCommand(SourceIndexedCommand<T> sourceIndexedCommand, Func<RatioConfiguration, Source, int, T> get, Action<T, RatioConfiguration, Source, int> set)
        {
            this.get = get;
            this.set = set;
            this.sourceIndexedCommand = sourceIndexedCommand;
        }
        /// <summary>
        /// Passes paramLength as the answer length too, so the reply is expected to be as long as
        /// the parameter.
        /// </summary>
        public RatioSourceIndexedCommand(Func<Source, int, byte[]> cmd, byte burst, ByteConverter<T> converter, int paramLength, Func<Source, int, string> name, int[] possibleIndexes, Func<RatioConfiguration, Source, int, T> get, Action<T, RatioConfiguration, Source, int> set)
            : this(new SourceIndexedCommand<T>(cmd, burst, converter, paramLength, paramLength, Command.GetBytes(paramLength), name, possibleIndexes), get, set)
        {
        }
        public RatioSourceIndexedCommand(Func<Source, int, byte[]> cmd, byte burst, ByteConverter<T> converter, int paramLength, int answerLength, Func<Source, int, string> name, int[] possibleIndexes, Func<RatioConfiguration, Source, int, T> get, Action<T, RatioConfiguration, Source, int> set)
            : this(new SourceIndexedCommand<T>(cmd, burst, converter, paramLength, answerLength, Command.GetBytes(paramLength), name, possibleIndexes), get, set)
        {
        }

        public RatioCommand<T> this[Source source, int index]
        {
            get
            {
                // The lambdas capture source and index, so the returned command reads and writes
                // the configuration slot for that pair without the caller passing it again.
                return new RatioCommand<T>(sourceIndexedCommand.Get(source, index), configuration => get(configuration, source, index), (value, configuration) => set(value, configuration, source, index));
            }
        }
    }
}
