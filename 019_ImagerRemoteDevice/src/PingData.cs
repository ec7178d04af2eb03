/*
 * Groups several Ping senders with a from/to address pair, a completion handler and a mutex. Its
 * only logic is disposal, which walks PingArray and disposes each Ping that is not null.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
namespace ImagerRemoteDevice
{
    internal class PingData : IDisposable
    {
        public PingCompletedEventHandler pingCompletedEventHandler;

        public IPAddress FromAddr;

        public IPAddress ToAddr;

        public PingObject[] PingArray;

        public Mutex PingMutex;

        private void DisposePingSenders()
        {
            PingObject[] objArray = this.PingArray;
            if (objArray != null)
            {
                int index = 0;
                while (index < objArray.Length)
                {
                    Ping pingSender = objArray[index].pingSender;
                    if (pingSender != null)
                    {
                        ((IDisposable)pingSender).Dispose();
                    }
                    index++;
                    objArray = this.PingArray;
                }
            }
        }

        /// <summary>
        /// Ping senders are disposed only when called with true, as Dispose() does. A null
        /// PingArray is skipped.
        /// </summary>
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                this.DisposePingSenders();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
