/*
 * Maps between ImageGear transfer syntax enum values and identifier strings through one static,
 * ordered table. Each SyntaxEntry pairs an enum value with two strings. The strings come from
 * integer-keyed GetString calls on three App.Text classes, which run once when the type is
 * initialized. GetSyntaxId goes from enum to the entry's Uid by a linear scan, treating DEFAULT as
 * IMPLICIT_VR_LE and returning a separate fixed string when nothing matches. FindTransferSyntax
 * goes the other way: it strips trailing NULs, compares ordinally and falls back to the first
 * entry. Both read the shared TSList, so its order and contents decide every result.
 */
using System;

namespace Dicom.TransferSyntaxTables
{
    /// <summary>
    /// Has no instance members, so callers use it without creating an object. TSList is filled by a
    /// static field initializer, so an exception thrown by one of the GetString calls would surface
    /// as a TypeInitializationException on first use of the class.
    /// </summary>
    internal class TransferSyntaxTable2
    {
        /// <summary>
        /// Order matters. Each lookup returns the first match, and FindTransferSyntax falls back to
        /// the first entry, so inserting before the first entry changes that fallback.
        /// </summary>
        public static SyntaxEntry[] TSList = new SyntaxEntry[]
        {
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.IMPLICIT_VR_LE, App.Text.DelimiterTable.GetString(148705917), App.Text.KeyMaterial.GetString(148705800)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.EXPLICIT_VR_LE, App.Text.StringCache.GetString(148705916), App.Text.DelimiterTable.GetString(148705916)),//Is Little endian
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.DEFLATED_EXPLICIT_VR_LE, App.Text.KeyMaterial.GetString(148705803), App.Text.StringCache.GetString(148705919)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.EXPLICIT_VR_BE, App.Text.DelimiterTable.GetString(148705919), App.Text.KeyMaterial.GetString(148705802)),//BE
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_BASELINE_PR_1, App.Text.StringCache.GetString(148705918), App.Text.DelimiterTable.GetString(148705918)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSY, App.Text.DelimiterTable.GetString(148705913), App.Text.KeyMaterial.GetString(148705909)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_2_4, App.Text.StringCache.GetString(148705913), App.Text.DelimiterTable.GetString(148705912)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_3_5, App.Text.KeyMaterial.GetString(148705908), App.Text.StringCache.GetString(148705912)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_NONH_PR_6_8, App.Text.DelimiterTable.GetString(148705915), App.Text.KeyMaterial.GetString(148705910)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_NONH_PR_7_9, App.Text.KeyMaterial.GetString(148705905), App.Text.StringCache.GetString(148705915)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_NONH_PR_10_12, App.Text.KeyMaterial.GetString(148705904), App.Text.StringCache.GetString(148705914)), 
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_NONH_PR_11_13, App.Text.KeyMaterial.GetString(148705907), App.Text.StringCache.GetString(148705893)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_PR_14, App.Text.KeyMaterial.GetString(148705906), App.Text.StringCache.GetString(148705892)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS, App.Text.KeyMaterial.GetString(148705906), App.Text.StringCache.GetString(148705892)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_PR_15, App.Text.KeyMaterial.GetString(148705917), App.Text.StringCache.GetString(148705895)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_HIER_PR_16_18, App.Text.KeyMaterial.GetString(148705916), App.Text.StringCache.GetString(148705894)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_HIER_PR_17_19, App.Text.KeyMaterial.GetString(148705919), App.Text.StringCache.GetString(148705889)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_HIER_PR_20_22, App.Text.KeyMaterial.GetString(148705918), App.Text.StringCache.GetString(148705888)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_HIER_PR_21_23, App.Text.KeyMaterial.GetString(148705913), App.Text.StringCache.GetString(148705891)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_HIER_PR_24_26, App.Text.KeyMaterial.GetString(148705912), App.Text.StringCache.GetString(148705901)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_HIER_PR_25_27, App.Text.KeyMaterial.GetString(148705915), App.Text.StringCache.GetString(148705900)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_HIER_PR_28, App.Text.KeyMaterial.GetString(148705914), App.Text.StringCache.GetString(148705903)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_HIER_PR_29, App.Text.KeyMaterial.GetString(148705893), App.Text.StringCache.GetString(148705902)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_FIRSTORDER_PR_14, App.Text.KeyMaterial.GetString(148705892), App.Text.StringCache.GetString(148705897)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LS_LOSSLESS, App.Text.KeyMaterial.GetString(148705895), App.Text.StringCache.GetString(148705896)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LS_LOSSY, App.Text.KeyMaterial.GetString(148705889), App.Text.StringCache.GetString(148705899)),               
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_2K_LOSSLESS_ONLY, App.Text.KeyMaterial.GetString(148705888), App.Text.StringCache.GetString(148705898)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_2K, App.Text.KeyMaterial.GetString(148705891), App.Text.StringCache.GetString(148705877)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_2000_PART_2_MULTI_COMPONENT_IMAGE_COMPRESSION_Lossless_Only, App.Text.KeyMaterial.GetString(148705890), App.Text.StringCache.GetString(148705876)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_2000_PART_2_MULTI_COMPONENT_IMAGE_COMPRESSION, App.Text.KeyMaterial.GetString(148705901), App.Text.StringCache.GetString(148705879)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPIP_REFERENCED, App.Text.KeyMaterial.GetString(148705900), App.Text.StringCache.GetString(148705878)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPIP_REFERENCED_DEFLATE, App.Text.KeyMaterial.GetString(148705903), App.Text.StringCache.GetString(148705873)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.MPEG2_MAIN_PROFILE, App.Text.KeyMaterial.GetString(148705902), App.Text.StringCache.GetString(148705872)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.MPEG2_MAIN_PROFILE_HIGH_LEVEL, App.Text.KeyMaterial.GetString(148705897), App.Text.StringCache.GetString(148705875)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.RLE, App.Text.KeyMaterial.GetString(148705896), App.Text.StringCache.GetString(148705885)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.RFC_2557_MIME_ENCAPSULATION, App.Text.KeyMaterial.GetString(148705899), App.Text.StringCache.GetString(148705884)),
            new SyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.XML, App.Text.KeyMaterial.GetString(148705898), App.Text.StringCache.GetString(148705887))
        };


        /// <summary>
        /// Returns the identifier of the first table entry whose TransferSyntax equals the
        /// argument. For example, EXPLICIT_VR_BE matches the fourth of the 37 entries and returns
        /// that entry's Uid. JPEG_LOSSLESS matches the fourteenth entry, just after
        /// JPEG_LOSSLESS_NONH_PR_14. A value that is absent costs all 37 comparisons before the
        /// fallback string is returned.
        /// </summary>
        public static string GetSyntaxId(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes transferSyntax)
        {
            SyntaxEntry ts;
            string ms = null;
            // DEFAULT has no row of its own, so it is rewritten to the first entry's value before
            // the scan. Without this step, DEFAULT would fall through to the not-found string
            // instead of yielding the first entry's identifier.
            if (transferSyntax == ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.DEFAULT)
                transferSyntax = ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.IMPLICIT_VR_LE;

            // Scans in array order and returns from inside the loop, so a later entry with the
            // same TransferSyntax would never be reached.
            foreach (SyntaxEntry entry in TSList)
            {
                ts = entry;
                if (transferSyntax == ts.TransferSyntax)
                {
                    ms = ts.Uid;
                    return ms;
                }
            }
            // Reached only for an enum value that is neither DEFAULT nor one of the 37 listed. The
            // caller gets this fixed string rather than null, so a null check cannot detect the
            // miss.
            return App.Text.StringCache.GetString(148706009);
        }

        /// <summary>
        /// Finds the entry whose identifier equals uid after trailing NULs are stripped. It never
        /// returns null: an unknown uid yields the first table entry. A null uid throws on TrimEnd.
        /// </summary>
        public static SyntaxEntry FindTransferSyntax(string uid)
        {
            SyntaxEntry ts;
            // Only NUL is in the pad set, so trailing spaces or any other padding characters
            // remain and make the ordinal comparison fail.
            char[] pad = { '\0' };// UID string tend to be padded. Remove.
            // TrimEnd removes only the trailing run of NULs. "x.y\0\0" becomes "x.y", while a NUL
            // in the middle, as in "x\0.y", stays in place.
            uid = uid.TrimEnd(pad);

            // Uses the same first-match scan as GetSyntaxId. The JPEG_LOSSLESS_NONH_PR_14 and
            // JPEG_LOSSLESS entries are built from identical GetString arguments. If those calls
            // return equal strings, a uid lookup always yields the JPEG_LOSSLESS_NONH_PR_14 entry
            // and never the JPEG_LOSSLESS one.
            foreach (SyntaxEntry entry in TSList)
            {
                ts = entry;
                // Ordinal comparison matches char by char, without culture rules or case folding,
                // so identifiers that differ only in letter case do not match. On a miss the loop
                // ends and TSList[0] is returned, which a caller cannot tell apart from a genuine
                // match on the first entry.
                if (string.Compare(uid, ts.Uid, StringComparison.Ordinal) == 0)             //Found it
                    return ts;
            }
            //The transfer syntax was not found return default
            return TSList[0];
        }
    }
}
