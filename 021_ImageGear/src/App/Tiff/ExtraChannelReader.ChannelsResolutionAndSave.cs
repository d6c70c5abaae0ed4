/*
 * Turns packed extra-channel records into channel descriptions, reads image resolution from TIFF
 * metadata tags, and writes a raster page into a TIFF stream. DecodeExtraChannels splits the byte
 * buffer into 14-byte records. Each record becomes a color-model channel or a spot-color channel,
 * and names are matched by record position. ReadDefaultResolution passes a fallback unit to
 * ReadResolution, which combines the ResolutionUnit, XResolution and YResolution tags. SavePage
 * either appends to a TIFF it detects in the stream or starts a new one with a header. It then
 * writes the page's IFD and links it, and adds a thumbnail IFD only after the first IFD.
 */
using System;
using System.Text;

namespace App.Tiff
{
    internal partial class ExtraChannelReader : Formats2.FormatHandlerBase
    {
        private System.Collections.ArrayList channelList;

        #region ConvertExtraRaw
        /// <summary>
        /// Each 14-byte record holds a big-endian color space or vendor id at bytes 0-1, color data
        /// at bytes 2-9, a big-endian opacity at bytes 10-11 and a data index at byte 12. For
        /// example, 42 bytes give 3 records; with Alpha kind record 0 is skipped and records 1 and
        /// 2 fill a 2-element result.
        /// </summary>
        public static ImageGear.Core.ImGearExtraChannelInfo[] DecodeExtraChannels(
            byte[] data,
            string[] names,
            ExtraChannelReader.ChannelKind kind
        )
        {
            // Integer division drops any trailing bytes that don't form a whole record. With Alpha
            // kind and fewer than 14 bytes the size below is -1, and creating the array throws.
            int count = data.GetLength(0) / 14;
            bool alphaFirst = (kind == ExtraChannelReader.ChannelKind.Alpha);
            ImageGear.Core.ImGearExtraChannelInfo[] channels = new ImageGear.Core.ImGearExtraChannelInfo[(alphaFirst) ? (count - 1) : count];
            int start = (alphaFirst) ? 1 : 0;
            // Separate from i, because the skipped alpha record makes output positions lag record
            // positions by one.
            int j = 0; //current place in channels
            for (int i = start; i < count; i++) //current place in the extra channel data (starts at 1 when the first record is the alpha channel)
            {
                // With Unknown kind, record 0 is not parsed at all; it becomes a bare channel that
                // carries only its name.
                if (kind == ExtraChannelReader.ChannelKind.Unknown && i == 0)
                {
                    channels[j] = new ImageGear.Core.ImGearExtraChannelInfo(); // Unknown
                    if (names != null && names.Length > i)
                    {
                        channels[j].Name = names[i];
                    }
                    j++;
                    continue;
                }

                byte dataIndex = data[i * 14 + 12];
                short colorSpaceId = (short)((int)data[i * 14] << 8 | data[i * 14 + 1]);
                short opacity = (short)((int)data[i * 14 + 10] << 8 | data[i * 14 + 11]);
                // These five ids are color models. Any other id is read as a spot-color vendor,
                // and its bytes are read as a color book key.
                if (colorSpaceId == 0 || colorSpaceId == 1 || colorSpaceId == 2 || colorSpaceId == 7 || colorSpaceId == 8)
                {
                    #region Decipher(by name)
                    // default values for Decipher
                    ImageGear.Core.ImGearColorSpaceIDs colorSpace = (ImageGear.Core.ImGearColorSpaceIDs)0x0400;
                    // Three 16-bit components unless the case below says otherwise: CMYK reads
                    // four, grayscale one.
                    int channelCount = 3;
                    switch (colorSpaceId)
                    {
                        case 0: // RGB
                            colorSpace = (ImageGear.Core.ImGearColorSpaceIDs)1;
                            break;
                        case 1: // HSB
                            // HSB uses the same target space as RGB because its components are
                            // converted to RGB further down.
                            colorSpace = (ImageGear.Core.ImGearColorSpaceIDs)1;
                            break;
                        case 2: // CMYK
                            colorSpace = (ImageGear.Core.ImGearColorSpaceIDs)9;
                            channelCount = 4;
                            break;
                        case 7: // Lab
                            colorSpace = (ImageGear.Core.ImGearColorSpaceIDs)6;
                            break;
                        case 8: // Grayscale
                            colorSpace = (ImageGear.Core.ImGearColorSpaceIDs)2;
                            channelCount = 1;
                            break;
                    }
                    #endregion

                    #region Decipher Extra Channel Values
                    ImageGear.Core.ImGearPixel color = new ImageGear.Core.ImGearPixel(channelCount, 16);
                    for (int pixelIndex = 0; pixelIndex < channelCount; pixelIndex++)
                    {
                        // Component n is the big-endian pair at bytes 2+2n and 3+2n, so CMYK reads
                        // bytes 2-9 and grayscale only bytes 2-3.
                        color[pixelIndex] = (int)data[i * 14 + 2 + pixelIndex * 2] << 8 | data[i * 14 + 3 + pixelIndex * 2];
                    }

                    if (colorSpace == (ImageGear.Core.ImGearColorSpaceIDs)6) // Lab color space
                    {
                        // L is rescaled by 65535/10000, so 10000 becomes 65535 and 5000 becomes
                        // 32767. The short cast on a and b makes them signed first: a stored
                        // 0xFF9C (-100) gives -25500/100+32767 = 32512.
                        color[0] = color[0] * 65535 / 10000;
                        color[1] = (short)color[1] * 255 / 100 + 32767;
                        color[2] = (short)color[2] * 255 / 100 + 32767;
                    }

                    if (colorSpaceId == 1) // HSB
                    {
                        // Converts the components in place, so the pixel passed on below is
                        // already RGB.
                        ConvertHsbToRgb(color);
                    }
                    #endregion

                    ImageGear.Core.ImGearColorSpace space = new ImageGear.Core.ImGearColorSpace(colorSpace);
                    // Data index 0 and 1 both make a mask channel and differ only in mode (0 or
                    // 1). Index 2 makes a plain color channel, and any other value makes a bare
                    // channel with no color or opacity.
                    if (dataIndex == 0 || dataIndex == 1)
                    {
                        ImageGear.Core.ImGearMaskChannelModes mode = (ImageGear.Core.ImGearMaskChannelModes)0;
                        if (dataIndex == 1)
                        {
                            mode = (ImageGear.Core.ImGearMaskChannelModes)1;
                        }
                        channels[j] = new ImageGear.Core.ImGearMaskColorChannelInfo(mode, space, color);
                        ((ImageGear.Core.ImGearColorChannelInfo)(channels[j] as ImageGear.Core.ImGearMaskColorChannelInfo)).Opacity = opacity;
                    }
                    else if (dataIndex == 2) // spot color
                    {
                        channels[j] = new ImageGear.Core.ImGearColorChannelInfo(space, color);
                        (channels[j] as ImageGear.Core.ImGearColorChannelInfo).Opacity = opacity;
                    }
                    else
                    {
                        channels[j] = new ImageGear.Core.ImGearExtraChannelInfo(); // Unknown
                    }
                }
                else
                {
                    #region Decipher spot color key
                    // The key takes six bytes: bytes 2-3 are its high 16 bits and bytes 4-7 its
                    // low 32 bits. Bytes 00 01 00 00 00 02 give 0x1_00000002. Bytes 8-9 are not
                    // read on this path.
                    long colorKey = 0;
                    uint low = 0;
                    uint high = 0;
                    for (int b = 0; b < 2; b++)
                    {
                        high |= (uint)data[i * 14 + 2 + b] << 8 * (1 - b);
                    }
                    for (int b = 0; b < 4; b++)
                    {
                        low |= (uint)data[i * 14 + 4 + b] << 8 * (3 - b);
                    }
                    colorKey = ((long)high << 32 | low);
                    #endregion

                    #region Look up the color book
                    // The raw record id is reused directly as the vendor enum value.
                    ImageGear.Core.ImGearSpotColorVendorID vendor = (ImageGear.Core.ImGearSpotColorVendorID)colorSpaceId;
                    ImageGear.Core.ImGearColorBook book = ImageGear.Core.ImGearColorBooks.Get(vendor);
                    ImageGear.Core.ImGearColorBookColor bookColor = null;
                    if (book != null)
                    {
                        bookColor = book.Get(colorKey);
                    }
                    else
                    {
                        // When the vendor has no book, the first synonym that has one is used. Its
                        // lookup result is kept even if it is null, and no further synonyms are
                        // tried.
                        ImageGear.Core.ImGearSpotColorVendorID[] synonyms = ImageGear.Core.ImGearColorBooks.GetSynonyms(vendor);
                        foreach (ImageGear.Core.ImGearSpotColorVendorID synonym in synonyms)
                        {
                            book = ImageGear.Core.ImGearColorBooks.Get(synonym);
                            if (book != null)
                            {
                                bookColor = book.Get(colorKey);
                                break;
                            }
                        }
                    }

                    // A missing book color only adds a warning. The channel is still built from
                    // vendor and key below, so decoding goes on.
                    if (bookColor == null)
                    {
                        ImageGear.Core.ImGearWarning.Add((ImageGear.Core.ImGearErrorCodes)44, global::TiffJpegCodec.StringCache.GetString(919233892));
                    }
                    #endregion

                    #region Instantiate Extra Channel by Type and Add to channels at Index j
                    if (dataIndex == 0 || dataIndex == 1)
                    {
                        ImageGear.Core.ImGearMaskChannelModes mode = (ImageGear.Core.ImGearMaskChannelModes)0;
                        if (dataIndex == 1)
                        {
                            mode = (ImageGear.Core.ImGearMaskChannelModes)1;
                        }
                        channels[j] = new ImageGear.Core.ImGearMaskSpotChannelInfo(mode, vendor, colorKey);
                        ((ImageGear.Core.ImGearSpotChannelInfo)(channels[j] as ImageGear.Core.ImGearMaskSpotChannelInfo)).Opacity = opacity;
                    }
                    else if (dataIndex == 2) // spot color
                    {
                        channels[j] = new ImageGear.Core.ImGearSpotChannelInfo(vendor, colorKey);
                        (channels[j] as ImageGear.Core.ImGearSpotChannelInfo).Opacity = opacity;
                    }
                    else
                    {
                        channels[j] = new ImageGear.Core.ImGearExtraChannelInfo(); // Unknown
                    }
                    #endregion
                }

                // Names are indexed by record position i, not output position j, so with Alpha
                // kind names[0] belongs to the skipped alpha record.
                if (names != null && names.Length > i)
                {
                    channels[j].Name = names[i];
                }
                j++;
            }
            return channels;
        }
        #endregion

        #region Parse Resolution from Metadata
        // For getting correct resolution info to create a valid resolution.
        public static ImageGear.Core.ImGearResolution ReadDefaultResolution(ImageGear.Core.ImGearMetadataTree tree)
        {
            // Units 2 is only the fallback used when the ResolutionUnit tag is absent or holds a
            // code that isn't mapped below.
            return ReadResolution(tree, (ImageGear.Core.ImGearResolutionUnits)2);
        }

        public static ImageGear.Core.ImGearResolution ReadResolution(ImageGear.Core.ImGearMetadataTree tree, ImageGear.Core.ImGearResolutionUnits units)
        {
            // The unit code may come from a short, an int or the first element of an array. Any
            // other data type leaves it UNKNOWN.
            ImageGear.Core.ImGearResolution resolution = new ImageGear.Core.ImGearResolution((ImageGear.Core.ImGearResolutionUnits)0);
            ExtraChannelReader.ResolutionUnitCode unitCode = ExtraChannelReader.ResolutionUnitCode.UNKNOWN;
            ImageGear.Core.ImGearMetadataLeaf leaf = FindTag(tree, (ImageGear.Formats.ImGearTIFTagIDs)296); // ResolutionUnit
            if (leaf != null)
            {
                if (leaf.Data is short)
                {
                    unitCode = (ExtraChannelReader.ResolutionUnitCode)(ushort)(short)leaf.Data;
                }
                else if (leaf.Data is int)
                {
                    unitCode = (ExtraChannelReader.ResolutionUnitCode)(ushort)(short)(int)leaf.Data;
                }
                else if (leaf.Data is System.Array)
                {
                    int[] unitValues = ToIntArray(leaf.Data);
                    unitCode = (ExtraChannelReader.ResolutionUnitCode)(ushort)(short)unitValues[0];
                }
            }

            // NO_CENT maps to units 3, INCH to 2 and NO_ABS to 0. Every other code, including
            // UNKNOWN, keeps the units passed in by the caller.
            if (unitCode != ExtraChannelReader.ResolutionUnitCode.NO_CENT)
            {
                switch (unitCode)
                {
                    case ExtraChannelReader.ResolutionUnitCode.INCH:
                        units = (ImageGear.Core.ImGearResolutionUnits)2;
                        break;
                    case ExtraChannelReader.ResolutionUnitCode.NO_ABS:
                        units = (ImageGear.Core.ImGearResolutionUnits)0;
                        break;
                }
            }
            else
            {
                units = (ImageGear.Core.ImGearResolutionUnits)3;
            }
            resolution.Units = units;
            // 0/1 defaults mean that a missing X or Y tag yields zero resolution for that axis
            // while the chosen units stay in place.
            resolution.XNumerator = resolution.YNumerator = 0;
            resolution.XDenominator = resolution.YDenominator = 1;

            leaf = FindTag(tree, (ImageGear.Formats.ImGearTIFTagIDs)282); // XResolution
            if (leaf != null)
            {
                if (leaf.Data is ImageGear.Core.ImGearRationalInt)
                {
                    ImageGear.Core.ImGearRationalInt rationalData = (ImageGear.Core.ImGearRationalInt)leaf.Data;
                    resolution.XNumerator = rationalData.Numerator;
                    resolution.XDenominator = rationalData.Denominator;
                }
                else if (leaf.Data is System.Array)
                {
                    System.Array rationalDataArray = (System.Array)leaf.Data;
                    // An array holds either rational objects, where only the first is used, or raw
                    // ints read as a numerator and denominator pair.
                    if (rationalDataArray.GetValue(0) is ImageGear.Core.ImGearRationalInt)
                    {
                        ImageGear.Core.ImGearRationalInt rationalData = (ImageGear.Core.ImGearRationalInt)rationalDataArray.GetValue(0);
                        resolution.XNumerator = rationalData.Numerator;
                        resolution.XDenominator = rationalData.Denominator;
                    }
                    else
                    {
                        resolution.XNumerator = (int)rationalDataArray.GetValue(0);
                        resolution.XDenominator = (int)rationalDataArray.GetValue(1);
                    }
                }
            }

            leaf = FindTag(tree, (ImageGear.Formats.ImGearTIFTagIDs)283); // YResolution
            if (leaf != null)
            {
                if (leaf.Data is ImageGear.Core.ImGearRationalInt)
                {
                    ImageGear.Core.ImGearRationalInt rationalData = (ImageGear.Core.ImGearRationalInt)leaf.Data;
                    resolution.YNumerator = rationalData.Numerator;
                    resolution.YDenominator = rationalData.Denominator;
                }
                else if (leaf.Data is System.Array)
                {
                    System.Array rationalDataArray = (System.Array)leaf.Data;
                    if (rationalDataArray.GetValue(0) is ImageGear.Core.ImGearRationalInt)
                    {
                        ImageGear.Core.ImGearRationalInt rationalData = (ImageGear.Core.ImGearRationalInt)rationalDataArray.GetValue(0);
                        resolution.YNumerator = rationalData.Numerator;
                        resolution.YDenominator = rationalData.Denominator;
                    }
                    else
                    {
                        resolution.YNumerator = (int)rationalDataArray.GetValue(0);
                        resolution.YDenominator = (int)rationalDataArray.GetValue(1);
                    }
                }
            }

            // A zero denominator on either axis discards both axes and the units. For example, X
            // 300/1 with Y 300/0 returns 0/1 for both with units 0.
            if (resolution.XDenominator == 0 || resolution.YDenominator == 0)
            {
                resolution.XNumerator = resolution.YNumerator = 0;
                resolution.XDenominator = resolution.YDenominator = 1;
                resolution.Units = (ImageGear.Core.ImGearResolutionUnits)0;
            }

            return resolution;
        }
        #endregion

        #region Save Page
        public override void SavePage(ImageGear.Core.ImGearRasterPage page, IO2.ChunkContext stream, int pageIndex,
            ImageGear.Formats.ImGearCompressions compression,
            ImageGear.Formats.ImGearSavingModes savingMode,
            ImageGear.Formats.ImGearSaveOptions saveOptions, global::Metadata.EncodeSettings encodeSettings)
        {
            // The cast assumes encodeSettings carries the TIFF-specific options; byte order,
            // page-number tags and Exif choice all come from it.
            ExtraChannelReader.TiffSaveOptions options = (ExtraChannelReader.TiffSaveOptions)encodeSettings;
            int pageCount = 0;
            int ifdIndex = 0;
            // Compression 0 is replaced by 1 before anything is written, so the overload below
            // never receives 0.
            if (compression == (ImageGear.Formats.ImGearCompressions)0)
            {
                compression = (ImageGear.Formats.ImGearCompressions)1;
            }

            ImageGear.Formats.IGDetectData detectData = new ImageGear.Formats.IGDetectData();
            // Only a nonzero saving mode on a stream already detected as this format appends: the
            // existing pages are counted and the position moves to the end. Otherwise a new header
            // is written in the chosen byte order and pageCount stays 0.
            if (savingMode != (ImageGear.Formats.ImGearSavingModes)0 && DetectFormat(stream, ref detectData))
            {
                pageCount = GetPageCount(stream, encodeSettings);
                stream.Seek(0L, SeekMode.End);
            }
            else
            {
                ByteOrder2 order = options.BigEndian ? ByteOrder2.BigEndian : ByteOrder2.LittleEndian;
                ExtraChannelReader.ByteOrderHeader header = new ExtraChannelReader.ByteOrderHeader(order);
                header.WriteHeader(stream);
            }

            // Mode 1 places the page after the existing ones, mode 3 uses the existing count as
            // the IFD index, and every other mode uses count+1. For example, with 2 existing pages
            // in mode 1, pageIndex is 2 and ifdIndex is 3.
            if (savingMode == (ImageGear.Formats.ImGearSavingModes)1)
            {
                pageIndex = pageCount;
            }
            if (savingMode == (ImageGear.Formats.ImGearSavingModes)3)
            {
                ifdIndex = pageCount;
            }
            else
            {
                ifdIndex = pageCount + 1;
            }

            // The overload writes the page data and IFD and returns the IFD's offset, which
            // WriteIfdEntries needs to link that IFD into the file's chain.
            int ifdOffset = this.SavePage(page, stream, pageIndex, ifdIndex, compression, encodeSettings, 0, true, saveOptions);
            this.WriteIfdEntries(stream, pageIndex, pageCount, ifdOffset, savingMode);
            // Page-number tags are written only after the IFD is linked, using the same index,
            // count and mode.
            if (options.IncludePageNumber)
            {
                WriteStripTags(stream, pageIndex, pageCount, savingMode);
            }

            // A thumbnail is added only when Exif is to be saved and the page went into IFD 1.
            // That happens for a new file (count 0, non-3 mode) or in mode 3 with one existing
            // page.
            if (!ShouldSaveExif(options, ((ImageGear.Core.ImGearPage)page).Metadata) || ifdIndex != 1)
            {
                return;
            }

            ImageGear.Core.ImGearRasterPage thumbnail = null;
            if (saveOptions != null)
            {
                thumbnail = CreateThumbnail((ImageGear.Core.ImGearPage)page, saveOptions.Thumbnail);
            }
            // CreateThumbnail is also skipped when saveOptions is null, so there is nothing to
            // write and the method ends here.
            if (thumbnail == null)
            {
                return;
            }

            // The thumbnail goes after everything already written to the stream.
            stream.Seek(0L, SeekMode.End);
            // All three counters advance together so the thumbnail becomes the next page and IFD
            // after the one just saved.
            pageIndex++;
            pageCount++;
            ifdIndex++;
            // The thumbnail always uses compression 1 and default save options regardless of the
            // caller's choices, and is linked as an append (mode 1).
            ifdOffset = this.SavePage(thumbnail, stream, pageIndex, ifdIndex, (ImageGear.Formats.ImGearCompressions)1, (global::Metadata.EncodeSettings)options, 0, false, ImageGear.Formats.ImGearSaveOptions.Default);
            this.WriteIfdEntries(stream, pageIndex, pageCount, ifdOffset, (ImageGear.Formats.ImGearSavingModes)1);
        }
        #endregion
    }
}
