using System;

namespace DordeLio
{
    //Additional class to store data transmitted asynchronously 
    public unsafe class SendObjData : System.IDisposable
    {
        //The string will be transmitted
        public string Str;

        //Pointer to the byte-array allocated
        public byte* Buf;

        //Length of the transmitted buffer
        public int Len;

        //Command identification 
        public int MsgID;

        //Counter of the transmissions
        public int Counter;

        //Constructor 
        public SendObjData(string str, int msgID, int counter)
        {
            // Buf starts as null and is filled elsewhere, so disposing frees memory only once a
            // buffer has been assigned.
            this.Str = str;
            this.Buf = null;
            this.Counter = counter;
            this.MsgID = msgID;

            // Len counts UTF-16 characters, not bytes.
            this.Len = str.Length;
        }

        private void FreeBuffer()
        {
            // The pointer is reset after it is freed, so that a second Dispose frees nothing.
            byte* buffer = this.Buf;
            if (buffer != null)
            {
                Program.FreeNative((void*)buffer);
                this.Buf = null;
            }
        }

        /// <summary>
        /// A finalizer is never declared, so the buffer is released only through an explicit
        /// Dispose.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                FreeBuffer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
