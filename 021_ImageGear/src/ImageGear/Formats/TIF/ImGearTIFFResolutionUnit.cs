namespace ImageGear.Formats.TIF
{
	/// <summary>
	/// TIFF resolution unit of measurement type enum 
	/// </summary>
	public enum ImGearTIFFResolutionUnit
	{
		/// <summary>
		/// No absolute unit of measurement. Used for images that may have a non-square aspect ratio, but no meaningful absolute dimensions.
		/// </summary>
		NoAbsoluteUnit = 1,
		/// <summary>
		/// Inch
		/// </summary>
		Inch = 2,
		/// <summary>
		/// Centimeter
		/// </summary>
		Centimeter = 3
	}

}
