/*
 * Compresses the bytes in the state's sliding window into a buffer of deflate-style tokens,
 * finding back-references through hash chains and, at higher quality, a one-step lazy search.
 * Compress works on a local copy of the state. It refills the window through FillWindow and calls
 * FindLongestMatch for each chain candidate. Each literal, match or end marker goes into lpOutput,
 * and symbol counts go into len_freqs and dist_freqs. The lazy flag, max_len and max_ind carry a
 * deferred match from one loop pass to the next. The filled buffer is passed to ProcessOutput and
 * the copy is stored back into state.
 */
using System;

namespace Compression
{
	internal partial class Decompressor
	{
		private const short MinMatchLength = 3;
		private const short FiveBitLimit = 5;
		private const short LiteralCodeCount2 = 3;

		public static int Compress(ref DecompressState state)
		{
			uint candidate = 0u;
			uint bestLength = 0u;
			uint bestPosition = 0u;
			bool foundLazy = false;
			uint windowMask = state.dwWndMask;
			int hashShift = 8 - state.nHashBits;
			// The mask keeps 3*nHashBits low bits of the three-byte hash; with nHashBits 5,
			// hashShift is 3 and the mask is uint.MaxValue >> 17, which is 0x7FFF, or 15 bits.
			uint hashMask = uint.MaxValue >> (8 + 3 * hashShift);
			// All work happens on this copy, and it is assigned back to state only after
			// ProcessOutput.
			DecompressState current = state;
			current.dwOutCount = 0u;
			current.len_freqs = new uint[288];
			Utilities.ArrayHelper.Fill(current.len_freqs, 0u);
			current.dist_freqs = new uint[32];
			Utilities.ArrayHelper.Fill(current.dist_freqs, 0u);
			// With nice_length zero no tokens are produced, not even the end marker, and
			// ProcessOutput gets zero bytes.
			if (current.nice_length > 0u)
			{
				// The margin of 9 bytes leaves room for the largest token, a 5-byte match, plus
				// the 2-byte end marker written after the loop.
				while (current.dwOutCount + 9u < current.dwOutSize)
				{
					// Fewer than 258 bytes ahead (the longest match) triggers a refill; if nothing
					// is left afterwards, compression ends.
					if (current.nLength - current.nCurPos < 258)
					{
						FillWindow(ref current);
						if (current.nLength - current.nCurPos == 0)
						{
							current.end_of_comp = true;
							break;
						}
					}
					// Fewer than 3 bytes cannot be hashed, so they go out as literals: the byte
					// shifted left 6, little-endian, so 0x41 becomes 0x1040, written 0x40 then
					// 0x10.
					if (current.nLength - current.nCurPos < 3)
					{
						current.len_freqs[(int)current.lpWnd[current.nCurPos]]++;
						uint literal = (uint)current.lpWnd[current.nCurPos++] << 6;
						literal &= 65535u;
						current.lpOutput[current.dwOutCount] = (byte)(literal & 255u);
						current.lpOutput[current.dwOutCount + 1u] = (byte)(literal >> 8 & 255u);
						current.dwOutCount += 2u;
						continue;
					}
					// A match deferred by the previous pass's lazy search is used here without
					// searching the chain again.
					if (current.lazy)
					{
						bestLength = (uint)current.max_len;
						bestPosition = (uint)current.max_ind;
					}
					else
					{
						int hash = current.lpWnd[current.nCurPos];
						hash = hash << current.nHashBits ^ current.lpWnd[current.nCurPos + 1];
						hash = hash << current.nHashBits ^ current.lpWnd[current.nCurPos + 2];
						hash = (int)(hash & hashMask);
						candidate = current.lpHash[hash];
						bestLength = 0u;
						bestPosition = 0u;
						uint chainCount = 0u;
						// The walk stops at the 65535 end-of-chain value, after max_chain steps,
						// or once a candidate lies farther back than dwWndSize.
						while (candidate != 65535u && chainCount < current.max_chain && (int)(current.nCurPos - (long)candidate) <= (int)current.dwWndSize)
						{
							uint length = 0u;
							// The first two bytes are checked here because FindLongestMatch starts
							// comparing from the third byte.
							if (current.lpWnd[candidate] == current.lpWnd[current.nCurPos] && current.lpWnd[candidate + 1u] == current.lpWnd[current.nCurPos + 1])
							{
								length = FindLongestMatch(ref current, (int)candidate);
							}
							if (length > bestLength)
							{
								bestLength = length;
								bestPosition = candidate;
								if (bestLength >= current.nice_length)
								{
									break;
								}
							}
							candidate = current.lpChains[candidate & windowMask];
							chainCount++;
						}
					}
					foundLazy = false;
					// Lazy search: looks for a longer match starting one byte later, and is
					// skipped once the current match reaches max_lazy.
					if (current.nQuality >= 5 && bestLength < current.max_lazy && current.nLength - current.nCurPos - 1 >= 3)
					{
						current.nCurPos++;
						int hash = current.lpWnd[current.nCurPos];
						hash = hash << current.nHashBits ^ current.lpWnd[current.nCurPos + 1];
						hash = hash << current.nHashBits ^ current.lpWnd[current.nCurPos + 2];
						hash = (int)(hash & hashMask);
						candidate = current.lpHash[hash];
						// When the current match is already at least 4 long, a candidate must
						// match four leading bytes before it is measured.
						bool checkFourBytes = bestLength >= 4u;
						uint lazyChainCount = 0u;
						while (candidate != 65535u && lazyChainCount < current.max_chain && (int)(current.nCurPos - (long)candidate) <= (int)current.dwWndSize)
						{
							uint length = 0u;
							bool prefixMatches = current.lpWnd[candidate] == current.lpWnd[current.nCurPos] && current.lpWnd[candidate + 1u] == current.lpWnd[current.nCurPos + 1];
							if (prefixMatches && checkFourBytes)
							{
								prefixMatches = current.lpWnd[candidate + 2u] == current.lpWnd[current.nCurPos + 2] && current.lpWnd[candidate + 3u] == current.lpWnd[current.nCurPos + 3];
							}
							if (prefixMatches)
							{
								length = FindLongestMatch(ref current, (int)candidate);
							}
							if (length > bestLength)
							{
								bestLength = length;
								bestPosition = candidate;
								foundLazy = true;
								if (bestLength >= current.good_length)
								{
									break;
								}
							}
							candidate = current.lpChains[candidate & windowMask];
							lazyChainCount++;
						}
						// The position is restored, so the code below still works at the original
						// byte.
						current.nCurPos--;
					}
					// A better match one byte ahead means this byte is inserted into the hash
					// chain and emitted as a literal, and the later match is stored for the next
					// pass.
					if (foundLazy)
					{
						int hash = current.lpWnd[current.nCurPos];
						hash = hash << current.nHashBits ^ current.lpWnd[current.nCurPos + 1];
						hash = hash << current.nHashBits ^ current.lpWnd[current.nCurPos + 2];
						hash = (int)(hash & hashMask);
						candidate = current.lpHash[hash];
						current.lpChains[(int)(current.nCurPos & windowMask)] = (ushort)(candidate & 65535u);
						current.lpHash[hash] = (ushort)(current.nCurPos & 65535);
						current.len_freqs[(int)current.lpWnd[current.nCurPos]]++;
						uint literal = (uint)current.lpWnd[current.nCurPos++] << 6;
						literal &= 65535u;
						current.lpOutput[current.dwOutCount] = (byte)(literal & 255u);
						current.lpOutput[current.dwOutCount + 1u] = (byte)(literal >> 8 & 255u);
						current.dwOutCount += 2u;
						current.lazy = true;
						current.max_ind = (int)bestPosition;
						current.max_len = (int)bestLength;
						continue;
					}
					// A missing match, or a 3-byte match more than 4096 back, is turned into a
					// single literal.
					if (bestLength < 3u || (bestLength == 3u && current.nCurPos - (long)bestPosition > 4096L))
					{
						bestLength = 1u;
						bestPosition = (uint)current.nCurPos;
					}
					current.lazy = false;
					// Each position covered by the token is entered into the hash head and chain,
					// so later searches can reach it.
					if (current.nQuality >= 3 || bestLength < current.good_length)
					{
						int hash = current.lpWnd[current.nCurPos];
						hash = hash << current.nHashBits ^ current.lpWnd[current.nCurPos + 1];
						for (int offset = 0; offset < (int)bestLength; offset++)
						{
							// Stops before the hash would read the third byte past the end of the
							// window array.
							if (current.nCurPos + offset + 2 >= current.lpWnd.GetLength(0))
							{
								break;
							}
							hash = hash << current.nHashBits ^ current.lpWnd[current.nCurPos + offset + 2];
							hash = (int)(hash & hashMask);
							candidate = current.lpHash[hash];
							current.lpChains[(int)((current.nCurPos + offset) & windowMask)] = (ushort)candidate;
							current.lpHash[hash] = (ushort)(current.nCurPos + offset);
						}
					}
					if (bestLength < 3u)
					{
						current.len_freqs[(int)current.lpWnd[current.nCurPos]]++;
						uint literal = (uint)current.lpWnd[current.nCurPos++] << 6;
						literal &= 65535u;
						current.lpOutput[current.dwOutCount] = (byte)(literal & 255u);
						current.lpOutput[current.dwOutCount + 1u] = (byte)(literal >> 8 & 255u);
						current.dwOutCount += 2u;
					}
					else
					{
						// The length symbol goes in the top bits and the offset from that code's
						// minimum in the low 6 bits.
						int code = LengthLookup[bestLength];
						uint lengthToken = ((uint)LengthCodes[code].value << 6) | (bestLength - LengthCodes[code].min_value);
						lengthToken &= 65535u;
						current.lpOutput[current.dwOutCount] = (byte)(lengthToken & 255u);
						current.lpOutput[current.dwOutCount + 1u] = (byte)(lengthToken >> 8 & 255u);
						current.dwOutCount += 2u;
						current.len_freqs[(int)LengthCodes[code].value]++;
						uint distance = (uint)current.nCurPos - bestPosition;
						// Distances up to 256 use the direct lookup; longer ones scan
						// DistanceCodes until a code's max_value covers the distance.
						if (distance > 256u)
						{
							code = 0;
							while (code < 30 && distance > DistanceCodes[code].max_value)
							{
								code++;
							}
						}
						else
						{
							code = DistanceLookup[distance];
						}
						current.lpOutput[current.dwOutCount++] = (byte)DistanceCodes[code].value;
						current.dist_freqs[(int)DistanceCodes[code].value]++;
						// The distance's offset from the code's minimum follows the 1-byte code as
						// two little-endian bytes.
						uint extraBits = distance - DistanceCodes[code].min_value;
						extraBits &= 65535u;
						current.lpOutput[current.dwOutCount] = (byte)(extraBits & 255u);
						current.lpOutput[current.dwOutCount + 1u] = (byte)(extraBits >> 8 & 255u);
						current.dwOutCount += 2u;
						current.nCurPos = (int)(current.nCurPos + (long)bestLength);
					}
				}
				// The end marker is symbol 256 in the same shifted form: 256 << 6 is 16384,
				// written 0x00 then 0x40.
				current.len_freqs[256]++;
				uint endToken = 16384u;
				endToken &= 65535u;
				current.lpOutput[current.dwOutCount] = (byte)(endToken & 255u);
				current.lpOutput[current.dwOutCount + 1u] = (byte)(endToken >> 8 & 255u);
				current.dwOutCount += 2u;
			}
			ProcessOutput(current.lpOutput, 0, (int)current.dwOutCount);
			state = current;
			return 0;
		}

		/// <summary>
		/// Returns the match length counted from nCurPos, capped at 258 and at nLength. A mismatch
		/// on the first comparison (the third byte) gives 2.
		/// </summary>
		public static uint FindLongestMatch(ref DecompressState state, int candidate)
		{
			int limit = state.nLength;
			byte[] window = state.lpWnd;
			int scan = state.nCurPos + 1;
			candidate++;
			limit = Math.Min(limit, scan + 258 - 1);
			// Compares eight bytes per pass, and only while a whole pass of eight stays below the
			// limit.
			while (scan + 8 < limit)
			{
				for (int step = 0; step < 8; step++)
				{
					if (window[++candidate] != window[++scan])
					{
						return (uint)(Math.Min(scan, limit) - state.nCurPos);
					}
				}
			}
			return (uint)(Math.Min(scan, limit) - state.nCurPos);
		}
	}
}
