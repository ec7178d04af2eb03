// Stands in for a chain of ADAM analog output modules (four channels each, addresses 01, 02, ...)
// at the far end of a serial line, as ADAMIPC (001) drives them: "$AA8Ci" asks a channel's output
// range (answer "!AACiRR", RR 30 0~20 mA, 31 4~20 mA, 32 +/-10 V), "#AACi+dd.ddd" sets a channel's
// output (answer "!AA"). With checksums on, a command must end in its checksum (sum of its
// characters mod 256, two hex digits) and answers carry one; otherwise a command with a checksum is
// refused. A module not in the chain, or a command it does not take, gets no answer.
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using PyrometerStandIn;

namespace ADAMStandIn
{
    public class ADAMModules : IDisposable
    {
        public const int CHANNEL_COUNT = 4;

        /// <summary>Range code per module (index 0 = address 01) and channel.</summary>
        public readonly int[,] Ranges;
        /// <summary>Last output set per module and channel.</summary>
        public readonly double[,] Outputs;
        public bool Checksum;
        public int Requests { get; private set; }

        private readonly PseudoTerminal pty;
        private readonly Thread reader;
        private volatile bool running = true;
        private static readonly Regex RANGE = new Regex(@"^\$(\d{2})8C(\d)$");
        private static readonly Regex OUTPUT = new Regex(@"^#(\d{2})C(\d)([\+-]\d{2}\.\d{3})$");

        public string PortName { get { return pty.PortName; } }

        public ADAMModules(int moduleCount, string linkName = null)
        {
            Ranges = new int[moduleCount, CHANNEL_COUNT];
            Outputs = new double[moduleCount, CHANNEL_COUNT];
            for (int m = 0; m < moduleCount; m++)
                for (int c = 0; c < CHANNEL_COUNT; c++)
                    Ranges[m, c] = 30;
            pty = new PseudoTerminal(linkName);
            reader = new Thread(Listen) { IsBackground = true, Name = "ADAM stand-in" };
            reader.Start();
        }

        private void Listen()
        {
            byte[] buffer = new byte[256];
            StringBuilder line = new StringBuilder();
            while (running)
            {
                int n;
                try
                {
                    n = pty.Read(buffer, 100);
                }
                catch (Exception)
                {
                    return;
                }
                for (int i = 0; i < n; i++)
                {
                    char ch = (char)buffer[i];
                    if (ch != '\r')
                    {
                        line.Append(ch);
                        continue;
                    }
                    string answer = Answer(line.ToString());
                    line.Length = 0;
                    if (answer != null)
                        pty.Write(Encoding.ASCII.GetBytes(answer + "\r"));
                }
            }
        }

        /// <summary>
        /// The answer to one command (without its '\r'), or null when the modules stay silent.
        /// </summary>
        public string Answer(string command)
        {
            Requests++;
            if (Checksum)
            {
                if (command.Length < 3 || command.Substring(command.Length - 2) != Sum(command.Substring(0, command.Length - 2)))
                    return null;
                command = command.Substring(0, command.Length - 2);
            }
            Match m = RANGE.Match(command);
            if (m.Success)
            {
                int module = int.Parse(m.Groups[1].Value) - 1, channel = int.Parse(m.Groups[2].Value);
                if (!Exists(module, channel))
                    return null;
                return Reply(string.Format("!{0}C{1}{2}", m.Groups[1].Value, channel, Ranges[module, channel]));
            }
            m = OUTPUT.Match(command);
            if (m.Success)
            {
                int module = int.Parse(m.Groups[1].Value) - 1, channel = int.Parse(m.Groups[2].Value);
                if (!Exists(module, channel))
                    return null;
                Outputs[module, channel] = double.Parse(m.Groups[3].Value, System.Globalization.CultureInfo.InvariantCulture);
                return Reply("!" + m.Groups[1].Value);
            }
            return null;
        }

        private bool Exists(int module, int channel)
        {
            return module >= 0 && module < Ranges.GetLength(0) && channel < CHANNEL_COUNT;
        }

        private string Reply(string text)
        {
            return Checksum ? text + Sum(text) : text;
        }

        public static string Sum(string text)
        {
            int sum = 0;
            foreach (char ch in text)
                sum += ch;
            return (sum % 256).ToString("X2");
        }

        public void Dispose()
        {
            running = false;
            reader.Join(500);
            pty.Dispose();
        }
    }
}
