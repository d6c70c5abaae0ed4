namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF custom rendering enum
	/// </summary>
	public enum ImGearEXIFCustomRendered
	{
		/// <summary>
		/// Numbers match the values written to the EXIF CustomRendered tag.
		/// </summary>
		NormalProcess = 0,
		CustomProcess = 1
	}
}
