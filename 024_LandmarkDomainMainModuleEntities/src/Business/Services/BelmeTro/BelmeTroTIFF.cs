using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro
{
    public class BelmeTroTIFF
    {
        /// <summary>
        /// Gets the Application Startup Path
        /// </summary>
        /// <returns>String containing the Application Startup Path</returns>
        public static string AppPath
        {
            get
            {
                string strAppPath;

                // Get the Location of the executing assembly
                strAppPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                // Append "\" if it isn't present
                if (!strAppPath.EndsWith(@"\"))
                {
                    strAppPath += @"\";
                }
                return strAppPath;
            }
        }

        /// <summary>
        /// Saves the bitmap as a 1 Bit TIF image in a 
        /// byte array
        /// </summary>
        /// <param name="p1BitBitmap">Bitmap of image saved</param>
        /// <returns>Byte array of saved TIF image</returns>
        public static byte[] BitMapToTIFByteArray(ref Bitmap p1BitBitmap, int saveFormat)
        {
            ImageCodecInfo[] aImageCodecInfo;
            ImageCodecInfo oImageCodecInfo;
            EncoderParameters oEncoderParameters;
            byte[] baTIFFImage = null;

            // Encoder parameter for compression
            EncoderParameter oCompression;

            // TIFF image codec
            ImageCodecInfo oTIFFCodecInfo = null;

            MemoryStream oMemStream;

            // Get Codec info for TIF compression
            aImageCodecInfo = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo oImageCodecInfo_loopVariable in aImageCodecInfo)
            {
                oImageCodecInfo = oImageCodecInfo_loopVariable;
                if (oImageCodecInfo.MimeType == "image/tiff")
                {
                    oTIFFCodecInfo = oImageCodecInfo;
                    break;
                }
            }

            if (oTIFFCodecInfo == null)
            {
                // Returns null when no TIFF encoder is installed, so callers must handle a null
                // result.
                return baTIFFImage;
            }

            // Create an EncoderParameters object with a length of 1, which is exactly how many 
            // encoder parameter objects you need to pass in

            oEncoderParameters = new EncoderParameters(1);

            // 4 == CCITT Group 4 Compression
            // 2 == LZW Compression
            oCompression = new EncoderParameter(Encoder.Compression, (long)(saveFormat == 0 ? 4 : 2));
            oEncoderParameters.Param[0] = oCompression;

            // Save the bitmap as a 1 bit TIF
            oMemStream = new MemoryStream();
            // The stream is not rewound here; the conversion helper is relied on to read the whole
            // buffer.
            p1BitBitmap.Save(oMemStream, oTIFFCodecInfo, oEncoderParameters);

            // Dispose encoder params
            oEncoderParameters.Dispose();

            // Convert to byte array
            baTIFFImage = BelmeTroByteArray.FromMemoryStream(ref oMemStream);
            return baTIFFImage;
        }

        /// <summary>
        /// Copies resolution first, then every property item, so the destination keeps DPI and tags
        /// from the source page.
        /// </summary>
        private static void CopyTIFFTags(Bitmap pcSource1BitBitmap, ref Bitmap pcDest1BitBitmap)
        {
            pcDest1BitBitmap.SetResolution(pcSource1BitBitmap.HorizontalResolution, pcSource1BitBitmap.VerticalResolution);
            foreach (PropertyItem objPropItem in pcSource1BitBitmap.PropertyItems)
            {
                pcDest1BitBitmap.SetPropertyItem(objPropItem);
            }
        }

        /// <summary>
        /// Takes a 1 bit TIF, crops from the top by some amount,
        /// then saves as 1 bit TIF. The amount in inches is to be measured from the Top.
        /// </summary>
        /// <param name="pba1BitTIFBitmap">Byte array of TIF image to be cropped</param>
        /// <param name="pdAmountToCropInInches">Amount to crop image in inches</param>
        /// <returns>Byte array of cropped TIF image</returns>
        public static byte[] CropTopOfTIF(ref byte[] pba1BitTIFBitmap, double pdAmountToCropInInches, int saveFormat)
        {
            try
            {
                MemoryStream oMemStream = BelmeTroByteArray.ToMemoryStream(ref pba1BitTIFBitmap);

                // Create a bitmap from the byte array
                Bitmap orig1Bit = new Bitmap(oMemStream);

                // Get the Crop amount based on the Vertical Resolution
                int iPixelCrop = Convert.ToInt32((pdAmountToCropInInches * orig1Bit.VerticalResolution));

                // ------------------------------------
                // Crop the Image
                //
                // Create a rectangle in the original image, that represents the crop amount
                Rectangle crpArea = new Rectangle(0, iPixelCrop, orig1Bit.Width, orig1Bit.Height - iPixelCrop);

                // Create the cropped bitmap
                Bitmap cropped1Bit = orig1Bit.Clone(crpArea, PixelFormat.Format1bppIndexed);
                // Clone does not carry the source's resolution or TIFF tags, so they are copied
                // here before the original is disposed.
                CopyTIFFTags(orig1Bit, ref cropped1Bit);

                // Free resources
                orig1Bit.Dispose();

                //--------------------------------------
                // Save the image to a byte array

                byte[] baTIFFImage = BitMapToTIFByteArray(ref cropped1Bit, saveFormat);
                cropped1Bit.Dispose();
                return baTIFFImage;
            }
            catch (Exception ex)
            {
                // The original exception is flattened into the message text, so callers receive
                // only a plain Exception with no inner exception or original type.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Returns the number of pages in a Multi page TIF file
        /// </summary>
        /// <param name="MultiPageTIF">Byte array of a multi page TIF</param>
        /// <returns>An int representing the number of Pages in the document</returns>
        public static int GetNumberOfPagesInMultiPageTIF(ref byte[] MultiPageTIF)
        {
            try
            {
                MemoryStream oMemoryStream = BelmeTroByteArray.ToMemoryStream(ref MultiPageTIF);
                // Get an image object from the byte array 
                Image MultiPageImage = Image.FromStream(oMemoryStream);
                return MultiPageImage.GetFrameCount(FrameDimension.Page);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

        }

        /// <summary>
        /// Takes a Multi-Page TIF-Byte Array and returns a List of Byte Arrays 
        /// containing a TIF for each page in the traversal  order.
        /// </summary>
        /// <param name="MultiPageTIF">The Multipage TIF to be split</param>
        /// <returns>A List of Images for each page in the TIF</returns>
        public static List<byte[]> ConvertMultiPageTIFToSinglePageTIFs(ref byte[] MultiPageTIF, int saveFormat)
        {
            try
            {
                List<byte[]> colByteArrayOfImages = new List<byte[]>();
                MemoryStream oMemoryStream = BelmeTroByteArray.ToMemoryStream(ref MultiPageTIF);

                Bitmap ImageMemoryCopy = new Bitmap(oMemoryStream);

                //' Get the total number of pages in the TIF
                int iTotalPageCount = ImageMemoryCopy.GetFrameCount(FrameDimension.Page);
                int i;
                // Pages are emitted in frame order, with index 0 as the first page.
                for (i = 0; i <= iTotalPageCount - 1; ++i)
                {
                    // Selecting a frame changes which page Save writes, so each iteration saves
                    // exactly page i of the loaded image.
                    ImageMemoryCopy.SelectActiveFrame(FrameDimension.Page, i);
                    //' Save the current page with the same tiff compression format
                    colByteArrayOfImages.Add(BitMapToTIFByteArray(ref ImageMemoryCopy, saveFormat));
                }

                ImageMemoryCopy.Dispose();

                return colByteArrayOfImages;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Converts a collection of Single Page TIFs to a Multipage Tif in the order
        /// that they're listed in the collection.
        /// </summary>
        /// <param name="colByteArrayOfImages">An List of Single Page Tiff ByteArrays</param>
        /// <returns>The new Byte Array of the Multipage Tif</returns>
        public static byte[] ConvertSinglePageTIFsToMultiPageTIF(ref List<byte[]> colByteArrayOfImages)
        {
            byte[] baMultiPageTIF = null;
            try
            {
                // ----------------------------------------------
                // Support singly passed references
                if (colByteArrayOfImages.Count < 2)
                {
                    // A list of one page is returned unchanged, without re-encoding; an empty list
                    // throws on the index and is rethrown below.
                    return colByteArrayOfImages[0];
                }
                // ----------------------------------------------

                MemoryStream oMemStream = new MemoryStream();

                Bitmap pageOne = null;
                byte[] baCurrentPageToBeAdded;

                // Encoder parameters for save flag and compression
                EncoderParameter p_Encoder;
                EncoderParameters p_EncoderParams;

                // TIFF image codec
                ImageCodecInfo tiffCodecInfo = null;

                // Get Codec info for TIF compression
                ImageCodecInfo[] aImageCodecInfo = ImageCodecInfo.GetImageEncoders();
                // The loop leaves the last encoder in place if no TIFF encoder matches, so the
                // save would then use a non-TIFF codec.
                foreach (ImageCodecInfo loopImageCodecInfo in aImageCodecInfo)
                {
                    tiffCodecInfo = loopImageCodecInfo;
                    if (tiffCodecInfo.MimeType == "image/tiff")
                    {
                        break;
                    }
                }

                // Create an EncoderParameters object with a length of 2, 
                // since we have two encoder parameter objects            
                p_EncoderParams = new EncoderParameters(2);

                // Create the custom color compression encoder with a value of group 4
                p_EncoderParams.Param[1] = new EncoderParameter(Encoder.Compression, Convert.ToInt64(EncoderValue.CompressionCCITT4));

                // Create a multi-page tif
                for (int i = 1; i <= colByteArrayOfImages.Count; i++)
                {
                    baCurrentPageToBeAdded = colByteArrayOfImages[i - 1];

                    if (i == 1)
                    {
                        // The first page must stay open until the final flush, because every later
                        // SaveAdd appends to it.
                        pageOne = new Bitmap(BelmeTroByteArray.ToMemoryStream(ref baCurrentPageToBeAdded));

                        // Save the multipage tif with the first page                                
                        p_Encoder = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, Convert.ToInt64(EncoderValue.MultiFrame));
                        p_EncoderParams.Param[0] = p_Encoder;

                        // MultiFrame on the first save keeps the stream open for further frames.
                        pageOne.Save(oMemStream, tiffCodecInfo, p_EncoderParams);
                    }
                    else
                    {
                        Bitmap pageN = new Bitmap(BelmeTroByteArray.ToMemoryStream(ref baCurrentPageToBeAdded));
                        p_Encoder = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, Convert.ToInt64(EncoderValue.FrameDimensionPage));
                        p_EncoderParams.Param[0] = p_Encoder;

                        // Each later page is appended with FrameDimensionPage, in list order.
                        pageOne.SaveAdd(pageN, p_EncoderParams);

                        if (i == colByteArrayOfImages.Count)
                        {
                            p_Encoder = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, Convert.ToInt64(EncoderValue.Flush));
                            p_EncoderParams.Param[0] = p_Encoder;
                            // Flush closes the multi-frame file; the bytes are read from the
                            // stream only after this call.
                            pageOne.SaveAdd(p_EncoderParams);

                            baCurrentPageToBeAdded = null;
                            p_EncoderParams.Dispose();

                            // Free Resources
                            pageOne.Dispose();
                            // Only the last pageN is disposed here; earlier pageN bitmaps are left
                            // to the garbage collector.
                            pageN.Dispose();

                            baMultiPageTIF = BelmeTroByteArray.FromMemoryStream(ref oMemStream);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return baMultiPageTIF;
        }

        /// <summary>
        /// Saves an image as a TIF file in the temporary folder,
        /// with compression: Group4 or LZW
        /// </summary>
        /// <param name="filename">This is the physical path of the file</param>
        /// <param name="isSource">This contains the value of true if the source file is returned, otherwise false.</param>
        /// <param name="currDate">This contains the calendar value of the current system date</param>
        /// <returns>A string containing the path of the temporary file with the selected compression format otherwise, 
        /// it will return the physical path of the file supplied in the parameter.</returns>
        public static string CheckCompression(string filename, ref bool isSource, DateTime currDate, int saveFormat)
        {
            ImageCodecInfo tiffEncoder = null;
            EncoderParameter p_Encoder = null;
            EncoderParameters p_EncoderParams = null;
            string fileToLoad = filename, tempPath = string.Empty;

            try
            {
                using (Bitmap orig = new Bitmap(filename))
                {

                    //Temporary file that receives the image
                    //in the TIFF compression format.                                        
                    string tempDir = System.IO.Path
                                   .GetTempPath();

                    // The file name combines the short time, with colons replaced, and a unique
                    // suffix, so each call writes to its own path.
                    tempPath = tempDir + "\\" + currDate.ToShortTimeString().Replace(":", "_") + "_" + Guid.NewGuid().ToString("N") + ".tif";

                    if (!Directory.Exists(tempDir))
                    {
                        Directory.CreateDirectory(tempDir);
                    }

                    //Gets the corresponding TIFF Encoder
                    tiffEncoder = GetEncoderInfo("image/tiff");

                    //Encoder for the compression parameter
                    System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Compression;
                    p_EncoderParams = new EncoderParameters(1);

                    //Group 4 or LZW compression
                    p_Encoder = new EncoderParameter(myEncoder, (long)(saveFormat == 0 ? 4 : 2));

                    p_EncoderParams.Param[0] = p_Encoder;

                    //Saves the Bitmap as a TIFF file
                    orig.Save(tempPath, tiffEncoder, p_EncoderParams);
                }
            }
            catch (Exception ex)
            {
                // Any load or save failure falls back to the original file.
                isSource = true;
                fileToLoad = filename;
                tempPath = string.Empty;
            }
            finally
            {
                // The finally block decides the result by whether the temp file exists; a failed
                // conversion clears the temp path first, so the original file is returned.
                if (System.IO.File.Exists(tempPath))
                {
                    isSource = false;
                    fileToLoad = tempPath;
                }
                else
                {
                    isSource = true; ;
                    fileToLoad = filename;
                }
            }
            return fileToLoad;
        }

        /// <summary>
        /// Returns an ImageCodecinfo specified by a mimeType
        /// </summary>
        /// <param name="mimeType">The mime type of the encoder</param>
        /// <returns></returns>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j = 0;
            ImageCodecInfo[] encoders;

            encoders = ImageCodecInfo.GetImageEncoders();

            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }
    }
}
