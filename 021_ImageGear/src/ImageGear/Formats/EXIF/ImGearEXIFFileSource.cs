namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF file source enum
	/// </summary>
	public enum ImGearEXIFFileSource
	{
		/// <summary>
		/// The EXIF FileSource tag uses 3 for a digital still camera; this is the only value
		/// defined here.
		/// </summary>
		DSC = 3
	}
}
