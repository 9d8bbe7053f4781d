using System.Drawing;

namespace TraxPrint
{
	/// <summary>
	/// Layer Color Assigmnents
	/// </summary>
	/// <remarks>
	/// This struct sets he layer colors of the PCB Elements
	/// </remarks>
	public struct LayerColor 
	{
		/// <summary>
		/// Variable holding the layer colors
		/// </summary>
		private static Color[] layerColors = new Color[14]
					  {Color.Red,    Color.DarkBlue, Color.DarkGreen,   Color.DarkCyan,   Color.DarkGray,
					   Color.Blue,   Color.Yellow,   Color.Magenta,     Color.Green, Color.Cyan,
					   Color.SaddleBrown, Color.DarkMagenta, Color.DarkGray, Color.DarkRed};

		/// <summary>
		/// Get a layer assigned layer color
		/// </summary>
		/// <remarks>
		/// Get the layer assigned color from the color array created
		/// </remarks>
		public static Color GetLayerColor(int idx)
		{
			// Valid idx is 0 to 13; any other value throws IndexOutOfRangeException.
			return layerColors[idx];
		}
	}
}
