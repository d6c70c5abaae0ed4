/*
 * Maps DICOM photometric interpretation enum values to the strings that identify them, in both
 * directions, by searching one shared array. ParsePhotoInterpretation turns raw element text into
 * an enum value, and GetPhotoInterpretationString turns an enum value back into its string. Both
 * searches go through the array front to back, so the first matching entry wins. Each has its own
 * fallback when nothing matches.
 */
using System;
using App.Text;

namespace Dicom.TransferSyntaxTables
{
  internal class PhotoInterpretationTable
  {
    /// <summary>
    /// Lookup table read by both methods below. Each string comes from a ႤႠႳ call on one of three
    /// App.Text types. UNKNOWN is an entry like the others, so asking for its string finds it here
    /// and does not use the fallback.
    /// </summary>
    public static PhotoInterpretationInfo[] PhotoI = {
      new PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.MONOCHROME1, App.Text.StringCache.ႤႠႳ(148705905)),
      new PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.MONOCHROME2, App.Text.DelimiterTable.ႤႠႳ(148705910)),
      new PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.PALETTE_COLOR, App.Text.KeyMaterial.ႤႠႳ(148705807)),
      new PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.RGB, App.Text.StringCache.ႤႠႳ(148705904)),
      new PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.HSV, App.Text.DelimiterTable.ႤႠႳ(148705905)),
      new PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.ARGB, App.Text.KeyMaterial.ႤႠႳ(148705806)),
      new PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.CMYK, App.Text.StringCache.ႤႠႳ(148705907)),
      new PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.YBR_FULL, App.Text.DelimiterTable.ႤႠႳ(148705904)),
      new PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.YBR_FULL_422, App.Text.DelimiterTable.ႤႠႳ(148705907)),
      new PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.YBR_PARTIAL_422, App.Text.StringCache.ႤႠႳ(148705906)),
      new PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.YBR_ICT, App.Text.KeyMaterial.ႤႠႳ(148705801)),
      new PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.YBR_RCT, App.Text.DelimiterTable.ႤႠႳ(148705906)),
      new PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.UNKNOWN, App.Text.DelimiterTable.ႤႠႳ(148705972))
    };

    public static ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations ParsePhotoInterpretation(string text)
    {
      // Trailing whitespace is removed first, then trailing NULs. For example, "X\0\0" becomes
      // "X". A null text argument throws here.
      string trimmed = text.TrimEnd();
      trimmed = trimmed.TrimEnd('\0');
      foreach (PhotoInterpretationInfo info in PhotoI)
      {
        // The match is ordinal, so case and every remaining character must equal the table string
        // exactly.
        if (String.Compare(trimmed, info.PhotoInterpretationString, StringComparison.Ordinal) == 0)
        {
          return info.PhotoInterpretation;
        }
      }
      // Text that matches no table string is reported as UNKNOWN.
      return ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations.UNKNOWN;
    }

    public static string GetPhotoInterpretationString(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations interpretation)
    {
      foreach (PhotoInterpretationInfo info in PhotoI)
      {
        if (interpretation == info.PhotoInterpretation)
        {
          return info.PhotoInterpretationString;
        }
      }
      // Reached only for an enum value that has no entry in PhotoI.
      return DelimiterTable.ႤႠႳ(148705908);
    }
  }
}
