namespace TraxPrint
{
	/// <summary>
	/// PCB Layers
	/// </summary>
	/// <remarks>
	/// The Autotrax layer number of an element less one
	/// (the layer numbers of the file start at 1), and the
	/// MultiLayer of the pads and vias that go through the board.
	/// </remarks>
	public enum PCBLayers
	{
		TopLayer = 0,
		/// <summary>
		/// Values are the file layer number less one. Numbers between the named ones have no name.
		/// </summary>
		BottomLayer = 5,
		TopOverlay = 6,
		BottomOverlay = 7,
		GroundPlane = 8,
		PowerPlane = 9,
		/// <summary>
		/// 13 is also the last index of PCBFile.activeLayers.
		/// </summary>
		MultiLayer = 13
	}
}
