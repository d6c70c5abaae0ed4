namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF GPS differential correction enum
	/// </summary>
	public enum ImGearEXIFGPSDifferential
	{
		/// <summary>
		/// Numbers match the EXIF GPSDifferential tag.
		/// </summary>
		WithoutDifferentialCorrection = 0,
		DifferentialCorrectionApplied = 1
	}
}
