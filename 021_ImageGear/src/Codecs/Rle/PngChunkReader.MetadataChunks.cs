/*
 * Turns the payloads of PNG ancillary chunks into ImageGear metadata nodes that are added under
 * chunk.Metadata. The chunks covered are background colour, raw bytes, time, plain text, scale,
 * offsets, compressed text and arbitrary id-tagged blocks. Each reader gets the chunk's byte
 * buffer and payload length, checks a minimum length, and returns without error when the payload
 * is too short. Metadata nodes are attached only when chunk.bReadMetaData is set. The background
 * reader also writes chunk.PNG_bkgd and branches on chunk.PNG_hdr.color_type, so the header fields
 * must already be set in chunk. The compressed-text readers hand the compressed part to
 * InflateImageData with the context and a stream offset rather than the data array, so callers
 * must pass the position of the chunk data along with its bytes.
 */
using System;

namespace Codecs.Rle
{
    internal partial class PngChunkReader : Formats2.FormatHandlerBase
    {
        /// <summary>
        /// Every tree and leaf built here is tagged with this metadata format value, so consumers
        /// can tell PNG entries from other formats.
        /// </summary>
        private const ImageGear.Formats.ImGearMetadataFormats PngMetadataFormat = (ImageGear.Formats.ImGearMetadataFormats)14;
        /// <summary>
        /// Native data type labels passed with each leaf to describe how its value is stored; the
        /// array label is used both for int[] colours and for raw byte[] payloads.
        /// </summary>
        private const ImageGear.Formats.ImGearNativeDataTypes SingleByteDataType = (ImageGear.Formats.ImGearNativeDataTypes)1;
        private const ImageGear.Formats.ImGearNativeDataTypes ByteDataType = (ImageGear.Formats.ImGearNativeDataTypes)2;
        private const ImageGear.Formats.ImGearNativeDataTypes ShortDataType = (ImageGear.Formats.ImGearNativeDataTypes)4;
        private const ImageGear.Formats.ImGearNativeDataTypes IntegerDataType = (ImageGear.Formats.ImGearNativeDataTypes)5;
        private const ImageGear.Formats.ImGearNativeDataTypes StringDataType = (ImageGear.Formats.ImGearNativeDataTypes)8;
        private const ImageGear.Formats.ImGearNativeDataTypes ArrayDataType = (ImageGear.Formats.ImGearNativeDataTypes)13;

        /// <summary>
        /// Stores the background colour in chunk.PNG_bkgd whether or not metadata is wanted; only
        /// the metadata leaf depends on bReadMetaData.
        /// </summary>
        void ReadBackground(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] data, int length)
        {
            short[] components = null;

            // Truecolour types need three components (six bytes), grey types need two bytes, and
            // every other colour type value falls through to the one-byte palette index branch.
            if (chunk.PNG_hdr.color_type == PngColorType.PNG_CT_COLOR || chunk.PNG_hdr.color_type == PngColorType.PNG_CT_COLOR_ALPHA)
            {
                if (length < 6)
                {
                    return;
                }

                components = Utilities.ArrayHelper.ႳႼ(3, data, 0, ႳႤႠ.ByteOrder2.BigEndian);

                int[] colors = new int[3];
                // A component read as short -1 (bytes FF FF) becomes 65535 through the ushort
                // cast, so the int array holds the unsigned value 0 to 65535.
                colors[0] = chunk.PNG_bkgd.RGBColor_r0 = (ushort)components[0];
                colors[1] = chunk.PNG_bkgd.RGBColor_g1 = (ushort)components[1];
                colors[2] = chunk.PNG_bkgd.RGBColor_b2 = (ushort)components[2];

                if (chunk.bReadMetaData)
                {
                    // bKGD
                    chunk.Metadata.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                        PngMetadataFormat,
                        0x624B4744,
                        colors, ArrayDataType, false));
                }
            }
            else
                if (chunk.PNG_hdr.color_type == PngColorType.PNG_CT_GRAY || chunk.PNG_hdr.color_type == PngColorType.PNG_CT_GRAY_ALPHA)
                {
                    if (length < 2)
                    {
                        return;
                    }

                    // The grey level is kept in the red slot of PNG_bkgd; the green and blue slots
                    // are not touched on this path.
                    chunk.PNG_bkgd.RGBColor_r0 = (ushort)ႳႤႠ.ByteOrder.ႤႥ(data, 0, ႳႤႠ.ByteOrder2.BigEndian);

                    if (chunk.bReadMetaData)
                    {
                        chunk.Metadata.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                            PngMetadataFormat,
                            0x624B4744,
                            chunk.PNG_bkgd.RGBColor_r0, IntegerDataType, false));
                    }
                }
                else
                {
                    //PNG_CT_PALETTE or 1 or 5

                    if (length < 1)
                    {
                        return;
                    }

                    // The palette index is the first payload byte; any further bytes are ignored.
                    chunk.PNG_bkgd.PalIndex = data[0];

                    if (chunk.bReadMetaData)
                    {
                        chunk.Metadata.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                            PngMetadataFormat,
                            0x624B4744,
                            (int)chunk.PNG_bkgd.PalIndex, IntegerDataType, false));
                    }
                }
        }

        /// <summary>
        /// Copies exactly length bytes into a new array so the leaf does not keep the shared read
        /// buffer; data must hold at least length bytes or Array.Copy throws.
        /// </summary>
        void ReadRawChunk(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] data, int length)
        {
            byte[] bytes;

            bytes = new byte[length];
            Array.Copy(data, 0, bytes, 0, bytes.Length);

            if (chunk.bReadMetaData)
            {
                // sBIT
                chunk.Metadata.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                    PngMetadataFormat,
                    0x73424954,
                    bytes, ArrayDataType, false));
            }
        }

        /// <summary>
        /// Accepts its chunk without reading it or adding any metadata; the other ReadIgnoredChunk
        /// methods behave the same way.
        /// </summary>
        void ReadIgnoredChunkOne(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] data, int length)
        {
        }

        void ReadIgnoredChunkTwo(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] data, int length)
        {
        }

        void ReadImageHeaderDetails(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] data, int length)
        {
            ImageGear.Core.ImGearMetadataTree timeTree;

            // Needs seven bytes: two for the year, then one byte each at offsets 2 through 6.
            if (length < 7)
            {
                return;
            }

            // tIME
            timeTree = new ImageGear.Core.ImGearMetadataTree(
                PngMetadataFormat,
                0x74494D45);

            short year = ႳႤႠ.ByteOrder.ႤႥ(data, 0, ႳႤႠ.ByteOrder2.BigEndian);

            timeTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                PngMetadataFormat,
                0x7048599A,
                year, ShortDataType, false));
            timeTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                PngMetadataFormat,
                0x7048599B,
                data[2], ShortDataType, false));
            timeTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                PngMetadataFormat,
                0x7048599C,
                data[3], ShortDataType, false));
            timeTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                PngMetadataFormat,
                0x7048599D,
                data[4], ShortDataType, false));
            timeTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                PngMetadataFormat,
                0x7048599E,
                data[5], ShortDataType, false));
            timeTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                PngMetadataFormat,
                0x7048599F,
                data[6], ShortDataType, false));

            if (chunk.bReadMetaData)
            {
                chunk.Metadata.Children.Add(timeTree);
            }
        }

        /// <summary>
        /// Splits the payload at the first zero byte into keyword and text; no decompression
        /// happens here.
        /// </summary>
        void ReadCompressedTextChunk(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] data, int length)
        {
            byte[] keyword;

            int keywordLength;
            ImageGear.Core.ImGearMetadataTree textTree;

            keyword = new byte[80];

            int index = 0;
            Utilities.ArrayHelper.ႭႣ(keyword, 0);
            index = 0;

            // The index keeps counting past 79 so the text offset stays correct for long keywords,
            // while only the first 79 bytes go into the 80-byte keyword buffer.
            while (index < length && data[index] != 0)
            {
                if (index < 79)
                {
                    keyword[index] = data[index];
                }

                index++;
            }

            keywordLength = index;
            textTree = null;

            if (chunk.bReadMetaData)
            {
                // tEXt
                textTree = new ImageGear.Core.ImGearMetadataTree(
                    PngMetadataFormat,
                    0x74455874);
                chunk.Metadata.Children.Add(textTree);
            }

            if (chunk.bReadMetaData)
            {
                textTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                   PngMetadataFormat,
                   0x70485986,
                   Utilities.ByteEncoding.ႳႣ(keywordLength, keyword, 0), StringDataType, false));
            }

            if (chunk.bReadMetaData)
            {
                textTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                    PngMetadataFormat,
                    0x70485987,
                    Utilities.ByteEncoding.ႳႣ(Math.Max(length - keywordLength - 1, 0), data, Math.Min(keywordLength + 1, length)), StringDataType, false));
            }
        }

        void ReadIgnoredChunkThree(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] data, int length)
        {

        }

        /// <summary>
        /// Byte 0 is stored as its own leaf, followed by two zero-separated strings stored as width
        /// and height.
        /// </summary>
        void ReadTextPairs(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] data, int length)
        {
            ImageGear.Core.ImGearMetadataTree scaleTree = null;
            int index;

            if (length < 2)
            {
                return;
            }

            // Looks for the zero that ends the width; the scan stops at length - 2 so at least one
            // byte is left after a separator.
            for (index = 1; index < length - 1; index++)
            {
                if (data[index] == 0)
                {
                    break;
                }
            }

            // For data {1,'1','.','5',0,'2'} the scan stops with index 4, and this call gets count
            // 4 starting at offset 1.
            string width = Utilities.ByteEncoding.ႳႣ(index, data, 1);

            if (width.Length <= 0)
            {
                return;
            }

            // sCAL
            scaleTree = new ImageGear.Core.ImGearMetadataTree(
                PngMetadataFormat,
                0x7343414C);

            scaleTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                PngMetadataFormat,
                0x7048597D,
                data[0], ByteDataType, false));
            scaleTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                PngMetadataFormat,
                0x7048597B,
                width, StringDataType, false));

            // Starts on the byte where the first scan stopped, so when that byte is the separator
            // it breaks at once and height begins at index + 1.
            for (; index < length; index++)
            {
                if (data[index] == 0)
                {
                    break;
                }
            }

            // Continuing the example, index 4 and length 6 give height a count of 1 at offset 5,
            // covering '2'.
            string height = Utilities.ByteEncoding.ႳႣ(length - index - 1, data, index + 1);

            scaleTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                PngMetadataFormat,
                0x7048597C,
                height, StringDataType, false));

            if (chunk.bReadMetaData)
            {
                chunk.Metadata.Children.Add(scaleTree);
            }
        }

        void ReadIgnoredChunkFour(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] data, int length)
        {

        }

        void ReadIgnoredChunkFive(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] data, int length)
        {
        }

        void ReadOffsetChunk(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] data, int length)
        {
            int offsetValue;

            ImageGear.Core.ImGearMetadataTree offsetTree = null;

            // Needs nine bytes: a value at offset 0, a value at offset 4 and a trailing byte at
            // offset 8.
            if (length < 9)
            {
                return;
            }

            if (chunk.bReadMetaData)
            {
                // oFFs
                offsetTree = new ImageGear.Core.ImGearMetadataTree(
                    PngMetadataFormat,
                    0x6F464673);
                chunk.Metadata.Children.Add(offsetTree);
            }

            // The same local is reused for both offset values; each one is stored in its leaf
            // before the next value replaces it.
            offsetValue = ႳႤႠ.ByteOrder.ႤႣ(data, 0, ႳႤႠ.ByteOrder2.BigEndian);

            if (chunk.bReadMetaData)
            {
                offsetTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                    PngMetadataFormat,
                    0x704859A0,
                    offsetValue, IntegerDataType, false));
            }

            offsetValue = ႳႤႠ.ByteOrder.ႤႣ(data, 4, ႳႤႠ.ByteOrder2.BigEndian);

            if (chunk.bReadMetaData)
            {
                offsetTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                    PngMetadataFormat,
                    0x704859A1,
                    offsetValue, IntegerDataType, false));
            }

            if (chunk.bReadMetaData)
            {
                offsetTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                    PngMetadataFormat,
                    0x704859A2,
                    data[8], ByteDataType, false));
            }

        }
        void ReadIgnoredChunkSix(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] data, int length)
        {
        }
		
        void ReadIgnoredChunkSeven(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] data, int length)
        {

        }

        /// <summary>
        /// Stores an unrecognised chunk whole, keyed by its four-byte type read from header as a
        /// big-endian integer.
        /// </summary>
        void ReadSizedBlock(IO2.ChunkContext context, ref PngChunkInfo chunk, byte[] header, byte[] block, int length)
        {
            int chunkId = 0;

            // For header bytes 12 34 56 78 (hex), chunkId becomes 0x12345678, which is then used
            // as the leaf's id.
            chunkId = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
            Utilities.ByteEncoding.ႳႣ(4, header, 0);

            if (chunk.bReadMetaData)
            {
                chunk.Metadata.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                    PngMetadataFormat,
                    chunkId,
                    block, ArrayDataType, false));
            }
        }

        /// <summary>
        /// Reads the keyword, the separator and one method byte directly from data, then inflates
        /// the rest by stream position through context.
        /// </summary>
        void ReadCompressedTextBlock(IO2.ChunkContext context, int offset, ref PngChunkInfo chunk, byte[] data, int length)
        {
            int result = 0;
            byte[] keyword = new byte[80];
            int keywordLength;
            int position;
            byte compressionMethod;
            byte[] text;
            int textLength;
            int keywordEnd;
            ImageGear.Core.ImGearMetadataTree textTree;

            keywordLength = 0;
            compressionMethod = 0;
            text = null;
            textLength = 0;
            position = 0;
            Utilities.ArrayHelper.ႭႣ(keyword, 0);
            keywordLength = 0;

            // Copying stops at the first zero, at the end of the payload, or after 79 bytes,
            // whichever comes first.
            while (position < length && data[position] != 0 && keywordLength < 79)
            {
                keyword[keywordLength] = data[keywordLength];
                keywordLength++;
                position++;
            }

            keywordEnd = keywordLength;
            // Steps over the byte that ended the loop, normally the zero separator, so position
            // points at the compression method byte.
            position++;
            textTree = null;

            if (chunk.bReadMetaData)
            {
                // zTXt
                textTree = new ImageGear.Core.ImGearMetadataTree(
                    PngMetadataFormat,
                    0x7A545874);
                chunk.Metadata.Children.Add(textTree);

                textTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                    PngMetadataFormat,
                    0x70485988,
                    Utilities.ByteEncoding.ႳႣ(keywordEnd, keyword, 0), StringDataType, false));
            }

            // With nothing after the separator, the tree keeps only its keyword leaf and no method
            // or text leaf is added.
            if (position >= length)
            {
                return;
            }

            compressionMethod = data[position++];

            if (chunk.bReadMetaData)
            {
                textTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                    PngMetadataFormat,
                    0x70485989,
                    compressionMethod, SingleByteDataType, false));
            }

            // The compressed stream starts after the keyword, its zero and the method byte: for a
            // 7-byte keyword in a 30-byte payload, it is the 21 bytes from offset + 9.
            result = InflateImageData(context, offset + keywordEnd + 2, length - keywordEnd - 2, ref text, ref textLength);

            // An inflate failure or an empty result leaves the tree with keyword and method leaves
            // but no text leaf.
            if (result != 0)
            {
                return;
            }

            if (text == null || text.GetLength(0) == 0)
            {
                return;
            }

            string value = Utilities.ByteEncoding.ႳႣ(textLength, text, 0);

            if (chunk.bReadMetaData)
            {
                textTree.Children.Add(new ImageGear.Core.ImGearMetadataLeaf(
                    PngMetadataFormat,
                    0x7048598A,
                    value, StringDataType, false));
            }
        }

        /// <summary>
        /// Walks a keyword, three fixed bytes and two zero-terminated fields; a non-zero second
        /// fixed byte marks the remaining text as compressed.
        /// </summary>
        void ReadNestedTextChunk(IO2.ChunkContext context, int offset, ref PngChunkInfo chunk, byte[] data, int length)
        {
            byte[] keyword = new byte[80];
            int keywordLength = 0;
            int fieldLength = 0;
            bool compressed = false;
            int headerLength = 0;
            byte[] field = null;
            byte[] text = null;
            int textLength = 0;
            int position = 0;

            Utilities.ArrayHelper.ႭႣ(keyword, 0);
            keywordLength = 0;

            while (position < length && data[position] != 0 && keywordLength < 79)
            {
                keyword[keywordLength] = data[keywordLength];
                keywordLength++;
                position++;
            }

            // Requires room for the separator, the flag byte and the following byte after the
            // keyword, or nothing is parsed.
            if (position + 3 > length)
            {
                return;
            }

            // headerLength counts only the bytes after the keyword: these three fixed bytes plus
            // each field and its terminating zero.
            position++;
            headerLength++;
            compressed = data[position++] != 0;
            headerLength++;
            position++;
            headerLength++;

            fieldLength = 0;

            // Each field scan is bounded by both the remaining header budget and the payload end,
            // so a missing terminator cannot run past length.
            while (fieldLength < length - headerLength && position + fieldLength < length && data[position + fieldLength] != 0)
            {
                fieldLength++;
            }

            field = new byte[fieldLength + 1];
            Utilities.ArrayHelper.ႭႣ(field, 0);

            for (int i = 0; i < fieldLength; i++)
            {
                field[i] = data[i + position];
            }

            headerLength += fieldLength + 1;
            position += fieldLength + 1;

            fieldLength = 0;

            while (fieldLength < length - headerLength && position + fieldLength < length && data[position + fieldLength] != 0)
            {
                fieldLength++;
            }

            field = new byte[fieldLength + 1];
            Utilities.ArrayHelper.ႭႣ(field, 0);

            for (int i = 0; i < fieldLength; i++)
            {
                field[i] = data[i + position];
            }

            headerLength += fieldLength + 1;
            position += fieldLength + 1;

            // Compressed text is inflated from offset + headerLength through context; otherwise
            // the text is the bytes of data that follow the header.
            if (compressed)
            {
                InflateImageData(context, offset + headerLength, length - headerLength, ref text, ref textLength);
                return;
            }

            text = data;
            textLength = length - headerLength;
        }
    }
}
