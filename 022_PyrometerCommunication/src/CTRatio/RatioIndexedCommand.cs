/*
 * Adapts an indexed device command to a RatioConfiguration by holding an IndexedCommand<T>
 * together with get and set delegates that take an index. The indexer asks the IndexedCommand for
 * the command at one index. It returns a RatioCommand<T> whose getter and setter have that same
 * index bound in, so callers deal with one concrete setting at a time.
 */
using System;

namespace PyrometerCommunication.CTRatio
{
    public class RatioIndexedCommand<T>
    {
        public readonly Action<T, RatioConfiguration, int> set;
        public readonly Func<RatioConfiguration, int, T> get;

        public readonly IndexedCommand<T> indexCommand;

        public RatioIndexedCommand(IndexedCommand<T> indexCommand, Func<RatioConfiguration, int, T> get, Action<T, RatioConfiguration, int> set)
        {
            this.get = get;
            this.set = set;
            this.indexCommand = indexCommand;
        }
        public RatioIndexedCommand(Func<int, byte[]> cmd, byte burst, ByteConverter<T> converter, int paramLength, Func<int, string> name, int[] possibleIndexes, Func<RatioConfiguration, int, T> get, Action<T, RatioConfiguration, int> set)
            : this(new IndexedCommand<T>(cmd, burst, converter, paramLength, name), get, set)
        {
        }

        public RatioCommand<T> this[int index]
        {
            get
            {
                // The lambdas capture index, so for example this[1] yields a command whose
                // accessors always call get(configuration, 1) and set(value, configuration, 1).
                return new RatioCommand<T>(indexCommand.Get(index), configuration => get(configuration, index), (value, configuration) => set(value, configuration, index));
            }
        }
    }
}
