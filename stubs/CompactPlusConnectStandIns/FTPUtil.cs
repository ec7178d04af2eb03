// Stands in for the FTP helper of the firmware-update tool (outside code): lists and downloads the
// firmware files of an FTP folder. Only the firmware-update handler calls it, and no menu item is
// wired to that handler.
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace CompactPlusConnect
{
    public static class FTPUtil
    {
        public static string[] GetFileList(string url, string user, string password)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
            request.Method = WebRequestMethods.Ftp.ListDirectory;
            request.Credentials = new NetworkCredential(user, password);
            var files = new List<string>();
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    files.Add(line);
            }
            return files.ToArray();
        }

        public static void DownloadFileFromFtpServer(string url, string localFile, string user, string password)
        {
            using (WebClient client = new WebClient())
            {
                client.Credentials = new NetworkCredential(user, password);
                client.DownloadFile(url, localFile);
            }
        }
    }
}
