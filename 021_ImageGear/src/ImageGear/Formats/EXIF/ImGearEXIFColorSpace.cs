namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF color space enum
	/// </summary>
	public enum ImGearEXIFColorSpace
	{
		/// <summary>
		/// The EXIF ColorSpace tag uses 0xFFFF (65535), the largest 16-bit value, for uncalibrated
		/// data.
		/// </summary>
		SRGB         = 1,
		Uncalibrated = 65535
	}
}
