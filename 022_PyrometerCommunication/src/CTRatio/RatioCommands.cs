using PyrometerCommunication.Devices;
using System;
using System.ComponentModel;

namespace PyrometerCommunication.CTRatio
{
    public class RatioCommands
    {
    }

    /// <summary>
    /// Joins a device command with functions that read and write the matching value in a
    /// RatioConfiguration.
    /// </summary>
    public class RatioCommand<T>
    {
        public readonly Action<T, RatioConfiguration> set;
        public readonly Func<RatioConfiguration, T> get;
        public readonly Command<T> command;

        public RatioCommand(Command<T> command, Func<RatioConfiguration, T> get, Action<T, RatioConfiguration> set)
        {
            this.get = get;
            this.set = set;
            this.command = command;
        }

        /// <summary>
        /// This form has no getter: get always throws NotSupportedException, so the command can
        /// only be written to a configuration.
        /// </summary>
        public RatioCommand(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, String name, Action<T, RatioConfiguration> set)
        {
            get = (configution) => { throw new System.NotSupportedException(); };
            this.set = set;
            this.command = new Command<T>(cmd, burst, converter, paramLength, name);
        }

        public RatioCommand(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, String name, Func<RatioConfiguration, T> get, Action<T, RatioConfiguration> set)
        {
            this.get = get;
            this.set = set;
            this.command = new Command<T>(cmd, burst, converter, paramLength, name);
        }

        /// <summary>
        /// Only this constructor passes an answer length; the others use the command's form without
        /// one.
        /// </summary>
        public RatioCommand(byte[] cmd, byte burst, ByteConverter<T> converter, int paramLength, int answerLength, String name, Func<RatioConfiguration, T> get, Action<T, RatioConfiguration> set)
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
}
