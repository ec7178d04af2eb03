// Stand-in for the fast capture helper process (FastCapture II recording), which the code drives and does not hold:
// it takes the main form's command numbers and records nothing. Compiled into 016 (DordeLioFilterGraph).
using System;

namespace DordeLio.FastCapture
{
    /// <summary>
    /// Fast capture recording process as the main form drives it by command numbers; 10002 ends
    /// the process, and an ended process takes no further commands.
    /// </summary>
    public class FastCaptureRecording : IDisposable
    {
        public int LastCommand;
        private bool stopped;

        public int Command(int command, uint[] param, string text)
        {
            if (stopped)
                return -1;
            LastCommand = command;
            if (command == 10002)
                stopped = true;
            return 0;
        }

        public void Dispose()
        {
            stopped = true;
        }
    }
}
