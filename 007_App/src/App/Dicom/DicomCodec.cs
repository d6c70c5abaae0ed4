/*
 * Holds the DICOM codec's file-layout constants, debug logging helpers and the page-saving path.
 * The logging helpers write to the debug output only while the static ShowDebugInfo flag is set.
 * SavePage first checks or derives the DICOM transfer syntax from the requested compression, then
 * builds the list of channel formats that syntax accepts. It passes that list to PageWriter.Create
 * and finally adjusts the syntax to the channel depth that was written. The DicomOptions object
 * passed in is shared state: SavePage overwrites its SaveSyntax, so callers see the final syntax
 * after the call returns.
 */
using System;
using System.Collections;
using System.Diagnostics;
using ImageGear.Formats;
using ImageGear.Formats.DICOM;

using ImageGear.Core;

using App.Codecs;
using App.Filters;
using App.FileFilters;
using App.Formats;
using App.Imaging;
using App.IO;
using App.Saving;
using App.Text;

namespace App.Dicom
{
    internal partial class DicomCodec : DecoderBase
    {
        /// <summary>
        /// A DICOM Part 10 file starts with a 128-byte preamble, followed by the 4-byte "DICM"
        /// prefix at offset 128.
        /// </summary>
        protected const int MED_DCM_PREAMBLE_SIZE = 128;
        protected const int MED_DCM_PREFIX_SIZE = 4;
        protected const string MED_DCM_PREFIX = "DICM";

        /// <summary>
        /// The size is the character count of the PAPYRUS signature string below, so the two must
        /// change together.
        /// </summary>
        protected const int MED_PAP_SIGNITURE_SIZE = 7;
        protected const string MED_PAP_SIGNITURE = "PAPYRUS";

        protected const int MED_DCM_VR_IS_LEN = 12;

        /// <summary>
        /// used in various places where there would otherwise be integer overflow; just have to make very
        /// sure to cast back to an int on sensitive operations (e.g. anything having to do with array bitmap indexing)
        /// </summary>
        protected const uint MAX_VL_FOR_VR_XX = 1024000000;

        /// <summary>
        /// All 32 bits set, the value DICOM uses to mark an element of undefined length.
        /// </summary>
        protected const uint UNKNOWN_VL = 0XFFFFFFFF;

        protected const int PALETTE_TYPE_OB = 0x1008;

        protected const int MAX_RLE_SEGMENTS = 15;

        /// <summary>
        /// Static, so one setting turns logging on or off for every codec instance; each helper
        /// below checks it before writing.
        /// </summary>
        protected static bool ShowDebugInfo = false;

        public DicomCodec()
        {
            InitializeFormatInfo();
            EmptyHook();
        }

        /// <summary>
        /// The caller still builds the message string even when the flag is off; only the write is
        /// skipped.
        /// </summary>
        private static void LogDebugMessage(string message)
        {
            if (ShowDebugInfo)
                Debug.WriteLine(message);
        }

        private static void LogDebugWithSource(object source, string message)
        {
            if (ShowDebugInfo)
                Debug.WriteLine(source, message);
        }

        /// <summary>
        /// The tag string is passed as the category argument of Debug.WriteLine, so it labels the
        /// written value.
        /// </summary>
        private static void LogDebugWithTag(object value, string tag)
        {
            if (ShowDebugInfo)
                Debug.WriteLine(value, tag);
        }

        /// <summary>
        /// Warnings go through the same flag and the same plain WriteLine as ordinary messages,
        /// with no separate level or category.
        /// </summary>
        private static void LogDebugWarning(string message)
        {
            if (ShowDebugInfo)
                Debug.WriteLine(message);
        }

        /// <summary>
        /// Saving helpers
        /// </summary>

        /// <summary>
        /// Return save filter used to save pixel data
        /// </summary>
        private static EncodedImage GetEmbeddedCodecForSyntax(ImGearDICOMTransferSyntaxes syntax)
        {
            /// get the save filter
            CodecFilter jptFilter = (CodecFilter)ImageGear.Formats.ImGearFileFormats.Filters.Get(ImGearFormats.JPEG2K);
            // Looks up the JPEG 2000 filter in the global filter registry and casts it to
            // CodecFilter, so the cast throws if the registered filter is a different type.
            // SavePage calls this only after HasJpeg2kSupport has confirmed the filter is
            // registered.
            CodecFilter.EncodeOptions jptSaveOptions = new CodecFilter.EncodeOptions();
            /// specify different save option parameters
            jptSaveOptions.MakeEmbedded = true;
            // Only JPEG_2K_LOSSLESS_ONLY gives a lossless encoder; JPEG_2K or any other syntax
            // gives a lossy one.
            jptSaveOptions.MakeLossless = syntax == ImGearDICOMTransferSyntaxes.JPEG_2K_LOSSLESS_ONLY;

            // The output is an embedded codestream, because MakeEmbedded is set above.
            EncodedImage saveFilter = jptFilter.CreateSaveFilter(jptSaveOptions);
            return saveFilter;
        }

        /// <summary>
        /// Create save options for lossless jpeg save filter
        /// </summary>
        private static ImagingLibrary.SaveOptions CreateSaveSettings(ImagingLibrary.SaveFormat saveType)
        {
            /// get the save filter
            DicomFileFilter losslessFilter = (DicomFileFilter)ImageGear.Formats.ImGearFileFormats.Filters.Get(ImGearFormats.JPEG);

            /// get the current save options for the JPEGSave filter
            DicomFileFilter.DicomFilterOptions filterOptions = (DicomFileFilter.DicomFilterOptions)(((CodecFilter)losslessFilter).CreateOptions());

            /// create a new save option structure to specify save parameters
            ImagingLibrary.SaveOptions saveOptions = new ImagingLibrary.SaveOptions();

            /// specify different save option parameters
            saveOptions.SaveType = (int)saveType;
            // Quality, decimation and predictor are copied from the JPEG filter's current options.
            // Any change to that filter's defaults therefore carries into these save settings,
            // while the save type comes from the argument.
            saveOptions.SaveQuality = filterOptions.Quality;
            saveOptions.DecimationType = filterOptions.DecimationType;
            // Exif is always turned off for these settings, whatever the JPEG filter's defaults
            // are.
            saveOptions.SaveExif = false;
            saveOptions.Predictor = filterOptions.Predictor;

            return saveOptions;
        }

        /// <summary>
        /// Builds a 32-bit value from two 16-bit reads, with the first word as the high half. The
        /// byte order inside each word is whatever DicomStream.ReadInt16 uses.
        /// </summary>
        internal static int ReadInt32(DicomStream reader)
        {
            Int16 word1 = reader.ReadInt16();
            Int16 word2 = reader.ReadInt16();
            // The mask stops the second word's sign extension from setting the high bits. Example:
            // word1 = 0x0001 and word2 = -1 give (1 << 16) | 0xFFFF = 0x0001FFFF = 131071. Without
            // the mask the result would be -1. A negative first word still gives a negative
            // result.
            int offset = (word1 << 16) | (word2 & 0xFFFF);
            return offset;
        }

        /// <summary>
        /// Only JPEG, RLE and JPEG2K count as supported; every other compression, UNCOMPRESSED
        /// included, returns false.
        /// </summary>
        private static bool IsCompressionSupported(TransferSyntaxEntry image_info)
        {
            /// check the confirmed (known) compression scheme
            switch(image_info.Compression)
            {
              case ImGearCompressions.JPEG:
              case ImGearCompressions.RLE:
              case ImGearCompressions.JPEG2K:
                  return true;
              default:
                  return false;
            }
        }

        #region ISaveFilter Members

        /// <summary>
        /// Lets SavePage skip the JPEG 2000 path when no such filter is registered, rather than
        /// failing inside GetEmbeddedCodecForSyntax.
        /// </summary>
        private bool HasJpeg2kSupport()
        {
            return ImageGear.Formats.ImGearFileFormats.Filters.Contains(ImGearFormats.JPEG2K);
        }

        /// <summary>
        /// The data argument is cast to DicomOptions, so any other type throws
        /// InvalidCastException. dicomData.SaveSyntax may be rewritten twice here: once from the
        /// compression before writing, and once from the written channel depth afterwards.
        /// </summary>
        public override SaveResult SavePage(ImGearRasterPage raster, EncodedImage data, ImageGear.Formats.ImGearCompressions compression, ImageGear.Formats.ImGearSaveOptions options, bool add_transfer_syntax)
        {
            DicomFormat.DicomOptions dicomData = (DicomFormat.DicomOptions)data;
            ArrayList saveFormats = new ArrayList();

            EncodedImage savefilter = null;
            SaveResult info = null;
            // Starts true and is cleared only in the lossy and extended JPEG branch below.
            bool supportsDICOMDisplaySettings = true;
            ImageGear.Core.ImGearColorSpace colorSpace = raster.DIB.ColorSpace;
            // Photometric interpretation is reported as supported only when the source raster is
            // RGB.
            bool supportsPhotoInterpretation = colorSpace.Value == ImageGear.Core.ImGearColorSpaceIDs.RGB;

            /// check if we have to use transfer syntax depending on compression
            if (compression == ImageGear.Formats.ImGearCompressions.UNCOMPRESSED)
            {
                if (!dicomData.LoadSavePixdataTag)
                {
                    /// check if we have valid transfer syntax
                    switch (dicomData.SaveSyntax)
                    {
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.IMPLICIT_VR_LE:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.EXPLICIT_VR_LE:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.EXPLICIT_VR_BE:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_BASELINE_PR_1:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_2_4:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_3_5:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_NONH_PR_6_8:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_NONH_PR_7_9:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_NONH_PR_10_12:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_NONH_PR_11_13:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_PR_14:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_PR_15:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_HIER_PR_16_18:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_HIER_PR_17_19:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_HIER_PR_20_22:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_HIER_PR_21_23:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_HIER_PR_24_26:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_HIER_PR_25_27:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_HIER_PR_28:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_HIER_PR_29:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_FIRSTORDER_PR_14:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_2K_LOSSLESS_ONLY:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_2K:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.RLE:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.DEFAULT:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSY:
                      case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS:
                        break;
                      default:
                        ImageGear.Core.ImGearException.ThrowError(ImageGear.Core.ImGearErrorCodes.UNSUPPORTED_FILE_FMT, string.Format(System.Globalization.CultureInfo.InvariantCulture, "DICOM transfer syntax: {0}, is not supported.", dicomData.SaveSyntax.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                        break;
                    }
                }
            }
            else /// the select filter changed the compression, update transfer syntax
            {
                // A compression outside these four cases leaves SaveSyntax as the caller set it.
                switch (compression)
                {
                  case ImageGear.Formats.ImGearCompressions.JPEG_LOSSLESS:
                      // A lossless JPEG compression is mapped to the JPEG lossless syntax, so the
                      // JPEG_LOSSLESS formats below are selected by this path.
                      dicomData.SaveSyntax = ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS;
                      break;
                  case ImageGear.Formats.ImGearCompressions.JPEG:
                      dicomData.SaveSyntax = ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSY;
                      break;
                  case ImageGear.Formats.ImGearCompressions.JPEG2K:
                      dicomData.SaveSyntax = ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_2K;
                      break;
                  case ImageGear.Formats.ImGearCompressions.RLE:
                      dicomData.SaveSyntax = ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.RLE;
                      break;
                }
            }

            // Each case builds the candidate ChannelFormat list that PageWriter.Create receives,
            // so the syntax decides which colour spaces and bit depths may be written.
            switch (dicomData.SaveSyntax)
            {
                case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_2K_LOSSLESS_ONLY:
                case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_2K:
                    // If the filter is missing or no encoder is created, nothing is added and
                    // PageWriter.Create receives an empty list.
                    if (HasJpeg2kSupport())
                    {
                        savefilter = GetEmbeddedCodecForSyntax(dicomData.SaveSyntax);
                        if (savefilter != null)
                        {
                            saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.RGB, 8, 0, null));
                            saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.GRAY, 8, 0, null));
                            // Adds RGB at each depth from 9 to 16, which is eight entries after
                            // the two 8-bit ones.
                            for (int i = 9; i <= 16; i++)
                            {
                                saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.RGB, i, 0, null));
                            }
                        }
                    }
                    break;
                // Baseline JPEG takes only 8-bit gray and 8-bit RGB.
                case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_BASELINE_PR_1:
                    saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.GRAY, 8, 0, null));
                    saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.RGB, 8, 0, null));
                    break;
                case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_2_4:
                case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSY:
                    saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.GRAY, 8, 0, null));
                    saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.RGB, 8, 0, null));
                    // Extended and lossy JPEG stop at 12 bits, so this loop adds four RGB entries
                    // (9, 10, 11, 12).
                    for (int i = 9; i <= 12; i++)
                    {
                        saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.RGB, i, 0, null));
                    }
                    // Signed pixel data turns DICOM display settings off. For unsigned data they
                    // are turned off only when the metadata data set holds one of the two LUT
                    // sequences checked below.
                    if (raster.DIB.Signed)
                    {
                        supportsDICOMDisplaySettings = false;
                    }
                    else if (raster.Metadata.Child != null)
                    {
                        // The as casts give null when a node is not a metadata tree, so a
                        // different tree shape leaves display settings on instead of throwing.
                        ImGearMetadataTree root = raster.Metadata.Child as ImGearMetadataTree;
                        if (root != null)
                        {
                            ImGearMetadataTree dataSet = root.Children.LookUp(7) as ImGearMetadataTree;
                            // Modality LUT Sequence (0028,3000) or VOI LUT Sequence (0028,3010)
                            if (dataSet != null && (dataSet.Children.LookUp(0x00283000) != null || dataSet.Children.LookUp(0x00283010) != null))
                                supportsDICOMDisplaySettings = false;
                        }
                    }
                    
                    break;
                // The lossless JPEG syntaxes are the only JPEG ones that also accept 8-bit palette
                // images.
                case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_PR_14:
                case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_FIRSTORDER_PR_14:
                case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS:
                    saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.GRAY, 8, 0, null));
                    saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.RGB, 8, 0, null));
                    saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.PALETTE, 8, 0, null));

                    
                    for (int i = 9; i <= 16; i++)
                    {
                        saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.RGB, i, 0, null));
                    }
                    break;
                case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.RLE:
                    /// 8 bit gray and RGB supported
                    saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.RGB, 8, 0, null));
                    saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.PALETTE, 8, 0, null));
                    {
                        // No plain 8-bit gray entry is added for RLE. This third entry is gray
                        // unless the planar configuration is PLANE_BY_PLANE and a DIB exists, in
                        // which case it takes the source colour space; for example, a
                        // plane-by-plane RGB source gives a second 8-bit RGB entry.
                        ImageGear.Core.ImGearColorSpaceIDs planeByPlaneColorSpace = ImageGear.Core.ImGearColorSpaceIDs.GRAY;
                        //Save the RLE with plane by plane configuration with the source image color
                        //space(for 8 bit and above) to be JPEG 3.7 and (for monochrome2) DCMTK compiliance.
                        if (dicomData.PlanarConfiguration == ImageGear.Formats.DICOM.ImGearDICOMPlanarConfigurations.PLANE_BY_PLANE
                            && raster.DIB != null)
                        {
                            planeByPlaneColorSpace = raster.DIB.ColorSpace.Value;
                        }
                        saveFormats.Add(new ChannelFormat(planeByPlaneColorSpace, 8, 0, null));
                    }
                    for (int i = 9; i <= 16; i++)
                    {
                        saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.RGB, i, 0, null));
                    }
                    break;
                // JPEG-LS and any syntax not listed above accept RGB from 8 to 32 bits (25
                // entries), then 8-bit palette and 8-bit gray, which makes 27 formats.
                case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LS_LOSSLESS:
                case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LS_LOSSY:
                default:
                    saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.RGB, 8, 0, null));
                    for (int i = 9; i <= 32; i++)
                    {
                        saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.RGB, i, 0, null));
                    }
                    saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.PALETTE, 8, 0, null));
                    saveFormats.Add(new ChannelFormat(ImageGear.Core.ImGearColorSpaceIDs.GRAY, 8, 0, null));
                    break;
            }
            // One FormatFeatures instance is shared by every RGB entry, so changing it later
            // affects all of them. Gray and palette entries get no features.
            FormatFeatures features = new FormatFeatures();

            features.SupportsDICOMDisplaySettings = supportsDICOMDisplaySettings;
            features.SupportsPhotoInterpretation = supportsPhotoInterpretation;

            foreach (ChannelFormat format in saveFormats)
            {
                if (format.ColorSpace.Value == ImageGear.Core.ImGearColorSpaceIDs.RGB)
                    format.FormatFeatures = features;
            }

            // The syntax fix-ups below depend on ChannelDepths[0] of the result, so they must run
            // after the page is written.
            info = PageWriter.Create(raster, saveFormats, options, add_transfer_syntax);

            // Lossy JPEG written above 8 bits becomes extended JPEG; for example, a 12-bit result
            // changes JPEG_LOSSY to JPEG_EXTENDED_PR_2_4, and an 8-bit result keeps JPEG_LOSSY.
            if (dicomData.SaveSyntax == ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSY)
            {
                if (info.ChannelDepths[0] > 8)
                {
                    dicomData.SaveSyntax = ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_2_4;
                }
            }
            // Only an extended syntax that came in from the caller can be lowered here, because
            // the step above sets extended only when the depth is over 8. For example, extended
            // with an 8-bit result becomes JPEG_BASELINE_PR_1.
            if (dicomData.SaveSyntax == ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_2_4
                && info.ChannelDepths[0] <= 8)
            {
                dicomData.SaveSyntax = ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_BASELINE_PR_1;
            }

            return info;
        }

        /// <summary>
        /// Adds the lengths in order; an empty array gives 0, and a null array throws when Length
        /// is read.
        /// </summary>
        private static int SumArray(int[] lengths)
        {
            int sum = 0;
            for (int i = 0; i < lengths.Length; ++i)
                sum += lengths[i];

            return sum;
        }

        #endregion // ISaveFilter Members
    }
}
