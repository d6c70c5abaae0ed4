namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF saturation mode enum
	/// </summary>
	public enum ImGearEXIFSaturationMode
	{
		/// <summary>
		/// Numbers match the EXIF Saturation tag.
		/// </summary>
		Normal = 0,
		Low    = 1,
		High   = 2
	}
}
