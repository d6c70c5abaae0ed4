/*
 * Decodes JPEG-compressed TIFF data into a target image, one strip at a time. The constructor
 * finds where the JPEG data starts, either at the interchange-format offset or at the first strip
 * offset. It then parses the header through CreateJpegInfo, which reads any JPEGTables tag
 * contents before the stream's own segments and then sets the color space. With several strips,
 * DecodeStrip decodes each strip into a strip-sized scratch image and copies its rows into the
 * target; it re-reads the header when a strip begins with its own SOI. With one strip, it decodes
 * straight into the target.
 */
using System;
using ImageGear.Formats.TIF;

using ImageGear.Formats;
using ImageGear.Core;
using App.Tiff;
using Compression;
using IO2;
using FaxModes;
using ႳႤႠ;
using ႳႤႤ;
using ႳႤႳ;

namespace TiffJpegCodec
{
    class JpegStripDecoder : ImageDecoder
    {
        ImageSourceBase targetImage;
        ExtraChannelReader.TiffImageInfo imageInfo;
        /// <summary>
        /// Set only when there is more than one strip offset; DecodeStrip uses this to choose
        /// between direct decoding and per-strip decoding.
        /// </summary>
        ImageSourceBase stripImage;
        /// <summary>
        /// Replaced by ReadStripHeader whenever a strip carries its own SOI, so later strips
        /// without one reuse the last parsed header.
        /// </summary>
        JpegCodec.JpegHeader header;

        public JpegStripDecoder(ImGearDIB dib, ExtraChannelReader.TiffImageInfo info, ChunkContext stream)
        {
            targetImage = (ImageSourceBase)dib;
            imageInfo = info;

            int offset;
            // A non-zero JPEGInterchangeFormat takes precedence over the first strip offset as the
            // start of the JPEG data.
            if (info.JPEGInterchangeFormat == 0)
            {
                offset = info.StripOffsets[0];
            }
            else
            {
                offset = info.JPEGInterchangeFormat;
            }
            stream.ႤႠ(offset, SeekMode.Begin);

            // imageInfo has to be assigned before this call, because ReadTables reads that field
            // rather than its info argument.
            header = CreateJpegInfo(stream, info);

            // When a JFIF segment is present, a known, non-CMYK, non-lossless color space becomes
            // YCbCr. This overrides the choice CreateJpegInfo made from PhotoInterp.
            if (header.JFIF != null
                && header.SOF.nativeColorSpace != JpegCodec.ColorSpace.Unknown
                && header.SOF.nativeColorSpace != JpegCodec.ColorSpace.AdobeCMYK
                && header.JpegType != JpegCodec.ႷႨႷ.LOSSLESS)
            {
                header.SOF.nativeColorSpace = JpegCodec.ColorSpace.YCbCr;
            }

            if (imageInfo.StripOffsets.Length > 1)
            {
                // When present, the RowsPerStrip tag value replaces the value already held on
                // imageInfo.
                ImGearMetadataLeaf leaf = imageInfo.FindLeaf(ImGearTIFTagIDs.RowsPerStrip);
                if (leaf != null)
                {
                    imageInfo.RowsPerStrip = ExtraChannelReader.ToInt(leaf.Data);
                }

                // Zero, negative or oversized values are clamped to the image height, so one strip
                // covers the whole image. For example, 0 on a 100-row image becomes 100.
                if (imageInfo.RowsPerStrip <= 0 || imageInfo.RowsPerStrip > targetImage.Height)
                {
                    imageInfo.RowsPerStrip = targetImage.Height;
                }

                // The scratch image takes the target's color space and channel depths, so its rows
                // line up byte for byte with the target's rows.
                stripImage = new ImageSourceBase(info.Width, info.RowsPerStrip, dib.ColorSpace, dib.ChannelDepths, true);
            }
        }

        private void ReadSegments(ChunkContext stream, JpegCodec.JpegHeader jpegHeader)
        {
            // The only exits are a segment whose marker is EOI or SOS, so the stream has to
            // produce one of them.
            for (; ; )
            {
                JpegCodec.JpegSegment segment = jpegHeader.ႤႠႭ(stream);
                if (segment.Marker == JpegMarker.EOI)
                {
                    return;
                }

                if (segment.Marker == JpegMarker.SOS)
                {
                    return;
                }
            }
        }

        private void ReadTables(ChunkContext stream, ExtraChannelReader.TiffImageInfo info, JpegCodec.JpegHeader jpegHeader)
        {
            ImGearMetadataLeaf tables;
            tables = ExtraChannelReader.ႷႣ(imageInfo.ႳႥ(), ImGearTIFTagIDs.JPEGTables);

            // Tables from the JPEGTables tag are read first, from their own big-endian stream. The
            // strip's own segments are then read into the same header.
            if (tables != null && tables.Data is System.Array)
            {
                byte[] data = tables.Data as byte[];
                ChunkContext tableStream = ChunkContext.Ⴃ(data, 0, data.Length, InflateMode.Raw);
                tableStream.ႰႣ(ByteOrder2.BigEndian);
                ReadSegments(tableStream, jpegHeader);
            }

            stream.ႰႣ(ByteOrder2.BigEndian);
            ReadSegments(stream, jpegHeader);
        }

        /// <summary>
        /// Rejects data that has no SOF or no SOS, or that uses progressive SOF2, through
        /// ImGearException.ThrowError. The ReadJPEGasYCBCR option forces YCbCr. Otherwise
        /// PhotoInterp sets RGB, CMYK or YCbCr, and any other interpretation keeps the color space
        /// that parsing left.
        /// </summary>
        public JpegCodec.JpegHeader CreateJpegInfo(ChunkContext stream, ExtraChannelReader.TiffImageInfo info)
        {
            JpegCodec.JpegHeader jpegHeader = new JpegCodec.JpegHeader();
            jpegHeader.Metadata = new ImGearMetadataTree(ImGearMetadataFormats.JPEGMetadataFormat, 46);

            ReadTables(stream, info, jpegHeader);

            if (jpegHeader.SOF == null)
            {
                ImGearException.ThrowError(ImGearErrorCodes.SetParameterError, StringCache.GetString(919233859));
            }

            if (jpegHeader.SOF.Marker == JpegMarker.SOF2)
            {
                ImGearException.ThrowError(ImGearErrorCodes.InvalidJPEG, MessageStringCache.GetMessage(919233858));
            }

            if (jpegHeader.SOS == null)
            {
                ImGearException.ThrowError(ImGearErrorCodes.SetParameterError, MessageStringCache.GetMessage(919233885));
            }

            if (info.options.ReadJPEGasYCBCR)
            {
                jpegHeader.SOF.nativeColorSpace = JpegCodec.ColorSpace.YCbCr;
                return jpegHeader;
            }

            switch (info.PhotoInterp)
            {
                case ImGearPhotoInterpretations.RGB:
                    jpegHeader.SOF.nativeColorSpace = JpegCodec.ColorSpace.RGB;
                    break;

                case ImGearPhotoInterpretations.CMYK:
                    jpegHeader.SOF.nativeColorSpace = JpegCodec.ColorSpace.AdobeCMYK;
                    break;

                case ImGearPhotoInterpretations.YCbCr:
                    jpegHeader.SOF.nativeColorSpace = JpegCodec.ColorSpace.YCbCr;
                    break;
            }

            return jpegHeader;
        }

        void ReadStripHeader(ChunkContext stream)
        {
            // The saved position lets a strip with no header of its own be rewound and decoded
            // with the existing header.
            long position = stream.ႳႭ();
            byte first = stream.ႤႭ();
            byte second = stream.ႤႭ();

            // 255 followed by 216 is 0xFF 0xD8, the JPEG SOI marker; any other pair is treated as
            // scan data with no header.
            if (first != 255 || second != 216)
            {
                stream.ႤႠ(position, SeekMode.Begin);
                return;
            }

            header = CreateJpegInfo(stream, imageInfo);
            // Decoding continues from OffsetAfterHeader of the newly parsed SOS.
            stream.ႤႠ(header.SOS.OffsetAfterHeader, SeekMode.Begin);

            if (header.JFIF != null
                && header.SOF.nativeColorSpace != JpegCodec.ColorSpace.Unknown
                && header.SOF.nativeColorSpace != JpegCodec.ColorSpace.AdobeCMYK)
            {
                header.SOF.nativeColorSpace = JpegCodec.ColorSpace.YCbCr;
            }
        }

        override public int DecodeStrip(ChunkContext stream, int row, int requestedRows)
        {
            // The strip is capped by the rows left in the image. For example, Height 100,
            // RowsPerStrip 32 and row 96 give min(32, 4) = 4.
            int rows = Math.Min(imageInfo.RowsPerStrip, targetImage.Height - row);

            // Returning row unchanged tells the caller that nothing was decoded, which happens
            // once row reaches Height.
            if (rows == 0)
            {
                return row;
            }

            // The single-strip path reuses the header parsed in the constructor, passing its SOS
            // OffsetAfterHeader with SeekMode.Begin before handing targetImage to JpegCodec.ႭႳ.
            if (stripImage == null)
            {
                stream.ႤႠ(header.SOS.OffsetAfterHeader, SeekMode.Begin);

                JpegCodec.ႭႳ(targetImage, stream, header);
            }
            else
            {
                ReadStripHeader(stream);

                JpegCodec.ႭႳ(stripImage, stream, header);

                ImGearArrayRef source = stripImage.GetRaster(0);
                byte[] sourceBytes = (byte[])source.Content;
                ImGearArrayRef target = targetImage.GetRaster(row);
                byte[] targetBytes = (byte[])target.Content;

                // Takes rows times ႥႣ() bytes from the start of stripImage's raster and places
                // them at the target row's offset. This way a shorter last strip copies only its
                // own rows.
                int length = targetImage.ႥႣ() * rows;
                Array.Copy(sourceBytes, 0, targetBytes, target.Offset, length);
            }

            return row + rows;
        }
    }
}
