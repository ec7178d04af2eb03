using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using NorviVo.Services;

namespace DownloadExample
{
    // Serves 200 KB from an HttpListener on 127.0.0.1 and downloads it with DownloadService,
    // printing the progress and the finished count. Usage: DownloadExample.exe [port] [file]
    static class Program
    {
        static void Main(string[] args)
        {
            string url = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8765") + "/";
            string file = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "download.bin");
            // 200000 random bytes to serve.
            var data = new byte[200000];
            new Random().NextBytes(data);
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Task.Run(() =>
            {
                // Answers exactly one request, whatever its path below the prefix.
                var ctx = listener.GetContext();
                // The length must be set before the body is written, or HttpListener cannot send
                // it as a header.
                ctx.Response.ContentLength64 = data.Length;
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                ctx.Response.Close();
            });
            var service = new DownloadService();
            service.progressDownload = n => Console.WriteLine("progress " + n + " of " + service.totalDownloadSize);
            service.DownloadFinished = n => Console.WriteLine("finished " + n + " bytes -> " + file);
            service.Download(url + "update.bin", file);
            // Closed after Download returns, so the listener stays up for the whole transfer.
            listener.Close();
        }
    }
}
