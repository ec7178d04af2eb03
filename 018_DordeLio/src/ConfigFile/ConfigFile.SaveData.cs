using System;
using System.IO;
using System.Xml.Serialization;

namespace ConfigFile
{
    public partial class ConfigBase
    {
        /// <summary>
        /// For the configurations whose file is named later.
        /// </summary>
        public ConfigBase() : this(null)
        {
        }

        /// <summary>
        /// Writes d as XML to the file; the previous file is kept as .bak, which LoadData falls
        /// back to when the file is found empty. Errors set errorMessage.
        /// </summary>
        protected void SaveData(object d, XmlAttributeOverrides overrides)
        {
            if (!valid)
                return;
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(filename));
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                if (File.Exists(filename) && new FileInfo(filename).Length > 0)
                    CopyFile(filename, Path.ChangeExtension(filename, ".bak"));
                XmlSerializer xs = overrides != null ? new XmlSerializer(d.GetType(), overrides) : new XmlSerializer(d.GetType());
                using (StreamWriter writer = new StreamWriter(filename, false))
                {
                    xs.Serialize(writer, d);
                }
                errorMessage = null;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    DumpException(ex.InnerException, 1);
                errorMessage = ex.Message;
            }
        }
    }
}
