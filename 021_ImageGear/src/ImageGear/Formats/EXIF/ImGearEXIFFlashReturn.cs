namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF flash strobe return enum
	/// </summary>
	public enum ImGearEXIFFlashReturn
	{
		/// <summary>
		/// Value 1 is skipped on purpose; EXIF reserves it in the strobe return field.
		/// </summary>
		NoStrobeReturnDetection      = 0,
		StrobeReturnLightNotDetected = 2,
		StrobeReturnLightDetected    = 3
	}
}
