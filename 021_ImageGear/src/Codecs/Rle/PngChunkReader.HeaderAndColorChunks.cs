/*
 * Parses the bodies of individual PNG chunks into header, palette, resolution and background
 * structures, and into metadata trees. Most readers take the chunk bytes as a byte array plus a
 * length and read multi-byte values in big-endian order. Metadata goes either into a tree the
 * method returns, or, when the shared info.bReadMetaData flag is set, into info.Metadata. The
 * palette helpers share one rule: the palette array must hold at least 256 entries, because
 * ClearPalette always writes all 256. LoadPaletteEntries also runs a table-driven CRC over a
 * four-byte value and the chunk data before it copies the colours.
 */
using ImageGear.Core;
using ImageGear.Formats;
using System;

namespace Codecs.Rle
{
    internal partial class PngChunkReader : Formats2.FormatHandlerBase
    {
        /// <summary>
        /// Always fills header from fixed offsets: width at 0, height at 4, then bit depth, colour
        /// type, compression, filter and interlace in bytes 8 to 12, so data needs at least 13
        /// bytes. The metadata tree is built only when readMetadata is true; otherwise the method
        /// returns null but header is still filled.
        /// </summary>
        private ImGearMetadataTree BuildHeaderMetadata(IO2.ChunkContext context, ref PngChunkReader.PngHeader header, byte[] data, int length, bool readMetadata)
        {
            ImGearMetadataTree imGearMetadataTree = null;
            header.width = ႳႤႠ.ByteOrder.ႤႣ(data, 0, ႳႤႠ.ByteOrder2.BigEndian);
            header.height = ႳႤႠ.ByteOrder.ႤႣ(data, 4, ႳႤႠ.ByteOrder2.BigEndian);
            header.bit_depth = data[8];
            header.color_type = (PngChunkReader.PngColorType)data[9];
            header.comp_type = data[10];
            header.filter_type = data[11];
            header.interlace_type = data[12];
            if (readMetadata)
            {
                imGearMetadataTree = new ImGearMetadataTree(ImGearMetadataFormats.PNG, 1229472850);
                imGearMetadataTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789684, header.width, ImGearNativeDataTypes.UInt32, true));
                imGearMetadataTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789685, header.height, ImGearNativeDataTypes.UInt32, true));
                imGearMetadataTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789686, header.bit_depth, ImGearNativeDataTypes.UInt8, true));
                imGearMetadataTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789687, header.color_type, ImGearNativeDataTypes.UInt8, true));
                imGearMetadataTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789688, header.comp_type, ImGearNativeDataTypes.UInt8, true));
                imGearMetadataTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789689, header.filter_type, ImGearNativeDataTypes.UInt8, true));
                imGearMetadataTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789690, header.interlace_type, ImGearNativeDataTypes.UInt8, true));
            }
            return imGearMetadataTree;
        }

        private void InitializePalette(ref PngChunkReader.PngHeader header, ref ImGearRGBQuad[] palette)
        {
            int num;
            // A 16-bit depth is capped to 8 because a ramp of 1 << 16 entries would not fit the
            // 256-entry palette.
            num = ((header.bit_depth == 16) ? 8 : header.bit_depth);
            this.ClearPalette(palette);
            // Only the two gray colour types get a ramp. Every other colour type keeps the
            // all-zero palette left by ClearPalette.
            switch (header.color_type)
            {
                case PngChunkReader.PngColorType.PNG_CT_GRAY:
                case PngChunkReader.PngColorType.PNG_CT_GRAY_ALPHA:
                    this.FillGrayRamp(ref palette, num);
                    break;
            }
        }

        /// <summary>
        /// The do-while runs for indexes 0 to 255, so it writes exactly 256 entries whatever the
        /// array length is. A shorter array throws.
        /// </summary>
        private void ClearPalette(ImGearRGBQuad[] palette)
        {
            int num = 0;
            do
            {
                palette[num].Blue = 0;
                palette[num].Green = 0;
                palette[num].Red = 0;
                palette[num].Reserved = 0;
                num++;
            }
            while (num <= 255);
        }

        /// <summary>
        /// Writes 1 &lt;&lt; bitDepth evenly spaced gray levels from 0 to 255. With bitDepth 2
        /// there are 4 entries and each is 255 * i / 3, giving 0, 85, 170 and 255. With bitDepth 8
        /// every entry i gets i.
        /// </summary>
        private void FillGrayRamp(ref ImGearRGBQuad[] palette, int bitDepth)
        {
            int num = 1;
            num <<= bitDepth;
            for (int i = 0; i < num; i++)
            {
                byte num2 = (byte)(255 * i / (num - 1));
                palette[i].Blue = num2;
                palette[i].Green = num2;
                palette[i].Red = num2;
                palette[i].Reserved = 0;
            }
        }

        /// <summary>
        /// The 16-bit value 60160 is 235 * 256, the same gray level as the 8-bit 235 scaled to the
        /// wider range. PalIndex is set to 235 for every depth.
        /// </summary>
        private void SetDefaultBackground(ref PngChunkReader.PngHeader header, ref PngChunkReader.PngBackground background)
        {
            if (header.bit_depth == 16)
            {
                background.RGBColor_r0 = (background.RGBColor_g1 = (background.RGBColor_b2 = 60160));
            }
            else
            {
                background.RGBColor_r0 = (background.RGBColor_g1 = (background.RGBColor_b2 = 235));
            }
            background.PalIndex = 235;
        }

        /// <summary>
        /// Each resolution is stored as a fraction over 1, so the numerator is pixels per unit.
        /// Only a unit byte of 1 maps to Meter; any other value gives Unknown. For example, xres
        /// 2835 with units 1 means 2835 pixels per meter. The returned tree is always non-null,
        /// unlike the one from BuildHeaderMetadata.
        /// </summary>
        private ImGearMetadataTree BuildPhysicalMetadata(IO2.ChunkContext context, ref PngChunkReader.PngPhysicalDimensions dimensions, ref ImGearResolution resolution, byte[] data, int length)
        {
            dimensions.xres = ႳႤႠ.ByteOrder.ႤႣ(data, 0, ႳႤႠ.ByteOrder2.BigEndian);
            dimensions.yres = ႳႤႠ.ByteOrder.ႤႣ(data, 4, ႳႤႠ.ByteOrder2.BigEndian);
            dimensions.units = data[8];
            resolution.XNumerator = dimensions.xres;
            resolution.XDenominator = 1;
            resolution.YNumerator = dimensions.yres;
            resolution.YDenominator = 1;
            resolution.Units = ((dimensions.units != 1) ? ImGearResolutionUnits.Unknown : ImGearResolutionUnits.Meter);
            ImGearMetadataTree imGearMetadataTree = new ImGearMetadataTree(ImGearMetadataFormats.PNG, 1883789683);
            imGearMetadataTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789691, dimensions.xres, ImGearNativeDataTypes.UInt32, false));
            imGearMetadataTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789692, dimensions.yres, ImGearNativeDataTypes.UInt32, false));
            imGearMetadataTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789693, dimensions.units, ImGearNativeDataTypes.UInt8, false));
            return imGearMetadataTree;
        }

        /// <summary>
        /// Clears the palette before loading, so any entry beyond those the chunk supplies ends up
        /// as zero.
        /// </summary>
        private void ReadPaletteChunk(IO2.ChunkContext context, ref PngChunkReader.PngHeader header, ImGearRGBQuad[] palette, byte[] data, int length, int position)
        {
            this.ClearPalette(palette);
            this.LoadPaletteEntries(context, palette, header.bit_depth, length, data, position);
        }

        private void LoadPaletteEntries(IO2.ChunkContext context, ImGearRGBQuad[] palette, int bitDepth, int length, byte[] data, int position)
        {
            // The CRC table is rebuilt on every call. The running value starts at -1 (all bits
            // set), covers the four-byte value from the message cache first and then length bytes
            // of data, and the result is passed to ႤႠႳ.
            context.ႰႣ(ႳႤႠ.ByteOrder2.BigEndian);
            int[] array = new int[256];
            this.BuildCrcTable(array);
            int num = this.UpdateCrc(-1, Utilities.ByteEncoding.ႼႠ(TiffJpegCodec.MessageStringCache.GetMessage(919233866)), 4, array);
            num = this.UpdateCrc(num, data, length, array);
            ႤႠႳ(num);
            this.ClearPalette(palette);
            // The entry count is length / 3, so any trailing one or two bytes are ignored. The
            // loop also stops at 256 entries. For example, length 10 gives 3 entries, from bytes
            // 0-2, 3-5 and 6-8.
            short num3 = (short)(length / 3);
            short num4 = (short)0;
            short num5 = (short)0;
            while (num4 < num3 && num4 < 256)
            {
                // The file stores each entry as red, green, blue, and Reserved keeps the zero
                // written by ClearPalette.
                palette[(int)num4].Red = data[(int)num5++];
                palette[(int)num4].Green = data[(int)num5++];
                palette[(int)num4].Blue = data[(int)num5++];
                num4 += 1;
            }
        }

        /// <summary>
        /// Builds the 256-entry lookup table of the reflected, table-driven CRC scheme. For each
        /// byte value it runs 8 rounds: shift right by one, and XOR in the constant polynomial
        /// whenever the bit shifted out was 1. The table must hold at least 256 ints.
        /// </summary>
        private void BuildCrcTable(int[] table)
        {
            int num = 0;
            long num2;
            while (true)
            {
                num2 = (long)num;
                for (int i = 0; i < 8; i++)
                {
                    if ((num2 & 1L) == 0L)
                    {
                        num2 >>= 1;
                    }
                    else
                    {
                        num2 = 3988292384L ^ num2 >> 1;
                    }
                }
                table[num] = (int)num2;
                num += 1;
                if (num >= 256)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// For each of the first length bytes, it XORs the byte into the low 8 bits of the running
        /// value to pick a table entry, then XORs that entry with the running value shifted right
        /// by 8. Only the low 32 bits are returned, and length must not exceed data.Length.
        /// </summary>
        private int UpdateCrc(int crc, byte[] data, int length, int[] table)
        {
            long num2 = (long)crc;
            for (int num = 0; num < length; num++)
            {
                num2 = table[(num2 ^ (long)data[num]) & 255L] ^ num2 >> 8;
            }
            return (int)num2;
        }

        private void ReadBackgroundChunk(IO2.ChunkContext context, ref PngChunkReader.PngChunkInfo info, byte[] data, int length)
        {
            byte[] array;
            // Works on data directly when it is no longer than length; otherwise it copies the
            // first length bytes so that later reads see only this chunk.
            if (data.Length <= length)
            {
                array = data;
            }
            else
            {
                array = new byte[length];
                Array.Copy(data, 0, array, 0, length);
            }
            // The bytes are parsed whatever info.bReadMetaData is set to, but a leaf is added only
            // when that flag is set. Gray images read one value at offset 0, colour images read 3
            // values, and every other colour type stores the raw byte array as it stands.
            switch (info.PNG_hdr.color_type)
            {
                case PngChunkReader.PngColorType.PNG_CT_GRAY:
                    {
                        short num = ႳႤႠ.ByteOrder.ႤႥ(array, 0, ႳႤႠ.ByteOrder2.BigEndian);
                        if (info.bReadMetaData)
                        {
                            info.Metadata.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1951551059, num, ImGearNativeDataTypes.UInt16, false));
                        }
                        break;
                    }
                case PngChunkReader.PngColorType.PNG_CT_COLOR:
                    {
                        short[] array2 = Utilities.ArrayHelper.ႳႼ(3, array, 0, ႳႤႠ.ByteOrder2.BigEndian);
                        if (info.bReadMetaData)
                        {
                            info.Metadata.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1951551059, array2, ImGearNativeDataTypes.UInt16Array, false));
                        }
                        break;
                    }
                default:
                    if (info.bReadMetaData)
                    {
                        info.Metadata.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1951551059, array, ImGearNativeDataTypes.UInt16Array, false));
                    }
                    break;
            }
        }

        private void ReadGammaChunk(IO2.ChunkContext context, ref PngChunkReader.PngChunkInfo info, byte[] data, int length)
        {
            int num = 0;
            // The value at offset 0 is read in big-endian order and kept under a single leaf.
            num = ႳႤႠ.ByteOrder.ႤႣ(data, 0, ႳႤႠ.ByteOrder2.BigEndian);
            if (info.bReadMetaData)
            {
                info.Metadata.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1732332865, num, ImGearNativeDataTypes.UInt32, false));
            }
        }

        /// <summary>
        /// Reads two consecutive big-endian values at offset and offset + 4 into two leaves. It
        /// advances offset by 8 through the ref parameter, so each call by the caller picks up
        /// where the last one ended.
        /// </summary>
        private void ReadOffsetPair(ref byte[] data, ref int offset, ImGearMetadataTree tree)
        {
            ႳႤႠ.ByteOrder2 q = ႳႤႠ.ByteOrder2.BigEndian;
            int value = ႳႤႠ.ByteOrder.ႤႣ(data, offset, q);
            tree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789700, value, ImGearNativeDataTypes.UInt32, false));
            offset += 4;
            value = ႳႤႠ.ByteOrder.ႤႣ(data, offset, q);
            tree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789701, value, ImGearNativeDataTypes.UInt32, false));
            offset += 4;
        }

        /// <summary>
        /// Reads up to four offset pairs, each into its own subtree, one after another. A pair is
        /// read only when more than 8 bytes remain past the current position, so 32 bytes of data
        /// yield three pairs and 33 yield four. The tree is attached to info.Metadata only when
        /// bReadMetaData is set.
        /// </summary>
        private void ReadChunkTree(IO2.ChunkContext context, ref PngChunkReader.PngChunkInfo info, byte[] data, int length)
        {
            if (data == null)
            {
                return;
            }
            ImGearMetadataTree imGearMetadataTree = new ImGearMetadataTree(ImGearMetadataFormats.PNG, 1665684045);
            ImGearMetadataTree imGearMetadataTree2;
            int num = 0;
            if (num + 8 < data.Length)
            {
                imGearMetadataTree2 = new ImGearMetadataTree(ImGearMetadataFormats.PNG, 1883789696);
                this.ReadOffsetPair(ref data, ref num, imGearMetadataTree2);
                imGearMetadataTree.Children.Add(imGearMetadataTree2);
            }
            if (num + 8 < data.Length)
            {
                imGearMetadataTree2 = new ImGearMetadataTree(ImGearMetadataFormats.PNG, 1883789697);
                this.ReadOffsetPair(ref data, ref num, imGearMetadataTree2);
                imGearMetadataTree.Children.Add(imGearMetadataTree2);
            }
            if (num + 8 < data.Length)
            {
                imGearMetadataTree2 = new ImGearMetadataTree(ImGearMetadataFormats.PNG, 1883789698);
                this.ReadOffsetPair(ref data, ref num, imGearMetadataTree2);
                imGearMetadataTree.Children.Add(imGearMetadataTree2);
            }
            if (num + 8 < data.Length)
            {
                imGearMetadataTree2 = new ImGearMetadataTree(ImGearMetadataFormats.PNG, 1883789699);
                this.ReadOffsetPair(ref data, ref num, imGearMetadataTree2);
                imGearMetadataTree.Children.Add(imGearMetadataTree2);
            }
            if (info.bReadMetaData)
            {
                info.Metadata.Children.Add(imGearMetadataTree);
            }
        }

        private void ReadSrgbChunk(IO2.ChunkContext context, ref PngChunkReader.PngChunkInfo info, byte[] data, int length)
        {
            if (info.bReadMetaData)
            {
                // Keeps only the first byte of the chunk, so data must hold at least one byte.
                info.Metadata.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1934772034, data[0], ImGearNativeDataTypes.Int8, false));
            }
        }

        private void ReadTextChunk(IO2.ChunkContext context, int chunkType, ref PngChunkReader.PngChunkInfo info, byte[] data, int length)
        {
            ImGearMetadataTree imGearMetadataTree = null;
            if (length > 0)
            {
                int i = 0;
                // Finds the end of the keyword at the first zero byte, without running past either
                // length or the array. i ends up as the keyword length, and also as the index of
                // the terminator when one is found.
                while (i < length && i < data.Length && data[i] != 0)
                {
                    i++;
                }
                imGearMetadataTree = new ImGearMetadataTree(ImGearMetadataFormats.PNG, 1766015824);
                string value = Utilities.ByteEncoding.ႳႣ(i, data, 0);
                imGearMetadataTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789694, value, ImGearNativeDataTypes.Ansi, false));
                byte[] array = null;
                int inflatedLength = 0;
                // The compressed part starts at i + 2, skipping the terminator and one further
                // byte. For example, with length 20 and a 4-byte keyword, inflation reads 14 bytes
                // starting at index 6. If there are no bytes past that point, nothing is inflated,
                // array stays null, and only the keyword leaf is added.
                if (i + 2 < length)
                {
                    IO2.ChunkContext chunkContext = IO2.ChunkContext.Ⴃ(data, i + 2, length - i, ႳႤႳ.InflateMode.Zlib);
                    this.InflateImageData(chunkContext, 0, length - i - 2, ref array, ref inflatedLength);
                }
                if (array != null)
                {
                    array = (byte[])Utilities.ArrayHelper.ႭႥ(array, array.Length - 2);
                    imGearMetadataTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.PNG, 1883789695, array, ImGearNativeDataTypes.UInt16Array, false));
                }
            }
            // When length is 0, imGearMetadataTree is still null at this point.
            if (info.bReadMetaData)
            {
                info.Metadata.Children.Add(imGearMetadataTree);
            }
        }
    }
}
