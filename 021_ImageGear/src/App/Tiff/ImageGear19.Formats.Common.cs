/*
 * Prepares TIFF image metadata for writing and maps TIFF codes onto the library's own values. It
 * shifts strip or tile offsets by a delta and copies them into the matching offset and byte-count
 * tags. It removes the tags that belong to the other layout, and fills the JPEG table, subsampling
 * and interchange tags from a parsed JPEG header. It also translates the TIFF compression code
 * into the library's compression enumeration and declares enumerations for TIFF field values.
 */
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.TIF;

namespace App.Tiff
{
	internal partial class ExtraChannelReader : global::Formats2.FormatHandlerBase
	{
		public partial class TiffImageInfo : global::Metadata.FormatOptions
		{
			/// <summary>
			/// Subtracts delta from every StripOffsets entry in place, so offsets {1000, 5000} with
			/// delta 200 become {800, 4800}. The new offsets and StripBytes are copied into
			/// existing tag leaves only when a leaf holds an int[]; CopyTo throws if that array is
			/// shorter than the source.
			/// </summary>
			public void AdjustStripOffsets(int delta)
			{
				for (int i = 0; i < StripOffsets.Length; i++)
				{
					StripOffsets[i] -= delta;
				}

				// The tag is picked from Tiled, so it names the layout whose tags survive the
				// removal below.
				ImGearTIFTagIDs offsetsTag = Tiled ? ImGearTIFTagIDs.TileOffsets : ImGearTIFTagIDs.StripOffsets;
				if (Tiled)
				{
					RemoveTag(ImGearTIFTagIDs.StripOffsets);
					RemoveTag(ImGearTIFTagIDs.StripByteCounts);
					RemoveTag(ImGearTIFTagIDs.RowsPerStrip);
				}
				else
				{
					RemoveTag(ImGearTIFTagIDs.TileOffsets);
					RemoveTag(ImGearTIFTagIDs.TileByteCounts);
				}

				ImGearMetadataLeaf leaf = FindLeaf(offsetsTag);
				if (leaf != null && leaf.Data is int[])
				{
					// Writes into the leaf's existing array, so the tag keeps its length rather
					// than receiving a new array.
					StripOffsets.CopyTo((int[])leaf.Data, 0);
				}

				ImGearTIFTagIDs countsTag = Tiled ? ImGearTIFTagIDs.TileByteCounts : ImGearTIFTagIDs.StripByteCounts;
				leaf = FindLeaf(countsTag);
				if (leaf != null && leaf.Data is int[])
				{
					StripBytes.CopyTo((int[])leaf.Data, 0);
				}
			}

			/// <summary>
			/// Pads a table-offset array to count entries by repeating its last entry, so {10, 20}
			/// with count 3 becomes {10, 20, 20}. A null array, or one longer than count, is
			/// reported through ThrowError, and the return after it runs only if ThrowError
			/// returns.
			/// </summary>
			private uint[] ExtendOffsetArray(uint[] offsets, int count)
			{
				uint[] result = offsets;
				if (offsets == null || offsets.Length > count)
				{
					ImGearException.ThrowError((ImGearErrorCodes)3, global::Messages.TextResolver2.GetString(919233888));
					return result;
				}
				for (int i = offsets.Length; i < count; i++)
				{
					result = (uint[])global::Utilities.ArrayHelper.Resize(result, result.Length + 1);
					result[result.Length - 1] = result[result.Length - 2];
				}
				return result;
			}

			/// <summary>
			/// Each table tag gets one offset per sample, so a header with fewer tables than
			/// SamplesPerPixel reuses its last table for the remaining samples. The interchange
			/// offset and length are narrowed from long to int.
			/// </summary>
			public void WriteJpegTags(global::Jpeg.JpegCodec.JpegHeader header, long interchangeOffset, long interchangeLength)
			{
				SetTag(ImGearTIFTagIDs.JPEGQTables, ExtendOffsetArray(header.DQT.QTableOffsets, SamplesPerPixel), (ImGearNativeDataTypes)6);
				SetTag(ImGearTIFTagIDs.JPEGDCTables, ExtendOffsetArray(header.DHT.DCTableOffsets, SamplesPerPixel), (ImGearNativeDataTypes)6);
				SetTag(ImGearTIFTagIDs.JPEGACTables, ExtendOffsetArray(header.DHT.ACTableOffsets, SamplesPerPixel), (ImGearNativeDataTypes)6);
				// YCbCrSubSampling holds the largest horizontal and vertical sampling factors from
				// the frame header, in that order.
				short[] subsampling = new short[2];
				subsampling[0] = (short)header.SOF.MaxHSampling;
				subsampling[1] = (short)header.SOF.MaxVSampling;
				SetTag(ImGearTIFTagIDs.YCbCrSubSampling, subsampling, (ImGearNativeDataTypes)3);
				SetTag(ImGearTIFTagIDs.JPEGInterchangeFormat, (int)interchangeOffset, (ImGearNativeDataTypes)6);
				SetTag(ImGearTIFTagIDs.JPEGInterchangeFormatLength, (int)interchangeLength, (ImGearNativeDataTypes)6);
			}

			/// <summary>
			/// Group 3 is split by Group34Type so that the G32D and G32DP modes get their own
			/// value. Packbits and Thunderscan share one result, as do both JPEG codes and both
			/// Deflate codes. Any code not listed maps to 0.
			/// </summary>
			public override ImGearCompressions MappedCompression
			{
				get
				{
					switch (Compression)
					{
						case ImGearTIFFCompression.Uncompressed:
							return (ImGearCompressions)1;
						case ImGearTIFFCompression.CCITT_1D:
							return (ImGearCompressions)2;
						case ImGearTIFFCompression.GROUP_3:
							if (Group34Type == Group34Mode.G32D || Group34Type == Group34Mode.G32DP)
							{
								return (ImGearCompressions)5;
							}
							return (ImGearCompressions)3;
						case ImGearTIFFCompression.GROUP_4:
							return (ImGearCompressions)4;
						case ImGearTIFFCompression.Packbits:
						case ImGearTIFFCompression.Thunderscan:
							return (ImGearCompressions)6;
						case ImGearTIFFCompression.JPEG:
						case ImGearTIFFCompression.JPEG_2:
							return (ImGearCompressions)7;
						case ImGearTIFFCompression.LZW:
							return (ImGearCompressions)9;
						case ImGearTIFFCompression.Deflate:
						case ImGearTIFFCompression.DeflateObsolete:
							return (ImGearCompressions)10;
						case ImGearTIFFCompression.ABIC_IOCA:
							return (ImGearCompressions)15;
						case ImGearTIFFCompression.ABIC_BW:
							return (ImGearCompressions)16;
						case ImGearTIFFCompression.ABIC_GRAY:
							return (ImGearCompressions)17;
						case ImGearTIFFCompression.JBIG:
							return (ImGearCompressions)18;
						default:
							return (ImGearCompressions)0;
					}
				}
			}
		}

		/// <summary>
		/// TIFF Planar.
		/// </summary>
		public enum PlanarConfig2 : ushort
		{
			PLANAR = 2,
			CHUNKY = 1,
		}

		/// <summary>
		/// Resolution unit.
		/// </summary>
		public enum ResolutionUnitCode : ushort
		{
			NO_ABS = 1,
			INCH = 2,
			NO_CENT = 3,
		}

		internal enum CodecKind : int
		{
			Simple = 0,
			Group34 = 1,
			Deflate = 2,
			LZW = 3,
			JPEG = 4,
		}

		/// <summary>
		/// Data Types
		/// </summary>
		public enum TiffDataType : ushort
		{
			BYTE = 1,
			Ascii = 2,
			SHORT = 3,
			LONG = 4,
			RATIONAL = 5,
			SBYTE = 6,
			UNDEFINED = 7,
			SSHORT = 8,
			SLONG = 9,
			SRATIONAL = 10,
			FLOAT = 11,
			DOUBLE = 12,
			IFD = 13,
		}

		/// <summary>
		/// FillOrder Type.
		/// </summary>
		public enum FillOrderKind : ushort
		{
			FillOrder1 = 1,
			FillOrder2 = 2,
		}

		public enum ChannelKind : ushort
		{
			Traditional = 0,
			Alpha = 1,
			Unknown = 2,
		}

		public enum AlphaAssociation : ushort
		{
			Unspecified = 0,
			AssociatedAlpha = 1,
			UnassociatedAlpha = 2,
		}

		/// <summary>
		/// The values 1, 2 and 4 each occupy a separate bit.
		/// </summary>
		public enum SubfileType : int
		{
			Thumbnail = 1,
			PageOfMultipageImage = 2,
			Alpha = 4,
		}

		/// <summary>
		/// MappedCompression checks the G32D and G32DP members when the compression is Group 3.
		/// </summary>
		public enum Group34Mode : int
		{
			Huffman = 2,
			G3 = 3,
			G3P = 4,
			G32D = 10,
			G32DP = 11,
			G4 = 12,
		}

		public enum ImageSubtype : ushort
		{
			/// <summary>
			/// The primary full-resolution image.
			/// </summary>
			FullResImage = 1,
			/// <summary>
			/// A reduced-resolution image of another image in this TIFF file.
			/// </summary>
			Thumbnail = 2,
			/// <summary>
			/// A single page of a multi-page image. 
			/// </summary>
			PageOfMultipageImage = 3,
		}

		/// <summary>
		/// Predictor Type.
		/// </summary>
		public enum PredictorMode : int
		{
			NONE = 1,
			HORIZ_DIFF = 2,
		}
	}
}
