/*
 * Hit-tests, edits and geometrically transforms a rectangular frame and an adjustable zoom box
 * drawn on top of it. RectTransformation stores the frame as a closed polygon of corner points, a
 * centre point, a zoom rectangle and four 11×11 edge handles. IsCloseToAnyPoint decides whether a
 * pointer position means shift, rotate or zoom and records which edge is being zoomed.
 * TransformZoom then moves that edge, while SetZoomBox and ShiftZoom reposition the box and
 * rebuild the handles. Static helpers translate, scale and rotate point arrays in place and
 * measure their bounding boxes.
 */
using System;
using System.Drawing;

public class TransformPoints
{
	public enum TransformMode : int
	{
		tmNo,
		tmShift,
		tmRotate,
		tmZoom
	};

	public enum TransformZoom : int
	{
		tzNo,
		tzLeft,
		tzRight,
		tzTop,
		tzBottom
	};


	public struct RectTransformation
	{
		public System.Drawing.Point		shift;
		public System.Drawing.Size		size;
		public System.Drawing.Point		origin;
		public TRotationMode	orientationMode;
		public double			orientation;

		public int				cutLeft;
		public int				cutRight;
		public int				cutTop;
		public int				cutBottom;

		/// <summary>
		/// Closed polygon of five corners where index 4 repeats index 0, as refreshShape writes it;
		/// IsInside reads up to index 4 and recenterXY reads 0 to 3.
		/// </summary>
		public System.Drawing.Point[]	imagerFrame;
		/// <summary>
		/// Centre point tested by IsCloseToCenter; recenterXY recomputes it from the frame corners.
		/// </summary>
		public System.Drawing.Point		cXYstatic;

		public System.Drawing.Rectangle	ZoomBox;

		/// <summary>
		/// Handle squares at the midpoints of the box edges: 0 top, 1 right, 2 bottom, 3 left.
		/// SetZoomBoxModifier writes into this array but does not allocate it.
		/// </summary>
		public System.Drawing.Rectangle[]	ZoomBoxModifier;
		/// <summary>
		/// Edge chosen by the last hit test; TransformZoom acts on it.
		/// </summary>
		public TransformPoints.TransformZoom	transformZoom;
		public int					zoomMode;
		public bool					zoomModeChanged;



		public void Copy( TransformPoints.RectTransformation rt )
		{
			cutBottom = rt.cutBottom;
			cutLeft = rt.cutLeft;
			cutRight = rt.cutRight;
			cutTop = rt.cutTop;
			cXYstatic = rt.cXYstatic;
			// Only the array reference is assigned, so both structs then share and modify the same
			// frame points.
			imagerFrame = rt.imagerFrame;
			orientation = rt.orientation;
			orientationMode = rt.orientationMode;
			origin = rt.origin;
			shift = rt.shift;
			size = rt.size;

			ZoomBox = rt.ZoomBox;
			// The handle array is allocated only when this struct has none yet. Its contents are
			// then copied element by element, so the handles are not shared.
			if( ZoomBoxModifier == null )
			{
				System.Drawing.Rectangle[] rect = rt.ZoomBoxModifier;
				if( rect != null )
					ZoomBoxModifier = new Rectangle[rect.Length];
			}

			if( ZoomBoxModifier != null && rt.ZoomBoxModifier != null )
				 Array.Copy( rt.ZoomBoxModifier, 0, ZoomBoxModifier, 0, rt.ZoomBoxModifier.Length );

			zoomMode = rt.zoomMode;
			zoomModeChanged = rt.zoomModeChanged;
		}


		public TransformMode IsCloseToAnyPoint( System.Drawing.Point point, double threshDistance )
		{
			// Priority order: the centre wins over corners and handles. Within the loop, corner j
			// is checked before handle j.
			if( IsCloseToCenter( point, threshDistance ) == true )
				return TransformMode.tmShift;

			for( int j=0; j<4; j++ )
			{
				if( IsCloseToPoint( point, j, threshDistance ) == true )
					return TransformMode.tmRotate;
				else if( IsCloseToZoomModifier( point, j, threshDistance ) == true )
				{
					switch( j )
					{
						case 0:		transformZoom = TransformPoints.TransformZoom.tzTop;	break;
						case 1:		transformZoom = TransformPoints.TransformZoom.tzRight;	break;
						case 2:		transformZoom = TransformPoints.TransformZoom.tzBottom;	break;
						case 3:		transformZoom = TransformPoints.TransformZoom.tzLeft;	break;
					}

					return TransformMode.tmZoom;
				}
			}



			return TransformMode.tmNo;
		}



		/// <summary>
		/// Euclidean distance to corner pointIndex, with a strict "&lt;" threshold. It returns
		/// false when the frame is missing or the index is out of range.
		/// </summary>
		public bool IsCloseToPoint( System.Drawing.Point point, int pointIndex, double threshDistance )
		{
			if( imagerFrame != null && imagerFrame.Length > pointIndex )
			{
				int		diffx = point.X - imagerFrame[pointIndex].X;
				int		diffx2 = (point.X - imagerFrame[pointIndex].X) * diffx;
				int		diffy = point.Y - imagerFrame[pointIndex].Y;

				double	dist = Math.Sqrt( (point.Y - imagerFrame[pointIndex].Y) * diffy + diffx2 );


				if( dist < threshDistance )
					return true;
			}

			return false;
		}


		public bool IsCloseToZoomModifier( System.Drawing.Point point,
								 int pointIndex,
								 double threshDistance )
		{
			if( imagerFrame != null && imagerFrame.Length > pointIndex )
			{
				System.Drawing.Point	tmpP = new System.Drawing.Point(),
										tmpP0,
										tmpP1;


				// Midpoint of the zoom box, used to centre each handle on its edge.
				tmpP0 = new System.Drawing.Point( (ZoomBox.Left + ZoomBox.Right) / 2,  (ZoomBox.Top + ZoomBox.Bottom) / 2 );

				tmpP1 = tmpP0;

				// Index 0 is the top-edge midpoint, 1 the right, 2 the bottom and 3 the left,
				// matching the order of the handles in SetZoomBoxModifier.
				switch( pointIndex )
				{
					case 0:		tmpP.X = tmpP1.X; tmpP.Y = ZoomBox.Top; transformZoom = TransformPoints.TransformZoom.tzTop;	break;
					case 1:		tmpP.Y = tmpP1.Y; tmpP.X = ZoomBox.Right; transformZoom = TransformPoints.TransformZoom.tzRight;	break;
					case 2:		tmpP.X = tmpP1.X; tmpP.Y = ZoomBox.Bottom; transformZoom = TransformPoints.TransformZoom.tzBottom;	break;
					case 3:		tmpP.Y = tmpP1.Y; tmpP.X = ZoomBox.Left; transformZoom = TransformPoints.TransformZoom.tzLeft;	break;
				}



				int		diffx = point.X - tmpP.X;
				int		diffx2 = (point.X - tmpP.X) * diffx;
				int		diffy = point.Y - tmpP.Y;

				double	dist = Math.Sqrt( (point.Y - tmpP.Y) * diffy + diffx2 );


				bool	closeToZoomModifier = ( dist < threshDistance );

				if( closeToZoomModifier )
				{
					switch( pointIndex )
					{
						case 0:		transformZoom = TransformPoints.TransformZoom.tzTop;		break;
						case 1:		transformZoom = TransformPoints.TransformZoom.tzRight;		break;
						case 2:		transformZoom = TransformPoints.TransformZoom.tzBottom;		break;
						case 3:		transformZoom = TransformPoints.TransformZoom.tzLeft;		break;
					}
				}


				return closeToZoomModifier;
			}

			return false;
		}









		/// <summary>
		/// The centre is only meaningful once a frame exists, so a null frame means no hit.
		/// </summary>
		public bool IsCloseToCenter( System.Drawing.Point point, double threshDistance )
		{
			if( imagerFrame == null )
				return false;


			int		diffx = point.X - cXYstatic.X;
			int		diffx2 = (point.X - cXYstatic.X) * diffx;
			int		diffy = point.Y - cXYstatic.Y;

			double	dist = Math.Sqrt( (point.Y - cXYstatic.Y) * diffy + diffx2 );


			if( dist < threshDistance )
				return true;

			return false;
		}


		/// <summary>
		/// Takes the sign of the cross product of each edge with the point, scoring +1 or -1.
		/// Example: for square (0,0),(10,0),(10,10),(0,10) and point (5,5), edge 0 gives
		/// 10·5−5·0=50&gt;0, and every edge gives +1. A total of ±4 (square 16) means the point
		/// lies on the same side of all four edges, which is an inside test for convex frames. A
		/// zero cross product counts as -1.
		/// </summary>
		public bool IsInside( System.Drawing.Point point )
		{
			if( imagerFrame == null )
				return false;


			int		turns = 0;
			for( int j=0; j < 4; j++ )
			{
				int		tmpX = imagerFrame[j+1].X - imagerFrame[j].X;
				int		tmpY = (point.Y - imagerFrame[j].Y) * tmpX;


				int		tmp;
				tmp = imagerFrame[j+1].Y - imagerFrame[j].Y;

				int		next = 1;

				if( (tmpY - (point.X - imagerFrame[j].X) * tmp) <= 0 )
					next = -next;


				turns = next + turns;
			}


			if( turns*turns == 16 )
				return true;

			else
				return false;

		}






		/// <summary>
		/// Inclusive test against the box grown by bufferWidth on every side, so points just
		/// outside the box, near a handle, still count.
		/// </summary>
		public bool IsInsideZoomBox( System.Drawing.Point point, int bufferWidth )
		{
			if( point.X >= ZoomBox.Left - bufferWidth &&
				 point.X <= ZoomBox.Right + bufferWidth &&
				 point.Y >= ZoomBox.Top - bufferWidth &&
				 point.Y <= ZoomBox.Bottom + bufferWidth )
			{
				return true;
			}
			else
				return false;
		}








		public void TransformZoom( System.Drawing.Point p )
		{
			// Each case moves only the selected edge. The dragged coordinate is limited by the
			// frame's bounding box, so the edge is not dragged past the frame.
			switch( transformZoom )
			{
				case TransformPoints.TransformZoom.tzNo:
					break;


				case TransformPoints.TransformZoom.tzLeft:
				{
					if( imagerFrame != null )
					{
						System.Drawing.Rectangle br = TransformPoints.BoundingBox( imagerFrame );
						// With p.X at or right of the frame's left, the left edge goes to p.X and
						// the right edge stays fixed. Example: Right 100, p.X 30 gives left 30,
						// width 70.
						int width = ( p.X >= br.Left) ? ZoomBox.Right - p.X : ZoomBox.Width;
						int left = (p.X >= br.Left) ? p.X : br.Left;

						ZoomBox = new System.Drawing.Rectangle(left, ZoomBox.Y, width, ZoomBox.Height );
					}
					break;
				}


				case TransformPoints.TransformZoom.tzRight:
				{
					if( imagerFrame != null )
					{
						System.Drawing.Rectangle br = TransformPoints.BoundingBox( imagerFrame );

						// Width counts pixel p.X inclusively. Example: Left 10, p.X 50 gives width
						// 41, so Rectangle.Right becomes 51.
						int width = ( p.X <= br.Right) ? p.X + (1 - ZoomBox.Left) : ZoomBox.Right - ZoomBox.Left ;

						ZoomBox = new System.Drawing.Rectangle(ZoomBox.X, ZoomBox.Y, width, ZoomBox.Height );
					}
					break;
				}



				case TransformPoints.TransformZoom.tzTop:
				{
					if( imagerFrame != null )
					{
						System.Drawing.Rectangle br = TransformPoints.BoundingBox( imagerFrame );
						int height = (p.Y >= br.Top) ? ZoomBox.Bottom - p.Y : ZoomBox.Height;
						int top = (p.Y >= br.Top) ? p.Y : br.Top;

						ZoomBox = new System.Drawing.Rectangle(ZoomBox.X, top, ZoomBox.Width, height );
					}
					break;
				}


				case TransformPoints.TransformZoom.tzBottom:
				{
					if( imagerFrame != null )
					{
						System.Drawing.Rectangle br = TransformPoints.BoundingBox( imagerFrame );

						// Same inclusive rule vertically. Example: Top 20, p.Y 60 gives height 41.
						int height = (p.Y <= br.Bottom) ? p.Y + (1 - ZoomBox.Top) : ZoomBox.Bottom - ZoomBox.Top ;

						ZoomBox = new System.Drawing.Rectangle(ZoomBox.X, ZoomBox.Y, ZoomBox.Width, height );
					}
					break;
				}
			}


			// Width and height are kept at no less than 1 so that a drag past the opposite edge
			// does not leave an empty or negative box.
			if( transformZoom != TransformPoints.TransformZoom.tzNo && imagerFrame != null )
			{
				ZoomBox.Width = ( ZoomBox.Width > 1 ) ? ZoomBox.Width : 1;
				ZoomBox.Height = ( ZoomBox.Height > 1 ) ? ZoomBox.Height : 1;
			}
		}





		/// <summary>
		/// X comes from corners 0 and 2, Y from corners 1 and 3. This gives the centre for the
		/// axis-aligned layout refreshShape produces.
		/// </summary>
		public void recenterXY()
		{
			if( imagerFrame != null )
				cXYstatic = new System.Drawing.Point( ( imagerFrame[2].X + imagerFrame[0].X ) / 2 ,
													 ( imagerFrame[1].Y + imagerFrame[3].Y ) / 2 );

		}






		/// <summary>
		/// Rebuilds an axis-aligned frame from origin and size, clockwise from the top-left,
		/// closing the polygon at index 4. The frame array needs at least five points.
		/// </summary>
		public void refreshShape()
		{
			if( imagerFrame != null )
			{
				imagerFrame[0].X = origin.X;
				imagerFrame[0].Y = origin.Y;
				imagerFrame[1].X = size.Width + origin.X;
				imagerFrame[1].Y = origin.Y;
				imagerFrame[2].X = size.Width + origin.X;
				imagerFrame[2].Y = size.Height + origin.Y;
				imagerFrame[3].X = origin.X;
				imagerFrame[3].Y = size.Height + origin.Y;
				imagerFrame[4].X = origin.X;
				imagerFrame[4].Y = origin.Y;
			}
		}













		/// <summary>
		/// Any mode except 1 uses rect as given. Mode 1 fits the box to the frame's bounding box.
		/// The handles are rebuilt either way.
		/// </summary>
		public void SetZoomBox( System.Drawing.Rectangle rect, int mode )
		{
			zoomMode = mode;

			switch( mode )
			{
				default:					// Zoom-Window
				{
					ZoomBox = rect;

					break;
				}

				case 1:						// Zoom-Window to full image
				{
					ZoomBox = TransformPoints.BoundingBox( imagerFrame );

					break;
				}


			}

			SetZoomBoxModifier();
		}




		/// <summary>
		/// Uses the origin parameter, not the origin field. The box keeps its size.
		/// </summary>
		public void ShiftZoom( System.Drawing.Point shift, System.Drawing.Point origin )
		{
			ZoomBox.Location = new System.Drawing.Point( shift.X + origin.X, shift.Y + origin.Y );
			SetZoomBoxModifier();
		}





		public void SetZoomBoxModifier()
		{
			System.Drawing.Point	tmpP = new System.Drawing.Point();
			tmpP.X = (ZoomBox.Left + ZoomBox.Right) / 2;
			tmpP.Y = (ZoomBox.Top + ZoomBox.Bottom) / 2;


			// Each handle is 11 pixels square, reaching 5 pixels either side of its edge midpoint.
			ZoomBoxModifier[0] = new System.Drawing.Rectangle( tmpP.X - 5, ZoomBox.Top - 5,
						  11, 11 );

			ZoomBoxModifier[1] = new System.Drawing.Rectangle( ZoomBox.Right - 5, tmpP.Y - 5,
						  11, 11 );

			ZoomBoxModifier[2] = new System.Drawing.Rectangle( tmpP.X - 5, ZoomBox.Bottom - 5,
						  11, 11 );

			ZoomBoxModifier[3] = new System.Drawing.Rectangle( ZoomBox.Left - 5, tmpP.Y - 5,
						  11, 11 );
		}




	};





	/// <summary>
	/// Subtracts deltaXY, so passing a point moves that point to (0,0).
	/// </summary>
	public static void translate( System.Drawing.Point[] points, System.Drawing.Point deltaXY )
	{
		for( int j=0; j<points.Length; j++ )
		{
			points[j].X = points[j].X - deltaXY.X;
			points[j].Y = points[j].Y - deltaXY.Y;
		}
	}


	/// <summary>
	/// Scales about (0,0) and rounds each coordinate to the nearest integer.
	/// </summary>
	public static void scale( System.Drawing.Point[] points, double scale )
	{
		for( int j=0; j<points.Length; j++ )
		{
			points[j].X = (int)Math.Round( points[j].X * scale );
			points[j].Y = (int)Math.Round( points[j].Y * scale );
		}
	}


	/// <summary>
	/// Angle is in radians. Example: (10,0) about (0,0) by π/2 becomes (0,10). With Y pointing down
	/// on screen, positive angles turn clockwise.
	/// </summary>
	public static void rotate( System.Drawing.Point[] points,  System.Drawing.Point origin, double angle )
	{
		for( int j=0; j<points.Length; j++ )
		{
			double	xx, yy;


			xx = points[j].X - origin.X;
			yy = points[j].Y - origin.Y;


			points[j].X = (int)Math.Round( origin.X +	(	Math.Cos( angle ) * xx
																 - (Math.Sin( angle ) * yy )
															)
									  );

			points[j].Y = (int)Math.Round( origin.Y + ( Math.Sin( angle ) * xx +
												 Math.Cos( angle ) * yy
										  )
						 );
		}
	}



	/// <summary>
	/// Like rotate, but the angle is in degrees, and the result is shifted so its minimum
	/// bounding-box corner matches the one before rotation. The shape turns in place without
	/// drifting toward negative coordinates.
	/// </summary>
	public static void rotateLimitInitPos( System.Drawing.Point[] points,  System.Drawing.Point origin, double angle )
	{
		System.Drawing.Point	minBB1, minBB2;

		minBB1 = MinBoundingBoxPoint( points );


		angle = angle/180.0 * Math.PI;

		for( int j=0; j<points.Length; j++ )
		{
			double	xx, yy;


			xx = points[j].X - origin.X;
			yy = points[j].Y - origin.Y;


			points[j].X = (int)Math.Round( origin.X +	(	Math.Cos( angle ) * xx
															   - (Math.Sin( angle ) * yy )
															)
									   );

			points[j].Y = (int)Math.Round( origin.Y + ( Math.Sin( angle ) * xx +
		  												 Math.Cos( angle ) * yy
														)
						  );
		}


		minBB2 = MinBoundingBoxPoint( points );


		// Example: min corner (0,0) before rotation and (-7,2) after means every point is moved by
		// (+7,−2).
		for( int j=0; j<points.Length; j++ )
		{
			int		diffX, diffY;


			diffX = points[j].X - minBB2.X;
			points[j].X = minBB1.X + diffX;

			diffY = points[j].Y - minBB2.Y;
			points[j].Y = minBB1.Y + diffY;
		}

	}




	/// <summary>
	/// An empty array yields (int.MaxValue, int.MaxValue).
	/// </summary>
	public static System.Drawing.Point MinBoundingBoxPoint( System.Drawing.Point[] points )
	{
		int	x = int.MaxValue;
		int y = int.MaxValue;

		for( int j=0; j<points.Length; j++ )
		{

			x = ( points[j].X < x ) ? points[j].X : x;
			y = ( points[j].Y < y ) ? points[j].Y : y;
		}


		return new System.Drawing.Point( x, y );
	}







	public static System.Drawing.Point MaxBoundingBoxPoint( System.Drawing.Point[] points )
	{
		int	x = int.MinValue;
		int y = int.MinValue;

		for( int j=0; j<points.Length; j++ )
		{

			x = ( points[j].X > x ) ? points[j].X : x;
			y = ( points[j].Y > y ) ? points[j].Y : y;
		}


		return new System.Drawing.Point( x, y );
	}






	/// <summary>
	/// Width and height are max minus min. Example: X from 2 to 5 gives width 3, while
	/// BoundingBoxDim gives 4.
	/// </summary>
	public static System.Drawing.Rectangle	BoundingBox( System.Drawing.Point[] points )
	{
		System.Drawing.Rectangle	boundingBox;

		System.Drawing.Point		min = MinBoundingBoxPoint( points );

		System.Drawing.Point		max = MaxBoundingBoxPoint( points );


		boundingBox = new System.Drawing.Rectangle( min.X, min.Y, max.X - min.X, max.Y - min.Y );

		return boundingBox;
	}







	/// <summary>
	/// Inclusive pixel extent, max − min + 1 on each axis, written as max + (1 − min).
	/// </summary>
	public static System.Drawing.Size BoundingBoxDim( System.Drawing.Point[] points )
	{
		System.Drawing.Size	size;

		int			dy, dx;

		System.Drawing.Point	min = MinBoundingBoxPoint( points );
		System.Drawing.Point	max = MaxBoundingBoxPoint( points );

		dy = 1 - min.Y;
		dx = 1 - min.X;

		size = new System.Drawing.Size(max.X + dx, max.Y + dy );


		return size;
	}







}
