/*
 * Reads and writes a single-image container that wraps a BMP bitmap. The file holds a 4-byte file
 * header, then a 89-byte record giving the record type, data size, data offset and a 79-byte name,
 * then the BMP data. On save, WritePage calls SetupKPSHeader to write both headers and the BMP
 * header, lets BmpCodec write the pixels, and then goes back to fill in the data size. On load,
 * ReadPage scans the records for the first BMP one and hands the stream to BmpCodec. It also
 * rebuilds the page metadata so that the container's own header fields can be saved again.
 */
using System;
using ImageGear.Core;
using ImageGear.Formats;
using Formats2;
using Pages;
using Metadata;
using IO2;
using Codecs.Rle;

namespace App.Tiff
{
    internal class BmpFormat : FormatHandlerBase
    {
        /// <summary>
        /// One record of the record table. Its fields map to the 2-byte type, 4-byte size, 4-byte
        /// offset and _Name_Len-byte name written by SetupKPSHeader and read by ReadPage.
        /// </summary>
        private struct BmpRecordHeader
        {
            public int format_id; //1 word
            public long data_size;
            public long offset;
            public byte[] name;
        }

        private struct BmpFileHeader
        {
            public int file_id; //1 word
            public int format_count; //1 word
        }

        /// <summary>
        /// Per-page state shared by ReadPage, AppendPageData and LoadPageData: the container
        /// header, the BMP codec and the BMP header that codec produced.
        /// </summary>
        private class BmpSaveContext : FormatOptions
        {
            /// <summary>
            /// Delegates to BMPHeader, so this must not be read before BMPHeader is assigned.
            /// </summary>
            public override ImGearCompressions Compression2 { get { return BMPHeader.GetCompression(); } }

            public BmpFileHeader FileHeader;

            public BmpCodec BMP;

            public FormatOptions BMPHeader;
        }

        /// <summary>
        /// Fields are object so that null can mark a tag missing from the BMP metadata, which the
        /// compression check turns into 0.
        /// </summary>
        private class BmpTagValues
        {
            public object BitCount;
            public object Compression;
        }

        // constants
        private const int _File_ID = 0xc350; //KEYPAC (or KPS?)
        // header sizes
        private const int _File_Header_Size = 2 + 2;
        private const int _Name_Len = 79;
        /// <summary>
        /// Record size: format_id (2) + data_size (4) + offset (4) + name (79) = 89 bytes.
        /// </summary>
        private const int _FH_Size = 2 + 4 + 4 + _Name_Len;
        private const int _BMP_DIB_Format = 8;
        private const int _Format_ID_Size = 2;
        private const int _Data_Size_Size = 4;
        /// <summary>
        /// Byte position of the record's data_size field: after the 4-byte file header and the
        /// 2-byte format_id.
        /// </summary>
        private const int _Block_Length_Pos = 6;
        private const int _Offset_Pos = 10;
        /// <summary>
        /// 4 + 89 = 93, the offset where the BMP data starts when a file has one record.
        /// </summary>
        private const int _Header_Size = _File_Header_Size + _FH_Size;

        public BmpFormat()
        {
            Init();
        }

        public override ConversionInfo CreateEncoder(ImGearRasterPage rasonPage, EncodeSettings baseSaveOptions, ImGearCompressions compression, ImGearSaveOptions saveOptions, bool copyOptions)
        {
            BmpCodec bmp = new BmpCodec();
            BmpImageInfo bmpSaveOptions = new BmpImageInfo();

            bmpSaveOptions.UpsideDown = false;
            bmpSaveOptions.Type = 1;
            // An undefined compression is saved as no compression rather than passed on to the BMP
            // encoder.
            if (compression == ImGearCompressions.IMG_CO_UNDEFINED)
            {
                compression = ImGearCompressions.IMG_CO_NONE;
            }
            
            return bmp.CreateEncoder(rasonPage, bmpSaveOptions, compression, saveOptions, copyOptions);
        }

        private void Init()
        {
            m_ID = ImGearFormats.IMG_FF_KPS;
            m_Name = "KPS";
            m_FullName = "Kofax KPS Format";
            m_DefaultExtension = "KPS";
            m_MIMEType = "image/kps";
        }

        //we don't support KPS subsets.
        public override EncodeSettings CreateDefaultOptions()
        {
            return null;
        }

        /// <summary>
        /// Reports one page whatever format_count the file holds, because only the first BMP record
        /// is ever read.
        /// </summary>
        public override int GetPageCount(ChunkContext gFile, EncodeSettings metadata)
        {
            return 1;
        }

        // Save
        public override void WritePage(ImGearRasterPage image, ChunkContext file, int pageNumber, ImGearCompressions compression,
                                      ImGearSavingModes mode, ImGearSaveOptions saveOptions, EncodeSettings metadata)
        {
            // Every header field below is written little-endian.
            file.SetByteOrder(ByteOrder2.LittleEndian);

            var dibPtr = image.DIB;

            using (var format = CreateFormat(image, metadata, compression, saveOptions))
            {
                if (format == null)
                {
                    ImGearException.ThrowError(ImGearErrorCodes.IMG_ERR_BADARGUMENT, ImGearLocalization.GetString("kpsNULL"), 19,
                        (int) compression);
                }

                // The codec must be set before SetupKPSHeader, which calls ValidateFormat and
                // WriteHeader on it.
                var keypac = new BmpSaveContext();

                // create and setup the headers

                keypac.BMP = new BmpCodec();

                var bmpSaveOptions = new BmpImageInfo();

                bmpSaveOptions.UpsideDown = false;
                bmpSaveOptions.Type = 1;

                var fmtData = (BmpFormatData) format.FormatData;
                long dataOffset;
                // Leaves the stream after the BMP header, so WriteFormat appends the pixel data
                // straight after it.
                SetupKPSHeader(image, file, format, keypac, bmpSaveOptions, out dataOffset);

                keypac.BMP.WriteFormat(image, file, bmpSaveOptions, format);

                // block size: from start of signature to start of data
                var block_length = file.ServiceTell() - _Header_Size;

                // write out block_length
                file.ServiceSeek(6, SeekMode.Begin);
                // Overwrites the 0 placeholder that SetupKPSHeader wrote into data_size.
                file.WriteUInt32((uint) block_length);

                // back to the beginning
                file.ServiceSeek(0, SeekMode.Begin);
            }
        }

        //This function populates the Kofax's header and KPS header and writes them out to the file.
        //dataOffset contains the offset to data of the image.
        private void SetupKPSHeader(ImGearRasterPage image, ChunkContext file, ConversionInfo format,
                                           BmpSaveContext keypac, BmpImageInfo bmpSaveOptions,
                                           out long dataOffset)
        {
            ImGearMetadataNode pageTag;
            ImGearMetadataTree pageCont;
            ImGearMetadataNode tempTag;

            // An out parameter must be assigned, so it is set before any early throw. WriteHeader
            // sets it again at the end.
            dataOffset = 0;

            keypac.FileHeader.file_id = _File_ID;
            keypac.FileHeader.format_count = 1; //we actually do not support multiple images in one file!!!
            // Only the first child of the page metadata is checked, and only a KPS_APP1 tree
            // tagged with the arbitrary-tags ID counts. This is the shape that ReadPage builds.
            if (image.Metadata != null)
            {
                pageTag = image.Metadata.Child;
                if (pageTag != null && pageTag is ImGearMetadataTree)
                {
                    pageCont = (ImGearMetadataTree) pageTag;
                    if (pageCont.Format == ImGearMetadataFormats.IMG_MD_KPS_APP1 &&
                        pageCont.Tag == (int) ImGearKPSTagIDs.TAG_KPS_ARBITRARY_TAGS)
                    {
                        tempTag = pageCont.Children.LookUp((int) ImGearKPSTagIDs.TAG_KPS_FILE_ID);
                        if (tempTag != null && tempTag is ImGearMetadataLeaf)
                        {
                            keypac.FileHeader.file_id = (int) (tempTag as ImGearMetadataLeaf).Data;
                        }

                        tempTag = pageCont.Children.LookUp((int) ImGearKPSTagIDs.TAG_KPS_FORMAT_COUNT);
                        if (tempTag != null && tempTag is ImGearMetadataLeaf)
                        {
                            keypac.FileHeader.format_count = (int) (tempTag as ImGearMetadataLeaf).Data;
                        }
                    }
                }
            }
            // A file ID taken from metadata must still equal _File_ID, so in practice metadata can
            // only change format_count.
            if (keypac.FileHeader.file_id != _File_ID)
            {
                ImGearException.ThrowError(ImGearErrorCodes.IMG_ERR_BADARGUMENT, ImGearLocalization.GetString("kpsKPACType"), keypac.FileHeader.file_id, 0);
            }

            file.WriteUInt16((ushort) keypac.FileHeader.file_id);
            file.WriteUInt16((ushort) keypac.FileHeader.format_count);

            // Exactly one record is written, with type _BMP_DIB_Format. data_size starts at 0 and
            // is patched later by WritePage. offset is _Header_Size, so the BMP data follows the
            // headers directly.
            var padding = new BmpRecordHeader();
            padding.format_id = _BMP_DIB_Format;

            padding.data_size = 0;
            padding.offset = _Header_Size;
            // A new byte array is zero-filled, so the name field is written as 79 zero bytes.
            padding.name = new byte[_Name_Len];

            file.WriteInt16((short)padding.format_id);
            file.WriteInt32((int) padding.data_size);
            file.WriteInt32((int) padding.offset);
            file.WriteBytes(padding.name);

            var numOfPaletteEntries = format.ColorSpaceAttribs.Palette;

            var bmpHeader = new BmpInfoHeader();
            keypac.BMPHeader = bmpHeader;

            var bmpFormat = keypac.BMP.ValidateFormat(image, ImGearMetadataFormats.IMG_MD_KPS_APP1,
                                                      (int) ImGearKPSTagIDs.TAG_KPS_ARBITRARY_TAGS);

            var saveOptions = (BmpFormatData) format.FormatData;
            keypac.BMP.WriteHeader(file, bmpSaveOptions, bmpFormat, bmpHeader, saveOptions, image, format, numOfPaletteEntries,
                                   out dataOffset);
        }

        // return true if the bitmap uses bit-field compression with 32 bits per pixel.
        private bool BMPIsKofaxRLE(ImGearMetadataNode node) 
        {
            // Returns true only when compression is 3 and the bit count is 32. Any missing tag
            // counts as 0 and gives false.
            int compression = 0, bitCount = 0;
            var tempHeader = new BmpTagValues();
            if (node != null && node is ImGearMetadataTree)
            {
                ImGearMetadataTree tempTag = (ImGearMetadataTree)node;
                if (tempTag.Format == ImGearMetadataFormats.IMG_MD_BMP &&
                    tempTag.Tag == (int)ImGearBMPTagIDs.TAG_BMP_HEADER)
                {
                    // Tags other than bit count and compression are skipped. If a tag appears more
                    // than once, the last value wins.
                    foreach (var tmpNode in tempTag.Children)
                    {
                        if (tmpNode is ImGearMetadataLeaf)
                        {
                            var tempLeaf = (ImGearMetadataLeaf)tmpNode;
                            switch ((ImGearBMPTagIDs)tempLeaf.Tag)
                            {
                                case ImGearBMPTagIDs.TAG_BMP_BIT_COUNT: 
                                    tempHeader.BitCount = tempLeaf.Data;
                                    break;
                                case ImGearBMPTagIDs.TAG_BMP_COMPRESSION:
                                    tempHeader.Compression = tempLeaf.Data;
                                    break;
                                default:
                                    continue;
                            }
                            
                        }
                    }
                }
            }
            compression = tempHeader.Compression == null ? 0 : (int)tempHeader.Compression;
            // Unboxing needs the exact boxed type: bit count must be a boxed short and compression
            // a boxed int, or the cast throws InvalidCastException.
            bitCount = tempHeader.BitCount != null ? (short)tempHeader.BitCount : 0;

            if (compression == 3)
            {
                if (bitCount == 32)
                {
                    return true;
                }
            }
            return false;
        }

        // Recognition
        public override FormatOptions ReadPage(ChunkContext file, int pageNumber, bool fullCheck, EncodeSettings metadata)
        {
            // No byte order is set here. ProbeFile and WritePage set little-endian on the file.
            file.ServiceSeek(0, SeekMode.Begin); 

            var format = new BmpSaveContext();

            // setup keypac to read in
            format.FileHeader.file_id = (ushort) file.ReadInt16();
            // format_count is read as a signed 16-bit value, so a zero or negative count skips the
            // loop and leads to the early return.
            format.FileHeader.format_count = file.ReadInt16();

            var kofax = new BmpRecordHeader();
            kofax.format_id = 0;
            kofax.offset = 0;
            kofax.name = new byte[_Name_Len];

            // Each record is read in full before its type is checked, so the stream stays aligned
            // on record boundaries until a BMP record is found.
            for (int i = 0; i < format.FileHeader.format_count; i++)
            {
                kofax.format_id = (ushort) file.ReadInt16();
                kofax.data_size = file.ReadUInt32();
                kofax.offset = file.ReadUInt32();
                kofax.name = file.ReadBytes(_Name_Len);

                // we only need the first bitmap format
                if (kofax.format_id == _BMP_DIB_Format)
                {
                    break;
                }
            }

            // No BMP record was found. The context is returned with only the file header filled,
            // and BMP and BMPHeader stay null.
            if (kofax.format_id != _BMP_DIB_Format)
            {
                return format;
            }

            var bmp = new BmpCodec();
            file.ServiceSeek(kofax.offset, SeekMode.Begin);
            var bmpOptions = (BmpImageInfo) metadata;
            format.BMP = bmp;
            // The stream is positioned at the record's offset first, so BmpCodec reads from the
            // start of the embedded bitmap rather than from the container header.
            format.BMPHeader = (BmpInfoHeader) bmp.ReadPage(file, pageNumber, true, bmpOptions);

            ImGearMetadataNode bmpMetadata = format.BMPHeader.GetMetadata();
            // The 12-byte rewind happens before the fullCheck test, so it applies to both quick
            // and full reads.
            if (BMPIsKofaxRLE(bmpMetadata))
            {
                file.ServiceSeek(-12, SeekMode.Current);
            }

            if (!fullCheck)
            {
                return format;
            }

            // Builds a fresh tree with the file ID and format count as leaves, in the shape
            // SetupKPSHeader looks for when saving.
            var container = new ImGearMetadataTree(ImGearMetadataFormats.IMG_MD_KPS_APP1,
                                                       (int) ImGearKPSTagIDs.TAG_KPS_ARBITRARY_TAGS);

            container.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.IMG_MD_KPS_APP1,
                                                          (int) ImGearKPSTagIDs.TAG_KPS_FILE_ID,
                                                          format.FileHeader.file_id, ImGearNativeDataTypes.LONG, true));
            container.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.IMG_MD_KPS_APP1,
                                                          (int) ImGearKPSTagIDs.TAG_KPS_FORMAT_COUNT,
                                                          format.FileHeader.format_count, ImGearNativeDataTypes.LONG, true));

            var bmpTree = (ImGearMetadataTree) format.BMPHeader.GetMetadata();
            // Copies the BMP header leaves from index 1 onward. Subtrees and tags 1 and 117 are
            // left out.
            for (int i = 1; i < bmpTree.Children.Count; i++)
            {
                var leaf = bmpTree.Children[i] as ImGearMetadataLeaf;
                if (leaf == null || leaf.Tag == 1 || leaf.Tag == 117)
                {
                    continue;
                }
                container.Children.Add(leaf.Clone());
            }

            // Replaces the BMP metadata with the combined tree, so callers see the container
            // fields and the BMP fields together.
            format.BMPHeader.SetMetadata(container);
            return format;
        }

        public override bool ProbeFile(ChunkContext file)
        {
            file.SetByteOrder(ByteOrder2.LittleEndian);
            file.ServiceSeek(0, SeekMode.Begin);
            // A file shorter than two bytes is rejected before any read is tried.
            if (!file.HasBytes(2L))
            {
                return false;
            }
            // Matches on the first 16-bit little-endian word only and leaves the stream two bytes
            // in. ReadPage seeks back to 0 itself.
            if ((ushort) file.ReadInt16() != _File_ID)
            {
                return false;
            }
            return true;
        }

        public override void AppendPageData(ImGearRasterPage image, ChunkContext file, FormatOptions options)
        {
            // The options must be the BmpSaveContext returned by ReadPage with a BMP record found,
            // because both BMP and BMPHeader are used.
            var keypac = (BmpSaveContext) options;
            keypac.BMP.AppendPageData(image, file, keypac.BMPHeader);
        }

        public override ImGearRasterPage LoadPageData(FormatOptions options)
        {
            var keypac = (BmpSaveContext) options;
            ImGearRasterPage page = keypac.BMP.LoadPageData(keypac.BMPHeader);
            // Copies the page state reported by the BMP header onto the context, so callers read
            // it from the container's options.
            keypac.SetPageState(keypac.BMPHeader.GetPageState());
            return page;
        }
    }
}
