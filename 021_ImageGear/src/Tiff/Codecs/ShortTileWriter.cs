/*
 * Encodes image rows as 16-bit TIFF samples. For each row of a strip, columns startColumn to
 * startColumn+columnCount are packed from the ImGearDIB into a reused short buffer, one plane at a
 * time when planar, and passed to options.Write.
 */
using App.Tiff;
using ImageGear.Core;

namespace Tiff.Codecs
{
    /// <summary>
    /// Converts image rows into 16-bit samples and writes them out, one strip at a time.
    /// </summary>
    internal class ShortTileWriter : ExtraChannelReader.StripEncoderBase
    {
        private ImGearDIB dib;
        private ExtraChannelReader.TiffImageInfo info;
        private short[] buffer;
        private Encoders.ContextOptions options;
        private int rowsPerStrip;
        private bool isPlanar;

        public ShortTileWriter(ImGearDIB dib, ExtraChannelReader.TiffImageInfo info, Encoders.ContextOptions options)
        {
            this.dib = dib;
            this.info = info;
            this.options = options;
            rowsPerStrip = info.RowsPerStrip;
            isPlanar = this.info.PlanarConfig == ExtraChannelReader.PlanarConfig2.PLANAR;
            buffer = (short[])ExtraChannelReader.AllocateRawBuffer(this.info.ConvInfo, this.dib, this.info.TileWidth, this.info.BitsPerSample[0], this.info.SamplesPerPixel, isPlanar);
        }

        public override int WriteTile(IO2.ChunkContext chunk, int startRow, int startColumn, int columnCount, int plane)
        {
            int length = buffer.Length;
            int row = startRow;
            // Unlike the readers, this loop always runs rowsPerStrip times. Rows past dib.Height
            // skip conversion, so the buffer is written again as it stands, still holding the last
            // converted row.
            for (int count = 0; count < rowsPerStrip; count++, row++)
            {
                if (row < dib.Height)
                {
                    if (isPlanar)
                    {
                        ExtraChannelReader.PackRow(info, dib, buffer, row, chunk.GetState(), startColumn, columnCount, plane);
                    }
                    else
                    {
                        ExtraChannelReader.ConvertRowToSamples(info, dib, buffer, row, chunk.GetState(), startColumn, columnCount);
                    }
                }
                options.Write(chunk, buffer, 0, length);
            }
            // The result is always startRow plus rowsPerStrip, even past the image: height 10, 4
            // rows per strip and startRow 8 return 12.
            return row;
        }

        /// <summary>
        /// Does nothing; WriteTile has already passed each row to options.Write.
        /// </summary>
        public override void Close()
        {
        }
    }
}
