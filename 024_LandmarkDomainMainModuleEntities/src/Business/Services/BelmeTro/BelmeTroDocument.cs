/*
 * Builds one document for submission. The constructor fixes the code, county, state and execution
 * date, AddName and AddParty fill the grantor and grantee lists and the prepared-by and return-to
 * parties, and AddFile adds file content. Each file is wrapped in a BelmeTroFile named by its
 * position in the list. TIFF paths first go through BelmeTroTIFF.CheckCompression, which may
 * return a converted temp file that is read and then deleted. Files, Grantors and Grantees return
 * the live collections, so callers can change them without these methods.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.Pria;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro
{
    //belmeTro Document Submitted
    public class BelmeTroDocument
    {
        /// <summary>
        /// The Type property does not read this constant; it returns the name of the same enum
        /// value through Enum.GetName.
        /// </summary>
        private const PRIA_DOCUMENT_Type _type = PRIA_DOCUMENT_Type.Other;
        private string _priaVersion = "1.2";
        private string _code = string.Empty;
        private Collection<BelmeTroName> _grantors = new Collection<BelmeTroName>();
        private Collection<BelmeTroName> _grantees = new Collection<BelmeTroName>();
        private Collection<BelmeTroFile> _files = new Collection<BelmeTroFile>();
        /// <summary>
        /// The only constructor overwrites this default, so DateTime.Now is never kept.
        /// </summary>
        private DateTime _executionDate = DateTime.Now;
        private string _countyName = string.Empty;
        private string _state = string.Empty;
        /// <summary>
        /// Both parties stay null until AddParty is called with the matching party type.
        /// </summary>
        private BelmeTroName _returnToParty;
        private BelmeTroName _preparedByParty;

        public Collection<BelmeTroFile> Files
        {
            get
            {
                return _files;
            }
        }
        public Collection<BelmeTroName> Grantors
        {
            get
            {
                return _grantors;
            }
        }
        public Collection<BelmeTroName> Grantees
        {
            get
            {
                return _grantees;
            }
        }
        public BelmeTroName PreparedByParty
        {
            get { return _preparedByParty; }
        }

        public BelmeTroName ReturnToParty
        {
            get { return _returnToParty; }
        }

        public string Code
        {
            get
            {
                return _code;
            }
        }

        /// <summary>
        /// Static and the same for every instance, so it always returns "Other".
        /// </summary>
        public static string Type
        {
            get
            {
                return Enum.GetName(typeof(PRIA_DOCUMENT_Type), PRIA_DOCUMENT_Type.Other);
            }
        }

        /// <summary>
        /// PriaVersion is the only property with a setter, so it can change after construction; it
        /// starts at "1.2".
        /// </summary>
        public string PriaVersion
        {
            get { return _priaVersion; }
            set
            {
                _priaVersion = value;
            }
        }

        public string County
        {
            get { return _countyName; }
        }

        public string State
        {
            get
            {
                return _state;
            }
        }

        public DateTime ExecutionDate
        {
            get { return _executionDate; }
        }

        //document constructor
        public BelmeTroDocument(string documentCode, string countyName, string state, DateTime executionDate)
        {
            _code = documentCode;
            _countyName = countyName;
            _state = state;
            _executionDate = executionDate;
        }

        /// <summary>
        /// Only Grantor and Grantee are handled; any other name type falls through the switch and
        /// adds nothing.
        /// </summary>
        public void AddName(string firstName, string middleName, string lastName, bool individual, BelmeTroEnums.eNameType nameType)
        {
            switch (nameType)
            {
                case BelmeTroEnums.eNameType.Grantor:
                    _grantors.Add(new BelmeTroName(firstName, middleName, lastName, individual));
                    break;
                case BelmeTroEnums.eNameType.Grantee:
                    _grantees.Add(new BelmeTroName(firstName, middleName, lastName, individual));
                    break;
            }
        }

        /// <summary>
        /// Each call replaces the party held for that role, so only the last PreparedBy and the
        /// last ReturnTo are kept.
        /// </summary>
        public void AddParty(string fullName, bool individual, BelmeTroEnums.ePartyType partyType)
        {
            switch (partyType)
            {
                case BelmeTroEnums.ePartyType.PreparedBy:
                    _preparedByParty = new BelmeTroName(fullName, individual);
                    break;
                case BelmeTroEnums.ePartyType.ReturnTo:
                    _returnToParty = new BelmeTroName(fullName, individual);
                    break;
            }
        }


        /// <summary>
        /// Add a file to the document
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="currDate"></param>
        /// <param name="saveFormat"></param>
        public void AddFile(string fileName, DateTime currDate, int saveFormat)
        {
            // CheckCompression sets this flag by reference for TIFF files, false when it returned
            // a converted temp file; for every other type it stays true.
            bool isSource = true;
            // Whitespace-only names also throw ArgumentNullException, not just null.
            if (fileName == null || fileName.Trim().Length == 0) { throw new ArgumentNullException("fileName"); }

            BelmeTroEnums.eFileType fileType = BelmeTroEnums.eFileType.Tiff;

            FileInfo theFileInfo = new FileInfo(fileName);
            byte[] theFile;
            // Lower-casing lets "SCAN.TIF" match ".tif". A path with no extension gives an empty
            // string, reaches the default branch and throws NotSupportedException.
            string extChk = theFileInfo.Extension.ToLower();
            switch(extChk) {
                case ".tif":
                case ".tiff":
                    fileType = BelmeTroEnums.eFileType.Tiff;
                    // From here on fileName may point to a different file, and the read below uses
                    // that path.
                    fileName = BelmeTroTIFF.CheckCompression(fileName, ref isSource, currDate, saveFormat);
                    break;
                case ".pdf":
                    fileType = BelmeTroEnums.eFileType.PDF;
                    break;
                case ".doc":
                case ".docx":
                    fileType = BelmeTroEnums.eFileType.Word;
                    break;
                case ".bmp":
                    fileType = BelmeTroEnums.eFileType.Bitmap;
                    break;  
                case ".htm": 
                case ".html":
                    fileType = BelmeTroEnums.eFileType.Bitmap;
                    break;
                default:
                    throw new NotSupportedException("File Type Not Supported");
            }


            theFile = null;
            //grab the file in bytes
            using (FileStream reader = new FileStream(fileName, FileMode.Open))
            {
                // The buffer is the same size as the file, so a 1,000 byte file gives 1,000 bytes.
                theFile = new byte[System.Convert.ToInt32(reader.Length)];
                // The bytes are passed to the byte-array overload, so they get the same sequential
                // naming as directly added bytes.
                reader.Read(theFile, 0, System.Convert.ToInt32(reader.Length));
            }

            this.AddFile(theFile, fileType);

            theFile = null;

            // Only a converted temp file is deleted, so the caller's own PDF, Word, BMP or TIFF
            // file is kept. Any failure to delete is ignored.
            if (!isSource)
            {
                try
                {
                    File.Delete(fileName);
                }
                catch (Exception)
                {

                }
            }
        }

        public void AddFile(byte[] file, BelmeTroEnums.eFileType fileType)
        {
            // The name is the count before adding plus one. With two files already present, the
            // new file is named "3".
            BelmeTroFile newFile = new BelmeTroFile(file, fileType, (_files.Count + 1).ToString());
            _files.Add(newFile);
        }
    }
}
