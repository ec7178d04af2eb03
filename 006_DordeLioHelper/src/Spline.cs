/*
 * Fits a natural cubic spline through the given points after rotating them about the first point,
 * so that the chord from the first point to the last lies along the x axis. It then samples the
 * curve at roughly unit arc-length spacing and rotates the samples back. Create must run before
 * GetValues: it solves the tridiagonal system for the second derivatives in place and stores cubic
 * coefficients for each segment. It then negates the angle, so that the shared TurnPoint undoes
 * the earlier rotation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DordeLio.Helper;

public class Spline
{
	private PointF[] points;

	private float[] h;

	private float[] s;

	private float[] F;

	private float[,] coeffs;

	private float[,] m;

	private float sum;

	private float p;

	private float temp;

	private float alpha;

	private float cos_alpha;

	private float sin_alpha;

	private float Dir;

	private PointF TurnPoint(PointF pivot, PointF p)
	{
		if (pivot == p)
		{
			return pivot;
		}
		float dx = p.X - pivot.X;
		float dy = p.Y - pivot.Y;
		float sin = sin_alpha;
		float cos = cos_alpha;
		float rotatedX = cos * dx + sin * dy;
		float rotatedY = cos * dy - sin * dx;
		// The offset is rotated by minus alpha using the cached sine and cosine, and Dir flips it
		// when the last point lies left of the first, so the chord ends at positive x.
		return new PointF(pivot.X + Dir * rotatedX, pivot.Y + Dir * rotatedY);
	}

	private float GetValue(float p)
	{
		int count = points.Length;
		for (int i = 0; i < count - 1; i++)
		{
			// The last segment also takes any p past its end, extrapolating there; a p before the
			// first point falls through to 0.
			if (points[i].X <= p && (p <= points[i + 1].X || i == count - 2))
			{
				float dx = p - points[i].X;
				double cubic = (double)coeffs[3, i] * dx * dx * dx;
				double quadratic = (double)coeffs[2, i] * dx * dx + cubic;
				double linear = (double)coeffs[1, i] * dx + quadratic;
				return (float)(coeffs[0, i] + linear);
			}
		}
		return 0f;
	}

	public void Create(Point[] x)
	{
		int num = x.Length;
		points = new PointF[num];
		s = new float[num];
		F = new float[num];
		h = new float[num];
		m = new float[num, num];
		coeffs = new float[4, num - 1];
		alpha = (float)Math.Atan((double)(float)(x[num - 1].Y - x[0].Y) / (float)(x[num - 1].X - x[0].X));
		Dir = ((x[num - 1].X >= x[0].X) ? 1f : (-1f));
		cos_alpha = (float)Math.Cos(alpha);
		sin_alpha = (float)Math.Sin(alpha);
		for (int i = 0; i < num; i++)
		{
			points[i] = TurnPoint(x[0], x[i]);
		}
		Array.Clear(s, 0, num);
		Array.Clear(h, 0, num);
		Array.Clear(F, 0, num);
		Array.Clear(m, 0, num * num);
		Array.Clear(coeffs, 0, num * 4 - 4);
		for (int i = num - 1; i > 0; i--)
		{
			F[i] = (points[i].Y - points[i - 1].Y) / (points[i].X - points[i - 1].X);
			h[i - 1] = points[i].X - points[i - 1].X;
		}
		// The first and last second derivatives stay zero, as natural end conditions, so only rows
		// 1 to num-2 are filled, and the last column holds the right-hand side.
		for (int i = 1; i < num - 1; i++)
		{
			m[i, i] = (h[i] + h[i - 1]) * 2f;
			if (i != 1)
			{
				m[i, i - 1] = h[i - 1];
				m[i - 1, i] = h[i - 1];
			}
			m[i, num - 1] = (F[i + 1] - F[i]) * 6f;
		}
		// Forward elimination of the tridiagonal rows; the back substitution that follows fills s
		// with the second derivatives.
		for (int i = 1; i < num - 2; i++)
		{
			temp = m[i + 1, i] / m[i, i];
			for (int j = 1; j <= num - 1; j++)
			{
				m[i + 1, j] = m[i + 1, j] - m[i, j] * temp;
			}
		}
		for (int i = num - 2; i > 0; i--)
		{
			sum = 0f;
			for (int j = i; j <= num - 2; j++)
			{
				sum += m[i, j] * s[j];
			}
			s[i] = (m[i, num - 1] - sum) / m[i, i];
		}
		for (int i = 0; i < num - 1; i++)
		{
			coeffs[3, i] = (s[i + 1] - s[i]) / (h[i] * 6f);
			coeffs[2, i] = s[i] * 0.5f;
			coeffs[1, i] = (points[i + 1].Y - points[i].Y) / h[i] - (s[i] * (h[i] * 2f) + s[i + 1] * h[i]) / 6f;
			coeffs[0, i] = points[i].Y;
		}
		// With the angle negated, TurnPoint becomes the inverse rotation that GetValues uses.
		float negatedAlpha = alpha * -1f;
		alpha = negatedAlpha;
		cos_alpha = (float)Math.Cos(negatedAlpha);
		sin_alpha = (float)Math.Sin(alpha);
	}

	public PointF[] GetValues(Size size)
	{
		int last = points.Length - 1;
		float minX = ((points[last].X < points[0].X) ? points[last].X : points[0].X);
		float maxX = ((points[last].X > points[0].X) ? points[last].X : points[0].X);
		List<PointF> list = new List<PointF>();
		float prevX = minX - 1f;
		float prevY = 0f;
		float x;
		do
		{
			x = prevX + 1f;
			float y = GetValue(x);
			if (x > minX && x < maxX)
			{
				double dy = (double)y - prevY;
				double dx = (double)x - prevX;
				float step = (float)(1.0 / Math.Sqrt(dx * dx + dy * dy));
				// Refines the x step up to ten times, until the distance from the previous sample
				// falls within 0.95 to 1.05 units.
				for (int i = 0; i < 10; i++)
				{
					x = step + prevX;
					y = GetValue(x);
					dy = (double)y - prevY;
					dx = (double)x - prevX;
					float length = (float)Math.Sqrt(dx * dx + dy * dy);
					step /= length;
					if (!(length < 0.95) && !(length > 1.05))
					{
						break;
					}
				}
			}
			PointF turned = TurnPoint(points[0], new PointF(x, y));
			float clampedX = ((turned.X < size.Width - 1) ? turned.X : (size.Width - 1));
			turned.X = ((0f > clampedX) ? 0f : clampedX);
			float clampedY = ((turned.Y < size.Height - 1) ? turned.Y : (size.Height - 1));
			turned.Y = ((0f > clampedY) ? 0f : clampedY);
			list.Add(turned);
			prevX = x;
			prevY = y;
		}
		while (x < maxX);
		// Pads the list to an even count by repeating the last sample.
		if (list.Count % 2 != 0)
		{
			PointF item = list[list.Count - 1];
			list.Add(item);
		}
		return list.ToArray();
	}
}
