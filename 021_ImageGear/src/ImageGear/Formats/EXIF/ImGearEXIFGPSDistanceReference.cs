namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF GPS distance reference enum
	/// </summary>
	public enum ImGearEXIFGPSDistanceReference
	{
		/// <summary>
		/// Stored as 0..2 here; in EXIF the tag holds the letter 'K', 'M' or 'N'.
		/// </summary>
		Kilometers = 0,
		Miles      = 1,
		Knots      = 2
	}
}
