/*
 * Encodes rows in pairs. The first row of each pair gets a 13-bit value-3 marker and
 * one-dimensional runs; the second gets a value-2 marker and is coded two-dimensionally against
 * the first. Outside mode ႼႭ, each marker is zero-padded to a byte position. WriteEndOfBlock
 * restarts the pairing and counts kFactor down.
 */
using System;
using ႳႤ;
using ႳႷ;
using ႳႳႠ;

namespace Compression
{
	internal class OrderedRowCodec : FaxEncoderBase
	{
		private const int RowGroupSize = 2;
		private int                rowCount;
		private EncodingMode mode;
		private int[]              referenceLine;
		private int				   lineLength;      //line length
		private int				   kFactor;      //desired k


		public OrderedRowCodec( ႳႤ.ChunkContext stream, EncodingMode mode, bool bitsReversed, bool invertPixels, int width, int kFactor )
			:base( stream, bitsReversed, invertPixels, width )
		{
			this.kFactor				= kFactor;
			this.mode					= mode;
			this.lineLength				= width;

			referenceLine				= ႳႭႤ.PredictorOps.ႼႥ( width );
		}
		public override void Reset()//EncodeStart
		{
			ႳႭႤ.PredictorOps.ႭႨ( referenceLine, lineLength );
			ResetBitBuffer();    
		}
		public override void WriteEndOfBlock()//EncodeEOL
		{ 
			int i;
			bool writeEndMarker = false;
			// A kFactor of -1 disables the countdown; otherwise the six 13-bit codes are written
			// only on the call that brings it to zero.
			if( kFactor != -1 )
			{
				kFactor--;
				if( kFactor == 0 )
					writeEndMarker = true;
			}
			if( writeEndMarker )
			{
				for( i = 0; i < 6; i ++ )
					WriteBits( 3, 13 );
			}
			FlushBits();
			rowCount = 0;
		}
		public override void Flush( bool isLast )//EncodeEnd
		{
		}
		public override void EncodeLine( ႳႤ.ChunkContext stream, int[] line, int width, bool isLast )//EncodeLine
		{
			if( line == null )
			{
				// Width rounded up to a multiple of 32 bits, then converted to bytes: width 100
				// gives 128 bits, or 16 bytes.
				int rowBytes = ( width + 31 & -32 ) >> 3;
				byte[] blankRow = new byte[ rowBytes ];
				ႳႭႷ.ArrayHelper.ႭႣ( blankRow, ( byte )255 );
				line = ႳႭႤ.PredictorOps.ႼႥ( width );
				ႳႭႤ.PredictorOps.ႳႤ( blankRow, 0, line, width );
			}
			if( m_InvertPixels )
			{
				App.Imaging.FaxDecoder.ComputeChangeElements( line, m_invertedRaster );
				line = m_invertedRaster;
			}

			if( rowCount == 0 )
			{
				if( mode == EncodingMode.ႼႭ )
					WriteBits( 3, 13 );                                     //Write EOL code
				else
					WriteBits( 3, ( byte )( m_BitsFree + 17 ) );            //Write EOL code
				EncodeRuns( line, width, mode, false );
			}
			else
			{
				if( mode == EncodingMode.ႼႭ )
					WriteBits( 2, 13 );                                     //Write EOL code
				else
					WriteBits( 2, ( byte )( m_BitsFree + 17 ) );            //Write EOL code
				Encode2DLine( line, referenceLine, width );
			}
			System.Array.Copy( line, 0, referenceLine, 0, line[ 0 ] );
			// With RowGroupSize 2, rowCount alternates between 0 and 1, so the one-dimensional and
			// two-dimensional rows take turns.
			if( ( ++rowCount ) == RowGroupSize )
				rowCount = 0;
		}

		protected void EncodeRuns( int[] line, int width, EncodingMode codingMode, bool isLast )
		{
			const int FirstChange = 1;
			int i, position;

			for( i = FirstChange, position = 0; ; )
			{
				int run = line[ i ] - position;
				WriteRunLength( run, App.Tiff.FaxTables.G3WhiteCodes );
				if( line[ i ] == width )
					break;

				position = line[ i++ ];
				run = line[ i ] - position;
				WriteRunLength( run, App.Tiff.FaxTables.G3BlackCodes );
				if( line[ i ] == width )
					break;

				position = line[ i++ ];
			}
		}
	}
}
