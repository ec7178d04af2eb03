using System;
using System.Xml.Serialization;

namespace DordeLio
{
    /// <summary>
    /// The download list the firmware update reads (firmware.xml): the firmware files of the
    /// imager.
    /// </summary>
    [Serializable]
    public class DownloadLinks
    {
        public DownloadProduct Imager;

        [Serializable]
        public class DownloadProduct
        {
            public DownloadFiles Firmware;
        }

        [Serializable]
        public class DownloadFiles
        {
            [XmlElement("Link")]
            public string[] Links;
        }
    }
}
