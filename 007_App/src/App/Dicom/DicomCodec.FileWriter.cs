/*
 * Writes DICOM data elements and pixel data to a DicomStream, and reads a page's uncompressed
 * pixel rows from one. DicomElementWriter splits a 32-bit tag into group and element, looks up its
 * value representation in the ImageGear DICOM dictionary, sizes values by CLR type and commits or
 * skips an element. PixelDataWriter picks its WritePixels target in the constructor: either
 * chunked copies from a DicomWriteBuffer, or page-based output as RLE, JPEG or encapsulated
 * fragments. Several of its writers emit a placeholder length or offset table, write the data,
 * then seek back to patch it and return to the end. DicomPage reads bit-packed or
 * one-byte-per-pixel rows into raster rows, and it manipulates bits and tags in the 0x6000 group
 * range; both readers rewind the stream to 0 when they finish, even after an error.
 */
using System;
using System.IO;
using App.Text;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.DICOM;

namespace App.Dicom
{
	internal partial class DicomCodec : DecoderBase
	{
		internal partial class DicomElementWriter
		{
			/// <summary>
			/// A dictionary record whose Tag is 0 counts as not found, and an Unknown
			/// representation is also reported as None, so callers see a single "no VR" value. The
			/// cast assumes DICOM lookups return ImGearDICOMMetadataDictRecord.
			/// </summary>
			private ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations GetValueRepresentation(int tag)
			{
				ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations result = ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.None;
				ImageGear.Core.IImGearMetadataDictRecord record = ImageGear.Core.ImGearMetadataDictionary.LookUp(ImageGear.Formats.ImGearMetadataFormats.DICOM, tag);
				if (record.Tag != 0)
				{
					ImageGear.Core.ImGearDICOMMetadataDictRecord dicomRecord = (ImageGear.Core.ImGearDICOMMetadataDictRecord)record;
					if (dicomRecord.ValueRepresentation != ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.Unknown)
					{
						result = dicomRecord.ValueRepresentation;
					}
				}

				return result;
			}

			/// <summary>
			/// Strings count UTF-16 characters, not encoded bytes. Each numeric type gives its
			/// size, e.g. ushort gives 2 and double gives 8. Null and any other type, including
			/// arrays, give 0.
			/// </summary>
			private int GetValueLength(object value)
			{
				int length = 0;
				if (value is string)
				{
					length = ((string)value).Length;
				}
				else if (value is byte)
				{
					length = 1;
				}
				else if (value is short)
				{
					length = 2;
				}
				else if (value is ushort)
				{
					length = 2;
				}
				else if (value is uint)
				{
					length = 4;
				}
				else if (value is int)
				{
					length = 4;
				}
				else if (value is ulong)
				{
					length = 8;
				}
				else if (value is long)
				{
					length = 8;
				}
				else if (value is float)
				{
					length = 4;
				}
				else if (value is double)
				{
					length = 8;
				}

				return length;
			}

			/// <summary>
			/// Group goes in the high 16 bits and element in the low 16, e.g. group 0x0010 and
			/// element 0x0020 give 0x00100020. Initialize splits a tag the same way.
			/// </summary>
			private int Tag { get { return (group << 16) + element; } }

			/// <summary>
			/// Returns 32 for the nine text representations listed and 0 for every other value,
			/// including None.
			/// </summary>
			private byte Group
			{
				get
				{
					switch (valueRepresentation)
					{
					case ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.CodeString:
					case ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.DecimalString:
					case ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.IntegerString:
					case ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.LongString:
					case ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.LongText:
					case ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.PersonName:
					case ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.ShortString:
					case ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.ShortText:
					case ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.UnlimitedText:
						return 32;
					default:
						return 0;
					}
				}
			}

			/// <summary>
			/// When there is no encoded value and AllowsEmptyValue is false, nothing is written and
			/// hasValue stays unchanged. hasValue is set before WriteElement runs.
			/// </summary>
			private void CommitElement(int length)
			{
				if (encodedValue == null && !AllowsEmptyValue())
				{
					if (ShowDebugInfo)
					{
						// The tag is logged in lowercase hex without leading zeros, e.g.
						// 0x00100020 becomes "100020".
						LogDebugWithSource(Convert.ToString(Tag, 16), StringCache.GetString(148706041));
					}

					return;
				}

				hasValue = true;
				WriteElement(length);
			}

			private void Initialize(DicomStream stream, int tag, bool explicitVr, int count)
			{
				group = (ushort)(tag >> 16);
				element = (ushort)(tag & 0xFFFF);

				outputStream = stream;
				isExplicitVr = explicitVr;
				valueCount = count;
			}
		}

		internal partial class PixelDataWriter
		{
			private DicomStream outputStream;
			private DicomCodec.PageHeader frameLayout;
			private SaveResult channelInfo;
			private TransferSyntaxEntry syntaxOptions;
			private ImageGear.Core.ImGearRasterPage page;
			private DicomFormat.DicomOptions dicomOptions;
			private DicomCodec.DicomWriteBuffer frameSettings;

			/// <summary>
			/// The first constructor points WritePixels at WriteFrames, which ignores the flag. The
			/// second constructor points it at WritePagePixels.
			/// </summary>
			public delegate void WritePixelsCallback(bool flag);
			private delegate void FlushAction();

			public DicomCodec.PixelDataWriter.WritePixelsCallback WritePixels;

			/// <summary>
			/// page, channelInfo and dicomOptions stay null here, and syntaxOptions is not set. The
			/// page-based helpers below rely on fields that only the second constructor sets.
			/// </summary>
			public PixelDataWriter(DicomStream stream, DicomCodec.DicomWriteBuffer buffer, DicomCodec.PageHeader header)
			{
				outputStream = stream;
				page = null;
				channelInfo = null;
				frameLayout = header;
				dicomOptions = null;
				WritePixels = new WritePixelsCallback(WriteFrames);
				frameSettings = buffer;
			}

			public PixelDataWriter(DicomStream stream, ImageGear.Core.ImGearRasterPage rasterPage, SaveResult channels, TransferSyntaxEntry syntax, DicomCodec.PageHeader header, DicomFormat.DicomOptions options)
			{
				outputStream = stream;
				page = rasterPage;
				channelInfo = channels;
				frameLayout = header;
				syntaxOptions = syntax;
				dicomOptions = options;

				WritePixels = new WritePixelsCallback(WritePagePixels);
			}

			private DicomStream OutputStream { get { return outputStream; } }

			public DicomCodec.PageHeader FrameLayout { get { return frameLayout; } }
			private SaveResult ChannelInfo { get { return channelInfo; } }
			private TransferSyntaxEntry SyntaxOptions { get { return syntaxOptions; } }

			private ImageGear.Core.ImGearRasterPage Page { get { return page; } }

			/// <summary>
			/// The group is written before the element, each as a UInt16, matching how Tag splits a
			/// 32-bit id.
			/// </summary>
			private void WriteTagId(ImageGear.Formats.DICOM.ImGearDICOMTagsIDs tagId)
			{
				ushort tagGroup = (ushort)((int)tagId >> 16);
				ushort tagElement = (ushort)((int)tagId & 0xFFFF);

				outputStream.WriteUInt16(tagGroup);
				outputStream.WriteUInt16(tagElement);
			}

			/// <summary>
			/// Writes an Item tag with length 0. The seek by 0 bytes leaves the position where it
			/// is.
			/// </summary>
			private void WriteEmptyItem()
			{
				WriteTagId(ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.Item);

				uint length = 0;
				outputStream.WriteUInt32(length);

				outputStream.Seek((long)length, SeekMode.Current);
			}

			/// <summary>
			/// Picks one channel out of an interleaved row. For example, with 3 channels, channel 1
			/// at x = 2 reads source[sourceOffset + 7]. destination must hold at least
			/// page.DIB.Width bytes.
			/// </summary>
			private void CopyInterleavedRow(byte[] source, int sourceOffset, byte[] destination, int channel)
			{
				int channelCount = channelInfo.ChannelDepths.Length;

				for (int x = 0; x < page.DIB.Width; x++)
				{
					destination[x] = source[sourceOffset + x * channelCount + channel];
				}
			}

			/// <summary>
			/// Part 0 takes the high byte and any other part takes the low byte. For 0x1234 these
			/// are 0x12 and 0x34. The byte cast drops the sign bits that the arithmetic shift
			/// brings in, so -1 gives 0xFF both times.
			/// </summary>
			private void CopyUInt16Row(short[] source, int sourceOffset, byte[] destination, int part)
			{
				if (part == 0)
				{
					for (int x = 0; x < page.DIB.Width; x++)
					{ // high bytes
						destination[x] = (byte)(source[sourceOffset + x] >> 8);
					}
				}
				else
				{
					for (int x = 0; x < page.DIB.Width; x++)
					{ // low bytes
						destination[x] = (byte)(source[sourceOffset + x] & 0xFF);
					}
				}
			}

			/// <summary>
			/// Looks up the registered DICOM filter and the embedded codec for
			/// dicomOptions.SaveSyntax, then saves the page through the filter with PACKBITS
			/// compression in OVERWRITE mode.
			/// </summary>
			private void SaveToFilter()
			{
				ImageGear.Formats.ImGearSaveOptions saveOptions = new ImageGear.Formats.ImGearSaveOptions();

				DecoderBase filter = (DecoderBase)ImageGear.Formats.ImGearFileFormats.Filters.Get(ImageGear.Formats.ImGearFormats.DICOM);

				EncodedImage codec = DicomCodec.GetEmbeddedCodecForSyntax(dicomOptions.SaveSyntax);

				filter.SavePage(page, outputStream, 0, ImageGear.Formats.ImGearCompressions.PACKBITS, ImageGear.Formats.ImGearSavingModes.OVERWRITE, saveOptions, codec, channelInfo);
			}

			/// <summary>
			/// The three JPEG syntaxes tested here get lossy settings. Every other syntax falls
			/// through to lossless settings.
			/// </summary>
			private void SaveCompressed()
			{
				ImageGear.Formats.ImGearSaveOptions saveOptions = new ImageGear.Formats.ImGearSaveOptions();

				JpegEncoder.SaveOptions jpegOptions;
				if (dicomOptions.SaveSyntax == ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_LOSSY)
				{
					jpegOptions = DicomCodec.CreateSaveSettings(JpegEncoder.SaveFormat.Lossy);
				}
				else if (dicomOptions.SaveSyntax == ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_BASELINE_PR_1)
				{
					jpegOptions = DicomCodec.CreateSaveSettings(JpegEncoder.SaveFormat.Lossy);
				}
				else if (dicomOptions.SaveSyntax == ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.JPEG_EXTENDED_PR_2_4)
				{
					jpegOptions = DicomCodec.CreateSaveSettings(JpegEncoder.SaveFormat.Lossy);
				}
				else
				{
					jpegOptions = DicomCodec.CreateSaveSettings(JpegEncoder.SaveFormat.Lossless);
				}

				JpegEncoder.SavePage(page, outputStream, saveOptions, jpegOptions, channelInfo);
			}

			/// <summary>
			/// The segment count is channels × bits per channel / 8, e.g. 3 × 8 / 8 = 3 and 1 × 16
			/// / 8 = 2. The RGB case with 8-bit channel depths but BitsPerChannel 16 gives 6, which
			/// is then divided by 2 to get 3. It must not exceed MAX_RLE_SEGMENTS, or
			/// segmentOffsets[segment] goes out of range.
			/// </summary>
			private void WriteRleFrame()
			{
				int segmentCount = (channelInfo.ChannelDepths.Length * page.DIB.BitsPerChannel) / 8;
				if (channelInfo.ColorSpace.Color == ImageGear.Core.ImGearColorSpaceIDs.RGB &&
					page.DIB.BitsPerChannel > 8 &&
					channelInfo.ChannelDepths.Length == 3 &&
					channelInfo.ChannelDepths[0] == 8)
				{
					segmentCount /= page.DIB.BitsPerChannel / 8;
				}

				// Offsets are stored relative to this position. The first segment therefore starts
				// at 4 + 4 × MAX_RLE_SEGMENTS, just past the count and the offset table.
				uint headerStart = (uint)outputStream.GetPosition();

				outputStream.WriteInt32(segmentCount);

				uint[] segmentOffsets = new uint[MAX_RLE_SEGMENTS];
				ArrayHelper.Fill(segmentOffsets, 0u);

				// This zero-filled table reserves room for the offsets, which are rewritten after
				// the segments are known.
				for (int index = 0; index < MAX_RLE_SEGMENTS; index++)
				{
					outputStream.WriteUInt32(segmentOffsets[index]);
				}

				for (int segment = 0; segment < segmentCount; segment++)
				{
					uint segmentStart = (uint)outputStream.GetPosition();
					segmentOffsets[segment] = segmentStart - headerStart;

					WriteRleSegment(segment);
				}

				long endPosition = outputStream.GetPosition();
				// Skips the 4-byte count and overwrites the table in place, then returns to the
				// end so later writes append.
				outputStream.Seek((long)(headerStart + 4u), SeekMode.Begin);

				for (int index = 0; index < MAX_RLE_SEGMENTS; index++)
				{
					outputStream.WriteUInt32(segmentOffsets[index]);
				}

				outputStream.Seek(endPosition, SeekMode.Begin);
			}

			/// <summary>
			/// Writes the Item tag, a placeholder length and the fragment bytes. It pads the
			/// fragment to an even length, patches the real length and returns to the end. It then
			/// closes with a zero-length sequence delimiter.
			/// </summary>
			private void WriteEncapsulatedFrame()
			{
				WriteTagId(ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.Item);

				long lengthPosition = outputStream.GetPosition();

				uint length = 0;
				outputStream.WriteUInt32(length);

				uint dataStart = (uint)outputStream.GetPosition();

				WriteFragmentData();

				uint dataEnd = (uint)outputStream.GetPosition();
				uint fragmentLength = dataEnd - dataStart;

				// For example, 1001 data bytes get a zero byte appended, and 1002 is patched in as
				// the length. dataEnd moves with the padding so the final seek lands after it.
				if ((fragmentLength & 1) > 0)
				{ // if fragment length is not even then add '\0'
					outputStream.WriteByte(0);
					fragmentLength++;
					dataEnd++;
				}

				outputStream.Seek(lengthPosition, SeekMode.Begin);
				outputStream.WriteUInt32(fragmentLength);
				outputStream.Seek((long)dataEnd, SeekMode.Begin);

				WriteTagId(ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.SequenceDelimitationItem);

				length = 0;
				outputStream.WriteUInt32(length);
			}

			/// <summary>
			/// Returns a new zero-filled array of size bytes.
			/// </summary>
			private byte[] AllocateBuffer(ImageGear.Core.ImGearArrayRef source, int size)
			{
				byte[] buffer = new byte[size];

				return buffer;
			}

			private void ThrowUnsupported()
			{
				ImageGear.Core.ImGearException.ThrowError(ImageGear.Core.ImGearErrorCodes.NotImplemented, DelimiterTable.GetString(148706044));
			}

			public void WriteFrames(bool flag)
			{
				// Rounds up: Size 10000 and Capacity 4096 give 2 + 1 = 3 chunks, of 4096, 4096 and
				// 1808 bytes. A Size of 0 writes nothing, and Capacity must be non-zero.
				int chunkCount = frameSettings.Size / frameSettings.Capacity + ((frameSettings.Size % frameSettings.Capacity > 0 ? 1 : 0));

				for (int chunk = 0; chunk < chunkCount; chunk++)
				{
					int chunkSize = Math.Min(frameSettings.Capacity, frameSettings.Size - (chunk * frameSettings.Capacity));
					// Write fills frameSettings.Data with chunkSize bytes, and only those bytes
					// are copied to the stream.
					frameSettings.Write(chunkSize);

					outputStream.Write(frameSettings.Data, 0, chunkSize);
				}
			}
		}

		public partial class DicomPage : DicomPageBase
		{
			private const int BitsPerSample = 16;

			public DicomCodec.DetectResult TransferSyntax;

			public DicomCodec.DicomDataSet m_DICOMMetadata;

			private DicomCodec.DecodeOptions options;
			private DicomCodec.PageHeader imageInfo;

			public DicomCodec.DicomPage.DecodeMethod Decoder;

			public DicomStream m_stream;

			public DicomPageBase JPEG2Kheader = null;
			public DicomFileFilter.DicomPageHeader JPEGheader = null;

			public DicomFormat.DicomOptions Options;

			/// <summary>
			/// Only this constructor creates TransferSyntax.
			/// </summary>
			public DicomPage(DicomStream stream)
				: base()
			{
				CreateComponents();
				m_stream = stream;
				TransferSyntax = new DicomCodec.DetectResult();
			}

			public DicomPage(DicomStream stream, int pageNumber)
				: base()
			{
				CreateComponents();
				m_stream = stream;
				// A negative page number is clamped to 0.
				if (pageNumber < 0)
				{
					pageNumber = 0;
				}

				this.ImageInfo.PageNumber = pageNumber;
			}

			/// <summary>
			/// Byte index is bitIndex / 8 and shift is bitIndex % 8, e.g. bit 10 reads data[1] with
			/// shift 2. The mask starts at MED_DCM_PREAMBLE_SIZE and is shifted right shift times.
			/// The result is the masked bit left in its position, not normalized to 0 or 1.
			/// </summary>
			private byte ReadBit(byte[] data, int bitIndex)
			{
				byte value = data[bitIndex / 8];
				int shift = bitIndex - ((bitIndex / 8) * 8);
				byte mask = MED_DCM_PREAMBLE_SIZE;

				for (int step = 0; step < shift; step++)
				{
					mask >>= 1;
				}

				return (byte)(value & mask);
			}

			private void WriteBitPackedPage(ImageGear.Core.ImGearRasterPage page, DicomFormat.DicomOptions pageOptions)
			{
				DicomStream stream = m_stream;
				// Each row is packed at one bit per column, rounded up to whole bytes, e.g. 10
				// columns give 2 bytes. The seek skips PageNumber whole frames past ImagePosition.
				int bytesPerRow = (this.ImageInfo.Columns + 7) / 8;
				stream.Seek(this.ImageInfo.ImagePosition + (this.ImageInfo.Rows * bytesPerRow) * this.ImageInfo.PageNumber, SeekMode.Begin);

				byte[] rowBuffer = new byte[bytesPerRow];

				try
				{
					for (int row = 0; row < this.ImageInfo.Rows; row++)
					{
						ImageGear.Core.ImGearArrayRef raster = page.DIB.GetRaster(row);
						byte[] content = (byte[])raster.Content;
						stream.Read(rowBuffer, 0, bytesPerRow);

						for (int column = 0; column < this.ImageInfo.Columns; column++)
						{
							// The destination row must hold 3 × Columns bytes.
							for (int channel = 0; channel < 3; channel++)
							{
								// The column's bit in the packed row is copied into three samples,
								// and each one lands in its own byte of the destination.
								int index = column * 3 + channel;
								content[raster.Offset + index] = ReadBit(rowBuffer, column);
							}
						}
					}
				}
				catch (System.IO.EndOfStreamException ex)
				{
					ImageGear.Core.ImGearWarning.ႳႳ(ImageGear.Core.ImGearErrorCodes.Corrupted, DelimiterTable.GetString(148706023));
					if (ShowDebugInfo)
					{
						LogDebugWithSource(ex.Message, DelimiterTable.GetString(148706022));
					}
				}
				finally
				{
					// The stream is rewound to 0 whether or not reading succeeded.
					stream.Seek(0L, SeekMode.Begin);
				}
			}

			private void WriteRawPage(ImageGear.Core.ImGearRasterPage page, DicomFormat.DicomOptions pageOptions)
			{
				DicomStream stream = m_stream;
				// One byte per pixel, so each frame is Rows × Columns bytes. For example, page 2
				// of a 512 × 512 image starts 524288 bytes past ImagePosition.
				stream.Seek(this.ImageInfo.ImagePosition + (this.ImageInfo.Rows * this.ImageInfo.Columns) * this.ImageInfo.PageNumber, SeekMode.Begin);

				try
				{
					for (int row = 0; row < this.ImageInfo.Rows; row++)
					{
						ImageGear.Core.ImGearArrayRef raster = page.DIB.GetRaster(row);
						// Reads Columns bytes directly into the raster's backing array at its
						// offset.
						stream.Read((byte[])raster.Content, raster.Offset, this.ImageInfo.Columns);
					}
				}
				catch (System.IO.EndOfStreamException ex)
				{
					ImageGear.Core.ImGearWarning.ႳႳ(ImageGear.Core.ImGearErrorCodes.Corrupted, StringCache.GetString(148706042));
					if (ShowDebugInfo)
					{
						LogDebugWithSource(ex.Message, DelimiterTable.GetString(148706022));
					}
				}
				finally
				{
					stream.Seek(0L, SeekMode.Begin);
				}
			}

			private int MakeTag(int group, int element)
			{
				// Adds group to 0x6000 in the high word, e.g. group 2 and element 0x3000 give
				// 0x60023000.
				return ((0x6000 + group) << 16) + element;
			}

			/// <summary>
			/// Bit position % 16 of word position / 16 is set or cleared, e.g. position 17 touches
			/// word 1, bit 1. Any value other than 1 clears the bit.
			/// </summary>
			private void SetBit(ushort[] bits, int position, int value)
			{
				if (value == 1)
				{
					bits[position / 16] |= (ushort)(1 << (position % 16));
				}
				else
				{
					bits[position / 16] &= (ushort)~(1 << (position % 16));
				}
			}

			/// <summary>
			/// The value's bits are spread over 8 planes, least significant bit to plane 0. For
			/// example, 5 sets the bit in planes 0 and 2 and clears it in plane 1. A null plane is
			/// skipped, but the value still shifts so later planes stay aligned. A zero value
			/// changes no bits, yet position still advances.
			/// </summary>
			private void WriteByteSegments(byte value, ushort[][] segments, ref int position)
			{
				if (value != 0)
				{
					for (int plane = 0; plane < 8; plane++)
					{
						if (segments[plane] != null)
						{
							SetBit(segments[plane], position, value % 2);
						}

						value >>= 1;
					}
				}

				position = position + 1;
			}

			private bool RemoveChildByValue(ImageGear.Core.ImGearMetadataTree tree, int value)
			{
				for (ushort index = 0; index < 16; index++)
				{
					// Index << 17 steps the group by 2, so index 1 gives 0x60020102 and index 15
					// gives 0x601E0102.
					uint tag = 0x60000102u | ((uint)index << 17);
					object child = tree.Children.LookUp((int)tag);

					if (child != null)
					{
						ushort childValue = (ushort)((ImageGear.Core.ImGearMetadataLeaf)child).Data;
						// Only the first child whose data, cast to ushort, equals value is
						// removed. A value outside 0 to 65535 never matches.
						if (childValue == value)
						{
							tree.Children.Remove((int)tag);

							return true;
						}
					}
				}

				return false;
			}
		}
	}
}
