namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF gain control enum
	/// </summary>
	public enum ImGearEXIFGainControl
	{
		/// <summary>
		/// Numbers match the EXIF GainControl tag.
		/// </summary>
		None         = 0,
		LowGainUp    = 1,
		HighGainUp   = 2,
		LowGainDown  = 3,
		HighGainDown = 4
	}
}
