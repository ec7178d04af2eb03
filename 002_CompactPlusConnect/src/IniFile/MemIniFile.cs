using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace IniFile
{
    /// <summary>
    /// An INI file held in memory: [Section] lines and Name=Value keys, read and saved as a whole.
    /// Section and key names match case-insensitively; order is kept.
    /// </summary>
    public class MemIniFile
    {
        public class Key
        {
            public string Name;
            public string Value;
        }

        public class Section
        {
            public string Name;
            public List<Key> Keys = new List<Key>();
        }

        private readonly string fileName;
        public List<Section> Sections = new List<Section>();
        public bool loaded;

        public MemIniFile(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// A missing or unreadable file gives no sections and loaded = false.
        /// </summary>
        public void ReadMemIniFile()
        {
            Sections.Clear();
            loaded = false;
            if (!File.Exists(fileName))
                return;
            Section section = null;
            foreach (string raw in File.ReadAllLines(fileName, Encoding.UTF8))
            {
                string line = raw.Trim();
                // Only ';' starts a comment line. A '#' line containing '=' is read as a key.
                if (line.Length == 0 || line[0] == ';')
                    continue;
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    // A repeated header reuses the existing section (matched case-insensitively),
                    // so their keys are merged.
                    section = GetSection(line.Substring(1, line.Length - 2), true);
                    continue;
                }
                int eq = line.IndexOf('=');
                // Keys before the first section header and lines without '=' are dropped.
                if (section == null || eq < 0)
                    continue;
                // Only the first '=' splits the line, so values may contain '='. The name is
                // trimmed again; the value only by the line trim. Literal \n becomes a newline,
                // the reverse of Save. Duplicate keys are all kept, but lookups find the first.
                section.Keys.Add(new Key { Name = line.Substring(0, eq).Trim(), Value = line.Substring(eq + 1).Replace("\\n", "\n") });
            }
            // loaded is set only after every line is read.
            loaded = true;
        }

        public void Save()
        {
            string dir = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            var builder = new StringBuilder();
            foreach (Section section in Sections)
            {
                builder.Append('[').Append(section.Name).Append("]\r\n");
                foreach (Key key in section.Keys)
                    builder.Append(key.Name).Append('=').Append((key.Value ?? "").Replace("\r", "").Replace("\n", "\\n")).Append("\r\n");
                builder.Append("\r\n");
            }
            // The whole file is rewritten from memory, so comment and blank lines that were read
            // are not kept.
            File.WriteAllText(fileName, builder.ToString(), Encoding.UTF8);
        }

        public string GetString(string section, string key, string defaultValue)
        {
            Key k = GetKey(GetSection(section, false), key, false);
            // A missing section or key gives the default; a key that is present with an empty
            // value gives the empty string.
            return k == null ? defaultValue : k.Value;
        }

        public void SetString(string section, string key, string value)
        {
            GetKey(GetSection(section, true), key, true).Value = value;
        }

        private Section GetSection(string name, bool create)
        {
            Section section = Sections.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
            if (section == null && create)
            {
                section = new Section { Name = name };
                Sections.Add(section);
            }
            return section;
        }

        private static Key GetKey(Section section, string name, bool create)
        {
            if (section == null)
                return null;
            Key key = section.Keys.Find(k => string.Equals(k.Name, name, StringComparison.OrdinalIgnoreCase));
            if (key == null && create)
            {
                key = new Key { Name = name };
                section.Keys.Add(key);
            }
            return key;
        }
    }
}
