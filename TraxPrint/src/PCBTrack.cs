using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TraxPrint
{
	/// <summary>
	/// PCB Track Class
	/// </summary>
	/// <remarks>
	/// This class is derived from the PCBElements base class.
	/// It contains the all the information and methods for 
	/// the drawing of the PCB Trace/Track.
	/// </remarks>
	public class PCBTrack : PCBElements, IDisposable 
	{
		/// <summary>
		/// X,Y coordinates of the ending of an Element
		/// </summary>
		private PointF endPoint;

		/// <summary>
		/// Constructor that takes an element parameters
		/// </summary>
		/// <remarks>
		/// The constructor will parse the element string passed to it. 
		/// Currently, the graphical items in Element string are a;
		///		StartX, StartY, EndingX, EndingY, penWidth, layer
		/// The constructor will also define the Z Order of the graphics.
		/// </remarks>
		public PCBTrack(float[] elementData)
		{
			m_zoomSize = 1.0f;
			m_colorMode =  PCBOutputMode.Positive;
			m_view =  PCBView.FromTop;
			
			m_printOffset = new PointF(0,0);

			//read the data form the array
			startPoint = new PointF(elementData[0]/1000, 
				elementData[1]/1000);
			endPoint = new PointF(elementData[2]/1000, 
				elementData[3]/1000);
			// Pen width converts to inches like the coordinates.
			penWidth = elementData[4]/1000;

			//the -1 is added to match the C-Language standard of array pointers 
			//starting at "0" versus 1.
			layer = (PCBLayers) (System.Convert.ToInt32(elementData[5]) - 1);
			setDrawColor();
		}

		/// <summary>
		/// Release the resources held by the track
		/// </summary>
		private void clean_up()
		{
		}

		/// <summary>
		/// Draw the PCB Track/Trace
		/// </summary>
		/// <remarks>
		/// This virtual method will read the 'Element' property and 
		/// draw the element to the graphics context.  For the viewer, 
		/// you pass a Graphics context of the viewer window.  For the printer,
		/// you pass a Graphics context of the printer.
		/// </remarks>
		/// <param name="g">
		/// The current Graphics context of the viewer or printer
		/// </param>
		/// <param name="boardSize">
		/// The current size of the board
		/// </param>
		public override void DrawElement (Graphics g,  SizeF boardSize)
		{
			Pen penTool = null;

				//negative offset the y axis to Windows native y axis
				startDrawPoint.X = (m_view ==  PCBView.FromBottom) ? 
					boardSize.Width -  startPoint.X: startPoint.X;
				// Record Y grows upward while GDI+ Y grows downward, so Y is measured down from
				// the board height.
				startDrawPoint.Y = (boardSize.Height -  startPoint.Y);

				//reverse the order of the second point if we are looking at the bottom view

			PointF offsetVector = new PointF();

			// The vector is end minus start, both in drawing coordinates. From the bottom, with
			// start X 0.8, end X 1.2 and board width 2, the line starts at 1.2 and runs -0.4.
			offsetVector.X = (m_view ==  PCBView.FromBottom) ? 
					boardSize.Width -  endPoint.X - startDrawPoint.X: 
					endPoint.X - startDrawPoint.X;

			// Equals start Y minus end Y, since both are flipped.
			offsetVector.Y = (boardSize.Height -  endPoint.Y - startDrawPoint.Y);

				//get the scale factor of the printer (inch --> dpi)
				float scaleX = g.DpiX;
				float scaleY = g.DpiY;

				// Inches to device pixels: zoom scales the board, the offset in inches is added
				// unzoomed, then dpi applies. X 0.5, zoom 1, no offset at 96 dpi gives 48.
				float transX = (startDrawPoint.X * m_zoomSize + m_printOffset.X) * scaleX;
				float transY = (startDrawPoint.Y * m_zoomSize + m_printOffset.Y) * scaleY;

				float inchX = offsetVector.X * m_zoomSize * scaleX;
				float inchY = offsetVector.Y * m_zoomSize  * scaleY;

				//draw the line
				//create the pen tool and scale the pen width
				penTool = new Pen (elementColor, penWidth * scaleX * m_zoomSize);
		
				// Round caps reach half the width past each end, so tracks meeting at a point join
				// without a gap.
				penTool.StartCap = LineCap.Round;
				penTool.EndCap = LineCap.Round;

				// The line is drawn from the translated origin; ResetTransform then drops every
				// transform, the caller's too.
				g.TranslateTransform(transX, transY);
				g.DrawLine(penTool, 0, 0,
						inchX, inchY);

				g.ResetTransform();

				if (penTool != null) 
				{
					penTool.Dispose();
				}

			return;
		}

		#region IDisposable Support

		/// <summary>
		/// Dispose of all the native resources in the class
		/// </summary>
		/// <param name="disposing">is Disposing</param>
		protected virtual void Dispose(bool disposing)
		{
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
