namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF GPS latitude reference enum
	/// </summary>
	public enum ImGearEXIFGPSLatitudeReference
	{
		/// <summary>
		/// Stored as 0 and 1 here; in EXIF the tag holds the letter 'N' or 'S'.
		/// </summary>
		North = 0,
		South = 1
	}
}
