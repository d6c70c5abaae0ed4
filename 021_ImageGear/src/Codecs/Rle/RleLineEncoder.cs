/*
 * Writes one row of byte pixels as run-length records through context.ႥႠ, with literal bytes
 * passed one at a time to context.ႰႭ. Each pass of the loop either picks a mode, emits an encoded
 * run (count, value), or emits an absolute run (0, count, then the bytes padded to even), then
 * moves start to end. The row closes with escape code 0, or 1 when line equals LastLineToProcess;
 * this layout matches what RleDecoder2 reads.
 */
namespace Codecs.Rle
{
    internal class RleLineEncoder : RleEncoderBase
    {
        public RleLineEncoder(int lastLine)
        {
            lastLineToProcess = lastLine;
        }
        public override void Encode(IO2.ChunkContext context, byte[] data, int offset, int length)
        {
        }
        public void EncodeLine(IO2.ChunkContext context, byte[] data, int offset, int length, int line)
        {
            byte[] pixels = CopyRange(data, offset, length);
            short state = RLE_ENCODE_START;
            byte[] record = new byte[2];
            int start = 0, end = 0;
            bool scanning;
            int count;
            while (start < length)
            {
                switch (state)
                {
                    case RLE_ENCODE_START:
                        // Near the row's end, or when a pair of equal bytes comes next, an encoded
                        // run is used; otherwise literal bytes are used.
                        if (start >= length - 3 || pixels[start] == pixels[start + 1] || pixels[start + 1] == pixels[start + 2])
                        {
                            state = RLE_ENCODE_CODE;
                        }
                        else
                        {
                            state = RLE_ENCODE_ABSOLUTE;
                        }
                        break;
                    case RLE_ENCODE_CODE:
                        end = start + 1;
                        // A run stops at a different byte or at 255, the most one count byte
                        // holds: 7,7,7,9 gives the record (3, 7).
                        while (end < length && pixels[end] == pixels[start] && end - start < 255)
                        {
                            end++;
                        }
                        record[1] = pixels[start];
                        record[0] = (byte)(end - start);
                        context.ႥႠ(record);
                        state = RLE_ENCODE_START;
                        break;
                    case RLE_ENCODE_ABSOLUTE:
                        end = start + 1;
                        scanning = true;
                        while (scanning)
                        {
                            // Absolute runs grow while neighbours differ and are at least 3 long,
                            // because second bytes 0, 1 and 2 after an escape are end and jump
                            // codes.
                            while ((end < length && pixels[end] != pixels[end - 1] && end - start < 255) || end - start < 3)
                            {
                                end++;
                            }
                            if (end - start <= 253)
                            {
                                // Up to 253 bytes, one more is taken only when the next two
                                // differ, which leaves an equal pair to start an encoded run.
                                if (end != length && end + 1 != length && pixels[end] != pixels[end + 1])
                                {
                                    end++;
                                }
                                else
                                {
                                    scanning = false;
                                }
                            }
                            else
                            {
                                if (end < length - 1 && pixels[end + 1] != pixels[end] && end - start == 254)
                                {
                                    end++;
                                }
                                scanning = false;
                            }
                            // A lone last byte joins the run instead of needing a record of its
                            // own.
                            if (end == length - 1 && end - start < 255)
                            {
                                end++;
                                scanning = false;
                            }
                        }
                        record[0] = RLE_ESCAPE;
                        record[1] = (byte)(end - start);
                        context.ႥႠ(record);
                        count = end - start;
                        // The count is padded to even: 5 bytes send 6, the sixth being the next
                        // pixel, or 0 past the row's end.
                        for (int i = 0; i < count + count % 2; i++)
                        {
                            context.ႰႭ(start + i < length ? pixels[start + i] : (byte)0);
                        }
                        state = RLE_ENCODE_START;
                        break;
                }
                start = end;
            }
            record[0] = RLE_ESCAPE;
            record[1] = line != LastLineToProcess ? RLE_EOL : RLE_EOF;
            context.ႥႠ(record);
        }
    }
}
