/*
 * Fills a TIFF write descriptor from a raster page, a requested compression and save options.
 * Configure sets, in one pass, the dimensions, fill order, fax mode or LZW predictor, photometric
 * interpretation, extra-sample and extra-channel tables, planar layout, strip or tile layout,
 * resolution and orientation. It finishes the strip count (including the planar multiplication)
 * before sizing StripOffsets and StripBytes. Two static helpers build the extra-channel name list
 * and pack such names into length-prefixed bytes.
 */
using System;

using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.TIF;

using FaxModes;
using Formats2;
using Metadata;
using Pages;
using TiffJpegCodec;

namespace App.Tiff
{
	internal partial class ExtraChannelReader : FormatHandlerBase
	{
		#region ExtraChannelReader.TiffImageInfo

		public partial class TiffImageInfo : FormatOptions
		{
			#region TiffImageInfo Methods

			/// <summary>
			/// The first switch tests the mapped TIFF code in this.Compression, while some branches
			/// also test the raw Compression argument, because one TIFF code can stand for several
			/// requested compressions.
			/// </summary>
			public void		Configure(ImGearRasterPage Image, ImGearCompressions Compression, TiffSaveOptions TIFFMetadata, ConversionInfo ConvInfo)
			{
				ImGearDIB			ImgDIB = Image.DIB;

				this.Width = ImgDIB.Width;
				this.Height = ImgDIB.Height;
				this.FillOrder = TIFFMetadata.FillOrder == ImGearFillOrder.LSB2MSB ? FillOrderKind.FillOrder1 : FillOrderKind.FillOrder2;
				this.Tiled = false;
				this.ConvInfo = ConvInfo;
				this.Compression = MapCompression(Compression, TIFFMetadata);

				SamplesPerPixel	= ConvInfo.ChannelDepths.Length;
				BitsPerSample	= ConvInfo.ChannelDepths;
				ImGearColorSpace CSpace = ConvInfo.ColorSpace;
				ImGearRGBQuad[] RGBQuads = ConvInfo.ColorSpaceAttribs.Palette;
				SaveClassF = TIFFMetadata.SaveClassF;

				switch(this.Compression)
				{
					case ImGearTIFFCompression.CCITT_1D:
						Group34Type	= Group34Mode.Huffman;
						break;
					case ImGearTIFFCompression.GROUP_3:
						// GROUP_3 covers both G3 variants, so only the raw argument tells 2D from
						// 1D. SaveClassF then picks the P form of either.
						if( Compression == ImGearCompressions.CCITT_G3_2D )
						{
							if( SaveClassF )
							{
								Group34Type = Group34Mode.G32DP;
							}
							else 
							{
								Group34Type = Group34Mode.G32D;
							}
						}
						else
						{
							if( SaveClassF )
							{
								Group34Type = Group34Mode.G3P;
							}
							else 
							{
								Group34Type = Group34Mode.G3;
							}
						}
						break;
					case ImGearTIFFCompression.GROUP_4:
						Group34Type = Group34Mode.G4;
						break;
					case ImGearTIFFCompression.LZW:
						// Horizontal differencing is used only when it is requested and the first
						// channel is 8-bit with a grayscale palette, or 16 bits or more. For
						// example, an 8-bit colour palette gets NONE.
						if( TIFFMetadata.SaveUsingDiffPredictor &&
							( ( BitsPerSample[0] == 8 && ColorPaletteHelper.IsGrayscale(RGBQuads) ) || BitsPerSample[0] >= 16 ) )
						{
							Predictor = PredictorMode.HORIZ_DIFF;
						}
						else
						{
							Predictor = PredictorMode.NONE;
						}
						break;
					default:
						break;
				}

				switch(CSpace.Value)
				{
					case ImGearColorSpaceIDs.RGB:
					case ImGearColorSpaceIDs.RGB | ImGearColorSpaceIDs.Alpha:
					case ImGearColorSpaceIDs.RGB | ImGearColorSpaceIDs.Premultiplied:
					case ImGearColorSpaceIDs.RGB | ImGearColorSpaceIDs.Alpha | ImGearColorSpaceIDs.Premultiplied:
						// JPEG output of RGB data is tagged YCbCr; other compressions keep RGB.
						if (Compression == ImGearCompressions.JPEG)
						{
							PhotoInterp	= ImGearPhotoInterpretations.YCBCR;
						}
						else 
						{
							PhotoInterp	= ImGearPhotoInterpretations.RGB;
						}
						break;
					case ImGearColorSpaceIDs.Gray:
					case ImGearColorSpaceIDs.Gray | ImGearColorSpaceIDs.Alpha:
					case ImGearColorSpaceIDs.Gray | ImGearColorSpaceIDs.Premultiplied:
					case ImGearColorSpaceIDs.Gray | ImGearColorSpaceIDs.Alpha | ImGearColorSpaceIDs.Premultiplied:
						PhotoInterp	= ImGearPhotoInterpretations.BLACK_IS_ZERO;
						break;
					case ImGearColorSpaceIDs.I:
						// An indexed image with a palette that is not a gray ramp is written as
						// PALETTE. A 1-bit gray ramp defaults to WHITE_IS_ZERO unless the metadata
						// asks for BLACK_IS_ZERO, and deeper ramps use BLACK_IS_ZERO.
						if( !ColorPaletteHelper.IsAscendingGray(RGBQuads) && !ColorPaletteHelper.IsDescendingGray(RGBQuads) )
						{
							PhotoInterp = ImGearPhotoInterpretations.PALETTE;
						}
						else
						{
							if( BitsPerSample[0] == 1 && TIFFMetadata.PhotoInterp != ImGearPhotoInterpretations.BLACK_IS_ZERO )
							{
								PhotoInterp = ImGearPhotoInterpretations.WHITE_IS_ZERO;
							}
							else
							{
								PhotoInterp = ImGearPhotoInterpretations.BLACK_IS_ZERO;
							}

							// When the ramp direction disagrees with the chosen interpretation,
							// pixels are inverted on write. For example, an 8-bit descending ramp
							// gets BLACK_IS_ZERO and is inverted.
							if( ( ColorPaletteHelper.IsAscendingGray(RGBQuads) && PhotoInterp == ImGearPhotoInterpretations.WHITE_IS_ZERO ) ||
								( ColorPaletteHelper.IsDescendingGray(RGBQuads) && PhotoInterp == ImGearPhotoInterpretations.BLACK_IS_ZERO ) )
							{
								InvertPixelsOnWrite = true;
							}
						}
						break;
					case ImGearColorSpaceIDs.CIELab:
					case ImGearColorSpaceIDs.CIELab | ImGearColorSpaceIDs.Premultiplied:
						PhotoInterp	= ImGearPhotoInterpretations.CIELAB;
						break;
					case ImGearColorSpaceIDs.CMYK:
					case ImGearColorSpaceIDs.CMYK | ImGearColorSpaceIDs.Premultiplied:
						PhotoInterp	= ImGearPhotoInterpretations.SEPARATED;
						break;
				}

				// Extra channels are the depths beyond the colour channels; RGB with four depths
				// gives 3 colour channels and 1 extra. Entry 0 is 1 only when premultiplied, and
				// every other entry stays 0.
				int		ExtraChannels = ConvInfo.ChannelDepths.Length - CSpace.ColorChannelCount;
				if( ExtraChannels > 0 )
				{
					ExtraSamplesInfo = new short[ExtraChannels];
					if( CSpace.IsPremultiplied )
					{
						ExtraSamplesInfo[0] = 1;
					}
					for(int i = 1; i < ExtraChannels; i++)
					{
						ExtraSamplesInfo[i] = 0;
					}
				}

				// The premultiplied flag lets both tables reserve a leading entry for the
				// premultiplied alpha.
				PhotoshopExtraChannelsInfo	= BuildChannelTable(ImgDIB.ExtraChannelInfo, CSpace.IsPremultiplied);
				PhotoshopExtraChannelsNames	= GetExtraChannelNames(ImgDIB.ExtraChannelInfo, CSpace.IsPremultiplied);

				// JPEG and single-sample images are always chunky.
				if( SamplesPerPixel > 1 && this.Compression != ImGearTIFFCompression.JPEG )
				{
					PlanarConfig = ( TIFFMetadata.SavePlanar ) ? PlanarConfig2.PLANAR : PlanarConfig2.CHUNKY;
				}
				else
				{
					PlanarConfig = PlanarConfig2.CHUNKY;
				}

				if( SaveClassF )
				{
					ValidateImage(ImgDIB, this);
				}

				// Strips/Tiles
				if( this.Width == 0 || this.Height == 0 ) 
				{
					// This throws before any strip arithmetic, which divides by values derived
					// from Height.
					ImGearException.ThrowError(ImGearErrorCodes.INVALID_IMAGE_DIMENSIONS, MessageStringCache.GetMessage(919233890), Width, Height);
				}

				int		NStrips = 1;

				if(this.Compression == ImGearTIFFCompression.JPEG)
				{
					// JPEG writes the whole image as one strip.
					RowsPerStrip = Height;
				}
				else if(TIFFMetadata.StripMode == ImGearStripModes.Tiles)
				{
					// Both tile modes count tiles as strips, with RowsPerStrip holding the tile
					// height.
					ComputeTileSize(TIFFMetadata, Width, Height, out TileWidth, out TileHeight);
					Tiled = true;
					NStrips = TIFFMetadata.TileVCount * TIFFMetadata.TileHCount;
					RowsPerStrip = TIFFMetadata.TileHeight;
				}
				else if(TIFFMetadata.StripMode == ImGearStripModes.TilesToMemory) 
				{
					ComputeTileSize(TIFFMetadata, Width, Height, out TileWidth, out TileHeight);
					Tiled = true;
					NStrips = TIFFMetadata.TileVCount * TIFFMetadata.TileHCount;
					RowsPerStrip = TIFFMetadata.TileHeight;
				}
				else if(TIFFMetadata.StripMode == ImGearStripModes.BestFit)
				{
					// For Height 100 and StripCount 8, NStrips is 8 and RowsPerStrip is 13. Only
					// JPEG_2 recounts, as ceil(100/13) = 8. Height 9 with StripCount 6 gives 2
					// rows per strip, which recounts to 5.
					NStrips = Math.Min(TIFFMetadata.StripCount, Height);
					RowsPerStrip = MathUtil.DivideCeiling(Height, NStrips);
					
					if(this.Compression == ImGearTIFFCompression.JPEG_2)
					{
						NStrips = Height / RowsPerStrip;
						if((Height % RowsPerStrip) != 0) 
						{
							NStrips++;
						}
					}
				}
				else
				{
					// The row size is the source's MemoryUsage, or else one bit per pixel rounded
					// up to bytes. For example, an 8192-byte buffer and width 1728 give 216 bytes
					// and 37 rows per strip, so Height 2200 needs 60 strips.
					int		StripSize;
					if(ImgDIB is ImageSourceBase) 
					{
						StripSize = ((ImageSourceBase)ImgDIB).MemoryUsage();
					}
					else
					{
						StripSize = MathUtil.DivideCeiling(ImgDIB.Width, 8);
					}
					RowsPerStrip = Math.Max(TIFFMetadata.StripBufferSize / StripSize, 1);
					RowsPerStrip = Math.Min(RowsPerStrip, Height);
					NStrips = MathUtil.DivideCeiling(Height, RowsPerStrip);
				}

				if( PlanarConfig == PlanarConfig2.PLANAR ) 
				{
					// In planar layout each sample plane gets its own full set of strips.
					NStrips *= SamplesPerPixel;
				}

				StripOffsets = new int[NStrips];
				StripBytes = new int[NStrips];

				// Add resolution
				Resolution = (ImGearResolution)ImgDIB.ImageResolution;
				AdjustImageResolution(ref Resolution);

				Orientation = ((ImGearPage)Image).Orientation.Value;
			}

			/// <summary>
			/// A null info array yields no names. With premultiplication a resource string is
			/// placed at index 0 and the names shift by one, so two infos give three entries.
			/// </summary>
			public static string[]	GetExtraChannelNames(ImGearExtraChannelInfo[] ExtraChannelInfo, bool Premultiplied)
			{
				int		N = ExtraChannelInfo == null ? 0 : ExtraChannelInfo.Length;
				string[]		Arr = new string[N + (Premultiplied ? 1 : 0)];
				if(Premultiplied)
				{
					Arr[0] = TextResolver.GetString(919233898);
				}
				for(int i = 0; i < N; i++)
				{
					Arr[i + (Premultiplied ? 1 : 0)] = ExtraChannelInfo[i].Name;
				}
				return Arr;
			}

			/// <summary>
			/// Each string becomes a length byte followed by the low byte of each character, and a
			/// null string becomes a single 0. A null array returns null. For example, {"ab", null}
			/// packs to 2, 'a', 'b', 0.
			/// </summary>
			public static byte[]	EncodeStrings(string[] ExtraChannelInfoStrs)
			{
				if(ExtraChannelInfoStrs == null)
				{
					return null;
				}
				int			TotalChars = 0;
				foreach(string Str in ExtraChannelInfoStrs)
				{
					TotalChars += Str == null ? 0 : Str.Length;
				}
				byte[]		Arr = new byte[TotalChars + ExtraChannelInfoStrs.Length];
				string[]	ChannelInfoStrs = ExtraChannelInfoStrs;
				int			N = ExtraChannelInfoStrs.Length;
				int			ArrCounter = 0;
				for(int i = 0; i < N; i++)
				{
					string	Str = ChannelInfoStrs[i];
					if(Str == null)
					{
						Arr[ArrCounter++] = 0;
					}
					else
					{
						Arr[ArrCounter++] = (byte)Str.Length;
						int		StrL = Str.Length;
						for(int j = 0; j < StrL; j++)
						{
							int		Ch = Str[j];
							Arr[ArrCounter++] = (byte)Ch;
						}
					}
				}
				return Arr;
			}

			#endregion
		}

		#endregion
	}
}
