using System;
using System.Drawing;

namespace TraxPrint
{
	/// <summary>
	/// Resprezantacja wypełnienia na płytce PCB
	/// </summary>
	/// <remarks>
	/// <para>np. Copper Fill</para>
	/// </remarks>
	public class PCBFill : PCBElements, IDisposable
	{
		float width, height;

		public PCBFill(float[] elementData) : base()
		{
			startPoint = new PointF(elementData[0] / 1000, elementData[1] / 1000);
			// Width and height come from the two corners. Corners 1000,2000 and 1500,2600 give
			// start 1,2, width 0.5 and height 0.6.
			width = (elementData[2] - elementData[0]) / 1000;
			height = (elementData[3] - elementData[1]) / 1000;
			layer = (PCBLayers)(Convert.ToInt32(elementData[4]) - 1);
			setDrawColor();
		}

		/// <summary>
		/// Rysowanie wypełnienia na podanym obiekcie Graphics
		/// </summary>
		/// <param name="g">Obiekt na którym ma być rysowanie</param>
		/// <param name="boardSize">Wielkość płytki do naniesienia wypełnienia</param>
		public override void DrawElement(Graphics g, SizeF boardSize)
		{
			if (m_view == PCBView.FromBottom) {
				// Mirrored from the bottom, the fill's right edge becomes its left.
				startDrawPoint.X = boardSize.Width - startPoint.X - width;
			} else {
				startDrawPoint.X = startPoint.X;
			}
			// The top edge in page terms is the board height minus the fill's upper edge.
			startDrawPoint.Y = boardSize.Height - startPoint.Y - height;

			float dpiX = g.DpiX;
			float dpiY = g.DpiY;

			float xPoint = (startDrawPoint.X * m_zoomSize + m_printOffset.X) * dpiX;
			float yPoint = (startDrawPoint.Y * m_zoomSize + m_printOffset.Y) * dpiY;
			float fWidth = width * m_zoomSize * dpiX;
			float fHeight = height * m_zoomSize * dpiY;

			g.TranslateTransform(xPoint, yPoint);
			g.FillRectangle(new SolidBrush(elementColor), 0, 0, fWidth, fHeight);

			g.ResetTransform();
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
