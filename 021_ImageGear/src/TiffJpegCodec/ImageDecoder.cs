/*
 * Chooses which JPEG-in-TIFF decoder reads an image by probing the image info and the stream for
 * JPEG start-of-image markers. Probing moves the stream position before a decoder receives it.
 */
using App.Tiff;
using Compression;
using ImageGear.Core;
using ImageGear.Formats;
using IO2;
using ႳႤႤ;

namespace TiffJpegCodec
{
    internal abstract class ImageDecoder : ExtraChannelReader.StripCursor
    {

        protected ImageDecoder() { }

        public static ImageDecoder Create(ImGearDIB dib, ExtraChannelReader.TiffImageInfo info, ChunkContext stream)
        {
            if (info.FindLeaf(ImGearTIFTagIDs.JPEGInterchangeFormat) != null
                || ExtraChannelReader.CheckSoiMarker(stream, info.StripOffsets[0]))
            {
                // A single strip that is, or contains, a whole JPEG stream gets the strip decoder;
                // with more strips the next check runs.
                if (info.StripOffsets.Length == 1)
                    return new JpegStripDecoder(dib, info, stream);
            }

            if (info.JPEGInterchangeFormat > 0 && StartsWithSoiMarker(stream, info.JPEGInterchangeFormat))
                return new TiffJpegStripDecoder(dib, info, stream);

            // Tiled decoding is the fallback when no whole JPEG stream is found.
            return new TiffJpegTileDecoder(dib, info, stream);
        }

        private static bool StartsWithSoiMarker(ChunkContext stream, int offset)
        {
            stream.Seek(offset, SeekMode.Begin);
            JpegMarker marker = (JpegMarker)(ushort)stream.ReadWord();
            if (marker != JpegMarker.SOI)
                return false;

            // Stepping back two bytes leaves the stream at the marker for the caller; on a
            // mismatch it stays two bytes past the offset.
            stream.Seek(-2, SeekMode.Current);
            return true;
        }
    }
}
