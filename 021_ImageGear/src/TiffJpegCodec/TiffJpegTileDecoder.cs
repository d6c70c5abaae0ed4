/*
 * Decodes JPEG-compressed TIFF data by assembling the JPEG header from TIFF tags instead of
 * reading markers. Those tags give the subsampling, quantization offsets, DC and AC Huffman
 * offsets and restart interval. The constructor builds this header and allocates a one-strip
 * buffer only when there is more than one strip offset. On the first DecodeStrip call the frame is
 * decoded straight into the target. Later calls decode into the buffer and copy the result to the
 * requested row. Each call returns the next row.
 */
using System;
using ImageGear.Core;
using ImageGear.Formats;
using App.Tiff;
using Compression;

namespace TiffJpegCodec
{
    internal class TiffJpegTileDecoder : ImageDecoder
    {

        private FaxModes.ImageSourceBase target;
        private ExtraChannelReader.TiffImageInfo info;
        private FaxModes.ImageSourceBase stripBuffer;

        private JpegCodec.JpegHeader header;

        public TiffJpegTileDecoder(ImGearDIB image, ExtraChannelReader.TiffImageInfo ifd, IO2.ChunkContext stream)
            : base()
        {
            target = (FaxModes.ImageSourceBase)image;
            this.info = ifd;
            // BuildJpegHeader reads the info field rather than its ifd parameter, so info must be
            // assigned on the line before this call.
            header = BuildJpegHeader(stream, ifd);
            // With a single strip offset, stripBuffer stays null and only the direct decode path
            // in DecodeStrip is used.
            if (ifd.StripOffsets.Length <= 1)
                return;
            int bufferRows = ifd.RowsPerStrip > 0 ? System.Math.Min(ifd.RowsPerStrip, image.Height) : image.Height;
            stripBuffer = new FaxModes.ImageSourceBase(ifd.Width, bufferRows, image.ColorSpace, image.ChannelDepths, true);
        }


        public override int DecodeStrip(IO2.ChunkContext stream, int row, int unused)
        {
            int num;
            byte[] src;
            byte[] dst;
            byte[] endMark, marks;
            int offset, j;
            bool ok;
            
            // check strip size
            num = System.Math.Min(this.info.RowsPerStrip > 0 ? this.info.RowsPerStrip : ((ImGearDIB)this.target).Height, ((ImGearDIB)this.target).Height - row);
            if (num <= 0)
                return row;
            if (row <= 0) // first strip
            {
                endMark = new byte[] { 0xE4, 0x9D, 0x07, 0x00, 0xE4, 0x9D, 0x07, 0x00 };
                marks = stream.ႰႠ(endMark.Length);
                ok = true;
                for (j = 0; j < endMark.Length; j++)
                {
                    ok &= endMark[j] == marks[j];
                }
                if (!ok)
                {
                    // no end mark: step back
                    stream.ႤႠ(-endMark.Length, SeekMode.WherCur);
                }
                // The first strip decodes directly into the target, using the SOF height from
                // BuildJpegHeader, which is one strip high when there are several strips and the
                // full height otherwise. Unlike the strip decoder, there is no seek here, so
                // decoding continues from wherever the mark check left the stream.
                JpegCodec.ႭႳ(this.target, stream, this.header);
            }
            else
            {
                JpegCodec.ႭႳ(this.stripBuffer, stream, this.header);
                ImGearArrayRef raster = ((ImGearDIB)this.stripBuffer).GetRaster(0);
                src = (byte[])raster.Content;
                ImGearArrayRef targetRaster = ((ImGearDIB)this.target).GetRaster(row);
                dst = (byte[])targetRaster.Content;
                // Bytes copied are ႥႣ() × num, as one block from the start of the buffer into the
                // target at row.
                offset = this.target.ႥႣ() * num;
                System.Array.Copy(src, 0, dst, targetRaster.Offset, offset);
            }

            return row + num;
        }

        /// <summary>
        /// The resulting header describes a baseline SOF0 frame with one scan covering all
        /// components.
        /// </summary>
        public JpegCodec.JpegHeader BuildJpegHeader(IO2.ChunkContext stream, ExtraChannelReader.TiffImageInfo ifd)
        {
            var jpegHeader = new JpegCodec.JpegHeader();
            var components = new JpegCodec.FrameHeader.FrameComponent[info.SamplesPerPixel];
            int hSampling = 1;
            int vSampling = 1;

            ImGearMetadataLeaf leaf = info.FindLeaf(ImGearTIFTagIDs.YCBCRSUBSAMPLING);
            if (leaf != null)
            {
                int[] subSampling = ExtraChannelReader.ToIntArray(leaf.Data);
                // Subsampling is used only if at least two values are present and both are in
                // 1..4; otherwise it stays 1×1.
                if (subSampling != null && subSampling.Length >= 2
                    && subSampling[0] >= 1 && subSampling[0] <= 4
                    && subSampling[1] >= 1 && subSampling[1] <= 4)
                {
                    hSampling = subSampling[0];
                    vSampling = subSampling[1];
                }
            }

            for (int i = 0; i < info.SamplesPerPixel; i++)
            {
                components[i].ComponentID = (byte)(i + 1);
                // Only the first component takes the tag's factors and every other component is
                // 1×1. For example, a subsampling of [2,2] gives component 1 a 2×2 factor and the
                // remaining components 1×1.
                if (i == 0)
                    components[i].HVSamplingFactors = JpegCodec.FrameHeader.FrameComponent.ႷႷ(hSampling, vSampling);
                else
                    components[i].HVSamplingFactors = JpegCodec.FrameHeader.FrameComponent.ႷႷ(1, 1);
                // Component i uses quantization table i, and its component ID is i + 1.
                components[i].QuantTableSelector = (byte)i;
            }

            // Precision comes from the first BitsPerSample value. For example, with 3 strip
            // offsets, RowsPerStrip 16 and height 40, the frame height is 16; with one strip
            // offset it is 40.
            jpegHeader.SOF = new JpegCodec.FrameHeader(JpegMarker.SOF0, 0, (byte)info.BitsPerSample[0], (ushort)(info.StripOffsets.Length > 1 && info.RowsPerStrip > 0 ? System.Math.Min(info.RowsPerStrip, info.Height) : info.Height), (ushort)info.Width, components);

            leaf = info.FindLeaf(ImGearTIFTagIDs.JPEGQTABLES);
            if (leaf != null)
            {
                int[] quantOffsets = ExtraChannelReader.ToIntArray(leaf.Data);
                if (quantOffsets != null)
                {
                    int[][] quantTables = new int[quantOffsets.Length][];
                    for (int j = 0; j < quantOffsets.Length; j++)
                    {
                        quantTables[j] = new int[64];
                        // Each tag value is an absolute offset to a table of 64 entries, each read
                        // with ႤႭ(). The stream is left after the last table.
                        stream.ႤႠ(quantOffsets[j], SeekMode.WherSet);
                        for (int k = 0; k < 64; k++)
                        {
                            quantTables[j][k] = stream.ႤႭ();
                        }
                    }
                    jpegHeader.DQT = new JpegCodec.QuantizationTables(quantTables);
                }
            }

            JpegCodec.HuffmanTables.HuffmanTable[] dcTables = null;
            JpegCodec.HuffmanTables.HuffmanTable[] acTables = null;

            leaf = info.FindLeaf(ImGearTIFTagIDs.JPEGDCTABLES);
            if (leaf != null)
            {
                int[] dcOffsets = ExtraChannelReader.ToIntArray(leaf.Data);
                if (dcOffsets != null)
                    dcTables = ReadHuffmanTables(stream, dcOffsets, 0);
            }

            leaf = info.FindLeaf(ImGearTIFTagIDs.JPEGACTABLES);
            if (leaf != null)
            {
                int[] acOffsets = ExtraChannelReader.ToIntArray(leaf.Data);
                if (acOffsets != null)
                    acTables = ReadHuffmanTables(stream, acOffsets, 1);
            }

            jpegHeader.DHT = new JpegCodec.HuffmanTables(dcTables, acTables);

            leaf = info.FindLeaf(ImGearTIFTagIDs.JPEGRESTARTINTERVAL);
            if (leaf != null)
            {
                int interval = ExtraChannelReader.ToInt(leaf.Data);
                // A restart interval is set only when the tag exists, and its value is truncated
                // to 16 bits.
                jpegHeader.DRI = new JpegCodec.RestartInterval(JpegMarker.DRI, 0, (ushort)interval);
            }

            int count = info.SamplesPerPixel;
            var scanComponents = new JpegCodec.JpegScan.ScanComponent[count];
            for (int s = 0; s < count; s++)
            {
                scanComponents[s] = new JpegCodec.JpegScan.ScanComponent();
                scanComponents[s].Selector = (byte)(s + 1);
                // Scan component s has selector s + 1 to match the frame component IDs, and uses
                // DC and AC table s.
                scanComponents[s].DC_AC = JpegCodec.JpegScan.ScanComponent.ႷႷ(s, s);
            }

            // Spectral selection 0..63 with the last value 0, so one scan carries every
            // coefficient.
            jpegHeader.SOS = new JpegCodec.JpegScan(scanComponents, (byte)0, (byte)63, (byte)0);
            return jpegHeader;
        }

        #region private

        private JpegCodec.HuffmanTables.HuffmanTable[] ReadHuffmanTables(IO2.ChunkContext stream, int[] offsets, byte tableClass)
        {
            var tables = new JpegCodec.HuffmanTables.HuffmanTable[offsets.Length];
            for (int i = 0; i < offsets.Length; i++)
            {
                stream.ႤႠ(offsets[i], SeekMode.WherSet);
                // Table i is read from offsets[i] with index i, so each table's position in the
                // result matches its order in the tag.
                tables[i] = JpegCodec.HuffmanTables.ႳႼ(stream, tableClass, i);
            }
            return tables;
        }

        #endregion
    }
}
