/*
 * Reads and writes single-page JPEG images for the imaging framework. Loading starts in
 * JpegLoadState.LoadFrom, which records the stream position and parses the header. ReadPage then
 * builds an empty raster page from the frame header. It takes resolution from EXIF, or from JFIF
 * when EXIF gives none, and rebuilds an embedded ICC profile from numbered metadata chunks.
 * ReadImageData seeks back to the recorded offset and decodes the pixels into that page. Saving
 * copies JpegSaveOptions into a codec scan-info object, and those options come from a named
 * parameter list that the constructor fills and GetSaveOptions reads back.
 */
using System;

using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.JPG;
using App.Strings;
using Compression;
using FaxModes;
using Formats2;
using IO2;
using Metadata;
using Pages;
using Tiff.Decoders;
using TiffJpegCodec;
using Utilities;

namespace App.Tiff
{
	/// <summary>
	///  Format handler for JPEG files.
	/// </summary>
	internal class JpegFormat : FormatHandlerBase
	{
		#region Constants

		/// <summary>
		/// The marker tag identifies the metadata subtrees that hold ICC chunks. Within each
		/// subtree, the data tag names the leaf with the profile bytes and the sequence tag names
		/// the leaf with the chunk's position.
		/// </summary>
		private const int IccProfileMarkerTag = 0xFFE2;
		private const int IccProfileDataTag = 393;
		private const int IccProfileSequenceTag = 394;
		/// <summary>
		/// The start-of-image marker, compared against the first two bytes read big-endian in
		/// IsJpegStream.
		/// </summary>
		private const ushort JpegSoiMarker = 0xFFD8;
		/// <summary>
		/// Cast to ImGearDecimationTypes to form the default decimation parameter.
		/// </summary>
		private const int DefaultDecimationType = 3;

		#endregion // Constants

		#region Constructor/Destructor

		/// <summary>
		/// Format info and parameters are set up here, so GetSaveOptions can look up every
		/// parameter on a fresh instance.
		/// </summary>
		public JpegFormat()
		{
			InitializeFormatInfo();
			InitializeParameters();
		}

		#endregion // Constructor/Destructor

		#region Overrides

		/// <summary>
		/// Copies each JpegSaveOptions field one-to-one into a scan-info object and lets the codec
		/// prepare the save. The settings must really be JpegSaveOptions, otherwise the cast throws
		/// InvalidCastException.
		/// </summary>
		public override ConversionInfo SavePage( ImGearRasterPage page, EncodeSettings settings, ImGearCompressions compression, ImGearSaveOptions saveOptions, bool flag )
		{
			JpegSaveOptions fmhParams        = (JpegSaveOptions)settings;

			JpegCodec.JpegScanInfo saveParams  = new JpegCodec.JpegScanInfo();
			saveParams.SaveQuality           = fmhParams.Quality;
			saveParams.DecimationType        = fmhParams.DecimationType;
			saveParams.SaveExif              = fmhParams.SaveExif;
			saveParams.SaveExistingExif      = fmhParams.SaveExistingExif;
			saveParams.SaveType            = fmhParams.SaveType;
			saveParams.Predictor           = fmhParams.Predictor;
			saveParams.Allow32bit          = fmhParams.Allow32bit;
			saveParams.Allow32bitRGBA      = fmhParams.Allow32bitRGBA;
			saveParams.AllowLossy12bpcSaving = fmhParams.AllowLossy12bpcSaving;

			return JpegCodec.PrepareSave( page, saveParams, flag, saveOptions );
		}

		private void InitializeFormatInfo()
		{
			m_ID = ImGearFormats.JPG;
			m_Name = TextResolver.GetString( 919233895 );
			m_FullName = MessageStringCache.GetMessage( 919233919 );
			m_DefaultExtension = StringCache.GetString( 919233888 );
			m_MIMEType = StringDecoderB.Decode( 919233890 );
		}

		/// <summary>
		/// Registers nine parameters with their defaults, for example 70 for the first.
		/// GetSaveOptions fetches them by name and casts each value to a fixed type, so the key and
		/// the value type registered here must match what it reads for each option.
		/// </summary>
		private void InitializeParameters()
		{
			m_Parameters.AddParameter( new ImGearControlParameter( StringDecoderThree.DecodeString( 919233888 ), 70 ) );
			m_Parameters.AddParameter( new ImGearControlParameter( StringDecoderTwo.DecodeString( 919233916 ), (ImGearDecimationTypes)DefaultDecimationType ) );
			m_Parameters.AddParameter( new ImGearControlParameter( StringDecoderB.Decode( 919233917 ), false ) );
			m_Parameters.AddParameter( new ImGearControlParameter( TextResolver.GetString( 919233894 ), true ) );
			m_Parameters.AddParameter( new ImGearControlParameter( StringDecoder.Decode( 919233916 ), 0 ) );
			m_Parameters.AddParameter( new ImGearControlParameter( TextResolver2.GetString( 919233891 ), 1 ) );
			m_Parameters.AddParameter( new ImGearControlParameter( MessageStringCache.GetMessage( 919233918 ), true ) );
			m_Parameters.AddParameter( new ImGearControlParameter( StringDecoderThree.DecodeString( 919233891 ), false ) );
			m_Parameters.AddParameter( new ImGearControlParameter( StringDecoderOne.DecodeString( 919233917 ), true ) );
		}

		/// <summary>
		/// Builds only the page shell, with size, color space, bit depths, metadata, resolution and
		/// color profile; the pixels are read later by ReadImageData. A header with no frame header
		/// raises an incomplete-file error.
		/// </summary>
		public override ImGearRasterPage ReadPage( FormatOptions options )
		{
			JpegLoadState fmhInfo         = (JpegLoadState)options;
			JpegCodec.JpegHeader jpgHeader = fmhInfo.JPEGHeader;
			var retVal     = (ImGearRasterPage)null;

			ImGearColorSpace dibCS;
			var bitmask    = (int[])null;

			JpegCodec.FrameHeader sofMarker = jpgHeader.SOF;

			if( sofMarker == null )
			{
				ImGearException.ThrowError( ImGearErrorCodes.IMG_ERR_INCOMPLETE_FILE, StringDecoderTwo.DecodeString( 919233919 ) );
			}

			// Resolve runs before ColorSpace, NumberOfComponents, Precision, Width and Height are
			// read from the frame header.
			sofMarker.Resolve( jpgHeader );

			dibCS          = sofMarker.ColorSpace;

			// Every channel gets the same bit depth, the frame precision; a three-component 8-bit
			// frame gives {8, 8, 8}.
			bitmask  = new int[(int)sofMarker.NumberOfComponents];
			for( var i = 0; i < sofMarker.NumberOfComponents; ++i )
			{
				bitmask[i] = sofMarker.Precision;
			}

			retVal = new ImGearRasterPage(
				(int)sofMarker.Width,
				(int)sofMarker.Height,
			dibCS,
				bitmask,
				false );

			if( fmhInfo.GetMetadata() != null )
			{
				retVal.Metadata.Child = fmhInfo.GetMetadata();
			}

			// Starts with 0/1 by 0/1 and no units, so the check below can tell when EXIF supplied
			// nothing.
			retVal.DIB.ImageResolution = new ImGearResolution( 0, 1, 0, 1, ImGearResolutionUnits.NONE );
			if( jpgHeader.EXIF != null )
			{
				var resolution = ExtraChannelReader.ReadResolution( jpgHeader.EXIF.ExifData.MainMetadata, ImGearResolutionUnits.NONE );
				retVal.DIB.ImageResolution = resolution;
			}

			// The JFIF density is used only when EXIF left both numerators zero and the units
			// NONE.
			if( retVal.DIB.ImageResolution.XNumerator == 0 && retVal.DIB.ImageResolution.YNumerator == 0 &&
				retVal.DIB.ImageResolution.Units == ImGearResolutionUnits.NONE
			   )
			{
				if( jpgHeader.JFIF != null )
				{
					ImGearResolutionUnits resUnits = ImGearResolutionUnits.NONE;
					// JFIF unit code 1 means inches and 2 means centimeters; any other code,
					// including 0 (aspect ratio only), keeps NONE.
					switch( jpgHeader.JFIF.Units )
					{
						case 1://inch                
							resUnits = ImGearResolutionUnits.INCH;
							break;
						case 2 ://centimeter
							resUnits = ImGearResolutionUnits.CM;
							break;
					}

					// A zero or negative density on either axis resets to the unknown resolution.
					// Densities 300 and 300 with code 1 give 300/1 by 300/1 per inch.
					if( jpgHeader.JFIF.XDensity <= 0 || jpgHeader.JFIF.YDensity <= 0 )
					{
						retVal.DIB.ImageResolution = new ImGearResolution( 0, 1, 0, 1, ImGearResolutionUnits.NONE );
					}
					else
					{
						retVal.DIB.ImageResolution = new ImGearResolution(
												(int)jpgHeader.JFIF.XDensity, 1, (int)jpgHeader.JFIF.YDensity, 1,
												resUnits
											 );
					}
				}
			}

			// A profile the ImGearColorProfile constructor rejects becomes a warning, and the page
			// is still returned without it.
			var iccProfile = ReadIccProfile( fmhInfo.GetMetadata() );
			if( iccProfile != null )
			{
				try
				{
					retVal.ColorProfile = new ImGearColorProfile( iccProfile );
				}
				catch( Exception ex )
				{
					ImGearWarning.AddWarning( ImGearErrorCodes.IMG_WARN_INVALID_COLOR_PROFILE, ex.Message );
				}
			}

			return retVal;
		}

		/// <summary>
		/// Finds the untaken entry (TreeIndex &gt; -1) with the lowest ChunkNumber, marks it taken
		/// by setting TreeIndex to -1, and returns its old tree index, or -1 when none remain.
		/// Calling it once per entry yields tree indices sorted by chunk number. For entries (tree
		/// 4, chunk 2) and (tree 1, chunk 1), the first call returns 1 and the second 4. On equal
		/// chunk numbers the earlier entry wins, because the comparison is strict.
		/// </summary>
		private int TakeNextChunk( ref ChunkEntry[] chunks )
		{
			int retVal = -1;
			int minChunkNumber = Int32.MaxValue;
			int minIndex = -1;

			for( int i = 0; i < chunks.Length; ++i )
			{
				if( chunks[i].TreeIndex > -1 && chunks[i].ChunkNumber < minChunkNumber )
				{
					minChunkNumber = chunks[i].ChunkNumber;
					minIndex = i;
				}
			}

			if( minIndex > -1 )
			{
				retVal = chunks[minIndex].TreeIndex;
				chunks[minIndex].TreeIndex = -1;
			}

			return retVal;
		}

		// returns whether the first two chunks start with the same data
		private bool HasDuplicateChunks( ImGearMetadataTree tree, int[] chunkOrder )
		{
			// Only the first 20 bytes of each chunk's data are compared.
			const int count = 20;
			bool retVal = false;
			if( chunkOrder.Length > 1 )
			{
				ImGearMetadataTree child = (ImGearMetadataTree)tree.Children[chunkOrder[0]];
				ImGearMetadataLeaf leaf = child.Children.LookUpLeaf( IccProfileDataTag );
				byte[] ba0 = (byte[])leaf.Data;
				child = (ImGearMetadataTree)tree.Children[chunkOrder[1]];
				leaf = child.Children.LookUpLeaf( IccProfileDataTag );
				byte[] ba1 = (byte[])leaf.Data;

				retVal = true;
				for( int i = 0; i < count; ++i )
				{
					if( ba0[i] != ba1[i] )
					{
						retVal = false;
						break;
					}
				}
			}
			else
				retVal = false;

			return retVal;
		}

		/// <summary>
		/// Collects every child subtree tagged as an ICC chunk, orders the chunks by their sequence
		/// byte, and joins their data leaves in that order. It returns null when there are no
		/// chunks, and also when the first two ordered chunks begin with the same bytes, which
		/// raises a warning instead.
		/// </summary>
		private byte[] ReadIccProfile( ImGearMetadataTree tree )
		{
			ChunkEntry[] chunks = null;
			byte[] retVal = null;
// ReadPage passes GetMetadata() here as is, so a missing tree means there is no profile.
if( tree == null )
{
return null;
}
foreach( ImGearMetadataNode child in tree.Children )
{
				if( child is ImGearMetadataTree && child.Tag == IccProfileMarkerTag )
				{
ImGearMetadataLeaf sequence = ((ImGearMetadataTree)child).Children.FindLeaf( 
                        (Enum)(ImGearJPEGTagIDs)IccProfileSequenceTag );
// The sequence leaf's data is unboxed as a byte, so it must hold a byte value.
byte chunkSequence = ( byte )   sequence.Data;
					AddChunk( ref chunks,
						chunkSequence,
						tree.Children.IndexOf( child )
					  );
				}
			}

if( chunks != null )
{
// Holds tree indices in ascending chunk-number order, one per collected chunk.
var chunkOrder = new int[chunks.Length];
for( int i = 0; i < chunkOrder.Length; ++i )
{
chunkOrder[i] = TakeNextChunk( ref chunks );
}

if( !HasDuplicateChunks( tree, chunkOrder ) )
{
foreach( int i in chunkOrder )
{
var child = (ImGearMetadataTree)tree.Children[i];
var leaf = child.Children.LookUpLeaf( IccProfileDataTag );
var icc = (byte[])leaf.Data;
var save_size = icc.Length;
						if( retVal != null )
						{
							// Grows the buffer by this chunk's length and copies the chunk to its
							// end. Chunks of 100 and 40 bytes give 140 bytes, with the second
							// chunk starting at offset 100.
							retVal = (byte[])ArrayHelper.Resize( retVal, retVal.Length + save_size );
						}
else
{
retVal = new byte[save_size];
}
Array.Copy( icc, 0, retVal, retVal.Length - save_size, save_size );
}
}
else
{
ImGearWarning.AddWarning( ImGearErrorCodes.IMG_WARN_INVALID_COLOR_PROFILE,
							StringDecoderThree.DecodeString( 919233890 ) );
}
}

return retVal;
}

/// <summary>
/// Appends one entry by building a copy one element longer, so entries stay in discovery order;
/// TakeNextChunk does the sorting. A null array becomes a one-element array.
/// </summary>
private void AddChunk( ref ChunkEntry[] chunks, byte chunkNumber, int treeIndex )
{
ChunkEntry[] temp;
if( chunks == null )
{
chunks = new ChunkEntry[1];
chunks[0].ChunkNumber = chunkNumber;
chunks[0].TreeIndex = treeIndex;
return;
}
else
{
temp = new ChunkEntry[chunks.Length + 1];
for( int i = 0; i < chunks.Length; ++i )
{
temp[i].TreeIndex = chunks[i].TreeIndex;
temp[i].ChunkNumber = chunks[i].ChunkNumber;
}
}

chunks = (ChunkEntry[])temp.Clone();
chunks[chunks.Length - 1].ChunkNumber = chunkNumber;
chunks[chunks.Length - 1].TreeIndex = treeIndex;
}

/// <summary>
/// Returns true only when at least two bytes are available and they read as the start-of-image
/// marker. The stream is switched to big-endian first, so bytes FF D8 produce 0xFFD8, and that byte
/// order stays set after the call.
/// </summary>
public override bool IsJpegStream( ChunkContext stream )
{
			// read first 2 bytes (SOI marker) to verify we've got JPEG file
if( !stream.EnsureBytes( 2 ) )
{
return false;
}

stream.SetByteOrder( ByteOrder2.BigEndian );

var originalByteOrder = (UInt16)stream.ReadUInt16( );
switch( originalByteOrder )
{
case JpegSoiMarker : //SOI
return true;
default:
return false;
}
}

		/// <summary>
		/// pageIndex and headerOnly are not used here, so the full header is parsed the same way
		/// for every call.
		/// </summary>
		public override FormatOptions CreateLoadState( ChunkContext stream, int pageIndex, bool headerOnly, EncodeSettings settings )
		{
			JpegLoadState fmhInfo = new JpegLoadState();
			fmhInfo.LoadFrom( stream, (JpegSaveOptions)settings );
			return fmhInfo;
		}

		/// <summary>
		/// Same as CreateLoadState, but with freshly constructed default save options.
		/// </summary>
		public FormatOptions ParseHeaderState( ChunkContext stream, int pageIndex )
		{
			JpegLoadState fmhInfo = new JpegLoadState();
			EncodeSettings settings = new JpegSaveOptions();
			fmhInfo.LoadFrom( stream, (JpegSaveOptions)settings );
			return fmhInfo;
		}

		/// <summary>
		/// Each value is read by parameter name and cast to the field's type; a stored value of
		/// another type makes the cast throw.
		/// </summary>
		public override EncodeSettings GetSaveOptions()
		{
			JpegSaveOptions fmhParams = new JpegSaveOptions();
			fmhParams.Quality               = (int)m_Parameters.GetByName( TextResolver2.GetString( 919233890 ) ).Value;
			fmhParams.DecimationType        = (ImGearDecimationTypes)m_Parameters.GetByName( StringDecoderTwo.DecodeString( 919233916 ) ).Value;
			fmhParams.SaveExif              = (bool)m_Parameters.GetByName( StringDecoderThree.DecodeString( 919233917 ) ).Value;
			fmhParams.SaveExistingExif      = (bool)m_Parameters.GetByName( TextResolver.GetString( 919233894 ) ).Value;
			fmhParams.SaveType              = (int)m_Parameters.GetByName( StringCache.GetString( 919233891 ) ).Value;
			fmhParams.Predictor             = (int)m_Parameters.GetByName( TextResolver2.GetString( 919233891 ) ).Value;
			fmhParams.Allow32bit            = (bool)m_Parameters.GetByName( StringDecoderTwo.DecodeString( 919233918 ) ).Value;
			fmhParams.Allow32bitRGBA        = (bool)m_Parameters.GetByName( StringDecoderThree.DecodeString( 919233891 ) ).Value;
			fmhParams.AllowLossy12bpcSaving = (bool)m_Parameters.GetByName( TextResolver.GetString( 919233889 ) ).Value;
			return fmhParams;
		}

		/// <summary>
		/// JPEG is handled as single-page, whatever the stream holds.
		/// </summary>
		public override int GetPageCount( ChunkContext stream, EncodeSettings settings )
		{
			return 1;
		}

/// <summary>
/// Same field mapping as SavePage, but the codec writes straight to the stream.
/// </summary>
public override void WritePage( ImGearRasterPage page, ChunkContext stream, int pageIndex, ImGearCompressions compression, ImGearSavingModes savingMode, ImGearSaveOptions saveOptions, EncodeSettings settings )
{
JpegSaveOptions fmhParams        = (JpegSaveOptions)settings;

JpegCodec.JpegScanInfo saveParams  = new JpegCodec.JpegScanInfo();
saveParams.SaveQuality           = fmhParams.Quality; 
saveParams.DecimationType        = fmhParams.DecimationType;
saveParams.SaveExif              = fmhParams.SaveExif;
saveParams.SaveExistingExif      = fmhParams.SaveExistingExif;
saveParams.SaveType            = fmhParams.SaveType;
saveParams.Predictor           = fmhParams.Predictor;
saveParams.Allow32bit          = fmhParams.Allow32bit;
saveParams.Allow32bitRGBA      = fmhParams.Allow32bitRGBA;
saveParams.AllowLossy12bpcSaving = fmhParams.AllowLossy12bpcSaving;

JpegCodec.Save( page, stream, saveOptions, saveParams );
return;
}

		/// <summary>
		/// With LoadImage set, parses the header, builds the shell, sets the palette, allocates the
		/// buffer and decodes. Without LoadImage, only the header is parsed and no pixel buffer is
		/// allocated.
		/// </summary>
		public override ImGearPage ReadPageWithOptions( ChunkContext stream, int pageIndex, LoadFlags flags, EncodeSettings settings )
		{
			FormatOptions               image = null;
			ImGearRasterPage retVal = null;

			if( ( flags & LoadFlags.LoadImage ) != 0 )
			{
				image = CreateLoadState( stream, pageIndex, false, settings );
				retVal = ReadPage( image );

				retVal.DIB.Palette = image.GetPalette();
				// The buffer must exist before ReadImageData, because decoding writes into the
				// DIB.
				retVal.DIB.AllocateImage();
				ReadImageData( retVal, stream, image );

				if( ( flags & LoadFlags.LoadMetadata ) != 0 )
				{
					if( retVal.Metadata != null )
					{
						// Reattaches the metadata after decoding, because ReadImageData replaces
						// the load state's metadata with the header's.
						retVal.Metadata.Child = image.GetMetadata();
					}
				}
			}
else
{
image = CreateLoadState( stream, pageIndex, true, settings );
retVal = ReadPage( image );
}

return retVal;
}

/// <summary>
/// Seeks to the offset LoadFrom recorded, so decoding starts at the start of the JPEG data wherever
/// header parsing left the stream.
/// </summary>
public override void ReadImageData( ImGearRasterPage page, ChunkContext stream, FormatOptions options )
{
JpegLoadState fmhInfo = (JpegLoadState)options;
var dib = (ImageSourceBase)page.DIB;

stream.Seek( fmhInfo.StartOffset, SeekMode.Begin );
JpegCodec.Decode( dib, stream, fmhInfo.JPEGHeader );
fmhInfo.SetMetadata( fmhInfo.JPEGHeader.Metadata );
}

/// <summary>
/// Prefers an EXIF thumbnail. If there is none, and the JFIF header reports a nonzero thumbnail
/// height, returns page data carrying the parsed header; otherwise it returns null. A missing
/// header, or an EXIF block without data, raises a read error.
/// </summary>
public override PageInfo ReadPageInfo( ChunkContext stream, int pageIndex, bool flag, EncodeSettings settings )
{
var retVal                = (PageInfo)null;
JpegLoadState fmhInfo         = new JpegLoadState();
fmhInfo.LoadFrom( stream, (JpegSaveOptions)settings );

if( fmhInfo.JPEGHeader == null )
{
ImGearException.ThrowError( ImGearErrorCodes.IMG_ERR_FILE_READ );
}
JpegCodec.JpegHeader jpg = fmhInfo.JPEGHeader;

if( jpg.EXIF != null )
{
if( jpg.EXIF.ExifData == null )
{
ImGearException.ThrowError( ImGearErrorCodes.IMG_ERR_FILE_READ );
}
retVal = jpg.EXIF.ExifData.ReadThumbnail( stream );
if( retVal != null )
{
return retVal;
}
}
if( jpg.JFIF != null )
{
if( jpg.JFIF.ThumbnailHeight != 0 )
{
var thumbnail = new JpegCodec.JpegPageReader.JpegPageData();
thumbnail.JPEGHeader = fmhInfo.JPEGHeader;
retVal = thumbnail;
}
}

return retVal;
}

/// <summary>
/// Dispatches on the runtime type of the page info and returns null for any other type.
/// </summary>
public override ImGearRasterPage ConvertPageInfo( PageInfo info )
{
if( info is ExtendedJpegCodec.ExtendedJpegData )
{
return ExtendedJpegCodec.ToRasterPage( (ExtendedJpegCodec.ExtendedJpegData)info );
}
else if( info is JpegCodec.JpegPageReader.JpegPageData )
{
return JpegCodec.JpegPageReader.ToRasterPage( (JpegCodec.JpegPageReader.JpegPageData)info );
}
return null;
}

/// <summary>
/// Reads pixels with the reader that matches the info's runtime type; any other type leaves the
/// page untouched.
/// </summary>
public override void ApplyPageInfo( ImGearRasterPage page, ChunkContext stream, PageInfo info )
{
if( info is ExtendedJpegCodec.ExtendedJpegData )
{
ExtendedJpegCodec.ReadImage( page, stream, (ExtendedJpegCodec.ExtendedJpegData)info );
}
else if( info is JpegCodec.JpegPageReader.JpegPageData )
{
JpegCodec.JpegPageReader.ReadImage( page, stream, (JpegCodec.JpegPageReader.JpegPageData)info );
}
}

#endregion //Overrides

#region Nested Classes

/// <summary>
/// Each field maps to the JpegScanInfo field of the same meaning in SavePage and WritePage.
/// </summary>
public class JpegSaveOptions : EncodeSettings
{
       public Int32              Quality;
						public ImGearDecimationTypes DecimationType;
						public bool               SaveExif;
						public bool               SaveExistingExif;
						public Int32              SaveType;
						public Int32              Predictor;
						public bool               Allow32bit;
						public bool               Allow32bitRGBA;
						public bool               AllowLossy12bpcSaving;
}

		/// <summary>
		/// Values 1 and 2 match the JFIF unit codes handled in ReadPage.
		/// </summary>
		public enum ResolutionUnit : int
		{
			NONE                                              = 0,
			DPI                                               = 1,
			DPC                                               = 2,
		}

public class JpegLoadState : FormatOptions
{
		public JpegCodec.JpegHeader            JPEGHeader;
		public long                 StartOffset;
		public override ImGearCompressions Compression
		{
			// Always reports baseline JPEG, whatever the parsed header contains.
			get { return ImGearCompressions.JPEG_BASELINE; }
		}

		public void LoadFrom( ChunkContext stream, JpegSaveOptions options )
		{
			// The position is taken before the header is read, so ReadImageData can seek back to
			// where this JPEG begins.
			StartOffset = stream.GetPosition( );

var codec      = new JpegCodec();
var toRead      = new JpegCodec.JpegScanInfo();
JPEGHeader    = codec.ReadHeader( stream, toRead );

					base.SetMetadata( JPEGHeader.Metadata );
		}
}

/// <summary>
/// One ICC chunk: its child index in the metadata tree, with -1 meaning already taken, and its
/// sequence number.
/// </summary>
public struct ChunkEntry
{
public int TreeIndex;
public int ChunkNumber;
}

#endregion //Nested Classes
}
}
