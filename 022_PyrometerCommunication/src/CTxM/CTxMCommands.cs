/*
 * Binds device commands to the fields of a CTxMConfiguration. CTxMCommand<T> pairs one Command<T>
 * with a getter that reads a value from a configuration and a setter that writes a value into it.
 * RatioIndexedCommand<T> and SourceIndexedCommand<T> hold factories rather than fixed commands:
 * they compute the command bytes and name from an index, or from a Source and an index, and build
 * a fresh Command<T> on each lookup. The non-generic SourceIndexedCommand base lets callers ask
 * for a Command by Source and index without knowing T.
 */
using System;
using System.Text;

namespace PyrometerCommunication.CTxM
{
    public class CTxMCommands
    {


    }

    /// <summary>
    /// The get and set delegates work on a CTxMConfiguration object, apart from the
    /// Command&lt;T&gt; that describes the bytes exchanged with the device.
    /// </summary>
    public class CTxMCommand<T>
    {
        public readonly Action<T, CTxMConfiguration> set;
        public readonly Func<CTxMConfiguration, T> get;
        public readonly Command<T> command;

        public CTxMCommand(Command<T> command, Func<CTxMConfiguration, T> get, Action<T, CTxMConfiguration> set)
        {
            this.get = get;
            this.set = set;
            this.command = command;

        }

        public CTxMCommand(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, string name, Action<T, CTxMConfiguration> set)
        {
            // Set-only commands: any call to get throws NotSupportedException, so callers must not
            // read these values back into a configuration.
            this.get = (CTxMConfiguration configution) => { throw new NotSupportedException("This command can only be set."); };
            this.set = set;
            this.command = new Command<T>(cmd, burst, converter, paramLength, name);
        }

        public CTxMCommand(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, string name, Func<CTxMConfiguration, T> get, Action<T, CTxMConfiguration> set)
        {
            this.get = get;
            this.set = set;
            this.command = new Command<T>(cmd, burst, converter, paramLength, name);
        }

        /// <summary>
        /// Only this overload passes an explicit answerLength to Command&lt;T&gt;; the others leave
        /// it to that constructor.
        /// </summary>
        public CTxMCommand(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, int answerLength, string name, Func<CTxMConfiguration, T> get, Action<T, CTxMConfiguration> set)
        {
            this.get = get;
            this.set = set;
            this.command = new Command<T>(cmd, burst, converter, paramLength, answerLength, name);
        }

        public override string ToString()
        {
            return command.ToString();
        }
    }

    public class RatioIndexedCommand<T>
    {
        public readonly Action<T, CTxMConfiguration, int> set;
        public readonly Func<CTxMConfiguration, int, T> get;
        public readonly IndexedCommand<T> indexCommand;

        public RatioIndexedCommand(IndexedCommand<T> indexCommand, Func<CTxMConfiguration, int, T> get, Action<T, CTxMConfiguration, int> set)
        {
            this.get = get;
            this.set = set;
            this.indexCommand = indexCommand;
        }

        public RatioIndexedCommand(Func<int, byte[]> cmd, byte burst, ByteConverter<T> converter, int paramLength, Func<int, string> name, int[] possibleIndexes, Func<CTxMConfiguration, int, T> get, Action<T, CTxMConfiguration, int> set)
        {

            this.get = get;
            this.set = set;
            this.indexCommand = new IndexedCommand<T>(cmd, burst, converter, paramLength, name);
        }

        /// <summary>
        /// Each access builds a new CTxMCommand whose get and set close over index, so
        /// r[2].get(config) calls this.get(config, 2). Nothing is cached between accesses.
        /// </summary>
        public CTxMCommand<T> this[int index]
        {
            get { return new CTxMCommand<T>(this.indexCommand.Get(index), (CTxMConfiguration configuration) => { return this.get(configuration, index); }, (T value, CTxMConfiguration configuration) => { this.set(value, configuration, index); return; }); }

        }


    }

    /// <summary>
    /// Lets source-indexed commands of different value types sit in one collection and be queried
    /// by Source and index alone.
    /// </summary>
    public abstract class SourceIndexedCommand
    {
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
        /// Holds the converter a second time, under the non-generic ByteConverter type.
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

        /// <summary>
        /// This overload derives the read-request bytes from paramLength through Command.GetBytes
        /// instead of taking them from the caller.
        /// </summary>
        public SourceIndexedCommand(Func<Source, int, byte[]> cmd, byte burst, ByteConverter<T> converter, int paramLength, int answerLength, Func<Source, int, string> name)
        {
            this.converter = converter;
            this.nongenericConverter = converter;
            this.cmd = cmd;
            this.paramLength = paramLength;
            this.answerLength = answerLength;
            this.burst = burst;
            this.name = name;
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
        /// Calls the cmd and name factories with the same source and index, so the bytes and the
        /// name describe one slot. The indexer below builds an identical command.
        /// </summary>
        public Command<T> Get(Source source, int i)
        {
            return new Command<T>(cmd(source, i), burst, converter, paramLength, answerLength, getbytes, name(source, i));
        }

        public Command<T> this[Source source, int index]
        {
            get { return new Command<T>(cmd(source, index), burst, converter, paramLength, answerLength, getbytes, name(source, index)); }
        }

        /// <summary>
        /// Returns the generic command through the non-generic Command type that the base class
        /// declares.
        /// </summary>
        public override Command GetCommand(Source source, int i)
        {
            return this.Get(source, i);
        }
    }
}
