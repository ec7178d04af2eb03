using System;
using System.IO;
using System.Xml.Serialization;

namespace CompactPlusConnect
{
    /// <summary>
    /// Branding read from Corporate.xml next to the program; defaults when the file is missing.
    /// </summary>
    public class Corporate
    {
        public string ApplicationName { get; set; } = "CompactPlusConnect";
        public string HelpURL { get; set; } = "";

        public static Corporate ReadFromFile(string path)
        {
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    return (Corporate)new XmlSerializer(typeof(Corporate)).Deserialize(stream);
                }
            }
            catch (Exception)
            {
                return new Corporate();
            }
        }
    }
}
