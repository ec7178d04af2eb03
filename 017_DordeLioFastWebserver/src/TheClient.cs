using System;
using System.Net.Sockets;

namespace DordeLio.FastWebserver
{
    public class TheClient
    {
        public enum ClientsStates
        {
            Idle,
            Accespted,
            Connected
        }

        public ClientsStates TheClientState = ClientsStates.Idle;
        public bool Ready = false;
        public bool EndwriteFailed = false;
        public string IPAdressandPort = "";
        public Socket clientsSocket;
        public NetworkStream clientstream;
        public AsyncCallback currentAsyncCallback_WriteContent;
        public byte[] TheContent;
        public int TimeOutCycles = 0;
        public IAsyncResult EndWriteContent;

        public void Reset()
        {
            Ready = false;
            EndwriteFailed = false;
            TimeOutCycles = 0;
            if (clientstream != null)
            {
                clientstream.Close();
            }
            else if (clientsSocket != null)
            {
                clientsSocket.Close();
            }
            clientstream = null;
            clientsSocket = null;
            TheContent = null;
            TheClientState = ClientsStates.Idle;
        }
    }
}
