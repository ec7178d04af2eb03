/*
 * Serves as the abstract base for drawing measurement overlays onto a video image through a GDI
 * device context and a GDI+ Graphics on it. Image coordinates are mapped to screen pixels by scale
 * factors gX/gY plus one of two offset pairs (oX/oY or oX_Middst/oY_Middst). The constructor
 * allocates the pen, brush and colour arrays. ResizeItems then fills brushes and dashed pens
 * 12–15, primes both transfer DCs from hdc, builds G and calls the subclass's ResizeOverlays. The
 * ResizeOverlays(SizeF, SizeF) helper fills pens 0–11 and the fonts. CopyDC alternates between the
 * two transfer DCs. Each Draw* helper first draws a shifted copy with a contrast pen or brush when
 * UseContrastColor is set, then draws the main stroke over it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using ConfigFile;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;
using Miralor.Utils;
using DordeLio.Temperature;

namespace DordeLio
{
	internal abstract partial class VideoCanvas : IDisposable
	{
		#region Funktionen

		/// <summary>
		/// Signature of the debug-text callback; the second argument is marshalled as a one-byte
		/// bool.
		/// </summary>
		public delegate void OnDebugTextEventHandler2(string str, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText);

		private OnDebugTextEventHandler2 onDebugText;
		/// <summary>
		/// Add and remove are synchronized on the instance, so concurrent subscribe and unsubscribe
		/// calls cannot lose each other's change to the combined delegate.
		/// </summary>
		public event OnDebugTextEventHandler2 OnDebugText
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onDebugText = (VideoCanvas.OnDebugTextEventHandler2)Delegate.Combine(onDebugText, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onDebugText = (VideoCanvas.OnDebugTextEventHandler2)Delegate.Remove(onDebugText, value);
			}
		}
		[SpecialName]
		protected void raise_OnDebugText(string value0, [MarshalAs(UnmanagedType.U1)] bool value1)
		{
			// The delegate is copied to a local first, so an unsubscribe on another thread between
			// the null check and the call cannot cause a null invocation.
			VideoCanvas.OnDebugTextEventHandler2 onDebugTextEventHandler = this.onDebugText;
			if (onDebugTextEventHandler != null)
			{
				onDebugTextEventHandler.Invoke(value0, value1);
			}
		}
		#endregion
		#region Konstanten + Typdefinitionen

		/// <summary>
		/// Kind of overlay object a PaintPoint belongs to. PaintPoint's constructor uses it to
		/// choose the UpperLeft flag.
		/// </summary>
		public enum ObjectType
		{
			TempProfile = 0,
			LSFixLine,
			LSUserLine,
			SelfTriggerRect,
			ClipFormatRect,
			MeasureObject
		}

		public enum PointSelectionMode
		{
			SingleObject = 0,
			GroupObject
		}

		/// <summary>
		/// One draggable point of an overlay object: its position, previous position, hit
		/// rectangles, mouse state, owning object kind and index in that kind.
		/// </summary>
		public class PaintPoint
		{
			public Point P;
			public Point OldP;
			public Rectangle EndP;
			public Rectangle EndP_ExtGripper;
			public PointMouseState pmState;
			public PointMouseState PMState
			{
				get
				{
					return this.pmState;
				}
				// When the value changes, every branch ends by storing it, so the setter acts as a
				// plain assignment. An equal value leaves the state untouched.
				set
				{
					PointMouseState pointMouseState = this.pmState;
					if (pointMouseState != value)
					{
						if (pointMouseState != PointMouseState.Scroll)
						{
							if (value == PointMouseState.Scroll)
							{
								this.pmState = PointMouseState.Scroll;
								return;
							}
							this.pmState = value;
							return;
						}
						else
						{
							this.pmState = value;
						}
					}
				}
			}
			public VideoCanvas.ObjectType ObjType;
			public bool UpperLeft;
			public int idxObject;
			public VideoCanvas.PointSelectionMode currentPointSelectionMode;

			/// <summary>
			/// UpperLeft is false for TempProfile, LSFixLine and LSUserLine and true for every
			/// other ObjectType, for example SelfTriggerRect and ClipFormatRect.
			/// </summary>
			public PaintPoint(VideoCanvas.ObjectType objType)
			{
				this.P = new Point(0, 0);
				this.EndP = new Rectangle(0, 0, 0, 0);
				this.PMState = PointMouseState.None;
				this.ObjType = objType;
				this.currentPointSelectionMode = VideoCanvas.PointSelectionMode.SingleObject;
				switch (objType)
				{
					case ObjectType.TempProfile:
					case ObjectType.LSFixLine:
					case ObjectType.LSUserLine:
						this.UpperLeft = false;
						return;
				}
				this.UpperLeft = true;
			}
		}

		/// <summary>
		/// Groups consecutive entries of a point array. In the constructor, Index is the first
		/// point and Count the number of points: the two TPPO entries cover Points 0–1 and 2–3.
		/// </summary>
		public class PaintObject
		{
			public int Index;
			public int Count;
			public Point NameP;
			public MeasureMode Mode;
			public int VideoIndex;
			public PaintObject(int index, int count, MeasureMode mode)
			{
				this.Index = index;
				this.Count = count;
				this.Mode = mode;
			}
		}
		#endregion
		#region Membervariablen

		public ResourceManager rm;

		protected TDordeLioFilterGraph ImagerFG;
		protected Config Conf;

		public bool EnableMouseButtons;

		public TDisplayOverVideo displayOverVideo;
		/// <summary>
		/// Fixed layout of 11 points built in the constructor: 0–3 temperature profile ends, 4–7
		/// self-trigger rectangle, 8 clip format rectangle, 9–10 fixed line.
		/// </summary>
		public VideoCanvas.PaintPoint[] Points;

		protected int VideoIndex;
		protected Size CursorSize;

		protected Graphics G;
		protected Graphics G0;
		protected Graphics G1;
		protected Bitmap Bmp;

		/// <summary>
		/// Raw handles of the drawing DC, its bitmap and the two transfer DCs. CleanUp deletes hdc
		/// and hbmp; the transfer DCs are not touched there.
		/// </summary>
		protected IntPtr hdc;
		protected IntPtr hTransferDC0;
		protected IntPtr hTransferDC1;
		protected IntPtr hbmp;
		protected Pen pen;
		/// <summary>
		/// Sixteen slots. ResizeOverlays(SizeF, SizeF) fills 0–11: 0–7 are thin pens in Colors[i],
		/// 8–11 are 6-pixel pens in Colors[4..7]. ResizeItems fills 12–15 as dashed pens in
		/// Colors[0] and Colors[4]. A slot is null until its method has run.
		/// </summary>
		protected Pen[] Pens;
		protected Brush[] Brushes;

		public Color TransparentColor;
		protected SolidBrush TransparentBrush;
		protected SolidBrush TransparentBrush0;
		protected SolidBrush TransparentBrush1;

		protected Font TempMeasureAreaFont;
		protected Font TempFont;
		protected Font TempRefBarFont;
		protected Font SmallFont;
		protected Font TempCursorFont;
		protected Font TempMOLabelFont;

		protected StringFormat StringFormatDefault;
		protected StringFormat StringFormatFar;

		protected int Width;
		protected int Height;
		protected int BitsPixel;
		protected uint TestPixel;
		/// <summary>
		/// Selects the transfer DC the next CopyDC writes to: false means hTransferDC0, true means
		/// hTransferDC1.
		/// </summary>
		protected bool drawing;
		protected bool isDelta;
		protected bool deltaTMode;

		protected Color[] Colors;
		protected Point OldCursorPos;
		protected Point OldPointPos;
		protected Point FixedP1;
		protected Point FixedP2;
		protected Size DiffP1P2;
		protected Size[] DiffP_Fusion;
		/// <summary>
		/// Both start at -1, outside any valid array index.
		/// </summary>
		protected int PolygonPointSelected_idxMeasureObject;
		protected int PolygonPointSelected_idxPoint;

		protected VideoCanvas.PaintObject[] MPO;
		protected VideoCanvas.PaintObject[] TPPO;
		protected VideoCanvas.PaintObject LSPO;

		protected DordeLio.Temperature.Temperature Temperature;

		protected bool WriteToDC;

		/// <summary>
		/// gX/gY are the scale from image to screen coordinates. oX/oY and oX_Middst/oY_Middst are
		/// the two alternative offsets added after scaling.
		/// </summary>
		protected float gX;
		protected float gY;
		protected float oX;
		protected float oY;
		protected float oX_Middst;
		protected float oY_Middst;
		protected PointF PP;

		protected bool NormRectIR_Dirty;
		protected bool RefBarPalette_Dirty;

		protected Rectangle RectVideoZoom;
		#endregion
		#region Konstruktoren

		public VideoCanvas(Config conf, TDordeLioFilterGraph imagerFG, int VideoIndex)
		{
			this.VideoIndex = VideoIndex;
			// Points 0–3 get idxObject 0,0,1,1 (two points per profile). Points 4–7 all get
			// idxObject 0, since (k-4)/4 is 0 for k = 4..7.
			this.Points = new VideoCanvas.PaintPoint[11];
			for (int i = 0; i < 4; i++)
			{
				this.Points[i] = new VideoCanvas.PaintPoint(VideoCanvas.ObjectType.TempProfile);
				this.Points[i].idxObject = i / 2;
			}
			this.TPPO = new VideoCanvas.PaintObject[2];
			for (int j = 0; j < 2; j++)
			{
				this.TPPO[j] = new VideoCanvas.PaintObject(j * 2, 2, MeasureMode.Off);
			}
			this.LSPO = new VideoCanvas.PaintObject(0, 2, MeasureMode.Off);
			for (int k = 4; k < 8; k++)
			{
				this.Points[k] = new VideoCanvas.PaintPoint(VideoCanvas.ObjectType.SelfTriggerRect);
				this.Points[k].idxObject = (k - 4) / 4;
			}
			this.Points[8] = new VideoCanvas.PaintPoint(VideoCanvas.ObjectType.ClipFormatRect);
			this.Points[8].idxObject = 0;
			for (int l = 9; l < 11; l++)
			{
				this.Points[l] = new VideoCanvas.PaintPoint(VideoCanvas.ObjectType.LSFixLine);
				// (l-9)/2 is 0 for both l = 9 and 10, so both fixed-line points belong to object
				// 0.
				this.Points[l].idxObject = (l - 9) / 2;
			}
			this.MPO = null;
			this.Conf = conf;
			this.displayOverVideo = conf.Measuring.DisplayOverVideo;
			this.ImagerFG = imagerFG;
			this.Width = 0;
			this.Height = 0;
			this.hTransferDC0 = IntPtr.Zero;
			this.hTransferDC1 = IntPtr.Zero;
			this.hdc = IntPtr.Zero;
			this.hbmp = IntPtr.Zero;
			this.BitsPixel = 32;
			// Colour built from an ARGB integer. ResizeItems derives TransparentBrush1 from it
			// with the alpha forced to 255.
			this.TransparentColor = Color.FromArgb(65793);
			// displayOverVideo must be assigned before this line, because the pen colour is read
			// from its Colors[4].
			Color color = Color.FromArgb(displayOverVideo.Colors[4]);
			this.pen = new Pen(color);
			this.Brushes = new Brush[8];
			this.Pens = new Pen[16];
			this.Colors = new System.Drawing.Color[8];
			this.StringFormatDefault = new StringFormat();
			StringFormat stringFormat = new StringFormat();
			StringFormatFar = stringFormat;
			stringFormat.Alignment = StringAlignment.Far;
			this.PolygonPointSelected_idxPoint = -1;
			this.PolygonPointSelected_idxMeasureObject = -1;
			// Called last, after the Colors, Pens and Brushes arrays have been allocated.
			this.SetColors();
		}
		#endregion
		#region Methoden

		/// <summary>
		/// Scales then adds oX, and the cast truncates toward zero. Example: gX=2, oX=10, x=5 gives
		/// 20.
		/// </summary>
		public int XS_UL(int x)
		{
			return (int)((double)this.gX * (double)x + (double)this.oX);
		}

		public int YS_UL(int y)
		{
			return (int)((double)this.gY * (double)y + (double)this.oY);
		}

		public Point PointS_UL(Point point)
		{
			return new Point((int)((double)this.gX * (double)point.X + (double)this.oX), (int)((double)this.gY * (double)point.Y + (double)this.oY));
		}

		/// <summary>
		/// Width and Height get the same scale and offset as X and Y, so they are mapped like
		/// coordinates, not extents. Example: gX=gY=2, oX=oY=1, rect (2,3,6,7) gives (5,7,13,15).
		/// </summary>
		public ConfigFile.Rect RectS_UL(ConfigFile.Rect rect)
		{
			float num = this.gX;
			float num2 = this.oX;
			float num3 = this.gY;
			float num4 = this.oY;
			int num5 = (int)((double)rect.Height * (double)num3 + (double)num4);
			return new ConfigFile.Rect((int)((double)rect.X * (double)num + (double)num2), (int)((double)rect.Y * (double)num3 + (double)num4), (int)((double)rect.Width * (double)num + (double)num2), num5);
		}

		/// <summary>
		/// Spreads several markers that share image row point.Y vertically inside that row's screen
		/// band. The band runs from gY*Y+oY to gY*(Y+1)+oY. The offset is 3*(i-Len/2)+1 from the
		/// row's mapped point, clamped to the bottom edge; if the result is at or above the top
		/// edge, the top edge is used.
		/// </summary>
		public Point PointS_YStaggered(Point point, int Len, int i)
		{
			// Staggering applies only when both WidenNarrowFormats and StaggerMeasureAreas are
			// set. Otherwise the plain PointS_UL mapping is returned.
			if (!this.Conf.Settings.WidenNarrowFormats || !this.displayOverVideo.StaggerMeasureAreas)
			{
				return this.PointS_UL(point);
			}
			int num = (int)((double)this.gY * (double)point.Y + (double)this.oY_Middst);
			// Example: gY=10, oY=0, oY_Middst=5, Y=2, Len=4. i=0 gives 25-6+1=20, which is on the
			// top edge, so y=20. i=3 gives 29, below the bottom edge of 30, so y=29.
			int num2 = num + 3 * (i - Len / 2) + 1;
			int num3;
			if (num2 >= (int)((double)this.gY * (double)(point.Y + 1) + (double)this.oY))
			{
				num3 = (int)((double)this.gY * (double)(point.Y + 1) + (double)this.oY);
			}
			else
			{
				num3 = num2;
			}
			if (num3 <= (int)((double)this.gY * (double)point.Y + (double)this.oY))
			{
				return new Point((int)((double)this.gX * (double)point.X + (double)this.oX), (int)((double)this.gY * (double)point.Y + (double)this.oY));
			}
			int num4;
			if (num2 >= (int)((double)this.gY * (double)(point.Y + 1) + (double)this.oY))
			{
				num4 = (int)((double)this.gY * (double)(point.Y + 1) + (double)this.oY);
			}
			else
			{
				num4 = num2;
			}
			int y = num4;
			return new Point((int)((double)this.gX * (double)point.X + (double)this.oX), y);
		}

		/// <summary>
		/// Horizontal counterpart of PointS_YStaggered with a step of 2 pixels. The offset is
		/// 2*i-Len+1 from the column's mapped point, clamped between the column's edges gX*X+oX and
		/// gX*(X+1)+oX.
		/// </summary>
		public Point PointS_XStaggered(Point point, int Len, int i)
		{
			if (!this.Conf.Settings.WidenNarrowFormats || !this.displayOverVideo.StaggerMeasureAreas)
			{
				return this.PointS_UL(point);
			}
			int num = (int)((double)this.gX * (double)point.X + (double)this.oX_Middst);
			// Example: gX=10, oX=0, oX_Middst=5, X=2, Len=3. i=0 gives 25-3+1=23 and i=2 gives 27,
			// both inside the range 20..30.
			int num2 = num + i * 2 - Len + 1;
			int num3;
			if (num2 >= (int)((double)this.gX * (double)(point.X + 1) + (double)this.oX))
			{
				num3 = (int)((double)this.gX * (double)(point.X + 1) + (double)this.oX);
			}
			else
			{
				num3 = num2;
			}
			if (num3 <= (int)((double)this.gX * (double)point.X + (double)this.oX))
			{
				return new Point((int)((double)this.gX * (double)point.X + (double)this.oX), (int)((double)this.gY * (double)point.Y + (double)this.oY));
			}
			int num4;
			if (num2 >= (int)((double)this.gX * (double)(point.X + 1) + (double)this.oX))
			{
				num4 = (int)((double)this.gX * (double)(point.X + 1) + (double)this.oX);
			}
			else
			{
				num4 = num2;
			}
			int x = num4;
			return new Point(x, (int)((double)this.gY * (double)point.Y + (double)this.oY));
		}

		/// <summary>
		/// Same scaling as the _UL mappings but with the oX_Middst/oY_Middst offsets. This group
		/// also covers the float-input variants below.
		/// </summary>
		public int XS(int x)
		{
			return (int)((double)this.gX * (double)x + (double)this.oX_Middst);
		}

		public int YS(int y)
		{
			return (int)((double)this.gY * (double)y + (double)this.oY_Middst);
		}

		public Point PointS(Point point)
		{
			return new Point((int)((double)this.gX * (double)point.X + (double)this.oX_Middst), (int)((double)this.gY * (double)point.Y + (double)this.oY_Middst));
		}

		/// <summary>
		/// Like RectS_UL, Width and Height are mapped as coordinates with the offset added, here
		/// oX_Middst/oY_Middst.
		/// </summary>
		public ConfigFile.Rect RectS(ConfigFile.Rect rect)
		{
			float num = this.gX;
			float num2 = this.oX_Middst;
			float num3 = this.gY;
			float num4 = this.oY_Middst;
			int num5 = (int)((double)rect.Height * (double)num3 + (double)num4);
			return new ConfigFile.Rect((int)((double)rect.X * (double)num + (double)num2), (int)((double)rect.Y * (double)num3 + (double)num4), (int)((double)rect.Width * (double)num + (double)num2), num5);
		}

		public int XSF(float x)
		{
			return (int)((double)this.gX * (double)x + (double)this.oX_Middst);
		}

		public int YSF(float y)
		{
			return (int)((double)this.gY * (double)y + (double)this.oY_Middst);
		}

		public Point PointSF(PointF point)
		{
			return new Point((int)((double)this.gX * (double)point.X + (double)this.oX_Middst), (int)((double)this.gY * (double)point.Y + (double)this.oY_Middst));
		}

		/// <summary>
		/// Rebuilds the brushes and dashed pens, then primes both transfer DCs and recreates G on
		/// hdc. Width, Height, hdc, hbmp and both transfer DCs must already be set up. Colors must
		/// be filled, since Brushes[0..7] and the dashed pens read from it. Returns 0 on success
		/// and a negative error code if G cannot be created.
		/// </summary>
		public int ResizeItems()
		{
			this.TransparentBrush = new SolidBrush(this.TransparentColor);
			this.TransparentBrush0 = new SolidBrush(Color.FromArgb(0));
			this.TransparentBrush1 = new SolidBrush(Color.FromArgb(255, this.TransparentColor));
			for (int i = 0; i < 8; i++)
			{
				this.Brushes[i] = new SolidBrush(this.Colors[i]);
			}
			System.Drawing.Color color = this.Colors[0];
			System.Drawing.Color color2 = this.Colors[4];
			this.Pens[12] = new Pen(color, 1f);
			this.Pens[13] = new Pen(color2, 1f);
			this.Pens[12].DashStyle = DashStyle.Dash;
			this.Pens[13].DashStyle = DashStyle.Dash;
			this.Pens[14] = new Pen(color, 1f);
			this.Pens[15] = new Pen(color2, 1f);
			// One dash pattern of 10 on and 10 off is shared by pens 14 and 15, with offset 0 so
			// their dashes line up.
			float[] dashPattern = new float[]
			{
				10f,
				10f
			};
			this.Pens[14].DashPattern = dashPattern;
			this.Pens[15].DashPattern = dashPattern;
			this.Pens[14].DashOffset = 0f;
			this.Pens[15].DashOffset = 0f;
			Module1.SetBkMode(this.hdc, 1);
			Module1.SelectObject(this.hdc, this.hbmp);
			// Both transfer DCs receive the same Width×Height content of hdc, so either one is
			// valid before the first CopyDC.
			Module1.BitBlt(this.hTransferDC0, 0, 0, this.Width, this.Height, this.hdc, 0, 0, 13369376u);
			Module1.BitBlt(this.hTransferDC1, 0, 0, this.Width, this.Height, this.hdc, 0, 0, 13369376u);
			// Reset so that the next CopyDC writes hTransferDC0 first.
			this.WriteToDC = false;
			// The old Graphics is disposed before a new one is made on hdc.
			if (this.G != null)
			{
				this.G.Dispose();
				this.G = null;
			}
			try
			{
				this.G = Graphics.FromHdc(this.hdc);
			}
			catch (ArgumentNullException)
			{
				this.G = null;
				return -2147467259;
			}
			
			this.ResizeOverlays();
			return 0;
		}
		protected abstract void ResizeOverlays();
		/// <summary>
		/// Double-buffers the overlay. Each call blits hdc into the transfer DC that WriteToDC
		/// selects, tells ImagerFG via SetCurrentDC which one (false for DC0, true for DC1) now
		/// holds the frame for GetIRIndex's index, then flips WriteToDC. Calls therefore alternate
		/// DC0, DC1, DC0, and so on.
		/// </summary>
		public void CopyDC()
		{
			int IRIndex = this.GetIRIndex();
			if (!this.WriteToDC)
			{
				Module1.BitBlt(this.hTransferDC0, 0, 0, this.Width, this.Height, this.hdc, 0, 0, 13369376u);
				this.ImagerFG.SetCurrentDC(IRIndex, false);
			}
			else
			{
				Module1.BitBlt(this.hTransferDC1, 0, 0, this.Width, this.Height, this.hdc, 0, 0, 13369376u);
				this.ImagerFG.SetCurrentDC(IRIndex, true);
			}
			this.WriteToDC = !this.WriteToDC;
		}

		/// <summary>
		/// Deletes hbmp and hdc only when non-zero and zeroes both handles, so repeated calls do
		/// not delete twice. G is disposed but the field still holds the disposed object.
		/// </summary>
		public void CleanUp()
		{
			if (this.hbmp != IntPtr.Zero)
			{
				Module1.DeleteObject(this.hbmp);
			}
			this.hbmp = IntPtr.Zero;
			if (this.hdc != IntPtr.Zero)
			{
				Module1.DeleteDC(this.hdc);
			}
			this.hdc = IntPtr.Zero;
			if (this.G != null)
			{
				this.G.Dispose();
			}
		}
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
				return;
			}
			this.DisposeUnmanaged();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void DisposeManaged()
		{
			this.CleanUp();
		}

		private void DisposeUnmanaged()
		{
			this.CleanUp();
		}
		#endregion
		#region zu überschreiben

		protected abstract int GetIRIndex();
		#endregion
		#region Hilfsfunktionen

		/// <summary>
		/// Sizes pens and fonts from the overlay resolution ResOvl and the IR resolution ResIR.
		/// Each line width is min(Width, 5*Height). Example: 640×480 gives 640, so pens 0–7 become
		/// 2 pixels wide because 640 &gt; 320.
		/// </summary>
		protected void ResizeOverlays(SizeF ResOvl, SizeF ResIR)
		{
			float LineWidth = (ResOvl.Width < 5f * ResOvl.Height) ? ((float)ResOvl.Width) : (5f * ResOvl.Height);
			float LineWidth2 = (ResIR.Width < 5f * ResIR.Height) ? ((float)ResIR.Width) : (5f * ResIR.Height);
			float NALineWidth = (LineWidth > 320f) ? 2f : 1f;
			for (int i = 0; i < 12; i++)
			{
				// For i = 8..11 the colour index is i-4, so pens 8–11 reuse Colors[4..7] at width
				// 6.
				Pen pen = (i < 8) ? new Pen(this.Colors[i], NALineWidth) : new Pen(this.Colors[i - 4], 6f);
				this.Pens[i] = pen;
			}
			// The divisor is 20 for landscape and 15 for portrait or square sizes.
			float NA_Font_Height = (ResOvl.Width > ResOvl.Height) ? 20f : 15f;
			float NAIR_Font_Height = (ResIR.Width > ResIR.Height) ? 20f : 15f;
			if (G != null)
			{
				// The divisor is scaled by DpiX/96, with DpiX clamped to 50..250. Example: DpiX
				// 120 turns 20 into 25, so higher DPI gives smaller point sizes.
				NA_Font_Height = (float)((double)NA_Font_Height / (double)96 * (double)((((G.DpiX < 250d) ? (float)G.DpiX : 250f) > 50d) ? ((G.DpiX < 250d) ? (float)G.DpiX : 250f) : 50f));

				NAIR_Font_Height = (float)((double)NAIR_Font_Height / (double)96 * (double)((((G.DpiX < 250d) ? (float)G.DpiX : 250f) > 50d) ? ((G.DpiX < 250d) ? (float)G.DpiX : 250f) : 50f));
			}

			double NA_Font_Size = LineWidth / NA_Font_Height;
			// The clamp yields 8 for sizes up to 8, the size itself below 100, and 100 otherwise.
			// Example: 640/20 = 32 at 96 DPI gives 32, and the ref-bar font gets half of that, 16,
			// clamped to 8..20.
			this.CreateOrResizeFont(ref this.TempMeasureAreaFont, (float)((NA_Font_Size < 100d && !(NA_Font_Size > 8d)) ? 8d : ((NA_Font_Size < 100d) ? NA_Font_Size : 100d)));
			double NA_Font_Size_MenuLine = NA_Font_Size * 0.5;
			CreateOrResizeFont(ref this.TempRefBarFont, (float)((NA_Font_Size_MenuLine < 20d && !(NA_Font_Size_MenuLine > 8d)) ? 8d : ((NA_Font_Size_MenuLine < 20d) ? NA_Font_Size_MenuLine : 20d)));
			// IR-based sizes drive the cursor, temperature, label and small fonts. Example:
			// 320×240 at 96 DPI gives 16, so half of it is 8, hitting the lower clamp.
			double NAIR_Font_Size = LineWidth2 / NAIR_Font_Height;
			double NAIR_Font_Size_MenuLine = NAIR_Font_Size * 0.5;
			double Label_Font_Size_MenuLine = NAIR_Font_Size_MenuLine;
			CreateOrResizeFont(ref this.TempCursorFont, (float)((Label_Font_Size_MenuLine < 20d && !(Label_Font_Size_MenuLine > 8d)) ? 8d : ((Label_Font_Size_MenuLine < 20d) ? Label_Font_Size_MenuLine : 20d)));
			Label_Font_Size_MenuLine = NAIR_Font_Size_MenuLine;
			CreateOrResizeFont(ref this.TempFont, (float)((Label_Font_Size_MenuLine < 20d && !(Label_Font_Size_MenuLine > 8d)) ? 8d : ((Label_Font_Size_MenuLine < 20d) ? Label_Font_Size_MenuLine : 20d)));
			// A fixed label size in pixels, clamped to 1..1000, is used only when OptimizeOvl is 0
			// and the fixed-size option is on. Otherwise the label font follows TempFont's size.
			if (this.Conf.Main.OptimizeOvl == 0 && this.Conf.Measuring.UseMObjectFixedLabelFontSize)
			{
				float fontEmSize = (this.Conf.Measuring.MObjectFixedLabelFontSize < 1000d && !(this.Conf.Measuring.MObjectFixedLabelFontSize > 1f)) ? 1f : ((this.Conf.Measuring.MObjectFixedLabelFontSize < 1000d) ? Conf.Measuring.MObjectFixedLabelFontSize : 1000f);
				CreateOrResizeFont(ref this.TempMOLabelFont, fontEmSize, GraphicsUnit.Pixel);
			}
			else
			{
				Label_Font_Size_MenuLine = NAIR_Font_Size_MenuLine;
				CreateOrResizeFont(ref this.TempMOLabelFont, (float)((Label_Font_Size_MenuLine < 20d && !(Label_Font_Size_MenuLine > 8d)) ? 8d : ((Label_Font_Size_MenuLine < 20d) ? Label_Font_Size_MenuLine : 20d)));
			}
			// A quarter of the IR size, clamped to 8..15. Example: 16/4 = 4 is raised to 8.
			double NAIR_Font_Size_Small = NAIR_Font_Size * 0.25;
			CreateOrResizeFont(ref this.SmallFont, (float)((NAIR_Font_Size_Small < 15d && !(NAIR_Font_Size_Small > 8d)) ? 8d : ((NAIR_Font_Size_Small < 15d) ? NAIR_Font_Size_Small : 15d)));
		}

		/// <summary>
		/// Replaces the font only when it is null or its Size differs, disposing the old one first.
		/// Only Size is compared, so an existing font of equal size is kept whatever its unit. The
		/// family is always Arial.
		/// </summary>
		protected void CreateOrResizeFont(ref Font font, float size, GraphicsUnit unit)
		{
			if (font != null)
			{
				if (font.Size != size)
				{
					font.Dispose();
					font = new Font("Arial", size, unit);
				}
			}
			else
			{
				font = new Font("Arial", size, unit);
			}
		}


		/// <summary>
		/// Same as the overload above but uses Font's default unit.
		/// </summary>
		protected void CreateOrResizeFont(ref Font font, float size)
		{
			if (font != null)
			{
				if ((double)font.Size != (double)size)
				{
					font.Dispose();
					font = new Font("Arial", size);
				}
			}
			else
			{
				font = new Font("Arial", size);
			}
		}


		protected void DrawContrastedLine(Graphics g, int x1, int y1, int x2, int y2)
		{
			this.DrawContrastedLine(g, x1, y1, x2, y2, 0, 4);
		}

		/// <summary>
		/// The contrast copy is shifted one pixel across the line's main direction: down for mostly
		/// horizontal lines, right otherwise (including |dx| = |dy|). Example: (0,0)-(10,3) gets a
		/// shadow at (0,1)-(10,4). The main line is drawn last so it lies on top.
		/// </summary>
		protected void DrawContrastedLine(Graphics g, int x1, int y1, int x2, int y2, ushort PenIdx, ushort PenIdxContrast)
		{
			if (this.displayOverVideo.UseContrastColor)
			{
				int num;
				int num2;
				if (Math.Abs(x2 - x1) > Math.Abs(y2 - y1))
				{
					num = 0;
					num2 = 1;
				}
				else
				{
					num = 1;
					num2 = 0;
				}
				g.DrawLine(this.Pens[(int)PenIdxContrast], num + x1, num2 + y1, num + x2, num2 + y2);
			}
			g.DrawLine(this.Pens[(int)PenIdx], x1, y1, x2, y2);
		}
		protected void DrawContrastedLine(Graphics g, Point p1, Point p2, ushort PenIdx, ushort PenIdxContrast)
		{
			this.DrawContrastedLine(g, p1.X, p1.Y, p2.X, p2.Y, PenIdx, PenIdxContrast);
		}

		protected void DrawContrastedRectangle(Graphics g, int left, int top, int right, int bottom)
		{
			this.DrawContrastedRectangle(g, left, top, right, bottom, 0, 4);
		}

		/// <summary>
		/// Corners are first normalised so reversed input still draws. Example: left=10, right=4
		/// gives x=4, width=6. The contrast outline is one pixel larger on every side: x=3,
		/// width=8.
		/// </summary>
		protected void DrawContrastedRectangle(Graphics g, int left, int top, int right, int bottom, ushort PenIdx, ushort PenIdxContrast)
		{
			int num = left;
			int num2 = right;
			int num3 = top;
			int num4 = bottom;
			if (right < left)
			{
				num = right;
				num2 = left;
			}
			if (bottom < top)
			{
				num3 = bottom;
				num4 = top;
			}
			if (this.displayOverVideo.UseContrastColor)
			{
				g.DrawRectangle(this.Pens[(int)PenIdxContrast], num - 1, num3 - 1, num2 - num + 2, num4 - num3 + 2);
			}
			g.DrawRectangle(this.Pens[(int)PenIdx], num, num3, num2 - num, num4 - num3);
		}

		/// <summary>
		/// The vertices are the midpoints of the bounding box's edges, with the centre computed by
		/// integer division before conversion to float. The contrast polygon moves each vertex one
		/// pixel outward. Corners are not normalised here.
		/// </summary>
		protected void DrawContrastedRhombus(Graphics g, int left, int top, int right, int bottom, ushort PenIdx, ushort PenIdxContrast)
		{
			PointF[] Points = new PointF[4];
			PointF[] Points2 = new PointF[4];
			int num = right - left;
			int num2 = bottom - top;
			float num3 = (float)(num / 2 + left);
			float num4 = (float)(num2 / 2 + top);
			Points[0] = new PointF(num3, (float)top);
			Points[1] = new PointF((float)right, num4);
			Points[2] = new PointF(num3, (float)bottom);
			Points[3] = new PointF((float)left, num4);
			Points2[0] = new PointF(num3, (float)(top - 1));
			Points2[1] = new PointF((float)(right + 1), num4);
			Points2[2] = new PointF(num3, (float)(bottom + 1));
			Points2[3] = new PointF((float)(left - 1), num4);
			if (this.displayOverVideo.UseContrastColor)
			{
				g.DrawPolygon(this.Pens[(int)PenIdxContrast], Points2);
			}
			g.DrawPolygon(this.Pens[(int)PenIdx], Points);
		}

		/// <summary>
		/// Pens 12/13 use the built-in dash style; pens 14/15 in the "Dashed10" variants use the
		/// 10-on/10-off pattern. Both pairs exist only after ResizeItems.
		/// </summary>
		protected void DrawDashedContrastedLine(Graphics g, int x1, int y1, int x2, int y2)
		{
			this.DrawContrastedLine(g, x1, y1, x2, y2, 12, 13);
		}

		protected void DrawDashed10ContrastedLine(Graphics g, int x1, int y1, int x2, int y2)
		{
			this.DrawContrastedLine(g, x1, y1, x2, y2, 14, 15);
		}

		protected void DrawDashedContrastedRectangle(Graphics g, int left, int top, int right, int bottom)
		{
			this.DrawContrastedRectangle(g, left, top, right, bottom, 12, 13);
		}

		protected void DrawDashed10ContrastedRectangle(Graphics g, int left, int top, int right, int bottom)
		{
			this.DrawContrastedRectangle(g, left, top, right, bottom, 14, 15);
		}

		/// <summary>
		/// Does nothing for null or fewer than 3 points. The contrast copy is the whole polygon
		/// shifted by (1,1). The same rule and shift hold for the closed-curve, curve and polyline
		/// helpers below.
		/// </summary>
		protected void DrawContrastedPolygon(Graphics g, Point[] Points, ushort PenIdx, ushort PenIdxContrast)
		{
			if (Points != null)
			{
				int num = Points.Length;
				if (num >= 3)
				{
					if (this.displayOverVideo.UseContrastColor)
					{
						Point[] array = new Point[num];
						for (int i = 0; i < array.Length; i++)
						{
							array[i] = Point.Add(Points[i], new Size(1, 1));
						}
						g.DrawPolygon(this.Pens[(int)PenIdxContrast], array);
					}
					g.DrawPolygon(this.Pens[(int)PenIdx], Points);
				}
			}
		}

		protected void DrawContrastedPolygon(Graphics g, Point[] Points)
		{
			this.DrawContrastedPolygon(g, Points, 0, 4);
		}

		protected void DrawContrastedClosedCurve(Graphics g, Point[] Points, ushort PenIdx, ushort PenIdxContrast)
		{
			if (Points != null)
			{
				int num = Points.Length;
				if (num >= 3)
				{
					if (this.displayOverVideo.UseContrastColor)
					{
						Point[] array = new Point[num];
						for (int i = 0; i < array.Length; i++)
						{
							array[i] = Point.Add(Points[i], new Size(1, 1));
						}
						g.DrawClosedCurve(this.Pens[(int)PenIdxContrast], array);
					}
					g.DrawClosedCurve(this.Pens[(int)PenIdx], Points);
				}
			}
		}

		protected void DrawDashedContrastedPolygon(Graphics g, Point[] Points)
		{
			this.DrawContrastedPolygon(g, Points, 12, 13);
		}

		protected void DrawContrastedCurve(Graphics g, Point[] Points, ushort PenIdx, ushort PenIdxContrast)
		{
			if (Points != null)
			{
				int num = Points.Length;
				if (num >= 3)
				{
					if (this.displayOverVideo.UseContrastColor)
					{
						Point[] array = new Point[num];
						for (int i = 0; i < array.Length; i++)
						{
							array[i] = Point.Add(Points[i], new Size(1, 1));
						}
						g.DrawCurve(this.Pens[(int)PenIdxContrast], array);
					}
					g.DrawCurve(this.Pens[(int)PenIdx], Points);
				}
			}
		}

		/// <summary>
		/// At least 3 points are required here as well, so a two-point polyline draws nothing.
		/// </summary>
		protected void DrawContrastedLines(Graphics g, Point[] Points, ushort PenIdx, ushort PenIdxContrast)
		{
			if (Points != null)
			{
				int num = Points.Length;
				if (num >= 3)
				{
					if (this.displayOverVideo.UseContrastColor)
					{
						Point[] array = new Point[num];
						for (int i = 0; i < array.Length; i++)
						{
							array[i] = Point.Add(Points[i], new Size(1, 1));
						}
						g.DrawLines(this.Pens[(int)PenIdxContrast], array);
					}
					g.DrawLines(this.Pens[(int)PenIdx], Points);
				}
			}
		}

		protected void DrawContrastedEllipse(Graphics g, int left, int top, int right, int bottom, Point cursorpos, int d)
		{
			this.DrawContrastedEllipse(g, left, top, right, bottom, cursorpos, d, 0, 4);
		}

		/// <summary>
		/// Draws the ellipse with a one-pixel-larger contrast outline. When grippers are shown and
		/// mouse buttons are enabled, it also marks the four bounding-box corners, but only while
		/// the cursor is near a corner.
		/// </summary>
		protected void DrawContrastedEllipse(Graphics g, int left, int top, int right, int bottom, Point cursorpos, int d, ushort PenIdx, ushort PenIdxContrast)
		{
			if (this.displayOverVideo.UseContrastColor)
			{
				g.DrawEllipse(this.Pens[(int)PenIdxContrast], left - 1, top - 1, right - left + 2, bottom - top + 2);
			}
			g.DrawEllipse(this.Pens[(int)PenIdx], left, top, right - left, bottom - top);
			int num = d * 2;
			int num2 = d * 4;
			int num3 = right - left;
			int num4 = bottom - top;
			if (this.displayOverVideo.ShowMeasureAreaGrippers && EnableMouseButtons)
			{
				int left2 = (left - num);
				int top2 = (top - num);
				// The cursor must be inside the box grown by 2d on each side and outside both
				// central bands, each 4d narrower than the grown box. This leaves four 4d squares
				// around the corners. A band is skipped when the side is shorter than 4d. Example:
				// box 100,100–200,150 with d=3 accepts (98,97).
				if (new Rectangle(left2, top2, num2 + num3, num2 + num4).Contains(cursorpos) && ((num3 < num2 || !new Rectangle(num + left, top2, num3 - num2, num2 + num4).Contains(cursorpos)) && (num4 < num2 || !new Rectangle(left2, num + top, num2 + num3, num4 - num2).Contains(cursorpos))))
				{
					this.DrawContrastedEllipseCorners(g, left, top, right, bottom, d, PenIdx, PenIdxContrast);
				}
			}
		}

		protected void DrawContrastedEllipseCorners(Graphics g, int left, int top, int right, int bottom, int d, ushort PenIdx, ushort PenIdxContrast)
		{
			Pen[] pens = this.Pens;
			Pen pen = pens[(int)PenIdx];
			Pen pen2 = pens[(int)PenIdxContrast];
			this.DrawContrastedCornerPoint(g, left, top, d, pen, pen2);
			this.DrawContrastedCornerPoint(g, left, bottom, d, pen, pen2);
			this.DrawContrastedCornerPoint(g, right, top, d, pen, pen2);
			this.DrawContrastedCornerPoint(g, right, bottom, d, pen, pen2);
		}

		/// <summary>
		/// Draws a plus sign with arms of length d. The contrast copy is shifted by (-1,-1).
		/// </summary>
		protected void DrawContrastedCornerPoint(Graphics g, int X, int Y, int d, Pen pen, Pen penContrast)
		{
			if (this.displayOverVideo.UseContrastColor)
			{
				g.DrawLine(penContrast, X - d - 1, Y - 1, d + X - 1, Y - 1);
				g.DrawLine(penContrast, X - 1, Y - d - 1, X - 1, d + Y - 1);
			}
			g.DrawLine(pen, X - d, Y, X + d, Y);
			g.DrawLine(pen, X, Y - d, X, Y + d);
		}

		/// <summary>
		/// The contrast reticle is shifted by (+1,+1) with ticks one pixel longer.
		/// </summary>
		protected void DrawContrastedReticle(Graphics g, int X, int Y, int d, int len, ushort PenIdx, ushort PenIdxContrast)
		{
			if (this.displayOverVideo.UseContrastColor)
			{
				this.DrawReticle(g, this.Pens[(int)PenIdxContrast], X + 1, Y + 1, d, len + 1);
			}
			this.DrawReticle(g, this.Pens[(int)PenIdx], X, Y, d, len);
		}

		/// <summary>
		/// Defaults to pen 0 with pen 8, the 6-pixel pen in Colors[4], as contrast.
		/// </summary>
		protected void DrawContrastedReticle(Graphics g, int X, int Y, int d, int len)
		{
			this.DrawContrastedReticle(g, X, Y, d, len, 0, 8);
		}

		/// <summary>
		/// Passing len 0 makes each corner mark a circle of radius d with zero-length ticks.
		/// </summary>
		protected void DrawContrastedCircleAtRectangleCorners(Graphics g, Rectangle r, int d, ushort PenIdx, ushort PenIdxContrast)
		{
			this.DrawContrastedReticle(g, r.Left, r.Top, d, 0, PenIdx, PenIdxContrast);
			this.DrawContrastedReticle(g, r.Right, r.Top, d, 0, PenIdx, PenIdxContrast);
			this.DrawContrastedReticle(g, r.Right, r.Bottom, d, 0, PenIdx, PenIdxContrast);
			this.DrawContrastedReticle(g, r.Left, r.Bottom, d, 0, PenIdx, PenIdxContrast);
		}

		/// <summary>
		/// Draws a circle of radius d around (X,Y). When d is not 0, four ticks of length len also
		/// run outward from its top, bottom, left and right points.
		/// </summary>
		protected void DrawReticle(Graphics g, Pen pen, int X, int Y, int d, int len)
		{
			int num = Y - d;
			int num2 = X - d;
			g.DrawEllipse(pen, num2, num, d * 2, d * 2);
			if (d != 0)
			{
				g.DrawLine(pen, X, num, X, num - len);
				g.DrawLine(pen, X, d + Y, X, d + Y + len);
				g.DrawLine(pen, num2, Y, num2 - len, Y);
				int num3 = d + X;
				g.DrawLine(pen, num3, Y, num3 + len, Y);
			}
		}

		/// <summary>
		/// Two concentric circles of radius d and 3d. The contrast pair is shifted by (+1,+1).
		/// </summary>
		protected void DrawContrastedPivotPoint(Graphics g, int X, int Y, int d, ushort PenIdx, ushort PenIdxContrast)
		{
			if (this.displayOverVideo.UseContrastColor)
			{
				int num = X + 1;
				int num2 = Y + 1;
				Pen pen = this.Pens[(int)PenIdxContrast];
				g.DrawEllipse(pen, num - d, num2 - d, d * 2, d * 2);
				int num3 = d * 3;
				g.DrawEllipse(pen, num - num3, num2 - num3, num3 * 2, num3 * 2);
			}
			Pen pen2 = this.Pens[(int)PenIdx];
			g.DrawEllipse(pen2, X - d, Y - d, d * 2, d * 2);
			int num4 = d * 3;
			g.DrawEllipse(pen2, X - num4, Y - num4, num4 * 2, num4 * 2);
		}

		protected void DrawPivotPoint(Graphics g, Pen pen, int X, int Y, int d)
		{
			g.DrawEllipse(pen, X - d, Y - d, d * 2, d * 2);
			int num = d * 3;
			g.DrawEllipse(pen, X - num, Y - num, num * 2, num * 2);
		}

		/// <summary>
		/// The contrast brush draws the text four times at the diagonal offsets (±d, ±d), forming a
		/// halo, and the main brush draws it on top. With d = 0 all four copies land on the text
		/// itself.
		/// </summary>
		protected void DrawContrastedTextOut(Graphics g, int X, int Y, int d, string str, Font font, ushort BrushIdx, ushort BrushIdxContrast, StringFormat stringFormat)
		{
			if (this.displayOverVideo.UseContrastColor)
			{
				Brush brush = this.Brushes[(int)BrushIdxContrast];
				float num = (float)(d + Y);
				float num2 = (float)(d + X);
				g.DrawString(str, font, brush, num2, num, stringFormat);
				float num3 = (float)(Y - d);
				g.DrawString(str, font, brush, num2, num3, stringFormat);
				float num4 = (float)(X - d);
				g.DrawString(str, font, brush, num4, num, stringFormat);
				g.DrawString(str, font, brush, num4, num3, stringFormat);
			}
			g.DrawString(str, font, this.Brushes[(int)BrushIdx], (float)X, (float)Y, stringFormat);
		}

		protected void DrawContrastedTextOut(Graphics g, int X, int Y, int d, string str, Font font, ushort BrushIdx, ushort BrushIdxContrast)
		{
			this.DrawContrastedTextOut(g, X, Y, d, str, font, BrushIdx, BrushIdxContrast, this.StringFormatDefault);
		}

		protected void DrawContrastedTextOut(Graphics g, int X, int Y, int d, string str, Font font)
		{
			this.DrawContrastedTextOut(g, X, Y, d, str, font, 0, 4, this.StringFormatDefault);
		}

		/// <summary>
		/// Uses StringFormatFar, whose Far alignment right-aligns the text at X.
		/// </summary>
		protected void DrawContrastedTextOutFar(Graphics g, int X, int Y, int d, string str, Font font)
		{
			this.DrawContrastedTextOut(g, X, Y, d, str, font, 0, 4, this.StringFormatFar);
		}
		#endregion
	}
}
