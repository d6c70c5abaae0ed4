using ImageGear.Core;
using App.Tiff;
using Compression;
using IO2;
using Messages;
using FaxModes;
using Utilities;
using Surfaces;
using Predictors;
using ByteOrdering;
namespace App.Imaging
{
    /// <summary>
    /// Reads deflate-compressed strips
    /// </summary>
    internal class DeflateStripReader : ExtraChannelReader.StripCursor
    {
        // Predictor mode
        private ExtraChannelReader.PredictorMode mode;

        // DEFLATE compression controller
        private Decompressor decompressor;
        private Decompressor.DecompressState state;

        // Buffer for decompressed strip data
        private byte[] buffer;

        // TIFF image information
        private ExtraChannelReader.TiffImageInfo imageInfo;

        // Current decoded image
        private ImGearDIB image;

        // Number of rows in a strip
        private int rowsPerStrip;

        // Offset of the current strip
        private long stripOffset;

        // Chunk context
        private ChunkContext chunkContext;

        // Index of the next strip (starting from 0)
        private int stripIndex;

        private int lastStripRows;

        // Selects the alternate row conversion
        private bool alternate;

        // Delegate to function corresponds to a pixel type
        private RasterWriter writeRow;

        // Unpacks a row into a packed pixel raster
        private void WritePackedRow(ImGearDIB image, int row, byte[] data, int extra)
        {
            ImageSurface surface = (ImageSurface)image;
            int[] pixels = PredictorOps.AllocatePixels(image.Width);

            // The row is expanded to one int per pixel across the image width and then replaces
            // the whole raster at that row index.
            PredictorOps.UnpackPixels(data, 0, pixels, image.Width);
            surface.Rasters[row] = PredictorOps.CreateRaster(pixels);
        }

        // Function is called to put decoded image data to image object
        // Use this for images with byte rasters
        private void WriteByteRow(ImGearDIB image, int row, byte[] data, int extra)
        {
            ImageSourceBase source = (ImageSourceBase)image;
            ImGearArrayRef raster = source.GetRaster(row);
            byte[] content = (byte[])raster.Content;

            // In alternate mode the row is converted with the extra value. The plain unpack path
            // ignores extra.
            if (alternate)
            {
                ExtraChannelReader.ConvertRowToSamples(imageInfo, source, data, row, chunkContext.GetLayout(), extra);

                return;
            }

            ExtraChannelReader.UnpackByteRow(imageInfo, source, data, 0, data.Length, row, chunkContext.GetLayout());
        }	// WriteByteRow ()

        // Function is called to put decoded image data to image object
        // Use this for images with 16-bit rasters
        private void WriteShortRasterRow(ImGearDIB image, int row, byte[] data, int extra)
        {
            ImageSourceBase source = (ImageSourceBase)image;
            ImGearArrayRef raster = source.GetRaster(row);
            short[] content = (short[])raster.Content;

            if (alternate)
            {
                ExtraChannelReader.ConvertRowToSamples(imageInfo, source, data, row, chunkContext.GetLayout(), extra);

                return;
            }

            ExtraChannelReader.UnpackByteRow(imageInfo, source, data, 0, data.Length, row, chunkContext.GetLayout());
        }	// WriteShortRasterRow ()

        // Function is called to put decoded image data to image object
        // Converts the row to 16-bit samples first
        private void WriteInt16Row(ImGearDIB image, int row, byte[] data, int extra)
        {
            ImageSourceBase source = (ImageSourceBase)image;
            ImGearArrayRef raster = source.GetRaster(row);

            // Two bytes make one sample, read little-endian. For example, 6 bytes give 3 samples,
            // and an odd trailing byte is dropped.
            short[] samples = ArrayHelper.ToInt16Array(data.Length / 2, data, 0, ByteOrder2.LittleEndian);

            if (alternate)
            {
                // Only the alternate path passes extra on to the decoder.
                ExtraChannelReader.DecodeInt16Row(imageInfo, source, samples, 0, data.Length / 2, row, chunkContext.GetLayout(), extra);
                return;
            }

            ExtraChannelReader.DecodeInt16Row(imageInfo, source, samples, 0, data.Length / 2, row, chunkContext.GetLayout());
        }	// WriteInt16Row ()

        private void FinishRow(ImGearDIB image, int row)
        {
        }       // FinishRow ( )

        /// <summary>
        /// Reads the header of a compressed chunk and prepares the decompressor
        /// </summary>
        /// <param name="reader">Reader</param>
        /// <param name="offset">Chunk offset</param>
        private void BeginChunk(ChunkContext reader, long offset)
        {
            int header, flags;
            int windowBits = 0;

            // Read header of the compressed chunk
            header = reader.ReadByte();
            flags = reader.ReadByte();

            state = new Decompressor.DecompressState();
            // The state starts in uncompressed mode and only Decompressor.Begin switches it to
            // uncompress. DecompressStrip rejects any other mode, so a strip whose header failed
            // never gets decoded.
            state.nMode = Decompressor.DeflateMode.DFL_MODE_UNCOMPRESSED;

            // Compression method must be deflate ([(byte & 15) == 8])
            if ((header & 15) != 8)
                ImGearException.ThrowError(ImGearErrorCodes.ImGearErrorInvalidBitmapHeaderInFile, StringDecoderB.Decode(919233908));
            else
            {
                // Compression windows size
                windowBits = (header >> 4) + 8;

                state.dwChunkBufSize = offset;
            }

            // Initialize uncompression controller
            Decompressor.Begin(ref state, reader, Decompressor.DeflateMode.DFL_MODE_UNCOMPRESS, 0, (Decompressor.WindowSize)windowBits, 16384, 0);
        }	// BeginChunk ()

        // Decompresses the next row into the buffer
        private void DecompressStrip()
        {
            long length;
            long produced;
            long offset;
            byte[] target;

            // Check the state of uncompressor
            if (state.nMode != Decompressor.DeflateMode.DFL_MODE_UNCOMPRESS)
                ImGearException.ThrowError(ImGearErrorCodes.ImGearErrorInvalidBitmapHeaderInFile, StringCache.GetString(919233910));

            // The buffer holds one row, so each call fills exactly buffer.Length bytes, no more.
            length = buffer.Length;
            produced = 0;
            target = buffer;
            Decompressor.Decompress(ref state, length, ref produced);

            // Check if it is already expanded (all even fit in first chunk)
            if (produced < length)
            {
                offset = 0;

                while (offset + produced < length)
                {
                    // Feed next chunk to the uncompressor
                    Decompressor.CopyFromWindow(ref state, target, offset, length);
                    offset += produced;

                    // The mode is checked again after each pass, so a stream that ends or fails
                    // mid-row throws instead of looping.
                    if (state.nMode != Decompressor.DeflateMode.DFL_MODE_UNCOMPRESS)
                        ImGearException.ThrowError(ImGearErrorCodes.ImGearErrorInvalidBitmapHeaderInFile, MessageStringCache.GetMessage(919233904));

                    Decompressor.Decompress(ref state, length, ref produced);
                    if (produced == 0)
                        ImGearException.ThrowError(ImGearErrorCodes.ImGearErrorInvalidBitmapHeaderInFile, MessageStringCache.GetMessage(919233904));
                }

                Decompressor.CopyFromWindow(ref state, target, offset, length);
                return;
            }

            Decompressor.CopyFromWindow(ref state, target, 0, length);
        }	// DecompressStrip ()

        /// <summary>
        /// Decompresses the next deflate strip
        /// </summary>
        /// <param name="reader">Stream with compressed data</param>
        /// <param name="startRow">Index of the first row of the strip</param>
        /// <param name="extra">Value passed on to the row writer</param>
        /// <returns>Index of the row after the strip</returns>
        public override int Read(ChunkContext reader, int startRow, int extra)
        {
            int row, count, index;

            // Get strip offset
            this.stripIndex = (index = this.stripIndex) + 1;
            stripOffset = imageInfo.StripBytes[index];

            // This chunk is independent block without any informatin about previous chunks
            // So it possible to process part of the file
            BeginChunk(reader, stripOffset);

            // Read strip
            row = startRow;
            count = 0;
            // The loop stops at whichever comes first: the strip's row count or the image height.
            // With height 100 and 16 rows per strip, the last strip yields only 4 rows.
            while (count < rowsPerStrip && row < image.Height)
            {
                DecompressStrip();

                // Samples are processed in place before the writer runs, so every writer receives
                // the adjusted bytes.
                ExtraChannelReader.ReadSamples(imageInfo, buffer, 0, buffer.Length);

                // Put uncompressed data into image object
                // Function for this operation depends on image type
                writeRow(image, row, buffer, extra);

                ++count;
                ++row;
            }

            // The decompressor is closed after every strip, because each strip starts a fresh
            // chunk in BeginChunk.
            Decompressor.End(ref state);

            // The returned row is meant as startRow for the next call, so consecutive strips fill
            // the image without gaps.
            return row;
        }	// Read ()

        private delegate void RasterWriter(ImGearDIB image, int row, byte[] data, int extra);
    }	// DeflateStripReader
}	// App.Imaging
