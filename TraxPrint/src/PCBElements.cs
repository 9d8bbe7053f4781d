using System.Drawing;

namespace TraxPrint
{
	/// <summary>
	/// PCB Element Class
	/// </summary>
	/// <remarks>
	/// This is the base class for the Element types. You cannot
	/// Instantiate this class, but it defines the default properties
	/// of all the derived classes.  Add new variables and structures 
	/// to a derived class as is neede.
	/// </remarks>
	public abstract class PCBElements
	{
		/// <summary>
		/// The starting point of the PCBElement
		/// </summary>
		/// <remarks>
		/// This the relative starting draw point of the element.
		/// It equals the first point in the ElementString array.
		/// </remarks>
		protected PointF startPoint;

		/// <summary>
		/// Allowable Drawing Area X,Y of PCBElement
		/// </summary>
		/// <remarks>
		/// This the Draw drawing area of the element.
		/// </remarks>
		protected PointF startDrawPoint;

		/// <summary>
		/// Holds the layer of the PCBElement
		/// </summary>
		protected PCBLayers layer;

		/// <summary>
		/// The PCBElement's Line or Trace Pen Width
		/// </summary>
		protected float penWidth;

		/// <summary>
		/// PCBElement Element Color
		/// </summary>
		/// <remarks>
		/// This color is assigned from the layer attribute
		/// of the PCBElement. Change this value to modify
		/// the color of the PCBElement when printing or displaying
		/// to the monitor.  When changing the color of the 
		/// element to other than the layer color, please 
		/// prefix the property with an "*";
		/// </remarks>
		protected Color elementColor;
		
		/// <summary>
		/// PCBElement Drill Color
		/// </summary>
		/// <remarks>
		/// This color is the from the drill color defined in 
		/// the LayerColor struct.
		/// </remarks>
		protected Color holeColor;
		
		/// <summary>
		/// Printer/Monitor Color Mode
		/// </summary>
		/// <remarks>
		/// This attribute controls how the board is displayed
		/// on the monitor and to the printer.
		/// </remarks>
		protected PCBOutputMode m_colorMode;

		/// <summary>
		/// The Magnitude of the printer image
		/// </summary>
		/// <remarks>
		/// This is the number that is multiplied by the x-coordinate 
		/// and y-coordinate of an element
		/// </remarks>
		protected float m_zoomSize;

		/// <summary>
		/// PCB Printer View Direction
		/// </summary>
		/// <remarks>
		/// This attributes directs how the printed image is displayed.
		/// Either the image is viewed from the Top or the Bottom.
		/// </remarks>
		protected PCBView m_view;

		/// <summary>
		/// Pan in inches, added after zoom and before the DPI scale. For x 1, zoom 2, offset 0.5
		/// and DPI 100, the device x is (1*2 + 0.5) * 100 = 250.
		/// </summary>
		protected PointF m_printOffset;

		/// <summary>
		/// The layer being drawn, set by PCBList before each DrawElement. It can differ from the
		/// element's own Layer: a MultiLayer pad drawn for the ground plane sees GroundPlane here,
		/// and pads use it to decide whether to draw relief rings.
		/// </summary>
		protected PCBLayers m_currentLayer;

		/// <summary>
		/// Draws a Board element
		/// </summary>
		/// <remarks>
		/// This method is an abstract method
		/// This method must be overloaded in a derived class in order to draw
		/// the individual PCBElements.  This abstract method will be called for
		/// each element in the array.
		/// </remarks>
		/// <param name="g">
		/// Current graphics context
		/// </param>
		/// <param name="boardSize">
		/// Size of the Printed Circuit Board that is being drawn
		/// </param>
		public abstract void DrawElement(Graphics g, SizeF boardSize);

		/// <summary>
		/// Get the layer of the PCBElement
		/// </summary>
		public PCBLayers Layer
		{
			get 
			{
				return layer;
			}
		}

		public PCBLayers CurrentLayer
		{
			get
			{
				return m_currentLayer;
			}
			set
			{
				m_currentLayer = value;
			}
		}

		/// <summary>
		/// Get Set the Printer/Monitor Color Mode
		/// </summary>
		/// <remarks>
		/// This attribute controls how the color of how the board
		/// is displayed/printed.  It the mode is Positive, the board
		/// is displayed to the monitor or printed in Black and White.
		/// The choices for the 'ColorMode' is the 'PCBOutputModes'
		/// enumeration.
		/// </remarks>
		public PCBOutputMode ColorMode
		{
			get
			{
				return m_colorMode;
			}
			set
			{
				m_colorMode = value;
				// Colors are recomputed on every assignment, even for the same mode. ColorMode
				// must therefore be set after the layer is known and before DrawElement.
				setDrawColor();
			}
		}

		/// <summary>
		/// Gets the Zoom Size of the Printer or Viewer
		/// </summary>
		/// <remarks>
		/// This value is multiplied to x-coordinate
		/// and y-coordinate to determine the size of the image
		/// when printed or Shown on the monitor.
		/// </remarks>
		public float Zoom
		{
			get
			{
				return m_zoomSize;
			}
			set
			{
				// Not checked. A zoom of 0 collapses every element onto the print offset.
				m_zoomSize = value;
			}
		}

		/// <summary>
		/// Get Set The View Direction for the Top or Bottom layer
		/// </summary>
		/// <remarks>
		/// This attribute controls is fixed in when the printer
		/// or monitor displays the image.  If you want to 'pan' the
		/// image, use the 'PrintOffset' public property
		/// call.
		/// </remarks>
		public PCBView ViewFrom
		{
			set
			{
				m_view = value;
			}
			get
			{
				return m_view;
			}
		}

		public PointF PrintOffset
		{
			set
			{
				m_printOffset = value;
			}
			get
			{
				return m_printOffset;
			}
		}

		/// <summary>
		/// Set the color of the Element
		/// </summary>
		/// <remarks>
		/// This method sets the color of the element
		/// based on the Layer property of the element.
		/// </remarks>
		protected void setDrawColor()
		{
			// A mode outside the enum falls to default and keeps the previous colors.
			switch (m_colorMode ) 
			{
				case  PCBOutputMode.Color :
					// The layer value is used as a LayerColor index, up to 13 for MultiLayer. The
					// hole color is always entry 12, whatever the layer.
					elementColor = LayerColor.GetLayerColor((int) layer);
					holeColor = LayerColor.GetLayerColor(12);
					break;
				case  PCBOutputMode.Positive :
					elementColor = Color.Black;
					holeColor =  Color.White;
					break;
				case  PCBOutputMode.Negative :
					elementColor =  Color.White;
					holeColor =  Color.Black;
					break;
				case  PCBOutputMode.Grayed :
					// This light grey is what the check plot draws the background layer in.
					elementColor =  Color.FromArgb(208,208,208);
					holeColor =  Color.White;
					break;
				default :
					break;
			}
		}
	}
}
