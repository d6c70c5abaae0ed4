/*
 * Decodes one DICOM pixel frame into an ImGear raster page and picks which frame decoder to use
 * for a transfer syntax. ComputeStorageBits derives the sample count from the page header, and
 * SelectDecoder then binds Decoder from the transfer syntax, sample count, bit depth and planar
 * layout. For RLE, DecodeRleFrame calls ReadSegmentOffsets to place the shared stream m_stream on
 * the current frame's item. It then reads that frame's segment header and sends each segment to a
 * row or plane writer. The RLE paths reset the stream to offset 0 when they finish or hit end of
 * stream.
 */
using System;
using System.Globalization;
using System.IO;
using ImageGear.Core;
using ImageGear.Formats.DICOM;
using App.Formats;
using App.Imaging;
using App.Streams;
using App.Streams.Positioning;
using App.Text;

namespace App.Dicom
{
    internal partial class DicomCodec : DecoderBase
    {
        public partial class DicomPage : DicomPageBase
        {
            /// <summary>
            /// Tag read from the start of every item header and checked by both ReadSegmentOffsets
            /// and DecodeRleFrame; unchecked is needed because the value exceeds int.MaxValue.
            /// </summary>
            private const int PixelItemTag = unchecked((int)0xFFFEE000);

            /// <summary>
            /// Decodes one 8-bit single-channel RLE segment, starting at the stream position the
            /// caller seeks to, into the page raster. When a row's runs overrun BytesPerRow, the
            /// data is treated as one continuous stream and decoded into the raster buffer as a
            /// whole; otherwise it is decoded row by row.
            /// </summary>
            private void DecodeRleSegments(ImGearRasterPage page, DicomStream sourceStream, DicomFormat.DicomOptions dcmPrefs)
            {
                LzDecoder dataReader = new LzDecoder();
                int l;
                bool convertContinuousRle = false;
                // Detect continuous RLE from the content of the first rows.
                if (dcmPrefs.DetectContinuousRLE)
                {
                    // The probe consumes stream data, so the start is saved and restored before
                    // the real decode.
                    long begin_pos = sourceStream.GetPosition();
                    int def_rows;
                    int cont_rle = 0;
                    def_rows = 10;
                    // Rows are probed back to back without rewinding between them. With a 2-row
                    // image only 2 rows are probed, so cont_rle can reach at most 2 and continuous
                    // mode is never chosen.
                    def_rows = Math.Min(def_rows, ImageInfo.Rows);
                    for (l = 0; l < def_rows; l++)
                    {
                        int image_end_pos;
                        int def_w;
                        def_w = ImageInfo.BytesPerRow;
                        image_end_pos = dataReader.DecodeToLimit(sourceStream, def_w);
                        // A row counts as overrunning when DecodeToLimit reports an end past the
                        // row width, e.g. 520 for a 512-byte row.
                        if (image_end_pos - def_w > 0)
                        {
                            cont_rle++;
                        }
                    }
                    // Example: if 4 of 10 probed rows overrun, the segment is decoded as
                    // continuous; 2 overruns keep per-row decoding.
                    if (cont_rle >= 3)
                        convertContinuousRle = true;
                    sourceStream.Seek(begin_pos, SeekMode.Begin);
                }
                try
                {
                    if (convertContinuousRle)
                    {
                        ImGearWarning.AddWarning(new ImGearWarning(ImGearErrorCodes.NOT_SUPPORTED, StringCache.Get(148706022)));
                        ImGearArrayRef raster = page.DIB.GetRaster(0);
                        byte[] data_row = raster.Content as byte[];
                        // The whole raster buffer from row 0's offset is filled in one call, so
                        // runs can cross row boundaries.
                        dataReader.DecodeChunk(sourceStream, data_row, raster.Offset, data_row.Length);
                    }
                    else
                    {
                        for (l = 0; l < ImageInfo.Rows; ++l)
                        {
                            ImGearArrayRef raster = page.DIB.GetRaster(l);
                            byte[] data_row = raster.Content as byte[];
                            // Each row is fetched separately because row buffers may not be
                            // contiguous; exactly BytesPerRow bytes go into each.
                            dataReader.DecodeChunk(sourceStream, data_row, raster.Offset, ImageInfo.BytesPerRow);
                        }
                    }
                }
                catch (EndOfStreamException ImReadErr)
                {
                    ImGearWarning.Add(ImGearErrorCodes.DECOMPRESSION_ERROR, "Data compression error, the image may be distorted.");
                    if (ShowDebugInfo)
                    {
                        DicomCodec.LogDebugWithSource(ImReadErr.Message, "Warning");
                    }
                }
                finally
                {
                    // Runs on success and on failure; DecodeRleFrame seeks to an absolute offset
                    // before each segment, so this rewind does not disturb later segments.
                    sourceStream.Seek(0, SeekMode.Begin);
                }
            }

            /// <summary>
            /// Positions m_stream at the item header of the current frame, starting just before the
            /// first item, which holds the offset table.
            /// </summary>
            public void ReadSegmentOffsets()
            {
                int tag = DicomCodec.ReadInt32(m_stream);
                int frame;
                // A header without a frame count gives frame -1, which selects the first table
                // entry and skips no items below.
                if (ImageInfo.NumberOfFrames != 0)
                    frame = ImageInfo.PageNumber;
                else
                    frame = -1;
                if (tag != PixelItemTag)
                {
                    ImGearException.ThrowError(ImGearErrorCodes.INVALID_FORMAT, KeyMaterial.Get(148706043));
                    return;
                }
                uint table_length = (uint)m_stream.ReadInt32();
                long table_start = m_stream.GetPosition();
                // With a table, entries are 4-byte offsets from the first byte after the table.
                // Example: frame 2 with a 16-byte table reads the entry at table_start+8 and seeks
                // to table_start+16+offset.
                if (table_length != 0)
                {
                    long entry_pos = table_start;
                    if (frame >= 0)
                        entry_pos = table_start + frame * 4;
                    // Rejects a frame index whose entry would lie at or past the end of the table.
                    if (entry_pos - table_start >= table_length)
                    {
                        ImGearException.ThrowError(ImGearErrorCodes.INVALID_FORMAT, StringCache.Get(148706017));
                        return;
                    }
                    m_stream.Seek(entry_pos, SeekMode.Begin);
                    uint frame_offset = (uint)m_stream.ReadInt32();
                    m_stream.Seek(table_start + table_length + frame_offset, SeekMode.Begin);
                    return;
                }
                // With an empty table the stream sits on the first frame item, and each earlier
                // frame is skipped by reading its tag and length and jumping over its data. Frame
                // 3 skips three items, while frame 0 or -1 skips none.
                for (uint i = 0; i < frame; i++)
                {
                    tag = DicomCodec.ReadInt32(m_stream);
                    if (tag != PixelItemTag)
                    {
                        ImGearException.ThrowError(ImGearErrorCodes.INVALID_FORMAT, StringCache.Get(148706017));
                        return;
                    }
                    uint item_length = (uint)m_stream.ReadInt32();
                    // The length is cast to uint, so it is used as an unsigned forward offset.
                    m_stream.Seek(item_length, SeekMode.Current);
                }
            }

            /// <summary>
            /// Decodes one RLE-compressed frame. After ReadSegmentOffsets, the next item holds a
            /// header of a segment count followed by offsets relative to that header's first byte,
            /// then the segments themselves.
            /// </summary>
            private void DecodeRleFrame(ImGearRasterPage page, DicomFormat.DicomOptions dcmPrefs)
            {
                DicomStream sourceStream = m_stream;
                uint num_segments;
                long data_offset;
                int stat;
                // Holds one offset per segment entry in the header; the count check below limits
                // the number of segments read to its length.
                uint[] offset_arr = new uint[16];
                data_offset = 0;
                num_segments = 0;
                try
                {
                    ReadSegmentOffsets();
                    stat = DicomCodec.ReadInt32(sourceStream);
                    if (stat != PixelItemTag)
                        ImGearException.ThrowError(ImGearErrorCodes.INVALID_FORMAT, "This file does not support the DICOM RLE transfer syntax");
                    sourceStream.ReadInt32(); /* skip the item length */
                    // Segment offsets are relative to this position, the first byte of the RLE
                    // header.
                    data_offset = sourceStream.GetPosition();
                    num_segments = (uint)sourceStream.ReadInt32();
                    // The count is read as uint, so a negative stored value becomes a large number
                    // and is rejected here.
                    if (num_segments > MAX_RLE_SEGMENTS || num_segments > offset_arr.Length)
                        ImGearException.ThrowError(ImGearErrorCodes.INVALID_FORMAT, "The number of RLE segments in this file is not valid");
                    for (int i = 0; i < MAX_RLE_SEGMENTS; ++i)
                    {
                        offset_arr[i] = (uint)sourceStream.ReadInt32();
                    }
                }
                catch (EndOfStreamException ImReadErr)
                {
                    ImGearWarning.Add(ImGearErrorCodes.DECOMPRESSION_ERROR, "Data compression error, the image may be distorted.");
                    if (ShowDebugInfo)
                    {
                        DicomCodec.LogDebugWithSource(ImReadErr.Message, "Warning");
                    }
                    sourceStream.Seek(0, SeekMode.Begin);
                    return;
                }
                // convert the relative offsets into absolute ones
                for (uint ind = 0; ind < num_segments; ++ind)
                {
                    int r;
                    r = (int)ind;
                    // Example: header at 1000 with offset 64 seeks to 1064, where the segment
                    // begins.
                    sourceStream.Seek(data_offset + offset_arr[r], SeekMode.Begin);
                    // One 8-bit channel goes through DecodeRleSegments. Deeper samples use
                    // WriteShortRows, and 8-bit multichannel data uses WriteRgbPlanes; both get
                    // the segment index r.
                    if (page.DIB.ChannelCount == 1)
                    {
                        if (page.DIB.ChannelDepths[0] < 9)
                            DecodeRleSegments(page, sourceStream, dcmPrefs);
                        else
                            WriteShortRows(page, sourceStream, r);

                    }
                    else
                    {
                        if (page.DIB.ChannelDepths[0] < 9)
                            WriteRgbPlanes(page, sourceStream, r);
                        else
                            WriteShortRows(page, sourceStream, r);
                    }
                }
                // Runs only after every segment has been written, because it works on the fully
                // assembled 3-channel raster deeper than 8 bits.
                if (page.DIB.ChannelCount == 3 && page.DIB.ChannelDepths[0] > 8)
                {
                    ApplyPaletteLookup(page.DIB);
                }
            }

            public PageHeader ImageInfo
            {
                get { return imageInfo; }
            }

            public DecodeOptions Options2
            {
                get { return options; }
            }

            /// <summary>
            /// Replaces the transfer-syntax result, decode options and page header with fresh
            /// instances, so values from earlier parsing are dropped.
            /// </summary>
            private void CreateComponents()
            {
                TransferSyntax = new DetectResult();
                options = new DecodeOptions();
                imageInfo = new PageHeader();
            }

            /// <summary>
            /// Sets SamplesPerPixel from BitsStored and the photometric interpretation. Zero bits
            /// gives 0; 9–16 bits always gives 1; monochrome or palette at any other depth gives 1;
            /// everything else, such as 8-bit RGB, gives 3.
            /// </summary>
            private void ComputeStorageBits()
            {
                int bits_stored = imageInfo.BitsStored;
                if (bits_stored == 0)
                {
                    imageInfo.SamplesPerPixel = 0;
                }
                else if (bits_stored >= 9 && bits_stored <= 16)
                {
                    imageInfo.SamplesPerPixel = 1;
                }
                else if (imageInfo.PhotoInterpretation == ImGearDICOMPhotoInterpretations.MONOCHROME1 ||
                    imageInfo.PhotoInterpretation == ImGearDICOMPhotoInterpretations.MONOCHROME2 ||
                    imageInfo.PhotoInterpretation == ImGearDICOMPhotoInterpretations.PALETTE_COLOR)
                {
                    imageInfo.SamplesPerPixel = 1;
                }
                else
                {
                    imageInfo.SamplesPerPixel = 3;
                }
            }

            /// <summary>
            /// Binds Decoder for the current transfer syntax and pixel layout. Compressed syntaxes
            /// are matched first, and only the native syntaxes go on to the bit-depth and layout
            /// checks. If nothing matches, Decoder keeps the value it already had.
            /// </summary>
            private void SelectDecoder()
            {
                if (this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.RLE)
                {
                    Decoder = DecodeRleFrame;
                    return;
                }
                if (this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_HIER_PR_24_26 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_HIER_PR_25_27 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_NONH_PR_10_12 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_FULL_PROG_NONH_PR_11_13 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_BASELINE_PR_1 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_HIER_PR_16_18 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_2_4 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_HIER_PR_17_19 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_3_5 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_HIER_PR_28 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_HIER_PR_29 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_FIRSTORDER_PR_14 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_PR_14 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS_NONH_PR_15 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_LOSSY ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_LOSSLESS ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_HIER_PR_20_22 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_HIER_PR_21_23 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_NONH_PR_6_8 ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_SPECTRAL_NONH_PR_7_9)
                {
                    Decoder = PrepareRasterData;
                    return;
                }
                if (this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_2K ||
                    this.TransferSyntax.TS_mode == ImGearDICOMTransferSyntaxes.JPEG_2K_LOSSLESS_ONLY)
                {
                    Decoder = ReadJpeg2000Raster;
                    return;
                }
                // Any other syntax that is not native little- or big-endian returns here, leaving
                // Decoder unchanged.
                if (this.TransferSyntax.TS_mode != ImGearDICOMTransferSyntaxes.IMPLICIT_VR_LE &&
                    this.TransferSyntax.TS_mode != ImGearDICOMTransferSyntaxes.EXPLICIT_VR_LE &&
                    this.TransferSyntax.TS_mode != ImGearDICOMTransferSyntaxes.EXPLICIT_VR_BE &&
                    this.TransferSyntax.TS_mode != ImGearDICOMTransferSyntaxes.DEFAULT)
                {
                    return;
                }
                // The sample count comes from ComputeStorageBits, so it must run before this. A
                // count of 0 matches no case.
                switch (ImageInfo.SamplesPerPixel)
                {
                    case 1:
                        // A one-bit sample takes priority over OriginalBpp.
                        if (ImageInfo.BitsStored == 1)
                        {
                            Decoder = WriteBitPackedPage;
                            return;
                        }
                        // Depths 8, 9–16 and 32 each get their own writer; any other depth leaves
                        // Decoder unchanged.
                        switch (ImageInfo.OriginalBpp)
                        {
                            case 8:
                                Decoder = WriteRawPage;
                                return;
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                            case 16:
                                Decoder = WriteWordPage;
                                return;
                            case 32:
                                Decoder = WriteInt32Page;
                                return;
                        }
                        return;
                    case 3:
                        // 4:2:2 YBR data has its own reader only in interleaved layout.
                        bool ybr_422 = ImageInfo.PhotoInterpretation == ImGearDICOMPhotoInterpretations.YBR_FULL_422 ||
                            ImageInfo.PhotoInterpretation == ImGearDICOMPhotoInterpretations.YBR_PARTIAL_422;
                        // Planar configuration 0 means samples are interleaved per pixel; any
                        // non-zero value is handled as planar.
                        if (ImageInfo.PlanarConfiguration == 0)
                        {
                            if (ybr_422)
                                Decoder = ReadYbrPixels;
                            else
                                Decoder = ReadInterleavedColorPixels;
                        }
                        else if (ybr_422)
                        {
                            // Planar 4:2:2 YBR is rejected with NOT_SUPPORTED, and the message
                            // includes the photometric interpretation's name.
                            string message = string.Format(CultureInfo.InvariantCulture, DelimiterTable.Get(148706018), ImageInfo.PhotoInterpretation.ToString());
                            ImGearException.ThrowError(ImGearErrorCodes.NOT_SUPPORTED, message);
                        }
                        else
                        {
                            Decoder = ReadPlanarColorPixels;
                        }
                        return;
                }
            }
        }
    }
}
