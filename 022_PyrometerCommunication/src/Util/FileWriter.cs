/*
 * Writes text to a single file and opens it lazily on the first write. Open deletes any existing
 * file at the path and then opens a UTF-8 stream in append mode, so each new session starts from
 * an empty file. Every write flushes at once, so the text reaches the file right after the call
 * returns.
 */
using System.IO;
using System.Text;

namespace PyrometerCommunication.Util
{
    public class FileWriter
    {
        private readonly string path;
        private StreamWriter writer;

        public FileWriter(string path)
        {
            this.path = path;
        }

        public void Open()
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            writer = new StreamWriter(path, true, Encoding.UTF8);
        }

        public void WriteLine(string message)
        {
            if(writer==null)
            {
                Open();
                if (writer == null)
                {
                    throw new IOException();
                }
            }
            writer.WriteLine(message);
            writer.Flush();
        }

        public void Write(string message)
        {
            if (writer == null)
            {
                Open();
                if (writer == null)
                {
                    throw new IOException();
                }
            }
            writer.Write(message);
            writer.Flush();
        }
    }
}
