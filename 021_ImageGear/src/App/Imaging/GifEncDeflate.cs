/*
 * Provides a codec entry whose writer factory returns a strip writer backed by a new in-memory
 * array writer, and a variable-width LZW encoder that packs codes either least-significant-bit
 * first or most-significant-bit first. The encoder's constructor picks one pair of pack and flush
 * delegates for the chosen bit order. Compress then emits a clear code, grows a hashed dictionary
 * of prefix-plus-byte strings, widens the code size as codes are assigned, and resets when the
 * table is full. It finishes with the pending prefix, the end code and any partial byte.
 */
using App.Tiff;
using ImageGear.Core;

namespace App.Imaging
{
    // Codec entry that creates strip writers for deflate compression
    internal class TagHandlerI : ExtraChannelReader.CodecBase
    {
        public TagHandlerI()
        {
        }

        /// <summary>
        /// Create a strip writer for DEFLATE coding
        /// </summary>
        public override ExtraChannelReader.StripEncoderBase CreateWriter(ImGearDIB image, ExtraChannelReader.TiffImageInfo info, IO2.ChunkContext chunk, Pages.ConversionInfo conversion, IOSettings.ContextOptions options)
        {
            // The chunk and options arguments are not passed on; each call builds a fresh
            // ArrayDataWriter for the new writer.
            return new StripWriter(image, info, new ExtraChannelReader.ArrayDataWriter(), conversion);
        }

        /// <summary>
        /// Compression handled by this codec
        /// </summary>
        public override ExtraChannelReader.CodecKind WriterType
		{
			get
			{
                return ExtraChannelReader.CodecKind.Deflate;
            }
        }		
	}

    /// <summary>
    /// Compressor object for LZW compression
    /// </summary>
	internal class LzwCodec
    {
        private delegate void CodeWriter(uint code);
        private delegate void ByteWriter(IO2.ChunkContext chunk);

        /// <summary>
        /// Twice the 4096 possible 12-bit codes, so the open-addressed table cannot fill before the
        /// dictionary resets; indexes are masked with TableSize - 1, which needs this to stay a
        /// power of two.
        /// </summary>
        private const int TableSize = (4096 * 2);
        /// <summary>
        /// Highest code assigned before a reset when packing MSB first; LSB packing allows one more
        /// (4095), as checked in Compress.
        /// </summary>
        private const ushort MaxTableCode = 4094;

		private int initialCodeSize;

        /// <summary>
        /// Current code size
        /// </summary>
		private int codeSize;

        /// <summary>
        /// Each nonzero entry holds the assigned code in bits 20..31 and its key (prefix code in
        /// bits 8..19, appended byte in bits 0..7); codes start at 258 or above, so zero safely
        /// marks an empty slot.
        /// </summary>
        private uint[] hashTable = new uint[TableSize];

        private bool lsbFirst;

        /// <summary>
        /// Clear code 
        /// </summary>
        private uint clearCode;
		
        /// <summary>
        /// stop code
        /// </summary>
        private uint endCode;
        /// <summary>
        /// maxcode
        /// </summary>
        private uint maxCode;
        /// <summary>
        /// next
        /// </summary>
        private uint nextCode;

        /// <summary>
        /// encodeCode
        /// </summary>
        private CodeWriter writeCode;
        /// <summary>
        /// emits the completed bytes
        /// </summary>
        private ByteWriter flushBytes;
        
        /// <summary>
        /// Pending output bits: LSB mode fills from bit 0 upward and counts them in lsbBitCount,
        /// while MSB mode fills from bit 31 downward, with msbBitPosition as the lowest filled bit
        /// (32 when empty).
        /// </summary>
        private uint bitBuffer;
        private int lsbBitCount;
        private int msbBitPosition;

        public LzwCodec(int dataSize, bool lsbFirst)
        {
            // A data size of 1 is treated as 2, and the starting width is one bit wider: size 8
            // gives 9-bit codes, clear 256 and end 257; size 1 gives 3-bit codes, clear 4 and end
            // 5.
            this.initialCodeSize = (dataSize == 1) ? 2 : dataSize;
            ++this.initialCodeSize;
            this.lsbFirst = lsbFirst;
            clearCode = (uint)(1 << ((dataSize == 1) ? 2 : dataSize));
            endCode = clearCode + 1;
            if (lsbFirst)
            {
                writeCode = WriteCodeLsb;
                flushBytes = FlushLsb;
            }
            else
            {
                writeCode = WriteCodeMsb;
                flushBytes = FlushMsb;
            }
        }

        /// <summary>
        /// Data must hold at least one byte, since the first byte is read before the loop; that
        /// byte's value is its own code, so it seeds the prefix directly.
        /// </summary>
        public void Compress(byte[] data, IO2.ChunkContext chunk)
        {
            msbBitPosition = 32;
            ResetTable();
            writeCode(this.clearCode);
            uint current = 0;	//prefix code in bits 8..19, next byte in bits 0..7

            int position = 0;
            current = (uint)data[position++] << 8;
            while (position < data.Length)
            {
                current |= data[position];

                // find keyword
                int index = 0;
                bool found = false;
                // For 3-bit starting codes the slot is the prefix times two plus the byte's low
                // bit, which stays below 8192 for any 12-bit prefix; there is no probing, so a
                // slot holding another key counts as not found.
                if (initialCodeSize == 3)
                {
                    index = (((int)current & 0xFFF00) >> 7) | ((int)current & 1);
                    if (hashTable[index] != 0 && ((hashTable[index] ^ current) & 0xfffff) == 0)
                    {
                        // On a hit the stored code moves into bits 8..19 and becomes the new
                        // prefix; the next pass ORs in the following byte.
                        current = (hashTable[index] & 0xfff00000) >> 12;
                        found = true;
                    }
                }
                else
                {
                    // Linear probing from a hash of the 20-bit key; the loop stops at an empty
                    // slot, which is then where a new entry is stored.
                    index = ((int)(current >> 7) ^ (int)current) & (TableSize - 1);
                    while (hashTable[index] != 0)
                    {
                        // found 
                        if (((hashTable[index] ^ current) & 0xfffff) == 0)
                        {
                            current = (hashTable[index] & 0xfff00000) >> 12;
                            found = true;
                            break;
                        }
                        index = (index + 1) & (TableSize - 1);
                    }
                }

                if (!found)
                {
                    // On a miss, the longest matched prefix is emitted at the current width,
                    // before any widening below.
                    writeCode(current >> 8 & 4095);

                    // table full, reset dictionary
                    if (nextCode == (uint)(MaxTableCode + (lsbFirst ? 1 : 0)))
                    {
                        writeCode(clearCode);
                        ResetTable();
                    }
                    else
                    {
                        hashTable[index] = (nextCode << 20) | current;

                        // check and update maxcode
                        if (nextCode++ == maxCode)
                        {
                            this.codeSize++;
                            this.maxCode = (uint)((1 << this.codeSize) - (this.lsbFirst ? 0 : 1));
                        }
                    }

                    // Fewer than 8 leftover bits plus at most two 12-bit codes precede this flush,
                    // so the 32-bit buffer cannot overflow.
                    flushBytes(chunk);
                    // The unmatched byte starts the next string, its value serving as its code.
                    current = (current & 255) << 8;
                }

                position++;
            }

            writeCode(current >> 8 & 4095);
            writeCode(endCode);
            flushBytes(chunk);

            // Leftover bits fewer than a whole byte are padded out into one final byte.
            if (lsbFirst)
            {
                if (lsbBitCount > 0)
                {
                    chunk.WriteByte((byte)(bitBuffer & 0xff));
                }
            }
            else if (msbBitPosition < 32)
            {
                chunk.WriteByte((byte)(bitBuffer >> 24));
            }
        }

        private void ResetTable()
        {
            this.codeSize = this.initialCodeSize;
            maxCode = (uint)((1 << this.initialCodeSize) - (lsbFirst ? 0 : 1));
            this.nextCode = endCode + 1;
            for (int i = 0; i < this.hashTable.Length; i++)
            {
                this.hashTable[i] = 0;
            }
        }

        private void WriteCodeLsb(uint code)
        {
            this.bitBuffer |= code << lsbBitCount;
            lsbBitCount += this.codeSize;
        }

        private void FlushLsb(IO2.ChunkContext chunk)
        {
            byte value;
            while (lsbBitCount >= 8)
            {
                value = (byte)(this.bitBuffer & 0xff);
                chunk.WriteByte(value);
                this.bitBuffer >>= 8;
                lsbBitCount -= 8;
            }
        }

        private void WriteCodeMsb(uint code)
        {
            // The position moves down by the current width first, then the code is placed just
            // above it.
            this.bitBuffer |= code << (msbBitPosition -= this.codeSize);
        }

        private void FlushMsb(IO2.ChunkContext chunk)
        {
            byte value;
            while (msbBitPosition <= 24)
            {
                value = (byte)(this.bitBuffer >> 24);
                chunk.WriteByte(value);
                this.bitBuffer <<= 8;
                msbBitPosition += 8;
            }
        }
	}
}
