/*
 * Renders PDF pages to TIFF images using either ABCpdf or Aspose.Pdf, and returns the TIFF bytes
 * or writes them to a path. Each method installs its library's license first, then loads the
 * document, sets resolution and compression, and renders. A saveFormat of 0 selects bilevel
 * fax-style output (CCITT Group 4, one bit per pixel). Any other value keeps the library's default
 * colour rendering, which is LZW-compressed in the Aspose methods. The methods share no state, so
 * they can be called in any order.
 */
#define DEBUG

using System;
using System.IO;
using WebSupergoo.ABCpdf11;
using Landmark.Infrastructure.CrossCutting.Utility.Content;
using Aspose.Pdf.Devices;

using Aspose.Pdf;
using System.Diagnostics;

namespace Landmark.Infrastructure.CrossCutting.Utility.PDFToTif
{
    public class PDFConverter
    {
        /// <summary>
        /// Saveformat 0 = FAX Standard, otherwise default rendering
        /// </summary>
        /// <param name="ba"></param>
        /// <param name="saveFormat"></param>
        /// <param name="dpi"></param>
        /// <returns></returns>
        public static byte[] GetTifFromPDF_ABCpdf(byte[] ba, int saveFormat, int dpi = 300)
        {
            // The redistribution license is installed on every call before a Doc is created, so
            // callers need no setup step.
            XSettings.InstallRedistributionLicense(ApplicationConstants.abcLicense11);

            using (Doc doc = new Doc())
            {
                doc.Read(ba);
                doc.Rendering.UseEmbeddedHalftone = false;
                doc.Rendering.DotsPerInchX = dpi;
                doc.Rendering.DotsPerInchY = dpi;
                doc.Rendering.SaveQuality = 100;
                // When the fax branch reduces pages to one bit per pixel, error-diffusion
                // dithering turns grey areas into dot patterns instead of solid black or white.
                doc.Rendering.DefaultHalftone = "errordiffusion";
                if (saveFormat == 0)
                {
                    doc.Rendering.SaveCompression = XRendering.Compression.G4;
                    doc.Rendering.ColorSpace = XRendering.ColorSpaceType.Gray;
                    doc.Rendering.BitsPerChannel = 1;
                }

                doc.Rendering.DrawAnnotations = true;
                // Setting the drawing rectangle to the crop box makes the image cover only the
                // visible page area.
                doc.Rect.String = doc.CropBox.String;

                doc.Rendering.SaveAppend = false;
                // Rendering.Save draws the current page, so selecting page 1 yields a single-page
                // TIFF of the first page.
                doc.PageNumber = 1;
                using (MemoryStream stream = new MemoryStream())
                {
                    // The name is not written to disk; its .tif extension selects the image format
                    // encoded into the stream.
                    doc.Rendering.Save("DUMMY.tif", (Stream)stream);

                    doc.Clear();

                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Saveformat 0 = FAX Standard, otherwise LZW
        /// </summary>
        /// <param name="ba"></param>
        /// <param name="saveFormat"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        public static byte[] GetTifFromPDF(byte[] ba, int saveFormat, int res = 300)
        {
            Aspose.Pdf.License license = new Aspose.Pdf.License();
            // Set license 
            license.SetLicense("Aspose.Pdf.lic");

            Document doc = new Document(new MemoryStream(ba));
            int pageCount = doc.Pages.Count;
            Resolution r = new Resolution(res);
            TiffSettings settings = new TiffSettings();
            settings.Compression = saveFormat == 0 ? CompressionType.CCITT4 : CompressionType.LZW;
            if (saveFormat == 0)
                settings.Depth = ColorDepth.Format1bpp;
            settings.Shape = ShapeType.Landscape;
            // Keeping blank pages makes the TIFF frame count equal the PDF page count.
            settings.SkipBlankPages = false;
            TiffDevice dev = new TiffDevice(r, settings);
            using (MemoryStream ms = new MemoryStream())
            {
                // Pages 1 through pageCount go into one multi-page TIFF, so a 3-page PDF gives
                // three frames.
                dev.Process(doc, 1, pageCount, ms);
                return ms.ToArray();
            }

        }
        /// <summary>
        /// Saveformat 0 = FAX Standard, otherwise LZW
        /// </summary>
        /// <param name="file"></param>
        /// <param name="outFile"></param>
        /// <param name="saveFormat"></param>
        public static void GetTifFromPDF(string file, string outFile, int saveFormat)
        {
            // Any existing output is removed first, so a failed conversion leaves no stale TIFF at
            // outFile.
            if (File.Exists(outFile))
                File.Delete(outFile);

            Aspose.Pdf.License license = new Aspose.Pdf.License();
            // Set license 
            license.SetLicense("Aspose.Pdf.lic");

            Document doc = new Document(file);
            int pageCount = doc.Pages.Count;
            // Unlike the byte-array overload, the resolution is fixed at 300 dpi.
            Resolution r = new Resolution(300);
            TiffSettings settings = new TiffSettings();
            settings.Compression = saveFormat == 0 ? CompressionType.CCITT4 : CompressionType.LZW;
            if (saveFormat == 0)
                settings.Depth = ColorDepth.Format1bpp;
            settings.Shape = ShapeType.Landscape;
            settings.SkipBlankPages = false;
            TiffDevice dev = new TiffDevice(r, settings);
            using (MemoryStream ms = new MemoryStream())
            {
                dev.Process(doc, 1, pageCount, outFile);
            }

        }
    }

}
