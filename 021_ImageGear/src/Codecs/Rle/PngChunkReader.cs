/*
 * Reads PNG streams: it checks the eight-byte signature, walks the chunk sequence into a metadata
 * tree plus header, resolution, palette and image-offset state, and turns that state into a raster
 * page. The constructor sets the format identity and registers five control parameters, which
 * CreateOptions reads back into a PngOptions. LoadImage must run before CreateRasterPage: it
 * resets a PngChunkInfo, lets ReadChunks fill it and a 256-entry palette, and trims the palette
 * for palette images. CreateRasterPage then picks the channel layout from the color type and
 * applies tRNS transparency and any ICC profile found in the metadata.
 */
using System;
using System.Collections.Generic;
using App.Strings;
using Formats2;
using ImageGear.Core;
using ImageGear.Formats;
using IO2;
using Metadata;
using TiffJpegCodec;
using Utilities;
using ႳႤႠ;
using ႳႤႤ;

namespace Codecs.Rle {
    internal partial class PngChunkReader : FormatHandlerBase {
        /// <summary>
        /// Four-character PNG chunk type codes; chunk types are case-sensitive, and the case of
        /// each letter carries the ancillary, private, reserved and safe-to-copy flags.
        /// </summary>
        private const string ChunkPhys = "pHYs";
        private const string PaletteChunk = "PLTE";
        private const string DataChunkType = "IDAT";
        private const string ChunkIend = "IEND";
        private const string ChunkIhdr = "IHDR";
        private const string ChunkTrns = "tRNS";
        private const string GamaChunk = "gAMA";
        private const string ChunkChrm = "cHRM";
        private const string ChunkSrgb = "sRGB";
        private const string ChunkIccp = "iCCP";
        private const string ChunkBkgd = "bKGD";
        private const string ChunkSbit = "sBIT";
        private const string ChunkSplt = "sPLT";
        private const string HistChunk = "hIST";
        private const string ChunkTime = "tIME";
        private const string ChunkText = "tEXt";
        private const string ChunkZtxt = "zTXt";
        private const string InternationalTextChunk = "iTXt";
        private const string CalibrationChunkType = "pCAL";
        private const string ChunkScal = "sCAL";
        private const string ChunkGifx = "gIFx";
        private const string ChunkGifg = "gIFg";
        private const string ChunkOffs = "oFFs";
        private const string ChunkFrac = "fRAc";
        private const string ChunkGift = "gIFt";
        private const int ChunkHeaderLength = 79;
        private const int MaxBufferSize = 32768;
        private const int ZeroValue = 0;
        private const int OneValue = 1;
        private const int ChunkLengthSize = 4;
        private const int IhdrDataLength = 13;
        private const byte ReservedByte = 235;
        private const string StripConfigKey = "StripConfig";
        private const string BufferSizeKey = "BufferSize";
        private const string StripCountKey = "StripCount";
        private const string CompLevelKey = "CompLevel";
        private const string KeepAlphaKey = "KeepAlpha";
        private const int NoValue = -1;
        private const int ZeroOffset = 0;
        private const int DefaultOffset = 0;
        /// <summary>
        /// The fixed eight-byte PNG signature compared by CheckSignature; its length, eight, is
        /// also the number of bytes ReadChunks skips before the first chunk.
        /// </summary>
        public static byte[] PNG_SIGNATURE = {137, 80, 78, 71, 13, 10, 26, 10};

        /// <summary>
        /// Format identity is set first, then the parameter list that CreateOptions later reads by
        /// name.
        /// </summary>
        public PngChunkReader() {
            InitializeFormat();
            InitializeParameters();
        }

        /// <summary>
        /// Wraps the type, data and length in a new Chunk and appends it to the collection; the
        /// result is always 0.
        /// </summary>
        private static int AddChunk(ChunkCollection collection, byte[] type, byte[] data, int length) {
            var chunk = new Chunk();
            chunk.Set(type, data, length);
            collection.Add(chunk);

            return 0;
        }

        /// <summary>
        /// Writes the on-disk chunk layout in order: length, four type bytes, payload, CRC. With
        /// null data the length is still written as given, so a payload-free chunk needs null data
        /// and a length of 0 to stay consistent. Always returns 0.
        /// </summary>
        private static int WriteChunkHeader(ChunkContext context, byte[] type, byte[] data, int offset, int length, int crc) {
            context.WriteInt32(length);
            context.Write(type, 0, 4);

            if (data != null) {
                context.Write(data, offset, length);
            }

            context.WriteInt32(crc);
            return 0;
        }

        /// <summary>
        /// XOR with -1 flips every bit, the same as ~value: 0 becomes -1 and 5 becomes -6.
        /// </summary>
        private int InvertValue(int value) {
            return value ^ -1;
        }

        /// <summary>
        /// Name, full name, default extension and MIME type all come from resource lookups.
        /// </summary>
        private void InitializeFormat() {
            m_ID = ImGearFormats.PNG;
            m_Name = StringCache.GetString(919233865);
            m_FullName = StringDecoderB.Decode(919233906);
            m_DefaultExtension = TextResolver2.GetString(919233907);
            m_MIMEType = StringDecoderOne.DecodeString(919233867);
        }

        /// <summary>
        /// Registers five parameters with defaults 0, 0, 0, 6 and true. The values are boxed as
        /// int, int, int, int and bool.
        /// </summary>
        private void InitializeParameters() {
            m_Parameters.Add(new ImGearControlParameter(TextResolver.GetString(919233867), 0));
            m_Parameters.Add(new ImGearControlParameter(StringDecoder.Decode(919233907), 0));
            m_Parameters.Add(new ImGearControlParameter(TextResolver2.GetString(919233906), 0));
            m_Parameters.Add(new ImGearControlParameter(MessageStringCache.GetMessage(919233870), 6));
            var keepAlphaParameter = new ImGearControlParameter(StringDecoderThree.DecodeString(919233871), true);
            m_Parameters.Add(keepAlphaParameter);
        }

        /// <summary>
        /// Each parameter is looked up by name and unboxed by cast, so a parameter that has been
        /// given a value of another type makes this method throw InvalidCastException.
        /// </summary>
        public override EncodeSettings CreateOptions() {
            var options = new PngOptions() {
                pngFlags = {
                    nStripConfig = (ImGearPNGStrip) m_Parameters.GetByName(StringDecoderB.Decode(919233869)).Value,
                    dwBufferSize = (int) m_Parameters.GetByName(TextResolver.GetString(919233866)).Value,
                    nStripCount = (int) m_Parameters.GetByName(StringDecoder.Decode(919233906)).Value,
                    comp_level = (int) m_Parameters.GetByName(TextResolver2.GetString(919233869)).Value,
                    bKeepAlpha = (bool) m_Parameters.GetByName(MessageStringCache.GetMessage(919233865)).Value
                }
            };
            return options;
        }

        /// <summary>
        /// Reads eight bytes from the current position and consumes them; the stream is not rewound
        /// here.
        /// </summary>
        public override Boolean CheckSignature(ChunkContext context) {
            int signatureLength = PNG_SIGNATURE.GetLength(0);
            byte[] buffer = new byte[signatureLength];
            int bytesRead = context.Read(buffer, 0, signatureLength);

            // A short read, as on a file under eight bytes, is a plain mismatch rather than an
            // error.
            if (bytesRead != signatureLength) return false;

            for (int i = 0; i < signatureLength; i++)
                if (buffer[i] != PNG_SIGNATURE[i]) return false;

            return true;
        }

        /// <summary>
        /// A PNG holds a single image, so the count is 1 whatever the arguments are.
        /// </summary>
        public override int GetPageCount(ChunkContext context, EncodeSettings options) {
            return 1;
        }

        /// <summary>
        /// Maps a sample of the given bit width onto 0 to 255 as value * 255 / (2^bits - 1),
        /// truncating. At 4 bits, 15 gives 255 and 7 gives 1785 / 15 = 119. The int-by-uint
        /// division is done in long, so the product cannot overflow.
        /// </summary>
        private static byte ScaleToByte(Int16 value, int bits) {
            UInt32 maxValue = (uint) (1 << bits) - 1;
            return (byte) ((value * 255) / maxValue);
        }

        /// <summary>
        /// Inverse of ScaleToByte: value * (2^bits - 1) / 255, truncating. At 4 bits, 255 gives 15
        /// and 128 gives 1920 / 255 = 7.
        /// </summary>
        private static Int16 ScaleToBits(byte value, int bits) {
            UInt32 maxValue = (uint) (1 << bits) - 1;
            return (Int16) ((value * maxValue) / 255);
        }

        /// <summary>
        /// Needs the PngChunks that LoadImage returns, since the cast on the next line requires
        /// that type. Returns null when the color type or bit depth gives no channel layout.
        /// </summary>
        public override ImGearRasterPage CreateRasterPage(FormatOptions page) {
            var chunks = (PngChunks) page;
            ImGearRasterPage rasterPage = null;

            int[] bitsPerChannel = null;
            var colorSpace = new ImGearColorSpace(ImGearColorSpaceIDs.Undefined);
            int bitDepth = 0;
            // Bit depth per sample as read from the header chunk.
            int sourceDepth = chunks.m_pngChunks.PNG_hdr.bit_depth;
            var keepAlpha = chunks.m_pngChunks.bKeepAlpha;
            int channelCount = 0;
            ImGearColorSpaceIDs colorSpaceId = ImGearColorSpaceIDs.Undefined;
            switch (chunks.m_pngChunks.PNG_hdr.color_type) {
                // Truecolor: three channels at the source depth, so 8-bit RGB gives {8, 8, 8}.
                case PngColorType.PNG_CT_COLOR:
                    bitsPerChannel = new int[3];
                    bitsPerChannel[0] = bitsPerChannel[1] = bitsPerChannel[2] = sourceDepth;
                    colorSpace = new ImGearColorSpace(ImGearColorSpaceIDs.RGB);
                    break;

                // RGBA keeps four channels when bKeepAlpha is set; otherwise the page is built as
                // three-channel RGB.
                case PngColorType.PNG_CT_COLOR_ALPHA:
                    if (keepAlpha) {
                        channelCount = 4;
                        colorSpaceId = ImGearColorSpaceIDs.RGBA;
                    } else {
                        channelCount = 3;
                        colorSpaceId = ImGearColorSpaceIDs.RGB;
                    }

                    bitsPerChannel = new int[channelCount];

                    for (int i = 0; i < channelCount; i++)
                        bitsPerChannel[i] = sourceDepth;

                    colorSpace = new ImGearColorSpace(colorSpaceId);
                    break;

                // Gray and palette images share one path: depth 2 is widened to 4, and every other
                // depth is kept as it is.
                case PngColorType.PNG_CT_GRAY:
                case PngColorType.PNG_CT_PALETTE:
                    bitDepth = sourceDepth;
                    switch (sourceDepth) {
                        case 2:
                            bitDepth = 4;
                            break;
                        case 16:
                            bitDepth = 16;
                            break;
                    }

                    // Only depths 1, 4, 8 and 16 produce a single-channel layout; any other value
                    // leaves bitsPerChannel null and the method returns null. A 2-bit palette
                    // image ends up as one 4-bit channel.
                    switch (bitDepth) {
                        case 1:
                            bitsPerChannel = new int[1];
                            bitsPerChannel[0] = bitDepth;
                            break;
                        case 4:
                            bitsPerChannel = new int[1];
                            bitsPerChannel[0] = bitDepth;
                            break;
                        case 8:
                            bitsPerChannel = new int[1];
                            bitsPerChannel[0] = bitDepth;
                            break;
                        case 16:
                            bitsPerChannel = new int[1];
                            bitsPerChannel[0] = bitDepth;
                            break;
                    }

                    // The channel layout is shared, but the color space still separates gray from
                    // palette.
                    colorSpace = chunks.m_pngChunks.PNG_hdr.color_type == PngColorType.PNG_CT_GRAY ? new ImGearColorSpace(ImGearColorSpaceIDs.Gray) : new ImGearColorSpace(ImGearColorSpaceIDs.Palette);

                    break;

                // Gray plus alpha gives two channels when alpha is kept and one gray channel
                // otherwise, all at the source depth.
                case PngColorType.PNG_CT_GRAY_ALPHA:
                    if (keepAlpha) {
                        channelCount = 2;
                        colorSpaceId = ImGearColorSpaceIDs.GrayAlpha;
                    } else {
                        channelCount = 1;
                        colorSpaceId = ImGearColorSpaceIDs.Gray;
                    }

                    bitsPerChannel = new int[channelCount];

                    for (int i = 0; i < channelCount; i++)
                        bitsPerChannel[i] = sourceDepth;
                    colorSpace = new ImGearColorSpace(colorSpaceId);
                    break;
            }

            // A null layout, from an unknown color type or an unsupported gray or palette depth,
            // skips page creation entirely.
            if (bitsPerChannel != null) {
                // Width and height come from the header; resolution comes from the pHYs state,
                // which stays 0/1 after ResetChunkState if no such chunk was read.
                rasterPage = new ImGearRasterPage(chunks.m_pngChunks.PNG_hdr.width, chunks.m_pngChunks.PNG_hdr.height, colorSpace, bitsPerChannel, false);
                rasterPage.DIB.ImageResolution = chunks.m_pngChunks.res;
                int transparentIndex;
                if (chunks.m_pngChunks.PNG_hdr.color_type == PngColorType.PNG_CT_PALETTE) {
                    // For palette images the transparent color is the palette entry chosen by
                    // FindTransparencyIndex. A negative index, an index past the palette end or a
                    // missing palette leaves the page without transparency.
                    transparentIndex = FindTransparencyIndex(chunks.GetMetadata());

                    if (chunks.GetPalette() != null && transparentIndex >= 0 && transparentIndex < chunks.GetPalette().Length)
                        rasterPage.Transparency = new ImGearTransparency(chunks.GetPalette()[transparentIndex].Red, chunks.GetPalette()[transparentIndex].Green, chunks.GetPalette()[transparentIndex].Blue);
                } else if (chunks.m_pngChunks.PNG_hdr.color_type == PngColorType.PNG_CT_GRAY) {
                    // Gray tRNS is a single Int16 sample, scaled to a byte using the page's
                    // channel depth and applied equally to red, green and blue. At 8 bits, 128
                    // stays 128.
                    var grayLeaf = chunks.GetMetadata().Children.LookUp(ImGearPNGTagIDs.tRNS) as ImGearMetadataLeaf;
                    if (grayLeaf != null && grayLeaf.Data is Int16) {
                        byte grayLevel = ScaleToByte((Int16) grayLeaf.Data, bitsPerChannel[0]);
                        rasterPage.Transparency = new ImGearTransparency(grayLevel, grayLevel, grayLevel);
                    }
                } else if (chunks.m_pngChunks.PNG_hdr.color_type == PngColorType.PNG_CT_COLOR) {
                    // RGB tRNS must be a three-element array whose first element is Int16; each
                    // component is scaled by its own channel depth.
                    var colorLeaf = chunks.GetMetadata().Children.LookUp(ImGearPNGTagIDs.tRNS) as ImGearMetadataLeaf;
                    if (colorLeaf != null) {
                        var values = (Array) colorLeaf.Data;
                        if (values.Length == 3 && values.GetValue(0).GetType() == typeof(Int16)) {
                            byte red = ScaleToByte((Int16) values.GetValue(0), bitsPerChannel[0]);
                            byte green = ScaleToByte((Int16) values.GetValue(1), bitsPerChannel[1]);
                            byte blue = ScaleToByte((Int16) values.GetValue(2), bitsPerChannel[2]);
                            rasterPage.Transparency = new ImGearTransparency(red, green, blue);
                        }
                    }
                }

                // The full chunk metadata tree is attached to the page whether or not transparency
                // was found.
                rasterPage.Metadata.Child = chunks.GetMetadata();
                byte[] profile = ReadIccProfile(chunks.GetMetadata());
                if (profile != null)
                    try {
                        // An ICC profile the color-profile constructor rejects is recorded as a
                        // read warning and does not fail the load; the page is returned without a
                        // profile.
                        rasterPage.ColorProfile = new ImGearColorProfile(profile);
                    } catch (Exception ex) {
                        ImGearWarning.Add(ImGearErrorCodes.FormatReadError, ex.Message);
                    }
            }

            return rasterPage;
        }

        /// <summary>
        /// Walks from the iCCP subtree to its profile leaf. Returns null if either node or the
        /// array data is missing, and otherwise a cloned byte array so the page does not share the
        /// metadata's buffer.
        /// </summary>
        private byte[] ReadIccProfile(ImGearMetadataTree tree) {
            byte[] profile = null;
            var iccTree = tree.Children.FindTree(ImGearPNGTagIDs.iCCP);
            if (iccTree != null) {
                var profileLeaf = iccTree.Children.FindLeaf(ImGearPNGTagIDs.ICC_PROFILE);
                if (profileLeaf != null) {
                    var profileData = profileLeaf.Data as Array;
                    if (profileData != null) {
                        profile = (byte[]) ((byte[]) profileLeaf.Data).Clone();
                    }
                }
            }

            return profile;
        }

        /// <summary>
        /// Unboxes Int16 or int; any other value, null included, yields 0.
        /// </summary>
        private static int ToInt(object value) {
            if (value is Int16)
                return (Int16) value;
            if (value is int)
                return (int) value;

            return 0;
        }

        /// <summary>
        /// Returns -1 when there is no tRNS leaf. For a byte-array tRNS, the palette alpha table,
        /// it returns the index of the first entry with the lowest alpha: {255, 0, 128, 0} gives 1.
        /// </summary>
        private int FindTransparencyIndex(ImGearMetadataTree tree) {
            int index = -1;
            var node = tree.Children.LookUp(ImGearPNGTagIDs.tRNS);

            if (node is ImGearMetadataLeaf) {
                var leaf = (ImGearMetadataLeaf) node;

                if (leaf.Data is Array) {
                    var values = (Array) leaf.Data;
                    var elementType = leaf.Data.GetType().GetElementType();

                    if (elementType == typeof(byte)) {
                        // Starting at 256, above any byte, means the first entry always becomes
                        // the candidate. The strict comparison keeps the earliest of equal
                        // minimums.
                        Int16 minimum = 256;
                        for (int i = 0; i < values.Length; i++) {
                            var alpha = (byte) values.GetValue(i);
                            if (minimum > alpha) {
                                minimum = alpha;
                                index = i;
                            }
                        }
                    }

                    // Array data always returns here, so an empty array or one whose elements are
                    // not bytes gives -1.
                    return index;
                }

                // Non-array data goes through ToInt: an Int16 or int becomes the index, and any
                // other type becomes 0.
                index = ToInt(leaf.Data);
            }

            return index;
        }

        public override FormatOptions LoadImage(ChunkContext context, int pageIndex, bool readMetadata, EncodeSettings settings) {
            ImGearRGBQuad[] palette;
            PngOptions options;

            // 256 entries holds the largest palette an 8-bit index can address; ReadChunks fills
            // it in place.
            palette = new ImGearRGBQuad[256];
            options = (PngOptions) settings;

            var chunks = new PngChunks();
            // The state is cleared before the flags are set; settings must be a PngOptions or the
            // cast above throws.
            ResetChunkState(ref chunks.m_pngChunks);

            chunks.m_pngChunks.bKeepAlpha = options.pngFlags.bKeepAlpha;
            chunks.m_pngChunks.bReadMetaData = readMetadata;

            ReadChunks(context, ref chunks, ref chunks.m_pngChunks, palette);
            if (chunks.m_pngChunks.PNG_hdr.color_type == PngColorType.PNG_CT_PALETTE) {
                // Palette size is 2^bit_depth, so depths 1, 2, 4 and 8 keep 2, 4, 16 and 256
                // entries of the full buffer.
                int entryCount = 1 << (chunks.m_pngChunks.PNG_hdr.bit_depth);
                var entries = new ImGearRGBQuad[entryCount];
                Array.Copy(palette, 0, entries, 0, entryCount);

                chunks.SetPalette(entries);
            }

            return chunks;
        }

        /// <summary>
        /// Clears header, physical-size, offset and resolution fields. Denominators are set to 1,
        /// so the default resolution of 0/1 is a valid fraction.
        /// </summary>
        private void ResetChunkState(ref PngChunkInfo info) {
            info.PNG_hdr.width = 0;
            info.PNG_hdr.height = 0;
            info.PNG_hdr.bit_depth = 0;
            info.PNG_hdr.color_type = PngColorType.PNG_CT_GRAY;
            info.PNG_hdr.comp_type = 0;
            info.PNG_hdr.filter_type = 0;
            info.PNG_hdr.interlace_type = 0;
            info.PNG_Phy_Dim.xres = 0;
            info.PNG_Phy_Dim.yres = 0;
            info.PNG_Phy_Dim.units = 0;
            info.PNG_Img_Offset = 0;
            // The resolution kept here is what CreateRasterPage copies onto the page when no pHYs
            // chunk replaces it.
            info.res.XNumerator = 0;
            info.res.XDenominator = 1;
            info.res.YNumerator = 0;
            info.res.YDenominator = 1;
            info.res.Units = 0;
        }

        /// <summary>
        /// Expects the stream at the signature's start and skips it. The metadata tree is created
        /// before any chunk is read, so it exists even when reading stops at once.
        /// </summary>
        private void ReadChunks(ChunkContext context, ref PngChunks chunks, ref PngChunkInfo info, ImGearRGBQuad[] palette) {
            ByteOrder2 savedOrder = context.GetByteOrder();
            // PNG integers are big-endian; the caller's byte order is saved and restored after the
            // loop.
            context.SetByteOrder(ByteOrder2.BigEndian);
            context.Seek(8, SeekMode.Current);
            info.PNG_Img_Offset = 0;

            var typeBytes = new byte[5];
            var length = 0;
            int crc;
            var done = false;
            byte[] data = null;
            long chunkStart;
            int dataOffset = 0;
            string chunkType = StringDecoderB.Decode(919233913);

            chunks.SetMetadata(new ImGearMetadataTree(ImGearMetadataFormats.PNG, 14));
            info.Metadata = chunks.GetMetadata();

            try {
                do {
                    chunkStart = context.Tell();
                    length = context.ReadInt32();
                    // A length that reads as negative stops the loop. The upper bound keeps length
                    // + 2 from overflowing when the buffer is allocated below.
                    if (length < 0 || length > int.MaxValue - 2)
                        break;
                    typeBytes = context.ReadBytes(4);

                    if (typeBytes.GetLength(0) == 4) {
                        chunkType = ByteEncoding.GetString(4, typeBytes, 0);

                        // One chunk type is skipped by seeking past its payload and CRC without
                        // buffering it; only the start of its first occurrence is kept as
                        // PNG_Img_Offset.
                        if (chunkType == StringDecoder.Decode(919233869)) {
                            data = null;
                            context.Seek(length, SeekMode.Current);
                            crc = context.ReadInt32();

                            if (info.PNG_Img_Offset == 0)
                                info.PNG_Img_Offset = (int) chunkStart;

                            continue;
                        }

                        // Another type ends the loop at once, before its payload or CRC is read.
                        if (chunkType == StringDecoderTwo.DecodeString(919233867)) {
                            done = true;
                            continue;
                        }

                        // The buffer holds the payload plus two zero bytes after it; dataOffset
                        // keeps the payload's stream position for the text readers that take it.
                        data = new byte[length + 2];
                        ArrayHelper.Fill(data, 0);
                        dataOffset = (int) context.Tell();
                        context.ReadBlock(data, 0, length);
                        crc = context.ReadInt32();

                        // The name-to-index table is built only on the first call and kept in a
                        // static field, so later calls and other instances reuse it. It maps 25
                        // names to indices 0 to 24.
                        if (NameIndex.NameToIndex == null) {
                            var chunkIndices = new Dictionary<string, int>(25);
                            chunkIndices.Add(TextResolver.GetString(919233861), 0);
                            chunkIndices.Add(StringCache.GetString(919233864), 1);
                            chunkIndices.Add(TextResolver2.GetString(919233868), 2);
                            chunkIndices.Add(StringDecoderTwo.DecodeString(919233866), 3);
                            chunkIndices.Add(StringDecoderThree.DecodeString(919233870), 4);
                            chunkIndices.Add(TextResolver.GetString(919233860), 5);
                            chunkIndices.Add(StringCache.GetString(919233867), 6);
                            chunkIndices.Add(TextResolver2.GetString(919233871), 7);
                            chunkIndices.Add(StringDecoderTwo.DecodeString(919233861), 8);
                            chunkIndices.Add(StringDecoderThree.DecodeString(919233865), 9);
                            chunkIndices.Add(MessageStringCache.GetMessage(919233864), 10);
                            chunkIndices.Add(TextResolver2.GetString(919233870), 11);
                            chunkIndices.Add(StringDecoder.Decode(919233868), 12);
                            chunkIndices.Add(TextResolver.GetString(919233863), 13);
                            chunkIndices.Add(StringDecoderB.Decode(919233868), 14);
                            chunkIndices.Add(StringDecoderTwo.DecodeString(919233860), 15);
                            chunkIndices.Add(StringDecoderAlt.Decode(919233870), 16);
                            chunkIndices.Add(StringCache.GetString(919233866), 17);
                            chunkIndices.Add(StringDecoderOne.DecodeString(919233866), 18);
                            chunkIndices.Add(StringDecoderThree.DecodeString(919233864), 19);
                            chunkIndices.Add(MessageStringCache.GetMessage(919233867), 20);
                            chunkIndices.Add(TextResolver2.GetString(919233865), 21);
                            chunkIndices.Add(StringDecoder.Decode(919233871), 22);
                            chunkIndices.Add(TextResolver.GetString(919233862), 23);
                            chunkIndices.Add(StringDecoderB.Decode(919233871), 24);
                            NameIndex.NameToIndex = chunkIndices;
                        }

                        int chunkIndex;
                        // A type missing from the table maps to -1 and is handled by the default
                        // case, which receives the raw type bytes.
                        if (chunkType == null || !NameIndex.NameToIndex.TryGetValue(chunkType, out chunkIndex))
                            chunkIndex = -1;

                        switch (chunkIndex) {
                            case 0:
                                // Header fields are parsed even when metadata reading is off; only
                                // adding the node to the tree depends on bReadMetaData. The
                                // palette and default background are then set up from the parsed
                                // header.
                                var header = BuildHeaderMetadata(context, ref info.PNG_hdr, data, length, info.bReadMetaData);
                                if (info.bReadMetaData) info.Metadata.Children.Add(header);
                                InitializePalette(ref info.PNG_hdr, ref palette);
                                SetDefaultBackground(ref info.PNG_hdr, ref info.PNG_bkgd);
                                break;
                            case 1:
                                // Fills both the physical-dimension fields and the resolution that
                                // CreateRasterPage applies to the page.
                                var physical = BuildPhysicalMetadata(context, ref info.PNG_Phy_Dim, ref info.res, data, length);
                                if (info.bReadMetaData) info.Metadata.Children.Add(physical);
                                break;
                            case 2:
                                ReadPaletteChunk(context, ref info.PNG_hdr, palette, data, length, crc);
                                break;
                            case 3:
                                // Keeps the earliest recorded start, so only the first such chunk
                                // sets the offset.
                                info.PNG_Img_Offset = info.PNG_Img_Offset == 0 ? (int) chunkStart : info.PNG_Img_Offset;
                                break;
                            case 4:
                                // Unlike the early exit above, this ends the loop only after the
                                // chunk's payload and CRC have been read.
                                done = true;
                                break;
                            case 5:
                                ReadBackgroundChunk(context, ref info, data, length);
                                break;
                            case 6:
                                ReadGammaChunk(context, ref info, data, length);
                                break;
                            case 7:
                                ReadChunkTree(context, ref info, data, length);
                                break;
                            case 8:
                                ReadSrgbChunk(context, ref info, data, length);
                                break;
                            case 9:
                                ReadTextChunk(context, dataOffset, ref info, data, length);
                                break;
                            case 10:
                                ReadBackground(context, ref info, data, length);
                                break;
                            case 11:
                                ReadRawChunk(context, ref info, data, length);
                                break;
                            case 12:
                                ReadIgnoredChunkOne(context, ref info, data, length);
                                break;
                            case 13:
                                ReadIgnoredChunkTwo(context, ref info, data, length);
                                break;
                            case 14:
                                ReadImageHeaderDetails(context, ref info, data, length);
                                break;
                            case 15:
                                ReadCompressedTextChunk(context, ref info, data, length);
                                break;
                            case 16:
                                ReadCompressedTextBlock(context, dataOffset, ref info, data, length);
                                break;
                            case 17:
                                ReadNestedTextChunk(context, dataOffset, ref info, data, length);
                                break;
                            case 18:
                                ReadIgnoredChunkThree(context, ref info, data, length);
                                break;
                            case 19:
                                ReadTextPairs(context, ref info, data, length);
                                break;
                            case 20:
                                ReadIgnoredChunkFour(context, ref info, data, length);
                                break;
                            case 21:
                                ReadIgnoredChunkFive(context, ref info, data, length);
                                break;
                            case 22:
                                ReadOffsetChunk(context, ref info, data, length);
                                break;
                            case 23:
                                ReadIgnoredChunkSix(context, ref info, data, length);
                                break;
                            case 24:
                                ReadIgnoredChunkSeven(context, ref info, data, length);
                                break;
                            default:
                                ReadSizedBlock(context, ref info, typeBytes, data, length);
                                break;
                        }
                    }
                } while (!done);
            } catch (System.IO.EndOfStreamException) {
            }

            // Runs after a normal end or an end-of-stream catch; any other exception leaves the
            // loop before this line and skips the restore.
            context.SetByteOrder(savedOrder);
        }
    }
}
