/*
 * Samples a polyline through the given points at about one-unit steps along each straight segment.
 * Create stores the points, each segment's unit direction and its whole-number length. GetValues
 * needs Create to have run first; it walks every segment and pads the result with copies of the
 * last point.
 */
using System;
using System.Drawing;

namespace DordeLio.Helper;

public class NonSpline
{
	private PointF[] points;

	private PointF[] gain;

	private int[] Len;

	public void Create(Point[] x)
	{
		int count = x.Length;
		points = new PointF[count];
		int segments = count - 1;
		gain = new PointF[segments];
		Len = new int[segments];
		for (int i = 0; i < count; i++)
		{
			points[i] = x[i];
		}
		for (int i = 0; i < segments; i++)
		{
			float dx = points[i + 1].X - points[i].X;
			float dy = points[i + 1].Y - points[i].Y;
			double squared = (double)(dx * dx + dy * dy);
			// Clamped to at least 1, so a segment shorter than one unit still yields one sample,
			// and its direction is the raw offset.
			float length = (((float)Math.Sqrt(squared) > 1f) ? ((float)Math.Sqrt(squared)) : 1f);
			Len[i] = (int)length;
			gain[i] = new PointF(dx / length, dy / length);
		}
	}

	public PointF[] GetValues()
	{
		int count = points.Length;
		int total = 0;
		for (int i = 0; i < count - 1; i++)
		{
			total = Len[i] + total;
		}
		// Always even and at least one past total: lengths 3 and 4 give a total of 7 and a size of
		// 8, which leaves one end-point copy.
		int size = ((total % 2 != 0) ? 1 : 2) + total;
		PointF[] array = new PointF[size];
		int index = 0;
		for (int segment = 0; segment < count - 1; segment++)
		{
			int length = Len[segment];
			for (int step = 0; step < length; step++)
			{
				float offset = step;
				array[index].X = points[segment].X + gain[segment].X * offset;
				array[index].Y = points[segment].Y + gain[segment].Y * offset;
				index++;
			}
		}
		while (index < size)
		{
			array[index] = points[count - 1];
			index++;
		}
		return array;
	}
}
