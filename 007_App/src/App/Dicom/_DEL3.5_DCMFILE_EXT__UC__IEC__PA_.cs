/*
 * Reads one DICOM data element at a time from a DicomStream: Initialize binds the stream, decode
 * settings, VR mode and a fresh ElementBuffer, then ResolveElementValue reads the 4-byte tag
 * header, the VR and the length, in that order. ReadTagHeader turns the group/element pair into a
 * tag id and looks it up in the ImageGear DICOM dictionary, falling back to a placeholder record
 * with Unknown VR. The typed readers turn declaredLength into a value count. A single value comes
 * straight from the stream; several values are bounds-checked, read into the shared ElementBuffer
 * and converted. End of data and oversized payloads are reported through context as NO_MORE_TAGS
 * rather than by exceptions.
 */
using System;

using App.Text;
using Dicom.TransferSyntaxTables;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.DICOM;

namespace App.Dicom {

internal partial class DicomCodec : ႳႭ.DecoderBase {

		internal partial class DicomDataSet {

			internal partial class DataElement {
				private delegate void ElementPhase();

				/// <summary>
				/// Reusable byte buffer whose Capacity is the logical payload size. The array only
				/// grows, and Bytes can be longer than Capacity, so callers read Capacity bytes,
				/// never Bytes.Length.
				/// </summary>
				internal class ElementBuffer {
					private Byte[] buffer;
					private Int32 currentSize;

					public ElementBuffer() {
						// Starts with a 512-byte array and a logical size of 512.
						buffer = new Byte[currentSize = 512];
					}

					public Int32 Capacity {
						get { return currentSize; }
						set {
							// A value at or below the array length keeps the old array. Growing
							// allocates a new array, so old contents are lost: asking for 600 with
							// a 512-byte array passes 1200 to RoundUp with 8.
							currentSize = value;
							if (currentSize > buffer.Length) {
								buffer = new Byte[ႳႤႠ.MathHelper.RoundUp(currentSize << 1, 8)];
							}
						}
					}

					public Byte[] Bytes {
						get { return buffer; }
					}
				}

				
				#region Properties 

				/// <summary> 
				/// Property to provide the assigned  reader state
				/// </summary>
				public DicomReadResult ReadResult {
					get { return context; }
				}

				public ImGearDICOMValueRepresentations DictVr {
					get { return dictRecord.ValueRepresentation; }
				}

				/// <summary> 
				/// Property to provide the value (may be an array) read from either the file
				/// any default value assigned
				/// </summary>
				public object Value {
					get { return rawValue; }
				}

				/// <summary> 
				/// Property that assigns or relates to Value Representation information.
				/// </summary>
				public ImGearDICOMValueRepresentations Length {
					get { return vrInfo.VR_mode; }
					set { vrInfo.VR_mode = value; }
				}

				public ImGearDICOMValueRepresentations DefaultVr {
					get { return fallbackVr; }
				}

				public UInt32 IsSequence {
					get { return declaredLength; }
				}

				/// <summary> 
				/// The tag id that was read from the file
				/// </summary>
				public ImGearDICOMTagsIDs TagId
				{
					get { return tagId; }
				}

				public ImGearDICOMTagsIDs TriggerTagId {
					get { return parentTagId; }
				}

				public UInt32 CombinedTag {
					// Group goes in the high 16 bits and element in the low 16, so group 0x0028
					// and element 0x0010 give 0x00280010.
					get { return (UInt32)(group << 16 | element); }
				}

				/// <summary> 
				/// Property to read the valid group part of the Tag ID,
				/// </summary>
				public UInt16 GroupNumber {
					get { return group; }
				}

				/// <summary> 
				/// Property to provide the element part of the Tag Id
				/// </summary>
				public UInt16 ElementNumber {
					get { return element; }
				}

				#endregion Properties 

				/// <summary> 
				/// Initializes the tag reader.
				/// </summary>
				/// <param name="input">The file to read tags from</param>
				/// <param name="settings">The decode settings</param>
				/// <param name="explicitVr">flag to indicate if the value representation is written in the data</param>
				/// <param name="valuePresent">flag to indicate if the element carries a value</param>
				internal void Initialize( ႳႤ.DicomStream input, DicomCodec.DecodeOptions settings, bool explicitVr, bool valuePresent) {
					// Must run before ReadTagHeader or ResolveElementValue, since it supplies the
					// stream and creates the buffer they use.
					binaryInput = input;

					// The chained assignment zeroes element first, then group.
					group = (UInt16)( element = 0 );

					declaredLength = 0;
					// Starts as success. Only ReadTagHeader and PayloadFitsInStream change it
					// here, both to NO_MORE_TAGS.
					context = DicomReadResult.READ_SUCCESS;

					decodeSettings = settings;
					depth = 0; // identifies current tag nesting

					offset = 0;

					buffer = new ElementBuffer(); // buffer for tag payload

					isExplicitVr = explicitVr;
					hasValue = valuePresent;
				}


				/// <summary> 
				/// Resets the tag to the command group length.
				/// </summary>
				public void ResetToCommandGroupLength() {
					group = (UInt16)( element = 0 );

					// Leaves tagId as CommandGroupLength while group and element are zero.
					// ReadTagHeader calls this first, so a failed header read leaves exactly these
					// values.
					tagId = ImGearDICOMTagsIDs.CommandGroupLength;
					declaredLength = 0;
				}
				


				public void ReadTagHeader() {
					// read Group and label numbers from the file
					ResetToCommandGroupLength();

					// A header needs 4 more bytes. If they are not available, nothing is read and
					// context becomes NO_MORE_TAGS.
					if (binaryInput.IsWithinBounds(binaryInput.GetPosition() + 4)) {
						if (DicomCodec.ShowDebugInfo) {
							DicomCodec.LogDebugWarning(binaryInput.GetPosition().ToString());
							DicomCodec.LogDebugWarning(KeyMaterial.GetString(148706016));
						}

						// Group and element are two 2-byte fields read in the stream's own byte
						// order.
						binaryInput.Read(buffer.Bytes, 0, 4);
						group = (UInt16)ႳႤႠ.ByteReader.ToInt16(buffer.Bytes, 0, binaryInput.IsBigEndian());
						element = (UInt16)ႳႤႠ.ByteReader.ToInt16(buffer.Bytes, 2, binaryInput.IsBigEndian());

						// Same packing as CombinedTag, used as the dictionary key.
						tagId = (ImGearDICOMTagsIDs)(group << 16 | element);

						// Tags not in the dictionary get a placeholder record with Unknown VR and
						// VrTable.LastVr, so later steps always have a dictRecord and vrInfo.
						IImGearMetadataDictRecord record = ImGearMetadataDictionary.LookUp(ImGearMetadataFormats.DICOM, (Int32)tagId);
						if (record is ImGearDICOMMetadataDictRecord == true) {
							dictRecord = (ImGearDICOMMetadataDictRecord)record;
							vrInfo = VrTable.FindVr(dictRecord.ValueRepresentation);
						}
						else {
							dictRecord = new ImGearDICOMMetadataDictRecord(8, KeyMaterial.GetString(148706019), ImGearDICOMValueRepresentations.Unknown, 1);
							vrInfo = VrTable.LastVr;
						}

						if (DicomCodec.ShowDebugInfo) {
							DicomCodec.LogDebugWarning(KeyMaterial.GetString(148706018));
							DicomCodec.LogDebugWarning(Convert.ToString((Int32)tagId, 16));
							DicomCodec.LogDebugWarning(DelimiterTable.GetString(148706047));
							DicomCodec.LogDebugWarning(tagId.ToString());
							DicomCodec.LogDebugWarning(StringCache.GetString(148706032));
						}
					} else {
						context = DicomReadResult.NO_MORE_TAGS;
					}
				}

				/// <summary>
				///	Reads the tag header, its value representation and its length.
				/// </summary>
				/// <param name="explicitVr">true if the value representation is written in the data</param>
				/// <param name="ignored">not used</param>
				public void ResolveElementValue(bool explicitVr, bool ignored) {
					// Order matters because each call consumes the bytes after the previous one:
					// header, then VR, then length. The second parameter is not read here.
					ReadTagHeader();
					ReadVr(explicitVr);

					if (explicitVr) {
						bool do_read = true;
						bool vrMissing = vrInfo.VR_mode == ImGearDICOMValueRepresentations.Unknown
							&& vrInfo.VR_mode == ImGearDICOMValueRepresentations.None;

						// When the VR found in the data differs from the dictionary VR, a per-tag
						// flag is worked out and only reported through the debug log.
						if (!vrMissing && vrInfo.VR_mode != dictRecord.ValueRepresentation) {
							switch (tagId) {
								case ImGearDICOMTagsIDs.SmallestImagePixelValue:
								case ImGearDICOMTagsIDs.LargestImagePixelValue:
								case ImGearDICOMTagsIDs.SmallestPixelValueInSeries:
								case ImGearDICOMTagsIDs.LargestPixelValueInSeries:
								case ImGearDICOMTagsIDs.PixelPaddingValue:
								case ImGearDICOMTagsIDs.RedPaletteColorLookupTableDescriptor:
								case ImGearDICOMTagsIDs.GreenPaletteColorLookupTableDescriptor:
								case ImGearDICOMTagsIDs.BluePaletteColorLookupTableDescriptor:
								case ImGearDICOMTagsIDs.RedPaletteColorLookupTableData:
								case ImGearDICOMTagsIDs.GreenPaletteColorLookupTableData:
								case ImGearDICOMTagsIDs.BluePaletteColorLookupTableData:
								case ImGearDICOMTagsIDs.LUTDescriptor:
									do_read = vrInfo.VR_mode != ImGearDICOMValueRepresentations.SignedShort
										|| vrInfo.VR_mode != ImGearDICOMValueRepresentations.UnsignedShort;
									break;
								case ImGearDICOMTagsIDs.PixelData:
									do_read = vrInfo.VR_mode != ImGearDICOMValueRepresentations.OtherByteString
										|| vrInfo.VR_mode != ImGearDICOMValueRepresentations.OtherWordString;
									break;
								default:
									do_read = false;
									break;
							}

							// A swap between ShortString and LongString in either direction sets
							// the flag to true.
							if ((vrInfo.VR_mode == ImGearDICOMValueRepresentations.ShortString
									&& dictRecord.ValueRepresentation == ImGearDICOMValueRepresentations.LongString)
								|| (vrInfo.VR_mode == ImGearDICOMValueRepresentations.LongString
									&& dictRecord.ValueRepresentation == ImGearDICOMValueRepresentations.ShortString)) {
								do_read = true;
							}

							// A VR_mode of zero against a LongString or ShortString dictionary
							// entry also sets the flag.
							if (vrInfo.VR_mode == 0
								&& (dictRecord.ValueRepresentation == ImGearDICOMValueRepresentations.LongString
									|| dictRecord.ValueRepresentation == ImGearDICOMValueRepresentations.ShortString)) {
								do_read = true;
							}

							if (DicomCodec.ShowDebugInfo) {
								if (do_read) {
									DicomCodec.LogDebugMessage(DelimiterTable.GetString(148706005));
								}
								else {
									DicomCodec.LogDebugMessage(StringCache.GetString(148706026));
								}
							}
						}
					}

					// The length is read whatever the VR comparison decided.
					ReadLength(explicitVr);
				}

				private bool PayloadFitsInStream(int count, int valueSize) {
					// The product is taken in long so it cannot wrap: 600,000,000 values of 8
					// bytes is 4.8e9, above Int32.MaxValue, so the check fails instead of
					// overflowing.
					long byteCount = (long)count * valueSize;
					if (byteCount > Int32.MaxValue
						|| !binaryInput.IsWithinBounds(binaryInput.GetPosition() + (Int32)byteCount)) {
						// On failure nothing is read, valueCount is zeroed and reading stops with
						// NO_MORE_TAGS.
						context = DicomReadResult.NO_MORE_TAGS;
						valueCount = 0;
						return false;
					}
					return true;
				}

				private void ReadFloatingPoint() {
					// Integer division drops leftover bytes: a length of 20 gives 2 doubles and 4
					// bytes not read here. A length of 0 gives an empty array and a zero-byte
					// read.
					valueCount = (int)(declaredLength / 8);
					if (valueCount == 1) {
						// Exactly one value is read directly, without the buffer or a bounds
						// check.
						rawValue = binaryInput.ReadDouble();
						return;
					}

					if (!PayloadFitsInStream(valueCount, 8)) {
						return;
					}

					rawValue = Array.CreateInstance(typeof(double), valueCount);
					// Sizing the buffer to the exact payload lets the Read below use Capacity as
					// its count.
					buffer.Capacity = valueCount * 8;
					binaryInput.Read(buffer.Bytes, 0, buffer.Capacity);
					double[] values = (double[])rawValue;
					for (int index = 0; index < valueCount; index++) {
						values[index] = ႳႤႠ.ByteReader.ToDouble(buffer.Bytes, index * 8);
					}
				}

				/// <summary>
				/// Parses the text value, then converts it to Int64. For an array, one bad entry
				/// replaces the whole result with a single zero, so {"12","x"} becomes {0}. A bad
				/// scalar becomes 0.
				/// </summary>
				private void ConvertValuesToLong() {
					ParseValue(true);

					if (rawValue is Array) {
						string[] texts = (string[])rawValue;
						long[] numbers = new long[texts.Length];
						try {
							for (int index = 0; index < texts.Length; index++) {
								numbers[index] = Convert.ToInt64(texts[index]);
							}
						}
						catch (FormatException) {
							numbers = new long[1];
						}
						catch (InvalidCastException) {
							numbers = new long[1];
						}
						rawValue = numbers;
						return;
					}

					long number = 0;
					try {
						number = Convert.ToInt64((string)rawValue);
					}
					catch (FormatException) {
					}
					catch (InvalidCastException) {
					}
					rawValue = number;
				}

				private void ReadTextValue() {
					// The text readers below all reduce to ParseValue. The Skip variants differ
					// only in passing false.
					ParseValue(true);
				}

				private void SkipTextValue() {
					ParseValue(false);
				}

				private void ReadDelimitedValue() {
					ParseValue(true);
				}

				private void ReadPaddedValue() {
					ParseValue(true);
				}

				private void ReadInt32Values() {
					// Same pattern as ReadFloatingPoint with 4-byte values, decoded in the
					// stream's byte order.
					valueCount = (int)(declaredLength / 4);
					if (valueCount == 1) {
						rawValue = binaryInput.ReadInt32();
						return;
					}

					if (!PayloadFitsInStream(valueCount, 4)) {
						return;
					}

					rawValue = Array.CreateInstance(typeof(int), valueCount);
					buffer.Capacity = valueCount * 4;
					binaryInput.Read(buffer.Bytes, 0, buffer.Capacity);
					int[] values = (int[])rawValue;
					for (int index = 0; index < valueCount; index++) {
						values[index] = ႳႤႠ.ByteReader.ToInt32(buffer.Bytes, index * 4, binaryInput.IsBigEndian());
					}
				}

				private void SetSingleValueCount() {
					// Sets the count to one without reading bytes or changing rawValue.
					valueCount = 1;
				}

				private void ReadInt16Values() {
					// Same pattern with 2-byte values. A length of 7 yields 3 values.
					valueCount = (int)(declaredLength / 2);
					if (valueCount == 1) {
						rawValue = binaryInput.ReadInt16();
						return;
					}

					if (!PayloadFitsInStream(valueCount, 2)) {
						return;
					}

					rawValue = Array.CreateInstance(typeof(short), valueCount);
					buffer.Capacity = valueCount * 2;
					binaryInput.Read(buffer.Bytes, 0, buffer.Capacity);
					short[] values = (short[])rawValue;
					for (int index = 0; index < valueCount; index++) {
						values[index] = ႳႤႠ.ByteReader.ToInt16(buffer.Bytes, index * 2, binaryInput.IsBigEndian());
					}
				}

				private void SkipEncodedValue() {
					ParseValue(false);
				}

				private void ReadEncodedValue() {
					ParseValue(true);
				}

				private void ReadTerminatedValue() {
					ParseValue(true);
				}

				private void ReadUInt32Values() {
					valueCount = (int)(declaredLength / 4);
					if (valueCount == 1) {
						// The cast keeps the bits of the signed read, so 0xFFFFFFFF is stored as
						// 4294967295 rather than -1.
						rawValue = (uint)binaryInput.ReadInt32();
						return;
					}

					if (!PayloadFitsInStream(valueCount, 4)) {
						return;
					}

					rawValue = Array.CreateInstance(typeof(uint), valueCount);
					buffer.Capacity = valueCount * 4;
					binaryInput.Read(buffer.Bytes, 0, buffer.Capacity);
					uint[] values = (uint[])rawValue;
					for (int index = 0; index < valueCount; index++) {
						values[index] = (uint)ႳႤႠ.ByteReader.ToInt32(buffer.Bytes, index * 4, binaryInput.IsBigEndian());
					}
				}

				private void ReadUInt16Values() {
					valueCount = (int)(declaredLength / 2);
					if (valueCount == 1) {
						// As in ReadUInt32Values, a raw value of -1 is stored as 65535.
						rawValue = (ushort)binaryInput.ReadInt16();
						return;
					}

					if (!PayloadFitsInStream(valueCount, 2)) {
						return;
					}

					rawValue = Array.CreateInstance(typeof(ushort), valueCount);
					buffer.Capacity = valueCount * 2;
					binaryInput.Read(buffer.Bytes, 0, buffer.Capacity);
					ushort[] values = (ushort[])rawValue;
					for (int index = 0; index < valueCount; index++) {
						values[index] = (ushort)ႳႤႠ.ByteReader.ToInt16(buffer.Bytes, index * 2, binaryInput.IsBigEndian());
					}
				}
			}


		}

}
}
