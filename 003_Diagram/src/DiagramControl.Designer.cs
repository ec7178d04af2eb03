namespace Diagram
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.ExceptionServices;
    public partial class DiagramControl : UserControl
    {
        public DiagramControl.ProcessDiagramPaintEventHandler OnProcessDiagramPaint;
        public DiagramControl.ScaleModeChangedEventHandler OnXScaleModeChanged;
        public DiagramControl.ScaleModeChangedEventHandler OnYScaleModeChanged;
        public DiagramControl.ValueChangedEventHandler OnXMin;
        public DiagramControl.ValueChangedEventHandler OnXMax;
        public DiagramControl.ValueChangedEventHandler OnYMin;
        public DiagramControl.ValueChangedEventHandler OnYMax;
        public DiagramControl.ValueChangedEventHandler OnXRangeMin;
        public DiagramControl.ValueChangedEventHandler OnXRangeMax;
        public DiagramControl.ValueChangedEventHandler OnYRangeMin;
        public DiagramControl.ValueChangedEventHandler OnYRangeMax;
        private ToolStripButton toolStripButtonHoldContinue;
        private ToolStrip toolStripY1Range;
        private ToolStripButton toolStripButtonGlobal;
        private ToolStripButton toolStripButtonLocal;
        public EventHandler OnBufferFull;
        public EventHandler OnOutOfMemory;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel1;
        private VScrollBar vScrollBarY2;
        private ToolStrip toolStripY2Range;
        private ToolStripButton toolStripButton_Y2global;
        private ToolStripButton toolStripButton_Y2local;
        private ToolStrip toolStripY2Zoom;
        private ToolStripButton toolStripButton_Y2ZoomIn;
        private ToolStripButton toolStripButton_Y2ZoomOut;
        private ToolStripButton toolStripButton_Y2ZoomFull;
        public System.Resources.ResourceManager rm;
        protected System.ValueType data, data2;
        protected System.ValueType DataRef;
        protected double Last_gx;
        protected float[] Add_Sum;
        protected long[] Add_n;
        protected long LCY;
        protected long SCY;
        protected long VALUE;
        protected double GAIN, YDIFF;
        protected string YFormat, XFormat;
        protected double currentTime, initialTime;
        protected long xRangeMin, xRangeMax, xRangeDiff;
        protected long xMin, xMax, xDiff;
        protected double yRangeMin, yRangeMax, yRangeDiff, y2RangeMin, y2RangeMax, y2RangeDiff;
        protected double yMin, yMax, yDiff, yMinDiff;
        protected double y2Min, y2Max, y2Diff, y2MinDiff;
        protected long xExcludeRanging;
        protected long xDecimal, yDecimal, y2Decimal;
        protected double xResolution, yResolution, y2Resolution;
        protected MemoryMode memoryMode;
        protected ScaleMode xScaleMode, yScaleMode, y2ScaleMode;
        protected long xLast;
        protected long xLastStored;
        protected long graphCount;
        protected int[] paintOrder;
        protected bool paintLock, paintLock2;
        protected bool empty;
        protected bool NewValidData;
        protected long maxData, curData, initData;
        protected bool maxBufferSizeReached;
        protected bool xConstDiff;
        protected bool yScaleModeExt, y2ScaleModeExt;
        protected DiagramControl.GraphProperties[] graphProperties;
        protected Color gridColor;
        protected DataBuffer CurrentDataBuffer;
        protected Font NamesFont;
        protected long dataStep;
        protected bool OutOfMemory;
        protected long LastCurMemory;
        protected string primaryAxisUnit, secondaryAxisUnit;
        protected DateTime startDate;
        protected double gx, gy, gy2;
        protected double xDist, yDist, y2Dist;
        protected Point Origin, Origin2, EndP, EndP2;
        protected string sx_min, sx_max, sy_min, sy_max, sy2_min, sy2_max;
        protected double YYMin, YY2Min, YYMax, YY2Max, YYDiff, YY2Diff;
        protected Size DSize;
        protected long xMaxLineCount, yMaxLineCount, y2MaxLineCount;
        protected Pen pen;
        protected bool useOneYAxis;
        protected bool paintInfo;
        protected Point pInfo;
        private Panel panelX;
        private HScrollBar scrollBarX;
        private ToolStrip toolStripX;
        private ToolStripButton toolStripButtonXZoomIn;
        private ToolStripButton toolStripButtonXZoomOut;
        private ToolStripButton toolStripButtonXZoomFull;
        private Panel panelY;
        private ToolStrip toolStripY1Zoom;
        private ToolStripButton toolStripButtonYZoomIn;
        private ToolStripButton toolStripButtonYZoomOut;
        private ToolStripButton toolStripButtonYZoomFull;
        private VScrollBar vScrollBarY1;
        private PictureBox pictureBox;
        private Container components = null;

        public DiagramControl()
        {
            this.graphProperties = new DiagramControl.GraphProperties[0];
            bool flag1 = false;
            try
            {
                this.paintLock = true;
                this.paintLock2 = true;
                this.InitializeComponent();
                this.rm = new System.Resources.ResourceManager(typeof(DiagramControl));
                this.DoubleBuffered = true;
                this.graphCount = 1L;
                this.paintOrder = new int[1] { 0 };
                this.curData = 0L;
                this.initData = 0L;
                this.maxBufferSizeReached = false;
                this.paintLock = false;
                this.paintLock2 = false;
                this.empty = false;
                this.xResolution = 0.1;
                this.yResolution = 0.1;
                this.y2Resolution = 0.1;
                this.yMinDiff = 0.5;
                this.y2MinDiff = 0.5;
                this.YFormat = "{0:0.0}";
                this.XFormat = "{0:0.0}";
                this.yDecimal = 1L;
                this.xDecimal = 1L;
                this.gridColor = Color.DarkGray;
                this.dataStep = 100L;
                this.OutOfMemory = false;
                this.LastCurMemory = 0L;
                this.xMin = 0L;
                this.xMax = 10L;
                this.xDiff = 10L;
                this.data = (ValueType)new DiagramControl.Data();
                this.data2 = (ValueType)new DiagramControl.Data();
                this.DataRef = this.data;
                this.empty = true;
                this.memoryMode = MemoryMode.Stop;
                this.NewValidData = false;
                this.yScaleModeExt = false;
                this.y2ScaleModeExt = false;
                this.useOneYAxis = true;
                this.pen = new Pen(Color.Black, 1f);
                this.NamesFont = new Font(this.Font.Name, this.Font.Size * 1.5f, FontStyle.Regular);
                this.primaryAxisUnit = "°C";
                this.secondaryAxisUnit = "%";
                this.DiagramResize();
                flag1 = true;
            }
            finally
            {
                if (!flag1)
                    base.Dispose(true);
            }
        }

        public struct Data
        {
            public long xOffs;
            public DiagramControl.DataTrack[] tracks;
        }

        public delegate double ProcessDiagramPaintEventHandler(double value);

        public class DataTrack
        {
            public long LastIndex;
            public DiagramControl.DataPoint[] data;

            public DataTrack() => this.LastIndex = 0L;
        }

        public struct DataPoint
        {
            public float value;
            public DataState state;
        }

        public class GraphProperties
        {
            public bool ShowDigital;
            public bool ShowGraph;
            public bool ShowName;
            public bool Range;
            public int PenWidth;
            public Color PenColor;
            public string Name, LocalName;
            public long Index;
            public long GroupIndex;
            public bool PrimaryYAxis;

            public GraphProperties(DiagramControl.GraphProperties GraphProps)
            {
                this.ShowDigital = GraphProps.ShowDigital;
                this.ShowGraph = GraphProps.ShowGraph;
                this.ShowName = GraphProps.ShowName;
                this.Range = GraphProps.Range;
                this.PenWidth = GraphProps.PenWidth;
                this.PenColor = GraphProps.PenColor;
                this.Name = GraphProps.Name;
                this.LocalName = GraphProps.LocalName;
                this.Index = GraphProps.Index;
                this.GroupIndex = GraphProps.GroupIndex;
                this.PrimaryYAxis = GraphProps.PrimaryYAxis;
            }

            public GraphProperties()
            {
                this.ShowDigital = true;
                this.ShowGraph = true;
                this.ShowName = true;
                this.Range = true;
                this.PrimaryYAxis = true;
                this.Index = 0L;
                this.GroupIndex = 0L;
                this.PenWidth = 2;
                this.PenColor = Color.Blue;
                string empty2 = "";
                this.Name = empty2;
                this.LocalName = empty2;
            }
        }
    }
}
