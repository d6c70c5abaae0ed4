namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF GPS direction reference enum
	/// </summary>
	public enum ImGearEXIFGPSDirectionReference
	{
		/// <summary>
		/// Stored as 0 and 1 here; in EXIF the tag holds the letter 'T' or 'M'.
		/// </summary>
		True     = 0,
		Magnetic = 1
	}
}
