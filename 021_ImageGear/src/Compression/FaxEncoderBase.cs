/*
 * Holds the bit output and line coding shared by the row encoders. Codes go through WriteBits into
 * a one-byte accumulator filled from the most significant bit; FlushByte sends each full byte to
 * the stream, and FlushBits or PadToByte emit a partly filled byte at the end. Subclasses call
 * ResetBitBuffer from Reset before writing anything. Encode2DLine and WriteRunLength take code
 * words from the fax tables as (bit count, value) pairs.
 */
using ႳႤ;
using ႳႷ;
using ႳႳႠ;

namespace Compression
{
	internal abstract class FaxEncoderBase : IRowCodec
	{
		protected bool m_BitsReversed;
		protected bool m_InvertPixels;
		protected ႳႤ.ChunkContext m_Stream;
		protected byte m_Byte;
		protected byte m_BitsFree;
		/// <summary>
		/// Allocated only when pixels are inverted; subclasses pass it to ComputeChangeElements as
		/// the output list for each row.
		/// </summary>
		protected int[] m_invertedRaster;
		public abstract void Reset(); //EncodeStart
		public abstract void Flush( bool isLast);//EncodeEnd
		public abstract void WriteEndOfBlock(); //EncodeEOL
		public abstract void EncodeLine( ႳႤ.ChunkContext stream, int[] line, int width, bool isLast );//EncodeLine


		public FaxEncoderBase( ႳႤ.ChunkContext stream, bool bitsReversed, bool invertPixels, int width )
		{
			m_Stream = stream;
			m_BitsReversed = bitsReversed;
			m_InvertPixels = invertPixels;
			m_invertedRaster = m_InvertPixels ? ႳႭႤ.PredictorOps.ႼႥ( width ) : null;
		}
		protected void ResetBitBuffer()
		{
			m_Byte = 0;
			m_BitsFree = 8;
		}       
		//Internal functions
		protected void FlushByte()
		{
			if( m_BitsReversed )
				m_Stream.ႰႭ( ႳႷ.BitReversal.XLATTable[ (int)m_Byte ] );
			else
				m_Stream.ႰႭ( m_Byte );
			m_Byte = 0;
		}
		protected void FlushBits()
		{
			if( m_BitsFree < 8 )
				FlushByte();
		}
		protected void Encode2DLine( int[] line, int[] refLine, int size )
		{
			/*---------------------------------------------------------------------------
			 *
			 *   Name:    
			 *      Encode2DLine -  CCITT two-dimensional single line encode
			 *
			 *   Inputs:
			 *      line - Change list of the line to encode
			 *      refLine - Change list of the previous line
			 *      size - The number of pixels per line.
			 *      
			 *---------------------------------------------------------------------------
			 */
			int current_pixel = 0;              // Start of the run we're encoding
			int changing_pixel = line[1];       // Next change in line
			int next_changing;                  // Change after changing_pixel
			int reference_pixel = refLine[1];   // Next change in refLine
			int next_reference = refLine[2];    // Change after reference_pixel
			int ref_scan = 1;                   // Scans refLine past current_pixel
			int ref_changes = 1;                // Change array index for refLine.
			int next = 1;                       // Change array index for line.
			int dist;                           // Distance between reference_pixel and changing_pixel

			// Each pass codes one mode: pass when next_reference lies before changing_pixel,
			// vertical when reference_pixel and changing_pixel are at most 3 apart, horizontal
			// otherwise. Every mode returns once current_pixel reaches size.
			while (true)
			{
				if (next_reference < changing_pixel) // pass code
				{
					WriteBits((byte)App.Tiff.FaxTables.PassCode[1], (byte)App.Tiff.FaxTables.PassCode[0]);
					current_pixel = next_reference;
					if (current_pixel == size)
						return;
					ref_scan = ref_changes = ref_changes + 2;
				}
				else
				{
					dist = reference_pixel - changing_pixel;
					if (dist >= -3 && dist <= 3) // vertical code
					{
						// dist runs from -3 to 3, so dist + 3 indexes rows 0 to 6; dist 2 uses row
						// 5.
						WriteBits((byte)App.Tiff.FaxTables.VerticalCodes[dist + 3, 1], (byte)App.Tiff.FaxTables.VerticalCodes[dist + 3, 0]);
						current_pixel = changing_pixel;
						if (current_pixel == size)
							return;
						changing_pixel = line[++next];
					}
					else // horizontal code
					{
						next_changing = line[next + 1];
						WriteBits((byte)App.Tiff.FaxTables.HorizCode[1], (byte)App.Tiff.FaxTables.HorizCode[0]);
						// Index 1 ends the first run, which starts at pixel 0 and is white, so odd
						// indexes end white runs and an even next means the current run is black.
						if (next % 2 == 0)
						{
							WriteRunLength(changing_pixel - current_pixel, App.Tiff.FaxTables.G3BlackCodes);
							WriteRunLength(next_changing - changing_pixel, App.Tiff.FaxTables.G3WhiteCodes);
						}
						else
						{
							WriteRunLength(changing_pixel - current_pixel, App.Tiff.FaxTables.G3WhiteCodes);
							WriteRunLength(next_changing - changing_pixel, App.Tiff.FaxTables.G3BlackCodes);
						}
						current_pixel = next_changing;
						if (current_pixel == size)
							return;
						next += 2;
						changing_pixel = line[next];
					}

					// Finds the first reference change past current_pixel, then steps one further
					// if needed so that ref_changes has the same index parity, and so the same
					// colour transition, as next.
					while (refLine[ref_scan] <= current_pixel)
						ref_scan++;
					if ((ref_scan - next) % 2 == 0)
						ref_changes = ref_scan;
					else
						ref_changes = ref_scan + 1;
				}

				reference_pixel = refLine[ref_changes];
				next_reference = refLine[ref_changes + 1];
			}
		}

		/// <summary>
		/// Row 103 repeats while run is at least 2624, row 63 + run/64 covers the multiple of 64,
		/// and the remainder selects the terminating row. For example, run 200 picks row 66 and
		/// subtracts that row's column-2 length.
		/// </summary>
		protected void WriteRunLength(int run, short[,] codes )
		{

			int table;
			while (run >= 2624)
			{
				WriteBits((byte)codes[103, 1], (byte)codes[103, 0]);
				run -= codes[103, 2];
			}
			if (run >= 64)
			{
				table = 63 + (run >> 6);
				WriteBits((byte)codes[table, 1], (byte)codes[table, 0]);
				run -= codes[table, 2];
			}
			WriteBits((byte)codes[run, 1], (byte)codes[run, 0]);
		}

		/// <summary>
		/// Codes longer than 8 bits become leading zeros plus the low 8 bits of value; WriteBits(3,
		/// 13) emits 5 zeros, then 00000011. Bits beyond m_BitsFree spill into a fresh byte after
		/// FlushByte.
		/// </summary>
		protected void WriteBits(byte value, byte bits )
		{
			byte zeros;

			if (bits > 8)
			{
				zeros = (byte)(bits - 8);
				bits = 8;
			}
			else
			{
				zeros = 0;
			}

			while (zeros > 0)
			{
				if (zeros >= m_BitsFree)
				{
					zeros -= m_BitsFree;
					FlushByte();
					m_BitsFree = 8;
				}
				else
				{
					m_BitsFree -= zeros;
					zeros = 0;
				}
			}

			if (bits >= m_BitsFree)
			{
				m_Byte |= (byte)(value >> (byte)(bits - m_BitsFree));
				bits -= m_BitsFree;
				FlushByte();
				m_BitsFree = (byte)(8 - bits);
				m_Byte |= (byte)(value << m_BitsFree);
			}
			else
			{
				m_Byte |= (byte)(value << (byte)(m_BitsFree - bits));
				m_BitsFree -= bits;
			}

		}
		protected void PadToByte()
		{
			// Runs at most once, since m_BitsFree is set to 8 after the flush.
			while( m_BitsFree < 8 )
			{
				FlushByte();
				m_BitsFree = 8;
			}
		}
	}

}
