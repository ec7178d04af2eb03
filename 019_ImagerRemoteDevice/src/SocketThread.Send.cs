using System;
using System.Net.Sockets;
namespace ImagerRemoteDevice
{
    public partial class SocketThread
    {
        /// <summary>
        /// Sends Buffer under MutexConnection and returns the number of bytes sent; 0 when the
        /// socket is not connected.
        /// </summary>
        public int Send(byte[] Buffer)
        {
            int num = 0;
            this.MutexConnection.WaitOne();
            try
            {
                if (this.Connected)
                {
                    num = this.clientSocket.Send(Buffer);
                }
            }
            finally
            {
                this.MutexConnection.ReleaseMutex();
            }
            return num;
        }

        public void ReleaseResources()
        {
            if (this.clientSocket != null)
            {
                this.clientSocket.Close();
                this.clientSocket = null;
            }
            if (this.MutexConnection != null)
            {
                this.MutexConnection.Close();
            }
        }
    }
}
