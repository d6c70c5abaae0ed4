namespace ImageGear.Formats.TIF
{
	/// <summary>
	/// Planar configuration
	/// </summary>
	public enum ImGearTIFFPlanarConfig
	{
		/// <summary>
		/// R, G, and B each get their own (R) plane of data, G is second etc.
		/// </summary>
		Planar = 2,
		/// <summary>
		/// RGB in a block of data.
		/// </summary>
		Chunky = 1
	}

}
