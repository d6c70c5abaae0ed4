/*
 * Reads TIFF files for the ImGear format pipeline: it detects the format, counts pages, builds
 * page descriptors from IFDs or from metadata gathered during detection, and decodes strips or
 * single tiles with a codec chosen by compression type. Codecs come from CodecRegistration entries
 * added through RegisterCodec and looked up by GetCodec, so registration must happen before any
 * page is decoded. Save-time behaviour comes from named control parameters that
 * InitializeParameters creates and CreateSaveOptions reads back into a TiffSaveOptions. ReadTile
 * narrows the page's strip offsets to one tile, runs the normal strip path, and then puts the
 * offsets back.
 */
using App.Strings;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.TIF;
using System.Collections;
using TiffJpegCodec;

namespace App.Tiff
{
    internal partial class ExtraChannelReader : Formats2.FormatHandlerBase
    {
        /// <summary>
        /// CodecRegistration entries added by RegisterCodec and scanned in insertion order by
        /// GetCodec.
        /// </summary>
        private ArrayList handlers;
        private ArrayList channelList;

        /// <summary>
        /// Normalises a tag value that may be stored as a short, a byte, or an array of either into
        /// a short array. Any other type, including null, gives null.
        /// </summary>
        static public short[] ToShortArray(object value)
        {
            short[] result = null;

            if (value is short)
            {
                result = new short[1];
                result[0] = (short)value;
            }
            else if (value is short[])
            {
                short[] source = (short[])value;
                // A short[] is cloned so that callers can change the result without touching the
                // array held in the tag.
                result = (short[])source.Clone();
            }
            else if (value is byte)
            {
                result = new short[1];
                // A byte widens to a short as 0..255, so the value never turns negative.
                result[0] = (byte)value;
            }
            else if (value is byte[])
            {
                byte[] bytes = (byte[])value;
                result = new short[bytes.Length];
                for (int index = 0; index < result.Length; ++index)
                {
                    result[index] = (short)bytes[index];
                }
            }

            return result;
        }

        /// <summary>
        /// Scans handlers linearly and builds a codec from the first registration whose Kind
        /// matches, so if two registrations share a kind, the earlier one wins. Items that are not
        /// CodecRegistration are skipped.
        /// </summary>
        private StripCursor GetCodec(CodecKind kind, ImGearDIB dib, TiffImageInfo info, IO2.ChunkContext stream, Metadata.DecodeOptions decodeOptions)
        {
            foreach (object item in handlers)
            {
                CodecRegistration registration = item as CodecRegistration;
                if (registration != null && registration.Kind == kind)
                {
                    return registration.CreateCodec(dib, info, stream, decodeOptions);
                }
            }

            // When no registration matches, this reports IGRCOMMON_NOT_AVAILABLE with the
            // requested kind's name inside the message.
            ImGearException.ThrowError(ImGearErrorCodes.IGRCOMMON_NOT_AVAILABLE, StringDecoderThree.DecodeString(919233893) + kind.ToString() + TextResolver2.GetString(919233896));
            return null;
        }

        internal void RegisterCodec(CodecRegistration registration)
        {
            handlers.Add(registration);
        }

        public override bool CanSaveMultiPage(IO2.ChunkContext stream)
        {
            // Multi-page save capability is not answered here. Any call is reported as an obsolete
            // function.
            ImGearException.ThrowError(ImGearErrorCodes.IGRCOMMON_FUNCTION_IS_OBSOLETE, StringDecoderOne.DecodeString(919233899));
            return false;
        }

        /// <summary>
        /// Detection succeeds either from TIFF metadata already attached to detectData or from the
        /// file's header bytes. The header path reads from the stream's current position.
        /// </summary>
        public override bool DetectFormat(IO2.ChunkContext stream, ref IGDetectData detectData)
        {
            bool detected = false;

            // Metadata counts only when its child is a tree and the node is tagged as TIFF, so
            // metadata from another format falls through to the byte check.
            if (detectData.Metadata != null && detectData.Metadata.Child is ImGearMetadataTree
                && ((ImGearMetadataNode)detectData.Metadata).Format == ImGearMetadataFormats.TIFF)
            {
                detected = true;
            }

            if (detected)
                return detected;

            byte[] header = new byte[2];
            int bytesRead = stream.Read(header, 0, 2);

            // A stream shorter than two bytes cannot hold a byte-order mark, so it is rejected.
            if (bytesRead != 2)
                return detected;

            // The marks 0x4949 ("II") and 0x4D4D ("MM") read the same in either byte order, so
            // decoding as little-endian is enough to test both.
            short byteOrder = ByteOrdering.ByteOrder.ToInt16(header, 0, ByteOrdering.ByteOrder2.LittleEndian);

            if (byteOrder != 0x4949 && byteOrder != 0x4D4D)
                return detected;

            // Even with a valid mark, a file whose third byte is 188 is rejected, so files that
            // share the II/MM prefix but carry this marker are not claimed as TIFF.
            byte hdPhotoMarker = 188;
            if (stream.ReadByte() == hdPhotoMarker)
                return detected;

            return true;
        }

        /// <summary>
        /// Rewinds to offset 0 before walking the IFD chain, so the count does not depend on where
        /// earlier reads left the stream.
        /// </summary>
        public override int GetPageCount(IO2.ChunkContext stream, Metadata.EncodeSettings settings)
        {
            ByteOrderHeader header = new ByteOrderHeader();

            stream.Seek(0, StreamSeeking.SeekMode.Begin);
            header.ReadIfds(stream, true);
            header.AddHeaderMetadata();

            return header.GetPageCount();
        }

        /// <summary>
        /// Sets the format identity (ID, names, extension and MIME type) that the base handler
        /// exposes.
        /// </summary>
        private void InitializeInfo()
        {
            m_ID = ImGearFormats.TIF;
            m_Name = StringDecoderOne.DecodeString(919233898);
            m_FullName = StringDecoderTwo.DecodeString(919233892);
            m_DefaultExtension = StringDecoder.Decode(919233893);
            m_MIMEType = StringDecoderThree.DecodeString(919233892);
        }

        /// <summary>
        /// Registers the 21 named save and load parameters with their defaults. Each value's type
        /// here must match the cast that CreateSaveOptions applies when it reads that parameter
        /// back; for example, an int default read through a bool cast would throw
        /// InvalidCastException.
        /// </summary>
        private void InitializeParameters()
        {
            m_Parameters.Add(new ImGearControlParameter(StringDecoderB.Decode(919233898), false));
            m_Parameters.Add(new ImGearControlParameter(TextResolver.GetString(919233902), ImGearFillOrder.FillOrder1));
            m_Parameters.Add(new ImGearControlParameter(StringDecoder.Decode(919233892), ImGearPhotoInterpretations.ImGearStandard));
            m_Parameters.Add(new ImGearControlParameter(TextResolver2.GetString(919233899), true));
            m_Parameters.Add(new ImGearControlParameter(MessageStringCache.GetMessage(919233893), ImGearStripModes.Fixed));
            m_Parameters.Add(new ImGearControlParameter(StringDecoderThree.DecodeString(919233895), 32768));
            m_Parameters.Add(new ImGearControlParameter(StringDecoderAlt.Decode(919233897), 1));
            m_Parameters.Add(new ImGearControlParameter(StringDecoderTwo.DecodeString(919233895), ImGearCompressions.ImGearCompression1D));
            m_Parameters.Add(new ImGearControlParameter(StringDecoderB.Decode(919233893), 10));
            m_Parameters.Add(new ImGearControlParameter(MessageStringCache.GetMessage(919233892), 10));
            m_Parameters.Add(new ImGearControlParameter(StringDecoderAlt.Decode(919233896), 64));
            m_Parameters.Add(new ImGearControlParameter(StringDecoder.Decode(919233895), 64));
            m_Parameters.Add(new ImGearControlParameter(StringDecoderOne.DecodeString(919233893), false));
            m_Parameters.Add(new ImGearControlParameter(StringCache.GetString(919233899), false));
            m_Parameters.Add(new ImGearControlParameter(StringDecoderAlt.Decode(919233899), TextResolver2.GetString(919233898)));
            m_Parameters.Add(new ImGearControlParameter(StringDecoderOne.DecodeString(919233892), false));
            m_Parameters.Add(new ImGearControlParameter(StringCache.GetString(919233898), true));
            m_Parameters.Add(new ImGearControlParameter(StringDecoderAlt.Decode(919233898), false));
            m_Parameters.Add(new ImGearControlParameter(StringDecoderTwo.DecodeString(919233894), true));
            m_Parameters.Add(new ImGearControlParameter(StringDecoderB.Decode(919233892), true));
            m_Parameters.Add(new ImGearControlParameter(TextResolver.GetString(919233897), ImGearTIFFBitonalPaletteMode.LEGACY));
        }

        /// <summary>
        /// Copies the current values of the named parameters onto a new TiffSaveOptions, one
        /// property per parameter. ReadMetadataTree also calls this, so parameter values that a
        /// caller has changed also affect how embedded TIFF streams are parsed.
        /// </summary>
        public override Metadata.EncodeSettings CreateSaveOptions()
        {
            TiffSaveOptions options = new TiffSaveOptions();

            options.BigEndian = (bool)m_Parameters.GetByName(MessageStringCache.GetMessage(919233895)).Value;
            options.FillOrder = (ImGearFillOrder)m_Parameters.GetByName(StringDecoderB.Decode(919233895)).Value;
            options.PhotoInterp = (ImGearPhotoInterpretations)m_Parameters.GetByName(StringDecoderOne.DecodeString(919233895)).Value;
            options.IncludePageNumber = (bool)m_Parameters.GetByName(StringDecoder.Decode(919233894)).Value;
            options.StripMode = (ImGearStripModes)m_Parameters.GetByName(StringDecoderAlt.Decode(919233893)).Value;
            options.StripCount = (int)m_Parameters.GetByName(MessageStringCache.GetMessage(919233894)).Value;
            options.StripBufferSize = (int)m_Parameters.GetByName(StringDecoderB.Decode(919233894)).Value;
            options.MissingCompression = (ImGearCompressions)m_Parameters.GetByName(StringDecoderOne.DecodeString(919233894)).Value;
            options.TileHCount = (int)m_Parameters.GetByName(StringDecoder.Decode(919233889)).Value;
            options.TileHeight = (int)m_Parameters.GetByName(StringDecoderAlt.Decode(919233892)).Value;
            options.TileVCount = (int)m_Parameters.GetByName(MessageStringCache.GetMessage(919233892)).Value;
            options.TileWidth = (int)m_Parameters.GetByName(StringDecoderB.Decode(919233889)).Value;
            options.ImageBeforeIFD = (bool)m_Parameters.GetByName(StringDecoderOne.DecodeString(919233893)).Value;
            options.SavePlanar = (bool)m_Parameters.GetByName(StringDecoder.Decode(919233888)).Value;
            options.SubIFDpath = (string)m_Parameters.GetByName(StringDecoderAlt.Decode(919233899)).Value;
            options.SaveClassF = (bool)m_Parameters.GetByName(MessageStringCache.GetMessage(919233889)).Value;
            options.Save70 = (bool)m_Parameters.GetByName(StringDecoderB.Decode(919233888)).Value;
            options.SaveExif = (bool)m_Parameters.GetByName(StringDecoderOne.DecodeString(919233889)).Value;
            options.SaveExistingExif = (bool)m_Parameters.GetByName(StringDecoder.Decode(919233891)).Value;
            options.LoadFirstUnknownChannelAsPAlpha = (bool)m_Parameters.GetByName(StringDecoderAlt.Decode(919233895)).Value;
            options.BitonalPaletteMode = (ImGearTIFFBitonalPaletteMode)m_Parameters.GetByName(MessageStringCache.GetMessage(919233888)).Value;

            return options;
        }

        /// <summary>
        /// Unlike GetPageCount, this does not rewind, so it reads IFDs from the stream's current
        /// position.
        /// </summary>
        public override Metadata.DocumentInfo CreateInfoReader(IO2.ChunkContext stream, bool infoOnly, Metadata.EncodeSettings settings)
        {
            ByteOrderHeader header = new ByteOrderHeader();

            header.ReadIfds(stream, true);
            header.AddHeaderMetadata();

            return header;
        }

        /// <summary>
        /// Parses a TIFF stream that is embedded at a given offset inside a larger stream and
        /// returns a clone of the first page's metadata tree. It returns null when no valid
        /// byte-order mark sits at the offset.
        /// </summary>
        public ImGearMetadataTree ReadMetadataTree(IO2.ChunkContext stream, long offset)
        {
            stream.Seek(offset, StreamSeeking.SeekMode.Begin);

            short byteOrder = stream.ReadShort();
            if (byteOrder == 0x4949)
            {
                // The byte order is set on the stream itself, so every later multi-byte read
                // through this stream uses it until the order is changed again.
                stream.SetByteOrder(ByteOrdering.ByteOrder2.LittleEndian);
            }
            else if (byteOrder == 0x4D4D)
            {
                stream.SetByteOrder(ByteOrdering.ByteOrder2.BigEndian);
            }
            else
            {
                return null;
            }

            // Skips the two-byte version field that follows the byte-order mark.
            stream.ReadShort();

            long ifdOffset = stream.ReadLong();

            TiffSaveOptions options = (TiffSaveOptions)CreateSaveOptions();
            TiffImageInfo info = new TiffImageInfo();

            // The IFD offset is relative to the embedded header, so the base offset is added. For
            // example, with a header at 1000 and an IFD offset of 8, the seek goes to 1008.
            stream.Seek(ifdOffset + offset, StreamSeeking.SeekMode.Begin);
            info.ReadPageWithDepth(stream, options, new ImGearLoadOptions(), (int)offset);

            return (ImGearMetadataTree)((ImGearMetadataNode)info.GetMetadata()).Clone();
        }

        /// <summary>
        /// Sets the stream's byte order from the value held in the IsMasterIFD leaf of the document
        /// metadata. A missing tree, a missing leaf, or a value other than 0x4949 or 0x4D4D leaves
        /// the current order in place.
        /// </summary>
        private void ReadTags(ImGearMetadataTree tree, IO2.ChunkContext stream)
        {
            if (tree == null)
                return;

            ImGearMetadataLeaf leaf = FindTag(tree, ImGearTIFTagIDs.IsMasterIFD);
            if (leaf == null)
                return;

            short byteOrder = (short)ToInt(leaf.Data);
            if (byteOrder == 0x4949)
                stream.SetByteOrder(ByteOrdering.ByteOrder2.LittleEndian);
            else if (byteOrder == 0x4D4D)
                stream.SetByteOrder(ByteOrdering.ByteOrder2.BigEndian);
        }

        public override Metadata.FormatOptions LoadPageUnsupported(IO2.ChunkContext stream, int pageIndex, bool infoOnly, Metadata.EncodeSettings settings)
        {
            ImGearException.ThrowError(ImGearErrorCodes.IGRCOMMON_FUNCTION_IS_OBSOLETE, TextResolver2.GetString(919233893));
            return null;
        }

        /// <summary>
        /// Builds the page descriptor for pageIndex. For page 0 it first tries the TIFF metadata
        /// tree gathered during detection; otherwise, or if that gives nothing, it walks the file's
        /// IFDs.
        /// </summary>
        public override Metadata.FormatOptions LoadPages(IO2.ChunkContext stream, int pageIndex, bool infoOnly, Metadata.EncodeSettings settings, IGDetectData detectData, ImGearLoadOptions loadOptions)
        {
            Metadata.FormatOptions page = null;

            if (detectData.Metadata != null && pageIndex == 0 && detectData.Metadata.Child is ImGearMetadataTree
                && ((ImGearMetadataNode)detectData.Metadata).Format == ImGearMetadataFormats.TIFF)
            {
                ImGearMetadataTree tree = (ImGearMetadataTree)detectData.Metadata.Child;

                // An empty tree cannot describe a page, so the stream path is used instead.
                if (tree.Children.Count != 0)
                {
                    page = this.CreatePageFromMetadata(stream, (TiffSaveOptions)settings, tree);

                    if (page != null && detectData.DocumentMetadata != null)
                        ReadTags((ImGearMetadataTree)detectData.DocumentMetadata.Child, stream);
                }
            }

            if (page != null)
                return page;

            ByteOrderHeader header = new ByteOrderHeader();

            stream.Seek(0, StreamSeeking.SeekMode.Begin);
            // Reads offsets only as far as needed, up to pageIndex + 1 pages. For example, asking
            // for page 2 of a two-page file finds two offsets, and the check below then reports
            // PAGE_NOT_FOUND with 2 and 2.
            header.ReadPageOffsets(stream, true, pageIndex + 1);

            if (pageIndex >= header.GetPageCount())
                ImGearException.ThrowError(ImGearErrorCodes.IGRCOMMON_PAGE_NOT_FOUND, StringDecoderTwo.DecodeString(919233889), pageIndex, header.GetPageCount());

            stream.Seek((long)header.GetPageOffset(pageIndex), StreamSeeking.SeekMode.Begin);
            page = this.CreatePageFromStream(stream, (TiffSaveOptions)settings, loadOptions);

            return page;
        }

        /// <summary>
        /// Decodes the strip data of a page into page.DIB. A codec is chosen by the compression in
        /// the page descriptor and then passed to ReadStripData.
        /// </summary>
        public override void EncodePage(ImGearRasterPage page, IO2.ChunkContext stream, Metadata.FormatOptions pageOptions)
        {
            TiffImageInfo info = (TiffImageInfo)pageOptions;
            ImGearDIB dib = page.DIB;

            StripCursor codec = null;

            switch (info.Compression)
            {
                case ImGearTIFFCompression.Uncompressed:
                    codec = GetCodec(CodecKind.Simple, dib, info, stream, new Metadata.DefaultDecodeOptions());
                    break;

                case ImGearTIFFCompression.Packbits:
                    bool oldWang = false;

                    // The old-Wang PackBits variant is used only when fill order 2 and the
                    // IsOldWang flag are both set. The stream's byte order is also passed to the
                    // PackBits options.
                    if (info.FillOrder == FillOrderKind.FillOrder2 && info.IsOldWang)
                        oldWang = true;

                    codec = GetCodec(CodecKind.Simple, dib, info, stream, new Codecs.PackBitsOptions(oldWang, stream.GetByteOrder()));
                    break;

                // CCITT 1D, Group 3 and Group 4 all share the Group34 codec, which receives no
                // decode options.
                case ImGearTIFFCompression.CCITT_1D:
                case ImGearTIFFCompression.GROUP_3:
                case ImGearTIFFCompression.GROUP_4:
                    codec = GetCodec(CodecKind.Group34, dib, info, stream, null);
                    break;

                case ImGearTIFFCompression.LZW:
                    codec = GetCodec(CodecKind.LZW, dib, info, stream, null);
                    break;

                case ImGearTIFFCompression.JPEG:
                case ImGearTIFFCompression.JPEG_2:
                    codec = GetCodec(CodecKind.JPEG, dib, info, stream, null);
                    break;

                case ImGearTIFFCompression.DeflateObsolete:
                case ImGearTIFFCompression.Deflate:
                    codec = GetCodec(CodecKind.Deflate, dib, info, stream, null);
                    break;

                // Any other compression value is reported as illegal data.
                default:
                    ImGearException.ThrowError(ImGearErrorCodes.IGRCOMMON_ILLEGAL_DATA);
                    break;
            }

            try
            {
                // An EndOfStreamException from a truncated stream is caught here, so the read
                // stops without that exception reaching the caller.
                ReadStripData(dib, stream, info, codec);
            }
            catch (System.IO.EndOfStreamException)
            {
            }
        }

        /// <summary>
        /// Parses the IFD at the given offset into a new TiffImageInfo and attaches the default
        /// TiffSaveOptions that were used for parsing.
        /// </summary>
        public Metadata.FormatOptions CreateWritePage(IO2.ChunkContext stream, ImGearMetadataTree tree, int offset)
        {
            TiffImageInfo info = new TiffImageInfo();

            Metadata.EncodeSettings options = new TiffSaveOptions();

            info.ParseIfd(stream, options, tree, offset);
            info.options = (TiffSaveOptions)options;

            return info;
        }

        public Metadata.FormatOptions CreatePageFromMetadata(IO2.ChunkContext stream, Metadata.EncodeSettings settings, ImGearMetadataTree tree)
        {
            TiffImageInfo info = new TiffImageInfo();

            // The descriptor receives a clone of the tree instead of the caller's instance.
            info.SetMetadata((ImGearMetadataTree)((ImGearMetadataNode)tree).Clone());
            // The layout described by the metadata is validated against the stream before the
            // descriptor is returned.
            info.ValidateLayout(stream, (TiffSaveOptions)settings);
            info.options = (TiffSaveOptions)settings;

            return info;
        }

        /// <summary>
        /// Expects the stream to be positioned at the page's IFD already, which LoadPages ensures
        /// by seeking to the page offset first.
        /// </summary>
        public Metadata.FormatOptions CreatePageFromStream(IO2.ChunkContext stream, Metadata.EncodeSettings settings, ImGearLoadOptions loadOptions)
        {
            TiffImageInfo info = new TiffImageInfo();

            info.ReadWithOptions(stream, (TiffSaveOptions)settings, loadOptions);
            info.options = (TiffSaveOptions)settings;

            return info;
        }

        /// <summary>
        /// Returns 0 x 0 for descriptors that are not TiffImageInfo.
        /// </summary>
        public override ImGearSize GetPageSize(Metadata.FormatOptions pageOptions)
        {
            ImGearSize size = new ImGearSize();
            size.cY = size.cX = 0;
            if (pageOptions is TiffImageInfo)
            {
                TiffImageInfo info = (TiffImageInfo)pageOptions;
                size.cY = info.Height;
                size.cX = info.Width;
            }

            return size;
        }

        /// <summary>
        /// Returns 0 x 0 unless the descriptor is a TiffImageInfo whose Tiled flag is set.
        /// </summary>
        public override ImGearSize GetTileSize(Metadata.FormatOptions pageOptions)
        {
            ImGearSize size = new ImGearSize();
            size.cX = size.cY = 0;
            
            if (pageOptions is TiffImageInfo && ((TiffImageInfo)pageOptions).Tiled)
            {
                TiffImageInfo info = (TiffImageInfo)pageOptions;
                size.cY = info.TileHeight;
                size.cX = info.TileWidth;
            }

            return size;
        }

        public override bool IsTiled(Metadata.FormatOptions pageOptions)
        {
            bool tiled = false;
            if (pageOptions is TiffImageInfo)
            {
                tiled = ((TiffImageInfo)pageOptions).Tiled;
            }

            return tiled;
        }

        /// <summary>
        /// Decodes one tile by swapping the tile's offsets into StripOffsets, running EncodePage,
        /// and then restoring the original offsets. A tile index beyond the offset table does
        /// nothing.
        /// </summary>
        public override void ReadTile(ImGearRasterPage page, IO2.ChunkContext stream, Metadata.FormatOptions pageOptions, IImGearPoint tile)
        {
            TiffImageInfo info = (TiffImageInfo)pageOptions;

            this.GetTileSize(pageOptions);

            // Ceiling division gives the number of tile columns. For example, a width of 1000 with
            // tiles 256 wide gives 3 + 1 = 4 columns, so tile (1,2) has index 1 + 2*4 = 9.
            int tilesAcross = info.Width / info.TileWidth + (info.Width % info.TileWidth > 0 ? 1 : 0);
            int tileIndex = tile.X + tile.Y * tilesAcross;

            if (tileIndex < info.StripOffsets.Length)
            {
                int[] originalOffsets = info.StripOffsets;
                int[] tileOffsets = null;

                // Chunky data stores all channels of a tile together, so a single offset is
                // enough.
                if (info.PlanarConfig == PlanarConfig2.CHUNKY)
                {
                    tileOffsets = new int[1];
                    tileOffsets[0] = info.StripOffsets[tileIndex];
                }
                else
                {
                    int offsetIndex = 0;
                    int channelCount = page.DIB.ChannelDepths.Length;
                    // Planar data stores one full set of tiles per channel. For example, a
                    // 1000x600 image with 256-pixel tiles has 4*3 = 12 tiles per plane, so tile 9
                    // of channel 2 sits at index 9 + 2*12 = 33.
                    int tilesPerPlane = tilesAcross * (info.Height / info.TileHeight + (info.Height % info.TileHeight > 0 ? 1 : 0));

                    tileOffsets = new int[channelCount];

                    for (int channel = 0; channel < channelCount; ++channel)
                    {
                        offsetIndex = tileIndex + channel * tilesPerPlane;

                        // A channel whose index runs past the table keeps offset 0.
                        if (offsetIndex < info.StripOffsets.Length)
                        {
                            tileOffsets[channel] = info.StripOffsets[offsetIndex];
                        }
                    }
                }

                info.StripOffsets = tileOffsets;
                this.EncodePage(page, stream, pageOptions);
                // The full offset table is restored so that later tile or page reads see the
                // complete layout again.
                info.StripOffsets = originalOffsets;
            }
        }
    }
}
