namespace Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation
{
    /// <summary>
    /// The page edge an annotation is placed on; NONE places it at the given X and Y.
    /// </summary>
    public enum PageSide { TOP, BOTTOM, LEFT, RIGHT, NONE, TOPCENTER, BOTTOMCENTER }

    /// <summary>
    /// The direction an annotation's text runs in: the print path uses the first four, the
    /// stamping path the others.
    /// </summary>
    public enum TextDirection { LEFT_TO_RIGHT, RIGHT_TO_LEFT, TOP_TO_BOTTOM, BOTTOM_TO_TOP, NORMAL, TOTHERIGHT, UPSIDEDOWN, TOP, BOTTOM }

    /// <summary>
    /// The TIFF field type of a CustomTiffTag, with the TIFF type numbers.
    /// </summary>
    public enum CustomTiffTagDataType { Byte = 1, Ascii = 2, Short = 3, Long = 4, Rational = 5 }

    /// <summary>
    /// Stamps annotation text on a TIFF image and takes it off again, as the settings say.
    /// </summary>
    public interface IStampText
    {
        byte[] Stamp(byte[] image, System.Collections.Generic.SortedList<string, string> settings);

        byte[] RemoveStamp(byte[] image, System.Collections.Generic.SortedList<string, string> settings);

        byte[] ModifyTags(byte[] image, System.Collections.Generic.SortedList<string, string> settings, TalnofenTiffTags tags);
    }
}
