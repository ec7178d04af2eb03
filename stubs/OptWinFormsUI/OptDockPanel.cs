// Stand-in for the docking library's panel class OptWinFormsUI.OptDockPanel and its layout objects (no registry
// serves it): a DockPanelSuite DockPanel with stubs/DockTheme's theme. Compiled into 018 (imager.exe).
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;

namespace OptWinFormsUI
{
    /// <summary>
    /// The DockPanel of the main window: saves and restores which tool windows are docked where as
    /// a LayoutObject, which the layout XML holds.
    /// </summary>
    public class OptDockPanel : DockPanel
    {
        public OptDockPanel()
        {
            // DockPanelSuite 3 shows no content without a theme.
            Theme = new DockTheme.PlainTheme();
        }

        public Layout.LayoutObject SaveAsLayoutObject()
        {
            Layout.LayoutObject layout = new Layout.LayoutObject();
            Layout.Contents[] contents = new Layout.Contents[Contents.Count];
            for (int i = 0; i < contents.Length; i++)
            {
                DockContentHandler handler = Contents[i].DockHandler;
                contents[i] = new Layout.Contents();
                contents[i].PersistString = handler.GetPersistStringCallback != null ? handler.GetPersistStringCallback() : handler.Form.GetType().ToString();
                contents[i].AutoHidePortion = handler.AutoHidePortion;
                contents[i].IsHidden = handler.IsHidden;
                contents[i].IsFloat = handler.IsFloat;
            }
            layout.Contents = contents;
            using (MemoryStream stream = new MemoryStream())
            {
                SaveAsXml(stream, Encoding.UTF8);
                layout.Xml = Encoding.UTF8.GetString(stream.ToArray());
            }
            return layout;
        }

        public void LoadFromLayoutObject(Layout.LayoutObject layout, DeserializeDockContent deserializeContent)
        {
            if (layout == null || string.IsNullOrEmpty(layout.Xml))
                return;
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(layout.Xml)))
                LoadFromXml(stream, deserializeContent);
        }
    }
}

namespace OptWinFormsUI.Layout
{
    /// <summary>
    /// A docking layout: the docked contents and the DockPanel's own XML of panes and windows.
    /// </summary>
    [Serializable]
    public class LayoutObject
    {
        public Contents[] Contents;
        [DefaultValue("")]
        public string Xml;

        public LayoutObject()
        {
            Contents = new Contents[0];
            Xml = "";
        }

        public LayoutObject(LayoutObject layout)
        {
            Xml = layout.Xml;
            if (layout.Contents != null)
            {
                Contents = new Contents[layout.Contents.Length];
                for (int i = 0; i < Contents.Length; i++)
                    Contents[i] = new Contents(layout.Contents[i]);
            }
        }
    }

    [Serializable]
    public class Contents
    {
        public string PersistString;
        public double AutoHidePortion;
        public bool IsHidden;
        public bool IsFloat;

        public Contents()
        {
        }

        public Contents(Contents c)
        {
            PersistString = c.PersistString;
            AutoHidePortion = c.AutoHidePortion;
            IsHidden = c.IsHidden;
            IsFloat = c.IsFloat;
        }
    }
}
