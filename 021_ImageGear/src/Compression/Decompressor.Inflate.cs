/*
 * Encodes buffered symbols as one Huffman-coded block in the DEFLATE layout, and keeps the sliding
 * input window used for match searching filled. FillWindow loads the first two window sizes of
 * input into lpWnd on the first call (nLength zero). Later, once the window is full, it moves the
 * upper half down, rebases the hash and chain indices, and reads the next chunk. Inflate takes the
 * symbol frequencies and the token stream gathered in lpOutput. It picks fixed or dynamic codes,
 * writes the block header and, for dynamic codes, the code-length tables, then writes every token
 * through WriteBits. It returns the summed error count.
 */
using System;
using ႳႤႠ;
using ႳႤႤ;

namespace Compression
{
    internal partial class Decompressor
    {
        private const Int16 MinMatchLength = 3,
                            LargeBufferSize = 1 << 12,
                            HashShift = 3,
                            LiteralCodeCount2 = 3;

        /// <summary>
        /// Returns at once when the whole input has already been read, so it neither slides nor
        /// resets the window after the last chunk.
        /// </summary>
        public static void FillWindow(ref DecompressState state)
        {
            if (state.dwNextWndStart >= state.GetBufferSize())
            {
                return;
            }
            // Slides only when lpWnd holds exactly two window sizes of data; otherwise only the
            // empty-window case below acts.
            if (state.nLength == 2 * state.dwWndSize)
            {
                // The data moves down by one window, so the current position, and max_ind when
                // lazy is set, move back by the same amount.
                state.nCurPos -= (int)state.dwWndSize;
                if (state.lazy)
                {
                    state.max_ind -= (int)state.dwWndSize;
                }
                for (int index = 0;
                     index < state.dwWndSize;
                     index++)
                {
                    // 65535 marks an empty slot. Entries in the upper half are rebased, and
                    // entries in the lower half, whose bytes are discarded, become empty. With
                    // dwWndSize 4096, entry 5000 becomes 904 and entry 100 becomes 65535.
                    if (state.lpChains[index] >= (ushort)state.dwWndSize && state.lpChains[index] != 65535)
                    {
                        state.lpChains[index] = (ushort)(state.lpChains[index] - state.dwWndSize);
                    }
                    else
                    {
                        state.lpChains[index] = 65535;
                    }
                }
                for (int index = 0;
                     index < (int)state.dwHashSize;
                     index++)
                {
                    if (state.lpHash[index] >= (ushort)state.dwWndSize && state.lpHash[index] != 65535)
                    {
                        state.lpHash[index] = (ushort)(state.lpHash[index] - state.dwWndSize);
                    }
                    else
                    {
                        state.lpHash[index] = 65535;
                    }
                }
                Array.Copy(state.lpWnd, (int)state.dwWndSize, state.lpWnd, 0, (int)state.dwWndSize);
                // Reads a full window when more than one remains, otherwise only the rest of the
                // input. nLength then equals one window plus the bytes read: with window 4096,
                // buffer 10000 and next start 8192, it reads 1808 bytes and nLength becomes 5904.
                if (state.dwNextWndStart + state.dwWndSize < state.GetBufferSize())
                {
                    state.Seek((int)state.dwNextWndStart, SeekMode.Begin);
                    state.ReadBytes(state.lpWnd, (int)state.dwWndSize, (int)state.dwWndSize);
                    state.dwNextWndStart += (uint)state.dwWndSize;
                }
                else
                {
                    state.Seek((int)state.dwNextWndStart, SeekMode.Begin);
                    state.ReadBytes(state.lpWnd, (int)state.dwWndSize, (int)(state.GetBufferSize() - state.dwNextWndStart));
                    state.nLength += (int)(state.GetBufferSize() - state.dwNextWndStart);
                    state.nLength -= (int)state.dwWndSize;
                    state.dwNextWndStart = (uint)state.GetBufferSize();
                }
            }
            else if (state.nLength == 0)
            {
                state.nCurPos = 0;
                state.lazy = false;
                // First fill takes two windows when the input is larger, else the whole input;
                // hash and chain tables then start empty.
                if (state.GetBufferSize() > 2 * state.dwWndSize)
                {
                    state.Seek(0, SeekMode.Begin);
                    state.ReadBytes(state.lpWnd, 0, (int)(2 * state.dwWndSize));
                    state.nLength = (int)(2 * state.dwWndSize);
                    state.dwNextWndStart = (uint)(2 * state.dwWndSize);
                }
                else
                {
                    state.Seek(0, SeekMode.Begin);
                    state.ReadBytes(state.lpWnd, 0, state.GetBufferSize());
                    state.nLength = state.GetBufferSize();
                    state.dwNextWndStart = (uint)state.GetBufferSize();
                }
                FillArray(state.lpHash, (ushort)65535, (long)state.dwHashSize);
                FillArray(state.lpChains, (ushort)65535, state.dwWndSize);
            }
        }

        public static Int32 Inflate(ref DecompressState state)
        {
            // Holds the sum of WriteBits results; the token loop stops at the first nonzero total,
            // and the sum is returned.
            int errors = 0;
            ushort[] lengthSymbols = new ushort[288];
            ushort[] distanceSymbols = new ushort[32];
            Boolean useDynamic = false;
            HuffmanCode[] lengthCodes = new HuffmanCode[288];
            HuffmanCode[] distanceCodes = new HuffmanCode[32];
            int lengthCount = 0, distanceCount = 0, codeLengthCount = 0;
            int index, position;
            uint fixedBits, dynamicBits;

            for (index = 0;
                 index < 288;
                 index++)
            {
                lengthSymbols[index] = (ushort)index;
            }
            for (index = 0;
                 index < 32;
                 index++)
            {
                distanceSymbols[index] = (ushort)index;
            }

            InitCodes(lengthCodes, 288L);
            InitCodes(distanceCodes, 32L);
            // Builds codes of at most 15 bits from the gathered frequencies. Distance codes are
            // built only if some distance was used; otherwise they keep what InitCodes set.
            BuildHuffmanCodes(lengthSymbols, state.len_freqs, 288, lengthCodes, 15);
            for (index = 0;
                 index < 32;
                 index++)
            {
                if (state.dist_freqs[index] != 0)
                {
                    BuildHuffmanCodes(distanceSymbols, state.dist_freqs, 32, distanceCodes, 15);
                    break;
                }
            }

            // Counts only symbol bits under both code sets, not extra bits or header size.
            // lengthCount and distanceCount end as one past the highest used symbol.
            fixedBits = 0;
            dynamicBits = 0;
            for (index = 0;
                 index < 288;
                 index++)
            {
                fixedBits += (uint)((long)state.len_freqs[index] * state.HUFF_len_table[index].bits);
                dynamicBits += (uint)((long)state.len_freqs[index] * lengthCodes[index].bits);
                if (state.len_freqs[index] != 0)
                {
                    lengthCount = index + 1;
                }
            }
            for (index = 0;
                 index < 32;
                 index++)
            {
                fixedBits += (uint)((long)state.dist_freqs[index] * state.HUFF_dist_table[index].bits);
                dynamicBits += (uint)((long)state.dist_freqs[index] * distanceCodes[index].bits);
                if (state.dist_freqs[index] != 0)
                {
                    distanceCount = index + 1;
                }
            }

            // A fixed table cheaper than the dynamic one is used in place of the built codes.
            if (fixedBits < dynamicBits)
            {
                useDynamic = false;
                // Overwrites the built codes with the fixed tables, for as many entries as the
                // fixed arrays hold.
                Array.Copy(state.HUFF_len_table, 0, lengthCodes, 0, FixedLiteralCodes.GetLength(0));
                Array.Copy(state.HUFF_dist_table, 0, distanceCodes, 0, FixedDistanceCodes.GetLength(0));
            }
            else if (state.do_lazy)
            {
                // Dynamic codes are chosen only when they cost no more than fixed ones and do_lazy
                // is set.
                useDynamic = true;
            }
            else
            {
                useDynamic = false;
                Array.Copy(state.HUFF_len_table, 0, lengthCodes, 0, FixedLiteralCodes.GetLength(0));
                Array.Copy(state.HUFF_dist_table, 0, distanceCodes, 0, FixedDistanceCodes.GetLength(0));
            }

            // The block header is a 1-bit final-block flag from end_of_comp, then a 2-bit type: 2
            // for dynamic, 1 for fixed.
            errors += WriteBits(ref state, state.end_of_comp ? 1 : 0, 1);
            if (useDynamic)
            {
                errors += WriteBits(ref state, 2, 2);
            }
            else
            {
                errors += WriteBits(ref state, 1, 2);
            }

            if (useDynamic)
            {
                // Holds the run-length-coded code lengths of both tables. Each repeat symbol 16,
                // 17 or 18 is followed by one byte of its repeat value.
                byte[] codeLengths = new byte[640];
                int codeCount = 0;
                ushort[] codeOrder = new ushort[19] {16, 17, 18, 0, 8, 7, 9, 6, 10,
                                                     5, 11, 4, 12, 3, 13, 2, 14, 1, 15};
                HuffmanCode[] codeLengthCodes = new HuffmanCode[19];
                uint[] codeLengthFreqs = new uint[19];

                // Writes HLIT: a highest used symbol of 285 gives lengthCount 286 and the value
                // 29.
                lengthCount -= 257;
                errors += WriteBits(ref state, lengthCount, 5);
                // With no distances used, distanceCount becomes -1 and 0 is written, meaning one
                // distance code.
                distanceCount--;
                if (distanceCount == -1)
                {
                    errors += WriteBits(ref state, 0, 5);
                }
                else
                {
                    errors += WriteBits(ref state, distanceCount, 5);
                }
                // HCLEN is always 15, so lengths for all 19 code-length symbols are sent.
                codeLengthCount = 15;
                errors += WriteBits(ref state, codeLengthCount, 4);

                HuffmanCode[] table = lengthCodes;
                // The first pass codes the literal/length table; the second codes the distance
                // table, whose size is the original distanceCount, or 0 when none was used.
                int tableSize = lengthCount + 257;
                for (int pass = 0; pass < 2; pass++)
                {
                    index = 0;
                    while (index < tableSize)
                    {
                        // A run of zeros is coded as 17 (3 to 10 zeros, value minus 3) or 18 (11
                        // to 138 zeros, value minus 11); 20 zeros give 18 then 9.
                        if (index < tableSize - 3 &&
                            table[index].bits == 0 &&
                            table[index + 1].bits == 0 &&
                            table[index + 2].bits == 0)
                        {
                            for (position = index + 3;
                                 position < tableSize && position - index < 138 &&
                                 table[index].bits == table[position].bits;
                                 position++)
                            {
                            }
                            if (position - index > 10)
                            {
                                codeLengths[codeCount++] = 18;
                                codeLengths[codeCount++] = (byte)(position - index - 11);
                            }
                            else
                            {
                                codeLengths[codeCount++] = 17;
                                codeLengths[codeCount++] = (byte)(position - index - 3);
                            }
                            index = position;
                        }
                        else if (index > 0 && index < tableSize - 3 &&
                                 table[index - 1].bits == table[index].bits &&
                                 table[index - 1].bits == table[index + 1].bits &&
                                 table[index - 1].bits == table[index + 2].bits)
                        {
                            for (position = index + 3;
                                 position < tableSize && position - index < 6 &&
                                 table[index].bits == table[position].bits;
                                 position++)
                            {
                            }
                            codeLengths[codeCount++] = 16;
                            codeLengths[codeCount++] = (byte)(position - index - 3);
                            index = position;
                        }
                        else
                        {
                            codeLengths[codeCount++] = (byte)table[index++].bits;
                        }
                    }
                    // An empty table, such as a distance table with no used codes, still gets one
                    // zero length.
                    if (index == 0)
                    {
                        codeLengths[codeCount++] = 0;
                    }
                    table = distanceCodes;
                    tableSize = distanceCount + 1;
                }

                Utilities.ArrayHelper.Fill(codeLengthFreqs, 0u);
                CheckCodeLengths(codeLengths, 0, codeCount);
                // Skips the value byte after each repeat symbol, so only symbols are counted.
                for (index = 0;
                     index < codeCount;
                     index++)
                {
                    codeLengthFreqs[codeLengths[index]]++;
                    if (codeLengths[index] > 15)
                    {
                        index++;
                    }
                }

                InitCodes(codeLengthCodes, 19L);
                // Code-length codes are limited to 7 bits, since each length is sent in 3 bits
                // below.
                BuildHuffmanCodes(codeOrder, codeLengthFreqs, 19, codeLengthCodes, 7);
                // Writes the 3-bit length of each of the 19 code-length symbols in the order of
                // codeOrder.
                for (index = 0;
                     index < codeLengthCount + 4;
                     index++)
                {
                    errors += WriteBits(ref state, codeLengthCodes[codeOrder[index]].bits, 3);
                }

                for (index = 0;
                     index < codeCount;
                     index++)
                {
                    HuffmanCode code = codeLengthCodes[codeLengths[index]];
                    // Each code is bit-reversed over its own length before writing, as the main
                    // tables are below.
                    errors += WriteBits(ref state, (int)ReverseBits((uint)code.code, (int)code.bits) & 65535, code.bits);
                    if (codeLengths[index] > 15)
                    {
                        // The value widths 2, 3 and 7 bits match the ranges 3 to 6, 3 to 10 and 11
                        // to 138 chosen above.
                        switch (codeLengths[index])
                        {
                            case 16:
                                errors += WriteBits(ref state, codeLengths[++index], 2);
                                break;
                            case 17:
                                errors += WriteBits(ref state, codeLengths[++index], 3);
                                break;
                            case 18:
                                errors += WriteBits(ref state, codeLengths[++index], 7);
                                break;
                            default:
                                errors++;
                                break;
                        }
                    }
                }
            }

            // Codes are reversed in place once, so the token loop writes them directly; header
            // writing above used only their lengths.
            for (index = 0;
                 index < 288;
                 index++)
            {
                lengthCodes[index].code = (ushort)(ReverseBits((uint)lengthCodes[index].code, (int)lengthCodes[index].bits) & 65535u);
            }
            for (index = 0;
                 index < 32;
                 index++)
            {
                distanceCodes[index].code = (ushort)(ReverseBits((uint)distanceCodes[index].code, (int)distanceCodes[index].bits) & 65535u);
            }

            // Each token starts with a little-endian 16-bit value: symbol in the upper 10 bits,
            // length extra bits in the lower 6. A value of 0x4042 gives symbol 257 and extra 2.
            position = 0;
            while (position < (int)state.dwOutCount && errors == 0)
            {
                uint value = (uint)ByteOrder.ReadUInt16(state.lpOutput, position, ByteOrder2.LittleEndian);
                ushort symbol = (ushort)((value & 65535u) >> 6);
                ushort extra = (ushort)(value & 63u);
                position += 2;
                errors += WriteBits(ref state, lengthCodes[symbol].code, lengthCodes[symbol].bits);
                // Match symbols above 256 are followed by a distance symbol byte and a 16-bit
                // little-endian distance extra value, five bytes in all. Literals and 256 take two
                // bytes.
                if (symbol > 256)
                {
                    // LengthCodes is indexed from symbol minus 256, so symbol 257 reads entry 1.
                    if (LengthCodes[symbol - 256].extra_bits > 0)
                    {
                        errors += WriteBits(ref state, extra, LengthCodes[symbol - 256].extra_bits);
                    }
                    symbol = state.lpOutput[position++];
                    errors += WriteBits(ref state, distanceCodes[symbol].code, distanceCodes[symbol].bits);
                    value = (uint)ByteOrder.ReadUInt16(state.lpOutput, position, ByteOrder2.LittleEndian);
                    extra = (ushort)(value & 65535u);
                    if (DistanceCodes[symbol].extra_bits > 0)
                    {
                        errors += WriteBits(ref state, extra, DistanceCodes[symbol].extra_bits);
                    }
                    position += 2;
                }
            }
            return errors;
        }
    }
}
