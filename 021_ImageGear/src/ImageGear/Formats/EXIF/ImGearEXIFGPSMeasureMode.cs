namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF GPS measure mode enum
	/// </summary>
	public enum ImGearEXIFGPSMeasureMode
	{
		/// <summary>
		/// Stored as 0 and 1 here; in EXIF the tag holds the character '2' or '3'.
		/// </summary>
		Mode2D = 0,
		Mode3D = 1
	}
}
