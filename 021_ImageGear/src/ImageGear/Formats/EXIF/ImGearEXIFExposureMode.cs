namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF exposure mode enum
	/// </summary>
	public enum ImGearEXIFExposureMode
	{
		/// <summary>
		/// Numbers match the values written to the EXIF ExposureMode tag.
		/// </summary>
		AutoExposure   = 0,
		ManualExposure = 1,
		AutoBracket    = 2
	}
}
