/*
 * Reads the tag leaves of one TIFF image directory and turns them into the decoding settings held
 * on TiffImageInfo: compression, size, tiling, sample layout, colour interpretation, extra
 * channels, palette, fill order, planar layout, strip locations and the CCITT mode. Each tag is
 * fetched with FindLeaf or FindNode, and a missing or out-of-range value falls back to a default
 * that often depends on values already read. The order of steps matters: Compression is read first
 * because the defaults for BitsPerSample, PhotoInterp, FillOrder and Group34Type depend on it,
 * SamplesPerPixel is read before BitsPerSample, and PhotoInterp is settled before the extra
 * samples and the palette. The strip offsets are read before RowsPerStrip and before the planar
 * check, because both use their count. Some properties, such as Predictor, Orientation and
 * StripBytes, are assigned only when their tag is found, so otherwise they keep the value they
 * held before the call.
 */
using System;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.TIF;

namespace App.Tiff
{
    internal partial class ExtraChannelReader : Formats2.FormatHandlerBase
    {
        public partial class TiffImageInfo : Metadata.FormatOptions
        {
            public void ParseDirectory(
                ExtraChannelReader.TiffSaveOptions options,
                IO2.ChunkContext stream)
            {
                // Compression TIFF tag; without it the configured compression is used
                {
                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.COMPRESSION);
                    if (tag != null)
                        Compression = (ImGearTIFFCompression)(int)ExtraChannelReader.ToUInt(tag.Data);
                    else
                    {
                        // With no COMPRESSION tag, options.MissingCompression is mapped onto the
                        // matching TIFF compression value.
                        switch (options.MissingCompression)
                        {
                            case ImGearCompressions.NONE: Compression = ImGearTIFFCompression.Uncompressed; break;
                            case ImGearCompressions.CCITT_HUFFMAN: Compression = ImGearTIFFCompression.CCITT_1D; break;
                            case ImGearCompressions.CCITT_G3: Compression = ImGearTIFFCompression.GROUP_3; break;
                            case ImGearCompressions.CCITT_G4: Compression = ImGearTIFFCompression.GROUP_4; break;
                            case ImGearCompressions.LZW: Compression = ImGearTIFFCompression.LZW; break;
                            case ImGearCompressions.JPEG: Compression = ImGearTIFFCompression.JPEG; break;
                            case ImGearCompressions.PACKBITS: Compression = ImGearTIFFCompression.Packbits; break;
                            case ImGearCompressions.DEFLATE: Compression = ImGearTIFFCompression.Deflate; break;
                            // Any other value keeps only its low 16 bits, read as unsigned: for
                            // example -1 becomes 65535.
                            default: Compression = (ImGearTIFFCompression)(UInt16)(Int16)(int)options.MissingCompression; break;
                        }
                    }
                }
                // ResolveStripData runs only for JPEG compression, and before the width and height
                // are read.
                if (Compression == ImGearTIFFCompression.JPEG)
                    ResolveStripData(stream);

                {
                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.IMAGEWIDTH);
                    if (tag != null)
                        Width = (int)ExtraChannelReader.ToUInt(tag.Data);
                    else
                        Width = 0;
                }
                {
                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.IMAGELENGTH);
                    if (tag != null)
                        Height = (int)ExtraChannelReader.ToUInt(tag.Data);
                    else
                        Height = 0;
                }
                // A missing width or height is stored as 0, and this is reported only when
                // compression is neither JPEG nor JPEG_2, so those images carry on with a size of
                // 0.
                if ((Width == 0 || Height == 0) && Compression != ImGearTIFFCompression.JPEG && Compression != ImGearTIFFCompression.JPEG_2)
                    ImGearException.ThrowError(ImGearErrorCodes.INVALID_IMAGE_WIDTH, TiffJpegCodec.TextResolver2.GetString(919233898), Width, Height);

                // determine if the image is tiled
                if (FindLeaf(ImGearTIFTagIDs.TILEWIDTH) != null && FindLeaf(ImGearTIFTagIDs.TILELENGTH) != null)
                {
                    // The image counts as tiled only when both TILEWIDTH and TILELENGTH are
                    // present. A zero value in either one is reported.
                    Tiled = true;
                    ImGearMetadataLeaf tag_width = FindLeaf(ImGearTIFTagIDs.TILEWIDTH);
                    TileWidth = (int)ExtraChannelReader.ToUInt(tag_width.Data);
                    ImGearMetadataLeaf tag_height = FindLeaf(ImGearTIFTagIDs.TILELENGTH);
                    TileHeight = (int)ExtraChannelReader.ToUInt(tag_height.Data);
                    if (TileWidth == 0 || TileHeight == 0)
                        ImGearException.ThrowError(ImGearErrorCodes.INVALID_TILE_WIDTH, App.Strings.StringDecoderOne.DecodeString(919233888), Width, Height);
                }
                // SamplesPerPixel TIFF tag
                ImGearMetadataLeaf tag_SamplesPerPixel = FindLeaf(ImGearTIFTagIDs.SAMPLESPERPIXEL);
                // With no SAMPLESPERPIXEL tag, the property keeps its earlier value, and a value
                // of 0 is raised to 1 just below.
                if (tag_SamplesPerPixel != null)
                    SamplesPerPixel = ExtraChannelReader.ToInt(tag_SamplesPerPixel.Data);
                if (SamplesPerPixel == 0)
                    SamplesPerPixel = 1;

                // BitsPerSample TIFF tag
                {
                    // The BitsPerSample depends on SamplesPerPixel; therefore, it is read here.
                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.BITSPERSAMPLE);
                    if (tag != null)
                    {
                        BitsPerSample = ExtraChannelReader.ToIntArray(tag.Data);
                    }
                    // BitsPerSample is still null when the tag is missing. Only the first entry
                    // gets a default, 8 for JPEG and 1 otherwise; the other entries stay 0 and are
                    // filled from entry 0 by the loop below, so a 3-sample JPEG with no tag ends
                    // up as [8,8,8].
                    if (BitsPerSample == null)
                    {
                        BitsPerSample = new int[SamplesPerPixel];
                        if (Compression == ImGearTIFFCompression.JPEG)
                        {
                            // Per TIFF 6 spec, JPEG ignores the tag, and will always write
                            // 8 bits per sample, so we must do that as well.
                            BitsPerSample[0] = 8;
                        }
                        else
                            BitsPerSample[0] = 1;
                    }
                    // The array is resized to SamplesPerPixel, so later indexing up to
                    // SamplesPerPixel stays in range. Extra values are dropped and missing ones
                    // are set to 0; for example, 4 samples with a tag of [8,8,8] gives [8,8,8,0],
                    // and the loop below turns that into [8,8,8,8].
                    if (BitsPerSample.GetLength(0) != SamplesPerPixel)
                    {
                        Int32[] arr = new int[SamplesPerPixel];
                        Int32 arrlength1 = arr.GetLength(0);
                        Int32 arr_BitsPerSample_minlen = Math.Min(BitsPerSample.GetLength(0), arrlength1);

                        // Read bitsPerSample data if present
                        for (Int32 j = 0; j < arr_BitsPerSample_minlen; ++j)
                            arr[j] = (int)BitsPerSample[j];
                        // Fill the rest
                        for (Int32 j = arr_BitsPerSample_minlen; j < arrlength1; ++j)
                            arr[j] = 0;

                        BitsPerSample = arr;
                    }
                    // Validate Bits Per Sample value
                    if (BitsPerSample[0] == 0) BitsPerSample[0] = 1;
                    // Invalid sample sizes take the size of the first sample
                    for (int j = 1; j < SamplesPerPixel; ++j)
                    {
                        // Values of 0 or above 256 are replaced by the first sample's size. Entry
                        // 0 itself was already raised from 0 to 1.
                        if (BitsPerSample[j] == 0 || BitsPerSample[j] > 256)
                            BitsPerSample[j] = BitsPerSample[0];
                    }
                }
                // The Predictor tag is read only for Deflate and LZW. A value of 2 selects
                // horizontal differencing, and any other value turns prediction off.
                if (Compression == ImGearTIFFCompression.Deflate
                    || Compression == ImGearTIFFCompression.DeflateObsolete
                    || Compression == ImGearTIFFCompression.LZW)
                {
                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.PREDICTOR);
                    if (tag != null)
                    {
                        Int32 pred = ExtraChannelReader.ToInt(tag.Data);
                        if (pred == 2) Predictor = ExtraChannelReader.PredictorMode.HORIZ_DIFF;
                        else Predictor = ExtraChannelReader.PredictorMode.NONE;
                    }
                }

                // PhotoInterp TIFF tag
                {
                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.PHOTOMETRIC);
                    if (tag != null)
                        PhotoInterp = (ImGearPhotoInterpretations)(Int16)(ExtraChannelReader.ToInt(tag.Data));
                    {
                        // The check runs even when the PHOTOMETRIC tag is missing, so it also
                        // tests the value held from before. An undefined value is replaced by a
                        // default chosen from the compression and sample count.
                        Boolean ok = Enum.IsDefined(typeof(ImGearPhotoInterpretations), PhotoInterp);
                        if (!ok)
                        {
                            switch (Compression)
                            {
                                // Uncompressed, LZW and Packbits images default to RGB when there
                                // are several samples, and to a palette when there is one.
                                case ImGearTIFFCompression.Uncompressed:
                                case ImGearTIFFCompression.LZW:
                                case ImGearTIFFCompression.Packbits:
                                    if (SamplesPerPixel > 1)
                                        PhotoInterp = ImGearPhotoInterpretations.RGB;
                                    else
                                        PhotoInterp = ImGearPhotoInterpretations.RGB_PALETTE;
                                    break;
                                // The CCITT compressions default to white-is-zero.
                                case ImGearTIFFCompression.CCITT_1D:
                                case ImGearTIFFCompression.GROUP_3:
                                case ImGearTIFFCompression.GROUP_4:
                                    PhotoInterp = ImGearPhotoInterpretations.WHITE_IS_ZERO;
                                    break;
                                case ImGearTIFFCompression.JPEG:
                                    if (SamplesPerPixel > 1)
                                        PhotoInterp = ImGearPhotoInterpretations.RGB;
                                    else
                                        PhotoInterp = ImGearPhotoInterpretations.BLACK_IS_ZERO;
                                    break;
                                // For other compressions an undefined interpretation is left as it
                                // is. It then counts as having no extra samples below.
                                default:
                                    break;
                            }
                        }
                    }
                }
                // Three separated samples are treated as RGB
                if (PhotoInterp == ImGearPhotoInterpretations.SEPARATED && SamplesPerPixel == 3)
                    PhotoInterp = ImGearPhotoInterpretations.RGB;

                // Extra samples are the samples left over after the colour channels of the
                // interpretation: 1 for grayscale or palette, 3 for RGB, YCbCr and CIE Lab, and 4
                // for separated. For example, RGB with 4 samples has 1 extra sample.
                int extra_samples = 0;
                switch (PhotoInterp)
                {
                    case ImGearPhotoInterpretations.WHITE_IS_ZERO:
                    case ImGearPhotoInterpretations.BLACK_IS_ZERO:
                    case ImGearPhotoInterpretations.RGB_PALETTE:
                        extra_samples = SamplesPerPixel - 1;
                        break;
                    case ImGearPhotoInterpretations.RGB:
                    case ImGearPhotoInterpretations.YCBCR:
                    case ImGearPhotoInterpretations.CIE_LAB:
                        extra_samples = SamplesPerPixel - 3;
                        break;
                    case ImGearPhotoInterpretations.SEPARATED:
                        extra_samples = SamplesPerPixel - 4;
                        break;
                    default:
                        extra_samples = 0;
                        break;
                }
                // A negative count, such as RGB with 2 samples, means there are fewer samples than
                // the interpretation needs, and it is reported with the sample count and the
                // interpretation.
                if (extra_samples < 0)
                    ImGearException.ThrowError(ImGearErrorCodes.INVALID_SAMPLES_PER_PIXEL, App.Strings.StringDecoderTwo.DecodeString(919233891), SamplesPerPixel, (int)PhotoInterp);
                if (extra_samples > 0)
                {
                    // Each extra channel starts at 0, except that the first is set to 1 when
                    // options.LoadFirstUnknownChannelAsPAlpha is set. An EXTRASAMPLES tag then
                    // overwrites as many leading entries as both arrays hold.
                    ExtraSamplesInfo = new short[extra_samples];

                    //Set 0 value for each channels, which order isn't defined
                    ExtraSamplesInfo[0] = (short)(options.LoadFirstUnknownChannelAsPAlpha ? 1 : 0);
                    for (Int32 j = 1; j < extra_samples; ++j)
                    {
                        ExtraSamplesInfo[j] = (short)0;
                    }

                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.EXTRASAMPLES);
                    if (tag != null)
                    {
                        short[] values = ExtraChannelReader.ToShortArray(tag.Data);
                        Array.Copy(values, 0, ExtraSamplesInfo, 0, Math.Min(extra_samples, values.Length));
                    }
                }
                {
                    // Photoshop channel data is read only when the PHOTOSHOP tag is a tree. The
                    // extra channel names are split at NUL bytes, and the extra channel info bytes
                    // are stored as they are.
                    ImGearMetadataNode ir_tag = FindNode(ImGearTIFTagIDs.PHOTOSHOP);
                    //get PhotoshopIR data from TIFF
                    if (ir_tag is ImGearMetadataTree)
                    {
                        ImGearMetadataTree photoshop_tag_children = (ImGearMetadataTree)ir_tag;

                        ImGearMetadataTree child = (ImGearMetadataTree)photoshop_tag_children.Children.LookUp(ImGearPHOTOSHOPTagIDs.EXT_COLOR_CHAN_NAMES);
                        if (child is ImGearMetadataTree)
                        {
                            ImGearMetadataLeaf color_tag = child.Children.ႷႼ(ImGearPHOTOSHOPTagIDs.DATA);
                            if (color_tag != null)
                                PhotoshopExtraChannelsNames = SplitNulStrings((byte[])color_tag.Data);
                        }
                        child = (ImGearMetadataTree)photoshop_tag_children.Children.LookUp(ImGearPHOTOSHOPTagIDs.EXT_COLOR_CHAN_INFOS);
                        if (child is ImGearMetadataTree)
                        {
                            ImGearMetadataLeaf color_tag = child.Children.ႷႼ(ImGearPHOTOSHOPTagIDs.DATA);
                            if (color_tag != null)
                                PhotoshopExtraChannelsInfo = (byte[])color_tag.Data;
                        }
                    }
                }
                // FillOrder TIFF tag
                {
                    // FillOrder starts as FillOrder1, and a tag value is taken as a 16-bit number.
                    FillOrder = ExtraChannelReader.FillOrderKind.FillOrder1;
                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.FILLORDER);
                    if (tag != null)
                        FillOrder = (ExtraChannelReader.FillOrderKind)(UInt16)((Int16)(tag.Data));
                }
                // A fill order that is neither of the two known kinds falls back to FillOrder2 for
                // Group 3, and to FillOrder1 for everything else.
                if (FillOrder != ExtraChannelReader.FillOrderKind.FillOrder1 && FillOrder != ExtraChannelReader.FillOrderKind.FillOrder2)
                {
                    if (Compression == ImGearTIFFCompression.GROUP_3)
                        FillOrder = ExtraChannelReader.FillOrderKind.FillOrder2;
                    else
                        FillOrder = ExtraChannelReader.FillOrderKind.FillOrder1;
                }

                // PlanarConfiguration TIFF tag
                {
                    // With a single sample the PLANARCONFIG tag is ignored and the layout stays
                    // CHUNKY.
                    PlanarConfig = ExtraChannelReader.PlanarConfig2.CHUNKY;
                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.PLANARCONFIG);
                    if (SamplesPerPixel > 1)
                    {
                        if (tag != null)
                            PlanarConfig = (ExtraChannelReader.PlanarConfig2)(UInt16)(ExtraChannelReader.ToInt(tag.Data));
                    }
                }

                // Color map used if present, otherwise generate appropriate color map 
                if (BitsPerSample[0] <= 8)
                {
                    // For palettes of 8 bits or fewer, grayscale interpretations take the
                    // ColorPaletteHelper result for the bit depth and ignore any COLORMAP tag.
                    if (PhotoInterp == ImGearPhotoInterpretations.WHITE_IS_ZERO || PhotoInterp == ImGearPhotoInterpretations.BLACK_IS_ZERO)
                        base.ႷႨ(ႳႳႳ.ColorPaletteHelper.ႥႣ(BitsPerSample[0]));
                    else
                    {
                        ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.COLORMAP);
                        if (tag != null)
                        {
                            // A COLORMAP tag leads to a new palette whose size ColorPaletteHelper
                            // gives for the bit depth. Its entries are filled only when that size
                            // is positive and the tag data is a short array.
                            int paletteSize = ႳႳႳ.ColorPaletteHelper.ႥႳ(BitsPerSample[0]);
                            base.ႷႨ(new ImGearRGBQuad[paletteSize]);
                            if (paletteSize > 0 && tag.Data is short[])
                            {
                                short[] colorMap = (short[])tag.Data;
                                int valueCount = colorMap.GetLength(0);
                                int entryCount = valueCount / 3;
                                // The map holds one third of its values per entry. If it has more
                                // entries than the palette, a warning is raised and the extra
                                // entries are dropped.
                                if (entryCount > paletteSize)
                                {
                                    ImGearWarning.ႳႳ(ImGearErrorCodes.INVALID_SAMPLES_PER_PIXEL, TiffJpegCodec.StringCache.GetString(919233895));
                                    entryCount = paletteSize;
                                    valueCount = entryCount * 3;
                                }
                                // Color map values above 255 mean 16-bit entries
                                bool wideValues = false;
                                // The TIFF colour map stores all the red values, then all the
                                // green, then all the blue. For example, with 256 entries, green
                                // starts at index 256 and blue at 512.
                                int red = 0;
                                int green = entryCount;
                                int blue = entryCount * 2;
                                for (int j = 0; j < valueCount; ++j)
                                {
                                    // If any value, read as unsigned, is above 255, the whole map
                                    // is treated as 16-bit, and every entry keeps only its high
                                    // byte.
                                    if ((UInt16)colorMap[j] > 255)
                                    {
                                        wideValues = true;
                                        break;
                                    }
                                }
                                for (int j = 0; j < entryCount; ++j)
                                {
                                    if (wideValues)
                                    {
                                        // The shift is arithmetic on a signed short, but the byte
                                        // cast still yields the high byte: 0x8000 is -32768, which
                                        // shifts to -128 and casts to 128.
                                        base.ႳႼ()[j].Red = (byte)(colorMap[red++] >> 8);
                                        base.ႳႼ()[j].Green = (byte)(colorMap[green++] >> 8);
                                        base.ႳႼ()[j].Blue = (byte)(colorMap[blue++] >> 8);
                                    }
                                    else
                                    {
                                        base.ႳႼ()[j].Red = (byte)colorMap[red++];
                                        base.ႳႼ()[j].Green = (byte)colorMap[green++];
                                        base.ႳႼ()[j].Blue = (byte)colorMap[blue++];
                                    }
                                }
                            }
                        }
                    }
                }
                // Bitonal palette images
                if (BitsPerSample[0] == 1 && PhotoInterp == ImGearPhotoInterpretations.RGB_PALETTE)
                {
                    // For 1-bit palette images, options.BitonalPaletteMode decides what happens to
                    // the two entries. LEGACY and KEEP_AS_IS act only when no palette was built
                    // above.
                    switch (options.BitonalPaletteMode)
                    {
                        case ImGearTIFFBitonalPaletteMode.LEGACY:
                            if (base.ႳႼ() == null)
                                base.ႷႨ(ႳႳႳ.ColorPaletteHelper.ႥႣ(BitsPerSample[0]));
                            break;
                        case ImGearTIFFBitonalPaletteMode.KEEP_AS_IS:
                            if (base.ႳႼ() == null)
                            {
                                base.ႷႨ(ႳႳႳ.ColorPaletteHelper.ႥႥ(BitsPerSample[0]));
                                // KEEP_AS_IS sets every entry of the new palette to black.
                                for (int j = 0; j < base.ႳႼ().Length; ++j)
                                {
                                    base.ႳႼ()[j].Red = base.ႳႼ()[j].Green = base.ႳႼ()[j].Blue = 0;
                                }
                            }
                            break;
                        // FIX keeps an existing palette's idea of which entry is darker, judged by
                        // the sum of red, green and blue, but snaps the two entries to pure black
                        // and pure white. For example, entries (10,10,10) and (200,200,200) become
                        // 0 and 255.
                        case ImGearTIFFBitonalPaletteMode.FIX:
                            if (base.ႳႼ() == null)
                                base.ႷႨ(ႳႳႳ.ColorPaletteHelper.ႥႼ(BitsPerSample[0]));
                            else if (base.ႳႼ()[0].Red + base.ႳႼ()[0].Green + base.ႳႼ()[0].Blue < base.ႳႼ()[1].Red + base.ႳႼ()[1].Green + base.ႳႼ()[1].Blue)
                            {
                                base.ႳႼ()[0].Red = base.ႳႼ()[0].Green = base.ႳႼ()[0].Blue = 0;
                                base.ႳႼ()[1].Red = base.ႳႼ()[1].Green = base.ႳႼ()[1].Blue = 255;
                            }
                            else
                            {
                                base.ႳႼ()[0].Red = base.ႳႼ()[0].Green = base.ႳႼ()[0].Blue = 255;
                                base.ႳႼ()[1].Red = base.ႳႼ()[1].Green = base.ႳႼ()[1].Blue = 0;
                            }
                            break;
                        default:
                            break;
                    }
                }

                // Resolution of the TIFF image
                Resolution = ExtraChannelReader.ReadDefaultResolution(base.ႳႥ());

                {
                    // JPEGInterchangeFormat is read as an unsigned 32-bit value and stored in an
                    // Int32.
                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.JPEGINTERCHANGEFORMAT);
                    if (tag != null)
                        JPEGInterchangeFormat = (Int32)(UInt32)ExtraChannelReader.ToInt(tag.Data);
                }

                // Determine if all the StripOffsets are available, as well as the number of StripOffsets
                {
                    // Tile offsets are preferred over strip offsets, so tiled images use the same
                    // StripOffsets array.
                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.TILEOFFSETS);
                    if (tag == null)
                        tag = FindLeaf(ImGearTIFTagIDs.STRIPOFFSETS);

                    if (tag == null)
                    {
                        // With neither tag, a single strip is assumed. It starts at the JPEG
                        // interchange offset when that is nonzero, and at OffsetAfterLastIFD
                        // otherwise.
                        if (JPEGInterchangeFormat != 0)
                        {
                            StripOffsets = new Int32[1];
                            StripOffsets[0] = JPEGInterchangeFormat;
                        }
                        else
                        {
                            StripOffsets = new Int32[1];
                            StripOffsets[0] = OffsetAfterLastIFD;
                        }
                    }
                    else
                        StripOffsets = ExtraChannelReader.ToIntArray(tag.Data);
                    // Different vendors use different tags for encoding the StripByteCounts
                    {
                        ImGearMetadataLeaf stbc_tag = FindLeaf(ImGearTIFTagIDs.JPEGINTERCHANGEFORMATLENGTH);
                        // A single strip takes its byte count from JPEGINTERCHANGEFORMATLENGTH
                        // when that tag exists. Otherwise the strip byte counts are used, and then
                        // the tile byte counts.
                        if (StripOffsets.Length == 1 && stbc_tag != null)
                        {
                            // There is only one strip, its size is the JPEG stream length
                            StripBytes = new Int32[1];
                            StripBytes[0] = ExtraChannelReader.ToInt(stbc_tag.Data);
                        }
                        else
                        {
                            stbc_tag = FindLeaf(ImGearTIFTagIDs.STRIPBYTECOUNTS);
                            if (stbc_tag == null)
                                stbc_tag = FindLeaf(ImGearTIFTagIDs.TILEBYTECOUNTS);
                            if (stbc_tag != null)
                            {
                                StripBytes = ExtraChannelReader.ToIntArray(stbc_tag.Data);
                                // A byte-count array whose length differs from the offset count is
                                // dropped, so StripBytes is either null or matches StripOffsets
                                // one for one.
                                if (StripBytes.GetLength(0) != StripOffsets.GetLength(0))
                                {
                                    StripBytes = null; // StripBytes might have wrong format, so just ignore it.
                                }
                            }
                        }
                    }
                }
                // How exactly are the image data written to file? Pixel by pixel, or strip by strip?
                if (!Tiled)
                {
                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.ROWSPERSTRIP);
                    if (tag != null)
                    {
                        // RowsPerStrip is raised to at least Height divided by the strip count and
                        // capped at Height. For example, Height 100 with 4 strips and a tag of 10
                        // gives max(10,25)=25, then min(25,100)=25; with Height 0 the result is 0.
                        RowsPerStrip = ExtraChannelReader.ToInt(tag.Data);
                        if (RowsPerStrip == 0)
                            RowsPerStrip = 1;
                        RowsPerStrip = Math.Max(RowsPerStrip, Height / StripOffsets.GetLength(0));
                        RowsPerStrip = Math.Min(RowsPerStrip, Height);
                    }
                    else
                        RowsPerStrip = Height;
                }
                else
                {
                    // For tiled images each tile row band counts as a strip of TileHeight rows.
                    RowsPerStrip = TileHeight;
                }

                // Orientation
                {
                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.ORIENTATION);
                    if (tag != null)
                        Orientation = (ImGearOrientationModes)(Int32)ExtraChannelReader.ToUInt(tag.Data);
                }

                // ImageDescription
                {
                    ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.IMAGEDESCRIPTION);
                    if (tag != null)
                    {
                        if (tag.Data is string)
                        {
                            String ss = tag.Data as string;
                            // IsOldWang is set when the description starts with ExtraSampleLabel
                            // or with ChannelLabel. A description shorter than the label does not
                            // match.
                            if (0 == String.Compare(ss, 0, ExtraChannelReader.TiffImageInfo.ExtraSampleLabel, 0, ExtraChannelReader.TiffImageInfo.ExtraSampleLabel.Length))
                                IsOldWang = true;

                            if (0 == String.Compare(ss, 0, ExtraChannelReader.TiffImageInfo.ChannelLabel, 0, ExtraChannelReader.TiffImageInfo.ChannelLabel.Length))
                                IsOldWang = true;
                        }
                    }
                }
                // A single strip cannot hold separate sample planes
                if (PlanarConfig == ExtraChannelReader.PlanarConfig2.PLANAR && SamplesPerPixel > 1 && StripOffsets.GetLength(0) == 1)
                    PlanarConfig = ExtraChannelReader.PlanarConfig2.CHUNKY;

                // Group3 options
                if (Compression == ImGearTIFFCompression.GROUP_3)
                {
                    // A missing GROUP3OPTIONS tag counts as 0, plain G3. Value 1 selects G32D, 4
                    // selects G3P and 5 selects G32DP, while 2, 3 and any other value give G3.
                    Int32 group3Options = 0;
                    {
                        ImGearMetadataLeaf tag = FindLeaf(ImGearTIFTagIDs.GROUP3OPTIONS);
                        if (tag != null)
                        {
                            group3Options = ExtraChannelReader.ToInt(tag.Data);
                        }
                    }

                    switch (group3Options)
                    {
                        case 0: Group34Type = ExtraChannelReader.Group34Mode.G3; break;
                        case 1: Group34Type = ExtraChannelReader.Group34Mode.G32D; break;
                        case 2: Group34Type = ExtraChannelReader.Group34Mode.G3; break;
                        case 3: Group34Type = ExtraChannelReader.Group34Mode.G3; break;
                        case 4: Group34Type = ExtraChannelReader.Group34Mode.G3P; break;

                        case 5: Group34Type = ExtraChannelReader.Group34Mode.G32DP; break;
                        default: Group34Type = ExtraChannelReader.Group34Mode.G3; break;
                    }
                }
                else if (Compression == ImGearTIFFCompression.GROUP_4)
                {
                    // Group 4 and CCITT 1D have fixed modes. For other compressions Group34Type is
                    // left unchanged.
                    Group34Type = ExtraChannelReader.Group34Mode.G4;
                }
                else if (Compression == ImGearTIFFCompression.CCITT_1D)
                {
                    Group34Type = ExtraChannelReader.Group34Mode.Huffman;
                }
            }

        }
    }
}
