/*
 * Static helpers built on GDI+ (System.Drawing) and WPF imaging that read a first page's
 * resolution, size and pixel format, render text messages into pages, count, split and merge TIFF
 * pages, pad or crop a page's top, convert 32bpp and 24bpp bitmaps to 1bpp, count black pixels,
 * shrink 1bpp bitmaps and stamp watermarks. Most byte[] inputs are decoded through MemoryStreams,
 * and only the first frame is read unless a method selects frames itself. Many methods take an int
 * saveFormat that picks the TIFF compression: 0 selects CCITT Group 4, which GDI+ encodes only for
 * 1bpp images, and any other value selects LZW. No state is shared between calls.
 */
namespace Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Color = System.Drawing.Color;
    using Point = System.Windows.Point;

    public class Tiff
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated; every member is static.
        /// </summary>
        private Tiff()
        {
        }

        /// <summary>
        /// Returns the horizontal DPI of the first frame, or 0.0 when the decoder finds no frames;
        /// the vertical DPI is not consulted.
        /// </summary>
        public static double GetDPI(byte[] ba)
        {
            using (MemoryStream streamTIFF = new MemoryStream(ba))
            {
                // The frame's DpiX is read before the using block disposes the stream, so the
                // default cache option is enough here.
                BitmapDecoder decoder = BitmapDecoder.Create(streamTIFF, BitmapCreateOptions.None, BitmapCacheOption.Default);
                return decoder.Frames.Count == 0 ? 0.0d : decoder.Frames[0].DpiX;
            }
        }

        /// <summary>
        /// The first page's size in inches, from its pixel size and resolution.
        /// </summary>
        public static System.Windows.Size GetSize(byte[] ba)
        {
            // Unlike GetDPI, there is no frame-count check, so input without frames fails when
            // Frames[0] is indexed.
            using (MemoryStream streamTIFF = new MemoryStream(ba))
            {
                BitmapFrame frame = BitmapDecoder.Create(streamTIFF, BitmapCreateOptions.None, BitmapCacheOption.Default).Frames[0];
                // Pixels divided by dots per inch gives inches, e.g. 1700×2200 pixels at 200×200
                // DPI yields 8.5×11.
                return new System.Windows.Size(frame.PixelWidth / frame.DpiX, frame.PixelHeight / frame.DpiY);
            }
        }

        /// <summary>
        /// The first page's pixel format, e.g. PixelFormats.BlackWhite for a bilevel page.
        /// </summary>
        public static System.Windows.Media.PixelFormat GetPixelFormat(byte[] ba)
        {
            // The braceless using keeps the stream open until Format has been read from the
            // decoded frame.
            using (MemoryStream streamTIFF = new MemoryStream(ba))
                return BitmapDecoder.Create(streamTIFF, BitmapCreateOptions.None, BitmapCacheOption.Default).Frames[0].Format;
        }

        /// <summary>
        /// Renders the text in red 15-point Tahoma on a white 800×1200-pixel canvas and returns it
        /// encoded in the requested format.
        /// </summary>
        public static byte[] CreateCustomMsg(string text, ImageFormat format, bool wrapText = false)
        {
            byte[] retImage = null;

            // The page size is fixed in pixels; new Bitmap(cx, cy) creates a 32bppArgb image whose
            // resolution comes from GDI+ defaults.
            int cx = 800;
            int cy = 1200;
            using (MemoryStream ms = new MemoryStream())
            {
                using (Bitmap newImage = new Bitmap(cx, cy))
                {
                    using (Graphics dc = Graphics.FromImage(newImage))
                    {
                        dc.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                        dc.SmoothingMode = SmoothingMode.AntiAlias;
                        // A new 32bppArgb bitmap starts fully transparent, so the white fill gives
                        // the message an opaque background before any text is drawn.
                        dc.FillRectangle(System.Drawing.Brushes.White, new Rectangle(0, 0, newImage.Width, newImage.Height));
                        // With wrapText the layout rectangle is inset 2 pixels left and right and
                        // 3 pixels top and bottom (cx - 4 by cy - 6), so GDI+ wraps long lines and
                        // clips at the box. Without it the text starts at (2, 3) and breaks only
                        // on its own newlines, running off the page when a line is too long.
                        if (wrapText)
                            dc.DrawString(text, new Font("Tahoma", 15), System.Drawing.Brushes.Red, new RectangleF(2, 3, cx - 4, cy - 6));
                        else
                            dc.DrawString(text, new Font("Tahoma", 15), System.Drawing.Brushes.Red, 2, 3);
                        // The image is encoded while the Graphics object is still alive; the bytes
                        // are copied out of the stream before any using block closes.
                        newImage.Save(ms, format);

                        retImage = ms.ToArray();
                    }
                }
            }

            return retImage;
        }

        /// <summary>
        /// Convenience overload producing an unwrapped TIFF message page.
        /// </summary>
        public static byte[] CreateCustomMsgTiff(string text)
        {
            return CreateCustomMsg(text, ImageFormat.Tiff);
        }

        /// <summary>
        /// With wrapText the message is wrapped within the page, for long texts such as errors.
        /// </summary>
        public static byte[] CreateCustomMsgTiff(string text, bool wrapText)
        {
            return CreateCustomMsg(text, ImageFormat.Tiff, wrapText);
        }

        /// <summary>
        /// Same message page as CreateCustomMsgTiff, but PNG-encoded.
        /// </summary>
        public static byte[] CreateCustomMsgPNG(string text)
        {
            return CreateCustomMsg(text, ImageFormat.Png);
        }

        /// <summary>
        /// Counts pages along the Page frame dimension of an image file; the using block releases
        /// the lock that Image.FromFile holds on the file.
        /// </summary>
        public static int PageCount(string filename)
        {
            int count = 0;

            // The cast to Bitmap throws if the file decodes to a metafile instead of a raster
            // image.
            using (Bitmap val = (Bitmap)Image.FromFile(filename))
            {
                count = val.GetFrameCount(FrameDimension.Page);
            }

            return count;
        }


        /// <summary>
        /// Same page count as the file overload, but decoded from an in-memory copy of the bytes.
        /// </summary>
        public static int PageCount(byte[] tifImageBytes)
        {
            int count = 0;
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(tifImageBytes, 0, tifImageBytes.Length);
                // Writing leaves the stream at its end, so the position is rewound to 0 or
                // Image.FromStream would start reading at the end of the data.
                ms.Position = 0;

                using (Bitmap val = (Bitmap)Image.FromStream(ms))
                {
                    count = val.GetFrameCount(FrameDimension.Page);
                }
            }
            return count;
        }

        /// <summary>
        /// Add whitespace to top of the TIF image
        /// </summary>
        public static byte[] AddExtraSpaceToTopOfTIF(byte[] imageBytes, int extraSpace, int saveFormat)
        {
            // http://stackoverflow.com/questions/18519347/add-some-blank-into-a-tif-file-by-using-system-drawing-imaging
            byte[] retImageBytes = null;
            // Only the first (active) frame of a multi-page input is carried over to the padded
            // result.
            using (MemoryStream ms = new MemoryStream(imageBytes))
            {
                using (Image image = Image.FromStream(ms))
                {
                    // The new canvas is extraSpace pixels taller; e.g. a 1700×2200 page with
                    // extraSpace 100 becomes 1700×2300.
                    using (Bitmap bitmap = new Bitmap(image.Width, image.Height + extraSpace))
                    {
                        // Matching the source resolution makes DrawImage(image, x, y), which
                        // scales by the resolution ratio, copy pixels one to one and keeps the
                        // physical page size.
                        bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);

                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            // Clearing to white first is what makes the added top band white
                            // instead of transparent.
                            g.Clear(Color.White);

                            // Drawing at y = extraSpace pushes the whole image down, leaving rows
                            // 0 to extraSpace - 1 as the blank band.
                            g.DrawImage(image, 0, extraSpace);
                        }

                        // CCITT4 output (saveFormat 0) needs a 1bpp bitmap, so the 32bppArgb
                        // canvas is converted first; Get1BitTif returns a new bitmap for this
                        // format, which the inner using disposes while the outer one disposes the
                        // canvas.
                        if (saveFormat == 0)
                        {
                            using (Bitmap bilevel = Get1BitTif(bitmap))
                            {
                                retImageBytes = FromBitmap(bilevel, saveFormat);
                            }
                        }
                        else
                        {
                            retImageBytes = FromBitmap(bitmap, saveFormat);
                        }
                    }
                }
            }

            return retImageBytes;
        }

        /// <summary>
        /// Encodes the bitmap's currently active frame as a single-page TIFF with CCITT4
        /// (saveFormat 0) or LZW compression; returns null if GDI+ lists no encoder whose MIME type
        /// is image/tiff.
        /// </summary>
        public static byte[] FromBitmap(Bitmap bitmap, int saveFormat)
        {
            byte[] retImageBytes = null;

            var encoders = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo encoder in encoders)
            {
                // The MIME comparison ignores case; the first matching encoder is used and the
                // loop stops after saving.
                if (string.Compare(encoder.MimeType, "image/tiff", true) == 0)
                {
                    using (EncoderParameters ep = new EncoderParameters(1))
                    {
                        // new Encoder(Encoder.Compression.Guid) names the same Compression
                        // parameter as Encoder.Compression used elsewhere in this class.
                        ep.Param[0] = new EncoderParameter(new Encoder(Encoder.Compression.Guid), (saveFormat == 0 ? (long)EncoderValue.CompressionCCITT4 : (long)EncoderValue.CompressionLZW));

                        using (MemoryStream ms4 = new MemoryStream())
                        {
                            // Save writes only the active frame, which is why the ToSinglePages
                            // methods call SelectActiveFrame before each call here.
                            bitmap.Save(ms4, encoder, ep);
                            retImageBytes = ms4.ToArray();

                            break;
                        }
                    }
                }
            }

            return retImageBytes;
        }

        // http://stackoverflow.com/questions/5785224/how-do-i-convert-a-normal-tif-image-to-a-single-page-one-bit-tiff-image
        private static void CopyTags(System.Drawing.Bitmap source, System.Drawing.Bitmap destination)
        {
            // Copies the resolution and every property item (TIFF tags and metadata) from source
            // to destination; SetPropertyItem adds or replaces a tag with the same id.
            destination.SetResolution(source.HorizontalResolution, source.VerticalResolution);

            foreach (PropertyItem p in source.PropertyItems)
            {
                destination.SetPropertyItem(p);
            }
        }

        /// <summary>
        /// Crop Top Of TIF
        /// </summary>
        /// <param name="bitmap"> </param>
        /// <param name="inchesToCrop">An amount of inches to crop off the top of the image.</param>
        /// <returns>the modified tif</returns>
        public static byte[] CropTopOfTIF(ref byte[] bitmap, double inchesToCrop, int saveFormat)
        {
            // Crops the first frame and returns it re-encoded as 1bpp TIFF; the ref parameter is
            // read but never reassigned.
            try
            {
                byte[] retVal;
                using (Bitmap bmp = new Bitmap(ByteArray.AsMemoryStream(bitmap)))
                {
                    // Inches times vertical DPI gives the rows to remove, truncated toward zero;
                    // e.g. 0.5 inch at 200 DPI gives vsize 100, so a 2200-row page keeps rows 100
                    // to 2199 (2100 rows).
                    int vsize = (int)(inchesToCrop * bmp.VerticalResolution);
                    // If vsize reaches or passes the page height the rectangle's height is zero or
                    // negative and Clone throws, which reaches the caller through the catch block.
                    Rectangle rect = new Rectangle(0, vsize, bmp.Width, bmp.Height - vsize);

                    // Clone with Format1bppIndexed converts the cropped region to 1bpp, so the
                    // result can be saved with CCITT4 when saveFormat is 0.
                    using (var dst = (Bitmap)bmp.Clone(rect, System.Drawing.Imaging.PixelFormat.Format1bppIndexed))
                    {
                        // The tags are copied after cloning so the cropped page keeps the source
                        // resolution and metadata when encoded.
                        Tiff.CopyTags(bmp, dst);
                        retVal = Tiff.FromBitmap(dst, saveFormat);
                    }
                }

                return retVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Split a multi-page TIF into single pages.
        /// </summary>
        /// <param name="multiPageTif"></param>
        /// <returns></returns>
        // http://www.codeproject.com/Articles/43647/Splitting-Merging-TIFF-documents-in-C
        public static List<byte[]> ToSinglePages(byte[] multiPageTif, int saveFormat)
        {
            // Splits every page of the TIFF bytes into its own single-page TIFF, each re-encoded
            // with the compression chosen by saveFormat.
            List<byte[]> retPages = new List<byte[]>();
            try
            {
                using (Bitmap bmp = new Bitmap(ByteArray.AsMemoryStream(multiPageTif)))
                {
                    int numPages = bmp.GetFrameCount(FrameDimension.Page);

                    // The bound i <= numPages - 1 is the same as i < numPages; zero pages yields
                    // an empty list.
                    for (int i = 0; i <= numPages - 1; i++)
                    {
                        // Selecting the frame switches which page the following FromBitmap call
                        // encodes.
                        bmp.SelectActiveFrame(FrameDimension.Page, i);

                        retPages.Add(FromBitmap(bmp, saveFormat));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retPages;
        }

        /// <summary>
        /// Split a multi-page TIF into single pages.
        /// </summary>
        /// <param name="multiPageTif"></param>
        /// <returns></returns>
        // http://www.codeproject.com/Articles/43647/Splitting-Merging-TIFF-documents-in-C
        public static List<byte[]> ToSinglePages(Bitmap multiPageTif, int saveFormat)
        {
            // Same split as the byte[] overload, working on a bitmap the caller owns; it is not
            // disposed, and its active frame is left on the last page.
            List<byte[]> retPages = new List<byte[]>();
            try
            {
                int numPages = multiPageTif.GetFrameCount(FrameDimension.Page);

                for (int i = 0; i <= numPages - 1; i++)
                {
                    multiPageTif.SelectActiveFrame(FrameDimension.Page, i);

                    retPages.Add(FromBitmap(multiPageTif, saveFormat));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retPages;
        }

        /// <summary>
        /// Returns one independent Image per page of the file, or an empty list if the file does
        /// not exist; the caller owns and must dispose the returned images.
        /// </summary>
        public static List<Image> GetSinglePages(string filePath)
        {
            List<Image> pages = new List<Image>();

            try
            {
                if (File.Exists(filePath))
                {
                    using (Image bitmap = new Bitmap(filePath))
                    {
                        int numPages = bitmap.GetFrameCount(FrameDimension.Page);
                        for (int i = 0; i < numPages; i++)
                        {
                            bitmap.SelectActiveFrame(FrameDimension.Page, i);
                            // Copying the active frame into a new Bitmap detaches each page from
                            // the source, so the pages stay usable after the source is disposed
                            // and the file lock is released.
                            pages.Add((Image)new Bitmap(bitmap));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return pages;
        }

        /// <summary>
        /// Splits a TIFF file into single-page TIFF byte arrays, building the compression parameter
        /// and looking up the encoder once for all pages; a missing file gives an empty list.
        /// </summary>
        public static List<byte[]> GetSinglePagesBytes(string filePath, int saveFormat)
        {
            List<byte[]> pages = new List<byte[]>();

            EncoderParameters jpgEncoderParameters;
            jpgEncoderParameters = new EncoderParameters(1);
            jpgEncoderParameters.Param[0] = new EncoderParameter(Encoder.Compression, (saveFormat == 0 ? (long)EncoderValue.CompressionCCITT4 : (long)EncoderValue.CompressionLZW));
            ImageCodecInfo tifEncoderInfo = null;
            foreach (var codec in ImageCodecInfo.GetImageEncoders())
            {
                // This lookup compares MIME types with case, unlike FromBitmap; if nothing
                // matches, tifEncoderInfo stays null for Save.
                if (codec.MimeType == "image/tiff")
                {
                    tifEncoderInfo = codec;

                    break;
                }
            }

            try
            {
                if (File.Exists(filePath))
                {
                    using (Image bitmap = new Bitmap(filePath))
                    {
                        MemoryStream stream = null;
                        int numPages = bitmap.GetFrameCount(FrameDimension.Page);
                        for (int i = 0; i < numPages; i++)
                        {
                            // Each page gets a fresh stream that is disposed at the end of its
                            // iteration; the outer variable is only reused as a name.
                            using (stream = new MemoryStream())
                            {
                                bitmap.SelectActiveFrame(FrameDimension.Page, i);
                                // After SelectActiveFrame, Save encodes just that page, so each
                                // array holds one single-page TIFF.
                                bitmap.Save(stream, tifEncoderInfo, jpgEncoderParameters);
                                pages.Add(stream.ToArray());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return pages;
        }

        /// <summary>
        /// Merge a List of TIFF (bitmap) pages into one TIFF file.
        /// </summary>
        /// <param name="pages">A List of TIFF documents (BYTE[]).</param>
        /// <param name="filename">The output file name, including its path.</param>
        public static void FromSinglePagesToMultiPage(List<byte[]> pages, string filename, int saveFormat)
        {
            // A null or empty list writes nothing. Otherwise it follows the GDI+ multi-frame
            // protocol in order: Save with MultiFrame writes page one and opens the output,
            // SaveAdd with FrameDimensionPage appends each later page, and SaveAdd with Flush
            // completes the file; a different order gives an incomplete TIFF.
            if (pages != null && pages.Count > 0)
            {
                // http://www.codeproject.com/Articles/509270/Splitting-Merging-TIFF-documents-in-Csharp-Part-II
                ImageCodecInfo myImageCodecInfo = null;
                var encoders = ImageCodecInfo.GetImageEncoders();
                foreach (ImageCodecInfo encoder in encoders)
                {
                    if (encoder.MimeType == "image/tiff")
                    {
                        myImageCodecInfo = encoder;
                        break;
                    }
                }

                // Param[0] holds the save flag and is replaced at each stage; Param[1] keeps the
                // compression for the first page and every appended page.
                EncoderParameters myEncoderParameters = new System.Drawing.Imaging.EncoderParameters(2);
                myEncoderParameters.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)System.Drawing.Imaging.EncoderValue.MultiFrame);
                myEncoderParameters.Param[1] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (saveFormat == 0 ? (long)EncoderValue.CompressionCCITT4 : (long)EncoderValue.CompressionLZW));

                var tempFilename = Path.GetTempFileName();
                // The first page is loaded from a temp file, and bmp1 keeps that file open until
                // its using block ends, which is why tempFilename is deleted only afterward.
                File.WriteAllBytes(tempFilename, pages[0]);

                using (Bitmap bmp1 = new Bitmap(tempFilename))
                {
                    // Writes the first page and starts the multi-frame output file named by
                    // filename.
                    bmp1.Save(filename, myImageCodecInfo, myEncoderParameters);

                    myEncoderParameters.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)System.Drawing.Imaging.EncoderValue.FrameDimensionPage);

                    // A second temp file is reused for pages 2..n: each page is written, loaded,
                    // appended, disposed and deleted before the next overwrites the name.
                    var tempFilename2 = Path.GetTempFileName();
                    for (int i = 1; i < pages.Count; i++)
                    {
                        File.WriteAllBytes(tempFilename2, pages[i]);
                        using (Bitmap bmp2 = new Bitmap(tempFilename2))
                        {
                            bmp1.SaveAdd(bmp2, myEncoderParameters);
                        }

                        try
                        {
                            File.Delete(tempFilename2);
                        }
                        catch { }
                    }

                    // When there is only one page the loop never runs, so this delete removes the
                    // empty file GetTempFileName created.
                    try
                    {
                        File.Delete(tempFilename2);
                    }
                    catch { }

                    // The Flush flag closes the multi-frame sequence; the target file is complete
                    // only after this call.
                    myEncoderParameters.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)System.Drawing.Imaging.EncoderValue.Flush);
                    bmp1.SaveAdd(myEncoderParameters);
                }

                // clean temp file
                try
                {
                    File.Delete(tempFilename);
                }
                catch { }
            }
        }

        /// <summary>
        /// Merges pages into a temp file and returns its bytes, or null when the file cannot be
        /// read; exceptions from the merge itself are not caught here.
        /// </summary>
        public static byte[] FromSinglePagesToMultiPageALT(List<byte[]> pages, int saveFormat)
        {
            var tempFile = Path.GetTempFileName();
            // GetTempFileName creates an empty file; it is removed so the merge creates the file
            // afresh.
            if (File.Exists(tempFile))
                File.Delete(tempFile);

            // With a null or empty list the merge writes nothing, so the read below throws on the
            // missing file and null is returned.
            FromSinglePagesToMultiPage(pages, tempFile, saveFormat);

            byte[] retVal = null;

            try
            {
                retVal = File.ReadAllBytes(tempFile);
            }
            catch
            {
                retVal = null;
            }
            finally
            {
                // The temp file is removed whether or not the read succeeded; a failed delete is
                // ignored.
                try
                {
                    File.Delete(tempFile);
                }
                catch { }
            }

            return retVal;
        }

        /// <summary> 
        /// Merge a List of TIFF (bitmap) pages into one TIFF document.
        /// </summary>
        /// <param name="pages">A List of TIFF documents (BYTE[]).</param>
        /// <returns>The single byte array representing a single TIFF document.</returns>
        public static byte[] FromSinglePagesToMultiPage(List<byte[]> pages, int saveFormat)
        {
            // Merges single-page TIFF bytes into one multi-page TIFF in memory using the same
            // MultiFrame, FrameDimensionPage and Flush order as the file overload.
            byte[] retStream = null;

            try
            {
                // A single page is returned as the same array without re-encoding, so saveFormat
                // has no effect then; an empty list throws ArgumentException, and a null list
                // throws when Count is read.
                if (pages.Count < 2)
                {
                    if (pages.Count > 0)
                    {
                        return pages[0];
                    }
                    else
                    {
                        throw new ArgumentException("There are 0 pages to compile together");
                    }
                }

                var encoders = ImageCodecInfo.GetImageEncoders();
                // The stream must stay open through every SaveAdd, since GDI+ keeps writing into
                // it until the Flush call.
                MemoryStream file = new MemoryStream();
                Bitmap pageOne = null;

                foreach (ImageCodecInfo encoder in encoders)
                {
                    if (string.Compare(encoder.MimeType, "image/tiff", true) == 0)
                    {
                        EncoderParameters encoderParams = new EncoderParameters(2);
                        encoderParams.Param[1] = new EncoderParameter(new Encoder(Encoder.Compression.Guid), (saveFormat == 0 ? (long)EncoderValue.CompressionCCITT4 : (long)EncoderValue.CompressionLZW));

                        Bitmap page;
                        // The loop is 1-based: i == 1 opens the output with the first page, later
                        // values append, and the last iteration also flushes and collects the
                        // bytes.
                        for (int i = 1; i <= pages.Count; i++)
                        {
                            page = new Bitmap(ByteArray.AsMemoryStream(pages[i - 1]));
                            if (i == 1)
                            {
                                // pageOne holds the first page for the whole merge, because every
                                // SaveAdd call goes through the bitmap that started the
                                // multi-frame save.
                                pageOne = page; //use first page as the base
                                encoderParams.Param[0] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
                                pageOne.Save(file, encoder, encoderParams);
                            }
                            else
                            {
                                encoderParams.Param[0] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                                pageOne.SaveAdd(page, encoderParams); //save rest of pages to Multiframe tif

                                // Flushing only on the last page means the bytes are taken after
                                // the TIFF is complete; e.g. with 3 pages, i = 1 saves, i = 2
                                // appends, and i = 3 appends, flushes and collects.
                                if (i == pages.Count) //flushing
                                {
                                    encoderParams.Param[0] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.Flush);
                                    pageOne.SaveAdd(encoderParams);
                                    //dispose of UnManaged resources
                                    encoderParams.Dispose();
                                    pageOne.Dispose();
                                    page.Dispose();
                                    retStream = ByteArray.AsByteArray(file);
                                }
                            }
                        }
                        // Only the first TIFF encoder is used; if none exists the loop ends
                        // without saving and null is returned.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retStream;
        }

        /// <summary>
        /// Get a pointer to the first scan line of the locked bitmap data.
        /// </summary>
        /// <param name="pBMPData"></param>
        internal static unsafe byte* GetBytePtrFromBitmap(BitmapData pBMPData)
        {
            // Returns the lowest-addressed scan line so callers can step through rows by adding y
            // * |Stride|. For a positive stride that is Scan0, the top row; for a negative stride
            // it is Scan0 + Stride * (Height - 1), the last row, so row indices then count from
            // the bottom. E.g. Height 3 and Stride -100 gives Scan0 - 200.
            IntPtr ip = pBMPData.Scan0;

            if (pBMPData.Stride > 0)
                return (byte*)ip.ToPointer();
            else
                return (byte*)ip.ToPointer() + pBMPData.Stride * (pBMPData.Height - 1);
        }

        /// <summary>
        /// Convert an image to a byte[]
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static byte[] ImageToByte2(Image img)
        {
            // Despite the class's TIFF focus, the bytes returned here are PNG-encoded.
            byte[] retImage = new byte[0];

            using (MemoryStream ms = new MemoryStream())
            {
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                // MemoryStream.ToArray still works after Close, so the bytes can be copied after
                // the stream is closed.
                ms.Close();

                retImage = ms.ToArray();
            }

            return retImage;
        }


        /// <summary>
        /// Copies from the stream's current position to its end, so a partly read stream yields
        /// only the remaining bytes.
        /// </summary>
        public static byte[] StreamToByteArray(System.IO.Stream stream)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Convert a raw bitmap into a 1-bit bitmap
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static Stream Get1BitTif(Stream source)
        {
            // Reads the rest of the source, converts it, and wraps the resulting PNG bytes in a
            // new stream positioned at 0.
            return new MemoryStream(Get1BitTif(StreamToByteArray(source)));
        }

        public static byte[] Get1BitTif(byte[] source)
        {
            // The type converter for Bitmap builds an image from the raw encoded bytes.
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Bitmap));
            Image image = (Bitmap)converter.ConvertFrom(source);
            // Formats other than 32bppArgb and 24bppRgb come back unchanged, so the result is not
            // necessarily 1bpp; either way ImageToByte2 encodes it as PNG.
            image = Tiff.Get1BitTif((System.Drawing.Bitmap)image);
            return ImageToByte2(image);
        }

        /// <summary>
        /// Returns a new 1bpp bitmap for 32bppArgb or 24bppRgb input and the same instance for any
        /// other format; the input is not disposed, so a caller disposing both must check whether
        /// they are the same object.
        /// </summary>
        public static Bitmap Get1BitTif(Bitmap bitmap)
        {
            if (bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb)
            {
                bitmap = Convert32bppTo1bpp(bitmap);
            }

            // After the 32bpp conversion the format is 1bpp, so this check then fails and at most
            // one conversion runs.
            if (bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb)
            {
                bitmap = Convert24BitTo1Bit(bitmap);
            }

            return bitmap;
        }


        /// <summary> 
        /// Convert to Bitmap from 32bppArgb to 1bppIndexed 
        /// </summary> 
        /// <param name="srcBmp"></param> 
        /// <returns></returns> 
        // http://stackoverflow.com/questions/30792802/convert-32bbpargb-to-1bppindexed-is-not-working
        // http://stackoverflow.com/questions/4279464/c-sharp-formatconversion-the-parameter-is-incorrect
        public static unsafe Bitmap Convert32bppTo1bpp(Bitmap srcBmp)
        {
            int width = srcBmp.Width;
            int height = srcBmp.Height;
            // The result matches the source's dimensions and resolution, so physical page size is
            // preserved.
            Bitmap dstBmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            dstBmp.SetResolution(srcBmp.HorizontalResolution, srcBmp.VerticalResolution);
            Rectangle bmpArea = new Rectangle(0, 0, width, height);

            // Locking with Format32bppArgb gives 4 bytes per pixel in B, G, R, A memory order,
            // which the offset + 1 below relies on to read green.
            System.Drawing.Imaging.BitmapData srcBmpData = srcBmp.LockBits(
                                bmpArea, ImageLockMode.ReadOnly,
                                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            System.Drawing.Imaging.BitmapData dstBmpData = dstBmp.LockBits(
                                bmpArea, ImageLockMode.WriteOnly,
                                System.Drawing.Imaging.PixelFormat.Format1bppIndexed);

            IntPtr srcPtr = srcBmpData.Scan0;
            IntPtr dstPtr = dstBmpData.Scan0;

            byte* srcBytePtr;
            byte* dstBytePtr;

            // The destination stride's sign picks the starting row for both bitmaps, so both walks
            // begin at the lowest-addressed row.
            if (dstBmpData.Stride > 0)
            {
                srcBytePtr = (byte*)srcPtr.ToPointer();
                dstBytePtr = (byte*)dstPtr.ToPointer();
            }
            else
            {
                srcBytePtr = (byte*)srcPtr.ToPointer() + srcBmpData.Stride * (height - 1);
                dstBytePtr = (byte*)dstPtr.ToPointer() + dstBmpData.Stride * (height - 1);
            }

            byte* srcPixelPtr_G;
            byte* dstPixelPtr;
            byte pixelMask;

            // Absolute strides are used because the base pointers already sit at the
            // lowest-addressed row.
            uint srcBmpStride = (uint)Math.Abs(srcBmpData.Stride);
            uint dstBmpStride = (uint)Math.Abs(dstBmpData.Stride);

            for (uint y = 0; y < height; ++y)
            {
                for (uint x = 0; x < width; ++x)
                {
                    // Only the green byte decides the result; blue, red and alpha are ignored.
                    srcPixelPtr_G = srcBytePtr + y * srcBmpStride + x * 4 + 1;
                    // Eight 1bpp pixels share a byte, most significant bit first; e.g. x = 10
                    // falls in byte 1 with mask 0x80 >> 2 = 0x20.
                    dstPixelPtr = dstBytePtr + y * dstBmpStride + x / 8;
                    pixelMask = (byte)(0x80 >> (int)(x % 8));

                    // Green below 0x7f clears the bit and anything else sets it; every bit is
                    // written explicitly, so the new bitmap's starting content does not affect the
                    // result.
                    if (*srcPixelPtr_G < 0x7f)  //GRAY
                        *dstPixelPtr &= (byte)~pixelMask;  //Black 
                    else
                        *dstPixelPtr |= pixelMask;  // White
                }
            }

            srcBmp.UnlockBits(srcBmpData);
            dstBmp.UnlockBits(dstBmpData);

            return dstBmp;
        }

        //this method allow you to count the "black" pixels 
        public static int GetBlackPixelCount(Bitmap p1BitBitmap, Rectangle Rect)
        {
            // Counts every black pixel in Rect instead of stopping at the first one.
            bool pbReturnTrueIfAnyPixelIsBlack = false;
            return GetBlackPixelCount(p1BitBitmap, Rect, pbReturnTrueIfAnyPixelIsBlack);
        }

        /// <summary>
        /// Counts pixels whose bit is 0 within Rect. With pbReturnTrueIfAnyPixelIsBlack it returns
        /// -1 at the first such pixel, so -1 means at least one and 0 means none. Formats other
        /// than 1bppIndexed and 32bppArgb throw.
        /// </summary>
        public static unsafe int GetBlackPixelCount(Bitmap p1BitBitmap, Rectangle Rect, bool pbReturnTrueIfAnyPixelIsBlack)
        {
            //
            // Exception handling (used to indecate the bitmap is not "pure" 1 bit and has more than just black and white)
            if ((p1BitBitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format1bppIndexed) && p1BitBitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
            {
                throw new Exception("Source Bitmap not Format1bppIndexed or 32bppArgb.");
            }

            if (p1BitBitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb)
            {
                // A 32bppArgb input is replaced by its thresholded 1bpp copy, and Rect is then
                // applied to that copy.
                p1BitBitmap = Convert32bppTo1bpp(p1BitBitmap);
            }

            // Lock entire Bitmap (segment) into local memory for read... 
            bool bBitmapIsLocked = false;
            System.Drawing.Imaging.BitmapData bmpdata = null;

            // results
            int iCounter = 0;

            // The locked data's Width and Height are those of Rect, so the loops below scan only
            // the requested area.
            bmpdata = p1BitBitmap.LockBits(Rect, ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            bBitmapIsLocked = true;

            try
            {
                //
                // Iterate through the pixels. 
                //

                // Note - the image cannot be reliably addressed by row using a simple [Row,Column] approach
                // because the bits per pixel may not be a multiple of 8. To address this we need to 
                // calculate the address of each individual pixel.

                int iPixelPosition = 0,
                    iEndPixelPosition, iByteToTest = 0, iTestMask;

                byte bytCurrentByte;

                // Each row is addressed in bits: row i starts at bit i * |Stride| * 8.
                int nStrideMultiplier = (Math.Abs(bmpdata.Stride) * 8);

                byte* pbytBitPointer = GetBytePtrFromBitmap(bmpdata);

                for (int i = 0; i < bmpdata.Height; i++)
                {
                    System.Console.WriteLine("");

                    iPixelPosition = (i * nStrideMultiplier);
                    iEndPixelPosition = iPixelPosition + bmpdata.Width - 1;

                    for (int j = iPixelPosition; j <= iEndPixelPosition; j++)
                    {
                        iByteToTest = j / 8;
                        // Shift binds more loosely than subtraction, so this is 1 << (7 - j % 8);
                        // e.g. Stride 4, row 2, column 9 gives j = 73, byte 9 and mask 0x40.
                        iTestMask = 1 << 7 - (j % 8);
                        bytCurrentByte = *(pbytBitPointer + iByteToTest);

                        //Pixel is Black/White
                        if ((bytCurrentByte & iTestMask) == 0) // "Black" - remember the Byte may contain other neighbouring pixels!
                        {
                            iCounter++;

                            //no need to count all black pixels just use this as a boolean
                            if (pbReturnTrueIfAnyPixelIsBlack) { return -1; }
                        }
                    }
                }

                return iCounter;
            }
            catch (Exception ex)
            {
                // Any failure inside the scan is rethrown as an ApplicationException carrying the
                // original text and exception.
                throw new ApplicationException(ex.ToString(), ex);
            }
            finally
            {
                // The finally block unlocks the bits on every exit, including the early -1 return.
                if (bBitmapIsLocked)
                {
                    try
                    {
                        p1BitBitmap.UnlockBits(bmpdata);
                    }
                    catch (Exception ex2)
                    {
                        throw new ApplicationException(ex2.ToString(), ex2);
                    }
                }
            }
        }

        /// <summary>
        /// This generates a Format1bppIndexed image from a Format24bppRgb one. 
        /// </summary>
        /// <param name="p24BitBitmap"></param>
        /// <returns></returns>
        public static unsafe Bitmap Convert24BitTo1Bit(Bitmap p24BitBitmap)
        {
            // need to fail if it's the wrong bitmap
            if (p24BitBitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format24bppRgb)
            {
                // Only 24bppRgb is accepted, since the loop below assumes 3 bytes per pixel.
                throw new Exception("Bitmap not Format24bppRgb.");
            }

            //
            // http://stackoverflow.com/questions/6022515/can-someone-tell-me-why-this-bitmap-shrink-code-causes-a-blank-image/6027028#6027028
            //
            try
            {
                // Create new 1bit image
                Bitmap out1Bmp = new Bitmap(
                    p24BitBitmap.Width,
                    p24BitBitmap.Height,
                    System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
                // Copying the resolution keeps the physical size of the converted page.
                out1Bmp.SetResolution(p24BitBitmap.HorizontalResolution, p24BitBitmap.VerticalResolution);

                System.Drawing.Imaging.BitmapData bmOutData = out1Bmp.LockBits(
                    new Rectangle(0, 0, out1Bmp.Width, out1Bmp.Height),
                    System.Drawing.Imaging.ImageLockMode.ReadWrite,
                    System.Drawing.Imaging.PixelFormat.Format1bppIndexed);

                System.Drawing.Imaging.BitmapData bmpData = p24BitBitmap.LockBits(
                    new Rectangle(0, 0, out1Bmp.Width, out1Bmp.Height),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly,
                    System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                // Obtain pointer to out image
                byte* out1Ptr = GetBytePtrFromBitmap(bmOutData);
                int nOutStride = Math.Abs(bmOutData.Stride);

                int nOutPositionJump;

                // Obtain pointer to source image
                byte* cropPtr = GetBytePtrFromBitmap(bmpData);
                // The source base pointer comes from GetBytePtrFromBitmap, so rows are stepped
                // with the absolute stride.
                int nCropStride = Math.Abs(bmpData.Stride);
                int yCropPosition;
                int xCropPosition;

                // Copy relevant pixels
                int widthLoopEnd = p24BitBitmap.Width;
                int heightLoopEnd = p24BitBitmap.Height;

                for (int y = 0; y < heightLoopEnd; y++)
                {
                    //
                    // What line are we on?
                    //

                    // source line position
                    yCropPosition = y * nCropStride;

                    // out1Bmp line position
                    nOutPositionJump = y * nOutStride;

                    // Each source pixel is 3 bytes, so pixel x of a row starts at x * 3.
                    for (int x = 0; x < widthLoopEnd; x++)
                    {
                        // source pixel position
                        xCropPosition = yCropPosition + x * 3;

                        // The first byte of a GDI+ 24bpp pixel is blue; blue above 50 sets the
                        // output bit. Bits are only set, never cleared, so every other pixel keeps
                        // the value the new bitmap started with. E.g. x = 13 targets byte 13 >> 3
                        // = 1 with mask 0x80 >> 5 = 0x04.
                        if ((int)*(cropPtr + (xCropPosition)) > 50)
                        {
                            // pixel is brighter than the threshold - set it white
                            byte* mipTargetPtr = (out1Ptr + ((nOutPositionJump + (x >> 3))));

                            *mipTargetPtr = (byte)(*mipTargetPtr | (byte)(0x80 >> (x & 0x7)));
                        }
                    }
                }

                //
                // http://stackoverflow.com/questions/26131959/release-bitmapdata-after-getping-data-gdi-generic-error
                //
                p24BitBitmap.UnlockBits(bmpData);
                // Both locks must be released before the bitmap is returned or saved; the source
                // is left locked only if an exception occurs first.
                out1Bmp.UnlockBits(bmOutData);

                return out1Bmp;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Shrink a 1bpp bitmap into a smaller 1bpp bitmap.
        /// </summary>
        /// <param name="oldFrame">Larger Frame (source image)</param>
        /// <param name="newFrame">Smaller Frame (destination image)</param>
        /// <param name="oldX">Source X</param>
        /// <param name="oldY">Source Y</param>
        /// <param name="oldWidth">Source Width</param>
        /// <param name="oldHeight">Source Height</param>
        // http://www.codeproject.com/Articles/7204/Resizing-that-keeps-the-Aspect-Ratio-C
        public static unsafe void Shrink1bppBmp(Bitmap oldFrame, Bitmap newFrame, int oldX, int oldY, int oldWidth, int oldHeight)
        {
            // Shrinks the rectangle (oldX, oldY, oldWidth, oldHeight) of a 1bpp source into the
            // whole destination by area weighting in 12-bit fixed point (4096 means weight 1). A
            // destination bit is set whenever any set source pixel contributes a nonzero weight,
            // so set pixels win over cleared ones.
            BitmapData bmSrcData = oldFrame.LockBits(new Rectangle(0, 0, oldFrame.Width, oldFrame.Height),
                ImageLockMode.ReadOnly,
                oldFrame.PixelFormat);
            BitmapData bmDestData = newFrame.LockBits(new Rectangle(0, 0, newFrame.Width, newFrame.Height),
                ImageLockMode.WriteOnly,
                newFrame.PixelFormat);

            int iStartOfSourceScan = 0;
            int iOldX_WidthBitDiff = 0;

            if (oldFrame.PixelFormat == System.Drawing.Imaging.PixelFormat.Format1bppIndexed)
            {
                // Source pixels are 1 bit each, so oldX / 8 is the byte holding the first pixel;
                // oldY * Stride then skips whole rows.
                iStartOfSourceScan = oldX / 8;
            }
            else
            {
                throw new ApplicationException("Input Bitmap must be 1bpp");
            }

            //Skip the unused lines
            iStartOfSourceScan += oldY * bmSrcData.Stride;

            int nLineInDest = 0;

            // The coefficient arrays hold two entries per source pixel: its weight in the current
            // destination pixel and its weight spilling into the next (0 means it stays within the
            // current one, -1 means it ends that pixel exactly).
            int[] xWidthCoefficients = CreateCoefficients(oldWidth, newFrame.Width);
            int[] yHeightCoefficients = CreateCoefficients(oldHeight, newFrame.Height);

            byte* srcBase = (byte*)bmSrcData.Scan0.ToPointer();
            byte* destBase = (byte*)bmDestData.Scan0.ToPointer();

            byte srcPixelReadAlpha = 0;
            byte leftByte;

            const int bytesPerPixelInBuffer = 1;
            // The accumulator has two halves of newFrame.Width entries each, for the current and
            // next destination line; lineBufferSize is that width in bytes of uint, hence the / 4
            // when clearing.
            int lineBufferSize = bytesPerPixelInBuffer * newFrame.Width * 4;
            int offsetNextLine = bytesPerPixelInBuffer * newFrame.Width;

            uint[] newFrameLineBufferJit = new uint[bytesPerPixelInBuffer * 2 * newFrame.Width];
            int oldFrameLineBuffer = 0;

            uint unBytes_Multiplier;
            int nLine = 0;

            int line = 0;
            while (line < newFrame.Height)
            {
                leftByte = srcBase[iStartOfSourceScan];
                int currentPixelOld = iStartOfSourceScan + 1;
                // Mask of the line's first source pixel's bit within that byte; the value 0
                // triggers loading a fresh byte with mask 128.
                iOldX_WidthBitDiff = 0x80 >> (oldX & 7);
                // The scan start moves one source row down for the next pass of the outer loop.
                iStartOfSourceScan += bmSrcData.Stride;

                int currentPixelBuffer = oldFrameLineBuffer;
                int nextPixelBuffer = offsetNextLine;
                int currentYIndexInXCoeffs = 0;
                // A nonzero vertical spill weight means this source row finishes the current
                // destination line; a positive one also feeds the next line's half of the buffer.
                int oldHeightMultiplier = yHeightCoefficients[nLine + 1];
                bool bY1 = oldHeightMultiplier > 0;

                //
                // Accumulate all the pixel information across a source line.
                //
                int x = 0;
                while (x < newFrame.Width)
                {
                    int oldHeightMultiplicand = yHeightCoefficients[nLine];
                    int oldWidthMultiplicand = xWidthCoefficients[currentYIndexInXCoeffs];
                    unBytes_Multiplier = (uint)(oldWidthMultiplicand * oldHeightMultiplicand);

                    // if the bit mask is used up, load the next source byte
                    if (iOldX_WidthBitDiff == 0)
                    {
                        leftByte = srcBase[currentPixelOld++];
                        iOldX_WidthBitDiff = 128;
                    }

                    if ((leftByte & iOldX_WidthBitDiff) > 0)
                    {
                        srcPixelReadAlpha = 255;
                    }
                    else
                    {
                        srcPixelReadAlpha = 0;
                    }

                    // The mask moves one bit right; after bit 0 it becomes 0, which loads the next
                    // source byte.
                    iOldX_WidthBitDiff = (byte)(iOldX_WidthBitDiff >> 1);

                    // Each source pixel adds weight × 255 when its bit is set and nothing when it
                    // is clear.
                    newFrameLineBufferJit[currentPixelBuffer] += unBytes_Multiplier * srcPixelReadAlpha;

                    int oldWidthMultiplier = xWidthCoefficients[currentYIndexInXCoeffs + 1];
                    bool bX1 = oldWidthMultiplier > 0;

                    // A positive horizontal spill means the source pixel straddles two destination
                    // pixels, so part of its weight goes to the next one.
                    if (bX1)
                    {
                        unBytes_Multiplier = (uint)(oldWidthMultiplier * oldHeightMultiplicand);
                        newFrameLineBufferJit[currentPixelBuffer + 1] += unBytes_Multiplier * srcPixelReadAlpha;
                    }

                    if (bY1)
                    {
                        unBytes_Multiplier = (uint)(oldWidthMultiplicand * oldHeightMultiplier);
                        newFrameLineBufferJit[nextPixelBuffer] += unBytes_Multiplier * srcPixelReadAlpha;

                        if (bX1)
                        {
                            unBytes_Multiplier = (uint)(oldWidthMultiplier * oldHeightMultiplier);
                            newFrameLineBufferJit[nextPixelBuffer + 1] += unBytes_Multiplier * srcPixelReadAlpha;
                        }
                    }

                    // Any nonzero right-hand coefficient (a spill or the -1 marker) closes the
                    // current destination pixel and advances x.
                    if (oldWidthMultiplier != 0) // We are done with a pixel
                    {
                        x++;
                        currentPixelBuffer += bytesPerPixelInBuffer;
                        nextPixelBuffer += bytesPerPixelInBuffer;
                    }

                    currentYIndexInXCoeffs += 2;
                }

                //
                // Write out a finished destination line
                //
                if (oldHeightMultiplier != 0)
                {
                    // Write-out walks the current line's half of the buffer and packs the results
                    // 8 pixels per byte, most significant bit first.
                    currentPixelBuffer = oldFrameLineBuffer;
                    int destPosition = nLineInDest;

                    int maxPosition = currentPixelBuffer + bytesPerPixelInBuffer * newFrame.Width;
                    byte currentMask = 128;
                    byte destByte = 0;

                    for (; currentPixelBuffer < maxPosition; currentPixelBuffer++)
                    {
                        if (newFrameLineBufferJit[currentPixelBuffer] != 0)
                        {
                            destByte |= currentMask;
                        }

                        currentMask >>= 1;

                        if (currentMask == 0)
                        {
                            currentMask = 128;
                            destBase[destPosition++] = destByte;
                            destByte = 0;
                        }
                    }

                    // A width that isn't a multiple of 8 leaves a partial byte; e.g. width 10
                    // writes one full byte, then a byte holding only the top two bits.
                    if (currentMask != 128)
                    {
                        destBase[destPosition] = destByte;
                    }

                    // Switching buffer
                    currentPixelBuffer = offsetNextLine;
                    offsetNextLine = oldFrameLineBuffer;
                    oldFrameLineBuffer = currentPixelBuffer;

                    //Clear next line
                    int nMaxLines = offsetNextLine + lineBufferSize / 4;
                    for (int i = offsetNextLine; i < nMaxLines; i++)
                    {
                        newFrameLineBufferJit[i] = 0;
                    }

                    line++;
                    // nLineInDest moves by the destination stride to the start of the next output
                    // row.
                    nLineInDest += bmDestData.Stride;
                }

                // Each source row consumes one coefficient pair, whether or not it finished a
                // destination line.
                nLine += 2;
            }

            oldFrame.UnlockBits(bmSrcData);
            newFrame.UnlockBits(bmDestData);
        }

        // http://www.codeproject.com/Articles/7204/Resizing-that-keeps-the-Aspect-Ratio-C
        private static int[] CreateCoefficients(int length, int newLength)
        {
            // nCurPos tracks how far the current destination pixel is filled, in units where one
            // source pixel spans newLength and one destination pixel spans length. Tracing length
            // 3 and newLength 2 gives [2730, 0, 1365, 1365, 2730, -1]: pixel 0 is wholly in output
            // 0, pixel 1 splits in half, and pixel 2 completes output 1.
            int nCurPos = 0;
            int[] xWidthCoefficients = new int[2 * length];
            // Weight of a source pixel wholly inside one destination pixel, newLength / length in
            // 12-bit fixed point; e.g. (2 << 12) / 3 = 2730.
            int xAspectNewLength = (newLength << 12) / length;
            int correctWeight = length;

            for (int i = 0; i < xWidthCoefficients.Length; i += 2) // Iterate in steps of two (Leftside, Rightside)
            {
                int possibleNextCurPos = nCurPos + newLength;

                // The source pixel crosses a destination boundary, so its weight splits in
                // proportion to the parts on either side, and the leftover becomes the fill of the
                // next destination pixel.
                if (possibleNextCurPos > length)
                {
                    xWidthCoefficients[i] = ((length - nCurPos) << 12) / correctWeight;
                    xWidthCoefficients[i + 1] = ((possibleNextCurPos - length) << 12) / correctWeight;
                    possibleNextCurPos -= length;
                }
                else
                {
                    xWidthCoefficients[i] = xAspectNewLength;

                    if (possibleNextCurPos == length)
                    {
                        // exactly at the end of the old pixel
                        xWidthCoefficients[i + 1] = -1;
                        possibleNextCurPos = 0;
                    }
                }

                nCurPos = possibleNextCurPos;
            }

            return xWidthCoefficients;
        }

        /// <summary>
        /// Change the opacity of an image and resize it
        /// </summary>
        /// <param name="img"></param>
        /// <param name="opacityvalue"></param>
        /// <param name="height"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        private static Bitmap ChangeOpacityAndResize(Image img, float opacityvalue, int height, int width)
        {
            using (Bitmap bmp = new Bitmap(img.Width, img.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bmp))
                {
                    System.Drawing.Imaging.ColorMatrix colormatrix = new System.Drawing.Imaging.ColorMatrix();
                    // Matrix33 multiplies each pixel's alpha, so 0.10 leaves 10 percent of the
                    // original opacity while colors pass through unchanged.
                    colormatrix.Matrix33 = opacityvalue;
                    System.Drawing.Imaging.ImageAttributes imgAttribute = new System.Drawing.Imaging.ImageAttributes();
                    imgAttribute.SetColorMatrix(colormatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
                    graphics.DrawImage(img, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttribute);
                }

                // Constructing a Bitmap from another with a new size scales the image; the
                // intermediate bitmap is disposed when the using block ends.
                return new Bitmap(bmp, new System.Drawing.Size(width, height));
            }
        }

        /// <summary>
        /// Draws the first frame of retImage onto a 32bppArgb canvas, overlays the watermark image
        /// faded and doubled in size, and returns the result as TIFF.
        /// </summary>
        public static byte[] Watermark(byte[] retImage, byte[] watermark)
        {
            using (MemoryStream ms = new MemoryStream(retImage))
            {
                using (Image image = Image.FromStream(ms))
                {
                    using (Bitmap bitmap = new Bitmap(image.Width,
                                                      image.Height,
                                                      System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                    {
                        using (Graphics graphics = Graphics.FromImage(bitmap))
                        {
                            // Drawing into an explicit rectangle fixes the copy at the source's
                            // pixel size regardless of resolution.
                            graphics.DrawImage(image, new Rectangle(0, 0, bitmap.Width, bitmap.Height));

                            using (MemoryStream ms2 = new MemoryStream(watermark))
                            {
                                using (Bitmap watermarkImage = (Bitmap)Image.FromStream(ms2))
                                {
                                    // White becomes transparent so only the watermark's non-white
                                    // parts show over the page.
                                    watermarkImage.MakeTransparent(Color.White);

                                    using (Bitmap transparentWatermark = ChangeOpacityAndResize(watermarkImage, 0.10f, watermarkImage.Height * 2, watermarkImage.Width * 2))
                                    {
                                        // The faded watermark's top-left corner sits at pixel
                                        // (250, 200), so it can extend past the right or bottom
                                        // edge of a small page.
                                        graphics.DrawImage(transparentWatermark, new System.Drawing.Point(250, 200));
                                    }
                                }
                            }
                        }

                        using (MemoryStream ms3 = new MemoryStream())
                        {
                            bitmap.Save(ms3, ImageFormat.Tiff);

                            return ms3.ToArray();
                        }
                    }
                }
            }
        }

        // http://stackoverflow.com/questions/17763922/c-sharp-add-watermark-to-an-image
        // http://stackoverflow.com/questions/732785/watermark-picture-with-text-using-c-net-image-class-bitmap
        public static byte[] Watermark(byte[] retImage, string watermarkText)
        {
            // Stamps watermarkText in translucent bold red Verdana along the page's diagonal,
            // sized to fit, and returns the first frame as TIFF.
            byte[] retVal;
            byte[] imageInByte;
            using (MemoryStream ms = new MemoryStream(retImage))
            {
                using (MemoryStream bmpStream = new MemoryStream())
                {
                    // The first frame is re-encoded as BMP and decoded again before drawing.
                    Image.FromStream(ms).Save(bmpStream, ImageFormat.Bmp);
                    imageInByte = bmpStream.ToArray();
                    bmpStream.Close();
                }
            }

            MemoryStream mem = new MemoryStream();
            MemoryStream stream = new MemoryStream(imageInByte);
            Bitmap src = new Bitmap(stream);
            // new Bitmap(src) produces a 32bppArgb copy, which Graphics.FromImage accepts even
            // when the source was indexed, such as 1bpp.
            Bitmap dst = new Bitmap(src);
            Image img = dst;
            stream.Flush();
            Graphics gs = Graphics.FromImage(img);
            stream.Close();
            src.Dispose();
            imageInByte = null;

            Font crFont = new Font("Verdana", 80);

            // Alpha 75 out of 255 makes the red text translucent over the page.
            Color crColor = Color.FromArgb(75, Color.Red);

            //Get Diagonal length of text
            double ratio = (double)(img.Height) / (double)img.Width;
            // The angle of the diagonal from top-left to bottom-right, converted from radians to
            // degrees; e.g. a 1700×2200 page gives about 52.3 degrees.
            double degrees = Math.Atan(ratio) * 57.2957795;

            // Half the diagonal, about 1390 pixels for a 1700×2200 page; after rotation, the point
            // (length, 0) lies at the page's center.
            double length = Math.Sqrt(img.Height * img.Height + img.Width * img.Width) / 2;

            // Tries bold sizes from 100 down to 1 and stops at the first whose rotated extents,
            // padded by 10 percent, stay under 70 percent of both height and width; if none fits,
            // the last size tried, 1, is used.
            for (int i = 100; i > 0; i--)
            {
                crFont = new Font("Verdana", i, System.Drawing.FontStyle.Bold);
                SizeF textSize = gs.MeasureString(watermarkText, crFont, Int32.MaxValue);

                double sinOfCurrDegrees = Math.Sin(degrees * Math.PI / (double)180);
                double cosOfCurrDegrees = Math.Cos(degrees * Math.PI / (double)180);

                double textEndpoint_x = sinOfCurrDegrees * textSize.Width * 1.1;
                double textEndpoint_y = cosOfCurrDegrees * textSize.Height * 1.1;

                double textEndpoint_x2 = sinOfCurrDegrees * textSize.Height * 1.1;
                double textEndpoint_y2 = cosOfCurrDegrees * textSize.Width * 1.1;

                if ((textEndpoint_x + textEndpoint_y) < img.Height * 0.7 &&
                    (textEndpoint_x2 + textEndpoint_y2) < img.Width * 0.7)
                {
                    break;
                }
            }

            StringFormat StrFormat = new StringFormat();
            StrFormat.Alignment = StringAlignment.Center;
            StrFormat.LineAlignment = StringAlignment.Center;

            gs.SmoothingMode = SmoothingMode.AntiAlias;
            // RotateTransform turns the x axis along the diagonal, so the text is drawn centered
            // on the page's midpoint, both horizontally and vertically.
            gs.RotateTransform((float)degrees);
            gs.DrawString(watermarkText, crFont, new SolidBrush(crColor), new System.Drawing.Point((int)length, 0), StrFormat);
            // The watermarked image is always encoded as TIFF, whatever format the input had.
            img.Save(mem, ImageFormat.Tiff);

            retVal = mem.ToArray();

            mem.Close();
            gs.Dispose();
            img.Dispose();
            dst.Dispose();

            return retVal;
        }


        /// <summary>
        /// Draws the image with WPF, overlays the text in red Arial at half opacity rotated 56
        /// degrees, and returns the result as a single PNG.
        /// </summary>
        public static byte[] AddWatermarkToPNG(byte[] img, string waterMark)
        {
            using (MemoryStream ms = new MemoryStream(img))
            {
                BitmapImage bmpOri = new BitmapImage();
                bmpOri.BeginInit();
                // OnLoad decodes the whole image during EndInit, so the bitmap stays usable after
                // the stream is disposed.
                bmpOri.CacheOption = BitmapCacheOption.OnLoad;
                bmpOri.StreamSource = ms;
                bmpOri.EndInit();

                // The render target matches the source's pixel size and its DPI truncated to
                // integers, e.g. 199.99 becomes 199.
                RenderTargetBitmap bmp = new RenderTargetBitmap(bmpOri.PixelWidth, bmpOri.PixelHeight, (int)bmpOri.DpiX, (int)bmpOri.DpiY, PixelFormats.Default);
                DrawingVisual dv = new DrawingVisual();

                using (DrawingContext dc = dv.RenderOpen())
                {
                    // Width and Height are in device-independent units (pixels × 96 / DPI), which
                    // the target's DPI maps back to pixels; e.g. 1000 pixels at 200 DPI is 480
                    // units, drawn back over 1000 pixels.
                    Rect rect = new Rect(0, 0, bmpOri.Width, bmpOri.Height);

                    dc.DrawImage(bmpOri, rect);

                    var wmText = new FormattedText(waterMark,
                                   System.Globalization.CultureInfo.CurrentCulture,
                                   FlowDirection.LeftToRight,
                                   new Typeface("Arial"),
                                   55,
                                   new SolidColorBrush(System.Windows.Media.Color.FromRgb(215, 44, 44)));

                    // The text origin is offset from the page center by the text width scaled by
                    // the sine and cosine of -56, and the rotation below pivots about that same
                    // point.
                    Point wmPoint = new System.Windows.Point((rect.Width - wmText.Width * Math.Sin(-56)) / 2,
                              (rect.Height - wmText.Width * Math.Cos(-56)) / 2);

                    // The opacity and rotation pushed here apply to everything drawn afterward in
                    // this context, here only the watermark text.
                    dc.PushOpacity(0.5);
                    dc.PushTransform(new RotateTransform(56, wmPoint.X, wmPoint.Y));

                    dc.DrawText(wmText, wmPoint);

                    // Closing the context finishes the drawing content before the visual is
                    // rendered into the bitmap.
                    dc.Close();
                }

                bmp.Render(dv);

                using (MemoryStream ms2 = new MemoryStream())
                {
                    var encoder = new PngBitmapEncoder();
                    // The encoder holds one frame, so the output is a single-page PNG.
                    encoder.Frames.Add(BitmapFrame.Create(bmp));
                    encoder.Save(ms2);

                    return ms2.ToArray();
                }

            }
        }
    }
}
