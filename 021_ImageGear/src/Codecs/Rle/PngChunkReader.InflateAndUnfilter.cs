/*
 * Inflates the zlib stream that carries PNG image data and turns each decoded scanline into the
 * pixel layout the reader uses. InflateData is the entry point. When the shared DecompressState is
 * not in uncompress mode, it first calls ReadZlibHeader, which validates the two-byte zlib header
 * and initializes the decompressor with ReadCompressedData as its read callback. It then drains
 * decoded bytes from the window until the requested length is filled. TransformScanline takes one
 * decoded row whose first byte is the PNG filter type, undoes the filter in place against the
 * previous row, and then converts samples by color type and bit depth. All status results are
 * error counts, where zero means success.
 */
using Compression;
using IO2;
using Formats2;
using System;

namespace Codecs.Rle
{
    internal partial class PngChunkReader : FormatHandlerBase
    {
        /// <summary>
        /// Read callback for the decompressor; state.lpCBreadData holds the adapter set up by
        /// ReadZlibHeader, and the return value is the number of bytes the adapter delivered.
        /// </summary>
        private static int ReadCompressedData(ref Decompressor.DecompressState state, byte[] buffer, int offset, long count)
        {
            InflateInputAdapter input = (InflateInputAdapter)state.lpCBreadData;
            int bytesRead = (int)input.Read(buffer, offset, count);
            // Storing the adapter back matters if it is a value type: the cast then yields a copy,
            // and without the write-back its read position would not advance between calls.
            state.lpCBreadData = input;
            return bytesRead;
        }

        /// <summary>
        /// Reads the zlib CMF and FLG bytes, validates them per RFC 1950, and on success resets the
        /// state and starts inflating; returns 1 on the first failure found, otherwise the count
        /// from InitializeInflate.
        /// </summary>
        private static int ReadZlibHeader(ChunkContext context, ref Decompressor.DecompressState state)
        {
            byte method = 0, flags = 0;
            Decompressor.WindowSize windowSize = Decompressor.WindowSize.DFL_WND_0K;
            int errors = 0;
            byte value = 0;
            InflateInputAdapter input = default(InflateInputAdapter);
            // The adapter reads from the chunk context and is later copied into the state, so any
            // header bytes consumed here are not handed to the inflater.
            input.Open(context, 32768L);
            if (!input.ReadByte(ref value))
            {
                errors++;
                return errors;
            }
            method = value;
            if (!input.ReadByte(ref value))
            {
                errors++;
                return errors;
            }
            flags = value;
            // Bit 5 of FLG is FDICT; a preset dictionary is rejected, and the remaining header
            // checks are then skipped.
            if ((flags & 32) != 0)
                errors++;
            if (errors == 0)
            {
                // The 16-bit header value must be a multiple of 31; for example 0x78 and 0x9C give
                // 30876, which is 31 × 996.
                if (((method * 256 + flags) % 31) != 0)
                {
                    errors++;
                }
                else
                {
                    // The low nibble of CMF is the compression method, and only 8 (deflate) is
                    // accepted.
                    if ((method & 15) != 8)
                        errors++;
                    // The high nibble of CMF is log2 of the window size minus 8, so 0x78 gives 7 +
                    // 8 = 15, a 32 KB window.
                    windowSize = (Decompressor.WindowSize)((method >> 4) + 8);
                }
            }
            if (errors != 0)
                return errors;

            // Reset runs before the fields are set so that values left from a previous stream do
            // not carry into the new inflate session.
            state.Reset();
            state.dwChunkBufSize = 32768L;
            state.pfnDflDataRead = new Decompressor.DataReadCallback(ReadCompressedData);
            state.lpCBreadData = new InflateInputAdapter(ref input);
            errors += Decompressor.InitializeInflate(ref state, context, Decompressor.DeflateMode.DFL_MODE_UNCOMPRESS, 0, windowSize, 16384, 0);
            // Clears the end-of-data flag so the next Decompress call reads fresh input.
            state.bIsEOD = false;
            return errors;
        }

        /// <summary>
        /// Fills buffer with exactly length decoded bytes, starting a new zlib stream first when
        /// the state is not in uncompress mode; returns the error count, and on failure the buffer
        /// may be partly written.
        /// </summary>
        internal static int InflateData(ChunkContext context, ref Decompressor.DecompressState state, ref byte[] buffer, int length)
        {
            long produced = 0;
            int written = 0, errors = 0;
            // Any mode other than uncompress is taken to mean that no inflate session is active,
            // so the header must be parsed before decoding.
            if (state.nMode != Decompressor.DeflateMode.DFL_MODE_UNCOMPRESS)
            {
                errors += ReadZlibHeader(context, ref state);
                if (errors != 0)
                    return errors;
            }
            errors += Decompressor.Decompress(ref state, (long)length, ref produced);
            if (errors != 0)
                return errors;
            // Fast path: a single Decompress call produced enough bytes, so exactly length bytes
            // are copied from the window.
            if (produced >= length)
            {
                errors += Decompressor.CopyFromWindow(ref state, buffer, 0L, (long)length);
                return errors;
            }

            written = 0;
            // Copies each partial batch and decompresses again until the bytes written so far plus
            // the latest batch cover length; for example, with length 100, batches of 60 and 50
            // give copies of 60 and then 40.
            while (written + produced < length)
            {
                errors += Decompressor.CopyFromWindow(ref state, buffer, (long)written, produced);
                written += (int)produced;
                if (state.nMode != Decompressor.DeflateMode.DFL_MODE_UNCOMPRESS)
                {
                    errors += ReadZlibHeader(context, ref state);
                    if (errors != 0)
                        return errors;
                }
                errors += Decompressor.Decompress(ref state, (long)length, ref produced);
                // A call that yields nothing counts as an error so the loop cannot spin forever on
                // truncated data.
                if (produced == 0)
                    errors++;
                if (errors != 0)
                    return errors;
            }
            // Copies only the shortfall from the last batch, which here may hold more bytes than
            // are still needed.
            errors += Decompressor.CopyFromWindow(ref state, buffer, (long)written, (long)(length - written));
            return errors;
        }

        private static void ReleaseStub(object value)
        {
        }

        /// <summary>
        /// Undoes the PNG filter on row in place; priorRow must be the previous reconstructed row
        /// in the same layout, with its filter byte at index 0. It then writes converted samples to
        /// output without the filter byte, or splits them into output and alpha when keepAlpha is
        /// set.
        /// </summary>
        private void TransformScanline(
            byte[] row, byte[] priorRow, byte[] output,
            byte[] alpha, int length, byte bytesPerPixel, ref PngChunkInfo chunkInfo,
            ref PngHeader header, bool keepAlpha)
        {
            int index;
            byte bitDepth;
            // Filter type 0 (None) and any unknown type leave the row unchanged.
            switch (row[0])
            {
                case 1:
                    UnfilterSub(row, length, bytesPerPixel);
                    break;
                case 2:
                    UnfilterUp(row, priorRow, length);
                    break;
                case 3:
                    UnfilterAverage(row, priorRow, length, (int)bytesPerPixel);
                    break;
                case 4:
                    UnfilterPaeth(row, priorRow, length, bytesPerPixel);
                    break;
            }

            switch (header.color_type)
            {
                case PngColorType.PNG_CT_GRAY:
                    bitDepth = header.bit_depth;
                    if (bitDepth == 2)
                    {
                        UnpackTwoBitSamples(row, output, length);
                    }
                    else if (bitDepth == 16)
                    {
                        CopyGrayAlphaPairs(row, output, length);
                    }
                    else
                    {
                        // Gray at depths other than 2 and 16 is copied byte for byte, dropping the
                        // filter byte; samples that pack several to a byte stay packed.
                        for (index = 1; index < length; index++)
                            output[index - 1] = row[index];
                    }
                    break;
                // Color rows whose depth is neither 8 nor 16 write nothing to output.
                case PngColorType.PNG_CT_COLOR:
                    bitDepth = header.bit_depth;
                    if (bitDepth == 8)
                        ConvertRgbaToRgb(row, output, length, (byte)0);
                    else if (bitDepth == 16)
                        CopyInterlacedRow(row, output, length, 0);
                    break;
                case PngColorType.PNG_CT_PALETTE:
                    bitDepth = header.bit_depth;
                    if (bitDepth == 2)
                        UnpackTwoBitSamples(row, output, length);
                    else
                        Array.Copy(row, 1, output, 0, length - 1);
                    break;
                case PngColorType.PNG_CT_GRAY_ALPHA:
                    bitDepth = header.bit_depth;
                    if (bitDepth == 8)
                    {
                        // With keepAlpha set, gray and alpha go to separate buffers; otherwise
                        // alpha is blended away against the background in chunkInfo.
                        if (keepAlpha)
                            SplitGrayAlphaPlanes(row, output, alpha, length);
                        else
                            BlendGrayWithBackground(row, output, length, ref chunkInfo.PNG_bkgd);
                    }
                    else if (bitDepth == 16)
                    {
                        if (keepAlpha)
                            SplitRgbaPairs(row, output, alpha, length);
                        else
                            BlendGrayAlphaWithBackground(row, output, length, ref chunkInfo.PNG_bkgd);
                    }
                    break;
                case PngColorType.PNG_CT_COLOR_ALPHA:
                    bitDepth = header.bit_depth;
                    if (bitDepth == 8)
                    {
                        if (keepAlpha)
                            SplitAlphaFromRgba(row, output, alpha, length);
                        else
                            CompositeOverBackground(row, output, length, ref chunkInfo.PNG_bkgd);
                    }
                    else if (bitDepth == 16)
                    {
                        if (keepAlpha)
                            CopyPassPixels(row, output, alpha, length);
                        else
                            CompositeOnBackground(row, output, length, ref chunkInfo.PNG_bkgd);
                    }
                    break;
            }
        }

        /// <summary>
        /// Sub filter: each byte adds the reconstructed byte one pixel to its left; the first
        /// bytesPerPixel data bytes have no left neighbor and stay as they are.
        /// </summary>
        private void UnfilterSub(byte[] row, int length, byte bytesPerPixel)
        {
            for (int index = 1 + bytesPerPixel; index < length; index++)
            {
                // The loop runs left to right so that row[index - bytesPerPixel] is already
                // reconstructed; the byte cast keeps the sum modulo 256, so 200 + 100 gives 44.
                row[index] = (byte)((row[index] + row[index - bytesPerPixel]) % 256);
            }
        }

        private void UnfilterUp(byte[] row, byte[] priorRow, int length)
        {
            for (int index = 1; index < length; index++)
            {
                row[index] = (byte)((row[index] + priorRow[index]) % 256);
            }
        }

        /// <summary>
        /// Average filter: adds floor((left + above) / 2), with left taken as 0 for the first
        /// pixel; for example, raw 10 with above 7 gives 10 + 3 = 13.
        /// </summary>
        private void UnfilterAverage(byte[] row, byte[] priorRow, int length, int bytesPerPixel)
        {
            for (int index = 1; index < length; index++)
            {
                // For index greater than bytesPerPixel, index - bytesPerPixel is at least 1 and so
                // lies in the data, never on the filter byte.
                if (index > bytesPerPixel)
                    row[index] = (byte)((row[index] + (priorRow[index] + row[index - bytesPerPixel]) / 2) % 256);
                else
                    row[index] = (byte)((row[index] + priorRow[index] / 2) % 256);
            }
        }

        /// <summary>
        /// Estimates left + above - upperLeft and returns whichever neighbor is closest to it, with
        /// ties going to left, then above, then upperLeft.
        /// </summary>
        private byte PaethPredictor(byte left, byte above, byte upperLeft)
        {
            int distanceLeft, distanceAbove, distanceUpperLeft;
            int estimate = left + above - upperLeft;
            distanceLeft = Math.Abs(estimate - left);
            distanceAbove = Math.Abs(estimate - above);
            distanceUpperLeft = Math.Abs(estimate - upperLeft);
            // For example, left 10, above 20 and upperLeft 15 give an estimate of 15 and distances
            // 5, 5 and 0, so upperLeft is returned.
            if (distanceLeft > distanceAbove || distanceLeft > distanceUpperLeft)
            {
                if (distanceAbove > distanceUpperLeft)
                    return upperLeft;
                return above;
            }
            return left;
        }

        private void UnfilterPaeth(byte[] row, byte[] priorRow, int length, byte bytesPerPixel)
        {
            byte current, above, left, upperLeft;
            byte predicted;
            for (int index = 1; index < length; index++)
            {
                current = row[index];
                above = priorRow[index];
                // Bytes in the first pixel have no left column, so both left and upperLeft are
                // treated as zero, as the PNG standard requires.
                if (index <= bytesPerPixel)
                {
                    left = 0;
                    upperLeft = 0;
                }
                else
                {
                    left = row[index - bytesPerPixel];
                    upperLeft = priorRow[index - bytesPerPixel];
                }
                predicted = PaethPredictor(left, above, upperLeft);
                row[index] = (byte)((predicted + current) % 256);
            }
        }

        /// <summary>
        /// Bytes per row when each row is padded to a 32-bit boundary, with depths 9 to 15 rounded
        /// up to 16.
        /// </summary>
        private int GetRowStride(int width, int bitDepth)
        {
            if (bitDepth > 8 && bitDepth < 16)
                bitDepth = 16;
            // Rounds the bit count up to a multiple of 32 and then divides by 8; for example,
            // width 10 at depth 24 gives 240 bits, rounded to 256, or 32 bytes.
            return (int)((width * bitDepth + 31L & -32L) >> 3);
        }

        /// <summary>
        /// Copies 16-bit samples two bytes at a time while dropping the filter byte, keeping their
        /// byte order.
        /// </summary>
        private static void CopyGrayAlphaPairs(byte[] source, byte[] destination, int length)
        {
            int target = 0;
            for (int index = 1; index < length; index += 2)
            {
                destination[target++] = source[index];
                destination[target++] = source[index + 1];
            }
        }

        /// <summary>
        /// Widens each 2-bit sample to a 4-bit nibble, so each source byte becomes two output bytes
        /// and the output is twice the data length.
        /// </summary>
        private static void UnpackTwoBitSamples(byte[] source, byte[] destination, int length)
        {
            int target = 0;
            for (int index = 1; index < length; index++)
            {
                byte mask = 192;
                int value = source[index];
                int result = 0;
                for (int sample = 0; sample < 4; sample++)
                {
                    // Moves sample n from bits 7-2n into the low two bits of nibble n; for
                    // example, 0xD8 has samples 3, 1, 2, 0 and gives 0x3120.
                    result |= (value & mask) << (4 - (sample + 1)) * 2;
                    mask >>= 2;
                }
                // The high byte holds the first two nibbles and the low byte the last two; with
                // 0x3120 these are 0x31 and 0x20.
                destination[target++] = (byte)((result & 65280) >> 8);
                destination[target++] = (byte)(result & 255);
            }
        }

        /// <summary>
        /// Reverses each RGB triple into B, G, R order; extraBytes is the per-pixel count beyond
        /// three and sets the step.
        /// </summary>
        private static void ConvertRgbaToRgb(byte[] source, byte[] destination, int length, byte extraBytes)
        {
            byte alphaValue = 255;
            int value;
            int target = 0;
            for (int index = 1; index < length; index += 3 + extraBytes)
            {
                if (extraBytes == 1)
                {
                    alphaValue = source[index + 3];
                    // Blends against the constant 235 weighted by alpha, so alpha 255 keeps the
                    // sample and alpha 0 gives 235.
                    value = source[index + 2] * alphaValue / 255 + (235 - 235 * alphaValue / 255);
                    destination[target++] = (byte)value;
                    value = source[index + 1] * alphaValue / 255 + (235 - 235 * alphaValue / 255);
                    destination[target++] = (byte)value;
                    value = source[index] * alphaValue / 255 + (235 - 235 * alphaValue / 255);
                    destination[target++] = (byte)value;
                }
                else
                {
                    destination[target++] = source[index + 2];
                    destination[target++] = source[index + 1];
                    destination[target++] = source[index];
                }
            }
        }

        /// <summary>
        /// Composites 8-bit RGBA over the background color and writes three bytes per pixel in B,
        /// G, R order.
        /// </summary>
        private static void CompositeOverBackground(byte[] source, byte[] destination, int length, ref PngBackground background)
        {
            int target = 0;
            for (int index = 1; index < length; index += 4)
            {
                int alphaValue = source[index + 3];
                // Each channel is c·a/255 + bg·(255−a)/255 with integer division; for example, c
                // 200, a 128 and bg 0 give 100.
                destination[target++] = (byte)(source[index + 2] * alphaValue / 255 + background.RGBColor_b2 * (255 - alphaValue) / 255);
                destination[target++] = (byte)(source[index + 1] * alphaValue / 255 + background.RGBColor_g1 * (255 - alphaValue) / 255);
                destination[target++] = (byte)(source[index] * alphaValue / 255 + background.RGBColor_r0 * (255 - alphaValue) / 255);
            }
        }

        /// <summary>
        /// Splits interleaved 8-bit gray and alpha pairs into two planes of one byte per pixel.
        /// </summary>
        private static void SplitGrayAlphaPlanes(byte[] source, byte[] gray, byte[] alpha, int length)
        {
            int target = 0;
            for (int index = 1; index < length; index += 2)
            {
                gray[target] = source[index];
                alpha[target] = source[index + 1];
                target++;
            }
        }

        /// <summary>
        /// For 16-bit gray with alpha, keeps both bytes of the gray sample and both bytes of the
        /// alpha sample, writing two bytes per pixel to each buffer.
        /// </summary>
        private static void SplitRgbaPairs(byte[] source, byte[] destination, byte[] alpha, int length)
        {
            int target = 0;
            for (int index = 1; index < length; index += 4)
            {
                alpha[target] = source[index + 2];
                alpha[target + 1] = source[index + 3];
                destination[target] = source[index];
                destination[target + 1] = source[index + 1];
                target += 2;
            }
        }

        private static void BlendGrayWithBackground(byte[] source, byte[] destination, int length, ref PngBackground background)
        {
            // The 8-bit gray background is taken from the low byte of RGBColor_r0.
            int backgroundValue = background.RGBColor_r0 & 255;
            int alphaValue, value;
            int target = 0;
            for (int index = 1; index < length; index += 2)
            {
                alphaValue = source[index + 1];
                value = (source[index] * alphaValue + (255 - alphaValue) * backgroundValue) / 255;
                destination[target] = (byte)value;
                target++;
            }
        }

        /// <summary>
        /// Reduces 16-bit gray with alpha to one 8-bit value per pixel, using only the high bytes
        /// of the gray and alpha samples.
        /// </summary>
        private static void BlendGrayAlphaWithBackground(byte[] source, byte[] destination, int length, ref PngBackground background)
        {
            // Shifting right by 8 keeps the high byte of the 16-bit background, which matches the
            // 8-bit scale of the blend below.
            int backgroundValue = background.RGBColor_r0 >> 8;
            int alphaValue, value;
            int target = 0;
            for (int index = 1; index < length; index += 4)
            {
                alphaValue = source[index + 2];
                value = (source[index] * alphaValue + (255 - alphaValue) * backgroundValue) / 255;
                destination[target] = (byte)value;
                target++;
            }
        }
    }
}
