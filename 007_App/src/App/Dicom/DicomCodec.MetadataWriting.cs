/*
 * Writes a DICOM metadata tree to a stream and provides helpers for editing that tree. WriteFile
 * sets little-endian byte order, then writes a preamble of fixed size, then the file meta
 * information elements read from the root's child with key 6, adding defaults for any that are
 * missing. WriteTreeContents walks a tree recursively, writing leaves through a DicomTagWriter and
 * framing each subtree with a header tag and a delimitation tag, while the writer's m_TreeLevel
 * tracks the nesting depth. The static Add/Remove helpers replace a tag in a tree's direct
 * children by removing the first match before adding the new leaf.
 */
using System;

using App.Text;
using Dicom.TransferSyntaxTables;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.DICOM;
using ImageGear.Processing;

namespace App.Dicom
{
    internal partial class DicomCodec : DecoderBase
    {
        /// <summary>
        /// Subtrees get SequenceOfItems, except item nodes (FFFE,E000), which stay Unknown. Leaves
        /// take their VR from the DICOM dictionary and fall back to the leaf's NativeType when it
        /// holds a VR; otherwise the result is Unknown.
        /// </summary>
        private ImGearDICOMValueRepresentations GetValueRepresentation(ImGearMetadataNode metaNode)
        {
            ImGearDICOMValueRepresentations vr = ImGearDICOMValueRepresentations.Unknown;
            if (metaNode is ImGearMetadataTree)
            {
                // An item (FFFE,E000) has no value representation of its own.
                if (metaNode.Tag != unchecked((int)0xFFFEE000))
                {
                    vr = ImGearDICOMValueRepresentations.SequenceOfItems;
                }
            }
            else
            {
                IImGearMetadataDictRecord dictRecord = ImGearMetadataDictionary.LookUp(ImGearMetadataFormats.MED_DCM, metaNode.Tag);
                // A dictionary record with Tag 0 is treated as having no entry for this tag.
                if (dictRecord.Tag != 0)
                {
                    vr = ((ImGearDICOMMetadataDictRecord)dictRecord).ValueRepresentation;
                }
                else
                {
                    ImGearMetadataLeaf leaf = (ImGearMetadataLeaf)metaNode;
                    if (leaf.NativeType is ImGearDICOMValueRepresentations)
                    {
                        vr = (ImGearDICOMValueRepresentations)leaf.NativeType;
                    }
                }
            }

            return (vr);
        }

        /// <summary>
        /// Writes only the subtree's own tag, with length 0. Callers must follow it with
        /// WriteTreeContents and then WriteSequenceEnd, so that the contents and their closing
        /// delimiter come after the header.
        /// </summary>
        private void WriteTreeHeader(DicomTagWriter sdAdd, ImGearMetadataTree attrs, bool bIsDataSet)
        {
            sdAdd.WriteTag(attrs.Tag, GetValueRepresentation(attrs), 0, bIsDataSet);
        }

        /// <summary>
        /// Because GetValueRepresentation gives trees either Unknown (items) or SequenceOfItems,
        /// items are closed with an item delimitation tag and every other subtree with a sequence
        /// delimitation tag.
        /// </summary>
        private void WriteSequenceEnd(DicomTagWriter sdAdd, ImGearMetadataTree item, bool bIsDataSet)
        {
            ImGearMetadataDictionary.LookUp(ImGearMetadataFormats.MED_DCM, item.Tag);
            ImGearDICOMValueRepresentations vr = GetValueRepresentation(item);

            if (item.Tag == unchecked((int)0xFFFEE000))
            {
                // Item delimitation (FFFE,E00D)
                sdAdd.WriteTag(unchecked((int)0xFFFEE00D), vr, 0, bIsDataSet);
            }
            else if (vr == ImGearDICOMValueRepresentations.SequenceOfItems)
            {
                // Sequence delimitation (FFFE,E0DD) for undefined length sequences
                sdAdd.WriteTag(unchecked((int)0xFFFEE0DD), ImGearDICOMValueRepresentations.Unknown, 0, bIsDataSet);
            }
        }

        /// <summary>
        /// Writes the children in collection order. Only a leaf whose tag equals the tag of the
        /// leaf just before it is skipped. For example, tags A, A, B write A and B and raise one
        /// warning, but A, B, A write all three. Subtrees in between do not reset nLastTag.
        /// </summary>
        private void WriteTreeContents(DicomTagWriter sdAdd, ImGearMetadataTree nodeParent, bool bIsDataSet)
        {
            int nLastTag = 0;
            bool is_first = true;

            if ((nodeParent != null) && (nodeParent.Format == ImGearMetadataFormats.MED_DCM))
            {
                foreach (ImGearMetadataNode node in nodeParent.Children)
                {
                    if (node is ImGearMetadataLeaf)
                    {
                        ImGearMetadataLeaf attrs = (ImGearMetadataLeaf)node;

                        // is_first makes the first leaf always get written, even if its tag is 0,
                        // which is the starting value of nLastTag.
                        if ((attrs.Tag != nLastTag) || is_first)
                        {
                            if (is_first)
                            {
                                is_first = false;
                            }
                            sdAdd.WriteLeaf(attrs, bIsDataSet);
                        }
                        else
                        {
                            // The debug text appends the repeated tag in hex without leading
                            // zeros. For example, 0x00100010 becomes "100010".
                            ImGearWarning.ThrowWarning(ImGearErrorCodes.DUPLICATE_TAG_FORMAT, KeyMaterial.GetString(148705931));
                            if (ShowDebugInfo)
                            {
                                LogDebugMessage(StringCache.GetString(148705931) + Convert.ToString(nLastTag, 16));
                            }
                        }
                        nLastTag = attrs.Tag;
                    }
                    else if (node is ImGearMetadataTree)
                    {
                        // The level is raised before the header and lowered after the delimiter,
                        // so all three writes for the subtree happen one level deeper than the
                        // parent.
                        sdAdd.m_TreeLevel++;

                        WriteTreeHeader(sdAdd, (ImGearMetadataTree)node, bIsDataSet);
                        WriteTreeContents(sdAdd, (ImGearMetadataTree)node, bIsDataSet);
                        WriteSequenceEnd(sdAdd, (ImGearMetadataTree)node, bIsDataSet);

                        sdAdd.m_TreeLevel--;
                    }
                }
            }

            // This runs even when nodeParent is null or not a DICOM tree, so the writer's group is
            // closed in every case.
            if (sdAdd.m_Options.IncludeGroupLengths)
            {
                sdAdd.EndGroup();
            }
        }

        /// <summary>
        /// Returns the first matching leaf in child order, or null when there is none, when tree is
        /// null, or when tree is not a DICOM tree. With bFindPrivateTags true, only direct children
        /// are checked. With false, each non-leaf child is cast to a tree and searched depth first,
        /// and the recursive calls also pass false.
        /// </summary>
        private static ImGearMetadataLeaf FindLeaf(ImGearMetadataTree tree, ImGearDICOMTagsIDs dicomTagsID, bool bFindPrivateTags)
        {
            ImGearMetadataLeaf data = null;
            if ((tree != null) && (tree.Format == ImGearMetadataFormats.MED_DCM))
            {
                foreach (ImGearMetadataNode mNode in tree.Children)
                {
                    if (mNode is ImGearMetadataLeaf)
                    {
                        ImGearMetadataLeaf leaf = (ImGearMetadataLeaf)mNode;
                        if (leaf.Tag == (int)dicomTagsID)
                        {
                            data = leaf;
                            break;
                        }
                    }
                    else if (mNode is ImGearMetadataNode)
                    {
                        if (!bFindPrivateTags)
                        {
                            ImGearMetadataTree subTree = (ImGearMetadataTree)mNode;
                            data = FindLeaf(subTree, dicomTagsID, false);
                            if (data != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// A missing element is first added to the tree with the dictionary VR and defValue, then
        /// found again and written. TransferSyntaxUID always takes this path, so any stored value
        /// is replaced by defValue before it is written.
        /// </summary>
        private void WriteElement(ImGearMetadataTree tree, ImGearDICOMTagsIDs dicomTagsID, DicomTagWriter sdAdd, bool bIsDataSet, object defValue)
        {
            ImGearMetadataLeaf data = FindLeaf(tree, dicomTagsID, true);

            if ((data == null) || (dicomTagsID == ImGearDICOMTagsIDs.TransferSyntaxUID))
            {
                AddLeafWithDictionaryVR(tree, dicomTagsID, defValue);
                WriteLeafIfPresent(tree, dicomTagsID, sdAdd, bIsDataSet);
            }
            else
            {
                sdAdd.WriteLeaf(data, bIsDataSet);
            }
        }

        /// <summary>
        /// Searches direct children only and writes nothing when the tag is absent.
        /// </summary>
        private void WriteLeafIfPresent(ImGearMetadataTree tree, ImGearDICOMTagsIDs dicomTagsID, DicomTagWriter sdAdd, bool bIsDataSet)
        {
            ImGearMetadataLeaf data = FindLeaf(tree, dicomTagsID, true);

            if (data != null)
            {
                sdAdd.WriteLeaf(data, bIsDataSet);
            }
        }

        /// <summary>
        /// Group lengths are switched on for the meta group, and the caller's setting is put back
        /// at the end. The order of the WriteElement calls fixes the order of the elements in the
        /// output. PrivateInformation is written only if the tree already has it.
        /// </summary>
        private void WriteFileMetaInformation(DicomStream stream, ImGearMetadataTree tree, DicomFormat.DicomOptions dicomOptions)
        {
            //Save File meta information
            object pUIDversion = new byte[] { 0, 1 };
            // The UID defaults are 64 NUL characters, and the name and title defaults are 16.
            string sUID128x = new string('\0', 64); // ID_64
            string sUID16 = new string('\0', 16); // ID_16

            bool bOldStateIncludeLengths = dicomOptions.IncludeGroupLengths;
            // The flag is set before the writer is built from dicomOptions.
            dicomOptions.IncludeGroupLengths = true;
            DicomTagWriter sdAdd = new DicomTagWriter(stream, dicomOptions);

            // Anything other than a tree under key 6, including null, is replaced by a new empty
            // meta tree. That tree is not attached to tree, so in that case every element is
            // written from its default.
            ImGearMetadataNode metaNode = tree.Children.LookUp(6);
            ImGearMetadataTree metaTree;
            if (metaNode is ImGearMetadataTree)
            {
                metaTree = (ImGearMetadataTree)metaNode;
            }
            else
            {
                metaTree = new ImGearMetadataTree(ImGearMetadataFormats.MED_DCM, 6);
            }

            //First set some default DICOM attributes that might not be initialized.
            WriteElement(metaTree, ImGearDICOMTagsIDs.FileMetaInformationVersion, sdAdd, true, pUIDversion);
            WriteElement(metaTree, ImGearDICOMTagsIDs.MediaStorageSOPClassUID, sdAdd, true, sUID128x);
            WriteElement(metaTree, ImGearDICOMTagsIDs.MediaStorageSOPInstanceUID, sdAdd, true, sUID128x); // ID_64
            // The transfer syntax is derived from dicomOptions.SaveSyntax. Through WriteElement it
            // always overrides the value stored in the tree.
            WriteElement(metaTree, ImGearDICOMTagsIDs.TransferSyntaxUID, sdAdd, true, TransferSyntaxTable2.GetSyntaxId(dicomOptions.SaveSyntax));
            WriteElement(metaTree, ImGearDICOMTagsIDs.ImplementationClassUID, sdAdd, true, sUID128x); // ID_64
            WriteElement(metaTree, ImGearDICOMTagsIDs.ImplementationVersionName, sdAdd, true, sUID16);
            WriteElement(metaTree, ImGearDICOMTagsIDs.SourceApplicationEntityTitle, sdAdd, true, sUID16);
            WriteLeafIfPresent(metaTree, ImGearDICOMTagsIDs.PrivateInformation, sdAdd, true);

            // Closes the meta group while group lengths are still enabled.
            sdAdd.EndGroup();

            dicomOptions.IncludeGroupLengths = bOldStateIncludeLengths;
        }

        /// <summary>
        /// Starts with a zero-filled buffer and overlays the stored Preamble leaf byte by byte up
        /// to the shorter of the two lengths. A longer source is cut off, and a shorter one, such
        /// as 10 bytes, leaves the remaining bytes zero. The leaf's Data must be a byte array, or
        /// the cast throws. The ASCII text of a cached string is written right after the preamble.
        /// </summary>
        private void WritePreamble(DicomStream stream, ImGearMetadataTree tree)
        {
            byte[] arrPreamble = new byte[MED_DCM_PREAMBLE_SIZE];
            ArrayHelper.Fill(arrPreamble, 0);

            ImGearMetadataLeaf preambleData = FindLeaf(tree, ImGearDICOMTagsIDs.Preamble, true);

            if (preambleData != null)
            {
                byte[] arrSrcBits = (byte[])preambleData.Data;
                for (int n = 0; n < arrPreamble.Length && n < arrSrcBits.Length; n++)
                {
                    arrPreamble[n] = arrSrcBits[n];
                }
            }

            stream.Write(arrPreamble);
            stream.Write(AsciiEncoder.GetBytes(StringCache.GetString(148705928)));
        }

        private void WriteFile(DicomStream stream, ImGearMetadataTree tree, DicomFormat.DicomOptions dicomOptions)
        {
            // Set first, so that every multi-byte value written afterwards is little-endian.
            stream.SetByteOrder(ByteOrder.LittleEndian);
            WritePreamble(stream, tree);
            WriteFileMetaInformation(stream, tree, dicomOptions);
        }

        /// <summary>
        /// Checks only the tree's direct children and removes the first leaf with the tag. A
        /// matching leaf without a Parent is left in place.
        /// </summary>
        internal static void RemoveLeaf(ImGearMetadataTree tree, ImGearDICOMTagsIDs dicomTagsID)
        {
            ImGearMetadataLeaf data = FindLeaf(tree, dicomTagsID, true);

            if ((data != null) && (data.Parent != null))
            {
                tree.Children.Remove(data);
            }
        }

        /// <summary>
        /// Replaces the leaf for the tag, then appends the new leaf at the end of the children with
        /// Add.
        /// </summary>
        internal static void AddLeaf(ImGearMetadataTree tree, ImGearDICOMTagsIDs dicomTagsID, ImGearDICOMValueRepresentations vr, object value)
        {
            RemoveLeaf(tree, dicomTagsID);
            tree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.MED_DCM, (int)dicomTagsID, value, vr, true));
        }

        /// <summary>
        /// Same as AddLeaf, except the new leaf is inserted through Children.AddOrdered instead of
        /// Add.
        /// </summary>
        internal static void AddOrderedLeaf(ImGearMetadataTree tree, ImGearDICOMTagsIDs dicomTagsID, ImGearDICOMValueRepresentations vr, object value)
        {
            RemoveLeaf(tree, dicomTagsID);
            tree.Children.AddOrdered(new ImGearMetadataLeaf(ImGearMetadataFormats.MED_DCM, (int)dicomTagsID, value, vr, true));
        }

        /// <summary>
        /// The dictionary record is cast to ImGearDICOMMetadataDictRecord without the Tag 0 check
        /// that GetValueRepresentation makes.
        /// </summary>
        internal static void AddLeafWithDictionaryVR(ImGearMetadataTree tree, ImGearDICOMTagsIDs dicomTagsID, object value)
        {
            IImGearMetadataDictRecord dictRecord = ImGearMetadataDictionary.LookUp(ImGearMetadataFormats.MED_DCM, (int)dicomTagsID);
            ImGearDICOMValueRepresentations vr = ((ImGearDICOMMetadataDictRecord)dictRecord).ValueRepresentation;
            AddLeaf(tree, dicomTagsID, vr, value);
        }

        internal static void AddOrderedLeafWithDictionaryVR(ImGearMetadataTree tree, ImGearDICOMTagsIDs dicomTagsID, object value)
        {
            IImGearMetadataDictRecord dictRecord = ImGearMetadataDictionary.LookUp(ImGearMetadataFormats.MED_DCM, (int)dicomTagsID);
            ImGearDICOMValueRepresentations vr = ((ImGearDICOMMetadataDictRecord)dictRecord).ValueRepresentation;
            AddOrderedLeaf(tree, dicomTagsID, vr, value);
        }

        /// <summary>
        /// Seeks to the absolute offset nLength. If the stream position ends up short of that
        /// offset, zero bytes are written to cover the gap. For example, a position of 90 with
        /// nLength 100 writes 10 zero bytes.
        /// </summary>
        private void WritePadToLength(DicomStream stream, long nLength)
        {
            stream.Seek(nLength, SeekMode.Begin);
            if (stream.GetPosition() != nLength)
            {
                byte[] arrPad = new byte[nLength - stream.GetPosition()];
                ArrayHelper.Fill(arrPad, 0);
                stream.Write(arrPad);
            }
        }

        private void EmptyHook()
        {
        }

        /// <summary>
        /// Sets the format id, short name, full name and default extension, taking the text from
        /// string tables by numeric key.
        /// </summary>
        private void InitializeFormatInfo()
        {
            m_ID = ImGearFormats.MED_DCM;
            m_Name = KeyMaterial.GetString(148706039);
            m_FullName = StringCache.GetString(148706036);
            m_DefaultExtension = DelimiterTable.GetString(148706034);
        }

        /// <summary>
        /// Helper method to count the values of a string whose values are separated by a character.
        /// </summary>
        /// <param name="sVal">The string to count.</param>
        /// <param name="arrVal">The separator character.</param>
        /// <returns>The number of occurrences of the character plus one, or 0 for an empty string.</returns>
        public static int CountChar(string sVal, char arrVal)
        {
            int nCount;

            //Do not execute if there is no length to check string for.
            if (sVal.Length == 0)
            {
                nCount = 0;
            }
            else
            {
                nCount = 1;
            }

            // Each separator adds one value to the starting count of 1. For example, "a,b,c" with
            // ',' gives 3, and "," gives 2, because empty values also count.
            for (int i = 0; i < sVal.Length; i++)
            {
                if (sVal[i] == arrVal)
                {
                    nCount++;
                }
            }
            return nCount;
        }

        /// <summary>
        /// Extracts one value of a delimited decimal string and replaces the characters
        /// that cannot belong to a number with spaces.
        /// </summary>
        /// <param name="sText">The delimited string.</param>
        /// <param name="chDelimiter">The character that separates the values.</param>
        /// <param name="nIndex">The zero based index of the value.</param>
        /// <returns>The cleaned up value.</returns>
        public static string FormatDecimalString(string sText, char chDelimiter, int nIndex)
        {
            // Example: "1.5,x2,3" with ',' and index 1 gives nCleanFirst 4 and nCleanLast 6, so
            // the value is "x2", which becomes " 2". Index 0 or a negative index takes the first
            // value.
            int nCleanFirst = 0;
            int nCleanLast = sText.Length;

            // Skip the values before the requested one.
            for (int n = 0; (n < sText.Length) && (nIndex > 0); n++)
            {
                if (sText[n] == chDelimiter)
                {
                    nIndex--;
                }
                // This is checked after the decrement, so nCleanFirst points just past the
                // delimiter that finishes the skipping. If that delimiter is the last character,
                // the result is an empty string.
                if (nIndex == 0)
                {
                    nCleanFirst = n + 1;
                }
            }

            // The index is beyond the number of values, so a cached string is returned in place of
            // a value.
            if (nIndex > 0)
            {
                return DelimiterTable.GetString(148705925);
            }

            for (int n = nCleanFirst; n < sText.Length; n++)
            {
                if (sText[n] == chDelimiter)
                {
                    nCleanLast = n;
                    break;
                }
            }

            char[] arrValue = new char[nCleanLast - nCleanFirst];
            sText.CopyTo(nCleanFirst, arrValue, 0, nCleanLast - nCleanFirst);

            // Replace non-number chars with spaces
            for (int n = 0; n < arrValue.Length; n++)
            {
                char chr = arrValue[n];
                // Digits (as defined by char.IsDigit), '.', '+', '-', 'E' and 'e' are kept. Every
                // other character becomes a space rather than being removed, so the value keeps
                // its length.
                if (!char.IsDigit(chr) && chr != '.' && chr != '+' && chr != '-' && chr != 'E' && chr != 'e')
                {
                    arrValue[n] = ' ';
                }
            }

            return new string(arrValue, 0, arrValue.Length);
        }

        /// <summary>
        /// pageBase must be a DicomPage, or the cast throws. The page's Decoder delegate runs with
        /// the page options, and a page without one reports FORMAT_NOT_SUPPORTED.
        /// </summary>
        public override void ApplyDisplaySettings(ImGearRasterPage page, DicomStream stream, DicomPageBase pageBase)
        {
            DicomPage dicomPage = (DicomPage)pageBase;
            // Reads page.DIB only to evaluate the getter; the value is discarded.
            _ = page.DIB;

            if (dicomPage.Decoder != null)
            {
                dicomPage.Decoder.Invoke(page, dicomPage.Options);
            }
            else
            {
                ImGearException.ThrowError(ImGearErrorCodes.FORMAT_NOT_SUPPORTED, StringCache.GetString(148706039));
            }

            // Only DICOM display settings are updated. An automatic VOI transform is set when none
            // exists, and then the summary LUT is rebuilt from page.DIB, after the decoder call.
            ImGearDICOMDisplaySettings displaySettings = page.DICOMDisplaySettings as ImGearDICOMDisplaySettings;
            if (displaySettings != null)
            {
                if (displaySettings.VOI == null)
                {
                    displaySettings.SetAutoVOITransform(page);
                }
                displaySettings.UpdateDisplaySummaryLUT(page.DIB);
            }
        }

        internal partial class PageHeader
        {
            public int SamplesPerPixel;
            public ImGearDICOMPhotoInterpretations PhotoInterpretation;
            public int Rows;
            public int Columns;
            public int BitsAllocated;
            public int BitsStored;
            public int HighBit;
            public ImGearDICOMPixelRepresenations PixelRepresenation;
            public int OriginalBpp;
            public uint ImagePosition;
            public uint ImageLength;
            public uint NumberOfFrames;
            public long NumberOfFramesPosition;
            private bool signed;
            public double dblSpacingX;
            public double dblSpacingY;
            public ImGearResolutionUnits ResUnits;
            public ImGearDICOMPlanarConfigurations PlanarConfiguration;
            public int PageNumber;
            public LookupTable LUTRed;
            public LookupTable LUTGreen;
            public LookupTable LUTBlue;
            public ImGearChannelStatistics Statistica;

            /// <summary>
            /// Enumerations start as UNKNOWN, counts and bit sizes at 0, the planar configuration
            /// as pixel-by-pixel, and the resolution unit as pixels per meter. Fields not set here,
            /// such as Rows, Columns, PageNumber and the lookup tables, keep their default of 0 or
            /// null.
            /// </summary>
            public PageHeader()
            {
                PhotoInterpretation = ImGearDICOMPhotoInterpretations.UNKNOWN;
                PixelRepresenation = ImGearDICOMPixelRepresenations.UNKNOWN;
                SamplesPerPixel = 0; HighBit = 0;
                BitsAllocated = BitsStored = OriginalBpp = 0;
                ImagePosition = NumberOfFrames = 0;
                PlanarConfiguration = ImGearDICOMPlanarConfigurations.PIXEL_BY_PIXEL;
                dblSpacingX = dblSpacingY = 0;
                ResUnits = ImGearResolutionUnits.PIXELS_PER_METER;
            }
        }
    }
}
