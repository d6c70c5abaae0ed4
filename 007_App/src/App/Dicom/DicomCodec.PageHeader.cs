/*
 * Describes how a raster page is laid out as DICOM image pixel data, and holds the palette lookup
 * tables that go with it. The PageHeader constructor takes the page, the save result (channel
 * depths, color space, signedness) and the DICOM options. From the combined depth it sets bits
 * allocated, bits stored, high bit and samples per pixel. It then picks a photometric
 * interpretation from the color space, corrects it against the sample count and the chosen
 * transfer syntax, and derives pixel spacing from the page resolution. For an IA page with a
 * palette it calls LoadPalette, which fills three 16-bit LookupTable instances, while
 * GetResolution, BytesPerRow, ImageByteCount and IsSameFormat read back the fields the constructor
 * set.
 */
using System;

using ImageGear;
using ImageGear.Art;
using ImageGear.Core;
using ImageGear.Processing;


using ImageGear.Formats.DICOM;

using ႳႭ;
using App.Text;

namespace App.Dicom
{
    internal partial class DicomCodec : DecoderBase
    {
        #region Палитра LUT

        internal partial class LookupTable
        {
            /// <summary>
            /// Number of entries; the tree constructor replaces the descriptor's value with the
            /// length of the data actually read.
            /// </summary>
            public int Count;
            /// <summary>
            /// First stored pixel value mapped to entry 0, taken from the descriptor's second
            /// value; 0 when the table is built by count.
            /// </summary>
            public int FirstStoredPixValueMapped;
            /// <summary>
            /// Bits per entry: 16 for tables built by count, the descriptor's third value
            /// otherwise, and left at 0 when the tree has no usable descriptor.
            /// </summary>
            public int BitsPerEntry;
            /// <summary>
            /// Entry values; stays null when the tree constructor finds no array under the data
            /// tag.
            /// </summary>
            public UInt16[] LUTData;

            /// <summary>
            /// Creates an empty table of count 16-bit entries mapping from stored value 0;
            /// LoadPalette fills LUTData afterwards.
            /// </summary>
            public LookupTable(int count)
            {
                Count = count;
                FirstStoredPixValueMapped = 0;
                BitsPerEntry = 16;

                LUTData = new UInt16[count];
            }

            /// <summary>
            /// Reads a LUT from metadata. The descriptor tag supplies count, first mapped value and
            /// bit depth, and the data tag supplies the entries. If either tag is missing or is not
            /// an array leaf, the matching fields keep their defaults.
            /// </summary>
            public LookupTable(ImGearMetadataTree tree, ImGearDICOMTagsIDs descriptorTag, ImGearDICOMTagsIDs dataTag, bool signedValues)
            {

                ImGearMetadataNode node = tree.Children.LookUp((int)descriptorTag);

                if (node is ImGearMetadataLeaf && ((ImGearMetadataLeaf)node).Data is Array)
                {
                    Array descriptor = (Array)((ImGearMetadataLeaf)node).Data;

                    // A descriptor with fewer than three values is ignored entirely, so no field
                    // comes from a partial one.
                    if (descriptor.Length > 2)
                    {
                        Count = Convert.ToInt32(descriptor.GetValue(0));
                        FirstStoredPixValueMapped = Convert.ToInt32(descriptor.GetValue(1));
                        BitsPerEntry = Convert.ToInt32(descriptor.GetValue(2));
                    }
                }

                // Returning below leaves LUTData null, while Count and BitsPerEntry may already
                // hold descriptor values.
                node = tree.Children.LookUp((int)dataTag);
                if (!(node is ImGearMetadataLeaf))
                    return;

                ImGearMetadataLeaf leaf = (ImGearMetadataLeaf)node; // определен числом элементов
                if (!(leaf.Data is Array))
                    return;

                Array values = (Array)leaf.Data;
                // Example: a descriptor count of 256 with 4096 data values leaves Count at 4096,
                // so Count matches LUTData.
                Count = values.Length;

                // Each value goes through Convert.ToUInt16, which throws OverflowException for
                // anything outside 0..65535, such as a negative entry.
                LUTData = new UInt16[Count];

                //реальные значения палитры
                for (int i = 0; i < values.Length; i++)
                    LUTData[i] = Convert.ToUInt16(values.GetValue(i));
            }
        }
        #endregion


        #region Внутренняя запись перемееных
        internal partial class PageHeader
        {
            /// <summary>
            /// Builds the header for one frame. The steps run in this order because the photometric
            /// checks depend on the SamplesPerPixel and PlanarConfiguration set by the depth
            /// switch, and LoadPalette may replace the interpretation chosen from the color space.
            /// </summary>
            public PageHeader(ႳႭႨ.SaveResult saveResult, DicomFormat.DicomOptions options, ImGearRasterPage page)
            {
                // Pixel-by-pixel is the default; only the 24-bit case takes the configuration from
                // the options.
                PlanarConfiguration = ImGearDICOMPlanarConfigurations.PIXEL_BY_PIXEL;
                Rows = page.DIB.Height;
                Columns = page.DIB.Width;

                // bitDepth is SumArray's result over the channel depths; for three 8-bit channels
                // the switch expects 24.
                int bitDepth = SumArray(saveResult.ChannelDepths);
                switch (bitDepth)
                {
                    case 8:
                        BitsAllocated = BitsStored = 8;
                        HighBit = 7;
                        SamplesPerPixel = 1;
                        break;

                    // Depths 9 to 16 are stored in 16-bit words with the high bit one below the
                    // stored width: a depth of 12 gives BitsAllocated 16, BitsStored 12, HighBit
                    // 11.
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                        BitsAllocated = 16;
                        BitsStored = bitDepth;
                        HighBit = bitDepth - 1;
                        SamplesPerPixel = 1;
                        break;

                    // 24 bits means three 8-bit samples, and only here can PLANE_BY_PLANE enter,
                    // through options.PlanarConfiguration.
                    case 24:
                        BitsAllocated = BitsStored = 8;
                        HighBit = 7;
                        SamplesPerPixel = 3;
                        PlanarConfiguration = options.PlanarConfiguration;
                        break;

                    // 32 bits is treated as one 32-bit sample, not as four 8-bit channels.
                    case 32:
                        BitsAllocated = BitsStored = 32;
                        HighBit = 31;
                        SamplesPerPixel = 1;
                        break;

                    case 1:
                        BitsAllocated = BitsStored = 1;
                        HighBit = 0;
                        SamplesPerPixel = 1;
                        break;

                    // Depths 2 to 7 and any unlisted value zero every layout field and raise
                    // BitsPerPixelError.
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    default:
                        BitsAllocated = SamplesPerPixel = BitsStored = HighBit = 0;
                        ImGearException.ThrowError(ImGearErrorCodes.BitsPerPixelError, DelimiterTable.ႤႠႳ(148706021));
                        break;
                }

                ImagePosition = 0;
                NumberOfFrames = 1;

                //определяем формат записи
                PhotoInterpretation = ImGearDICOMPhotoInterpretations.UNKNOWN;
                // Color spaces other than RGB, I, IA and YCC leave UNKNOWN, which the sample-count
                // check below replaces.
                switch (saveResult.ColorSpace.Value)
                {
                    case ImGearColorSpaceIDs.RGB:
                        PhotoInterpretation = ImGearDICOMPhotoInterpretations.RGB;
                        break;

                    // Gray pages start as MONOCHROME2; LoadPalette switches an IA page that has a
                    // palette to PALETTE_COLOR.
                    case ImGearColorSpaceIDs.I:
                    case ImGearColorSpaceIDs.IA:
                        PhotoInterpretation = ImGearDICOMPhotoInterpretations.MONOCHROME2;
                        LoadPalette(page, saveResult);
                        break;

                    case ImGearColorSpaceIDs.YCC:
                        PhotoInterpretation = ImGearDICOMPhotoInterpretations.YBR_FULL;
                        break;
                }

                switch (SamplesPerPixel)
                {
                    case 1:
                        {
                            // One sample allows only monochrome or palette; anything else becomes
                            // MONOCHROME2, e.g. UNKNOWN from an unmatched color space or RGB on an
                            // 8-bit page.
                            if (PhotoInterpretation != ImGearDICOMPhotoInterpretations.MONOCHROME1
                                && PhotoInterpretation != ImGearDICOMPhotoInterpretations.MONOCHROME2
                                && PhotoInterpretation != ImGearDICOMPhotoInterpretations.PALETTE_COLOR)
                            {
                                PhotoInterpretation = ImGearDICOMPhotoInterpretations.MONOCHROME2;
                            }

                            break;
                        }

                    case 3:
                        {
                            // Three samples with a non-color interpretation become RGB and skip
                            // the syntax check; from the color-space switch, only RGB or YBR_FULL
                            // reach that check.
                            if (!(PhotoInterpretation == ImGearDICOMPhotoInterpretations.RGB
                                || PhotoInterpretation == ImGearDICOMPhotoInterpretations.HSV
                                || PhotoInterpretation == ImGearDICOMPhotoInterpretations.YBR_FULL
                                || PhotoInterpretation == ImGearDICOMPhotoInterpretations.YBR_FULL_422
                                || PhotoInterpretation == ImGearDICOMPhotoInterpretations.YBR_PARTIAL_422
                                || PhotoInterpretation == ImGearDICOMPhotoInterpretations.YBR_ICT
                                || PhotoInterpretation == ImGearDICOMPhotoInterpretations.YBR_RCT))
                            {
                                PhotoInterpretation = ImGearDICOMPhotoInterpretations.RGB;
                                break;
                            }

                            ImGearDICOMTransferSyntaxes syntax = options.SaveSyntax;

                            switch (syntax)
                            {
                                // Baseline and lossy JPEG reject PLANE_BY_PLANE and store
                                // YBR_FULL_422, whether the page was RGB or YCC.
                                case ImGearDICOMTransferSyntaxes.JPEG_BASELINE_PR_1:
                                case ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_2_4:
                                case ImGearDICOMTransferSyntaxes.JPEG_LOSSY:
                                    if (PlanarConfiguration == ImGearDICOMPlanarConfigurations.PLANE_BY_PLANE)
                                        ImGearException.ThrowError(ImGearErrorCodes.Unsupported, KeyMaterial.ႤႠႳ(148706045));

                                    PhotoInterpretation = ImGearDICOMPhotoInterpretations.YBR_FULL_422;
                                    break;

                                // Lossless, progressive and hierarchical JPEG also reject planar
                                // data but store RGB, so a YBR_FULL page becomes RGB.
                                case ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_3_5:
                                case ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_NONH_PR_6_8:
                                case ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_NONH_PR_7_9:
                                case ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_NONH_PR_10_12:
                                case ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_NONH_PR_11_13:
                                case ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_PR_14:
                                case ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_PR_15:
                                case ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_HIER_PR_16_18:
                                case ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_HIER_PR_17_19:
                                case ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_HIER_PR_20_22:
                                case ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_HIER_PR_21_23:
                                case ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_HIER_PR_24_26:
                                case ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_HIER_PR_25_27:
                                case ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_HIER_PR_28:
                                case ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_HIER_PR_29:
                                case ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_FIRSTORDER_PR_14:
                                case ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS:
                                    if (PlanarConfiguration == ImGearDICOMPlanarConfigurations.PLANE_BY_PLANE)
                                        ImGearException.ThrowError(ImGearErrorCodes.Unsupported, KeyMaterial.ႤႠႳ(148706045));

                                    PhotoInterpretation = ImGearDICOMPhotoInterpretations.RGB;
                                    break;

                                // JPEG 2000 follows the same rule: planar data is rejected and the
                                // interpretation becomes RGB.
                                case ImGearDICOMTransferSyntaxes.JPEG_2K_LOSSLESS_ONLY:
                                case ImGearDICOMTransferSyntaxes.JPEG_2K:
                                    if (PlanarConfiguration == ImGearDICOMPlanarConfigurations.PLANE_BY_PLANE)
                                        ImGearException.ThrowError(ImGearErrorCodes.Unsupported, StringCache.ႤႠႳ(148706040));

                                    PhotoInterpretation = ImGearDICOMPhotoInterpretations.RGB;
                                    break;

                                // These syntaxes, and any value not listed, keep the
                                // interpretation from the color-space switch.
                                case ImGearDICOMTransferSyntaxes.JPEG_LS_LOSSLESS:
                                case ImGearDICOMTransferSyntaxes.JPEG_LS_LOSSY:
                                case ImGearDICOMTransferSyntaxes.JPEG_2000_PART_2_MULTI_COMPONENT_IMAGE_COMPRESSION_Lossless_Only:
                                case ImGearDICOMTransferSyntaxes.JPEG_2000_PART_2_MULTI_COMPONENT_IMAGE_COMPRESSION:
                                case ImGearDICOMTransferSyntaxes.JPIP_REFERENCED:
                                case ImGearDICOMTransferSyntaxes.JPIP_REFERENCED_DEFLATE:
                                case ImGearDICOMTransferSyntaxes.MPEG2_MAIN_PROFILE:
                                case ImGearDICOMTransferSyntaxes.RLE:
                                case ImGearDICOMTransferSyntaxes.RFC_2557_MIME_ENCAPSULATION:
                                case ImGearDICOMTransferSyntaxes.XML:
                                case ImGearDICOMTransferSyntaxes.AUTODETECT:
                                case ImGearDICOMTransferSyntaxes.PART_10:
                                case ImGearDICOMTransferSyntaxes.UNKNOWN:
                                case ImGearDICOMTransferSyntaxes.DEFAULT:
                                    break;
                            }

                            break;
                        }

                    // Reached with SamplesPerPixel 0, as left by the unsupported-depth branch.
                    default:
                        PhotoInterpretation = ImGearDICOMPhotoInterpretations.UNKNOWN;
                        ImGearException.ThrowError(ImGearErrorCodes.BitsPerPixelError, KeyMaterial.ႤႠႳ(148706044));
                        break;
                }

                // Pixel representation follows saveResult.Signed alone: unsigned, or two's
                // complement when signed.
                if (!saveResult.Signed)
                    PixelRepresenation = ImGearDICOMPixelRepresenations.UNSIGNED;
                else
                    PixelRepresenation = ImGearDICOMPixelRepresenations.COMPLEMENT_2S;

                //геометрия
                ImGearResolution resUnits = page.DIB.ImageResolution;

                ResUnits = resUnits.Units;
                // Spacing is assigned only when both numerators are positive; otherwise neither
                // spacing field is touched here.
                if (resUnits.XNumerator > 0 && resUnits.YNumerator > 0)
                    switch (ResUnits)
                    {
                        // Unitless resolution: spacing = denominator / (numerator / 1000), so 72/1
                        // gives about 13.89; GetResolution maps it back using numerator 1000.
                        case ImGearResolutionUnits.NO_ABS:
                            dblSpacingX = (double)(resUnits.XDenominator / (resUnits.XNumerator / 1000.0));
                            dblSpacingY = (double)(resUnits.YDenominator / (resUnits.YNumerator / 1000.0));
                            break;

                        // Converts pixels per metre to millimetres per pixel: 10000/1 gives 1000 /
                        // 10000 = 0.1.
                        case ImGearResolutionUnits.METERS:
                            dblSpacingX = (double)(resUnits.XDenominator * (1000.0 / resUnits.XNumerator));
                            dblSpacingY = (double)(resUnits.YDenominator * (1000.0 / resUnits.YNumerator));
                            break;

                        // Any other unit is copied and converted to metres, then handled like the
                        // METERS case. The assignment inside the call also sets ResUnits to
                        // METERS, so GetResolution rebuilds a metre-based value.
                        default:
                            ImGearResolution converted = new ImGearResolution(resUnits.XNumerator, resUnits.XDenominator, resUnits.YNumerator, resUnits.YDenominator, ResUnits);
                            converted.ConvertUnits(ResUnits = ImGearResolutionUnits.METERS);

                            dblSpacingX = (double)(converted.XDenominator * (1000.0 / converted.XNumerator));
                            dblSpacingY = (double)(converted.YDenominator * (1000.0 / converted.YNumerator));
                            break;
                    }

                // Statistics are computed only when the options ask for the smallest or largest
                // pixel value.
                if (!(options.SmallestImagePixelValue | options.LargestImagePixelValue))
                    return;

                // Only single-channel pages get statistics.
                if (saveResult.ChannelDepths.Length != 1)
                    return;

                // Statistica is set only when exactly one channel entry comes back.
                ImGearChannelStatistics[] statistics = ImGearRasterProcessing.CalculateStatistics(page);
                if (statistics.Length == 1)
                    Statistica = statistics[0];
            }

            public bool IsSigned
            {
                get
                {
                    return signed;
                }
            }

            /// <summary>
            /// Two headers match when sample layout, dimensions, photometric interpretation and
            /// pixel representation agree. Planar configuration, spacing, palettes and frame count
            /// are not compared, and a null argument gives false.
            /// </summary>
            public bool IsSameFormat(PageHeader other)
            {
                if (other == null)
                    return false;

                return other.SamplesPerPixel == SamplesPerPixel
                    && other.BitsAllocated == BitsAllocated
                    && other.BitsStored == BitsStored
                    && other.Rows == Rows
                    && other.Columns == Columns
                    && other.HighBit == HighBit
                    && other.PhotoInterpretation == PhotoInterpretation
                    && other.PixelRepresenation == PixelRepresenation;
            }

            /// <summary>
            /// Bytes per row without padding: 512 columns of 16-bit single samples give 512 * 2 * 1
            /// = 1024; 24-bit RGB at 512 columns gives 1536.
            /// </summary>
            public int BytesPerRow
            {
                get
                {
                    return Columns * (BitsAllocated / 8) * SamplesPerPixel;
                }
            }

            /// <summary>
            /// Size of one frame: 512 rows of 1024 bytes give 524288.
            /// </summary>
            public int ImageByteCount
            {
                get
                {
                    return Rows * BytesPerRow;
                }
            }

            /// <summary>
            /// Inverts the spacing computed in the constructor into a rational resolution,
            /// truncating spacing to integers.
            /// </summary>
            public ImGearResolution GetResolution()
            {
                ImGearResolution resolution = default(ImGearResolution);

                // Missing spacing yields a unitless 0/1 resolution.
                if (dblSpacingX == 0.0 || dblSpacingY == 0.0)
                {
                    resolution.Units = ImGearResolutionUnits.NO_ABS;
                    resolution.XNumerator = resolution.YNumerator = 0;
                    resolution.XDenominator = resolution.YDenominator = 1;
                    return resolution;
                }

                resolution.Units = ResUnits;
                // Metres: 100000000 over 100000 * spacing, so a spacing of 0.1 gives 100000000 /
                // 10000 = 10000 pixels per metre, the value the constructor started from.
                if (ResUnits == ImGearResolutionUnits.METERS)
                {
                    resolution.XNumerator = 100000000;
                    resolution.XDenominator = (int)(100000 * dblSpacingX);
                    resolution.YNumerator = 100000000;
                    resolution.YDenominator = (int)(100000 * dblSpacingY);
                }
                else
                {
                    // Other units use 1000 over the truncated spacing, so 13.89 comes back as
                    // 1000/13 and the round trip is not exact.
                    resolution.XNumerator = 1000;
                    resolution.XDenominator = (int)dblSpacingX;
                    resolution.YNumerator = 1000;
                    resolution.YDenominator = (int)dblSpacingY;
                }

                // Truncation can give 0, e.g. a spacing of 0.5 in the unitless branch; the
                // denominator is then forced to 1.
                if (resolution.XDenominator == 0)
                    resolution.XDenominator = 1;

                if (resolution.YDenominator == 0)
                    resolution.YDenominator = 1;

                return resolution;
            }

            /// <summary>
            /// Fills red, green and blue tables from the save result's palette, and only for an IA
            /// page that has one; called from the constructor's I/IA branch.
            /// </summary>
            private void LoadPalette(ImGearRasterPage page, ႳႭႨ.SaveResult saveResult)
            {
                ImGearRGBQuad[] palette = saveResult.ColorSpaceAttribs.Palette;
                if (palette == null)
                    return;

                if (saveResult.ColorSpace.Value == ImGearColorSpaceIDs.I)
                    return;

                int count = palette.Length;
                // The palette size sets each table's count, and PALETTE_COLOR survives the later
                // one-sample check.
                PhotoInterpretation = ImGearDICOMPhotoInterpretations.PALETTE_COLOR;
                LUTRed = new LookupTable(count);
                LUTGreen = new LookupTable(count);
                LUTBlue = new LookupTable(count);

                for (int i = 0; i < count; i++)
                {
                    // Palettes of up to 256 entries have each component shifted into the high
                    // byte, so 255 becomes 65280; larger palettes store the component unchanged.
                    LUTRed.LUTData[i] = count > 256 ? palette[i].Red : (ushort)(palette[i].Red << 8);
                    LUTGreen.LUTData[i] = count > 256 ? palette[i].Green : (ushort)(palette[i].Green << 8);
                    LUTBlue.LUTData[i] = count > 256 ? palette[i].Blue : (ushort)(palette[i].Blue << 8);
                }
            }
        }
        #endregion
    }
}
