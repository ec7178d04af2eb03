/*
 * Draws a linear ruler scale with labelled ticks, minor half-step marks and a two-pixel pointer
 * line, horizontally or vertically and optionally reversed. Property setters and the Config setter
 * store the scale bounds and call ResizeRuler, which derives a tick step, a label precision, a
 * format string, the first tick value and a label width from the range, font and control length.
 * OnPaint only reads those derived fields, so they must be recomputed after any change to range,
 * start, unit, orientation, direction or size, while pointer-only settings just invalidate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using m = System.Math;

namespace Ruler
{
	public class RulerControl : UserControl
	{
		protected Pen pen;

		protected Orientation orientation;
		protected bool flipDirection = false;
		protected bool valueAsPixel = false;

		protected float minimum;
		protected float maximum;
		protected float range;
		protected float rangefactor;
		protected float value;
		protected float step;
		protected float startVal;
		protected float decimals;
		protected float textWidth;

		protected string unit;
		protected string Format;

		protected Color pointerColor;

		private Container components;

		/// <summary>
		/// If component setup throws, the half-built control is disposed before the exception is
		/// rethrown.
		/// </summary>
		public RulerControl(): base()
		{
			try
			{
				InitializeComponent();
				DoubleBuffered = true;
				Color color = Color.Black;
				pen = new Pen(color, 1f);
				Format = "{0}";
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// A_0 is the disposing flag: when true the components container is released first, and the
		/// base disposal still runs if that throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				try 
				{
					DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		public Orientation Orientation
		{
			get { return orientation; }
			set
			{
				if (orientation != value)
				{
					orientation = value;
					ResizeRuler();
				}
			}
		}

		public bool FlipDirection 
		{
			get { return flipDirection; }
			set
			{
				if (value != flipDirection)
				{
					flipDirection = value;
					ResizeRuler();
				}
			}
		}

		public bool ValueAsPixel 
		{
			get { return valueAsPixel; }
			set
			{
				if (value != valueAsPixel)
				{
					valueAsPixel = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Moving the start keeps the range and shifts maximum with it, e.g. range 100 and start 20
		/// give maximum 120; the stored value is a float, so the decimal comparison sees the
		/// float-rounded value.
		/// </summary>
		public decimal Start 
		{
			get 
			{
				return (decimal)minimum;
			}
			set
			{
				decimal min = (decimal)minimum;

				if (value != min)
				{
					float min2 = (float)value;
					minimum = min2;
					maximum = (float)((double)range + (double)min2);
					ResizeRuler();
				}
			}
		}

		/// <summary>
		/// Changing the range keeps minimum fixed and recomputes maximum as minimum plus range.
		/// </summary>
		public decimal Range
		{
			get 
			{
				return (decimal)range;
			}
			set
			{
				decimal range_ = (decimal)range;

				if (value != range_)
				{
					float range2 = (float)value;
					range = range2;
					maximum = (float)((double)minimum + (double)range2);
					ResizeRuler();
				}
			}
		}

		public decimal Value
		{
			get 
			{
				return (decimal)value;
			}
			set
			{
				decimal ref_v = (decimal)this.value;

				if (value != ref_v)
				{
					this.value = (float)value;
					Invalidate();
				}
			}
		}

		public string Unit
		{
			get 
			{
				return unit;
			}
			set
			{
				if (value != unit)
				{
					this.unit = value;
					ResizeRuler();
				}
			}
		}

		public Color PointerColor
		{
			get 
			{
				return pointerColor;
			}
			set
			{
				if (value != pointerColor)
				{
					pointerColor = value;
					Invalidate();
				}
			}
		}

		public decimal RangeFactor
		{
			get 
			{
				return (decimal)rangefactor;
			}
			// Stored without resizing or repainting.
			set
			{
				rangefactor = (float)value;
			}
		}

		public RulerConfig Config
		{
			// Applies several settings at once but calls ResizeRuler at most once, only if
			// direction, pixel mode, start, range or unit changed; the range factor is always
			// copied and never triggers a resize.
			set
			{
				bool reSizeIt = false;
				bool flipDir;

				flipDir = value.FlipDirection;
				if (flipDir != flipDirection)
				{
					flipDirection = flipDir;
					reSizeIt = true;
				}

				bool valPixel;
				valPixel = value.ValueAsPixel;
				if (valPixel != valueAsPixel)
				{
					valueAsPixel = valPixel;
					reSizeIt = true;
				}

				float min;
				min = value.Start;
				if (min != minimum)
				{
					minimum = min;
					maximum = (float)((double)range + (double)min);
					reSizeIt = true;
				}

				float ran;
				ran = value.Range;
				if (ran != range)
				{
					range = ran;
					maximum = (float)((double)minimum + (double)ran);
					reSizeIt = true;
				}

				if (value.Unit != unit)
				{
					unit = value.Unit;
					reSizeIt = true;
				}

				rangefactor = value.RangeFactor;

				if (reSizeIt)
				{
					ResizeRuler();
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			ResizeRuler();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			float canv;
			float tpos;
			float fpos;
			Graphics graph;
			float pos;
			float fv;
			float rv;
			int width;
			int height;
			float rs;
			StringFormat format;
			string txt;
			int psiz;
			int poff;
			StringAlignment talign;
			bool reachmax;
			bool reachval;
			float vw;
			float ws;
			float ww;
			float wf;
			float range_;

			Size sz1 = ClientSize;
			width = sz1.Width;

			Size sz2 = ClientSize;
			height = sz2.Height;

			graph = e.Graphics;

			StringFormat sf = format = new StringFormat();
			sf.LineAlignment = StringAlignment.Center;

			Color color = ForeColor;
			pen.Color = color;

			Brush brush = new SolidBrush(ForeColor);

			range_ = range;

			// A zero range leaves only the background painted, since no scale can be derived.
			if (range_ != 0f)
			{
				if (orientation == Orientation.Horizontal)
				{
					canv = width;
					// ws is pixels per unit, e.g. a 500-pixel width over a range of 100 gives 5.
					ws = (float)((double)canv / (double)range_);
					pos = startVal;
					reachval = true;

					// Each pass handles one tick at pos, starting from startVal and advancing by
					// step. reachend marks the pass where pos has reached maximum, which is
					// clamped to maximum and labelled with the unit; reachmax marks the pass just
					// before it, where the next step would reach or pass maximum.
					bool reachend;

					do
					{
						float max = this.maximum;

						int meHack;

						if (pos >= max)
						{
							meHack = 1;
						}
						else
						{
							meHack = 0;
						}
						
						reachend = (meHack != 0);

						if (!reachend && (double)step + (double)pos >= max)
						{
							reachmax = true;
						}
						else
						{
							reachmax = false;

							if (reachend)
							{
								pos = max;
							}
						}

						txt = string.Format(Format, Round(pos, decimals));
						fpos = (float)(((double)pos - (double)minimum) * ws);

						// The end tick is pulled one pixel in so it stays inside the control.
						if (reachend)
						{
							fpos = fpos - 1f;
						}

						// Labels within half a label width of the origin are aligned toward the
						// inside so they are not clipped at the edge; others are centred on their
						// tick.
						if (fpos > (textWidth * 0.5))
						{
							talign = StringAlignment.Center;
						}
						else
						{
							int alignHack;
							if (!flipDirection)
							{
								alignHack = (int)StringAlignment.Near;
							}
							else
							{
								alignHack = (int)StringAlignment.Far;
							}
							talign = (StringAlignment)alignHack;
						}

						format.Alignment = talign;

						if (flipDirection)
						{
							fpos = (float)((double)canv - (double)fpos);
						}

						// The tick just before the end gets no short edge marks.
						if (!reachmax)
						{
							graph.DrawLine(pen, fpos, 1f, fpos, 2f);
							rs = height;
							graph.DrawLine(pen, fpos, (float)((float)rs - (float)3f), fpos, (float)((float)rs - (float)2f));
						}

						// The end label carries the unit and is shifted inward if half its
						// measured width would run past the edge.
						if (reachend)
						{
							txt = txt + unit;
							Size sz3 = TextRenderer.MeasureText(txt, Font);
							Point pt = new Point(sz3);
							psiz = pt.X >> 1;

							if (!flipDirection)
							{
								if ((float)((float)psiz + (float)fpos) > (float)canv)
								{
									fpos = (float)((double)width - (double)psiz);
								}
							}
							else
							{
								tpos = (float)psiz;

								if (((double)tpos - (double)fpos) > 0.0)
								{
									fpos = tpos;
								}
							}

							reachval = false;
						}
						else
						{
							// For the tick just before the end, its label is skipped when it would
							// overlap the end label, measured as the full width of the next
							// value's text with unit; continue jumps to the loop test, so the
							// skipped pass still advances pos.
							if (reachmax)
							{
								reachval = false;
								string nextTxt = string.Concat(string.Format(Format, Round((float)((double)step + (double)pos), decimals)), unit);

								Size sz3 = TextRenderer.MeasureText(txt, Font);
								Point pt = new Point(sz3);
								poff = pt.X >> 1;

								Size sz4 = TextRenderer.MeasureText(nextTxt, Font);
								Point pt2 = new Point(sz4);
								psiz = pt2.X;

								if (!flipDirection)
								{
									if ((width - psiz) < ((int)(double)fpos + (int)poff))
									{
										pos = (float)((double)step + (double)pos);
										continue;
									}
								}
								else
								{
									if ((int)(double)fpos - (int)poff < psiz)
									{
										pos = (float)((double)step + (double)pos);
										continue;
									}
								}
							}
						}

						graph.DrawString(txt, Font, brush, fpos, (float)(height >> 1), format);

						// Minor marks sit halfway to the next tick; reachval turns off at the tick
						// before the end and stays off, so no mark is drawn past the last full
						// interval.
						if (reachval)
						{
							fpos = (float)((float)((double)step * 0.5 + (double)pos - (double)minimum) * ws);

							if (flipDirection)
							{
								fpos = (float)((double)width - (double)fpos);
							}

							graph.DrawLine(pen, fpos, 5f, fpos, (float)((float)height - (float)6f));
						}

						pos = (float)((double)step + (double)pos);
						
					} while(!reachend);

					fpos = -1f;

					bool valaspx;
					valaspx = valueAsPixel;

					// In pixel mode value is an x offset from the left, accepted only in [0,
					// width); otherwise it must lie within [minimum, maximum] and is scaled like
					// the ticks. fpos stays -1 when out of range, which hides the pointer.
					if (valaspx)
					{
						fv = value;
						if (fv >= 0f && (double)fv < (double)canv)
						{
							fpos = fv;
						}
					}

					if (!valaspx)
					{
						fv = value;
						rv = minimum;
						if ((double)fv >= (double)rv && (double)fv <= (double)maximum)
						{
							fpos = (float)(((double)fv - (double)rv) * ws);

							if (flipDirection)
							{
								fpos = (float)((double)canv - (double)fpos);
							}
						}
					}

					if (fpos >= 0f)
					{
						pen.Color = pointerColor;

						pos = (int)-1;
						rs = height;

						// Runs for pos -1 and 0, drawing the pointer two pixels wide.
						do 
						{
							tpos = (float)((float)pos + (float)fpos);
							graph.DrawLine(pen, tpos, 1f, tpos, ((float)rs - (float)2f));
							pos = (int)pos + (int)1;
							
						} while((int)pos < (int)1);
					}
				}
				else
				{
					rs = height;
					canv = width;
					// Rotating 180 degrees about the bottom-right corner reverses both axes, so a
					// drawn y of rs - d lands d pixels from the top.
					graph.TranslateTransform(canv, rs);
					graph.RotateTransform(180f);

					format.FormatFlags |= StringFormatFlags.DirectionVertical;

					ws = (float)((double)rs / (double)range);
					pos = startVal;
					reachval = true;

					bool reachend;

					do
					{
						float max = this.maximum;

						int meHack;

						if (pos >= max)
						{
							meHack = 1;
						}
						else
						{
							meHack = 0;
						}

						reachend =  (meHack != 0);

						if (!reachend && (double)step + (double)pos >= max)
						{
							reachmax = true;
						}
						else
						{
							reachmax = false;

							if (reachend)
							{
								pos = max;
							}
						}

						txt = string.Format(Format, Round(pos, decimals));
						tpos = (float)(((double)pos - (double)minimum) * ws);

						if (reachend)
						{
							tpos = tpos - 1f;
						}

						if (tpos > (textWidth * 0.5))
						{
							talign = StringAlignment.Center;
						}
						else
						{
							int alignHack;
							if (!flipDirection)
							{
								alignHack = (int)StringAlignment.Far;
							}
							else
							{
								alignHack = (int)StringAlignment.Near;
							}
							talign = (StringAlignment)alignHack;
						}

						format.Alignment = talign;

						// Unflipped, tpos is mirrored, which after the rotation puts minimum at
						// the top of the control.
						if (!flipDirection)
						{
							tpos = (float)((double)rs - (double)tpos);
						}

						if (!reachmax)
						{
							graph.DrawLine(pen, 1f, tpos, 2f, tpos);
							graph.DrawLine(pen, (float)((float)width - (float)2f), tpos, (float)((float)width - (float)1f), tpos);
						}

						if (reachend)
						{
							txt = txt + unit;
							Size sz3 = TextRenderer.MeasureText(txt, Font);
							Point pt = new Point(sz3);
							poff = pt.X >> 1;

							if (flipDirection)
							{
								if ((double)((float)poff + (float)tpos) > (double)rs)
								{
									tpos = (float)((double)height - (double)poff);
								}
							}
							else
							{
								fpos = (float)poff;
								if (((double)fpos - (double)tpos) > 0.0)
								{
									tpos = fpos;
								}
							}

							reachval = false;
						}
						else
						{
							if (reachmax)
							{
								reachval = false;
								string nextTxt = string.Concat(string.Format(Format, Round((float)((double)step + (double)pos), decimals)), unit);

								Size sz4;
								Size sz3 = TextRenderer.MeasureText(txt, Font);
								sz4 = TextRenderer.MeasureText(nextTxt, Font);

								Point pt = new Point(sz4);
								psiz = pt.X;

								Point pt2 = new Point(sz3);
								poff = pt2.X >> 1;

								if (flipDirection)
								{
									if ((height - psiz) < ((int)(double)tpos + (int)poff))
									{
										pos = (float)((double)step + (double)pos);
										continue;
									}
								}
								else
								{
									if ((int)(double)tpos - (int)poff < psiz)
									{
										pos = (float)((double)step + (double)pos);
										continue;
									}
								}
							}
						}
						graph.DrawString(txt, Font, brush, (float)(width >> 1), tpos, format);

						if (reachval)
						{
							tpos = (float)((float)((double)step * 0.5 + (double)pos - (double)minimum) * ws);

							if (!flipDirection)
							{
								tpos = (float)((double)rs - (double)tpos);
							}

							graph.DrawLine(pen, 5f, tpos, (float)((float)width - (float)6f), tpos);
						}

						pos = (float)((double)step + (double)pos);
						
					} while (!reachend);
					
					tpos = -1f;
					bool valaspx;
					valaspx = valueAsPixel;

					// Pixel mode measures value down from the top; mirroring it through rs cancels
					// the rotation.
					if (valaspx)
					{
						fv = value;
						if (fv >= 0f && (double)fv < (double)rs)
						{
							tpos = (float)((double)rs - (double)fv);
						}
					}

					if (!valaspx)
					{
						fv = value;
						rv = minimum;
						if ((double)fv >= (double)rv && (double)fv <= (double)maximum)
						{
							wf = (float)(((double)fv - (double)rv) * ws);
							tpos = wf;

							if (!flipDirection)
							{
								tpos = (float)((double)rs - (double)tpos);
							}
						}
					}

					if (tpos >= 0f)
					{
						pen.Color = pointerColor;

						pos = (int)-1;
						ww = (float)((float)width - (float)2f);
						do 
						{
							vw = (float)((float)pos + (float)tpos);
							graph.DrawLine(pen, 1f, vw, ww, vw);
							pos = (int)pos + (int)1;
							
						} while((int)pos < (int)1);
					}
				}
			}
			brush.Dispose();
		}

		/// <summary>
		/// Rounds to a multiple of 10^(decimals - 2): decimals 3 gives multiples of 10, decimals 2
		/// whole numbers, decimals 0 hundredths.
		/// </summary>
		protected float Round(float val, float decimals)
		{
			double denom = m.Pow(10d, (double)(decimals - 2f));
			return (float)(m.Round((double)val / denom) * denom);
		}

		/// <summary>
		/// Same grid as Round but rounds up, so the chosen step is never smaller than the request.
		/// </summary>
		protected float Ceiling(float val, float decimals)
		{
			double denom = m.Pow(10d, (double)(decimals - 2f));
			return (float)(m.Ceiling((double)val / denom) * denom);
		}

		protected void ResizeRuler()
		{
			float prec;
			float rng;
			
			rng = range;
			if (!(rng <= 0f))
			{
				// prec is ceil(log10(range/2)), with the tiny factor nudging exact powers of ten
				// up; range 100 gives ceil(1.699) = 2, range 1000 gives 3. Without a unit,
				// precision is raised to at least 2 so labels show whole numbers.
				prec = (float)m.Ceiling(m.Log10((double)rng * 0.5) * 1.0000001);

				if (prec < 2f)
				{
					if (!(Unit != null && Unit.Length > 0))
					{
						prec = 2.0f;
					}
				}

				float inc;
				float size;
				float ds;
				int n;

				// The first step aims at about 50 intervals, rounded up on the precision grid; ds,
				// a tenth of it, is added on each widening pass, e.g. range 1000 gives inc 20 and
				// ds 2, and the next try Ceiling(22, 3) = 30.
				inc = (float)(Ceiling((float)((double)range / 50.0), prec));
				ds = (float)((double)inc * 0.10000000149011611938476562500);
				float w;
				
				if (orientation == Orientation.Horizontal)
				{
					w = Width;
					size = w;
				}
				else
				{
					float h;
					h = Height;
					size = h;
				}

				// With zero length nothing is recomputed and the previous step and format remain.
				if (!(size == 0f))
				{
					// n counts decimal places as a negative number: prec 3 gives plain {0}, prec 2
					// gives {0:0.}, prec 0 gives {0:0.00}.
					n = (int)(prec - 2.0f);

					if (n > (int)0)
					{
						Format = "{0}";
					}
					else
					{
						Format = "{0:0.";

						if (n < (int)0)
						{
							uint count = (uint)(-n);
							do 
							{
								Format = string.Concat(Format, "0");
								count = (uint)count - (uint)1;
								
							} while(count > 0);
						}

						Format = string.Concat(Format, "}");
					}

					float cou;
					cou = (float)((double)range / (double)inc);

					float width;
					Size sz;
					string topVal;
					// The label for maximum minus one step is measured as a representative width
					// and kept in textWidth for OnPaint's edge alignment.
					topVal = string.Format(Format, Round((float)((double)maximum - (double)inc), prec));
					sz = TextRenderer.MeasureText(topVal, Font);

					Point pt = new Point(sz);
					width = pt.X;
					textWidth = (float)width;

					double n2;
					// The step is widened until the measured label width times the label count
					// fits in 70% of the ruler length, e.g. 20-pixel labels over 50 intervals need
					// more than 1428 pixels, so a 500-pixel ruler keeps widening.
					n2 = (double)size * 0.69999998807907104492187500;

					if (!((double)width * cou < n2))
					{
						float width2;

						do
						{
							Size sz1;
							string topVal2;

							inc = (float)(Ceiling((float)((double)ds + (double)inc), prec));
							cou = (float)((double)range / (double)inc);
							topVal2 = string.Format(Format, Round((float)((double)maximum - (double)inc), prec));

							sz1 = TextRenderer.MeasureText(topVal2, Font);

							Point pt2 = new Point(sz1);
							width2 = pt2.X;
							textWidth = width2;

						} while(!((double)width2 * cou < n2));
					}

					// The first tick is minimum rounded to the nearest step multiple, e.g. minimum
					// 7 with step 5 gives 5, so it may lie just below minimum.
					startVal = (float)((double)(float)m.Round((double)minimum / (double)inc) * (double)inc);
					decimals = prec;
					step = inc;
					Invalidate();
				}
			}
		}

		void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleMode = AutoScaleMode.None;

			Padding pad;
			pad = new Padding(2);
			Margin = pad;

			Name = "RulerControl";
			Size sz;
			sz = new Size(112, 122);
			Size = sz;

			ResumeLayout(false);
    
  		}

		/// <summary>
		/// Releases the components container if one was created.
		/// </summary>
		private void DisposeComponents(){
			Container container2 = components;

			if (container2 != null)
			{
				((IDisposable)container2).Dispose();
			}
		}
	
	}
}
