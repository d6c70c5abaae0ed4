/*
 * Converts TIFF page images to PDF and PDF pages back to images, using the ABCpdf Doc and XImage
 * types. For each image, the pixel size is divided by its resolution and multiplied by 72 to get a
 * size in points. That size is then fitted into a media box: Letter or Legal, the image's own
 * size, or a smaller size chosen by ChangeTiffHeightWidth. After all pages exist, an optional
 * rotated watermark is drawn over every page. In the other direction, PDF pages are rendered to
 * TIFF or another format at a set DPI, either serially or with one Doc per page in parallel. Every
 * method that creates a Doc or XImage installs the redistribution license first.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Content;
using Landmark.Infrastructure.CrossCutting.Utility.Logging;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using WebSupergoo.ABCpdf11;
using static WebSupergoo.ABCpdf11.XRendering;

namespace Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation
{
    /// <summary>
    /// All members are static, so callers never need an instance.
    /// </summary>
    public class ConvertTifToPDF
    {
        #region public methods

        // Points Per Inch
        private const int CPointsPerInch = 72;

        /// <summary>
        /// Inches to Points
        /// </summary>
        public static double DimInDpi(double measurement, double resolution)
        {
            // Pixels divided by dots per inch gives inches, and inches times 72 gives points.
            // Example: 2550 pixels at 300 DPI gives 2550 * 72 / 300 = 612 points, the width of a
            // letter page. Because this is double arithmetic, a zero resolution yields infinity
            // rather than an exception.
            return (measurement * CPointsPerInch / resolution);
        }

        /// <summary>
        /// Using ABC PDF to convert page to pdf
        /// </summary>
        public static byte[] ConvertPageUsingABCPDF(byte[] tiffImage, string watermarkText = "", decimal allowPrintingWithRecordHeight = 0M, decimal AllowPrintingPlotScaling = 0M)
        {
            // Wraps the single image in a one-element jagged array so it takes the same path as a
            // multi-page conversion.
            byte[][] pages = new byte[1][];
            pages[0] = tiffImage;
            return ConvertUsingABCPDF(pages, watermarkText, allowPrintingWithRecordHeight, AllowPrintingPlotScaling);
        }

        /// <summary>
        /// Return page count
        /// </summary>
        public static int GetPdfPageCount(string path)
        {
            /* Register redistribution license to enable use on non-
            * development machines 
            * */
            XSettings.InstallRedistributionLicense(ApplicationConstants.abcLicense11);
            // The Doc reads the file at path and is disposed as soon as the count has been
            // returned.
            using (Doc doc = new Doc())
            {
                doc.Read(path);
                return doc.PageCount;
            }
        }

        /// <summary>
        /// Return rendering resolution
        /// </summary>
        public static double GetPdfDPI(string path)
        {
            /* Register redistribution license to enable use on non-
            * development machines 
            * */
            XSettings.InstallRedistributionLicense(ApplicationConstants.abcLicense11);
            using (Doc doc = new Doc())
            {
                doc.Read(path);
                // Returns the Doc's rendering DotsPerInch setting as it stands right after the
                // file has been read.
                return doc.Rendering.DotsPerInch;               
            }
        }

        /// <summary>
        /// Builds one PDF with a page for each non-empty image, watermarks every page, and returns
        /// the PDF bytes. A null array returns null. Zero-length elements are skipped, and a null
        /// element throws on its Length check, which happens before the per-page try. A page that
        /// fails is replaced by a page holding a generated error-message TIFF.
        /// </summary>
        public static byte[] ConvertUsingABCPDF(byte[][] pages, string watermarkText = "", decimal allowPrintingWithRecordHeight = 0M, decimal AllowPrintingPlotScaling = 0M)
        {
            if (pages == null)
                return null;

            /* Register redistribution license to enable use on non-
            * development machines 
            * */
            XSettings.InstallRedistributionLicense(ApplicationConstants.abcLicense11);
            using (Doc doc = new Doc())
            {
                // Iterate over the tiff pages
                foreach (byte[] _page in pages)
                {
                    // Make sure we have content
                    if (_page.Length == 0)
                        continue;
                    // The try is per page, so one unreadable image gives one error page instead of
                    // aborting the whole document.
                    try
                    {
                        // Holds the allowance in points. It is recomputed for every page from the
                        // same parameter.
                        double _reductionInPageHeightFromDpi = 0;
                        /* Read the tif into a PDF XImage */
                        using (XImage _imt = new XImage())
                        {
                            _imt.SetData(_page);                            
                            // The allowance is given in inches and turned into points by
                            // multiplying by the points per inch, then added to the point
                            // limits below.
                            _reductionInPageHeightFromDpi = Convert.ToDouble(allowPrintingWithRecordHeight) * CPointsPerInch;
                            // Rect is shared across loop passes, so it is overwritten here with
                            // this image's physical size in points before any size decision is
                            // made.
                            doc.Rect.Height = DimInDpi(_imt.Height, _imt.VRes);
                            doc.Rect.Width = DimInDpi(_imt.Width, _imt.HRes);
                            // The longer side alone decides the size class; whether width exceeds
                            // height only decides which way round the chosen box is written.
                            double _maxPageSize = Math.Max(doc.Rect.Height, doc.Rect.Width);
                            bool _isLandscape = false;
                            if (doc.Rect.Width > doc.Rect.Height)
                                _isLandscape = true;

                            // 792 points is 11 inches. With a 0.5 inch allowance the limit becomes
                            // 792 + 36 = 828, so an image up to 11.5 inches on its longer side
                            // still gets a Letter page (612 x 792), or 792 x 612 when it is
                            // landscape.
                            if (_maxPageSize <= Convert.ToDouble(792d + _reductionInPageHeightFromDpi))
                            {
                                if (_isLandscape == false)
                                    doc.MediaBox.String = "Letter";
                                else
                                    doc.MediaBox.String = "0 0 792 612";
                            }
                            else if (_maxPageSize <= Convert.ToDouble(1008d + _reductionInPageHeightFromDpi))
                            {
                                // Above the Letter limit but within 1008 points (14 inches) plus
                                // the allowance, a Legal page is used, or 1008 x 612 when
                                // landscape.
                                if (_isLandscape == false)
                                    doc.MediaBox.String = "Legal";
                                else
                                    doc.MediaBox.String = "0 0 1008 612";
                            }
                            else
                            {
                                bool _allowPrintingPlotScaling = false;
                                if (_allowPrintingPlotScaling)
                                {
                                    if (_isLandscape)
                                    {
                                        double _pageHeight = doc.Rect.Height * 2592d / doc.Rect.Width;
                                        doc.MediaBox.String = string.Format("0 0 {0} {1}", doc.Rect.Width, _pageHeight);
                                    }
                                    else
                                    {
                                        double _pageWidth = doc.Rect.Width * 1728d / doc.Rect.Height;
                                        doc.MediaBox.String = string.Format("0 0 {0} {1}", _pageWidth, doc.Rect.Height);
                                    }
                                }
                                else
                                {
                                    _isLandscape = true;
                                    if (_isLandscape)
                                    {
                                        // Images past the Legal limit keep their own size in
                                        // points as the media box. Example: 6000 x 4000 pixels at
                                        // 200 DPI gives 30 x 20 inches, which is 2160 x 1440
                                        // points.
                                        doc.MediaBox.String = string.Format("0 0 {0} {1}", doc.Rect.Width, doc.Rect.Height);
                                    }
                                    else
                                    {
                                        doc.MediaBox.String = string.Format("0 0 {0} {1}", doc.Rect.Height, doc.Rect.Width);
                                    }
                                }
                            }

                            // AddImage draws into the current Rect, so Rect is reset to the new
                            // media box; this makes the image stretch over the whole page.
                            doc.Rect.Height = doc.MediaBox.Height;
                            doc.Rect.Width = doc.MediaBox.Width;

                            // Assigning the new page to Page makes it the current page that
                            // AddImage draws on.
                            doc.Page = doc.AddPage();
                            // https://www.websupergoo.com/helppdf8/source/3-abcpdf/abcpdfinfo/ximage_resolution_wmf_ems.htm
                            // Draw the bitmap onto the page (it will be scale to fit, oth ers can specify better for this)
                            doc.AddImage(_imt);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error page takes whatever MediaBox and Rect were last set, either
                        // from this pass or from an earlier page.
                        doc.Page = doc.AddPage(); 
                        // Create the image
                        doc.AddImageData(Tiff.CreateCustomMsgTiff("Error Creating Page", false));
                        // The exception is logged at info level with its full text, and the loop
                        // then moves on to the next image.
                        TraceLogging.LogInfo("ConvertUsingABCPDF - Converting Page: " + ex.ToString());
                    }
                }             

                // The watermark runs only after all pages exist, so error pages are watermarked
                // too.
                AddWatermark(watermarkText, doc);

                // GetData serializes the document while it is still open; the using block disposes
                // the Doc afterwards.
                return doc.GetData();
            }
        }

        /// <summary>
        /// Overlays watermarkText on every page as a semi-transparent red bitmap, rotated 45
        /// degrees around the page centre. Null, empty or whitespace text leaves the document
        /// untouched.
        /// </summary>
        private static void AddWatermark(string watermarkText, Doc doc)
        {
            if (!string.IsNullOrWhiteSpace(watermarkText))
            {
                int fontSize = 32;
                string fontName = "Helvetica";

                // Page numbers run from 1 to PageCount, and each pass makes page i the current
                // page before adding the bitmap.
                for (int i = 1; i <= doc.PageCount; i++)
                {
                    // Position Watermark Text
                    double x = doc.MediaBox.Width / 2 - (watermarkText.Length * 10);
                    // Example: on a 612 x 792 page with the text "COPY", x = 306 - 4 * 10 = 266
                    // and y = 396 + 32 = 428.
                    double y = doc.MediaBox.Height / 2 + fontSize;
                    doc.PageNumber = i;

                    doc.Pos.String = x.ToString() + " " + y.ToString();

                    // Create WaterMark Image
                    using (System.Drawing.Bitmap waterMarkImage = new System.Drawing.Bitmap((int)doc.MediaBox.Width, (int)doc.MediaBox.Height))
                    {
                        // The bitmap is sized to the media box, one pixel per point with fractions
                        // truncated. A new Bitmap starts with every pixel the same colour, so
                        // making the colour at (1,1) transparent clears the whole canvas before
                        // the text is drawn.
                        waterMarkImage.MakeTransparent(waterMarkImage.GetPixel(1, 1));
                        using (Graphics flagGraphics = Graphics.FromImage(waterMarkImage))
                        {
                            flagGraphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                            flagGraphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                            flagGraphics.SmoothingMode = SmoothingMode.HighQuality;
                            flagGraphics.CompositingQuality = CompositingQuality.HighQuality;

                            // Moving the origin to the bitmap centre and rotating by 45 degrees
                            // makes text drawn around the origin run diagonally through the middle
                            // of the page.
                            flagGraphics.TranslateTransform((float)(waterMarkImage.Width / 2), (float)(waterMarkImage.Height / 2));
                            flagGraphics.RotateTransform(45);
                            // The string is measured with the same font that is used to draw it,
                            // so the half-size offsets below centre it exactly on the rotated
                            // origin.
                            SizeF stringSize = flagGraphics.MeasureString(watermarkText, new Font(fontName, fontSize, FontStyle.Bold));

                            // An alpha of 64 out of 255 makes the red text about one quarter
                            // opaque, so the page content shows through.
                            flagGraphics.DrawString(watermarkText, new Font(fontName, fontSize, FontStyle.Bold), new SolidBrush(Color.FromArgb(64, 255, 0, 0)), -stringSize.Width / 2, -stringSize.Height / 2);
                        }

                        // Add Watermark to Page
                        doc.AddImageBitmap(waterMarkImage, true);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the image's horizontal resolution is above reduceToDpi; the
        /// vertical resolution is not checked. Example: a 300 DPI image with reduceToDpi 200 gives
        /// true, and with 300 gives false. Null or empty input returns false without loading
        /// anything.
        /// </summary>
        public static bool CanDpiBeReduced(byte[] page, int reduceToDpi)
        {
            bool reducable = false;
            if (!(page == null || page.Length == 0))
            {
                /* Register redistribution license to enable use on non-
                * development machines 
                * */
                XSettings.InstallRedistributionLicense(ApplicationConstants.abcLicense11);
                using (XImage _il = new XImage())
                {
                    _il.SetData(page);
                    if (_il.HRes > reduceToDpi)
                    {
                        reducable = true;
                    }
                }
            }
            return reducable;
        }

        /// <summary>
        /// Builds a one-page PDF from a single image. The media box is the image's size in points,
        /// unless ChangeTiffHeightWidth picks a smaller box from forceMaxPageSize or forceScaling.
        /// A zero-length page returns null. A failure while loading or sizing the image yields a
        /// page holding a generated error image instead.
        /// </summary>
        public static byte[] ConvertOnePageTiffToOnePdf(byte[] page, string forceMaxPageSize, string forceScaling)
        {
            string sformat = string.Empty;
            byte[] pdf = null;
            /* Register redistribution license to enable use on non-
            * development machines 
            * */
            XSettings.InstallRedistributionLicense(ApplicationConstants.abcLicense11);
            using (Doc doc = new Doc())
            {
                // Make sure we have content
                if (page.Length > 0)
                {
                    try
                    {
                        /* Read the tif into a PDF XImage */
                        using (XImage il = new XImage())
                        {
                            il.SetData(page);
                            doc.Rect.Height = DimInDpi(il.Height, il.VRes);
                            doc.Rect.Width = DimInDpi(il.Width, il.HRes);
                            bool isLandscape = false;

                            // The default media box is "0 0 width height" in points.
                            // ChangeTiffHeightWidth may replace it through the ref parameter.
                            sformat = string.Format("0 0 {0} {1}", doc.Rect.Width, doc.Rect.Height);

                            // Only the point height and width passed here are used for sizing; the
                            // XImage is consulted only for its resolutions.
                            ChangeTiffHeightWidth(forceMaxPageSize, forceScaling, ref sformat, il, isLandscape, doc.Rect.Height, doc.Rect.Width);

                            doc.MediaBox.String = sformat;

                            doc.Rect.Height = doc.MediaBox.Height;
                            doc.Rect.Width = doc.MediaBox.Width;

                            doc.Page = doc.AddPage();
                            // https://www.websupergoo.com/helppdf8/source/3-abcpdf/abcpdfinfo/ximage_resolution_wmf_ems.htm
                            // Draw the bitmap onto the page (it will be scaled to fit, others can specify better for this)
                            doc.AddImage(il);
                        }
                    }
                    catch (Exception ex)
                    {
                        doc.Page = doc.AddPage();
                        // Create the image
                        doc.AddImageData(Tiff.CreateCustomMsgTiff("Error Creating Page", false));
                        TraceLogging.LogInfo("ConvertOnePageTiffToOnePdf - Converting Page: " + ex.ToString());
                    }
                    // GetData is inside the length check, so an empty input gives null rather than
                    // an empty PDF.
                    pdf = doc.GetData();
                }
            }
            return pdf;
        }

        /// <summary>
        /// Shrinks the page format by scaling or to a maximum page size given in inches
        /// </summary>
        /// <param name="forceMaxPageSize">maximum size in inches, "height x width"</param>
        /// <param name="forceScaling">scaling factor</param>
        /// <param name="sformat">media box string to change</param>
        private static void ChangeTiffHeightWidth(string forceMaxPageSize, string forceScaling, ref string sformat, XImage img, bool isLandscape, double height, double width)
        {
            // Pages under 600 points high or 400 points wide (about 8.3 x 5.6 inches) keep their
            // format unchanged.
            if (height < 600 || width < 400)
            {
            }
            else
            {
                double newMaxHeight = 0;
                double newMaxWidth = 0;
                string sDetScaling = string.Empty;

                double scalingHeight = 0, scalingWidth = 0;
                forceScaling = forceScaling.Trim();
                if (forceScaling != string.Empty)
                {
                    double scaling = Convert.ToDouble(forceScaling);
                    if (scaling > 0)
                    {
                        double scalingDouble = height * scaling;
                        scalingHeight = height - scalingDouble;
                        scalingDouble = width * scaling;
                        scalingWidth = width - scalingDouble;
                        sDetScaling = string.Format("Scaling by {0}.  From {1}x{2} to {3}x{4}", scaling, height, width, scalingHeight, scalingWidth);
                    }
                }

                // A zero here means no scaling was given. Decimal.MaxValue, about 7.9e28 as a
                // double, then acts as an unbounded size, so the area comparison below favours the
                // other candidate.
                if (scalingHeight == 0)
                {
                    scalingHeight = Convert.ToDouble(Decimal.MaxValue);
                }

                if (scalingWidth == 0)
                {
                    scalingWidth = Convert.ToDouble(Decimal.MaxValue);
                }

                string sDet = string.Empty;
                double newMaxHeightPoints = 0;
                double newMaxWidthPoints = 0;
                // forceMaxPageSize is read as height, then width, in inches; case and spaces are
                // ignored. Example: "11 X 8.5" becomes "11x8.5", giving 792 x 612 points. It is
                // ignored unless both image resolutions are positive, and a half that does not
                // parse stays 0.
                forceMaxPageSize = forceMaxPageSize.Trim().Replace(" ", string.Empty).ToLower();
                int separatorIndex = forceMaxPageSize.IndexOf("x");
                if (separatorIndex != -1 && img.VRes > 0 && img.HRes > 0)
                {
                    double _maxNewHeight = 0;
                    double.TryParse(forceMaxPageSize.Substring(0, separatorIndex), out _maxNewHeight);
                    if (_maxNewHeight > 0)
                    {
                        newMaxHeightPoints = _maxNewHeight * CPointsPerInch;
                    }
                    double.TryParse(forceMaxPageSize.Substring(separatorIndex + 1), out _maxNewHeight);
                    if (_maxNewHeight > 0)
                    {
                        newMaxWidthPoints = _maxNewHeight * CPointsPerInch;
                    }
                    sDet = string.Format("Max TIFF Size {0}.  From {1}x{2} to {3}x{4}", forceMaxPageSize, height, width, newMaxHeightPoints, newMaxWidthPoints);
                }

                if (newMaxHeightPoints == 0)
                {
                    newMaxHeightPoints = Convert.ToDouble(Decimal.MaxValue);
                }

                if (newMaxWidthPoints == 0)
                {
                    newMaxWidthPoints = Convert.ToDouble(Decimal.MaxValue);
                }

                // The candidate with the smaller area wins. Example: for a 1000 x 800 page,
                // scaling 0.25 gives 750 x 600 (450000), while "11x8.5" gives 792 x 612 (484704),
                // so the scaled size is used. With neither option given, both areas are equal and
                // the unbounded max-size values are taken, which the next check then drops.
                if ((scalingHeight * scalingWidth) < (newMaxHeightPoints * newMaxWidthPoints))
                {
                    newMaxHeight = scalingHeight;
                    newMaxWidth = scalingWidth;
                    sDet = sDetScaling;
                }
                else
                {
                    newMaxHeight = newMaxHeightPoints;
                    newMaxWidth = newMaxWidthPoints;
                }

                // A candidate larger in area than the page is discarded. The zero product that
                // results then skips the change, so the format is never enlarged.
                if ((newMaxWidth * newMaxHeight) > (width * height))
                {
                    newMaxHeight = 0;
                    newMaxWidth = 0;
                    sDet = string.Empty;
                }

                if (newMaxHeight * newMaxWidth > 0)
                {
                    TraceLogging.LogInfo(sDet);
                    // The media box string is written width first, the reverse of the inch order
                    // in forceMaxPageSize, and the log line is written only when the box actually
                    // changes.
                    sformat = string.Format("0 0 {0} {1}", newMaxWidth, newMaxHeight);
                }
            }
        }

        /// <summary>
        /// Renders page 1 of the PDF in tifAsPdf at dpi and replaces the array, through ref, with
        /// the image bytes. When imageFormat is not png (in either case) and saveFormat is 0, the
        /// output is 1-bit with CCITT4 compression and error-diffusion halftoning.
        /// </summary>
        public static void PdfToImageOfFormat(ref byte[] tifAsPdf, string imageFormat, int saveFormat, int dpi = 96)
        {
            /* Register redistribution license to enable use on non-
            * development machines 
            * */
            XSettings.InstallRedistributionLicense(ApplicationConstants.abcLicense11);

            // Passed in bytearray contains page to convert into a format we specify
            using (Doc doc = new Doc())
            {
                doc.Read(tifAsPdf);

                doc.Rendering.UseEmbeddedHalftone = false;
                doc.Rendering.DotsPerInchX = dpi;
                doc.Rendering.DotsPerInchY = dpi;
                doc.Rendering.SaveQuality = 100;
                doc.Rendering.DefaultHalftone = "errordiffusion";
                if (imageFormat != "png" && imageFormat != "PNG" && saveFormat == 0)
                {
                    doc.Rendering.SaveCompression = Compression.CCITT4;
                    doc.Rendering.ColorSpace = ColorSpaceType.Bitmap1;
                    doc.Rendering.BitsPerChannel = 1;
                }
                doc.Rendering.DrawAnnotations = true;
                // Setting the drawing rectangle to the crop box renders the whole visible page.
                doc.Rect.String = doc.CropBox.String;
                doc.Rendering.SaveAppend = false;
                doc.PageNumber = 1;

                // Create tiff stream
                // Render individual image
                using (MemoryStream imageStream = new MemoryStream())
                {
                    // The dummy name only carries the extension that selects the output format;
                    // the bytes go into imageStream.
                    doc.Rendering.Save("DUMMY." + imageFormat.ToUpper(), imageStream);
                    doc.Clear();
                    tifAsPdf = imageStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Renders every PDF page to its own TIFF at 300 DPI and returns one byte array per page,
        /// in page order. saveFormat 0 selects 1-bit CCITT4 output; any other value leaves the
        /// colour settings at their defaults.
        /// </summary>
        public static byte[][] PDFToSeperateTiffPages(byte[] pdf, int saveFormat)
        {
            byte[][] result = null;

            /* Register redistribution license to enable use on non-
            * development machines 
            * */
            XSettings.InstallRedistributionLicense(ApplicationConstants.abcLicense11);
            using (Doc doc = new Doc())
            {
                doc.Read(pdf);

                doc.Rendering.UseEmbeddedHalftone = false;
                doc.Rendering.SaveQuality = 100;
                doc.Rendering.DefaultHalftone = "errordiffusion";
                doc.Rendering.DotsPerInch = 300;
                if (saveFormat == 0)
                {
                    doc.Rendering.SaveCompression = Compression.CCITT4;
                    doc.Rendering.ColorSpace = ColorSpaceType.Bitmap1;
                    doc.Rendering.BitsPerChannel = 1;
                }
                doc.Rendering.DrawAnnotations = true;
                doc.Rect.String = doc.CropBox.String;
                doc.Rendering.SaveAppend = false;

                // Pages are numbered from 1, so page i is stored at index i - 1.
                result = new byte[doc.PageCount][];
                for (int i = 1; i <= doc.PageCount; i++)
                {
                    doc.PageNumber = i;
                    // The rectangle is reset for each page because each page has its own crop box.
                    doc.Rect.String = doc.CropBox.String;

                    // Create tiff stream
                    // Render individual image
                    using (MemoryStream imageStream = new MemoryStream())
                    {
                        doc.Rendering.Save("dummy.tif", imageStream);
                        result[i - 1] = imageStream.ToArray();
                    }
                }

                doc.Clear();
            }
            return result;
        }

        /// <summary>
        /// Produces the same output as PDFToSeperateTiffPages, but each page is rendered by its own
        /// Doc inside Parallel.For, so no Doc is shared between threads. The cost is that every
        /// iteration reads the whole PDF again. Each iteration writes only its own slot, i - 1.
        /// </summary>
        public static byte[][] PDFToSeperateTiffPagesParallel(byte[] pdf, int saveFormat)
        {
            byte[][] result = null;

            int pageCount = 0;
            // The page count is read in a separate pass so the result array can be sized before
            // the parallel loop starts.
            pageCount = GetPdfPageCount(pdf);
            result = new byte[pageCount][];

            /* Register redistribution license to enable use on non-
            * development machines 
            * */
            XSettings.InstallRedistributionLicense(ApplicationConstants.abcLicense11);

            // The upper bound of Parallel.For is exclusive, so i runs from 1 to pageCount,
            // matching the 1-based page numbers.
            Parallel.For(1, (pageCount + 1), i =>
            {
                using (Doc doc = new Doc())
                {
                    doc.Read(pdf);

                    doc.Rendering.UseEmbeddedHalftone = false;
                    doc.Rendering.SaveQuality = 100;
                    doc.Rendering.DefaultHalftone = "errordiffusion";
                    doc.Rendering.DotsPerInch = 300;
                    if (saveFormat == 0)
                    {
                        doc.Rendering.SaveCompression = Compression.CCITT4;
                        doc.Rendering.ColorSpace = ColorSpaceType.Bitmap1;
                        doc.Rendering.BitsPerChannel = 1;
                    }
                    doc.Rendering.DrawAnnotations = true;
                    doc.Rect.String = doc.CropBox.String;
                    doc.Rendering.SaveAppend = false;

                    doc.PageNumber = i;
                    doc.Rect.String = doc.CropBox.String;

                    // Create tiff stream
                    // Render individual image
                    using (MemoryStream imageStream = new MemoryStream())
                    {
                        // Putting the page number in the dummy name keeps each iteration's name
                        // distinct; the .tif extension selects TIFF output.
                        doc.Rendering.Save(i.ToString() + "_dummy.tif", imageStream);
                        result[i - 1] = imageStream.ToArray();
                    }

                    doc.Clear();
                }
            }
            );

            return result;
        }

        /// <summary>
        /// This is the byte-array counterpart of the path-based overload;
        /// PDFToSeperateTiffPagesParallel uses it to size its result array.
        /// </summary>
        public static int GetPdfPageCount(byte[] pdf)
        {
            int pageCount = 0;

            /* Register redistribution license to enable use on non-
            * development machines 
            * */
            XSettings.InstallRedistributionLicense(ApplicationConstants.abcLicense11);
            using (Doc doc = new Doc())
            {
                doc.Read(pdf);
                pageCount = doc.PageCount;
                doc.Clear();
            }

            return pageCount;
        }
        #endregion
    }
}
