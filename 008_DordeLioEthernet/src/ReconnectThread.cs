/*
 * Pings an address until it answers, reporting progress through OnReconnectState, whose handler
 * also decides whether the search goes on. Run does nothing when address is null; otherwise it
 * pings on every fourth loop pass. After each pass it calls the handler with Searching and sleeps
 * for the chosen delay while the handler returns true. A successful ping raises Found and ends the
 * loop, and a missing handler or a false return raises Canceled and ends it.
 */
using System;
using System.Text;
using System.Net;

namespace DordeLio.Ethernet
{
    public class ReconnectThread
    {

        /// <summary>
        /// Handlers return true to keep searching; when several handlers are subscribed, only the
        /// last one's result decides the Searching check.
        /// </summary>
        public delegate bool OnReconnectStateEventHandler(ReconnectState state);
        public event OnReconnectStateEventHandler OnReconnectState;

        bool terminate;

        public IPAddress address;

        public ReconnectThread()
        {

            // initialize state
            terminate = false;

        }

        public void Run()
        {

            if (address != null) {

                System.Net.NetworkInformation.Ping Pinger = new System.Net.NetworkInformation.Ping();
                System.Net.NetworkInformation.PingOptions PingOptions = new System.Net.NetworkInformation.PingOptions();
                PingOptions.DontFragment = true;

                terminate = false;

                int c = 0;

                int delay = 600;

                while (!terminate) {

                    bool detect = false;

                    // IEEERemainder rounds the quotient to the nearest integer, so results can be
                    // negative (c = 3 gives -1), but the result is zero exactly for multiples of
                    // 4, so pings go out on passes 0, 4, 8 and so on.
                    int mod4 = (int)System.Math.IEEERemainder(c, 4);

                    c = c + 1;

                    if (mod4 == 0) {

                        DateTime now = DateTime.Now;

                        try {

                            System.Net.NetworkInformation.PingReply PingReply = Pinger.Send(address, 250, System.Text.Encoding.UTF8.GetBytes("Ping Imager - Ping Imager - Ping Imager"), PingOptions);

                            if (PingReply.Status == System.Net.NetworkInformation.IPStatus.Success) {

                                Module1.Sleep(1000);
                                detect = true;

                            }

                        } catch (System.Net.NetworkInformation.PingException) {
                            // just catch
                        }


                        TimeSpan delta = DateTime.Now - now;

                        int d = delta.Milliseconds;

                        int k;
                        // Clamps the wait between 250 and 600 ms from the measured ping time: 100
                        // gives 250, 400 gives 400, and 700 gives 600.
                        if (d < 600) {
                            if (d <= 250) {
                                k = 250;
                            } else {
                                k = d;
                            }
                        } else {
                            k = 600;
                        }

                        delay = k;

                        if (detect) {

                            OnReconnectStateEventHandler OnReconnectState = this.OnReconnectState;

                            // if we detected the server then stop pinging and exit loop
                            OnReconnectState?.Invoke(ReconnectState.Found);

                            break;

                        }
                    }

                    OnReconnectStateEventHandler OnReconnectState1 = this.OnReconnectState;

                    if (OnReconnectState1 != null && OnReconnectState1.Invoke(ReconnectState.Searching)) {

                        Module1.Sleep((uint)delay);

                    } else {

                        OnReconnectStateEventHandler OnReconnectState2 = this.OnReconnectState;

                        OnReconnectState2?.Invoke(ReconnectState.Canceled);

                        break;

                    }

                }

            }

        }

    }

}
