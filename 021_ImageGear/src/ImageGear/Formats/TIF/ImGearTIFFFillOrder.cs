namespace ImageGear.Formats.TIF
{
	/// <summary>
	/// TIFF Fill order enum
	/// </summary>
	public enum ImGearTIFFFillOrder
	{
		/// <summary>
		/// Pixels are arranged with the most significant bit first.
		/// </summary>
		MostSignificantBitFirst = 1,
		/// <summary>
		/// Pixels are arranged with the least significant bit first.
		/// </summary>
		LeastSignificantBitFirst = 2
    }
}
