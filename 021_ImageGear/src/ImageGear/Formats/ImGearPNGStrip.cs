namespace ImageGear.Formats
{
	/// <summary>
	/// PNG data strip enum
	/// </summary>
	public enum ImGearPNGStrip
	{
		/// <summary>
		/// Selects whether strips are cut by a fixed number of rows or by a fixed buffer size.
		/// </summary>
		STRIP_FIXED_COUNT 	= 0,
		STRIP_FIXED_BUFFER	= 1
	}

}
