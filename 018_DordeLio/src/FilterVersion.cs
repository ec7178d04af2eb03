/*
 * Plain data holder pairing an index with a version, product string and validity flag.
 */
using System;
using System.Windows.Forms;
using DordeLio.ConfigConf;

namespace DordeLio
{
    public class FilterVersion
    {
        public int index;
        public System.Version Version;
        public string ProductString;
        public bool Valid;        
    }
}
