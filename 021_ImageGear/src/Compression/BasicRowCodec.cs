/*
 * Codes every row two-dimensionally against the previous row, with no per-row markers, once Reset
 * has prepared the reference line and emptied the bit buffer. WriteEndOfBlock writes two 12-bit
 * codes of value 1 and emits the last partial byte.
 */
using System;
using ႳႤ;
using ႳႷ;
using ႳႳႠ;

namespace Compression
{
	internal class BasicRowCodec : FaxEncoderBase
	{
		private int[]	    referenceLine;
		private int         lineLength;
		

		public BasicRowCodec( ႳႤ.ChunkContext stream, bool bitsReversed, bool invertPixels, int width )
			:base( stream, bitsReversed, invertPixels, width )
		{
			lineLength			= width;
			this.referenceLine	= ႳႭႤ.PredictorOps.ႼႥ( width );
		}
		public override void Reset() //EncodeStart
			{
			ႳႭႤ.PredictorOps.ႭႨ( this.referenceLine, lineLength);
			ResetBitBuffer(); 
		}
		public override void WriteEndOfBlock() //EncodeEOL
			{ 
			WriteBits(1, 12);
			WriteBits(1, 12);
			FlushBits(); 
		}
		public override void Flush(  bool isLast )//EncodeEnd
			{}
		public override void EncodeLine( ႳႤ.ChunkContext stream, int[] line, int width, bool isLast)
			{ 
			if( m_InvertPixels )
			{
				App.Imaging.FaxDecoder.ComputeChangeElements( line, m_invertedRaster);
				line = m_invertedRaster;
			}
			Encode2DLine( line, this.referenceLine, width );
			// Only the first line[0] entries are copied, so line[0] acts as the change list's
			// length.
			System.Array.Copy( line, 0, this.referenceLine, 0, line[0] );
		}
	}
}
