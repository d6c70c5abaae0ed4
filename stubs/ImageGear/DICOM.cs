// Stand-in for the public DICOM tag list of the ImageGear toolkit (namespace ImageGear.Formats.DICOM):
// only the tags the toolkit parts name; each value is the tag's DICOM group (high 16 bits) and element.
namespace ImageGear.Formats.DICOM
{
    public enum ImGearDICOMTagsIDs
    {
        FileMetaInformationVersion = 0x00020001,
        TransferSyntaxUID = 0x00020010,
        SamplesPerPixel = 0x00280002,
        PhotometricInterpretation = 0x00280004,
        PlanarConfiguration = 0x00280006,
        Rows = 0x00280010,
        Columns = 0x00280011,
        BitsAllocated = 0x00280100,
        BitsStored = 0x00280101,
        HighBit = 0x00280102,
        PixelRepresentation = 0x00280103,
        RedPaletteColorLookupTableDescriptor = 0x00281101,
        GreenPaletteColorLookupTableDescriptor = 0x00281102,
        BluePaletteColorLookupTableDescriptor = 0x00281103,
        RedPaletteColorLookupTableData = 0x00281201,
        GreenPaletteColorLookupTableData = 0x00281202,
        BluePaletteColorLookupTableData = 0x00281203,
        PixelData = 0x7FE00010,
    }
}
