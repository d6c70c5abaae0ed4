/*
 * Declares internal enums coding DICOM tag-scan results, syntax modes and read results; members
 * are numbered from zero in order, so each first member is the default.
 */
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.DICOM;


namespace App.Dicom
{
    internal enum DicomTagScanResult
    {
        NORMAL,
        PIXEL_TAG_FOUND,
        TAGINFO_NOT_DEFINED,
    }


    internal enum DicomSyntaxMode
    {
        AUTO,
        IMP_VR_LITTLE_ENDIAN_ONLY,
        PART10_ONLY,
        EXP_VR_BIG_ENDIAN_ONLY,
        EXP_VR_LITTLE_ENDIAN_ONLY
    }


    internal enum DicomReadResult
    {
        NO_MORE_TAGS,
        READ_SUCCESS,
        READ_FAILURE,
        IMAGE_DATA_FOUND
    }
}
