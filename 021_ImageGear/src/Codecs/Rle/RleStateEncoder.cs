/*
 * Writes one row as run-length records like RleLineEncoder, but treats each input byte as a 4-bit
 * value and packs two per output byte, the first in the high nibble. Counts in records are pixels,
 * not bytes. An encoded run repeats an alternating pair of pixels, so runs are found by comparing
 * each pixel with the one two back. Absolute runs are packed in place in the copy made by
 * CopyRange before being sent.
 */
namespace Codecs.Rle
{
    internal class RleStateEncoder : RleEncoderBase
    {
        public RleStateEncoder(int lastLine)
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
            int packed, byteCount;
            while (start < length)
            {
                switch (state)
                {
                    case RLE_ENCODE_START:
                        // An encoded run is chosen near the row's end or when pixels two apart
                        // match.
                        if (start >= length - 3 || pixels[start] == pixels[start + 2] || pixels[start + 1] == pixels[start + 3])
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
                        // Each pixel is checked against start or start + 1 by its parity:
                        // 3,5,3,5,3 gives the record (5, 0x35).
                        while (end < length && pixels[end] == pixels[start + (end - start) % 2] && end - start < 255)
                        {
                            end++;
                        }
                        // A one-pixel run has only a high nibble.
                        if (end <= start + 1)
                        {
                            record[1] = (byte)(pixels[start] << 4);
                        }
                        else
                        {
                            record[1] = (byte)(pixels[start] << 4 | pixels[start + 1]);
                        }
                        record[0] = (byte)(end - start);
                        context.ႥႠ(record);
                        state = RLE_ENCODE_START;
                        break;
                    case RLE_ENCODE_ABSOLUTE:
                        end = start + 2;
                        scanning = true;
                        while (scanning)
                        {
                            // Absolute runs start at two pixels and grow while each pixel differs
                            // from the one two back, with the same minimum of 3.
                            while ((end < length && pixels[end] != pixels[end - 2] && end - start < 255) || end - start < 3)
                            {
                                end++;
                            }
                            if (end - start <= 252)
                            {
                                // Up to 252 pixels, one more is taken only when the next pixel and
                                // the one two on differ.
                                if (end != length && length > end + 2 && pixels[end] != pixels[end + 2])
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
                            // Two trailing pixels join the run rather than start a new record.
                            if (end == length - 2 && end - start < 254)
                            {
                                end += 2;
                                scanning = false;
                            }
                        }
                        record[0] = RLE_ESCAPE;
                        record[1] = (byte)(end - start);
                        context.ႥႠ(record);
                        packed = start;
                        // Pairs of pixels are merged into one byte at packed; packed never passes
                        // i, so each pixel is read before its slot is overwritten.
                        for (int i = start; i < end; i++)
                        {
                            if ((i - start) % 2 > 0)
                            {
                                pixels[packed++] |= pixels[i];
                            }
                            else
                            {
                                pixels[packed] = (byte)(pixels[i] << 4);
                            }
                        }
                        // Bytes are counted rounded up and sent padded to even: 5 pixels make 3
                        // bytes, and 4 are sent.
                        byteCount = (end - start + 1) / 2;
                        for (int i = 0; i < byteCount + byteCount % 2; i++)
                        {
                            context.ႰႭ(pixels[start + i]);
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
