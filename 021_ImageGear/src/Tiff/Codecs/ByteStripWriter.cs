/*
 * Decodes one strip of 8-bit TIFF samples into an ImGearDIB. Each row is read from the chunk into
 * one reused byte buffer and then unpacked into its image row, by the planar unpacker with the
 * plane index or by the interleaved one.
 */
using App.Tiff;
using ImageGear.Core;

namespace Tiff.Codecs
{
    /// <summary>
    /// Transfers a strip of 8-bit samples into the image rows.
    /// </summary>
    internal class ByteStripWriter : ExtraChannelReader.StripCursor
    {
        private ImGearDIB dib;
        private ExtraChannelReader.TiffImageInfo info;
        private byte[] buffer;
        private Metadata.DecodeOptions options;
        private int rowsPerStrip;
        private bool isPlanar;

        public ByteStripWriter(ImGearDIB dib, ExtraChannelReader.TiffImageInfo info, Metadata.DecodeOptions options)
        {
            this.dib = dib;
            this.info = info;
            this.options = options;
            rowsPerStrip = info.RowsPerStrip;
            isPlanar = this.info.PlanarConfig == ExtraChannelReader.PlanarConfig2.PLANAR;
            // The cast expects AllocateChannelBuffer to return a byte[] for these settings; any
            // other array type throws InvalidCastException here.
            buffer = (byte[])ExtraChannelReader.AllocateChannelBuffer(this.dib, this.info.TileWidth, this.info.BitsPerSample[0], this.info.SamplesPerPixel, isPlanar);
        }

        public override int WriteStrip(IO2.ChunkContext chunk, int startRow, int plane)
        {
            int length = buffer.Length;
            int row = startRow;
            // The loop stops at the strip's row count or the image height, whichever comes first:
            // with 4 rows per strip, startRow 8 in a 10-row image reads two rows and returns 10.
            for (int count = 0; count < rowsPerStrip && row < dib.Height; count++, row++)
            {
                options.Read(chunk, buffer, 0, length);
                if (isPlanar)
                {
                    ExtraChannelReader.UnpackPlanarByteRow(info, dib, buffer, row, chunk.GetState(), plane);
                }
                else
                {
                    ExtraChannelReader.UnpackByteRow(info, dib, buffer, 0, length, row, chunk.GetState());
                }
            }
            return row;
        }
    }
}
