namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF flash mode enum
	/// </summary>
	public enum ImGearEXIFFlashMode
	{
		/// <summary>
		/// These are the flash mode bits from the EXIF Flash tag, shifted down to the range 0..3.
		/// </summary>
		Unknown                    = 0,
		CompulsoryFlashFiring      = 1,
		CompulsoryFlashSuppression = 2,
		AutoMode                   = 3
	}
}
