namespace ImageGear.Formats.TIF
{
    /// <summary>
    /// TIFF Photometric interpretation enum
    /// </summary>
    public enum ImGearTIFFPhotoInterpretation
    {
        /// <summary>
        /// In a WhiteIsZero stance bitmap pixel values of 255 are displayed as black pixels.
        /// </summary>
        Whitezero           = 0,
        /// <summary>
        /// In a BlackIsZero photometric interpretation the binary low bit value of 0 represents black.
        /// </summary>
        Blackzero           = 1,
        /// <summary>
        /// A RGB image has contiguous bytes that encode the red, green, and blue (RGB) values of a colored image (8-bits per color).
        /// </summary>
        RGB                 = 2,
        /// <summary>
        /// A bitmap has a palette image that consists of two parts: a bitmap that encodes the pixels and a palette that dictates the color of each pixel using RGB values from a map that can be considered a lookup table.
        /// </summary>
        Palette             = 3,
        /// <summary>
        /// In the TIFF PhotometricInterpretation tag, value 4 marks a transparency mask. Value 7 is
        /// not defined here, and the numbers must match the tag values exactly. CFA, 32803, lies in
        /// the range TIFF keeps for extension values above 32767.
        /// </summary>
        Transparency        = 4,
        /// <summary>
        /// CMYK (not SWOP color derived) 4 channel (components). The fourth channel (component) is black.
        /// </summary>
        CMYK                = 5,
        /// <summary>
        /// Because of on-image-processing operations, video, and other reasons it is often convenient to represent a colored bitmap image with an encoding that separates luminance and chrominance information. 
        /// Several encoding schemes are used that fall into the general class of YUV codings. The TIFF standard encodes bitmaps according to one such scheme: YCbCr.
        /// </summary>
        YCbCb               = 6,
        /// <summary>
        /// To support the way color is usually handled in PostScript language devices, TIFF gives you the option to choose CIELAB 1976 L*a*b, which is the CIEXYZ color space modified to normalize the color space in a device independent way.
        /// </summary>
        CIELab             = 8,
        /// <summary>
        /// ICC L*a*b*.
        /// </summary>
        ICC_CIELab         = 9,
        /// <summary>
        /// Has a bitmap usually containing R, G, or B information that relate to one pixel or a mosaic pixel (array pixel).  Mosaic implies that the pixel is actually an array of pixels.  
        /// Most CCD sensors are arrays of little light sensing squares or rectangles that sense only R, G, or B intensity by having filter groups.  Just like the dithering of 8-bit images, these pixel groups are usually represented by interspersed pixel dots (the Mosaic tiles).
        /// </summary>
        CFA                 = 32803,
    }

}
