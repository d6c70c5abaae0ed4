/*
 * Fills the TIFF tag set of a page being saved, using the save options and metadata trees that
 * were read earlier. WriteTiffTags sets the page-level tags: subfile type, page number, software,
 * timestamp and artist. UpdatePhotoshopMetadata rebuilds a Photoshop resource block around this
 * object's extra-channel info, channel names and resolution, then stores the block as one binary
 * tag. WriteExifMetadata copies leaves out of a TIFF, EXIF or JPEG tree and sets the Exif and GPS
 * IFD tags. All tags go through SetTag or SetLeafTag on this same object, and each leaf passed to
 * SetLeafTag is first screened by HasSupportedDataType.
 */
namespace App.Tiff
{
    using App.Imaging;
    using App.Strings;
    using ImageGear.Core;
    using ImageGear.Formats;
    using System;
    using System.Globalization;
    using TiffJpegCodec;
    using global::Tiff.Decoders;

    internal partial class ExtraChannelReader : global::Formats2.FormatHandlerBase
    {
        public partial class TiffImageInfo : global::Metadata.FormatOptions
        {
            /// <summary>
            /// Sets page-level tags from the page's position in the save and from the options.
            /// pageNumber and pageCount are written as given, with no range check against each
            /// other.
            /// </summary>
            public void WriteTiffTags(ImGearRasterPage page, int pageNumber, int pageCount, TiffSaveOptions options)
            {
                uint subfileType;
                short[] pageNumbers;
                string software, dateTime, artist;
                DateTime now;

                // Starts at 0 and ORs in 2 only for multi-page output. A single page, or a
                // pageCount of 0 or less, writes 0, while a three-page save writes 2.
                subfileType = 0;
                if (pageCount > 1)
                {
                    subfileType |= 2; // Multiple pages.
                }
                // The uint is cast to int for SetTag, but the tag keeps the UINT32 native type.
                SetTag(ImGearTIFTagIDs.TIF_NewSubfileType, (int)subfileType,
                    ImGearNativeDataTypes.IG_DATATYPE_UINT32);

                // The pair is written only on request. Index 0 holds this page's number and index
                // 1 the total, stored as UINT16. The short casts keep only the low 16 bits, so a
                // count of 70000 becomes 4464.
                if (options.IncludePageNumber)
                {
                    pageNumbers = new short[2];
                    pageNumbers[0] = (short)pageNumber;
                    pageNumbers[1] = (short)pageCount;
                    SetTag(ImGearTIFTagIDs.TIF_PageNumber, pageNumbers,
                        ImGearNativeDataTypes.IG_DATATYPE_UINT16);
                }

                // The software text comes from the string decoder, not from the page or the
                // options.
                software = StringDecoder.Decode(919233917);
                SetTag(ImGearTIFTagIDs.TIF_Software, software,
                    ImGearNativeDataTypes.IG_DATATYPE_ASCII);

                // The timestamp is the local clock at write time, not the image's capture time.
                // Formatting with the invariant culture keeps digits and separators independent of
                // the machine's culture settings.
                now = DateTime.Now;
                dateTime = now.ToString(StringDecoderOne.DecodeString(919233891),
                    CultureInfo.InvariantCulture);
                SetTag(ImGearTIFTagIDs.TIF_DateTime, dateTime,
                    ImGearNativeDataTypes.IG_DATATYPE_ASCII);

                // Artist is written only when SaveClassF is off. With it on, no Artist tag is set
                // here at all.
                if (!options.SaveClassF)
                {
                    artist = Artist;
                    SetTag(ImGearTIFTagIDs.TIF_Artist, artist,
                        ImGearNativeDataTypes.IG_DATATYPE_ASCII);
                }
            }

            /// <summary>
            /// Builds the tag 34377 payload. It starts from any Photoshop block in the source
            /// metadata, replaces resources 1007 and 1006 with this object's extra-channel info and
            /// names, carries IPTC over as resource 1028 and applies Resolution. It then serializes
            /// the result into one UINT8 leaf. A null metadata tree writes nothing.
            /// </summary>
            public void UpdatePhotoshopMetadata(ImGearMetadataTree metadata)
            {
                ImGearMetadataLeaf photoshopLeaf;
                ImGearMetadataTree photoshopTree, sourceTree, app13Tree, displayInfo, channelNames;
                ImGearMetadataTree iptcTree, iptcResource, iptcCopy;
                byte[] encodedNames, photoshopBytes;

                if (metadata == null)
                {
                    return;
                }

                // A TIFF source keeps the block directly under TIF_Photoshop. Failing that, a JPEG
                // source keeps it under APP13 and then PHOTOSHOP.
                sourceTree = metadata.Children.LookUp(
                    ImGearTIFTagIDs.TIF_Photoshop) as ImGearMetadataTree;
                if (sourceTree == null)
                {
                    app13Tree = metadata.Children.LookUp(ImGearJPEGTagIDs.APP13) as ImGearMetadataTree;
                    if (app13Tree != null)
                    {
                        sourceTree = app13Tree.Children.LookUp(
                            ImGearJPEGTagIDs.PHOTOSHOP) as ImGearMetadataTree;
                    }
                }
                // With no existing block, an empty tree tagged 34377 is started. Otherwise the
                // edits below go into the object returned by Clone, not into sourceTree itself.
                if (sourceTree == null)
                {
                    photoshopTree = new ImGearMetadataTree(ImGearMetadataFormats.xTIFF, 34377);
                }
                else
                {
                    photoshopTree = (ImGearMetadataTree)sourceTree.Clone();
                }

                // Any resource found under IG_PS_DISPLAY_INFO is removed and unlinked from the
                // source tree before the fresh one is added, so the found one does not stay beside
                // the new one.
                displayInfo = (ImGearMetadataTree)photoshopTree.Children.LookUp(
                    ImGearPHOTOSHOPTagIDs.IG_PS_DISPLAY_INFO);
                if (displayInfo != null)
                {
                    photoshopTree.Children.Remove(displayInfo);
                    displayInfo.Unlink(sourceTree);
                }

                // The rebuilt 1007 resource holds two leaves in this order: a UINT16 count equal
                // to PhotoshopExtraChannelsInfo.Length, then the info array itself as binary data
                // under tag 4. An info array of 14 entries gives a count leaf of 14.
                displayInfo = new ImGearMetadataTree(
                    ImGearMetadataFormats.xPHOTOSHOP,
                    1007,
                    StringDecoderAlt.Decode(919233888));
                displayInfo.Children.Add(new ImGearMetadataLeaf(
                    ImGearMetadataFormats.xPHOTOSHOP,
                    1007,
                    PhotoshopExtraChannelsInfo.Length,
                    ImGearNativeDataTypes.IG_DATATYPE_UINT16,
                    false,
                    StringDecoderThree.DecodeString(919233894)));
                displayInfo.Children.Add(new ImGearMetadataLeaf(
                    ImGearMetadataFormats.xPHOTOSHOP,
                    4,
                    PhotoshopExtraChannelsInfo,
                    ImGearNativeDataTypes.IG_DATATYPE_BINARY, false));
                photoshopTree.Children.Add(displayInfo);

                // Resource 1006 goes through the same remove-then-rebuild steps as 1007, but the
                // lookup here is by number rather than by enum.
                channelNames = (ImGearMetadataTree)photoshopTree.Children.LookUp(1006);
                if (channelNames != null)
                {
                    photoshopTree.Children.Remove(channelNames);
                    channelNames.Unlink(sourceTree);
                }

                channelNames = new ImGearMetadataTree(
                    ImGearMetadataFormats.xPHOTOSHOP,
                    1006,
                    TextResolver2.GetString(919233889));
                // The names are encoded once, so the count leaf and the binary leaf describe the
                // same array. For example, a 20-byte encoding gives a count of 20.
                encodedNames = EncodeStrings(PhotoshopExtraChannelsNames);
                channelNames.Children.Add(new ImGearMetadataLeaf(
                    ImGearMetadataFormats.xPHOTOSHOP,
                    1006,
                    encodedNames.Length,
                    ImGearNativeDataTypes.IG_DATATYPE_UINT16,
                    false,
                    StringCache.GetString(919233894)));
                channelNames.Children.Add(new ImGearMetadataLeaf(
                    ImGearMetadataFormats.xPHOTOSHOP,
                    4,
                    encodedNames,
                    ImGearNativeDataTypes.IG_DATATYPE_BINARY,
                    false));
                photoshopTree.Children.Add(channelNames);

                // IPTC is searched anywhere below a TIFF tree, but only along the IFD0 then
                // TIF_IPTC path in an EXIF tree. Any other format carries no IPTC over.
                if (metadata.Format == ImGearMetadataFormats.xTIFF)
                {
                    iptcTree = metadata.Children.FindDescendant(ImGearTIFTagIDs.TIF_IPTC);
                }
                else if (metadata.Format == ImGearMetadataFormats.xEXIF)
                {
                    iptcTree = metadata.Children.FindPath(new Enum[]
                    {
                        ImGearTIFTagIDs.TIF_IFD0,
                        ImGearTIFTagIDs.TIF_IPTC
                    });
                }
                else
                    iptcTree = null;

                // Any existing 1028 resource is removed first, so only the new one remains. The
                // cloned IPTC tree is then retagged as Photoshop format, tag 1028, so it
                // serializes inside this block instead of as a TIFF entry.
                if (iptcTree != null)
                {
                    photoshopTree.Children.Remove(1028);
                    iptcResource = new ImGearMetadataTree(ImGearMetadataFormats.xPHOTOSHOP, 1028);
                    photoshopTree.Children.AddOrdered(iptcResource);
                    iptcCopy = iptcTree.Clone() as ImGearMetadataTree;
                    iptcCopy.Format = ImGearMetadataFormats.xPHOTOSHOP;
                    iptcCopy.Tag = 1028;
                    iptcResource.Children.Add(iptcCopy);
                }

                // Resolution is applied before serializing so the written bytes include it. When
                // serialization yields zero bytes, nothing is set.
                MetadataSerializer.ApplyResolution(photoshopTree, Resolution);
                photoshopBytes = MetadataSerializer.Serialize(photoshopTree);
                if (photoshopBytes.Length != 0)
                {
                    photoshopLeaf = new ImGearMetadataLeaf(
                        ImGearMetadataFormats.xTIFF,
                        34377,
                        photoshopBytes,
                        ImGearNativeDataTypes.IG_DATATYPE_UINT8,
                        false);
                    // The leaf pairs byte[] data with UINT8, which is a pairing the screening
                    // method accepts for that type.
                    if (HasSupportedDataType(photoshopLeaf))
                    {
                        SetLeafTag(photoshopLeaf);
                    }
                }
            }

            /// <summary>
            /// Copies leaves from the first child of head into tags. TIFF and EXIF trees give their
            /// TIFF-format leaves. JPEG trees give their APP1 IFD0 leaves and their IPTC block.
            /// Afterwards the Exif and GPS IFD tags are set to 0 according to the options. A head
            /// with no child writes nothing.
            /// </summary>
            public void WriteExifMetadata(ImGearMetadataHead head, TiffSaveOptions options)
            {
                ImGearMetadataTree tree, tiffTree, app1Tree, iptcTree, exifTree;
                ImGearMetadataLeaf leaf;
                ImGearMetadataNode node;
                byte[] iptcBytes;
                int index;

                // Only the first child is examined, and the cast throws if that child is not a
                // tree.
                tree = (ImGearMetadataTree)head.Child;

                if (tree == null)
                {
                    return;
                }

                if (tree.Format == ImGearMetadataFormats.xTIFF
                    || tree.Format == ImGearMetadataFormats.xEXIF)
                {
                    if (tree.Format == ImGearMetadataFormats.xTIFF)
                    {
                        tiffTree = tree;
                    }
                    else
                    {
                        // For EXIF input the leaves are taken from a TIFF-format descendant. If
                        // none is found, nothing is copied from this branch, but the IFD tags at
                        // the end are still considered.
                        tiffTree = tree.Children.FindDescendant(ImGearMetadataFormats.xTIFF);
                    }

                    if (tiffTree != null)
                    {
                        // Plain leaves are used as they are. A subtree tagged 33723 is flattened
                        // to bytes and wrapped as an INT8 leaf of the same tag. Any other subtree
                        // is skipped.
                        for (index = 0; index < tiffTree.Children.Count; index++)
                        {
                            node = tiffTree.Children[index];
                            if (node is ImGearMetadataLeaf)
                            {
                                leaf = (ImGearMetadataLeaf)node;
                            }
                            else if (node.Tag == 33723)
                            {
                                iptcBytes = MetadataBytes.ToBytes((ImGearMetadataTree)node);
                                leaf = new ImGearMetadataLeaf(ImGearMetadataFormats.xTIFF,
                                    33723,
                                    iptcBytes,
                                    ImGearNativeDataTypes.IG_DATATYPE_INT8,
                                    false);
                            }
                            else
                            {
                                leaf = null;
                            }

                            // Leaves tagged 322, 323, 324 and 325 are never copied from this
                            // branch. Any leaf whose data does not match its native type is
                            // skipped rather than written.
                            if (leaf != null
                                && HasSupportedDataType(leaf)
                                && leaf.Tag != 322
                                && leaf.Tag != 323
                                && leaf.Tag != 325
                                && leaf.Tag != 324)
                            {
                                SetLeafTag(leaf);
                            }
                        }
                    }
                }
                else if (tree.Format == ImGearMetadataFormats.xJPEG)
                {
                    // Leaves from a JPEG's existing EXIF are copied only when SaveExistingExif is
                    // set. Only direct leaves under APP1 then TIF_IFD0 are taken; nested trees
                    // there are ignored, and the 322 to 325 filter used in the TIFF branch is not
                    // applied.
                    if (options.SaveExistingExif)
                    {
                        app1Tree = tree.Children.FindPath(new Enum[]
                        {
                            ImGearJPEGTagIDs.APP1,
                            ImGearTIFTagIDs.TIF_IFD0
                        });
                        if (app1Tree != null)
                        {
                            for (index = 0; index < app1Tree.Children.Count; index++)
                            {
                                node = app1Tree.Children[index];
                                if (node is ImGearMetadataLeaf)
                                {
                                    leaf = (ImGearMetadataLeaf)node;
                                    if (HasSupportedDataType(leaf))
                                    {
                                        SetLeafTag(leaf);
                                    }
                                }
                            }
                        }
                    }

                    // The JPEG IPTC block is reached through APP13, PHOTOSHOP and then
                    // IG_PS_IPTC_NAA twice. It is copied whatever the options say, flattened and
                    // tagged 33723 in the same way as in the TIFF branch.
                    iptcTree = tree.Children.FindPath(new Enum[]
                    {
                        ImGearJPEGTagIDs.APP13,
                        ImGearJPEGTagIDs.PHOTOSHOP,
                        ImGearPHOTOSHOPTagIDs.IG_PS_IPTC_NAA,
                        ImGearPHOTOSHOPTagIDs.IG_PS_IPTC_NAA
                    });
                    if (iptcTree != null)
                    {
                        iptcBytes = MetadataBytes.ToBytes(iptcTree);
                        leaf = new ImGearMetadataLeaf(ImGearMetadataFormats.xTIFF,
                            33723, iptcBytes,
                            ImGearNativeDataTypes.IG_DATATYPE_INT8, false);
                        if (HasSupportedDataType(leaf))
                        {
                            SetLeafTag(leaf);
                        }
                    }
                }

                // The Exif IFD tag is set to 0 when SaveExif is on, or when SaveExistingExif is on
                // and head already has Exif. With SaveExif off and no Exif in head, neither IFD
                // tag is set.
                if (options.SaveExif
                    || (options.SaveExistingExif && ExtendedJpegCodec.HasExif(head)))
                {
                    SetTag(ImGearTIFTagIDs.TIF_ExifIFD, 0,
                        ImGearNativeDataTypes.IG_DATATYPE_UINT32);
                    if (options.SaveExistingExif)
                    {
                        exifTree = ExtendedJpegCodec.GetExifTree(head);
                        // The GPS IFD tag is added only when existing Exif is being kept and its
                        // tree holds a GPS-format descendant.
                        if (exifTree != null
                            && exifTree.Children.FindDescendant(ImGearMetadataFormats.xGPS) != null)
                        {
                            SetTag(ImGearTIFTagIDs.TIF_GPSIFD, 0,
                                ImGearNativeDataTypes.IG_DATATYPE_INT32);
                        }
                    }
                }
            }

            /// <summary>
            /// Reports whether a leaf's data has a CLR type that its declared native type can hold.
            /// NativeType must be a boxed ImGearNativeDataTypes value, otherwise the result is
            /// false.
            /// </summary>
            public static bool HasSupportedDataType(ImGearMetadataLeaf leaf)
            {
                bool supported;

                if (!(leaf.NativeType is ImGearNativeDataTypes))
                {
                    return false;
                }

                supported = false;
                // Integer types are grouped by width. Each width accepts the signed or unsigned
                // form, as a scalar or as an array. For example, UINT16 with short[] data passes,
                // but UINT16 with int data fails.
                switch ((ImGearNativeDataTypes)leaf.NativeType)
                {
                case ImGearNativeDataTypes.IG_DATATYPE_UNDEFINED:
                case ImGearNativeDataTypes.IG_DATATYPE_BINARY:
                case ImGearNativeDataTypes.IG_DATATYPE_UINT8:
                case ImGearNativeDataTypes.IG_DATATYPE_INT8:
                    if (leaf.Data is byte)
                        supported = true;
                    else if (leaf.Data is byte[])
                        supported = true;
                    else if (leaf.Data is sbyte)
                        supported = true;
                    else if (leaf.Data is sbyte[])
                        supported = true;
                    break;

                case ImGearNativeDataTypes.IG_DATATYPE_UINT16:
                case ImGearNativeDataTypes.IG_DATATYPE_INT16:
                    if (leaf.Data is ushort)
                        supported = true;
                    else if (leaf.Data is ushort[])
                        supported = true;
                    else if (leaf.Data is short)
                        supported = true;
                    else if (leaf.Data is short[])
                        supported = true;
                    break;

                case ImGearNativeDataTypes.IG_DATATYPE_UINT32:
                case ImGearNativeDataTypes.IG_DATATYPE_INT32:
                    if (leaf.Data is uint)
                        supported = true;
                    else if (leaf.Data is uint[])
                        supported = true;
                    else if (leaf.Data is int)
                        supported = true;
                    else if (leaf.Data is int[])
                        supported = true;
                    break;

                case ImGearNativeDataTypes.IG_DATATYPE_UINT64:
                case ImGearNativeDataTypes.IG_DATATYPE_INT64:
                    if (leaf.Data is ulong)
                        supported = true;
                    else if (leaf.Data is ulong[])
                        supported = true;
                    else if (leaf.Data is long)
                        supported = true;
                    else if (leaf.Data is long[])
                        supported = true;
                    break;

                // The floating and ASCII cases accept only a single value, so a float[] under
                // FLOAT32 or a char[] under ASCII fails.
                case ImGearNativeDataTypes.IG_DATATYPE_FLOAT32:
                    if (leaf.Data is float)
                        supported = true;
                    break;

                case ImGearNativeDataTypes.IG_DATATYPE_FLOAT64:
                    if (leaf.Data is double)
                        supported = true;
                    break;

                case ImGearNativeDataTypes.IG_DATATYPE_ASCII:
                    if (leaf.Data is string)
                        supported = true;
                    break;

                // Rationals accept one ImGearRationalInt or an array of them. Any native type
                // without a case here leaves supported at false.
                case ImGearNativeDataTypes.IG_DATATYPE_RATIONAL_INT:
                case ImGearNativeDataTypes.IG_DATATYPE_SRATIONAL_INT:
                    if (leaf.Data is ImGearRationalInt)
                        supported = true;
                    else if (leaf.Data is ImGearRationalInt[])
                        supported = true;
                    break;
                }

                return supported;
            }
        }
    }
}
