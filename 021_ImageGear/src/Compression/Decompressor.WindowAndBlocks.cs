/*
 * Decodes DEFLATE-style blocks (stored, fixed-Huffman and dynamic-Huffman) into a circular window
 * of 2 × dwWndSize bytes, hands decoded bytes out of that window, and writes input out as a series
 * of such blocks. Decompress is the producer: it advances nCurPos, and CopyFromWindow is the
 * consumer, advancing dwUnreadPos. Both positions live in the shared DecompressState and are
 * wrapped with dwWndMask, so both methods compute the unread amount as (nCurPos − dwUnreadPos +
 * ring length) masked. A block's header and lookup tables are built only while block_started is
 * false, so decoding can stop mid-block and resume on the next call. EncodeBlocks switches between
 * compressed passes and stored blocks depending on good_length.
 */
using System;

namespace Compression
{
    internal partial class Decompressor
    {
        #region Private constant data members
        private const short MinMatchLength = 3;
        private const short FiveBitLimit = 5;
        private const short ExtraLengthBase = 10;
        private const short LargeBufferSize = 4096;
        #endregion

        #region Public methods

        /// <summary>
		/// Inflate compressed data into the sliding window
		/// </summary>
		/// <param name="state">Decompression state</param>
		/// <param name="lMaxLen">Amount of unread data below which decoding goes on</param>
		/// <param name="lAvailLen">Receives the amount of unread data in the window</param>
		/// <returns>
		/// Zero on success, otherwise an error count
		/// </returns>
        public static int Decompress( ref Decompressor.DecompressState state, long lMaxLen, ref long lAvailLen )
		{
			ushort	iCode;
			uint	dwBitData;
			uint	dwCode;
			uint	dwExtra;
			uint	dwHeader;
			uint	dwStored;
			ushort	iComplement;
			byte	bIndex;
			
			int		i, iRet = 0;
			long	lStart, lCount, lRemain, lEntry;
			long	lLength, lDist, lSrc, lTgt, j;
			long	lPos, lLimit;
			// Ring length in bytes. Adding it before masking keeps position differences from going
			// negative.
			long	LineLength = 2L * state.dwWndSize;

			dwCode		= 0;
			bIndex		= 0;
			dwStored	= 0;

			// Unread bytes lie between the reader (dwUnreadPos) and the writer (nCurPos). Decoding
			// runs only when fewer than lMaxLen bytes are waiting; otherwise the method just
			// reports the count.
			lLimit = ( state.nCurPos - state.dwUnreadPos + LineLength ) & state.dwWndMask;

			if ( lLimit < lMaxLen )
			{
				// Space the writer may fill in this call: the gap up to the reader, less 258 (the
				// longest match one length code emits) and one more byte. nCurPos then never lands
				// on dwUnreadPos, which the unread formula would read as an empty window.
				lLimit = ( state.dwUnreadPos - state.nCurPos - 258L - 1L + LineLength ) & state.dwWndMask;
				lPos = 0;

				while ( lPos < lLimit && iRet == 0 )
				{
					// A header is read only between blocks, and once the final block has ended the
					// loop stops without reading more input.
					if ( state.block_started == false )
					{
						if ( state.last_block == true )
						{
							break;
						}

						// The first header bit marks the final block. The next two bits give the
						// type: 0 stored, 1 fixed, 2 dynamic, and 3 falls to the default case
						// below, which counts an error.
						dwHeader = 0;
						ReadBits( ref state, ref dwHeader, 1 );
						state.last_block	= ( dwHeader == 1 );
						state.block_started	= true;

						dwHeader = 0;
						ReadBits( ref state, ref dwHeader, 2 );
						state.nCompressType = dwHeader;

						switch( state.nCompressType ) // Get compression type 
						{
						case 0: // NO Compression: 
							// Stored data starts on a byte boundary, so whole bytes already pulled
							// into the bit buffer are handed back and the partial-byte bits are
							// dropped. For example, bit_count 13 steps indx_data back by one byte.
							state.indx_data -= state.bit_count / 8;
							state.bit_count = 0;
							state.bit_pos	= 0;

							ReadRawBits( ref state, ref dwStored, 16, 15 );
							state.nLen = (ushort)dwStored;

							ReadRawBits( ref state, ref dwStored, 16, 15 );
							iComplement = (ushort)dwStored;
							// LEN must equal the one's complement of NLEN, and a mismatch counts
							// an error.
							if ( (ushort)~iComplement != state.nLen ) 
							{
								iRet++;
							}
							break;

						case 1: // Fixed tables:
							BuildFixedTables( ref state );
							break;

						case 2: // Dynamic tables:
							ReadDynamicTables( ref state );
							break;
						}

						if ( state.nCompressType == 1 || state.nCompressType == 2 )
						{
							// For each 8-bit prefix, the shortest code length from 1 to 8 whose
							// canonical range holds the prefix's top bits gives a direct hit.
							// indxs_len gets the symbol's index in values and sizes_len the number
							// of bits to consume. uint.MaxValue marks prefixes that start a code
							// longer than 8 bits, which the slower search below handles. Distances
							// get the same treatment.
							for ( iCode = 0; iCode <= 255; iCode++ )
							{
								i = 7;
								while ( i >= 0 && ( iCode >> i ) > state.len_info.max_code[ 8 - i ] )
								{
									i--;
								}

								if ( i >= 0 )
								{
									state.indxs_len[ iCode ] = (uint)( ( iCode >> i ) - state.len_info.min_code[ 8 - i ] );
									state.indxs_len[ iCode ] += (uint)state.len_info.index[ 8 - i ];
									state.sizes_len[ iCode ] = (uint)( 8 - i );
								}
								else
								{
									state.indxs_len[ iCode ] = uint.MaxValue;
								}

								i = 7;
								while ( i >= 0 && ( iCode >> i ) > state.dist_info.max_code[ 8 - i ] )
								{
									i--;
								}

								if ( i >= 0 )
								{
									state.indxs_dist[ iCode ] = (uint)( ( iCode >> i ) - state.dist_info.min_code[ 8 - i ] );
									state.indxs_dist[ iCode ] += (uint)state.dist_info.index[ 8 - i ];
									state.sizes_dist[ iCode ] = (uint)( 8 - i );
								}
								else
								{
									state.indxs_dist[ iCode ] = uint.MaxValue;
								}
							}

							// These are limits for the 9–16-bit search: max_code for length i is
							// left-aligned in 16 bits and ORed with the BitReverseTable entry for
							// 16−i, so it can be compared directly with dwCode.
							for ( i = 1; i < 17; i++ )
							{
								state.lpiMaxCode[ i ] = state.len_info.max_code[ i ] << 16 - i | BitReverseTable[ 16 - i ];
								state.lpiMaxCode_dist[ i ] = state.dist_info.max_code[ i ] << 16 - i | BitReverseTable[ 16 - i ];
							}
						}
					}

					switch ( state.nCompressType )
					{
					case 0:			/* Stored block */
						// The copy takes either the rest of the block, which ends it, or only what
						// the window can take now, with nLen carrying the remainder into the next
						// call.
						if ( (ushort)( lLimit - lPos ) >= state.nLen )
						{
							lRemain = state.nLen;
							state.block_started = false;
						}
						else
						{
							lRemain = lLimit - lPos;
						}

						// The amount is also capped at the bytes left in the current input chunk;
						// lRemain keeps what must come from later chunks.
						if ( lRemain > state.dwLpbValidDataSize - state.indx_data )
						{
							lCount = state.dwLpbValidDataSize - state.indx_data;
						}
						else
						{
							lCount = lRemain;
						}
						lRemain -= lCount;

						while ( lCount >= 0 )
						{
							// A copy running past the ring end is split. Example: LineLength 8,
							// nCurPos 6, lCount 5 copies 2 bytes to 6–7, then 3 bytes to 0–2.
							if ( state.nCurPos + lCount > LineLength )
							{
								lStart = LineLength - state.nCurPos;
								System.Array.Copy( state.lpbUncData, 
								   (int)state.indx_data, state.lpWnd, state.nCurPos, (int)lStart );
								
								state.indx_data += lStart;

								System.Array.Copy( state.lpbUncData, 
								   (int)state.indx_data, state.lpWnd, 0, (int)( lCount - lStart ) );

								state.indx_data += lCount - lStart;
							}
							else
							{
								System.Array.Copy( state.lpbUncData, 
									(int)state.indx_data, state.lpWnd, state.nCurPos, (int)lCount );

								state.indx_data += lCount;
							}
																	
							state.nCurPos = (int)( ( state.nCurPos + lCount ) & state.dwWndMask );
							lPos += lCount;
							// nLen counts the stored bytes still to come in this block across
							// calls.
							state.nLen = (ushort)( state.nLen - lCount );

							// Once the input chunk is used up, a refill callback, if one is set,
							// loads the next chunk and the copy goes on with its remaining bytes.
							// With no callback set, the copy stops.
							if ( state.indx_data < (int)state.dwLpbValidDataSize )
							{
								lCount = 0;
							}
							else if ( state.pfnDflDataRead != null )
							{
								state.dwLpbValidDataSize = state.pfnDflDataRead( 
									ref state, 
									state.lpbUncData, 
									0, 
									state.dwChunkBufSize );

								state.indx_data = 0;

								if ( lRemain > state.dwLpbValidDataSize )
								{
									lCount = state.dwLpbValidDataSize;
									lRemain -= lCount;
								}
								else
								{
									lCount = lRemain;
									lRemain = 0;
								}
							}
							else
							{
								lCount = 0;
							}

							if ( lCount == 0 )
							{
								break;
							}
						}
						break;

					case 1:			/* Fixed Huffman codes */
					case 2:			/* Dynamic Huffman codes */
						while ( lPos < lLimit )
						{
							// At least 16 bits are kept buffered so that any code up to 16 bits
							// can be read from cur_byte, and a FillBits error returns at once.
							if ( state.bit_count < 16 )
							{
								iRet = FillBits( ref state );
								if ( iRet != 0 )
								{
									return ( iRet );
								}
							}

							dwBitData = state.cur_byte & 0xffff;
							// GetLookupCode turns the low 16 buffered bits into bIndex, which
							// indexes the 8-bit tables, and dwCode, which the longer-code search
							// uses.
							GetLookupCode( ref bIndex, ref dwCode, ref dwBitData );

							lEntry = state.indxs_len[ bIndex ];
							if ( lEntry != uint.MaxValue )
							{
								// An index past values means the tables and the stream disagree,
								// so the stream is treated as corrupt.
								if ( lEntry >= state.len_info.values.Length )
								{
									return ( iRet + 1 );
								}
								iCode = (ushort)state.len_info.values[ lEntry ];
								state.cur_byte >>= (int)state.sizes_len[ bIndex ];
								state.bit_count -= (int)state.sizes_len[ bIndex ];
							}
							else
							{
								// Slow path: i steps down from 7 while dwCode exceeds the limit
								// for length 16−i, so lengths 9 to 15 are tried in turn and 16 is
								// taken if none fit. The symbol index comes from dwCode's top bits
								// as in the table build, and that many bits are consumed.
								i = 7;
								while ( i > 0 && (int)dwCode > state.lpiMaxCode[ 16 - i ] )
								{
									i--;
								}

								lEntry = ( dwCode >> i ) - state.len_info.min_code[ 16 - i ];
								i = 16 - i;
								lEntry += state.len_info.index[ i ];
								if ( lEntry < 0 || lEntry >= state.len_info.values.Length )
								{
									return ( iRet + 1 );
								}
								state.cur_byte >>= i;
								state.bit_count -= i;
								iCode = (ushort)state.len_info.values[ lEntry ];
							}

							// Symbols below 256 are literal bytes, 256 ends the block, and 257 and
							// up are match lengths.
							if ( iCode < 256 )
							{
								/* Literal byte */
								state.lpWnd[ state.nCurPos ] = (byte)iCode;
								state.nCurPos = (int)( ( state.nCurPos + 1 ) & state.dwWndMask );
								lPos++;
								continue;
							}

							if ( iCode == 256 )
							{
								/* End of block */
								state.block_started = false;
								break;
							}

							// LengthCodes is indexed from symbol 256, so a symbol past its end is
							// rejected.
							if ( iCode - 256 >= LengthCodes.Length )
							{
								return ( iRet + 1 );
							}

							dwExtra = 0;
							if ( LengthCodes[ iCode - 256 ].extra_bits > 0 )
							{
								iRet += ReadBits( ref state, ref dwExtra, (int)LengthCodes[ iCode - 256 ].extra_bits );
							}
							// The match length is the table minimum plus the value of the extra
							// bits; for example, min_value 11 with extra value 1 gives 12.
							lLength = (int)( LengthCodes[ iCode - 256 ].min_value + dwExtra );

							// This refill comes before the distance code, and the check after it
							// also returns any error counted while reading the length's extra
							// bits.
							if ( state.bit_count < 16 )
							{
								iRet = FillBits( ref state );
							}
							if ( iRet != 0 )
							{
								return ( iRet );
							}

							dwBitData = (ushort)( state.cur_byte & 0xffff );
							GetLookupCode( ref bIndex, ref dwCode, ref dwBitData );

							// The distance code is decoded the same two ways; the bounds check
							// after both paths guards the values lookup.
							lEntry = state.indxs_dist[ bIndex ];
							if ( lEntry != uint.MaxValue )
							{
								state.cur_byte >>= (int)state.sizes_dist[ bIndex ];
								state.bit_count -= (int)state.sizes_dist[ bIndex ];
							}
							else
							{
								i = 7;
								while ( i > 0 && (int)dwCode > state.lpiMaxCode_dist[ 16 - i ] )
								{
									i--;
								}

								lEntry = ( dwCode >> i ) - state.dist_info.min_code[ 16 - i ];
								i = 16 - i;
								lEntry += state.dist_info.index[ i ];
								state.cur_byte >>= i;
								state.bit_count -= i;
							}

							if ( lEntry < 0 || lEntry >= state.dist_info.values.Length )
							{
								return ( iRet + 1 );
							}

							iCode = (ushort)state.dist_info.values[ lEntry ];
							if ( iCode >= DistanceCodes.Length )
							{
								return ( iRet + 1 );
							}

							dwExtra = 0;
							if ( DistanceCodes[ iCode ].extra_bits > 0 )
							{
								iRet += ReadBits( ref state, ref dwExtra, (int)DistanceCodes[ iCode ].extra_bits );
							}
							lDist = DistanceCodes[ iCode ].min_value + dwExtra;

							lTgt = state.nCurPos;
							// The match source lies lDist bytes behind the writer, wrapped into
							// the ring.
							lSrc = ( state.nCurPos - lDist + LineLength ) & state.dwWndMask;

							// When lDist ≥ lLength the ranges cannot overlap, so block copies are
							// used. They are split when the range nearer the ring end crosses it:
							// the target if the source is below it, otherwise the source. Example:
							// LineLength 8, lTgt 6, lLength 4 copies 2 bytes to 6–7 and 2 to 0–1.
							if ( lDist >= lLength )
							{
								if ( lSrc < lTgt )
								{
									if ( lTgt + lLength >= LineLength )
									{
										j = LineLength - lTgt;
										Array.Copy( state.lpWnd, (int)lSrc, state.lpWnd, (int)lTgt, (int)j );
										Array.Copy( state.lpWnd, (int)( lSrc + j ), 
												state.lpWnd, 0, (int)( lLength - j ) );
									}
									else 
									{
										Array.Copy( state.lpWnd, (int)lSrc, 
												state.lpWnd, (int)lTgt, (int)lLength );
									}
								}
								else
								{
									if ( lSrc + lLength >= LineLength )
									{
										j = LineLength - lSrc;
										Array.Copy( state.lpWnd, (int)lSrc, state.lpWnd, (int)lTgt, (int)j );
										Array.Copy( state.lpWnd, 0, 
												state.lpWnd, (int)( lTgt + j ), (int)( lLength - j ) );
									}
									else 
									{
										Array.Copy( state.lpWnd, (int)lSrc, 
												state.lpWnd, (int)lTgt, (int)lLength );
									}
								}
							} 
							else 
							{
								// When the match overlaps itself, the copy goes byte by byte, so
								// bytes written earlier in this match are read again and the
								// pattern repeats. For example, distance 1 with length 4 repeats
								// the last byte four times.
								for ( i = 0; i < lLength; i++ )
								{
									state.lpWnd[ lTgt++ & state.dwWndMask ] = 
										state.lpWnd[ lSrc++ & state.dwWndMask ];
								}
							}

							// Each decoded symbol advances nCurPos and lPos together, keeping the
							// count of bytes written this call in step with the ring position.
							state.nCurPos = (int)( ( state.nCurPos + lLength ) & state.dwWndMask );
							lPos += lLength;
						}
						break;

					default:
						iRet++;
						break;
					}
				}
			}
			
			// The unread count is reported whether or not any decoding ran.
			lAvailLen = ( state.nCurPos - state.dwUnreadPos + LineLength ) & state.dwWndMask;

			return ( iRet );
		}

		/// <summary>
		/// Copy decoded data from the window to the destination buffer
		/// </summary>
		/// <param name="state">Decompression state</param>
		/// <param name="lpbDest">Destination buffer</param>
		/// <param name="lOffset">Offset in the destination buffer</param>
		/// <param name="lCount">Number of bytes to copy</param>
		/// <returns>Zero on success, one if the window holds too little data</returns>
        public static int CopyFromWindow(ref Decompressor.DecompressState state,
								byte[] lpbDest, long lOffset, long lCount	)
		{
			long	i;
			int		iRet;

		   	iRet = 0;

			// If fewer than lCount unread bytes exist, the method returns 1 and changes nothing.
			if ( ( ( state.nCurPos - 
							state.dwUnreadPos + state.dwWndSize * 2L ) & 
							state.dwWndMask  ) < lCount ) 
			{
				iRet++;
				return ( iRet );
			}

			// The copy is split at the ring end when needed. Example: LineLength 8, dwUnreadPos 6,
			// lCount 4 copies bytes 6–7, then 0–1.
			if ( state.dwUnreadPos + lCount < state.dwWndSize * 2L ) 
			{
				System.Array.Copy( state.lpWnd, (int)state.dwUnreadPos, 
						lpbDest, (int)lOffset, (int)lCount );
			}
			else 
			{
				i = state.dwWndSize * 2L - state.dwUnreadPos;
				
				System.Array.Copy( state.lpWnd, (int)state.dwUnreadPos, 
						lpbDest, (int)lOffset, (int)i );

				System.Array.Copy( state.lpWnd, 0, lpbDest, (int)( lOffset + i ), (int)( lCount - i ) );
			}

			// Advancing dwUnreadPos frees these bytes for Decompress to overwrite.
			state.dwUnreadPos = ( state.dwUnreadPos + lCount ) & state.dwWndMask;

            // Inflation is finished only when the reader has caught up with the writer, no block
            // is open and the final block has been seen.
            if (state.nCurPos == state.dwUnreadPos )
            {
                if (state.block_started == false)
                {
                    if (state.last_block == true)
                    {
                        /* Terminate for end-of-file condition */
                        FinishInflate (ref state);
                    }
                }
            }

			return ( iRet );
		}

		/// <summary>
		/// Write the input as a sequence of compressed or stored blocks
		/// </summary>
		/// <param name="state">Compression state</param>
		/// <param name="iMode">Not used</param>
		/// <param name="iChecksum">Running checksum of the written data</param>
		/// <returns>Error count</returns>
        public static int EncodeBlocks(ref Decompressor.DecompressState state, int iMode, ref int iChecksum)
		{
			int		iRet, iStart, iLen, iChunk, iCount, iDataPos;
			ushort	wBlockLen;

			iRet = 0;
			// Positions are reset and the input is rewound to the buffer position before any block
			// is written.
			state.nLength = 0;
			state.nCurPos = 0;
			state.end_of_comp = false;
			state.Seek( state.GetBufferPos(), SeekMode.Begin );

			while ( !state.end_of_comp )
			{
				// A compressed pass runs Compress, then records the output start, then runs
				// Inflate. Leftover bits are flushed only after the final block, and the checksum
				// covers the bytes this pass wrote.
				if ( state.good_length > 0 )
				{
					Compress( ref state );
					iStart = state.GetOutputStart();
					Inflate( ref state );

					if ( state.end_of_comp )
					{
						iRet += FlushBits( ref state );
					}

					iLen = state.GetOutputPos() - iStart;
					iChecksum = UpdateChecksum( iChecksum, state.OutputBuffer.buffer, iStart, iLen );
				}
				else
				{
					/* Stored block */
					iChunk = state.GetOutputCapacity() - 6;

					if ( state.GetBufferPos() + iChunk >= state.GetBufferSize() )
					{
						iCount = state.GetBufferSize() - state.GetBufferPos();
					}
					else
					{
						iCount = iChunk;
					}

					iStart = state.GetOutputStart();
					state.end_of_comp = state.GetBufferPos() + iCount == state.GetBufferSize();

					// The header is the final-block bit and type 00, padded to a byte boundary
					// before LEN and its complement, matching what the stored-block case in
					// Decompress reads.
					iRet += WriteBits( ref state, state.end_of_comp ? 1 : 0, 1 );
					iRet += WriteBits( ref state, 0, 2 );
					iRet += FlushBits( ref state );

					wBlockLen = (ushort)iCount;
					state.WriteWord( wBlockLen );
					wBlockLen = (ushort)~wBlockLen;
					state.WriteWord( wBlockLen );

					// If ReserveOutput returns 0, the method returns with the errors counted so
					// far.
					if ( ( iDataPos = state.ReserveOutput( iCount ) ) == 0 )
					{
						return ( iRet );
					}

					state.ReadBytes( state.OutputBuffer.buffer, iDataPos, iCount );
					iLen = state.GetOutputPos() - iStart;
					// The checksum starts at iStart, so it covers the header and the LEN/NLEN
					// words as well as the copied data.
					iChecksum = UpdateChecksum( iChecksum, state.OutputBuffer.buffer, iStart, iLen );
				}
			}

			return ( iRet );
		}
        #endregion
	}
}
