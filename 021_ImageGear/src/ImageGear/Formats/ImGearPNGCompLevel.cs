namespace ImageGear.Formats
{
	/// <summary>
	/// PNG compression level enum
	/// </summary>
	public enum ImGearPNGCompLevel
	{
		/// <summary>
		/// These values follow the zlib scale of 0 (no compression, fastest) to 9 (smallest output,
		/// slowest); any integer in between is also meaningful.
		/// </summary>
		MIN_COMPRESSION 	= 0,
		DEFAULT_COMPRESSION = 6,
		MAX_COMPRESSION 	= 9
	}
}
