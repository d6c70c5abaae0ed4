namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF white balance mode enum
	/// </summary>
	public enum ImGearEXIFWhiteBalanceMode
	{
		/// <summary>
		/// Numbers match the EXIF WhiteBalance tag.
		/// </summary>
		Auto   = 0,
		Manual = 1
	}
}
