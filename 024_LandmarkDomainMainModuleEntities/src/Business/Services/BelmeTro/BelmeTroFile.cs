/*
 * Wraps the bytes of one document file with its type, its sequence name and its page information.
 * For TIFF content the constructors decode the image with System.Drawing to count its frames;
 * other types keep one page and are not multi-page. MimeType and FileType turn the type into
 * labels. ToFile writes the bytes to disk, and GetFramesAsPages hands them to BelmeTroTIFF to
 * split into single pages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro
{
    public class BelmeTroFile
    {
        /// <summary>
        /// EncodingType reports this label, but this class holds and returns the bytes raw and
        /// never encodes them itself.
        /// </summary>
        private const string _encodingType = "Base-64";
        private BelmeTroEnums.eFileType _filetype = BelmeTroEnums.eFileType.Tiff;
        private byte[] _fileBytes;
        private string _name = string.Empty;
        private string _description;
        private bool _multiPage;
        /// <summary>
        /// Stays 1 for every non-TIFF file, because only the TIFF branch of the constructors
        /// updates it.
        /// </summary>
        private int _pageCount = 1;

        public string EncodingType
        {
            get { return _encodingType; }
        }

        public string MimeType
        {
            get
            {
                // Html and any other type not listed return an empty string.
                // BelmeTroPackage.MIMEStringToFileType maps the four strings below back to their
                // types.
                string mtype = string.Empty;
                switch (_filetype)
                {
                    case BelmeTroEnums.eFileType.Bitmap:
                        mtype = "image/bmp";
                        break;
                    case BelmeTroEnums.eFileType.PDF:
                        mtype = "application/pdf";
                        break;
                    case BelmeTroEnums.eFileType.Tiff:
                        mtype = "image/tiff";
                        break;
                    case BelmeTroEnums.eFileType.Word:
                        mtype = "application/msword";
                        break;
                }
                return mtype;
            }
        }

        public string Name
        {
            get {
                return _name;
            }
        }

        /// <summary>
        /// Returns the stored array itself, so changes by a caller alter this file's content.
        /// </summary>
        public byte[] File()
        {
            return _fileBytes;
        }

        public string Description
        {
            get { return _description; }
        }

        public bool MultiPage
        {
            get { return _multiPage; }
        }

        public int PageCount
        {
            get { return _pageCount; }
        }

        public string FileType
        {
            get
            {
                // Html and any type not listed fall back to "TIF".
                string type = "TIF";
                switch (_filetype)
                {
                    case BelmeTroEnums.eFileType.Bitmap:
                        type = "BMP";
                        break;
                    case BelmeTroEnums.eFileType.PDF:
                        type = "PDF";
                        break;
                    case BelmeTroEnums.eFileType.Tiff:
                        type = "TIF";
                        break;
                    case BelmeTroEnums.eFileType.Word:
                        type = "DOC";
                        break;
                }
                return type;
            }
        }

        /// <summary>
        /// Used for serialization purposes
        /// </summary>
        private BelmeTroFile()
        {

        }

        /// <summary>
        /// This overload sets no name, so Name stays an empty string.
        /// </summary>
        public BelmeTroFile(byte[] file, BelmeTroEnums.eFileType fileType)
        {
            _fileBytes = file;
            _filetype = fileType;
            if (fileType == BelmeTroEnums.eFileType.Tiff)
            {
                _multiPage = isMultiPage(file, ref _pageCount);
            }
        }

        public BelmeTroFile(byte[] file, BelmeTroEnums.eFileType fileType, string refName)
        {
            _fileBytes = file;
            _filetype = fileType;
            _name = refName;
            if (fileType == BelmeTroEnums.eFileType.Tiff)
            {
                // _pageCount is passed by ref, so isMultiPage writes the frame count straight into
                // the field.
                _multiPage = isMultiPage(file, ref _pageCount);
            }
        }

        private static bool isMultiPage(byte[] file, ref int pages)
        {
            int charges = 0;
            byte[] theFile = null;
            //grab the file in bytes
            using (MemoryStream reader = new MemoryStream(file))
            {
                // This copy is never used afterwards. The stream is rewound after the read so
                // Image.FromStream decodes it from the start.
                theFile = new byte[System.Convert.ToInt32(reader.Length) + 1];
                reader.Read(theFile, 0, System.Convert.ToInt32(reader.Length));
                reader.Position = 0;
                // Counts frames along the page dimension. Bytes that System.Drawing cannot decode
                // as an image make FromStream throw, so the constructor fails.
                charges = System.Drawing.Image.FromStream(reader).GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);
            }
            // Callers passing a negative value get only the bool result. Both constructors pass
            // _pageCount, which starts at 1, so it is always updated.
            if (pages > -1)
            {
                pages = charges;
            }
            // A 3-frame TIFF sets pages to 3 and returns true; a single-frame TIFF sets 1 and
            // returns false.
            return (charges > 1);
        }

        public void ToFile(string filePath)
        {
            // The folder is everything before the last backslash, so "C:\out\a.tif" gives
            // "C:\out". A path with no backslash makes LastIndexOf return -1, and Substring then
            // throws ArgumentOutOfRangeException.
            string tempPath = filePath.Substring(0, filePath.LastIndexOf("\\"));
            if (Directory.Exists(tempPath) == false)
            {
                Directory.CreateDirectory(tempPath);
            }

            // FileMode.Create replaces any existing file at that path.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
            {
                fileStream.Write(this._fileBytes, 0, this._fileBytes.Length);
            }
        }

        /// <summary>
        /// Gets all of the frames 
        /// </summary>
        /// <param name="saveFormat"></param>
        /// <returns></returns>
        public List<byte[]> GetFramesAsPages(int saveFormat)
        {
            // Returns null when no bytes are held. Otherwise the bytes and saveFormat go to
            // BelmeTroTIFF, which does the splitting.
            if (File() == null) { return null; }
            byte[] file = File();
            return BelmeTroTIFF.ConvertMultiPageTIFToSinglePageTIFs(ref file, saveFormat);
        }
    }    
}
