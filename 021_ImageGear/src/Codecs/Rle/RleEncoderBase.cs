/*
 * Holds what the line encoders share: record codes, encoder state values and the last line number,
 * which decides whether a row ends with the end-of-line or end-of-data escape. The three-argument
 * constructor also allocates outputRaster of the given size.
 */
namespace Codecs.Rle
{
    internal class RleEncoderBase : ႳႤႼ.ContextOptions
    {
        protected const byte RLE_ESCAPE = 0;
        protected const byte RLE_EOL = 0;
        protected const byte RLE_EOF = 1;
        protected const short RLE_ENCODE_START = 0;
        protected const short RLE_ENCODE_CODE = 1;
        protected const short RLE_ENCODE_ABSOLUTE = 2;
        public int outputRasterSize;
        public byte[] outputRaster;
        protected int lastLineToProcess;
        public RleEncoderBase()
        {
        }
        public RleEncoderBase(bool useLastLine, int lastLine, int rasterSize)
        {
            // With useLastLine false the last line is 0.
            lastLineToProcess = useLastLine ? lastLine : 0;
            outputRasterSize = rasterSize;
            outputRaster = new byte[rasterSize];
        }
        public int LastLineToProcess
        {
            get
            {
                return lastLineToProcess;
            }
        }
        /// <summary>
        /// Returns a fresh copy so encoders can overwrite it, as the packing in RleStateEncoder
        /// does, without changing the caller's data.
        /// </summary>
        protected byte[] CopyRange(byte[] source, int offset, int count)
        {
            byte[] result = new byte[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = source[offset + i];
            }
            return result;
        }
        public override void Encode(IO2.ChunkContext context, byte[] data, int offset, int length)
        {
        }
    }
}
