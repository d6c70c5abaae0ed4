/*
 * Holds two lookup types for DICOM data: PhotoInterpretationInfo pairs a photo interpretation
 * value with its string, and VrTable keeps a static array of value representation entries with two
 * lookups over it. FindVr matches on an entry's VR_mode and FindVrByName on its VR_str. Both scan
 * the array from the start, keep the first match and fall back to the final entry when nothing
 * matches, so the order of VR_List decides results. LastVr and VrCount are derived from the array
 * each time they are read, so they track whatever array VR_List holds.
 */
#region Using Directives

using System;
using App.Text;

#endregion // Using Directives

namespace Dicom.TransferSyntaxTables
{
    /// <summary>
    /// Structure that pairs a DICOM photo interpretation with its string.
    /// </summary>
    internal struct PhotoInterpretationInfo
    {
        #region Public Fields

        /// <summary>
        /// Photo interpretation information.
        /// </summary>
        public ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations PhotoInterpretation;

        /// <summary>
        /// Photo interpretation string.
        /// </summary>
        public string PhotoInterpretationString;

        #endregion // Public Fields

        #region PhotoInterpretationInfo(ImGearDICOMPhotoInterpretations, string)

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="photoInterpretation">Initializes the ImGearDICOMPhotoInterpretations structure to the specified values.</param>
        /// <param name="photoInterpretationString">Initializes the string structure to the specified values.</param>
        public PhotoInterpretationInfo(ImageGear.Formats.DICOM.ImGearDICOMPhotoInterpretations photoInterpretation, string photoInterpretationString)
        {
            // A struct constructor must assign every field before it returns, so both fields are
            // set here even when the caller passes null for the string.
            PhotoInterpretation = photoInterpretation;
            PhotoInterpretationString = photoInterpretationString;
        }

        #endregion // PhotoInterpretationInfo(ImGearDICOMPhotoInterpretations, string)
    }

    /// <summary>
    /// Contains array of structures which provide definitions and parse functions for differing
    /// DICOM Value Representations.
    /// </summary>
    internal class VrTable
    {
        #region Public Fields (1)

        /// <summary>
        /// Contains an Array of structures which provide definitions and parse functions for all
        /// the differing DICOM Value Representations.
        /// </summary>
        public static ValueRepresentationInfo[] VR_List = {
// 	            Formatted string        Max length Max        covert	covert 	native code

        new ValueRepresentationInfo(StringCache.Get(148705886), 16, ValueLengthRule.UpToThisMaximum, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.ApplicationEntity),
        new ValueRepresentationInfo(KeyMaterial.Get(148705876), 4, ValueLengthRule.FixedLength, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.AgeString),
        new ValueRepresentationInfo(KeyMaterial.Get(148705879), 4, ValueLengthRule.FixedLength, true, false, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.AttributeTag),
        new ValueRepresentationInfo(KeyMaterial.Get(148705878), 16, ValueLengthRule.UpToThisMaximum, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.CodeString),
        new ValueRepresentationInfo(DelimiterTable.Get(148705892), 21, ValueLengthRule.FixedLength, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.Date),
        new ValueRepresentationInfo(StringCache.Get(148705881), 16, ValueLengthRule.UpToThisMaximum, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.DecimalString),
        new ValueRepresentationInfo(KeyMaterial.Get(148705873), 53, ValueLengthRule.UpToThisMaximum, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.DateTime),
        new ValueRepresentationInfo(DelimiterTable.Get(148705895), 4, ValueLengthRule.FixedLength, true, false, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.FloatingPointSingle),
        new ValueRepresentationInfo(DelimiterTable.Get(148705894), 8, ValueLengthRule.FixedLength, true, false, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.FloatingPointDouble),
        new ValueRepresentationInfo(StringCache.Get(148705880), 12, ValueLengthRule.UpToThisMaximum, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.IntegerString),
        new ValueRepresentationInfo(StringCache.Get(148705883), 64, ValueLengthRule.UpToThisMaximum, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.LongString),
        new ValueRepresentationInfo(StringCache.Get(148705882), 10240, ValueLengthRule.UpToThisMaximum, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.LongText),
        new ValueRepresentationInfo(StringCache.Get(148705861), 0, ValueLengthRule.NoMaxLength, false, false, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.OtherByteString),
        new ValueRepresentationInfo(DelimiterTable.Get(148705888), 0, ValueLengthRule.NoMaxLength, false, false, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.OtherWordString),
        new ValueRepresentationInfo(KeyMaterial.Get(148705872), 64, ValueLengthRule.UpToThisMaximum, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.PersonName),
        new ValueRepresentationInfo(KeyMaterial.Get(148705875), 16, ValueLengthRule.UpToThisMaximum, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.ShortString),
        new ValueRepresentationInfo(KeyMaterial.Get(148705874), 4, ValueLengthRule.FixedLength, true, false, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.SignedLong),
        new ValueRepresentationInfo(StringCache.Get(148705860), 0, ValueLengthRule.NotApplicable, true, false, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.SequenceOfItems),
        new ValueRepresentationInfo(DelimiterTable.Get(148705891), 2, ValueLengthRule.FixedLength, true, false, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.SignedShort),
        new ValueRepresentationInfo(KeyMaterial.Get(148705885), 1024, ValueLengthRule.UpToThisMaximum, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.ShortText),
        new ValueRepresentationInfo(KeyMaterial.Get(148705884), 37, ValueLengthRule.UpToThisMaximum, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.Time),
        new ValueRepresentationInfo(KeyMaterial.Get(148705887), 64, ValueLengthRule.UpToThisMaximum, true, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.UniqueIdentifier),
        new ValueRepresentationInfo(KeyMaterial.Get(148705886), 4, ValueLengthRule.FixedLength, false, false, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.UnsignedLong),
        new ValueRepresentationInfo(StringCache.Get(148705862), 2, ValueLengthRule.FixedLength, false, false, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.UnsignedShort),
        new ValueRepresentationInfo(DelimiterTable.Get(148705890), 0, ValueLengthRule.NoMaxLength, false, false, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.Unknown),
        new ValueRepresentationInfo(KeyMaterial.Get(148705881), 0, ValueLengthRule.NoMaxLength, false, true, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.UnlimitedText),
        new ValueRepresentationInfo(StringCache.Get(148705857), 0, ValueLengthRule.NoMaxLength, false, false, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.OtherFloatString),
        new ValueRepresentationInfo(DelimiterTable.Get(148705901), 0, ValueLengthRule.NotApplicable, true, false, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.Unknown)
            };

        #endregion // Public Fields

        #region Non-Public Properties (2)

        /// <summary>
        /// Last entry of the list, used when no entry matches.
        /// </summary>
        public static ValueRepresentationInfo LastVr
        {
            // Returns the same entry that FindVr and FindVrByName fall back to when they find no
            // match.
            get
            {
                // With the 28 entries shown this reads VR_List[27], the NotApplicable entry whose
                // mode is Unknown; an empty VR_List would make the index -1 and throw
                // IndexOutOfRangeException.
                return VrTable.VR_List[VrCount - 1];
            }
        }

        /// <summary>
        /// Number of entries in the list.
        /// </summary>
        public static int VrCount
        {
            // Computed on every read rather than stored, so it stays in step with VR_List if the
            // field is assigned a different array.
            get
            {
                // LastVr relies on this count to find the final slot of the table.
                return VrTable.VR_List.Length;
            }
        }

        #endregion // Non-Public Properties (2)

        #region Public Methods (2)

        /// <summary>
        /// Finds the entry of a value representation.
        /// </summary>
        /// <param name="vr">Value representation to find.</param>
        /// <returns>The matching entry, or the last entry when none matches.</returns>
        public static ValueRepresentationInfo FindVr(ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations vr)
        {
            ValueRepresentationInfo result = default(ValueRepresentationInfo);
            int index;
            ValueRepresentationInfo[] list;

            // The fallback is the final table entry, the same one LastVr returns, so a mode
            // missing from the table still yields a usable entry instead of a default struct.
            result = VrTable.VR_List[VrTable.VR_List.Length - 1];

            list = VrTable.VR_List;
            // A linear scan in table order, so when two entries share a mode the earlier one wins.
            for (index = 0; index < list.Length; index++)
            {
                ValueRepresentationInfo info = list[index];
                // Only the enum mode is compared; the string, length and flags of the entry play
                // no part in the match.
                if (info.VR_mode != vr)
                    continue;
                // For example, Unknown appears twice: a search for Unknown stops at index 24, the
                // NoMaxLength entry, and never reaches the NotApplicable entry at the end.
                result = info;
                // Stopping here keeps the first match, which the duplicate Unknown entries depend
                // on.
                break;
            }
            // Never returns a default struct: the result is either a matching entry or the final
            // table entry.
            return result;
        }

        /// <summary>
        /// Finds the entry of a value representation by its string.
        /// </summary>
        /// <param name="name">String of the value representation.</param>
        /// <returns>The matching entry, or the last entry when none matches.</returns>
        public static ValueRepresentationInfo FindVrByName(string name)
        {
            ValueRepresentationInfo result = default(ValueRepresentationInfo);
            int index;
            ValueRepresentationInfo[] list;

            // Same fallback as FindVr, so a name that matches nothing maps to the final entry
            // rather than causing an error.
            result = VrTable.VR_List[VrTable.VR_List.Length - 1];

            list = VrTable.VR_List;
            // Scans in table order and keeps the first entry whose string matches.
            for (index = 0; index < list.Length; index++)
            {
                ValueRepresentationInfo info = list[index];
                // Ordinal comparison is case-sensitive and does not depend on culture, so only an
                // exact character-for-character match counts; a null name compares unequal to
                // every non-null VR_str and so ends at the fallback.
                if (string.Compare(name, info.VR_str, System.StringComparison.Ordinal) != 0)
                    continue;
                // Unlike FindVr, the match here depends only on the string, so two entries with
                // different modes but the same string would resolve to the earlier one.
                result = info;
                break;
            }
            // The caller always gets an entry back; to tell a real match from the fallback, it has
            // to compare the result with LastVr.
            return result;
        }

        #endregion // Public Methods (2)
    }
}
