/*
 * Stores a list of entries, each with a Command, a Name and an ALen, in HIDCommands.xml inside the
 * given folder through ConfigBase. data stays null until Load runs, so Load has to come before
 * Cmds or Save.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace DordeLio.ConfigConf.HIDCommands
{
    [Serializable]
    public class Entry
    {
        public string Command, Name;
        public int ALen;
        public Entry() { string tmp = ""; this.Command = this.Name = tmp; ALen = 0; }
    }

    [Serializable]
    public class Entries
    {
        public Entry[] Data;
        /// <summary>
        /// A new list holds one empty entry rather than an empty array.
        /// </summary>
        public Entries() { Data = new Entry[1]; Data[0] = new Entry(); }
    }

    [Serializable]
    public class ConfigData
    {
        public Entries entries;
        
        public ConfigData()
        {
            entries = new Entries();
        }
    }

    public class Commands : ConfigFile.ConfigBase
    {
        private ConfigData data;
        public Commands(string path) : base(Path.Combine(path, "HIDCommands.xml")) { }
        public Entries Cmds { get { return data.entries; } set { data.entries = value; } }

        public void Save() { SaveData(data); }
        /// <summary>
        /// A null result from LoadData yields a fresh ConfigData with that single empty entry.
        /// </summary>
        public void Load() { ConfigData tmp = (ConfigData)LoadData(typeof(ConfigData)); data = tmp; if(tmp == null) data = new ConfigData(); }

        
    }
}
