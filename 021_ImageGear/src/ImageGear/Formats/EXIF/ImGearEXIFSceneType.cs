namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF scene type enum
	/// </summary>
	public enum ImGearEXIFSceneType
	{
		/// <summary>
		/// The EXIF SceneType tag defines only 1, which means the image was photographed directly.
		/// </summary>
		DirectlyPhotographedImage = 1
	}
}
