using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using NorviVo.Services;
using Xunit;

public class DownloadServiceTests : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly byte[] content = new byte[200000];
    readonly string url;
    readonly string file = Path.GetTempFileName();

    public DownloadServiceTests()
    {
        // A fixed seed gives the same content on every run.
        new Random(1).NextBytes(content);
        // Binding port 0 lets the OS choose a free port; the probe is stopped so HttpListener can
        // take it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        // HttpListener prefixes must end with a slash.
        url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(url);
        listener.Start();
        Task.Run(Serve);
    }

    // Serves the content at /file and 404 for anything else, until the listener stops.
    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            // GetContextAsync throws once the listener is closed, which ends the loop.
            try { ctx = await listener.GetContextAsync(); } catch { return; }
            if (ctx.Request.Url.AbsolutePath == "/file")
            {
                // A fixed Content-Length tells the client the total size up front;
                // totalDownloadSize is checked against it.
                ctx.Response.ContentLength64 = content.Length;
                ctx.Response.OutputStream.Write(content, 0, content.Length);
            }
            else
                ctx.Response.StatusCode = 404;
            ctx.Response.Close();
        }
    }

    public void Dispose()
    {
        // Closing the listener also ends the Serve loop.
        listener.Close();
        File.Delete(file);
    }

    [Fact]
    public void DownloadsToDiskReportingProgressAndTheFinishedCount()
    {
        var service = new DownloadService();
        var progress = new List<long>();
        long finished = -1;
        service.progressDownload = n => progress.Add(n);
        service.DownloadFinished = n => finished = n;
        service.Download(url + "file", file);
        Assert.Equal(content.Length, service.totalDownloadSize);
        // Progress comes every 40960 bytes: of 200000, four full steps reach 163840 and the last
        // 36160 bytes never reach a fifth report.
        Assert.Equal(new long[] { 40960, 81920, 122880, 163840 }, progress);
        Assert.Equal(content.Length, finished);
        Assert.Equal(content, File.ReadAllBytes(file));
    }

    [Fact]
    public void TryExitStopsTheDownloadWithoutFinishing()
    {
        var service = new DownloadService();
        bool finished = false;
        // Exit is asked for on the first progress report.
        service.progressDownload = n => service.TryExit = true;
        service.DownloadFinished = n => finished = true;
        service.Download(url + "file", file);
        Assert.False(finished);
        // Only the first 40960-byte step reached the disk.
        Assert.Equal(40960, new FileInfo(file).Length);
    }

    [Fact]
    public void AnErrorStatusThrowsBeforeWriting()
    {
        var service = new DownloadService();
        // GetTempFileName creates the file, so it is removed to prove the failing download creates
        // none.
        File.Delete(file);
        Assert.Throws<HttpRequestException>(() => service.Download(url + "missing", file));
        Assert.False(File.Exists(file));
    }
}
