/*
 * Builds the raster page for a TIFF page and moves decoded sample data into it. CreateRasterPage
 * picks a color space from the samples per pixel, the photometric interpretation and the extra
 * samples, using CreateColorSpace for the flag bits. It then sizes the page to one tile or to the
 * full image and attaches metadata, resolution, orientation, any ICC profile and the extra-channel
 * info. The Decode helpers undo horizontal prediction in a source buffer and scatter the samples
 * into one channel of a raster row of the DIB. ReverseFillOrderBits and PrepareBytesForWrite
 * adjust byte polarity and bit order on read and on write, and ConvertHsvToRgb converts a pixel in
 * place.
 */
using System;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.TIF;
using App.Strings;
using TiffJpegCodec;
using Formats2;
using FaxModes;
using Metadata;
using Utilities;

namespace App.Tiff
{
	#region Internal Classes
	internal partial class ExtraChannelReader : FormatHandlerBase
	{
		#region Public Methods
		public override ImGearRasterPage CreateRasterPage(FormatOptions pageformat)
		{
			TiffImageInfo pageproperty = (TiffImageInfo)pageformat;
			ImGearRasterPage page = null;
			// ID 1024 is the fallback that stays when no branch below replaces it, such as CFA at
			// a depth other than 16 bits with more than one color sample.
			ImGearColorSpace colorspace = new ImGearColorSpace((ImGearColorSpaceIDs)1024);
			// Extra samples are subtracted from SamplesPerPixel below, so 2 samples with 1 extra
			// count as a single color sample.
			int extraSampCount = pageproperty.ExtraSamplesInfo != null 
				               ? pageproperty.ExtraSamplesInfo.Length 
				               : 0;

			// A single 1-bit sample maps to ID 3 whatever the photometric interpretation is, and
			// its extra samples are not looked at here.
			if (pageproperty.SamplesPerPixel == 1 && pageproperty.BitsPerSample[0] == 1)
			{
				colorspace = new ImGearColorSpace((ImGearColorSpaceIDs)3);
			}
			else if (pageproperty.SamplesPerPixel - extraSampCount == 1)
			{
				// Gray deeper than 8 bits, and BlackIsZero or CFA at any depth, take base ID 2
				// plus extra-sample flags. Other single-sample cases, such as WhiteIsZero at 8
				// bits or less, fall to ID 3 without extras or ID 1027 with them.
				if ((pageproperty.PhotoInterp == ImGearPhotoInterpretations.WhiteIsZero 
					|| pageproperty.PhotoInterp == ImGearPhotoInterpretations.BlackIsZero) 
					&& pageproperty.BitsPerSample[0] > 8)
				{
					colorspace = CreateColorSpace((ImGearColorSpaceIDs)2, 
						pageproperty.ExtraSamplesInfo);
				}
				else if (pageproperty.PhotoInterp == ImGearPhotoInterpretations.BlackIsZero
					|| pageproperty.PhotoInterp == ImGearPhotoInterpretations.CFA)
				{
					colorspace = CreateColorSpace((ImGearColorSpaceIDs)2,
						pageproperty.ExtraSamplesInfo);
				}
				else if (extraSampCount == 0)
				{
					colorspace = new ImGearColorSpace((ImGearColorSpaceIDs)3);
				}
				else
				{
					colorspace = new ImGearColorSpace((ImGearColorSpaceIDs)1027);
				}
			}
			else
			{
				// LinearRaw, YCbCr and RGB take base ID 1 plus flags from CreateColorSpace. CieLAB
				// and Separated use a fixed pair of IDs, chosen only by whether any extra samples
				// exist.
				switch (pageproperty.PhotoInterp)
				{
					case ImGearPhotoInterpretations.LinearRaw:
					case ImGearPhotoInterpretations.YCbCr:
						colorspace = CreateColorSpace((ImGearColorSpaceIDs)1,
							pageproperty.ExtraSamplesInfo);
						break;
					case ImGearPhotoInterpretations.CieLAB:
						if (extraSampCount == 0)
						{
							colorspace = new ImGearColorSpace((ImGearColorSpaceIDs)6);
						}
						else
						{
							colorspace = new ImGearColorSpace((ImGearColorSpaceIDs)1030);
						}
						break;
					case ImGearPhotoInterpretations.Separated:
						if (extraSampCount == 0)
						{
							colorspace = new ImGearColorSpace((ImGearColorSpaceIDs)9);
						}
						else
						{
							colorspace = new ImGearColorSpace((ImGearColorSpaceIDs)1033);
						}
						break;
					case ImGearPhotoInterpretations.RGB:
						colorspace = CreateColorSpace((ImGearColorSpaceIDs)1, 
							pageproperty.ExtraSamplesInfo);
						break;
					case ImGearPhotoInterpretations.CFA:
						// Only 16-bit CFA gets a color space here; at other depths the initial ID
						// 1024 stays.
						if (pageproperty.BitsPerSample[0] == 16)
						{
							colorspace = new ImGearColorSpace((ImGearColorSpaceIDs)2);
							if (pageproperty.BitsPerSample.Length == 2)
							{
								// Trims the two-entry BitsPerSample to one entry on pageproperty
								// itself, so the change outlasts this call and the page is built
								// with a single depth.
								pageproperty.BitsPerSample = 
									(int[])ArrayHelper.ReDimArray(pageproperty.BitsPerSample, 1);
							}
							// More than two samples is rejected with error code 10 and the
							// photometric interpretation's number.
							if (pageproperty.SamplesPerPixel > 2)
							{
								ImGearException.ThrowError((ImGearErrorCodes)10,
									StringDecoderAlt.Decode(919233889),
									Convert.ToInt32(pageproperty.PhotoInterp));						
							}
						}
						break;
					default:
						ImGearException.ThrowError((ImGearErrorCodes)10,
							StringDecoderAlt.Decode(919233889),
							Convert.ToInt32(pageproperty.PhotoInterp));						
						break;
				}
			}

			// YCbCr is accepted only with JPEG or JPEG_2 compression, and this check runs after
			// the color space has been chosen.
			if (pageproperty.PhotoInterp == ImGearPhotoInterpretations.YCbCr &&
				pageproperty.Compression != ImGearTIFFCompression.JPEG &&
				pageproperty.Compression != ImGearTIFFCompression.JPEG_2)
			{
				ImGearException.ThrowError((ImGearErrorCodes)2, StringDecoderB.Decode(919233891));
			}

			// For 16-bit CFA or LinearRaw data in JPEG_2 compression, Tiled is cleared so the page
			// below is sized to the full Width by Height, not to one tile. It is then restored to
			// its previous value after the page is built.
			bool tempYcbcr = (pageproperty.PhotoInterp == ImGearPhotoInterpretations.CFA ||
				pageproperty.PhotoInterp == ImGearPhotoInterpretations.LinearRaw) &&
				pageproperty.BitsPerSample[0] == 16 &&
				pageproperty.Compression == ImGearTIFFCompression.JPEG_2;

			bool savedTiled = pageproperty.Tiled;
			if (tempYcbcr)
			{
				pageproperty.Tiled = false;
			}

			if (pageproperty.Tiled == true)
			{
				page = new ImGearRasterPage(pageproperty.TileWidth, pageproperty.TileHeight, colorspace,
					pageproperty.BitsPerSample, false);
			}
			else
			{
				page = new ImGearRasterPage(pageproperty.Width, pageproperty.Height, colorspace,
					pageproperty.BitsPerSample, false);
			}

			if (tempYcbcr == true)
			{
				pageproperty.Tiled = savedTiled;
			}

			page.Metadata.Child = (ImGearMetadataNode)pageproperty.GetMetadata();
			page.DIB.ImageResolution = pageproperty.Resolution;
			page.Orientation = new ImGearOrientation(pageproperty.Orientation);

			// The as-cast yields null when the tag node is not a leaf, and in that case no profile
			// is attached.
			ImGearMetadataLeaf metaLeaf = pageproperty.GetMetadata().Children.LookUp(
				(int)ImGearTIFTagIDs.TAG_ICCPROFILE) as ImGearMetadataLeaf;
			if (metaLeaf != null)
			{
				try
				{
					// A profile that fails to construct is reported as warning code 36, and the
					// page is still returned without one.
					page.ColorProfile = new ImGearColorProfile((byte[])metaLeaf.Data);
				}
				catch (Exception ex)
				{
					ImGearWarning.HandleWarning((ImGearErrorCodes)36, ex.Message);
				}
			}

			ImGearExtraChannelInfo[] channelInfo = null;
			if (pageproperty.PhotoshopExtraChannelsInfo != null)
			{
				// Photoshop channel data takes priority over the TIFF extra samples; the mode is
				// Alpha only when the first extra-sample value is 1.
				ChannelKind mode = (pageproperty.ExtraSamplesInfo != null &&
					pageproperty.ExtraSamplesInfo.Length > 0 &&
					pageproperty.ExtraSamplesInfo[0] == 1) ?
					ChannelKind.Alpha :
					ChannelKind.Traditional;

				channelInfo = DecodeExtraChannels(
					pageproperty.PhotoshopExtraChannelsInfo,
					pageproperty.PhotoshopExtraChannelsNames, mode);
			}
			else
			{
				// One extra sample is taken to be the alpha already in the color space. For
				// example, 3 extras with an alpha color space give 2 default channels, while 1
				// extra gives none and leaves channelInfo null.
				int sampls = extraSampCount;
				if (colorspace.ContainsAlpha) sampls--;

				if (sampls > 0)
				{
					channelInfo = CreateExtraChannelInfo(sampls);
				}
			}

			// Channel info is stored only on DIBs that derive from ImageSourceBase.
			if (page.DIB is ImageSourceBase)
			{
				page.DIB.ExtraChannelInfo = channelInfo;
			}

			return page;
		}

		/// <summary>
		/// Adds flags from the TIFF extra-sample values to the base ID: a first value of 1 adds
		/// 512, 2 adds 256 and anything else adds 1024, and a second entry also adds 1024. For
		/// example, base 1 with {2, 0} gives 1 | 256 | 1024 = 1281, while null or empty leaves the
		/// base unchanged.
		/// </summary>
		public static ImGearColorSpace CreateColorSpace(
			ImGearColorSpaceIDs aBaseColorSpace, short[] extraChannels)
		{
			ImGearColorSpaceIDs colorSpace = aBaseColorSpace;

			if (extraChannels != null && extraChannels.Length > 0)
			{
				if (extraChannels[0] == 1)
				{
					colorSpace = colorSpace | (ImGearColorSpaceIDs)512;
				}
				else if (extraChannels[0] == 2)
				{
					colorSpace = colorSpace | (ImGearColorSpaceIDs)256;
				}
				else
				{
					colorSpace = colorSpace | (ImGearColorSpaceIDs)1024;
				}

				if (extraChannels.Length > 1)
				{
					colorSpace = colorSpace | (ImGearColorSpaceIDs)1024;
				}
			}

			return new ImGearColorSpace(colorSpace);
		}
		#endregion

		#region Internal, protected and private methods
		#region internal static void DecodeHorizontalDiff16(TiffImageInfo aPageProp, ImGearDIB aDIB, short[] src, int offset, int size, int stride, ByteOrder2 byteOrder, int internalX)
		internal static void DecodeHorizontalDiff16(TiffImageInfo aPageProp, 
			ImGearDIB aDIB, short[] src, int offset, int size, int stride, 
			ByteOrder2 byteOrder, int internalX)
		{
			short[] dp;
			int d;
			int x, y, rowsize;

			// Undoes horizontal differencing in place as a running sum over
			// src[offset..offset+size), so {100, 5, -3} becomes {100, 105, 102}; the short cast
			// wraps sums at 16 bits.
			if (aPageProp.Predictor == PredictorMode.HORIZ_DIFF)
			{
				for (d = 1; d < size; d++)
				{
					src[offset + d] = (short)(src[offset + d] + src[offset + d - 1]);
				}
			}

			ImGearArrayRef raster = aDIB.GetRaster(stride);
			dp = (short[])raster.Content;
			// y is the write start (the raster offset plus the channel index internalX) and x the
			// step SamplesPerPixel, so the samples fill every x-th slot of the interleaved row.
			y = raster.Offset + internalX;
			x = aPageProp.SamplesPerPixel;
			rowsize = ((ImageSourceBase)aDIB).GetRasterCount();
			int maxDim = Math.Min(src.Length, offset + size);

			// Only 16-bit depth is handled; other depths go to error code 35.
			if (aPageProp.BitsPerSample[0] != 16)
			{
				ImGearException.ThrowError((ImGearErrorCodes)35, StringCache.GetString(919233893));
				return;
			}

			int col = 0;
			// Copying stops at GetRasterCount slots or at the end of the run, whichever comes
			// first.
			for (d = offset; col < rowsize && d < maxDim; d++)
			{
				dp[y + col] = src[d];
				col += x;
			}
		}
		#endregion

		#region internal static void DecodeHorizontalDiffBytes(TiffImageInfo aPageProp, ImGearDIB aDIB, byte[] src, int offset, int size, int stride, ByteOrder2 byteOrder, int internalX)
		/// <summary>
		/// Byte form of DecodeHorizontalDiff16 for 8, 4 and 1-bit samples, in which rowsize is the
		/// step and x the slot limit; other depths copy nothing.
		/// </summary>
		internal static void DecodeHorizontalDiffBytes(TiffImageInfo aPageProp, 
			ImGearDIB aDIB, byte[] src, int offset, int size, int stride, 
			ByteOrder2 byteOrder, int internalX)
		{
			byte[] dp;
			int x, y, d, maxDim;
			int rowsize;

			if (aPageProp.Predictor == PredictorMode.HORIZ_DIFF)
			{
				for (d = 1; d < size; d++)
				{
					// Byte sums wrap modulo 256, so 250 plus 10 gives 4.
					src[offset + d] = (byte)(src[offset + d] + src[offset + d - 1]);
				}
			}

			ImGearArrayRef r = aDIB.GetRaster(stride);
			dp = (byte[])r.Content;
			y = r.Offset + internalX;
			rowsize = aPageProp.SamplesPerPixel;
			x = ((ImageSourceBase)aDIB).GetRasterCount();
			maxDim = Math.Min(src.Length, offset + size);

			if (aPageProp.BitsPerSample[0] == 8)
			{
				int col = 0;
				for (d = offset; col < x && d < maxDim; d++)
				{
					dp[y + col] = src[d];
					col += rowsize;
				}
			}
			else if (aPageProp.BitsPerSample[0] == 4)
			{
				// Each source byte holds two 4-bit samples, high nibble first: 0xA3 writes 0x0A at
				// col and 0x03 one step later, and col then moves two steps.
				int col = 0;
				for (d = offset; col < x && d < maxDim; d++)
				{
					dp[y + col] = (byte)((src[d] >> 4) & 0x0F);
					dp[y + col + rowsize] = (byte)(src[d] & 0x0F);
					col += rowsize * 2;
				}
			}
			else if (aPageProp.BitsPerSample[0] == 1)
			{
				// Each byte expands into eight 0/1 samples, most significant bit first, one step
				// apart.
				int col = 0;
				for (d = offset; col < x && d < maxDim; d++)
				{
					byte PixelByte = src[d];
					for (int i = 7; i >= 0; i--)
					{
						byte PixelVal = (byte)((PixelByte >> i) & 0x01);
						// col grows eight times per source byte, so this inner guard keeps the
						// writes within the row count and within dp.
						if (col < x && d < maxDim && y + col < dp.Length)
						{
							dp[y + col] = PixelVal;
						}
						col += rowsize;
					}
				}
			}
		}
		#endregion

		#region internal static void DecodeHorizontalDiffStrip(TiffImageInfo aPageProp, ImGearDIB aDIB, byte[] src, int stride, ByteOrder2 byteOrder, int internalX)
		internal static void DecodeHorizontalDiffStrip(TiffImageInfo aPageProp, 
			ImGearDIB aDIB, byte[] src, int stride, ByteOrder2 byteOrder, int internalX)
		{
			// Treats the whole buffer as one run that starts at index 0.
			DecodeHorizontalDiffBytes(aPageProp, aDIB, src, 0, src.Length, stride, byteOrder, internalX);
		}
		#endregion

		#region internal static void ReverseFillOrderBits(TiffImageInfo aPageProp, byte[] src, int offset, int size)
		/// <summary>
		/// Works on src[offset..offset+size) for reading. WhiteIsZero data is first inverted by XOR
		/// with 0xFF, then FillOrder2 data is mapped byte by byte through BitReversal.XLATTable
		/// unless the page is flagged IsOldWang.
		/// </summary>
		internal static void ReverseFillOrderBits(TiffImageInfo aPageProp, 
			byte[] src, int offset, int size)
		{
			int i;

			if (aPageProp.PhotoInterp == ImGearPhotoInterpretations.WhiteIsZero)
			{
				for (i = 0; i < size; i++)
				{					 
					src[offset + i] = (byte)((byte)src[offset + i] ^ 0xFF);
				}
			}

			if (aPageProp.FillOrder == FillOrderKind.FillOrder2 &&
				!aPageProp.IsOldWang)
			{
				for (i = 0; i < size; i++)
				{
					src[offset + i] = BitReversal.XLATTable[src[offset + i]];
				}
			}
		}
		#endregion

		#region internal static void PrepareBytesForWrite(TiffImageInfo aPageProp, ImGearDIB aDIB, byte[] src, int stride, ByteOrder2 byteOrder)
		/// <summary>
		/// Write-side counterpart of ReverseFillOrderBits over the whole src array. Inversion
		/// follows InvertPixelsOnWrite rather than the photometric interpretation, and the
		/// FillOrder2 mapping makes no IsOldWang exception.
		/// </summary>
		internal static void PrepareBytesForWrite(TiffImageInfo aPageProp,
			ImGearDIB aDIB, byte[] src, int stride, ByteOrder2 byteOrder)
		{
			int i;
			
			if(aPageProp.InvertPixelsOnWrite)
			{
				for (i = 0; i < src.GetLength(0); i ++)
				{
					src[i] = (byte)((byte)src[i] ^ 0xFF);
				}
			}

			if (aPageProp.FillOrder == FillOrderKind.FillOrder2)
			{
				for(i = 0; i < src.Length; i++)
				{
					src[i] = BitReversal.XLATTable[src[i]];
				}					
			}
		}
		#endregion

		#region internal static void ConvertHsvToRgb(ImGearPixel pixel)
		internal static void ConvertHsvToRgb(ImGearPixel pixel)
		{
			int[] values = new int[3];
			int i;

			for (i = 0; i < 3; i++)
			{
				// Narrows each 16-bit component by multiplying by HighestValues[8], adding
				// MiddleValues[16] to round and dividing by HighestValues[16]; the byte cast keeps
				// the result in 0..255.
				values[i] = (byte)(((ushort)pixel[i] * MathUtil.HighestValues[8] 
					+ MathUtil.MiddleValues[16]) / MathUtil.HighestValues[16]);
			}

			double h = values[0];
			double s = values[1];
			double v = values[2];
			double r = 0d;
			double g = 0d;
			double b = 0d;

			// Hue is spread over 0..360 degrees, and saturation and value over 0..1.
			h = h * 360d / 255d;
			s /= 255d;
			v /= 255d;

			if (v == 0d)
			{
				r = g = b = 0d;
			}
			else if (s == 0d)
			{
				r = g = b = v;
			}
			else
			{
				// Finds the 60-degree sector and the position within it. For example, h = 128
				// gives 180.7 degrees, sector 3.01 and index 3, so r = p, g = q, b = v.
				double sector = h / 60d;
				int index = (int)sector;
				double fraction = sector - index;
				double p = v * (1d - s);
				double q = v * (1d - s * fraction);
				double t = v * (1d - s * (1d - fraction));

				switch (index)
				{
					case -1:
						r = v; g = p; b = q;
						break;
					case 0:
						r = v; g = t; b = p;
						break;
					case 1:
						r = q; g = v; b = p;
						break;
					case 2:
						r = p; g = v; b = t;
						break;
					case 3:
						r = p; g = q; b = v;
						break;
					case 4:
						r = t; g = p; b = v;
						break;
					case 5:
						r = v; g = p; b = q;
						break;
					// Hue 255 maps to exactly 360 degrees, which is sector 6 with fraction 0, the
					// same result as the start of sector 0.
					case 6:
						r = v; g = t; b = p;
						break;
					default:
						break;
				}
			}

			r *= 255d;
			g *= 255d;
			b *= 255d;
			// The int casts truncate, so 0.999 of full scale gives 254 rather than 255.
			values[0] = (int)r;
			values[1] = (int)g;
			values[2] = (int)b;

			for (i = 0; i < 3; i++)
			{
				// Widens back by multiplying by HighestValues[16], adding MiddleValues[8] to round
				// and dividing by HighestValues[8].
				pixel[i] = (short)((uint)(values[i] * (int)MathUtil.HighestValues[16] 
					+ (int)MathUtil.MiddleValues[8]) / MathUtil.HighestValues[8]);
			}
		}
		#endregion

		#region public static ImGearMetadataLeaf FindTagLeaf(ImGearMetadataTree tree, ImGearTIFTagIDs tag)
		public static ImGearMetadataLeaf FindTagLeaf(ImGearMetadataTree tree, 
			ImGearTIFTagIDs tag)
		{
			// The direct cast throws InvalidCastException when the child found is not a leaf,
			// unlike the as-cast in CreateRasterPage.
			return (ImGearMetadataLeaf)tree.Children.LookUp((int)tag);
		}
		#endregion

		#region public static ImGearExtraChannelInfo[] CreateExtraChannelInfo(int num)
		/// <summary>
		/// Builds num default mask channels, each with mode 0, color space ID 1, the 16-bit
		/// three-channel color (65535, 0, 0), opacity 50 and a name of a decoded prefix plus its
		/// 1-based index. A num of 0 gives an empty array.
		/// </summary>
		public static ImGearExtraChannelInfo[] CreateExtraChannelInfo(int num)
		{
			ImGearExtraChannelInfo[] channelInfo = new ImGearExtraChannelInfo[num];
			for (int i = 0; i < num; i++)
			{
				ImGearPixel pix = new ImGearPixel(3, 16);
				pix[0] = 65535;
				pix[1] = 0;
				pix[2] = 0;
				channelInfo[i] = new ImGearMaskColorChannelInfo(
					(ImGearMaskChannelModes)0, 
					new ImGearColorSpace((ImGearColorSpaceIDs)1), 
					pix);
				((ImGearMaskColorChannelInfo)channelInfo[i]).Opacity = 50;
				channelInfo[i].Name = StringDecoderTwo.DecodeString(919233888) + (i + 1);
			}
			return channelInfo;
		}
		#endregion
		#endregion
	}
	#endregion
}
