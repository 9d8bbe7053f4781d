/*
 * Draws an arc of a circle on the board. The constructor scales its input numbers from thousandths
 * of an inch, and DrawElement converts them to device pixels by multiplying by zoom and the DPI of
 * g. The part of the circle that is drawn comes from the arc's quadrant code, and the X position
 * is mirrored for a bottom view.
 */
using System;
using System.Drawing;

namespace TraxPrint
{
	/// <summary>
	/// Reprezentacja łuku na płytce PCB
	/// </summary>
	public class PCBArc : PCBElements, IDisposable
	{
		short arc;
		float radius;

		/// <summary>
		/// elementData layout: [0],[1] centre, [2] radius, [3] quadrant code, [4] pen width, [5]
		/// layer counted from 1, so file layer 1 becomes enum value 0; setDrawColor is called only
		/// after layer is set.
		/// </summary>
		public PCBArc(float[] elementData) : base()
		{
			radius = elementData[2] / 1000;
			startPoint = new PointF(elementData[0] / 1000, elementData[1] / 1000);
			arc = Convert.ToInt16(elementData[3]);
			penWidth = elementData[4] / 1000;
			layer = (PCBLayers)(Convert.ToInt32(elementData[5]) - 1);
			setDrawColor();
		}

		/// <summary>
		/// Rysowanie łuku na podanym obiekcie Graphics
		/// </summary>
		/// <param name="g">Obiekt na którym ma być rysowanie</param>
		/// <param name="boardSize">Wielkość płytki do naniesienia łuków</param>
		public override void DrawElement(Graphics g, SizeF boardSize)
		{
			// Top-left of the circle's bounding box is centre minus radius, with Y flipped against
			// board height because screen Y grows downward; from the bottom X is mirrored too,
			// e.g. board width 4, centre X 1, radius 0.5 gives 4 - 1.5 = 2.5.
			if (m_view == PCBView.FromBottom) {
				startDrawPoint.X = boardSize.Width - (startPoint.X + radius);
			} else {
				startDrawPoint.X = startPoint.X - radius;
			}
			startDrawPoint.Y = boardSize.Height - (startPoint.Y + radius);

			float startAngle = 0, sweepAngle = 0;
			float dpiX = g.DpiX;
			float dpiY = g.DpiY;

			bool arcMirrored;

			if (m_view == PCBView.FromBottom) {
				arcMirrored = true;
			} else {
				arcMirrored = false;
			}

			float xPointStart = (startDrawPoint.X * m_zoomSize + m_printOffset.X) * dpiX;
			float yPointStart = (startDrawPoint.Y * m_zoomSize + m_printOffset.Y) * dpiY;
			float xRadius = radius * 2 * m_zoomSize * dpiX;

			// GDI+ angles run clockwise from +X, so code 1 (270 to 360) is the upper-right quarter
			// on screen, 2 the upper-left, 4 the lower-left and 8 the lower-right, and sums such
			// as 3, 6 or 7 draw the union of those quarters; the mirrored view swaps left and
			// right. Codes 5, 10 and any unlisted value leave both angles at 0.
			switch (arc) {
				case 1:
					if (arcMirrored) {
						startAngle = 180;
					} else {
						startAngle = 270;
					}
					sweepAngle = 90;
					break;
				case 2:
					if (arcMirrored) {
						startAngle = 270;
					} else {
						startAngle = 180;
					}
					sweepAngle = 90;
					break;
				case 3:
					startAngle = 180;
					sweepAngle = 180;
					break;
				case 4:
					if (arcMirrored) {
						startAngle = 0;
					} else {
						startAngle = 90;
					}
					sweepAngle = 90;
					break;
				case 5:
					break;
				case 6:
					if (arcMirrored) {
						startAngle = 270;
					} else {
						startAngle = 90;
					}
					sweepAngle = 180;
					break;
				case 7:
					if (arcMirrored) {
						startAngle = 180;
					} else {
						startAngle = 90;
					}
					sweepAngle = 270;
					break;
				case 8:
					if (arcMirrored) {
						startAngle = 90;
					} else {
						startAngle = 0;
					}
					sweepAngle = 90;
					break;
				case 9:
					if (arcMirrored) {
						startAngle = 90;
					} else {
						startAngle = 270;
					}
					sweepAngle = 180;
					break;
				case 10:
					break;
				case 11:
					if (arcMirrored) {
						startAngle = 90;
					} else {
						startAngle = 180;
					}
					sweepAngle = 270;
					break;
				case 12:
					startAngle = 0;
					sweepAngle = 180;
					break;
				case 13:
					if (arcMirrored) {
						startAngle = 0;
					} else {
						startAngle = 270;
					}
					sweepAngle = 270;
					break;
				case 14:
					if (arcMirrored) {
						startAngle = 270;
					} else {
						startAngle = 0;
					}
					sweepAngle = 270;
					break;
				case 15:
					startAngle = 0;
					sweepAngle = 360;
					break;
			}

			Pen arcPen = new Pen(elementColor, penWidth * dpiX * m_zoomSize);

			// The arc box is a square of side xRadius at the translated origin; ResetTransform
			// sets identity, so any transform g held before this call is gone afterwards.
			g.TranslateTransform(xPointStart, yPointStart);
				g.DrawArc(arcPen, 0, 0, xRadius, xRadius, startAngle, sweepAngle);
			g.ResetTransform();
			arcPen.Dispose();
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
