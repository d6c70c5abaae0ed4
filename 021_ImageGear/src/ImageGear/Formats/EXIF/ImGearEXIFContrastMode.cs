namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF contrast mode enum
	/// </summary>
	public enum ImGearEXIFContrastMode
	{
		/// <summary>
		/// Numbers match the values written to the EXIF Contrast tag.
		/// </summary>
		Normal = 0,
		Soft   = 1,
		Hard   = 2
	}
}
