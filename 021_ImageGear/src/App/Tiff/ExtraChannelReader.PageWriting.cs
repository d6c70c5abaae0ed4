/*
 * Writes one raster page into a TIFF stream and patches the IFD chain of a file that already has
 * pages. SavePage picks a conversion for the requested compression, builds the page's tag tree,
 * adds optional EXIF sub-IFDs and a re-serialized XMP packet, and then writes the image data and
 * the IFDs in either order, with each IFD on an even offset. WriteIfdEntries relinks the next-IFD
 * pointers so the new IFD takes a page slot. WriteStripTags then renumbers the page tags of every
 * IFD in the chain.
 */
using System;
using ImageGear.Core;
using ImageGear.Formats;
using Compression;
using Formats2;
using IO2;
using IO3;
using Metadata;
using Pages;
using Tiff.Decoders;
using TiffJpegCodec;

namespace App.Tiff
{
    internal partial class ExtraChannelReader : FormatHandlerBase
    {
        /// <summary>
        /// Typed values are built by casting raw numbers, and the rest of the file uses only these
        /// names.
        /// </summary>
        private const ImGearCompressions JpegCompression = (ImGearCompressions)7;
        private const ImGearFormats JpegFormatId = (ImGearFormats)46;
        private const ImGearFormats TiffFormatId = (ImGearFormats)20;
        private const ImGearErrorCodes CompressionNotSupported = (ImGearErrorCodes)21;
        private const ImGearMetadataFormats TiffMetadataFormat = (ImGearMetadataFormats)20;
        private const ImGearMetadataFormats JpegMetadataFormat = (ImGearMetadataFormats)46;
        private const ImGearMetadataFormats XmpLeafFormat = (ImGearMetadataFormats)3000;
        private const int WrappedMetadataFormat = 1300;
        private const ImGearTIFTagIDs ExifNodeId = (ImGearTIFTagIDs)20;
        private const ImGearTIFTagIDs NewSubfileTypeTag = (ImGearTIFTagIDs)254;
        private const ImGearTIFTagIDs PageNumberTag = (ImGearTIFTagIDs)297;
        private const ImGearJPEGTagIDs App1MarkerId = (ImGearJPEGTagIDs)65505;
        private const ImGearEXIFTagIDs ExifIfdId = (ImGearEXIFTagIDs)1100;
        private const ImGearNativeDataTypes ByteDataType = (ImGearNativeDataTypes)2;
        private const ImGearSavingModes OverwriteMode = (ImGearSavingModes)0;
        private const ImGearSavingModes ReplaceMode = (ImGearSavingModes)3;
        private const int XmpTagId = 700;

        public int SavePage(ImGearRasterPage page, ChunkContext stream, int pageIndex, int pageCount, ImGearCompressions compression, EncodeSettings settings, int nextIfdOffset, bool writePageTags, ImGearSaveOptions saveOptions)
        {
            // The cast goes through object and throws if settings is not a TiffSaveOptions.
            TiffSaveOptions options = (TiffSaveOptions)(object)settings;
            int ifdPosition;
            ConversionInfo conversion;
            if (compression == JpegCompression)
            {
                // For JPEG compression the conversion comes from the JPEG filter's own save
                // options, with Allow32bit turned off. Any other compression uses the base
                // handler's conversion.
                JpegFormat jpegFormat = (JpegFormat)(object)ImGearFileFormats.Filters.Get(JpegFormatId);
                JpegFormat.JpegSaveOptions jpegOptions = (JpegFormat.JpegSaveOptions)(object)((TiffFormatProvider)jpegFormat).GetSaveOptions();
                JpegCodec.JpegScanInfo scanInfo = new JpegCodec.JpegScanInfo(jpegOptions);
                scanInfo.Allow32bit = false;
                conversion = JpegCodec.CreateConversionInfo(page, scanInfo, true, saveOptions);
            }
            else
            {
                conversion = base.CreateConversionInfo(page, settings, compression, saveOptions);
            }
            // A null conversion means no path could handle this page and compression, so the
            // method throws and passes the compression value.
            if ((object)conversion == null)
            {
                ImGearException.ThrowError(CompressionNotSupported, TextResolver.GetString(919233896), 20, (int)compression);
            }
            // Disposing the conversion here ends its life with the page, so every step that uses
            // it must stay inside this block.
            using (conversion)
            {
                TiffImageInfo imageInfo = new TiffImageInfo();
                imageInfo.options = options;
                imageInfo.Configure(page, compression, options, conversion);
                imageInfo.CreateMetadataTree();
                // The EXIF decision is made apart from writePageTags, so the EXIF IFDs are built
                // even when the page tags are skipped.
                bool saveExif = ShouldSaveExif(options, page.Metadata);
                if (writePageTags)
                {
                    imageInfo.WriteTiffTags(page, pageIndex, pageCount, options);
                    imageInfo.WriteExifMetadata(page.Metadata, options);
                }
                imageInfo.UpdatePhotoshopMetadata(page.Metadata != null ? (ImGearMetadataTree)(object)page.Metadata.Child : null);
                imageInfo.WriteTags(conversion);
                imageInfo.WriteColorSpaceTags(page, conversion);

                ImGearMetadataTree exifIfd = null;
                ImGearMetadataTree gpsIfd = null;
                ImGearMetadataTree interopIfd = null;
                int exifSize = 0;
                if (saveExif)
                {
                    ImGearMetadataTree sourceTree = page.Metadata != null ? (ImGearMetadataTree)(object)page.Metadata.Child : null;
                    ImGearMetadataTree exifTree = null;
                    // An existing EXIF tree is found by the shape of the root: a TIFF-format root
                    // is used whole, the wrapped format is searched for its ExifNodeId child, and
                    // JPEG metadata is searched under the App1 marker. Any other format, or no
                    // match, falls through to a new tree.
                    if (page.Metadata != null && page.Metadata.Child != null && options.SaveExistingExif)
                    {
                        ImGearMetadataTree existingExif = null;
                        if (sourceTree.Format == TiffMetadataFormat)
                        {
                            existingExif = sourceTree;
                        }
                        else if ((int)sourceTree.Format == WrappedMetadataFormat)
                        {
                            existingExif = sourceTree.Children.FindChild(ExifNodeId);
                        }
                        else if (sourceTree.Format == JpegMetadataFormat)
                        {
                            existingExif = sourceTree.Children.FindPath(new Enum[] { App1MarkerId, ExifNodeId });
                        }
                        if (existingExif != null)
                        {
                            // The update and split below act on this clone, not on the node held
                            // by the page's metadata.
                            exifTree = (ImGearMetadataTree)(object)existingExif.Clone();
                        }
                    }
                    if (exifTree == null)
                    {
                        exifTree = ExtendedJpegCodec.CreateExifTree();
                    }
                    // A tree without an Exif IFD node gets a new one, so UpdateExifIfd always has
                    // a node to fill from the DIB and the conversion.
                    ImGearMetadataTree exifIfdNode = exifTree.Children.FindChild(ExifIfdId);
                    if (exifIfdNode == null)
                    {
                        exifIfdNode = ExtendedJpegCodec.CreateExifIfd();
                        exifTree.Children.Add(exifIfdNode);
                    }
                    ExtendedJpegCodec.UpdateExifIfd(exifIfdNode, page.DIB, compression, conversion);
                    // Splits the tree into the main EXIF, GPS and interop IFD trees and fills
                    // exifSize. These trees are laid out and written after the page IFD.
                    ExtendedJpegCodec.SplitExifTree(exifTree, ref exifSize, ref exifIfd, ref gpsIfd, ref interopIfd);
                }

                if (page.Metadata != null)
                {
                    // The XMP copy is retargeted to TIFF and merged with the page tags and with
                    // the EXIF IFD (if there is one), so the serialized packet matches what is
                    // written.
                    ImGearMetadataTree xmpTree = ImageFileReader.FindXmpTree(page.Metadata);
                    if (xmpTree != null)
                    {
                        ImGearMetadataTree xmpCopy = (object)xmpTree.Clone() as ImGearMetadataTree;
                        ImageFileReader.SetTargetFormat(xmpCopy, TiffFormatId);
                        ImageFileReader.MergeTags(xmpCopy, imageInfo.GetTagTree());
                        if (exifIfd != null)
                        {
                            ImageFileReader.MergeExif(xmpCopy, exifIfd);
                        }
                        byte[] xmpData = ImageFileReader.SerializeXmp(xmpCopy);
                        // Any entry under XmpTagId is removed first, so the new packet replaces
                        // it. When serialization returns null, the tag is simply dropped.
                        imageInfo.GetTagTree().Children.Remove(XmpTagId);
                        if (xmpData != null)
                        {
                            ImGearMetadataLeaf xmpLeaf = new ImGearMetadataLeaf(XmpLeafFormat, XmpTagId, (object)xmpData, (object)ByteDataType, false);
                            imageInfo.GetTagTree().Children.AddOrdered(xmpLeaf);
                        }
                    }
                }
                // TIFF needs IFD entries in ascending tag order, so the tree is sorted after all
                // the additions above.
                imageInfo.GetTagTree().Children.Sort();

                if (!options.ImageBeforeIFD)
                {
                    long ifdStart = stream.GetPosition();
                    // IFDs must start on a word boundary. Adding the low bit rounds an odd
                    // position up: 1001 becomes 1002, while 1000 stays as it is.
                    ifdStart += ifdStart & 1;
                    stream.Seek(ifdStart, SeekMode.Begin);
                    ifdPosition = (int)ifdStart;
                    // The IFDs are laid out first to find their size, and that much space is
                    // reserved before the image data. After writing the image, the code returns to
                    // ifdStart to fill the gap, then seeks back to endPosition so the stream is
                    // left after the image data.
                    int ifdSize = ExtendedJpegCodec.LayoutIfds(imageInfo.GetTagTree(), exifIfd, gpsIfd, interopIfd, (int)ifdStart);
                    stream.Seek(ifdSize, SeekMode.Current);
                    WriteImageData(page, stream, imageInfo, conversion);
                    long endPosition = stream.GetPosition();
                    imageInfo.SetNextIfd(nextIfdOffset);
                    stream.Seek(ifdStart, SeekMode.Begin);
                    WriteMetadataTrees(stream, imageInfo.GetTagTree(), exifIfd, gpsIfd, interopIfd, nextIfdOffset);
                    stream.Seek(endPosition, SeekMode.Begin);
                }
                else
                {
                    // When the image comes first, the IFDs follow at the next even offset and the
                    // stream is left at the end of the IFDs.
                    WriteImageData(page, stream, imageInfo, conversion);
                    uint ifdStart = (uint)stream.GetPosition();
                    ifdStart += ifdStart & 1;
                    stream.Seek(ifdStart, SeekMode.Begin);
                    ExtendedJpegCodec.LayoutIfds(imageInfo.GetTagTree(), exifIfd, gpsIfd, interopIfd, (int)ifdStart);
                    imageInfo.SetNextIfd(nextIfdOffset);
                    ifdPosition = (int)ifdStart;
                    WriteMetadataTrees(stream, imageInfo.GetTagTree(), exifIfd, gpsIfd, interopIfd, nextIfdOffset);
                }
            }
            // The aligned IFD start is returned so that a caller can link it into the next-IFD
            // chain.
            return ifdPosition;
        }

        /// <summary>
        /// SaveExif forces EXIF output. SaveExistingExif alone writes it only when the page
        /// metadata already holds EXIF.
        /// </summary>
        private bool ShouldSaveExif(TiffSaveOptions options, ImGearMetadataHead metadata)
        {
            if (options.SaveExif)
            {
                return true;
            }
            if (options.SaveExistingExif)
            {
                return ExtendedJpegCodec.HasExif(metadata);
            }
            return false;
        }

        /// <summary>
        /// Writes the page IFD, then the EXIF, GPS and interop IFDs one after another from the
        /// current position, all with the same next offset. GPS is written only when an EXIF IFD is
        /// present, and a null tagTree writes nothing.
        /// </summary>
        private void WriteMetadataTrees(ChunkContext stream, ImGearMetadataTree tagTree, ImGearMetadataTree exifIfd, ImGearMetadataTree gpsIfd, ImGearMetadataTree interopIfd, int nextIfdOffset)
        {
            if (tagTree == null)
            {
                return;
            }
            IfdReader.WriteIfd(tagTree, stream, nextIfdOffset, 0);
            if (exifIfd != null)
            {
                IfdReader.WriteIfd(exifIfd, stream, nextIfdOffset, 0);
                if (gpsIfd != null)
                {
                    IfdReader.WriteIfd(gpsIfd, stream, nextIfdOffset, 0);
                }
            }
            if (interopIfd != null)
            {
                IfdReader.WriteIfd(interopIfd, stream, nextIfdOffset, 0);
            }
        }

        /// <summary>
        /// Walks the chain from the first-IFD link at header byte 4. It relies on each read leaving
        /// the stream just past the 4-byte link it read, so seeking back 4 bytes overwrites that
        /// link with ifdOffset.
        /// </summary>
        private void WriteIfdEntries(ChunkContext stream, int pageIndex, int pageCount, int ifdOffset, ImGearSavingModes savingMode)
        {
            bool isFirstPage = pageIndex == 0;
            stream.Seek(4L, SeekMode.Begin);
            int nextOffset = stream.ReadInt32();
            if (savingMode == ReplaceMode)
            {
                // In ReplaceMode the walk stops one IFD earlier, so nextOffset names the IFD being
                // replaced and followingOffset names the one that will follow the new IFD.
                pageIndex--;
            }
            for (int i = 0; i < pageIndex && i < pageCount; i++)
            {
                stream.Seek(nextOffset, SeekMode.Begin);
                nextOffset = IfdReader.ReadNextIfdOffset(stream);
            }
            if (savingMode == ReplaceMode)
            {
                long position = stream.GetPosition();
                stream.Seek(nextOffset, SeekMode.Begin);
                int followingOffset = IfdReader.ReadNextIfdOffset(stream);
                // For page 0 there is no previous IFD, so the header link is rewritten and the new
                // IFD points at the old second IFD. For page 2, the walk stops after IFD0's link.
                // Reading IFD1's link gives IFD2, and reading IFD2's link gives IFD3. IFD1's link
                // is then set to the new IFD, which points to IFD3, so the new IFD takes page 2's
                // place.
                if (isFirstPage)
                {
                    stream.Seek(position, SeekMode.Begin);
                }
                else
                {
                    if (followingOffset > 0)
                    {
                        stream.Seek(followingOffset, SeekMode.Begin);
                        followingOffset = IfdReader.ReadNextIfdOffset(stream);
                    }
                    stream.Seek(nextOffset, SeekMode.Begin);
                    IfdReader.ReadNextIfdOffset(stream);
                }
                nextOffset = followingOffset;
            }
            stream.Seek(-4L, SeekMode.Current);
            stream.WriteInt32(ifdOffset);
            // OverwriteMode skips the IFD that held the slot, so the new IFD takes its place. In
            // any other mode except ReplaceMode, the new IFD points at that IFD, which then
            // follows it.
            if (savingMode == OverwriteMode && nextOffset != 0)
            {
                stream.Seek(nextOffset, SeekMode.Begin);
                nextOffset = IfdReader.ReadNextIfdOffset(stream);
            }
            // The new IFD's own next link is found by reading it and stepping back 4 bytes, then
            // set to nextOffset.
            stream.Seek(ifdOffset, SeekMode.Begin);
            IfdReader.ReadNextIfdOffset(stream);
            stream.Seek(-4L, SeekMode.Current);
            stream.WriteInt32(nextOffset);
        }

        private void WriteStripTags(ChunkContext stream, int pageIndex, int pageCount, ImGearSavingModes savingMode)
        {
            // ReplaceMode keeps the page count; other modes add one. For example, pageCount 3 in a
            // non-replace mode numbers the pages 0 to 3 out of 4.
            int totalPages = savingMode == ReplaceMode ? pageCount : pageCount + 1;
            ushort[] pageNumber = new ushort[2];
            pageNumber[0] = 0;
            pageNumber[1] = (ushort)totalPages;
            stream.Seek(4L, SeekMode.Begin);
            int ifdOffset = stream.ReadInt32();
            for (int i = 0; i < totalPages; i++)
            {
                stream.Seek(ifdOffset, SeekMode.Begin);
                IfdReader.WriteTag(stream, NewSubfileTypeTag, TiffDataType.LONG, 1, (object)2u);
                stream.Seek(ifdOffset, SeekMode.Begin);
                pageNumber[0] = (ushort)i;
                // The value returned by the page-number write is used as the offset of the next
                // IFD to visit.
                ifdOffset = IfdReader.WriteTag(stream, PageNumberTag, TiffDataType.SHORT, 2, pageNumber);
            }
        }
    }
}
