namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF GPS speed reference enum
	/// </summary>
	public enum ImGearEXIFGPSSpeedReference
	{
		/// <summary>
		/// Stored as 0..2 here; in EXIF the tag holds the letter 'K', 'M' or 'N'.
		/// </summary>
		KilometersPerHour = 0,
		MilesPerHour      = 1,
		Knots             = 2
	}
}
