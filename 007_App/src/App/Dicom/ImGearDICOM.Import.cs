/*
 * Turns a DICOM stream into raster pages and handles format detection, page counting and saving
 * for the codec. LoadRasterPage hands compressed pixel data to the registered JPEG or JPEG 2000
 * filter, and for other syntaxes allocates a raster whose color space and channel depths come from
 * the samples, bits stored and photometric interpretation. DetectFormat calls
 * DetectTransferSyntax, which first looks for the Part 10 signature after the 128-byte preamble
 * and otherwise rewinds and probes implicit little-endian, explicit little-endian and explicit
 * big-endian encodings in that order, as the load mode allows. SaveFile clones the page metadata
 * into a new tree, prepares its data set and writes it with the page's own transfer syntax.
 */
using System;
using System.IO;
using App.Text;
using Dicom.TransferSyntaxTables;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.DICOM;
using ႥႤ;
using ႳႤ;
using ႳႤႠ;
using ႳႤႤ;
using ႳႭ;
using ႳႭႷ;
using ႳႳ;

namespace App.Dicom
{
    internal partial class DicomCodec : DecoderBase
    {
        public override ImGearRasterPage LoadRasterPage(DicomPageBase pageBase)
        {
            DicomPage page = (DicomPage)pageBase;
            // These defaults (Planar color space, one channel of depth 0) are what the raster gets
            // when SamplesPerPixel is 0 or is a value other than 1 or 3, because no branch below
            // replaces them.
            int[] channelDepths = new int[1];
            ImGearColorSpace colorSpace = new ImGearColorSpace(ImGearColorSpaceIDs.Planar);
            ImGearRasterPage result = null;
            bool pageLoaded = false;

            if (page.ImageInfo.SamplesPerPixel != 0)
            {
                ByteOrder byteOrder;

                // Encapsulated JPEG and JPEG 2000 syntaxes are decoded by another filter working
                // on the same stream; every other syntax falls to default, where only an empty
                // raster is described.
                switch (page.TransferSyntax.TS_mode)
                {
                    case ImGearDICOMTransferSyntaxes.JPEG_BASELINE_PR_1: //Process 1 - Baseline
                    case ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_2_4: //Process 2, 4 - Extended 
                    case ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_3_5: //Process 3, 5 - Extended
                    case ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_NONH_PR_6_8: //Process 6, 8 - Spectral non-hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_NONH_PR_7_9: //Process 7, 9 - Spectral non-hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_NONH_PR_10_12: //Process 10, 12 - Full progressive, non-hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_NONH_PR_11_13: //Process 11, 13 - Full progressive, non-hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_PR_14: //Process 14 - Lossless, non-hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_PR_15: //Process 15 - Lossless, non-hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_HIER_PR_16_18: //Process 16, 18 - Extended, hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_HIER_PR_17_19: //Process 17, 19 - Extended, hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_HIER_PR_20_22: //Process 20, 22 - Spectral, hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_HIER_PR_21_23: //Process 21, 23 - Spectral, hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_HIER_PR_24_26: //Process 24, 26 - Full progressive, hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_HIER_PR_25_27: //Process 25, 27 - Full progressive, hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_HIER_PR_28: //Process 28 - Lossless, hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_HIER_PR_29: //Process 29 - Lossless, hierarchical
                    case ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_FIRSTORDER_PR_14: //Process 14, non-hierarchical, 1st order
                    case ImGearDICOMTransferSyntaxes.JPEG_LOSSY: //Other DICOM Transfer Syntaxes
                    case ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS: //Other DICOM Transfer Syntaxes

                        // The byte order is captured before the fragment header and the JPEG page
                        // reader touch the shared stream, and it is written back before
                        // LoadRasterPage, so any byte order the reader leaves behind does not
                        // carry into decoding.
                        byteOrder = page.m_stream.GetByteOrder();
                        // The fragment header is consumed here, and the JPEG reader created next
                        // starts from the stream position this leaves.
                        page.ReadFragmentHeader();
                        DicomFileFilter jpegFilter = (DicomFileFilter)ImGearFileFormats.Filters.Get(ImGearFormats.JPEG);
                        DicomFileFilter.DicomFilterOptions jpegOptions =
                            (DicomFileFilter.DicomFilterOptions)((CodecFilter)jpegFilter).CreateOptions();

                        if (jpegFilter != null)
                        {
                            page.JPEGheader =
                               (DicomFileFilter.DicomPageHeader)((DecoderBase)jpegFilter).
                               CreatePageReader(page.m_stream, page.ImageInfo.PageNumber, false, (EncodedImage)jpegOptions);

                            page.m_stream.SetByteOrder(byteOrder);

                            result = ((DecoderBase)jpegFilter).LoadRasterPage((DicomPageBase)page.JPEGheader);

                            // A palette-color image that the JPEG filter returned as
                            // single-channel intensity is replaced by a BGR page of the same size
                            // and depths. The color profile, a clone of the metadata child and the
                            // resolution are carried over from the decoded page.
                            if (page.ImageInfo.PhotoInterpretation == ImGearDICOMPhotoInterpretations.PALETTE_COLOR
                                && result.DIB.ColorSpace.Value == ImGearColorSpaceIDs.I)
                            {
                                ImGearRasterPage palettePage = new ImGearRasterPage(result.DIB.Width,
                                                                           result.DIB.Height,
                                                                           new ImGearColorSpace(ImGearColorSpaceIDs.BGR),
                                                                           result.DIB.ChannelDepths,
                                                                           false);

                                palettePage.ColorProfile = result.ColorProfile;
                                if (result.Metadata != null)
                                    palettePage.Metadata.Child = (ImGearMetadataNode)result.Metadata.Child.Clone();

                                palettePage.DIB.ImageResolution = result.DIB.ImageResolution;

                                result = palettePage;
                            }
                        }

                        // Setting pageLoaded stops the uncompressed allocation after the switch
                        // from replacing the decoded page.
                        pageLoaded = true;
                        break;

                    case ImGearDICOMTransferSyntaxes.JPEG_2K_LOSSLESS_ONLY:
                    case ImGearDICOMTransferSyntaxes.JPEG_2K:
                        // Same order as the JPEG branch: save the byte order, read the fragment
                        // header, create the JPEG 2000 page reader, restore the byte order, then
                        // load.
                        byteOrder = page.m_stream.GetByteOrder();
                        page.ReadFragmentHeader();
                        DecoderBase jpeg2000Filter = (DecoderBase)ImGearFileFormats.Filters.Get(ImGearFormats.JPEG2000);
                        EncodedImage jpeg2000Options = ((CodecFilter)jpeg2000Filter).CreateOptions();

                        if (jpeg2000Filter != null)
                        {
                            page.JPEG2Kheader = jpeg2000Filter.
                               CreatePageReader(page.m_stream, page.ImageInfo.PageNumber, false, jpeg2000Options);

                            page.m_stream.SetByteOrder(byteOrder);
                            result = jpeg2000Filter.LoadRasterPage(page.JPEG2Kheader);
                        }

                        pageLoaded = true;
                        break;

                    default:
                        // Only one or three samples per pixel are handled here. With any other
                        // count, the Planar defaults above remain.
                        switch (page.ImageInfo.SamplesPerPixel)
                        {
                            case 1:
                                // Checked before the "> 8" test, so 32-bit single-sample data gets
                                // a single 32-bit intensity channel instead of reaching the
                                // palette check.
                                if (page.ImageInfo.BitsStored == 32)
                                {
                                    colorSpace = new ImGearColorSpace(ImGearColorSpaceIDs.I);
                                    channelDepths[0] = 32;
                                }
                                else if (page.ImageInfo.BitsStored == 1)
                                {
                                    // One bit stored gives an RGB color space with a single 1-bit
                                    // channel depth.
                                    colorSpace = new ImGearColorSpace(ImGearColorSpaceIDs.RGB);
                                    channelDepths = new int[] { 1 };
                                }
                                else if (page.ImageInfo.BitsStored > 8)
                                {
                                    if (page.ImageInfo.PhotoInterpretation == ImGearDICOMPhotoInterpretations.PALETTE_COLOR)
                                    {
                                        channelDepths = new int[3];
                                        ArrayHelper.Fill(channelDepths, page.ImageInfo.BitsStored);
                                        colorSpace = new ImGearColorSpace(ImGearColorSpaceIDs.RGB);
                                    }
                                    else
                                    {
                                        colorSpace = new ImGearColorSpace(ImGearColorSpaceIDs.I);
                                        channelDepths[0] = page.ImageInfo.BitsStored;
                                    }
                                }
                                else
                                {
                                    // Covers BitsStored values of 8 or less other than 1. BGR is
                                    // chosen only when the image is palette color and all three
                                    // LUTs are present, otherwise intensity. The depth is always
                                    // 8, so BitsStored 6 is allocated as one 8-bit channel.
                                    if (page.ImageInfo.PhotoInterpretation == ImGearDICOMPhotoInterpretations.PALETTE_COLOR
                                        && page.ImageInfo.LUTRed != null
                                        && page.ImageInfo.LUTGreen != null
                                        && page.ImageInfo.LUTBlue != null)
                                        colorSpace = new ImGearColorSpace(ImGearColorSpaceIDs.BGR);
                                    else
                                        colorSpace = new ImGearColorSpace(ImGearColorSpaceIDs.I);

                                    channelDepths = new int[] { 8 };
                                }
                                break;

                            case 3:
                                // Any three-sample interpretation other than RGB is treated as
                                // YCbCr, always at 8 bits per channel.
                                if (page.ImageInfo.PhotoInterpretation == ImGearDICOMPhotoInterpretations.RGB)
                                    colorSpace = new ImGearColorSpace(ImGearColorSpaceIDs.RGB);
                                else
                                    colorSpace = new ImGearColorSpace(ImGearColorSpaceIDs.YCbCr);

                                channelDepths = new int[] { 8, 8, 8 };
                                break;
                        }
                        break;
                }
            }

            // Builds a blank Columns by Rows raster from the color space and depths chosen above.
            // Pages decoded by the JPEG or JPEG 2000 filter skip this.
            if (!pageLoaded)
               result = new ImGearRasterPage(page.ImageInfo.Columns,
                                           page.ImageInfo.Rows,
                                           colorSpace,
                                           channelDepths,
                                           false);

            // These post-steps run for decoded and allocated pages alike, so they overwrite
            // whatever the embedded filter set, including the metadata cloned for palette pages.
            result.DIB.ImageResolution = (IImGearResolution)page.ImageInfo.GetResolution();

            // Two's-complement pixel representation marks the DIB as signed. Other representations
            // leave Signed at its default.
            if (page.ImageInfo.PixelRepresenation == ImGearDICOMPixelRepresenations.COMPLEMENT_2S)
                result.DIB.Signed = true;

            result.Metadata.Child = (ImGearMetadataNode)page.GetMetadataTree();

            // Display settings are built from the metadata just attached, so this must follow the
            // metadata assignment. Only single-channel intensity pages get them.
            if (result.DIB.ColorSpace.Value == ImGearColorSpaceIDs.I)
            {
                ImGearDICOMDisplaySettings displaySettings = new ImGearDICOMDisplaySettings();

                displaySettings.UpdateFromMetadata(result.Metadata);

                result.DICOMDisplaySettings = (IImGearDICOMDisplaySettings)displaySettings;
            }

            return result;
        }

        public override
          PageLoader CreateLoader(DicomStream stream, bool initialize, EncodedImage options)
        {
            // The builder is the loader that is returned. Initialize runs only on request, but
            // page offsets are always computed, with null options when the passed options are not
            // DICOM options.
            DicomPageBuilder builder = new DicomPageBuilder(stream);

            if (initialize)
                builder.Initialize();

            builder.ComputePageOffsets(options as DicomFormat.DicomOptions);

            return builder;
        }

        /// <summary>
        /// Returns true on the first match. The matching step fills result with the transfer syntax
        /// mode, VR kind, and whether it came from the Part 10 header or from autodetection. Each
        /// probe rewinds to offset 0 and sets its byte order, so the stream's byte order is left as
        /// the last probe set it.
        /// </summary>
        public static bool DetectTransferSyntax(DicomStream stream, DetectResult result, DicomFormat.DicomOptions options)
        {
            bool found = false;
            DicomSyntaxMode mode = options.LoadMode;

            byte[] signature = null;

            try
            {
                // A Part 10 file has a 128-byte preamble followed by a 4-byte signature. A stream
                // too short for that read leaves signature null.
                stream.Seek(128, SeekMode.Begin);
                signature = stream.ReadBytes(4);
            }
            catch (EndOfStreamException)
            {
            }

            // Rewinding here means the probes, and any caller, start from the beginning whether or
            // not the signature read succeeded.
            stream.Seek(0, SeekMode.Begin);

            // A signature match records PART_10 only. TS_mode and VRType are not set here, and
            // none of the probes below run.
            if (StringCache.GetString(148705928).CompareTo(AsciiEncoder.GetString(4, signature, 0)) == 0)
            {
                result.found_from = ImGearDICOMTransferSyntaxes.PART_10;
                result.file_had_part_10 = true;
                found = true;
            }

            if (!found)
            if (mode == DicomSyntaxMode.IMP_VR_LITTLE_ENDIAN_ONLY || mode == DicomSyntaxMode.IG_DCM_FORCE_FIND_TRANS_SYNTAX)
            {
                stream.Seek(0, SeekMode.Begin);
                stream.SetByteOrder(ByteOrder.LittleEndian);
                bool explicitVr;

                {
                    explicitVr = false;
                    DicomDataSet dataSet = new DicomDataSet(stream, result, null, null);

                    // A fresh DicomDataSet on the rewound stream probes elements read as implicit
                    // VR. Success is reported as IMPLICIT_VR_LE found by autodetection.
                    found = dataSet.ProbeElements(explicitVr, 3, options.DetectSkipDIMSE);

                    if (found)
                    {
                        result.VRType = VrEncodingKind.Implicut;
                        result.TS_mode = ImGearDICOMTransferSyntaxes.IMPLICIT_VR_LE;
                        result.found_from = ImGearDICOMTransferSyntaxes.AUTODETECT;
                        result.file_had_part_10 = false;
                    }
                }

            }
            if (!found)
            if (mode == DicomSyntaxMode.EXP_VR_LITTLE_ENDIAN_ONLY || mode == DicomSyntaxMode.IG_DCM_FORCE_FIND_TRANS_SYNTAX)
            {
                if (!found)
                {
                    stream.Seek(0, SeekMode.Begin);
                    stream.SetByteOrder(ByteOrder.LittleEndian);
                    bool explicitVr;

                    {
                        explicitVr = true;
                        DicomDataSet dataSet = new DicomDataSet(stream, result, null, null);

                        found = dataSet.ProbeElements(explicitVr, 3, options.DetectSkipDIMSE);

                        if (found)
                        {
                            result.VRType = VrEncodingKind.Explicit;
                            result.TS_mode = ImGearDICOMTransferSyntaxes.EXPLICIT_VR_LE;
                            result.found_from = ImGearDICOMTransferSyntaxes.AUTODETECT;
                            result.file_had_part_10 = false;
                        }
                    }

                }
            }

            if (!found)
            if (mode == DicomSyntaxMode.EXP_VR_BIG_ENDIAN_ONLY || mode == DicomSyntaxMode.IG_DCM_FORCE_FIND_TRANS_SYNTAX)
            {
                if (!found)
                {
                    stream.Seek(0, SeekMode.Begin);
                    stream.SetByteOrder(ByteOrder.BigEndian);
                    bool explicitVr;

                    {
                        explicitVr = true;
                        DicomDataSet dataSet = new DicomDataSet(stream, result, null, null);

                        found = dataSet.ProbeElements(explicitVr, 3, options.DetectSkipDIMSE);

                        if (found)
                        {
                            result.VRType = VrEncodingKind.Explicit;
                            result.TS_mode = ImGearDICOMTransferSyntaxes.EXPLICIT_VR_BE;
                            result.found_from = ImGearDICOMTransferSyntaxes.AUTODETECT;
                            result.file_had_part_10 = false;
                        }
                    }

                }
            }
            return found;
        }


        public override bool CanSaveFile(DicomStream stream)
        {
            // Always raises UNSUPPORTED through ThrowError.
            ImGearException.ThrowError(ImGearErrorCodes.UNSUPPORTED);
            return false;
        }

        public override bool DetectFormat(DicomStream stream, ref IGDetectData detectData, EncodedImage options, ImGearLoadOptions loadOptions)
        {
            bool found = false;

            ByteOrder byteOrder;
            DetectResult result;


            // Streams shorter than 132 bytes (preamble plus signature) are rejected without
            // reading, so even a headerless data set that small is not detected.
            if (stream.HasBytes(128 + 4))
            {
                // DetectTransferSyntax leaves the stream in whatever byte order its last probe
                // used, so the caller's byte order is restored afterwards. The DetectResult is
                // local, and only the boolean reaches the caller.
                byteOrder = stream.GetByteOrder();
                found = DetectTransferSyntax(stream, result = new DetectResult(), options as DicomFormat.DicomOptions);

                stream.SetByteOrder(byteOrder);
            }

            return found;
        }


        private void ReadPageMetadata(ImGearRasterPage page, DicomStream stream)
        {

            ImGearMetadataNode node;

            node = page.Metadata.Child;
        }

        private ImGearDICOMValueRepresentations GetValueRepresentation(ImGearMetadataTree tree)
        {
            // A tree is passed to the node overload through a cast to its node type.
            return GetValueRepresentation((ImGearMetadataNode)tree);
        }

        public void SaveFile(DicomStream source, DicomStream output, ImGearMetadataHead head,
                     DicomPage page)
        {
            ImGearMetadataNode node;

            // Saving needs the page's DICOM options, and it stops with UNSUPPORTED when they are
            // missing.
            if (page.Options == null)
                ImGearException.ThrowError(ImGearErrorCodes.UNSUPPORTED, "DICOM ႳႣႩ ႳႳ == null");

            DicomFormat.DicomOptions options = page.Options;
            ImGearMetadataTree root = new ImGearMetadataTree(ImGearMetadataFormats.DICOM, 48);
            // The caller's metadata is cloned into a new tree with ID 48, so preparing the data
            // set below does not change head.
            root.Children.Add((ImGearMetadataNode)head.Child.Clone());

            // Overwrites SaveSyntax on the page's own options object, so the page's transfer
            // syntax always wins over any syntax requested there. The table entry supplies the
            // explicit-VR flag used for writing.
            options.SaveSyntax = page.TransferSyntax.TS_mode;
            TransferSyntaxEntry syntax = TransferSyntaxTable.GetByTransferSyntax(options.SaveSyntax);

            ImGearMetadataTree dataSet = (ImGearMetadataTree)root.Children.ႰႳ((Enum)ImGearDICOMTagsIDs.FORMAT);
            if (dataSet != null)
                dataSet = (ImGearMetadataTree)dataSet.Children.ႰႳ((Enum)ImGearDICOMTagsIDs.DataSet);

            // If either lookup yields null, preparation is skipped and saving goes on with the
            // unprepared tree.
            if (dataSet != null)
                PrepareDataSet(dataSet, page.ImageInfo, false);

            node = root.Children.LookUp(48);

            // The Part 10 write, when requested, comes before the tag contents, since both write
            // to the same output in sequence.
            if (options.SaveAsPart10)
                WriteFile(output, (ImGearMetadataTree)node, options);

            node = ((ImGearMetadataTree)node).Children.LookUp(7);
            // Child 7 of the saved tree must exist, otherwise UNSUPPORTED is raised with a message
            // about missing meta-information and nothing more is written.
            if (node == null)
            {
                ImGearException.ThrowError(ImGearErrorCodes.UNSUPPORTED, "No DICOM file Meta-information.");
                return;
            }

            // The writer gets both streams plus the image info and options, and writes child 7's
            // subtree with explicit or implicit VR as the save syntax requires.
            DicomTagWriter writer = new DicomTagWriter(output, source, page.ImageInfo, options);

            WriteTreeContents(writer, (ImGearMetadataTree)node, syntax.VRExplicit);
        }

        public override DicomPageBase CreatePageReader(DicomStream stream, int pageNumber, bool readMetadata, EncodedImage options)
        {
            // The page loads as soon as it is created. Metadata is applied only when readMetadata
            // is true, and options of another type leave Options null.
            DicomPage page = new DicomPage(stream, pageNumber);
            page.Options = options as DicomFormat.DicomOptions;

            page.Load();

            if (readMetadata)
                page.ApplyMetadata(page.m_DICOMMetadata.Metadata);

            return page;
        }



        public override EncodedImage CreateOptions()
        {
            // This codec has no options of its own and always raises UNSUPPORTED. The JPEG paths
            // above ask the embedded filters for their options instead.
            ImGearException.ThrowError(ImGearErrorCodes.UNSUPPORTED);
            return null;
        }
    
        public override int GetPageCount(DicomStream stream, EncodedImage options)
        {
            int count = 0;

            // A full page load is needed just to read the frame count.
            DicomPage page = new DicomPage(stream);
            
            page.Options = options as DicomFormat.DicomOptions;
            page.Load();

            count = (int) page.ImageInfo.NumberOfFrames;
            // A file with no frame count still counts as one page when ImagePosition is positive.
            // Example: NumberOfFrames 0 with ImagePosition 1024 returns 1, while ImagePosition 0
            // returns 0.
            if (count == 0)
            {
                if (page.ImageInfo.ImagePosition > 0)
                    count = 1;
            }

            return count;
        }
    }
}
