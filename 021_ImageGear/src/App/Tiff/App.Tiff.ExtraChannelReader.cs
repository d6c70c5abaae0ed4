/*
 * Reads and converts TIFF image information. Two static helpers decode string lists from raw tag
 * bytes. One uses a single-byte length before each string; the other uses a big-endian 4-byte
 * count followed by 2-byte characters. ReadImageProperties fills in size, photometric
 * interpretation, sample count and bit depths from an embedded JPEG header when a JPEG interchange
 * offset is set, then rejects a zero width or height. MapCompression turns a general compression
 * choice plus save options into the TIFF compression code used for writing.
 */
using System;
using App.Strings;
using BinaryData;
using Compression;
using Formats2;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.TIF;
using IO2;
using Metadata;
using StreamData;
using TiffJpegCodec;
using Utilities;

namespace App.Tiff
{
    internal partial class ExtraChannelReader : FormatHandlerBase
    {
        public partial class TiffImageInfo : FormatOptions
        {
            #region Private Constants

            /// <summary>
            /// Error codes passed to ImGearException.ThrowError by ReadImageProperties and
            /// MapCompression.
            /// </summary>
            private const ImGearErrorCodes BadImageSizeError = (ImGearErrorCodes)19;
            private const ImGearErrorCodes MissingTagError = (ImGearErrorCodes)10;
            private const ImGearErrorCodes UnsupportedCodingError = (ImGearErrorCodes)15;

            /// <summary>
            /// Tag looked up when the JPEG interchange offset does not land on an SOI marker; its
            /// first value gives the position to parse the JPEG header from.
            /// </summary>
            private const ImGearTIFTagIDs StripOffsetsTag = (ImGearTIFTagIDs)273;

            /// <summary>
            /// Photometric values assigned from the JPEG frame's native color space.
            /// </summary>
            private const ImGearPhotoInterpretations PhotoBlackIsZero = (ImGearPhotoInterpretations)1;
            private const ImGearPhotoInterpretations PhotoRgb = (ImGearPhotoInterpretations)2;
            private const ImGearPhotoInterpretations PhotoSeparated = (ImGearPhotoInterpretations)5;
            private const ImGearPhotoInterpretations PhotoYCbCr = (ImGearPhotoInterpretations)6;

            /// <summary>
            /// Strip modes that make MapCompression choose JPEG_2 instead of JPEG.
            /// </summary>
            private const ImGearStripModes TiledStripMode = (ImGearStripModes)16;
            private const ImGearStripModes FutureStripMode = (ImGearStripModes)17;

            /// <summary>
            /// Inputs recognised by MapCompression; every other value falls to its default branch
            /// and raises an unsupported-coding error.
            /// </summary>
            private const ImGearCompressions CompressionUnknown = (ImGearCompressions)0;
            private const ImGearCompressions CompressionNone = (ImGearCompressions)1;
            private const ImGearCompressions CompressionHuffman = (ImGearCompressions)2;
            private const ImGearCompressions CompressionGroup3 = (ImGearCompressions)3;
            private const ImGearCompressions CompressionGroup4 = (ImGearCompressions)4;
            private const ImGearCompressions CompressionGroup3TwoD = (ImGearCompressions)5;
            private const ImGearCompressions CompressionPackBits = (ImGearCompressions)6;
            private const ImGearCompressions CompressionJpeg = (ImGearCompressions)7;
            private const ImGearCompressions CompressionUnsupported = (ImGearCompressions)8;
            private const ImGearCompressions CompressionLzw = (ImGearCompressions)9;
            private const ImGearCompressions CompressionDeflate = (ImGearCompressions)10;

            #endregion

            #region Public Methods

            /// <summary>
            /// Each string is one length byte followed by that many bytes, each widened to a char.
            /// For example {3,'a','b','c',0,2,'h','i'} yields "abc" and "hi". A zero length, or one
            /// that runs past the end, adds nothing, and the scan resumes at the very next byte.
            /// </summary>
            public static string[] SplitNulStrings(byte[] tagData)
            {
                string[] resultStrings = new string[0];
                int pos = 0;

                while (pos < tagData.Length)
                {
                    string returnString = string.Empty;
                    // The length byte is consumed before validation, so a rejected entry still
                    // moves the scan forward by one byte and the loop always ends.
                    int length = tagData[pos];
                    pos++;

                    if (length == 0 || pos + length > tagData.Length)
                        continue;

                    for (int j = 0; j < length; j++)
                    {
                        returnString += (char)tagData[pos++];
                    }

                    // The array grows by one slot per string, so n strings cost n resizes.
                    resultStrings = (string[])ArrayHelper.Resize(resultStrings, resultStrings.Length + 1);
                    resultStrings[resultStrings.Length - 1] = returnString;
                }

                return resultStrings;
            }

            /// <summary>
            /// Each entry is a big-endian Int32 count followed by count two-byte big-endian chars.
            /// For example 00 00 00 02 00 41 00 42 yields "AB". A zero count adds an empty string.
            /// Parsing stops at the first entry whose header or text does not fit in the remaining
            /// bytes.
            /// </summary>
            public static string[] ParseStringArray(byte[] tagData)
            {
                string[] resultStrings = new string[0];
                int pos = 0;

                while (pos < tagData.Length)
                {
                    string returnString = string.Empty;

                    if (tagData.Length - pos < 4)
                        break;

                    int length = ByteOrder.ReadInt32(tagData, pos, ByteOrder2.BigEndian);
                    pos += 4;

                    // Dividing the remaining bytes by 2 bounds the count to whole chars that fit.
                    // With 5 bytes left, at most 2 chars are allowed, so a negative or oversized
                    // count cannot read past the array.
                    if (length < 0 || length > (tagData.Length - pos) / 2)
                        break;

                    for (int j = 0; j < length; j++)
                    {
                        returnString += ByteOrder.ReadChar(tagData, pos, ByteOrder2.BigEndian);
                        pos += 2;
                    }

                    resultStrings = (string[])ArrayHelper.Resize(resultStrings, resultStrings.Length + 1);
                    resultStrings[resultStrings.Length - 1] = returnString;
                }

                return resultStrings;
            }

            #endregion

            #region Internal Methods

            /// <summary>
            /// Does the JPEG work only when JPEGInterchangeFormat is non-zero. The size check at
            /// the end runs in every case, so Width and Height must already be set by earlier tag
            /// reading when there is no JPEG offset.
            /// </summary>
            internal void ReadImageProperties(ChunkContext stream, int frameNo)
            {
                if (JPEGInterchangeFormat != 0)
                {
                    JpegCodec codec = new JpegCodec();
                    JpegCodec.JpegHeader header = null;

                    stream.Seek(JPEGInterchangeFormat, SeekMode.Begin);
                    JpegCodec.JpegScanInfo scanInfo = new JpegCodec.JpegScanInfo();

                    // JPEG markers are stored big-endian, so the stream is switched before the
                    // marker is read.
                    stream.SetByteOrder(ByteOrder2.BigEndian);
                    JpegMarker marker = (JpegMarker)stream.ReadUInt16();
                    if (marker == JpegMarker.SOI)
                    {
                        // Steps back over the two marker bytes just read, so ReadHeader starts at
                        // the SOI itself.
                        stream.Seek(-2L, SeekMode.Current);
                        header = codec.ReadHeader(stream, scanInfo);
                    }
                    else
                    {
                        int stripOffset = 0;
                        ImGearMetadataLeaf leaf = FindLeaf(StripOffsetsTag);
                        if (leaf == null)
                        {
                            ImGearException.ThrowError(MissingTagError, TextResolver2.GetString(919233895));
                        }
                        else
                        {
                            if (leaf.Data is Array)
                            {
                                // The tag may hold a single value or an array; with an array, only
                                // the first strip's offset is used.
                                stripOffset = ToIntArray(leaf.Data)[0];
                            }
                            else
                            {
                                stripOffset = ToInt(leaf.Data);
                            }

                            stream.Seek(stripOffset, SeekMode.Begin);
                            header = codec.ReadHeader(stream, scanInfo);
                        }
                    }

                    if (header != null && header.SOF != null)
                    {
                        JpegCodec.FrameHeader frame = header.SOF;
                        Width = frame.Width;
                        Height = frame.Height;
                        // A missing RowsPerStrip defaults to one strip spanning the whole image.
                        if (RowsPerStrip == 0)
                        {
                            RowsPerStrip = Height;
                        }

                        // Must run before nativeColorSpace is read, because the switch depends on
                        // the resolved value.
                        frame.ResolveColorSpace(header);

                        // Color spaces not listed here leave PhotoInterp as it was.
                        switch (frame.nativeColorSpace)
                        {
                            case JpegCodec.ColorSpace.GRAY:
                                PhotoInterp = PhotoBlackIsZero;
                                break;
                            case JpegCodec.ColorSpace.RGB:
                            case JpegCodec.ColorSpace.BGR:
                                PhotoInterp = PhotoRgb;
                                break;
                            case JpegCodec.ColorSpace.CMYK:
                                PhotoInterp = PhotoSeparated;
                                break;
                            case JpegCodec.ColorSpace.YCbCr:
                                PhotoInterp = PhotoYCbCr;
                                break;
                        }

                        SamplesPerPixel = frame.NumberOfComponents;
                        // Every component gets the frame's single precision, e.g. 3 components at
                        // 8 bits give {8,8,8}.
                        BitsPerSample = new int[SamplesPerPixel];
                        for (int k = 0; k < frame.NumberOfComponents; k++)
                        {
                            BitsPerSample[k] = frame.Precision;
                        }
                    }
                }

                // Rejects a zero in either dimension, whether the values came from the JPEG frame
                // or from earlier tags.
                if (Width == 0 || Height == 0)
                {
                    ImGearException.ThrowError(BadImageSizeError, StringDecoder.Decode(919233890), Width, Height);
                }
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Group 3 1D and 2D both map to GROUP_3, and Unknown is treated as Uncompressed.
            /// </summary>
            public ImGearTIFFCompression MapCompression(ImGearCompressions compression, TiffSaveOptions saveOptions)
            {
                switch (compression)
                {
                    case CompressionUnknown:
                    case CompressionNone:
                        return ImGearTIFFCompression.Uncompressed;
                    case CompressionHuffman:
                        return ImGearTIFFCompression.CCITT_1D;
                    case CompressionGroup3:
                    case CompressionGroup3TwoD:
                        return ImGearTIFFCompression.GROUP_3;
                    case CompressionGroup4:
                        return ImGearTIFFCompression.GROUP_4;
                    case CompressionPackBits:
                        return ImGearTIFFCompression.Packbits;
                    case CompressionJpeg:
                        // JPEG becomes JPEG_2 when Save70 is set or the strip mode is tiled or
                        // future; only the remaining strip modes keep JPEG.
                        if (saveOptions.Save70)
                        {
                            return ImGearTIFFCompression.JPEG_2;
                        }
                        else if (saveOptions.StripMode == TiledStripMode)
                        {
                            return ImGearTIFFCompression.JPEG_2;
                        }
                        else if (saveOptions.StripMode == FutureStripMode)
                        {
                            return ImGearTIFFCompression.JPEG_2;
                        }
                        else
                        {
                            return ImGearTIFFCompression.JPEG;
                        }
                    case CompressionLzw:
                        return ImGearTIFFCompression.LZW;
                    case CompressionDeflate:
                        return ImGearTIFFCompression.Deflate;
                    case CompressionUnsupported:
                        // The return after ThrowError exists because the language requires a value
                        // on every path of this non-void method.
                        ImGearException.ThrowError(UnsupportedCodingError);
                        return ImGearTIFFCompression.Uncompressed;
                    default:
                        ImGearException.ThrowError(UnsupportedCodingError);
                        return ImGearTIFFCompression.Uncompressed;
                }
            }

            #endregion
        }
    }
}
