// Stands in for the framework's LocalFileSettingsProvider, whose Mono version (6.8) writes the user
// settings to one user.config and reads them back through the roaming-and-local level, where the
// stored values come back empty: every start began with UpgradeRequired set and no options. This
// one keeps the serialized values of the settings in one file per program and user.
using System;
using System.Configuration;
using System.IO;
using System.Xml.Linq;

namespace CompactPlusConnect.Properties
{
    public class UserSettingsProvider : SettingsProvider
    {
        public override string ApplicationName { get; set; }

        public override void Initialize(string name, System.Collections.Specialized.NameValueCollection config)
        {
            ApplicationName = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);
            base.Initialize(name ?? GetType().Name, config);
        }

        private string FileName
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationName, "user.config"); }
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection properties)
        {
            XElement saved = File.Exists(FileName) ? XElement.Load(FileName) : new XElement("settings");
            var values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in properties)
            {
                var value = new SettingsPropertyValue(property);
                XElement element = saved.Element(property.Name);
                if (element != null)
                    value.SerializedValue = element.Value;
                value.IsDirty = false;
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection values)
        {
            var saved = new XElement("settings");
            foreach (SettingsPropertyValue value in values)
            {
                if (value.SerializedValue != null)
                    saved.Add(new XElement(value.Name, value.SerializedValue));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            saved.Save(FileName);
        }
    }
}
