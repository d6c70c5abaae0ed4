/*
 * Decodes one row of run-length coded 4-bit pixels into buffer per Decode call, two pixels per
 * byte with even columns in the high nibble. RLEi holds the last two-byte record and a state that
 * carries across calls. State 3 means keep reading records, 0 means a row just ended, 1 means
 * output is finished, and 2 means a vertical jump is pending. Calls must come row by row in order,
 * because pending jumps and the end of output are resolved by later calls.
 */
using ImageGear.Core;

namespace Codecs.Rle
{
    internal class RleDecoder : RleDecoderBase
    {
        /// <summary>
        /// Starting in state 3 makes the first call read records at once.
        /// </summary>
        public RleDecoder()
        {
            RLEi.Record = new byte[2];
            RLEi.State = 3;
        }

        public override void Decode(IO2.ChunkContext context, byte[] buffer, int offset, int width)
        {
            int column = 0;
            int position = offset;

            switch (RLEi.State)
            {
                // After the end marker, every later row gets a zero byte count of (width + 1) / 2
                // and no input is read.
                case 1:
                    Utilities.ArrayHelper.ႭႳ(buffer, position, (width + 1) / 2, (byte)0);
                    return;

                case 2:
                    // Record[1] counts down the rows left in a jump. With a jump of 3, two calls
                    // give blank rows, and the third starts at column Record[0].
                    RLEi.Record[1] = (byte)(RLEi.Record[1] - 1);
                    if (RLEi.Record[1] != 0)
                    {
                        Utilities.ArrayHelper.ႭႳ(buffer, position, (width + 1) / 2, (byte)0);
                        return;
                    }
                    column = RLEi.Record[0];
                    if (column > width)
                    {
                        ImGearException.ThrowError(ImGearErrorCodes.OBSOLETE_ErrorCorrupt, TiffJpegCodec.TextResolver2.GetString(919233857));
                        return;
                    }
                    Utilities.ArrayHelper.ႭႳ(buffer, position, (column + 1) / 2, (byte)0);
                    // Position moves by column / 2 only, so an odd skip leaves the last half-byte
                    // open for the next record.
                    position += column / 2;
                    RLEi.State = 3;
                    break;

                default:
                    // State 0 (row ended) and any other value restart record reading at column 0.
                    RLEi.State = 3;
                    column = 0;
                    break;
            }

            while (RLEi.State == 3)
            {
                RLEi.Record = context.ႰႠ(2);

                if (RLEi.Record[0] != 0)
                {
                    if (column + RLEi.Record[0] > width)
                    {
                        return;
                    }
                    // At an odd column the pair's nibbles are swapped, so the low nibble finishes
                    // the open byte and later bytes continue the alternation. Record [5, 0xAB] at
                    // column 3 writes A there, then passes 0xBA with (4 + 1) / 2 = 2 bytes for
                    // columns 4 to 7, and ends at column 8.
                    if (column % 2 != 0)
                    {
                        RLEi.Record[1] = (byte)((RLEi.Record[1] << 4) | (RLEi.Record[1] >> 4));
                        buffer[position] &= 240;
                        buffer[position++] |= (byte)(RLEi.Record[1] & 15);
                        RLEi.Record[0] = (byte)(RLEi.Record[0] - 1);
                        column++;
                    }
                    Utilities.ArrayHelper.ႭႳ(buffer, position, (RLEi.Record[0] + 1) / 2, RLEi.Record[1]);
                    position += RLEi.Record[0] / 2;
                    column += RLEi.Record[0];
                    continue;
                }

                // A zero count marks an escape, and its second byte picks the action.
                switch (RLEi.Record[1])
                {
                    // Marker 0 pads the rest of the row and ends it. The next call resets to state
                    // 3.
                    case 0:
                        if (column % 2 > 0)
                        {
                            buffer[position++] &= 240;
                            column++;
                        }
                        Utilities.ArrayHelper.ႭႳ(buffer, position, (width - column + 1) / 2, (byte)0);
                        RLEi.State = 0;
                        break;

                    case 1:
                        if (column % 2 > 0)
                        {
                            buffer[position++] &= 240;
                            column++;
                        }
                        Utilities.ArrayHelper.ႭႳ(buffer, position, (width - column + 1) / 2, (byte)0);
                        RLEi.State = 1;
                        break;

                    case 2:
                        // The second record holds the column skip in byte 0 and the row skip in
                        // byte 1.
                        RLEi.Record = context.ႰႠ(2);
                        // A row skip pads this row and defers the column skip to the call where
                        // the countdown reaches zero.
                        if (RLEi.Record[1] != 0)
                        {
                            if (column % 2 > 0)
                            {
                                buffer[position++] &= 240;
                                column++;
                            }
                            Utilities.ArrayHelper.ႭႳ(buffer, position, (width - column + 1) / 2, (byte)0);
                            RLEi.State = 2;
                        }
                        else if (column + RLEi.Record[0] > width)
                        {
                            ImGearException.ThrowError(ImGearErrorCodes.OBSOLETE_ErrorCorrupt, App.Strings.StringDecoder.Decode(919233866));
                            RLEi.State = 2;
                        }
                        else
                        {
                            // At an odd column the open byte's low nibble is cleared first, and
                            // that nibble counts as one of the skipped columns.
                            if (column % 2 > 0 && RLEi.Record[0] > 0)
                            {
                                buffer[position++] &= 240;
                                column++;
                                RLEi.Record[0] = (byte)(RLEi.Record[0] - 1);
                            }
                            Utilities.ArrayHelper.ႭႳ(buffer, position, RLEi.Record[0] / 2, (byte)0);
                            column += RLEi.Record[0];
                            position += RLEi.Record[0] / 2;
                        }
                        break;

                    default:
                        if (column + RLEi.Record[1] > width)
                        {
                            ImGearException.ThrowError(ImGearErrorCodes.OBSOLETE_ErrorCorrupt, TiffJpegCodec.StringCache.GetString(919233856));
                            RLEi.State = 2;
                            break;
                        }
                        // Literal pixels take (n + 1) / 2 bytes, and the read is rounded up to an
                        // even length. For n = 5, 3 bytes hold pixels and 4 are read.
                        int byteCount = (RLEi.Record[1] + 1) / 2;
                        byte[] data = context.ႰႠ(byteCount + byteCount % 2);
                        // At an odd column each source byte is split across two output bytes. Its
                        // high nibble closes the current byte, and its low nibble opens the next.
                        if (column % 2 > 0)
                        {
                            buffer[position] &= 240;
                            for (int i = 0; i < byteCount; i++)
                            {
                                buffer[position++] |= (byte)(data[i] >> 4);
                                buffer[position] = (byte)(data[i] << 4);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < byteCount; i++)
                            {
                                buffer[position + i] = data[i];
                            }
                            // Position moves by n / 2, so an odd count leaves its last byte half
                            // filled for the next record.
                            position += RLEi.Record[1] / 2;
                        }
                        column += RLEi.Record[1];
                        break;
                }
            }
        }
    }

}
