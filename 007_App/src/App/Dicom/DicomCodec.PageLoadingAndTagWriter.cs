/*
 * Loads one DICOM page and writes DICOM tags. A page is loaded by building a metadata data set
 * from the stream. ReadImageInfo then copies header values from the root DICOM node into
 * imageInfo: geometry, bit depths, photometric interpretation, spacing and palette lookup tables.
 * An 8-bit, single-sample image with lookup tables gets a 256-entry RGB palette built from them.
 * DicomPageBuilder reads the same header fields through a temporary page to work out each frame's
 * byte offset. DicomTagWriter writes elements and backpatches group length fields from a stack of
 * saved stream positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ImageGear.Formats;
using ImageGear.Formats.Common;
using ImageGear.Core;
using ImageGear.Utils;

using ImageGear.Formats.DICOM;

using App.Text;
using Dicom.TransferSyntaxTables;

namespace App.Dicom
{
	internal partial class DicomCodec : DecoderBase
	{
		#region Declaration

		public partial class DicomPage : DicomPageBase
		{
			public delegate void DecodeMethod(ImGearRasterPage inputImage, DicomFormat.DicomOptions options);

			public override ImGearCompressions Compression { get; }

			#region Aggregates

			/// <summary>
			/// Builds the data set from the page stream, transfer syntax, Options2 and ImageInfo,
			/// then parses it with Options. Every method that reads m_DICOMMetadata needs this to
			/// have run first.
			/// </summary>
			public void CreateMetadata()
			{
				m_DICOMMetadata = new DicomDataSet(m_stream, TransferSyntax, this.Options2, this.ImageInfo);
				m_DICOMMetadata.ReadFile(Options);
			}

			/// <summary>
			/// Fixed order: metadata, then header values, then storage bits and decoder, then
			/// palette. The palette test reads PhotoInterpretation, which ReadImageInfo fills in.
			/// </summary>
			public void Load()
			{
				CreateMetadata();

				// In this mode only metadata is read. Image info, decoder and palette are never
				// set up.
				if (Options.LoadSavePixdataTag)
				{
					return;
				}

				ReadImageInfo();
				ComputeStorageBits();
				SelectDecoder();

				if (imageInfo.PhotoInterpretation == ImGearDICOMPhotoInterpretations.PALETTE_COLOR)
				{
					BuildPaletteColors();
				}

				// The palette already holds its own copy of the colors, so the raw lookup table
				// arrays can be dropped once BuildPaletteColors has run.
				ImageInfo.LUTRed.LUTData = null;
				ImageInfo.LUTGreen.LUTData = null;
				ImageInfo.LUTBlue.LUTData = null;

				// A frame count of 0 skips the check. Page numbers are compared as zero-based:
				// with 3 frames, page 3 raises PAGE_INVALID. This is only a warning and loading is
				// not stopped.
				if (ImageInfo.NumberOfFrames != 0)
				{
					if (ImageInfo.NumberOfFrames <= ImageInfo.PageNumber)
					{
						ImGearWarning.RaiseWarning(ImGearErrorCodes.PAGE_INVALID, ImGearResManager.GetMessageString(148706029));
					}
				}
			}

			/// <summary>
			/// Each table is built from the root DICOM tree using a descriptor tag, a data tag and
			/// the stream's remaining bytes. If the root is missing, is not a tree, or is not
			/// DICOM, the method returns and the existing tables are left unchanged.
			/// </summary>
			void ReadLookupTables()
			{
				ImGearMetadataNode PreviousNode = m_DICOMMetadata.Metadata.Children.LookUp((uint)ImGearDICOMGroupTagsIDs.RootDataSet);
				if (!(PreviousNode is ImGearMetadataTree))
					return;

				if(PreviousNode.Format == ImGearMetadataFormats.DICOM)
				{
					imageInfo.LUTRed = new LookupTable ((ImGearMetadataTree)PreviousNode, ImGearDICOMTagsIDs.RedPaletteColorLookupTableDescriptor,ImGearDICOMTagsIDs.RedPaletteColorLookupTableData , m_stream.ReadBytesLeft());
					imageInfo.LUTGreen = new LookupTable ((ImGearMetadataTree)PreviousNode, ImGearDICOMTagsIDs.GreenPaletteColorLookupTableDescriptor, ImGearDICOMTagsIDs.GreenPaletteColorLookupTableData , m_stream.ReadBytesLeft());
					imageInfo.LUTBlue = new LookupTable ((ImGearMetadataTree)PreviousNode, ImGearDICOMTagsIDs.BluePaletteColorLookupTableDescriptor, ImGearDICOMTagsIDs.BluePaletteColorLookupTableData , m_stream.ReadBytesLeft());
				}
			}

			/// <summary>
			/// Needs all three tables, one sample per pixel and 8 bits allocated; otherwise it
			/// returns and no palette is set. It always fills exactly 256 entries. Indexes past the
			/// end of a table's data become 0, so a 200-entry table leaves entries 200 to 255
			/// black.
			/// </summary>
			void BuildPaletteColors()
			{
				if (imageInfo.LUTRed == null || imageInfo.LUTGreen == null || imageInfo.LUTBlue == null)
					return;

				if (imageInfo.SamplesPerPixel != 1 || imageInfo.BitsAllocated != 8)
					return;

				SetPalette(new ImGearRGBQuad[256]);

				int bitsPerEntry = ImageInfo.LUTRed.BitsPerEntry;

				// 16-bit entries keep only their high byte: 0xABCD becomes 0xAB.
				if (bitsPerEntry == 16)
				{
					int step = 0;

					while (step < 256)
					{
						GetPalette()[step].Red	= (byte)(ImageInfo.LUTRed.LUTData.Length > step ? ImageInfo.LUTRed.LUTData[step] >> 8 : 0);
						GetPalette()[step].Green	= (byte)(ImageInfo.LUTGreen.LUTData.Length > step ? ImageInfo.LUTGreen.LUTData[step] >> 8 : 0);
						GetPalette()[step].Blue	= (byte)(ImageInfo.LUTBlue.LUTData.Length > step ? ImageInfo.LUTBlue.LUTData[step] >> 8 : 0);
						GetPalette()[step].Reserved = 0;

						step++;
					}
				}
				else if (bitsPerEntry == 8 || bitsPerEntry == 255 || (bitsPerEntry > 16 && bitsPerEntry == PALETTE_TYPE_OB))
				{
					// For 8-bit entries, and for the 255 and PALETTE_TYPE_OB widths, the cast to
					// byte keeps the low 8 bits of each value.
					int palette_index = 0;

					while (palette_index < 256)
					{
						GetPalette()[palette_index].Red = ImageInfo.LUTRed.LUTData.Length > palette_index ? (byte)ImageInfo.LUTRed.LUTData[palette_index] : (byte)0;
						GetPalette()[palette_index].Green	= ImageInfo.LUTGreen.LUTData.Length > palette_index ? (byte)ImageInfo.LUTGreen.LUTData[palette_index] : (byte)0;
						GetPalette()[palette_index].Blue	= ImageInfo.LUTBlue.LUTData.Length > palette_index ? (byte)ImageInfo.LUTBlue.LUTData[palette_index] : (byte)0;
						GetPalette()[palette_index].Reserved = 0;

						palette_index++;
					}
				}
				else
				{
					// Any other entry width is a format error and leaves the palette allocated but
					// unfilled.
					ImGearException.ThrowError (ImGearErrorCodes.FORMAT_INVALID, ImGearResManager.GetMessageString(146246172));
				}
			}

			/// <summary>
			/// Every tag is optional; a missing or non-leaf node leaves that field as it was. Where
			/// a leaf holds an array, only its first element is used, so a value stored either as a
			/// scalar or as a one-element array gives the same result.
			/// </summary>
			public void ReadImageInfo ()
			{
				ImGearMetadataNode mNode = m_DICOMMetadata.Metadata.Children.LookUp((uint)ImGearDICOMGroupTagsIDs.RootDataSet);
				if (! (mNode is ImGearMetadataTree))
					return;
				if(mNode.Format != ImGearMetadataFormats.DICOM)
					return;
				ImGearMetadataTree branch = (ImGearMetadataTree)mNode;

				/// Samples per pixel
				ImGearMetadataNode PreviousNode = branch.Children.LookUp((uint)ImGearDICOMTagsIDs.SamplesPerPixel);
				if (PreviousNode is ImGearMetadataLeaf)
				{
					if(((ImGearMetadataLeaf)PreviousNode).Data is Array)
					{
						Array SamplesPerPixelValue = (Array)((ImGearMetadataLeaf)PreviousNode).Data;
						imageInfo.SamplesPerPixel = Convert.ToInt32(SamplesPerPixelValue.GetValue(0));
					}
					else
						imageInfo.SamplesPerPixel = Convert.ToInt32(((ImGearMetadataLeaf)PreviousNode).Data);
				}

				/// Photometric Interpretation
				PreviousNode = branch.Children.LookUp((uint)ImGearDICOMTagsIDs.PhotometricInterpretation);
				// Photometric interpretation, rows and columns are read only from scalar values;
				// array data is ignored for these three.
				if (PreviousNode is ImGearMetadataLeaf && !(((ImGearMetadataLeaf)PreviousNode).Data is Array))
				{
					string PhotoInterpretation = Convert.ToString (((ImGearMetadataLeaf)PreviousNode).Data);
					imageInfo.PhotoInterpretation = PhotoInterpretationTable.ParsePhotoInterpretation (PhotoInterpretation);
				}

				// Planar Configuration
				PreviousNode = branch.Children.LookUp((uint)ImGearDICOMTagsIDs.PlanarConfiguration);
				if (PreviousNode is ImGearMetadataLeaf)
				{
					if(((ImGearMetadataLeaf)PreviousNode).Data is Array)
					{
						Array PlanarConfig = (Array)((ImGearMetadataLeaf)PreviousNode).Data;
						imageInfo.PlanarConfiguration = (ImGearDICOMPlanarConfigurations)Convert.ToInt32(PlanarConfig.GetValue(0));
					}
					else
						imageInfo.PlanarConfiguration = (ImGearDICOMPlanarConfigurations)Convert.ToInt32 (((ImGearMetadataLeaf)PreviousNode).Data);
				}

				/// Number of frames
				PreviousNode = branch.Children.LookUp((uint)ImGearDICOMTagsIDs.NumberOfFrames);
				if (PreviousNode is ImGearMetadataLeaf)
				{
					if(((ImGearMetadataLeaf)PreviousNode).Data is Array)
					{
						Array NumFrames = (Array)((ImGearMetadataLeaf)PreviousNode).Data;
						imageInfo.NumberOfFrames = Convert.ToUInt32(NumFrames.GetValue(0));
					}
					else
						imageInfo.NumberOfFrames = Convert.ToUInt32 (((ImGearMetadataLeaf)PreviousNode).Data);
				}

				/// Number of rows
				PreviousNode = branch.Children.LookUp((uint)ImGearDICOMTagsIDs.HeightRows);
				if (PreviousNode is ImGearMetadataLeaf && !(((ImGearMetadataLeaf)PreviousNode).Data is Array))
				{
					imageInfo.Rows = Convert.ToInt32 (((ImGearMetadataLeaf)PreviousNode).Data);
				}

				/// Number of columns
				PreviousNode = branch.Children.LookUp((uint)ImGearDICOMTagsIDs.WidthColumns);
				if (PreviousNode is ImGearMetadataLeaf && !(((ImGearMetadataLeaf)PreviousNode).Data is Array))
				{
					imageInfo.Columns = Convert.ToInt32 (((ImGearMetadataLeaf)PreviousNode).Data);
				}

				/// Original bits per pixel or bits allocated
				PreviousNode = branch.Children.LookUp((uint)ImGearDICOMTagsIDs.BitsAllocated);
				if (PreviousNode is ImGearMetadataLeaf)
				{
					if(((ImGearMetadataLeaf)PreviousNode).Data is Array)
					{
						Array NumBitsAllocated = (Array)((ImGearMetadataLeaf)PreviousNode).Data;
						// BitsAllocated is copied into OriginalBpp too. ComputePageOffsets uses
						// OriginalBpp to work out frame size.
						imageInfo.OriginalBpp = (imageInfo.BitsAllocated = Convert.ToInt32(NumBitsAllocated.GetValue(0)));
					}
					else
						imageInfo.OriginalBpp = (imageInfo.BitsAllocated = Convert.ToInt32(((ImGearMetadataLeaf)PreviousNode).Data));
				}

				/// Bits stored
				PreviousNode = branch.Children.LookUp((uint)ImGearDICOMTagsIDs.BitsStored);
				if (PreviousNode is ImGearMetadataLeaf)
				{
					if(((ImGearMetadataLeaf)PreviousNode).Data is Array)
					{
						Array BitsStored = (Array)((ImGearMetadataLeaf)PreviousNode).Data;
						imageInfo.BitsStored = Convert.ToInt32 (BitsStored.GetValue(0));
					}
					else
						imageInfo.BitsStored = Convert.ToInt32 (((ImGearMetadataLeaf)PreviousNode).Data);
				}

				/// High bit
				PreviousNode = branch.Children.LookUp((uint)ImGearDICOMTagsIDs.HighBit);
				if (PreviousNode is ImGearMetadataLeaf)
				{
					if(((ImGearMetadataLeaf)PreviousNode).Data is Array)
					{
						Array HighBit = (Array)((ImGearMetadataLeaf)PreviousNode).Data;
						imageInfo.HighBit = Convert.ToInt32(HighBit.GetValue(0));
					}
					else
						imageInfo.HighBit = Convert.ToInt32(((ImGearMetadataLeaf)PreviousNode).Data);
				}

				/// Pixel Representation
				PreviousNode = branch.Children.LookUp((uint)ImGearDICOMTagsIDs.PixelRepresentation);
				if (PreviousNode is ImGearMetadataLeaf)
				{
					if(((ImGearMetadataLeaf)PreviousNode).Data is Array)
					{
						Array PixelRepresenationValue = (Array)((ImGearMetadataLeaf)PreviousNode).Data;
						imageInfo.PixelRepresenation = (ImGearDICOMPixelRepresenations)Convert.ToInt32(PixelRepresenationValue.GetValue(0));
					}
					else
						imageInfo.PixelRepresenation = (ImGearDICOMPixelRepresenations)Convert.ToInt32 (((ImGearMetadataLeaf)PreviousNode).Data);
				}

				// Pixel Spacing
				PreviousNode = branch.Children.LookUp((uint)ImGearDICOMTagsIDs.PixelSpacing);
				// Needs at least two values. The first is the row (Y) spacing and the second the
				// column (X) spacing, so [0.5, 0.25] gives Y = 0.5 and X = 0.25.
				if (PreviousNode is ImGearMetadataLeaf &&  ((ImGearMetadataLeaf)PreviousNode).Data is Array)
				{
					Array PixelRepresenationValue = (Array)((ImGearMetadataLeaf)PreviousNode).Data;
					if (PixelRepresenationValue.Length > 1)
					{
						imageInfo.dblSpacingY = Convert.ToDouble (PixelRepresenationValue.GetValue(0));
						imageInfo.dblSpacingX = Convert.ToDouble (PixelRepresenationValue.GetValue(1));

						// If both values are zero the units are left unchanged. A negative value
						// clears both to zero, which makes the aspect ratio fallback below run.
						// The warning is raised only when a handler is attached.
						if (imageInfo.dblSpacingX != 0 || imageInfo.dblSpacingY != 0)
						{
							if (imageInfo.dblSpacingX < 0 || imageInfo.dblSpacingY < 0)
							{
								if (ImGearWarning.AddWarning != null)
								{
									// The resolution is negative and will be discarded
									ImGearWarning.RaiseWarning(ImGearErrorCodes.FS_BAD_ARG, ImGearResManager.GetMessageString(146246136));
								}

								imageInfo.dblSpacingX = imageInfo.dblSpacingY = 0.0;
							}
							else
							{
								imageInfo.ResUnits = ImGearResolutionUnits.INCHES;
							}
						}
					}
				}

				// Runs when no usable spacing was found. Aspect ratio values are unitless, hence
				// NO_ABS; negative ratios are cleared the same way as negative spacing.
				if (imageInfo.dblSpacingX == 0 && imageInfo.dblSpacingY == 0)
				{
					// Pixel Aspect Ratio
					PreviousNode = branch.Children.LookUp((uint)ImGearDICOMTagsIDs.PixelAspectRatio);
					if (PreviousNode is ImGearMetadataLeaf &&  ((ImGearMetadataLeaf)PreviousNode).Data is Array)
					{
						Array PixelRepresenationValue = (Array)((ImGearMetadataLeaf)PreviousNode).Data;
						if (PixelRepresenationValue.Length > 1)
						{
							imageInfo.dblSpacingY = Convert.ToDouble (PixelRepresenationValue.GetValue(0));
							imageInfo.dblSpacingX = Convert.ToDouble (PixelRepresenationValue.GetValue(1));

							if (imageInfo.dblSpacingX < 0 || imageInfo.dblSpacingY < 0)
							{
								if (ImGearWarning.AddWarning != null)
								{
									ImGearWarning.RaiseWarning(ImGearErrorCodes.FS_BAD_ARG, ImGearResManager.GetMessageString(146246108));
								}

								imageInfo.dblSpacingX = imageInfo.dblSpacingY = 0.0;
							}
							else
							{
								imageInfo.ResUnits = ImGearResolutionUnits.NO_ABS;
							}
						}
					}
				}

				// Lookup tables are read last, so BuildPaletteColors in Load sees them together
				// with the bit depth checks they depend on.
				ReadLookupTables();
			}
			#endregion
		}

		/// <summary>
		/// Builds the page offset table. Initialize attaches an empty DICOM metadata tree as user
		/// metadata.
		/// </summary>
		private class DicomPageBuilder : PageLoader
		{
			private DicomStream stream;

			public DicomPageBuilder (DicomStream stream)
			{
				this.stream = stream;
			}
			
			public void Initialize ()
			{
				SetUserMetadata (new ImGearMetadataTree (ImGearMetadataFormats.DICOM, (int)ImGearMetadataFormats.DICOM));
			}

			/// <summary>
			/// A temporary page reads the header, and each frame's offset is ImagePosition + index
			/// × Rows × Columns × SamplesPerPixel × OriginalBpp / 8. For example, 512×512 pixels
			/// with 1 sample at 16 bits gives 524288 bytes per frame; with ImagePosition 1000,
			/// frame 2 starts at 1049576.
			/// </summary>
			public void ComputePageOffsets (DicomFormat.DicomOptions Options)
			{
				int [] offsetsList;
				DicomPage d = new DicomPage (stream);
				d.Options = Options;
				d.CreateMetadata();
				d.ReadImageInfo();

				uint frameCount = d.ImageInfo.NumberOfFrames;
				if (frameCount > 1)
				{
					// The offsets are worked out in double so the last frame's offset can be
					// range-checked before the int casts below. A zero or negative frame size, or
					// a last offset above int.MaxValue, is rejected as FORMAT_INVALID.
					double frameBytes = (double)d.ImageInfo.Rows * d.ImageInfo.Columns * d.ImageInfo.SamplesPerPixel * d.ImageInfo.OriginalBpp / 8;
					double lastOffset = (double)d.ImageInfo.ImagePosition + (double)(frameCount - 1) * frameBytes;
					if (frameBytes <= 0 || lastOffset < 0 || lastOffset > int.MaxValue)
					{
						ImGearException.ThrowError (ImGearErrorCodes.FORMAT_INVALID, ImGearResManager.GetMessageString(146246172));
						return;
					}
				}

				// Zero frames gives an empty offset array. One frame skips the check above and
				// gets the single offset ImagePosition.
				offsetsList = new int [frameCount];
				int counter = 0;

				while (counter < offsetsList.Length)
				{
					// The long cast makes the whole product 64-bit, and the division by 8 comes
					// after the multiplication, so sub-byte depths are only truncated once per
					// offset.
					offsetsList [counter] = (int)((long)d.ImageInfo.ImagePosition + ((long)counter * d.ImageInfo.Rows * d.ImageInfo.Columns * d.ImageInfo.SamplesPerPixel * d.ImageInfo.OriginalBpp / 8));
					counter ++;
				}

				m_PageOffsets = offsetsList;
			}
		} // class DicomPageBuilder

		/// <summary>
		/// Writes DICOM elements to m_Stream. Group length fields are written first as placeholders
		/// and filled in once the group's contents are known.
		/// </summary>
		private class DicomTagWriter
		{
			 public DicomStream m_Stream;
			 public DicomFormat.DicomOptions m_Options;
			DetectResult transferState;
			public int m_TreeLevel;
			public DicomElementWriter m_Tag;
			PageHeader imageInfo;
			SaveResult encoder;
			TransferSyntaxEntry codec;
			ImGearRasterPage page;
			DicomWriteBuffer writeBuffer;
			 /// <summary>
			 /// 0xFFFF marks that no group is open. BeginGroup does not close anything until a
			 /// group has been started.
			 /// </summary>
			 ushort currentGroup = 0xFFFF;
			/// <summary>
			/// Holds the stream positions of group length values still waiting for their real
			/// length.
			/// </summary>
			public Stack<long> m_GroupTagsInfoStack = new Stack<long>();

			public DicomTagWriter (DicomStream ReadStream, DicomStream WriteStream, PageHeader PageState, DicomFormat.DicomOptions Options)
			{
				ResetState (ReadStream, Options);
				// The write buffer's region comes from the page header's image position and
				// length, cast to int.
				writeBuffer = new DicomWriteBuffer (WriteStream, (int)PageState.ImagePosition, (int)PageState.ImageLength);
				imageInfo = PageState;
			}

			/// <summary>
			/// Leaves options null and uses a default DetectResult. The other constructors build
			/// their DetectResult from Options.SaveSyntax.
			/// </summary>
			public DicomTagWriter (DicomStream Stream)
			{
				m_Stream = Stream;
				m_Options = null;
				transferState = new DetectResult ();
			}

			public DicomTagWriter (DicomStream ReadStream, DicomFormat.DicomOptions Options)
			{
				ResetState(ReadStream, Options);
			}

			public DicomTagWriter (DicomStream ReadStream, DicomFormat.DicomOptions Options, ImGearRasterPage InputImage, SaveResult Encoder, PageHeader PageState)
			{
				m_Stream = ReadStream;
				m_Options = Options;
				transferState = new DetectResult (Options.SaveSyntax);
				// Looks up the transfer syntax entry for the save syntax, for use when writing
				// pixel data.
				codec = TransferSyntaxTable.GetByTransferSyntax (Options.SaveSyntax);
				imageInfo = PageState;
				encoder = Encoder;
				page = InputImage;
			}

			/// <summary>
			/// Closes the open group and rebinds stream and options. The group length stack is not
			/// cleared here.
			/// </summary>
			void ResetState (DicomStream ReadStream, DicomFormat.DicomOptions Options)
			{
				currentGroup = 0xFFFF;
				m_Stream = ReadStream;
				m_Options = Options;
				transferState = new DetectResult (Options.SaveSyntax);
			}
			
			/// <summary>
			/// Pops every pending position and writes the number of bytes after each 4-byte length
			/// field. For example, a field at offset 100 with the stream at 160 gets 56. The stream
			/// is then put back to where it was, so writing carries on after the group.
			/// </summary>
			public void EndGroup ()
			{
				long offset, currentPosition;

				while (m_GroupTagsInfoStack.Count > 0)
				{
				// Go to group length position for this group.
					offset = m_GroupTagsInfoStack.Pop();

				// Save current position
					currentPosition = m_Stream.Tell();

				// Replace group length
					m_Stream.Seek (offset, SeekMode.Begin);
					m_Stream.WriteUInt32 ((uint)(currentPosition - offset - sizeof(uint)));

				// Return back
					m_Stream.Seek (currentPosition, SeekMode.Begin);
				}
			}
				
			/// <summary>
			/// Ends any open group, then writes element 0 of the new group (tag = group &lt;&lt;
			/// 16, so group 0x0008 gives 0x00080000). It is written as an UnsignedLong with an
			/// unknown length, and its position is saved for EndGroup to fill in.
			/// </summary>
			public void BeginGroup (ushort group, bool bIsExplicit)
			{
				int customTagVal;

				if (currentGroup != 0xFFFF)
				{
					EndGroup ();
				}

				currentGroup = group;
				customTagVal = group << 16;
				DicomElementWriter sequenceTag = new DicomElementWriter (m_Stream, customTagVal, ImGearDICOMValueRepresentations.UnsignedLong, UNKNOWN_VL, bIsExplicit);
				m_GroupTagsInfoStack.Push (sequenceTag.ReadPosition());

			}

			public void WriteTag (int tagCode, ImGearDICOMValueRepresentations valueRepresentation, object valueField, bool bIsExplicit)
			{
				DicomElementWriter tag = new DicomElementWriter (m_Stream, tagCode, valueRepresentation, valueField, bIsExplicit);

				tag.WriteField();
			}

			/// <summary>
			/// Returns false if the new group does not come after an open group, if the tree level
			/// differs from m_TreeLevel, or if the current group is 0xFFFE. Otherwise it returns
			/// true.
			/// </summary>
			bool IsTagInRange(ushort newGroup, int metadataLevel)
			{
				if (currentGroup >= newGroup && currentGroup != 0xFFFF)
				{
					return false;
				}

				if (metadataLevel != m_TreeLevel)
				{
					return false;
				}

				if (currentGroup == 0xFFFE)
				{
					return false;
				}

				return true;
			}
		} // class DicomTagWriter

		internal partial class DicomWriteBuffer
		{
			/// <summary>
			/// 262144 bytes, which is 256 KiB.
			/// </summary>
			private const int BufferSize = 262144;
			private byte[] buffer;
			private DicomStream stream;
			private int position;
			private int storedSize;
		}

		#endregion
	}
}
