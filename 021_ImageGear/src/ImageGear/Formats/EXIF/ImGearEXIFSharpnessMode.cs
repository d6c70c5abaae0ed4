namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF sharpness mode enum
	/// </summary>
	public enum ImGearEXIFSharpnessMode
	{
		/// <summary>
		/// Numbers match the EXIF Sharpness tag.
		/// </summary>
		Normal = 0,
		Soft   = 1,
		Hard   = 2
	}
}
