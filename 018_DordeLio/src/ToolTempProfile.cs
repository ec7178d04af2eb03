/*
 * Draws up to two temperature profiles as line graphs in a dockable WinForms panel, with a
 * temperature axis, dotted grid lines and optional alarm and warning threshold lines. The range
 * and profile setters call CalcDiagRect, which measures the axis labels, fixes the diagram corners
 * org and end, and derives the per-sample x scale gx, the y scale gy and a rounded grid step
 * DistY. Paint reads these cached values together with the alarm settings in Conf to draw the
 * diagram. For Vertical orientation the layout is computed with width and height swapped, and
 * Paint rotates the Graphics by -90 degrees, so one drawing path serves both orientations.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DordeLio;

namespace DordeLio
{
	public partial class ToolTempProfile : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		/// <summary>
		/// Formats temperatures for the axis labels; CalcDiagRect and Paint overwrite its TempF
		/// before each ToString, so its value is scratch state between calls.
		/// </summary>
		private DordeLio.Temperature.Temperature Temperature;
		/// <summary>
		/// Set by HideExt to whether the panel was visible, so ShowExt only reopens a panel that
		/// was open before it was hidden.
		/// </summary>
		private bool MustRestore;

		protected DordeLio.ConfigConf.Config Conf;
		/// <summary>
		/// Whenever this is non-null, CalcDiagRect and Paint index entries 0 and 1, so an assigned
		/// array needs at least two elements.
		/// </summary>
		protected TempProfile[] profiles;
		protected float m_MinY;
		protected float m_MaxY;
		protected int m_MinYInt;
		/// <summary>
		/// DiffY is the span MaxY - MinY; OldDiffY holds the span the grid step was last computed
		/// for, and -1 forces recomputation.
		/// </summary>
		protected float DiffY;
		protected float OldDiffY;
		/// <summary>
		/// DistY is the grid step in degrees after snapping to a rounded series; MaxLineCountY is
		/// the number of steps drawn above MinY.
		/// </summary>
		protected float DistY;
		protected int MaxLineCountY;

		protected string strMinY;
		protected string strMaxY;

		protected Diagram.ScaleMode m_RangeMode;

		protected bool m_TempProfileAssign;
		protected Orientation orientation;
		protected int maxWidthPixels;
		/// <summary>
		/// ax holds each profile's start pixel in assigned mode, gx the pixels per sample for each
		/// profile, and gy the pixels per degree, which is negative so that higher temperatures are
		/// drawn higher.
		/// </summary>
		protected int[] ax;
		protected float[] gx;
		protected float gy;
		protected float GX;
		protected float AX;
		/// <summary>
		/// org is the axis corner, end holds the far x end and the top y of the plot area, and te
		/// is the size of the text "9999", used as the label height.
		/// </summary>
		protected Point org;
		protected Point end;
		protected Point te;
		protected System.ValueType videoRect;
		protected System.ValueType videoZoomRect;
		/// <summary>
		/// Screen position of the client origin at the last Paint; a change makes Paint call
		/// ScreenVideoCoordinates.
		/// </summary>
		protected Point OldOrigin;

		protected Pen pen;
		protected Pen penSilver;
		protected SolidBrush brush;

		protected Rectangle ClientRect;
		protected Rectangle DiagRect;
		protected RectangleF DiagRectF;
		/// <summary>
		/// Indexed by temperature band in the colorized drawing: 0 below alarm low, 1 below warning
		/// low, 2 normal, 3 above warning high, 4 above alarm high.
		/// </summary>
		protected Color[] PenColor;

		public ToolTempProfile(DordeLio.ConfigConf.Config conf, Units units, DordeLio.Temperature.TUnit unit, Orientation _orientation)
		{
			this.DoubleBuffered = true;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Init(conf, units, unit, _orientation);
		}

		/// <summary>
		/// The subclass constructors call this implicitly and then run their own
		/// InitializeComponent and Init; until Init runs, the pens, brush and formatter are null.
		/// </summary>
		public ToolTempProfile()
		{
		}

		// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Restores the default range 0 to 100; CalcDiagRect also invalidates, so a repaint
		/// follows.
		/// </summary>
		public void Reset()
		{
			m_MinY = 0.0f;
			m_MaxY = 100.0f;

			CalcDiagRect();
		}


		/// <summary>
		/// The next Paint then sees an origin different from this one and calls
		/// ScreenVideoCoordinates, unless the panel's origin really is at (-1, -1).
		/// </summary>
		public void ResetPointToScreen()
		{
			Point p = new Point(-1, -1);
			OldOrigin = p;
		}

		public void HideExt()
		{
			this.MustRestore = this.Visible;
			Hide();
		}

		public void ShowExt()
		{
			if (this.MustRestore) 
			{
				this.Show();
			}
		}

		public bool ShowADUs
		{
			set
			{
				Temperature.ShowADUs = value;
			}
		}

		public DordeLio.Temperature.TUnit Unit
		{
			get
			{
				return Temperature.Unit;
			}
			set
			{
				// Repaints only when the unit actually changes.
				if (value != Temperature.Unit)
				{
					Temperature.Unit = value;
					Invalidate();
				}
			}
		}

		public bool DeltaTMode
		{
			get
			{
				return Temperature.IsDifference;
			}
			set
			{
				Temperature.IsDifference = value;
			}
		}

		public float MinY
		{
			get
			{
				return m_MinY;
			}
			set
			{
				// An unchanged value skips both the layout and the repaint.
				if (m_MinY != value)
				{
					m_MinY = value;
					CalcDiagRect();
					Invalidate();
				}
			}
		}

		public float MaxY
		{
			get
			{
				return m_MaxY;
			}
			set
			{
				if (m_MaxY != value)
				{
					m_MaxY = value;
					CalcDiagRect();
					Invalidate();
				}
			}
		}

		public TempProfile[] Profiles
		{
			get
			{
				return profiles;
			}
			set
			{
				// No comparison with the old array, so assigning the same array again still
				// recomputes gx after its point count changes.
				profiles = value;
				CalcDiagRect();
			}
		}

		public Diagram.ScaleMode RangeMode
		{
			get
			{
				return m_RangeMode;
			}
			set
			{
				m_RangeMode = value;
			}
		}

		public System.ValueType VideoRect
		{
			get
			{
				return videoRect;
			}
			set
			{
				if (videoRect != value)
				{
					videoRect = value;
					ScreenVideoCoordinates();
				}
			}
		}

		public System.ValueType VideoZoomRect
		{
			get
			{
				return videoZoomRect;
			}
			set
			{
				if (videoZoomRect != value)
				{
					videoZoomRect = value;
					ScreenVideoCoordinates();
				}
			}
		}

		public bool TempProfileAssign
		{
			get
			{
				return m_TempProfileAssign;
			}
			set
			{
				if (m_TempProfileAssign != value)
				{
					m_TempProfileAssign = value;

					// In assigned mode the profiles are placed through ScreenVideoCoordinates;
					// otherwise CalcDiagRect stretches them across the whole axis.
					if (value)
						ScreenVideoCoordinates();
					else
						CalcDiagRect();
				}
			}
		}

		public int MaxWidthPixels
		{
			get
			{
				return maxWidthPixels;
			}
			set
			{
				if (maxWidthPixels != value)
				{
					maxWidthPixels = value;
					ScreenVideoCoordinates();
				}
			}
		}

		/// <summary>
		/// Must run before any property setter or Paint, because it creates the pens, brush,
		/// Temperature formatter and the ax and gx arrays that they use.
		/// </summary>
		protected void Init(DordeLio.ConfigConf.Config conf, Units units, DordeLio.Temperature.TUnit unit, Orientation _orientation)
		{
			this.Conf = conf;
			this.brush = new SolidBrush(System.Drawing.Color.White);
			this.pen = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
			this.PenColor = new System.Drawing.Color[5];
			this.PenColor[0] = System.Drawing.Color.Blue;
			this.PenColor[1] = System.Drawing.Color.DodgerBlue;
			this.PenColor[2] = System.Drawing.Color.Green;
			this.PenColor[3] = System.Drawing.Color.Orange;
			this.PenColor[4] = System.Drawing.Color.Red;

			penSilver = new Pen(Color.Silver, 1);

			penSilver.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

			Temperature  = new DordeLio.Temperature.Temperature(units, unit, false);
			Temperature.ShowUnit = false;
	
			this.strMinY = "";
			this.strMaxY = "";

			orientation = _orientation;
			ax = new int[2];
			gx = new float[2];

			int diagrWidth = (orientation == Orientation.Horizontal) ? 160: 120;

			// Goes through the property setter, so ScreenVideoCoordinates already runs during
			// Init.
			MaxWidthPixels = diagrWidth;

			// Stores the current origin, so the first Paint only calls ScreenVideoCoordinates if
			// the panel has moved since then.
			Point p = new Point(0, 0);
			Point p2 = PointToScreen(p);
			OldOrigin = p2;
		}

		/// <summary>
		/// Lays out the diagram from the label sizes and client rectangle, sets gx and gy for the
		/// profiles, rounds the grid step when the span changes, then invalidates.
		/// </summary>
		protected void CalcDiagRect()
		{
			int i;
			Temperature.TempF = m_MinY;
			// Width of the MinY label; Point(Size) takes the width as X and the height as Y.
			Size size = TextRenderer.MeasureText(this.Temperature.ToString(), this.Font);	
			org = new Point(size);
			Temperature.TempF = m_MaxY;
			size = TextRenderer.MeasureText(this.Temperature.ToString(), this.Font);
			end = new Point(size);
			size = TextRenderer.MeasureText("9999", this.Font);
			te = new Point(size);
			// org.X becomes the wider of the MinY and MaxY labels, so both fit to the left of the
			// axis.
			if (end.X > org.X)
			{
				org.X = end.X;
			}
			if (orientation == Orientation.Horizontal)
			{
				org.X = org.X + 4;
				org.Y = this.ClientRect.Bottom - 5;
				end.X = this.ClientRect.Right - 10;
				end.Y = end.Y/2;
			}
			else // orientation == Orientation.Vertical
			{
				org.X = org.X + 4;
				// Vertical: after Paint's rotation, the diagram's y runs across the client width
				// and its x along the client height, hence Right and Bottom are swapped here.
				org.Y = this.ClientRect.Right - 5;
				end.X = this.ClientRect.Bottom - 10;
				// Half the label height is kept as a top margin, so the top label, centred on its
				// line, is not clipped.
				end.Y = end.Y/2;
			}
			if (profiles != null)
			{
				for (i = 0; i<2; i++)
				{
					if (m_TempProfileAssign)
					{
						float X1;
						float X2;

						if (orientation == Orientation.Horizontal)
						{
							// Maps the profile end points to pixels with scale GX and offset AX;
							// in vertical mode the y coordinate is subtracted from AX because the
							// rotation reverses that direction.
							X1 = (float)(profiles[i].P1.X) * GX + AX;
							X2 = (float)(profiles[i].P2.X) * GX + AX;
						}
						else // orientation == Orientation.Vertical
						{
							X1 = (float)(AX - (float)(profiles[i].P1.Y) * GX);
							X2 = (float)(AX - (float)(profiles[i].P2.Y) * GX);
						}
						ax[i] = (int)X1;
						if (CheckShow(i))
						{
							if (profiles[i].Data != null)
							{
								int cnt = (profiles[i].Points.Length);
								// Pixels per sample between the mapped end points, e.g. X2 - X1 =
								// 200 and 100 points give 2.
								if (cnt > 0)
									gx[i] = (X2 - X1)/(float)cnt;
								else
									gx[i] = 1.0f;
							} 
							else
								gx[i] = 1.0f;
						}
						else
							gx[i] = 1.0f;
					}
					else
					{
						// Without assignment each shown profile spans the whole axis, e.g. org.X
						// 40, end.X 390 and 175 points give gx = 2.
						if (CheckShow(i))
						{
							if (profiles[i].Data != null)
							{
								int cnt = (profiles[i].Points.Length);
								if (cnt > 0)
									gx[i] = (float)((float)(end.X - org.X)/(float)cnt);
								else
									gx[i] = 1.0f;
							} 
							else
								gx[i] = 1.0f;
						}
						else
							gx[i] = 1.0f;
					}
				}
						
				// Example: org.Y 195, end.Y 7 and range 0 to 100 give gy = -1.88, so 50 degrees
				// lands at 195 - 94 = 101; an empty range falls back to 1.
				if (m_MaxY != m_MinY)
					gy = (float)((float)(end.Y - org.Y)/(m_MaxY - m_MinY));
				else
					gy = 1.0f;
			}

			DiffY = m_MaxY - m_MinY;

			// The grid step is only recomputed when the span changes or Resize has reset OldDiffY.
			if (DiffY != OldDiffY)
			{
				OldDiffY = DiffY;
		
				if (te.Y != 0)
				{
					int y;

					// Number of label rows that fit between origin and top, e.g. 188 / 15 = 12.
					y = org.Y - end.Y;
					MaxLineCountY = y/te.Y;
				}
				int n = MaxLineCountY;

				// When no row fits, DistY keeps its previous value.
				if (n!=0)
				{
					DistY = DiffY/(float)n;
				}

				float dist;

				dist = DistY;

				// Rounds the raw step up to the next value of the series 0.1, 0.2, 0.4, 0.5, 1, 2,
				// 4, 5, 10, ...; anything above 4000 becomes 5000. Example: span 100 over 12 rows
				// gives 8.33, which becomes 10.
				if (dist <= 0.1f )
				{
					DistY = 0.1f;
				}
				else
					if (dist <= 0.2f )
				{
					DistY = 0.2f;
				}
				else
					if (dist <= 0.4f )
				{
					DistY = 0.4f;
				}
				else
					if (dist <= 0.5 )
				{
					DistY = 0.5f;
				}
				else
					if (dist <= 1.0 )
				{
					DistY = 1.0f;
				}
				else
					if (dist <= 2.0 )
				{
					DistY = 2.0f;
				}
				else
					if (dist <= 4.0 )
				{
					DistY = 4.0f;
				}
				else
					if (dist <= 5.0 )
				{
					DistY = 5.0f;
				}
				else
					if (dist <= 10.0 )
				{
					DistY = 10.0f;
				}
				else
					if (dist <= 20.0 )
				{
					DistY = 20.0f;
				}
				else
					if (dist <= 25.0 )
				{
					DistY = 25f;
				}
				else
					if (dist <= 40.0 )
				{
					DistY = 40.0f;
				}
				else
					if (dist <= 50.0 )
				{
					DistY = 50.0f;
				}
				else
					if (dist <= 100.0 )
				{
					DistY = 100.0f;
				}
				else
					if (dist <= 200.0 )
				{
					DistY = 200.0f;
				}
				else
					if (dist <= 250.0 )
				{
					DistY = 250.0f;
				}
				else
					if (dist <= 400.0 )
				{
					DistY = 400.0f;
				}
				else
					if (dist <= 500.0 )
				{
					DistY = 500.0f;
				}
				else
					if (dist <= 1000.0 )
				{
					DistY = 1000f;
				}
				else
					if (dist <= 2000.0 )
				{
					DistY = 2000f;
				}
				else
					if (dist <= 2500.0 )
				{
					DistY = 2500f;
				}
				else
					if (dist <= 4000.0 )
				{
					DistY = 4000f;
				}
				else
				{
					DistY = 5000f;
				}

				// Number of whole steps in the span, e.g. 100 / 10 = 10, giving ticks at 0, 10,
				// ... 100.
				MaxLineCountY = (int)(DiffY/DistY);
			}
			Invalidate();
		}





		/// <summary>
		/// Each profile carries separate visibility flags for horizontal and vertical diagrams.
		/// </summary>
		protected bool CheckShow(int index)
		{
			if (this.orientation == Orientation.Horizontal)
			{
				return this.profiles[index].ShowInDiagramHorz;
			}
			else
			{
				return this.profiles[index].ShowInDiagramVert;
			}
		}


		/// <summary>
		/// Maps m from -2 to 2 onto blue, dodger blue, green, orange and red, and any other value
		/// onto green; fewer than two points are skipped because DrawLines needs at least two.
		/// </summary>
		protected void DrawColorizedLines(Graphics g, Point [] points, short m)
		{
			if (points.Length <= 1)
				return;

			switch(m)
			{
				case -2:
					pen.Color = System.Drawing.Color.Blue;
					break;
				case -1:
					pen.Color = System.Drawing.Color.DodgerBlue;
					break;
				case 0:
					pen.Color = System.Drawing.Color.Green;
					break;
				case 1:
					pen.Color = System.Drawing.Color.Orange;
					break;
				case 2:
					pen.Color = System.Drawing.Color.Red;
					break;
				default:
					pen.Color = System.Drawing.Color.Green;
					break;
			}

			g.DrawLines(pen, points);
		}


		#region Windows Form Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DordeLio.ToolTempProfile));
			this.SuspendLayout();
			// 
			// ToolTempProfile
			// 
			resourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((
				(WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
				| WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
				| WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
				| WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
			this.HideOnClose = true;
			this.Name = "ToolTempProfile";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolTempProfile_Paint);
			this.Resize += new System.EventHandler(this.ToolTempProfile_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		protected void ToolTempProfile_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Moving the panel on screen changes this origin, and ScreenVideoCoordinates is rerun
			// before drawing.
			var pt = PointToScreen(new Point(0, 0));
			if (pt != OldOrigin)
			{
				OldOrigin = pt;
				ScreenVideoCoordinates();
			}
							
			Graphics g = e.Graphics;

			this.brush.Color = System.Drawing.Color.White;
			g.FillRectangle(brush, this.ClientRect);

			this.brush.Color = System.Drawing.Color.Black;

			// Translating by the height and then rotating maps diagram point (x, y) to screen (y,
			// Height - x), so the diagram's x axis runs upward from the bottom edge.
			if (orientation == Orientation.Vertical)
			{
				g.TranslateTransform(
					0, 
					this.ClientRect.Height);
				
				g.RotateTransform(
					-90);
			}

			float distance;
			int i;
			int y;

			int xTempAlarmLoLineNew = 0;
			DordeLio.ConfigConf.MeasuringAlarms Alarms; 
			var conf = Conf;
			if (conf != null && conf.Measuring.Objects != null && conf.Measuring.Objects.Length > 0)
			{
				int objCnt = conf.Measuring.Objects.Length;
				if (!(conf.Measuring.StandardMeasuringObject >= objCnt))
				{
					var smo = conf.Measuring.StandardMeasuringObject;
					Alarms = conf.Measuring.Objects[smo].Alarms;

					var d = conf.Measuring.DisplayOverVideo;
					if (Alarms != null)
					{
						pen.Width = 2.0f;
						
						if (d.TempProfileShowAlarms)
						{
							pen.Color = System.Drawing.Color.Red;
							// Thresholds map to pixels like the data: org.Y + (T - MinY) * gy;
							// with gy -1.88, MinY 0 and T 80 the line lies 150 pixels above the
							// origin.
							xTempAlarmLoLineNew = (int)((Alarms.TempAlarmHi - this.m_MinY) * this.gy);
							g.DrawLine(this.pen, org.X, org.Y + xTempAlarmLoLineNew, end.X, org.Y + xTempAlarmLoLineNew);
							pen.Color = System.Drawing.Color.Blue;
							xTempAlarmLoLineNew = (int)((Alarms.TempAlarmLo - this.m_MinY) * this.gy);
							g.DrawLine(this.pen, org.X, org.Y + xTempAlarmLoLineNew, end.X, org.Y + xTempAlarmLoLineNew);
						}
					
						// Warning lines need both the display flag and the object's own Warning
						// flag.
						if (d.TempProfileShowWarning && Alarms.Warning)
						{
							
							pen.Color = System.Drawing.Color.Orange;
							xTempAlarmLoLineNew = (int)((Alarms.TempWarnHi - this.m_MinY) * this.gy);
							g.DrawLine(this.pen, org.X, org.Y + xTempAlarmLoLineNew, end.X, org.Y + xTempAlarmLoLineNew);
							pen.Color = System.Drawing.Color.DodgerBlue;
							xTempAlarmLoLineNew = (int)((Alarms.TempWarnLo - this.m_MinY) * this.gy);
							g.DrawLine(this.pen, org.X, org.Y + xTempAlarmLoLineNew, end.X, org.Y + xTempAlarmLoLineNew);
						}
					}
				}
			}

			// Restores the axis pen after the threshold lines, which used width 2.
			pen.Color = System.Drawing.Color.Black;

			pen.Width = 1;

			g.DrawLine(this.pen, this.end.X, org.Y, org.X, org.Y);
			g.DrawLine(this.pen, org.X, org.Y, org.X, end.Y);

			// Draws MaxLineCountY + 1 ticks from MinY upward at DistY degrees apart.
			for (i=0; i<=MaxLineCountY; i++)
			{
				distance = i;
					y = org.Y + (int)((distance*DistY + m_MinY - m_MinY) * this.gy);
				g.DrawLine(pen, org.X-3, y, org.X, y);

				// A grid line and label are drawn only if at least te.Y + 2 pixels remain below
				// the top line, so labels do not overlap it, or always when there are at most two
				// steps.
				if (y - end.Y >= te.Y + 2 || MaxLineCountY <= 2)
				{
					g.DrawLine(penSilver, org.X+1, y, end.X, y);
					Temperature.TempF = distance*DistY + m_MinY;
					g.DrawString(Temperature.ToString(), this.Font, brush, 2.0f, y-te.Y/2-2);
				}
			}
			// The top of the axis gets its own tick and grid line, labelled with strMaxY.
			y = end.Y;

			g.DrawLine(pen, org.X-3, y, org.X, y);
			g.DrawLine(penSilver, org.X+1, y, end.X, y);
			g.DrawString(strMaxY, this.Font, brush, 2.0f, y - te.Y/2 - 2);
					

			if (profiles != null)
			{
				for (int j = 0; j<2; j++)
				{
					if (CheckShow(j))
					{
						TempProfile profile;
						
						profile = profiles[j];

						if (profile.Data != null)
						{
							if (profile.Valid)
							{
								if (j == 0)
								{
									pen.Color = System.Drawing.Color.Blue;
								} 
								else if (j == 1)
								{
									pen.Color = System.Drawing.Color.Green;
								}
								int cnt = this.profiles[j].Points.Length;
								// DrawLines needs at least two points, so one-point profiles are
								// not drawn.
								if (cnt > 1)
								{
									var points = new Point[cnt];
									int y1;
							
									// Assigned profiles start at their mapped pixel; otherwise
									// they start at the axis.
									if (m_TempProfileAssign)
									{
										y1 = ax[j];
									}
									else
									{
										y1 = org.X;
									}

									// This reads conf without the null check used above, so in
									// this branch Conf must be set. Without alarm settings for the
									// standard object the plain line is drawn.
									if (!conf.Measuring.DisplayOverVideo.TempProfileUseAlarmColors
										|| conf.Measuring.Objects == null
										|| conf.Measuring.StandardMeasuringObject < 0
										|| conf.Measuring.StandardMeasuringObject >= conf.Measuring.Objects.Length
										|| conf.Measuring.Objects[conf.Measuring.StandardMeasuringObject].Alarms == null)
									{
										for (i=0;i<cnt;i++)
										{
											var y2 = org.Y + (int)((profiles[j].Data[i] - this.m_MinY) * this.gy);

											points[i] = new Point(
												(int)(gx[j]*(float)i) + y1,
												y2);
											
										}
										g.DrawLines(pen, points);
									}
									else
									{
										short oldTempColor = 0;

										// The second profile is drawn thicker when the first is
										// shown too, so the two can be told apart.
										if (j != 0 && CheckShow(0))
										{
											pen.Width = 2;
										}
										else
										{
											pen.Width = 1;
										}		
										short tempColor;
										Point lastP = new Point(0, 0);
										int t = conf.Measuring.StandardMeasuringObject;
										
										Alarms = conf.Measuring.Objects[t].Alarms;
										Point P = new Point(0, 0);;
										Point P2;

										// Pixel y of each band boundary; yValues[k] separates band
										// k from band k + 1.
										var yValues = new int[]
										{
											org.Y + (int)((Alarms.TempAlarmLo - this.m_MinY) * this.gy),
											org.Y + (int)((Alarms.TempWarnLo - this.m_MinY) * this.gy),
											org.Y + (int)((Alarms.TempWarnHi - this.m_MinY) * this.gy),
											org.Y + (int)((Alarms.TempAlarmHi - this.m_MinY) * this.gy),
										};

										for (i = 0; i < cnt; i++)
										{
											var currValue = profiles[j].Data[i];
											Point Q = new Point(
												(int)(this.gx[j] * i) + y1,
												org.Y + (int)((currValue - this.m_MinY) * this.gy));
											P = Q;

											// Alarm limits are tested before warning limits, so a
											// value past an alarm limit gets the alarm band; only
											// the first point sets the pen colour directly.
											if (currValue < Alarms.TempAlarmLo)
											{
												tempColor = 0;
												if (i == 0)
												{
													oldTempColor = 0;
													pen.Color = System.Drawing.Color.Blue;
												}
											} else if (currValue < Alarms.TempWarnLo)
											{
												tempColor = 1;
												if (i == 0)
												{
													oldTempColor = 1;
													pen.Color = System.Drawing.Color.DodgerBlue;
												}
											} 
											else if (currValue > Alarms.TempAlarmHi)
											{
												tempColor = 4;
												if (i == 0)
												{
													oldTempColor = 4;
													pen.Color = System.Drawing.Color.Red;
												}
											}
											else if (currValue > Alarms.TempWarnHi)
											{
												tempColor = 3;
												if (i == 0)
												{
													oldTempColor = 3;
													pen.Color = System.Drawing.Color.Orange;;
												}
											}
											else 
											{
												tempColor = 2;
												if (i == 0) 
												{
													oldTempColor = 2;
													pen.Color = System.Drawing.Color.Green;
												}
											}
						
											if (i != 0)
											{
												// Falling band, e.g. 4 to 2: a red piece runs to the
												// alarm-high boundary at the x halfway between the
												// samples, then an orange piece to the warning-high
												// boundary, then the pen turns green.
												if (tempColor < oldTempColor)
												{
													for (short k = Convert.ToInt16(oldTempColor - 1); k >= tempColor; k--)
													{
														P2 = new Point((int)(this.gx[j] * (i - 0.5)) + y1, yValues[k]);
														g.DrawLine(pen, lastP, P2);
														lastP = P2;
														pen.Color = PenColor[k];
													}
												}
												else if (tempColor > oldTempColor)
												{
													// Rising band, e.g. 2 to 4: a green piece to the
													// warning-high boundary, an orange piece to the
													// alarm-high boundary, and the pen ends up red for
													// the rest of the segment.
													for (short k = Convert.ToInt16(oldTempColor); k < tempColor; k++)
													{
														P2 = new Point((int)(this.gx[j] * (i - 0.5)) + y1, yValues[k]);
														g.DrawLine(pen, lastP, P2);
														lastP = P2;
														pen.Color = PenColor[k + 1];
													}
												}

												oldTempColor = tempColor;
												// Finishes the segment to the current point in the
												// colour of its band.
												g.DrawLine(pen, lastP, P);
											}
					
											lastP = P;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores the new client rectangle and resets OldDiffY to -1, so the next CalcDiagRect
		/// recomputes the grid step for the new size.
		/// </summary>
		protected void ToolTempProfile_Resize(object sender, System.EventArgs e)
		{
			Rectangle r = this.ClientRectangle;
			this.ClientRect = r;
			this.OldDiffY = -1;
			ScreenVideoCoordinates();
		}
	}
}
