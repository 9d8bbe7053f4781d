namespace TraxPrint
{
	/// <summary>
	/// PCB View Direction
	/// </summary>
	/// <remarks>
	/// From the bottom the elements are drawn mirrored.
	/// </remarks>
	public enum PCBView
	{
		FromTop,
		/// <summary>
		/// Mirrors X against the board width; Y is not changed.
		/// </summary>
		FromBottom
	}
}
