namespace ImageGear.Formats.TIF
{
	/// <summary>
	/// TIFF subfile types
	/// </summary>
	public enum ImGearTIFFSubFileType
	{
		/// <summary>
		/// Full resolution image.
		/// </summary>
		FullResolutionImage = 1,
		/// <summary>
		/// Thumbnail, reduced resolution image.
		/// </summary>
		Thumbnail = 2,
		/// <summary>
		/// A page of a multipage image.
		/// </summary>
		PageOfMultipageImage = 3
	}

}
