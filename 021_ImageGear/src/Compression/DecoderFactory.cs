/*
 * Maps each requested coding style to a new row encoder bound to the given stream: uncompressed to
 * BasicRowCodec, Group 3 to AltRowCodec, Group 4 to OrderedRowCodec with its mode and kFactor, and
 * mixed mode to FaxEncoder with its mode and two options.
 */
using ႳႤ;
using ႳႷ;
using ႳႳႠ;

namespace Compression
{
	internal class DecoderFactory : IDecoderFactory
	{
		public DecoderFactory()
		{
		}
		public IRowCodec CreateUncompressedDecoder( ႳႤ.ChunkContext stream, bool bitsReversed, bool invertPixels, int width )
		{
			return new BasicRowCodec(stream, bitsReversed, invertPixels, width);
		}
		public IRowCodec CreateGroup3Decoder( ႳႤ.ChunkContext stream, bool bitsReversed, bool invertPixels, int width )
		{
			return new AltRowCodec(stream, bitsReversed, invertPixels, width);
		}
		public IRowCodec CreateGroup4Decoder( ႳႤ.ChunkContext stream, EncodingMode mode, bool bitsReversed, bool invertPixels, int width, int kFactor )
		{
			return new OrderedRowCodec(stream, mode, bitsReversed, invertPixels, width, kFactor);
		}
		public IRowCodec CreateMixedModeDecoder( ႳႤ.ChunkContext stream, bool bitsReversed, bool invertPixels, int width, EncodingMode mode, bool option1, bool option2 )
		{
			return new FaxEncoder(stream, bitsReversed, invertPixels, width, mode, option1, option2);
		}
	}
}
