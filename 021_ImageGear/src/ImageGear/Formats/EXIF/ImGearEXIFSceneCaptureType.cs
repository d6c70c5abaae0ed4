namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF scene capture type enum
	/// </summary>
	public enum ImGearEXIFSceneCaptureType
	{
		/// <summary>
		/// Numbers match the EXIF SceneCaptureType tag.
		/// </summary>
		Standard   = 0,
		Landscape  = 1,
		Portrait   = 2,
		NightScene = 3
	}
}
