/*
 * Draws a dockable scale bar that maps values from Min to Max onto a strip, with an optional
 * colour palette, tick marks, min/mid/max labels, a gray arrow at Cur and two draggable threshold
 * markers. Resize chooses horizontal or vertical layout from the client aspect ratio, sets
 * DrawRect and computes CurFactor, the pixels per unit that Paint, DrawThreshold and the mouse
 * handlers use to convert between values and pixels. Mouse moves first detect hovering near an
 * enabled marker, a press turns hover into tracking, later moves shift the threshold by the pixel
 * delta over CurFactor, clamp it into range and raise ThresholdsChanged, and a release returns to
 * hovering. One shared Temperature object formats every label, so its TempF is assigned just
 * before each ToString. While PWLocked is true, all five mouse handlers do nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DordeLio.Temperature;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using DordeLio.ConfigConf;
using WeifenLuo.WinFormsUI.Docking;

namespace DordeLio
{
	public class ToolRefBar : DockContent
	{
		/// <summary>
		/// overT1 and overT2 mean the pointer is within 2 pixels of that marker; trackT1 and
		/// trackT2 mean a button was pressed there and moves now drag it.
		/// </summary>
		public enum TrackMode : int
		{
			none, overT1, overT2, trackT1, trackT2
		}

		/// <summary>
		/// m_Min and m_Max are the value range stretched over DrawRect, and m_Cur is the value
		/// marked by the arrow.
		/// </summary>
		protected float m_Min;
		protected float m_Max;
		protected float m_Cur;
		protected float m_Threshold1;
		protected float m_Threshold2;
		/// <summary>
		/// Threshold values captured at mouse down; a drag adds the total pixel delta to these, so
		/// repeated moves do not accumulate rounding.
		/// </summary>
		protected float m_Threshold1TrackStart;
		protected float m_Threshold2TrackStart;
		protected bool m_Threshold1Enable;
		protected bool m_Threshold2Enable;

		/// <summary>
		/// Pixels per value unit, DrawRectLength / (Max - Min), or 0 when Max equals Min; e.g. 200
		/// px over 1000..2000 gives 0.2.
		/// </summary>
		protected float CurFactor;

		/// <summary>
		/// Width of DrawRect in horizontal layout, height in vertical layout.
		/// </summary>
		protected float DrawRectLength;
		protected bool horizontal;
		protected bool mouseover;
		/// <summary>
		/// Pointer coordinate at mouse down: X when horizontal, Y when vertical.
		/// </summary>
		protected int TrackStartPos1;
		protected int TrackStartPos2;
		protected TrackMode trackMode;
		/// <summary>
		/// Mode at the last cursor update, so the cursor and repaint change only on transitions.
		/// </summary>
		protected TrackMode trackModeOld;
		/// <summary>
		/// Modifier keys seen on the previous move, used to notice Ctrl being pressed in the middle
		/// of a drag.
		/// </summary>
		protected Keys KeysOld;
		protected bool pwlocked;

		/// <summary>
		/// Shared drawing tools whose colours Paint resets before each use; DrawThreshold draws
		/// with whatever colour Paint left them.
		/// </summary>
		protected Pen pen;
		protected SolidBrush brush;

		protected Rectangle ClientRect;
		protected Rectangle DrawRect;
		protected RectangleF DrawRectF;

		/// <summary>
		/// Single formatter for every label; its TempF must be set right before each ToString call.
		/// </summary>
		private DordeLio.Temperature.Temperature Temperature;

		private IContainer components;

		/// <summary>
		/// Whether the panel was visible when HideExt ran.
		/// </summary>
		private bool MustRestore;
		public Config Conf;
		public bool IsDebug;
		public Color[] paletteData;
		public ExtColorsSection extColors;


		/// <summary>
		/// If anything throws before flag is set, the finally block disposes the base form and the
		/// exception still propagates. Min and Max start at 0, so CurFactor stays 0 until Min, Max
		/// or a resize sets it.
		/// </summary>
		public ToolRefBar(Config conf, Units units, TUnit unit, bool IsDebug)
		{
			bool flag = false;
			try
			{
				this.InitializeComponent();
				Color black = Color.Black;
				pen = new Pen(black, 1f);
				Color white = Color.White;
				brush = new SolidBrush(white);
				DordeLio.Temperature.Temperature temperature = new DordeLio.Temperature.Temperature(units, unit, false);
				Temperature = temperature;
				temperature.ShowUnit = false;
				DoubleBuffered = true;
				trackModeOld = TrackMode.none;
				trackMode = TrackMode.none;
				KeysOld = ModifierKeys;
				mouseover = false;
				m_Threshold2Enable = false;
				m_Threshold1Enable = false;
				Conf = conf;
				this.IsDebug = IsDebug;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Assigns the fields directly instead of going through the Min and Max setters, so
		/// CurFactor keeps its previous value until the next Min/Max change or resize.
		/// </summary>
		public void Reset()
		{
			m_Cur = 1500f;
			m_Min = 1000f;
			m_Max = 2000f;
			paletteData = null;
			Invalidate();
		}

		/// <summary>
		/// Together with ShowExt, re-shows the panel only if it was visible when it was hidden.
		/// </summary>
		public void HideExt()
		{
			MustRestore = Visible;
			Hide();
		}

		public void ShowExt()
		{
			if (MustRestore)
			{
				Show();
			}
		}


		// Properties

		public bool ShowADUs
		{
			set
			{
				Temperature.ShowADUs = value;
			}
		}

		/// <summary>
		/// Repaints only when the unit actually changes.
		/// </summary>
		public TUnit Unit
		{
			get
			{
				return Temperature.Unit;
			}
			set
			{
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

		/// <summary>
		/// Recomputes CurFactor against the current Max, using 0 when the range collapses to avoid
		/// dividing by zero; e.g. Max 2000, new Min 1000, 200 px gives 0.2.
		/// </summary>
		public float Min
		{
			get
			{
				return m_Min;
			}
			set
			{
				if (!(value == m_Min))
				{
					m_Min = value;
					float num;
					float max = m_Max;
					if (max != value)
					{
						num = (float)(DrawRectLength / (max - value));
					}
					else
					{
						num = 0f;
					}
					CurFactor = num;
					Invalidate();
				}
			}
		}

		

		/// <summary>
		/// Mirror of Min: recomputes CurFactor against the current Min.
		/// </summary>
		public float Max
		{
			get
			{
				return m_Max;
			}
			set
			{
				if (!(value == m_Max))
				{
					m_Max = value;
					float num;
					float min = m_Min;
					if (value != min)
					{
						num = (float)(DrawRectLength / (value - min));
					}
					else
					{
						num = 0f;
					}
					CurFactor = num;
					Invalidate();
				}
			}
		}

		

		public float Cur
		{
			get
			{
				return m_Cur;
			}
			set
			{
				if (!(value == m_Cur))
				{
					m_Cur = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Repaints even when the value is unchanged; an enabled marker is drawn and hit-tested.
		/// </summary>
		public bool Threshold1Enable
		{
			set
			{
				m_Threshold1Enable = value;
				Invalidate();
			}
		}

		public bool Threshold2Enable
		{
			set
			{
				m_Threshold2Enable = value;
				Invalidate();
			}
		}

		public float Threshold1
		{
			get
			{
				return m_Threshold1;
			}
			set
			{
				if (!(value == m_Threshold1))
				{
					m_Threshold1 = value;
					Invalidate();
				}
			}
		}

		public float Threshold2
		{
			get
			{
				return m_Threshold2;
			}
			set
			{
				if (!(value == m_Threshold2))
				{
					m_Threshold2 = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Compares array references, so changing the contents of the current array does not
		/// trigger a repaint.
		/// </summary>
		public Color[] PaletteData
		{
			get
			{
				return paletteData;
			}
			set
			{
				if (value != paletteData)
				{
					paletteData = value;
					Invalidate();
				}
			}
		}

		public bool PWLocked
		{
			set
			{
				pwlocked = value;
			}
		}

		// Events

		public event ToolRefBar.OnThresholdsChangedEventHandler ThresholdsChanged;

		/// <summary>
		/// Copies the delegate to a local before the null check, so an unsubscribe between check
		/// and call cannot cause a null invocation.
		/// </summary>
		[SpecialName]
		protected void raise_ThresholdsChanged(float value0, float value1)
		{
			ToolRefBar.OnThresholdsChangedEventHandler thresholdsChangedEvent = this.ThresholdsChanged;
			if (thresholdsChangedEvent != null)
			{
				thresholdsChangedEvent(value0, value1);
			}
		}


		private void DisposeComponents()
		{
			IContainer container = components;
			if (container != null)
			{
				container.Dispose();
			}
		}

		/// <summary>
		/// Disposes the designer components first; base disposal runs in finally, even if that
		/// throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (!disposing)
			{
				base.Dispose(false);
			}
			else
			{
				try
				{
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Draws a 6 px triangle next to the marker position, offset (T - Min) * CurFactor from the
		/// left (or up from the bottom); e.g. Min 1000, factor 0.2, T 1250 gives 50 px. Dir is +1
		/// for threshold 1 and -1 for threshold 2, so their triangles extend to opposite sides.
		/// Track fills the triangle, otherwise it is outlined, and Temp adds a value label. Values
		/// outside Min..Max draw nothing.
		/// </summary>
		protected void DrawThreshold(Graphics g, float Threshold, int Dir, bool Over, bool Track, bool Temp)
		{
			if (Threshold >= m_Min && Threshold <= m_Max)
			{
				Temperature.TempF = Threshold;
				float num = (float)((double)(Threshold - m_Min) * (double)CurFactor);
				if (horizontal)
				{
					PointF location = DrawRectF.Location;
					PointF[] array = new PointF[]
					{
						new PointF(location.X + num + (float)Dir, location.Y - 8f),
						new PointF(location.X + num + (float)Dir, location.Y - 2f),
						new PointF(location.X + num + (float)(Dir * 7), location.Y - 8f)
					};
					if (Track)
					{
						g.FillPolygon(brush, array);
					}
					else
					{
						g.DrawPolygon(pen, array);
					}
					if (Temp)
					{
						g.DrawString(Temperature.ToString(), Font, brush, DrawRectF.Left + num - 6f, DrawRectF.Bottom + 20f);
					}
				}
				else
				{
					PointF pointF = new PointF(DrawRectF.Left, DrawRectF.Bottom);
					PointF[] array = new PointF[]
					{
						new PointF(pointF.X - 8f, pointF.Y - num - (float)Dir),
						new PointF(pointF.X - 2f, pointF.Y - num - (float)Dir),
						new PointF(pointF.X - 8f, pointF.Y - num - (float)(Dir * 7))
					};
					if (Track)
					{
						g.FillPolygon(brush, array);
					}
					else
					{
						g.DrawPolygon(pen, array);
					}
					if (Temp)
					{
						g.DrawString(Temperature.ToString(), Font, brush, DrawRectF.Right + 20f, DrawRectF.Bottom - num - 6f);
					}
				}
			}
		}

		/// <summary>
		/// With a marker being tracked, converts the pixel delta since mouse down into a value
		/// delta; otherwise hit-tests the markers to set the hover mode.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (!pwlocked)
			{
				if (trackMode == TrackMode.trackT1)
				{
					float num;
					if (horizontal)
					{
						num = (float)(e.X - TrackStartPos1);
					}
					else
					{
						// Vertical values increase upward, so a smaller Y means a larger value.
						num = (float)(TrackStartPos1 - e.Y);
					}
					// Example: factor 0.2 and a 10 px move gives +50 units from the start value.
					float num2 = (float)((double)num / (double)CurFactor);
					m_Threshold1 = (float)((double)m_Threshold1TrackStart + (double)num2);
					// Ctrl moves both thresholds together. When Ctrl has just been pressed,
					// threshold 2's start is rebased so it continues from its current value
					// instead of jumping.
					if (Control.ModifierKeys == Keys.Control)
					{
						if (KeysOld != Keys.Control)
						{
							m_Threshold2TrackStart = (float)((double)m_Threshold2 - (double)num2);
						}
						m_Threshold2 = (float)((double)m_Threshold2TrackStart + (double)num2);
					}
					else
					{
						// Without Ctrl, threshold 2 is pushed down to stay at least 0.1 below
						// threshold 1.
						float num3 = m_Threshold2;
						if ((double)m_Threshold1 - 0.10000000149011612 < (double)num3)
						{
							num3 = (float)((double)m_Threshold1 - 0.10000000149011612);
						}
						m_Threshold2 = num3;
					}
					// Clamps threshold 1 to [Min, Max] by taking min(T1, Max) and then raising it
					// to Min. Clamping happens after the gap rule, so at an edge both thresholds
					// can end up equal.
					float num4 = m_Threshold1;
					float num5 = m_Max;
					float num6;
					if (num4 > num5)
					{
						num6 = num5;
					}
					else
					{
						num6 = num4;
					}
					float num7 = m_Min;
					if (num6 <= num7)
					{
						num6 = num7;
					}
					else
					{
						if (num4 > num5)
						{
							num6 = num5;
						}
						else
						{
							num6 = num4;
						}
					}
					m_Threshold1 = num6;
					// Same clamp for threshold 2, using the Min read above.
					float num8 = m_Threshold2;
					float num9 = m_Max;
					float num10;
					if (num8 > num9)
					{
						num10 = num9;
					}
					else
					{
						num10 = num8;
					}
					if (num10 <= num7)
					{
						num10 = num7;
					}
					else
					{
						if (num8 > num9)
						{
							num10 = num9;
						}
						else
						{
							num10 = num8;
						}
					}
					m_Threshold2 = num10;
					Invalidate();
					// Fires on every tracked move, even if the clamped values did not change.
					raise_ThresholdsChanged(m_Threshold1, m_Threshold2);
				}
				else
				{
					// Mirror of the threshold 1 case, with the roles swapped.
					if (trackMode == TrackMode.trackT2)
					{
						float num11;
						if (horizontal)
						{
							num11 = (float)(e.X - TrackStartPos2);
						}
						else
						{
							num11 = (float)(TrackStartPos2 - e.Y);
						}
						float num12 = (float)((double)num11 / (double)CurFactor);
						m_Threshold2 = (float)((double)m_Threshold2TrackStart + (double)num12);
						if (Control.ModifierKeys == Keys.Control)
						{
							if (KeysOld != Keys.Control)
							{
								m_Threshold1TrackStart = (float)((double)m_Threshold1 - (double)num12);
							}
							m_Threshold1 = (float)((double)m_Threshold1TrackStart + (double)num12);
						}
						else
						{
							// Keeps threshold 1 at least 0.1 above threshold 2; a gap of exactly
							// 0.1 is reassigned to the same value.
							float num13 = m_Threshold1;
							if ((double)num13 <= (double)m_Threshold2 + 0.10000000149011612)
							{
								num13 = (float)((double)m_Threshold2 + 0.10000000149011612);
							}
							m_Threshold1 = num13;
						}
						float num14 = m_Threshold1;
						float num15 = m_Max;
						float num16;
						if (num14 > num15)
						{
							num16 = num15;
						}
						else
						{
							num16 = num14;
						}
						float num17 = m_Min;
						if (num16 <= num17)
						{
							num16 = num17;
						}
						else
						{
							if (num14 > num15)
							{
								num16 = num15;
							}
							else
							{
								num16 = num14;
							}
						}
						m_Threshold1 = num16;
						float num18 = m_Threshold2;
						float num19 = m_Max;
						float num20;
						if (num18 > num19)
						{
							num20 = num19;
						}
						else
						{
							num20 = num18;
						}
						if (num20 <= num17)
						{
							num20 = num17;
						}
						else
						{
							if (num18 > num19)
							{
								num20 = num19;
							}
							else
							{
								num20 = num18;
							}
						}
						m_Threshold2 = num20;
						Invalidate();
						raise_ThresholdsChanged(m_Threshold1, m_Threshold2);
					}
					else
					{
						// Hovering counts only inside DrawRect and strictly within 2 px of an
						// enabled marker's position. Threshold 1 is tested first, so it wins when
						// the two markers are closer than that.
						Point location = e.Location;
						if (DrawRect.Contains(location))
						{
							trackMode = TrackMode.none;
							if (horizontal)
							{
								float num22;
								float num21 = (float)((double)DrawRectF.Left + (double)(m_Threshold1 - m_Min) * (double)CurFactor);
								if (!(m_Threshold1Enable && (float)e.X > (float)((double)num21 - 2.0) && (float)e.X < (float)((double)num21 + 2.0)))
								{
									num22 = (float)((double)DrawRectF.Left + (double)(m_Threshold2 - m_Min) * (double)CurFactor);
									if (m_Threshold2Enable && (float)e.X > (float)((double)num22 - 2.0) && (float)e.X < (float)((double)num22 + 2.0))
									{
										trackMode = TrackMode.overT2;
									}
								}
								else
								{
									trackMode = TrackMode.overT1;
								}
							}
							else
							{
								float num24;
								// In vertical layout, marker positions are measured upward from
								// the bottom edge.
								float num23 = (float)((double)DrawRectF.Bottom - (double)(m_Threshold1 - m_Min) * (double)CurFactor);
								if (!(m_Threshold1Enable && (float)e.Y > (float)((double)num23 - 2.0) && (float)e.Y < (float)((double)num23 + 2.0)))
								{
									num24 = (float)((double)DrawRectF.Bottom - (double)(m_Threshold2 - m_Min) * (double)CurFactor);
									if (m_Threshold2Enable && (float)e.Y > (float)((double)num24 - 2.0) && (float)e.Y < (float)((double)num24 + 2.0))
									{
										trackMode = TrackMode.overT2;
									}
								}
								else
								{
									trackMode = TrackMode.overT1;
								}
							}
						}
						else
						{
							trackMode = TrackMode.none;
						}
					}
				}
				// Updated on every move, so the next move can detect a fresh Ctrl press.
				KeysOld = ModifierKeys;
				TrackMode currentMode = this.trackMode;
				// VSplit suits the horizontal bar, where markers move along X; HSplit suits the
				// vertical bar.
				if (trackModeOld != currentMode)
				{
					if (currentMode == TrackMode.none)
					{
						Cursor = Cursors.Default;
					}
					else
					{
						Cursor cursor;
						if (horizontal)
						{
							cursor = Cursors.VSplit;
						}
						else
						{
							cursor = Cursors.HSplit;
						}
						Cursor = cursor;
					}
					this.Invalidate();
					trackModeOld = currentMode;
				}
				base.OnMouseMove(e);
			}
		}

		/// <summary>
		/// Stores start positions and start values for both thresholds, since a Ctrl drag moves
		/// both. Any button promotes hover to tracking; with no hover it does nothing beyond the
		/// repaint.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (!pwlocked)
			{
				int num;
				if (horizontal)
				{
					num = e.X;
				}
				else
				{
					num = e.Y;
				}
				TrackStartPos2 = num;
				TrackStartPos1 = num;
				m_Threshold1TrackStart = m_Threshold1;
				m_Threshold2TrackStart = m_Threshold2;
				if (trackMode == TrackMode.overT1)
				{
					trackMode = TrackMode.trackT1;
				}
				if (trackMode == TrackMode.overT2)
				{
					trackMode = TrackMode.trackT2;
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Drops back to hover; the next move re-runs the hit test.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (!pwlocked)
			{
				if (trackMode == TrackMode.trackT1)
				{
					trackMode = TrackMode.overT1;
				}
				if (trackMode == TrackMode.trackT2)
				{
					trackMode = TrackMode.overT2;
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Thresholds are painted only while the pointer is over the control.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			if (!pwlocked)
			{
				mouseover = true;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if (!pwlocked)
			{
				mouseover = false;
				Invalidate();
			}
		}

		/// <summary>
		/// Wires Paint and Resize. HideOnClose makes closing the dock panel hide it instead of
		/// disposing it.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ToolRefBar));

			this.SuspendLayout();

			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			this.DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
			this.HideOnClose = true;
			this.Name = "ToolRefBar";
			this.Paint += new PaintEventHandler(ToolRefBar_Paint);
			this.Resize += new EventHandler(ToolRefBar_Resize);

			this.ResumeLayout(false);
		}

		/// <summary>
		/// Both branches draw the same layers in order: white background, border, palette, ticks,
		/// Cur arrow and min/mid/max labels. Threshold markers come last and only while the pointer
		/// is over the control.
		/// </summary>
		private void ToolRefBar_Paint(object sender, PaintEventArgs e)
		{
			PointF[] array2;
			PointF[] array;
			if (horizontal)
			{
				var graphics3 = e.Graphics;

				Color white = Color.White;
				brush.Color = white;
				graphics3.FillRectangle(brush, ClientRect);

				Color black = Color.Black;
				brush.Color = black;
				graphics3.DrawRectangle(pen, DrawRect);
				Color[] array3 = paletteData;
				if (array3 != null)
				{
					// Palette entries per pixel across the inner width, which excludes the border;
					// e.g. 256 colours over 128 px gives 2, so column 10 uses entry 20.
					float num3 = (float)((float)array3.Length / (DrawRectLength - 2f));
					pen.Color = Color.Black;
					int num4 = 0;
					float num5 = 0f;
					while (num5 < DrawRectLength - 2f)
					{
						pen.Color = paletteData[(int)((double)num5 * (double)num3)];
						graphics3.DrawLine(pen, num4 + DrawRect.Left + 1, DrawRect.Top + 2, num4 + DrawRect.Left + 1, DrawRect.Bottom - 2);
						num4++;
						num5 = (float)num4;
					}
				}
				Color black2 = Color.Black;
				pen.Color = black2;
				var num = DrawRectLength;
				sbyte b;
				// Number of tick intervals from the bar length: 2 below 75 px, 4 below 150 px,
				// otherwise 10.
				if (num < 150f)
				{
					int num6;
					if (num < 75f)
					{
						num6 = 2;
					}
					else
					{
						num6 = 4;
					}
					b = (sbyte)num6;
				}
				else
				{
					b = 10;
				}
				sbyte b2 = b;
				var num2 = (float)(num / (double)b2);
				int num7 = 0;
				int num22 = (int)b2;
				if (0 <= num22)
				{
					num22 = (int)b2;
					int num8 = num22 / 2;
					while (true)
					{
						int num9;
						// Draws intervals+1 ticks, including both ends; every (intervals/2)-th
						// tick is 5 px long, so the ends and the middle stand out. E.g. 200 px
						// gives 10 intervals 20 px apart, with long ticks at 0, 5 and 10.
						if (num7 % num8 == 0)
						{
							num9 = 5;
						}
						else
						{
							num9 = 3;
						}
						int num10 = num9;
						var num11 = (float)((float)num7 * (double)num2);
						graphics3.DrawLine(pen, (float)((double)DrawRectF.Left + num11), DrawRectF.Bottom, (float)((double)DrawRectF.Left + num11), (float)((double)DrawRectF.Bottom + (float)num10));
						num7++;
						if (num7 > num22)
						{
							break;
						}
						num22 = (int)b2;
					}
				}
				// Arrow pointing up at Cur's position from below the bar: the tip is 10 px below
				// it, the head is 20 px wide and the shaft 8 px wide. Cur is not clamped, so
				// out-of-range values draw off the bar.
				num2 = (float)((double)DrawRectF.Left + (double)(m_Cur - m_Min) * (double)CurFactor);
				array = new PointF[]
				{
					new PointF(num2, DrawRectF.Bottom + 10f),
					new PointF(num2 +10f, DrawRectF.Bottom + 20f),
					new PointF(num2 + 4f, DrawRectF.Bottom + 20f),
					new PointF(num2 + 4f, DrawRectF.Bottom + 36f),
					new PointF(num2 -4f, DrawRectF.Bottom + 36f),
					new PointF(num2 -4f, DrawRectF.Bottom + 20f),
					new PointF(num2 -10f, DrawRectF.Bottom + 20f),
					new PointF(num2 , DrawRectF.Bottom + 10f)
				};

				Color gray = Color.Gray;
				brush.Color = gray;
				graphics3.FillPolygon(brush, array);

				Color black3 = Color.Black;
				brush.Color = black3;
				// The fixed offsets shift each label roughly onto its point: left end, midpoint
				// and right end.
				Temperature.TempF = m_Min;
				graphics3.DrawString(Temperature.ToString(), Font, brush, DrawRectF.Left - 6f, DrawRectF.Bottom + 5f);
				Temperature.TempF = (float)((m_Max + m_Min) * 0.5f);
				var Left = DrawRectF.Left;
				graphics3.DrawString(Temperature.ToString(), Font, brush, (float)((double)(DrawRectF.Right + Left) * 0.5) - 6f, DrawRectF.Bottom + 5f);
				Temperature.TempF = m_Max;
				graphics3.DrawString(Temperature.ToString(), Font, brush, DrawRectF.Right - 21f, DrawRectF.Bottom + 5f);
			}
			else
			{
				var graphics4 = e.Graphics;
				Color white2 = Color.White;
				brush.Color = white2;
				graphics4.FillRectangle(brush, ClientRect);
				Color black4 = Color.Black;
				brush.Color = black4;
				graphics4.DrawRectangle(pen, DrawRect);
				Color[] array4 = paletteData;
				if (array4 != null)
				{
					var length = array4.Length;
					float num12 = (float)((float)length / (DrawRectLength - 2f));
					pen.Color = Color.Black;
					int num13 = 0;
					float num14 = 0;

					while (num14 < DrawRectLength - 2f)
					{
						// Reversed lookup puts the last palette entry at the top, because vertical
						// values grow upward; e.g. 256 entries with scale 2 gives entry 255 on row
						// 0.
						pen.Color = paletteData[length - (int)((double)num14 * (double)num12) - 1];
						graphics4.DrawLine(pen, DrawRect.Left + 2, num13 + DrawRect.Top + 1, DrawRect.Right - 2, num13 + DrawRect.Top + 1);
						num13++;
						num14 = num13;
					}
				}
				Color black5 = Color.Black;
				pen.Color = black5;
				var num15 = DrawRectLength;
				sbyte b3;
				if (num15 < 150f)
				{
					int num16;
					if (num15 < 75f)
					{
						num16 = 2;
					}
					else
					{
						num16 = 4;
					}
					b3 = (sbyte)num16;
				}
				else
				{
					b3 = 10;
				}
				sbyte b4 = b3;
				int num17 = (int)b4;
				var num2 = (float)((double)num15 / (double)num17);
				int num18 = 0;
				num17 = (int)b4;
				int num19 = num17;
				if (0 <= num17)
				{
					num17 = (int)b4;
					int num20 = num17 / 2;
					while (true)
					{
						int num21;
						if (num18 % num20 == 0)
						{
							num21 = 5;
						}
						else
						{
							num21 = 3;
						}
						int num22 = num21;
						var num23 = (float)((float)num18 * (double)num2);
						// Vertical ticks go on the right edge, counted from the top.
						graphics4.DrawLine(pen, DrawRectF.Right, (float)((double)DrawRectF.Top + num23), (float)((double)DrawRectF.Right + (float)num22), (float)((double)DrawRectF.Top + num23));
						num18++;
						if (num18 > num19)
						{
							break;
						}
						num17 = (int)b4;
					}
				}
				// Left-pointing arrow to the right of the bar, at Cur's height measured up from
				// the bottom.
				var num3 = (float)((double)DrawRectF.Bottom - (double)(m_Cur - m_Min) * (double)CurFactor);
				array2 = new PointF[]
				{
					new PointF(DrawRectF.Right + 10f, num3),
					new PointF(DrawRectF.Right + 20f, num3 + 10f),
					new PointF(DrawRectF.Right + 20f, num3 + 4f),
					new PointF(DrawRectF.Right + 36f, num3 + 4f),
					new PointF(DrawRectF.Right + 36f, num3 - 4f),
					new PointF(DrawRectF.Right + 20f, num3 - 4f),
					new PointF(DrawRectF.Right + 20f, num3 - 10f),
					new PointF(DrawRectF.Right + 10f, num3)
				};
				Color gray2 = Color.Gray;
				brush.Color = gray2;
				graphics4.FillPolygon(brush, array2);
				Color black6 = Color.Black;
				brush.Color = black6;
				Temperature.TempF = m_Min;
				// The min label goes at the bottom and the max label at the top, matching the
				// upward axis.
				graphics4.DrawString(Temperature.ToString(), Font, brush, DrawRectF.Right + 5f, DrawRectF.Bottom - 6f);
				Temperature.TempF = (float)((m_Max + m_Min) * 0.5f);
				var Top = DrawRectF.Top;
				graphics4.DrawString(Temperature.ToString(), Font, brush, DrawRectF.Right + 5f, (float)((double)(DrawRectF.Bottom + Top) * 0.5) - 6f);
				Temperature.TempF = m_Max;
				graphics4.DrawString(Temperature.ToString(), Font, brush, DrawRectF.Right + 5f, DrawRectF.Top - 6f);
			}
			if (mouseover)
			{
				if (m_Threshold1Enable)
				{
					TrackMode trackMode = this.trackMode;
					bool showTemp1 = trackMode == TrackMode.overT1 || trackMode == TrackMode.trackT1;
					// A marker is filled while it is dragged itself, or while the other one is
					// dragged with Ctrl, since both move then.
					bool track1 = trackMode == TrackMode.trackT1 || (trackMode == TrackMode.trackT2 && ModifierKeys == Keys.Control);
					bool over1 = this.trackMode == TrackMode.overT1;
					DrawThreshold(e.Graphics, m_Threshold1, 1, over1, track1, showTemp1);
				}
				if (m_Threshold2Enable)
				{
					TrackMode trackMode = this.trackMode;
					bool showTemp2 = trackMode == TrackMode.overT2 || trackMode == TrackMode.trackT2;
					bool track2 = trackMode == TrackMode.trackT2 || (trackMode == TrackMode.trackT1 && ModifierKeys == Keys.Control);
					bool over2 = this.trackMode == TrackMode.overT2;
					DrawThreshold(e.Graphics, m_Threshold2, -1, over2, track2, showTemp2);
				}
			}
		}

		/// <summary>
		/// The bar is horizontal when the client area is wider than tall. It is 18 px thick, inset
		/// 10 px at the ends and 15 px from the top or left edge. E.g. a 220x100 client gives a 200
		/// px bar and, for range 1000..2000, CurFactor 0.2.
		/// </summary>
		private void ToolRefBar_Resize(object sender, EventArgs e)
		{
			float num;
			Rectangle rectangle = base.ClientRectangle;
			this.ClientRect = rectangle;
			bool b = this.ClientRect.Width > this.ClientRect.Height;
			this.horizontal = b;
			if (b)
			{
				Rectangle rectangle2 = new Rectangle(this.ClientRect.Left + 10, this.ClientRect.Top + 15, this.ClientRect.Width - 20, 18);
				this.DrawRect = rectangle2;
				this.DrawRectLength = (float)this.DrawRect.Width;
			}
			else
			{
				Rectangle rectangle3 = new Rectangle(this.ClientRect.Left + 15, this.ClientRect.Top + 10, 18, this.ClientRect.Height - 20);
				this.DrawRect = rectangle3;
				this.DrawRectLength = (float)this.DrawRect.Height;
			}
			float max = m_Max;
			var min = m_Min;
			if (max != min)
			{
				num = (float)(DrawRectLength / (max - min));
			}
			else
			{
				num = (float)0.0;
			}
			CurFactor = num;
			RectangleF rectangleF = (RectangleF)DrawRect;
			this.DrawRectF = rectangleF;
			Invalidate();
		}


		/// <summary>
		/// Receives both thresholds after clamping.
		/// </summary>
		public delegate void OnThresholdsChangedEventHandler(float Threshold1, float Threshold2);
	}

}
