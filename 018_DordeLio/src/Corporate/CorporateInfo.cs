/*
 * Exposes branding, contact, link and device settings that are read from Corporate.xml in the
 * executable's folder, along with image, icon and logo files kept beside it. The constructor reads
 * the XML through LoadData, which deserializes it into CorporateData and returns null on any
 * failure, so a default CorporateData is used instead. The read-only properties forward the loaded
 * fields, and PID and VID parse theirs as hex. The graphics are read from disk each time they are
 * asked for. SaveData writes an object back to the same file path that LoadData reads.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace Corporate
{
    /// <summary>
    /// Saves and loads serializable objects to and from file.
    /// </summary>
    public class CorporateInfo
    {
        /// <summary>
        /// These names are joined to the folder of the running executable, not to the current
        /// working directory, by the loaders below.
        /// </summary>
        private static string ImageFilename = "Corporate.bmp";
        private static string IconFilename = "Corporate.ico";
        private static string LogoFilename = "Corporate.tiff";

        /// <summary>
        /// Never null once the constructor finishes, so the forwarding properties dereference it
        /// without checks; fields absent from the XML keep the values CorporateData gives them when
        /// constructed.
        /// </summary>
        private CorporateData data;
        /// <summary>
        /// Full path of Corporate.xml, shared by SaveData and LoadData.
        /// </summary>
        protected string filename;
        protected string ID;

        /// <summary>
        /// Serializing reads all public data fields and tries to save them to an XML file.
        /// Important: Only stores public fields. Properties are not saved through serialization.
        /// </summary>
        public CorporateInfo()
        {
            string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Corporate.xml");

            filename = path;

            // A missing file skips deserialization, and an unreadable one makes LoadData return
            // null; both cases fall through to the default object below.
            if (File.Exists(path))
            {
                data = (CorporateData)LoadData(typeof(CorporateData));                
            }

            if (data == null)
            {
                data = new CorporateData();
            }
        }

        #region -- Properties retreieved from info file -------------------------------------
                
        public string CompanyName { get { return data.CompanyName; } }
        
        public string ProductName { get { return data.ProductName; } }

        public string ApplicationName { get { return data.ApplicationName; } }

        public string ApplicationDescription { get { return data.ApplicationDescription; } }

        public string Copyright { get { return data.Copyright; } }

        public string Contact { get { return data.Contact; } }

        public string Comments { get { return data.Comments; } }

        public string URLabout { get { return data.URLabout; } }

        public string URLupdate { get { return data.URLupdate; } }

        public string URLhelp { get { return data.URLhelp; } }

        public string URLdownload { get { return data.URLdownload; } }

        public string HelpTelephone { get { return data.HelpTelephone; } }

        public DeviceType[] DeviceTypes { get { return data.DeviceTypes; } }

        /// <summary>
        /// Data slots 0, 1 and 2 are exposed under the PI, XI and PIi names respectively.
        /// </summary>
        public string DeviceTypePrefixPI { get { return data.DeviceTypePrefix0; } }
        public string DeviceTypeSuffixPI { get { return data.DeviceTypeSuffix0; } }

        public string DeviceTypePrefixXI { get { return data.DeviceTypePrefix1; } }
        public string DeviceTypeSuffixXI { get { return data.DeviceTypeSuffix1; } }

        public string DeviceTypePrefixPIi { get { return data.DeviceTypePrefix2; } }
        public string DeviceTypeSuffixPIi { get { return data.DeviceTypeSuffix2; } }

        /// <summary>
        /// Each read of Image, Icon or Logo opens the file again and returns a new object, or null
        /// when the file is missing; the caller owns the returned object and its disposal.
        /// </summary>
        public Image Image { get { return LoadCorporateImage(ImageFilename); } }

        public Icon Icon { get { return LoadCorporateIcon(IconFilename); } }

        public Bitmap Logo { get { return LoadCorporateLogo(LogoFilename); } }

        /// <summary>
        /// Checks the same path that LoadCorporateLogo uses, so a true result means Logo will find
        /// a file.
        /// </summary>
        public bool LogoExists
        {
            get
            {
                String path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), LogoFilename);

                return File.Exists(path);
            }
        }

        public UInt16 PID
        {
            get
            {
                UInt16 value;

                // The text is read as bare hex digits with no 0x prefix: "04D8" gives 1240, while
                // "0x04D8", an empty or null string, or a value above FFFF all give 0.
                if (UInt16.TryParse(data.PID, NumberStyles.HexNumber, null, out value) == false)
                {
                    return 0;
                }

                return value;
            }
        }

        public UInt16 VID
        {
            get
            {
                UInt16 value;

                if (UInt16.TryParse(data.VID, NumberStyles.HexNumber, null, out value) == false)
                {
                    return 0;
                }

                return value;
            }
        }

        public NamedLink GetHelperLink(int index)
        {
            // An index at or past the end yields null instead of an exception; with three links,
            // index 3 returns null.
            NamedLink[] v = data.HelperLink;

            if (index >= v.Length)
            {
                return null;
            }

            return v[index];      
        }

        #endregion

        #region -- Protected methods -------------------------------------------

        protected void DumpException(Exception ex, int tier)
        {
            // Walks inward through the InnerException chain, adding one to tier per step, and
            // stops at the innermost exception or when tier reaches 32.
            if (null != ex.InnerException)
            {
                while (tier < 32)
                {
                    ++tier;

                    ex = ex.InnerException;

                    if (null == ex.InnerException)
                    {
                        break;
                    }
                }
            }
        }

        protected void WriteExceptionInfo(Exception ex)
        {
        }

        protected void SaveData(object d)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "  ";

            // The target folder is created first because XmlWriter.Create fails when the directory
            // does not exist.
            Directory.CreateDirectory(Path.GetDirectoryName(filename));

            XmlWriter w = XmlWriter.Create(filename, settings);

            // The serializer uses the runtime type of d, so LoadData must be given that same type
            // to read the file back.
            XmlSerializer serializer = new XmlSerializer(d.GetType());
            serializer.Serialize(w, d);

            w.Close();            
        }

        protected object LoadData(Type type)
        {
            StreamReader r = null;
            object result = null;
            // Routine may not throw exceptions!

            try
            {
                XmlSerializer serializer = new XmlSerializer(type);
                r = new StreamReader(filename);
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // Document type declarations are skipped and no resolver is set, so reading does
                // not fetch external resources named in the file.
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                result = serializer.Deserialize(XmlReader.Create(r, readerSettings));
            }
            catch (Exception e)
            {
                // Any failure, such as a missing file, malformed XML or a type mismatch, is
                // swallowed and leaves result null; only the inner exception is passed on.
                if (null != e.InnerException)
                {
                    DumpException(e.InnerException, 1);
                }
            }

            // Close sits in its own try because r is still null when opening the file failed, and
            // that failure must not escape either.
            try
            {
                r.Close();
            }
            catch (Exception)
            {
            }

            return result;
        }

        protected Image LoadCorporateImage(string filename)
        {
            string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), filename);

            if (!File.Exists(path))
            {
                return null;
            }

            return Image.FromFile(path);
        }

        protected Icon LoadCorporateIcon(string filename)
        {
            string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), filename);

            if (!File.Exists(path))
            {
                return null;
            }

            return new Icon(path);
        }

        protected Bitmap LoadCorporateLogo(string filename)
        {
            string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), filename);

            if (!File.Exists(path))
            {
                return null;
            }

            return new Bitmap(path);
        }

        #endregion      
    }
}
