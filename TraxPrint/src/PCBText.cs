/*
 * Draws a text label. The constructor stores position, box height, stroke width and a rotation
 * code. DrawElement builds an Arial font sized from the box height, then places the text with a
 * translation, a quarter-turn rotation and a mirror matrix.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TraxPrint
{
	/// <summary>
	/// Reprezentacja tekstu na płytce PCB
	/// </summary>
	public class PCBText : PCBElements, IDisposable
	{
		float textWidth, height;
		float th;
		short rotation;
		string text;

		public PCBText(float[] elementData, string pcbText) : base()
		{
			// Box height is the stored size plus one third, in inches; e.g. 60 gives 80 / 1000 =
			// 0.08. textWidth is kept unscaled and only decides bold.
			height = (elementData[2] + elementData[2] / 3) / 1000;
			startPoint = new PointF(elementData[0] / 1000, elementData[1] / 1000);
			textWidth = elementData[4];
			layer = (PCBLayers)Convert.ToInt32(elementData[5] - 1);
			rotation = Convert.ToInt16(elementData[3]);
			text = pcbText;
		}

		/// <summary>
		/// Rysowanie tekstu na podanym obiekcie Graphics
		/// </summary>
		/// <param name="g">Obiekt na którym ma być rysowanie</param>
		/// <param name="boardSize">Wielkość płytki do naniesienia tekstu</param>
		public override void DrawElement(Graphics g, SizeF boardSize)
		{
			float angle = 0;
			Matrix fontMatrix = null;
			Font font = null;
			short rotationT;

			if (m_view == PCBView.FromBottom) {
				startDrawPoint.X = boardSize.Width - startPoint.X;
			} else {
				startDrawPoint.X = startPoint.X;
			}
			startDrawPoint.Y = boardSize.Height - (startPoint.Y + height);
			rotationT = rotation;

			// From the bottom the flag value 16 is toggled while the low bits keep the
			// quarter-turn count, e.g. rotation 1 becomes 17 and 18 becomes 2.
			if (m_view == PCBView.FromBottom) {
				if (rotation > 15) {
					rotationT = (short)(rotation & 15);
				} else {
					rotationT = (short)(rotation | 16);
				}
			}

			float dpiX = g.DpiX;
			float dpiY = g.DpiY;

			float xPoint = (startDrawPoint.X * m_zoomSize + m_printOffset.X) * dpiX;
			float yPoint = (startDrawPoint.Y * m_zoomSize + m_printOffset.Y) * dpiY;

			float fTextWidth = textWidth * m_zoomSize;
			float fHeight = height * m_zoomSize * dpiY;

			FontStyle textFontStyle;
			// Scaled stroke width above 15 selects bold, e.g. 20 at zoom 1.
			if (fTextWidth > 15) {
				textFontStyle = FontStyle.Bold;
			} else {
				textFontStyle = FontStyle.Regular;
			}

			// Font size in points is height in inches times 72, e.g. 0.08 inch at zoom 1 gives
			// 5.76 pt.
			font = new Font("Arial", height * m_zoomSize * 72, textFontStyle);

			SizeF textSize = g.MeasureString(text, font);

			// Codes 16 to 19 flip the text with fontMatrix, either in X within the measured string
			// width or in Y within fHeight; the xPoint and yPoint shifts move the anchor to make
			// up for the flip and rotation.
			if (rotationT > 15) {
				switch (rotationT - 16) {
					case 0:
						fontMatrix = new Matrix(-1, 0, 0, 1, textSize.Width, 0);
						angle = 0;
						xPoint -= textSize.Width;
						break;
					case 1:
						fontMatrix = new Matrix(1, 0, 0, -1, 0, fHeight);
						angle = 270;
						yPoint += fHeight;
						break;
					case 2:
						fontMatrix = new Matrix(-1, 0, 0, 1, textSize.Width, 0);
						angle = 180;
						xPoint += textSize.Width;
						yPoint += fHeight * 2;
						break;
					case 3:
						fontMatrix = new Matrix(1, 0, 0, -1, 0, fHeight);
						angle = 90;
						yPoint += fHeight;
						break;
				}
			} else {
				fontMatrix = new Matrix(1, 0, 0, 1, 0, 0);
				switch (rotationT) {
					case 0:
						angle = 0;
						break;
					case 1:
						angle = 270;
						xPoint -= fHeight;
						yPoint += fHeight;
						break;
					case 2:
						angle = 180;
						yPoint += fHeight * 2;
						break;
					case 3:
						angle = 90;
						xPoint += fHeight;
						yPoint += fHeight;
						break;
				}
			}

			// Transforms prepend by default, so each text point is first mirrored by fontMatrix,
			// then rotated, then translated to the anchor.
			g.TranslateTransform(xPoint, yPoint);
			g.RotateTransform(angle);
			g.MultiplyTransform(fontMatrix);
				g.DrawString(text, font, new SolidBrush(elementColor), 0, 0);
			g.ResetTransform();
			font.Dispose();
			if (fontMatrix != null) {
				fontMatrix.Dispose();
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
