/*
 * Draws a via as a filled circle in elementColor with a holeColor circle on top. Both are centred
 * on the via position and converted from thousandths of an inch to pixels the same way as pads.
 */
using System;
using System.Drawing;

namespace TraxPrint
{
	/// <summary>
	/// Reprezentacja wiasów na płytce PCB
	/// </summary>
	public class PCBVia : PCBElements, IDisposable
	{
		float width, height;
		short padShape;
		float holeSize;

		/// <summary>
		/// elementData: [0],[1] centre, [2] diameter, used for both width and height, [3] hole
		/// diameter. The layer is always MultiLayer, so PCBList draws vias on the top, bottom,
		/// power and ground layers.
		/// </summary>
		public PCBVia(float[] elementData) : base()
		{
			width = elementData[2] / 1000;
			height = width;
			startPoint = new PointF(elementData[0] / 1000, elementData[1] / 1000);
			holeSize = elementData[3] / 1000;
			layer = PCBLayers.MultiLayer;
			setDrawColor();
		}

		/// <summary>
		/// Rysowanie wiasu na podanym obiekcie Graphics
		/// </summary>
		/// <param name="g">Obiekt na którym ma być rysowanie</param>
		/// <param name="boardSize">Wielkość płytki do naniesienia wiasów</param>
		public override void DrawElement(Graphics g, SizeF boardSize)
		{
			//Obliczenie pozycji i rysowanie pada
			if (m_view == PCBView.FromBottom) {
				// Top-left of the circle is centre minus half the diameter; from the bottom, board
				// width 4, centre X 1, diameter 0.06 gives 4 - 1.03 = 2.97.
				startDrawPoint.X = boardSize.Width - (startPoint.X + width / 2);
			} else {
				startDrawPoint.X = startPoint.X - width / 2;
			}
			startDrawPoint.Y = boardSize.Height - (startPoint.Y + height / 2);

			float dpiX = g.DpiX;
			float dpiY = g.DpiY;

			float xPoint = (startDrawPoint.X * m_zoomSize + m_printOffset.X) * dpiX;
			float yPoint = (startDrawPoint.Y * m_zoomSize + m_printOffset.Y) * dpiY;

			float fWidth = width * m_zoomSize * dpiX;
			float fHeight = height * m_zoomSize * dpiY;

			g.TranslateTransform(xPoint, yPoint);
				g.FillEllipse(new SolidBrush(elementColor), 0, 0, fWidth, fHeight);
			g.ResetTransform();

			//Obliczenie pozycji i rysowanie otworu
			if (m_view == PCBView.FromBottom) {
				startDrawPoint.X = boardSize.Width - (startPoint.X + holeSize / 2);
			} else {
				startDrawPoint.X = startPoint.X - holeSize / 2;
			}
			startDrawPoint.Y = boardSize.Height - (startPoint.Y + holeSize / 2);

			xPoint = (startDrawPoint.X * m_zoomSize + m_printOffset.X) * dpiX;
			yPoint = (startDrawPoint.Y * m_zoomSize + m_printOffset.Y) * dpiY;
			float fHoleSize = holeSize * dpiY * m_zoomSize;

			g.TranslateTransform(xPoint, yPoint);
				// Drawn after the outer circle so the hole covers its middle.
				g.FillEllipse(new SolidBrush(holeColor), 0, 0, fHoleSize, fHoleSize);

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
