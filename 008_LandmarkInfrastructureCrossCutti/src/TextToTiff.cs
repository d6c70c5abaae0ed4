/*
 * Adds text stamps to raster images through ImageGear. The page is copied into a taller blank page
 * to open a band above it, one annotation text mark is placed in that band per stamp line, and the
 * marks are burned into the pixels. Stamp takes encoded image bytes and a settings list, reads the
 * stamp text and output format from them, and returns encoded bytes; Process does the same on a
 * page already loaded. GetBiggerTif stores the source bit depth in the static originalBitDepth and
 * BurnInPage reads it later, so they must run in that order and all concurrent calls share it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ImageGear.Core;
using ImageGear.Processing;
using ImageGear.Formats;
using ImageGear.ART;
using ImageGear.Evaluation;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using System.IO;

namespace Landmark.Infrastructure.CrossCutting.Annotate
{
    public class TextToTiff : IStampText
    {
        public delegate void InitializeDelegate();
        public delegate IImGearFormat InsertDelegate();
        /// <summary>
        /// Written by GetBiggerTif and compared by BurnInPage after burn-in to decide whether the
        /// result must be reduced back to bitonal.
        /// </summary>
        public static int originalBitDepth;

        public TextToTiff()
        {
            // The boolean result is dropped, so a failed initialization only shows up as console
            // output here.
            InitImageGear();
        }

        public static void AddFormat(InsertDelegate dlgt, string formatName)
        {
            // A null format from the delegate is skipped rather than added to the filter list.
            IImGearFormat format = dlgt();
            if (format != null)
            {
                ImGearFileFormats.Filters.Add(format);
            }
        }

        public static void UseDevelopmentLicense()
        {
            ImGearEvaluationManager.Initialize();
            // An 8-byte IntPtr means a 64-bit process, which selects a different solution name.
            if (IntPtr.Size == 8)
                ImGearLicense.SetSolutionName("DrariVan 5-41-19");
            else
                ImGearLicense.SetSolutionName("DrariVan 5-40-19");
        }

        public static void UseDeploymentLicense()
        {
            ImGearLicense.SetSolutionName("YOUR-SOLUTION-NAME");
            ImGearLicense.SetSolutionKey(0x00000000u, 0x00000000u, 0x00000000u, 0x00000000u);
        }

        public static void InitImGear()
        {
            UseDeploymentLicense();
            ImGearCommonFormats.Initialize();
            ImGearAdvancedFormats.Initialize();
        }

        public static bool InitImageGear()
        {
            try
            {
                // With a debugger attached, the development license path is used; otherwise the
                // deployment name and key are set.
                if (System.Diagnostics.Debugger.IsAttached)
                    if(IntPtr.Size == 8)
                        ImGearLicense.SetSolutionName("DrariVan 5-41-19");
                    else
                        ImGearLicense.SetSolutionName("DrariVan 5-40-19");
                else
                {
                    ImGearLicense.SetSolutionName("YOUR-SOLUTION-NAME");
                    ImGearLicense.SetSolutionKey(0x00000000u, 0x00000000u, 0x00000000u, 0x00000000u);
                }
                ImGearCommonFormats.Initialize();
            }
            catch (ImGearException e)
            {
                Console.WriteLine("Error Initializing ImageGear:");
                Console.WriteLine(e.Message);
                return false;
            }

            return true;
        }



        public static ImGearPage Process(ImGearPage inTiff, string stamp = "")
        {
            ImGearPage tiff = null;
            tiff = inTiff;

            ImGearARTPage art = GetNewArtPage();
            List<string> stampLines = GetStampLines(stamp);
            int lineCount = stampLines.Count;
            // The band height depends on the line count. With an empty stamp that count is zero,
            // but AddAnnotation below still draws its built-in fallback text.
            ImGearPage newPage = GetBiggerTif(tiff, lineCount);

            MergeImage(tiff, newPage, lineCount);

            AddAnnotation(art, tiff, stamp);

            BurnInPage(ref newPage, art);

            // Saving to the fixed file path only happens when inTiff is null.
            if(inTiff == null)
                SaveImage(newPage);

            return newPage;
        }

        public static ImGearPage GetImage(byte[] image)
        {
            ImGearDocument document = null;

            using (MemoryStream stream = new MemoryStream(image))
            {
                // Loads the whole document (start page 0, count -1), but only the first page is
                // returned.
                document = ImGearFileFormats.LoadDocument(stream, 0, -1);
                return document.Pages[0];
            }

        }
        public static ImGearARTPage GetNewArtPage()
        {
            return new ImGearARTPage();
        }

        public static int GetFontSize()
        {
            return 55;
        }

        public static ImGearRasterPage GetBiggerTif(ImGearPage tif, int lineCount)
        {
            // Each stamp line adds one font-size step of height: 2 lines give 110 extra pixel
            // rows.
            int yAdj = GetFontSize() * lineCount;
            ImGearRasterPage newPage = new ImGearRasterPage(
                        tif.DIB.Width,
                        tif.DIB.Height + yAdj,
                        new ImGearColorSpace(tif.DIB.ColorSpace.Value),
                        (int[])tif.DIB.ChannelDepths.Clone(), true);

            newPage.DIB.Palette = tif.DIB.Palette;
            newPage.DIB.ImageResolution = tif.DIB.ImageResolution;
            originalBitDepth = tif.DIB.BitDepth;
            return newPage;
        }

        public static void MergeImage(ImGearPage tif, ImGearPage newpage, int lineCount)
        {
            // The source is copied in at y = lineCount * 55, leaving the new top rows as the stamp
            // band. For 2 lines, the original starts at row 110.
            ImGearRasterProcessing.Merge(
                    (ImGearRasterPage)newpage,
                    (ImGearRasterPage)tif,
                    0, lineCount * GetFontSize(),
                    ImGearMergeModes.ILOGBCopyMerge);
        }

        public static void AddAnnotation(ImGearARTPage art, ImGearPage tif, string text)
        {
            // Blank or null text is replaced by a built-in sample stamp.
            if ((text ?? "").Trim() == "")
                text = "CFN: 421 RECORDED IN THE RECORDS OF Jane Sample, Clerk of the Circuit Court Sample CO||BK: 2563  PG: 2731, 2/22/2013 10:51 AM";

            List<string> stampText = GetStampLines(text);

            ImGearRectangle textArea;
            var blackLinesQuad = new ImGearRGBQuad(0, 0, 0);
            ImGearARTText blackText;

            int xAdj = 5;
            int yAdj = 5;

            int i = 0;
            int fontSize = GetFontSize();
            foreach (var st in stampText)
            {
                // Line i spans rows 55*i+5 to 55*(i+1)+5 and runs from x=5 to the page width plus
                // 5. The second line (i=1) covers rows 60 to 115.
                textArea = new ImGearRectangle(xAdj, fontSize * i + yAdj,
                                               tif.DIB.Width + xAdj, fontSize * (i + 1) + yAdj);
                blackText = new ImGearARTText(textArea, st, blackLinesQuad);
                blackText.FontName = "Times New Roman";
                // The mark uses font size 10, while the band reserves 55 rows per line.
                blackText.FontSize = 10;
                blackText.FontStyleART = ImGearARTFontStyles.Bold;
                art.AddMark(blackText, ImGearARTCoordinatesType.IMAGE_COORD);
                i++;
            }
        }

        private static List<string> GetStampLines(string text)
        {
            // Split with a char array treats each '|' as a separator, so "a||b" and "a|b" both
            // give two lines. Empty pieces are dropped.
            string[] aStampText = text.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            var stampText = aStampText.ToList();
            // Lines that hold only whitespace are removed too, so Count matches the number of
            // marks drawn.
            stampText.RemoveAll(t => (t ?? "").Trim() == "");
            return stampText;
        }

        public static void BurnInPage(ref ImGearPage newPage, ImGearARTPage art)
        {
            // BurnIn returns a new page, which is why the caller's reference is replaced through
            // ref.
            newPage = ImGearART.BurnIn(newPage, art, ImGearARTBurnInOptions.Overlay, null);

            // If burn-in changed the bit depth recorded by GetBiggerTif, the page is reduced to
            // one 1-bit gray channel using black-and-white bitonal reduction.
            if (!originalBitDepth.Equals(newPage.DIB.BitDepth))
            {
                ImGearReductionOptions reductionOptions = new ImGearReductionOptions();
                reductionOptions.Bitonal.Mode = ImGearBitonalReductionModes.BlackAndWhite;
                ImGearRasterProcessing.Reduce((ImGearRasterPage)newPage, new ImGearColorSpace(ImGearColorSpaceIDs.I), new int[] { 1 },
                    ImGearReductionMethods.Bitonal, reductionOptions);
            }
        }

        public static void SaveImage(ImGearPage newPage)
        {
            const string FILENAME = @"C:\Data\TIFF\test_new.tif";
            // OpenOrCreate does not truncate an existing file, so a shorter save can leave old
            // bytes at its end.
            using (FileStream fileStream = new FileStream(FILENAME, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                ImGearFileFormats.SavePage(newPage,
                                        fileStream, 0,
                                        ImGearSavingModes.OVERWRITE,
                                        ImGearSavingFormats.TIF_G3);
            }
        }

        public string GetStampText(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (var setting in annotationSettings)
                {
                    // Takes the text after the first underscore. With no underscore, IndexOf gives
                    // -1 and the whole key is used, so both "X_Text" and "Text" match. The first
                    // match in sorted key order wins.
                    var section = setting.Key.Substring(setting.Key.IndexOf("_") + 1);
                    switch (section)
                    {
                        case "Text":
                            return setting.Value;
                    }
                }
            }
            return null;
        }
        public static ImGearSavingFormats SaveFormatToImGearSaveFormat(int saveFormat)
        {
            switch (saveFormat)
            {
                // Only 0 selects Group 3 TIFF; every other value gives LZW.
                case 0:
                    return ImGearSavingFormats.TIF_G3;
                default:
                    return ImGearSavingFormats.TIF_LZW;
            }
        }

        public byte[] Stamp(byte[] image, SortedList<string, string> settings)
        {
            byte[] newImage = null;
            KeyValuePair<string, string> modeSetting = settings.FirstOrDefault(x => x.Key == "SaveFormat");
            ImGearSavingFormats savingFormat = ImGearSavingFormats.TIF_G3;
            // A missing "SaveFormat" key keeps Group 3. A value that does not parse leaves
            // saveFormat at 0, which also gives Group 3.
            if (!modeSetting.Equals(default(KeyValuePair<string, string>)))
            {
                Int32 saveFormat = 0;
                Int32.TryParse(modeSetting.Value, out saveFormat);
                savingFormat = SaveFormatToImGearSaveFormat(saveFormat);
            }
            

            string stampText = GetStampText(settings) ?? "";
            List<string> stampLines = GetStampLines(stampText);
            int lineCount = stampLines.Count;

            ImGearPage currentPage = GetImage(image);
            ImGearARTPage art = GetNewArtPage();
            ImGearPage newPage = GetBiggerTif(currentPage, lineCount);

            MergeImage(currentPage, newPage, lineCount);
            // With no stamp lines, no marks are added and the page keeps its height, but it still
            // goes through burn-in and the bit-depth check.
            if (lineCount > 0)
                AddAnnotation(art, currentPage, stampText);
            BurnInPage(ref newPage, art);

            using (MemoryStream stream = new MemoryStream())
            {
                ImGearFileFormats.SavePage(
                                        newPage, stream, 0,
                                        ImGearSavingModes.OVERWRITE, savingFormat);
                newImage = stream.ToArray();
            }

            return newImage;
        }

        public byte[] RemoveStamp(byte[] image, SortedList<string, string> settings)
        {
            // Returns the input array as given, without decoding the image.
            return image;
        }

        public byte[] ModifyTags(byte[] image, SortedList<string, string> settings, TalnofenTiffTags tags)
        {
            return image;
        }
    }
}
