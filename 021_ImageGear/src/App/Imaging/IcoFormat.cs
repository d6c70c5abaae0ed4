/*
 * Reads and writes icon files laid out as a 6-byte header, 16-byte directory entries, then for
 * each image a 40-byte info header, an optional palette, a block of color rows and a block of
 * 1-bit mask rows, both stored bottom row first. Reading goes through IsValidHeader,
 * ReadImageEntry (headers, palette, 16-bit masks into an IconImage), CreateRasterPage (sizes and
 * shapes a page from that IconImage) and ReadImage (unpacks rows into the page). Writing always
 * produces one image: SaveAsIcon calls WriteImage, which runs WriteHeaders and then
 * WritePixelData, so the pixel blocks start right after the palette. BuildMetadata copies header
 * fields into a tree under tags 100 to 109, and ApplyMetadata takes tags 106 to 109 back into the
 * info header when saving.
 */
using System.Collections;
using System.IO;
using System.Text;
using System.Resources;

namespace App.Imaging
{
	/// <summary>
	/// Keeps no per-file state of its own: each read or write builds a fresh IconImage, and only
	/// the base-class fields set in the constructor persist.
	/// </summary>
	internal class IcoFormat : Formats2.FormatHandlerBase
	{
		/// <summary>
		/// Size of one directory entry in bytes: four single bytes, two shorts and two uints (4 + 4
		/// + 8). It is also the stride between consecutive entries when locating a page's entry.
		/// </summary>
		private const int EntrySize = 16;

		public IcoFormat()
		{
			InitializeFormatInfo();
			InitializeParameters();
		}

		/// <summary>
		/// Offers four candidate formats that differ only in color space and the second argument
		/// (1, 4 and 8 under 1027, 8 under 257); these are the same values WriteHeaders later
		/// accepts as ChannelDepths[0]. The resulting ConversionInfo is returned unchanged.
		/// </summary>
		public override Pages.ConversionInfo Ⴍ(ImageGear.Core.ImGearRasterPage page, Metadata.EncodeSettings settings, ImageGear.Formats.ImGearCompressions compression, ImageGear.Formats.ImGearSaveOptions options, bool flag)
		{
			ArrayList formats = new ArrayList();

			formats.Add(new ႳႭႥ.Ⴍ((ImageGear.Core.ImGearColorSpaceIDs)1027, 1, 0, null));
			formats.Add(new ႳႭႥ.Ⴍ((ImageGear.Core.ImGearColorSpaceIDs)1027, 4, 0, null));
			formats.Add(new ႳႭႥ.Ⴍ((ImageGear.Core.ImGearColorSpaceIDs)1027, 8, 0, null));
			formats.Add(new ႳႭႥ.Ⴍ((ImageGear.Core.ImGearColorSpaceIDs)257, 8, 0, null));

			Pages.ConversionInfo info = ႳႭႥ.Ⴗ.ႷႠ(page, formats, options, flag);
			return info;
		}

		private void InitializeParameters()
		{
			// Registers a single boolean control parameter whose default is false.
			m_Parameters.ႨႷ(new ImageGear.Formats.ImGearControlParameter(App.Strings.StringDecoder.Decode(919233904), false));
		}

		private void InitializeFormatInfo()
		{
			m_ID = (ImageGear.Formats.ImGearFormats)26;
			m_Name = TiffJpegCodec.MessageStringCache.GetMessage(919233871);
			m_FullName = TiffJpegCodec.StringCache.GetString(919233870);
			m_DefaultExtension = TiffJpegCodec.StringDecoderB.Decode(919233907);
			m_MIMEType = TiffJpegCodec.TextResolver2.GetString(919233904);
		}

		/// <summary>
		/// Builds options from the parameter's current value on each call. CreateRasterPage and
		/// ReadImage each call this separately, so if the parameter changes between them, the
		/// page's channel layout and the decode path no longer match.
		/// </summary>
		public override Metadata.EncodeSettings CreateReadOptions()
		{
			IconReadOptions readOptions = new IconReadOptions();
			readOptions.ReadAsRGBA = (bool)m_Parameters.GetByName(App.Strings.StringDecoderTwo.DecodeString(919233865)).Value;
			return readOptions;
		}

		/// <summary>
		/// Returns the directory count from the header. When the guarded read is skipped, idCount
		/// keeps the 0 set by the IconImage constructor, so the result is 0.
		/// </summary>
		public override int CountImages(IO2.ChunkContext stream, Metadata.EncodeSettings settings)
		{
			stream.ႰႣ(ႳႤႠ.ByteOrder2.LittleEndian);
			stream.ႤႠ(0L, ႳႤႤ.SeekMode.Begin);

			IconImage idr = new IconImage();
			if ( stream.ႭႣ((long)EntrySize) )
			{
				idr.ReadHeader(stream);
			}
			return idr.idCount;
		}

		/// <summary>
		/// Saves exactly one image of the given kind; the info from ႤႳ is disposed when the using
		/// block ends.
		/// </summary>
		public void WriteImage(ImageGear.Core.ImGearRasterPage page, IO2.ChunkContext stream, ImageGear.Formats.ImGearCompressions compression, Metadata.EncodeSettings settings, IconKind kind, ImageGear.Formats.ImGearSaveOptions options)
		{
			stream.ႰႣ(ႳႤႠ.ByteOrder2.LittleEndian);

			ImageGear.Core.ImGearDIB dib = page.DIB;

			using ( Pages.ConversionInfo info = ႤႳ(page, settings, compression, options) )
			{
				// With no ConversionInfo there is nothing to size the headers or supply rows, so
				// an error is raised before anything is written.
				if ( info == null )
				{
					ImageGear.Core.ImGearException.ThrowError((ImageGear.Core.ImGearErrorCodes)21, App.Strings.StringDecoder.Decode(919233919), 19, (int)compression);
				}
				IconImage id = new IconImage();

				// The order matters: WritePixelData starts its color block at the position where
				// WriteHeaders stopped, right after the palette.
				WriteHeaders(page, stream, info, id, kind);
				this.WritePixelData(page, stream, info, id);
			}
		}

		/// <summary>
		/// Always writes the ICO kind, so cursor files are never produced through this path.
		/// </summary>
		public override void SaveAsIcon(ImageGear.Core.ImGearRasterPage page, IO2.ChunkContext stream, int pageIndex, ImageGear.Formats.ImGearCompressions compression, ImageGear.Formats.ImGearSavingModes savingMode, ImageGear.Formats.ImGearSaveOptions options, Metadata.EncodeSettings settings)
		{
			this.WriteImage(page, stream, compression, settings, IconKind.ICO, options);
		}

		/// <summary>
		/// Lets saved metadata override four info-header fields, which otherwise keep the zeros set
		/// in WriteHeaders. It only looks at child trees with Tag 1 and at leaves with Format 1
		/// that hold an int, which is the shape BuildMetadata produces when reading, so a loaded
		/// icon's resolution and color counts are kept when it is saved again.
		/// </summary>
		private void ApplyMetadata(IconImage image, ImageGear.Core.ImGearMetadataTree metadata)
		{
			if ( metadata != null )
			{
				for ( int i = 0; i < metadata.Children.Count; i++ )
				{
					ImageGear.Core.ImGearMetadataNode node = metadata.Children[i];

					// Tag 1 matches the bitmap subtree that BuildMetadata creates; the header
					// subtree (Tag 2) is ignored here.
					if ( node.Tag == 1 && node is ImageGear.Core.ImGearMetadataTree )
					{
						ImageGear.Core.ImGearMetadataTree tree = (ImageGear.Core.ImGearMetadataTree)node;
						foreach ( ImageGear.Core.ImGearMetadataNode child in tree.Children )
						{
							if ( child is ImageGear.Core.ImGearMetadataLeaf )
							{
								ImageGear.Core.ImGearMetadataLeaf leaf = (ImageGear.Core.ImGearMetadataLeaf)child;
								if ( leaf.Format == (ImageGear.Formats.ImGearMetadataFormats)1 && leaf.Data is int )
								{
									switch ( leaf.Tag )
									{
										// In this switch, continue moves on to the next child of
										// the foreach; leaves with tags outside 106 to 109 leave
										// the info header untouched.
										case 106: image.bmi.biXPelsPerMeter = (int)leaf.Data; continue;
										case 107: image.bmi.biYPelsPerMeter = (int)leaf.Data; continue;
										case 108: image.bmi.biClrUsed = (int)leaf.Data; continue;
										case 109: image.bmi.biClrImportant = (int)leaf.Data; continue;
										default: continue;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Packs each page row into icon layout and writes it. Color rows go into one block and
		/// mask rows into a second block that follows it. The page rows are visited bottom first,
		/// as the info header's positive height requires.
		/// </summary>
		private void WritePixelData(ImageGear.Core.ImGearRasterPage page, IO2.ChunkContext stream, Pages.ConversionInfo info, IconImage image)
		{
			int height = ((ImageGear.Core.ImGearPage)page).DIB.Height;
			int width = ((ImageGear.Core.ImGearPage)page).DIB.Width;
			int plane_count = info.ChannelDepths.Length;
			// The page holds one byte per channel per pixel, so a two-channel page gives 16 source
			// bits per pixel and a four-channel page gives 32.
			int bitsPerPixel = 8 * plane_count;
			int depth = info.ChannelDepths[0];
			int sourcebits = GetRowStride(width, bitsPerPixel);
			int rowbits = GetRowStride(width, 1);
			// For 32-bit output each pixel keeps four bytes; otherwise each pixel packs into depth
			// bits of the color row. Example: width 10 at depth 4 gives (40 + 31) & ~31 = 64 bits,
			// so 8 bytes per row.
			int outbits = GetRowStride(width, bitsPerPixel == 32 ? bitsPerPixel : depth);

			byte[] rows = new byte[sourcebits];
			byte[] rowa = new byte[rowbits];
			byte[] rowx = new byte[outbits];
			Utilities.ArrayHelper.ႭႣ(rowa, (byte)0);

			int pos_rows = (int)stream.ႳႭ();
			// The mask block begins after all height color rows. For a 16x16 image at depth 4,
			// that is 8 * 16 = 128 bytes past the first color row.
			int pos_alpha = pos_rows + outbits * height;

			for ( int y = 0; y < height; y++ )
			{
				// Row y of the output is page row height - 1 - y, so the first row written is the
				// bottom row of the image.
				ImageGear.Core.ImGearArrayRef scanline = info.GetRaster.Invoke(((ImageGear.Core.ImGearPage)page).DIB, height - 1 - y, info);
				for ( int i = 0; i < rows.Length; i++ )
				{
					rows[i] = ((byte[])scanline.Content)[scanline.Offset + i];
				}

				// Swaps bytes 0 and 2 of every pixel and keeps bytes 1 and 3, giving the reverse
				// channel order for the first three channels. In this branch rowa is never
				// written, so every mask row written stays all zero.
				if ( bitsPerPixel == 32 )
				{
					for ( int x = 0; x < width; x++ )
					{
						rowx[x * 4] = rows[x * 4 + 2];
						rowx[x * 4 + 1] = rows[x * 4 + 1];
						rowx[x * 4 + 2] = rows[x * 4];
						rowx[x * 4 + 3] = rows[x * 4 + 3];
					}
				}
				else
				{
					// Each source pixel here is two bytes: an index (rows[2x]) and a mask value
					// (rows[2x+1]). The index is packed depth bits at a time from the top of each
					// byte, and bit 0 of the mask value is packed one bit per pixel from bit 7
					// down.
					int pos_mask = 0;
					int pos_xp = 0;
					rowx[pos_xp] = 0;
					rowa[pos_mask] = 0;
					int shift_altbit = 7;
					int shift_xpbit = 8 - depth;
					byte mone = (byte)(255 << shift_altbit);
					byte mfour = (byte)(255 << shift_xpbit);

					for ( int x = 0; x < width; x++ )
					{
						// Example at depth 4, indices 3 then 10: the first pixel uses shift 4 and
						// mask 0xF0, giving 0x30. The second uses shift 0 and mask 0x0F, giving
						// 0x3A. The mask then shifts to zero and packing moves on to the next
						// byte.
						rowx[pos_xp] = (byte)(rowx[pos_xp] | rows[2 * x] << shift_xpbit & mfour);
						rowa[pos_mask] = (byte)(rowa[pos_mask] | rows[2 * x + 1] << shift_altbit & mone);
						mone >>= 1;
						shift_altbit--;
						if ( mone == 0 )
						{
							shift_altbit = 7;
							pos_mask++;
							mone = (byte)(255 << shift_altbit);
							// When the width fills the row exactly (a multiple of 32 pixels for
							// the mask), pos_mask already equals the row length after the last
							// pixel. This guard stops the clear from writing past the array.
							if ( pos_mask < rowbits )
							{
								rowa[pos_mask] = 0;
							}
						}

						// At depth 8 the mask 0xFF shifts straight to zero, so each pixel takes a
						// whole byte; at depth 1 the walk is the same single-bit walk as the mask.
						mfour >>= depth;
						shift_xpbit -= depth;
						if ( mfour == 0 )
						{
							shift_xpbit = 8 - depth;
							mfour = (byte)(255 << shift_xpbit);
							pos_xp++;
							if ( pos_xp < outbits )
							{
								rowx[pos_xp] = 0;
							}
						}
					}
				}

				// Color and mask rows alternate between two running offsets, each carried forward
				// after its own write, so each block stays contiguous even though rows are
				// interleaved in time.
				stream.ႤႠ((long)pos_rows, ႳႤႤ.SeekMode.Begin);
				stream.ႥႠ(rowx);
				pos_rows = (int)stream.ႳႭ();
				stream.ႤႠ((long)pos_alpha, ႳႤႤ.SeekMode.Begin);
				stream.ႥႠ(rowa);
				pos_alpha = (int)stream.ႳႭ();
			}
		}

		/// <summary>
		/// Writes the file header, the single directory entry, the 40-byte info header and the
		/// palette, in that order, leaving the stream ready for WritePixelData.
		/// </summary>
		private void WriteHeaders(ImageGear.Core.ImGearRasterPage page, IO2.ChunkContext stream, Pages.ConversionInfo info, IconImage image, IconKind kind)
		{
			stream.ႰႣ(ႳႤႠ.ByteOrder2.LittleEndian);

			int depth = info.ChannelDepths[0];
			int width = ((ImageGear.Core.ImGearPage)page).DIB.Width;
			int height = ((ImageGear.Core.ImGearPage)page).DIB.Height;
			ImageGear.Core.ImGearRGBQuad[] palette = info.ColorSpaceAttribs.Palette;

			// Only depths 1, 4 and 8 are accepted as the first channel's depth; a four-channel
			// 8-bit page passes and is written as 32 bits per pixel below.
			if ( depth != 1 && depth != 4 && depth != 8 )
			{
				ImageGear.Core.ImGearException.ThrowError((ImageGear.Core.ImGearErrorCodes)19, App.Strings.StringDecoderOne.DecodeString(919233864));
			}

			image.idReserved = 0;
			image.idType = (short)kind;
			image.idCount = 1;
			image.WriteHeader(stream);
			// The byte cast in WriteEntry keeps only the low 8 bits, so a width or height of 256
			// is stored as 0. Readers fall back to the info header when the value exceeds 255.
			image.Entry.bWidth = (char)width;
			image.Entry.bHeight = (char)height;
			// A 256-entry palette is stored as byte 0 in the entry, but the in-memory value stays
			// 256, so the palette loop at the end still runs.
			image.Entry.bColorCount = (char)(palette == null ? 0 : palette.Length);
			image.Entry.bResereved = '\0';
			image.Entry.wPlanes = 0;
			image.Entry.wBitCount = 0;
			// Total image bytes: 40 for the info header, 4 per palette entry, then the mask and
			// color blocks. For a 16x16 image at depth 4 with 16 colors: 40 + 64 + 4*16 + 8*16 =
			// 296.
			image.Entry.dwBytesInRes = (uint)(40 + 4 * image.Entry.bColorCount + GetRowStride(width, 1) * height + GetRowStride(width, info.ChannelDepths.Length == 4 ? 8 * info.ChannelDepths.Length : depth) * height);
			// 6 header bytes plus one 16-byte entry put the single image at offset 22.
			image.Entry.dwImageOffset = 22;
			image.WriteEntry(stream);
			// The last two entry fields are written separately because WriteEntry stops after
			// wBitCount.
			stream.ႥႰ(image.Entry.dwBytesInRes);
			stream.ႥႰ(image.Entry.dwImageOffset);
			image.bmi.biSize = 40;
			image.bmi.biWidth = width;
			// Height is doubled because the stored bitmap covers both the color rows and the mask
			// rows. The reader halves it again.
			image.bmi.biHeight = height * 2;
			image.bmi.biPlanes = 1;
			// Must match the bit count WritePixelData used for the color rows, or dwBytesInRes and
			// the actual block sizes disagree.
			image.bmi.biBitCount = (short)(info.ChannelDepths.Length == 4 ? 8 * info.ChannelDepths.Length : depth);
			image.bmi.biCompression = 0;
			image.bmi.biSizeImage = 0;
			image.bmi.biXPelsPerMeter = 0;
			image.bmi.biYPelsPerMeter = 0;
			image.bmi.biClrUsed = 0;
			image.bmi.biClrImportant = 0;
			// Runs after the defaults are set, so saved values for tags 106 to 109 win over the
			// zeros.
			ApplyMetadata(image, (ImageGear.Core.ImGearMetadataTree)((ImageGear.Core.ImGearPage)page).Metadata.Child);
			image.WriteInfoHeader(stream);

			// Palette entries are written as four bytes each: blue, green, red, reserved, matching
			// the order ReadImageEntry reads them back.
			if ( image.Entry.bColorCount > '\0' )
			{
				for ( int i = 0; i < palette.Length; i++ )
				{
					stream.ႰႭ(palette[i].Blue);
					stream.ႰႭ(palette[i].Green);
					stream.ႰႭ(palette[i].Red);
					stream.ႰႭ(palette[i].Reserved);
				}
			}
		}

		/// <summary>
		/// Mirrors the header and info-header fields into a tree: file-level fields under a Tag 2
		/// subtree (tags 3, 4) and bitmap fields under a Tag 1 subtree (tags 100 to 109).
		/// ApplyMetadata relies on tags 106 to 109 and on Format 1.
		/// </summary>
		private void BuildMetadata(IconImage image)
		{
			image.ႷႷ(new ImageGear.Core.ImGearMetadataTree((ImageGear.Formats.ImGearMetadataFormats)26, 26));
			ImageGear.Core.ImGearMetadataTree header = new ImageGear.Core.ImGearMetadataTree((ImageGear.Formats.ImGearMetadataFormats)26, 2);
			header.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)26, 3, image.idType, (ImageGear.Formats.ImGearNativeDataTypes)4, true));
			header.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)26, 4, image.idCount, (ImageGear.Formats.ImGearNativeDataTypes)4, true));
			ImageGear.Core.ImGearMetadataTree bitmap = new ImageGear.Core.ImGearMetadataTree((ImageGear.Formats.ImGearMetadataFormats)26, 1);
			bitmap.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)1, 100, image.bmi.biSize, (ImageGear.Formats.ImGearNativeDataTypes)6, true));
			bitmap.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)1, 101, image.bmi.biWidth, (ImageGear.Formats.ImGearNativeDataTypes)6, true));
			bitmap.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)1, 102, image.bmi.biHeight, (ImageGear.Formats.ImGearNativeDataTypes)6, true));
			bitmap.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)1, 103, image.bmi.biPlanes, (ImageGear.Formats.ImGearNativeDataTypes)4, true));
			bitmap.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)1, 104, image.bmi.biBitCount, (ImageGear.Formats.ImGearNativeDataTypes)4, true));
			bitmap.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)1, 105, image.bmi.biCompression, (ImageGear.Formats.ImGearNativeDataTypes)6, true));
			bitmap.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)1, 106, image.bmi.biXPelsPerMeter, (ImageGear.Formats.ImGearNativeDataTypes)6, true));
			bitmap.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)1, 107, image.bmi.biYPelsPerMeter, (ImageGear.Formats.ImGearNativeDataTypes)6, true));
			bitmap.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)1, 108, image.bmi.biClrUsed, (ImageGear.Formats.ImGearNativeDataTypes)6, false));
			bitmap.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)1, 109, image.bmi.biClrImportant, (ImageGear.Formats.ImGearNativeDataTypes)6, false));
			image.ႳႥ().Children.Add(header);
			image.ႳႥ().Children.Add(bitmap);
		}

		/// <summary>
		/// Builds a page index from the directory and attaches the file-level metadata to it.
		/// </summary>
		public override Metadata.Ⴜ CreatePageIndex(IO2.ChunkContext stream, bool readMetadata, Metadata.EncodeSettings settings)
		{
			IconPageIndex index = new IconPageIndex();
			index.ReadPageOffsets(stream);
			index.AddMetadata();
			return index;
		}

		/// <summary>
		/// Parses the headers for one page and stops at the first pixel row. It reads the file
		/// header, the entry for pageIndex, and the info header at that entry's image offset. It
		/// then reads either the palette or, for 16-bit bitfield images, three channel masks.
		/// Errors are raised for an out-of-range page, an unsupported bit count, sizes that
		/// overflow int, or a 4-color entry that is not 4-bit.
		/// </summary>
		public override Metadata.FormatOptions ReadImageEntry(IO2.ChunkContext stream, int pageIndex, bool readMetadata, Metadata.EncodeSettings settings)
		{
			stream.ႤႠ(0L, ႳႤႤ.SeekMode.Begin);
			stream.ႰႣ(ႳႤႠ.ByteOrder2.LittleEndian);

			IconImage image = new IconImage();
			image.ReadHeader(stream);
			// Pages are numbered from 0, so pageIndex must be below the directory count.
			if ( pageIndex >= image.idCount )
			{
				ImageGear.Core.ImGearException.ThrowError((ImageGear.Core.ImGearErrorCodes)16, App.Strings.StringDecoderThree.DecodeString(919233868));
				return image;
			}

			stream.ႳႭ();
			// Entries follow the 6-byte header back to back, so the entry for page 2 lies at 6 + 2
			// * 16 = 38 bytes from the start.
			int offset = pageIndex * EntrySize;
			stream.ႤႠ((long)offset, ႳႤႤ.SeekMode.Current);
			image.ReadEntry(stream);
			image.Entry.dwBytesInRes = (uint)stream.ႳႼ();
			image.Entry.dwImageOffset = (uint)stream.ႳႼ();
			stream.ႤႠ((long)image.Entry.dwImageOffset, ႳႤႤ.SeekMode.Begin);
			image.ReadInfoHeader(stream);

			short bitCount = image.bmi.biBitCount;
			// Only the bit counts handled by ReadImage and CreateRasterPage are let through.
			if ( bitCount != 1 && bitCount != 4 && bitCount != 8 && bitCount != 16 && bitCount != 24 && bitCount != 32 )
			{
				ImageGear.Core.ImGearException.ThrowError((ImageGear.Core.ImGearErrorCodes)10, App.Strings.StringDecoderAlt.Decode(919233871));
				return image;
			}

			// Entry bytes cannot exceed 255, so larger sizes come from the info header. Height is
			// halved because biHeight counts color and mask rows together.
			long pixelWidth = image.bmi.biWidth > 255 ? image.bmi.biWidth : (long)image.Entry.bWidth;
			long pixelHeight = image.bmi.biHeight / 2 > 255 ? image.bmi.biHeight / 2 : (long)image.Entry.bHeight;
			long colorRowBytes = ((pixelWidth * bitCount + 31) & ~31L) >> 3;
			long maskRowBytes = ((pixelWidth + 31) & ~31L) >> 3;
			// Uses long arithmetic so the checks themselves cannot overflow. pixelWidth * 32 + 31
			// bounds the int product inside GetRowStride for any bit count up to 32. The second
			// check bounds the total row data. Example: width 100 at 8 bits gives 100 + 16 = 116
			// bytes per row pair.
			if ( pixelWidth * 32 + 31 > int.MaxValue || (colorRowBytes + maskRowBytes) * pixelHeight > int.MaxValue )
			{
				ImageGear.Core.ImGearException.ThrowError((ImageGear.Core.ImGearErrorCodes)10, App.Strings.StringDecoderAlt.Decode(919233871));
				return image;
			}

			if ( readMetadata )
			{
				BuildMetadata(image);
			}

			// A color count of 4 is taken to mean a full 4-bit palette and is widened to 16; with
			// any other bit count it is rejected.
			if ( image.Entry.bColorCount == 4 )
			{
				if ( image.bmi.biBitCount != 4 )
				{
					ImageGear.Core.ImGearException.ThrowError((ImageGear.Core.ImGearErrorCodes)10, App.Strings.StringDecoderAlt.Decode(919233871));
				}
				else
				{
					image.Entry.bColorCount = '\u0010';
				}
			}

			// When the entry gives a color count, the palette has that many entries and the method
			// returns. The 16-bit mask block further down is reached only when bColorCount is 0.
			if ( image.Entry.bColorCount != 0 )
			{
				if ( image.bmi.biBitCount <= 8 )
				{
					image.ႷႨ(new ImageGear.Core.ImGearRGBQuad[(int)image.Entry.bColorCount]);
					for ( int i = 0; i < image.Entry.bColorCount; i++ )
					{
						image.ႳႼ()[i].Blue = stream.ႤႭ();
						image.ႳႼ()[i].Green = stream.ႤႭ();
						image.ႳႼ()[i].Red = stream.ႤႭ();
						image.ႳႼ()[i].Reserved = stream.ႤႭ();
					}
				}
				return image;
			}

			// Images above 8 bits with no biClrUsed have no palette to read.
			if ( image.bmi.biBitCount > 8 && image.bmi.biClrUsed <= 0 )
			{
				return image;
			}

			int colorCount;
			// A biClrUsed between 1 and 256 sets the palette length; otherwise the length is
			// derived from the bit count by the helper.
			if ( image.bmi.biClrUsed > 0 && image.bmi.biClrUsed <= 256 )
			{
				colorCount = image.bmi.biClrUsed;
			}
			else
			{
				colorCount = ႳႳႳ.ColorPaletteHelper.ႥႳ((int)image.bmi.biBitCount);
			}

			image.ႷႨ(new ImageGear.Core.ImGearRGBQuad[colorCount]);
			for ( int i = 0; i < colorCount; i++ )
			{
				image.ႳႼ()[i].Blue = stream.ႤႭ();
				image.ႳႼ()[i].Green = stream.ႤႭ();
				image.ႳႼ()[i].Red = stream.ႤႭ();
				image.ႳႼ()[i].Reserved = stream.ႤႭ();
			}

			// A 1-bit palette is cut or padded to two entries; a missing second entry stays all
			// zero. If both entries have equal RGB, the image would be one flat color, so the pair
			// is replaced with black and white.
			if ( image.bmi.biBitCount == 1 )
			{
				ImageGear.Core.ImGearRGBQuad[] pal = new ImageGear.Core.ImGearRGBQuad[2];
				System.Array.Copy(image.ႳႼ(), pal, System.Math.Min(2, image.ႳႼ().Length));
				image.ႷႨ(pal);
				if ( image.ႳႼ()[0].Red == image.ႳႼ()[1].Red
					&& image.ႳႼ()[0].Green == image.ႳႼ()[1].Green
					&& image.ႳႼ()[0].Blue == image.ႳႼ()[1].Blue )
				{
					image.ႳႼ()[0].Red = image.ႳႼ()[0].Green = image.ႳႼ()[0].Blue = 0;
					image.ႳႼ()[1].Red = image.ႳႼ()[1].Green = image.ႳႼ()[1].Blue = 255;
				}
			}

			// With compression 3 (bitfields), three channel masks follow the info header.
			if ( image.bmi.biBitCount == 16 && image.bmi.biCompression == 3 )
			{
				image.red_mask = (uint)stream.ႳႼ();
				image.green_mask = (uint)stream.ႳႼ();
				image.blue_mask = (uint)stream.ႳႼ();
				// Overlapping masks cannot describe separate channels, so the 5-6-5 layout
				// (0xF800, 0x07E0, 0x001F) is used instead.
				if ( (image.red_mask & image.green_mask) != 0u
					|| (image.red_mask & image.blue_mask) != 0u
					|| (image.green_mask & image.blue_mask) != 0u )
				{
					image.red_mask = 63488u;
					image.green_mask = 2016u;
					image.blue_mask = 31u;
				}
			}

			return image;
		}

		/// <summary>
		/// Returns true at once if the entry has nonzero width and height. Otherwise it reads the
		/// remaining entry fields, takes width and height from the image's info header, and
		/// requires both to be positive. It is called only from IsValidHeader, right after
		/// ReadEntry, where the next fields are dwBytesInRes and dwImageOffset. On the fallback
		/// path the stream is left inside the info header.
		/// </summary>
		private bool HasValidDimensions(IO2.ChunkContext stream, IconImage image)
		{
			if ( image.Entry.bHeight > '\0' && image.Entry.bWidth > '\0' )
			{
				return true;
			}

			stream.ႰႣ(ႳႤႠ.ByteOrder2.LittleEndian);
			image.Entry.dwBytesInRes = (uint)stream.ႳႼ();
			image.Entry.dwImageOffset = (uint)stream.ႳႼ();
			stream.ႤႠ((long)image.Entry.dwImageOffset, ႳႤႤ.SeekMode.Begin);
			image.bmi.biSize = stream.ႳႼ();
			image.bmi.biWidth = stream.ႳႼ();
			image.bmi.biHeight = stream.ႳႼ();
			return image.bmi.biWidth > 0 && image.bmi.biHeight > 0;
		}

		/// <summary>
		/// Checks the header and the first entry only: reserved must be 0, the type must equal
		/// kind, there must be at least one image, and the dimensions must be nonzero either in the
		/// entry or in the info header.
		/// </summary>
		public bool IsValidHeader(IO2.ChunkContext stream, IconKind kind)
		{
			bool result = false;
			stream.ႰႣ(ႳႤႠ.ByteOrder2.LittleEndian);
			stream.ႤႠ(0L, ႳႤႤ.SeekMode.Begin);

			if ( stream.ႭႣ((long)EntrySize) )
			{
				IconImage image = new IconImage();
				image.ReadHeader(stream);
				image.ReadEntry(stream);

				if ( image.idReserved == 0
					&& image.idType == (short)kind
					&& image.idCount > 0
					&& HasValidDimensions(stream, image) )
				{
					char colors = image.Entry.bColorCount;
					// Only color counts 0, 2, 4, 8, 16 and 255 pass; any other value, including 1
					// or 3, rejects the stream.
					if ( (colors == 0 || colors == 2 || colors == 8 || colors == 4 || colors == 16 || colors == 255)
						&& image.Entry.bResereved == 0 )
					{
						result = true;
					}
				}
			}
			return result;
		}

		public override bool IsIconStream(IO2.ChunkContext stream)
		{
			return IsValidHeader(stream, IconKind.ICO);
		}

		/// <summary>
		/// Rounds a row's bit length up to a multiple of 32 and converts it to bytes. Example:
		/// width 10 at 1 bit gives (10 + 31) &amp; ~31 = 32 bits, so 4 bytes.
		/// </summary>
		private static int GetRowStride(int width, int bitsPerPixel)
		{
			return (width * bitsPerPixel + 31 & ~31) >> 3;
		}

		/// <summary>
		/// Extracts the masked channel, shifts it down to bit 0, and scales it to 0 to 255. Example
		/// with mask 0x7C00 and a 5-bit value of 16: 16 * 255 / 31 = 131.
		/// </summary>
		private static byte ScaleMasked(int pixel, uint mask)
		{
			// Without this guard the shift loop would never end, because a zero mask never has bit
			// 0 set.
			if ( mask == 0u )
			{
				return 0;
			}
			uint v = (uint)pixel & mask;
			while ( (mask & 1u) == 0u )
			{
				mask >>= 1;
				v >>= 1;
			}
			return (byte)(v * 255u / mask);
		}

		/// <summary>
		/// Moves both bit cursors forward by one pixel, the same way the inline loop in
		/// WritePixelData does. The mask cursor steps one bit and moves to the next byte after bit
		/// 0. The color cursor steps depth bits and moves to the next byte once its mask shifts to
		/// zero.
		/// </summary>
		private void AdvanceMasks(int depth, ref byte alphaMask, ref int alphaShift, ref int alphaPos, ref byte colorMask, ref int colorShift, ref int colorPos)
		{
			alphaMask = (byte)(alphaMask >> 1);
			alphaShift = alphaShift - 1;
			if ( alphaMask == 0 )
			{
				alphaShift = 7;
				alphaPos = alphaPos + 1;
				alphaMask = (byte)(255 << alphaShift);
			}

			colorMask = (byte)(colorMask >> depth);
			colorShift = colorShift - depth;
			if ( colorMask == 0 )
			{
				colorShift = 8 - depth;
				colorMask = (byte)(255 << colorShift);
				colorPos = colorPos + 1;
			}
		}

		/// <summary>
		/// Fills the page from the color and mask blocks. The first row read goes into page row
		/// height - 1, because the file stores rows bottom first. options must be the IconImage
		/// that ReadImageEntry returned, and the stream must still sit where that method stopped.
		/// </summary>
		public override void ReadImage(ImageGear.Core.ImGearRasterPage page, IO2.ChunkContext stream, Metadata.FormatOptions options)
		{
			IconImage id = (IconImage)options;
			ImageGear.Core.ImGearDIB dib = ((ImageGear.Core.ImGearPage)page).DIB;

			int height = dib.Height;
			int width = dib.Width;
			int plane_count = dib.ChannelCount;
			int depth = id.bmi.biBitCount;
			// For 24-bit images the page has four channels (see CreateRasterPage) but each source
			// pixel has only three bytes. With width 2, the source bytes are 0 to 5.
			int pixelbytes = id.bmi.biBitCount == 24 ? plane_count - 1 : plane_count;

			IconReadOptions copt = (IconReadOptions)CreateReadOptions();

			int colbits = GetRowStride(width, 1);
			int rowbits = GetRowStride(width, depth);
			byte[] rowa = new byte[colbits];
			byte[] rows = new byte[rowbits];
			int pos_rows = (int)stream.ႳႭ();
			// The mask block starts right after all height color rows, mirroring the layout
			// WritePixelData produces.
			int pos_alpha = pos_rows + rowbits * height;

			// Bit cursors are reset for each row, because every row is padded to a 4-byte
			// boundary.
			for ( int y = height - 1; y >= 0; y-- )
			{
				int shift_alphabit = 7;
				byte mone = (byte)(255 << shift_alphabit);
				int pos_mask = 0;
				int pos_data = 0;
				int shift_xpbitsperpixel = 8 - depth;
				byte readmask = (byte)(255 << shift_xpbitsperpixel);

				ImageGear.Core.ImGearArrayRef scanline = dib.GetRaster(y);
				byte[] data = (byte[])scanline.Content;

				stream.ႤႠ((long)pos_rows, ႳႤႤ.SeekMode.Begin);
				rows = stream.ႰႠ(rowbits);
				pos_rows = (int)stream.ႳႭ();
				stream.ႤႠ((long)pos_alpha, ႳႤႤ.SeekMode.Begin);
				rowa = stream.ႰႠ(colbits);
				pos_alpha = (int)stream.ႳႭ();

				// Must use the same condition as CreateRasterPage, which decides whether the page
				// has four 8-bit channels or two index-depth channels.
				if ( depth > 8 || copt.ReadAsRGBA )
				{
					for ( int x = 0; x < width; x++ )
					{
						// 32-bit pixels carry their own alpha, so the mask row is not consulted
						// and the cursors are not advanced.
						if ( id.bmi.biBitCount > 24 )
						{
							data[scanline.Offset + x * plane_count] = rows[x * pixelbytes + 2];
							data[scanline.Offset + x * plane_count + 1] = rows[x * pixelbytes + 1];
							data[scanline.Offset + x * plane_count + 2] = rows[x * pixelbytes];
							data[scanline.Offset + x * plane_count + 3] = rows[x * pixelbytes + 3];
						}
						else
						{
							if ( id.bmi.biBitCount == 24 )
							{
								data[scanline.Offset + x * plane_count] = rows[x * pixelbytes + 2];
								data[scanline.Offset + x * plane_count + 1] = rows[x * pixelbytes + 1];
								data[scanline.Offset + x * plane_count + 2] = rows[x * pixelbytes];
								// The page's fourth channel is 1 bit deep here, so alpha is 1
								// where the mask bit is 0 and 0 where it is 1.
								data[scanline.Offset + x * plane_count + 3] = (byte)(1 - ((rowa[pos_mask] & mone) >> shift_alphabit));
							}
							else if ( id.bmi.biBitCount == 16 )
							{
								int pixel = rows[x * 2] | rows[x * 2 + 1] << 8;
								// When no masks were read, 5-5-5 defaults are used (0x7C00,
								// 0x03E0, 0x001F).
								uint rmask = id.red_mask != 0u ? id.red_mask : 31744u;
								uint gmask = id.green_mask != 0u ? id.green_mask : 992u;
								uint bmask = id.blue_mask != 0u ? id.blue_mask : 31u;
								data[scanline.Offset + x * plane_count] = ScaleMasked(pixel, rmask);
								data[scanline.Offset + x * plane_count + 1] = ScaleMasked(pixel, gmask);
								data[scanline.Offset + x * plane_count + 2] = ScaleMasked(pixel, bmask);
								// A mask bit of 0 gives alpha 255 and a bit of 1 gives 0.
								data[scanline.Offset + x * plane_count + 3] = (byte)(255 - ((rowa[pos_mask] & mone) >> shift_alphabit) * 255);
							}
							else
							{
								// The palette index is taken from the top depth bits of the
								// current byte; for 8-bit images readmask is 0xFF and the shift is
								// 0.
								data[scanline.Offset + x * plane_count] = ((ImageGear.Core.ImGearPage)page).DIB.Palette[(byte)((rows[pos_data] & readmask) >> shift_xpbitsperpixel)].Red;
								data[scanline.Offset + x * plane_count + 1] = ((ImageGear.Core.ImGearPage)page).DIB.Palette[(byte)((rows[pos_data] & readmask) >> shift_xpbitsperpixel)].Green;
								data[scanline.Offset + x * plane_count + 2] = ((ImageGear.Core.ImGearPage)page).DIB.Palette[(byte)((rows[pos_data] & readmask) >> shift_xpbitsperpixel)].Blue;
								data[scanline.Offset + x * plane_count + 3] = (byte)(255 - ((rowa[pos_mask] & mone) >> shift_alphabit) * 255);
							}
							AdvanceMasks(depth, ref mone, ref shift_alphabit, ref pos_mask, ref readmask, ref shift_xpbitsperpixel, ref pos_data);
						}
					}
				}
				else
				{
					// Keeps the raw index and mask bit as the page's two channels; this is the
					// inverse of the packing in WritePixelData.
					for ( int x = 0; x < width; x++ )
					{
						data[scanline.Offset + 2 * x] = (byte)((rows[pos_data] & readmask) >> shift_xpbitsperpixel);
						data[scanline.Offset + 2 * x + 1] = (byte)((rowa[pos_mask] & mone) >> shift_alphabit);
						AdvanceMasks(depth, ref mone, ref shift_alphabit, ref pos_mask, ref readmask, ref shift_xpbitsperpixel, ref pos_data);
					}
				}
			}
		}

		/// <summary>
		/// Creates an empty page whose size, color space and channel depths match what ReadImage
		/// will write into it. The resolution is set with numerators 0 and denominators 1.
		/// </summary>
		public override ImageGear.Core.ImGearRasterPage CreateRasterPage(Metadata.FormatOptions options)
		{
			IconImage type = (IconImage)options;
			ImageGear.Core.ImGearRasterPage page = null;
			ImageGear.Core.ImGearResolution resolution = default(ImageGear.Core.ImGearResolution);
			resolution.XDenominator = resolution.YDenominator = 1;
			resolution.XNumerator = resolution.YNumerator = 0;
			resolution.Units = (ImageGear.Core.ImGearResolutionUnits)1;

			// Entry bytes are used unless the info header shows a size above 255; a 256-pixel icon
			// stored as entry 0 is taken from the header.
			int width = type.Entry.bWidth;
			int height = type.Entry.bHeight;
			if ( type.bmi.biWidth > 255 )
			{
				width = type.bmi.biWidth;
			}
			if ( type.bmi.biHeight / 2 > 255 )
			{
				height = type.bmi.biHeight / 2;
			}

			IconReadOptions copt = (IconReadOptions)CreateReadOptions();
			ImageGear.Core.ImGearColorSpaceIDs colspace;
			int[] depths;
			// Images above 8 bits, or any image when the option is set, get four 8-bit channels;
			// only 24-bit images shrink the fourth channel to 1 bit.
			if ( type.bmi.biBitCount > 8 || copt.ReadAsRGBA )
			{
				depths = new int[] { 8, 8, 8, 8 };
				if ( type.bmi.biBitCount == 24 )
				{
					depths[3] = 1;
				}
				colspace = (ImageGear.Core.ImGearColorSpaceIDs)257;
			}
			else
			{
				// Indexed images get two channels of the file's bit depth: one for the index and
				// one for the mask bit.
				depths = new int[2];
				depths[0] = depths[1] = type.bmi.biBitCount;
				colspace = (ImageGear.Core.ImGearColorSpaceIDs)1027;
			}

			page = new ImageGear.Core.ImGearRasterPage(width, height, new ImageGear.Core.ImGearColorSpace(colspace), depths, false);

			((ImageGear.Core.ImGearPage)page).DIB.ImageResolution = (ImageGear.Core.IImGearResolution)resolution;
			((ImageGear.Core.ImGearPage)page).Metadata.Child = type.ႳႥ();
			return page;
		}

		/// <summary>
		/// Holds the one read option, copied from the control parameter by CreateReadOptions.
		/// </summary>
		public class IconReadOptions : Metadata.EncodeSettings
		{
			public bool ReadAsRGBA;
		}

		/// <summary>
		/// Carries the parsed header, one directory entry, the info header and the 16-bit channel
		/// masks from ReadImageEntry through CreateRasterPage to ReadImage. WriteHeaders also uses
		/// it to build the output headers.
		/// </summary>
		private class IconImage : Metadata.FormatOptions
		{
			public short idReserved;
			public short idType;
			public short idCount;
			/// <summary>
			/// Holds a single entry at a time. Readers overwrite it for each entry they visit.
			/// </summary>
			public IconDirectoryEntry Entry;
			public Codecs.Rle.BmpCodec.ႰႼႥ bmi;
			/// <summary>
			/// Stays 0 unless a 16-bit bitfield image supplies masks; ReadImage treats 0 as "use
			/// the default".
			/// </summary>
			public uint red_mask;
			public uint green_mask;
			public uint blue_mask;

			public IconImage()
			{
				idCount = 0;
			}

			public void ReadHeader(IO2.ChunkContext stream)
			{
				idReserved = stream.ႳႨ();
				idType = stream.ႳႨ();
				idCount = stream.ႳႨ();
			}

			public void WriteHeader(IO2.ChunkContext stream)
			{
				stream.ႰႤ(idReserved);
				stream.ႰႤ(idType);
				stream.ႰႤ(idCount);
			}

			public void ReadEntry(IO2.ChunkContext stream)
			{
				Entry.bWidth = (char)(byte)stream.ႤႭ();
				Entry.bHeight = (char)(byte)stream.ႤႭ();
				Entry.bColorCount = (char)(byte)stream.ႤႭ();
				Entry.bResereved = (char)(byte)stream.ႤႭ();
				Entry.wPlanes = stream.ႳႨ();
				Entry.wBitCount = stream.ႳႨ();
			}

			public void WriteEntry(IO2.ChunkContext stream)
			{
				stream.ႰႭ((byte)Entry.bWidth);
				stream.ႰႭ((byte)Entry.bHeight);
				stream.ႰႭ((byte)Entry.bColorCount);
				stream.ႰႭ((byte)Entry.bResereved);
				stream.ႰႤ(Entry.wPlanes);
				stream.ႰႤ(Entry.wBitCount);
			}

			public void ReadInfoHeader(IO2.ChunkContext stream)
			{
				try
				{
					bmi.biSize = stream.ႳႼ();
					bmi.biWidth = stream.ႳႼ();
					bmi.biHeight = stream.ႳႼ();
					bmi.biPlanes = stream.ႳႨ();
					bmi.biBitCount = stream.ႳႨ();
					bmi.biCompression = stream.ႳႼ();
					bmi.biSizeImage = stream.ႳႼ();
					bmi.biXPelsPerMeter = stream.ႳႼ();
					bmi.biYPelsPerMeter = stream.ႳႼ();
					bmi.biClrUsed = stream.ႳႼ();
					bmi.biClrImportant = stream.ႳႼ();
				}
				catch ( EndOfStreamException )
				{
					// A stream that ends inside the info header is reported as a format error, not
					// left as an EndOfStreamException.
					ImageGear.Core.ImGearException.ThrowError((ImageGear.Core.ImGearErrorCodes)10, App.Strings.StringDecoderTwo.DecodeString(919233864));
				}
			}

			public void WriteInfoHeader(IO2.ChunkContext stream)
			{
				stream.ႥႷ(bmi.biSize);
				stream.ႥႷ(bmi.biWidth);
				stream.ႥႷ(bmi.biHeight);
				stream.ႰႤ(bmi.biPlanes);
				stream.ႰႤ(bmi.biBitCount);
				stream.ႥႷ(bmi.biCompression);
				stream.ႥႷ(bmi.biSizeImage);
				stream.ႥႷ(bmi.biXPelsPerMeter);
				stream.ႥႷ(bmi.biYPelsPerMeter);
				stream.ႥႷ(bmi.biClrUsed);
				stream.ႥႷ(bmi.biClrImportant);
			}

			public override ImageGear.Formats.ImGearCompressions Compression
			{
				get
				{
					return (ImageGear.Formats.ImGearCompressions)1;
				}
			}
		}

		/// <summary>
		/// Records the image offset of every directory entry, so each page can be found.
		/// </summary>
		public class IconPageIndex : Metadata.Ⴜ
		{
			private IconImage header;

			public IconPageIndex()
			{
				header = new IconImage();
			}

			public void ReadPageOffsets(IO2.ChunkContext stream)
			{
				stream.ႤႠ(0L, ႳႤႤ.SeekMode.Begin);
				stream.ႰႣ(ႳႤႠ.ByteOrder2.LittleEndian);
				this.header.ReadHeader(stream);

				// One slot per directory entry; a count of 0 gives an empty index.
				m_PageOffsets = new int[(int)this.header.idCount];
				long start = stream.ႳႭ();
				for ( int i = 0; i < this.header.idCount; i++ )
				{
					// Positions are computed from the start of the entries, not chained, so each
					// entry is read at start + i * 16.
					long pos = start + i * EntrySize;
					stream.ႤႠ(pos, ႳႤႤ.SeekMode.Begin);
					// The same header object is reused for every entry, so afterwards Entry holds
					// only the last entry's values.
					this.header.ReadEntry(stream);
					this.header.Entry.dwBytesInRes = (uint)stream.ႳႼ();
					this.header.Entry.dwImageOffset = (uint)stream.ႳႼ();
					m_PageOffsets[i] = (int)this.header.Entry.dwImageOffset;
				}
			}

			/// <summary>
			/// Builds the same Tag 2 subtree (tags 3 and 4) that BuildMetadata builds for a single
			/// image.
			/// </summary>
			public void AddMetadata()
			{
				base.ႷႰ(new ImageGear.Core.ImGearMetadataTree((ImageGear.Formats.ImGearMetadataFormats)26, 26));
				ImageGear.Core.ImGearMetadataTree tree = new ImageGear.Core.ImGearMetadataTree((ImageGear.Formats.ImGearMetadataFormats)26, 2);
				tree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)26, 3, header.idType, (ImageGear.Formats.ImGearNativeDataTypes)4, true));
				tree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf((ImageGear.Formats.ImGearMetadataFormats)26, 4, header.idCount, (ImageGear.Formats.ImGearNativeDataTypes)4, true));
				base.ႳႣ().Children.Add(tree);
			}

			public void WriteOffsets(IO2.ChunkContext stream)
			{
			}
		}

		/// <summary>
		/// On-disk directory entry. The four char fields hold single bytes, narrowed with a byte
		/// cast when written, and together with the other fields they make up EntrySize bytes.
		/// </summary>
		private struct IconDirectoryEntry
		{
			public char bWidth;
			public char bHeight;
			public char bColorCount;
			public char bResereved;
			public short wPlanes;
			public short wBitCount;
			public uint dwBytesInRes;
			public uint dwImageOffset;
		}

		/// <summary>
		/// The values match the header's idType, which IsValidHeader compares against.
		/// </summary>
		public enum IconKind
		{
			ICO = 1,
			CUR = 2
		}
	}
}
