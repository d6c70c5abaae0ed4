/*
 * Encodes change-list rows into a bit stream: the first row after Reset is coded one-dimensionally
 * between two 13-bit marker codes, and every later row is coded two-dimensionally against the row
 * before it. Reset must run first, because it prepares the reference line and the bit buffer and
 * arms that first-row path.
 */
using System;
using ႳႤ;
using ႳႷ;
using ႳႳႠ;

namespace Compression
{
	internal class AltRowCodec : FaxEncoderBase
	{
		private int[]         referenceLine;
		private int	          lineLength;
		/// <summary>
		/// Starts false, so rows encoded without a prior Reset all take the two-dimensional path.
		/// </summary>
		private bool          firstLine = false;

		public AltRowCodec( ႳႤ.ChunkContext stream, bool bitsReversed, bool invertPixels, int width )
			:base( stream, bitsReversed, invertPixels, width )
		{
			lineLength			= width ;
			this.referenceLine	= ႳႭႤ.PredictorOps.ႼႥ( width );
		}
		public override void Reset() //EncodeStart
			{
			ႳႭႤ.PredictorOps.ႭႨ( this.referenceLine, lineLength);
			ResetBitBuffer(); 
			firstLine = true;
		}
		public override void WriteEndOfBlock( )//EncodeEOL
		{
			int i;
			// Six 13-bit codes of value 3 (eleven zeros, then 1, 1), followed by the partly filled
			// byte.
			for (i = 0; i < 6; i++)
				WriteBits(3, 13);
			FlushBits();
		}
		public override void Flush( bool isLast )//EncodeEnd
		{
		}
		public override void EncodeLine( ႳႤ.ChunkContext stream, int[] line, int width, bool isLast )//EncodeLine
		{
			if( m_InvertPixels )
			{
				App.Imaging.FaxDecoder.ComputeChangeElements( line, m_invertedRaster);
				line = m_invertedRaster;
			}
			if( firstLine )
			{
				WriteBits( 3, 13 );
				Encode1DLine( line, width, false );
				WriteBits( 2, 13 );      //i.e. eol
				firstLine=false;
			}
			else
				Encode2DLine( line, this.referenceLine, width );

			System.Array.Copy( line, 0, this.referenceLine, 0, line[0] );
		}
		/// <summary>
		/// Alternates white and black runs from pixel 0 until a change equals width; changes 3, 7,
		/// 10 with width 10 give white 3, black 4, white 3.
		/// </summary>
		private void Encode1DLine(int[] line, int width, bool isLast)
		{
			int  a0 = 0;
			int  index = 1;
			int  count;

			while (true)	//while line not finished
			{
				count = line[ index ] - a0;
				WriteRunLength(count, App.Tiff.FaxTables.G3WhiteCodes);
				if (line[ index ] == width)
					return;

				a0 = line[ index++ ];
				count = line[ index ] - a0;
				WriteRunLength(count, App.Tiff.FaxTables.G3BlackCodes);
				if (line[ index ] == width)
					return;

				a0 = line[ index++ ];
			}
		}
	}
}
