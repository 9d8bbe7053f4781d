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

		public PCBLine(float[] elementData) : base()
		{
			startPoint = new PointF((float)(elementData[0] / 1000), (float)(elementData[1] / 1000));
			endPoint = new PointF((float)(elementData[2] / 1000), (float)(elementData[3] / 1000));
			penWidth = (float)(elementData[4] / 1000);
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
				startDrawPoint.X = (float)(boardSize.Width - startPoint.X);
			} else {
				startDrawPoint.X = (float)startPoint.X;
			}
			startDrawPoint.Y = (float)(boardSize.Height - startPoint.Y);

			PointF drawEndPoint = new PointF();
			if (m_view == PCBView.FromBottom) {
				drawEndPoint.X = (float)(boardSize.Width - endPoint.X - startDrawPoint.X);
			} else {
				drawEndPoint.X = (float)(endPoint.X - startDrawPoint.X);
			}
			drawEndPoint.Y = (float)(boardSize.Height - endPoint.Y - startDrawPoint.Y);

			float dpiX = g.DpiX;
			float dpiY = g.DpiY;

			float xPoint = (float)((startDrawPoint.X * m_zoomSize + m_printOffset.X) * dpiX);
			float yPoint = (float)((startDrawPoint.Y * m_zoomSize + m_printOffset.Y) * dpiY);
			float xDrawEnd = (float)(drawEndPoint.X * m_zoomSize * dpiX);
			float yDrawEnd = (float)(drawEndPoint.Y * m_zoomSize * dpiY);

			Pen linePen = new Pen(elementColor, (float)(penWidth * dpiX * m_zoomSize));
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
