/*
 * Wraps one ImageGear DICOM tag identifier in a mutable value type.
 */
using ImageGear.Formats.DICOM;

namespace App.Text;

internal struct DicomTagHolder
{
	public ImGearDICOMTagsIDs Tag;

	public DicomTagHolder(ImGearDICOMTagsIDs tag)
	{
		Tag = tag;
	}
}
