/*
 * Stamps annotation text, and optionally an image file, onto a TIFF page given as bytes, removes a
 * previously added white band, or writes TIFF tags, and each operation returns freshly encoded
 * TIFF bytes. Every operation reads its options from a SortedList of string settings. Most options
 * come from getters that match the part of the key after its first underscore, while IsHtml,
 * AddWhiteSpace, SaveFormat, FontSize and CutoffImageThreshold are looked up by exact key. Stamp
 * works out a band height, can grow the canvas with white space, then either overlays an
 * HTML-rendered bitmap or draws each text line with the imaging canvas. RemoveStamp recomputes the
 * same band height to crop it off, so both calls need matching settings. If the encoded result
 * shrinks below a configured fraction of the input size, both operations reload the input through
 * System.Drawing and run once more.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Atalasoft.Imaging;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.ImageProcessing;
using Landmark.Infrastructure.CrossCutting.Utility;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing;
using Atalasoft.Imaging.ImageProcessing.Transforms;
using Atalasoft.Imaging.Drawing;
using Atalasoft.Imaging.Metadata;

namespace Landmark.Infrastructure.CrossCutting.Annotate
{


    /// <summary>
    /// Holds no fields, so each call depends only on its arguments and the settings it is given.
    /// Every public image operation decodes the input bytes and returns a newly encoded TIFF byte
    /// array.
    /// </summary>
    public class AtalaStamp : IStampText
    {
        /// <summary>
        /// Maps the numeric SaveFormat setting to a TIFF compression: 0 gives Group 3 fax encoding,
        /// and any other integer gives LZW. Callers pass 0 when the setting is present but does not
        /// parse as an integer, so a value such as "abc" also ends up as Group 3.
        /// </summary>
        public static TiffCompression SaveFormatToImGearSaveFormat(int saveFormat)
        {
            switch (saveFormat)
            {
                case 0:
                    return TiffCompression.Group3FaxEncoding;
                default:
                    break;
            }
            return TiffCompression.Lzw;
        }
        /// <summary>
        /// Runs the stamp with the size-based retry still allowed; the recursive retry inside the
        /// three-argument overload passes true instead.
        /// </summary>
        public byte[] Stamp(byte[] image, SortedList<string, string> settings)
        {
           return  Stamp(image, settings, false);
        }
        /// <summary>
        /// Renders the stamp text as HTML into a WPF bitmap. The font size is scaled from 96 DPI to
        /// the page's horizontal resolution, so the text keeps the same physical size on
        /// high-resolution scans.
        /// </summary>
        private BitmapFrame GetHtmlImage(SortedList<string, string> settings, string AnnotationFontName, string AnnotationTextColor, string Text, AtalaImage img)
        {
            // FontSize is used only when it is present, non-empty and made only of numeric
            // characters, so "-5" or "12.5" fall back to 10. Every other case also ends at 10.
            int fontSize = (settings.ContainsKey("FontSize") && settings["FontSize"] != null && settings["FontSize"].Length > 0 && settings["FontSize"].All(x => char.IsNumber(x))) ? Convert.ToInt32(settings["FontSize"]) : 10;
            List<string> styles = new List<string>();
            // Scales from 96 DPI to the page resolution: at 300 DPI, a size of 10 becomes 10 × 300
            // / 96 = 31.25 px. A size of 0 passes the digit check but is replaced by 10 in the
            // else branch.
            if (fontSize > 0)
                styles.Add(string.Format("font-size: {0}px", (double)fontSize*(img.Resolution.X/96.0)));
                else
                styles.Add(string.Format("font-size: {0}px", 10.0 * (img.Resolution.X / 96.0)));
            if (!String.IsNullOrWhiteSpace(AnnotationFontName))
            {
                styles.Add("font-family: " + AnnotationFontName);
            }
            if (!String.IsNullOrWhiteSpace(AnnotationTextColor))
            {
                styles.Add("color: " + AnnotationTextColor);
            }

            // The text is inserted into the markup unescaped, so HTML tags inside the Text setting
            // are rendered as markup rather than shown literally.
            string html = "<div style='width: 100%; " + string.Join(";", styles) + "'>" + Text + "</div>";
            // Registers every font found in the fonts folder under the current working directory
            // before rendering, on every call. Fonts named in the style can therefore come from
            // that folder as well as from the system.
            foreach (System.Windows.Media.FontFamily fontFamily in Fonts.GetFontFamilies(System.IO.Path.Combine(Environment.CurrentDirectory, "fonts/")))
                TheArtOfDev.HtmlRenderer.WPF.HtmlRender.AddFontFamily(fontFamily);
            // The default render width leaves 10 px of the page width free. HTMLWidth, read as a
            // percentage, then scales it down or up: a 2550 px page with HTMLWidth 50 gives (2550
            // − 10) × 0.5 = 1270 px.
            int maxSizeForAnnotation = img.Width - 10;
            decimal percentageAdjustment = GetHTMLWidth(settings);
            percentageAdjustment /= 100M;
            // A zero or missing HTMLWidth gives a factor of 0, which skips the scaling and keeps
            // the full width minus 10.
            if (percentageAdjustment > 0)
                maxSizeForAnnotation = (int)(maxSizeForAnnotation*percentageAdjustment);
            BitmapFrame newImage;
            // With floating placement, the HTML is rendered into a fixed box of HTMLWidth by
            // HTMLHeight. When the final rotation is 90 or 270, the two are swapped, because the
            // bitmap is rotated afterwards and its sides trade places. Otherwise the render uses a
            // minimum and maximum width of the computed width, with the height growing up to the
            // page height.
            if (UseFloatingProps(settings))
            {
                //Jira PRBD-1069
                if (TopToBottomOrBottomToTop(settings))
                    newImage = TheArtOfDev.HtmlRenderer.WPF.HtmlRender.RenderToImage(html, new System.Windows.Size(GetHTMLHeight(settings), GetHTMLWidth(settings)));
                else
                    newImage = TheArtOfDev.HtmlRenderer.WPF.HtmlRender.RenderToImage(html, new System.Windows.Size(GetHTMLWidth(settings), GetHTMLHeight(settings)));
            }
            else
                {
                //defect 70114, we were cutting off the last parts of TIME at the bottom.
                newImage = TheArtOfDev.HtmlRenderer.WPF.HtmlRender.RenderToImage(html, new System.Windows.Size(maxSizeForAnnotation, 0), new System.Windows.Size(maxSizeForAnnotation, img.Height));
            }

            return newImage;
        }
        public byte[] Stamp(byte[] image, SortedList<string, string> settings, bool handleBadTiff)
        {
            // The decoded input is replaced or disposed through Process when the canvas is
            // resized. Later steps work only with resizedImageToApplyAnnotation.
            AtalaImage img = AtalaImage.FromByteArray(image);
            
            // These flags are read by exact key and parsed with Convert.ToBoolean, so a value
            // other than "True" or "False" (in any case) throws instead of defaulting.
            bool IntellistampFormat = settings.ContainsKey("IsHtml") ? Convert.ToBoolean(settings["IsHtml"]) : false;
            bool bAddWhitespace = settings.ContainsKey("AddWhiteSpace") ? Convert.ToBoolean(settings["AddWhiteSpace"]) : false;
            // FirstOrDefault returns the default pair when the key is absent. Comparing with that
            // default tells the two cases apart, keeping Group 3 fax encoding as the fallback.
            var aSettingPair = settings.FirstOrDefault(x => x.Key == "SaveFormat");
            TiffCompression newSaveForm = TiffCompression.Group3FaxEncoding;
            if (!aSettingPair.Equals(default(KeyValuePair<string, string>)))
            {
                int saveFormat = 0;
                int.TryParse(aSettingPair.Value, out saveFormat);
                newSaveForm = SaveFormatToImGearSaveFormat(saveFormat);
            }
            // The raw text still contains the line separators. GetStampLines splits it only for
            // counting and for canvas drawing, while the HTML path renders the whole unsplit
            // string.
            string text = GetStampText(settings);
            List<string> lines = GetStampLines(text);
            int numberOfLines = lines.Count;
            int yBump = 5;
            int xBump = 5;
            int fontSize = GetFontSize();
            // Each text line is given a 55 px band, so three lines need a 165 px band. The HTML
            // path below replaces this with the rendered bitmap's height.
            int newCanvasHeight = GetFontSize() * numberOfLines; 
            BitmapFrame newImage = null;
            // The HTML bitmap must be rendered before the band is sized, because its height
            // decides how much white space is added or cropped.
            if (IntellistampFormat)
            {
                newImage = GetHtmlImage(settings, "Times New Roman", "Black", text, img);
                newCanvasHeight = (int)newImage.Height;
            }
            // The side string is compared exactly, so only "BOTTOM" selects the bottom. LEFT,
            // RIGHT, a lower-case "bottom" or a missing setting all place the band at the top.
            string side = GetPageSideToApplyAnnotation(settings);

            bool applyToTop = side != "BOTTOM";
            // For a top band, the original page is placed newCanvasHeight pixels down, leaving the
            // white band above it. For a bottom band it stays at y = 0, and the band is added
            // below.
            int canvasYLoc = newCanvasHeight;
            if (!applyToTop)
            {
                canvasYLoc = 0;
                // For a bottom stamp, text starts 5 px below the top of the band, which lies below
                // the original page or, without AddWhiteSpace, over its last rows. xBump takes
                // the same value because it is used later as the y position of the overlay image,
                // not as an x offset.
                yBump += bAddWhitespace ? img.Height : img.Height - newCanvasHeight;
                xBump = yBump;
                
            }

            // The text starts 5 px from the left edge plus any HOROFF offset: HOROFF 20 puts the
            // first character at x = 25.
            int additionalSpace = 5;

            additionalSpace += GetHorizontalTextOffset(settings);
            AtalaImage resizedImageToApplyAnnotation;
            // The resize grows only the height, by the band size, and fills the new area with
            // white. It is applied only when AddWhiteSpace is set; otherwise the text is drawn
            // straight over the page pixels.
            ResizeCanvasCommand resizeCmnd = new ResizeCanvasCommand(new Size(img.Width, img.Height + newCanvasHeight), new Point(0, canvasYLoc), System.Drawing.Color.White);

            if (bAddWhitespace)
                resizedImageToApplyAnnotation = Process(img, resizeCmnd);
            else
                resizedImageToApplyAnnotation = img;
            // Floating placement ignores the side-based offsets computed above and uses the
            // absolute XLoc and YLoc values, measured on the possibly enlarged canvas.
            if (UseFloatingProps(settings))
            {
                additionalSpace = GetXLoc(settings);
                yBump = GetYLoc(settings);
            }
            if (IntellistampFormat)
            {
                // The WPF render is copied into a GDI bitmap on a white background so it can be
                // rotated with RotateFlip and turned into an imaging-library image.
                System.Drawing.Bitmap annoImage = GetBitmap(newImage);

                if (UseFloatingProps(settings))
                {
                    // Rotation is applied here only for floating placement. RotateImage counts the
                    // page orientation only when RotateForOrientation is set, unlike the size swap
                    // in GetHtmlImage, which always counts it.
                    RotateImage(annoImage, settings);
                }   

                using (AtalaImage annotationImage = AtalaImage.FromBitmap(annoImage))
                {
                    // The rendered text block is overlaid with its top-left corner at the x offset
                    // and the y offset worked out above, for example (25, 5) for a top band with
                    // HOROFF 20.
                    OverlayCommand overlayCmd = new OverlayCommand(annotationImage, new Point(additionalSpace, yBump), System.Drawing.Color.White);
                    // Process disposes the previous image when the overlay returns a new one, so
                    // the variable is reassigned to the result straight away.
                    AtalaImage atalaImageToSave = Process(resizedImageToApplyAnnotation, overlayCmd);
                    resizedImageToApplyAnnotation = atalaImageToSave;
                    yBump += (int)newImage.Height;
                }
                


            }
            else
            {
                if (UseFloatingProps(settings))
                {

                    // The canvas draws straight into the working image, so no Process call or
                    // reassignment is needed in this branch.
                    Canvas imageCommand = new Canvas(resizedImageToApplyAnnotation);
                    // Text is drawn in 32-point bold, while lines advance by the 55 px from
                    // GetFontSize. That spacing, not the font metrics, sets the line distance.
                    System.Drawing.Font font = new System.Drawing.Font("Times New Roman", 32, System.Drawing.FontStyle.Bold);
                    // Passing true always adds the page orientation, so the rotation here can
                    // differ from the one used for the HTML bitmap. The switch covers 0, 90, 180
                    // and 270, which are the values GetRotation produces.
                    int direction = GetRotation(settings, true);
                    switch (direction)
                    {
                        // Upright text starts at (XLoc, YLoc), and each following line moves 55 px
                        // down.
                        case 0:
                            additionalSpace = GetXLoc(settings);
                            yBump = GetYLoc(settings);
                            foreach (string line in lines)
                            {

                                imageCommand.DrawText(line.Replace("{}", ""), new System.Drawing.Point(additionalSpace, yBump), font, new SolidFill(System.Drawing.Color.Black), new TextFormat() { Angle = 0 });
                                yBump += GetFontSize();
                            }
                            break;
                        // Upside-down text is anchored at the bottom of the HTMLHeight box. Each
                        // later line moves 55 px up and 55 px left, so with YLoc 100 and
                        // HTMLHeight 300 the lines start at y = 400, 345, 290.
                        case 180:
                            additionalSpace = GetXLoc(settings);
                            yBump = GetYLoc(settings) + GetHTMLHeight(settings);
                            foreach (string line in lines)
                            {

                                imageCommand.DrawText(line.Replace("{}", ""), new System.Drawing.Point(additionalSpace, yBump), font, new SolidFill(System.Drawing.Color.Black), new TextFormat() { Angle = 180 });
                                additionalSpace -= GetFontSize();
                                yBump -= GetFontSize();
                            }
                            break;
                        // A page rotation of 90 draws text at an angle of 270, starting at the
                        // right edge of the HTMLWidth box and moving 55 px left for each line.
                        // With XLoc 50 and HTMLWidth 200, lines sit at x = 250, 195, 140.
                        case 90:
                            //We want to come down 90 height+(left_margin=X)
                            additionalSpace = GetXLoc(settings) + GetHTMLWidth(settings);
                            yBump = GetYLoc(settings);
                            foreach (string line in lines)
                            {

                                imageCommand.DrawText(line.Replace("{}", ""), new System.Drawing.Point(additionalSpace, yBump), font, new SolidFill(System.Drawing.Color.Black), new TextFormat() { Angle = 270 });
                                additionalSpace -= GetFontSize();
                            }
                            break;
                        // A page rotation of 270 draws text at an angle of 90, starting at XLoc
                        // and moving 55 px right for each line, while y stays at YLoc.
                        case 270:
                            additionalSpace = GetXLoc(settings);
                            yBump = GetYLoc(settings);
                            foreach (string line in lines)
                            {

                                imageCommand.DrawText(line.Replace("{}", ""), new System.Drawing.Point(additionalSpace, yBump), font, new SolidFill(System.Drawing.Color.Black), new TextFormat() { Angle = 90 });
                                additionalSpace += GetFontSize();
                            }
                            break;
                    }
                }
                else
                {
                    // Without floating placement, lines are drawn unrotated from the side-based
                    // offsets. For a top band they start at (5 + HOROFF, 5).
                    Canvas imageCommand = new Canvas(resizedImageToApplyAnnotation);
                    System.Drawing.Font font = new System.Drawing.Font("Times New Roman", 32, System.Drawing.FontStyle.Bold);
                    foreach (string line in lines)
                    {

                        // Removes any "{}" markers before drawing, in every branch; the HTML path
                        // keeps them in its string.
                        imageCommand.DrawText(line.Replace("{}", ""), new System.Drawing.Point(additionalSpace, yBump), font, new SolidFill(System.Drawing.Color.Black));
                        yBump += GetFontSize();
                    }                    
                }                
            }
            bool addImage = false;
            AtalaImage img2 = null;
            AtalaImage resizedImage2ToApplyAnnotation = null;
            // The image file name is matched after the key's first underscore, like the other
            // settings. An empty or whitespace value turns the image overlay off.
            var imageToApplyAnnotation = GetImageToApplyAnnotation(settings);
            if ((imageToApplyAnnotation ?? "").Trim() != "")
            {
                // Relative names are resolved against the folder of the executing assembly, not
                // the working directory used for fonts. Path.Combine keeps an absolute path as it
                // is.
                string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                if (!path.EndsWith("\\"))
                    path += "\\";
                imageToApplyAnnotation = Path.Combine(path, imageToApplyAnnotation);
                // The overlay image is added only when a file exists at the resolved path.
                if (File.Exists(imageToApplyAnnotation))
                    addImage = true;                
            }
            if(addImage)
                {
                // The overlay file is decoded from disk on every call, and it is disposed after
                // encoding together with the image it produced.
                img2 = new AtalaImage(imageToApplyAnnotation);                
                // The overlay image goes at x = 5, with y = xBump. That is 5 for a top stamp and
                // 5 below the top of the band for a bottom stamp.
                OverlayCommand oc = new OverlayCommand(img2, new System.Drawing.Point(5, xBump), System.Drawing.Color.White);
                // The overlay result goes into a separate variable, so both it and the
                // text-stamped image can be disposed after encoding.
                resizedImage2ToApplyAnnotation = Process(resizedImageToApplyAnnotation, oc);
            }
            // One encoder carries the chosen compression for the main output and for the re-encode
            // in the retry path below.
            TiffEncoder encoder = new TiffEncoder();
            encoder.Compression = newSaveForm;
            byte[] theBytes = null;
            if (addImage)
                theBytes = resizedImage2ToApplyAnnotation.ToByteArray(encoder);
            else
                theBytes = resizedImageToApplyAnnotation.ToByteArray(encoder);
            // The output bytes are already extracted, so the working images can be released here.
            // When an overlay was applied, its result and the loaded overlay file are released as
            // well.
            resizedImageToApplyAnnotation.Dispose();
            if (addImage)
            {
                resizedImage2ToApplyAnnotation.Dispose();
                img2.Dispose();
            }
            // CutoffImageThreshold is a fraction of the input size: 0.5 means the output must be
            // at least half as many bytes as the input.
            var newImgSizePerc = settings.FirstOrDefault(x => x.Key == "CutoffImageThreshold");

             decimal newImgSizePercAsDecimal = 0;
            if (!newImgSizePerc.Equals(default(KeyValuePair<string, string>)))
            {
                // A threshold that does not parse stays 0, which turns the size check off.
                decimal.TryParse(newImgSizePerc.Value, out newImgSizePercAsDecimal);
            }


            // Example: a 100,000-byte input stamped into 20,000 bytes gives 0.2, which is below a
            // 0.5 threshold, so the retry runs. Checking image.Length > 0 avoids dividing by zero,
            // and the handleBadTiff flag allows only one retry.
            if (!handleBadTiff &&
                newImgSizePercAsDecimal > 0 && image.Length > 0 && //Handle NA case
                ((decimal)theBytes.Length / (decimal)image.Length) < newImgSizePercAsDecimal)
            {
                //Write the file to disk.
                string tempEmptyFile = System.IO.Path.GetTempFileName();
                // The input goes through a temporary file so that System.Drawing, not the imaging
                // library's own decoder, reads the original bytes.
                File.WriteAllBytes(tempEmptyFile, image);
                //Open the image from file.
                img = AtalaImage.FromBitmap((System.Drawing.Bitmap)System.Drawing.Image.FromFile(tempEmptyFile), true);
                // The System.Drawing-decoded page is re-encoded as TIFF with the same compression,
                // giving a normalized input for the second pass.
                byte[] newBytes = img.ToByteArray(encoder);
                img.Dispose();

                // The second pass gets the original settings and handleBadTiff = true. Its result
                // is returned even if it is also below the threshold.
                byte[] newtheBytes = Stamp(newBytes, settings, true);
                return newtheBytes;
            }
            return theBytes;

        }

        /// <summary>
        /// Turns a WPF bitmap into a GDI+ bitmap by PNG-encoding it to memory and decoding it
        /// again. The result is then copied onto a new bitmap cleared to white, so transparent
        /// areas become white, and the source resolution is kept.
        /// </summary>
        private static System.Drawing.Bitmap GetBitmap(BitmapSource source)
        {
            System.Drawing.Bitmap mybitmap;
            using (MemoryStream ms = new MemoryStream())
            {
                PngBitmapEncoder encoder1 = new PngBitmapEncoder();
                encoder1.Frames.Add(BitmapFrame.Create(source));
                encoder1.Save(ms);

                // A GDI+ bitmap created from a stream needs the stream for its whole lifetime.
                // Copying it onto returnBitMap lets the memory stream and this bitmap be released
                // while the copy stays usable.
                mybitmap = new System.Drawing.Bitmap(ms);

                System.Drawing.Bitmap returnBitMap = new System.Drawing.Bitmap(mybitmap.Width, mybitmap.Height);
                returnBitMap.SetResolution(mybitmap.HorizontalResolution, mybitmap.VerticalResolution);
                using (var graphics = System.Drawing.Graphics.FromImage(returnBitMap))
                {
                    graphics.Clear(System.Drawing.Color.White);
                    graphics.DrawImageUnscaled(mybitmap, 0, 0);
                }
                mybitmap.Dispose();
                return returnBitMap;
            }


        }
        /// <summary>
        /// Runs the removal with the size-based retry still allowed.
        /// </summary>
        public byte[] RemoveStamp(byte[] image, SortedList<string, string> settings)
        {
            return RemoveStamp(image, settings, false);
        }
        /// <summary>
        /// Undoes the white band that Stamp adds when AddWhiteSpace is set. When it is not set,
        /// Stamp drew over the page itself and nothing can be removed, so the input bytes are
        /// returned unchanged.
        /// </summary>
        public byte[] RemoveStamp(byte[] image, SortedList<string, string> settings, bool handleBadTiff)
        {
            bool bAddWhitespace = settings.ContainsKey("AddWhiteSpace") ? Convert.ToBoolean(settings["AddWhiteSpace"]) : false;
            if (!bAddWhitespace)
                return image;
            AtalaImage img = AtalaImage.FromByteArray(image);
            bool IntellistampFormat = settings.ContainsKey("IsHtml") ? Convert.ToBoolean(settings["IsHtml"]) : false;


            var aSettingPair = settings.FirstOrDefault(x => x.Key == "SaveFormat");
            TiffCompression newSaveForm = TiffCompression.Group3FaxEncoding;
            if (!aSettingPair.Equals(default(KeyValuePair<string, string>)))
            {
                int saveFormat = 0;
                int.TryParse(aSettingPair.Value, out saveFormat);
                newSaveForm = SaveFormatToImGearSaveFormat(saveFormat);
            }
            string text = GetStampText(settings);
            List<string> lines = GetStampLines(text);
            int numberOfLines = lines.Count;
            int fontSize = GetFontSize();
            // The band height must be worked out exactly as in Stamp, from the same Text, IsHtml,
            // HTMLWidth and FontSize settings. Otherwise too much or too little of the page is
            // cropped.
            int newCanvasHeight = GetFontSize() * numberOfLines;
            BitmapFrame newImage = null;
            if (IntellistampFormat)
            {
                // The HTML is rendered again, here against the stamped page. The page has the same
                // width and resolution as the original, so the computed render width matches.
                newImage = GetHtmlImage(settings, "Times New Roman", "Black", text, img);
                newCanvasHeight = (int)newImage.Height;
            }

            string side = GetPageSideToApplyAnnotation(settings);

           bool applyToTop = side != "BOTTOM";
            
            // A negative offset shifts the page up by the band height, cropping a top band off.
            // For a bottom band the offset is 0, and shrinking the height drops the bottom rows.
            int canvasYLoc = newCanvasHeight;
            if (!applyToTop)
            {
                canvasYLoc = 0;

            }
            
            // Shrinks the canvas height by the band height: a page stamped from 3300 to 3410 px
            // with a 110 px band returns to 3300 px.
            AtalaImage resizedImageToApplyAnnotation = Process(img, new ResizeCanvasCommand(new Size(img.Width, img.Height - +newCanvasHeight), new Point(0, canvasYLoc * -1), System.Drawing.Color.White));
            TiffEncoder encoder = new TiffEncoder();
            encoder.Compression = newSaveForm;
            byte[] theBytes = resizedImageToApplyAnnotation.ToByteArray(encoder);
            resizedImageToApplyAnnotation.Dispose();


            var newImgSizePerc = settings.FirstOrDefault(x => x.Key == "CutoffImageThreshold");

            decimal newImgSizePercAsDecimal = 0;
            if (!newImgSizePerc.Equals(default(KeyValuePair<string, string>)))
            {
                decimal.TryParse(newImgSizePerc.Value, out newImgSizePercAsDecimal);
            }
            // The same size-ratio check as in Stamp. It reloads the input through System.Drawing
            // and reruns once with handleBadTiff set.
            if (!handleBadTiff &&
                newImgSizePercAsDecimal > 0 && image.Length > 0 && //Handle NA case
                ((decimal)theBytes.Length / (decimal)image.Length) < newImgSizePercAsDecimal)
            {
                //Write the file to disk.
                string tempEmptyFile = System.IO.Path.GetTempFileName();
                File.WriteAllBytes(tempEmptyFile, image);
                //Open the image from file.
                img = AtalaImage.FromBitmap((System.Drawing.Bitmap)System.Drawing.Image.FromFile(tempEmptyFile), true);
                byte[] newBytes = img.ToByteArray(encoder);
                img.Dispose();

                return RemoveStamp(newBytes, settings, true);
            }
            return theBytes;

        }
        /// <summary>
        /// Instance wrapper over the static tag writer, so callers working through this object can
        /// add tags too.
        /// </summary>
        public byte[] ModifyTags(byte[] image, SortedList<string, string> settings, TalnofenTiffTags tags)
        {
            return ModifyTiffTags(image, settings, tags);
        }
        /// <summary>
        /// This method is used to load all the tiff tags into a tiff file
        /// </summary>
        /// <param name="image">The image as an array of bytes</param>
        /// <param name="settings">The settings from the annotation profile</param>
        /// <param name="tags">The tags that we want to load into the tiff</param>
        /// <returns>The image that now has tiff tags on it</returns>
        public static byte[] ModifyTiffTags(byte[] image, SortedList<string, string> settings, TalnofenTiffTags tags)
        {
            // Create the image that we will use
            AtalaImage img = AtalaImage.FromByteArray(image);
            // Get the save format from the images settings and make sure that we have a valid one that we can work with
            var aSettingPair = settings.FirstOrDefault(x => x.Key == "SaveFormat");
            // Uses the same SaveFormat lookup as the stamping paths, so tagging re-encodes the
            // page with the compression the profile asks for.
            TiffCompression newSaveForm = TiffCompression.Group3FaxEncoding;
            if (!aSettingPair.Equals(default(KeyValuePair<string, string>)))
            {
                int saveFormat = 0;
                int.TryParse(aSettingPair.Value, out saveFormat);
                newSaveForm = SaveFormatToImGearSaveFormat(saveFormat);
            }
            // Create the encoder used to make the image with the tags
            TiffEncoder encoder = new TiffEncoder();
            encoder.Compression = newSaveForm;
            // Ensure that we have a proper tags collection
            if(encoder.TiffTags == null)
            {
                // Only creates a collection when the encoder has none, so the four tags below are
                // always added to a usable collection.
                encoder.TiffTags = new TiffTagCollection();
            }
            // Now lets write out all the tags that we have must follow the tiff standards
            TiffTag tag = new TiffTag(tags.DocumentName.TagID, tags.DocumentName.Data, tags.DocumentName.DataType);
            // Each tag copies its ID, data and data type from the tags object. The order is
            // DocumentName, Artist, PreviousPage, NextPage.
            encoder.TiffTags.Add(tag);
            tag = new TiffTag(tags.Artist.TagID, tags.Artist.Data, tags.Artist.DataType);
            encoder.TiffTags.Add(tag);
            tag = new TiffTag(tags.PreviousPage.TagID, tags.PreviousPage.Data, tags.PreviousPage.DataType);
            encoder.TiffTags.Add(tag);
            tag = new TiffTag(tags.NextPage.TagID, tags.NextPage.Data, tags.NextPage.DataType);
            encoder.TiffTags.Add(tag);

            // The pixels are re-encoded unchanged; only the compression setting and the added tags
            // make up the difference.
            byte[] theBytes = img.ToByteArray(encoder);
            img.Dispose();

            return theBytes;
        }

        /// <summary>
        /// Applies a command and hands ownership of the result to the caller. When the command
        /// produced a new image, the input is disposed here, so callers must stop using the image
        /// they passed in and continue with the returned one.
        /// </summary>
        public AtalaImage Process(AtalaImage image,
         ImageCommand command)
        {
            ImageResults results = command.Apply(image);

            // Take ownership of the results
            if (!results.IsImageSourceImage)
                image.Dispose();

            // Return the processed image.
            return results.Image;
        }

        /// <summary>
        /// Fixed line height in pixels. It is used both for the band height (lines × 55) and for
        /// the step between drawn lines; it is not the drawn font size.
        /// </summary>
        public static int GetFontSize()
        {
            return 55;
        }
        /// <summary>
        /// Looks for the first setting, in sorted key order, whose name after the first underscore
        /// is PageSideToApplyAnnotation. A key such as "Profile_PageSideToApplyAnnotation" matches,
        /// and a key with no underscore is compared whole, because IndexOf returns −1. Returns the
        /// raw value, or "TOP" when nothing matches.
        /// </summary>
        public string GetPageSideToApplyAnnotation(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> annotationSetting in annotationSettings)
                {
                    string annotationSettingName = annotationSetting.Key.Substring(annotationSetting.Key.IndexOf("_") + 1);
                    switch (annotationSettingName)
                    {
                        case "PageSideToApplyAnnotation":
                            return annotationSetting.Value;

                    }
                }
            }
            return "TOP";
        }
        /// <summary>
        /// Returns the ImageFile value, matched after the key's first underscore, or an empty
        /// string, which Stamp treats as no overlay image.
        /// </summary>
        public string GetImageToApplyAnnotation(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> annotationSetting in annotationSettings)
                {
                    string annotationSettingName = annotationSetting.Key.Substring(annotationSetting.Key.IndexOf("_") + 1);
                    switch (annotationSettingName)
                    {
                        case "ImageFile":
                            return annotationSetting.Value;

                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Returns the HOROFF pixel offset. A value that does not parse gives 0 through TryParse,
        /// the same as a missing key.
        /// </summary>
        public int GetHorizontalTextOffset(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> annotationSetting in annotationSettings)
                {
                    string annotationSettingName = annotationSetting.Key.Substring(annotationSetting.Key.IndexOf("_") + 1);
                    switch (annotationSettingName)
                    {
                        case "HOROFF":
                            int horOff = 0;
                            int.TryParse(annotationSetting.Value, out horOff);
                            return horOff;

                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Returns true only when UseFloatingProps parses as a boolean true. Any other value, or a
        /// missing key, keeps the side-based layout.
        /// </summary>
        public bool UseFloatingProps(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> annotationSetting in annotationSettings)
                {
                    string annotationSettingName = annotationSetting.Key.Substring(annotationSetting.Key.IndexOf("_") + 1);
                    switch (annotationSettingName)
                    {
                        case "UseFloatingProps":
                            bool useFloatingProps = false;
                            bool.TryParse(annotationSetting.Value, out useFloatingProps);
                            return useFloatingProps;

                    }
                }
            }
            return false;
        }
        /// <summary>
        /// HTMLWidth is used both as a box width in pixels for floating renders and as a percentage
        /// of the page width for non-floating renders. Missing or unparsable values give 0.
        /// </summary>
        public int GetHTMLWidth(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> annotationSetting in annotationSettings)
                {
                    string annotationSettingName = annotationSetting.Key.Substring(annotationSetting.Key.IndexOf("_") + 1);
                    switch (annotationSettingName)
                    {
                        case "HTMLWidth":
                            int HTMLWidth = 0;
                            int.TryParse(annotationSetting.Value, out HTMLWidth);
                            return HTMLWidth;

                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// HTMLHeight gives the height of the floating HTML render box, and the starting y offset
        /// for upside-down canvas text. It defaults to 0.
        /// </summary>
        public int GetHTMLHeight(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> annotationSetting in annotationSettings)
                {
                    string annotationSettingName = annotationSetting.Key.Substring(annotationSetting.Key.IndexOf("_") + 1);
                    switch (annotationSettingName)
                    {
                        case "HTMLHeight":
                            int HTMLHeight = 0;
                            int.TryParse(annotationSetting.Value, out HTMLHeight);
                            return HTMLHeight;

                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// XLoc is the absolute left position used in floating placement. It defaults to 0.
        /// </summary>
        public int GetXLoc(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> annotationSetting in annotationSettings)
                {
                    string annotationSettingName = annotationSetting.Key.Substring(annotationSetting.Key.IndexOf("_") + 1);
                    switch (annotationSettingName)
                    {
                        case "XLoc":
                            int XLoc = 0;
                            int.TryParse(annotationSetting.Value, out XLoc);
                            return XLoc;

                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// YLoc is the absolute top position used in floating placement. It defaults to 0.
        /// </summary>
        public int GetYLoc(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> annotationSetting in annotationSettings)
                {
                    string annotationSettingName = annotationSetting.Key.Substring(annotationSetting.Key.IndexOf("_") + 1);
                    switch (annotationSettingName)
                    {
                        case "YLoc":
                            int YLoc = 0;
                            int.TryParse(annotationSetting.Value, out YLoc);
                            return YLoc;

                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Parses the side into a PageSide value, case-sensitively, so "bottom" or an unknown name
        /// fall back to TOP, just as a missing key does.
        /// </summary>
        public PageSide GetPageSideToApplyAnnotationEnum(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> annotationSetting in annotationSettings)
                {
                    string annotationSettingName = annotationSetting.Key.Substring(annotationSetting.Key.IndexOf("_") + 1);
                    switch (annotationSettingName)
                    {
                        case "PageSideToApplyAnnotation":
                            PageSide thePageSideEnum;
                            if (!Enum.TryParse(annotationSetting.Value, out thePageSideEnum))
                            {
                                return PageSide.TOP;
                            }
                            return thePageSideEnum;

                    }
                }
            }
            return PageSide.TOP;
        }

        /// <summary>
        /// When AnnotationTextDirection is present but not a valid TextDirection name, the default
        /// depends on the side: TOP and BOTTOM give NORMAL, and any other side gives TOTHERIGHT. A
        /// missing key always gives NORMAL.
        /// </summary>
        public TextDirection GetAnnotationTextDirection(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> annotationSetting in annotationSettings)
                {
                    string annotationSettingName = annotationSetting.Key.Substring(annotationSetting.Key.IndexOf("_") + 1);
                    switch (annotationSettingName)
                    {
                        case "AnnotationTextDirection":
                            TextDirection theTextDirection;
                           if (!Enum.TryParse(annotationSetting.Value, out theTextDirection))
                            {
                                if (GetPageSideToApplyAnnotationEnum(annotationSettings) == PageSide.TOP
                                    || GetPageSideToApplyAnnotationEnum(annotationSettings) == PageSide.BOTTOM)
                                    return TextDirection.NORMAL;
                                else
                                    return TextDirection.TOTHERIGHT;
                            }
                            return theTextDirection;
                    }
                }
            }
            return TextDirection.NORMAL;
        }
        /// <summary>
        /// Reads the page orientation that GetRotation adds on top of the text rotation. A missing
        /// or unknown value counts as NORMAL, which adds nothing.
        /// </summary>
        public OrientationModes GetOrientation(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> annotationSetting in annotationSettings)
                {
                    string annotationSettingName = annotationSetting.Key.Substring(annotationSetting.Key.IndexOf("_") + 1);
                    switch (annotationSettingName)
                    {
                        case "Orientation":
                            OrientationModes theOrientationMode;
                            if (!Enum.TryParse(annotationSetting.Value, out theOrientationMode))
                            {
                                return OrientationModes.NORMAL;
                            }
                            return theOrientationMode;

                    }
                }
            }
            return OrientationModes.NORMAL;
        }
        /// <summary>
        /// RotateForOrientation controls whether the page orientation is added when
        /// getAppliedRotation is false, as in RotateImage.
        /// </summary>
        public bool GetRotateForOrientation(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> annotationSetting in annotationSettings)
                {
                    string annotationSettingName = annotationSetting.Key.Substring(annotationSetting.Key.IndexOf("_") + 1);
                    switch (annotationSettingName)
                    {
                        case "RotateForOrientation":
                            Boolean rotateForOrientation = false;
                            Boolean.TryParse(annotationSetting.Value, out rotateForOrientation);
                            return rotateForOrientation;

                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the Text value, or null when no key matches. GetStampLines turns null into an
        /// empty list, and the HTML path renders an empty div.
        /// </summary>
        public string GetStampText(SortedList<string, string> annotationSettings)
        {
            if (annotationSettings != null)
            {
                foreach (KeyValuePair<string, string> annotationSetting in annotationSettings)
                {
                    string annotationSettingName = annotationSetting.Key.Substring(annotationSetting.Key.IndexOf("_") + 1);
                    switch (annotationSettingName)
                    {
                        case "Text":
                            return annotationSetting.Value;

                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Splits on each '|' character, so a single bar also starts a new line, and "A||B" gives
        /// ["A", "B"]. Empty pieces and whitespace-only lines are dropped, and the remaining count
        /// sets the band height.
        /// </summary>
        private static List<string> GetStampLines(string text)
        {
            string[] lines = (text ?? "").Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            var lineList = lines.ToList<string>();
            lineList.RemoveAll(t => (t ?? "").Trim() == "");
            return lineList;
        }
        /// <summary>
        /// Works out a clockwise rotation in degrees: 0, 90, 180 or 270. It starts from the side
        /// and text direction. With floating placement, a TOP, BOTTOM or UPSIDEDOWN direction
        /// replaces that value. The page orientation is then added when RotateForOrientation is set
        /// or getAppliedRotation is true.
        /// </summary>
        private int GetRotation(SortedList<string, string> annotationSettings, bool getAppliedRotation = false)
        {
            int magicRotationToApplyAnnotation = 0;
            // Top and bottom sides stay upright unless the text is upside down, and left and right
            // sides use 90 unless the direction is BOTTOM. For BOTTOMCENTER, any direction other
            // than TOP, BOTTOM or UPSIDEDOWN keeps 0.
            switch (GetPageSideToApplyAnnotationEnum(annotationSettings))
            {
                case PageSide.TOP:
                    switch (GetAnnotationTextDirection(annotationSettings))
                    {
                        case TextDirection.UPSIDEDOWN:
                            magicRotationToApplyAnnotation = 180;
                            break;
                        default:
                            magicRotationToApplyAnnotation = 0;
                            break;
                    }
                    break;
                case PageSide.BOTTOM:
                    switch (GetAnnotationTextDirection(annotationSettings))
                    {
                        case TextDirection.UPSIDEDOWN:
                            magicRotationToApplyAnnotation = 180;
                            break;
                        default:
                            magicRotationToApplyAnnotation = 0;
                            break;
                    }
                    break;
                case PageSide.LEFT:
                    switch (GetAnnotationTextDirection(annotationSettings))
                    {
                        case TextDirection.BOTTOM:
                            magicRotationToApplyAnnotation = 270;
                            break;
                        default:
                            magicRotationToApplyAnnotation = 90;
                            break;
                    }
                    break;
                case PageSide.RIGHT:
                    switch (GetAnnotationTextDirection(annotationSettings))
                    {
                        case TextDirection.BOTTOM:
                            magicRotationToApplyAnnotation = 270;
                            break;
                        default:
                            magicRotationToApplyAnnotation = 90;
                            break;
                    }
                    break;
                default:
                    magicRotationToApplyAnnotation = 0;
                    break;
                case PageSide.BOTTOMCENTER:
                    switch (GetAnnotationTextDirection(annotationSettings))
                    {
                        
                        case TextDirection.TOP:
                            magicRotationToApplyAnnotation = 90;
                            break;
                        case TextDirection.BOTTOM:
                            magicRotationToApplyAnnotation = 270;
                            break;
                        case TextDirection.UPSIDEDOWN:
                            magicRotationToApplyAnnotation = 180;
                            break;
                    }
                    break;
            }
            //Jira PRBD-1069
            if (!UseFloatingProps(annotationSettings))
                return magicRotationToApplyAnnotation;

            // The floating override ignores the side: a LEFT side with direction BOTTOM gives 270,
            // while NORMAL or TOTHERIGHT keep the side-based value.
            switch (GetAnnotationTextDirection(annotationSettings))
            {

                case TextDirection.TOP:
                    magicRotationToApplyAnnotation = 90;
                    break;
                case TextDirection.BOTTOM:
                    magicRotationToApplyAnnotation = 270;
                    break;
                case TextDirection.UPSIDEDOWN:
                    magicRotationToApplyAnnotation = 180;
                    break;
            }





            // Adding the orientation can exceed 360, and a single subtraction brings it back into
            // range: 270 plus LEFT_BOTTOM's 270 gives 540, then 180, and 90 plus RIGHT_TOP's 90
            // gives 180.
            if (GetRotateForOrientation(annotationSettings) | getAppliedRotation)
            {
                switch (GetOrientation(annotationSettings))
                {
                    case OrientationModes.NORMAL:
                        magicRotationToApplyAnnotation = magicRotationToApplyAnnotation;
                        break;
                    case OrientationModes.RIGHT_TOP:
                        magicRotationToApplyAnnotation += 90;
                        break;
                    case OrientationModes.BOTTOM_RIGHT:
                        magicRotationToApplyAnnotation += 180;
                        break;
                    case OrientationModes.LEFT_BOTTOM:
                        magicRotationToApplyAnnotation += 270;
                        break;
                }
                if (!(magicRotationToApplyAnnotation < 360))
                    magicRotationToApplyAnnotation -= 360;
            }
            return magicRotationToApplyAnnotation;
        }
        /// <summary>
        /// Returns true if the stamps are going left to right, or right to left
        /// </summary>
        /// <param name="annotationSettings"></param>
        /// <returns></returns>
        private bool SideToSide(SortedList<string, string> annotationSettings)
        {
            // Always includes the page orientation, so a LEFT-side stamp (90) on a RIGHT_TOP page
            // reaches 180 and counts as side to side.
            int magicRotationToApplyAnnotation = GetRotation(annotationSettings, true);
            if (magicRotationToApplyAnnotation == 0 || magicRotationToApplyAnnotation == 180)
                return true;//side to side left to right
            return false;// top to bottom or bottom to top
        }
        /// <summary>
        /// If we're going from top to bottom return it otherwise false if bottom to top
        /// </summary>
        /// <param name="annotationSettings"></param>
        /// <returns></returns>
        private bool TopToBottomOrBottomToTop(SortedList<string, string> annotationSettings)
        {
            return !SideToSide(annotationSettings);
        }
        /// <summary>
        /// Maps 90, 180 and 270 to GDI+ clockwise rotations without flipping; any other value
        /// leaves the bitmap as it is.
        /// </summary>
        private System.Drawing.RotateFlipType GetRoatateFlipEnum(int roatate)
        {
            System.Drawing.RotateFlipType flipType = System.Drawing.RotateFlipType.RotateNoneFlipNone;
            switch (roatate)
            {
                case 90:
                    flipType = System.Drawing.RotateFlipType.Rotate90FlipNone;
                    break;
                case 180:
                    flipType = System.Drawing.RotateFlipType.Rotate180FlipNone;
                    break;
                case 270:
                    flipType = System.Drawing.RotateFlipType.Rotate270FlipNone;
                    break;
                default:
                    flipType = System.Drawing.RotateFlipType.RotateNoneFlipNone;
                    break;
            }
            return flipType;
        }
        /// <summary>
        /// Rotates the rendered HTML bitmap in place. It leaves out the page orientation unless
        /// RotateForOrientation is set, and a result of 0 skips the call.
        /// </summary>
        private void RotateImage(System.Drawing.Bitmap annoImage, SortedList<string, string> annotationSettings)
        {
            int magicRotationToApplyAnnotation = GetRotation(annotationSettings);
            if (magicRotationToApplyAnnotation != 0)
                annoImage.RotateFlip(GetRoatateFlipEnum(magicRotationToApplyAnnotation));
        }

    }
}
