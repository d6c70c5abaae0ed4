/*
 * Decodes a strip of 16-bit TIFF samples. Each row is read into a reused short buffer, and
 * DecodeInt16Row then writes it into the ImGearDIB, taking the plane index as well when the layout
 * is planar.
 */
using App.Tiff;
using ImageGear.Core;

namespace Tiff.Codecs
{
    /// <summary>
    /// Transfers a strip of 16-bit samples into the image rows.
    /// </summary>
    internal class ShortStripWriter : ExtraChannelReader.StripCursor
    {
        private ImGearDIB dib;
        private ExtraChannelReader.TiffImageInfo info;
        private short[] buffer;
        private Metadata.DecodeOptions options;
        private int rowsPerStrip;
        private bool isPlanar;

        public ShortStripWriter(ImGearDIB dib, ExtraChannelReader.TiffImageInfo info, Metadata.DecodeOptions options)
        {
            this.dib = dib;
            this.info = info;
            this.options = options;
            rowsPerStrip = info.RowsPerStrip;
            isPlanar = this.info.PlanarConfig == ExtraChannelReader.PlanarConfig2.PLANAR;
            // The buffer's length becomes the element count of every Read call, so one row's size
            // is fixed here from the tile width, the first sample's bit depth, the sample count
            // and the layout.
            buffer = (short[])ExtraChannelReader.AllocateChannelBuffer(this.dib, this.info.TileWidth, this.info.BitsPerSample[0], this.info.SamplesPerPixel, isPlanar);
        }

        public override int WriteStrip(IO2.ChunkContext chunk, int startRow, int plane)
        {
            int length = buffer.Length;
            bool planar = info.PlanarConfig == ExtraChannelReader.PlanarConfig2.PLANAR;
            int row = startRow;
            // Returns the first row not written: startRow 12, 8 rows per strip and height 15 read
            // three rows and return 15.
            for (int count = 0; count < rowsPerStrip && row < dib.Height; count++, row++)
            {
                options.Read(chunk, buffer, 0, length);
                if (planar)
                {
                    ExtraChannelReader.DecodeInt16Row(info, dib, buffer, 0, length, row, chunk.GetState(), plane);
                }
                else
                {
                    ExtraChannelReader.DecodeInt16Row(info, dib, buffer, 0, length, row, chunk.GetState());
                }
            }
            return row;
        }
    }
}
