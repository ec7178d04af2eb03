/*
 * Downloads a URL to a file on the calling thread, blocking on each async HTTP and file call.
 * Download resets its counters and TryExit, fetches the body, then copies it in 4096-byte chunks.
 * It calls progressDownload every tenth chunk with the running byte count, and DownloadFinished
 * once the stream ends. Setting TryExit stops the copy between chunks without calling
 * DownloadFinished.
 */
using System;
using System.Net;
using System.Net.Http;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace NorviVo.Services
{
    public class DownloadService
    {
        /// <summary>
        /// Running count of bytes written in the current Download call, passed to both callbacks.
        /// </summary>
        private long totalRead = 0;
        /// <summary>
        /// Stays zero until the response stream opens; callers can compare it with the progress
        /// count to get a percentage.
        /// </summary>
        private long _totalDownloadSize = 0;
        public delegate void progressDownloadDlg(long _ReadByteCounter);
        public progressDownloadDlg progressDownload { get; set; }
        public delegate void DownloadFinishedDlg(long _ReadByteCounter);
        public DownloadFinishedDlg DownloadFinished { get; set; }

        public long totalDownloadSize
        {
            get { return _totalDownloadSize; }
        }

        /// <summary>
        /// Checked before each chunk read. Setting it true leaves a partial file and skips
        /// DownloadFinished. Each Download call resets it to false.
        /// </summary>
        public bool TryExit
        {
            get; set;
        }

        public void Download(string url, string filePath)
        {
            totalRead = 0;
            _totalDownloadSize = 0;
            TryExit = false;

            using (var httpClient = new HttpClient())
            {
                // Adds these TLS versions to the process-wide setting, so every later connection
                // in the process uses them too.
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                httpClient.Timeout = TimeSpan.FromMinutes(3);

                // By default GetAsync buffers the whole body before returning, so the timeout
                // covers the transfer and the stream length is known.
                using (var response = httpClient.GetAsync(url).Result)
                {
                    response.EnsureSuccessStatusCode();

                    using (var responseStream = response.Content.ReadAsStreamAsync().Result)
                    {
                        _totalDownloadSize = responseStream.Length;
                        var readBufferSize = 4096;

                        // FileMode.Create truncates any existing file at filePath.
                        using (var outputFile = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None, readBufferSize, true))
                        {
                            long count = 0;
                            var buffer = new byte[readBufferSize];
                            bool recibiendoDatos = true;

                            try
                            {
                                do
                                {
                                    if (TryExit)
                                        return;

                                    var bytesRead = responseStream.ReadAsync(buffer, 0, buffer.Length).Result;

                                    if (bytesRead == 0)
                                    {
                                        recibiendoDatos = false;
                                        break;
                                    }

                                    outputFile.WriteAsync(buffer, 0, bytesRead).Wait();

                                    totalRead += bytesRead;
                                    count++;

                                    // With full 4096-byte reads, the first callback comes at 40960
                                    // bytes and then every further 40960.
                                    if (count % 10 == 0 && progressDownload != null)
                                    {
                                        progressDownload(totalRead);
                                        
                                        System.Threading.Thread.Sleep(10);
                                    }
                                } while (recibiendoDatos);
                            }
                            catch (System.Exception)
                            {
                                throw;
                            }
                        }
                    }
                }
            }

            // Reached only after a zero-byte read; an exception or TryExit leaves the method
            // before this point.
            if (DownloadFinished != null)
                DownloadFinished(totalRead);
        }
    }
}
