/*
 * Holds a partial Decompressor class's numeric limits as short constants, which the compiler
 * inlines at each point of use.
 */
namespace Compression
{
    internal partial class Decompressor
    {
        /// <summary>
        /// 3 and MaxMatchLength's 258 equal DEFLATE's shortest and longest match lengths.
        /// </summary>
        private const short MinMatchLength = 3;
        private const short FiveBitLimit = 5;
        private const short ExtraLengthBase = 10;
        private const short LargeBufferSize = 4096;
        private const short HashShift = 3;
        private const short MaxMatchLength = 258;
        private const short LiteralCodeCount2 = 3;
        private const short SixteenBitLimit = 16;
        /// <summary>
        /// 286, 30 and 288 equal DEFLATE's literal/length code count, distance code count and
        /// fixed-table symbol count.
        /// </summary>
        private const short LiteralCodeCount = 286;
        private const short DistanceCodeCount = 30;
        private const short SymbolCodeCount = 288;
        private const short ExtraSlotCount = 32;
    }
}
