/*
 * Draws a straight track between two points, converting from thousandths of an inch to pixels and
 * flipping Y, plus X for a bottom view, against the board size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TraxPrint
{
	/// <summary>
	/// Reprezentacja linii na płytce PCB
	/// </summary>
	public class PCBLine : PCBElements, IDisposable
	{
		private PointF endPoint;

		/// <summary>
		/// elementData: [0],[1] start, [2],[3] end, [4] pen width, [5] layer counted from 1.
		/// </summary>
		public PCBLine(float[] elementData) : base()
		{
			startPoint = new PointF(elementData[0] / 1000, elementData[1] / 1000);
			endPoint = new PointF(elementData[2] / 1000, elementData[3] / 1000);
			penWidth = elementData[4] / 1000;
			layer = (PCBLayers)(Convert.ToInt32(elementData[5]) - 1);
			setDrawColor();
		}

		/// <summary>
		/// Rysowanie linii na podanym obiekcie Graphics
		/// </summary>
		/// <param name="g">Obiekt na którym ma być rysowanie</param>
		/// <param name="boardSize">Wielkość płytki do naniesienia linii</param>
		public override void DrawElement(Graphics g, SizeF boardSize)
		{
			if (m_view == PCBView.FromBottom) {
				startDrawPoint.X = boardSize.Width - startPoint.X;
			} else {
				startDrawPoint.X = startPoint.X;
			}
			startDrawPoint.Y = boardSize.Height - startPoint.Y;

			// The end is kept relative to the flipped start because drawing happens after
			// translating to the start; e.g. board height 2, start (1, 0.5), end (1.5, 0.5) seen
			// from the top gives start (1, 1.5) and offset (0.5, 0).
			PointF drawEndPoint = new PointF();
			if (m_view == PCBView.FromBottom) {
				drawEndPoint.X = boardSize.Width - endPoint.X - startDrawPoint.X;
			} else {
				drawEndPoint.X = endPoint.X - startDrawPoint.X;
			}
			drawEndPoint.Y = boardSize.Height - endPoint.Y - startDrawPoint.Y;

			float dpiX = g.DpiX;
			float dpiY = g.DpiY;

			float xPoint = (startDrawPoint.X * m_zoomSize + m_printOffset.X) * dpiX;
			float yPoint = (startDrawPoint.Y * m_zoomSize + m_printOffset.Y) * dpiY;
			float xDrawEnd = drawEndPoint.X * m_zoomSize * dpiX;
			float yDrawEnd = drawEndPoint.Y * m_zoomSize * dpiY;

			Pen linePen = new Pen(elementColor, penWidth * dpiX * m_zoomSize);
			// Square caps extend the line by half the pen width past both ends.
			linePen.StartCap = LineCap.Square;
			linePen.EndCap = LineCap.Square;

			g.TranslateTransform(xPoint, yPoint);
				g.DrawLine(linePen, 0, 0, xDrawEnd, yDrawEnd);
			g.ResetTransform();
			linePen.Dispose();
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
