/*
 * Reads a strip of 32-bit TIFF samples row by row into one reused int buffer and, for interleaved
 * layout, converts each row into the ImGearDIB with DecodeInt32Row.
 */
using App.Tiff;
using ImageGear.Core;

namespace Tiff.Codecs
{
    /// <summary>
    /// Transfers a strip of 32-bit samples into the image rows.
    /// </summary>
    internal class IntStripWriter : ExtraChannelReader.StripCursor
    {
        private ImGearDIB dib;
        private ExtraChannelReader.TiffImageInfo info;
        private int[] buffer;
        private Metadata.DecodeOptions options;
        private int rowsPerStrip;
        private bool isPlanar;

        public IntStripWriter(ImGearDIB dib, ExtraChannelReader.TiffImageInfo info, Metadata.DecodeOptions options)
        {
            this.dib = dib;
            this.info = info;
            this.options = options;
            rowsPerStrip = info.RowsPerStrip;
            isPlanar = this.info.PlanarConfig == ExtraChannelReader.PlanarConfig2.PLANAR;
            // The cast expects AllocateChannelBuffer to return an int[] for these settings; any
            // other array type throws InvalidCastException here.
            buffer = (int[])ExtraChannelReader.AllocateChannelBuffer(this.dib, this.info.TileWidth, this.info.BitsPerSample[0], this.info.SamplesPerPixel, isPlanar);
        }

        public override int WriteStrip(IO2.ChunkContext chunk, int startRow, int plane)
        {
            int length = buffer.Length;
            bool planar = info.PlanarConfig == ExtraChannelReader.PlanarConfig2.PLANAR;
            int row = startRow;
            // The row count is capped by both rowsPerStrip and dib.Height, and the return value is
            // the row after the last one read: startRow 6, 4 rows per strip and height 8 give 8.
            for (int count = 0; count < rowsPerStrip && row < dib.Height; count++, row++)
            {
                options.Read(chunk, buffer, 0, length);
                if (!planar)
                {
                    ExtraChannelReader.DecodeInt32Row(info, dib, buffer, 0, length, row, chunk.GetState());
                }
            }
            return row;
        }
    }
}
