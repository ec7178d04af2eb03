/*
 * Adds a ResourceID property to every Windows Forms control and fills each control's Text from a
 * ResourceManager by that key. Keys are stored per control in a dictionary through GetResourceID
 * and SetResourceID. The texts are refreshed when the manager is assigned, when EndInit runs, or
 * on an explicit UpdateResourceStrings call.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace Localizer
{
    /// <summary>
    /// The designer pairs this attribute with the GetResourceID and SetResourceID methods by name,
    /// and offers the property on each object CanExtend accepts.
    /// </summary>
    [ProvideProperty("ResourceID", typeof(Control))]
    public class Localizer : Component, ISupportInitialize, IExtenderProvider
    {
        private ResourceManager m_ResourceManager;
        /// <summary>
        /// An empty key means the control's Text is left untouched during updates.
        /// </summary>
        private Dictionary<Control, string> m_InnerDictionary;       

        public Localizer()
        {
            m_InnerDictionary = new Dictionary<Control, string>();
        }

        public Localizer(IContainer container) : this()
        {
            container.Add(this);
        }

        [Browsable(false)]
        public ResourceManager ResourceManager
        {
            get { return m_ResourceManager; }
            set
            {
                m_ResourceManager = value;
                // Assigning the manager re-applies all stored keys at once.
                UpdateResourceStrings();
            }
        }

        protected Dictionary<Control, string> InnerDictionary
        {
            get { return m_InnerDictionary; }
            private set { m_InnerDictionary = value; }
        }

        public void BeginInit() { }
        public void EndInit()
        {
            // Keys set between BeginInit and EndInit are applied together here.
            UpdateResourceStrings();
        }

        public void UpdateResourceStrings()
        {
            UpdateResourceStrings(null);
        }

        public void UpdateResourceStrings(CultureInfo cultureInfo)
        {
            if (ResourceManager == null)
                return;

            foreach (KeyValuePair<Control, string> pair in InnerDictionary)
            {
                if (pair.Value.Length > 0)
                    pair.Key.Text = ResourceManager.GetString(pair.Value, cultureInfo);
            }
        }

        public string GetResourceID(Control item)
        {
            if (InnerDictionary.ContainsKey(item))
                return InnerDictionary[item];

            return string.Empty;
        }

        public void SetResourceID(Control item, string value)
        {
            // Setting a key again replaces the old one, so each control keeps one key.
            if (InnerDictionary.ContainsKey(item))
                InnerDictionary[item] = value;
            else
                InnerDictionary.Add(item, value);
        }

        public bool CanExtend(object extendee)
        {
            if (extendee is Control)
                return true;

            return false;
        }
    }
}
