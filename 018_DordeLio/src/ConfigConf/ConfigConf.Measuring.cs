/*
 * Serializable settings classes for measuring: chip operation mode, image subtraction, digital
 * display flags, temperature alarm limits, graph pen style, and a group of measuring objects
 * referenced by index. Most classes pair field-by-field copy constructors with parameterless
 * constructors that set the values named in their DefaultValue attributes. XmlSerializer omits a
 * field whose value equals its DefaultValue and keeps the constructor value when the element is
 * absent, so the two must agree. SuperArea.BoundsRect looks up its indices in a caller-supplied
 * MeasuringObject array and returns the union of their pixel rectangles.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;

namespace DordeLio.ConfigConf {
    [Serializable()]
    public class TChipOperation {
        public enum OpMode {
            Standard = 0,
            Auto = 1,
            Fixed = 2,
            Float = 3,
            Steps = 4
        }

        /// <summary>
        /// The attribute value matches what the parameterless constructor assigns, so a Standard
        /// mode is left out of the XML and restored by the constructor on load.
        /// </summary>
        [DefaultValue(OpMode.Standard)]
        public OpMode Mode;

        [DefaultValue(55d)]
        public double FixedValue;

        /// <summary>
        /// Copies both fields from cto; a null argument throws NullReferenceException when its
        /// fields are read.
        /// </summary>
        public TChipOperation(TChipOperation cto) {
            this.Mode = cto.Mode;
            this.FixedValue = cto.FixedValue;
        }

        public TChipOperation() {
            this.Mode = OpMode.Standard;
            this.FixedValue = 55;
        }
    }

    [Serializable()]
    public class TImageSubtraction {
        [DefaultValue(ImageSubtractionMode.Keep)]
        public ImageSubtractionMode Mode;

        [DefaultValue("")]
        public string Filename;

        /// <summary>
        /// Copies the mode and the filename reference; strings are immutable, so sharing the
        /// reference is enough.
        /// </summary>
        public TImageSubtraction(TImageSubtraction imageSubtraction) {
            this.Mode = imageSubtraction.Mode;
            this.Filename = imageSubtraction.Filename;
        }

        public TImageSubtraction() {
            this.Mode = ImageSubtractionMode.Keep;
            this.Filename = null;
        }
    }

    [Serializable()]
    public class TDigitalDisplay {
        [DefaultValue(true)]
        public bool ShowTempAtCursor;

        [DefaultValue(false)]
        public bool ShowTempInternal;

        [DefaultValue(false)]
        public bool ShowTempChip;

        [DefaultValue(false)]
        public bool ShowTempRef;

        /// <summary>
        /// Carries no DefaultValue attribute, so XmlSerializer always writes the array; the
        /// parameterless constructor makes it two entries long, both false.
        /// </summary>
        public bool[] ShowUncValue;

        public bool ShowUncommitted;

        public TDigitalDisplay(TDigitalDisplay digitalDisplay) {
            this.ShowTempAtCursor = digitalDisplay.ShowTempAtCursor;
            this.ShowTempInternal = digitalDisplay.ShowTempInternal;
            this.ShowTempChip = digitalDisplay.ShowTempChip;
            this.ShowTempRef = digitalDisplay.ShowTempRef;

            int i;
            // Allocates a new array of the source length and copies element by element, so the
            // copy never shares the array with the source. A zero-length source gives an empty
            // array, and a null one throws at the Length read.
            bool[] showUncValue2 = digitalDisplay.ShowUncValue;
            this.ShowUncValue = new bool[showUncValue2.Length];
            i = 0;
            if (0 < showUncValue2.Length) {
                do {
                    this.ShowUncValue[i] = showUncValue2[i];
                    i++;
                } while (i < showUncValue2.Length);
            }
        }

        public TDigitalDisplay() {
            this.ShowTempAtCursor = true;
            this.ShowTempInternal = false;
            this.ShowTempChip = false;
            this.ShowTempRef = false;
            this.ShowUncValue = new bool[2];
        }
    }

    [Serializable()]
    public class MeasuringAlarms {
        /// <summary>
        /// The defaults set a 0 to 100 scale, an alarm band of 20 to 40 and a warning band of 24 to
        /// 36 inside it; the code does not check that the values stay in this order.
        /// </summary>
        [DefaultValue(0)]
        public float TempMin;

        [DefaultValue(100)]
        public float TempMax;

        [DefaultValue(20)]
        public float TempAlarmLo;

        [DefaultValue(40)]
        public float TempAlarmHi;

        [DefaultValue(24)]
        public float TempWarnLo;

        [DefaultValue(36)]
        public float TempWarnHi;

        [DefaultValue(true)]
        public bool ShowBarGraph;

        [DefaultValue(false)]
        public bool Appl;

        [DefaultValue(false)]
        public bool ToPIF;

        [DefaultValue(false)]
        public bool Warning;

        [DefaultValue(0)]
        public byte PIFChannel;

        [DefaultValue(0)]
        public UInt16 PIFAOChannels;

        [DefaultValue(0)]
        public UInt16 PIFDOChannels;

        /// <summary>
        /// XmlIgnore keeps these flags out of the XML, so they start false after loading. The copy
        /// constructor still copies them, so a copy carries the source's runtime state.
        /// </summary>
        [XmlIgnore]
        public bool ToPIFActive;

        [XmlIgnore]
        public bool ApplActive;

        [XmlIgnore]
        public bool Lockable;

        /// <summary>
        /// True when either channel field is nonzero; for example PIFAOChannels = 0 and
        /// PIFDOChannels = 4 gives true. This is separate from the stored ToPIF field, which
        /// differs only in case. Being get-only, XmlSerializer does not write it.
        /// </summary>
        public bool ToPif {
            // Marshals the result as a one-byte boolean for callers across an interop boundary.
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return ((PIFAOChannels != 0) || (PIFDOChannels != 0));
            }
        }

        public MeasuringAlarms(MeasuringAlarms measuringAlarms) {
            TempMin = measuringAlarms.TempMin;
            TempMax = measuringAlarms.TempMax;
            TempAlarmLo = measuringAlarms.TempAlarmLo;
            TempAlarmHi = measuringAlarms.TempAlarmHi;
            TempWarnLo = measuringAlarms.TempWarnLo;
            TempWarnHi = measuringAlarms.TempWarnHi;
            ShowBarGraph = measuringAlarms.ShowBarGraph;
            ToPIF = measuringAlarms.ToPIF;
            Appl = measuringAlarms.Appl;
            ToPIFActive = measuringAlarms.ToPIFActive;
            ApplActive = measuringAlarms.ApplActive;
            Warning = measuringAlarms.Warning;
            PIFChannel = measuringAlarms.PIFChannel;
            PIFAOChannels = measuringAlarms.PIFAOChannels;
            PIFDOChannels = measuringAlarms.PIFDOChannels;
            Lockable = measuringAlarms.Lockable;
        }

        /// <summary>
        /// Sets the thresholds and user flags from the arguments, but resets the channel fields and
        /// runtime flags to zero and false whatever the source of the values.
        /// </summary>
        public MeasuringAlarms(float tempMin, float tempMax, float tempAlarmLo, float tempAlarmHi, float tempWarnLo, float tempWarnHi, [MarshalAs(UnmanagedType.U1)] bool showBarGraph, [MarshalAs(UnmanagedType.U1)] bool toPIF, [MarshalAs(UnmanagedType.U1)] bool appl, [MarshalAs(UnmanagedType.U1)] bool warning) {
            TempMin = tempMin;
            TempMax = tempMax;
            TempAlarmLo = tempAlarmLo;
            TempAlarmHi = tempAlarmHi;
            TempWarnLo = tempWarnLo;
            TempWarnHi = tempWarnHi;
            ShowBarGraph = showBarGraph;
            ToPIF = toPIF;
            Appl = appl;
            ToPIFActive = false;
            ApplActive = false;
            Warning = warning;
            PIFChannel = 0;
            PIFAOChannels = 0;
            PIFDOChannels = 0;
            Lockable = false;
        }

        public MeasuringAlarms() {
            TempMin = 0.0f;
            TempMax = 100.0f;
            TempAlarmLo = 20.0f;
            TempAlarmHi = 40.0f;
            TempWarnLo = 24.0f;
            TempWarnHi = 36.0f;
            ShowBarGraph = true;
            ToPIF = false;
            Appl = false;
            ToPIFActive = false;
            ApplActive = false;
            Warning = false;
            PIFChannel = 0;
            PIFAOChannels = 0;
            PIFDOChannels = 0;
            Lockable = false;
        }
    }

    [Serializable()]
    public class GraphProperties {
        [DefaultValue(false)]
        public bool ShowGraph;

        [DefaultValue(false)]
        public bool ShowName;

        [DefaultValue(false)]
        public bool Range;

        [DefaultValue(2)]
        public int PenWidth;

        /// <summary>
        /// Holds the color as a packed 32-bit ARGB integer from Color.ToArgb; Color.FromArgb turns
        /// it back into a Color. It has no DefaultValue, so it is always written.
        /// </summary>
        public int PenColor;

        public GraphProperties(GraphProperties graphProperties) {
            this.ShowGraph = graphProperties.ShowGraph;
            this.ShowName = graphProperties.ShowName;
            this.Range = graphProperties.Range;
            this.PenWidth = graphProperties.PenWidth;
            this.PenColor = graphProperties.PenColor;
        }

        public GraphProperties([MarshalAs(UnmanagedType.U1)] bool showGraph, [MarshalAs(UnmanagedType.U1)] bool showName, [MarshalAs(UnmanagedType.U1)] bool range, int penWidth, Color penColor) {
            this.ShowGraph = showGraph;
            this.ShowName = showName;
            this.Range = range;
            this.PenWidth = penWidth;
            this.PenColor = penColor.ToArgb();
        }

        public GraphProperties() {
            this.ShowGraph = false;
            this.ShowName = false;
            this.Range = false;
            this.PenWidth = 2;
            this.PenColor = Color.Blue.ToArgb();
        }
    }

    [Serializable()]
    public class SuperArea {
        public int[] Areas;

        /// <summary>
        /// Produces a null Areas when the source is null or empty, never an empty array. The loop
        /// re-reads super.Areas on each pass and tests against its current length.
        /// </summary>
        public SuperArea(SuperArea super) {
            int[] super2 = super.Areas;
            if (super2 != null) {
                int end = super2.Length;
                if (end != 0) {
                    int[] newSuper = new int[end];
                    this.Areas = newSuper;

                    int i = 0;
                    if (0 < end)
                    {
                        do
                        {
                            newSuper[i] = super2[i];
                            i++;
                            super2 = super.Areas;
                        }
                        while (i < super2.Length);
                    }

                    // Returns early so the null assignment below runs only for a null or empty
                    // source.
                    return;
                }
            }
            this.Areas = null;
        }

        public SuperArea() {
            Areas = null;
        }

        /// <summary>
        /// Returns the smallest rectangle covering every referenced object, or (-1, -1, 0, 0) when
        /// Areas is null. Each entry of Areas indexes MObj, so an index outside MObj throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Rectangle BoundsRect(MeasuringObject[] MObj) {
            int iLeft;
            int iTop;
            int iHeight;
            int iWidth;
            int[] areas = Areas;
            if (areas != null) {
                int iLeaf;
                int minX;
                int minY;
                int maxX;
                int maxY;

                minX = Int32.MaxValue;
                minY = Int32.MaxValue;
                maxX = Int32.MinValue;
                maxY = Int32.MinValue;

                int l;
                l = 0;
                int end = areas.Length;
                if (0 < end) {
                    do {
                        // Each object's MRect X and Y are treated as the centre of its footprint,
                        // and the footprint size comes from its Mode.
                        MeasuringObject measuringObject = MObj[areas[l]];
                        ConfigFile.Rect rect = measuringObject.MRect;

                        switch (measuringObject.Mode) {
                            case MeasureMode.Point1x1:
                            {
                                iHeight = 1;
                                iWidth = 1;
                                break;
                            }
                            case MeasureMode.Point2x2:
                            {
                                iHeight = 2;
                                iWidth = 2;
                                break;
                            }
                            case MeasureMode.Point3x3:
                            {
                                iHeight = 3;
                                iWidth = 3;
                                break;
                            }
                            case MeasureMode.Point5x5:
                            {
                                iHeight = 5;
                                iWidth = 5;
                                break;
                            }
                            // For every other mode the size comes from the rectangle. iHeight
                            // takes rect.Width and drives the horizontal extent, and iWidth takes
                            // rect.Height and drives the vertical one, despite the names.
                            default:
                            {
                                iHeight = rect.Width;
                                iWidth = rect.Height;
                                break;
                            }
                        }

                        // The left edge is X minus half the width, rounded down. For a 3-wide
                        // point at X = 10, the left edge is 10 - 1 = 9.
                        iLeft = iHeight / 2;
                        iLeaf = rect.X;
                        int asMinX;
                        asMinX = iLeaf - iLeft;
                        // Keeps the smaller of the running minimum and this object's left edge.
                        if (minX < asMinX) {
                            asMinX = minX;
                        }
                        minX = asMinX;

                        iTop = iWidth / 2;
                        int iY = rect.Y;
                        int asMinY;
                        asMinY = iY - iTop;
                        if (minY < asMinY) {
                            asMinY = minY;
                        }
                        minY = asMinY;

                        // The right edge is X plus half the width plus the odd remainder. For 3
                        // wide at X = 10 that is 10 + 1 + 1 = 12, and for 2 wide it is 10 + 1 + 0
                        // = 11. Right minus left always equals the full width.
                        iHeight = iLeft + (iHeight % 2 + iLeaf);
                        int asMaxX;
                        asMaxX = maxX;
                        if (maxX <= iHeight) {
                            asMaxX = iHeight;
                        }
                        maxX = asMaxX;

                        // Applies the same half-size-plus-remainder rule on the vertical axis to
                        // find the bottom edge.
                        iWidth = iTop + (iWidth % 2 + iY);
                        int asMaxY;
                        asMaxY = maxY;
                        if (maxY <= iWidth) {
                            asMaxY = iWidth;
                        }
                        maxY = asMaxY;

                        l++;
                    }
                    while (l < end);
                }

                // The maxima are exclusive edges, so subtracting the minima gives the true width
                // and height. For one 3x3 point at (10, 10) the result is (9, 9, 3, 3).
                return new Rectangle(minX, minY, maxX - minX, maxY - minY);
            }
            // This sentinel value is the result only when Areas is null.
            return new Rectangle(-1, -1, 0, 0);
        }
    }
}
