using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.Office;
using ImageGear.Processing;
using System;
using System.IO;
using System.Collections.Generic;
using ImageGear.ART;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;

namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// Stamps a page by copying it onto a taller canvas, drawing each stamp line as a text mark,
    /// burning the marks in, and reducing the result to 1-bit if burn-in changed the bit depth.
    /// </summary>
    public class TextToTiff : IStampText
    {
        public delegate void InitializeDelegate();
        public delegate IImGearFormat  InsertDelegate();
        protected static IMessageBoxService _messageBoxService = new MessageBoxService();
        /// <summary>
        /// Written by GetBiggerTif and read by BurnInPage. It is shared static state, so it holds
        /// the depth of whichever page last went through GetBiggerTif; call the two in that order
        /// for the same page.
        /// </summary>
        public static int originalBitDepth;

        /// <summary>
        /// A null format from the delegate adds nothing. Any failure only shows a warning, so
        /// startup goes on without that format.
        /// </summary>
        public static void AddFormat(InsertDelegate dlgt, string formatName)
        {
            // initialize this format in try-block if format dll is not there yet
            try
            {
                IImGearFormat format = dlgt();
                if (null != format)
                {
                    ImGearFileFormats.Filters.Add(format);
                }
            }
            catch (DllNotFoundException)
            {
                _messageBoxService.Show(
                    string.Format("{0} DLL can not be found. {0} image support will be disabled.",
                    formatName), "Warning");
            }
            catch (Exception)
            {
                // Any other failure gets the general message, and the exception detail is not
                // shown.
                _messageBoxService.Show(
                    string.Format("Failed to initialize {0} format. {0} image support will be disabled.",
                    formatName), "Warning");
            }
        }

        public static void UseDevelopmentLicense()
        {
            try
            {
                //ImGear Core Evaluation
                ImageGear.Evaluation.ImGearEvaluationManager.Initialize();
                ImageGear.Evaluation.ImGearEvaluationManager.Mode = ImageGear.Evaluation.ImGearEvaluationMode.ImGearEvaluationModeInfo;       
            }
            catch (Exception e1)
            {
               System.Windows.Forms.MessageBox.Show(e1.ToString());
            }
        }

        public static void UseDeploymentLicense()
        {
            try
            {
                ImageGear.Core.ImGearLicense.SetSolutionName("Example Vendor Ltd");
                ImageGear.Core.ImGearLicense.SetSolutionKey(0u, 0u, 0u, 0u);
            }
            catch (Exception e2)
            {
                System.Windows.Forms.MessageBox.Show(e2.ToString());
            }
        }

        /// <summary>
        /// Everything runs in one try, so the first exception skips all later registration steps,
        /// including the warning and exception handlers.
        /// </summary>
        public static void InitImGear()
        {
            bool devLicense = false;

            try
            {
                devLicense = Landmark.Wpf.Client.Properties.Settings.Default.UseDevLicense;
                if (devLicense)
                {
                   UseDevelopmentLicense();
                }
                else
                {
                    UseDeploymentLicense();
                }

                // Enable common formats (TIFF, JPEG, PNG and BMP)
                ImageGear.Formats.ImGearCommonFormats.Initialize();
                // Associate CRW and CR2 formats with .NET framework and ImageGear run-time
                // NOTE: CRW and CR2 formats must be supplied with ImageGear
                ImageGear.Formats.ImGearCameraRawFormats.Initialize();
                ImageGear.Formats.ImGearCommonFormats.Initialize();

                // This enables optional formats, such as PDF, DICOM, JPEG2000, etc.
                ImageGear.Formats.ImGearAdvancedFormats.Initialize();

                AddFormat(ImageGear.Formats.Office.ImGearOffice.CreateWordFormat, "DOCX");

                    // Routes ImageGear warnings and unhandled exceptions to the Windows Forms
                    // handlers. This is reached only when every format step above succeeded.
                    ImageGear.Core.ImGearWarning.AddWarning = ImageGear.Windows.Forms.ImGearWinForms.AddWarning;
                    ImageGear.Windows.Forms.ImGearWinForms.RegisterExceptionHandler();
            }
            catch (Exception e)
            {
                // Errors whose text contains "license" are shown only with the development license
                // and are dropped silently otherwise. All other errors are always shown.
                if (e.ToString().ToLower().Trim().IndexOf("license") > -1)
                {
                    if (devLicense)
                        System.Windows.Forms.MessageBox.Show(e.ToString());
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(e.ToString());
                }
            }
        }

        /// <summary>
        /// Returns false only for an ImGearException; other exceptions reach the caller. Stamp
        /// ignores the return value.
        /// </summary>
        public static bool InitImageGear()
        {
            try
            {
                bool Use64Bit = true;
                if (Use64Bit)
                {
                    //This is a hack as we are doing 64 bit with an older version of ImgaeGear.
                    //ImageGear 5.41 first attempts to look for the serial number and trial status with Registrations1.
                    if (IntPtr.Size == 8)
                        ImageGear.Core.ImGearLicense.SetSolutionName("DrariVan 5-41-19");
                    else
                        ImageGear.Core.ImGearLicense.SetSolutionName("DrariVan 5-40-19");
                }
                else
                {
                    //This is if you have a license.
                    ImageGear.Core.ImGearLicense.SetSolutionName("Example Vendor Ltd");
                    ImageGear.Core.ImGearLicense.SetSolutionKey(0u, 0u, 0u, 0u);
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

        public static ImGearPage Process(ImGearPage inTiff, ImGearSavingFormats saveFormat, string stamp = "")
        {
            ImGearPage outTiff = null;
            outTiff = inTiff;

            ImGearARTPage art = GetNewArtPage();
            List<string>stampLines = GetStampLines(stamp);

            int lineCount = stampLines.Count;
            // The canvas must exist before MergeImage and BurnInPage, since GetBiggerTif also
            // records the source bit depth that BurnInPage compares against.
            ImGearPage newpage = GetBiggerTif(outTiff, lineCount);
            MergeImage(outTiff, newpage);

            AddAnnotation(art, outTiff, stamp);
            BurnInPage(ref newpage, art);

            if (null == inTiff)
                SaveImage(newpage, saveFormat);

            return newpage;
        }

        public static ImGearPage GetImage(byte[] image)
        {
            ImGearDocument doc = null;
            using (var imageMemoryStream = new MemoryStream(image))
            {
                doc = ImGearFileFormats.LoadDocument(imageMemoryStream, 0, -1);
                return doc.Pages[0];
            }
        }

        public static ImGearARTPage GetNewArtPage()
        {
            return new ImGearARTPage();
        }

        /// <summary>
        /// 3.75 * 12 = 45 rows per stamp line. For example, 3 lines on a 2550x3300 page give
        /// 2550x3435. Colour space, channel depths, palette and resolution are taken from the
        /// source; the depth array is cloned so the pages don't share it.
        /// </summary>
        public static ImGearRasterPage GetBiggerTif(ImGearPage tif, int lineCount)
        {
            //lc * 3.75 * 12
            int height = 45 * lineCount;
            ImGearRasterPage newpage = new ImGearRasterPage(tif.DIB.Width, tif.DIB.Height + height, new ImGearColorSpace(tif.DIB.ColorSpace.Value), (int[])tif.DIB.ChannelDepths.Clone(), true);
            newpage.DIB.Palette = tif.DIB.Palette;
            newpage.DIB.ImageResolution = tif.DIB.ImageResolution;
            originalBitDepth = tif.DIB.BitDepth;

            return newpage;
        }

        public static void MergeImage(ImGearPage tif, ImGearPage newpage)
        {
            // Pastes the source at x 0, y 110, a fixed offset whatever the line count, so the top
            // band holds the stamp text.
            ImGearRasterProcessing.Merge((ImGearRasterPage)newpage, (ImGearRasterPage)tif, 0, 110, ImGearMergeModes.imGearMergeOver);
        }

        public static void AddAnnotation(ImGearARTPage art, ImGearPage tif, string text)
        {
            // When the trimmed text is empty, a fixed default stamp is drawn instead, although the
            // caller sized the canvas from its own line count.
            if ("" == text.NullSafeTrim())
                text = "CFN: 421 RECORDED IN THE RECORDS OF Jane Sample, Clerk of the Circuit Court Example County||BK: 2563  PG: 2731, 2/22/2013 10:51 AM";

            List<string> stampLines = GetStampLines(text);

            ImGearRectangle r = new ImGearRectangle(0, 0, tif.DIB.Width, 110);
            ImGearRGBQuad c = new ImGearRGBQuad((byte)0, (byte)0, (byte)0);
            ImGearARTText textMark;
            int X = 5;
            int Y = 5;
            int index = 0;
            int linespacing = 45;
            foreach (string line in stampLines)
            {
                // Each line gets a 45-unit band matching GetBiggerTif: line 0 spans y 5-50, line 1
                // 50-95, line 2 95-140. The right edge is width + 5.
                r = new ImGearRectangle(X, (linespacing * index) + Y, tif.DIB.Width + X, (linespacing * (index + 1)) + Y);
                textMark = new ImGearARTText(r, line, c);
                textMark.FontName = "Times New Roman";
                textMark.FontSize = 8;
                textMark.FontStyleART = ImGearARTFontStyles.imGearARTFontStyleBold;
                art.AddMark(textMark, ImGearARTCoordinatesType.imGearARTCoordinatesUnit100);
                index = index + 1;
            }
        }

        private static List<string> GetStampLines(string text)
        {
            if (text == null)
                return new List<string>();
            // Both array entries are '|', so single and double bars split alike, and
            // RemoveEmptyEntries drops the gaps. "A||B" gives ["A","B"], and null gives an empty
            // list, which adds no rows.
            string[] lines = text.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
            return lines.ToList<string>();
        }

        /// <summary>
        /// BurnIn returns a new page, so the caller's reference is replaced through ref. A depth
        /// change always reduces to 1-bit black and white with error diffusion, whatever the
        /// original depth was.
        /// </summary>
        public static void BurnInPage(ref ImGearPage newPage, ImGearARTPage art)
        {
            //http://www.drarivan.com/forums/viewtopic.php?f=16&t=5524
            //MRC images can only be 8bit or 24bit for saving.
            newPage = ImGearART.BurnIn(newPage, art, ImGearARTBurnInOptions.imGearARTBurnInForceTransparency, null);
            if (!originalBitDepth.Equals(newPage.DIB.BitDepth))
            {
                //Convert the Buffer from 24 to 1 bit.
                ImGearReductionOptions opts = new ImGearReductionOptions();
                opts.Bitonal.Mode = ImGearBitonalReductionModes.imGearBitonalReductionGreyscaleErrorDiffusion;
                ImGearRasterProcessing.Reduce((ImGearRasterPage)newPage, new ImGearColorSpace(ImGearColorSpaceIDs.imGearColorSpaceIDBW), new int[] { 1 }, ImGearReductionMethods.imGearReductionMethodOptimizedPaletteForStaticImages, opts);
            }
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file at this fixed path.
        /// </summary>
        public static void SaveImage(ImGearPage newPage, ImGearSavingFormats saveFormat)
        {
            string path = @"C:\Users\example.user\Documents\Data Items\TIFF\test_new.tif";
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
            {
                ImGearFileFormats.SavePage(newPage, fs, 0, ImGearSavingModes.imGearSaveSingle, saveFormat);
            }
        }

        /// <summary>
        /// Gets the Stamp Text from settings
        /// </summary>
        /// <param name="annotationSettings">The settings</param>
        /// <return>The Stamp Text</return>
        public string GetStampText(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> item in annotationSettings)
                {
                    //Remove the prefix up to the first underscore
                    string key = item.Key.Substring(item.Key.IndexOf("_") + 1);
                    // A key without an underscore is matched whole, because IndexOf returns -1 and
                    // Substring(0) keeps it all. "Stamp_Text" and "Text" both match, and the first
                    // match in sorted key order wins.
                    switch (key)
                    {
                        case "Text":
                            return item.Value;
                        default:
                            break;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Only 0 selects TIFF Group 4; every other value gives plain TIFF.
        /// </summary>
        public static ImGearSavingFormats SaveFormatToImGearSaveFormat(int saveFormat)
        {
            switch (saveFormat)
            {
                case 0:
                    return ImGearSavingFormats.imGearSaveTIFFG4;
                default:
                    return ImGearSavingFormats.imGearSaveTIFF;
            }
        }

        /// <summary>
        /// Same steps as Process, but it loads from bytes and saves to memory. A null settings list
        /// makes FirstOrDefault throw ArgumentNullException.
        /// </summary>
        public byte[] Stamp(byte[] image, SortedList<string, string> settings)
        {
            byte[] returnValue = null;
            InitImageGear();

            //Get the save format
            var enumerator = settings.FirstOrDefault(x => x.Key == "SaveFormat");
            ImGearSavingFormats saveFormat = ImGearSavingFormats.imGearSaveTIFFG4;
            // A found entry has key "SaveFormat", while the default pair has a null key. A missing
            // key keeps Group 4, and an unparsable value parses to 0, which is also Group 4.
            if (!enumerator.Equals(default(KeyValuePair<string, string>)))
            {
                int intSaveFormat = 0;
                int.TryParse(enumerator.Value, out intSaveFormat);
                saveFormat = SaveFormatToImGearSaveFormat(intSaveFormat);
            }

            string stamp = GetStampText(settings);
            List<string> stampLines = GetStampLines(stamp);
            int lineCount = stampLines.Count;

            ImGearPage image2Tif = GetImage(image);
            ImGearARTPage art = GetNewArtPage();

            ImGearPage newpage = GetBiggerTif(image2Tif, lineCount);
            MergeImage(image2Tif, newpage);

            // image2Tif and newpage have the same width, so the text bands span the full canvas.
            AddAnnotation(art, image2Tif, stamp);
            BurnInPage(ref newpage, art);

            using (MemoryStream ms = new MemoryStream())
            {
                ImGearFileFormats.SavePage(newpage, ms, 0, ImGearSavingModes.imGearSaveSingle, saveFormat);
                returnValue = ms.ToArray();
            }

            return returnValue;
        }

        public byte[] RemoveStamp(byte[] image, SortedList<string, string> settings)
        {
            return image;
        }

        public byte[] ModifyTags(byte[] image, SortedList<string, string> settings, Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation.TalnofenTiffTags tags)
        {
            return image;
        }
    }
}
