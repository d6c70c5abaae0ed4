namespace ImageGear.Formats.TIF
{
    /// <summary>
    /// Structure for TIFF new subfile masks
    /// </summary>
    public enum ImGearTIFFNewSubFileTypeMasks
    {
        /// <summary>
        /// The image is a 'reduced' version of another image.
        /// </summary>
        Thumbnail             = 1,
        /// <summary>
        /// The image is a page of a multipage image.
        /// </summary>
        PageOfMultipageImage  = 2,
        /// <summary>
        /// The image data is an alpha channel image.
        /// </summary>
        Alpha                 = 4
    }

}
