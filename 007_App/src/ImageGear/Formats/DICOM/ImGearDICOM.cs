using System;
using System.Collections.Generic;

using ImageGear.Core;

using ImageGear.Display;
using ImageGear.ART;
using ImageGear.Processing;
using ImageGear.Resources;
using System.IO;

using App.Dicom;

namespace ImageGear.Formats.DICOM
{
    /// <summary>
    /// Represents the static class which contains misc. methods used in DICOM files I/O.
    /// <para>This file requires the ImageGear.Formats.Common.dll</para>
    /// </summary>
    public sealed class ImGearDICOM
    {
        /// <summary>
        /// Tag of the data set subtree under the metadata root; ValidateDICOMState, SaveOverlay,
        /// both LoadOverlay overloads and PrepareDICOMMetadata all find or create the subtree with
        /// this value, so every read and write of presentation state goes through it.
        /// </summary>
        private const int DataSetTag = 7;
        /// <summary>
        /// Tag given to a new root tree, used only when PrepareDICOMMetadata has no DICOM user
        /// metadata to clone.
        /// </summary>
        private const int RootTag = 48;
        /// <summary>
        /// The item tag (FFFE,E000) is larger than int.MaxValue as an unsigned number, so unchecked
        /// lets it wrap to a negative int that still equals the Tag of the nodes it marks; every
        /// sequence entry written by SaveColorTable and SaveAnnotations is a tree with this tag.
        /// </summary>
        private const int ItemTag = unchecked((int)0xFFFEE000);
        /// <summary>
        /// Tags of group 0x0070, packed with the group in the high 16 bits and the element in the
        /// low 16; FromDICOM and ParseColorEntries read them and SaveAnnotations and SaveColorTable
        /// write them, so changing one value changes both directions alike.
        /// </summary>
        private const int GraphicAnnotationSequenceTag = 0x00700001;
        private const int GraphicLayerTag = 0x00700002;
        private const int BoundingBoxAnnotationUnitsTag = 0x00700003;
        private const int AnchorPointAnnotationUnitsTag = 0x00700004;
        private const int GraphicAnnotationUnitsTag = 0x00700005;
        private const int UnformattedTextValueTag = 0x00700006;
        private const int TextObjectSequenceTag = 0x00700008;
        private const int GraphicObjectSequenceTag = 0x00700009;
        private const int BoundingBoxTopLeftHandCornerTag = 0x00700010;
        private const int BoundingBoxBottomRightHandCornerTag = 0x00700011;
        private const int BoundingBoxTextHorizontalJustificationTag = 0x00700012;
        private const int AnchorPointTag = 0x00700014;
        private const int AnchorPointVisibilityTag = 0x00700015;
        private const int GraphicDimensionsTag = 0x00700020;
        private const int NumberOfGraphicPointsTag = 0x00700021;
        private const int GraphicDataTag = 0x00700022;
        private const int GraphicTypeTag = 0x00700023;
        private const int GraphicFilledTag = 0x00700024;
        private const int GraphicLayerSequenceTag = 0x00700060;
        private const int GraphicLayerOrderTag = 0x00700062;
        private const int GraphicLayerRecommendedDisplayGrayscaleValueTag = 0x00700066;
        private const int GraphicLayerRecommendedDisplayRGBValueTag = 0x00700067;

        /// <summary>
        /// Element numbers only, without a group; GetOverLayTag puts the overlay group 0x6000 plus
        /// an even offset in the high 16 bits before any lookup, so OverlayDataTag for offset 2
        /// becomes 0x60023000.
        /// </summary>
        private const int OverlayRowsTag = 0x0010;
        private const int OverlayColumnsTag = 0x0011;
        private const int OverlayTypeTag = 0x0040;
        private const int OverlayOriginTag = 0x0050;
        private const int OverlayBitsAllocatedTag = 0x0100;
        private const int OverlayBitPositionTag = 0x0102;
        private const int OverlayDataTag = 0x3000;

        /// <summary>
        /// Prevents instantiating ImGearDICOM objects
        /// </summary>
        private ImGearDICOM()
        {}

        /// <summary>
        /// Runs once, before the first use of any static member, so the component initialisation
        /// and the registration of BakeDisplaySettings as the raster page's delegate happen before
        /// any conversion here.
        /// </summary>
        static ImGearDICOM()
        {
            StartupGuard.InitComponent();
            ImGearRasterPage.Register(new ImGearRasterPage.ImGearRasterExistInContentDelegate(ImGearDICOMDisplaySettings.BakeDisplaySettings));
        }
        /// <summary>
        /// Creates new DICOM format info object.
        /// </summary>
        /// <returns>The newly created info object.</returns>
        public static IImGearFormat CreateDICOMFormat()
        {
            // The license check for the format component comes before the format object is
            // created; the identifier string is passed through as it stands.
            ImGearLicense.Test(ImGearComponents.Format, "d53a9e2f-3b13-11db-98bf-0013205c4ce0");
            return DicomFormat.Create();
        }

        /// <summary>
        /// Forwarding properties over DpiDefaults; FromDICOM and SetTextAnchor use
        /// StandardDisplayDpi as the fallback when an image resolution rounds to zero, and both
        /// values as the pair of DPIs in font-size and measurement conversions.
        /// </summary>
        private static float StandardDisplayDpi
        {
            get { return DpiDefaults.StandardDisplayDpi; }
        }

        private static float StandardImageDpi
        {
            get { return DpiDefaults.StandardImageDpi; }
        }

        /// <summary>
        /// Sets the display orientation from two leaves, the ImageHorizontalFlip string passed as
        /// Photometric and the ImageRotation value passed as RowsColumns; when either is null the
        /// orientation is left as it was. It is the inverse of WriteOrientationTags, so any of the
        /// eight modes written there reads back as the same mode.
        /// </summary>
        internal static void ApplyOrientation(ImGearPageDisplay PageDisplay, ImGearMetadataNode Photometric, ImGearMetadataNode RowsColumns)
        {
            ImGearOrientationModes orientation = ImGearOrientationModes.TOP_LEFT;
            if (Photometric != null && RowsColumns != null)
            {
                Type type;
                type = (Photometric as ImGearMetadataLeaf).Data.GetType();
                Type type1;
                type1 = (RowsColumns as ImGearMetadataLeaf).Data.GetType();
                string photoStr = (Photometric as ImGearMetadataLeaf).Data as string;
                // The unboxing cast needs the rotation stored as exactly a ushort; a value boxed
                // as any other type throws InvalidCastException.
                ushort rowsColumns = (ushort)(RowsColumns as ImGearMetadataLeaf).Data;


                bool grayscale = false;
                // Trimmed before comparing so a value padded with trailing spaces still matches;
                // only the exact text MONOCHROME2 sets the flag, and any other text, such as
                // MONOCHROME1, counts as not flipped.
                photoStr = photoStr.Trim();
                if (photoStr.Equals("MONOCHROME2"))
                {
                    grayscale = true;
                }


                // Each of the four rotations picks one of two modes by the flag, e.g. 90 with
                // MONOCHROME2 gives LEFT_TOP and 90 with MONOCHROME1 gives RIGHT_TOP; a rotation
                // other than 0, 90, 180 or 270 falls back to TOP_LEFT whatever the flag says.
                switch (rowsColumns)
                {

                    case 0:
                        {
                            if (grayscale)
                            {
                                orientation = ImGearOrientationModes.TOP_RIGHT;
                            }
                            else
                            {
                                orientation = ImGearOrientationModes.TOP_LEFT;
                            }


                        }
                        break;
                    case 90:
                        {
                            if (grayscale)
                            {
                                orientation = ImGearOrientationModes.LEFT_TOP;
                            }
                            else
                            {
                                orientation = ImGearOrientationModes.RIGHT_TOP;
                            }


                        }
                        break;
                    case 180:
                        {
                            if (grayscale)
                            {
                                orientation = ImGearOrientationModes.BOTTOM_LEFT;
                            }
                            else
                            {
                                orientation = ImGearOrientationModes.BOTTOM_RIGHT;
                            }


                        }
                        break;
                    case 270:
                        {
                            if (grayscale)
                            {
                                orientation = ImGearOrientationModes.RIGHT_BOTTOM;
                            }
                            else
                            {
                                orientation = ImGearOrientationModes.LEFT_BOTTOM;
                            }


                        }
                        break;
                    default:
                        orientation = ImGearOrientationModes.TOP_LEFT;
                        break;
                }
                PageDisplay.Orientation.Value = orientation;
            }
        }
        /// <summary>
        /// Walks the tag path through presState one tag at a time, descending into the matching
        /// child tree for every tag but the last and creating any node that is missing: a tree for
        /// each intermediate tag and a leaf holding data for the final tag, with the value
        /// representation taken from the DICOM dictionary. Returns the node for the final tag; a
        /// leaf that already existed keeps its old Data and ignores data, which is why callers
        /// assign Data afterwards.
        /// </summary>
        internal static ImGearMetadataNode GetOrCreateNode(ImGearMetadataNodeList presState, System.Enum[] tags, object data)
        {
            var list = presState;
            ImGearMetadataNode lastcreated = null;
            foreach(System.Enum currenttag in tags)
            {
                bool exist = true;
                int tag = Convert.ToInt32(currenttag);
                // The scan does not stop at the first match, so when a list holds several nodes
                // with the same tag the last one is the one used.
                foreach (ImGearMetadataNode node in list)
                {
                    if (node.Tag == tag)
                    {
                        // Both sides are boxed enum values, so != compares references; this tells
                        // whether the loop is at the array's final element object, not whether an
                        // equal value appears.
                        if (currenttag != tags[tags.Length - 1])
                        {
                            // Every tag before the last must name a tree, since the as-cast gives
                            // null for a leaf and the next tag's scan would then have no list.
                            list = (node as ImGearMetadataTree).Children;
                        }
                        lastcreated = node;
                        exist = false;
                    }
                }
                if (exist)
                {
                    // The dictionary record supplies the value representation for the new node, so
                    // each tag in the path needs a DICOM dictionary entry for the cast to succeed.
                    var record = (ImGearDICOMMetadataDictRecord)ImGearMetadataDictionary.LookUp(ImGearMetadataFormats.DICOM, Convert.ToInt32(currenttag));

                    ImGearDICOMValueRepresentations VR = record.ValueRepresentation;
                    if (currenttag == tags[tags.Length - 1])
                    {
                        list.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, Convert.ToInt32(currenttag), data, VR, true)); 
                    }
                    else
                        list.Add(new ImGearMetadataTree(ImGearMetadataFormats.DICOM, Convert.ToInt32(currenttag)));

                    // Rescans the list to find the node just added and descend into it, exactly as
                    // the found branch above does.
                    foreach (ImGearMetadataNode node in list)
                    {
                        if (node.Tag == tag)
                        {
                            if (currenttag != tags[tags.Length - 1])
                            {
                                list = (node as ImGearMetadataTree).Children;
                            }

                            lastcreated = node;
                            exist = false;
                        }
                    }
                }
            }
            // Null only when tags is empty; otherwise the node matched or created for the last
            // tag.
            return lastcreated;
        }
        /// <summary>
        /// Inverse of ApplyOrientation: maps the display orientation to a flip string and a
        /// rotation in degrees and stores them under ImageHorizontalFlip and ImageRotation in root,
        /// creating the leaves if needed and then assigning Data so existing leaves are overwritten
        /// too. For example BOTTOM_LEFT writes MONOCHROME2 and 180; a mode not listed keeps the
        /// initial MONOCHROME2 and 0, which ApplyOrientation reads back as TOP_RIGHT.
        /// </summary>
        internal static void WriteOrientationTags(ImGearPageDisplay pageDisplay, ImGearMetadataNodeList root)
        {
            string photoStr = @"MONOCHROME2";
            ushort rowsColumns = 0;
            System.Enum[] photoMetric = { ImGearDICOMTagsIDs.ImageHorizontalFlip };
            System.Enum[] rowsCol = { ImGearDICOMTagsIDs.ImageRotation };
            switch (pageDisplay.Orientation.Value)
            {


                case ImGearOrientationModes.TOP_LEFT:

                    {
                        photoStr = @"MONOCHROME1";
                        rowsColumns = 0;
                    }
                    break;
                case ImGearOrientationModes.TOP_RIGHT:
                    {
                        photoStr = @"MONOCHROME2";
                        rowsColumns = 0;
                    }
                    break;
                case ImGearOrientationModes.BOTTOM_RIGHT:
                    {
                        photoStr = @"MONOCHROME1";
                        rowsColumns = 180;
                    }
                    break;
                case ImGearOrientationModes.BOTTOM_LEFT:
                    {
                        photoStr = @"MONOCHROME2";
                        rowsColumns = 180;
                    }
                    break;
                case ImGearOrientationModes.LEFT_TOP:
                    {
                        photoStr = @"MONOCHROME2";
                        rowsColumns = 90;
                    }
                    break;
                case ImGearOrientationModes.RIGHT_TOP:
                    {
                        photoStr = @"MONOCHROME1";
                        rowsColumns = 90;
                    }
                    break;
                case ImGearOrientationModes.RIGHT_BOTTOM:
                    {
                        photoStr = @"MONOCHROME2";
                        rowsColumns = 270;
                    }
                    break;
                case ImGearOrientationModes.LEFT_BOTTOM:
                    {
                        photoStr = @"MONOCHROME1";
                        rowsColumns = 270;
                    }
                    break;
            }

            (GetOrCreateNode(root, photoMetric, photoStr) as ImGearMetadataLeaf).Data = photoStr;
            (GetOrCreateNode(root, rowsCol, rowsColumns) as ImGearMetadataLeaf).Data = rowsColumns;

        }

        /// <summary>
        /// Copies the displayed area corners stored under DisplayedAreaSelectionSequence, Item, and
        /// the top-left and bottom-right corner tags into the page display's ImageRect, each corner
        /// only when its leaf exists and holds an int[]; nothing else on the display changes, and
        /// PrepareDICOMMetadata writes the same two paths.
        /// </summary>
        private static void ExtractDisplayRectAndDispyaZoomFromMetadata(ImGearMetadataTree metadata, ImGearPageDisplay PageDisplay)
        {
            System.Enum[] displayedAreaTop = { ImGearDICOMTagsIDs.DisplayedAreaSelectionSequence,
                                               ImGearDICOMTagsIDs.Item,
                                               ImGearDICOMTagsIDs.DisplayedAreaTopLeftHandCorner };
            ImGearMetadataLeaf leaf = metadata.Children.LookUp(displayedAreaTop) as ImGearMetadataLeaf;

            if (leaf != null)
            {

                // Each corner array holds x then y, so element 0 goes to Left or Right and element
                // 1 to Top or Bottom; an array of another element type leaves the rectangle
                // untouched.
                int[] coord = leaf.Data as int[] ;

                if (coord != null)
                {
                    PageDisplay.Layout.ImageRect.Left = coord[0];
                    PageDisplay.Layout.ImageRect.Top = coord[1];
                }
            }

            System.Enum[] displayedAreaBottom = { ImGearDICOMTagsIDs.DisplayedAreaSelectionSequence,
                                                  ImGearDICOMTagsIDs.Item,
                                                  ImGearDICOMTagsIDs.DisplayedAreaBottomRightHandCorner };
            leaf = metadata.Children.LookUp(displayedAreaBottom) as ImGearMetadataLeaf;

            if (leaf != null)
            {

                int[]coord = leaf.Data as int[];
                if (coord != null)
                {
                    PageDisplay.Layout.ImageRect.Right = coord[0];
                    PageDisplay.Layout.ImageRect.Bottom = coord[1];

                }
      
            }

        }

        /// <summary>
        /// Looks up the two orientation leaves directly under the data set and hands them to
        /// ApplyOrientation; if either is missing the current orientation stays.
        /// </summary>
        private static void ExtractDisplayStatesFromMetadata(ImGearMetadataTree metadata, ImGearPageDisplay PageDisplay)
        {
            ImGearPageDisplay display = PageDisplay;
            ImGearMetadataLeaf photometric = metadata.Children.LookUp(new System.Enum[] { ImGearDICOMTagsIDs.ImageHorizontalFlip }) as ImGearMetadataLeaf;
            ApplyOrientation(display, photometric, metadata.Children.LookUp(new System.Enum[] { ImGearDICOMTagsIDs.ImageRotation }) as ImGearMetadataLeaf);
        }

        /// <summary>
        /// Replaces the page's DICOM display settings with a fresh object loaded from metadata,
        /// carrying over only the Inverted flag of the old settings.
        /// </summary>
        private static void EnsureDICOMDisplaySettingsExist(ImGearMetadataTree metadata, ImGearRasterPage page)
        {
            bool inverted = false;

            // The flag has to be read before the settings object is replaced on the next lines,
            // since the old object is no longer reachable after that.
            if(page.DICOMDisplaySettings != null)
            {
               inverted = page.DICOMDisplaySettings.Inverted;
            }

            page.DICOMDisplaySettings = new ImGearDICOMDisplaySettings();
            page.DICOMDisplaySettings.Inverted = inverted;
            ImGearDICOMDisplaySettings dicomDisplaySettings = page.DICOMDisplaySettings as ImGearDICOMDisplaySettings;

            if (dicomDisplaySettings != null)
            {
                dicomDisplaySettings.LoadPresentationState(metadata);
            }
            // The summary LUT is rebuilt from the page's DIB after the presentation state is
            // loaded, so it reflects the values just read.
            page.DICOMDisplaySettings.UpdateDisplaySummaryLUT(page.DIB);
            // When the page was inverted but the loaded state produced no summary LUT, an
            // automatic VOI transform is set on the page instead.
            if (inverted)
            {
                if (dicomDisplaySettings != null && dicomDisplaySettings.DisplaySummaryLUT == null)
                {
                    dicomDisplaySettings.SetAutoVOITransform(page);
                }
            }
        }

        /// <summary>
        /// Loads DICOM Presentation State into the specified metadata object.
        /// <para>
        /// <b>Note:</b>
        ///     The presentation state file is the file that was saved with call to ImGearDICOM.SavePresState method.
        /// </para>
        /// </summary>
        /// <param name="stream"> A file stream where a DICOM Presentation State file will be read from.</param>
        /// <param name="page"> The target page.</param> 
        /// <param name="pageDisplay"> The page display having connection with the target page.</param> 
        /// <param name="options"> Presentation State Options. </param> 
        /// <returns> The loaded metadata.</returns>        
        public static ImGearMetadataHead LoadPresState(Stream stream, ImGearRasterPage page, IImGearPageDisplay pageDisplay, ImGearPresStateOptions options)
        {
            // pageDisplay is reduced to its concrete ImGearPageDisplay through InternalUseOnly;
            // any other implementation makes the method return null without reading the stream.
            try
            {
                ImGearPageDisplay display = null;
                if (pageDisplay.InternalUseOnly() is ImGearPageDisplay)
                    display = (ImGearPageDisplay)pageDisplay.InternalUseOnly();
                else
                    return null;

                return ValidateDICOMState(stream, page, display, options);

            }

            catch (FileNotFoundException fe)
            {
                // A missing file is reported as FILE_OPEN_ERROR with the file name in the message;
                // any other exception passes through unchanged.
                ImGearException.ThrowError(ImGearErrorCodes.FILE_OPEN_ERROR, @"File: """ + fe.FileName + @""" does not exist.");
                return null;
            }

        }


        /// <summary>
        /// Reads only the header of page 0 from the stream, checks for a root tree with a data set
        /// subtree under tag DataSetTag, then applies the presentation state in this order: layer
        /// colors, annotations, displayed area, orientation, display settings. Returns the whole
        /// metadata head that was read, not only the data set.
        /// </summary>
        private static ImGearMetadataHead ValidateDICOMState(Stream stream, ImGearRasterPage page, ImGearPageDisplay pageDisplay, ImGearPresStateOptions options)
        {
            ImGearPage fileStruct = ImGearFileFormats.LoadPageHeader(stream, 0);
            // A missing root child, or one that is not a tree, is reported as FIL_WRONG_PAGE; the
            // same code is used below when the data set is missing.
            if (fileStruct.Metadata.Child == null || !(fileStruct.Metadata.Child is ImGearMetadataTree))
                ImGearException.ThrowError(ImGearErrorCodes.FIL_WRONG_PAGE, @"File is not DICOM!");

            ImGearMetadataTree tree = (ImGearMetadataTree)fileStruct.Metadata.Child;

            ImGearMetadataNode dataSet = tree.Children.LookUp(DataSetTag);

            if (dataSet == null || !(dataSet is ImGearMetadataTree))
                ImGearException.ThrowError(ImGearErrorCodes.FIL_WRONG_PAGE, @"File is not DICOM presentation state!");

            ImGearMetadataTree graphicLayerSeq = (ImGearMetadataTree)dataSet;

            // Colors are parsed first because FromDICOM looks up each annotation group's color by
            // name in this array.
            ColorEntry[] annotationGroups = ParseColorEntries(graphicLayerSeq);

            ImGearMetadataNode layer = graphicLayerSeq.Children.LookUp(GraphicAnnotationSequenceTag);

            // When the data set has no annotation sequence the display's ART page is set to null,
            // so loading a state without annotations clears any annotations already shown.
            if (layer != null && layer is ImGearMetadataTree)
                pageDisplay.ARTPage = FromDICOM((ImGearMetadataTree)layer, pageDisplay.Page.DIB, annotationGroups);
            else
                pageDisplay.ARTPage = null;

            // The display rectangle and orientation go to pageDisplay, while the display settings
            // go to the page argument, not to pageDisplay.Page.
            ExtractDisplayRectAndDispyaZoomFromMetadata(graphicLayerSeq, pageDisplay);
            ExtractDisplayStatesFromMetadata(graphicLayerSeq, pageDisplay);
            EnsureDICOMDisplaySettingsExist(graphicLayerSeq, page);

            return fileStruct.Metadata;
        }
        /// <summary>
        /// Maps a positive value to 10 raised to a rational function of its natural logarithm, a
        /// degree-4 numerator over a degree-5 denominator; BuildStandardDisplayLUT uses it to turn
        /// evenly spaced positions on the cielab_plf scale back into values comparable with the
        /// characteristic curve. Zero and negative input return 0, which keeps Math.Log away from
        /// non-positive arguments.
        /// </summary>
        private static double cielab_f(double a)
        {
            double b;

            if (a <= 0.0)
            {
                b = 0.0;
            }
            else
            {
                double x = Math.Log(a);
                double x2 = x * x;
                double x3 = x2 * x;
                double x4 = x3 * x;
                double x5 = x4 * x;
                b = Math.Pow(10, ((-1.3011877e+000 + (8.0242636e-002) * x + (1.3646699e-001) * x2 + (-2.5468404e-002) * x3 + (1.3635334e-003) * x4) / (1.0e+000 + (-2.5840191e-002) * x + (-1.0320229e-001) * x2 + (2.8745620e-002) * x3 + (-3.1978977e-003) * x4 + (1.2992634e-004) * x5)));
            }
            return b;
        }

        /// <summary>
        /// Maps a positive value to a degree-8 polynomial in its base-10 logarithm, evaluated in
        /// nested Horner form; BuildStandardDisplayLUT applies it to the first and last
        /// characteristic-curve values to get the two ends of a linear scale. Zero and negative
        /// input return 0.
        /// </summary>
        private static double cielab_plf(Double a)
        {
            double b;

            if (a <= 0.0)
            {
                b = 0.0;
            }
            else
            {
                double x = Math.Log10(a);
                b = 7.1498068e+001 + x * (9.4593053e+001 + x * (4.1912053e+001 + x * (9.8247004e+000 + x * (2.8175407e-001 + x * (-1.1878455e+000 + x * (-1.8014349e-001 + x * (1.4710899e-001 + x * (-1.7046845e-002))))))));
            }
            return b;

        }

        /// <summary>
        /// Returns the index of the entry in primary_lut closest to zoom; only a strictly smaller
        /// difference replaces the best, so on a tie the earlier index stays, and an empty array
        /// gives 0. For {0.5, 1.2, 3.0} and zoom 1.0 the differences are 0.5, 0.2 and 2.0, so the
        /// result is 1.
        /// </summary>
        private static int cielab_lut_zoom(double[] primary_lut, double zoom)
        {
            int index = 0;

            double best_difference = double.MaxValue;
            for (int i = 0; i < primary_lut.Length; i++)
            {
                double current = Math.Abs(primary_lut[i] - zoom);
                // Written as a negated less-than so that a NaN difference, which compares false
                // with everything, is skipped as well.
                if (!(current < best_difference))
                {
                    continue;
                }


                best_difference = current;
                index = i;
            }
            return index;
        }

        /// <summary>
        /// Builds a standard display LUT, which converts a value to the pre-defined value of an index into the <i>Characteristic Curve</i> of a display device.
        /// </summary>
        /// <param name="inputDepth">The depth of image.</param>
        /// <param name="outputDepth">The bit depth of display device.</param>
        /// <param name="characteristicCurve"> The <i>Characteristic Curve</i> of a display device.</param>
        /// <returns>The built LUT.</returns>
        public static ImGearFullLUT BuildStandardDisplayLUT(int inputDepth, int outputDepth, double[] characteristicCurve)
        {
            int i;
            double JND, full_scale;

            // One LUT entry per possible input value, so inputDepth 8 gives 256 entries.
            int max = (int)Math.Pow(2, inputDepth);
            ImGearFullLUT comboLut = new ImGearFullLUT(inputDepth, false, outputDepth, false);
	
            // The curve's first and last values, passed through cielab_plf, bound a linear scale;
            // characteristicCurve needs at least one element.
            double JNDmin = cielab_plf(characteristicCurve[0]);
            double JNDmax = cielab_plf(characteristicCurve[characteristicCurve.Length - 1]);

            // The step splits the scale into max - 1 intervals so entry 0 sits at JNDmin and the
            // last entry at JNDmax; with 256 entries there are 255 steps.
            JND = (JNDmax - JNDmin) / (max - 1);
            i = 0;
            full_scale = JNDmin; 

            // Each entry takes the next evenly spaced point on the scale, maps it back with
            // cielab_f, and stores the index of the closest characteristic-curve value, so the LUT
            // output is a position in the curve rather than the curve value itself.
            while (i < max)
            {
                double newVal = cielab_f(full_scale);
                comboLut[i] = cielab_lut_zoom(characteristicCurve, newVal);
                i++;
                full_scale += JND;
            }
            return comboLut;

        }

        /// <summary>
        /// Reads the GraphicLayerSequence of the data set into one ColorEntry per sequence child,
        /// taking each layer's name, order and recommended color. Returns null when the sequence is
        /// absent or not a tree; a child that is not a tree leaves a null slot, which FindColor and
        /// SetColor skip.
        /// </summary>
        internal static ColorEntry[] ParseColorEntries(ImGearMetadataTree graphicLayerSeq)
        {
            ColorEntry[] seqMetadatas = null;
            ImGearMetadataNode itemsNode = graphicLayerSeq.Children.LookUp(GraphicLayerSequenceTag);
            

	        if (itemsNode != null && itemsNode is ImGearMetadataTree)
	        {
                ImGearMetadataTree itemsTree = (ImGearMetadataTree)itemsNode;

                // The array length equals the child count, so slot j always belongs to child j.
                seqMetadatas = new ColorEntry[itemsTree.Children.Count];

		        for (int j = 0; j < itemsTree.Children.Count; j++)
		        {

                    if (itemsTree.Children[j] != null && itemsTree.Children[j] is ImGearMetadataTree)
                    {
                        seqMetadatas[j] = new ColorEntry();
                        ImGearMetadataTree itemTree = (ImGearMetadataTree)itemsTree.Children[j];


			            foreach (ImGearMetadataNode node in itemTree.Children)
			            {
                            if (node != null && node is ImGearMetadataLeaf)
                            {
                                ImGearMetadataLeaf leaf = (ImGearMetadataLeaf)node;
                                switch (leaf.Tag)
                                {
                                    // Order is taken only when stored as Int64 and is narrowed to
                                    // int; a value of another type leaves the default 0.
                                    case GraphicLayerOrderTag:
                                        {
                                            if (leaf.Data is Int64)
                                            {
                                                Int64 order = (Int64)leaf.Data;
                                                seqMetadatas[j].Order = (int)order;

                                            }

                                        }
                                        break;
                                    case GraphicLayerTag:
                                        {
                                           if (leaf.Data is string)
                                           {
                                                seqMetadatas[j].Name = (string)leaf.Data;
                                           }

                                        }
                                        break;
                                    // Only the low byte of the 16-bit gray value is kept: 0xC8C8,
                                    // as SaveColorTable writes it, gives 0xC8, which becomes the
                                    // single-argument ImGearRGBQuad.
                                    case GraphicLayerRecommendedDisplayGrayscaleValueTag:
                                        {
                                            if (leaf.Data is UInt16)
                                            {
                                                UInt16 grey = (UInt16)leaf.Data;
                                                seqMetadatas[j].Color = new ImGearRGBQuad((byte)grey);

                                            }
                                        }
                                        break;
                                    // The same low-byte rule applies per channel; if an item has
                                    // both a gray and an RGB value, whichever comes later among
                                    // the children sets Color.
                                    case GraphicLayerRecommendedDisplayRGBValueTag:
                                        {
                                            if (leaf.Data is UInt16[])
                                            {
                                                UInt16[] rbg = (UInt16[])leaf.Data;
                                                seqMetadatas[j].Color = new ImGearRGBQuad((byte)rbg[0], (byte)rbg[1], (byte)rbg[2]);

                                            }
                                        }
                                        break;
                                }

                            }
	
			            }

                    }
                }
            }

            return seqMetadatas;
        }

        /// <summary>
        /// Bytes per row for width pixels at bitsPerChannel bits, rounded up to a 32-bit boundary:
        /// + binds tighter than &amp;, so the bit count is rounded before the shift turns bits into
        /// bytes. Width 10 at 8 bits gives 80 + 31 = 111, masked to 96 bits, 12 bytes; width 10 at
        /// 1 bit gives 41, masked to 32 bits, 4 bytes.
        /// </summary>
        private static int ComputeRequiredBytes(int width, int bitsPerChannel)
        {
            return (width * bitsPerChannel + 31 & ~31) >> 3;
        }

        /// <summary>
        /// Returns an overlay tag.
        /// </summary>
        /// <param name="plane">The overlay plane (0-15).</param>
        /// <param name="index">The index of tag (0-3). </param>
        /// <returns>The requested tag.</returns>
        [Obsolete("GetOverLayTag is an internal method which will be removed from the public API in a future release.")]
        public static int GetOverLayTag(int plane, int index) 
        {
            // + binds tighter than <<, so 0x6000 plus plane goes into the high 16 bits and index
            // is the element added in the low bits; callers pass an element such as 0x0010 or
            // 0x3000. Plane 2 with 0x0010 gives 0x60020010. Plane is used as given, so callers
            // pass the even group offset.
            int tag_addr = (24576 + plane << 16) + index;
		
            return tag_addr;
        }

        /// <summary>
        /// Returns an inversed byte.
        /// </summary>
        /// <param name="value">input byte. </param>
        /// <returns>The inversed byte.</returns>
        [Obsolete("InverseByte is an internal method which will be removed from the public API in a future release.")]
        public static System.Byte InverseByte(System.Byte value)
        {
            // Reverses the bit order of a byte: each of the eight steps shifts the result left and
            // appends the lowest remaining bit of value, so 0x01 becomes 0x80 and 0xC0 becomes
            // 0x03. ListToUshort and UshortToList use it to move between bytes holding pixels
            // most-significant bit first and words holding them least-significant bit first.
            System.Byte result = 0;
            int i = 0;
            while (i < 8)
            {
		        result <<= 1;
                result += (byte)(value & 0x01);
                value >>= 1;
                i++;
            }

            return result;
        }

        /// <summary>
        /// Saves ImGearARTPage to DICOM file.
        /// </summary>
        /// <param name="artPage">The ARTpage to be saved.</param>
        /// <param name="page">The target page.</param> 
        public static void SaveOverlay(ImGearARTPage artPage, ImGearRasterPage page)
        {

	        // Only DICOM metadata is handled; a page with any other metadata format returns
	        // without writing.
	        if (page.Metadata.Child.Format != ImGearMetadataFormats.DICOM)
		        return;

            ImGearMetadataTree tree = (ImGearMetadataTree)page.Metadata.Child;
            ImGearMetadataNode top = tree.Children.LookUp(DataSetTag);

            ImGearMetadataTree seq = (top as ImGearMetadataTree);
		
	        // Group i is written by SaveOverlayPlane to plane offset 2i, so the third group ends
	        // up under the 0x6004 overlay tags.
	        for (int i = 0; i < artPage.Groups.Count; i++)
	        {
                SaveOverlayPlane(artPage, seq, page, i);
	        }
        }


        /// <summary>
        /// Saves ImGearARTPage to the chosen DICOM plane.
        /// </summary>
        /// <param name="artPage">The ARTpage to be saved.</param>
        /// <param name="tree">The metadata tree representation of the target plane .</param>
        /// <param name="mainPage">The target image.</param> 
        /// <param name="index">The index of target plane.</param> 
        [Obsolete("SaveOverlayPlane is an internal method which will be removed from the public API in a future release.")]
        public static void SaveOverlayPlane(ImGearARTPage artPage, ImGearMetadataTree tree, ImGearRasterPage mainPage, int index)
        {
            // Renders the single group at index onto a blank RGB page the size of the main page,
            // using a temporary ART page that holds only that group, and hands the rendered page
            // to the raster overload, which turns its pixels into overlay tags.
            ImGearRasterPage page = new ImGearRasterPage(mainPage.DIB.Width, mainPage.DIB.Height, new ImGearColorSpace(ImGearColorSpaceIDs.RGB), new int[] { 8, 8, 8 }, true);
            ImGearARTPage newPage = new ImGearARTPage();
            newPage.Groups.Add(artPage.Groups[index]);
            page = ImGearART.BurnIn(page, newPage, ImGearARTBurnInOptions.REMOVE_ANNOTATIONS, (int[])null) as ImGearRasterPage;
            SaveOverlayPlane(page, tree, mainPage, index);

        }

        /// <summary>
        /// Converts ushort array into two tone bitmap.
        /// </summary>
        /// <param name="width">The maximum width of buffer.</param>
        /// <param name="height">The number of rasters(dimentions)in buffer.</param>
        /// <param name="buffer">The input buffer.</param>
        /// <returns>The output page.</returns>
        [Obsolete("GetFromUshort is an internal method which will be removed from the public API in a future release.")]
        public static ImGearRasterPage GetFromUshort(int width, int height, ushort[] buffer)
        {
            // Expands a bit buffer into an 8-bit page: pixel n, counted row by row with no padding
            // between rows, takes bit n%16 of word n/16 and becomes 255 when set and 0 when clear.
            // With width 10, row 1 column 3 is pixel 13 and reads bit 13 of buffer[0].
            ImGearRasterPage newPage = new ImGearRasterPage(width, height, new ImGearColorSpace(ImGearColorSpaceIDs.I), new int[1] { 8 }, true);
            byte[] bits;
	        int bitOffset = 0;
	        int offset;

	        for (int h = 0; h < newPage.DIB.Height; h++)
	        {
                // Each raster is written in place through its backing array, starting at the
                // raster's Offset rather than at index 0.
                bits = (byte[])newPage.DIB.GetRaster(h).Content;
                offset = newPage.DIB.GetRaster(h).Offset;

                int w = offset;
		        for (; w < offset + width; w++)
			        bits[w] = ConvertUshortToBit(buffer, bitOffset++);
	        }

	         return newPage;

        }

        /// <summary>
        /// Saves ImGearRasterPage to the chosen ART plane.
        /// </summary>
        /// <param name="page">The ART page to be saved.</param>
        /// <param name="tree">The metadata tree representation of the target plane .</param>
        /// <param name="mainPage">The target raster.</param> 
        /// <param name="index">The index of target plane.</param> 
        [Obsolete("SaveOverlayPlane is an internal method which will be removed from the public API in a future release.")]
        public static void SaveOverlayPlane(ImGearRasterPage page, ImGearMetadataTree tree, ImGearRasterPage mainPage, int index)
        {
            // Turns an RGB page into overlay plane tags under group 0x6000 + 2*index: painted
            // pixels are forced white, the page is thresholded to one bit, each row is packed into
            // one continuous stream of 16-bit words, and seven overlay elements are created or
            // overwritten in tree.
            ushort width = 0, height = 0;
            string overlayType = @"G";

            short[] overlaySubtype = { 0x01, 0x01 };
           
            ushort overlayBitsAllocated = 1;
	        ushort overlayBitPosition = 0;

	        ushort[] overlayData = null;

            // Any pixel with a nonzero channel becomes white before thresholding, so the
            // half-maximum threshold in the conversion below turns every painted pixel into a set
            // bit; this step runs only when mainPage is not null and reads the rows as three bytes
            // per pixel.
            if (mainPage != null)
            {
                for (int i = 0; i < page.DIB.Height; i++)
                {
                    ImGearArrayRef raster = page.DIB.GetRaster(i);
                    byte[] data = raster.Content as byte[];
                    int start = raster.Offset;
                    int end = start + page.DIB.Width * 3;

                    for (int x = start; x < end; x += 3)
                    {
                        if (data[x] > 0 || data[x + 1] > 0 || data[x + 2] > 0)
                        {
                            data[x] = data[x + 1] = data[x + 2] = 255;
                        }
                    }
                }
            }

            // Converts to a 1-bit bilevel image with a threshold at half the color space maximum;
            // the cast expects the converted DIB to be an ImGearRGBPlanarDIB.
            ImGearRGBPlanarDIB make1 = (ImGearRGBPlanarDIB)ImageGear.Processing.ImGearImageProcessing.ConvertColorSpace(page.DIB, new ImGearColorSpace(ImGearColorSpaceIDs.BILEVEL), new int[] { 1 }, ImGearReductionMethods.THRESH_BASED_ON_VALUE_HALF_COLORSPACE_MAX, null);

	        // width receives the row count and height the column count; they are written below to
	        // the rows element and the columns element respectively.
	        width = (ushort)make1.Height;
             
	        height = (ushort)make1.Width;
            // Bytes per row at one bit per pixel: ComputeRequiredBytes with 8 bits gives the
            // column count rounded up to a multiple of 4, dividing by 8 floors it, and the
            // increment covers any remainder. For 10 columns, 12 / 8 = 1 and 8 < 10 gives 2; for
            // 100 columns, 100 / 8 = 12 and 96 < 100 gives 13.
            int offst = ComputeRequiredBytes(height, 8) / 8;

            if (offst * 8 < height)
                offst++;


            // The overlay data is one bit stream of rows times columns bits packed into 16-bit
            // words and rounded up: 10 by 10 gives 100 bits, six full words plus 4 bits, so 7
            // words.
            int plah = width * height;
	        int pLineSize = plah / 16;

            if (plah % 16 != 0)
		        pLineSize++;

            // The new word array starts at zero, which ListToUshort relies on because it only ORs
            // bits in and never clears them.
            overlayData = new ushort[pLineSize];
            byte[] filer = new byte[offst];

            // diftag carries the bit-reversed current byte from one ListToUshort call to the next;
            // it is refreshed only when a call reaches bit 0 of a byte, so the columns of each row
            // must be visited from 0 upward.
            byte diftag = 0;
            int[] bits = ImGearGlobalMethods.AllocIntArray(make1.Width);
            for (int x = 0; x < make1.Height; x++)
            {
                // The row's int array from Rasters replaces the one just allocated, and
                // IntArrayToBytes packs its first offst bytes into filer for the column loop.
                bits = make1.Rasters[x];
                ImGearGlobalMethods.IntArrayToBytes(bits, filer, 0, offst);

                // Bit y of row x goes to stream position y + x * columns, so rows follow each
                // other with no padding.
                for (int y = 0; y < make1.Width; y++)
                    ListToUshort(filer, y, overlayData, y + x * make1.Width, ref diftag);
            }

            // Overlay groups are spaced two apart, so plane index 1 uses group 0x6002.
            index *= 2;

            // Each overlay element follows the same pattern: look it up, create a leaf with the
            // dictionary's value representation if missing, then assign Data so an existing leaf
            // is overwritten as well. The values written are the type string G, the row count, the
            // column count, origin {1, 1}, one bit allocated, bit position 0 and the packed words.
            int tag = OverlayTypeTag;
            ImGearMetadataNode leaf = tree.Children.LookUp(GetOverLayTag(index, tag));
            if (leaf == null)
            {
                ImGearDICOMMetadataDictRecord record = (ImGearDICOMMetadataDictRecord)ImGearMetadataDictionary.LookUp(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag));
                leaf = new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag), overlayType, record.ValueRepresentation, true);
                tree.Children.Add(leaf);
            }
            (leaf as ImGearMetadataLeaf).Data = overlayType;

            tag = OverlayRowsTag;
            leaf = tree.Children.LookUp(GetOverLayTag(index, tag));
            if (leaf == null)
            {
                ImGearDICOMMetadataDictRecord record = (ImGearDICOMMetadataDictRecord)ImGearMetadataDictionary.LookUp(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag));
                leaf = new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag), width, record.ValueRepresentation, true);
                tree.Children.Add(leaf);
            }
            (leaf as ImGearMetadataLeaf).Data = width;

            tag = OverlayColumnsTag;
            leaf = tree.Children.LookUp(GetOverLayTag(index, tag));
            if (leaf == null)
            {
                ImGearDICOMMetadataDictRecord record = (ImGearDICOMMetadataDictRecord)ImGearMetadataDictionary.LookUp(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag));
                leaf = new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag), height, record.ValueRepresentation, true);
                tree.Children.Add(leaf);
            }
            (leaf as ImGearMetadataLeaf).Data = height;

            tag = OverlayOriginTag;
            leaf = tree.Children.LookUp(GetOverLayTag(index, tag));
            if (leaf == null)
            {
                ImGearDICOMMetadataDictRecord record = (ImGearDICOMMetadataDictRecord)ImGearMetadataDictionary.LookUp(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag));
                leaf = new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag), overlaySubtype, record.ValueRepresentation, true);
                tree.Children.Add(leaf);
            }
            (leaf as ImGearMetadataLeaf).Data = overlaySubtype;

            tag = OverlayBitsAllocatedTag;
            leaf = tree.Children.LookUp(GetOverLayTag(index, tag));
            if (leaf == null)
            {
                ImGearDICOMMetadataDictRecord record = (ImGearDICOMMetadataDictRecord)ImGearMetadataDictionary.LookUp(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag));
                leaf = new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag), overlayBitsAllocated, record.ValueRepresentation, true);
                tree.Children.Add(leaf);
            }
            (leaf as ImGearMetadataLeaf).Data = overlayBitsAllocated;

            tag = OverlayBitPositionTag;
            leaf = tree.Children.LookUp(GetOverLayTag(index, tag));
            if (leaf == null)
            {
                ImGearDICOMMetadataDictRecord record = (ImGearDICOMMetadataDictRecord)ImGearMetadataDictionary.LookUp(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag));
                leaf = new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag), overlayBitPosition, record.ValueRepresentation, true);
                tree.Children.Add(leaf);
            }
            (leaf as ImGearMetadataLeaf).Data = overlayBitPosition;

            tag = OverlayDataTag;
            leaf = tree.Children.LookUp(GetOverLayTag(index, tag));
            if (leaf == null)
            {
                ImGearDICOMMetadataDictRecord record = (ImGearDICOMMetadataDictRecord)ImGearMetadataDictionary.LookUp(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag));
                leaf = new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GetOverLayTag(index, tag), overlayData, record.ValueRepresentation, true);
                tree.Children.Add(leaf);
            }
            (leaf as ImGearMetadataLeaf).Data = overlayData;
        }

        /// <summary>
        /// Reads bit index%16 of word index/16 and returns 255 when it is set and 0 when it is
        /// clear; index 17 reads bit 1 of buffer[1].
        /// </summary>
        static byte ConvertUshortToBit(ushort[] buffer, int index)
        {
            if ((buffer[index / 16] & (1 << (index % 16))) > 0)
                return 255;
            return 0;
        }

        /// <summary>
        /// Copies pixel index of the packed row bytes into bit count of the word array. Bytes hold
        /// pixels most-significant bit first and words least-significant bit first, so each byte is
        /// reversed once when its bit 0 is reached and the reversed copy is kept in diftag for the
        /// next seven pixels. For index 9 and count 9, byte 1 is reversed, and its bit 1 is ORed
        /// into bit 9 of word 0.
        /// </summary>
        static void ListToUshort(byte[] bytes, int index, ushort[] List, int count, ref byte diftag)
        {
            int offst1 = index % 8;
            int i2 = count % 16;

            index /= 8;
            count /= 16;

            if (offst1 == 0)
                diftag = InverseByte(bytes[index]);

            ushort bit = diftag;
            bit >>= offst1;
            bit &= 1;
            List[count] |= (ushort)(bit << i2);

        }

        /// <summary>
        /// Loads DICOM Overlay plane.
        /// </summary>
        /// <param name="index">The index of the required overlay plane.</param>
        /// <param name="tree">The presentation state of the required overlay plane.</param>
        [Obsolete("LoadOverlayPlane is an internal method which will be removed from the public API in a future release.")]
        public static ImGearRasterPage LoadOverlayPlane(int index, ImGearMetadataTree tree)
        {
            
            // Rebuilds a 1-bit bilevel page from the overlay group at offset index. Returns null
            // when the type element is missing or not a string, the rows element is missing, or
            // the data element is missing; a missing columns element leaves width 0. index is used
            // directly as the group offset, so callers pass even values as LoadOverlay does.
            ImGearMetadataNode node = tree.Children.LookUp(GetOverLayTag(index, OverlayTypeTag));
            if (!(node is ImGearMetadataLeaf))
            {
                return null;
            }

            if (!((node as ImGearMetadataLeaf).Data is string))
            {
                return null;
            }

            string type = (string)(node as ImGearMetadataLeaf).Data;


            ushort width = 0, height = 0;
            ushort[] data = null;

            node = tree.Children.LookUp(GetOverLayTag(index, OverlayRowsTag));
            if (node is ImGearMetadataLeaf)
            {
                // The unboxing casts need the rows and columns stored as ushort and the data as a
                // ushort array; values of other types throw InvalidCastException.
                height = (ushort)(node as ImGearMetadataLeaf).Data;
            }
            else
            {
                return null;
            }


            node = tree.Children.LookUp(GetOverLayTag(index, OverlayColumnsTag));
            if (node is ImGearMetadataLeaf)
            {
                width = (ushort)(node as ImGearMetadataLeaf).Data;
            }


            node = tree.Children.LookUp(GetOverLayTag(index, OverlayDataTag));
            if (node is ImGearMetadataLeaf)
            {
                data = (ushort[])(node as ImGearMetadataLeaf).Data;
            }

            if (data == null)
            {
                return null;
            }

            ImGearRasterPage maskimage = new ImGearRasterPage(width, height, new ImGearColorSpace(ImGearColorSpaceIDs.BILEVEL), new int[] { 1 }, true);
            ImGearRGBPlanarDIB planerDIB = (ImGearRGBPlanarDIB)maskimage.DIB;
            // The row buffer is sized by ComputeRequiredBytes at 1 bit, so 10 columns give 4
            // bytes; it is reused for every row, each byte being cleared when its bit 0 is
            // written.
            int rasterCount = ComputeRequiredBytes(planerDIB.Width, 1);
            byte[] raster = new byte[rasterCount];

            int[] bitarray = ImGearGlobalMethods.AllocIntArray(planerDIB.Width);
            int bitcounter = 0;
            
            for (int h = 0; h < planerDIB.Height; h++)
            {
                bitcounter = 0;
                while ( bitcounter < planerDIB.Width)
                {
                    // Pixel bitcounter of row h comes from stream position bitcounter + h * width,
                    // the same layout SaveOverlayPlane writes.
                    UshortToList(data, bitcounter + h * planerDIB.Width, raster, bitcounter);
                    bitcounter++;
                }
                ImGearGlobalMethods.BytesToIntArray(raster, 0, bitarray, planerDIB.Width);
                // Each row gets its own clone because bitarray is refilled for the next row.
                planerDIB.Rasters[h] = ImGearGlobalMethods.CloneIntArray(bitarray);
            }

            return maskimage;

        }
        /// <summary>
        /// Inverse of ListToUshort: takes bit count%16 of word count/16 and places it at bit
        /// index%8 of byte index/8, building the byte least-significant bit first and reversing it
        /// once bit 7 is placed, so a complete byte ends up most-significant bit first as the
        /// bilevel rows expect.
        /// </summary>
        static void UshortToList(ushort[] list, int count, byte[] bytes, int index)
        {
            int i2 = count % 16;
            int i1 = index % 8;

            count /= 16;
            index /= 8;

            ushort bit = list[count];
            bit >>= i2;
            bit &= 1;

            if (i1 == 0)
                bytes[index] = 0;

            bytes[index] |= (byte)(bit << i1);

            if (i1 != 7)
                return;

            bytes[index] = InverseByte(bytes[index]);
          
        }

        /// <summary>
        /// Loads DICOM Overlay.
        /// </summary>
        /// <param name="source">The page containing the required overlay.</param>
        public static ImGearARTPage LoadOverlay(ImGearPage source)
        {
            // Only DICOM metadata with a data set subtree produces a result; anything else returns
            // null.
            if (source.Metadata.Child.Format != ImGearMetadataFormats.DICOM)
                return null;


	        ImGearMetadataTree tree = (ImGearMetadataTree)source.Metadata.Child;

            ImGearMetadataNode sequence = tree.Children.LookUp(DataSetTag);
            ImGearMetadataTree graphicLayerSeq = sequence as ImGearMetadataTree;

            if (graphicLayerSeq == null)
                return null;

	        ImGearARTPage ART = new ImGearARTPage();

	        // Scans the 15 even plane offsets 0 to 28, the groups 0x6000 to 0x601C; each plane
	        // found becomes one embedded image mark in its own new group named after the offset,
	        // such as 0, 2 or 4.
	        for (int i = 0; i < 30; i += 2)
	        {
                ImGearRasterPage maskimage = LoadOverlayPlane(i, graphicLayerSeq);


		        if (maskimage != null)
		        {
                    ImGearRectangle rect = new ImGearRectangle(maskimage.DIB.Width, maskimage.DIB.Height);

                    maskimage.DIB.Palette = new ImGearRGBQuad[2];


                    ImGearARTImageEmb mask = new ImGearARTImageEmb(rect, maskimage);
                    ImGearARTGroup group = new ImGearARTGroup(i.ToString(), @"ART");

                    int z = ART.AddMark(mask, ImGearARTCoordinatesType.DIB, ART.Groups.Add(group));

                    // The palette and transparency are set on the page taken back from the mark
                    // just added: entry 0 is black and entry 1 has red and green at 255 and blue
                    // at 0, and the transparent color black leaves only the set bits visible.
                    maskimage = (ART.MarkGet(z) as ImGearARTImageEmb).Page as ImGearRasterPage;

                    maskimage.DIB.Palette = new ImGearRGBQuad[2];

                    maskimage.DIB.Palette[0].Blue = 0;
                    maskimage.DIB.Palette[0].Green = maskimage.DIB.Palette[0].Red = 0;
                    maskimage.DIB.Palette[1].Blue = 0;
                    maskimage.DIB.Palette[1].Green = maskimage.DIB.Palette[1].Red = 255;

                    maskimage.Transparency = new ImGearTransparency(0, 0, 0);
                }
	        }

	        return ART;
        }


        /// <summary>
        /// Loads DICOM Overlay.
        /// </summary>
        /// <param name="source">The page containing the required overlay.</param>
        /// <param name="useLegacyMarks">true creates embedded image marks; false creates image marks.</param>
        public static ImGearARTPage LoadOverlay(ImGearPage source, bool useLegacyMarks)
        {
            if (source.Metadata.Child.Format != ImGearMetadataFormats.DICOM)
                return null;


            ImGearMetadataTree tree = (ImGearMetadataTree)source.Metadata.Child;

            ImGearMetadataNode sequence = tree.Children.LookUp(DataSetTag);
            ImGearMetadataTree graphicLayerSeq = sequence as ImGearMetadataTree;

            if (graphicLayerSeq == null)
                return null;

	        ImGearARTPage ART = new ImGearARTPage();

	        for (int i = 0; i < 30; i += 2)
	        {
                ImGearRasterPage maskimage = LoadOverlayPlane(i, graphicLayerSeq);


		        if (maskimage != null)
		        {
                    ImGearRectangle rect = new ImGearRectangle(maskimage.DIB.Width, maskimage.DIB.Height);
                    maskimage.DIB.Palette = new ImGearRGBQuad[2];

                    // Differs from the other overload only here and in the mark type: image marks
                    // on a runtime whose major version is below 4 first get the mask converted to
                    // 8 bits per channel.
                    if (!useLegacyMarks && Environment.Version.Major < 4)
                    {
                        ImGearRasterProcessing.ChangeChannelDepths(maskimage, new int[] { 8 }, true);
                    }

                    ImGearARTGroup group = new ImGearARTGroup(i.ToString(), @"ART");

                    // useLegacyMarks picks an embedded image mark or an image mark; in both
                    // branches the page is then fetched back from the mark for the palette and
                    // transparency settings below.
                    if(useLegacyMarks)
                    {
                        ImGearARTImageEmb mask = new ImGearARTImageEmb(rect, maskimage);

                        int z = ART.AddMark(mask, ImGearARTCoordinatesType.DIB, ART.Groups.Add(group));

                        maskimage = (ART.MarkGet(z) as ImGearARTImageEmb).Page as ImGearRasterPage;
                    }
                    else
                    {
                        ImGearARTImage mask = new ImGearARTImage(rect, maskimage);
                        
                        int z = ART.AddMark(mask, ImGearARTCoordinatesType.DIB, ART.Groups.Add(group));

                        maskimage = (ART.MarkGet(z) as ImGearARTImage).Page as ImGearRasterPage;

                    }

                    maskimage.DIB.Palette = new ImGearRGBQuad[2];

                    maskimage.DIB.Palette[0].Blue = 0;
                    maskimage.DIB.Palette[0].Green = maskimage.DIB.Palette[0].Red = 0;
                    maskimage.DIB.Palette[1].Blue = 0;
                    maskimage.DIB.Palette[1].Green = maskimage.DIB.Palette[1].Red = 255;
                    maskimage.Transparency = new ImGearTransparency(0, 0, 0);

                }
	        }

	        return ART;
        }


        /// <summary>
        /// Converts the graphic annotation sequence of a DICOM Presentation State to ImGearARTPage.
        /// </summary>
        /// <param name="presState">Tree representation of the graphic annotation sequence.</param>
        /// <param name="dib">The image the annotations belong to.</param>
        /// <param name="annotationGroups">Contains additional information about the annotation groups.</param>
        internal static ImGearARTPage FromDICOM(ImGearMetadataTree presState, ImGearDIB dib, ColorEntry[] annotationGroups)
        {
            // Builds an ART page from the graphic annotation sequence: each tree item becomes a
            // group named by its GraphicLayer string, or Unknown Group, and contributes text marks
            // from its text object sequence and shape marks from its graphic object sequence, all
            // colored by group name from annotationGroups. Coordinates count as pixels when the
            // units are PIXEL, absent, or either coordinate exceeds 1; otherwise they are
            // fractions of the DIB size, so (0.25, 0.5) on a 512 by 400 image becomes (128, 200).
            ImGearARTPage artPage = new ImGearARTPage();

	        foreach (var node in presState.Children)
            {
                if (node != null && node is ImGearMetadataTree)
                {
                    ImGearMetadataTree annotationsTree = (ImGearMetadataTree)node;

                    string groupName = @"Unknown Group";
                    ImGearMetadataNode groupname = annotationsTree.Children.LookUp(GraphicLayerTag);

                    if (groupname != null && groupname is ImGearMetadataLeaf)
                    {
                        ImGearMetadataLeaf leaf = (ImGearMetadataLeaf)groupname;

                        if (leaf.Data is string)
                            groupName = (string)leaf.Data;

                    }
                    ImGearARTGroup artGroup = new ImGearARTGroup(groupName, @"ART");
                    artPage.Groups.Add(artGroup);

                    ImGearMetadataNode annotationmeta = annotationsTree.Children.LookUp(TextObjectSequenceTag);


                    if (annotationmeta != null && annotationmeta is ImGearMetadataTree)
                    {
                        ImGearMetadataTree annotationTree = (ImGearMetadataTree)annotationmeta;
                        foreach (ImGearMetadataNode node1 in annotationTree.Children)
                        {
                            if (node1 != null  && node1 is ImGearMetadataTree)
                            {
                                ImGearMetadataTree innerTree = (ImGearMetadataTree)node1;
                                // boundingBox stays true when the bounding box units are missing
                                // or not a string; only a string other than exactly PIXEL or pixel
                                // clears it, and it governs the two box corners.
                                bool boundingBox = true;
                                ImGearMetadataNode layerName = innerTree.Children.LookUp(BoundingBoxAnnotationUnitsTag);

                                if (layerName != null && layerName is ImGearMetadataLeaf)
                                {
                                    ImGearMetadataLeaf text = (ImGearMetadataLeaf)layerName;
                                    if (text.Data is string)
                                    {
                                        string textdata = (string)text.Data;
                                        if (textdata != @"PIXEL" && textdata != @"pixel")
                                            boundingBox = false;
                                    }
                                }

                                bool boundingBoxToPixelCoords = true;
                                ImGearMetadataNode layerPixel = innerTree.Children.LookUp(AnchorPointAnnotationUnitsTag);
                                if (layerPixel != null && layerPixel is ImGearMetadataLeaf)
                                {
                                    ImGearMetadataLeaf text = (ImGearMetadataLeaf)layerPixel;
                                    if (text.Data is string)
                                    {
                                        string textdata = (string)text.Data;
                                        if (textdata != @"PIXEL" && textdata != @"pixel")
                                            boundingBoxToPixelCoords = false;
                                    }
                                }


                                bool isText = false;
                                float textDegreesInDib = 0;
                                // The anchor visibility value decides whether a callout is built:
                                // TEXT in three spellings and POINT count, which matches the POINT
                                // that SaveAnnotations writes for a visible callout.
                                ImGearMetadataNode layerType = innerTree.Children.LookUp(AnchorPointVisibilityTag);

                                if (layerType != null && layerType is ImGearMetadataLeaf)
                                {
                                    ImGearMetadataLeaf text = (ImGearMetadataLeaf)layerType;
                                    if (text.Data is string)
                                    {
                                        string textdata = (string)text.Data;
                                        if (textdata == @"TEXT" || textdata == @"text" || textdata == @"Text" || textdata == @"POINT")
                                            isText = true;
                                    }
                                }

                                ImGearARTCallout callout = null;


                                if (isText == true)
                                {
                                    ImGearMetadataNode calloutmetadata = innerTree.Children.LookUp(AnchorPointTag);
                                    if (calloutmetadata != null && calloutmetadata is ImGearMetadataLeaf)
                                    {
                                        ImGearMetadataLeaf data = (ImGearMetadataLeaf)calloutmetadata;
                                        if (data.Data is float[])
                                        {
                                            float[] points = (float[])data.Data;
                                            // A FREEFORM callout at the anchor point with a border
                                            // of the group's color and width 2; its pixel test
                                            // uses the anchor point units, not the bounding box
                                            // units.
                                            if (boundingBoxToPixelCoords == true || points[0] > 1 || points[1] > 1)
                                                callout = new ImGearARTCallout(ImGearARTCalloutType.FREEFORM, (int)points[0], (int)points[1], new ImGearARTBorder(ColorEntry.FindColor(groupName, annotationGroups), 2));
                                            else
                                                callout = new ImGearARTCallout(ImGearARTCalloutType.FREEFORM, (int)(points[0] * dib.Width), (int)(points[1] * dib.Height), new ImGearARTBorder(ColorEntry.FindColor(groupName, annotationGroups), 2));

                                        }
                                    }


                                }

                                // Bounds start as an empty rectangle, so a missing corner leaves
                                // its two edges at their initial values.
                                ImGearRectangle bounds = new ImGearRectangle(0, 0);
                                float[] rectPointsInc = null, rectPointsExc = null;
                                ImGearMetadataNode rectmetadata = innerTree.Children.LookUp(BoundingBoxTopLeftHandCornerTag);


                                if (rectmetadata != null && rectmetadata is ImGearMetadataLeaf)
                                {
                                    ImGearMetadataLeaf data = (ImGearMetadataLeaf)rectmetadata;
                                    if (data.Data is float[])
                                    {
                                        rectPointsInc = (float[])data.Data;
                                        if (boundingBox == true || rectPointsInc[0] > 1 || rectPointsInc[1] > 1)
                                        {
                                            bounds.Left = (int)rectPointsInc[0];
                                            bounds.Top = (int)rectPointsInc[1];
                                        }
                                        else
                                        {
                                            bounds.Left = (int)(rectPointsInc[0] * dib.Width);
                                            bounds.Top = (int)(rectPointsInc[1] * dib.Height);
                                        }

                                    }
                                }

                                ImGearMetadataNode rectmetadata1 = innerTree.Children.LookUp(BoundingBoxBottomRightHandCornerTag);
                                if (rectmetadata1 != null && rectmetadata1 is ImGearMetadataLeaf)
                                {
                                    ImGearMetadataLeaf data = (ImGearMetadataLeaf)rectmetadata1;
                                    if (data.Data is float[])
                                    {
                                        rectPointsExc = (float[])data.Data;
                                        if (boundingBox == true || rectPointsExc[0] > 1 || rectPointsExc[1] > 1)
                                        {
                                            bounds.Right = (int)rectPointsExc[0];
                                            bounds.Bottom = (int)rectPointsExc[1];

                                        }
                                        else
                                        {
                                            bounds.Right = (int)(rectPointsExc[0] * dib.Width);
                                            bounds.Bottom = (int)(rectPointsExc[1] * dib.Height);
                                        }

                                    }
                                }

                                // The corner order picks a direction value: left beyond right with
                                // top above bottom gives 900, left beyond right with top below
                                // bottom gives 1800, left before right with top below bottom gives
                                // 2700, and every other order 0. Corners (10,20) and (110,60) give
                                // 0.
                                int degrees = 0;
                                if (bounds.Left > bounds.Right && bounds.Top < bounds.Bottom)
                                    degrees = 900;
                                else if (bounds.Left > bounds.Right && bounds.Top > bounds.Bottom)
                                    degrees = 1800;
                                else if (bounds.Left < bounds.Right && bounds.Top > bounds.Bottom)
                                    degrees = 2700;


                                // textDegreesInDib holds the box extent across the lines: the x
                                // extent for 900 and 2700 and the y extent otherwise, taken from
                                // the raw corner values when both exist, before any fraction
                                // scaling, and from bounds otherwise. For (10,20) to (110,60) it
                                // is 40.
                                if ((degrees == 2700) || (degrees == 900))
                                {
                                    if (rectPointsInc != null && rectPointsExc != null)
                                        textDegreesInDib = Math.Abs(rectPointsInc[0] - rectPointsExc[0]);
                                    else
                                        textDegreesInDib = Math.Abs(bounds.Left - bounds.Right);
                                }
                                else
                                {
                                    if (rectPointsInc != null && rectPointsExc != null)
                                        textDegreesInDib = Math.Abs(rectPointsInc[1] - rectPointsExc[1]);
                                    else
                                        textDegreesInDib = Math.Abs(bounds.Top - bounds.Bottom);
                                }
                                // A zero extent becomes 0.5 and anything above 0.5 loses 0.5, so
                                // 40 becomes 39.5.
                                if (textDegreesInDib == 0)
                                    textDegreesInDib = 0.5f;
                                else if (textDegreesInDib > 0.5f)
                                    textDegreesInDib = textDegreesInDib - 0.5f;

                                // The vertical resolution is converted to centimeter units and
                                // rounded; a zero result falls back to StandardDisplayDpi, and the
                                // scale is that value over StandardImageDpi. With 3780 per unit,
                                // (int)(0.0254 * 3780 + 0.5) gives 96.
                                ImGearResolution resolution = (ImGearResolution)dib.ImageResolution;
                                ImGearResolution resolution1 = new ImGearResolution(resolution.XNumerator, resolution.XDenominator, resolution.YNumerator, resolution.YDenominator, resolution.Units);
                                resolution1.ConvertUnits(ImGearResolutionUnits.CENTIMETER);
                                int verticalDpi = (int)(((double)resolution1.YNumerator / (double)resolution1.YDenominator) + 0.5);
                                int inches2MM = (verticalDpi != 0) ? ((int)(0.0254 * verticalDpi + 0.5)) : ((int)ImGearDICOM.StandardDisplayDpi);
                                float inches2PixelScaleFactory = inches2MM / ImGearDICOM.StandardImageDpi;
                                // The extent is scaled, rounded by adding 0.5 and made negative,
                                // and textheight adds a tenth on top of its absolute value: with
                                // scale 1 and 39.5, the extent becomes -40 and textheight 40 + 4 =
                                // 44.
                                textDegreesInDib = -1 * (float)(textDegreesInDib * inches2PixelScaleFactory + 0.5);
                                int textheight = (int)(Math.Abs(textDegreesInDib) * inches2PixelScaleFactory) + (int)(Math.Abs(textDegreesInDib) * 0.1f);

                                // The extent is then converted once more between the two standard
                                // DPIs before use as the text size.
                                textDegreesInDib = ImGearART.ConvertMeasurementVertical(@"PIXEL", textDegreesInDib, ImGearDICOM.StandardDisplayDpi, ImGearDICOM.StandardImageDpi);

                                // The box is rebuilt from its starting edge plus textheight in the
                                // chosen direction: 0 sets Bottom = Top + textheight, 900 Right =
                                // Left + textheight, 1800 Bottom = Top - textheight, and 2700
                                // Right = Left - textheight; the other two edges keep the values
                                // from the file.
                                switch (degrees)
                                {
                                    case 900:
                                        {
                                            bounds.Right = bounds.Left + textheight;

                                        }
                                        break;
                                    case 1800:
                                        {
                                            bounds.Bottom = bounds.Top - textheight;
                                        }
                                        break;
                                    case 2700:
                                        {
                                            bounds.Right = bounds.Left - textheight;
                                        }
                                        break;
                                    default:
                                        {
                                            bounds.Bottom = bounds.Top + textheight;
                                        }
                                        break;
                                }

                                string textString = @"TEXT";
                                ImGearMetadataNode textmetadata = innerTree.Children.LookUp(UnformattedTextValueTag);
                                if (textmetadata != null && textmetadata is ImGearMetadataLeaf)
                                {
                                    ImGearMetadataLeaf data = (ImGearMetadataLeaf)textmetadata;

                                    if (data.Data is string)
                                    {
                                        textString = (string)data.Data;

                                        // The extent is divided by the line count from CountLines
                                        // so it applies per line; a result of 0 becomes 1.
                                        int charCount = CountLines(textString);

                                        textDegreesInDib /= charCount;

                                        if (textDegreesInDib == 0)
                                            textDegreesInDib = 1;

                                    }
                                }

                                // The text mark is drawn transparent with opacity 255 in ARIAL,
                                // using the size computed above and the callout when one was
                                // built.
                                ImGearARTText text = new ImGearARTText(bounds, textString, ColorEntry.FindColor(groupName, annotationGroups), ImGearARTTextType.TRANSPARENT, 255, null, null, false, 255, @"ARIAL", textDegreesInDib, ImGearARTFontStyles.NONE, null, callout);
                                artPage.AddMark(text, ImGearARTCoordinatesType.DIB, groupName);
                            }
                        }
                    }

                    ImGearMetadataNode polymeta = annotationsTree.Children.LookUp(GraphicObjectSequenceTag);

                    if (polymeta != null && polymeta is ImGearMetadataTree)
                    {
                        ImGearMetadataTree polygonTree = (ImGearMetadataTree)polymeta;
                        foreach (ImGearMetadataNode node1 in polygonTree.Children)
                        {

                            if (node1 != null && node1 is ImGearMetadataTree)
                            {

                                ImGearMetadataTree innerTree = (ImGearMetadataTree)node1;
                                // Here boundingBox means filled: any string in the graphic filled
                                // element sets isClosed, and only yes, YES, y or Y also set
                                // boundingBox. SaveAnnotations writes CIRCLEY, POINT or CIRCLE
                                // there, so those values reload with isClosed true and boundingBox
                                // false.
                                bool boundingBox = false;
                                bool isClosed = false;
                                ImGearMetadataNode fillLayer = innerTree.Children.LookUp(GraphicFilledTag);
                                if (fillLayer != null && fillLayer is ImGearMetadataLeaf)
                                {
                                    ImGearMetadataLeaf text = (ImGearMetadataLeaf)fillLayer;
                                    if (text.Data is string)
                                    {
                                        isClosed = true;
                                        string textdata = (string)text.Data;
                                        if (textdata == @"yes" || textdata == @"YES" || textdata == @"y" || textdata == @"Y")
                                            boundingBox = true;
                                    }
                                }


                                ImGearARTMarkType markType = ImGearARTMarkType.UNDEFINED;

                                ImGearMetadataNode typesmetaData = innerTree.Children.LookUp(GraphicTypeTag);

                                if (typesmetaData != null && typesmetaData is ImGearMetadataLeaf)
                                {
                                    ImGearMetadataLeaf leaf = (ImGearMetadataLeaf)typesmetaData;
                                    if (leaf.Data is string)
                                    {
                                        string marktype = (string)leaf.Data;

                                        // POLYLINE becomes a polygon when filled and a polyline
                                        // otherwise, POINT a point, INTERPOLATED a curve, and
                                        // ELLIPSE or CIRCLE an ellipse; any other type stays
                                        // UNDEFINED and no mark is added for the item.
                                        switch (marktype)
                                        {
                                            case @"POLYLINE":
                                            case @"polyline":
                                                markType = boundingBox ? ImGearARTMarkType.POLYGON : ImGearARTMarkType.POLYLINE;
                                                break;
                                            case @"point":
                                            case @"POINT":
                                                markType = ImGearARTMarkType.POINT;
                                                break;
                                            case @"INTERPOLATED":
                                            case @"interpolated":
                                                markType = ImGearARTMarkType.CURVE;
                                                break;
                                            case @"ELLIPSE":
                                            case @"ellipse":
                                            case @"circle":
                                            case @"CIRCLE":
                                                markType = ImGearARTMarkType.ELLIPSE;
                                                break;
                                        }

                                    }


                                }

                                bool boundingBoxToPixelCoords = true;
                                ImGearMetadataNode layerPixel = innerTree.Children.LookUp(GraphicAnnotationUnitsTag);
                                if (layerPixel != null && layerPixel is ImGearMetadataLeaf)
                                {
                                    ImGearMetadataLeaf text = (ImGearMetadataLeaf)layerPixel;
                                    if (text.Data is string)
                                    {
                                        string textdata = (string)text.Data;
                                        if (textdata != @"PIXEL" && textdata != @"pixel")
                                            boundingBoxToPixelCoords = false;
                                    }
                                }

                                ImGearMetadataNode dimensionmetadata = innerTree.Children.LookUp(GraphicDimensionsTag);

                                ushort dimension = 0;
                                if (dimensionmetadata != null && dimensionmetadata is ImGearMetadataLeaf)
                                {
                                    ImGearMetadataLeaf data = (ImGearMetadataLeaf)dimensionmetadata;
                                    if (data.Data is ushort)
                                        dimension = (ushort)data.Data;

                                }

                                // The point array is sized by the number-of-points element, which
                                // must be stored as ushort; without it points stays null and no
                                // coordinates are read.
                                ImGearPoint[] points = null;
                                ImGearMetadataNode dotsMeta = innerTree.Children.LookUp(NumberOfGraphicPointsTag);

                                if (dotsMeta != null && dotsMeta is ImGearMetadataLeaf)
                                {
                                    ImGearMetadataLeaf data = (ImGearMetadataLeaf)dotsMeta;
                                    if (data.Data is ushort)
                                    {
                                        ushort dots = (ushort)data.Data;
                                        points = new ImGearPoint[dots];
                                    }
                                }

                                ImGearMetadataNode pointmetadata = innerTree.Children.LookUp(GraphicDataTag);

                                if (pointmetadata != null && pointmetadata is ImGearMetadataLeaf)
                                {
                                    ImGearMetadataLeaf data = (ImGearMetadataLeaf)pointmetadata;

                                    if (data.Data is float[] && points != null)
                                    {
                                        float[] pointsrealpoints = (float[])data.Data;
                                        // Pairs are copied until either the declared count or the
                                        // data runs out, so extra floats are ignored and missing
                                        // ones leave points at their default.
                                        for (int i = 0; i < points.Length && i * 2 + 1 < pointsrealpoints.Length; i++)
                                        {
                                            if (boundingBoxToPixelCoords == true || pointsrealpoints[i * 2] > 1 || pointsrealpoints[i * 2 + 1] > 1)
                                            {
                                                points[i].X = (int)pointsrealpoints[i * 2];
                                                points[i].Y = (int)pointsrealpoints[i * 2 + 1];
                                            }
                                            else
                                            {
                                                points[i].X = (int)(pointsrealpoints[i * 2] * dib.Width);
                                                points[i].Y = (int)(pointsrealpoints[i * 2 + 1] * dib.Height);
                                            }
                                        }
                                    }
                                }

                                ImGearARTMark artMark = null;
                                switch (markType)
                                {
                                    case ImGearARTMarkType.POLYLINE:
                                        artMark = new ImGearARTPolyline(points, ColorEntry.FindColor(groupName, annotationGroups));
                                        ((ImGearARTPolyline)artMark).IsClosed = isClosed;
                                        break;
                                    case ImGearARTMarkType.POINT:
                                        // Point size follows the smaller image side: 512 by 400
                                        // gives max(4, 2) / 2 = 2, and any image under 200 pixels
                                        // on a side gives 1.
                                        int pointSize = Math.Max((Math.Min(dib.Width, dib.Height) / 100), 2) / 2;
                                        artMark = new ImGearARTPoint(points[0], ColorEntry.FindColor(groupName, annotationGroups), pointSize, 255);
                                        break;
                                    case ImGearARTMarkType.CURVE:
                                        artMark = new ImGearARTCurve(points, ColorEntry.FindColor(groupName, annotationGroups));
                                        break;
                                    case ImGearARTMarkType.POLYGON:
                                        artMark = new ImGearARTPolygon(points, ColorEntry.FindColor(groupName, annotationGroups));
                                        break;
                                    case ImGearARTMarkType.ELLIPSE:
                                        ImGearRectangle rect = new ImGearRectangle(0, 0);
                                        // Two points are a center and a point on the circle:
                                        // center (50,50) and (53,54) give radius 5, so Left 45,
                                        // Right 55, Top 55 and Bottom 45.
                                        if (points.Length == 2)
                                        {
                                            ImGearPoint center = points[0];
                                            ImGearPoint borderPoint = points[1];
                                            int radius = (int)Math.Sqrt((center.X - borderPoint.X) * (center.X - borderPoint.X) + (center.Y - borderPoint.Y) * (center.Y - borderPoint.Y));
                                            rect.Right = (center.X + radius);
                                            rect.Left = (center.X - radius);
                                            rect.Top = (center.Y + radius);
                                            rect.Bottom = (center.Y - radius);
                                        }


                                        // Four points are two axis endpoint pairs as
                                        // RectangleToFloats writes them: a horizontal pair then a
                                        // vertical pair takes the second branch, so (10,50),
                                        // (50,50), (30,20), (30,80) yield Left 10, Right 50, Top
                                        // 80 and Bottom 20. Any other four-point layout, or a
                                        // count other than 2 or 4, leaves the empty rectangle.
                                        if (points.Length == 4)
                                        {
                                            ImGearPoint p1 = points[0];
                                            ImGearPoint p2 = points[1];
                                            ImGearPoint p3 = points[2];
                                            ImGearPoint p4 = points[3];

                                            // The first pair sharing x and the second sharing y:
                                            // top and bottom come from the first pair and the
                                            // width from half the second pair's x distance on each
                                            // side.
                                            if (p1.X == p2.X && p3.Y == p4.Y) {
                                                rect.Right = (p2.X + Math.Abs((p3.X - p4.X) / 2));
                                                rect.Left = (p1.X - Math.Abs((p3.X - p4.X) / 2));
                                                rect.Top = (p1.Y);
                                                rect.Bottom = (p2.Y);

                                            }
                                            else if (p1.Y == p2.Y && p3.X == p4.X) {
                                                rect.Right = (p2.X);
                                                rect.Left = (p1.X);
                                                rect.Top = (p1.Y + Math.Abs((p3.Y - p4.Y) / 2));
                                                rect.Bottom = (p2.Y - Math.Abs((p3.Y - p4.Y) / 2));

                                            }

                                        }

                                        // Filled items use the two-argument ellipse constructor;
                                        // the others pass a solid pen of width 1.
                                        if (boundingBox)
                                        {
                                            artMark = new ImGearARTEllipse(rect, ColorEntry.FindColor(groupName, annotationGroups));

                                        }
                                        else
                                        {
                                            artMark = new ImGearARTEllipse(rect, ColorEntry.FindColor(groupName, annotationGroups), ImGearARTPenStyle.PS_SOLID, 1);

                                        }
                                        break;
                                }

                                if (artMark != null)
                                    artPage.AddMark(artMark, ImGearARTCoordinatesType.DIB, groupName);
                            }
                        }
                    }
                }
            }

            return artPage;
        }

        /// <summary>
        /// Saves DICOM presentation state.
        /// </summary>
        /// <param name="stream"> The stream where the DICOM presentation state will be saved.</param>
        /// <param name="metadata"> Metadata of a DICOM presentation state.</param>
        public static void SavePresState(Stream stream, ImGearMetadataHead metadata)
        {
            try
            {
                // A missing file is reported as FILE_OPEN_ERROR with its name; other exceptions
                // pass through.
                SaveDICOMState(stream, metadata);
            }
            catch (FileNotFoundException fe)
            {
                ImGearException.ThrowError(ImGearErrorCodes.FILE_OPEN_ERROR, @"File: """ + fe.FileName + @""" does not exist.");
            }
        }


        private static void SaveDICOMState(Stream stream, ImGearMetadataHead metadata)
        {
            // The metadata is written through an empty 0 by 0 page with an undefined color space
            // that carries a Clone of the tree, saved as DICOM page 0 with PRESERVE_LINE_SIZE; the
            // caller's head is not attached to that page.
            ImGearRasterPage page = new ImGearRasterPage(0, 0, new ImGearColorSpace(ImGearColorSpaceIDs.UNDEFINED), new int[1] { 0 }, false);
            ImGearMetadataTree tree = (ImGearMetadataTree)metadata.Child.Clone();
            page.Metadata.Child = tree;
            ImGearFileFormats.SavePage(page, stream, 0, ImGearSavingModes.PRESERVE_LINE_SIZE, ImGearSavingFormats.DICOM);
        }
       

        /// <summary>
        /// Prepares ImGearMetadataHead for DICOM Presentation State export from the specified metadata and page display.
        /// </summary>
        /// <param name="page"> The source raster page to export metadata from.</param>
        /// <param name="pageDisplay"> The source page display objest to export metadata from.</param>
        /// <param name="userMetadata">Additional metadata to upload.</param>
        /// <param name="options"> Presentation State Options. </param>
        /// <returns> The ImGearMetadataHead to export to Presentation state file with call to ImGearDICOM.SavePresState method.</returns>
        public static ImGearMetadataHead PreparePresStateMetadata(ImGearRasterPage page, IImGearPageDisplay pageDisplay, ImGearMetadataHead userMetadata, ImGearPresStateOptions options)
        {
            try
            {
                ImGearPageDisplay display = null;
                if (pageDisplay.InternalUseOnly() is ImGearPageDisplay)
                    display = (ImGearPageDisplay)pageDisplay.InternalUseOnly();
                else
                    return null;

                // Same unwrapping as LoadPresState: a display that is not an ImGearPageDisplay
                // returns null before any metadata is built.
                return PrepareDICOMMetadata(page, display, userMetadata, options);

            }

            catch (FileNotFoundException fe)
            {
                ImGearException.ThrowError(ImGearErrorCodes.FILE_OPEN_ERROR, @"File: """ + fe.FileName + @""" does not exist.");
                return null;
            }

        }


        /// <summary>
        /// Builds the head to save: starts from a clone of userMetadata when its format is DICOM,
        /// otherwise a new root tree, makes sure the data set subtree exists, and writes into it
        /// the displayed area, orientation, display settings, annotations and layer color table.
        /// The data set children are sorted only after all of these have been added.
        /// </summary>
        private static ImGearMetadataHead PrepareDICOMMetadata(ImGearRasterPage pageDpage, ImGearPageDisplay pageDisplay, ImGearMetadataHead userMetadata, ImGearPresStateOptions options)
        {
            ImGearMetadataHead pagemetadata = new ImGearMetadataHead(ImGearMetadataFormats.DICOM);
            ImGearMetadataTree tree;

            if (userMetadata != null && userMetadata.Child.Format == ImGearMetadataFormats.DICOM)
                tree = (ImGearMetadataTree)userMetadata.Child.Clone();
            else
                tree = new ImGearMetadataTree(ImGearMetadataFormats.DICOM, RootTag);

            pagemetadata.Child = tree;
            
            ImGearMetadataNode node = tree.Children.LookUp(DataSetTag);

            ImGearMetadataTree graphicLayerSeq = null;

            if (node != null && node is ImGearMetadataTree)
                graphicLayerSeq = (ImGearMetadataTree)node;
            else
            {
                graphicLayerSeq = new ImGearMetadataTree(ImGearMetadataFormats.DICOM, DataSetTag);
                tree.Children.Add(graphicLayerSeq);
            }

            int[] topLeftHand;
            System.Enum[] displayedAreaTop ={ImGearDICOMTagsIDs.DisplayedAreaSelectionSequence,
                                      ImGearDICOMTagsIDs.Item,
                                      ImGearDICOMTagsIDs.DisplayedAreaTopLeftHandCorner};

            // GetOrCreateNode returns an existing corner leaf when present, in which case the new
            // int[2] is not used and the leaf's current array is the one written into below.
            ImGearMetadataNode area = (GetOrCreateNode(graphicLayerSeq.Children, displayedAreaTop, new int[2]) as ImGearMetadataLeaf);
            ((area as ImGearMetadataLeaf).Data).GetType();

            topLeftHand = (area as ImGearMetadataLeaf).Data as int[];

            int[] bottomTop;
            System.Enum[] displayedAreaBottom ={ImGearDICOMTagsIDs.DisplayedAreaSelectionSequence,
                                      ImGearDICOMTagsIDs.Item,
                                      ImGearDICOMTagsIDs.DisplayedAreaBottomRightHandCorner};

            bottomTop = (GetOrCreateNode(graphicLayerSeq.Children, displayedAreaBottom, new int[2]) as ImGearMetadataLeaf).Data as int[];

            topLeftHand[0] = pageDisplay.Layout.ImageRect.Left;
            topLeftHand[1] = pageDisplay.Layout.ImageRect.Top;
            bottomTop[0] = pageDisplay.Layout.ImageRect.Right;
            bottomTop[1] = pageDisplay.Layout.ImageRect.Bottom;


            // Orientation goes into the same data set, under ImageHorizontalFlip and
            // ImageRotation, where ExtractDisplayStatesFromMetadata looks for it on load.
            WriteOrientationTags(pageDisplay, graphicLayerSeq.Children);

            // Display settings are written only when the page has some; the cast expects them to
            // be ImGearDICOMDisplaySettings.
            if (pageDpage.DICOMDisplaySettings != null)
                (pageDpage.DICOMDisplaySettings as ImGearDICOMDisplaySettings).SavePresentationState(graphicLayerSeq);

            if (pageDisplay.ARTPage != null)
            {
                ImGearARTPage artPage = (ImGearARTPage)pageDisplay.ARTPage;
                ColorEntry[] list = null;
                // One ColorEntry per ART group, named after the group, with 1-based Order; colors
                // start null and are filled in by SaveAnnotations.
                list = new ColorEntry[artPage.Groups.Count];

                for (int i = 0; i< artPage.Groups.Count; i++)
                {
                    list[i] = new ColorEntry();
                    list[i].Name = artPage.Groups[i].Name;
                    list[i].Order = i + 1;
                }

                // SaveAnnotations must run before SaveColorTable, because it sets each entry's
                // color from the group's first colored mark; entries still without color are then
                // written as white 255.
                SaveAnnotations(pageDpage, artPage, graphicLayerSeq, list);

                SaveColorTable(list, graphicLayerSeq);

            }

            graphicLayerSeq.Children.Sort();

            return pagemetadata;

        }

        /// <summary>
        /// Writes one GraphicLayerSequence item per entry with the layer name, order and
        /// recommended color, replacing any sequence already in graphicLayerSeq. Each 8-bit channel
        /// c becomes the 16-bit value (c &lt;&lt; 8) + c, so 0xC8 becomes 0xC8C8, which
        /// ParseColorEntries narrows back to 0xC8.
        /// </summary>
        internal static void SaveColorTable(ColorEntry[] metadataInfo, ImGearMetadataTree graphicLayerSeq)
        {
            if (metadataInfo == null)
                return;

            ImGearMetadataTree layMatadata = new ImGearMetadataTree(ImGearMetadataFormats.DICOM, GraphicLayerSequenceTag);
            foreach (ColorEntry inf in metadataInfo)
            {
                ImGearMetadataTree itemTree = new ImGearMetadataTree(ImGearMetadataFormats.DICOM, ItemTag);
                itemTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GraphicLayerTag, inf.Name, ImGearDICOMValueRepresentations.CodeString, false));

                itemTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GraphicLayerOrderTag, inf.Order, ImGearDICOMValueRepresentations.IntegerString, false));

                // A missing color is set on the entry itself, so the caller's array also ends up
                // with white for that layer.
                if (inf.Color == null)
                    inf.Color = new ImGearRGBQuad(255);

                // Equal red, green and blue are written as a single gray value; any difference
                // writes three values under the RGB tag.
                if (inf.Color.Green == inf.Color.Blue && inf.Color.Red == inf.Color.Green)
                {

                    UInt16 RGBcolor;
                    RGBcolor = (UInt16)(inf.Color.Red << 8);
                    RGBcolor += (UInt16)inf.Color.Red;


                    itemTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GraphicLayerRecommendedDisplayGrayscaleValueTag, RGBcolor, ImGearDICOMValueRepresentations.UnsignedShort, false));


                }
                else
                {
                    UInt16[] RGBcolor = new UInt16[3];


                    RGBcolor[0] = (UInt16)(inf.Color.Red << 8);

                    RGBcolor[0] += (UInt16)inf.Color.Red;


                    RGBcolor[1] = (UInt16)(inf.Color.Green << 8);

                    RGBcolor[1] += (UInt16)inf.Color.Green;



                    RGBcolor[2] = (UInt16)(inf.Color.Blue << 8);

                    RGBcolor[2] += (UInt16)inf.Color.Blue;




                    itemTree.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GraphicLayerRecommendedDisplayRGBValueTag, RGBcolor, ImGearDICOMValueRepresentations.UnsignedShort, false));


                }

                layMatadata.Children.Add(itemTree);

            }
            // Removing before adding leaves exactly one layer sequence in the data set.
            graphicLayerSeq.Children.Remove(GraphicLayerSequenceTag);
            graphicLayerSeq.Children.Add(layMatadata);
        }

        internal static float[] ToFloatPair(int x, int y)
        {
            float[] points = new float[2];
            points[0] = x;
            points[1] = y;

            return points;
        }


        /// <summary>
        /// Interleaves x and y into one float array, so [(1,2), (3,4)] becomes {1, 2, 3, 4}.
        /// </summary>
        internal static float[] PointsToFloats(ImGearPoint[] points)
        {
            float[] pointsArray = new float[(points.Length * 2)];
            for (int i = 0; i < points.Length; i++)
            {
                pointsArray[i * 2] = points[i].X;
                pointsArray[i * 2 + 1] = points[i].Y;
            }
            return pointsArray;
        }

        /// <summary>
        /// Returns the axis endpoints of the ellipse in rect as four x,y pairs: left and right at
        /// the middle y, then the middle x at top and at bottom. For Left 10, Top 20, Right 50,
        /// Bottom 80, halfH is 20 and halfW 30, giving (10,50), (50,50), (30,20), (30,80). The
        /// signed offsets keep the middle right whichever way Top and Bottom or Left and Right are
        /// ordered.
        /// </summary>
        internal static float[] RectangleToFloats(ImGearRectangle rect)
        {

            float[] points = new float[8];
            int halfH = Math.Abs(rect.Left - rect.Right) / 2;
            int halfW = Math.Abs(rect.Top - rect.Bottom) / 2;



            points[0] = (rect.Left);
            points[1] = (rect.Bottom + ((rect.Top - rect.Bottom > 0) ? halfW : (-halfW)));

            points[2] = (rect.Right);
            points[3] = (rect.Bottom + ((rect.Top - rect.Bottom > 0) ? halfW : (-halfW)));


            points[4] = rect.Right + ((rect.Right - rect.Left > 0) ? (-halfH) : (halfH));
            points[5] = (rect.Top);


            points[6] = (rect.Right + ((rect.Right - rect.Left > 0) ? (-halfH) : (halfH)));
            points[7] = (rect.Bottom);

            return points;
        }
        /// <summary>
        /// Fill color when set, else the border's color, else null.
        /// </summary>
        internal static IImGearRGBQuad GetFillOrBorderColor(IImGearRGBQuad color, ImGearARTBorder border)
        {
            IImGearRGBQuad newColor = null;
            if (color != null)
                newColor = color;

            else if (border != null)
                newColor = border.Color;
            return newColor;
        }
        /// <summary>
        /// POINT when a fill color exists and CIRCLE otherwise; SaveAnnotations writes the result
        /// to the graphic filled element of polygons and ellipses.
        /// </summary>
        internal static string GetFillModeName(IImGearRGBQuad color)
        {
            if (color != null)
                return @"POINT";
            else
                return @"CIRCLE";
        }

        /// <summary>
        /// Moves one coordinate of rectpoints, the saved bottom-right corner, to fontSize * lines *
        /// StandardImageDpi / dpi plus 0.5 away from the top or left edge. The corner order selects
        /// coordinate and sign using the same four cases as FromDICOM, and dpi comes from the X
        /// resolution for the sideways cases and Y otherwise, falling back to StandardDisplayDpi.
        /// With dpi equal to StandardImageDpi, 12-point text on 2 lines in the default case sets
        /// rectpoints[1] to Top + 24.5.
        /// </summary>
        internal static void SetTextAnchor(ImGearRasterPage view, IImGearRectangle rect, string text, float fontSize, float[] rectpoints)
        {
            int lines = CountLines(text);
            int dpi = (int)ImGearDICOM.StandardDisplayDpi;
            int pixelsPerUnit = (int)ImGearDICOM.StandardDisplayDpi;

            IImGearResolution resolution1 = null;

            if (view.DIB != null && view.DIB.ImageResolution != null)
            {
                ImGearResolution resolution = (ImGearResolution)view.DIB.ImageResolution;
                resolution1 = new ImGearResolution(resolution.XNumerator, resolution.XDenominator, resolution.YNumerator, resolution.YDenominator, resolution.Units);
                resolution1.ConvertUnits(ImGearResolutionUnits.CENTIMETER);
            }

            // Left beyond right with top above bottom corresponds to FromDICOM's 900 case, so the
            // x coordinate moves left of Left.
            if (rect.Left > rect.Right && rect.Top < rect.Bottom)
            {
                if (resolution1 != null)
                {
                    pixelsPerUnit = (int)(((double)resolution1.XNumerator / (double)resolution1.XDenominator) + 0.5);
                    dpi = (pixelsPerUnit != 0) ? (int)(0.0254 * pixelsPerUnit + 0.5) : (int)ImGearDICOM.StandardDisplayDpi;
                }
                rectpoints[0] = (float)(0.5 + rect.Left - fontSize * lines * ImGearDICOM.StandardImageDpi / dpi);
            }
            else if (rect.Left > rect.Right && rect.Top > rect.Bottom)
            {
                if (resolution1 != null)
                {
                    pixelsPerUnit = (int)(((double)resolution1.YNumerator / (double)resolution1.YDenominator) + 0.5);
                    dpi = (pixelsPerUnit != 0) ? (int)(0.0254 * pixelsPerUnit + 0.5) : (int)ImGearDICOM.StandardDisplayDpi;
                }
                rectpoints[1] = (float)(0.5 + rect.Top - fontSize * lines * ImGearDICOM.StandardImageDpi / dpi);
            }
            else if (rect.Left < rect.Right && rect.Top > rect.Bottom)
            {
                if (resolution1 != null)
                {
                    pixelsPerUnit = (int)(((double)resolution1.XNumerator / (double)resolution1.XDenominator) + 0.5);
                    dpi = (pixelsPerUnit != 0) ? (int)(0.0254 * pixelsPerUnit + 0.5) : (int)ImGearDICOM.StandardDisplayDpi;
                }
                rectpoints[0] = (float)(0.5 + rect.Left + fontSize * lines * ImGearDICOM.StandardImageDpi / dpi);
            }
            else
            {
                if (resolution1 != null)
                {
                    pixelsPerUnit = (int)(((double)resolution1.YNumerator / (double)resolution1.YDenominator) + 0.5);
                    dpi = (pixelsPerUnit != 0) ? (int)(0.0254 * pixelsPerUnit + 0.5) : (int)ImGearDICOM.StandardDisplayDpi;
                }
                rectpoints[1] = (float)(0.5 + rect.Top + fontSize * lines * ImGearDICOM.StandardImageDpi / dpi);
            }
        }
        /// <summary>
        /// Counts 1 plus every \n and every \r not followed by \n, so \r\n counts once: "a\r\nb"
        /// and "a\rb" give 2, an empty string gives 1, and a \r at the very end is not counted.
        /// </summary>
        internal static int CountLines(string text)
        {
            int count = 1;

            for (int i = 0; i < text.Length; i++)
            {
                char current = text[i];

                if (current == '\n')
                {
                    count++;
                }
                else if (current == '\r' && i + 1 < text.Length && text[i + 1] != '\n')
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Builds a GraphicAnnotationSequence with one item per ART group, each holding the layer
        /// name plus a text object sequence and a graphic object sequence, and appends it to
        /// metadata. Text, typed text and text callout marks become text objects; points,
        /// polylines, polygons, curves and the ellipse types become graphic objects; other mark
        /// types are skipped. Returns without writing when list is null.
        /// </summary>
        internal static void SaveAnnotations(ImGearRasterPage page, ImGearARTPage pageDsiplay, ImGearMetadataTree metadata, ColorEntry[] list)
        {

            if (list == null)
                return;
            ImGearMetadataTree sequence = new ImGearMetadataTree(ImGearMetadataFormats.DICOM, GraphicAnnotationSequenceTag);

            foreach (ImGearARTGroup group in pageDsiplay.Groups)
            {
                ImGearMetadataTree sequence1 = new ImGearMetadataTree(ImGearMetadataFormats.DICOM, ItemTag);
                sequence1.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GraphicLayerTag, group.Name, ImGearDICOMValueRepresentations.CodeString, false));

                ImGearMetadataTree itemGlaphicLayerSeq = new ImGearMetadataTree(ImGearMetadataFormats.DICOM, TextObjectSequenceTag);
                ImGearMetadataTree itemGrapLayerSeq = new ImGearMetadataTree(ImGearMetadataFormats.DICOM, GraphicObjectSequenceTag);

                for (int i = 0; i < group.Count; i++)
                {

                    bool text = false;

                    IImGearRGBQuad color = null;
                    float[][] rectZone = null;
                    IImGearRectangle zonebox = null;
                    float[] callOut = null;
                    float[] points = null;
                    float textDimensions = 0;
                    string buildName = @"PIXEL";
                    string type = @"CURVE";
                    string markTextMask = null;
                    // markTextMask goes to the graphic filled element for shapes, CIRCLEY for a
                    // closed polyline, POINT or CIRCLE by fill for polygons and ellipses, POINT
                    // for filled types and CIRCLE for curves, and to the anchor visibility element
                    // for text with a callout, POINT when visible and CIRCLE when not.
                    switch (group[i].Type)
                    {

                        case ImGearARTMarkType.POINT:
                            {
                                ImGearARTPoint point = (ImGearARTPoint)group[i];
                                points = ToFloatPair(point.X, point.Y);
                                color = point.Color;
                                type = @"POINT";
                            }
                            break;
                        case ImGearARTMarkType.POLYLINE:
                            {
                                ImGearARTPolyline polyline = (ImGearARTPolyline)group[i];
                                points = PointsToFloats(polyline.Points);
                                color = polyline.Color;
                                type = @"POLYLINE";
                                // CIRCLEY is not one of the filled spellings FromDICOM accepts, so
                                // a closed polyline reloads as a closed polyline rather than a
                                // polygon.
                                if (polyline.IsClosed == true)
                                    markTextMask = @"CIRCLEY";
                            }
                            break;
                        case ImGearARTMarkType.POLYGON:
                            {
                                ImGearARTPolygon polygon = (ImGearARTPolygon)group[i];
                                points = PointsToFloats(polygon.Points);
                                color = GetFillOrBorderColor(polygon.FillColor, polygon.Border);
                                type = @"POLYLINE";
                                markTextMask = GetFillModeName(polygon.FillColor);
                            }
                            break;
                        case ImGearARTMarkType.FILLED_POLYGON:
                            {
                                ImGearARTFilledPolygon filledPolygon = (ImGearARTFilledPolygon)group[i];
                                points = PointsToFloats(filledPolygon.Points);
                                color = filledPolygon.FillColor;
                                type = @"POLYLINE";
                                markTextMask = @"POINT";
                            }
                            break;
                        case ImGearARTMarkType.CURVE:
                            {
                                ImGearARTCurve curve = (ImGearARTCurve)group[i];
                                points = PointsToFloats(curve.Points);
                                color = curve.Color;
                                type = @"INTERPOLATED";
                                markTextMask = @"CIRCLE";

                            }
                            break;
                        case ImGearARTMarkType.ELLIPSE:
                            {
                                ImGearARTEllipse ellipse = (ImGearARTEllipse)group[i];
                                // Ellipses are saved as four axis endpoints with type CIRCLE,
                                // which FromDICOM rebuilds through its four-point branch.
                                points = RectangleToFloats(ellipse.Bounds);
                                color = GetFillOrBorderColor(ellipse.FillColor, ellipse.Border);
                                type = @"CIRCLE";
                                markTextMask = GetFillModeName(ellipse.FillColor);
                            }
                            break;
                        case ImGearARTMarkType.FILLED_ELLIPSE:
                            {
                                ImGearARTFilledEllipse filledellipse = (ImGearARTFilledEllipse)group[i];
                                points = RectangleToFloats(filledellipse.Bounds);
                                color = filledellipse.FillColor;
                                type = @"CIRCLE";
                                markTextMask = @"POINT";
                            }
                            break;
                        case ImGearARTMarkType.HOLLOW_ELLIPSE:
                            {
                                ImGearARTHollowEllipse ellipse = (ImGearARTHollowEllipse)group[i];
                                points = RectangleToFloats(ellipse.Bounds);
                                color = ellipse.BorderColor;
                                type = @"CIRCLE";
                                markTextMask = @"POINT";

                            }
                            break;
                        case ImGearARTMarkType.TEXT:
                            {
                                text = true;
                                ImGearARTText measure = (ImGearARTText)group[i];
                                buildName = measure.Text;
                                zonebox = measure.Bounds;
                                // The font size is converted between the standard display and
                                // image DPIs; its absolute value later sets the offset in
                                // SetTextAnchor.
                                textDimensions = ImGearART.ConvertFontSize(measure.FontName, measure.FontSize, ImGearDICOM.StandardDisplayDpi, ImGearDICOM.StandardImageDpi);
                                rectZone = new float[2][];
                                rectZone[0] = new float[] { measure.Bounds.Left, measure.Bounds.Top };
                                rectZone[1] = new float[] { measure.Bounds.Right, measure.Bounds.Bottom };
                                if (measure.Callout != null)
                                {
                                    callOut = new float[] { measure.Callout.X, measure.Callout.Y };
                                    markTextMask = (measure.Visible) ? @"POINT" : @"CIRCLE";
                                }
                            }
                            break;
                        case ImGearARTMarkType.TYPED_TEXT:
                            {
                                text = true;
                                ImGearARTTypedText measure1 = (ImGearARTTypedText)group[i];
                                buildName = measure1.Text;
                                zonebox = measure1.Bounds;
                                textDimensions = ImGearART.ConvertFontSize(measure1.FontName, measure1.FontSize, ImGearDICOM.StandardDisplayDpi, ImGearDICOM.StandardImageDpi);
                                rectZone = new float[2][];
                                rectZone[0] = new float[] { measure1.Bounds.Left, measure1.Bounds.Top };
                                rectZone[1] = new float[] { measure1.Bounds.Right, measure1.Bounds.Bottom };
                            }
                            break;
                        case ImGearARTMarkType.TEXT_CALLOUT:
                            {
                                text = true;
                                ImGearARTTextCallout measure2 = (ImGearARTTextCallout)group[i];
                                buildName = measure2.Text;
                                zonebox = measure2.Bounds;
                                textDimensions = ImGearART.ConvertFontSize(measure2.FontName, measure2.FontSize, ImGearDICOM.StandardDisplayDpi, ImGearDICOM.StandardImageDpi);
                                rectZone = new float[2][];
                                rectZone[0] = new float[] { measure2.Bounds.Left, measure2.Bounds.Top };
                                rectZone[1] = new float[] { measure2.Bounds.Right, measure2.Bounds.Bottom };
                                if (measure2.Callout != null)
                                {
                                    callOut = new float[] { measure2.Callout.X, measure2.Callout.Y };
                                    markTextMask = (measure2.Visible) ? @"POINT" : @"CIRCLE";
                                }
                            }
                            break;

                        default:
                            {
                                // continue skips SetColor and all output for mark types not listed
                                // above.
                                continue;
                            }
                    }

                    // Only the group's first non-null color sticks; text marks pass null and so
                    // never set it.
                    ColorEntry.SetColor(group.Name, list, color);


                    if (text == true)
                    {

                        ImGearMetadataTree itemGraf = new ImGearMetadataTree(ImGearMetadataFormats.DICOM, ItemTag);
                        itemGraf.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, BoundingBoxAnnotationUnitsTag, @"PIXEL", ImGearDICOMValueRepresentations.CodeString, false));
                        if (callOut != null)
                        {
                            itemGraf.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, AnchorPointAnnotationUnitsTag, @"PIXEL", ImGearDICOMValueRepresentations.CodeString, false));

                        }

                        itemGraf.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, UnformattedTextValueTag, buildName, ImGearDICOMValueRepresentations.ShortText, false));

                        if (rectZone != null)
                        {
                            itemGraf.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, BoundingBoxTopLeftHandCornerTag, rectZone[0], ImGearDICOMValueRepresentations.FloatingPointSingle, false));

                        }
                        if (rectZone != null)
                        {
                            // SetTextAnchor changes rectZone[1] in place just before it is stored,
                            // so the saved bottom-right corner reflects the text size and line
                            // count rather than the mark's bounds.
                            SetTextAnchor(page, zonebox, buildName, Math.Abs(textDimensions), rectZone[1]);
                            itemGraf.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, BoundingBoxBottomRightHandCornerTag, rectZone[1], ImGearDICOMValueRepresentations.FloatingPointSingle, false));

                        }
                        itemGraf.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, BoundingBoxTextHorizontalJustificationTag, @"CENTER", ImGearDICOMValueRepresentations.CodeString, false));
                        if (callOut != null)
                        {
                            itemGraf.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, AnchorPointTag, callOut, ImGearDICOMValueRepresentations.FloatingPointSingle, false));

                        }
                        if (markTextMask != null)
                        {
                            itemGraf.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, AnchorPointVisibilityTag, markTextMask, ImGearDICOMValueRepresentations.CodeString, false));

                        }
                        itemGlaphicLayerSeq.Children.Add(itemGraf);

                    }
                    else
                    {
                        ImGearMetadataTree itemGrap = new ImGearMetadataTree(ImGearMetadataFormats.DICOM, ItemTag);
                        itemGrap.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GraphicAnnotationUnitsTag, @"PIXEL", ImGearDICOMValueRepresentations.CodeString, false));
                        // Every graphic object is two-dimensional in pixel units, and the point
                        // count is the float array length halved, so an ellipse's 8 floats give 4
                        // points.
                        itemGrap.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GraphicDimensionsTag, 2, ImGearDICOMValueRepresentations.UnsignedShort, false));
                        itemGrap.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, NumberOfGraphicPointsTag, ((points.Length / 2)), ImGearDICOMValueRepresentations.UnsignedShort, false));
                        itemGrap.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GraphicDataTag, points, ImGearDICOMValueRepresentations.FloatingPointSingle, false));
                        itemGrap.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GraphicTypeTag, type, ImGearDICOMValueRepresentations.CodeString, false));
                        if (markTextMask != null)
                        {
                            itemGrap.Children.Add(new ImGearMetadataLeaf(ImGearMetadataFormats.DICOM, GraphicFilledTag, markTextMask, ImGearDICOMValueRepresentations.CodeString, false));

                        }
                        itemGrapLayerSeq.Children.Add(itemGrap);
                    }

                }
                // Empty sub-sequences are left out, but every group still gets an item carrying
                // its layer name.
                if (itemGlaphicLayerSeq.Children.Count > 0)
                    sequence1.Children.Add(itemGlaphicLayerSeq);
                if (itemGrapLayerSeq.Children.Count > 0)
                    sequence1.Children.Add(itemGrapLayerSeq);
                sequence.Children.Add(sequence1);
            }
            // The sequence is appended to the data set; PrepareDICOMMetadata sorts the children
            // afterwards.
            metadata.Children.Add(sequence);
        }


        /// <summary>
        /// Blue is the identity; red rises by 2 to 254 at 127 and then falls from 255 at 128 to 1
        /// at 255; green is a sawtooth that rises by 3 to 252 at 84, falls from 255 at 85 to 3 at
        /// 169, and rises again from 0 at 170 to 255 at 255.
        /// </summary>
        internal static void BuildLUT(ImGearRGBLUT lutTr)
        {
            int i;

            for (i = 0; i < 256; i++)
            {
                (lutTr.BlueLUT)[i] = (byte)(i);

                if (i < 128)
                    (lutTr.RedLUT)[i] = (byte)(i * 2);
                else
                    (lutTr.RedLUT)[i] = (byte)(255 - (i - 128) * 2);
            }

            for (i = 0; i < 85; i++)
            {
                (lutTr.GreenLUT)[i] = (byte)(i * 3);
            }

            for (i = 85; i < 170; i++)
            {
                (lutTr.GreenLUT)[i] = (byte)(255 - (i - 85) * 3);
            }
            for (i = 170; i < 256; i++)
            {
                (lutTr.GreenLUT)[i] = (byte)((i - 170) * 3);
            }

        }

        /// <summary>
        /// Red is i, green (255 - i) &amp; 0xF0, since - binds tighter than &amp;, giving steps of
        /// 16 falling from 240, and blue i / 2; at i = 10 this gives 10, 240 and 5.
        /// </summary>
        internal static void BuildLUT1(ImGearRGBLUT lutTr)
        {
            int i;
            for (i = 0; i < 256; i++)
            {
                (lutTr.RedLUT)[i] = (byte)(i);
                (lutTr.GreenLUT)[i] = (byte)(255 - i & 0xf0);
                (lutTr.BlueLUT)[i] = (byte)(i / 2);
            }
        }


        /// <summary>
        /// Red is i, blue a triangle of 2i up to 254 at 127 then 255 down to 1, and green half of
        /// blue; i = 128 gives red 128, green 127, blue 255.
        /// </summary>
        internal static void BuildLUT2(ImGearRGBLUT lutTr)
        {
            int i;
            for (i = 0; i < 256; i++)
            {
                (lutTr.RedLUT)[i] = (byte)(i);

                if (i >= 128)
                    (lutTr.BlueLUT)[i] = (byte)(255 - (i - 128) * 2);
                else
                    (lutTr.BlueLUT)[i] = (byte)(i * 2);

                (lutTr.GreenLUT)[i] = (byte)((lutTr.BlueLUT)[i] / 2);
            }
        }

        /// <summary>
        /// Interpolates 16 anchor colors into 256 entries: each of 15 segments writes 16 steps from
        /// one anchor to the next, the step at j = 15 landing on the next anchor, plus one repeated
        /// entry, so 15 * 17 = 255 entries fill indexes 0 to 254 and index 255 gets the last
        /// anchor.
        /// </summary>
        internal static void FillColors(ImGearRGBLUT lutTr)
        {
            byte[] red = { 0x00, 0x35, 0x65, 0x9d, 0xba, 0xc6, 0xe3, 0xe6, 0xee, 0xf3, 0xf4, 0xf8, 0xfb, 0xfb, 0xfb, 0xff };
            byte[] green = { 0x00, 0x00, 0x03, 0x05, 0x01, 0x05, 0x04, 0x09, 0x16, 0x2c, 0x49, 0x74, 0xb0, 0xc8, 0xeb, 0xff };
            byte[] blue = { 0x00, 0x01, 0x03, 0x05, 0x08, 0x01, 0x06, 0x08, 0x07, 0x05, 0x07, 0x06, 0x06, 0x06, 0x06, 0x0a };
            int i, j;
            int n = 0;
            double blueInc, redInc, greenInc;

            // The byte casts truncate the interpolated values rather than rounding them.
            for (i = 0; i < 15; i++)
            {
                redInc = (red[i + 1] - red[i]) / 15d;
                greenInc = (green[i + 1] - green[i]) / 15d;
                blueInc = (blue[i + 1] - blue[i]) / 15d;
                for (j = 0; j < 16; j++)
                {
                    (lutTr.RedLUT)[n] = (byte)(red[i] + redInc * j);
                    (lutTr.GreenLUT)[n] = (byte)(green[i] + greenInc * j);
                    (lutTr.BlueLUT)[n] = (byte)(blue[i] + blueInc * j);
                    n++;
                }

                (lutTr.RedLUT)[n] = (lutTr.RedLUT)[n - 1];
                (lutTr.GreenLUT)[n] = (lutTr.GreenLUT)[n - 1];
                (lutTr.BlueLUT)[n] = (lutTr.BlueLUT)[n - 1];
                n++;
            }

            (lutTr.RedLUT)[255] = red[15];
            (lutTr.GreenLUT)[255] = green[15];
            (lutTr.BlueLUT)[255] = blue[15];
        }

        /// <summary>
        /// Same interpolation as FillColors but written from index 255 downward, so the first
        /// anchor lands at 255 and the last at index 0.
        /// </summary>
        internal static void FillColors2(ImGearRGBLUT lutTr)
        {
            byte[] red = { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xa5, 0x52, 0x00, 0x00, 0x00, 0x00,
                           0x00, 0x92, 0x63, 0x00};
            byte[] green = { 0x00, 0x42, 0x73, 0xbd, 0xe7, 0xff, 0xff, 0xff, 0xff, 0xd6, 0x84, 0x42,
                             0x00, 0x00, 0x00, 0x00};
            byte[] blue = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0xff, 0xff, 0xff, 0xff,
                            0x92, 0x63, 0x00};

            double rinc, ginc, binc;
            int n = 0;
            const int ninc = 16;
            int nnext = 255;

            for (n = 0; n < 15; n++)
            {

                rinc = (red[n + 1] - red[n]) / 15d;


                ginc = (green[n + 1] - green[n]) / 15d;

                binc = (blue[n + 1] - blue[n]) / 15d;
                for (int i = 0; i < ninc; i++)
                {
                    lutTr.RedLUT[nnext] = (byte)(red[n] + rinc * i);
                    lutTr.GreenLUT[nnext] = (byte)(green[n] + ginc * i);
                    lutTr.BlueLUT[nnext] = (byte)(blue[n] + binc * i);
                    nnext--;
                }

                lutTr.RedLUT[nnext] = lutTr.RedLUT[nnext + 1];
                lutTr.GreenLUT[nnext] = lutTr.GreenLUT[nnext + 1];
                lutTr.BlueLUT[nnext] = lutTr.BlueLUT[nnext + 1];
                nnext--;
            }
            lutTr.RedLUT[0] = red[15];
            lutTr.GreenLUT[0] = green[15];
            lutTr.BlueLUT[0] = blue[15];
        }


        /// <summary>
        /// Each of the 26 anchors covers ten entries in reverse through index (255 - i) / 10: i =
        /// 246 to 255 use anchor 0, while anchor 25 covers only i = 0 to 5.
        /// </summary>
        internal static void FillColors3(ImGearRGBLUT lutTr)
        {
            byte[] red = { 60, 79, 80, 81, 82, 82, 81, 78, 73, 87, 103, 118, 138, 172, 198, 217,
                           236, 254, 255, 255, 255, 255, 255, 255, 255, 255 };
            byte[] green = { 90, 101, 106, 112, 131, 149, 169, 185, 208, 225, 240, 254, 255, 255, 255, 254,
                             238, 220, 201, 181, 161, 141, 119, 96, 78, 75 };
            byte[] blue = { 255, 253, 255, 255, 255, 255, 246, 231, 199, 165, 135, 115, 112, 109, 106, 105,
                            101, 106, 100, 97, 94, 89, 84, 82, 78, 75 };

            for (int i = 0; i < 256; i++)
            {
                lutTr.RedLUT[i] = red[(255 - i) / 10];
                lutTr.GreenLUT[i] = green[(255 - i) / 10];
                lutTr.BlueLUT[i] = blue[(255 - i) / 10];
            }
        }

        /// <summary>
        /// Identity in all three channels, used for Default and for any scheme not listed.
        /// </summary>
        internal static void Fill(ImGearRGBLUT lutTr)
        {
            int i;
            for (i = 0; i <= 255; i++)
            {
                lutTr.RedLUT[i] = lutTr.GreenLUT[i] = lutTr.BlueLUT[i] = i;
            }
        }


        /// <summary>
        /// True only when every channel LUT exists and is 8-bit unsigned on both input and output,
        /// which the builders need because they index entries 0 to 255 directly.
        /// </summary>
        internal static bool ValidateLUTTransformColor(ImGearRGBLUT lutTr)
        {
            int i = 0;
            while (i < (lutTr).ChannelCount)
            {
                if ((lutTr)[i] == null)
                    return false;
                if ((lutTr)[i].InputDepth != 8)
                    return false;
                if ((lutTr)[i].InputIsSigned)
                    return false;
                if ((lutTr)[i].OutputDepth != 8)
                    return false;
                if ((lutTr)[i].OutputIsSigned)
                    return false;
                i++;
            }

            return true;


        }


        /// <summary>
        /// Builds a pseudocolor LUT.
        /// </summary>
        /// <param name="scheme">The color scheme.</param>
        /// <param name="lookupTable">The LUT to build.</param>
        public static void BuildPseudocolorLUT(ImGearPseudocolorSchemes scheme, ImGearRGBLUT lookupTable)
        {
            // The table is checked before any entry is written, so an unsuitable LUT is reported
            // as ILLEGAL_PARAM and left unchanged.
            if (!ValidateLUTTransformColor(lookupTable))
            {
                ImGearException.ThrowError(ImGearErrorCodes.ILLEGAL_PARAM, ImGearResources.ExceptionDescription(@"GetRes049"));
            }
            switch (scheme)
            {
                case ImGearPseudocolorSchemes.GreenToRed:
                    BuildLUT1(lookupTable);
                    break;
                case ImGearPseudocolorSchemes.DarkBlueToBightRed:
                    BuildLUT2(lookupTable);
                    break;
                case ImGearPseudocolorSchemes.RedGreenBlue:
                    FillColors3(lookupTable);
                    break;
                case ImGearPseudocolorSchemes.Thermal:
                    FillColors(lookupTable);
                    break;
                case ImGearPseudocolorSchemes.BrightRainbow:
                    FillColors2(lookupTable);
                    break;
                case ImGearPseudocolorSchemes.OilFilm:
                    BuildLUT(lookupTable);
                    break;
                case ImGearPseudocolorSchemes.Default:
                default:
                    Fill(lookupTable);
                    break;
            }
        }

        /// <summary>
        /// Builds a color limits LUT.
        /// </summary>
        /// <param name="lowThreshold">The low color threshold.</param>
        /// <param name="lowFillColor">The color below low threshold.</param>
        /// <param name="highThreshold">The high color threshold.</param>
        /// <param name="highFillColor">The color above high threshold.</param>
        /// <param name="lookupTable">The LUT to build.</param>
        public static void BuildColorLimitsLUT(int lowThreshold, ImGearPixel lowFillColor, int highThreshold, ImGearPixel highFillColor, ImGearRGBLUT lookupTable)
        {

            // Entries 0 through lowThreshold inclusive get the low color, entries below
            // highThreshold get gray i, and the rest up to 255 get the high color. With 50 and
            // 200: 0 to 50 low, 51 to 199 gray, 200 to 255 high.
            int i;


            if (!ValidateLUTTransformColor(lookupTable))
            {
                ImGearException.ThrowError(ImGearErrorCodes.ILLEGAL_PARAM, ImGearResources.ExceptionDescription(@"GetRes055"));
            }

            if (lowFillColor.ChannelCount != 3 || lowFillColor.BitsPerChannel != 8)
            {
                ImGearException.ThrowError(ImGearErrorCodes.ILLEGAL_PARAM, ImGearResources.ExceptionDescription(@"GetRes052"));
            }

            if (highFillColor.ChannelCount != 3 || highFillColor.BitsPerChannel != 8)
            {
                ImGearException.ThrowError(ImGearErrorCodes.ILLEGAL_PARAM, ImGearResources.ExceptionDescription(@"GetRes056"));
            }

            // A negative lowThreshold skips the low band, and a highThreshold at or below
            // lowThreshold + 1 leaves no gray band, since i carries over from one loop to the
            // next.
            for (i = 0; i <= lowThreshold; i++)
            {
                lookupTable.RedLUT[i] = lowFillColor[0];
                lookupTable.GreenLUT[i] = lowFillColor[1];
                lookupTable.BlueLUT[i] = lowFillColor[2];
            }

            for (; i < highThreshold; i++)
            {
                lookupTable.BlueLUT[i] = lookupTable.GreenLUT[i] = lookupTable.RedLUT[i] = (byte)i;
            }

            for (; i < 256; i++)
            {
                lookupTable.RedLUT[i] = highFillColor[0];
                lookupTable.GreenLUT[i] = highFillColor[1];
                lookupTable.BlueLUT[i] = highFillColor[2];
            }
        }

        /// <summary>
        /// One annotation layer's name, order and color; the same array is filled by
        /// ParseColorEntries or PrepareDICOMMetadata, read by FromDICOM through FindColor, and
        /// completed by SaveAnnotations through SetColor before SaveColorTable writes it.
        /// </summary>
        internal class ColorEntry
        {
            public int Order;
            public IImGearRGBQuad Color;
            /// <summary>
            /// Defaults to a resource string, so an entry whose item has no GraphicLayer string
            /// keeps that default name.
            /// </summary>
            public string Name = ImGearResources.GetResString("GetRes060");

           
            /// <summary>
            /// Returns the color of the first entry with an equal name, skipping null slots; null
            /// when no name matches or the match has no color.
            /// </summary>
            public static IImGearRGBQuad FindColor(string name, ColorEntry[] annotationGroups)
            {
                foreach (ColorEntry annotationGroup in annotationGroups)
                {
                    if (annotationGroup != null && (annotationGroup.Name == name))
                    {
                        return annotationGroup.Color;
                    }
                }

                return null;
            }

            /// <summary>
            /// Sets the color only while it is still null, so the first colored mark of a group
            /// decides; with duplicate names every unset match gets it, and a null color changes
            /// nothing.
            /// </summary>
            public static void SetColor(string name, ColorEntry[] annotationGroups, IImGearRGBQuad color)
            {
                foreach (ColorEntry annotationGroup in annotationGroups)
                {
                    if (annotationGroup != null && (annotationGroup.Name == name) && (annotationGroup.Color == null))
                    {
                        annotationGroup.Color = color;
                    }
                }
            }
        }
    }

   
}
