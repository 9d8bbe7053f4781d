/*
 * Draws a pad in up to three steps: an optional clearance ring with cross spokes on power or
 * ground planes, then the pad shape, then the drill hole. For each step g is translated to the
 * shape's top-left corner in pixels. The steps must stay in this order because each one paints
 * over the last: the pad covers the middle of the clearance, and the hole covers the middle of the
 * pad.
 */
using System;
using System.Drawing;

namespace TraxPrint
{
	/// <summary>
	/// Reprezentacja padów na płytce PCB
	/// </summary>
	public class PCBPad : PCBElements, IDisposable
	{
		float width, height;
		float relief_Width, relief_Height;
		short padShape;
		float holeSize;
		PadConnection padConnection;

		/// <summary>
		/// elementData: [0],[1] centre, [2],[3] size, [4] shape code, [5] hole diameter, [6]
		/// connection type, [7] layer counted from 1, except 13, which maps straight to MultiLayer.
		/// </summary>
		public PCBPad(float[] elementData) : base()
		{
			width = elementData[2] / 1000;
			height = elementData[3] / 1000;
			startPoint = new PointF(elementData[0] / 1000, elementData[1] / 1000);
			padShape = Convert.ToInt16(elementData[4]);
			holeSize = elementData[5] / 1000;

			// The relief outline is 0.016 inch larger than the pad, leaving a 0.008 inch ring on
			// each side; e.g. a 0.06 pad gets a 0.076 outline.
			relief_Width = width + 0.016f;
			relief_Height = height + 0.016f;

			padConnection = (PadConnection)Convert.ToInt32(elementData[6]);

			if (elementData[7] == 13) {
				layer = PCBLayers.MultiLayer;
			} else {
				layer = (PCBLayers)(Convert.ToInt32(elementData[7]) - 1);
			}
			setDrawColor();
		}

		/// <summary>
		/// Rysowanie pada na podanym obiekcie Graphics
		/// </summary>
		/// <param name="g">Obiekt na którym ma być rysowanie</param>
		/// <param name="boardSize">Wielkość płytki do naniesienia padów</param>
		public override void DrawElement(Graphics g, SizeF boardSize)
		{
			float dpiX = g.DpiX;
			float dpiY = g.DpiY;

			//Obliczenie i rysowanie pierścieni izolujących
			if ((padConnection == PadConnection.ReliefToGround || padConnection == PadConnection.None) && m_currentLayer == PCBLayers.GroundPlane ||
				(padConnection == PadConnection.ReliefToPower || padConnection == PadConnection.None) && m_currentLayer == PCBLayers.PowerPlane) {

				// Reached only on the matching plane: ReliefToGround or None on GroundPlane,
				// ReliefToPower or None on PowerPlane.
				if (m_view == PCBView.FromBottom) {
					startDrawPoint.X = boardSize.Width - (startPoint.X + relief_Width / 2);
				} else {
					startDrawPoint.X = startPoint.X - relief_Width / 2;
				}
				startDrawPoint.Y = boardSize.Height - (startPoint.Y + relief_Height / 2);

				float reliefX = (startDrawPoint.X * m_zoomSize + m_printOffset.X) * dpiX;
				float reliefY = (startDrawPoint.Y * m_zoomSize + m_printOffset.Y) * dpiY;

				float reliefWidth = relief_Width * m_zoomSize * dpiX;
				float reliefHeight = relief_Height * m_zoomSize * dpiY;

				g.TranslateTransform(reliefX, reliefY);
					// The enlarged shape is filled with holeColor as clearance. For a relief
					// connection, two spokes of width max(width, height) / 4 in elementColor cross
					// its centre, so after the pad is drawn on top the ring is left as four arcs
					// separated by the spokes.
					drawPad(g, holeColor, reliefWidth, reliefHeight);
					if (padConnection != PadConnection.None) {
						Pen connectPen = new Pen(elementColor, Math.Max(width, height) / 4 * m_zoomSize * dpiX);
						g.DrawLine(connectPen, reliefWidth / 2, 0, reliefWidth / 2, reliefHeight);
						g.DrawLine(connectPen, 0, reliefHeight / 2, reliefWidth, reliefHeight / 2);
					}
				g.ResetTransform();
			}

			//Obliczenie pozycji i rysowanie pada
			if (m_view == PCBView.FromBottom) {
				startDrawPoint.X = boardSize.Width - (startPoint.X + width / 2);
			} else {
				startDrawPoint.X = startPoint.X - width / 2;
			}
			startDrawPoint.Y = boardSize.Height - (startPoint.Y + height / 2);

			float xPoint = (startDrawPoint.X * m_zoomSize + m_printOffset.X) * dpiX;
			float yPoint = (startDrawPoint.Y * m_zoomSize + m_printOffset.Y) * dpiY;

			float fWidth = width * m_zoomSize * dpiX;
			float fHeight = height * m_zoomSize * dpiY;

			g.TranslateTransform(xPoint, yPoint);
				drawPad(g, elementColor, fWidth, fHeight);
			g.ResetTransform();

			//Obliczenie pozycji i rysowanie otworu
			if (holeSize > 0) {
				// A holeColor circle centred on the pad, drawn only when hole size is above 0.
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
					g.FillEllipse(new SolidBrush(holeColor), 0, 0, fHoleSize, fHoleSize);

				g.ResetTransform();
			}
		}

		/// <summary>
		/// Rysowanie pada o wybranym kształcie i kolorze
		/// </summary>
		private void drawPad(Graphics g, Color color, float width, float height)
		{
			GraphicsEx.RoundRectangle roundRect = null;
			GraphicsEx.Octagon octagon = null;

			// Shape codes: 1 ellipse, 2 rectangle, 3 octagon, 4 rounded rectangle with corner
			// radius half the shorter side, and any other code falls back to an ellipse; width and
			// height here are the pixel-size parameters, not the fields.
			switch (padShape) {
				case 1:
					g.FillEllipse(new SolidBrush(color), 0, 0, width, height);
					break;
				case 2:
					g.FillRectangle(new SolidBrush(color), 0, 0, width, height);
					break;
				case 3:
					octagon = new GraphicsEx.Octagon(g);
					octagon.FillOctagon(new SolidBrush(color), 0, 0, width, height);
					octagon.Dispose();
					break;
				case 4:
					roundRect = new GraphicsEx.RoundRectangle(g);
					roundRect.FillRoundRectangle(new SolidBrush(color), 0, 0, width, height, Math.Min(width / 2, height / 2));
					roundRect.Dispose();
					break;
				default:
					g.FillEllipse(new SolidBrush(color), 0, 0, width, height);
					break;
			}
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
