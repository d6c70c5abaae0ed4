/*
 * Compresses one strip or tile of an ImGearDIB into a zlib stream for a TIFF writer. WriteStrip
 * records the column range, channel and byte order, then Compress opens a deflate compressor,
 * writes the two-byte header, encodes stripSize bytes and appends the Adler checksum. Row data
 * reaches the compressor through the static WriteCallback, which finds this writer through its
 * SaveState and calls the row writer that the constructor picked from the first channel depth.
 * Each row writer fills dest at the given offset and moves currentRow on through AdvanceRow, so
 * the row position carries across WriteStrip calls until Reset sets it back to 0.
 */
using System;
using ImageGear.Core;
using App.Tiff;

namespace App.Imaging
{
	//----------------------------------------------------------------
	// This class is responsible for compressing strip data to the
	// zlib format when saving images.
	//----------------------------------------------------------------
   internal class StripWriter : ExtraChannelReader.StripEncoderBase
	{
      //---------------------------------------------
      private ImGearDIB image;			// local image 
      private ExtraChannelReader.TiffImageInfo info;			// local context
      private int rowsPerStrip;					// rows per strip
      private bool planar;				// planar config
		private int rowSize;					// uncompressed row size
		private int stripSize;					// strip size
		private int compressionLevel;				// compression level
		/// <summary>
		/// Picked once in the constructor and called for every row the compressor asks for.
		/// </summary>
		private RowWriter rowWriter;				// delegate
		private byte[] rowBuffer;			// row buffer
		private ByteOrder2 byteOrder;				// byte order
		/// <summary>
		/// left, width and channel are set by each WriteStrip call before compressing, because the
		/// row writers read them while the callback runs.
		/// </summary>
		private int left;					// left
		private int width;					// width
		private int channel;					// channel
		/// <summary>
		/// Image row the next strip starts from; only AdvanceRow and Reset change it.
		/// </summary>
		private int currentRow;					// row in
      //---------------------------------------------
      public StripWriter(ImGearDIB image, ExtraChannelReader.TiffImageInfo info, ContextOptions options, Pages.ConversionInfo convInfo)
		{
         this.image = image;
         this.info = info;
         rowsPerStrip = info.RowsPerStrip;
         planar = this.info.PlanarConfig == ExtraChannelReader.PlanarConfig2.PLANAR;
			Array buffer;
			// Only depths 1, 4, 8, 12 and 16 get a row writer; any other depth raises
			// CORE_EXC_BADVALUE.
			switch (convInfo.ChannelDepths[0])
			{
				case 1:
					rowWriter = WriteBilevelRow;
					break;
				case 4:
					rowWriter = this.WriteNibbleRow;
					break;
				case 8:
					rowWriter = WriteByteRow;
					break;
				case 12:
					rowWriter = WriteTwelveBitRow;
					break;
				case 16:
					rowWriter = WriteSixteenBitRow;
					break;
				default:
					ImGearException.ThrowError(ImGearErrorCodes.CORE_EXC_BADVALUE);
					break;
			}
			buffer = ExtraChannelReader.AllocateRawBuffer(this.info.ConvInfo, this.image, this.info.TileWidth, this.info.BitsPerSample[0], this.info.SamplesPerPixel, planar);
			// A short[] buffer is turned into bytes, so rowBuffer holds twice as many bytes as the
			// buffer had shorts.
			if (buffer is byte[])
				rowBuffer = (byte[])buffer;
			else if (buffer is short[])
				rowBuffer = Utilities.ArrayHelper.ShortsToBytes(buffer.Length * 2, (short[])buffer, 0, byteOrder);

			// rowSize is the byte count of one uncompressed row, and stripSize covers a full
			// strip; for example, 300 bytes per row and 16 rows per strip give 4800.
			rowSize = rowBuffer.Length;
			stripSize = rowSize * info.RowsPerStrip;
      }

		/// <summary>
		/// currentRow only moves once the strip reaches the right edge of the image (left + width
		/// &gt;= image.Width). When tiled, it jumps to the absolute row at the last strip row; for
		/// example, currentRow 16, stripRow 7 and 8 rows per strip set it to 23. When not tiled, it
		/// goes up by one on every strip row except the last.
		/// </summary>
		private void AdvanceRow(int row, int stripRow)
		{
			if (this.left + width >= image.Width)
			{
				if (info.Tiled)
				{
					if (stripRow == rowsPerStrip - 1)
						currentRow = row;
				}
				else if (stripRow != rowsPerStrip - 1)
					currentRow++;
			}
		}

		private int WriteBilevelRow(byte[] dest, int offset, int length, int stripRow)
		{
			int row = this.currentRow;
			if (info.Tiled)
				row += stripRow;

			// Rows past the image height write nothing into dest and leave currentRow unchanged.
			if (row < image.Height)
			{
				ImGearArrayRef rowRef = info.ConvInfo.GetRow(image, row, this.left, width, info.ConvInfo);
				int[] samples = (int[])rowRef.Content;
				PredictorOps.PackBilevel(samples, rowBuffer, 0, rowBuffer.Length);
				ExtraChannelReader.ConvertBilevelRow(info, image, rowBuffer, row, byteOrder);
				System.Array.Copy(rowBuffer, 0, dest, offset, rowBuffer.Length);
				AdvanceRow(row, stripRow);
         }

         return this.currentRow;
      }

      private int WriteNibbleRow(byte[] dest, int offset, int length, int stripRow)
      {
         int row = this.currentRow;
         if (info.Tiled)
            row += stripRow;

         if (row < this.image.Height)
         {
            ImGearArrayRef rowRef = info.ConvInfo.GetRow(this.image, stripRow, this.left, width, info.ConvInfo);
            PredictorOps.PackNibbles((byte[])rowRef.Content, rowRef.Offset, rowBuffer, rowBuffer.Length, width);
			ExtraChannelReader.ConvertRowToSamples(info, this.image, rowBuffer, row, byteOrder, this.left, width);
			System.Array.Copy(rowBuffer, 0, dest, offset, rowBuffer.Length);
			AdvanceRow(row, stripRow);
         }

			return this.currentRow;
      }

		private int WriteTwelveBitRow(byte[] dest, int offset, int length, int stripRow)
		{
			int row = this.currentRow;
			if (info.Tiled)
				row += stripRow;

			if (row < this.image.Height)
			{
				ImGearArrayRef rowRef = info.ConvInfo.GetRow(this.image, row, this.left, width, info.ConvInfo);
				short[] samples = (short[])rowRef.Content;
				// A new packed buffer is allocated for every row, and rowBuffer.Length bytes of it
				// are copied to dest.
				byte[] packed = (byte[])ExtraChannelReader.AllocateRawBuffer(info.ConvInfo, this.image, info.TileWidth, info.BitsPerSample[0], info.SamplesPerPixel, planar);
				if (planar)
					ExtraChannelReader.PackRow(info, this.image, packed, row, byteOrder, this.left, width, this.channel);
				else
					PredictorOps.PackTwelveBit(samples, rowRef.Offset, packed, packed.Length, width * info.SamplesPerPixel);
				System.Array.Copy(packed, 0, dest, offset, rowBuffer.Length);
				AdvanceRow(row, stripRow);
         }

		return this.currentRow;
      }

      private int WriteSixteenBitRow(byte[] dest, int offset, int length, int stripRow)
      {
         int row = this.currentRow;
         if (info.Tiled)
            row += stripRow;

         if (row < image.Height)
         {
			ImGearArrayRef rowRef = info.ConvInfo.GetRow(image, row, this.left, width, info.ConvInfo);
			short[] samples = (short[])rowRef.Content;
			int sampleIndex = 0;
			int byteIndex = 0;
			// Converts the value 1 with the file byte order; a leading 0 byte means the high byte
			// comes first. For example, 0x1234 is written as 12 34 in that case and as 34 12
			// otherwise.
			byte[] probe = Utilities.ArrayHelper.ShortsToBytes(2, new short[] { 1 }, 0, byteOrder);
			bool highFirst = probe[0] == 0;
			// Each sample is split into two bytes, in the file byte order. The loop stops at whichever
			// limit comes first, the samples in the row or the size of rowBuffer, so dest gets at
			// most rowSize bytes.
			while (sampleIndex < width * info.ConvInfo.ChannelDepths.Length && byteIndex < rowBuffer.Length)
			{
				byte lo = (byte)(samples[rowRef.Offset + sampleIndex] & 0xff);
				byte hi = (byte)(samples[rowRef.Offset + sampleIndex] >> 8 & 0xff);
				dest[offset + byteIndex++] = highFirst ? hi : lo;
				dest[offset + byteIndex++] = highFirst ? lo : hi;
				sampleIndex++;
			}
			AdvanceRow(row, stripRow);
         }

			return this.currentRow;
      }

		private int WriteByteRow(byte[] dest, int offset, int length, int stripRow)
		{
			int row = this.currentRow;
			if (info.Tiled)
				row += stripRow;

			if (row < image.Height)
			{
				// Planar data writes the single channel given to WriteStrip, while chunky data
				// converts all samples of the row.
				if (planar)
					ExtraChannelReader.PackRow(info, image, rowBuffer, row, byteOrder, this.left, width, this.channel);
				else
					ExtraChannelReader.ConvertRowToSamples(info, image, rowBuffer, row, byteOrder, this.left, width);
				Array.Copy(rowBuffer, 0, dest, offset, rowBuffer.Length);
				AdvanceRow(row, stripRow);
			}
			return this.currentRow;
		}

		/// <summary>
		/// Static entry passed to the compressor; it recovers this writer from the SaveState held
		/// in lpImgData and returns 0 whatever the row writer returns.
		/// </summary>
		private static int WriteCallback(ref Compression.Decompressor.MemoryBuffer buffer, int stripRow, byte[] dest, int offset, int length)
   	{
   		SaveState state = (SaveState)buffer.lpImgData;
   		StripWriter writer = state.Saver;
   		if (buffer != null)
   			writer.rowWriter(dest, offset, length, stripRow);
   		return 0;
   	}	
		private void Compress(IO2.ChunkContext io, int unused, ref int start)
		{
   			IO2.ChunkContext stream = io;
   			int written = 0;
			ushort header = 0;
			Compression.Decompressor.DecompressState WkPos = default(Compression.Decompressor.DecompressState);

			// Opens the compressor on the caller's stream; the SaveState and WriteCallback are
			// attached by Initialize below, so both must be set before EncodeBlocks runs.
			Compression.Decompressor.Open(ref WkPos, stream, Compression.Decompressor.DeflateMode.DFL_MODE_COMPRESS, 6, Compression.Decompressor.WindowSize.DFL_WND_32K, 0x10000, 5);

			SaveState saveState = default(SaveState);
			Compression.Decompressor.MemoryBuffer memBuf = new Compression.Decompressor.MemoryBuffer();
			saveState.Initialize(io, this, this.stripSize, info.ConvInfo);
			WkPos.pIntPngMemBuf = memBuf;
			WkPos.Initialize(this.rowSize, compressionLevel, rowsPerStrip, this.width, saveState, new Compression.Decompressor.RasterGetCallback(WriteCallback), null, 0);
		
			// start receives the stream position from the flush, before any byte of this strip has
			// been written.
			start = (int)WkPos.iob.Flush();
			// 0x7880 % 31 is 3, so 28 is added, giving 0x789C, which zlib requires to be a
			// multiple of 31. The high byte is written first.
			header = 0x7880;
			header += (ushort)(31 - (header % 31));
			WkPos.WriteByte((byte)(header >> 8));
			WkPos.WriteByte((byte)(header & 0xff));

			// Encodes stripSize bytes of row data, then appends the running Adler value as the
			// stream trailer.
			Compression.Decompressor.EncodeBlocks(ref WkPos, this.stripSize, ref written);
			WkPos.WriteInt32(WkPos.pIntPngMemBuf.dwAdler);

			WkPos.iob.Flush();
			Compression.Decompressor.Close(ref WkPos);
			saveState.Release();
	
			// Clears the stream links and the memory buffer so the compressor state no longer
			// refers to them after Close.
			WkPos.SetStreams(null, null);
			WkPos.pIntPngMemBuf = null;
		
	}

	public override int WriteStrip(IO2.ChunkContext io, int stripIndex, int left, int width, int channel)
	{
		int start = 0;
		this.left = left;
		this.width = width;
		this.channel = channel;
		byteOrder = io.GetByteOrder();
		// This fixed level is handed to the compressor through Initialize on every strip.
		compressionLevel = 1000;
		Compress(io, 0, ref start);
		// Returns the row position after the strip, which the next WriteStrip call starts from.
		return this.currentRow;
	}

	public override void Reset()
	{
		// Starts the next strip at the top row of the image.
		this.currentRow = 0;
	}

	//=======================================================
	// This struct is used in conjunction with the compression
	// routines to help write the data to the proper places
	//=======================================================
   private struct SaveState
   {
      public IO2.ChunkContext ios_Img;	// ImGear IO stream object
      public StripWriter Saver;				// file object
      public int dwChunkSize;		// strip size
      public Pages.ConversionInfo convInfo;
      public bool Initialize(IO2.ChunkContext io, StripWriter saver, int chunkSize,
			Pages.ConversionInfo conversion)
      {
         ios_Img = io;
         Saver = saver;
         dwChunkSize = chunkSize;
         convInfo = conversion;
         return true;
      }

      public void Release()
      {
		 }
   }

   /// <summary>
   /// Fills dest at offset with one row for the given strip row and returns currentRow afterwards.
   /// </summary>
   private delegate int RowWriter(byte[] dest, int offset, int length, int stripRow);
   }
}
