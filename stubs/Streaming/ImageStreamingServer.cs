// Stands in for the MJPEG ImageStreamingServer library (namespace Streaming) used by 018's ScreenCapture:
// an HTTP server on a TCP port that answers every client with a multipart/x-mixed-replace stream of JPEG
// images taken from an IEnumerable<Image>, one every Interval milliseconds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Streaming
{
    public class ImageStreamingServer : IDisposable
    {
        private const string Boundary = "--boundary";
        private readonly IEnumerable<Image> images;
        private readonly List<Socket> clients = new List<Socket>();
        private TcpListener listener;
        private Thread thread;

        public int Interval { get; set; }

        public bool IsRunning
        {
            get { return thread != null && thread.IsAlive; }
        }

        public ImageStreamingServer(IEnumerable<Image> imagesSource)
        {
            images = imagesSource;
            Interval = 50;
        }

        public void Start(int port)
        {
            lock (this)
            {
                listener = new TcpListener(IPAddress.Any, port);
                listener.Start();
                thread = new Thread(Listen) { IsBackground = true, Name = "ImageStreamingServer" };
                thread.Start();
            }
        }

        public void Stop()
        {
            if (!IsRunning)
            {
                return;
            }
            listener.Stop();
            thread.Join(1000);
            lock (clients)
            {
                foreach (Socket s in clients)
                {
                    s.Close();
                }
                clients.Clear();
            }
            thread = null;
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    Socket client = listener.AcceptSocket();
                    ThreadPool.QueueUserWorkItem(ClientThread, client);
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void ClientThread(object state)
        {
            Socket socket = (Socket)state;
            lock (clients)
            {
                clients.Add(socket);
            }
            try
            {
                using (NetworkStream stream = new NetworkStream(socket, true))
                {
                    byte[] request = new byte[4096];
                    stream.Read(request, 0, request.Length);
                    Write(stream, "HTTP/1.1 200 OK\r\nContent-Type: multipart/x-mixed-replace; boundary=" + Boundary
                        + "\r\nCache-Control: no-cache\r\nConnection: close\r\n\r\n");
                    foreach (Image image in images)
                    {
                        if (image == null)
                        {
                            continue;
                        }
                        using (MemoryStream ms = new MemoryStream())
                        {
                            image.Save(ms, ImageFormat.Jpeg);
                            Write(stream, Boundary + "\r\nContent-Type: image/jpeg\r\nContent-Length: " + ms.Length + "\r\n\r\n");
                            ms.WriteTo(stream);
                            Write(stream, "\r\n");
                            stream.Flush();
                        }
                        Thread.Sleep(Interval);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                lock (clients)
                {
                    clients.Remove(socket);
                }
            }
        }

        private static void Write(Stream stream, string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
