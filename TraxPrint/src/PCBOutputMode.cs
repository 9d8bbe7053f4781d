namespace TraxPrint
{
	/// <summary>
	/// Printer/Monitor Color Mode
	/// </summary>
	/// <remarks>
	/// How setDrawColor colors the elements: in the layer colors,
	/// black on white, white on black or in grey.
	/// </remarks>
	public enum PCBOutputMode
	{
		/// <summary>
		/// Color is 0, the default of a new element's mode. Elements use layer colors until
		/// ColorMode is set.
		/// </summary>
		Color,
		Positive,
		Negative,
		Grayed
	}
}
