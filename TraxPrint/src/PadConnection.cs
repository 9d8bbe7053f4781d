namespace TraxPrint
{
	/// <summary>
	/// Plane Connection of a Pad
	/// </summary>
	/// <remarks>
	/// The values Autotrax writes in the connection field of a pad record.
	/// </remarks>
	public enum PadConnection
	{
		/// <summary>
		/// The values are the numbers stored in the file, so keep them as they are.
		/// </summary>
		None = 1,
		ReliefToGround = 2,
		ReliefToPower = 4
	}
}
