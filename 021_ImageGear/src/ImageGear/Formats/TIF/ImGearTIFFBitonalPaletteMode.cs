namespace ImageGear.Formats.TIF
{
    /// <summary>
    /// Used with SetDefaultOptions to set the default mode of bitonal conversion for how pixel data are fixed when converting bitonal images 
    /// with photometrics set to Zero is White
    /// </summary>
    public enum ImGearTIFFBitonalPaletteMode
    {
        /// <summary>
        /// Legacy mode for bitonal pixel fixing
        /// </summary>
        LEGACY = 0,
        /// <summary>
        /// Retain bitonal pixel data
        /// </summary>
        KEEP_AS_IS = 1,
        /// <summary>
        /// Remove pixel inversion if present
        /// </summary>
        FIX = 2
    }
}
