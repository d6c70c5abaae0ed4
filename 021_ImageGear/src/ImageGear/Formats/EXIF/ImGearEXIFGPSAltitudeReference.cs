namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF GPS altitude reference enum
	/// </summary>
	public enum ImGearEXIFGPSAltitudeReference
	{
		/// <summary>
		/// Values 0 and 1 map to above and below sea level in the EXIF GPSAltitudeRef tag.
		/// </summary>
		SeaLevel          = 0,
		SeaLevelReference = 1
	}
}
