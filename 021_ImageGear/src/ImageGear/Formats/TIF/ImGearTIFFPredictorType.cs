namespace ImageGear.Formats.TIF
{
	/// <summary>
	/// TIFF Predictor creation type
	/// </summary>
	public enum ImGearTIFFPredictorType
	{
		/// <summary>
		/// No predictor
		/// </summary>
		NONE = 1,
		/// <summary>
		/// Horizontal difference
		/// </summary>
		HORIZ_DIFF = 2
	}

}
