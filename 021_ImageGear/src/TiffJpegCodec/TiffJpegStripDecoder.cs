/*
 * Decodes a TIFF image whose JPEG data is introduced by an embedded JPEG stream. The constructor
 * seeks to the JPEGInterchangeFormat offset and reads marker segments up to SOS or EOI into a
 * header. It raises an error if there is no SOF, the frame is SOF2, or there is no SOS, and then
 * allocates a buffer one strip high. DecodeStrip is called with increasing row values: each call
 * decodes the next strip into the buffer, copies it into the target at that row, and returns the
 * next row to decode.
 */
using System;
using ImageGear.Core;
using ImageGear.Formats;
using App.Tiff;
using App.Strings;
using Compression;

namespace TiffJpegCodec
{
    internal class TiffJpegStripDecoder : ImageDecoder
    {

        private FaxModes.ImageSourceBase target;
        private ExtraChannelReader.TiffImageInfo info;
        private FaxModes.ImageSourceBase stripBuffer;
        private JpegCodec.JpegHeader header;

        public TiffJpegStripDecoder(ImGearDIB image, ExtraChannelReader.TiffImageInfo ifd, IO2.ChunkContext stream)
            : base()
        {
            target = (FaxModes.ImageSourceBase)image;
            this.info = ifd;
            // The header must be read before the checks below, which inspect its SOF and SOS.
            header = ReadHeader(stream, ifd);
            if (header.SOF == null)
            {
                ImGearException.ThrowError(ImGearErrorCodes.ErrorABORT, StringDecoder.Decode(919233901));
            }

            if (header.SOF.Marker == JpegMarker.SOF2)
            {
                ImGearException.ThrowError(ImGearErrorCodes.ErrorBADSOI, MessageStringCache.GetMessage(919233858));
            }

            if (header.SOS == null)
            {
                ImGearException.ThrowError(ImGearErrorCodes.ErrorABORT, StringDecoderTwo.DecodeString(919233859));
            }

            ImGearMetadataLeaf metaRPS;
            if ((metaRPS = info.FindLeaf(ImGearTIFTagIDs.ROWSPERSTRIP)) != null)
            {
                // info and ifd are the same object, so this update is already visible to the
                // bufferRows calculation on the next line.
                info.RowsPerStrip = ExtraChannelReader.ToInt(metaRPS.Data);
            }

            // For example, RowsPerStrip 16 and height 100 give a 16-row buffer. A RowsPerStrip of
            // 0 or less makes the buffer the full image height.
            int bufferRows = ifd.RowsPerStrip > 0 ? System.Math.Min(ifd.RowsPerStrip, image.Height) : image.Height;
            stripBuffer = new FaxModes.ImageSourceBase(ifd.Width, bufferRows, image.ColorSpace, image.ChannelDepths, true);
        }

        public override int DecodeStrip(IO2.ChunkContext stream, int row, int unused)
        {
            int num;
            byte[] src;
            byte[] dst;
            byte[] endMark, marks;
            int offset, j;
            bool ok;

            // check strip size
            num = System.Math.Min(this.info.RowsPerStrip > 0 ? this.info.RowsPerStrip : ((ImGearDIB)this.target).Height, ((ImGearDIB)this.target).Height - row);
            // Once the image is complete, row comes back unchanged, which ends the caller's loop.
            if (num <= 0)
                return row;

            if (row == 0) // first strip
            {
                endMark = new byte[] { 0xE4, 0x9D, 0x07, 0x00, 0xE4, 0x9D, 0x07, 0x00 };
                // Reads eight bytes to compare against the fixed mark; if they differ, the stream
                // is moved back by those eight bytes.
                marks = stream.ႰႠ(endMark.Length);
                ok = true;
                for (j = 0; j < endMark.Length; j++)
                {
                    ok &= endMark[j] == marks[j];
                }
                if (!ok)
                {
                    // no end mark: step back
                    stream.ႤႠ(-endMark.Length, SeekMode.WherCur);
                }
                // Regardless of the mark check, the first strip starts decoding from the absolute
                // offset that directly follows the SOS header.
                stream.ႤႠ(this.header.SOS.OffsetAfterHeader, SeekMode.WherSet);
            }

            JpegCodec.ႭႳ(this.stripBuffer, stream, this.header);
            ImGearArrayRef raster = ((ImGearDIB)this.stripBuffer).GetRaster(0);
            src = (byte[])raster.Content;
            ImGearArrayRef targetRaster = ((ImGearDIB)this.target).GetRaster(row);
            dst = (byte[])targetRaster.Content;
            offset = this.target.ႥႣ() * num;
            // A single contiguous copy of ႥႣ() × num bytes from the start of the buffer's raster
            // into the target raster at its offset for this row.
            System.Array.Copy(src, 0, dst, targetRaster.Offset, offset);
            return row + num;
        }

        #region private

        /// <summary>
        /// Reads in big-endian order. It calls ႤႠႳ once, then reads segments one at a time until
        /// the marker is EOI or SOS. If no SOS was recorded, it seeks to offset and reads one more
        /// segment there.
        /// </summary>
        private JpegCodec.JpegHeader ReadSegments(IO2.ChunkContext stream, int offset)
        {
            JpegCodec.JpegHeader segmented_Segment = null;
            JpegCodec.JpegSegment marker = null;
            stream.ႰႣ(ByteOrder2.BigEndian);
            segmented_Segment = new JpegCodec.JpegHeader
            {
                Metadata = new ImGearMetadataTree((ImGearMetadataFormats)46, 46)
            };
            segmented_Segment.ႤႠႳ(stream);
            while (true)
            {
                marker = segmented_Segment.ႤႠႭ(stream);
                if (marker.Marker == JpegMarker.EOI || marker.Marker == JpegMarker.SOS)
                    break;
            }
            if (segmented_Segment.SOS == null)
            {
                stream.ႤႠ(offset, SeekMode.WherSet);
                marker = segmented_Segment.ႤႠႭ(stream);
            }
            return segmented_Segment;
        }

        #endregion
        public JpegCodec.JpegHeader ReadHeader(IO2.ChunkContext stream, ExtraChannelReader.TiffImageInfo ifd)
        {
            // The JPEG header is read starting at the JPEGInterchangeFormat position, with the
            // first strip offset passed in as the place to look for a scan if none is found there.
            stream.ႤႠ(ifd.JPEGInterchangeFormat, SeekMode.WherSet);
            new JpegCodec();
            return ReadSegments(stream, ifd.StripOffsets[0]);
        }
    }



}
