using System;
using System.Drawing;

namespace GraphicsEx
{
	/// <summary>
	/// Octagon (naja) Creation Class
	/// </summary>
	/// <remarks>
	/// This Class will draw an Octagon with the
	/// Same height and width. The Orientation will
	/// Always be "X" so the width does not have to
	/// Be specificed.
	/// </remarks>
	public class Octagon:IDisposable
	{
		/// <summary>
		/// Rebuilt by every draw call, so it holds only the points of the last octagon drawn by
		/// this instance.
		/// </summary>
		PointF[] OctagonPoints;
		/// <summary>
		/// Owned by the caller and never disposed here. Every draw call uses it, so it must be set
		/// and still valid.
		/// </summary>
		Graphics m_Graphics;

		/// <summary>
		/// Get an Octagon's Polygon Points
		/// </summary>
		/// <param name="x">X upper corner of the Rectangle</param>
		/// <param name="y">Y upper corner of the Rectangle</param>
		/// <param name="width">Width of the Rectangle</param>
		/// <param name="height">Height of the Rectangle</param>
		/// <remarks>
		/// The width and the height must be the same to fluidly
		/// create the octagon shape.  If there different an oval is created.
		/// </remarks>
		private void GetPolygonPoints(float x, float y, float width, float height)
		{
			//create the polygon points of the octagon
			OctagonPoints = new PointF[8];

			//seek the Octagon points
			PointF TopRightLow = new PointF(x + width * 0.2929f, y);
			// The cut at each corner is 1 - √2/2 ≈ 0.2929 of the side, and the far point is at
			// √2/2 ≈ 0.7071. This makes all eight edges equal when width equals height. For a 100
			// by 100 square the points sit at 29.29 and 70.71, so the straight edges are 41.42
			// long and the diagonal ones 29.29 × √2 ≈ 41.42.
			OctagonPoints[0] = TopRightLow;

			// Array order is drawing order: clockwise in screen coordinates from the top edge,
			// then the right, bottom and left. The polygon calls join the points in this order and
			// close the last to the first.
			PointF TopRightHigh = new PointF(x + width * 0.7071f, y);
			OctagonPoints[1] = TopRightHigh;

			PointF RightTopLow = new PointF(x + width, y + height * 0.2929f);
			OctagonPoints[2] = RightTopLow;

			PointF RightTopHigh = new PointF(x+width, y + height * 0.7071f);
			OctagonPoints[3] = RightTopHigh;

			PointF BottomRightHigh = new PointF(x + width * 0.7071f, 
				y+height);
			OctagonPoints[4] = BottomRightHigh;

			PointF BottomRightLow = new PointF(x + width * 0.2929f, y+height);
			OctagonPoints[5] = BottomRightLow;

			PointF LeftBottomHigh = new PointF(x , y + height * 0.7071f);
			OctagonPoints[6] = LeftBottomHigh;
			
			PointF LeftBottomLow = new PointF(x , y + height * 0.2929f);
			OctagonPoints[7] = LeftBottomLow;

			return;
		}

		/// <summary>
		/// Constructor for the Octagon Class
		/// </summary>
		/// <param name="g">Current Graphics Context</param>
		public Octagon(Graphics g)
		{
			//Save the Graphics Context
			m_Graphics = g;
		}

		/// <summary>
		/// Release the resources held by the class
		/// </summary>
		private void clean_up()
		{
		}

		/// <summary>
		/// Fill an Octagon using a Brush and a RectangleF
		/// </summary>
		/// <param name="brush">Color Brush</param>
		/// <param name="rectangle">Rectangle size</param>
		public void FillOctagon(Brush brush, RectangleF rectangle)
		{
			//get the points of the polygon
			GetPolygonPoints(rectangle.X, rectangle.Y , rectangle.Width, rectangle.Height);
			
			//draw the polygon with the fill method
			m_Graphics.FillPolygon(brush, OctagonPoints);

			return;
		}

		/// <summary>
		/// Fill an Octagon using a Brush and a Rectangle
		/// </summary>
		/// <param name="brush">Color Brush</param>
		/// <param name="rectangle">Rectangle size</param>
		public void FillOctagon(Brush brush, Rectangle rectangle)
		{
			float x, y, width, height;
			//convert the values to floats
			x = System.Convert.ToSingle(rectangle.X);
			y = System.Convert.ToSingle(rectangle.Y);
			width = System.Convert.ToSingle(rectangle.Width);
			height = System.Convert.ToSingle(rectangle.Height);
			
			//get the points of the polygon
			GetPolygonPoints(x, y , width, height);

			//draw the polygon with the fill method
			m_Graphics.FillPolygon(brush, OctagonPoints);

			return;
		}

		/// <summary>
		/// Fill an Octagon using a Brush and float varables.
		/// </summary>
		/// <param name="brush">Color Brush</param>
		/// <param name="x">Top Left X coordinate</param>
		/// <param name="y">Top Left y coordinate</param>
		/// <param name="width">Rectangle Width</param>
		/// <param name="height">Rectangle Height</param>
		public void FillOctagon(Brush brush, float x, float y , float width, float height)
		{
			GetPolygonPoints(x, y , width, height);
			m_Graphics.FillPolygon(brush, OctagonPoints);
		}

		/// <summary>
		/// Fill an Octagon using a Brush and int varables.
		/// </summary>
		/// <param name="brush">Color Brush</param>
		/// <param name="x">Top Left X coordinate</param>
		/// <param name="y">Top Left y coordinate</param>
		/// <param name="width">Rectangle Width</param>
		/// <param name="height">Rectangle Height</param>
		public void FillOctagon(Brush brush, int x, int y , int width, int height)
		{
			float locX, locY, locWidth, locHeight;
			
			//convert to floating point 
			locX = System.Convert.ToSingle(x);
			locY = System.Convert.ToSingle(y);
			locWidth = System.Convert.ToSingle(width);
			locHeight = System.Convert.ToSingle(height);

			GetPolygonPoints(locX, locY , locWidth, locHeight);
			m_Graphics.FillPolygon(brush, OctagonPoints);
		}
		 
		/// <summary>
		/// Draw an Octagon using a Pen and a RectangleF
		/// </summary>
		/// <param name="pen">Pen</param>
		/// <param name="rectangle">Rectangle size</param>
		public void DrawOctagon(Pen pen, RectangleF rectangle)
		{
			GetPolygonPoints(rectangle.X, rectangle.Y , rectangle.Width, rectangle.Height);
			m_Graphics.DrawPolygon(pen, OctagonPoints);
		}
 
		/// <summary>
		/// Draw an Octagon using a Pen and a Rectangle
		/// </summary>
		/// <param name="pen">Pen</param>
		/// <param name="rectangle">Rectangle size</param>
		public void DrawOctagon(Pen pen, Rectangle rectangle)
		{
			// The int fields of Rectangle widen implicitly to float, as the Convert calls do in
			// the FillOctagon overloads.
			GetPolygonPoints(rectangle.X, rectangle.Y , rectangle.Width, rectangle.Height);
			m_Graphics.DrawPolygon(pen, OctagonPoints);
		}
 
		/// <summary>
		/// Draw an Octagon using a Pen and float varables.
		/// </summary>
		/// <param name="pen">Pen</param>
		/// <param name="x">Top Left X coordinate</param>
		/// <param name="y">Top Left y coordinate</param>
		/// <param name="width">Rectangle Width</param>
		/// <param name="height">Rectangle Height</param>
		public void DrawOctagon(Pen pen, float x, float y , float width, float height)
		{
			GetPolygonPoints(x, y , width, height);
			m_Graphics.DrawPolygon(pen, OctagonPoints);
		}

		/// <summary>
		/// Draw an Octagon using a Pen and int varables.
		/// </summary>
		/// <param name="pen">Pen</param>
		/// <param name="x">Top Left X coordinate</param>
		/// <param name="y">Top Left y coordinate</param>
		/// <param name="width">Rectangle Width</param>
		/// <param name="height">Rectangle Height</param>
		public void DrawOctagon(Pen pen, int x, int y , int width, int height)
		{
			GetPolygonPoints(x, y , width, height);
			m_Graphics.DrawPolygon(pen, OctagonPoints);
		}
		#region IDisposable Support

		/// <summary>
		/// Dispose of all the native resources in the class
		/// </summary>
		/// <param name="disposing">is Disposing</param>
		protected virtual void Dispose(bool disposing)
		{
			// Only the Dispose() path reaches clean_up. The Graphics is the caller's and is left
			// alone.
			if (disposing) 
				clean_up();
		}

		/// <summary>
		/// Clean up all resources and dispose of the class.
		/// </summary>
		public void Dispose()
		{
			// Initiate clean up of managed and unmanaged resources
			Dispose(true);
			// clean up has already happened
			GC.SuppressFinalize(this);  
		}
		#endregion IDisposable Support
	}
}
