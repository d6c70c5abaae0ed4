/*
 * Reads and writes GIF images for the format-handler framework. DetectFormat checks the six-byte
 * signature, and GetPageCount and ReadPageInfo scan the block stream through GifPageInfo.
 * ReadImage walks the blocks up to the requested image descriptor, collecting that page's
 * extensions and color table into a GifFile; ReadPage and ReadRasterData then use it to build the
 * raster page, decode the LZW sub-blocks and pick up trailing extensions. WritePage gets a palette
 * conversion from OpenWriter and either writes a fresh header with a global color table or appends
 * a page with a local table. Extensions travel both ways as metadata trees: the readers turn
 * graphic control, plain text, comment and application blocks into leaves, and BuildPageState
 * turns those leaves back into structs that WritePage writes around the image for version 89.
 */
namespace App.Imaging
{
    using System;
    using System.Collections;

    using ImageGear.Formats;
    using ImageGear.Core;

    using IO2;
    using Formats2;
    using Metadata;
    using Pages;
    using Utilities;
    using ႳႤႠ;
    using ႳႤႤ;
    using ႳႭႥ;
    using ႳႭႤ;
    using ႳႳႳ;
    using App.Tiff;
    using App.Strings;
    using TiffJpegCodec;

	// GRAPHCTRL PackedField definitions:
	// ----------------------------------
	// disposalMethod		= Bits 2-4
	// User input			= Bit 1
	// Transparency color	= Bit 0

	// ImageDesc Packed Bit Definitions:
	// ---------------------------------
	// Local Color Table	flag = Bit 7
	// Interlace			flag = Bit 6
	// Sort					flag = Bit 5
	// reserved					   = Bits 3,4
	// LctSize					   = Bits 0-2

	// ScrDesc Packed Bit Definitions:
	// -------------------------------
	// Global Color Map flag = Bit 7
	// Color resolution		= Bits 4-6
	// Sort flag				= Bit 3
	// Size of color table  = Bits 0-2

	internal class GifFormat : FormatHandlerBase
	{
		/// <summary>
		/// Byte values and masks from the GIF block layout. The parsing and writing code below
		/// mostly uses the equal hex literals instead (59 is 0x3B, 44 is 0x2C, 33 is 0x21, 249 is
		/// 0xF9), so changing a constant here does not change those sites.
		/// </summary>
		private const byte SignatureLength = 3;
		private const byte VersionLength = 3;
		private const byte AppIdentifierLength = 8;
		private const byte AppAuthCodeLength = 3;
		private const byte ColorTableSizeMask = 7;
		private const byte InterlaceFlag = 64;
		private const byte ColorTableFlag = 128;
		private const byte TransparencyFlag = 1;
		private const byte UserInputFlag = 2;
		private const byte ScreenSortFlag = 8;
		private const byte ImageSortFlag = 32;
		private const byte Trailer = 59;
		private const byte ImageSeparator = 44;
		private const byte ExtensionIntroducer = 33;
		private const byte GraphicControlLabel = 249;
		private const byte PlainTextLabel = 1;
		private const byte CommentLabel = 254;
		private const byte ApplicationLabel = 255;
		private const byte GraphicControlBlockSize = 4;
		private const byte PlainTextBlockSize = 12;
		private const byte ApplicationBlockSize = 11;
		private const byte BlockTerminator = 0;

		/// <summary>
		/// Fallback table of 256 RGB triples (768 bytes). ReadImage applies it when neither the
		/// image descriptor nor the screen descriptor carries a color table and Bpp is 5 to 8.
		/// </summary>
		private static byte[] DefaultPalette256 =
			{
				0x00,0x00,0x00, 0x55,0x00,0x00, 0xAA,0x00,0x00, 0xFF,0x00,0x00,
				0x00,0x24,0x00, 0x55,0x24,0x00, 0xAA,0x24,0x00, 0xFF,0x24,0x00,
				0x00,0x49,0x00, 0x55,0x49,0x00, 0xAA,0x49,0x00, 0xFF,0x49,0x00,
				0x00,0x6D,0x00, 0x55,0x6D,0x00, 0xAA,0x6D,0x00, 0xFF,0x6D,0x00,
				0x00,0x92,0x00, 0x55,0x92,0x00, 0xAA,0x92,0x00, 0xFF,0x92,0x00,
				0x00,0xB6,0x00, 0x55,0xB6,0x00, 0xAA,0xB6,0x00, 0xFF,0xB6,0x00,
				0x00,0xDB,0x00, 0x55,0xDB,0x00, 0xAA,0xDB,0x00, 0xFF,0xDB,0x00,
				0x00,0xFF,0x00, 0x55,0xFF,0x00, 0xAA,0xFF,0x00, 0xFF,0xFF,0x00,
				0x00,0x00,0x24, 0x55,0x00,0x24, 0xAA,0x00,0x24, 0xFF,0x00,0x24,
				0x00,0x24,0x24, 0x55,0x24,0x24, 0xAA,0x24,0x24, 0xFF,0x24,0x24,
				0x00,0x49,0x24, 0x55,0x49,0x24, 0xAA,0x49,0x24, 0xFF,0x49,0x24,
				0x00,0x6D,0x24, 0x55,0x6D,0x24, 0xAA,0x6D,0x24, 0xFF,0x6D,0x24,
				0x00,0x92,0x24, 0x55,0x92,0x24, 0xAA,0x92,0x24, 0xFF,0x92,0x24,
				0x00,0xB6,0x24, 0x55,0xB6,0x24, 0xAA,0xB6,0x24, 0xFF,0xB6,0x24,
				0x00,0xDB,0x24, 0x55,0xDB,0x24, 0xAA,0xDB,0x24, 0xFF,0xDB,0x24,
				0x00,0xFF,0x24, 0x55,0xFF,0x24, 0xAA,0xFF,0x24, 0xFF,0xFF,0x24,
				0x00,0x00,0x49, 0x55,0x00,0x49, 0xAA,0x00,0x49, 0xFF,0x00,0x49,
				0x00,0x24,0x49, 0x55,0x24,0x49, 0xAA,0x24,0x49, 0xFF,0x24,0x49,
				0x00,0x49,0x49, 0x55,0x49,0x49, 0xAA,0x49,0x49, 0xFF,0x49,0x49,
				0x00,0x6D,0x49, 0x55,0x6D,0x49, 0xAA,0x6D,0x49, 0xFF,0x6D,0x49,
				0x00,0x92,0x49, 0x55,0x92,0x49, 0xAA,0x92,0x49, 0xFF,0x92,0x49,
				0x00,0xB6,0x49, 0x55,0xB6,0x49, 0xAA,0xB6,0x49, 0xFF,0xB6,0x49,
				0x00,0xDB,0x49, 0x55,0xDB,0x49, 0xAA,0xDB,0x49, 0xFF,0xDB,0x49,
				0x00,0xFF,0x49, 0x55,0xFF,0x49, 0xAA,0xFF,0x49, 0xFF,0xFF,0x49,
				0x00,0x00,0x6D, 0x55,0x00,0x6D, 0xAA,0x00,0x6D, 0xFF,0x00,0x6D,
				0x00,0x24,0x6D, 0x55,0x24,0x6D, 0xAA,0x24,0x6D, 0xFF,0x24,0x6D,
				0x00,0x49,0x6D, 0x55,0x49,0x6D, 0xAA,0x49,0x6D, 0xFF,0x49,0x6D,
				0x00,0x6D,0x6D, 0x55,0x6D,0x6D, 0xAA,0x6D,0x6D, 0xFF,0x6D,0x6D,
				0x00,0x92,0x6D, 0x55,0x92,0x6D, 0xAA,0x92,0x6D, 0xFF,0x92,0x6D,
				0x00,0xB6,0x6D, 0x55,0xB6,0x6D, 0xAA,0xB6,0x6D, 0xFF,0xB6,0x6D,
				0x00,0xDB,0x6D, 0x55,0xDB,0x6D, 0xAA,0xDB,0x6D, 0xFF,0xDB,0x6D,
				0x00,0xFF,0x6D, 0x55,0xFF,0x6D, 0xAA,0xFF,0x6D, 0xFF,0xFF,0x6D,
				0x00,0x00,0x92, 0x55,0x00,0x92, 0xAA,0x00,0x92, 0xFF,0x00,0x92,
				0x00,0x24,0x92, 0x55,0x24,0x92, 0xAA,0x24,0x92, 0xFF,0x24,0x92,
				0x00,0x49,0x92, 0x55,0x49,0x92, 0xAA,0x49,0x92, 0xFF,0x49,0x92,
				0x00,0x6D,0x92, 0x55,0x6D,0x92, 0xAA,0x6D,0x92, 0xFF,0x6D,0x92,
				0x00,0x92,0x92, 0x55,0x92,0x92, 0xAA,0x92,0x92, 0xFF,0x92,0x92,
				0x00,0xB6,0x92, 0x55,0xB6,0x92, 0xAA,0xB6,0x92, 0xFF,0xB6,0x92,
				0x00,0xDB,0x92, 0x55,0xDB,0x92, 0xAA,0xDB,0x92, 0xFF,0xDB,0x92,
				0x00,0xFF,0x92, 0x55,0xFF,0x92, 0xAA,0xFF,0x92, 0xFF,0xFF,0x92,
				0x00,0x00,0xB6, 0x55,0x00,0xB6, 0xAA,0x00,0xB6, 0xFF,0x00,0xB6,
				0x00,0x24,0xB6, 0x55,0x24,0xB6, 0xAA,0x24,0xB6, 0xFF,0x24,0xB6,
				0x00,0x49,0xB6, 0x55,0x49,0xB6, 0xAA,0x49,0xB6, 0xFF,0x49,0xB6,
				0x00,0x6D,0xB6, 0x55,0x6D,0xB6, 0xAA,0x6D,0xB6, 0xFF,0x6D,0xB6,
				0x00,0x92,0xB6, 0x55,0x92,0xB6, 0xAA,0x92,0xB6, 0xFF,0x92,0xB6,
				0x00,0xB6,0xB6, 0x55,0xB6,0xB6, 0xAA,0xB6,0xB6, 0xFF,0xB6,0xB6,
				0x00,0xDB,0xB6, 0x55,0xDB,0xB6, 0xAA,0xDB,0xB6, 0xFF,0xDB,0xB6,
				0x00,0xFF,0xB6, 0x55,0xFF,0xB6, 0xAA,0xFF,0xB6, 0xFF,0xFF,0xB6,
				0x00,0x00,0xDB, 0x55,0x00,0xDB, 0xAA,0x00,0xDB, 0xFF,0x00,0xDB,
				0x00,0x24,0xDB, 0x55,0x24,0xDB, 0xAA,0x24,0xDB, 0xFF,0x24,0xDB,
				0x00,0x49,0xDB, 0x55,0x49,0xDB, 0xAA,0x49,0xDB, 0xFF,0x49,0xDB,
				0x00,0x6D,0xDB, 0x55,0x6D,0xDB, 0xAA,0x6D,0xDB, 0xFF,0x6D,0xDB,
				0x00,0x92,0xDB, 0x55,0x92,0xDB, 0xAA,0x92,0xDB, 0xFF,0x92,0xDB,
				0x00,0xB6,0xDB, 0x55,0xB6,0xDB, 0xAA,0xB6,0xDB, 0xFF,0xB6,0xDB,
				0x00,0xDB,0xDB, 0x55,0xDB,0xDB, 0xAA,0xDB,0xDB, 0xFF,0xDB,0xDB,
				0x00,0xFF,0xDB, 0x55,0xFF,0xDB, 0xAA,0xFF,0xDB, 0xFF,0xFF,0xDB,
				0x00,0x00,0xFF, 0x55,0x00,0xFF, 0xAA,0x00,0xFF, 0xFF,0x00,0xFF,
				0x00,0x24,0xFF, 0x55,0x24,0xFF, 0xAA,0x24,0xFF, 0xFF,0x24,0xFF,
				0x00,0x49,0xFF, 0x55,0x49,0xFF, 0xAA,0x49,0xFF, 0xFF,0x49,0xFF,
				0x00,0x6D,0xFF, 0x55,0x6D,0xFF, 0xAA,0x6D,0xFF, 0xFF,0x6D,0xFF,
				0x00,0x92,0xFF, 0x55,0x92,0xFF, 0xAA,0x92,0xFF, 0xFF,0x92,0xFF,
				0x00,0xB6,0xFF, 0x55,0xB6,0xFF, 0xAA,0xB6,0xFF, 0xFF,0xB6,0xFF,
				0x00,0xDB,0xFF, 0x55,0xDB,0xFF, 0xAA,0xDB,0xFF, 0xFF,0xDB,0xFF,
				0x00,0xFF,0xFF, 0x55,0xFF,0xFF, 0xAA,0xFF,0xFF, 0xFF,0xFF,0xFF
			};

		/// <summary>
		/// Fallback of 16 RGB triples, used for Bpp 2, 3 and 4 when the file has no color table.
		/// ReadImage's copy loop stops at the table's end, so at most 16 entries are filled even
		/// when more colors are expected.
		/// </summary>
		private static byte[] DefaultPalette16 =
			{
				0x00,0x00,0x00, 0x80,0x00,0x00, 0x00,0x80,0x00, 0x80,0x80,0x00,
				0x00,0x00,0x80, 0x80,0x00,0x80, 0x00,0x80,0x80, 0x80,0x80,0x80,
				0x00,0x00,0x00, 0xFF,0x00,0x00, 0x00,0xFF,0x00, 0xFF,0xFF,0x00,
				0x00,0x00,0xFF, 0xFF,0x00,0xFF, 0x00,0xFF,0xFF, 0xFF,0xFF,0xFF
			};

		/// <summary>
		/// Two-entry fallback, used when Bpp is 1 and no color table is present.
		/// </summary>
		private static byte[] DefaultPalette2 =
			{
				0x00,0x00,0x00, 0xFF,0xFF,0xFF
			};


		/// <summary>
		/// Fills the format identity fields and registers the control parameters that
		/// CreateLoadOptions later reads back by name.
		/// </summary>
		public GifFormat ()
		{
			InitializeFormatInfo ();
			InitializeParameters ();
		}

		/// <summary>
		/// Returns true only when the six header bytes match the GIF signature with one of the two
		/// versions the write path also accepts (87 and 89). Any other header yields false.
		/// </summary>
		public override bool DetectFormat ( ChunkContext context )
		{
			bool result = false;
			byte[] header = null;

			context.ႰႣ (ByteOrder2.LittleEndian);

			// When ႭႣ reports false for 6, the header is not examined at all.
			if ( context.ႭႣ ((long) 6) != true )
			{
				return false;
			}

			header = context.ႰႠ (6);

			// Bytes 0-2 hold the signature and bytes 3-5 hold the version. Only the fifth byte may
			// vary, and only between the two accepted versions.
			if (header[0] == 0x47
				&& header[1] == 0x49
				&& header[2] == 0x46
				&& header[3] == 0x38
				&& (header[4] == 0x37 || header[4] == 0x39)
				&& header[5] == 0x61)
			{
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Counts pages by loading a GifPageInfo, which parses the header and then scans every
		/// block. The position is captured first and passed back with SeekMode.Begin afterwards, to
		/// return to where the scan started.
		/// </summary>
		public override int GetPageCount (ChunkContext context, EncodeSettings settings)
		{
			context.ႰႣ (ByteOrder2.LittleEndian);
			long position = context.ႳႭ ();
            GifPageInfo pageInfo = new GifPageInfo ();
            pageInfo.Load (context);
			int pageCount = pageInfo.ႳႥ ();
			context.ႤႠ (position, SeekMode.Begin);
			
			return pageCount;
		}

		/// <summary>
		/// Bytes needed for one row: width times bits per pixel, rounded up to a multiple of 8,
		/// then divided by 8. Width 10 at 1 bit gives (10+7)&amp;~7 = 16 bits, so 2 bytes; width 10
		/// at 8 bits gives 80 bits, so 10 bytes. Both callers pass 1, to size a packed 1-bit row.
		/// </summary>
		private static int ComputeRowBytes ( int width, int bitsPerPixel )
		{
			return ( (width * bitsPerPixel + 0x7) & ~0x7) >> 3;
		}

		/// <summary>
		/// Sets the format ID, then the name, full name, default extension and MIME type from the
		/// string lookups.
		/// </summary>
		private void InitializeFormatInfo ()
		{
			m_ID = ImGearFormats.Gif;

			m_Name = MessageStringCache.GetMessage (919233906);
			m_FullName = StringCache.GetString (919233905);
			m_DefaultExtension = StringDecoderB.Decode (919233911);
			m_MIMEType = TextResolver2.GetString (919233909);
		}

		/// <summary>
		/// Registers two control parameters, one defaulting to the integer 89 and one to false.
		/// CreateLoadOptions casts the values it fetches by name to int and bool, so these value
		/// types must be kept.
		/// </summary>
		private void InitializeParameters ()
		{
			m_Parameters.ႨႷ (new ImGearControlParameter 
								(
										TextResolver.GetString (919233906),
										(object) Convert.ToInt32 (89)
										)
										);
			m_Parameters.ႨႷ (new ImGearControlParameter
										(
										StringDecoderThree.DecodeString (919233905),
										(object) Convert.ToBoolean (false)
										)
										);
		}

		/// <summary>
		/// Builds the GifLoadOptions used by WritePage. Version chooses between 87 and 89 output,
		/// and only 89 writes extensions; Interlace sets the interlace bit on the written image
		/// descriptor.
		/// </summary>
		public override EncodeSettings CreateLoadOptions ()
		{
			GifLoadOptions options = new GifLoadOptions ();
			options.Version =	(int)
									m_Parameters.GetByName 
									( 
									StringDecoderThree.DecodeString (919233904) 
									).Value;
			options.Interlace =	(bool)
									m_Parameters.GetByName 
									( 
									TextResolver.GetString (919233869) 
									).Value;

			return options;
		}

		/// <summary>
		/// Turns the GifFile produced by ReadImage into an empty palette page of the image
		/// descriptor's size with Bpp bits per pixel. The pixels are filled later by
		/// ReadRasterData.
		/// </summary>
		public override ImGearRasterPage ReadPage (FormatOptions options)
		{
			GifFile file = (GifFile) options;

			// res and color space

			ImGearResolution resolution = new ImGearResolution();
			// A single palette channel whose depth is Bpp, e.g. 8 for a 256-entry table or 1 for
			// two colors.
			ImGearColorSpace colorSpace = new ImGearColorSpace(ImGearColorSpaceIDs.PALETTE);
			int[] channelDepths = new int[1] { file.Bpp };

			ImGearRasterPage page = 
				new ImGearRasterPage(file.Image.Width, file.Image.Height, colorSpace, channelDepths, true);

			// Resolution is set to 0/1 DPI in both directions; nothing from the file feeds it.
			resolution.Units = ImGearResolutionUnits.DPI;
			resolution.XNumerator = resolution.YNumerator = 0;
			resolution.XDenominator = resolution.YDenominator = 1;
			page.DIB.ImageResolution = resolution;

			// Transparency is applied only when ႳႼ() is non-null, bit 0 of the graphic control's
			// Packed is set and ColorIndex is below the array length. An index of 200 against 16
			// entries is ignored. The stored value is the RGB at that index, not the index itself.
			if (file.ႳႼ() != null)
			{
				// transparency set
				
				if (file.IsTransparent
					&& file.GraphCtrl.ColorIndex < file.ႳႼ().Length)
				{
					page.Transparency = new ImGearTransparency (
													file.ႳႼ() [ file.GraphCtrl.ColorIndex ].Red,
													file.ႳႼ() [ file.GraphCtrl.ColorIndex ].Green,
													file.ႳႼ() [ file.GraphCtrl.ColorIndex ].Blue );
				}
			}

			// metadata

			page.Metadata.Child = (ImGearMetadataNode) file.ႳႥ();

			return page;
		}

		/// <summary>
		/// Walks the blocks from the start of the stream until it reaches the image descriptor
		/// numbered pageIndex (counting from 0), parsing only the extensions that come before that
		/// image. It then reads the descriptor and any local table, attaches metadata if asked, and
		/// picks the color table: local first, then global, then a default chosen by Bpp. The
		/// context is left right after the descriptor and local table, so ReadRasterData's first
		/// read lines up with the minimum code size.
		/// </summary>
		public override FormatOptions ReadImage (ChunkContext context, int pageIndex, bool readMetadata, EncodeSettings settings)
		{
            GifFile result;

			context.ႰႣ (ByteOrder2.LittleEndian);
			context.ႤႠ (0, SeekMode.Begin);

			result = ReadHeader (context);

			GifLoadOptions loadOptions = (GifLoadOptions) settings;

			// Metadata setup happens before the block loop, because the loop's ReadExtension calls
			// add to result.ႳႥ().
			if (readMetadata)
			{
				result.ႷႷ (new ImGearMetadataTree
									(
										ImGearMetadataFormats.GIF,
										(int) ImGearGIFTagIDs.GIF_HEADER_CONTAINER
								    )
							);
			}

			// parse blocks

			result.GraphCtrlPresent = false;

			// Collects the extension structs read for the chosen page. After the descriptor is
			// read, the first GifGraphicControl among them becomes result.GraphCtrl.
			ArrayList extensions = new ArrayList ();

			bool found = false;
			uint imageIndex = 0;
			
			while (found == false)
			{
				byte blockType = context.ႤႭ();

				// 0x3B, the trailer, ends the loop. For 0x2C, imageIndex is compared before it is
				// incremented: with pageIndex 1, the first descriptor compares 0 and is skipped,
				// and the second compares 1 and stops the loop.
				if( blockType == 0x3B )
				{
					break;
				}
				else if (blockType == 0x2C)
				{
					// Image Descriptor
					if((imageIndex++ == pageIndex))
					{
						found = true;
					}
					else
					{
						// A skipped image is passed over in three parts: the descriptor with its
						// local table, then one byte (the LZW minimum code size in the GIF
						// layout), then the data sub-blocks up to their zero terminator.
						SkipImageDescriptor (context);
						context.ႤႠ ((long) 1, SeekMode.Current);
						SkipSubBlocks (context);
					}
				}
				else if (blockType == 0x21)
				{
					// Extensions

					byte label = context.ႤႭ ();

					// Only the four known extension labels pass; any other label raises
					// GIF_CORRUPT with the label value.
					switch (label)
					{
						case 0x01:
						case 0xF9:
						case 0xFE:
						case 0xFF:
							break;
						default:
						{
							ImGearException.ThrowError (
									ImGearErrorCodes.GIF_CORRUPT,
									StringDecoderAlt.Decode (919233907),
									(int) label);
							break;
						}
					}

					// imageIndex now counts the descriptors already passed. Equality therefore
					// selects the extensions lying between image pageIndex-1 and image pageIndex;
					// all other extensions are skipped by size.
					if (pageIndex == imageIndex)
					{
						// parse contents of the image extensions
						ReadExtension (context, result.ႳႥ(), extensions, label, readMetadata);
					}
					else
					{
						SkipExtension (context, label);
					}
				}
				else
				{
					// Any block type other than trailer, image separator or extension introducer
					// is reported as GIF_CORRUPT with the offending byte.
					ImGearException.ThrowError (
						ImGearErrorCodes.GIF_CORRUPT,
						StringDecoderThree.DecodeString (919233907),
						(int) blockType);
				}

			}

			// The loop has consumed the 0x2C byte, so the descriptor fields are read from here.
			// When a local table is present, this replaces Bpp.
			ReadImageDescriptor (context, result);

			// The image descriptor fields join the metadata. When the local table flag is set and
			// a table was read, the local table is added too, as an RGB list.
			if (readMetadata)
			{
				result.AddImageMetadata (result.ႳႥ());

				// palette
				if ( (result.Image.Packed & ColorTableFlag) == ColorTableFlag 
					&& result.Image.RGB != null )
				{
					result.ႳႥ().Children.Add ( 
						new ImGearMetadataLeaf (ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_RED_GREEN_BLUE_CLR_MAP,
						result.Image.RGB,
						ImGearNativeDataTypes.RGB_LIST, true
						)
					);
				}
			}

			byte [] colorTable = null;

			// The local table wins over the global one. When neither flag is set, a built-in
			// palette is chosen by Bpp.
			if ( (result.Image.Packed & ColorTableFlag) == ColorTableFlag )
			{
				colorTable = result.Image.RGB;
			}
			else if ( (result.Screen.Packed & ColorTableFlag) == ColorTableFlag )
			{
				colorTable = result.Screen.RGB;
			}
			else
			{
				// Bpp comes from the low three bits plus 1, so it is 1 to 8 and each value has a
				// case.
				switch ( result.Bpp )
				{
					case 1: colorTable = DefaultPalette2; break;
					case 2: colorTable = DefaultPalette16; break;
					case 3: colorTable = DefaultPalette16; break;
					case 4: colorTable = DefaultPalette16; break;
					case 5: colorTable = DefaultPalette256; break;
					case 6: colorTable = DefaultPalette256; break;
					case 7: colorTable = DefaultPalette256; break;
					case 8: colorTable = DefaultPalette256; break;
				}
			}

			// Only the first graphic control is kept. GraphCtrlPresent was cleared before the
			// block loop, so it stays false when no control was read.
			foreach (object extension in extensions)
			{
				if (extension is GifGraphicControl)
				{
					result.GraphCtrlPresent = true;
					result.GraphCtrl = (GifGraphicControl) extension;
					break;
				}
			}
			
			if ((colorTable != null)) 
			{

				// The palette length comes from Bpp through ColorPaletteHelper.ႥႳ. The copy stops
				// at whichever ends first: that count, or the last full RGB triple in the table.
				// With a 48-byte table, the bound i*3+2 < 48 allows i up to 15, which is 16
				// entries.
				int colorCount = ColorPaletteHelper.ႥႳ (result.Bpp);
				result.ႷႨ(new ImGearRGBQuad[colorCount]);

				for (int i = 0; i < colorCount && i * 3 + 2 < colorTable.Length; ++i)
				{
					int tableIndex = i * 3;
					result.ႳႼ()[i].Red		= colorTable[tableIndex];
					result.ႳႼ()[i].Green	= colorTable[tableIndex + 1];
					result.ႳႼ()[i].Blue		= colorTable[tableIndex + 2];
				}
			}

			return  result;
		}

		/// <summary>
		/// Writes one page. For pageIndex 0, a new file is written with a header and a global color
		/// table. For a later index, an existing valid GIF with at least one page gets another
		/// image with its own local table, and the header is not written again. The order is:
		/// header (new file only), pre-image extensions (version 89), image descriptor, LZW data,
		/// post-image extensions (version 89), then the 0x3B trailer.
		/// </summary>
		public override void WritePage (ImGearRasterPage page, ChunkContext stream, int pageIndex, 
					ImGearCompressions compression,
					ImGearSavingModes savingMode, ImGearSaveOptions saveOptions, EncodeSettings settings)
		{
			// OpenWriter supplies the palette conversion for depths 1 to 8; the using block
			// disposes it once writing ends.
			using(ConversionInfo conversion = 
						OpenWriter (page, settings, compression, saveOptions, true))
			{
				// A null conversion is reported as INPUT_CONVERSION_ERROR, carrying the format and
				// compression values.
				if ( conversion == null )
				{
					ImGearException.ThrowError(
							ImGearErrorCodes.INPUT_CONVERSION_ERROR,
							StringDecoderThree.DecodeString (919233906),
							(int) ImGearFormats.Gif,
							(int) compression);
				}

				// options

				GifLoadOptions options = (GifLoadOptions) settings;

				// write out ---

				stream.ႰႣ (ByteOrder2.LittleEndian);

				GifFile file;
								
				bool merging = false;

				// A nonzero pageIndex means appending: the existing header is read and checked
				// against the same signature and versions that DetectFormat accepts.
				if (pageIndex != 0)
				{
					file = ReadHeader (stream);

					if ( file.Signature [0] == 0x47
						 &&
						 file.Signature [1] == 0x49
						 &&
						 file.Signature [2] == 0x46
						 &&
						 (
						   //
						   //  two valid signature formats:
						   //
						   //	87 and 89

						   ( (int) file.Version [0] == 0x38 
							 && 
						       (int) file.Version [1] == 0x37 )
						   || 
						   ( (int) file.Version [0] == 0x38 
							 && 
							   (int) file.Version [1] == 0x39 )
						 )

						 &&

						 file.Version [2] == 0x61
					  )
					{
						// Pages are counted from the stream start, and a positive count switches
						// to merge mode. Merge mode is entered only here, so an invalid header or
						// zero pages leaves merging false and a fresh header is written.
						stream.ႤႠ (0, SeekMode.Begin);
						int pageCount = CountPages (stream);

						if (pageCount > 0 )
						{
							// merging
							merging = true;

							stream.ႤႠ (-1, SeekMode.Current);
						}
							
					}

				}
				else
					file = new GifFile();

				GifPageState state; 
				// The extension lists come from the page's GIF metadata, with a graphic control
				// adjusted to mark the page's transparent color.
				state = BuildPageState (page, conversion);

				if (merging == false)
				{
					file.Signature = ByteEncoding.ႼႠ 
										( StringDecoderTwo.DecodeString (919233869 ) );

					if (options.Version == 87)
					{
						file.Version = ByteEncoding.ႼႠ 
										( StringCache.GetString (919233904 ) );
					}
					else
					{
						file.Version = ByteEncoding.ႼႠ 
										( TextResolver.GetString (919233868 ) );
					}
					file.Screen.Width =  (ushort)page.DIB.Width;
					file.Screen.Height = (ushort)page.DIB.Height;
					file.Screen.BgrColor = 0;
					file.Screen.AspectRatio = 0;
					// Packed gets the table-size bits (depth minus 1) plus the global table flag.
					// An 8-bit conversion gives 7 | 0x80 = 0x87, and a 1-bit one gives 0x80. The
					// color resolution and sort bits stay 0.
					file.Screen.Packed = (byte)( (conversion.ChannelDepths [0] - 1) | ColorTableFlag );

					ImGearRGBQuad[] palette = conversion.ColorSpaceAttribs.Palette;
					// The global table holds one RGB triple per palette entry, three bytes each,
					// in palette order.
					file.Screen.RGB = new byte[palette.Length * 3];

					for (int i = 0; i < palette.Length; ++i)
					{
						int l_RGBIndex = i * 3;
						file.Screen.RGB[ l_RGBIndex + 0 ] = palette[i].Red;
						file.Screen.RGB[ l_RGBIndex + 1 ] = palette[i].Green;
						file.Screen.RGB[ l_RGBIndex + 2 ] = palette[i].Blue;
					}


					// metadata
					WriteHeader (stream, file);
				}

                // Extensions are written only for version 89; with 87, the lists built by
                // BuildPageState are not written.
                if (options.Version == 89)
                {
                    WriteExtensions (stream, state.BeforeImgExtList);
                }

				// The image always sits at 0,0 and covers the full page; Width and Height are
				// truncated to ushort.
				file.Image.Left = 0;
				file.Image.Top = 0;
				file.Image.Width = (ushort)page.DIB.Width;
				file.Image.Height = (ushort)page.DIB.Height;

				// When not merging, Image.Packed is not set here, so only the interlace bit below
				// can appear and the global table applies.
				if (merging)
				{
					// An appended page carries its own palette as a local table, since the
					// existing global table may differ.
					ImGearRGBQuad[] localPalette = conversion.ColorSpaceAttribs.Palette;
					file.Image.RGB = new byte[localPalette.Length * 3];

					for (int i = 0; i < localPalette.Length; ++i)
					{
						file.Image.RGB[ i * 3 + 0 ] = localPalette[i].Red;
						file.Image.RGB[ i * 3 + 1 ] = localPalette[i].Green;
						file.Image.RGB[ i * 3 + 2 ] = localPalette[i].Blue;
					}

					file.Image.Packed = (byte)( (conversion.ChannelDepths [0] - 1) | ColorTableFlag );
				}

				if (options.Interlace == true)
				{
					// The interlace flag is added to any local table flag set above.
					file.Image.Packed |= (byte) InterlaceFlag;
				}

				// WriteImageData reads file.Image.Packed to choose the row order, so Packed must
				// be final before either call.
				WriteImageDescriptor (stream, file.Image);

				WriteImageData(page, stream, file, conversion);

				if (options.Version == 89)
				{
					WriteExtensions (stream, state.AfterImgExtList);
				}

				// 0x3B closes the file; an appended page ends with its own trailer.
				stream.ႰႭ (0x3B);
			}
		}
	
		/// <summary>
		/// Gathers every row of the converted page into one byte-per-pixel buffer in output row
		/// order and compresses it with LzwCodec. It then writes the minimum code size, the
		/// compressed bytes as sub-blocks of at most 255 bytes, and a zero terminator.
		/// </summary>
		private void WriteImageData (ImGearRasterPage page, ChunkContext stream, 
									GifFile file, ConversionInfo conversion)
		{
			ImGearDIB dib = page.DIB;
			int bitDepth = conversion.ChannelDepths [0];

			LzwCodec encoder = new LzwCodec (bitDepth, true);

			ChunkContext compressed = ChunkContext.ႳႥ();
			bool interlaced = (file.Image.Packed & InterlaceFlag) == InterlaceFlag;
			// Packed 1-bit row size, used only when the page is 1 bit deep; a width of 10 needs 2
			// bytes.
			int rowBytes = ComputeRowBytes (dib.Width, 1);
			byte[] packedRow = new byte [rowBytes]; 

			// One byte per pixel whatever the depth, so the buffer is width times height bytes.
			byte[] pixels = new byte [dib.Width * dib.Height]; 

			// Interlace state. line starts at -8 so that the first step of 8 lands on row 0. The
			// passes visit rows 0,8,16..., then 4,12..., then 2,6,10..., then 1,3,5.... For height
			// 10, the source lines in order are 0,8,4,2,6,1,3,5,7,9.
			int pass = 0;
			int line = -8;
			int step = 8;
			int row = 0;
			while ( row < dib.Height )
			{
				int offset = dib.Width * row;
				// row counts the buffer rows written, and line is the source row each one takes;
				// the two are equal when not interlaced.
				if (interlaced)
				{
					line += step;
					while (line >= dib.Height)
						switch (++pass)
						{
							case 1: line = 4; step = 8; break;
							case 2: line = 2; step = 4; break;
							case 3: line = 1; step = 2; break;
						}
				}
				else
				{
					line = row;
				}

				// get pixel raster
				ImGearArrayRef raster = conversion.GetRaster.Invoke (dib, line, conversion);

				// 1-bit rasters are treated as int arrays and go through packedRow on their way
				// into pixels. Other depths are copied straight from the byte raster: width bytes,
				// starting at raster.Offset.
				if (dib.BitDepth == 1)
				{
					PredictorOps.ႳႳ ((int[]) raster.Content, packedRow, 0, rowBytes);
					PredictorOps.ႤႥ (packedRow, 0, pixels, offset, dib.Width);
				}
				else
				{
					Array.Copy (
								((byte[])raster.Content),	// src
							                    raster.Offset,	// src offset
					                    pixels,		    // dest
							            offset,			    // dest. offset
							            dib.Width			        // length
					            );
				}

				row++;
			}

			// write pixels out

			encoder.Compress (pixels, compressed);

			// Minimum code size byte: the bit depth, except that depth 1 is written as 2, the
			// smallest size the GIF LZW scheme allows.
			stream.ႰႭ ( (byte) (bitDepth == 1 ? 2 : bitDepth) );

			// The compressed bytes are split into sub-blocks of 255 bytes, with a shorter last
			// one; 600 bytes become blocks of 255, 255 and 90. blockSize stays 0xFF until fewer
			// than 255 bytes remain.
			int remaining = (int) compressed.ႳႭ ();
			byte blockSize = 0xFF;
			compressed.ႤႠ (0, SeekMode.Begin);

			while (remaining != 0)
			{
				if (remaining < 0xFF)
				{
					blockSize = (byte) remaining;
				}

				stream.ႰႭ (blockSize);

				byte[] block = compressed.ႰႠ (blockSize);
				stream.Ⴈ (block, 0, blockSize);

				remaining -= blockSize;
			}

			// Zero-length block that ends the image data.
			stream.ႰႭ (0x00);
		}

		/// <summary>
		/// Reads the minimum code size and the data sub-blocks from the current position, decodes
		/// them with StripReader, and places each decoded row at its interlaced or sequential line.
		/// When the file carries a metadata tree, the extensions that follow the image data are
		/// then read into a GIF_ALL subtree. BuildPageState later maps that subtree to the
		/// post-image extension list when saving.
		/// </summary>
		public override void ReadRasterData (ImGearRasterPage page, ChunkContext stream, FormatOptions options)
		{
			ImGearDIB dib = page.DIB;
			GifFile file = (GifFile) options;

			int codeSize = stream.ႤႭ(); // min code size

			StripReader decoder = new StripReader (codeSize, true);

			ChunkContext compressed = ChunkContext.ႳႥ ();

            byte blockSize;
            try  
            {
                // Sub-blocks are concatenated until the zero-length one. If input runs out, an
                // UNEXPECTED_EOF warning is raised and decoding proceeds with what was gathered.
                for (blockSize = stream.ႤႭ(); blockSize != 0; blockSize = stream.ႤႭ())
                {
                    compressed.ႥႠ(stream.ႰႠ(blockSize));
                }
            }
            catch (System.IO.EndOfStreamException)
            {
                ImGearWarning.ႳႳ(ImGearErrorCodes.UNEXPECTED_EOF, StringDecoderThree.DecodeString (919233869));
            }

			compressed.ႤႠ (0, SeekMode.Begin);

			byte[] pixels = decoder.ႷႷ (compressed, 0u);

			bool interlaced = (file.Image.Packed & InterlaceFlag) == InterlaceFlag;

			int rowBytes = ComputeRowBytes (dib.Width, 1);
			byte[] packedRow = new byte [rowBytes];

			int[] rowValues = PredictorOps.ႼႥ (dib.Width); 

			int pass = 0;
			int line = -8;
			int step =  8;
			for (int row = 0; row < dib.Height; row++)
			{
				int offset = dib.Width * row;

				if (interlaced)
				{
					line += step;
					while (line >= dib.Height)
						switch (++pass)
						{
							case 1: line = 4; step = 8; break;
							case 2: line = 2; step = 4; break;
							case 3: line = 1; step = 2; break;
						}
				}
				else
				{
					line = row;
				}

                // For 1-bit pages, the row goes through packedRow and rowValues into
                // surface.Rasters[line]; this path casts page.DIB to ImageSurface.
                if (dib.BitDepth == 1)
                {
                    ImageSurface surface = (ImageSurface) page.DIB;
                    PredictorOps.ႤႣ (pixels, offset, packedRow, rowBytes, dib.Width);
                    PredictorOps.ႳႤ (packedRow, 0, rowValues, dib.Width);
                    surface.Rasters[line] = PredictorOps.ႼႣ (rowValues);
                }
                else
                {
                    ImGearArrayRef l_RasterArrayRef = dib.GetRaster (line);

                    // When decoded data runs short, a partly covered row copies what remains. Once
                    // no bytes are left, a NOT_ENOUGH_DATA warning is raised and the remaining
                    // rows are left untouched.
                    if (pixels.Length - offset > 0)
                    {
                        System.Array.Copy(pixels, 
                            offset,
                            (byte[])l_RasterArrayRef.Content,
                            l_RasterArrayRef.Offset,
                            Math.Min (dib.Width, pixels.Length - offset)
                            );
                    }
                    else
                    {
                        ImGearWarning.ႳႳ(ImGearErrorCodes.NOT_ENOUGH_DATA, StringDecoderTwo.DecodeString (919233868));
                        break;
                    }
                }
			}

			// Extensions
			
			if (file.ႳႥ() != null)
			{
				// extensions is only a sink for ReadExtension here; the values that are kept live
				// in extensionTree.
				ArrayList extensions = new ArrayList ();

				ImGearMetadataTree extensionTree = 
						new ImGearMetadataTree (ImGearMetadataFormats.GIF, (int) ImGearGIFTagIDs.GIF_ALL	);

				try
				{
					while (true)
					{
						byte blockType = stream.ႤႭ();

						// Any byte other than 0x21 stops the scan, whether it is the trailer,
						// another image or anything else; the stopping byte has already been
						// consumed.
						if( blockType == 0x3B || blockType == 0x2C || blockType != 0x21)
						{
							break;
						}

						// Labels are checked as in ReadImage, and every extension here is read
						// with metadata on.
						byte label = stream.ႤႭ();

						switch (label)
						{
							case 0x01:
							case 0xF9:
							case 0xFE:
							case 0xFF:
								break;
							default:
                            {
								ImGearException.ThrowError (
										ImGearErrorCodes.GIF_CORRUPT,
										StringDecoderTwo.DecodeString (919233871),
										(int) label);
								break;
                            }
						}

						// parse contents of the extensions
						ReadExtension (stream, extensionTree, extensions, label,  true);
					}
				}
				catch (System.IO.EndOfStreamException)
				{
                    ImGearWarning.ႳႳ(ImGearErrorCodes.GIF_CORRUPT, StringDecoderAlt.Decode (919233906));
				}

				// The subtree is attached only when at least one extension added content to it.
				if (extensionTree.Children.Count > 0)
				{
					file.ႳႥ().Children.Add (extensionTree);
				}

			}
		}

		/// <summary>
		/// Reads the signature, version and logical screen descriptor from the current position,
		/// which must be the file's first byte, then the global table when its flag is set. Bpp is
		/// (Packed &amp; 7) + 1, so it is 1 to 8, and a table of 1 &lt;&lt; Bpp RGB triples
		/// follows. Low bits 7 give 256 entries (768 bytes); low bits 3 give 16 entries (48 bytes).
		/// </summary>
		private static GifFile ReadHeader ( ChunkContext context )
		{
            GifFile file; 

            file = new GifFile (); 
            file.Signature = context.ႰႠ(3);
            file.Version = context.ႰႠ(3);

			// read screen desc

			file.Screen.Width = (ushort) context.ႳႨ ();
			file.Screen.Height = (ushort) context.ႳႨ ();
			file.Screen.Packed = context.ႤႭ ();
			file.Screen.BgrColor = context.ႤႭ ();
			file.Screen.AspectRatio = context.ႤႭ ();

			// the colormap

			file.Bpp = (byte) ((file.Screen.Packed & 0x07) + 1);

			if ( (file.Screen.Packed & ColorTableFlag) == ColorTableFlag)
			{
				// use global color map

				if (file.Bpp == 0)
				{
					ImGearException.ThrowError (
							ImGearErrorCodes.GIF_CANT_DO_0_BPP,
							StringDecoderTwo.DecodeString (919233870),
							(int) file.Bpp);
				}

				int tableSize = 3 * (1 << file.Bpp);
				file.Screen.RGB = context.ႰႠ (tableSize);
			}

            return file;
        }

		/// <summary>
		/// Passes over an image descriptor after its 0x2C byte: 8 bytes of left, top, width and
		/// height, then the packed byte, then a local table of 3 * 2^((Packed &amp; 7) + 1) bytes
		/// when bit 7 is set. Packed 0x85 skips 192 bytes of table.
		/// </summary>
		private static void SkipImageDescriptor ( ChunkContext context )
		{
			context.ႤႠ (8, SeekMode.Current);

			byte packed = context.ႤႭ();

			if ((packed & 0x80) == 0x80)
			{
				long tableSize = (long) (3 * (1 << ( (int)(packed & 0x07) + 1)));

				context.ႤႠ (tableSize, SeekMode.Current);
			}
		}

		/// <summary>
		/// Passes over data sub-blocks, each a length byte followed by that many bytes, until a
		/// zero length; the zero byte is consumed too.
		/// </summary>
		private static void SkipSubBlocks ( ChunkContext context )
		{
			byte blockSize;
			while ((blockSize = context.ႤႭ()) != 0)
			{
				context.ႤႠ (blockSize, SeekMode.Current);
			}
			// the terminator : 0
		}

		/// <summary>
		/// Dispatches on the four known labels; any other label skips nothing.
		/// </summary>
		private static void SkipExtension (ChunkContext context, byte label)
		{
			switch (label)
			{
				case 0x01:
					SkipPlainTextExtension (context);
					break;
				case 0xF9:
					SkipGraphicControlExtension (context);
					break;
				case 0xFE:
					SkipCommentExtension (context);
					break;
				case 0xFF:
					SkipApplicationExtension (context);
					break;
			}
		}
		
		/// <summary>
		/// Fixed size: the size byte (4), four data bytes and the terminator make 6.
		/// </summary>
		private static void SkipGraphicControlExtension ( ChunkContext context )
		{
			context.ႤႠ (6, SeekMode.Current);
		}


		/// <summary>
		/// Passes over the size byte and the twelve fixed fields (13 = 4 + 9), then the text
		/// sub-blocks. If that fails with any exception, sub-block skipping is tried again from
		/// wherever the context then stands.
		/// </summary>
		private static void SkipPlainTextExtension ( ChunkContext context )
		{
			try
			{
				context.ႤႠ (4 + 9, SeekMode.Current);
				SkipSubBlocks (context);
			}
			catch
			{
				SkipSubBlocks (context);
			}
		}


		private static void SkipCommentExtension ( ChunkContext context )
		{
			SkipSubBlocks (context);
		}

		/// <summary>
		/// The block size byte gives the number of identifier and code bytes that follow (11 as
		/// written by WriteApplication). They are skipped before the data sub-blocks.
		/// </summary>
		private static void SkipApplicationExtension (ChunkContext context)
		{
			byte blockSize;
			blockSize = context.ႤႭ();

			context.ႤႠ ((long)blockSize, SeekMode.Current);

			SkipSubBlocks (context);
		}

		/// <summary>
		/// Parses one extension body after its label and appends the resulting struct, boxed, to
		/// extensions; a label outside the four cases adds null. Metadata goes into tree only when
		/// readMetadata is true.
		/// </summary>
		private void ReadExtension (ChunkContext context, ImGearMetadataTree tree,
							System.Collections.ArrayList extensions, byte label, bool readMetadata)
		{
			object extension = null;

			switch (label)
			{
				case 0x01:
					extension = ReadPlainTextExtension (context, tree, readMetadata);
					break;
				case 0xF9:
					extension = ReadGraphicControlExtension (context, tree, readMetadata);
					break;
				case 0xFE:
					extension = ReadCommentExtension (context, tree, readMetadata);
					break;
				case 0xFF:
					extension = ReadApplicationExtension (context, tree, readMetadata);
					break;
			}
			
			extensions.Add (extension);
		}
	
		/// <summary>
		/// Reads a graphic control block. Packed is split into disposal method (bits 2-4), user
		/// input (bit 1) and transparency (bit 0); Packed 0x09 gives disposal 2, no user input,
		/// transparency on. The packed-field leaves go into a nested tree under the control tree,
		/// which joins tree only if non-empty. A truncated block warns and returns the fields read
		/// so far; a nonzero terminator raises GIF_CORRUPT.
		/// </summary>
		private object ReadGraphicControlExtension (ChunkContext context, ImGearMetadataTree tree, bool readMetadata)
		{
			GifGraphicControl control = new GifGraphicControl();
			ImGearMetadataTree controlTree = null;
			ImGearMetadataTree packedTree = null;

			if (readMetadata)
			{
				controlTree = new ImGearMetadataTree 
							(ImGearMetadataFormats.GIF, (int) ImGearGIFTagIDs.GIF_GRAPH_CTRL);
				
                packedTree = new ImGearMetadataTree
                            (ImGearMetadataFormats.GIF, (int) ImGearGIFTagIDs.GIF_GRAPH_CTRL_0);
			}

			try
			{
				// This first byte is the block size in the GIF layout; it is not checked.
				context.ႤႭ();

				control.Packed = context.ႤႭ();

				if (readMetadata)
				{
					byte disposalMethod = (byte)((control.Packed >> 2) & 0x07);
					
					packedTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_DISPOSAL_METHOD, disposalMethod, 
						ImGearNativeDataTypes.UINT8, false)
						);
					
                    Boolean flag = (control.Packed & 2) == 2;
					packedTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_USER_INPUT_FLAG, 
						flag, 
						ImGearNativeDataTypes.BOOLEAN, false)
						);

					flag = (control.Packed & 1) == 1;
					packedTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_TRANSPARENCY_FLAG,
						flag,
						ImGearNativeDataTypes.BOOLEAN, false)
						);
				}

				control.DelayTime = (ushort) context.ႳႨ();

				if (readMetadata)
				{
					controlTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_DELAY_TIME,
						control.DelayTime,
						ImGearNativeDataTypes.UINT16, false)
						);
                }

				control.ColorIndex = context.ႤႭ();

				if (readMetadata)
				{
					controlTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_TRANSPARENCY_INDEX,
						control.ColorIndex,
						ImGearNativeDataTypes.UINT8, false)
						);
				}

				// must be 0
				if (context.ႤႭ () != 0)
				{
					ImGearException.ThrowError
							(ImGearErrorCodes.GIF_CORRUPT);
				}

			}
			catch (System.IO.EndOfStreamException)
			{
                ImGearWarning.ႳႳ(ImGearErrorCodes.GIF_EXTENSION_CORRUPT, StringDecoderB.Decode (919233910));
			}

			if (readMetadata)
			{
				if (packedTree.Children.Count > 0)
				{
					controlTree.Children.Add (packedTree);
				}

				if (controlTree.Children.Count > 0)
				{
					tree.Children.Add (controlTree);
				}
			}


			return control;
		}

		/// <summary>
		/// Reads a plain text block. The size byte is dropped, then come the grid position and
		/// size, the cell size, the two color indexes and the text sub-blocks. With readMetadata,
		/// each field becomes a leaf, and the subtree joins tree only if non-empty, so a truncated
		/// block keeps the leaves read before the EOF warning.
		/// </summary>
		private object ReadPlainTextExtension (ChunkContext context, ImGearMetadataTree tree, bool readMetadata)
		{
			GifPlainTextExtension text = new GifPlainTextExtension();
			ImGearMetadataTree textTree = null;

			if (readMetadata)
			{
				textTree = new ImGearMetadataTree 
							(ImGearMetadataFormats.GIF, (int) ImGearGIFTagIDs.GIF_PLAIN_TXT);
			}

			try
			{
				context.ႤႭ();

				text.TextGridLeft = (ushort) context.ႳႨ();

				if (readMetadata)
				{
					textTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_TEXT_GRID_LEFT_POS,
						text.TextGridLeft,
						ImGearNativeDataTypes.UINT16, false)
						);
				}

				text.TextGridTop = (ushort) context.ႳႨ();

				if (readMetadata)
				{
					textTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_TEXT_GRID_TOP_POS,
						text.TextGridTop,
						ImGearNativeDataTypes.UINT16, false)
						);
				}
	
				text.TextGridWidth = (ushort) context.ႳႨ();

				if (readMetadata)
				{
					textTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_TEXT_GRID_WIDTH,
						text.TextGridWidth,
						ImGearNativeDataTypes.UINT16, false)
						);
				}

				text.TextGridHeight = (ushort) context.ႳႨ();
		
				if (readMetadata)
				{
					textTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_TEXT_GRID_HEIGHT,
						text.TextGridHeight,
						ImGearNativeDataTypes.UINT16, false)
						);
				}

				text.CellWidth = context.ႤႭ();

				if (readMetadata)
				{
					textTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_TEXT_CELL_WIDTH,
						text.CellWidth,
						ImGearNativeDataTypes.UINT8, false)
						);
				}


				text.CellHeight = context.ႤႭ();

				if (readMetadata)
				{
					textTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_TEXT_CELL_HEIGHT,
						text.CellHeight,
						ImGearNativeDataTypes.UINT8, false)
						);
				}

				text.TextFgColorIndex = context.ႤႭ();

				if (readMetadata)
				{
					textTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_TEXT_FG_COLOR_INDEX,
						text.TextFgColorIndex,
						ImGearNativeDataTypes.UINT8, false)
						);
				}

				text.TextBgColorIndex = context.ႤႭ();

				if (readMetadata)
				{
					textTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_TEXT_BG_COLOR_INDEX,
						text.TextBgColorIndex,
						ImGearNativeDataTypes.UINT8, false)
						);
				}


				text.Data = ReadSubBlocks (context);

				if (readMetadata)
				{
					textTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_TEXT_PLAIN_TXT,
						ByteEncoding.ႳႣ ( text.Data.Length, text.Data, 0 ),
						ImGearNativeDataTypes.ASCII, false)
						);
				}
			}
			catch (System.IO.EndOfStreamException)
			{
                ImGearWarning.ႳႳ(ImGearErrorCodes.GIF_EXTENSION_CORRUPT, TextResolver2.GetString (919233908));
			}

			if (readMetadata)
			{
				if (textTree.Children.Count > 0)
				{
					tree.Children.Add (textTree);
				}
			}

			return text;
		}

		/// <summary>
		/// Reads the comment sub-blocks into one array. With readMetadata, the text is added
		/// directly to tree as a GIF_COMMENT leaf, which BuildPageState looks for when saving.
		/// </summary>
		private object ReadCommentExtension (ChunkContext context, ImGearMetadataTree tree, bool readMetadata)
		{
			GifCommentExtension comment = new GifCommentExtension();

			try
			{
				comment.Data = ReadSubBlocks (context);

				if (readMetadata)
				{
					tree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_COMMENT,
						ByteEncoding.ႳႣ ( comment.Data.Length, comment.Data, 0 ),
						ImGearNativeDataTypes.ASCII, false)
						);
				}
			}
			catch (System.IO.EndOfStreamException)
			{
                ImGearWarning.ႳႳ(ImGearErrorCodes.GIF_EXTENSION_CORRUPT, TextResolver2.GetString (919233911));
			}
			return comment;
		}
		
		/// <summary>
		/// Reads an application block. The size byte is split into an identifier of up to 8 bytes
		/// and an authentication code made of the rest: size 11 gives 8 and 3, size 5 gives 5 and
		/// 0. The data sub-blocks follow.
		/// </summary>
		private object ReadApplicationExtension (ChunkContext context, ImGearMetadataTree tree, bool readMetadata)
		{
			GifApplicationExtension application = new GifApplicationExtension();
			ImGearMetadataTree applicationTree = null;

			if (readMetadata)
			{
				applicationTree = new ImGearMetadataTree
							(ImGearMetadataFormats.GIF, (int) ImGearGIFTagIDs.GIF_APP_EXT);
			}

			try
			{
				byte blockSize = context.ႤႭ();

				int identifierLength = Math.Min ((int) blockSize, 8);

				application.Identifier = context.ႰႠ (identifierLength);

				if (readMetadata)
				{
					applicationTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF,
						(int) ImGearGIFTagIDs.GIF_APP_EXT_APP_ID,
						ByteEncoding.ႳႣ ( application.Identifier.Length, application.Identifier, 0 ),
						ImGearNativeDataTypes.ASCII, false)
						);
				}

				application.AuthentCode = context.ႰႠ (blockSize - identifierLength);

				if (readMetadata)
				{
					applicationTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_APP_EXT_APP_AUTH_CODE,
						application.AuthentCode,
						ImGearNativeDataTypes.UINT8, false)
						);
				}


				application.Data = ReadSubBlocks (context);

				if (readMetadata)
				{
					applicationTree.Children.Add (new ImGearMetadataLeaf
						(ImGearMetadataFormats.GIF, 
						(int) ImGearGIFTagIDs.GIF_APP_EXT_APP_APP_DATA,
						application.Data,
						ImGearNativeDataTypes.RGB_LIST, false)
						);
				}
			}
			catch (System.IO.EndOfStreamException)
			{
                ImGearWarning.ႳႳ(ImGearErrorCodes.GIF_EXTENSION_CORRUPT, TextResolver.GetString (919233871));
			}

			if (readMetadata)
			{
				if (applicationTree.Children.Count > 0)
				{
					tree.Children.Add (applicationTree);
				}
			}

			return application;
		}

		/// <summary>
		/// Concatenates sub-blocks into one array through a temporary ChunkContext, stopping at a
		/// zero length. If input ends midway, a warning is raised and the bytes gathered so far are
		/// returned.
		/// </summary>
		private byte[] ReadSubBlocks ( ChunkContext context )
		{
			byte[] result = null;

			// stick everything together

			ChunkContext buffer = ChunkContext.ႳႥ();
			
			byte blockSize;
			try
			{
				while ((blockSize = context.ႤႭ()) > 0)
				{
					byte[] block = context.ႰႠ ((int) blockSize);
					buffer.ႥႠ (block);
				}
			}
			catch (System.IO.EndOfStreamException)
			{
                ImGearWarning.ႳႳ(ImGearErrorCodes.GIF_EXTENSION_CORRUPT, StringDecoder.Decode (919233911));
			}

			// copy out
			
			int length = (int) buffer.ႳႭ (); 
			buffer.ႤႠ (0, SeekMode.Begin);

			result = buffer.ႰႠ (length);

			return result;
		}

		
		/// <summary>
		/// Reads left, top, width, height and packed after the 0x2C byte. With bit 7 set, Bpp is
		/// replaced by the local table's (Packed &amp; 7) + 1 and 3 * 2^Bpp table bytes are read,
		/// so a local table overrides the global depth.
		/// </summary>
		private void ReadImageDescriptor ( ChunkContext context, GifFile file )
		{
			file.Image.Left = (ushort) context.ႳႨ ();
			file.Image.Top = (ushort) context.ႳႨ ();
			
			file.Image.Width = (ushort) context.ႳႨ ();
			file.Image.Height = (ushort) context.ႳႨ ();
			
			file.Image.Packed = context.ႤႭ ();
			
			if ( (file.Image.Packed & 0x80) == 0x80 )
			{
				// use local color map

				file.Bpp = (byte) ((file.Image.Packed & 0x07) + 1);

				if (file.Bpp == 0)
				{
					ImGearException.ThrowError (
							ImGearErrorCodes.GIF_CANT_DO_0_BPP,
							TextResolver.GetString (919233870),
							(int) file.Bpp);
				}

				int tableSize = 3 * (1 << file.Bpp);
				file.Image.RGB = context.ႰႠ (tableSize);
			}
		}

		/// <summary>
		/// The same scan as GetPageCount, but it does not set the byte order or save the position
		/// itself; WritePage uses it on an existing file.
		/// </summary>
		public int CountPages (ChunkContext context)
		{
            GifPageInfo pageInfo = new GifPageInfo ();
			pageInfo.Load (context);
			int pageCount = pageInfo.ႳႥ ();
			return pageCount;
		}

        /// <summary>
        /// Like GetPageCount, but also builds the header and screen metadata before restoring the
        /// position the same way.
        /// </summary>
        public override PageInfoBase ReadPageInfo (ChunkContext context, bool readMetadata, EncodeSettings settings)
		{
			context.ႰႣ (ByteOrder2.LittleEndian);
			long position = context.ႳႭ ();
			GifPageInfo pageInfo = new GifPageInfo ();
			pageInfo.Load (context);
			pageInfo.BuildMetadata ();
			context.ႤႠ (position, SeekMode.Begin);

			return pageInfo;
		}

		/// <summary>
		/// Rebuilds extension structs from the page's metadata when its root is a GIF header
		/// container tree. Comment leaves and plain text, graphic control and application subtrees
		/// go before the image; a GIF_ALL subtree, as ReadRasterData builds it, goes after.
		/// </summary>
		private GifPageState BuildPageState (ImGearRasterPage page, ConversionInfo conversion)
		{
			GifPageState state = new GifPageState();
			ImGearMetadataNode root = ((ImGearPage)page).Metadata == null
				? null : ((ImGearPage)page).Metadata.Child;

			if (root != null && root is ImGearMetadataTree)
			{
				ImGearMetadataTree rootTree = (ImGearMetadataTree) root;

				if (rootTree.Format == ImGearMetadataFormats.GIF
						&& rootTree.Tag == (int) 
                                ImGearGIFTagIDs.GIF_HEADER_CONTAINER)
				{
					ImGearMetadataTree subtree;
					ImGearMetadataLeaf leaf;

					foreach (ImGearMetadataNode node in rootTree.Children)
					{
						// The walk ends at the first non-GIF child or the first leaf without data,
						// so no node after it is considered.
						if (node.Format != ImGearMetadataFormats.GIF)
						{
							break;
						}

						if (node is ImGearMetadataLeaf)
						{
							leaf = (ImGearMetadataLeaf) node;

							if( leaf.Data == null )
							{
								break;
							}

							ImGearGIFTagIDs leafTag =
									(ImGearGIFTagIDs) (leaf.Tag);

							switch (leafTag)
							{
								case ImGearGIFTagIDs.
									GIF_COMMENT:
								{
									GifCommentExtension comment = new 
												GifCommentExtension();
									comment.Data = 
											ByteEncoding.ႼႠ ((string)leaf.Data);

									state.BeforeImgExtList.Add (comment);

									break;
								}
							}
						}
						else if (node is ImGearMetadataTree)
						{
							subtree = (ImGearMetadataTree) node;

							ImGearGIFTagIDs subtreeTag;
							subtreeTag = (ImGearGIFTagIDs) (subtree.Tag);

							switch (subtreeTag)
							{
								case ImGearGIFTagIDs.GIF_PLAIN_TXT: 
									ReadPlainTextMetadata (subtree, state.BeforeImgExtList ); 
									break;
								case ImGearGIFTagIDs.
									GIF_GRAPH_CTRL: 
									ReadGraphicControlMetadata (subtree, state.BeforeImgExtList); 
									break;
								case ImGearGIFTagIDs.
									GIF_APP_EXT: 
									ReadApplicationMetadata (subtree, state.BeforeImgExtList); 
									break;
								case ImGearGIFTagIDs.
									GIF_ALL: 
									ReadExtensionsMetadata (subtree, state.AfterImgExtList); 
									break;
							}
						}
					}
				}
			}

			// Runs after the metadata walk so that it can update a graphic control that came from
			// metadata instead of adding a second one.
			ApplyTransparency (ref state, page, conversion);

			return state;
		}

		/// <summary>
		/// Finds the page's transparency display color in the palette (the conversion palette
		/// first, else the DIB palette) and marks it in a graphic control before the image. The
		/// last graphic control in BeforeImgExtList is updated; if there is none, a new one with
		/// delay 0 is added. Nothing changes when transparency, its color or a palette is missing,
		/// or when no palette entry matches.
		/// </summary>
		private void ApplyTransparency (ref GifPageState state, ImGearRasterPage page, ConversionInfo conversion)
		{
			// look for transparency

			if (((ImGearPage)page).Transparency == null)
			{
				return;
			}

			if (((ImGearPage)page).Transparency.DisplayColor == null)
			{
				return;
			}

			ImGearRGBQuad[] palette = conversion.ColorSpaceAttribs.Palette != null
				? conversion.ColorSpaceAttribs.Palette
				: ((ImGearPage)page).DIB.Palette;

			if (palette == null)
			{
				return;
			}

			// controlIndex ends at -1 when BeforeImgExtList holds no graphic control.
			int controlIndex = state.BeforeImgExtList.Count - 1;

			while (controlIndex >= 0 && !(state.BeforeImgExtList [controlIndex] is GifGraphicControl))
			{
				controlIndex--;
			}

			// look for it

			int colorIndex = palette.Length - 1;

			// The search runs from the end, so the highest matching index wins: if entries 3 and 9
			// both equal the color, 9 is used.
			while (colorIndex >= 0)
			{
				if (palette[colorIndex].Red == 
					((ImGearPage)page).Transparency.DisplayColor.Red &&
						palette[colorIndex].Green == 
					((ImGearPage)page).Transparency.DisplayColor.Green &&
						palette[colorIndex].Blue == 
					((ImGearPage)page).Transparency.DisplayColor.Blue)
				{
					break;
				}

				colorIndex--;
			}

			if (colorIndex < 0 || colorIndex >= palette.Length)
			{
				return;
			}

			if (controlIndex < 0)
			{
				GifGraphicControl newControl = new GifGraphicControl();

				newControl.DelayTime = (ushort) (0);
				newControl.ColorIndex = (byte) colorIndex;
				
				// Only the transparency bit is set; disposal method and user input stay 0.
				newControl.Packed = (byte) (0x01);

				state.BeforeImgExtList.Add (newControl);
			}
			else
			{
				// see if graph ctrl structure must be updated

				GifGraphicControl control = (GifGraphicControl) state.BeforeImgExtList [controlIndex];

				control.ColorIndex = (byte) colorIndex;
				control.Packed |= 0x01;		// transparency flag

				// GifGraphicControl is a struct, so control is a copy and must be stored back for
				// the change to reach the list.
				state.BeforeImgExtList [controlIndex] = control;
			}
		}

		/// <summary>
		/// Reads the post-image GIF_ALL subtree. Graphic control, plain text and application
		/// subtrees become structs; leaves, including comments, are passed over.
		/// </summary>
		private void ReadExtensionsMetadata (ImGearMetadataTree tree, System.Collections.ArrayList extensions)
		{
			foreach (ImGearMetadataNode node in tree.Children)
			{
				if (node is ImGearMetadataTree)
				{
					ImGearMetadataTree subtree = (ImGearMetadataTree) node;

					switch ((ImGearGIFTagIDs) (subtree.Tag))
					{
						case ImGearGIFTagIDs.GIF_GRAPH_CTRL: 
							ReadGraphicControlMetadata (subtree, extensions); 
							break;
						case ImGearGIFTagIDs.
								GIF_PLAIN_TXT: 
							ReadPlainTextMetadata (subtree, extensions); 
							break;
						case ImGearGIFTagIDs.
                                GIF_APP_EXT: 
							ReadApplicationMetadata (subtree, extensions); 
							break;
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds a graphic control from leaves. Delay and transparency index are copied
		/// directly. The packed byte is built by OR-ing the disposal method (masked to 3 bits and
		/// shifted left 2), user input as 0x02 and transparency as 0x01, so disposal 2 with
		/// transparency gives 0x09. A leaf with null data stops the scan at its level, and the
		/// control is added even if nothing was found.
		/// </summary>
		private void ReadGraphicControlMetadata (ImGearMetadataTree tree, System.Collections.ArrayList extensions)
		{
			GifGraphicControl control = new GifGraphicControl ();

			foreach (ImGearMetadataNode node in tree.Children)
			{
				if (node is ImGearMetadataLeaf)
				{
					ImGearMetadataLeaf leaf = (ImGearMetadataLeaf) node;

					if( leaf.Data == null )
					{
						break;
					}

					switch ((ImGearGIFTagIDs) (leaf.Tag))
					{
						case ImGearGIFTagIDs.GIF_DELAY_TIME: 
							control.DelayTime = (ushort) leaf.Data; break;
						case ImGearGIFTagIDs.
                                GIF_TRANSPARENCY_INDEX: 
							control.ColorIndex = (byte) leaf.Data; break;
					}
				}
				else if (node is ImGearMetadataTree)
				{
					ImGearMetadataTree packedTree = (ImGearMetadataTree) node;
					if (packedTree.Tag == (int) 
						ImGearGIFTagIDs.GIF_GRAPH_CTRL_0)
					{
						foreach (ImGearMetadataNode packedNode in packedTree.Children)
						{
							if (packedNode is ImGearMetadataLeaf)
							{
								ImGearMetadataLeaf packedLeaf = 
										(ImGearMetadataLeaf) packedNode;

								if( packedLeaf.Data == null )
								{
									break;
								}

								switch ((ImGearGIFTagIDs)
											(packedLeaf.Tag))
								{
									case ImGearGIFTagIDs.
											GIF_DISPOSAL_METHOD: 
										control.Packed |= (byte) (((byte) packedLeaf.Data & 0x07) <<2 ); break;
									case ImGearGIFTagIDs.
											GIF_USER_INPUT_FLAG: 
										if ((bool) packedLeaf.Data)
										{
											control.Packed |= (byte) (0x02); 
										}
										break;
									case ImGearGIFTagIDs.
											GIF_TRANSPARENCY_FLAG: 
										if ((bool) packedLeaf.Data)
										{
											control.Packed |= (byte) (0x01); 
										}
										break;
								}
							}
						}
					}
				}
			}

			extensions.Add (control);
		}

		/// <summary>
		/// Rebuilds a plain text extension from leaves, turning the text string back into bytes. A
		/// leaf with null data ends the scan, and the struct is added with whatever was set.
		/// </summary>
		private void ReadPlainTextMetadata ( ImGearMetadataTree tree,
                        System.Collections.ArrayList extensions)
		{
			GifPlainTextExtension text = new GifPlainTextExtension ();

			foreach (ImGearMetadataNode node in tree.Children)
			{
				if (node is ImGearMetadataLeaf)
				{
					ImGearMetadataLeaf leaf = 
							(ImGearMetadataLeaf) node;

					if( leaf.Data == null )
					{
						break;
					}

					switch ((ImGearGIFTagIDs) (leaf.Tag))
					{
						case ImGearGIFTagIDs.GIF_TEXT_GRID_LEFT_POS: 
							text.TextGridLeft = (ushort) leaf.Data; break;
						case ImGearGIFTagIDs.GIF_TEXT_GRID_TOP_POS: 
							text.TextGridTop = (ushort) leaf.Data; break;
						case ImGearGIFTagIDs.GIF_TEXT_GRID_WIDTH: 
							text.TextGridWidth = (ushort) leaf.Data; break;
						case ImGearGIFTagIDs.
                                GIF_TEXT_GRID_HEIGHT: 
							text.TextGridHeight = (ushort) leaf.Data; break;
						case ImGearGIFTagIDs.GIF_TEXT_CELL_WIDTH: 
							text.CellWidth = (byte) leaf.Data; break;
						case ImGearGIFTagIDs.GIF_TEXT_CELL_HEIGHT: 
							text.CellHeight = (byte) leaf.Data; break;
						case ImGearGIFTagIDs.GIF_TEXT_FG_COLOR_INDEX: 
							text.TextFgColorIndex = (byte) leaf.Data; break;
						case ImGearGIFTagIDs.GIF_TEXT_BG_COLOR_INDEX: 
							text.TextBgColorIndex = (byte) leaf.Data; break;
						case ImGearGIFTagIDs.GIF_TEXT_PLAIN_TXT: 
							text.Data = ByteEncoding.ႼႠ ((string)leaf.Data); break;
					}
				}
			}

			extensions.Add (text);
		}
	
		/// <summary>
		/// Rebuilds an application extension. The byte arrays are cloned, so the struct does not
		/// share arrays with the metadata leaves.
		/// </summary>
		private void ReadApplicationMetadata ( ImGearMetadataTree tree,
                         System.Collections.ArrayList extensions)
		{
			GifApplicationExtension application = new GifApplicationExtension ();

			foreach (ImGearMetadataNode node in tree.Children)
			{
				if (node is ImGearMetadataLeaf)
				{
					ImGearMetadataLeaf leaf = (ImGearMetadataLeaf) node;

					if( leaf.Data == null )
					{
						break;
					}

					switch ((ImGearGIFTagIDs) (leaf.Tag))
					{
						case ImGearGIFTagIDs.GIF_APP_EXT_APP_ID: 
							application.Identifier = 
								ByteEncoding.ႼႠ ((string)leaf.Data); break;
						case ImGearGIFTagIDs.GIF_APP_EXT_APP_AUTH_CODE: 
							application.AuthentCode = 
                                (byte[])(((byte[]) (leaf.Data)).Clone()); break;
						case ImGearGIFTagIDs.
                                GIF_APP_EXT_APP_APP_DATA: 
							application.Data = (byte[])(((byte[]) (leaf.Data)).Clone());
                            break;
					}
				}
			}

			extensions.Add (application);
		}
	
		/// <summary>
		/// Writes the signature, version and screen fields in the order ReadHeader reads them, then
		/// the global table when the flag is set and a table exists.
		/// </summary>
		private void WriteHeader (ChunkContext stream, GifFile file)
		{
			stream.ႥႠ (file.Signature);
			stream.ႥႠ (file.Version);

			stream.ႰႼ (file.Screen.Width);
			stream.ႰႼ (file.Screen.Height);
			stream.ႰႭ (file.Screen.Packed);
			stream.ႰႭ (file.Screen.BgrColor);
			stream.ႰႭ (file.Screen.AspectRatio);

			if ((file.Screen.Packed & 0x80) == 0x80 && file.Screen.RGB != null)
			{
				stream.ႥႠ (file.Screen.RGB);
			}
		}

		/// <summary>
		/// Writes each struct in list order, dispatching by type; any other object, null included,
		/// is skipped.
		/// </summary>
		private void WriteExtensions (ChunkContext stream, System.Collections.ArrayList extensions)
		{
			foreach (object extension in extensions)
			{
				if (extension is GifGraphicControl)
				{
					WriteGraphicControl (stream, (GifGraphicControl) extension);
				}
				else if (extension is GifPlainTextExtension)
				{
					WritePlainText (stream, (GifPlainTextExtension) extension);
				}
				else if (extension is GifCommentExtension)
				{
					WriteComment (stream, (GifCommentExtension) extension);
				}
				else if (extension is GifApplicationExtension)
				{
					WriteApplication (stream, (GifApplicationExtension) extension);
				}
			}
		}


		/// <summary>
		/// Writes the 0x2C separator, position and size, and the packed byte, then the local table
		/// when bit 7 is set and RGB is non-null.
		/// </summary>
		private void WriteImageDescriptor (ChunkContext stream, GifImageDescriptor descriptor)
		{
			stream.ႰႭ (0x2C);
			stream.ႰႼ (descriptor.Left);
			stream.ႰႼ (descriptor.Top);
			stream.ႰႼ (descriptor.Width);
			stream.ႰႼ (descriptor.Height);
			stream.ႰႭ (descriptor.Packed);
			
			if ((descriptor.Packed & 0x80) == 0x80 && descriptor.RGB != null)
			{
				stream.ႥႠ (descriptor.RGB);
			}
		}
	
		/// <summary>
		/// Fixed layout: introducer, 0xF9 label, size 4, packed, a 16-bit delay, color index and a
		/// zero terminator, matching what ReadGraphicControlExtension and
		/// SkipGraphicControlExtension expect.
		/// </summary>
		private void WriteGraphicControl (ChunkContext stream, GifGraphicControl control)
		{
			stream.ႰႭ (0x21);
			stream.ႰႭ (0xF9);
			stream.ႰႭ(0x04);

			stream.ႰႭ (control.Packed);
			stream.ႰႼ (control.DelayTime);
			stream.ႰႭ (control.ColorIndex);
			stream.ႰႭ (0x00);
		}

		/// <summary>
		/// Size byte 12 covers the four 16-bit grid fields and the four single-byte fields written
		/// after it.
		/// </summary>
		private void WritePlainText (ChunkContext stream, GifPlainTextExtension text)
		{
			stream.ႰႭ (0x21);
			stream.ႰႭ (0x01);
			stream.ႰႭ (0x0C);
			stream.ႰႼ (text.TextGridLeft);
			stream.ႰႼ (text.TextGridTop);
			stream.ႰႼ (text.TextGridWidth);
			stream.ႰႼ (text.TextGridHeight);
			stream.ႰႭ (text.CellWidth);
			stream.ႰႭ (text.CellHeight);
			stream.ႰႭ (text.TextFgColorIndex);
			stream.ႰႭ (text.TextBgColorIndex);

			WriteSubBlocks (stream, text.Data);
		}

		private void WriteComment (ChunkContext stream, GifCommentExtension comment)
		{
			stream.ႰႭ (0x21);
			stream.ႰႭ (0xFE);
			
			WriteSubBlocks (stream, comment.Data);
		}

		/// <summary>
		/// Always declares 11 bytes, then writes Identifier as stored and exactly 3 authentication
		/// bytes. A shorter code is padded with zeros (two bytes get a third byte of 0), and a
		/// longer one is cut to 3.
		/// </summary>
		private void WriteApplication (ChunkContext stream, GifApplicationExtension application)
		{
			stream.ႰႭ (0x21);
			stream.ႰႭ (0xFF);
			stream.ႰႭ (11);

			stream.ႥႠ (application.Identifier);

			byte[] authCode = new byte [3];

			// copy down as much as we can
			Array.Copy (application.AuthentCode, 0, authCode, 0, 
					application.AuthentCode.Length < authCode.Length 
						? application.AuthentCode.Length : authCode.Length);

			stream.ႥႠ (authCode);

			WriteSubBlocks (stream, application.Data);
		}

		/// <summary>
		/// Splits data into sub-blocks of at most 255 bytes followed by a zero terminator: 300
		/// bytes become blocks of 255 and 45, then 0. An empty array writes only the terminator.
		/// The outer loop runs once.
		/// </summary>
		private void WriteSubBlocks (ChunkContext stream, byte[] data)
		{
			while (true)
			{
				int remaining = data.Length;

				byte blockSize = 0xFF;
				int position = 0;

				while (remaining != 0)
				{
					if (remaining >= 0xFF)
					{
						blockSize = 0xFF;
					}
					else 
					{
						blockSize = (byte) remaining;
					}
						
					stream.ႰႭ (blockSize);
					stream.Ⴈ (data, position, blockSize);

					remaining -= blockSize;
					position += blockSize;
				}

				stream.ႰႭ (0x00);
				break;
			}
		}

	    /// <summary>
	    /// Offers palette channel descriptors for depths 1 through 8 to EncoderFactory.ႷႠ. When
	    /// conversion is allowed and the result has no palette, OUTPUT_CONVERSION_ERROR is raised;
	    /// a null result is returned as is, and WritePage reports it.
	    /// </summary>
	    public override ConversionInfo OpenWriter ( ImGearRasterPage page, EncodeSettings settings,
					ImGearCompressions compression, ImGearSaveOptions saveOptions, bool allowConversion)
		{
		    int bitDepth;

            ArrayList descriptors = new ArrayList();

            ConversionInfo conversion;

            bitDepth = 1;
            while (true)
            {
                if ((bitDepth > 8))
                    break;
                descriptors.Add(
                    new ChannelDescriptor (         
                    ImGearColorSpaceIDs.PALETTE,
                    bitDepth,
                    0,
                    null)
                    );
                bitDepth++;
            }

            conversion = EncoderFactory.ႷႠ (page, descriptors, saveOptions, allowConversion);

            if (allowConversion == true
                && conversion != null
                && conversion.ColorSpaceAttribs.Palette == null)
            {
                ImGearException.ThrowError
                    (ImGearErrorCodes.OUTPUT_CONVERSION_ERROR, StringDecoderAlt.Decode (919233869));
            }

            return conversion;
		}


		/// <summary>
		/// A value type, so assigning or casting makes a copy; this matters in ApplyTransparency
		/// and ReadImage.
		/// </summary>
		private struct GifGraphicControl
		{
			public byte Packed;
			public ushort DelayTime;
			public byte ColorIndex;
		}

		private struct GifCommentExtension
		{
			public byte[] Data;
		}

		/// <summary>
		/// Fields in the order the plain text block stores them; Data holds the concatenated text
		/// sub-blocks.
		/// </summary>
		private struct GifPlainTextExtension
		{
			public ushort TextGridLeft;
			public ushort TextGridTop;
			public ushort TextGridWidth;
			public ushort TextGridHeight;
			public byte CellWidth;
			public byte CellHeight;
			public byte TextFgColorIndex;
			public byte TextBgColorIndex;
			public byte[] Data;
		}

		/// <summary>
		/// Identifier and AuthentCode come from the application block header, and Data from its
		/// sub-blocks.
		/// </summary>
		private struct GifApplicationExtension
		{
			public byte[] Identifier;
			public byte[] AuthentCode;
			public byte[] Data;
		}

		/// <summary>
		/// Logical screen fields; RGB is the global table, three bytes per entry, present only with
		/// bit 7 of Packed.
		/// </summary>
		private struct GifScreenDescriptor
		{
			public ushort Width;
			public ushort Height;
			public byte Packed;
			public byte BgrColor;
			public byte AspectRatio;
			public byte[] RGB;
		}

		/// <summary>
		/// Image descriptor fields; RGB is the local table, used only when bit 7 of Packed is set.
		/// </summary>
		private struct GifImageDescriptor
		{
			public ushort Left;
			public ushort Top;
			public ushort Width;
			public ushort Height;
			public byte Packed;
			public byte[] RGB;
		}

		/// <summary>
		/// Extensions that WritePage writes around the image: BeforeImgExtList ahead of the
		/// descriptor and AfterImgExtList after the image data.
		/// </summary>
		private class GifPageState
		{
			public GifScreenDescriptor ScreenDesc = new GifScreenDescriptor();
			public GifImageDescriptor ImageDesc = new GifImageDescriptor();
			public System.Collections.ArrayList BeforeImgExtList =
					new System.Collections.ArrayList ();
			public System.Collections.ArrayList AfterImgExtList =
					new System.Collections.ArrayList ();
		}

		/// <summary>
		/// WritePage compares Version with 87 and 89; Interlace sets the descriptor's interlace
		/// bit.
		/// </summary>
		private class GifLoadOptions : EncodeSettings
		{
			public int Version;
			public bool Interlace;
		}

		/// <summary>
		/// Header and page-offset scan used for page counting and page info. Load must run before
		/// BuildMetadata, which reads the header Load stores.
		/// </summary>
		private class GifPageInfo : PageInfoBase
		{
			private GifFile file;

			public GifPageInfo ()
			{
			}

			public void Load ( ChunkContext context )
			{
				this.file = GifFormat.ReadHeader (context);
				m_PageOffsets = ReadPageOffsets (context);
			}

			/// <summary>
			/// Walks every block after the header, recording ႳႭ at each image separator and
			/// skipping images and extensions. Unknown extension labels raise GIF_CORRUPT; running
			/// out of input warns UNEXPECTED_EOF and returns the offsets found so far.
			/// </summary>
			private int[] ReadPageOffsets ( ChunkContext context )
			{
				System.Collections.ArrayList offsets
						= new System.Collections.ArrayList ();

				try
				{
					while (true)
					{
						byte blockType = context.ႤႭ ();

						if( blockType == 0x3B )
						{
							break;
						}
						else if (blockType == 0x2C)
						{
							offsets.Add ( (int)(context.ႳႭ()) );
							GifFormat.SkipImageDescriptor (context);
							// Skips the byte between the descriptor and the data sub-blocks, as in
							// ReadImage.
							context.ႤႠ (1, SeekMode.Current);
							GifFormat.SkipSubBlocks (context);
						}
						else if (blockType == 0x21)
						{
							byte label = context.ႤႭ ();

							switch (label)
							{
								case 0x01:
								case 0xF9:
								case 0xFE:
								case 0xFF:
									break;
								default:
									ImGearException.ThrowError (
										ImGearErrorCodes.GIF_CORRUPT,
                                        StringDecoderAlt.Decode (919233907),
                                        (int) label);
									break;
							}

							GifFormat.SkipExtension (context, label);
						}
					}
				}
				catch (System.IO.EndOfStreamException)
				{
                    ImGearWarning.ႳႳ(ImGearErrorCodes.UNEXPECTED_EOF, TextResolver2.GetString (919233910));
				}

                // The ArrayList holds boxed ints, which are copied into the array that Load stores
                // in m_PageOffsets.
                int[] result = new int[offsets.Count];

                for (int i = 0; i < offsets.Count; ++i)
                {
                    result[i] = (int)offsets[i];
                }

				return result;
			}

			public void BuildMetadata ()
			{
				m_Metadata = new ImGearMetadataTree 
								(ImGearMetadataFormats.GIF, (int) ImGearGIFTagIDs.GIF_HEADER_CONTAINER);

				file.AddHeaderMetadata (m_Metadata);
				file.AddScreenMetadata (m_Metadata);
			}
		}

		/// <summary>
		/// Parsed state of one GIF page. ReadHeader, ReadImageDescriptor and ReadImage fill it;
		/// ReadPage, ReadRasterData and WritePage use it.
		/// </summary>
		private class GifFile : FormatOptions
		{
			public byte[] Signature;
			public byte[] Version;
			public GifScreenDescriptor Screen;
			public GifImageDescriptor Image;
			/// <summary>
			/// Bits per pixel of the page, 1 to 8: taken from the global table size and replaced by
			/// the local table size when there is one.
			/// </summary>
			public byte Bpp;

			public bool GraphCtrlPresent;
			public GifGraphicControl GraphCtrl;

			/// <summary>
			/// Bit 0 of the graphic control's Packed. When no control was read, GraphCtrl keeps its
			/// zeroed default and this is false.
			/// </summary>
			public bool IsTransparent
			{
				get
				{
					return 
						(GraphCtrl.Packed & 0x01) > 0;
				}
			}

			/// <summary>
			/// Adds a header subtree with the signature and version as ASCII leaves; both arrays
			/// must already be set, as ReadHeader does.
			/// </summary>
			public void AddHeaderMetadata (ImGearMetadataTree root)
			{
                GifFile file = this;

				//~ GIF tree ~//
				ImGearMetadataTree headerTree = new ImGearMetadataTree 
								(ImGearMetadataFormats.GIF, (int) ImGearGIFTagIDs.GIF_HEADER);
				root.Children.Add (headerTree);

				headerTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_SIGNATURE_BYTES,
										ByteEncoding.ႳႣ ( file.Signature.Length, file.Signature, 0 ),
										ImGearNativeDataTypes.ASCII,
										true
									)
								);

				headerTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_VERSION_BYTES,
										ByteEncoding.ႳႣ ( file.Version.Length, file.Version, 0 ),
										ImGearNativeDataTypes.ASCII,
										true
									)
								);
			}

			/// <summary>
			/// Adds the screen descriptor subtree, with the packed byte split into flags: Packed
			/// 0xF7 gives global table on, color resolution 7, sort off, size 7. The global table
			/// itself is added as a leaf directly under root, not under the screen subtree.
			/// </summary>
			public void AddScreenMetadata (ImGearMetadataTree root)
			{
                GifFile file = this;	

				// create some common variables here

                bool flag;
                byte value;

				//~ Screen desc ~//
				ImGearMetadataTree screenTree = new ImGearMetadataTree 
								(ImGearMetadataFormats.GIF, (int) ImGearGIFTagIDs.GIF_SCREEN_DESCRIPTOR);
				root.Children.Add (screenTree);
				screenTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_LOGICAL_WIDTH, 
										file.Screen.Width,
										ImGearNativeDataTypes.UINT16,
										true
									)
								);

				screenTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_LOGICAL_HEIGHT, 
										file.Screen.Height,
										ImGearNativeDataTypes.UINT16,
										true
									)
								);

				ImGearMetadataTree packedTree = new ImGearMetadataTree 
								(ImGearMetadataFormats.GIF, (int) ImGearGIFTagIDs.GIF_PACKED_FIELD);
				screenTree.Children.Add (packedTree);

				flag = ((file.Screen.Packed & 0x80) == 0x80);
				packedTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_GLOBAL_COLOR_TABLE_FLAG,
										flag,
										ImGearNativeDataTypes.BOOLEAN,
										true
									)
								);

				value = (byte)( (file.Screen.Packed >> 4) & 0x07);
				packedTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_COLOR_RESOLUTION,
										value,
										ImGearNativeDataTypes.UINT8,
										true
									)
								);

				flag = ((file.Screen.Packed & 0x08) == 0x08);
				packedTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_COLOR_SORT_FLAG,
										flag,
										ImGearNativeDataTypes.BOOLEAN,
										true
									)
								);

				value = (byte)(file.Screen.Packed & 0x07);
				packedTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_COLOR_TABLE_SIZE,
										value,
										ImGearNativeDataTypes.UINT8,
										true
									)
								);


				screenTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_BGR_COLOR_INDEX,
										file.Screen.BgrColor,
										ImGearNativeDataTypes.UINT8,
										true
									)
								);

				screenTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_ASPECT_RATIO,
										file.Screen.AspectRatio,
										ImGearNativeDataTypes.UINT8,
										true
									)
								);

				// global color map
				
				if ((file.Screen.Packed & 0x80) == 0x80 && file.Screen.RGB != null)
				{
					root.Children.Add (
						new ImGearMetadataLeaf (
							ImGearMetadataFormats.GIF, 
							(int) ImGearGIFTagIDs.GIF_BGR_COLOR_MAP, 
							file.Screen.RGB,
							ImGearNativeDataTypes.RGB_LIST, true
						)
					);
				}
			}

			/// <summary>
			/// Adds the image descriptor subtree under file.ႳႥ(). The packed byte is split in the
			/// same way: 0xC5 gives local table on, interlace on, sort off, size 5.
			/// </summary>
			public void AddImageMetadata (ImGearMetadataTree root)
			{
                GifFile file = this;	

				//~ Image Descriptor ~//
				ImGearMetadataTree imageTree = new ImGearMetadataTree 
								(ImGearMetadataFormats.GIF, (int) ImGearGIFTagIDs.GIF_IMAGE_DESCRIPTOR);
				file.ႳႥ().Children.Add (imageTree);
				imageTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_IMG_POS_LEFT, 
										file.Image.Left,
										ImGearNativeDataTypes.UINT16,
										true
									)
								);
				imageTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_IMG_POS_TOP, 
										file.Image.Top,
										ImGearNativeDataTypes.UINT16,
										true
									)
								);
				imageTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_IMG_WIDTH, 
										file.Image.Width,
										ImGearNativeDataTypes.UINT16,
										true
									)
								);
				imageTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_IMG_HEIGHT, 
										file.Image.Height,
										ImGearNativeDataTypes.UINT16,
										true
									)
								);

				ImGearMetadataTree packedTree = new ImGearMetadataTree 
								(ImGearMetadataFormats.GIF, (int) ImGearGIFTagIDs.GIF_IMG_PACKED_FIELD);
				imageTree.Children.Add (packedTree);

				bool flag = (file.Image.Packed & 0x80) == 0x80; 
				packedTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_LOCAL_COLOR_TABLE_FLAG,
										flag,
										ImGearNativeDataTypes.BOOLEAN,
										true
									)
								);

				flag = (file.Image.Packed & 0x40) == 0x40;
				packedTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_INTERLACE_FLAG,
										flag,
										ImGearNativeDataTypes.BOOLEAN,
										true
									)
								);

				flag = (file.Image.Packed & 0x20) == 0x20;
				packedTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_IMG_SORT_FLAG,
										flag,
										ImGearNativeDataTypes.BOOLEAN,
										true
									)
								);

				byte tableSize = (byte)(file.Image.Packed & 0x07);
				packedTree.Children.Add (new ImGearMetadataLeaf 
									(
										ImGearMetadataFormats.GIF, 
										(int) ImGearGIFTagIDs.GIF_LOCAL_COLOR_TABLE_SIZE,
										tableSize,
										ImGearNativeDataTypes.UINT8,
										true
									)
								);
			}

			/// <summary>
			/// Compression reported for GIF pages: always GIF_LZW.
			/// </summary>
			public override ImGearCompressions Ⴓ 
			{
				get 
				{
					return ImGearCompressions.GIF_LZW;
				}
			}
		}
	}
}
