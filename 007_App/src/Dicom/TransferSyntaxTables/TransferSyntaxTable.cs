/*
 * Gives DICOM transfer syntax properties, looked up from either an ImageGear transfer syntax enum
 * value or a UID string. Each entry pairs a syntax with a byte order, a boolean flag and an
 * ImageGear compression kind. GetByUid first resolves the UID to an enum value through
 * TransferSyntaxTable2.FindTransferSyntax. It then passes that value to GetByTransferSyntax, which
 * scans List and falls back to its final entry. Because of that fallback, UNKNOWN must remain the
 * last element of List.
 */
using App.Text;

namespace Dicom.TransferSyntaxTables
{
  internal class TransferSyntaxTable
  {
    /// <summary>
    /// The order matters in two ways. Lookups return the first entry whose TS matches, and the last
    /// element serves as the fallback. Only EXPLICIT_VR_BE is big-endian. The boolean flag is false
    /// only for DEFAULT, IMPLICIT_VR_LE and UNKNOWN. RLE, the JPEG family and the JPEG 2000 family
    /// carry a compression kind. JPEG-LS, JPIP, MPEG2, RFC 2557 and XML entries carry NONE, as do
    /// the uncompressed syntaxes.
    /// </summary>
    public static TransferSyntaxEntry[] List = {
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.DEFAULT, CompressionKinds.ByteOrder.LittleEndian, false, ImageGear.Formats.ImGearCompressions.NONE),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.IMPLICIT_VR_LE, CompressionKinds.ByteOrder.LittleEndian, false, ImageGear.Formats.ImGearCompressions.NONE),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.EXPLICIT_VR_LE, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.NONE),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.EXPLICIT_VR_BE, CompressionKinds.ByteOrder.BigEndian, true, ImageGear.Formats.ImGearCompressions.NONE),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.RLE, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.RLE),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_BASELINE_PR_1, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSY, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_2_4, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_3_5, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_NONH_PR_6_8, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_NONH_PR_7_9, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_NONH_PR_10_12, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_NONH_PR_11_13, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_PR_14, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_PR_15, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_HIER_PR_16_18, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_HIER_PR_17_19, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_HIER_PR_20_22, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_HIER_PR_21_23, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_HIER_PR_24_26, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_HIER_PR_25_27, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_HIER_PR_28, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_HIER_PR_29, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_FIRSTORDER_PR_14, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LS_LOSSLESS, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.NONE),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LS_LOSSY, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.NONE),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_2K_LOSSLESS_ONLY, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG2K),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_2K, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG2K),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_2000_PART_2_MULTI_COMPONENT_IMAGE_COMPRESSION_Lossless_Only, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG2K),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_2000_PART_2_MULTI_COMPONENT_IMAGE_COMPRESSION, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.JPEG2K),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPIP_REFERENCED, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.NONE),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPIP_REFERENCED_DEFLATE, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.NONE),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.MPEG2_MAIN_PROFILE, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.NONE),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.MPEG2_MAIN_PROFILE_HIGH_LEVEL, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.NONE),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.RFC_2557_MIME_ENCAPSULATION, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.NONE),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.XML, CompressionKinds.ByteOrder.LittleEndian, true, ImageGear.Formats.ImGearCompressions.NONE),
      new TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.UNKNOWN, CompressionKinds.ByteOrder.LittleEndian, false, ImageGear.Formats.ImGearCompressions.NONE)
    };

    public static TransferSyntaxEntry GetByTransferSyntax(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes syntax)
    {
      // This is a linear scan over the whole table. It is cheap because the table is a small fixed
      // array, and each call searches it again from the start.
      foreach (TransferSyntaxEntry entry in List)
      {
        // Entries are compared on TS alone. If two entries had the same TS, the later one could
        // never be returned.
        if (entry.TS == syntax)
        {
          return entry;
        }
      }
      // Any syntax missing from List gets the last entry, which is UNKNOWN with little-endian byte
      // order, a false flag and no compression. For example, an enum value added to ImageGear but
      // not to this table lands here. An empty List would throw at this index.
      return List[List.Length - 1];
    }

    public static TransferSyntaxEntry GetByUid(string uid)
    {
      // The UID is matched by the second table, TransferSyntaxTable2. Only the enum value from the
      // returned SyntaxEntry is used, while its Uid and Name are ignored.
      SyntaxEntry found = TransferSyntaxTable2.FindTransferSyntax(uid);
      ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes syntax = found.TransferSyntax;
      // The UID and this table are linked only through the enum value. A syntax that
      // TransferSyntaxTable2 knows but List lacks still resolves, but it resolves to the UNKNOWN
      // entry.
      return GetByTransferSyntax(syntax);
    }
  }
}
