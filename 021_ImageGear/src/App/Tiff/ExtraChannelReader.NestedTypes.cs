using System;
using ByteOrders;
using ChunkWriting;
using Formats2;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.TIF;
using IO2;
using Metadata;
using Pages;
using StreamSeek;
using Tiff.Decoders;

namespace App.Tiff
{
    internal partial class ExtraChannelReader : FormatHandlerBase
    {
        // Overview:
        //     This class is to write array data to a chunk context.
        //
        public partial class ArrayDataWriter : ContextOptions
        {
            public override void WriteArray(ChunkContext context, byte[] data, int nOffset, int nCount)
            {
                context.WriteBytes(data, nOffset, nCount);
            }

            public override void WriteArray(ChunkContext context, short[] data, int nOffset, int nCount)
            {
                context.WriteShorts(data, nOffset, nCount);
            }
        }

        // Overview:
        //     This class is to implement IFD parse operation.
        //
        public partial class IfdReader
        {
            // Overview:
            //     The max of IFD tag count.
            //
            public const int c_MaxTagCount = 1000;
            // Overview:
            //     An array to store the entries of IFD.
            //
            public IfdEntry[] Entries;
            // Overview:
            //     The offset pointed to next IFD.
            //
            public int OffsetAfterIFD;

            private const ushort TagNewSubfileType = 254;
            private const ushort TagSubfileType = 255;
            private const ushort TagStripOffsets = 273;
            private const ushort TagTileOffsets = 324;
            private const ushort TagJpegInterchangeFormat = 513;
            private const ImGearMetadataFormats DefaultMetadataFormat = (ImGearMetadataFormats)20;
            private const ImGearMetadataFormats TagDependentMetadataFormat = (ImGearMetadataFormats)1200;
            private const ImGearErrorCodes TruncatedDataWarning = (ImGearErrorCodes)10;

            private ushort entryCount;
            private uint ifdOffset;
            private int baseOffset;
            private ImGearMetadataFormats metadataFormat;

            // Overview:
            //     Class Constructor.
            //
            public IfdReader()
            {
                // With base offset 0, entry offsets are taken as absolute stream positions.
                baseOffset = 0;
                // Without a format argument, tags are read with the default metadata format.
                metadataFormat = DefaultMetadataFormat;
            }

            // Overview:
            //     Class Constructor.
            //
            // Parameters:
            //     nOffset:[in] Integer value to pass.
            //
            public IfdReader(int nOffset)
            {
                baseOffset = nOffset;
                metadataFormat = DefaultMetadataFormat;
            }

            // Overview:
            //     Class Constructor.
            //
            // Parameters:
            //     nOffset:[in] Integer value to pass.
            //     nFormat:[in] An ImGearMetadataFormats enumeration value to pass.
            //
            public IfdReader(int nOffset, ImGearMetadataFormats nFormat)
            {
                baseOffset = nOffset;
                metadataFormat = nFormat;
            }

            // Overview:
            //     This property is to get the base offset of IFD.
            //
            public long BaseOffset
            {
                get { return baseOffset; }
            }

            // Overview:
            //     This property is to get offset of IFD.
            //
            public uint NextIFD
            {
                get { return ifdOffset; }
            }

            // Overview:
            //     This property is to get tag count of IFD.
            //
            public int TagCount
            {
                get { return entryCount; }
            }

            // Overview:
            //     This function is to remove an entry from IFD.
            //
            // Parameters:
            //     nIndex : The index of the entry to delete.
            //
            public void RemoveEntry(int nIndex)
            {
                IfdEntry[] pTemp;
                int i, j;

                if (nIndex < 0)
                    return;

                if (nIndex >= entryCount)
                    return;

                // Entries are copied field by field into an array one shorter. entryCount drops by
                // one to stay equal to Entries.Length.
                pTemp = new IfdEntry[entryCount - 1];

                for (i = j = 0; j < entryCount; j++)
                {
                    if (nIndex == j)
                        continue;

                    pTemp[i].Tag = Entries[j].Tag;
                    pTemp[i].Type = Entries[j].Type;
                    pTemp[i].Count = Entries[j].Count;
                    pTemp[i].Value = Entries[j].Value;

                    i++;
                }

                Entries = pTemp;

                entryCount--;
            }

            // Overview:
            //     This function is to skip the entries of an IFD.
            //
            // Parameters:
            //     stream: A ChunkContext object to pass.
            //
            // Returns:
            //     The value stored after the entries (the offset of the next IFD).
            //
            public static int ReadEntryCount(ChunkContext stream)
            {
                int nTagCount;
                int nMoveBytes;
                int nTotalCount;

                nTagCount = stream.ReadUShort();
                // Counts above c_MaxTagCount are read as zero, so a corrupt count does not seek
                // far past the directory.
                if (nTagCount > c_MaxTagCount)
                    nTagCount = 0;

                // Each entry is 12 bytes: a 2-byte tag, 2-byte type, 4-byte count and 4-byte
                // value. For example, 5 tags skip 60 bytes.
                nMoveBytes = nTagCount * 12;

                stream.Seek(nMoveBytes, SeekMode.Current);
                nTotalCount = stream.ReadUInt();

                return nTotalCount;
            }

            // Overview:
            //     This function is to overwrite the value of a tag in the IFD at the current
            //     position of the stream.
            //
            // Parameters:
            //     stream : A ChunkContext object positioned at the IFD.
            //     tagId : The tag to look for.
            //     dataType : The data type the entry must have.
            //     nCount : The value count the entry must have.
            //     value : The new value.
            //
            // Returns:
            //     The offset of the next IFD.
            //
            public static int WriteTag(ChunkContext stream, ImGearTIFTagIDs tagId, TiffDataType dataType,
                int nCount, object value)
            {
                IfdEntry entry = new IfdEntry();
                int nTagCount, i, nValue;
                bool bWritten = false;

                // A count above c_MaxTagCount is treated as an empty directory, so the next read
                // takes the 4 bytes right after the count as the next-IFD offset.
                nTagCount = stream.ReadUShort();
                if (nTagCount > c_MaxTagCount)
                    nTagCount = 0;

                // The loop stops at the first entry that matches tag, type and count together. An
                // entry with the right tag but a different type or count is left alone.
                for (i = 0; i < nTagCount && !bWritten; i++)
                {
                    entry.Tag = (ushort)stream.ReadUShort();
                    entry.Type = (short)stream.ReadUShort();
                    entry.Count = stream.ReadUInt();

                    if (entry.Tag == (ushort)tagId && entry.Type == (short)dataType && entry.Count == nCount)
                    {
                        nValue = GetValueAsInt(dataType, nCount, stream.GetByteOrder(), value);
                        // The stream now sits on the 4-byte value field of the matching entry, so
                        // the new value overwrites it in place.
                        stream.WriteInt32(nValue);
                        bWritten = true;
                    }
                    else
                    {
                        stream.Seek(4L, SeekMode.Current);
                    }
                }

                // The for loop increments i after the matching body runs, so i is the number of
                // entries already passed. Skipping (nTagCount - i) * 12 bytes lands on the
                // next-IFD offset whether or not a match was found.
                stream.Seek((nTagCount - i) * 12, SeekMode.Current);
                return stream.ReadUInt();
            }

            // Overview:
            //     This function is to limit the data size of an entry to the bytes available
            //     in the stream.
            //
            // Parameters:
            //     stream : A ChunkContext object.
            //     tagEntry : The entry to check.
            //     nBytes : In: reserved bytes. Out: bytes available behind the entry's data offset.
            //
            // Returns:
            //     The number of bytes that can be used.
            //
            private int WriteTagValue(ChunkContext stream, IfdEntry tagEntry, ref int nBytes)
            {
                int nBytesReserved, nValueSize, nMissing, nValueCount, nPaddingBytes;
                long nCurrentPos;
                int nResult;

                nBytesReserved = nBytes;
                nValueSize = ImGearNativeDataTypeHelper.GetValueSize(
                    GetNativeType((TiffDataType)(ushort)tagEntry.Type));
                nCurrentPos = stream.GetPosition();
                nResult = nBytes;

                // The stream position is saved first and restored before returning, so callers
                // walking the entries are not moved.
                stream.Seek(0L, SeekMode.End);
                // Entry offsets are relative to baseOffset, so the data starts at Value +
                // baseOffset. nBytes is set to the bytes from there to the end of the stream, even
                // when that is more than was reserved.
                nBytes = (int)(stream.GetPosition() - (tagEntry.Value + baseOffset));
                nMissing = nBytesReserved - nBytes;

                // When the data runs past the end, whole values are dropped. For example, 20
                // reserved bytes, 13 available and 4-byte values give 7 missing, 7 / 4 + 1 = 2
                // values dropped, and 20 - 8 = 12 usable bytes.
                if (nMissing > 0)
                {
                    // entry attempts to read past end of the stream.
                    nValueCount = nMissing / nValueSize + 1;
                    nPaddingBytes = nValueCount * nValueSize;
                    nResult = nBytesReserved - nPaddingBytes;

                    ImGearWarning.AddWarning(TruncatedDataWarning,
                        global::TiffJpegCodec.StringCache.GetString(919233889));
                }
                stream.Seek(nCurrentPos, SeekMode.Begin);

                return nResult;
            }

            // Overview:
            //     This function is to get the metadata format used for a tag.
            //
            // Parameters:
            //     nTag : Tag id.
            //
            // Returns:
            //     An ImGearMetadataFormats enumeration value.
            //
            private ImGearMetadataFormats ResolveMetadataFormat(int nTag)
            {
                ImGearMetadataFormats format = metadataFormat;

                // For the tag-dependent format, the resolver picks a format per tag. If it returns
                // 0, the reader's own format is kept.
                if (format == TagDependentMetadataFormat)
                    format = TagFormats.FormatResolver.GetFormatForTag(format, nTag);

                if (format == 0)
                    format = metadataFormat;

                return format;
            }

            // Overview:
            //     This function is to read the IFD at an offset into a metadata tree.
            //
            // Parameters:
            //     stream : A ChunkContext object to pass.
            //     nTag : The tag that points to the IFD.
            //     nOffset : The offset of the IFD.
            //
            // Returns:
            //     An ImGearMetadataTree object or null.
            //
            private ImGearMetadataTree ReadMetadataTree(ChunkContext stream, int nTag, int nOffset)
            {
                ImGearMetadataTree tree = null;
                ImGearMetadataFormats format;
                IfdReader reader;

                // The seek is absolute and the nested reader uses base offset 0, so nOffset must
                // already be a full stream position.
                stream.Seek(nOffset, SeekMode.Begin);
                format = ResolveMetadataFormat(nTag);
                reader = new IfdReader(0, format);
                reader.Parse(stream);
                tree = reader.BuildMetadataTree(stream);
                // The tree is stamped with the resolved format, not the parent reader's format.
                if (tree != null)
                    tree.Format = format;

                return tree;
            }

            // Overview:
            //     This function is to write an IFD in a file.
            //
            // Parameters:
            //     stream : A stream that connects to a file.
            //     offNextIFDOffset : The offset of reserved address for next IFD.
            //
            public void WriteDirectory(ChunkContext stream, uint offNextIFDOffset)
            {
                // The position is saved and restored, so the caller keeps writing where it was
                // after the data goes to offNextIFDOffset.
                int nCurretPos = (int)stream.GetPosition();
                stream.Seek(offNextIFDOffset, SeekMode.Begin);

                ExtendedJpegCodec codec = new ExtendedJpegCodec();
                codec.Write(stream);

                stream.Seek(nCurretPos, SeekMode.Begin);
            }

            // Overview:
            //     This function to find tag in Entries.
            //
            // Parameters:
            //     nTag : The tag to find.
            //
            // Returns:
            //     The entry of the tag.
            //
            public IfdEntry FindEntry(ushort nTag)
            {
                // If nothing matches, the result keeps Tag 0. If several entries share the tag,
                // the first one wins.
                IfdEntry ptagEntry = new IfdEntry();
                int i;
                for (i = 0; i < Entries.Length; i++)
                {
                    if (Entries[i].Tag == nTag)
                    {
                        ptagEntry = Entries[i];
                        break;
                    }
                }

                return ptagEntry;
            }

            // Overview:
            //      Whether the IFD holds image data that is taken as a page.
            //
            // Parameters:
            //      ifd : The IFD to check.
            //      bIncludeReduced : Whether reduced images and thumbnails count.
            //      bIncludeMasks : Whether transparency masks count.
            //
            public bool IsTagRequired(IfdReader ifd, bool bIncludeReduced, bool bIncludeMasks)
            {
                bool bHasImageData = false, bIsReducedPage = false, bIsMask = false;
                IfdEntry sfTag;
                uint uFileType;

                // FindEntry returns a zeroed entry when a tag is absent, so a Tag of 0 means "not
                // present". The directory counts as holding image data if any strip, tile or JPEG
                // interchange offset tag exists.
                if (ifd.FindEntry(TagStripOffsets).Tag != 0
                    || ifd.FindEntry(TagTileOffsets).Tag != 0
                    || ifd.FindEntry(TagJpegInterchangeFormat).Tag != 0)
                    bHasImageData = true;

                sfTag = ifd.FindEntry(TagNewSubfileType);
                if (sfTag.Tag != 0)
                {
                    // In NewSubfileType, bit 0 marks a reduced-resolution image and bit 2 a
                    // transparency mask.
                    uFileType = (uint)sfTag.Value;

                    if ((uFileType & 1u) != 0u)
                        bIsReducedPage = true;

                    if ((uFileType & 4u) != 0u)
                        bIsMask = true;
                }
                else
                {
                    // The older SubfileType is only consulted when NewSubfileType is absent.
                    sfTag = ifd.FindEntry(TagSubfileType);
                    if (sfTag.Tag != 0)
                    {
                        ImageSubtype eType = (ImageSubtype)(ushort)sfTag.Value;
                        if (eType == ImageSubtype.Thumbnail)
                            bIsReducedPage = true;
                    }
                }

                // A directory without image data is never a page, whatever the include flags say.
                if (!bHasImageData)
                    return false;

                if (!bIncludeReduced && bIsReducedPage)
                    return false;

                if (bIncludeMasks)
                    return true;

                return !bIsMask;
            }

            /// <summary>
            /// This gives the first byte after the directory: a 2-byte count, 12 bytes per entry
            /// and a 4-byte next-IFD offset. For example, start 8 with 3 tags gives 8 + 2 + 36 + 4
            /// = 50.
            /// </summary>
            private static int ComputeEntryOffset(int nStart, int nTagCount)
            {
                return nStart + 2 + nTagCount * 12 + 4;
            }

            // Overview:
            //     This function is to get size in bytes of an IFD built from a tree.
            //
            // Parameters:
            //     tree : The tree to check.
            //
            // Returns:
            //     Size in bytes.
            //
            public static int GetTreeSize(ImGearMetadataTree tree)
            {
                return GetTreeSizeForStream(tree, null);
            }

            // Overview:
            //     This function is to get size in bytes of an IFD built from a tree.
            //
            // Parameters:
            //     tree : The tree to check.
            //     stream : Stream to write to, or null.
            //
            // Returns:
            //     Size in bytes.
            //
            public static int GetTreeSizeForStream(ImGearMetadataTree tree, ChunkContext stream)
            {
                return WriteTree(tree, stream, 0, 0);
            }

            private static int GetStringByteCount(string data)
            {
                int length;

                length = data.Length;
                // The count includes a terminating zero. One is added unless the string already
                // ends with one. An empty string counts as 0.
                if (length > 0 && data[length - 1] != (char)0)
                    return length + 1;

                return length;
            }

            private static int CountNativeLeaves(ImGearMetadataTree metaData)
            {
                int nCount = 0;
                ImGearMetadataLeaf metadataLeaf;

                foreach (ImGearMetadataNode node in metaData.Children)
                {
                    if (node is ImGearMetadataLeaf)
                    {
                        metadataLeaf = (ImGearMetadataLeaf)node;
                        if ((ImGearNativeDataTypes)metadataLeaf.NativeType != 0)
                            nCount++;
                    }
                }

                return nCount;
            }

            // Overview:
            //     This function is to write an IFD built from a tree, or to measure it.
            //
            // Parameters:
            //     tree : The tree to write.
            //     stream : Stream to write to, or null to only measure.
            //     nDataStartPos : Data start position, offsets are relative to it.
            //     nNextIfdOffset : The offset of the next IFD written after the entries.
            //
            // Returns:
            //     Size in bytes.
            //
            public static int WriteTree(ImGearMetadataTree tree, ChunkContext stream,
                int nDataStartPos, int nNextIfdOffset)
            {
                IfdEntry entry = new IfdEntry();
                ImGearMetadataLeaf node;
                TiffTypeInfo typeInfo;
                ByteOrder2 byteOrder;
                int i, nDataSize, nIfdStart, nDataOffset, nResult;

                if (tree == null)
                    return 0;

                // Only leaves with a nonzero native type become entries. The count written first
                // must equal the number of entries the loop writes.
                int nRealFieldCount = CountNativeLeaves(tree);

                // Offsets are relative to nDataStartPos. With a null stream nothing is written and
                // only the size is computed from start 0.
                nIfdStart = stream != null ? (int)stream.GetPosition() - nDataStartPos : 0;
                nDataOffset = ComputeEntryOffset(nIfdStart, nRealFieldCount);
                // With no stream, little-endian is assumed when packing inline values. This only
                // affects the values, not the measured size.
                byteOrder = stream != null ? stream.GetByteOrder() : ByteOrder2.LittleEndian;

                if (stream != null)
                    stream.WriteInt16((short)nRealFieldCount);

                for (i = 0; i < tree.Children.Count; i++)
                {
                    if (!(tree.Children[i] is ImGearMetadataLeaf))
                        continue;

                    node = (ImGearMetadataLeaf)tree.Children[i];
                    if ((ImGearNativeDataTypes)node.NativeType == 0)
                        continue;

                    // Set the tag
                    entry.Tag = (ushort)node.Tag;

                    // Set the type
                    typeInfo = FindTypeEntry((ImGearNativeDataTypes)node.NativeType);
                    entry.Type = (short)typeInfo.TiffType;

                    // Fill in the tag count
                    if (node.Data is Array)
                        entry.Count = ((Array)node.Data).Length;
                    else if (node.Data is string)
                        entry.Count = GetStringByteCount((string)node.Data);    // Count includes terminating 0
                    else
                        entry.Count = 1;

                    nDataSize = entry.Count * typeInfo.Size;

                    // Values up to 4 bytes go straight into the value field. Larger ones go to the
                    // data area after the entries.
                    if (nDataSize > 4)
                    {
                        // Make sure the address is always at a word boundary
                        nDataOffset += nDataOffset - ((nDataOffset >> 1) << 1);

                        // Set the offset
                        entry.Value = nDataOffset;
                        nDataOffset += nDataSize;
                    }
                    // Just put the data in the value field
                    else
                    {
                        entry.Value = GetValueAsInt(typeInfo.TiffType, entry.Count, byteOrder, node.Data);
                    }

                    if (stream != null)
                    {
                        stream.WriteUInt16(entry.Tag);
                        stream.WriteInt16(entry.Type);
                        stream.WriteInt32(entry.Count);
                        stream.WriteInt32(entry.Value);
                    }
                }

                if (stream != null)
                {
                    stream.WriteInt32(nNextIfdOffset);

                    // This resets to the start of the data area so the second pass rebuilds the
                    // same offsets as the first.
                    nDataOffset = ComputeEntryOffset(nIfdStart, nRealFieldCount);

                    for (i = 0; i < tree.Children.Count; i++)
                    {
                        if (!(tree.Children[i] is ImGearMetadataLeaf))
                            continue;

                        node = (ImGearMetadataLeaf)tree.Children[i];
                        if ((ImGearNativeDataTypes)node.NativeType == 0)
                            continue;

                        typeInfo = FindTypeEntry((ImGearNativeDataTypes)node.NativeType);

                        if (node.Data is Array)
                            entry.Count = ((Array)node.Data).Length;
                        else if (node.Data is string)
                            entry.Count = GetStringByteCount((string)node.Data);
                        else
                            entry.Count = 1;

                        nDataSize = entry.Count * typeInfo.Size;
                        // Inline values were already written in the entry, so only data larger
                        // than 4 bytes is emitted here.
                        if (nDataSize <= 4)
                            continue;

                        // Pad to a word boundary
                        if (nDataOffset - ((nDataOffset >> 1) << 1) > 0)
                        {
                            nDataOffset++;
                            stream.WriteByte(0);
                        }

                        stream.WriteBytes(GetValueBytes(typeInfo.TiffType, entry.Count, byteOrder, node.Data));
                        nDataOffset += nDataSize;
                    }
                }

                // The size covers the count, entries, next offset and data area. It is rounded up
                // to even, and the pad byte is written too when a stream is given.
                nResult = nDataOffset - nIfdStart;
                if (nResult - ((nResult >> 1) << 1) > 0)
                {
                    nResult++;
                    if (stream != null)
                        stream.WriteByte(0);
                }

                return nResult;
            }
        }

        // Overview:
        //     This class defines the base class for strip encoders.
        //
        internal abstract class StripEncoderBase
        {
            public abstract int Write(ChunkContext stream, int nStrip, int nFirstRow, int nRowCount, int nRowSize);

            public abstract void Finish();

            protected StripEncoderBase()
            {
            }
        }

        // Overview:
        //     This class defines the base class for codecs that write strips.
        //
        internal abstract class CodecBase
        {
            public abstract StripEncoderBase CreateWriter(ImGearDIB relatedDIB, TiffImageInfo imageInfo,
                ChunkContext stream, ConversionInfo conversion, ContextOptions options);

            public abstract CodecKind WriterType
            {
                get;
            }

            protected CodecBase()
            {
            }
        }

        // Overview:
        //     This class defines the base class for reading strip values.
        //
        internal abstract class StripCursor
        {
            public abstract int ReadValue(ChunkContext stream, int nFirst, int nSecond);

            protected StripCursor()
            {
            }
        }

        // Overview:
        //     This class saves the load and save parameters of a Tiff file.
        //
        public class TiffSaveOptions : EncodeSettings
        {
            public bool BigEndian = false;
            public ImGearFillOrder FillOrder;
            public ImGearPhotoInterpretations PhotoInterp;

            public bool IncludePageNumber = false;
            public ImGearStripModes StripMode;

            public int StripBufferSize = 0;
            public int StripCount = 0;
            public ImGearCompressions MissingCompression;
            public bool ReadJPEGasYCBCR = false;
            public bool ImageBeforeIFD = false;

            // Miscellaneous Save control parameters
            public bool SavePlanar = false;
            public bool Save70 = true;
            public bool SaveClassF = false;
            public bool SaveWithoutPalette = false;
            public bool LoadFirstUnknownChannelAsPAlpha = true;

            // tile section save values.
            public int TileHCount = 0;
            public int TileVCount = 0;
            public int TileWidth = 0;
            public int TileHeight = 0;

            public bool SaveUsingDiffPredictor = false;

            //sub image control fields.
            public string SubIFDpath;

            public bool SaveExif;

            public bool SaveExistingExif;

            public ImGearTIFFBitonalPaletteMode BitonalPaletteMode;

            public TiffSaveOptions() { }
        }

        // Overview:
        //     This class defines the base class for codecs that read strips.
        //
        internal abstract class CodecRegistration
        {
            public abstract StripCursor CreateReader(ImGearDIB relatedDIB, TiffImageInfo imageInfo,
                ChunkContext stream, DecodeOptions options);

            public abstract CodecKind ReaderType
            {
                get;
            }

            protected CodecRegistration()
            {
            }
        }

        // Overview:
        //     This class holds the byte order header of a TIFF file.
        //
        public partial class ByteOrderHeader : PageInfoBase
        {
            private const short MagicNumber = 42;

            private short firstIfdOffset;
            private int headerOffset;
            private short byteOrderMark = 0x4949;

            // Overview:
            //     Class Constructor.
            //
            public ByteOrderHeader()
            {
                headerOffset = 0;
            }

            // Overview:
            //     Class Constructor.
            //
            // Parameters:
            //     offset : Offset int value.
            //
            public ByteOrderHeader(int offset)
            {
                headerOffset = offset;
            }

            // Overview:
            //     Class Constructor.
            //
            // Parameters:
            //     byteOrder : The byte order of the file.
            //
            public ByteOrderHeader(ByteOrder2 byteOrder)
            {
                headerOffset = 0;
                // 0x4949 ("II") marks little-endian and 0x4D4D ("MM") big-endian. Other
                // constructors keep the little-endian default.
                byteOrderMark = byteOrder == ByteOrder2.LittleEndian ? (short)0x4949 : (short)0x4D4D;
                firstIfdOffset = MagicNumber;
            }

            public void WriteHeader(ChunkContext stream, bool bUpdate)
            {
                // int.MaxValue is passed so that no limit is imposed by this call.
                ReadPageOffsets(stream, bUpdate, int.MaxValue);
            }
        }
    }
}
