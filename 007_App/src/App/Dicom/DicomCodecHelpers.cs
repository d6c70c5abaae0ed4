/*
 * Supplies helper classes that DicomCodec uses to read and write DICOM data. LookupTable turns a
 * palette descriptor tag and a palette data tag from a metadata tree into an array of UInt16
 * entries. DecodeOptions holds bitmap dimensions and derives the byte size of a plane.
 * DetectResult keeps the transfer syntax state, filled from a UID through TransferSyntaxTable, and
 * reads endianness, VR encoding and compression back from that table. DicomElementWriter prepares
 * one metadata leaf for export by choosing its VR, encoding its value and committing a length,
 * then writes values, arrays and header pieces to a DicomStream in that stream's byte order.
 */
using System;
using ImageGear.Core;
using ImageGear.Formats.DICOM;
using ImageGear.Formats;
using App.Text;
using Dicom.TransferSyntaxTables;

namespace App.Dicom
{
    internal partial class DicomCodec : DecoderBase
    {
        #region ---------- Inner class LookupTable - Helper for Palette Lookup Table ----------
        internal partial class LookupTable
        {
            /// <summary>
            /// Reads the descriptor as three values: entry count, first stored pixel value mapped,
            /// and bits per entry. It then loads the data tag into LUTData, reconciling Count with
            /// the real data size. If the descriptor leaf is missing, is not an array or has three
            /// or fewer values, those three properties are not set here. If the data leaf is
            /// missing or not an array, LUTData is never created.
            /// </summary>
            public LookupTable(
                ImGearMetadataTree metadataCont,
                ImGearDICOMTagsIDs descriptorTag,
                ImGearDICOMTagsIDs dataTag,
                CompressionKinds.ByteOrder endian
                )
            {
                ImGearMetadataLeaf metaLeafData;
                System.Array metaArrayData;

                ImGearMetadataNode nodeOfTag = metadataCont.Children.LookUp(Convert.ToInt32(descriptorTag));
                if (nodeOfTag is ImGearMetadataLeaf)
                {
                    metaLeafData = (ImGearMetadataLeaf)nodeOfTag;
                    if (metaLeafData.Data is System.Array)
                    {
                        metaArrayData = (System.Array)metaLeafData.Data;
                        // A descriptor needs more than two values before any of the three is read.
                        if (metaArrayData.Length > 2)
                        {
                            Count = Convert.ToInt32(metaArrayData.GetValue(0));
                            FirstStoredPixValueMapped = Convert.ToInt32(metaArrayData.GetValue(1));
                            BitsPerEntry = Convert.ToInt32(metaArrayData.GetValue(2));
                        }
                    }
                }

                // Returning early at either check below leaves LUTData unassigned. Callers can
                // tell that no palette data was found this way.
                nodeOfTag = metadataCont.Children.LookUp(Convert.ToInt32(dataTag));
                if (!(nodeOfTag is ImGearMetadataLeaf))
                {
                    return;
                }

                metaLeafData = (ImGearMetadataLeaf)nodeOfTag;
                if (!(metaLeafData.Data is System.Array))
                {
                    return;
                }

                metaArrayData = (System.Array)metaLeafData.Data;
                ushort[] use = metaArrayData as ushort[];
                // At first this is the element count. For word arrays it is doubled below so it
                // can be compared with a Count given in bytes.
                int length = metaArrayData.Length;

                // word data is measured in bytes
                if (length > 0 && (use != null || metaArrayData is short[]))
                {
                    length <<= 1;
                }

                // An 8-bit palette, or 0xff, whose Count equals the byte length is stored as byte
                // data and retyped as PALETTE_TYPE_OB. For example, Count 256 with a ushort[128]
                // gives length 256, which matches, so the 128 words become 256 bytes in the given
                // endian order. LUTData then gets 256 one-byte entries.
                if (BitsPerEntry == 8 || BitsPerEntry == 0xff)
                {
                    if (Count == length)
                    {
                        BitsPerEntry = PALETTE_TYPE_OB;
                        // This equality holds only when length was doubled above, so word data is
                        // split into bytes and byte arrays stay as they are.
                        if (length == metaArrayData.Length << 1)
                        {
                            if (use != null)
                            {
                                metaArrayData = ArrayHelper.UInt16ToBytes(length, use, 0, endian);
                            }
                            else
                            {
                                metaArrayData = ArrayHelper.Int16ToBytes(length, (short[])metaArrayData, 0, endian);
                            }
                        }
                    }
                    else if (Count > metaArrayData.Length)
                    {
                        Count = metaArrayData.Length;
                    }
                }
                else if (BitsPerEntry == 16)
                {
                    if (Count > metaArrayData.Length)
                    {
                        Count = metaArrayData.Length;
                    }
                    else if (Count == 0)
                    {
                        Count = metaArrayData.Length;
                    }
                }

                // A Count of zero or below leaves LUTData unset.
                if (Count <= 0)
                {
                    return;
                }

                LUTData = new UInt16[Count];

                // Each entry is copied as a UInt16. The break guards the other BitsPerEntry
                // values, where Count was never clamped to the data length.
                for (int i = 0; i < Count; i++)
                {
                    if (i >= metaArrayData.Length) break;
                    if (i < LUTData.Length) LUTData[i] = Convert.ToUInt16(metaArrayData.GetValue(i));
                }
            }
        }
        #endregion

        #region ---------- Inner class DecodeOptions - Bitmap dimensions ----------
        /// <summary>
        /// Holds the plane size a decoder needs. ByteCount pads each row up to a whole byte.
        /// </summary>
        internal class DecodeOptions
        {
            public Int32 Height;    // Number of rows in each plane of the bitmap
            public Int32 Width;    // Number of columns in the bitmap 
            public Int32 BitPerSample;   // Number of bits per pixel 

            public DecodeOptions()
            {
                Height = 0;
                Width = 0;
                BitPerSample = 0;
            }

            public UInt32 ByteCount
            {
                get
                {
                    // Rounds width times bits up to a multiple of 8 and converts it to bytes per
                    // row, then multiplies by Height. For example, Width 10 and 1 bit per sample
                    // gives 17 & ~7 = 16, so 2 bytes per row; Height 5 then yields 10. The product
                    // is computed in Int32 before the cast.
                    return (UInt32)(Height * (((Width * BitPerSample + 7) & (~7)) >> 3));
                }

            }
        }



        #endregion

        #region ---------- Public class DetectResult - File format information & status ----------
        /// <summary>
        /// Transfer syntax state, all starting as Unknown or false. Endian, IsVrExplicit and
        /// Compression are not stored. They are looked up again from TS_mode on each read, so they
        /// follow TS_mode however it was set.
        /// </summary>
        public class DetectResult
        {
            // keep those values temporarily used for the driver internal use, value of "TS_MODE"
            public VrEncodingKind VRType;										// REQUIRED
            public ByteOrder DICOMByteOrder;								// REQUIRED
            public ImGearDICOMTransferSyntaxes TS_mode;		// REQUIRED (depends on TS setting)
            public ImGearDICOMTransferSyntaxes found_from;	// REQUIRED - "Written TS" is found from the DICOM image with this value
            public Boolean file_had_part_10;						// REQUIRED - "file had part10" is determined when reading the file

            public DetectResult()
            {
                ResetState();
            }

            private void ResetState()
            {
                DICOMByteOrder = ByteOrder.Unknown;
                VRType = VrEncodingKind.Unknown;
                TS_mode = ImGearDICOMTransferSyntaxes.UNKNOWN;
                found_from = ImGearDICOMTransferSyntaxes.UNKNOWN;
                file_had_part_10 = false;
            }

            /// <summary>
            /// Resolves the UID through TransferSyntaxTable. The loop body runs once: an unknown
            /// UID resets every field and returns. A known UID fills byte order, VR kind and
            /// TS_mode, and marks the state as found from a Part 10 header.
            /// </summary>
            public void LoadFromFile(String uid)
            {
                TransferSyntaxEntry entry;
                while (true)
                {
                    entry = TransferSyntaxTable.GetByUid(uid);
                    if (entry.TS != ImGearDICOMTransferSyntaxes.UNKNOWN)
                    {
                        break;
                    }
                    ResetState();
                    return;
                }
                // Big maps to Big_Endian and Little to Lil_Endian. Any other table endianness
                // becomes Unknown.
                DICOMByteOrder = entry.Endian != CompressionKinds.ByteOrder.Big ? (entry.Endian != CompressionKinds.ByteOrder.Little ? ByteOrder.Unknown : ByteOrder.Lil_Endian) : ByteOrder.Big_Endian;
                VRType = entry.VRExplicit ? VrEncodingKind.Explicit : VrEncodingKind.Implicit;
                TS_mode = entry.TS;
                found_from = ImGearDICOMTransferSyntaxes.PART_10;
                file_had_part_10 = true;
            }

            public CompressionKinds.ByteOrder Endian
            {
                get
                {
                    // Each of these three properties does a fresh table lookup on the current
                    // TS_mode.
                    return TransferSyntaxTable.GetByTransferSyntax(TS_mode).Endian;
                }
            }

            public Boolean IsVrExplicit
            {
                get
                {
                    return TransferSyntaxTable.GetByTransferSyntax(TS_mode).VRExplicit;
                }
            }

            public ImGearCompressions Compression
            {
                get
                {
                    return TransferSyntaxTable.GetByTransferSyntax(TS_mode).Compression;
                }
            }
        }
        #endregion

        #region --------- Internal class DicomElementWriter - Exporting tag data ---------
        internal partial class DicomElementWriter
        {
            private const byte SpaceByte = 0x20;
            private const byte BackslashByte = 0x5C;

            #region private metadata member variables
            private DicomStream outputStream;								// REQUIRED - control routines to process the exported data
            private UInt16 group;							// REQUIRED - Element Group Number
            private UInt16 element;							// REQUIRED - Element Number
            /// <summary>
            /// The element's value length. WriteElementHeader overwrites it with -1 or 0 for
            /// sequences, items and delimiters before writing it.
            /// </summary>
            private Int32 pendingValue;							// REQUIRED - Value Length for data element
            private Int32 itemCount;
            private Object encodedValue;
            private Boolean isExplicitVr;
            private Boolean hasValue;
            private Boolean hasUndefinedLength;
            private Int32 valueCount;
            #endregion

            #region private helper class
            private DicomWriteBuffer dicomFile;
            private PixelDataWriter elementWriter;
            #endregion
            private Boolean isEncapsulated;
            /// <summary>
            /// Stays None unless a constructor assigns a VR. With None, no value is encoded.
            /// </summary>
            private ImGearDICOMValueRepresentations valueRepresentation = ImGearDICOMValueRepresentations.None;				// REQUIRED - detect VR type for standard element

            #region ------ Constructor and functions ------
            /// <summary>
            /// Stores the stream and VR mode before SetElement, which receives the tag, VR and
            /// value directly.
            /// </summary>
            public DicomElementWriter(
                DicomStream stream,
                Int32 tag,
                ImGearDICOMValueRepresentations vr,
                Object value,
                Boolean explicitVr)
            {
                outputStream = stream;
                isExplicitVr = explicitVr;
                SetElement(tag, vr, value);
                return;
            }

            /// <summary>
            /// Builds an element for the write-buffer path. A null writeBuffer raises an ImGear
            /// error before any state is set. A leaf whose format is not DICOM returns right after
            /// the PixelDataWriter is created, so CommitElement is never called for it.
            /// </summary>
            public DicomElementWriter(
							DicomStream stream,
							ImGearMetadataLeaf leaf,
							Boolean explicitVr,
							TransferSyntaxEntry syntax,
							DicomWriteBuffer writeBuffer,
							PageHeader header,
							DicomFormat.DicomOptions options,
							Int32 index
							)
            {
                Int32 wSize = 0;

                if (writeBuffer == null)
                {
                    ImGearException.ThrowError((ImGearErrorCodes)35, DelimiterTable.GetString(148706042));
                }

                dicomFile = writeBuffer;

                Initialize(stream, leaf.Tag, explicitVr, index);

                isEncapsulated = options.LoadSavePixdataTag;

                elementWriter = new PixelDataWriter(outputStream, writeBuffer, header);

                if (leaf.Format != ImGearMetadataFormats.DICOM)
                {
                    return;
                }

                // The leaf's own VR is preferred. Only when NativeType is not a VR value is the VR
                // looked up from the tag.
                if (leaf.NativeType is ImGearDICOMValueRepresentations)
                {
                    valueRepresentation = (ImGearDICOMValueRepresentations)leaf.NativeType;
                }
                else
                {
                    valueRepresentation = GetValueRepresentation(leaf.Tag);
                }

                wSize = 0;

                // Pixel data is never value-encoded on this path. Its length becomes -1 only when
                // encapsulation is on, this is index 0 and the syntax's compression is supported;
                // otherwise it commits 0.
                if (leaf.Tag == (int)ImGearDICOMTagsIDs.PixelData)
                {
                    if (isEncapsulated && index == 0 && DicomCodec.IsCompressionSupported(syntax))
                    {
                        wSize = -1;
                    }
                }
                else
                {
                    SetTag(leaf.Tag);

                    // Element number 0 or an unknown VR leaves wSize at 0 and encodedValue unset.
                    if (element != 0 && valueRepresentation != ImGearDICOMValueRepresentations.None)
                    {
                        encodedValue = EncodeValue(leaf.Data, out wSize);
                    }
                }

                CommitElement(wSize);
            }

            /// <summary>
            /// Builds an element for the raster-page path. Unlike the write-buffer constructor,
            /// pixel data also goes through SetTag and EncodeValue here. The -1 length override
            /// applies at any index.
            /// </summary>
            public DicomElementWriter(
							DicomStream stream,
							ImGearMetadataLeaf leaf,
							Boolean explicitVr,
							ImGearRasterPage page, 
							SaveResult saveResult,
							TransferSyntaxEntry syntax,
							PageHeader header,
							DicomFormat.DicomOptions options,
							Int32 index
							)
            {
                Int32 wSize = 0;

                Initialize(stream, leaf.Tag, explicitVr, index);
                isEncapsulated = options.LoadSavePixdataTag;

                bool isRasterData = false;
                // Checked after Initialize has received the leaf's tag. A PixelDataWriter over the
                // page is created only for non-encapsulated pixel data.
                if (IsPixelDataTag())
                {
                    isRasterData = true;
                    if (!isEncapsulated)
                    {
                        elementWriter = new PixelDataWriter(outputStream, page, saveResult, syntax, header, options);
                    }
                }

                if (leaf.Format != ImGearMetadataFormats.DICOM)
                {
                    return;
                }

                if (leaf.NativeType is ImGearDICOMValueRepresentations)
                {
                    valueRepresentation = (ImGearDICOMValueRepresentations)leaf.NativeType;
                }
                else
                {
                    valueRepresentation = GetValueRepresentation(leaf.Tag);
                }

                wSize = 0;

                SetTag(leaf.Tag);

                if (element != 0 && valueRepresentation != ImGearDICOMValueRepresentations.None)
                {
                    encodedValue = EncodeValue(leaf.Data, out wSize);
                }

                // Runs after EncodeValue, so for encapsulated, supported pixel data the -1
                // replaces whatever size the encoding reported.
                if (isEncapsulated && isRasterData && DicomCodec.IsCompressionSupported(syntax))
                {
                    wSize = -1;
                }

                CommitElement(wSize);
            }
            #endregion

            public UInt16 Group
            {
                get
                {
                    return group;
                }
            }

            public Boolean HasValue
            {
                get
                {
                    return hasValue;
                }
            }

            public Int32 ValueCount
            {
                get
                {
                    return valueCount;
                }
            }

            #region private helper functions
            /// <summary>
            /// Dispatches on the boxed type and writes through the matching DicomStream method. Any
            /// other type, such as long or string, writes nothing and raises no error.
            /// </summary>
            private void WriteValue(object value)
            {
                if (value is byte)
                {
                    outputStream.WriteByte((byte)value);
                    return;
                }
                else if (value is short)
                {
                    outputStream.WriteInt16((short)value);
                    return;
                }
                else if (value is ushort)
                {
                    outputStream.WriteUInt16((ushort)value);
                    return;
                }
                else if (value is int)
                {
                    outputStream.WriteInt32((int)value);
                    return;
                }
                else if (value is uint)
                {
                    outputStream.WriteUInt32((uint)value);
                    return;
                }
                else if (value is float)
                {
                    outputStream.WriteSingle((float)value);
                    return;
                }
                else if (value is double)
                {
                    outputStream.WriteDouble((double)value);
                    return;
                }
                return;
            }

            /// <summary>
            /// The element type is taken from the first value. An empty array, or one whose first
            /// element is not byte, short, ushort, int, uint, float or double, writes nothing.
            /// </summary>
            private void WriteArray(System.Array values)
            {
                int e = 0, r;
                byte[] resInBytes = null;
                if (values.Length < 1)
                    return;

                object value = values.GetValue(0);
                if (value is byte) { }
                else if (value is ushort) { }
                else if (value is short) { }
                else if (value is uint) { }
                else if (value is int) { }
                else if (value is float) { }
                else if (value is double) { }
                else
                {
                    return;
                }

                // Byte data is written in one call with no conversion. If the array is not really
                // a byte[], nothing is written.
                if (value is byte)
                {
                    resInBytes = values as byte[];
                    if (resInBytes != null)
                    {
                        outputStream.WriteBytes(resInBytes);
                    }
                    return;
                }

                // Other types are converted in slices of 262144 elements, with the byte count
                // passed as r times the element size. A ushort[600000] becomes slices of 262144,
                // 262144 and 75712 elements, written as 524288, 524288 and 151424 bytes.
                int chunkSize = 0x40000;

                while (e < values.Length)
                {
                    r = Math.Min(chunkSize, values.Length - e);
                    if (value is ushort)
                    {
                        // The stream's byte order is read again for each slice and passed to the
                        // converter.
                        resInBytes = ArrayHelper.UInt16ToBytes(r * 2, values as ushort[], e, outputStream.GetByteOrder());
                    }
                    else if (value is short)
                    {
                        resInBytes = ArrayHelper.Int16ToBytes(r * 2, values as short[], e, outputStream.GetByteOrder());
                    }
                    else if (value is uint)
                    {
                        resInBytes = ArrayHelper.UInt32ToBytes(r * 4, values as uint[], e, outputStream.GetByteOrder());
                    }
                    else if (value is int)
                    {
                        resInBytes = ArrayHelper.Int32ToBytes(r * 4, values as int[], e, outputStream.GetByteOrder());
                    }
                    else if (value is float)
                    {
                        resInBytes = ArrayHelper.SingleToBytes(r * 4, values as float[], e, outputStream.GetByteOrder());
                    }
                    else if (value is double)
                    {
                        resInBytes = ArrayHelper.DoubleToBytes(r * 8, values as double[], e, outputStream.GetByteOrder());
                    }
                    else
                    {
                        return;
                    }
                    if (resInBytes != null)
                    {
                        outputStream.WriteBytes(resInBytes);
                    }
                    e += r;
                }
            }
            #endregion

            #region private basic header functions
            // Basic header: Group number(2), Element number(2), Length(2 or 4)
            private void WriteGroupElement()
            {
                // Both numbers go out as UInt16 in the stream's byte order, 4 bytes in all.
                outputStream.WriteUInt16(group);
                outputStream.WriteUInt16(element);
            }

            /// <summary>
            /// Writes the length part of the element header and may change pendingValue. In
            /// explicit VR the standard puts the VR text from WriteVrString between the tag and
            /// this length.
            /// </summary>
            private void WriteElementHeader()
            {
                // item (0xfffe, 0xe000), item delimitation (0xfffe, 0xe00d), sequence delimitation (0xfffe, 0xe0dd)
                Int32 tag = Tag;

                if (isExplicitVr)
                {
                    // In explicit VR the item tag gets a 4-byte -1, which means undefined length.
                    // The two delimitation tags get a 4-byte 0, with no VR checks.
                    if (tag == -73728)
                    {
                        pendingValue = -1;
                        outputStream.WriteInt32(pendingValue);
                        return;
                    }

                    if (tag == -73715 || tag == -73507)
                    {
                        pendingValue = 0;
                        outputStream.WriteInt32(pendingValue);
                        return;
                    }

                    // These VRs use the long form: two zero bytes and then a 32-bit length.
                    // Sequences always get -1 here, whatever pendingValue held.
                    if (valueRepresentation == ImGearDICOMValueRepresentations.OtherByteString
                        || valueRepresentation == ImGearDICOMValueRepresentations.OtherFloatString
                        || valueRepresentation == ImGearDICOMValueRepresentations.OtherWordString
                        || valueRepresentation == ImGearDICOMValueRepresentations.SequenceOfItems
                        || valueRepresentation == ImGearDICOMValueRepresentations.UnlimitedText
                        || valueRepresentation == ImGearDICOMValueRepresentations.Unknown)
                    {
                        // reserved bytes followed by a 4 byte length
                        byte[] res = new byte[2];
                        outputStream.WriteBytes(res);

                        if (valueRepresentation == ImGearDICOMValueRepresentations.SequenceOfItems)
                        {
                            pendingValue = -1;
                        }

                        outputStream.WriteInt32(pendingValue);
                        return;
                    }

                    // Every other VR gets a 2-byte length, which keeps only the low 16 bits of
                    // pendingValue.
                    outputStream.WriteUInt16((UInt16)pendingValue);
                    return;
                }

                // In implicit VR every length is 4 bytes. A sequence VR is checked before the tag,
                // so it wins, and the item tag also gets -1. Delimiters get 0, and anything else
                // keeps pendingValue.
                if (valueRepresentation == ImGearDICOMValueRepresentations.SequenceOfItems)
                {
                    pendingValue = -1;
                }
                else if (tag == -73728)
                {
                    pendingValue = -1;
                }
                else if (tag == -73715 || tag == -73507)
                {
                    pendingValue = 0;
                }

                outputStream.WriteInt32(pendingValue);
            }

            /// <summary>
            /// Looks up the record for the current VR and writes its VR_str as the bytes
            /// AsciiEncoder returns. When ShowDebugInfo is set, the VR text is also logged between
            /// two fixed messages.
            /// </summary>
            private void WriteVrString()
            {
                ValueRepresentationInfo type_rec;

                type_rec = VrTable.FindVr(valueRepresentation);

                if (ShowDebugInfo)
                {
                    DicomCodec.LogDebugWarning(DelimiterTable.GetString(148706047));
                    DicomCodec.LogDebugWarning(type_rec.VR_str);
                    DicomCodec.LogDebugWarning(StringCache.GetString(148706032));
                }

                outputStream.WriteBytes(AsciiEncoder.GetBytes(type_rec.VR_str));
            }
            #endregion
        }
        #endregion
    }
}
