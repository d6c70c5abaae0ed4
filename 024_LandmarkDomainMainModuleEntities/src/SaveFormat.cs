namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// BlackAndWhite is zero, the default for an unset field.
    /// </summary>
    public enum SaveFormat
    {
        BlackAndWhite,
        GrayScale,
        Color,
        // names the application services use
        Tiff,
        Original,
        Auto,
        PDF,
        TIFG4,
        Landmark,
        // the LZW-compressed TIFF the case search loads its images as
        TIFF_LZW,
        All,
        Bit,
    }
}
