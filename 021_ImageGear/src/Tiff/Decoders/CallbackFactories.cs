using System;
using System.IO;
using ImageGear.Core;
using App.Imaging;
using App.Tiff;

namespace Tiff.Decoders
{
    /// <summary>
    /// Callback factory for creating LZW strip decoders.
    /// </summary>
    class LzwDecoderFactory : ExtraChannelReader.CodecRegistration
    {
        /// <summary>
        /// Constructs a new decoder callback factory to decompress
        /// strips using the LZW algorithm.
        /// </summary>
        public LzwDecoderFactory()
        {
        }

        /// <summary>
        /// Sets up for decompressing using the LZW algorithm.
        /// </summary>
        /// <param name="dib">the DIB to decompress into</param>
        /// <param name="info">the properties for decompressing</param>
        /// <param name="file">the stream containing the compressed data</param>
        /// <param name="options">not used by LZW decoding</param>
        /// <returns></returns>
        public override ExtraChannelReader.StripCursor CreateDecoder(ImageGear.Core.ImGearDIB dib, ExtraChannelReader.TiffImageInfo info, IO2.ChunkContext file, Metadata.DecodeOptions options)
        {
            // DIBs of type FaxModes.ImageSourceBase use the planar decoder. Every other DIB goes
            // to RasterStripDecoder, which casts it to Surfaces.ImageSurface.
            if (dib is FaxModes.ImageSourceBase)
            {
                // This decoder creates its reader in Decode, reading from wherever the file is
                // positioned at that point.
                return new PlanarStripDecoder(dib, info, file);
            }

            return new RasterStripDecoder(dib, info, file);
        }

        /// <summary>
        /// The codec whose callbacks are created by this factory.
        /// </summary>
        public override ExtraChannelReader.CodecKind Compression4
        {
            get
            {
                return ExtraChannelReader.CodecKind.LZW;
            }
        }

    }

    /// <summary>
    /// Callback factory for creating Group3/Group4 strip callbacks
    /// </summary>
    class Group34ScanlineFactory : ExtraChannelReader.CodecBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Group34ScanlineFactory()
        {
        }

        /// <summary>
        /// Creates a Group3/Group4 strip callback
        /// </summary>
        /// <param name="dib">the DIB to decompress into</param>
        /// <param name="info">the current tif image</param>
        /// <param name="file">the stream containing the compressed data</param>
        /// <param name="conversion">not used by this callback</param>
        /// <param name="options">not used by this callback</param>
        /// <returns></returns>
        public override ExtraChannelReader.StripEncoderBase CreateDecoder(ImageGear.Core.ImGearDIB dib, ExtraChannelReader.TiffImageInfo info, IO2.ChunkContext file, Pages.ConversionInfo conversion, Contexts.ContextOptions options)
        {
            return new TiffStripDecoder(dib, info, file);
        }

        /// <summary>
        /// The codec whose callbacks are created by this factory.
        /// </summary>
        public override ExtraChannelReader.CodecKind Compression5
        {
            get
            {
                return ExtraChannelReader.CodecKind.Group34;	
            }
        }

    }

    /// <summary>
    /// Callback factory for creating Group3 (T.4) and Group4 (T.6) decoding callbacks.
    /// </summary>
    class Group34StripFactory : ExtraChannelReader.CodecRegistration
    {
        /// <summary>
        /// Constructs a new decoder callback factory to decompress
        /// strips using the Group3/Group4 algorithms.
        /// </summary>
        public Group34StripFactory()
        {
        }

        /// <summary>
        /// Sets up for decompressing using the Group3/Group4 algorithms.
        /// </summary>
        /// <param name="dib">the DIB to decompress into</param>
        /// <param name="info">the properties for decompressing</param>
        /// <param name="file">not used by Group3/Group4 decoding</param>
        /// <param name="options">not used by Group3/Group4 decoding</param>
        /// <returns></returns>
        public override ExtraChannelReader.StripCursor CreateDecoder(ImageGear.Core.ImGearDIB dib, ExtraChannelReader.TiffImageInfo info, IO2.ChunkContext file, Metadata.DecodeOptions options)
        {
            // The fax decoder reads compressed data from the file passed to Decode, so the file
            // and options given here are not needed.
            return new Group34StripDecoder(dib, info);
        }

        /// <summary>
        /// The codec whose callbacks are created by this factory.
        /// </summary>
        public override ExtraChannelReader.CodecKind Compression6
        {
            get
            {
                // This shares the Group34 codec with Group34ScanlineFactory. That factory creates
                // writers and this one creates readers.
                return ExtraChannelReader.CodecKind.Group34;
            }
        }

    }

    /// <summary>
    /// Decodes LZW compressed strips row by row into an image surface.
    /// </summary>
    class RasterStripDecoder : ExtraChannelReader.StripCursor
    {

        private Surfaces.ImageSurface surface;
        private ExtraChannelReader.TiffImageInfo info;
        private StripReader reader;
        private int rowsPerStrip;
        private int[] rowValues;
        private int bytesPerRow;

        /// <summary>
        /// Constructs a new strip decoder and prepares the reader for
        /// the first strip of the image.
        /// </summary>
        public RasterStripDecoder(ImageGear.Core.ImGearDIB dib, ExtraChannelReader.TiffImageInfo info, IO2.ChunkContext file)
        {
            // The cast throws InvalidCastException when the DIB is not an ImageSurface.
            surface = (Surfaces.ImageSurface)dib;
            this.info = info;

            int maxFillCount = 8;
            bool startsWithClear = false;
            // Only the first strip is probed. The probe result is then used for every strip this
            // decoder reads.
            file.Seek(info.StripOffsets[0], Streams.SeekMode.Begin);
            byte low = file.ReadByte();
            byte high = file.ReadByte();
            // The two bytes are combined low byte first, and the low 9 bits are compared with
            // 0x100. For example, bytes 0x00 and 0x01 give 0x0100, which matches.
            if (((high << 8 | low) & 0x1FF) == 0x100)
            {
                startsWithClear = true;
            }

            // Step back over the two probe bytes so the reader starts at the strip's first byte
            // and loses no code.
            file.Seek(-2, Streams.SeekMode.Current);
            this.reader = new StripReader(maxFillCount, startsWithClear);

            this.rowsPerStrip = info.RowsPerStrip;
            rowValues = Predictors.PredictorOps.AllocateRow(dib.Width);
            // Planar is always false here, so the row size covers all samples of a pixel.
            this.bytesPerRow = ExtraChannelReader.BitsToBytesPerRow(surface.BitsPerChannel, surface.Width, this.info.BitsPerSample[0], this.info.SamplesPerPixel, false);
        }

        /// <summary>
        /// Begins the decompression of data.
        /// </summary>
        /// <param name="file">the file to read compressed data from</param>
        /// <param name="startRow">the row of the image to start decompressing</param>
        /// <param name="channel">not used by this decoder</param>
        /// <returns>the row following the last decompressed row</returns>
        public override int Decode(IO2.ChunkContext file, int startRow, int channel)
        {
            int rows = Math.Min(this.rowsPerStrip, surface.Height - startRow);

            // The request is the full strip size, for example 8 rows of 300 bytes gives 2400
            // bytes. ReadStrip may return fewer bytes.
            byte[] data = this.reader.ReadStrip(file, (uint)(this.bytesPerRow * rows));

            int length = data.Length;
            int offset = 0;
            int row = startRow;
            // Rows stop when the data runs out. Rows that were not filled are left as they were,
            // yet the return value still counts them.
            for (int count = 0; count < rows && offset + this.bytesPerRow <= length; count++)
            {
                // This runs on the row's bytes before they are unpacked into rowValues.
                ExtraChannelReader.PrepareRowBytes(info, data, offset, this.bytesPerRow);

                Predictors.PredictorOps.UnpackBytes(data, offset, rowValues, surface.Width);

                // rowValues is reused for every row, so each raster is built from it before the
                // next row overwrites it.
                surface.Rasters[row] = Predictors.PredictorOps.CreateRaster(rowValues);

                offset += this.bytesPerRow;
                row++;
            }

            return (startRow + rows);
        }

    }

    /// <summary>
    /// Fills strips from the rows of an image and compresses them with LZW.
    /// </summary>
    partial class LzwStripDecoder : ExtraChannelReader.StripEncoderBase
    {

        private ImageGear.Core.ImGearDIB image;
        private ExtraChannelReader.TiffImageInfo info;
        private LzwCodec codec;
        private int rowsPerStrip;
        private bool packRows;
        private byte[] rowBuffer;
        private byte[] stripBuffer;
        private Endianness.ByteOrder2 byteOrder;
        private IO2.ChunkContext output;
        /// <summary>
        /// Fills the strip buffer with rows of the image.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="width"></param>
        /// <param name="remaining"></param>
        /// <returns></returns>
        private delegate int RowDecodeDelegate(int row, int column, int width, int remaining);

        /// <summary>
        /// The method used to fill the strip buffer.
        /// </summary>
        private LzwStripDecoder.RowDecodeDelegate rowDecoder;
        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public LzwStripDecoder()
        {
        }



        /// <summary>
        /// Fills the strip buffer with rows that are bi-level.
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="column"></param>
        /// <param name="width"></param>
        /// <param name="remaining"></param>
        /// <returns></returns>
        private int ProcessBilevelRows(int startRow, int column, int width, int remaining)
        {
            int row = startRow;
            // The loop always runs rowsPerStrip times. Rows past the image height leave their
            // strip slot untouched, and the returned row can pass the height. For example,
            // startRow 96, 32 rows per strip and height 100 return 128.
            for (int i = 0; i < rowsPerStrip; i++, row++)
            {
                if (row < image.Height)
                {
                    ImGearArrayRef rowRef = info.ConvInfo.GetRow.Invoke(image, row, column, width, info.ConvInfo);
                    int[] values = (int[])rowRef.Content;

                    Predictors.PredictorOps.PackInts(values, rowBuffer, 0, rowBuffer.Length);
                    ExtraChannelReader.ConvertBilevelRow(info, image, rowBuffer, row, byteOrder);

                    // Strip slot i starts at i times the row length, so stripBuffer must hold
                    // rowsPerStrip full rows.
                    Array.Copy(rowBuffer, 0, stripBuffer, i * rowBuffer.Length, rowBuffer.Length);
                }
            }

            return row;
        }

        /// <summary>
        /// Fills the strip buffer with rows that are grayscale &lt; 8bits per channel or
        /// RGB palette with the pixel packing not aligned on byte boundaries, or
        /// RGB &lt; 8 bits per channel.
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="column"></param>
        /// <param name="width"></param>
        /// <param name="remaining"></param>
        /// <returns></returns>
        private int ProcessPackedRows(int startRow, int column, int width, int remaining)
        {
            int row = startRow;
            for (int i = 0; i < rowsPerStrip; i++, row++)
            {
                if (row < image.Height)
                {
                    // packRows selects packing of sub-byte samples over plain sample conversion;
                    // both fill rowBuffer in byteOrder.
                    if (packRows)
                    {
                        ExtraChannelReader.PackRow(info, image, (Array)rowBuffer, row, byteOrder, column, width, remaining);
                    }
                    else
                    {
                        ExtraChannelReader.ConvertRowToSamples(info, image, (Array)rowBuffer, row, byteOrder, column, width);
                    }

                    Array.Copy(rowBuffer, 0, stripBuffer, i * rowBuffer.Length, rowBuffer.Length);
                }
            }

            return row;
        }



        /// <summary>
        /// Fills the strip buffer with rows of &gt; 8 bits per channel.
        /// </summary>
        private int ProcessWideRows(int startRow, int column, int width, int remaining)
        {
            int row = startRow;
            for (int i = 0; i < rowsPerStrip; i++, row++)
            {
                if (row < image.Height)
                {
                    if (packRows)
                    {
                        ExtraChannelReader.PackRow(info, image, (Array)rowBuffer, row, byteOrder, column, width, remaining);
                    }
                    else
                    {
                        ExtraChannelReader.ConvertRowToSamples(info, image, (Array)rowBuffer, row, byteOrder, column, width);
                    }

                    // Differencing runs after conversion and before the copy, so the strip holds
                    // differences in the file's byte order.
                    if (info.Predictor == ExtraChannelReader.PredictorMode.HORIZ_DIFF)
                    {
                        this.ApplyHorizontalPredictor();
                    }

                    Array.Copy(rowBuffer, 0, stripBuffer, i * rowBuffer.Length, rowBuffer.Length);
                }
            }

            return row;
        }


        /// <summary>
        /// Fills the strip buffer with rows of 16 bit samples, applying
        /// a horizontal predictor where required.
        /// </summary>
        private int ProcessInt16Rows(int startRow, int column, int width, int remaining)
        {
            int row = startRow;
            for (int i = 0; i < rowsPerStrip; i++, row++)
            {
                if (row < image.Height)
                {
                    ImGearArrayRef rowRef = info.ConvInfo.GetRow.Invoke(image, row, column, width, info.ConvInfo);
                    short[] values = (short[])rowRef.Content;
                    bool lowFirst = (byteOrder == Endianness.ByteOrder.GetNative()) == BitConverter.IsLittleEndian;

                    int position = 0;
                    for (int pixel = 0; pixel < width && position < stripBuffer.Length; pixel++)
                    {
                        // The channel count comes from the conversion info, and values holds one
                        // short per channel per pixel starting at rowRef.Offset.
                        int channels = info.ConvInfo.ChannelDepths.Length;
                        for (int channel = 0; channel < channels; channel++)
                        {
                            // Each 16-bit sample is written in the file's byte order, so in a
                            // little-endian file 0x1234 becomes 0x34 followed by 0x12.
                            int sampleValue = values[rowRef.Offset + pixel * channels + channel];
                            rowBuffer[position++] = (byte)((lowFirst ? sampleValue : sampleValue >> 8) & 0x00FF);
                            rowBuffer[position++] = (byte)((lowFirst ? sampleValue >> 8 : sampleValue) & 0x00FF);
                        }
                    }

                    if (info.Predictor == ExtraChannelReader.PredictorMode.HORIZ_DIFF)
                    {
                        this.ApplyHorizontalPredictor();
                    }

                    Array.Copy(rowBuffer, 0, stripBuffer, i * rowBuffer.Length, rowBuffer.Length);
                }
            }

            return row;
        }

        /// <summary>
        /// Horizontal predictor for 8 and 16 bit samples.
        /// </summary>
        private void ApplyHorizontalPredictor()
        {
            byte[] bytes = rowBuffer;
            int bitsPerSample = info.BitsPerSample[0];
            int samples = info.SamplesPerPixel;
            int length = rowBuffer.Length;

            // Walking from the end backwards means each sample is reduced by its left neighbour
            // before that neighbour is itself changed. The first pixel stays as it is. For
            // example, with 3 samples and 9 bytes, bytes 8..6 lose bytes 5..3, then bytes 5..3
            // lose bytes 2..0.
            if (bitsPerSample == 8)
            {
                for (int index = length - 1; index >= samples * 2 - 1; index -= samples)
                {
                    for (int sample = 0; sample < samples; sample++)
                    {
                        // Byte arithmetic wraps modulo 256, so 10 minus 250 stores 16.
                        bytes[index - sample] = (byte)(bytes[index - sample] - bytes[index - sample - samples]);
                    }
                }
            }
            else if (bitsPerSample == 16)
            {
                // Both branches of the conditional yield byteOrder, so the samples are always read
                // in byteOrder.
                short[] values = Utilities.ArrayHelper.ToInt16Array(bytes.Length / 2, bytes, 0, Endianness.ByteOrder.GetNative() != byteOrder ? byteOrder : Endianness.ByteOrder.GetNative());

                for (int index = length / 2 - 1; index >= samples * 2 - 1; index -= samples)
                {
                    for (int sample = 0; sample < samples; sample++)
                    {
                        // The subtraction is done on unsigned values and truncated, so it wraps
                        // modulo 65536.
                        values[index - sample] = (short)((ushort)values[index - sample] - (ushort)values[index - sample - samples]);
                    }
                }

                byte[] converted = Utilities.ArrayHelper.ToByteArray(values.Length * 2, values, 0, byteOrder);
                if (converted != null)
                {
                    // Copying at most the row length keeps the write inside rowBuffer.
                    Array.Copy(converted, 0, bytes, 0, Math.Min(converted.Length, bytes.Length));
                }
            }
        }

        /// <summary>
        /// Fills the strip buffer, compresses it and writes it to the file.
        /// </summary>
        /// <param name="file">the file to write the compressed strip to</param>
        /// <param name="startRow">the first row of the strip</param>
        /// <param name="column">the first column to read</param>
        /// <param name="width">the number of pixels to read</param>
        /// <param name="remaining">the remaining value passed to the row method</param>
        /// <returns>the row following the last processed row</returns>
        public override int Decode(IO2.ChunkContext file, int startRow, int column, int width, int remaining)
        {
            int result = 0;
            // The byte order must be known before the rows are filled, because the row methods and
            // the predictor use it.
            this.byteOrder = file.GetByteOrder();
            // A new codec and memory output for each strip keep every strip independently
            // decodable.
            this.codec = new LzwCodec(8, false);
            output = IO2.ChunkContext.CreateMemory();
            result = this.rowDecoder.Invoke(startRow, column, width, remaining);
            this.codec.Encode(stripBuffer, output);
            MemoryStream stream = (MemoryStream)output.GetStream();
            // GetBuffer returns the whole underlying array, which can be longer than the data, so
            // only GetLength bytes are written.
            byte[] buffer = stream.GetBuffer();
            file.Write(buffer, 0, (int)output.GetLength());
            return result;
        }

        /// <summary>
        /// Releases the resources of this instance.
        /// </summary>
        public override void Release()
        {
        }

    }

    /// <summary>
    /// Callback factory for creating LZW strip callbacks.
    /// </summary>
    class LzwScanlineFactory : ExtraChannelReader.CodecBase
    {
        /// <summary>
        /// Constructs a new callback factory for
        /// strips using the LZW job.
        /// </summary>
        public LzwScanlineFactory()
        {
        }

        /// <summary>
        /// Creates a Row callback that handles horizontal differencing prediction
        /// mode as appropriate.
        /// </summary>
        /// <param name="dib">the DIB that will be processed</param>
        /// <param name="info">the properties describing the image</param>
        /// <param name="file">not used for LZW</param>
        /// <param name="conversion">the conversion information for the rows</param>
        /// <param name="options">not used for LZW</param>
        /// <returns></returns>
        public override ExtraChannelReader.StripEncoderBase CreateDecoder2(ImageGear.Core.ImGearDIB dib, ExtraChannelReader.TiffImageInfo info, IO2.ChunkContext file, Pages.ConversionInfo conversion, Contexts.ContextOptions options)
        {
            return new LzwStripDecoder(dib, info, conversion);
        }

        /// <summary>
        /// The codec whose callbacks are created by this factory.
        /// </summary>
        public override ExtraChannelReader.CodecKind Compression7
        {
            get
            {
                return ExtraChannelReader.CodecKind.LZW;
            }
        }
    }

    /// <summary>
    /// Decodes LZW compressed strips of chunky or planar images with
    /// 8 or 16 bit samples.
    /// </summary>
    class PlanarStripDecoder : ExtraChannelReader.StripCursor
    {

        private ImageGear.Core.ImGearDIB image;
        private ExtraChannelReader.TiffImageInfo info;
        private StripReader reader;
        private int rowsPerStrip;
        private int bytesPerRow;
        private bool planar;
        /// <summary>
        /// Constructor for the strip decoder
        /// </summary>
        /// <param name="dib">DIB to uncompress image into</param>
        /// <param name="info">the description of the image</param>
        /// <param name="file">stream that contains compressed data</param>
        public PlanarStripDecoder(ImageGear.Core.ImGearDIB dib, ExtraChannelReader.TiffImageInfo info, IO2.ChunkContext file)
        {
            this.image = dib;
            this.info = info;

            // The planar setting changes both the row size computed below and which unpack method
            // Decode calls.
            planar = (this.info.PlanarConfig == ExtraChannelReader.PlanarConfig2.PLANAR);

            rowsPerStrip = info.RowsPerStrip;
            this.bytesPerRow = ExtraChannelReader.BitsToBytesPerRow(this.image.BitsPerChannel, this.image.Width, this.info.BitsPerSample[0], this.info.SamplesPerPixel, planar);

        }

        /// <summary>
        /// This reads from the current file position without seeking, so the caller must place the
        /// file at the strip's start.
        /// </summary>
        private void CreateReader(IO2.ChunkContext file)
        {
            int maxFillCount = 8;
            bool startsWithClear = false;
            byte low = file.ReadByte();
            byte high = file.ReadByte();
            if (((high << 8 | low) & 0x1FF) == 0x100)
            {
                startsWithClear = true;
            }

            file.Seek(-2L, Streams.SeekMode.Current);
            this.reader = new StripReader(maxFillCount, startsWithClear);
        }

        /// <summary>
        /// Decompresses the rows of a strip.
        /// </summary>
        /// <param name="file">the file to read compressed data from</param>
        /// <param name="startRow">the row of the image to start decompressing</param>
        /// <param name="channel">the channel to uncompress.  This is only used for planar config color images.</param>
        /// <returns>the row following the last decompressed row</returns>
        public override int Decode(IO2.ChunkContext file, int startRow, int channel)
        {
            // A new reader is made for each strip, so each strip gets its own check of its first
            // two bytes.
            CreateReader(file);

            // 12-bit channels are excluded and go through the byte path. Deeper channels double
            // the request; for example, 300 samples per row times 8 rows requests 4800 bytes.
            bool wide = this.image.ChannelDepths[0] > 8 && this.image.ChannelDepths[0] != 12;
            int rows = System.Math.Min(rowsPerStrip, this.image.Height - startRow);
            byte[] data = this.reader.ReadStrip(file, (uint)(this.bytesPerRow * rows * (wide ? 2 : 1)));
            int length = data.Length;
            int offset = 0;
            int row = startRow;

            if (wide)
            {
                for (int i = 0; i < rows && offset + this.bytesPerRow * 2 <= length; i++)
                {
                    // Here bytesPerRow is used as the count of 16-bit values, so each row occupies
                    // twice that many bytes of data.
                    short[] values = Utilities.ArrayHelper.ToInt16Array(this.bytesPerRow, data, offset, file.GetByteOrder());
                    if (planar)
                    {
                        ExtraChannelReader.DecodePlanarInt16Row(this.info, this.image, values, 0, this.bytesPerRow, row, file.GetByteOrder(), channel);
                    }
                    else
                    {
                        ExtraChannelReader.DecodeInt16Row(this.info, this.image, values, 0, this.bytesPerRow, row, file.GetByteOrder());
                    }

                    offset += this.bytesPerRow * 2;
                    row++;
                }
            }
            else
            {
                for (int i = 0; i < rows && offset + this.bytesPerRow <= length; i++)
                {
                    if (planar)
                    {
                        ExtraChannelReader.UnpackPlanarByteRow(this.info, this.image, data, offset, this.bytesPerRow, row, file.GetByteOrder(), channel);
                    }
                    else
                    {
                        ExtraChannelReader.UnpackByteRow(this.info, this.image, data, offset, this.bytesPerRow, row, file.GetByteOrder());
                    }

                    offset += this.bytesPerRow;
                    row++;
                }
            }

            return startRow + rows;
        }
    }
}
