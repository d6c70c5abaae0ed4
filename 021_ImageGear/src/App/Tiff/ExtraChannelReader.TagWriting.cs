/*
 * Turns in-memory TIFF image settings into TIFF tag entries in a metadata tree, and packs
 * extra-channel descriptions into a binary table. CreateMetadataTree must set up the tree first,
 * because every tag method edits its child list. WriteTags writes the core layout, compression and
 * resolution tags from the instance's properties, then removes tags that do not fit the chosen
 * compression. WriteColorSpaceTags adds the palette and ICC profile from the conversion info.
 * BuildChannelTable is static and builds a 14-byte entry for each channel. ValidateImage checks an
 * image and its state against one fixed set of width, photometric, compression, depth and sample
 * rules.
 */
using System;
using System.Collections.Generic;
using ImageGear.Core;
using ImageGear.Formats;
using C_ = ImageGear.Formats.TIF;

namespace App.Tiff
{
	internal partial class ExtraChannelReader : Formats2.FormatHandlerBase
	{
		/// <summary>
		/// Contains relevant details common to both TIFF decoding and encoding.
		/// </summary>
		public partial class TiffImageInfo : Metadata.FormatOptions
		{
			#region Private methods

			/// <summary>
			/// The function packs the array of the <see
			/// cref="ImGearExtraChannelInfo">Extra channel
			/// information</see> of the specified profile into entries of
			/// 14 bytes, one for each channel.
			/// </summary>
			/// <param name="infos">
			/// The array of extra channel description objects of the specified
			/// profile.
			/// </param>
			/// <param name="alpha">
			/// true if alpha channel in the image saved.
			/// </param>
			public static byte[] BuildChannelTable(ImGearExtraChannelInfo[] infos, bool alpha)
			{
				// A null array counts as zero channels, so with no alpha the result is an empty
				// array.
				int
					extraChannelCount = infos == null ? 0 : infos.Length;
				// One entry per channel, plus one in front for alpha; for example, two infos with
				// alpha give 3 * 14 = 42 bytes, and the first info starts at byte 14.
				byte[] extraSamplesInfo = new byte[(extraChannelCount + (alpha ? 1 : 0)) * 14];

				// The alpha entry keeps vendor 0 and zero color bytes. It stores opacity 100 in
				// the low byte of the opacity field (offset 11) and channel type 1 at offset 12.
				if (alpha) {
					for (int index = 0; index < 14; index++)
						extraSamplesInfo[index] = 0;

					extraSamplesInfo[11] = 100;
					extraSamplesInfo[12] = 1;
				}

				// Entry layout: bytes 0-1 hold the big-endian vendor ID, bytes 2-9 the color data,
				// bytes 10-11 the big-endian opacity and byte 12 the channel type. Byte 13 is
				// never written, so it stays zero.
				for (int channelIndex = 0; channelIndex < extraChannelCount; 
					channelIndex++) {

					// Skips the alpha entry when there is one, so info i lands in entry i + 1.
					int
						channelTIFIndex = channelIndex +
							((alpha) ? 1 : 0);
					
					short
						vendorID = 0,
						opacity = 0;

					// 0xFF remains only for infos that are neither color nor spot channels.
					byte
						channelType = 0xFF;

					ImGearExtraChannelInfo
						extraInfo = infos[channelIndex];

					int
						topic = channelTIFIndex*14;

					if (extraInfo is ImGearColorChannelInfo) {
						ImGearColorChannelInfo
							colorInfo = ((ImGearColorChannelInfo)extraInfo);
						ImGearColorSpace 
							colorSpace = colorInfo.ColorSpace;

						// RGB and any color space not listed keep vendor ID 0.
						switch (colorSpace.Value)
						{
							case ImGearColorSpaceIDs.RGB:
								vendorID = 0;
								break;
							case ImGearColorSpaceIDs.Lab:
								vendorID = 7;
								break;
							case ImGearColorSpaceIDs.CMYK:
								vendorID = 2;
								break;
							default:
								break;
						}

						// Mask channels store 0 when masked and 1 in any other mode; plain color
						// channels store 2.
						if (extraInfo is ImGearMaskColorChannelInfo)
						{
							if (((ImGearMaskColorChannelInfo)extraInfo).Mode == 
								ImGearMaskChannelModes.Masked)
								channelType = 0x0;
							else
								channelType = 0x1;
						}
						else
							channelType = 0x2;

						ImGearPixel
							channelPixel  = colorInfo.GetColorValueCopy();

						// Lab values are rescaled. L maps 0..65535 onto 0..10000, so 65535 gives
						// 10000. For a and b, 0x7FFF is subtracted and only a positive remainder
						// is scaled by 100/255, so 0x80FE gives 255 and then 100. Anything at or
						// below 0x7FFF becomes 0.
						if (vendorID == 7) {
							// convert to tif 
							channelPixel[0] = (short)((ushort)channelPixel[0] * 10000 / 65535);
							for (int n = 1; n <= 2; n++)
							{
								channelPixel[n] = (short)((ushort)channelPixel[n] - 0x7FFF);
								if (channelPixel[n] > 0)
									channelPixel[n] = (short)
										((ushort)channelPixel[n] * 100 / 0xFF);
								else
									channelPixel[n] = 0 ;
							}
						}

						// Each pixel channel takes two big-endian bytes starting at offset 2, so
						// channel 1 lands in bytes 4 and 5.
						for (int channel = 0; channel < channelPixel.ChannelCount; channel ++){
							extraSamplesInfo[topic + channel*2 + 2] = (byte)(
								channelPixel[channel]>>8);
							extraSamplesInfo[topic + channel*2 + 3] = (byte)
								channelPixel[channel];
						}
						
						opacity = (short)colorInfo.Opacity;

					} else if (extraInfo is ImGearSpotChannelInfo) {
						ImGearSpotChannelInfo
							spotInfo = ((ImGearSpotChannelInfo)extraInfo);
						vendorID =(short)spotInfo.VendorID;

						// Spot channel types follow the same mask rule as color channels.
						if (extraInfo is ImGearMaskSpotChannelInfo)
						{
							if (((ImGearMaskSpotChannelInfo)extraInfo).Mode == 
								ImGearMaskChannelModes.Masked)
								channelType = 0x0;
							else
								channelType = 0x1;
						}
						else
							channelType = 0x2;

						long
							colorID = spotInfo.ColorID;
						byte i = 0;

						// Writes the low 48 bits of the color ID big-endian into bytes 2-7; i = 0
						// shifts by 40 and i = 5 shifts by 0.
						for (; i < 6; i++)
							extraSamplesInfo[topic + i + 2] =
								(byte)(colorID >>
									(8*(5-i)));

						opacity = (short)spotInfo.Opacity;
					} else {
						// An unknown channel kind gets zero color bytes, vendor 0 and opacity 0.
						for (int i = 0; i < 7; i++)
							extraSamplesInfo[topic + i + 2] = 0;
					}

					// These fields are written for every entry, whatever branch ran above.
					extraSamplesInfo[topic] = (byte)(vendorID >> 8 );
					extraSamplesInfo[topic + 1] = (byte)(vendorID);
					extraSamplesInfo[topic + 10] = (byte)(opacity >> 8);
					extraSamplesInfo[topic + 11] = (byte)(opacity);
					extraSamplesInfo[topic + 12] = (byte)(channelType);
				}
				return extraSamplesInfo;
			}

			private void ValidateImage(ImGearDIB image, TiffImageInfo state)
			{
				// Only three exact widths are accepted. The checks run in a fixed order, and each
				// failure passes its own position (0 to 4) to ThrowError.
				if (image.Width != 0x6C0 && image.Width != 0x800 &&
					image.Width != 0x9B2)
				{
					ImGearException.ThrowError(ImGearErrorCodes.ILLEGAL_FORMAT_DETAIL,
						TiffJpegCodec.TextResolver2.GetString(919233894), 0, 0);
					// Returning here stops the later checks from running for this image.
					return;
				}

				if (state.PhotoInterp !=
					C_.ImGearPhotoInterpretations.BLACK_IS_ZERO &&
					state.PhotoInterp !=
					C_.ImGearPhotoInterpretations.WHITE_IS_ZERO)
				{
					ImGearException.ThrowError(ImGearErrorCodes.ILLEGAL_FORMAT_DETAIL,
						App.Strings.StringDecoderTwo.DecodeString(919233890), 1, 0);
					return;
				}

				if (state.Compression != C_.ImGearTIFFCompression.GROUP_3)
				{
					ImGearException.ThrowError(ImGearErrorCodes.COMPRESSION_NOT_SUPPORTED,
						TiffJpegCodec.TextResolver.GetString(919233893), 2, 0);
					return;
				}

				if (image.ChannelDepths[0] != 1)
				{
					ImGearException.ThrowError(ImGearErrorCodes.ILLEGAL_FORMAT_DETAIL,
						App.Strings.StringDecoderTwo.DecodeString(919233917), 3, 0);
					return;
				}

				if (state.SamplesPerPixel != 1)
					ImGearException.ThrowError(ImGearErrorCodes.INVALID_PARAMETER,
						TiffJpegCodec.TextResolver.GetString(919233892), 4, 0);
			}

			#endregion


			#region Public methods

			/// <summary>
			/// Replaces any existing tree with an empty TIFF tree. SetTag and RemoveTag call
			/// GetMetadataTree, so they need this tree to be set first.
			/// </summary>
			public void CreateMetadataTree() // init
			{
				base.SetMetadataTree(new ImGearMetadataTree(ImGearMetadataFormats.TIFF, 
					20));
			}

			/// <summary>
			/// If no leaf exists for the tag, nothing changes.
			/// </summary>
			public void RemoveTag(ImGearTIFTagIDs tag)
			{
				ImGearMetadataLeaf
					leaf = FindLeaf(tag);
				if (leaf != null)
				{
					base.GetMetadataTree().Children.Remove(leaf);
				}
			}

			/// <summary>
			/// Removes the leaf found for the tag and appends a new one, so a replaced tag moves to
			/// the end of the child list.
			/// </summary>
			private void SetTag(ImGearTIFTagIDs tag, object data,
				ImGearNativeDataTypes nativeType)
			{
				ImGearMetadataLeaf
					leaf = FindLeaf(tag);
				if (leaf != null)
				{
					base.GetMetadataTree().Children.Remove(leaf);
				}

				base.GetMetadataTree().Children.Add
					(new ImGearMetadataLeaf(ImGearMetadataFormats.TIFF, 
						(int)tag, data, nativeType, true));
			}

			private void SetLeafTag(ImGearMetadataLeaf leaf)
			{
				// Rejects a leaf whose native type is not an ImGearNativeDataTypes value; the
				// message includes that value's runtime type name.
				if (!(leaf.NativeType is ImGearNativeDataTypes))
					ImGearException.ThrowError(ImGearErrorCodes.ILLEGAL_FILE_FORMAT, 
						TiffJpegCodec.MessageStringCache.GetMessage(919233917) +
						leaf.NativeType.GetType().ToString() +
						TiffJpegCodec.StringCache.GetString(919233896));

				this.SetTag((ImGearTIFTagIDs)leaf.Tag, leaf.Data,
					(ImGearNativeDataTypes)leaf.NativeType);
			}

			/// <summary>
			/// Tags are set in a fixed order. Later steps remove tags that do not fit the current
			/// compression, including ones left from earlier calls or from reading a file.
			/// </summary>
			public void WriteTags(Pages.ConversionInfo storage)
			{
				this.SetTag(ImGearTIFTagIDs.IMAGEWIDTH, Width,
					ImGearNativeDataTypes.LONG);
				this.SetTag(ImGearTIFTagIDs.IMAGELENGTH, Height,
					ImGearNativeDataTypes.LONG);
				this.SetTag(ImGearTIFTagIDs.SAMPLESPERPIXEL, (short)SamplesPerPixel,
					ImGearNativeDataTypes.SHORT);

				short[]
					bitsPerSample = new short[BitsPerSample.Length];
				for (int i = 0; i < BitsPerSample.Length; i++)
					bitsPerSample[i] = (short)BitsPerSample[i];
				this.SetTag(ImGearTIFTagIDs.BITSPERSAMPLE, bitsPerSample,
					ImGearNativeDataTypes.SHORT);

				// The extra-samples tag is written only when a table is present; an old one is not
				// removed when it is null.
				if (ExtraSamplesInfo != null)
					this.SetTag(ImGearTIFTagIDs.EXTRASAMPLES, ExtraSamplesInfo,
						ImGearNativeDataTypes.SHORT);

				this.SetTag(ImGearTIFTagIDs.PHOTOMETRICINTERPRETATION,
					(short)PhotoInterp, ImGearNativeDataTypes.SHORT);
				this.SetTag(ImGearTIFTagIDs.FILLORDER, (short)FillOrder,
					ImGearNativeDataTypes.SHORT);

				// Planar configuration is written only for images with more than one sample per
				// pixel.
				if (SamplesPerPixel > 1)
					this.SetTag(ImGearTIFTagIDs.PLANARCONFIGURATION,
						(short)PlanarConfig, ImGearNativeDataTypes.SHORT);

				this.SetTag(ImGearTIFTagIDs.COMPRESSION, (short)Compression,
					ImGearNativeDataTypes.SHORT);

				// Tiled and stripped layouts both take their offsets and byte counts from
				// StripOffsets and StripBytes.
				if (Tiled)
				{
					this.SetTag(ImGearTIFTagIDs.TILEOFFSETS, StripOffsets,
						ImGearNativeDataTypes.LONG);
					this.SetTag(ImGearTIFTagIDs.TILEBYTECOUNTS, StripBytes,
						ImGearNativeDataTypes.LONG);

					// Sizes above 65535 use LONG and smaller ones use SHORT. A value such as 40000
					// becomes a negative short but keeps the same 16 bits.
					if (TileWidth > 65535)
						this.SetTag(ImGearTIFTagIDs.TILEWIDTH, TileWidth,
							ImGearNativeDataTypes.LONG);
					else
						this.SetTag(ImGearTIFTagIDs.TILEWIDTH, (short)TileWidth,
							ImGearNativeDataTypes.SHORT);

					if (TileHeight > 65535)
						this.SetTag(ImGearTIFTagIDs.TILELENGTH, TileHeight,
							ImGearNativeDataTypes.LONG);
					else
						this.SetTag(ImGearTIFTagIDs.TILELENGTH, (short)TileHeight,
							ImGearNativeDataTypes.SHORT);
				}
				else
				{
					this.SetTag(ImGearTIFTagIDs.STRIPOFFSETS, StripOffsets,
						ImGearNativeDataTypes.LONG);
					this.SetTag(ImGearTIFTagIDs.STRIPBYTECOUNTS, StripBytes,
						ImGearNativeDataTypes.LONG);

					if (RowsPerStrip > 65535)
						this.SetTag(ImGearTIFTagIDs.ROWSPERSTRIP, RowsPerStrip,
							ImGearNativeDataTypes.LONG);
					else
						this.SetTag(ImGearTIFTagIDs.ROWSPERSTRIP, (short)RowsPerStrip,
							ImGearNativeDataTypes.SHORT);
				}

				this.SetTag(ImGearTIFTagIDs.ORIENTATION, (short)Orientation,
					ImGearNativeDataTypes.SHORT);

				C_.ImGearTIFFResolutionUnit
					resolutionUnit = ToTiffResolutionUnit(Resolution.Units);
				ImGearRationalInt
					xResDNV = new ImGearRationalInt(Resolution.XNumerator,
						Resolution.XDenominator),
						yResDNV = new ImGearRationalInt(Resolution.YNumerator,
						Resolution.YDenominator);
				this.SetTag(ImGearTIFTagIDs.RESOLUTIONUNIT, (short)resolutionUnit,
					ImGearNativeDataTypes.SHORT);
				this.SetTag(ImGearTIFTagIDs.XRESOLUTION, xResDNV,
					ImGearNativeDataTypes.RATIONAL);
				this.SetTag(ImGearTIFTagIDs.YRESOLUTION, yResDNV,
					ImGearNativeDataTypes.RATIONAL);

				// Any predictor tag is dropped unless the compression is LZW; the LZW branch below
				// sets it again.
				if (Compression != C_.ImGearTIFFCompression.LZW)
				{
					ImGearMetadataLeaf
						predictorLeaf = FindLeaf(ImGearTIFTagIDs.PREDICTOR);
					if (predictorLeaf != null)
						base.GetMetadataTree().Children.Remove(predictorLeaf);
				}

				if (Compression == C_.ImGearTIFFCompression.GROUP_3)
				{
					int
						t4Options = 0;
					// Bit 0 marks the two 2D Group 3 modes and 4 is added for SaveClassF; for
					// example, G32D with SaveClassF gives 5.
					if (Group34Type == Group34Mode.G32D ||
						Group34Type == Group34Mode.G32DP)
						t4Options = 1;
					if (SaveClassF)
						t4Options += 4;
					this.SetTag(ImGearTIFTagIDs.T4OPTIONS, t4Options,
						ImGearNativeDataTypes.LONG);
				}
				else if (Compression == C_.ImGearTIFFCompression.JPEG)
				{
					// Each table tag gets one zero per sample. Subsampling starts as [2, 1] before
					// it is normalized.
					int[]
						jpegTables = new int[SamplesPerPixel];
					Utilities.ArrayHelper.Fill(jpegTables, 0);
					short[]
						subSampling = new short[2];
					subSampling[0] = 2;
					subSampling[1] = 1;
					Utilities.ArrayHelper.Normalize(subSampling, (short)0);

					this.SetTag(ImGearTIFTagIDs.JPEGPROC, 1,
						ImGearNativeDataTypes.SSHORT);
					this.SetTag(ImGearTIFTagIDs.JPEGQTABLES, jpegTables,
						ImGearNativeDataTypes.LONG);
					this.SetTag(ImGearTIFTagIDs.JPEGDCTABLES, jpegTables,
						ImGearNativeDataTypes.LONG);
					this.SetTag(ImGearTIFTagIDs.JPEGACTABLES, jpegTables,
						ImGearNativeDataTypes.LONG);
					this.SetTag(ImGearTIFTagIDs.YCBCRSUBSAMPLING, subSampling,
						ImGearNativeDataTypes.SSHORT);
					this.SetTag(ImGearTIFTagIDs.JPEGIFOFFSET, 0,
						ImGearNativeDataTypes.LONG);
					this.SetTag(ImGearTIFTagIDs.JPEGIFBYTECOUNT, 0,
						ImGearNativeDataTypes.LONG);
				}
				else if (Compression == C_.ImGearTIFFCompression.JPEG_2)
				{
					// This compression removes every tag that the JPEG branch above would set.
					RemoveTag(ImGearTIFTagIDs.JPEGPROC);
					RemoveTag(ImGearTIFTagIDs.JPEGQTABLES);
					RemoveTag(ImGearTIFTagIDs.JPEGDCTABLES);
					RemoveTag(ImGearTIFTagIDs.JPEGACTABLES);
					RemoveTag(ImGearTIFTagIDs.YCBCRSUBSAMPLING);
					RemoveTag(ImGearTIFTagIDs.JPEGIFOFFSET);
					RemoveTag(ImGearTIFTagIDs.JPEGIFBYTECOUNT);
				}
				else if (Compression == C_.ImGearTIFFCompression.LZW)
				{
					this.SetTag(ImGearTIFTagIDs.PREDICTOR, (ushort)Predictor,
						ImGearNativeDataTypes.SHORT);
				}

				// White point and primary chromaticities are always removed, whatever the
				// compression.
				RemoveTag(ImGearTIFTagIDs.WHITEPOINT);
				RemoveTag(ImGearTIFTagIDs.PRIMARYCHROMATICITIES);
			}

			public void WriteColorSpaceTags(ImGearRasterPage
					colorspace, Pages.ConversionInfo storage)
			{
				// Only palette images get a color map, built from the palette in the conversion
				// info.
				if (PhotoInterp == C_.ImGearPhotoInterpretations.PALETTE)
				{
					ImGearRGBQuad
						[] rgbQuads = storage.ColorSpaceAttribs.Palette;
					int
						numEntries = rgbQuads.Length;
					short[] 
						cmap = new short[3 * numEntries];
					

					// The map holds all reds, then all greens, then all blues. Each 8-bit
					// component moves into the high byte, so 0xFF becomes 0xFF00.
					for (int i = 0; i < numEntries; i++)
					{
						//pack RGBQuad to Windows CCMAP format
						//(Red, Green, Blue arrays)
						cmap[i] =(short)((int)(rgbQuads[i].Red) << 8);
						cmap[i + numEntries] =(short)( (int)(rgbQuads[i].Green) << 8);
						cmap[i + 2*numEntries] =(short)((int)(rgbQuads[i].Blue) << 8);
					}
					this.SetTag(ImGearTIFTagIDs.COLORMAP, cmap,
						ImGearNativeDataTypes.SHORT);
				}

				// The old profile is always removed first, so an image without a profile does not
				// keep a stale one.
				RemoveTag(ImGearTIFTagIDs.ICCPROFILE);

				ImGearICCProfile
				 iccProfile = storage.ColorSpaceAttribs.Profile;

				if (iccProfile != null)
					this.SetTag(ImGearTIFTagIDs.ICCPROFILE,
						iccProfile.ProfileData,
						ImGearNativeDataTypes.UNDEFINED);
			}

			#endregion
		}
	}
}
