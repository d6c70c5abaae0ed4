namespace ImageGear.Formats.TIF
{
    /// <summary>
    /// TIFF Orientation enum
    /// </summary>
    public enum ImGearTIFFOrientation
    {
        /// <summary>
        /// TopLeft corner at 0,0.
        /// </summary>
        TopLeft     = 1,
        /// <summary>
        /// Top Right corner is 0,0.
        /// </summary>
        TopRight    = 2,
        /// <summary>
        /// Bottom Right corner is 0,0.
        /// </summary>
        BottomRight = 3,
        /// <summary>
        /// Bottom Left corner is 0,0.
        /// </summary>
        BottomLeft  = 4,
        /// <summary>
        /// Left Top corner is 0,0.
        /// </summary>
        LeftTop     = 5,
        /// <summary>
        /// Right top is 0,0
        /// </summary>
        RightTop    = 6,
        /// <summary>
        /// Right Bottom corner is 0,0.
        /// </summary>
        RightBottom = 7,
        /// <summary>
        /// Left Bottom corner is 0,0
        /// </summary>
        LeftBottom = 8
    }
}
