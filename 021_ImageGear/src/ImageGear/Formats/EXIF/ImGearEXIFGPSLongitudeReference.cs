namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF GPS longitude reference enum
	/// </summary>
	public enum ImGearEXIFGPSLongitudeReference
	{
		/// <summary>
		/// Stored as 0 and 1 here; in EXIF the tag holds the letter 'E' or 'W'.
		/// </summary>
		East = 0,
		West = 1
	}
}
