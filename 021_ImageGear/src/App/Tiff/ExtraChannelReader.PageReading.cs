/*
 * Reads a TIFF-style header and page offsets, and turns one directory's metadata tags into
 * per-page layout values. ByteOrderHeader reads the byte-order mark and sets the stream's byte
 * order before reading anything else, then gathers page offsets. It can also store the header as
 * metadata or write it back. TiffImageInfo holds the page layout fields; ValidateLayout looks up
 * tags in the current metadata tree, so ReadWithOptions runs ReadPage before it. The tag handlers
 * swap a raw leaf for a parsed tree and restore the stream's position and byte order afterwards.
 */
using System;
using System.IO;

using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.TIF;
using IO2;
using Metadata;
using Pages;
using Formats2;
using Tiff.Decoders;
using App.Imaging;
using App.Strings;

namespace App.Tiff
{
	internal partial class ExtraChannelReader : FormatHandlerBase
	{
		private const ImGearMetadataFormats TiffMetadataFormat = (ImGearMetadataFormats)20;
		private const int HeaderTreeTag = 20;
		private const int ByteOrderTagId = 59937;
		private const int MagicTagId = 59938;
		private const short LittleEndianMark = 0x4949;
		private const short BigEndianMark = 0x4D4D;
		private const ImGearErrorCodes NotTiffError = (ImGearErrorCodes)10;
		private const ImGearNativeDataTypes HeaderLeafType = (ImGearNativeDataTypes)4;
		private const ImGearNativeDataTypes UndefinedLeafType = (ImGearNativeDataTypes)0;
		private const ImGearNativeDataTypes LongLeafType = (ImGearNativeDataTypes)2;
		private const ImGearOrientationModes DefaultOrientation = (ImGearOrientationModes)1;

		private const ImGearTIFTagIDs CompressionTag = (ImGearTIFTagIDs)259;
		private const ImGearTIFTagIDs StripOffsetsTag = (ImGearTIFTagIDs)273;
		private const ImGearTIFTagIDs JpegInterchangeFormatTag = (ImGearTIFTagIDs)513;
		private const ImGearTIFTagIDs JpegQTablesTag = (ImGearTIFTagIDs)519;
		private const ImGearTIFTagIDs JpegDcTablesTag = (ImGearTIFTagIDs)520;
		private const ImGearTIFTagIDs JpegAcTablesTag = (ImGearTIFTagIDs)521;

		private const int SubIfdsTagId = 330;
		private const int XmpTagId = 700;
		private const int IptcTagId = 33723;
		private const int PhotoshopTagId = 34377;
		private const int ExifIfdTagId = 34665;

		public partial class ByteOrderHeader : MetadataHolder
		{
			/// <summary>
			/// Starts in little-endian to read the mark. The little-endian mark keeps that order,
			/// the big-endian mark switches to big-endian, and any other value raises the not-TIFF
			/// error. Each mark is a repeated byte pair, so reading it little-endian gives the same
			/// value whichever order the file uses. The value stored in firstIfdOffset is then read
			/// in the chosen order.
			/// </summary>
			public void ReadHeader(ChunkContext Stream)
			{
				Stream.SetByteOrder(ByteOrder2.LittleEndian);

				byteOrderMark = Stream.ReadInt16();

				if (byteOrderMark != LittleEndianMark)
				{
					if (byteOrderMark == BigEndianMark)
					{
						Stream.SetByteOrder(ByteOrder2.BigEndian);
					}
					else
					{
						ImGearException.ThrowError(NotTiffError);
					}
				}

				firstIfdOffset = Stream.ReadInt16();
			}

			/// <summary>
			/// Reads the header and then collects up to pageCount page offsets. If the first pass
			/// finds none, a second pass runs with its third argument set to true.
			/// </summary>
			public void ReadPageOffsets(ChunkContext Stream, bool checkOffsets, int pageCount)
			{
				long Pos;

				ReadHeader(Stream);

				// Collecting offsets moves the stream, so the position just after the header is
				// saved here and the retry starts from that same place.
				Pos = Stream.GetPosition();

				m_PageOffsets = CollectPageOffsets(Stream, checkOffsets, false, true, pageCount);

				Stream.Seek(Pos, SeekMode.Begin);

				if (m_PageOffsets.Length == 0)
				{
					m_PageOffsets = CollectPageOffsets(Stream, checkOffsets, true, true, pageCount);
				}
			}

			/// <summary>
			/// Replaces the holder's metadata with a new header tree that has two leaves, the mark
			/// and firstIfdOffset. Call it after ReadHeader, or the leaves hold whatever those
			/// fields contained before.
			/// </summary>
			public void AddHeaderMetadata()
			{
				SetMetadata(new ImGearMetadataTree(TiffMetadataFormat, HeaderTreeTag));
				GetMetadata().Children.Add(new ImGearMetadataLeaf(TiffMetadataFormat, ByteOrderTagId, byteOrderMark, HeaderLeafType, true));
				GetMetadata().Children.Add(new ImGearMetadataLeaf(TiffMetadataFormat, MagicTagId, firstIfdOffset, HeaderLeafType, true));
			}

			/// <summary>
			/// Only the exact little-endian mark selects little-endian; any other stored value
			/// selects big-endian. The mark, MagicNumber and a four-byte zero are then written in
			/// that order.
			/// </summary>
			public void WriteHeader(ChunkContext Stream)
			{
				ByteOrder2 Order;

				if (byteOrderMark == LittleEndianMark)
				{
					Order = ByteOrder2.LittleEndian;
				}
				else
				{
					Order = ByteOrder2.BigEndian;
				}

				Stream.SetByteOrder(Order);
				Stream.WriteInt16(byteOrderMark);
				Stream.WriteInt16(MagicNumber);

				Stream.WriteInt32(0);
			}
		}

		public partial class TiffImageInfo : FormatOptions
		{
			public int Width = 0, Height = 0, SamplesPerPixel = 0;
			public int[] BitsPerSample = null;
			/// <summary>
			/// Stays at DefaultOrientation unless something assigns it later.
			/// </summary>
			public ImGearOrientationModes Orientation = DefaultOrientation;
			public ImGearPhotoInterpretations PhotoInterp;
			public int RowsPerStrip = 0;
			public int[] StripOffsets = null, StripBytes = null;
			/// <summary>
			/// Set only by ReadStripLayout. In ValidateLayout it is also the fallback strip offset.
			/// </summary>
			public int JPEGInterchangeFormat = 0;
			public ImGearTIFFCompression Compression;
			public PlanarConfig2 PlanarConfig;
			public FillOrderKind FillOrder;
			public bool IsOldWang = false;
			public bool Tiled;
			public short[] ExtraSamplesInfo = null;
			public ImGearResolution Resolution = null;
			public int TileWidth = 0, TileHeight = 0;
			public int OffsetAfterLastIFD = 0;
			public bool SaveClassF;
			public Group34Mode Group34Type;
			public PredictorMode Predictor;
			public byte[] PhotoshopExtraChannelsInfo = null;
			public string[] PhotoshopExtraChannelsNames = null;
			public ConversionInfo ConvInfo = null;
			public TiffSaveOptions options;
			public bool InvertPixelsOnWrite = false;

			public TiffImageInfo() { }

			private static string ExtraSampleLabel = StringDecoderAlt.Decode(919233891);
			private static string ChannelLabel = StringDecoderAlt.Decode(919233890);
			private static string Artist = StringDecoderAlt.Decode(919233917);

			/// <summary>
			/// The lookup result is cast to a leaf. Callers test it for null to detect a missing
			/// tag, and FindNode returns the node without the cast.
			/// </summary>
			public ImGearMetadataLeaf FindLeaf(ImGearTIFTagIDs TagID)
			{
				return (ImGearMetadataLeaf)GetMetadata().Children.LookUp((int)TagID);
			}

			public ImGearMetadataNode FindNode(ImGearTIFTagIDs TagID)
			{
				return GetMetadata().Children.LookUp((int)TagID);
			}

			/// <summary>
			/// Runs only when the Exif IFD entry is still a leaf. An ExtendedJpegCodec at the given
			/// depth then reads metadata from the stream into the main tree. Position and byte
			/// order are saved first and restored afterwards, so the caller resumes from the same
			/// place and in the same order whatever the codec does.
			/// </summary>
			private void ReadExifIfd(ChunkContext Stream, int Depth)
			{
				ImGearMetadataNode Tag = GetMetadata().Children.LookUp(ExifIfdTagId);

				if (Tag != null && Tag is ImGearMetadataLeaf)
				{
					long TIFF_OffsetRestore = Stream.GetPosition();
					ByteOrder2 TIFF_ByteOrderRestore = Stream.GetByteOrder();

					ExtendedJpegCodec Codec = new ExtendedJpegCodec(Depth);
					Codec.MainMetadata = GetMetadata();
					Codec.ReadMetadata(Stream);

					Stream.Seek(TIFF_OffsetRestore, SeekMode.Begin);
					Stream.SetByteOrder(TIFF_ByteOrderRestore);
				}
			}

			/// <summary>
			/// Acts only while the tag's node is still a leaf, so a tag that has already become a
			/// tree is left alone. On success each case removes the raw leaf and adds a parsed
			/// tree; on failure the leaf stays. Position and byte order are restored after the
			/// switch in every case.
			/// </summary>
			private void ProcessTagData(ChunkContext Stream, ImGearTIFTagIDs TagID)
			{
				ImGearMetadataNode Tag = GetMetadata().Children.LookUp((int)TagID);

				if (Tag != null && Tag is ImGearMetadataLeaf)
				{
					byte[] Buffer;

					ImGearMetadataLeaf IfdTag = (ImGearMetadataLeaf)Tag;
					long TIFF_OffsetRestore = Stream.GetPosition();
					ByteOrder2 TIFF_ByteOrderRestore = Stream.GetByteOrder();

					switch ((int)TagID)
					{
						case SubIfdsTagId:
						{
							int[] Subfiles;

							// The value may be one number or an array, and both forms become an
							// int array of offsets.
							if (IfdTag.Data is Array)
							{
								Subfiles = ToIntArray(IfdTag.Data);
							}
							else
							{
								Subfiles = new int[] {ToInt(IfdTag.Data)};
							}

							bool FoundSubTrees = false;
							for (int i = 0; i < Subfiles.Length; i++)
							{
								// Offsets that the stream rejects are skipped. Each valid offset
								// is parsed as its own directory, and each non-empty result
								// becomes a sibling tree tagged with the SubIFD ID.
								if (Stream.IsValidOffset((long)Subfiles[i]))
								{
									Stream.Seek((long)Subfiles[i], SeekMode.Begin);

									IfdReader Parser = new IfdReader();
									Parser.Read(Stream);
									ImGearMetadataTree SubFileTree = Parser.BuildTree(Stream);

									if (SubFileTree != null && SubFileTree.Children.Count > 0)
									{
										SubFileTree.Tag = SubIfdsTagId;

										GetMetadata().Children.Add(SubFileTree);

										if (FoundSubTrees == false)
										{
											FoundSubTrees = true;
										}
									}
								}
							}

							// The raw leaf is removed only when at least one sub-tree was added.
							// Otherwise it stays, and an undefined native type is changed to the
							// long type.
							if (FoundSubTrees == true)
							{
								GetMetadata().Children.Remove(IfdTag);
							}
							else if ((ImGearNativeDataTypes)IfdTag.NativeType == UndefinedLeafType)
							{
								IfdTag.NativeType = LongLeafType;
							}
						}
							break;

						case XmpTagId:
							// A value that is not a byte array is skipped. The parsed XMP tree is
							// given this format and the XMP tag, and it is inserted with
							// AddOrdered, while the other cases append with Add.
							Buffer = IfdTag.Data as byte[];

							if (Buffer != null)
							{
								MemoryStream MemStream = new MemoryStream(Buffer, false);
								try
								{
									ImGearMetadataTree XmpTree = ImageFileReader.ReadXmp(MemStream);
									if (XmpTree != null)
									{
										XmpTree.Format = TiffMetadataFormat;
										XmpTree.Tag = XmpTagId;

										GetMetadata().Children.Remove(IfdTag);

										GetMetadata().Children.AddOrdered(XmpTree);
									}
								}
								finally
								{
									if (MemStream != null)
									{
										MemStream.Dispose();
									}
								}
							}
							break;

						case IptcTagId:
							if (IfdTag.Data is byte[])
							{
								Buffer = (byte[])IfdTag.Data;

								// The parser reads the whole buffer and is given this format and
								// the IPTC tag.
								ChunkContext IptcStream = ChunkContext.FromBytes(Buffer, 0, Buffer.Length, InflateMode.Raw);
								ImGearMetadataTree IptcTree = MetadataBytes.ReadIptc(IptcStream, TiffMetadataFormat, IptcTagId);

								if (IptcTree != null)
								{
									GetMetadata().Children.Remove(IfdTag);
									GetMetadata().Children.Add(IptcTree);
								}
							}
							break;

						case PhotoshopTagId:
							if (IfdTag.Data is Array)
							{
								Buffer = (byte[])IfdTag.Data;

								ChunkContext PSStream = ChunkContext.FromBytes(Buffer, 0, Buffer.Length, InflateMode.Raw);
								// Besides the format and tag, this reader also receives the buffer
								// length.
								ImGearMetadataTree PSTree = MetadataSerializer.ReadPhotoshop(PSStream, TiffMetadataFormat, PhotoshopTagId, Buffer.Length);

								if (PSTree != null)
								{
									GetMetadata().Children.Remove(IfdTag);
									GetMetadata().Children.Add(PSTree);
								}
							}
							break;
					}

					Stream.Seek(TIFF_OffsetRestore, SeekMode.Begin);
					Stream.SetByteOrder(TIFF_ByteOrderRestore);
				}
			}

			/// <summary>
			/// Reads Compression from its tag first, because the check below depends on it; without
			/// that tag, the earlier value is used. The interchange offset is accepted for JPEG
			/// with a positive offset, or for JPEG_2 with any offset. For example, JPEG with offset
			/// 0 returns false, while JPEG_2 with offset 0 returns true and sets the field to 0.
			/// With no interchange tag, the method returns false.
			/// </summary>
			private bool ReadStripLayout()
			{
				bool Found = false;
				ImGearMetadataLeaf IfdTag = null;

				IfdTag = FindLeaf(CompressionTag);

				if (IfdTag != null)
				{
					Compression = (ImGearTIFFCompression)ToUInt(IfdTag.Data);
				}

				IfdTag = FindLeaf(JpegInterchangeFormatTag);

				if (IfdTag != null)
				{
					if ((ToUInt(IfdTag.Data) > 0 && Compression == ImGearTIFFCompression.JPEG) || Compression == ImGearTIFFCompression.JPEG_2)
					{
						JPEGInterchangeFormat = (int)ToUInt(IfdTag.Data);
						Found = true;
					}
				}

				return Found;
			}

			/// <summary>
			/// Returns the first child that is both tagged with the SubIFD ID and a tree, such as
			/// those ProcessTagData adds. Returns null when there is none.
			/// </summary>
			private static ImGearMetadataTree FindSubIfd(ImGearMetadataTree Ifd)
			{
				ImGearMetadataTree sub_tree = null;
				foreach (ImGearMetadataNode child in Ifd.Children)
				{
					if(child.Tag == SubIfdsTagId && child is ImGearMetadataTree)
					{
						sub_tree = (ImGearMetadataTree)child;
						break;
					}

				}
				return sub_tree;
			}

			/// <summary>
			/// The two read entry points differ only in whether the IfdReader is built with a
			/// depth.
			/// </summary>
			public void ReadPageWithDepth(ChunkContext Stream, TiffSaveOptions Options, ImGearLoadOptions LoadOptions, int Depth)
			{
				ReadIfd(Stream, Options, LoadOptions, new IfdReader(Depth));
			}

			public void ReadPage(ChunkContext Stream, TiffSaveOptions Options, ImGearLoadOptions LoadOptions)
			{
				ReadIfd(Stream, Options, LoadOptions, new IfdReader());
			}

			/// <summary>
			/// Returns the strip-offset values only when that tag exists and holds an array. A
			/// missing tag or a single scalar value gives a one-element array containing
			/// DefaultOffset.
			/// </summary>
			private int[] GetOffsetArray(int DefaultOffset)
			{
				int[] value = null;

				ImGearMetadataLeaf leaf;

				leaf = FindLeaf(StripOffsetsTag);

				if (leaf != null)
				{
					if (leaf.Data is Array)
					{
						value = ToIntArray(leaf.Data);
					}
				}

				if (value == null)
				{
					value = new int[]{DefaultOffset};
				}

				return value;
			}

			/// <summary>
			/// Acts only on JPEG compression with a non-null stream and a strip-offset tag. When
			/// none of the three JPEG table tags is present, the first strip is checked, and a
			/// positive check changes Compression to JPEG_2. The early returns come before any
			/// change to the byte order, so only the full path has to restore it.
			/// </summary>
			private void ResolveStripData(ChunkContext Stream)
			{
				ByteOrder2 ByteOrderRestore;
				ImGearMetadataLeaf Tag;
				int[] Offsets;

				if (Compression != ImGearTIFFCompression.JPEG || Stream == null)
				{
					return;
				}

				ByteOrderRestore = Stream.GetByteOrder();

				Tag = FindLeaf(StripOffsetsTag);

				if (Tag == null)
				{
					return;
				}

				Offsets = ToIntArray(Tag.Data);

				// JPEG markers are big-endian whatever the TIFF's byte order is.
				Stream.SetByteOrder(ByteOrder2.BigEndian);

				if (FindLeaf(JpegQTablesTag) == null && FindLeaf(JpegAcTablesTag) == null && FindLeaf(JpegDcTablesTag) == null)
				{
					if (CheckSoiMarker(Stream, Offsets[0]))
					{
						Compression = ImGearTIFFCompression.JPEG_2;
					}
				}

				Stream.SetByteOrder(ByteOrderRestore);
			}

			/// <summary>
			/// When ReadStripLayout accepts an interchange offset, image properties are read at
			/// depth 0, strip offsets fall back to that offset, and resolution is read from the
			/// metadata. Otherwise the directory is parsed in general. In both branches, a JPEG or
			/// JPEG_2 page still missing width or height gets one more ReadImageProperties call.
			/// </summary>
			public void ValidateLayout(ChunkContext Stream, TiffSaveOptions Options)
			{
				if (ReadStripLayout())
				{
					ReadImageProperties(Stream, 0);

					StripOffsets = GetOffsetArray(JPEGInterchangeFormat);

					Resolution = ReadDefaultResolution(GetMetadata());
				}
				else
				{
					ParseDirectory(Options, Stream);
				}

				if (Width == 0 || Height == 0)
				{
					if (Compression == ImGearTIFFCompression.JPEG || Compression == ImGearTIFFCompression.JPEG_2)
					{
						ReadImageProperties(Stream, 0);
					}
				}
			}

			public void ReadWithOptions(ChunkContext Stream, TiffSaveOptions Options, ImGearLoadOptions LoadOptions)
			{
				ReadPage(Stream, Options, LoadOptions);
				ValidateLayout(Stream, Options);
			}

			/// <summary>
			/// Uses the given tree as this page's metadata and parses it with the options field.
			/// Unlike ValidateLayout, the JPEG size fallback here passes the caller's Depth.
			/// </summary>
			public void ParseIfd(ChunkContext Stream, EncodeSettings Settings, ImGearMetadataTree MetadataTree, int Depth)
			{
				SetMetadata(MetadataTree);

				ParseDirectory(options, Stream);

				if (Width == 0 || Height == 0)
				{
					if (Compression == ImGearTIFFCompression.JPEG || Compression == ImGearTIFFCompression.JPEG_2)
					{
						ReadImageProperties(Stream, Depth);
					}
				}
			}
		}
	}
}
