namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF subject distance range enum
	/// </summary>
	public enum ImGearEXIFSubjectDistanceRange
	{
		/// <summary>
		/// Numbers match the EXIF SubjectDistanceRange tag.
		/// </summary>
		Unknown     = 0,
		Macro       = 1,
		CloseView   = 2,
		DistantView = 3
	}
}
