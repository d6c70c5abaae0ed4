namespace ImageGear.Formats.TIF
{
	/// <summary>
	/// Structure for TIFF compression types
	/// </summary>
	public enum ImGearTIFFCompression
	{
		/// <summary>
		/// No compression
		/// </summary>
		Uncompressed     = 1,
		/// <summary>
		/// CCITT modified Huffman run length encoding, 1 dimensional.
		/// </summary>
		CCITT_1D         = 2,

		/// <summary>
		/// CCITT Group 3 (T.4) fax compression.
		/// </summary>
		GROUP_3 = 3,

		/// <summary>
		/// CCITT Group 4 (T.6) fax compression.
		/// </summary>
		GROUP_4 = 4,

		/// <summary>
		/// Lempel-Ziv & Welch (8/24 bit)
		/// </summary>
		LZW = 5,

        /// <summary>
        /// Not Recommended, moved to 7 in Rev 6.0
        /// </summary>
		JPEG         = 6,

		/// <summary>
		/// New style JPEG
		/// </summary>
		JPEG_2       = 7,

		/// <summary>
		/// ZLib Deflate
		/// </summary>
		Deflate      = 8,

		/// <summary>
		/// ZLib Deflate, obsolete code
		/// </summary>
		DeflateObsolete = 32946,

		/// <summary>
		/// Macintosh RLE
		/// </summary>
		Packbits        = 32773,

		/// <summary>
		/// Thunderscan RLE
		/// </summary>
		Thunderscan = 32809,

		/// <summary>
		/// ABIC compression, concatenated.
		/// </summary>
		ABIC_Concatenated = 32010,

		/// <summary>
		/// ABIC compression, black and white.
		/// </summary>
		ABIC_BW = 32776,

		/// <summary>
		/// ABIC compression, IOCA.
		/// </summary>
		ABIC_IOCA = 32777,

		/// <summary>
		/// ABIC compression, grayscale.
		/// </summary>
		ABIC_GRAY = 32778,

		/// <summary>
		/// JBIG compression.
		/// </summary>
		JBIG    = 32780
	}
}
