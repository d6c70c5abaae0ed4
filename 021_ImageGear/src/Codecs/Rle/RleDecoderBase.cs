/*
 * Holds the record codes and the RleState that carries the last record and state between Decode
 * calls. RLE_ESCAPE and RLE_EOL share 0, as first and second byte, and RLE_RUN is only a state.
 */
namespace Codecs.Rle
{
    internal class RleDecoderBase : Metadata.DecodeOptions
    {
        protected const byte RLE_ESCAPE = 0;
        protected const byte RLE_EOL = 0;
        protected const byte RLE_EOF = 1;
        protected const byte RLE_JMP = 2;
        protected const byte RLE_RUN = 3;
        protected RleDecoderBase.RleState RLEi;
        public RleDecoderBase()
        {
        }
        public override void Decode(IO2.ChunkContext context, byte[] data, int offset, int length)
        {
        }
        /// <summary>
        /// Advances the caller's position by count, so a count of zero or less writes nothing.
        /// </summary>
        protected void WriteRepeated(byte[] data, ref int position, byte value, int count)
        {
            for (int i = 0; i < count; i++)
            {
                data[position++] = value;
            }
        }
        protected struct RleState
        {
            public byte[] Record;
            public byte State;
        }
    }
}
