using System;

namespace TraxPrint
{
	/// <summary>
	/// Layer Name 
	/// </summary>
	/// <remarks>
	/// This struct contains the Alias and string names of the 
	/// Printed Circuit Board (PCB) Layers.
	/// </remarks>
	public struct LayerNames
	{
		/// <summary>
		/// Array Containing the names of the PCB layers
		/// </summary>
		private static string[] layerNames =  new string[13] 
			  {"最高的层", "Mid 1", "Mid 2", "Mid 3", "Mid 4", 
				  "最后的层", "最高覆盖", "最后覆盖", "Ground Plane", "Power Plane",
				  "Board", "保持", "检查谋划"};

		/// <summary>
		/// Method to access the Layer Name Array
		/// </summary>
		/// <param name="idx">
		/// Array Index of a PCB layer name
		/// </param>
		/// <returns>
		/// The Name of a specific PCB layer
		/// </returns>
		public static string GetLayerName(int idx)
		{
			// Valid idx is 0 to 12, in the order MainFrm uses as layer values, with 12 for the
			// check plot. Any other value throws IndexOutOfRangeException.
			return layerNames[idx];
		}
	}
}
