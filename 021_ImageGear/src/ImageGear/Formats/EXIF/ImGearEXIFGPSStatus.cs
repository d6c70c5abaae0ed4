namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF GPS receiver status enum
	/// </summary>
	public enum ImGearEXIFGPSStatus
	{
		/// <summary>
		/// Stored as 0 and 1 here; in EXIF the tag holds the letter 'A' or 'V'.
		/// </summary>
		InProgress       = 0,
		Interoperability = 1
	}
}
