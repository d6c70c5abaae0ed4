/*
 * Decodes the pixel data of a PNG image into the DIB of a raster page. ReadPixels seeks to the
 * recorded image-data offset and hands off to ReadScanlines. ReadScanlines reads filtered
 * scanlines through a decompressor state with ReadRow, unfilters each with UnfilterRow into a
 * colour row and an optional separate alpha row, and stores them with CopyRowToDib. Non-interlaced
 * images are stored row by row; Adam7-interlaced images scatter passes 1 to 6 into a buffer of
 * even rows, then emit those interleaved with the odd rows of pass 7. InflateImageData checks a
 * zlib header at a given offset and inflates the chunk into a growing byte array.
 */
using ImageGear.Core;
using Compression;
using IO2;
using Formats2;
using Metadata;
using Utilities;
using FaxModes;

namespace Codecs.Rle
{
	internal partial class PngChunkReader : FormatHandlerBase
	{
		/// <summary>
		/// The format options must really be PngChunks, since the cast is unchecked. An image-data
		/// offset of zero leaves the DIB untouched.
		/// </summary>
		public override void ReadPixels(ImGearRasterPage pageObject, ChunkContext sourceStream, FormatOptions formatInfo)
		{
			PngChunks pngFormatInfo;
			pngFormatInfo = (PngChunks)formatInfo;
			ImGearDIB DIB = pageObject.DIB;
			if (pngFormatInfo.m_pngChunks.PNG_Img_Offset == 0)
				return;
			// Scanline decoding reads from the current stream position, so the seek must come
			// first.
			sourceStream.Seek(pngFormatInfo.m_pngChunks.PNG_Img_Offset, SeekMode.Begin);
			ReadScanlines(sourceStream, ref pngFormatInfo.m_pngChunks.PNG_hdr, ref pngFormatInfo.m_pngChunks, ref DIB);
		}
#region "Decoding routines"
		/// <summary>
		/// Returns the sum of the decompressor's result codes, so zero means success. Only on
		/// success are pDecodedData and pCount filled; on failure they stay null and 0. The stream
		/// position and byte order are restored either way.
		/// </summary>
		private int InflateImageData(ChunkContext srcFile, int nOffset, int nChunkSize, ref byte[] pDecodedData, ref int pCount)
		{
			int zResult = 0;
			bool bFailed = false;
			Decompressor.WindowSize windowBits = Decompressor.WindowSize.DFL_WND_0K;
			ByteOrder2 byteOrder = ByteOrder2.BigEndian;
			Decompressor.DecompressState zstr = new Decompressor.DecompressState();
			zstr.Reset();
			long nBytesWritten = 0;
			// Saved so the caller's read position survives the seek and reads below.
			int currentPosition = (int)srcFile.GetPosition();
			int nCompDataHolderSize = 0;
			byte[] pCompDataHolder = null;
			pDecodedData = null;
			pCount = 0;

			srcFile.Seek(nOffset, SeekMode.Begin);
			byteOrder = srcFile.GetByteOrder();

			// Zlib compression information, 2 bytes
			byte cmf;
			byte flg;
			cmf = srcFile.ReadByte();
			flg = srcFile.ReadByte();
			// preset dictionaries are not handled
			if ((flg & 32) != 0)
				bFailed = true;
			// This is the zlib header check: the 16-bit value CMF*256+FLG must divide by 31. For
			// example, 0x78 0x9C gives 30876, which is 31*996.
			if ((cmf * 256 + flg) % 31 != 0)
				bFailed = true;
			// only the deflate method is handled
			if ((cmf & 15) != 8)
				bFailed = true;
			// The high nibble of CMF holds the window size code, and the code adds 8 to it. For
			// CMF 0x78 that is 7+8 = 15.
			windowBits = (Decompressor.WindowSize)(short)((cmf >> 4) + 8);

			// Initialize decoder object.
			zstr.Reset();
			// Two bytes are subtracted because the header bytes were already read from this chunk.
			zstr.dwChunkBufSize = nChunkSize - 2;
			if (!bFailed)
				zResult += Decompressor.Start(ref zstr, srcFile, Decompressor.DeflateMode.DFL_MODE_UNCOMPRESS, 0, windowBits, 16384, 0);
			else
				zResult++;

			// Any failed header check or failed start skips decompression entirely and leaves
			// zResult non-zero.
			if (zResult == 0 && !bFailed)
			{
				zResult += Decompressor.Decompress(ref zstr, 32768L, ref nBytesWritten);
				// Each Decompress call yields up to 32768 bytes. The loop ends on the first error
				// or when a call produces nothing. The holder grows by exactly the new byte count
				// plus two spare bytes, and nCompDataHolderSize tracks only the real data.
				while (zResult == 0 && nBytesWritten != 0)
				{
					// pCompDataHolder is a growable buffer that collects the decompressed data
					if (pCompDataHolder != null)
						pCompDataHolder = (byte[])ArrayHelper.Resize(pCompDataHolder, (int)(nCompDataHolderSize + nBytesWritten + 2L));
					else
						pCompDataHolder = new byte[nBytesWritten + 2L];

					if (pCompDataHolder != null)
					{
						// The new region is zeroed before the window is copied into it at the
						// current end of the data.
						ArrayHelper.Fill(pCompDataHolder, nCompDataHolderSize, (int)nBytesWritten + 2, (byte)0);
						zResult += Decompressor.CopyFromWindow(ref zstr, pCompDataHolder, (long)nCompDataHolderSize, nBytesWritten);
						nCompDataHolderSize += (int)nBytesWritten;
					}
					else
					{
						zResult++;
					}
					zResult += Decompressor.Decompress(ref zstr, 32768L, ref nBytesWritten);
				}
			}

			if (zResult == 0 && !bFailed)
			{
				pDecodedData = pCompDataHolder;
				pCount = nCompDataHolderSize;
			}

			// close decompressor and restore the stream
			Decompressor.Release(ref zstr);
			// Restores the position and byte order saved before the seek, so callers see an
			// unchanged stream.
			srcFile.Seek(currentPosition, SeekMode.Begin);
			srcFile.SetByteOrder(byteOrder);
			return zResult;
		}
		private int ReadScanlines(ChunkContext sourceStream, ref PngHeader pngHeader, ref PngChunkInfo pngChunks, ref ImGearDIB DIB)
		{
			// Adam7 tables indexed by pass 1 to 7; index 0 is an unused placeholder. Row starts
			// and increments are half the standard Adam7 values because they index the even-rows
			// buffer. Image row 4, for example, is even-row slot 2. Column tables use full image
			// columns.
			byte[] psRowStart = { 15, 0, 0, 2, 0, 1, 0, 1 };
			byte[] psColumnStart = { 15, 0, 4, 0, 2, 0, 1, 0 };
			byte[] psRowIncrement = { 15, 4, 4, 4, 2, 2, 1, 1 };
			byte[] psColumnIncrement = { 15, 8, 8, 4, 4, 2, 2, 1 };
			int nRow = 0;
			int nColumn = 0;
			int nIndex = 0;
			int nOutputRow = 0;
			byte[][] pabyEvenRows = null;
			byte[][] pabyEvenAlphaRows = null;
			int nEvenRowCount = 0;
			int nReadResult = 0;
			Decompressor.DecompressState zstr = new Decompressor.DecompressState();
			zstr.Reset();
			bool bKeepAlpha = pngChunks.bKeepAlpha;
			byte[] pabyCurrentDataBuffer;
			byte[] pabyPrevDataBuffer;
			byte[] pabySwap;
			byte[] pabyRow;
			byte[] pabyAlpha;
			int nRowLength;
			int nAlphaLength;
			int nLines;
			byte nBytesPerPixel;

			// Refer to PNG spec for explanation at http://www.w3.org/TR/PNG/
			PngPassInfo[] pasInterlacePass = new PngPassInfo[8];
			// The scanline length includes the filter-type byte that starts every PNG row.
			int nBytesInScanLine = GetScanlineLength(ref pngHeader);
			int nBufferLength = nBytesInScanLine;

			// Initialize storage of previous and current scan buffers
			pabyCurrentDataBuffer = new byte[nBytesInScanLine];
			pabyPrevDataBuffer = new byte[nBytesInScanLine];

			// The first row's filters treat the prior row as all zeros.
			ArrayHelper.Fill(pabyPrevDataBuffer, 0, nBytesInScanLine, (byte)0);

			ImGearColorSpace colorSpace = DIB.ColorSpace;
			// Alpha is split into its own buffer only for RGBA or gray-alpha images when keeping
			// alpha is requested. Otherwise bKeepAlpha is forced false, and pabyAlpha stays null
			// for every later call.
			if ((colorSpace.Value == ImGearColorSpaceIDs.RGBA || colorSpace.Value == ImGearColorSpaceIDs.IA) && bKeepAlpha)
			{
				nAlphaLength = GetRowLength(DIB.Width, DIB.ChannelDepths[DIB.ChannelCount - 1]);
				pabyAlpha = new byte[nAlphaLength];
				bKeepAlpha = true;
			}
			else
			{
				nAlphaLength = 0;
				pabyAlpha = null;
				bKeepAlpha = false;
			}

			nRowLength = GetRowLength(DIB.Width, DIB.BitDepth);
			// With separate alpha, the colour row length leaves out the alpha channel's bits. For
			// 8-bit RGBA that means 32 minus 8, so 24 bits per pixel.
			if (nAlphaLength != 0)
				nRowLength = GetRowLength(DIB.Width, DIB.BitDepth - DIB.ChannelDepths[DIB.ChannelCount - 1]);
			pabyRow = new byte[nRowLength];
			nLines = DIB.Height;

			zstr.Reset();
			zstr.nMode = Decompressor.DeflateMode.DFL_MODE_UNCOMPRESSED;

			// Any interlace type other than 1 is decoded as a plain top-to-bottom sequence of
			// rows.
			if (pngHeader.interlace_type != 1 /*No interlacing*/)
			{
				nLines = 0;
				while (nLines < pngHeader.height && nReadResult == 0)
				{
					nReadResult += ReadRow(sourceStream, ref zstr, ref pabyCurrentDataBuffer, nBytesInScanLine);
					// Bytes per complete pixel, after dropping the filter byte. A 100-pixel 8-bit
					// RGB row is 301 bytes, giving 300/100 = 3. Depths below 8 bits give 0, which
					// is raised to 1.
					nBytesPerPixel = (byte)((nBytesInScanLine - 1) / pngHeader.width);
					if (nBytesPerPixel == 0)
						nBytesPerPixel = 1;
					UnfilterRow(pabyCurrentDataBuffer, pabyPrevDataBuffer, pabyRow, pabyAlpha, nBytesInScanLine, nBytesPerPixel, ref pngChunks, ref pngChunks.PNG_hdr, bKeepAlpha);

					// The buffers swap so the row just read serves as the prior row for the next
					// row's filter.
					pabySwap = pabyCurrentDataBuffer;
					pabyCurrentDataBuffer = pabyPrevDataBuffer;
					pabyPrevDataBuffer = pabySwap;
					CopyRowToDib(DIB, nLines, pabyRow, pabyAlpha);
					nLines++;
				}
			}
			else
			{
				// even rows are collected from passes 1 to 6 and written out with pass 7
				nEvenRowCount = (nLines + 7) / 8 * 4;
				// Slots are height rounded up to a multiple of 8, then halved. A height of 10
				// gives 17/8*4 = 8 slots. Every slot starts filled with 255.
				pabyEvenRows = new byte[nEvenRowCount][];
				for (int i = 0; i < nEvenRowCount; i++)
				{
					pabyEvenRows[i] = new byte[nRowLength];
					ArrayHelper.FillAll(pabyEvenRows[i], (byte)255);
				}
				pabyEvenAlphaRows = new byte[nEvenRowCount][];
				for (int i = 0; i < nEvenRowCount; i++)
				{
					if (bKeepAlpha)
					{
						pabyEvenAlphaRows[i] = new byte[nAlphaLength];
						ArrayHelper.FillAll(pabyEvenAlphaRows[i], (byte)255);
					}
					else
					{
						pabyEvenAlphaRows[i] = null;
					}
				}

				BuildPasses(ref pasInterlacePass, ref pngHeader);

				// processing Adam7 interlacing
				for (short nPass = 1; nPass <= 7; nPass++)
				{
					// Small images can leave a pass with no pixels; such a pass has no rows in the
					// data and is skipped.
					if (pasInterlacePass[nPass].xPixels == 0)
						continue;

					// Each pass is filtered as a separate small image, so its first row again sees
					// a zero prior row.
					for (int i = 0; i < nBufferLength; i++)
						pabyPrevDataBuffer[i] = 0;

					// Here the pass width is the byte length of one pass row, which is what
					// ReadRow consumes.
					nBytesInScanLine = pasInterlacePass[nPass].Width;
					nLines = pasInterlacePass[nPass].Height;
					nRow = psRowStart[nPass];
					nIndex = 0;
					nOutputRow = 0;

					for (; nLines > 0; nLines--)
					{
						nReadResult += ReadRow(sourceStream, ref zstr, ref pabyCurrentDataBuffer, nBytesInScanLine);
						nBytesPerPixel = (byte)((nBytesInScanLine - 1) / pasInterlacePass[nPass].xPixels);
						if (nBytesPerPixel == 0)
							nBytesPerPixel = 1;
						UnfilterRow(pabyCurrentDataBuffer, pabyPrevDataBuffer, pabyRow, pabyAlpha, nBytesInScanLine, nBytesPerPixel, ref pngChunks, ref pngChunks.PNG_hdr, bKeepAlpha);

						if (nPass < 7)
						{
							nColumn = psColumnStart[nPass];
							for (nIndex = 0; nIndex < pasInterlacePass[nPass].xPixels; nIndex++)
							{
								if (DIB.ChannelCount > 2)
								{
									// For colour images only the three colour samples are copied,
									// byte by byte. At 8 bits that is 3 bytes, at 16 bits 6 bytes,
									// placed at nColumn times the bytes per pixel.
									int nBytes = DIB.ChannelDepths[0] * 3 / 8;
									int nChannelBytes = DIB.ChannelDepths[0] / 8;
									for (int k = 0; k < nBytes; k++)
										pabyEvenRows[nRow][nColumn * nChannelBytes * 3 + k] = pabyRow[nIndex * nChannelBytes * 3 + k];
								}
								else
								{
									// Grey or indexed samples may be smaller than a byte, so they
									// are moved one pixel at a time at the channel depth.
									short nPixel = GetPixel(pabyRow, (byte)DIB.ChannelDepths[0], (short)nIndex);
									SetPixel(pabyEvenRows[nRow], (byte)DIB.ChannelDepths[0], (short)nColumn, nPixel);
								}

								if (bKeepAlpha)
								{
									// Alpha deeper than 8 bits takes two bytes per pixel.
									if (DIB.ChannelDepths[0] > 8)
									{
										pabyEvenAlphaRows[nRow][nColumn * 2] = pabyAlpha[nIndex * 2];
										pabyEvenAlphaRows[nRow][nColumn * 2 + 1] = pabyAlpha[nIndex * 2 + 1];
									}
									else
									{
										pabyEvenAlphaRows[nRow][nColumn] = pabyAlpha[nIndex];
									}
								}
								nColumn += psColumnIncrement[nPass];
							}
							nRow += psRowIncrement[nPass];
						}
						else
						{
							// last pass holds the odd rows; interleave them with the collected even rows
							if (nOutputRow < pngHeader.height)
							{
								// Pass 7 carries all odd image rows. Each pass-7 row emits the
								// next collected even row, then itself, and both writes stop at
								// the image height. nIndex now counts even rows, since it was
								// reset at the start of the pass.
								CopyRowToDib(DIB, nOutputRow, pabyEvenRows[nIndex], pabyEvenAlphaRows[nIndex]);
								nIndex++;
								nOutputRow++;
							}
							if (nOutputRow < pngHeader.height)
							{
								CopyRowToDib(DIB, nOutputRow, pabyRow, pabyAlpha);
								nOutputRow++;
							}
						}

						pabySwap = pabyCurrentDataBuffer;
						pabyCurrentDataBuffer = pabyPrevDataBuffer;
						pabyPrevDataBuffer = pabySwap;
					}
				}

				// An odd height leaves the final even row unwritten. Height 5, for example: pass 7
				// covers rows 1 and 3, output reaches 4, and this writes even slot 2 as row 4.
				if (nOutputRow == pngHeader.height - 1)
				{
					CopyRowToDib(DIB, nOutputRow, pabyEvenRows[nIndex], pabyEvenAlphaRows[nIndex]);
					nIndex++;
					nOutputRow++;
				}

				for (nIndex = 0; nIndex < nEvenRowCount; nIndex++)
					pabyEvenRows[nIndex] = null;
			}

			// The decompressor's read buffer is freed, and its state released, before returning.
			if (zstr.lpCBreadData != null)
				FreeReadBuffer(zstr.lpCBreadData);
			Decompressor.Release(ref zstr);
			// The stream is left in big-endian order.
			sourceStream.SetByteOrder(ByteOrder2.BigEndian);
			sourceStream.GetPosition();
			return 0;
		}
		/// <summary>
		/// This function will transfer a row of data from the decoded row buffer to the image.
		/// </summary>
		/// <param name="DIB">Destination ImageGear DIB</param>
		/// <param name="nOffset">currently decoded row number</param>
		/// <param name="abySource">scan line buffer</param>
		/// <param name="abyAlpha">alpha buffer of the scan line, or null</param>
		private static void CopyRowToDib(ImGearDIB DIB, int nOffset, byte[] abySource, byte[] abyAlpha)
		{
			ImGearArrayRef lineOfData = DIB.GetRaster(nOffset);

			// This counts bytes in the source row, not lines. The 8-bit and 16-bit copies use it
			// as the byte count.
			int nLines = abySource.GetLength(0);
			bool bHaveAlpha = abyAlpha != null;
			int nBitDepth = DIB.ChannelDepths[0];

			if (nBitDepth <= 4)
			{
				// 1-bit rows are unpacked to one int per pixel, repacked, and stored as a whole
				// new raster row.
				if (nBitDepth == 1)
				{
					ImageSurface biDIB = (ImageSurface)DIB;
					int[] sExpandedRow = PredictorOps.AllocateRow(biDIB.Width);
					PredictorOps.UnpackBits(abySource, 0, sExpandedRow, biDIB.Width);
					biDIB.Rasters[nOffset] = PredictorOps.PackRow(sExpandedRow);
				}
				else if (nBitDepth == 4)
				{
					// 4-bit samples are expanded to one byte per pixel.
					ImageSourceBase gsDIB = (ImageSourceBase)DIB;
					if (bHaveAlpha)
					{
						byte[] content = (byte[])lineOfData.Content;
						byte[] sExpandedRow = new byte[gsDIB.Width];
						PredictorOps.ExpandNibbles(abySource, 0, sExpandedRow, 0, gsDIB.Width);
						for (int nPosition = 0; nPosition < gsDIB.Width; nPosition++)
						{
							content[lineOfData.Offset + nPosition] = sExpandedRow[nPosition];
							content[lineOfData.Offset + nPosition + 1] = (byte)(255 - abyAlpha[nPosition]); // alpha value is inverted.
						}
					}
					else
					{
						PredictorOps.ExpandNibbles(abySource, 0, (byte[])lineOfData.Content, lineOfData.Offset, gsDIB.Width);
					}
				}
			}
			else if (nBitDepth == 8)
			{
				byte[] content = (byte[])lineOfData.Content;
				// Grey or indexed data with alpha is interleaved as value then alpha, two bytes
				// per pixel.
				if (DIB.ChannelCount <= 2)
				{
					if (bHaveAlpha)
					{
						int sOffset = 0;
						for (int nPosition = 0; nPosition < nLines; nPosition++, sOffset += 2)
						{
							content[lineOfData.Offset + sOffset] = abySource[nPosition];
							content[lineOfData.Offset + sOffset + 1] = abyAlpha[nPosition];
						}
					}
					else
					{
						for (int nPosition = 0; nPosition < nLines; nPosition++)
							content[lineOfData.Offset + nPosition] = abySource[nPosition];
					}
				}
				else
				{
					ImageSourceBase rgbDIB = (ImageSourceBase)DIB;
					if (bHaveAlpha)
					{
						// Read the input RGB data three bytes at a time, putting the results in the RGBA output array.
						for (int nPosition = 0; nPosition < rgbDIB.Width; nPosition++)
						{
							// Each output pixel takes four bytes: three colour bytes from the
							// source, then one alpha byte.
							content[lineOfData.Offset + nPosition * 4 + 0] = abySource[nPosition * 3 + 0];
							content[lineOfData.Offset + nPosition * 4 + 1] = abySource[nPosition * 3 + 1];
							content[lineOfData.Offset + nPosition * 4 + 2] = abySource[nPosition * 3 + 2];
							content[lineOfData.Offset + nPosition * 4 + 3] = abyAlpha[nPosition];
						}
					}
					else
					{
						for (int nPosition = 0; nPosition < nLines; nPosition++)
							content[lineOfData.Offset + nPosition] = abySource[nPosition];
						// Without alpha, the colour bytes are copied as they stand, then red and
						// blue are swapped in place.
						PredictorOps.SwapRedBlue(content, lineOfData.Offset, rgbDIB.Width);
					}
				}
			}
			else if (nBitDepth == 16)
			{
				short[] content = (short[])lineOfData.Content;
				// PNG stores 16-bit samples most significant byte first, so each pair is read
				// big-endian into a short.
				ByteOrder2 byteOrder = ByteOrder2.BigEndian;
				if (DIB.ChannelCount <= 2)
				{
					if (bHaveAlpha)
					{
						for (int nPosition = 0; nPosition < DIB.Width; nPosition++)
						{
							// Grey with alpha is stored as two shorts per pixel, value then alpha.
							content[lineOfData.Offset + nPosition * 2] = ByteOrder.ReadInt16(abySource, nPosition * 2, byteOrder);
							content[lineOfData.Offset + nPosition * 2 + 1] = ByteOrder.ReadInt16(abyAlpha, nPosition * 2, byteOrder);
						}
					}
					else
					{
						for (int nPosition = 0; nPosition < DIB.Width; nPosition++)
							content[lineOfData.Offset + nPosition] = ByteOrder.ReadInt16(abySource, nPosition * 2, byteOrder);
					}
				}
				else
				{
					ImageSourceBase rgbDIB = (ImageSourceBase)DIB;
					if (bHaveAlpha)
					{
						int rgbOffsetIn = 0;
						int alphaOffsetIn = 0;
						for (int nPosition = 0; nPosition < rgbDIB.Width; nPosition++)
						{
							content[lineOfData.Offset + nPosition * 4 + 0] = ByteOrder.ReadInt16(abySource, rgbOffsetIn, byteOrder);
							rgbOffsetIn += 2;
							content[lineOfData.Offset + nPosition * 4 + 1] = ByteOrder.ReadInt16(abySource, rgbOffsetIn, byteOrder);
							rgbOffsetIn += 2;
							content[lineOfData.Offset + nPosition * 4 + 2] = ByteOrder.ReadInt16(abySource, rgbOffsetIn, byteOrder);
							rgbOffsetIn += 2;
							content[lineOfData.Offset + nPosition * 4 + 3] = ByteOrder.ReadInt16(abyAlpha, alphaOffsetIn, byteOrder);
							alphaOffsetIn += 2;
						}
					}
					else
					{
						int rgbOffsetIn = 0;
						// The loop runs until the source bytes are used up, so a row of N bytes
						// fills N/2 shorts.
						for (int nPosition = 0; rgbOffsetIn < nLines; nPosition++, rgbOffsetIn += 2)
							content[lineOfData.Offset + nPosition] = ByteOrder.ReadInt16(abySource, rgbOffsetIn, byteOrder);
					}
				}
			}
		}
#endregion
	}
}
