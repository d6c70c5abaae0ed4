using System;
using System.Globalization;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.DICOM;
using Dicom.TransferSyntaxTables;
using App.Text;
using ႳႭႷ;
using ႳႤႤ;
using ႳႤ;

namespace App.Dicom
{
	internal partial class DicomCodec : ႳႭ.DecoderBase
	{
		internal partial class DicomWriteBuffer
		{
			/// <summary>
			/// Creates a buffer that writes to the stream at the given offset
			/// </summary>
			public DicomWriteBuffer(DicomStream source, int offset, int size)
			{
                stream = source;
                position = offset;
                storedSize = size;
                // The buffer always has BufferSize bytes, whatever size is passed. The size is
                // only reported through Size.
                buffer = new byte[BufferSize];
                stream.ႤႠ(position, SeekMode.Begin);
			}

			/// <summary>
			/// ActualBuffer
			/// </summary>
			/// <remarks>
			/// ActualBuffer
			/// </remarks>
			public byte[] Data { get { return buffer; } }

			/// <summary>
			/// BufferSize
			/// </summary>
			/// <remarks>
			/// BufferSize
			/// </remarks>
			public int Capacity { get { return BufferSize; } }

			/// <summary>
			/// Stored size
			/// </summary>
			public int Size { get { return storedSize; } }

			/// <summary>
			/// writeToStream
			/// </summary>
			/// <remarks>
			/// writeToStream
			/// </remarks>
			public void Write(int count)
			{
				// The count must not exceed Capacity, or the write would read past the end of the
				// buffer.
				stream.ႤႠ(buffer, 0, count);
			} // writeToStream

		};	// class DicomWriteBuffer

		internal partial class DicomDataSet
		{
			private const ImGearMetadataFormats DicomMetadataFormat = (ImGearMetadataFormats)48;
			private const ImGearErrorCodes UndefinedFormatError = (ImGearErrorCodes)10;

			// Information about the current decode
			private ImGearMetadataTree metadataTree;

			// Data
			private DicomStream stream;
			private DetectResult syntaxInfo;
			private DecodeOptions decodeSettings;
			private PageHeader parseSettings;

			/// <summary>
			/// Parsing settings
			/// </summary>
			public PageHeader Parsing { get { return parseSettings; } }

			// Get the Decode Options
			/// <summary>
			/// DecodeOptions
			/// </summary>
			/// <remarks>
			/// DecodeOptions
			/// </remarks>
			public DecodeOptions Decoding { get { return decodeSettings; } }

			// Get the meta tree
			/// <summary>
			/// MetaTree
			/// </summary>
			/// <remarks>
			/// MetaTree
			/// </remarks>
			public ImGearMetadataTree Metadata { get { return metadataTree; } }

			// Constructor
			public DicomDataSet(DicomStream source, DetectResult detectResult, DecodeOptions options, PageHeader header)
			{
				metadataTree = null;
				stream = source;
				syntaxInfo = detectResult;
				decodeSettings = options;
				parseSettings = header;
			}

			private bool ProbePreamble()
			{
				// The position taken before the probe is given back with SeekMode.Begin, so the
				// probe leaves the stream where the caller had it.
				long savedPosition = stream.ႳႭ();
				bool found = ႭႠ(true, 3, false);
				stream.ႤႠ(savedPosition, SeekMode.Begin);

				return found;
			}


			private ImGearDICOMValueRepresentations GetValueRepresentation(ImGearMetadataTree tree)
			{

				// Search for the number of bits...
				// If we can't find it, assume to be 8...
				int bitsAllocated = 0;
				ImGearMetadataNode node;
				ImGearMetadataLeaf leaf;

				node = tree.Children.LookUp(0x00280100); // Bits Allocated
				if (node is ImGearMetadataLeaf)
				{
					leaf = node as ImGearMetadataLeaf;
					if (leaf.Data is System.Array)
					{
						System.Array values = (System.Array)leaf.Data;
						// Only the first value of a multi-valued entry is used.
						bitsAllocated = Convert.ToInt32(values.GetValue(0));
					}
					else
					{
						bitsAllocated = Convert.ToInt32(leaf.Data);
					}
				} // if

				// A missing Bits Allocated entry leaves the count at 0, which gives OB. Only
				// counts above 8 give OW.
				if (bitsAllocated > 8)
					return ImGearDICOMValueRepresentations.OtherWordString;
				return ImGearDICOMValueRepresentations.OtherByteString;

			} // defaultValueRepresentation

			private bool AppendValue(ImGearMetadataTree tree, Object value,
												ImGearDICOMValueRepresentations vr)
			{
				System.Array values;

				// When there is no preceding tag to continue, or the value is null, the tree is
				// left untouched.
				if (tree.Children.Count == 0)
					return false;
				if (value == null)
					return false;

				// Convert object to an array...
				if (!(value is System.Array))
					return AppendValue(tree, ConvertToArray(value, vr), vr);

				values = (System.Array)value;
				// Appending nothing counts as success and changes nothing.
				if (values.Length == 0)
					return true;

				// The value continues the last tag
				ImGearMetadataLeaf leaf = tree.Children[tree.Children.Count - 1] as ImGearMetadataLeaf;
				if (leaf == null)
					return false;

				// Do we have data?
				if (leaf.Data == null)
				{
					// A trailing leaf with no data, an unconvertible scalar, or an empty array is
					// removed from the tree, and false is returned.
					tree.Children.RemoveAt(tree.Children.Count - 1);
					return false;
				}

				System.Array existing = leaf.Data as System.Array;
				if (existing == null)
				{
					// this is the case for the SPECIFIC CHARACTER SET
					// or the nr of bits allocated is 32(UINT32), but you need to read the 
					// data as a word (16bit) array...
					existing = ConvertToArray(leaf.Data, vr);
					if (existing == null)
					{
						tree.Children.RemoveAt(tree.Children.Count - 1);
						return false;
					}

					leaf.Data = existing;
				}

				if (existing.Length == 0)
				{
					tree.Children.RemoveAt(tree.Children.Count - 1);
					return false;
				}

				// Figure out the length...
				int length = existing.Length + values.Length;
				System.Array combined;
				if (existing is byte[])
					combined = new byte[length];
				else if (existing is short[])
				{
					// The result keeps the signed type only for SignedShort. Every other VR gets
					// the unsigned array type.
					if (vr == ImGearDICOMValueRepresentations.SignedShort)
						combined = new short[length];
					else
						combined = new ushort[length];
				}
				else if (existing is int[])
				{
					if (vr == ImGearDICOMValueRepresentations.SignedLong)
						combined = new int[length];
					else
						combined = new uint[length];
				}
				else if (existing is float[])
					combined = new float[length];
				else if (existing is double[])
					combined = new double[length];
				else if (existing is string[])
					combined = new string[length];
				else
					return false;

				// Copy into array... 
				System.Array.Copy(existing, 0, combined, 0, existing.Length);
				System.Array.Copy(values, 0, combined, existing.Length, values.Length);

				leaf.Data = combined;
				return true;
			} // addValueContinuesTag


			private System.Array ConvertToArray(Object value, ImGearDICOMValueRepresentations vr)
			{
				if (value is System.Byte)
				{
					byte[] bytes;
					bytes = new byte[1];
					bytes[0] = (System.Byte)value;
					return (System.Array)bytes;
				}
				else if (value is System.Int16)
				{
					if (vr == ImGearDICOMValueRepresentations.SignedShort)
					{
						short[] shorts;
						shorts = new short[1];
						shorts[0] = (System.Int16)value;
						return (System.Array)shorts;
					}
					else
					{
						UInt16[] words;
						words = new UInt16[1];
						// The bits are reinterpreted without an overflow check, so -1 becomes
						// 65535.
						words[0] = unchecked((System.UInt16)(System.Int16)value);
						return (System.Array)words;
					}
				}
				else if (value is System.Int32)
				{
					if (vr == ImGearDICOMValueRepresentations.SignedLong)
					{
						int[] ints;
						ints = new int[1];
						ints[0] = (System.Int32)value;
						return ints;
					}
					else
					{
						UInt32[] longs;
						longs = new UInt32[1];
						// The bits are reinterpreted without an overflow check, so -1 becomes
						// 4294967295.
						longs[0] = unchecked((System.UInt32)(System.Int32)value);
						return longs;
					}
				}
				else if (value is System.Single)
				{
					float[] floats;
					floats = new float[1];
					floats[0] = (System.Single)value;
					return (System.Array)floats;
				}
				else if (value is System.Double)
				{
					double[] doubles;
					doubles = new double[1];
					doubles[0] = (System.Double)value;
					return (System.Array)doubles;
				}
				else if (value is System.String)
				{
					string[] strings;
					strings = new string[1];
					strings[0] = (System.String)value;
					return (System.Array)strings;
				}

				// Any type not listed above, such as UInt16 or Int64, yields null.
				return null;
			} // castObjectToArray


			private bool IsTagIncluded(ImGearDICOMTagsIDs tag)
			{
				return CriticalTagRegistry.IsCriticalTag(tag);
			}


			/// <summary>
			/// Read Chain
			/// </summary>
			/// <remarks>
			/// Read Chain
			/// </remarks>
			public void ReadFile(DicomFormat.DicomOptions options)
			{
				ImGearDICOMTransferSyntaxes syntax = options.LoadSyntax;
				bool loadWithoutDetection = options.LoadWithoutDetection;
				bool syntaxGiven = false;
				bool detected = false;

				// Detection runs unless LoadWithoutDetection is set. A caller-given syntax is used
				// only when detection is skipped and the syntax is concrete, meaning not
				// AUTODETECT, PART_10 or UNKNOWN.
				if (!loadWithoutDetection)
				{
					// Attempt to autodetect
					detected = DicomCodec.DetectTransferSyntax(stream, syntaxInfo, options);
				}
				else if (syntax != ImGearDICOMTransferSyntaxes.AUTODETECT
					&& syntax != ImGearDICOMTransferSyntaxes.PART_10
					&& syntax != ImGearDICOMTransferSyntaxes.UNKNOWN)
				{
					// Use the syntax that was asked for
					syntaxGiven = true;
					syntaxInfo = new DetectResult(syntax);
				}

				// With neither a given nor a detected syntax, metadataTree stays null and nothing
				// is read.
				if (!syntaxGiven && !detected)
					return;

				// Seek to the start of the file
				stream.ႤႠ(0L, SeekMode.Begin);
				// Create a meta tree
				metadataTree = new ImGearMetadataTree(DicomMetadataFormat, 48);

				// The preamble and requested-syntax handling below runs only after detection. A
				// caller-given syntax goes straight to the data set.
				if (detected)
				{
					// Is there a preamble?
					if (syntaxInfo.found_from == ImGearDICOMTransferSyntaxes.PART_10)
					{
						// Add a preamble node
						Array preamble = Array.CreateInstance(typeof(byte), MED_DCM_PREAMBLE_SIZE);
						// The preamble leaf holds MED_DCM_PREAMBLE_SIZE zero bytes from
						// Array.CreateInstance, not the bytes found in the file.
						metadataTree.Children.Add(new ImGearMetadataLeaf(DicomMetadataFormat, 5,
										preamble, MED_DCM_PREAMBLE_SIZE, true));
						// The header occupies 128 + 4 = 132 bytes before the meta information.
						stream.ႤႠ(128L, SeekMode.Begin); // Advance past the preamble
						stream.ႤႠ(4L, SeekMode.Current);  // Skip the DICM tag
						stream.ႰႣ(CompressionKinds.ByteOrder.LittleEndian); // little endian

						// Now that we are positioned, load the meta info
						ImGearMetadataTree metaInfo = ႼႣ();
						metadataTree.Children.Add(metaInfo);
					}
					else if (syntax != ImGearDICOMTransferSyntaxes.AUTODETECT)
					{
						if (syntaxInfo.ႤႠႳ(syntax))
							syntaxInfo.TS_mode = syntax;
						else
							ImGearException.ThrowError(UndefinedFormatError,
								KeyMaterial.ႤႠႳ(148706022));
					}
				}

				// Read the rest of the data set
				ImGearMetadataTree dataSet = ႤႠႨ(options);
				// The meta information, when present, is added before this node, so the children
				// keep file order.
				metadataTree.Children.Add(dataSet);

			} // ReadFile

			internal partial class DataElement
			{
				private ImGearDICOMTagsIDs tagId;
				private DicomStream binaryInput;
				private UInt16 group;
				private UInt16 element;
				private ImGearDICOMMetadataDictRecord dictRecord;
				private ValueRepresentationInfo vrInfo;
				private UInt32 declaredLength;
				private Object rawValue;
				private int valueCount;
				private ElementBuffer buffer;
				private DicomReadResult context;
				private DecodeOptions decodeSettings;
				private int depth;
				private bool isLoaded;
				private UInt32 offset;
				private UInt32 valueLength;
				private bool isUndefinedLength;
				private long streamOffset;
				private bool isExplicitVr;
				private bool hasValue;
				private ImGearDICOMTagsIDs parentTagId;
				private ImGearDICOMValueRepresentations fallbackVr;
				private ElementPhase state;

				/// <summary>
				/// ImGearDICOMElementDecoder
				/// </summary>
				/// <remarks>
				/// ImGearDICOMElementDecoder
				/// </remarks>
				public DataElement(DicomStream source, DecodeOptions options)
				{
					// Both explicitVr and nested default to false.
					Initialize(source, options, false, false);
				}
				/// <summary>
				/// ImGearDICOMElementDecoder
				/// </summary>
				/// <remarks>
				/// ImGearDICOMElementDecoder
				/// </remarks>
				public DataElement(DicomStream source, DecodeOptions options, bool explicitVr, bool nested)
				{
					Initialize(source, options, explicitVr, nested);
				}

				// Our values
				/// <summary>
				/// LastSeek
				/// </summary>
				/// <remarks>
				/// LastSeek
				/// </remarks>
				public long StreamOffset { get { return streamOffset; } }
				/// <summary>
				/// PreValueSeek
				/// </summary>
				/// <remarks>
				/// PreValueSeek
				/// </remarks>
				public UInt32 DefaultVr { get { return offset; } }

				/// <summary>
				/// Element Length (might not align!)
				/// </summary>
				/// <remarks>
				/// Element Length (might not align!)
				/// </remarks>
				public UInt32 Length
				{
					get
					{
						// Undefined-length elements report UNKNOWN_VL here, while ValueLength
						// still returns the stored valueLength.
						if (!isUndefinedLength)
							return valueLength;
						else
							return UNKNOWN_VL;
					}
				} // decodedLength


				/// <summary>
				/// Seek Difference
				/// </summary>
				/// <remarks>
				/// Seek Difference
				/// </remarks>
				public UInt32 ValueLength { get { return valueLength; } }

				/// <summary>
				/// Is this a sequence tag?
				/// </summary>
				/// <remarks>
				/// Is this a sequence tag?
				/// </remarks>
				public bool IsSequence { get { return hasValue; } }
				/// <summary>
				/// group
				/// </summary>
				/// <remarks>
				/// group
				/// </remarks>
				public UInt16 ReadUInt16()
				{
					if (rawValue is System.Array)
					{
						System.Array values = (System.Array)rawValue;
						// Only the first value is used. Convert.ToUInt16 throws OverflowException
						// for values below 0 or above 65535.
						return Convert.ToUInt16(values.GetValue(0));
					}
					else
						return Convert.ToUInt16(rawValue);
				} // group
				/// <summary>
				/// IncSequenceLevel
				/// </summary>
				/// <remarks>
				/// IncSequenceLevel
				/// </remarks>
				public void IncrementDepth()
				{
					depth++;
				} // IncSequenceLevel

				/// <summary>
				/// DecSequenceLevel
				/// </summary>
				/// <remarks>
				/// DecSequenceLevel
				/// </remarks>
				public void DecrementDepth()
				{
					depth--;
				} // DecSequenceLevel

				/// <summary>
				/// sequence level
				/// </summary>
				/// <remarks>
				/// sequence level
				/// </remarks>
				public int CombinedTag { get { return depth; } }

				/// <summary>
				/// DecodingImageTag
				/// </summary>
				/// <remarks>
				/// DecodingImageTag
				/// </remarks>
				public bool GroupNumber { get { return isLoaded; } set { isLoaded = value; } }

				// Count the values separated by a backslash
				private int CountValues(byte[] data, int length)
				{
					int index;
					int count = 0;
					if (length <= 0)
						return 0;
					// The count is the number of backslashes plus one. For example, "A\B\C" gives
					// 3 and "A\" gives 2. A length of zero or less gives 0.
					count = 1;
					for (index = 0; index < length; index++)
					{
						if (data[index] == '\\')
							count++;
					} // for

					return count;
				} // nrStrings3


				// No case processing for strings...
				private void ParseValue(bool split)
				{
					valueCount = (int)declaredLength;
					buffer.Capacity = valueCount;
					binaryInput.ႤႠ(buffer.Bytes, 0, valueCount);

					// Sort out case where we have multiple strings...
					if (split)
						valueCount = CountValues(buffer.Bytes, valueCount);
					else
						valueCount = 1;

					// This branch is reached only when the declared length is zero, since
					// CountValues returns at least 1 for any positive length.
					if (valueCount == 0)
					{
						rawValue = DelimiterTable.ႤႠႳ(148705925);
						return;
					}

					if (valueCount == 1)
					{
						string text;
						text = AsciiEncoder.ႳႣ(buffer.Capacity, buffer.Bytes, 0);
						rawValue = text;
						return;
					} // if 

					string[] values = new string[valueCount];
					int start, index, count;

					start = index = count = 0;
					// The count < valueCount guard keeps the index inside values, because
					// CountValues returned one more than the number of backslashes.
					while (index < buffer.Capacity && count < valueCount)
					{
						if (buffer.Bytes[index] == '\\')
						{
							values[count] = AsciiEncoder.ႳႣ(index - start, buffer.Bytes, start);
							count++;
							start = index + 1;
						}

						index++;
					} // while

					// The text after the last backslash is stored only if at least one byte
					// follows it. For "A\B" (length 3) this gives {"A", "B"}. For "A\" (length 2)
					// it gives {"A", null}, so the final entry stays null.
					if (start <= buffer.Capacity - 1)
						values[count] = AsciiEncoder.ႳႣ(buffer.Capacity - start, buffer.Bytes, start);

					rawValue = values;
				} // ParseValue


				private void ReadBytes()
				{
					valueCount = (int)declaredLength;
					byte[] data = binaryInput.ႰႠ(valueCount);
					rawValue = data;
				}

				private void ParseShortValues()
				{
					ParseValue(true);
				}


				private void ParseIntegerValues()
				{
					ParseValue(true);
				}


				// Get and parse 32-bit integer
				private void ParseUnsignedLongs()
				{
					UInt32[] longs;
					UInt16[] words;
					int index;

					ReadUInt16Values();

					valueCount = (int)declaredLength / 4;

					// Sanity
					if (rawValue == null) return;

					if (rawValue is System.Array)
					{
						// This cast succeeds only for a ushort[]. Any other array type throws
						// InvalidCastException.
						words = (ushort[])rawValue;
						longs = new UInt32[words.Length / 2];

						for (index = 0; index < longs.Length; index++)
							longs[index] = (UInt32)((words[index * 2] << 16) | ((UInt32)words[index * 2 + 1]));

						// Don't keep an array for a single value
						if (longs.Length == 1)
						{
							// A single value is stored as a scalar UInt32 rather than a
							// one-element array, so readers of rawValue must accept both UInt32
							// and UInt32[].
							rawValue = longs[0];
							return;
						}

						rawValue = longs;
					} // if
					else
					{
						// Unboxing succeeds only when the boxed value is exactly a UInt32. A boxed
						// UInt16 or Int32 throws InvalidCastException here.
						rawValue = (System.UInt32)rawValue;
						return;
					} // else
				} // ParseUnsignedLongs

				private void ParseStringValues()
				{
					ParseValue(true);
				}


				private void ParseWordValues()
				{
					ParseValue(true);
				}


				// Read in a 64-bit floating point value
				private void ParseDoubleValues()
				{
					ParseValue(true);

					if (rawValue is System.Array)
					{
						string[] texts = (string[])rawValue;
						double[] values = new double[texts.Length];
						// One try block covers the whole loop, so the first unparsable entry stops
						// parsing and every later entry stays 0. Null or empty entries also stay
						// 0.
						try
						{
							for (int index = 0; index < texts.Length; index++)
							{
								if (texts[index] != null && texts[index].Length > 0)
									values[index] = double.Parse(texts[index], NumberFormatInfo.InvariantInfo);
							}
						}
						catch (FormatException)
						{
						}
						catch (OverflowException)
						{
						}
						rawValue = values;
						return;
					}

					double value = 0d;
					string text = (string)rawValue;
					// Empty or unparsable text yields 0 rather than an error.
					if (text.Length > 0)
					{
						try
						{
							value = double.Parse(text, NumberFormatInfo.InvariantInfo);
						}
						catch (FormatException)
						{
						}
						catch (OverflowException)
						{
						}
						catch (ArgumentNullException)
						{
						}
					}
					rawValue = value;
				} // ParseDoubleValues


				private void ParseByteValues()
				{
					ParseValue(true);
				}

				// Read in 32-bit floating point values
				private void ParseFloatValues()
				{
					float[] values;
					int index;

					// Any remainder of the length that is not a multiple of 4 is ignored. For
					// example, a length of 10 gives 2 values, and 2 bytes are left unread. A
					// length of 0 gives an empty float array.
					valueCount = (int)(declaredLength / 4);
					float value;

					// Is this size one? Don't create an array if so
					if (valueCount == 1)
					{
						value = (float)binaryInput.ႷႳ();
						rawValue = value;
						return;
					}

					rawValue = Array.CreateInstance(typeof(System.Single), valueCount);
					buffer.Capacity = valueCount * 4;
					binaryInput.ႤႠ(buffer.Bytes, 0, buffer.Capacity);
					values = (System.Single[])rawValue;

					// Read each value...
					for (index = 0; index < valueCount; index++)
					{
						// Value n starts at byte offset n * 4 of the buffer.
						values[index] = CompressionKinds.ByteReader.ႤႼ(buffer.Bytes, index * 4);
					}
				} // ParseFloatValues

			};	// class DataElement
		};	// class DicomDataSet
	};	// class DicomCodec
}
