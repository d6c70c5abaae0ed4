/*
 * Turns decoded PNG rows into planar colour and alpha buffers, finds Adam7 pass sizes and reads or
 * writes packed samples on the decode side, and writes the PNG signature and header chunks on the
 * save side. Save picks a palette and hands it to WriteAllChunks. WriteAllChunks fills the
 * EncoderState, collects IHDR, pHYs, PLTE and gamma chunks in its list, then writes the signature
 * and every chunk big-endian. Info runs after it on the same EncoderState, and only when
 * WriteAllChunks returns 0. ExtractRow prepares one encoder row at a time, with a leading filter
 * byte.
 */
using System;

using ImageGear.Core;
using ImageGear.Formats;
using App.Strings;
using TiffJpegCodec;
using IO2;
using Pages;
using Formats2;
using Metadata;
using Utilities;
using Filters;
using ByteOrdering;

namespace Codecs.Rle
{
#pragma warning disable 1591

	internal partial class PngChunkReader : FormatHandlerBase
	{
		/// <summary>
		/// Walks a row of 8-bit RGBA bytes four at a time, starting at index 1 to skip the filter
		/// byte. The first three bytes of each pixel go to rgb and the fourth to alpha. imgWidth
		/// bounds the byte index in png, not a pixel count.
		/// </summary>
		private static void SplitAlphaFromRgba(byte[] png, byte[] rgb, byte[] alpha, int imgWidth)
		{
		    for (
				int i = 1, j = 0, k = 0;
				i < imgWidth;
				i += 4)
			{
				alpha[k++] = png[i + 3];
				rgb[j++] = png[i + 0];
				rgb[j++] = png[i + 1];
				rgb[j++] = png[i + 2];
			}
		}

		/// <summary>
		/// Same split for 16-bit RGBA, so each pixel is 8 bytes. Six bytes of colour go to rgb and
		/// both alpha bytes go to alpha, keeping their big-endian order.
		/// </summary>
		private static void CopyPassPixels(byte[] png, byte[] rgb, byte[] alpha, int imgWidth)
		{
		    for (
				int i = 1, j = 0, k = 0;
				i < imgWidth;
				i += 8)
			{   
				alpha[k++] = png[i + 6];
				alpha[k++] = png[i + 7];
				rgb[j++] = png[i + 0];
				rgb[j++] = png[i + 1];
				rgb[j++] = png[i + 2];
				rgb[j++] = png[i + 3];
				rgb[j++] = png[i + 4];
				rgb[j++] = png[i + 5];
			}
		}

		/// <summary>
		/// Copies only the six 16-bit RGB bytes of each pixel. The stride grows by 2 when has_alpha
		/// is 1, so the alpha bytes are stepped over, not copied.
		/// </summary>
		private static void CopyInterlacedRow(byte[] png, byte[] rgb, int imgWidth, byte has_alpha)
		{
		    for (
				int i = 1, j = 0;
				i < imgWidth;
				i += 6 + has_alpha * 2)
			{
				rgb[j++] = png[i + 0];
				rgb[j++] = png[i + 1];
				rgb[j++] = png[i + 2];
				rgb[j++] = png[i + 3];
				rgb[j++] = png[i + 4];
				rgb[j++] = png[i + 5];
			}
		}

		/// <summary>
		/// Blends 16-bit RGBA pixels over the background using only the high byte of each sample,
		/// and writes 8-bit output in B, G, R order.
		/// </summary>
		private static void CompositeOnBackground(byte[] png, byte[] rgb, int imgWidth, ref PngBackground background)
		{
			int[] bk = new int[3];
			// The background colour is 16-bit; shifting right by 8 keeps its high byte.
			bk[0] = background.RGBColor_r0 >> 8;
			bk[1] = background.RGBColor_g1 >> 8;
			bk[2] = background.RGBColor_b2 >> 8;

		    for (
			    int i = 1, j = 0;
			    i < imgWidth;
			    i += 8)
		    {
				int alpha = png[i + 6];
			    // Each term is divided by 255 on its own. With alpha 128, sample 200 and
			    // background 0: 200*128/255 = 100, plus 0*127/255 = 0, giving 100.
			    rgb[j++] = (byte)(png[i + 4] * alpha / 255 + bk[2] * (255 - alpha) / 255);
			    rgb[j++] = (byte)(png[i + 2] * alpha / 255 + bk[1] * (255 - alpha) / 255);
			    rgb[j++] = (byte)(png[i + 0] * alpha / 255 + bk[0] * (255 - alpha) / 255);
		    }
		}

		/// <summary>
		/// Fills entries 1..7 of the array with the Adam7 pass sizes. xPixels is the pixel count of
		/// a pass row, Width is its byte count including the filter byte, and Height is its row
		/// count. Entry 0 is left untouched. For a 10x10 image, pass 1 is 2x2 pixels and pass 3 is
		/// 3x1.
		/// </summary>
		private void ComputePassSizes(ref PngPassInfo[] mPNG_ImageFormat, ref PngHeader oPNG_IHDR)
		{	PngHeader PNGImgInfo;
			PNGImgInfo = new PngHeader();

			PNGImgInfo.color_type	= oPNG_IHDR.color_type;
			PNGImgInfo.bit_depth	= oPNG_IHDR.bit_depth;

			#region PNG_IMAGE_VARIANT_SIZE
			// Only width and the copied colour type and bit depth feed GetRowByteCount, so one
			// scratch header is reused for all seven passes.
			PNGImgInfo.width		= (short)(oPNG_IHDR.width + 7) / 8;	
			mPNG_ImageFormat[1].Width = (short)GetRowByteCount(ref PNGImgInfo);
			mPNG_ImageFormat[1].Height  =  (short)((oPNG_IHDR.height + 7) / 8);
			mPNG_ImageFormat[1].xPixels = (short)PNGImgInfo.width;

			PNGImgInfo.width		= (short)(oPNG_IHDR.width + 3) / 8;	
			mPNG_ImageFormat[2].Width = (short)GetRowByteCount(ref PNGImgInfo);
			mPNG_ImageFormat[2].Height  =  mPNG_ImageFormat[1].Height;
			mPNG_ImageFormat[2].xPixels= (short)PNGImgInfo.width;

			PNGImgInfo.width		= (short)(oPNG_IHDR.width + 3) / 4;	
			mPNG_ImageFormat[3].Width = (short)GetRowByteCount(ref PNGImgInfo);
			mPNG_ImageFormat[3].Height  =  (short)((oPNG_IHDR.height + 3) / 8);
			mPNG_ImageFormat[3].xPixels = (short)PNGImgInfo.width;

			PNGImgInfo.width		= (short)(oPNG_IHDR.width + 1) / 4;	
			mPNG_ImageFormat[4].Width =(short)GetRowByteCount(ref PNGImgInfo);
			mPNG_ImageFormat[4].Height  =  (short)((oPNG_IHDR.height + 3) / 4);
			mPNG_ImageFormat[4].xPixels =(short)PNGImgInfo.width;

			PNGImgInfo.width		= (short)(oPNG_IHDR.width + 1) / 2;	
			mPNG_ImageFormat[5].Width = (short)GetRowByteCount(ref PNGImgInfo);
			mPNG_ImageFormat[5].Height  =  (short)((oPNG_IHDR.height + 1) / 4);
			mPNG_ImageFormat[5].xPixels = (short)PNGImgInfo.width;

			PNGImgInfo.width		= (short)(oPNG_IHDR.width / 2);	
			mPNG_ImageFormat[6].Width = (short)GetRowByteCount(ref PNGImgInfo);
			mPNG_ImageFormat[6].Height  =  (short)((oPNG_IHDR.height + 1) / 2);
			mPNG_ImageFormat[6].xPixels = (short)PNGImgInfo.width;

			PNGImgInfo.width		= (short)oPNG_IHDR.width;
			mPNG_ImageFormat[7].Width = (short)GetRowByteCount(ref PNGImgInfo);
			mPNG_ImageFormat[7].Height  =  (short)(oPNG_IHDR.height / 2);
			mPNG_ImageFormat[7].xPixels = (short)PNGImgInfo.width;
			#endregion
		}

		/// <summary>
		/// For depths up to 8 the sample is taken from its byte by bit shifts. At depth 4, pos 3
		/// gives offset 1 and bit 4; byte 0xAB shifts left to 0xB0 within the byte, then right by
		/// 4, giving 0x0B.
		/// </summary>
		private short ReadSample(byte[] map, byte bit_depth, int pos)
		{	
			if (bit_depth <= 8) {
				int offset = pos * bit_depth / 8;
				int bit = (pos * bit_depth % 8);
				byte result = map[offset];
				// result is a byte, so the left shift drops the bits of samples before this one.
				result <<= bit;
				result >>= 8 - bit_depth;
				return result;
			} else {
				int offset = pos * bit_depth / 8;
				int bit = (pos * bit_depth % 8);
				//	two bytes
				short result = ByteOrder.ReadInt16(map, offset, ByteOrder2.BigEndian);
				return result;
			}
		}

		/// <summary>
		/// Clears the bits of the target sample, then ORs the new value in. Depth 1 and 4 keep the
		/// neighbouring samples in the byte, depth 8 replaces the byte, and depth 16 stores the
		/// value big-endian. Any other depth leaves map unchanged.
		/// </summary>
		private void WriteSample(byte[] map, byte bit_depth, int pos, short value)
		{
			int offset = pos * bit_depth / 8;
			int bit = pos * bit_depth % 8;
			byte outVal = (byte)value;

			// Bit 0 is the most significant bit, so mask 127 clears the top bit and the value is
			// shifted left by 7 - bit.
			if (bit_depth == 1) {
				switch (bit) {
					case 0: map[offset] &= 127; break;
					case 1: map[offset] &= 191; break;
					case 2: map[offset] &= 223; break;
					case 3: map[offset] &= 239; break;
					case 4: map[offset] &= 247; break;
					case 5: map[offset] &= 251; break;
					case 6: map[offset] &= 253; break;
					case 7: map[offset] &= 254; break;
				}
				outVal = (byte)(outVal << (7 - bit));
				map[offset] |= outVal;
			} else if (bit_depth == 4) {
				// bit is 0 or 4 here. At 0 the high nibble is cleared and the value is shifted
				// left by 4; at 4 the low nibble is cleared and there is no shift.
				if (bit == 0) map[offset] &= 15;
				else map[offset] &= 240;				
				outVal <<= bit_depth - bit;
				map[offset] |= outVal;
			} else if (bit_depth == 8) {
				map[offset] = outVal;
			} else if (bit_depth == 16) {
				// The high byte goes first, at offset, as PNG stores samples big-endian.
				map[offset + 1] = (byte)value;
				map[offset] = (byte)(value >> 8 & 255);
			}
		}

		/// <summary>
		/// Returns the bytes of one row plus one filter byte. Gray 1-bit at width 10 gives (10+7)/8
		/// = 2, plus 1 = 3. RGB 8-bit at width 10 gives 30 + 1 = 31.
		/// </summary>
		private int GetRowByteCount(ref PngHeader oPNG_IHDR)
		{	int rsize = 0;
			switch (oPNG_IHDR.color_type) {
				case PngColorType.PNG_CT_GRAY:
					rsize = (oPNG_IHDR.width * oPNG_IHDR.bit_depth + 7) / 8;
							break;
				case PngColorType.PNG_CT_COLOR:
					// Colour and alpha cases do not round up to a whole byte, so they are exact
					// only where width times depth times channels is a multiple of 8, as at depths
					// 8 and 16.
					rsize = (oPNG_IHDR.width * oPNG_IHDR.bit_depth) * 3 / 8;
							break;
				case PngColorType.PNG_CT_PALETTE:
					rsize = (oPNG_IHDR.width * oPNG_IHDR.bit_depth + 7) / 8;  
							break;
				case PngColorType.PNG_CT_GRAY_ALPHA:
					rsize = oPNG_IHDR.width * oPNG_IHDR.bit_depth / 8 * 2;  
							break;
				case PngColorType.PNG_CT_COLOR_ALPHA:
					rsize = (oPNG_IHDR.width * oPNG_IHDR.bit_depth) * 4 / 8;  
							break;
			}
			// Every row starts with the PNG filter-type byte.
			rsize++;	//	extra byte for filter..

			return rsize;
		}

		/// <summary>
		/// width counts samples, not pixels; callers pass width times the channel count. Each short
		/// is written high byte first.
		/// </summary>
		private static void WriteSixteenBitRow(short[] source, int sourceStart, byte[] target, int targetStart, int width)
		{	for (int i = 0; i < width; i++)
			{
				target[targetStart++] = (byte)(source[sourceStart + i] >> 8 & 255);
				target[targetStart++] = (byte)(source[sourceStart + i] & 255);
			}
		}

		/// <summary>
		/// Writes filter byte 0 and then one row of samples. The layout follows the colour type and
		/// channel depth: 8-bit rows are copied as they are, and 16-bit rows are split into
		/// big-endian bytes. Combinations with no case get only the filter byte. The method always
		/// returns 0.
		/// </summary>
		private static int ExtractRow(EncoderState ihdr, byte[] row_buf, int row_buf_offset, int row, ImGearArrayRef mzRef)
		{	
			// Filter type 0 means the row is stored without prediction.
			row_buf[row_buf_offset++] = 0;

			// row_offset stays 0, so copies start at mzRef.Offset; only the 4-bit path is given
			// the row number.
			int row_offset = 0;

			switch (ihdr.color_type)
			{
				case PngColorType.PNG_CT_COLOR:
				{
					switch (ihdr.bits_per_channel)
					{
						case 8:
							Array.Copy((byte[])mzRef.Content, mzRef.Offset + row_offset, row_buf, row_buf_offset, ihdr.width * 3);
							break;
						case 16:
							WriteSixteenBitRow((short[])mzRef.Content, mzRef.Offset + row_offset, row_buf, row_buf_offset, ihdr.width * 3);
							break;
					}
					break;
				}
				case PngColorType.PNG_CT_GRAY:
				{
					switch (ihdr.bits_per_channel)
					{
						case 1:
							PredictorOps.CopyBitArray((int[])mzRef.Content, row_buf, row_buf_offset, (ihdr.width + 7) / 8);
							break;
						case 4:
							PredictorOps.CopyPackedRow((byte[])mzRef.Content, mzRef.Offset, row_buf, row_buf_offset, row, ihdr.width, false);
							break;
						case 8:
							Array.Copy((byte[])mzRef.Content, mzRef.Offset + row_offset, row_buf, row_buf_offset, ihdr.width);
							break;
						case 16:
							WriteSixteenBitRow((short[])mzRef.Content, mzRef.Offset + row_offset, row_buf, row_buf_offset, ihdr.width);
							break;
					}
					break;
				}
				case PngColorType.PNG_CT_PALETTE:
				{
					switch (ihdr.bits_per_channel)
					{
						case 1:
							PredictorOps.CopyBitArray((int[])mzRef.Content, row_buf, row_buf_offset, (ihdr.width + 7) / 8);
							break;
						case 4:
							PredictorOps.CopyPackedRow((byte[])mzRef.Content, mzRef.Offset, row_buf, row_buf_offset, row, ihdr.width, false);
							break;
						case 8:
							Array.Copy((byte[])mzRef.Content, mzRef.Offset + row_offset, row_buf, row_buf_offset, ihdr.width);
							break;
					}
					break;
				}
				case PngColorType.PNG_CT_GRAY_ALPHA:
				{
					switch (ihdr.bits_per_channel)
					{
						case 8:
							Array.Copy((byte[])mzRef.Content, mzRef.Offset + row_offset, row_buf, row_buf_offset, ihdr.width * 2);
							break;
						case 16:
							WriteSixteenBitRow((short[])mzRef.Content, mzRef.Offset + row_offset, row_buf, row_buf_offset, ihdr.width * 2);
							break;
					}
					break;
				}
				case PngColorType.PNG_CT_COLOR_ALPHA:
				{
					switch (ihdr.bits_per_channel)
					{
						case 8:
							Array.Copy((byte[])mzRef.Content, mzRef.Offset + row_offset, row_buf, row_buf_offset, ihdr.width * 4);
							break;
						case 16:
							WriteSixteenBitRow((short[])mzRef.Content, mzRef.Offset + row_offset, row_buf, row_buf_offset, ihdr.width * 4);
							break;
					}
					break;
				}
			}

			return 0;
		}

		/// <summary>
		/// Needs a conversion description from GetColorSpace and reports an unsupported-image error
		/// when there is none.
		/// </summary>
		public override void Save(ImGearRasterPage pPage, ChunkContext pArchive, int nArchivePageNumber, ImGearCompressions nCompression, ImGearSavingModes nSaveMode, ImGearSaveOptions Options, EncodeSettings UserData)
		{
			ImGearDIB dib = pPage.DIB;
			PngOptions pUD = (PngOptions)UserData;

			using (ConversionInfo ld = base.GetColorSpace(pPage, UserData, nCompression, Options)) {
				if (ld == null)
					ImGearException.ThrowError(ImGearErrorCodes.IG_ERROR_UNSUPPORTED_IMAGE, StringDecoderTwo.DecodeString(919233863), 14, (int)nCompression);

				EncoderState oPNG_IHDR = new EncoderState();
				ImGearRGBQuad[] Palette = null;

				// A direct logical format on a page with a transparency display colour takes a
				// private copy of the DIB palette; all other cases use the palette of the target
				// colour space.
				if (pPage.Transparency != null && pPage.Transparency.DisplayColor != null && ld.IsDirect && dib.Palette != null) {
					Palette = new ImGearRGBQuad[dib.Palette.GetLength(0)];
					Array.Copy(dib.Palette, 0, Palette, 0, dib.Palette.GetLength(0));
				} else {
					Palette = ld.ColorSpaceAttribs.Palette;
				}

				// Info runs only when WriteAllChunks returns 0, that is, when the chunk sizes it
				// adds up sum to zero.
				if (WriteAllChunks(pArchive, pPage, ref oPNG_IHDR, pUD, ld, dib, Palette) == 0) {
					Info(pArchive, pPage, ref oPNG_IHDR, pUD, ld, dib);
				}
			}
		}

		#region "ENCODING"

		/// <summary>
		/// Sets the header fields, builds the chunk list and writes the signature and chunks. It
		/// returns the sum of the AddChunk and SavegAMA results.
		/// </summary>
		private int WriteAllChunks(ChunkContext oArchive, ImGearPage oPage, ref EncoderState oPNG_IHDR, PngOptions UD, ConversionInfo oLogicalDIB, ImGearDIB oDIB, ImGearRGBQuad[] mPalette)
		{	byte[]	hdr		= new byte[13];
			byte[]	mpHYs = new byte[9];	   
			byte[]	ppal = new byte[256 * 3];

			byte[] png_sig = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10	};
			byte[] IHDR = ByteEncoding.StrToBytes(StringDecoderAlt.Decode(919233865));
			byte[] PLTE = ByteEncoding.StrToBytes(MessageStringCache.GetMessage(919233866));
			byte[] pHYs = ByteEncoding.StrToBytes(StringDecoderB.Decode(919233870));

			int	iSize	= 0,
				i;

			// A new list per save, so chunks from an earlier call are never written again.
			oPNG_IHDR.list = new ChunkCollection();

			oPNG_IHDR.width			= oDIB.Width;					
			oPNG_IHDR.height		= oDIB.Height;
			oPNG_IHDR.compression	= 0;		//	always 0
			oPNG_IHDR.filter		= 0;		//	always 0
			oPNG_IHDR.interlace		= false;	//	not interlaced

			switch (oLogicalDIB.ColorSpace.Value) {
				case ImGearColorSpaceIDs.IG_COLORSPACE_GRAY :
					oPNG_IHDR.color_type				= PngColorType.PNG_CT_GRAY;
					oPNG_IHDR.bits_per_channel			= oLogicalDIB.ChannelDepths[0];
					break;
				case ImGearColorSpaceIDs.IG_COLORSPACE_ALPHA_GRAY :
					oPNG_IHDR.color_type				= PngColorType.PNG_CT_GRAY_ALPHA;
					oPNG_IHDR.bits_per_channel			= oLogicalDIB.ChannelDepths[0];
					break;
				case ImGearColorSpaceIDs.IG_COLORSPACE_INDEXED :
					oPNG_IHDR.color_type				= PngColorType.PNG_CT_PALETTE;
					oPNG_IHDR.bits_per_channel			= oLogicalDIB.ChannelDepths[0];
					break;
				case ImGearColorSpaceIDs.IG_COLORSPACE_RGB :
					oPNG_IHDR.color_type				= PngColorType.PNG_CT_COLOR;
					oPNG_IHDR.bits_per_channel			= oLogicalDIB.ChannelDepths[0];
					break;
				case ImGearColorSpaceIDs.IG_COLORSPACE_ALPHA_RGB:
					oPNG_IHDR.color_type				= PngColorType.PNG_CT_COLOR_ALPHA;
					oPNG_IHDR.bits_per_channel			= oLogicalDIB.ChannelDepths[0];
					break;
				default	:
					// unsupported logical COLOR SPACE
					ImGearException.ThrowError(ImGearErrorCodes.IG_ERROR_UNSUPPORTED_IMAGE, TextResolver.GetString(919233858), 0, 0);
					break;
			}

			//	write chunk data.. width
			WriteInt32BigEndian(hdr, 0, oPNG_IHDR.width);
			WriteInt32BigEndian(hdr, 4, oPNG_IHDR.height);
			// The 13 IHDR bytes are width and height as big-endian Int32, then depth, colour type,
			// compression, filter and interlace, one byte each.
			hdr[8]	= (byte)oPNG_IHDR.bits_per_channel;
			hdr[9]	= (byte)oPNG_IHDR.color_type;
			hdr[10]	= (byte)oPNG_IHDR.compression;
			hdr[11]	= (byte)oPNG_IHDR.filter;
			hdr[12]	= (byte)(oPNG_IHDR.interlace ? 1 : 0);

			iSize += AddChunk(oPNG_IHDR.list, IHDR, hdr, hdr.GetLength(0));			

			// save PNG_CN_pHYs only if dpi known - bug#1791
			ImGearResolution resSrc;
			resSrc = oDIB.ImageResolution;
			int ResX;
			int ResY;
			int units;
			// With unknown units, only the aspect ratio is stored (unit byte 0), with Y fixed at
			// 10000. A resolution of 2/1 by 1/1 gives ResX 20000 and ResY 10000.
			if (resSrc.Units == ImGearResolutionUnits.IG_UNITS_UNKNOWN)
			{
				if (resSrc.XNumerator == 0 || resSrc.YNumerator == 0)
				{
					ResX = 0;
					ResY = 0;
				}
				else
				{
					double dblResX;
					double dblResY;
					dblResX = (double)resSrc.XNumerator / (double)resSrc.XDenominator;
					dblResY = (double)resSrc.YNumerator / (double)resSrc.YDenominator;
					ResX = (int)(10000 * dblResX / dblResY + 0.5);
					ResY = 10000;
				}

				units = 0;
			}
			else
			{
				// Known units are stored as points per metre (unit byte 1), rounded to the nearest
				// integer, so 11811.02/1 becomes 11811.
				resSrc.ConvertUnits(ImGearResolutionUnits.IG_UNITS_POINTS_PER_METER);

				ResX = (int)((double)resSrc.XNumerator / (double)resSrc.XDenominator + 0.5);
				ResY = (int)((double)resSrc.YNumerator / (double)resSrc.YDenominator + 0.5);
	
				units = 1;
			}

			// pHYs is left out whenever either value rounds to 0 or below.
			if (ResX > 0 && ResY > 0)
			{
				WriteInt32BigEndian(mpHYs, 0, ResX);
				WriteInt32BigEndian(mpHYs, 4, ResY);
				mpHYs[8] = (byte)units;

				iSize += AddChunk(oPNG_IHDR.list, pHYs, mpHYs, mpHYs.GetLength(0));		
			}

			if (oPNG_IHDR.color_type == PngColorType.PNG_CT_PALETTE) {
				// PLTE always holds 2^depth entries, so 4-bit gives 16 entries and 48 bytes. When
				// the palette has fewer colours, the remaining entries stay at the zeros of the
				// new array.
				int ncols = 1 << oPNG_IHDR.bits_per_channel; 
				int write_ncols = Math.Min(mPalette.Length, ncols);
				ppal.Initialize();
				for (i = 0; i < write_ncols; i++) {
					ppal[i * 3 + 0] = mPalette[i].Red;
					ppal[i * 3 + 1] = mPalette[i].Green;	
					ppal[i * 3 + 2] = mPalette[i].Blue;
				}

				iSize += AddChunk(oPNG_IHDR.list, PLTE, ppal, ncols * 3);
			}

			// The gamma chunk is queued after PLTE, and its result counts toward the returned
			// total.
			iSize += SavegAMA(ref oPNG_IHDR, UD, oPage, oLogicalDIB);

			// write header and chunk data
			oArchive.SetByteOrder(ByteOrder2.BigEndian);
			oArchive.Write(png_sig, 0, png_sig.GetLength(0));
			foreach(Chunk list in oPNG_IHDR.list)
				list.SavePNGChunk(oArchive);

			return iSize;
		}

		/// <summary>
		/// Writes the most significant byte first, so 300 becomes 0, 0, 1, 44.
		/// </summary>
		private static void WriteInt32BigEndian(byte[] barray, int offset, int i)
		{   int j;
			for (j = 0; j < 4; j++)
				barray[offset + j] = (byte)((i >> (3 - j) * 8) & 255);
		}

		#endregion "ENCODING"
	}

#pragma warning restore 1591
}
