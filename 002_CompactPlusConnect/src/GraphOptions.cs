/*
 * Holds the display settings for one graph series (which named value it shows, line width, colour,
 * axis, visibility and active state) and stores them as XML in application settings, writing the
 * enum and the colour as integers. Static helpers hand out colours from a fixed palette, either
 * round-robin through a shared counter or one step past the highest palette position already used
 * in a list. Display text comes from a string table keyed by enum type and value, with a helper
 * used when the key is absent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using System.Configuration;

namespace CompactPlusConnect
{
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class GraphOptions
    {
        private GraphName mName;
        private Boolean mShowInDisplay = false;
        private Boolean mShowInGraph = false;
        private int mLineWidth;
        private Boolean mPrimaryYAxis;
        private Boolean mAutoRange;
        private int mID = 0;
        private Boolean mActive = false;
        private Color mColor;

        public static Color[] ColorPalette = new Color[] { Color.Black, Color.Blue, Color.Red, Color.Green, Color.Gray, Color.LightCoral, Color.LightGreen, Color.Brown, Color.Violet, Color.Orange, Color.DarkGray, Color.DarkCyan, Color.DarkMagenta, Color.Olive, Color.Silver, Color.DarkBlue, Color.DarkRed, Color.DarkGreen };
        public static int ColorCounter = 0;
      
        public static Color GetColor()
        {
            // Post-increment, so the first call returns Black; with 18 palette entries the index
            // wraps, e.g. counter 19 gives index 1 (Blue).
            int colorIndex = ColorCounter++ % ColorPalette.Length;
            return ColorPalette[colorIndex];
        }
        public static Color GetNextColor(List<GraphOptions> optionsList)
        {
            // Tracks the highest palette index in use, starting at 0, so an empty list or colours
            // outside the palette (index -1) give Blue. Example: Black (0) and Red (2) in the list
            // give Green (3); using the last entry wraps back to Black.
            int minColorIndex = 0;
            foreach (GraphOptions g in optionsList)
            {
                int colorIndex = GetColorIndex(g.Color);
                minColorIndex = Math.Max(colorIndex, minColorIndex);
            }
            return ColorPalette[(minColorIndex + 1) % ColorPalette.Length];
        }

        public static int GetColorIndex(Color color)
        {
            for (int i = 0; i < ColorPalette.Length; i++)
            {
                // Compares ARGB values because Color equality also checks the known-color name,
                // which a colour rebuilt with FromArgb after loading no longer has.
                if (ColorPalette[i].ToArgb().Equals(color.ToArgb()))
                {
                    return i;
                }
            }
            return -1;
        }

        public static Color[] GetPalette()
        {
            // Returns the shared array itself, so writes by a caller change the palette for every
            // instance.
            return ColorPalette;
        }


        public GraphOptions()
        {
            Name = GraphName.TProc;
            ID = 0;
            LineWidth = 2;
            ShowInDisplay = true;
            ShowInGraph = true;
            AutoRange = true;
            Color = Color.Black;
            PrimaryYAxis = false;
            Active = false;

        }

        /// <summary>
        /// Overwrites all nine stored settings with those of the argument, including ID and Active.
        /// </summary>
        public void Copy(GraphOptions graphOptions)
        {
            Name = graphOptions.Name;
            ID = graphOptions.ID;
            LineWidth = graphOptions.LineWidth;
            ShowInDisplay = graphOptions.ShowInDisplay; 
            ShowInGraph = graphOptions.ShowInGraph;
            AutoRange = graphOptions.AutoRange;
            Color = graphOptions.Color;
            PrimaryYAxis = graphOptions.PrimaryYAxis;
            Active = graphOptions.Active;
        }

        [XmlIgnore]
        public GraphName Name
        {
            get { return mName; }
            set { mName = value;}
        }

        /// <summary>
        /// XmlSerializer writes the enum as its integer in a GraphName element; the setter casts
        /// any integer back without checking it is a defined member.
        /// </summary>
        [XmlElement("GraphName")]
        public int GraphNameId
        {
            get
            {
                return (int)Name;
            }
            set
            {
                Name = (GraphName)value;
            }
        }

        public Boolean ShowInDisplay
        {
            get { return mShowInDisplay; }
            set { mShowInDisplay = value; }
        }

        public Boolean ShowInGraph
        {
            get { return mShowInGraph; }
            set { mShowInGraph = value; }
        }

        public int LineWidth
        {
            get { return mLineWidth; }
            set { mLineWidth = value; }
        }

        public Boolean PrimaryYAxis
        {
            get { return mPrimaryYAxis; }
            set { mPrimaryYAxis = value; }
        }

        public Boolean AutoRange
        {
            get { return mAutoRange; }
            set { mAutoRange = value; }
        }

        public int ID
        {
            get { return mID; }
            set { mID = value; }
        }

        public Boolean Active
        {
            get { return mActive; }
            set { mActive = value; }
        }
        [XmlIgnore]
        public Color Color
        {
            set { mColor = value; }
            get { return mColor; }
        }
        /// <summary>
        /// Color is stored as an ARGB integer so it survives XML serialization; on load it becomes
        /// an unnamed colour, which is why GetColorIndex compares ARGB values.
        /// </summary>
        [XmlElement("Color")]
        public int ColorAsArgb
        {
            set { mColor = Color.FromArgb(value); }
            get { return mColor.ToArgb(); }
        }

        /// <summary>
        /// Method to return the name of this Graph Option
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return GetStringName();
        }

        public string GetStringName()
        {
            // The key is the full type name, an underscore and the member name, matching how
            // entries in State.strings are looked up.
            string key = typeof(GraphName)+ "_" + Name;
            if (State.strings.ContainsKey(key))
            {
                return State.strings[key];
            }
            else {
                return GraphNameUtil.GetLocalString(Name);
            }
        }
        
    }
}
