/*
 * Keeps a fixed set of eighteen DICOM tags: file meta version, transfer syntax, pixel layout
 * fields, palette lookup tables and pixel data. IsCriticalTag reports whether a given tag ID is
 * among them.
 */
namespace App.Text
{
	using ImageGear.Formats.DICOM;

	internal class CriticalTagRegistry
	{
		/// <summary>
		/// Array order has no effect on lookups, and adding the same tag twice does not change any
		/// result.
		/// </summary>
		public static DicomTagHolder[] CriticalagList = new DicomTagHolder[]
			{
				new DicomTagHolder(ImGearDICOMTagsIDs.FileMetaInformationVersion),
				new DicomTagHolder(ImGearDICOMTagsIDs.TransferSyntaxUID),
				new DicomTagHolder(ImGearDICOMTagsIDs.SamplesPerPixel),
				new DicomTagHolder(ImGearDICOMTagsIDs.PhotometricInterpretation),
				new DicomTagHolder(ImGearDICOMTagsIDs.Rows),
				new DicomTagHolder(ImGearDICOMTagsIDs.Columns),
				new DicomTagHolder(ImGearDICOMTagsIDs.BitsAllocated),
				new DicomTagHolder(ImGearDICOMTagsIDs.BitsStored),
				new DicomTagHolder(ImGearDICOMTagsIDs.HighBit),
				new DicomTagHolder(ImGearDICOMTagsIDs.PixelRepresentation),
				new DicomTagHolder(ImGearDICOMTagsIDs.PlanarConfiguration),
				new DicomTagHolder(ImGearDICOMTagsIDs.RedPaletteColorLookupTableDescriptor),
				new DicomTagHolder(ImGearDICOMTagsIDs.GreenPaletteColorLookupTableDescriptor),
				new DicomTagHolder(ImGearDICOMTagsIDs.BluePaletteColorLookupTableDescriptor),
				new DicomTagHolder(ImGearDICOMTagsIDs.RedPaletteColorLookupTableData),
				new DicomTagHolder(ImGearDICOMTagsIDs.GreenPaletteColorLookupTableData),
				new DicomTagHolder(ImGearDICOMTagsIDs.BluePaletteColorLookupTableData),
				new DicomTagHolder(ImGearDICOMTagsIDs.PixelData)
			};

		public static bool IsCriticalTag(ImGearDICOMTagsIDs tag)
		{
			// Linear scan comparing each holder's Tag; it returns true on the first match, e.g.
			// Rows matches at the fifth entry.
			foreach (DicomTagHolder holder in CriticalagList)
				if (holder.Tag == tag)
					return true;
			// Reached only when no entry matches, so any tag outside the array gives false.
			return false;
		}
	}
}
