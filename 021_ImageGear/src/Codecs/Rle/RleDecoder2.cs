/*
 * Decodes run-length records into rows of bytes, keeping the current record and a state byte in
 * RLEi across calls so a run, jump or end marker carries into later rows. Each call fills length
 * bytes of data from offset. It first finishes what the last call left pending, then takes
 * two-byte records from context.ႰႠ while State stays RLE_RUN. A nonzero first byte repeats the
 * second byte that many times; a zero first byte is an escape.
 */
using ImageGear.Core;
namespace Codecs.Rle
{
    internal class RleDecoder2 : RleDecoderBase
    {
        /// <summary>
        /// Record starts as two zero bytes and State as 3, the RLE_RUN value, so the first call
        /// takes the RLE_RUN case with a zero count, writes nothing and goes on to read records.
        /// </summary>
        public RleDecoder2()
        {
            RLEi.Record = new byte[2];
            RLEi.State = 3;
        }
        public override void Decode(IO2.ChunkContext context, byte[] data, int offset, int length)
        {
            int written = 0;
            int position = offset;
            switch (RLEi.State)
            {
                case RLE_EOF:
                    written = length;
                    WriteRepeated(data, ref position, 0, written);
                    break;
                case RLE_JMP:
                    // Record still holds the jump's column and row counts, and each call uses up
                    // one row. For a jump of 5 columns and 2 rows, the first later call sees 1 and
                    // zero-fills the row; the next sees 0, writes 5 zeros and resumes at RLE_RUN.
                    RLEi.Record[1]--;
                    if (RLEi.Record[1] != 0)
                    {
                        written = length;
                        if (written > length)
                        {
                            ImGearException.ThrowError(ImGearErrorCodes.INVALID_FILE_FORMAT, TiffJpegCodec.StringCache.GetString(919233856));
                        }
                        else
                        {
                            WriteRepeated(data, ref position, 0, written);
                        }
                    }
                    else
                    {
                        written = RLEi.Record[0];
                        if (written > length)
                        {
                            ImGearException.ThrowError(ImGearErrorCodes.INVALID_FILE_FORMAT, TiffJpegCodec.StringCache.GetString(919233856));
                        }
                        else
                        {
                            WriteRepeated(data, ref position, 0, written);
                            RLEi.State = RLE_RUN;
                        }
                    }
                    break;
                case RLE_RUN:
                    // A run still pending from the last call is continued: a count of 10 in a
                    // 4-byte row writes 4 copies and leaves 6 in Record[0].
                    if (RLEi.Record[0] > 0)
                    {
                        if (RLEi.Record[0] > length)
                        {
                            WriteRepeated(data, ref position, RLEi.Record[1], length);
                            written = length;
                            RLEi.Record[0] = (byte)(RLEi.Record[0] - length);
                        }
                        else
                        {
                            WriteRepeated(data, ref position, RLEi.Record[1], RLEi.Record[0]);
                            written = RLEi.Record[0];
                        }
                    }
                    break;
                // Reached after an end-of-line escape (State 0), so the new row starts reading
                // records with nothing written.
                default:
                    RLEi.State = RLE_RUN;
                    written = 0;
                    break;
            }
            while (RLEi.State == RLE_RUN)
            {
                RLEi.Record = context.ႰႠ(2);
                if (RLEi.Record[0] != RLE_ESCAPE)
                {
                    // A run longer than the room left is cut to fit: with 6 of 8 bytes written, a
                    // record (5, 0x33) writes 2 copies.
                    if (written + RLEi.Record[0] > length)
                    {
                        WriteRepeated(data, ref position, RLEi.Record[1], length - written);
                        written = length;
                    }
                    else
                    {
                        WriteRepeated(data, ref position, RLEi.Record[1], RLEi.Record[0]);
                        written += RLEi.Record[0];
                    }
                    continue;
                }
                // After the zero escape byte, the second byte picks the action: 0, 1 and 2 are
                // codes, and any larger value is the length of an absolute run.
                switch (RLEi.Record[1])
                {
                    case RLE_EOL:
                        WriteRepeated(data, ref position, 0, length - written);
                        RLEi.State = RLE_EOL;
                        break;
                    case RLE_EOF:
                        WriteRepeated(data, ref position, 0, length - written);
                        RLEi.State = RLE_EOF;
                        break;
                    case RLE_JMP:
                        // A jump takes a further record, whose first byte counts zero bytes to
                        // write in a row and whose second counts rows; a nonzero row count ends
                        // this row and defers the rest to later calls.
                        RLEi.Record = context.ႰႠ(2);
                        if (RLEi.Record[1] != 0)
                        {
                            WriteRepeated(data, ref position, 0, length - written);
                            RLEi.State = RLE_JMP;
                        }
                        else if (written + RLEi.Record[0] > length)
                        {
                            ImGearException.ThrowError(ImGearErrorCodes.INVALID_FILE_FORMAT, App.Strings.StringDecoderOne.DecodeString(919233863));
                            RLEi.State = RLE_JMP;
                        }
                        else
                        {
                            WriteRepeated(data, ref position, 0, RLEi.Record[0]);
                            written += RLEi.Record[0];
                        }
                        break;
                    default:
                        if (written + RLEi.Record[1] > length)
                        {
                            ImGearException.ThrowError(ImGearErrorCodes.INVALID_FILE_FORMAT, TiffJpegCodec.StringCache.GetString(919233856));
                            RLEi.State = RLE_JMP;
                        }
                        else
                        {
                            // Absolute bytes are fetched padded to an even count, so 5 literal
                            // bytes take 6 and only the first 5 are copied.
                            byte[] absolute = context.ႰႠ(RLEi.Record[1] + RLEi.Record[1] % 2);
                            for (int i = 0; i < RLEi.Record[1]; i++)
                            {
                                data[position++] = absolute[i];
                            }
                            written += RLEi.Record[1];
                        }
                        break;
                }
            }
        }
    }
}
