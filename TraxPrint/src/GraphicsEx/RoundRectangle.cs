using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GraphicsEx
{
	/// <summary>
	/// Rounded Rectangle Creation Class
	/// </summary>
	/// <remarks>
	/// This Class will fill a Rectangle
	/// whose corners are rounded by a radius.
	/// </remarks>
	public class RoundRectangle:IDisposable
	{
		/// <summary>
		/// Owned by the caller; this class never disposes it.
		/// </summary>
		Graphics m_Graphics;

		/// <summary>
		/// Constructor for the RoundRectangle Class
		/// </summary>
		/// <param name="g">Current Graphics Context</param>
		public RoundRectangle(Graphics g)
		{
			//Save the Graphics Context
			m_Graphics = g;
		}

		/// <summary>
		/// Fill a Rounded Rectangle using a Brush and float varables.
		/// </summary>
		/// <param name="brush">Color Brush</param>
		/// <param name="x">Top Left X coordinate</param>
		/// <param name="y">Top Left y coordinate</param>
		/// <param name="width">Rectangle Width</param>
		/// <param name="height">Rectangle Height</param>
		/// <param name="radius">Radius of the corners</param>
		public void FillRoundRectangle(Brush brush, float x, float y , float width, float height, float radius)
		{
			// Each corner arc lies in a square whose side is twice the radius. A radius of 5 gives
			// 10 by 10 corner squares.
			float diameter = radius * 2;

			//one quarter circle a corner, joined by the sides
			GraphicsPath path = new GraphicsPath();
			// Start angles 180, 270, 0 and 90, each sweeping 90°, trace the corners clockwise from
			// the top left. The path joins consecutive arcs with straight lines, which make the
			// top, right and bottom sides.
			path.AddArc(x, y, diameter, diameter, 180, 90);
			path.AddArc(x + width - diameter, y, diameter, diameter, 270, 90);
			path.AddArc(x + width - diameter, y + height - diameter, diameter, diameter, 0, 90);
			path.AddArc(x, y + height - diameter, diameter, diameter, 90, 90);
			// Closing the figure draws the left side, from the last arc back to the first.
			path.CloseFigure();

			m_Graphics.FillPath(brush, path);
			path.Dispose();
		}

		/// <summary>
		/// Dispose of the class: each fill releases its own path.
		/// </summary>
		public void Dispose()
		{
			// Nothing to release: each fill disposes its own path, and the Graphics is the
			// caller's.
			GC.SuppressFinalize(this);
		}
	}
}
