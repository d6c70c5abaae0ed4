/*
 * Imports pending exports back into the system once they are accepted, and holds helpers used when
 * building exports. ImportTalnofenDocuments counts the eligible pending ExportFile records and
 * asks for an acceptance code on authority exports. For each accepted file it calls the repository
 * import, moves the export file into an Accepted subfolder, clears the pending state and records
 * the released-through CFN, book and page. It then writes a summary text file and shows a message.
 * GetHeader builds the header fields with a byte-sum checksum and sets the AcceptanceCode that the
 * import later compares user input against. The other members measure bitmaps, pick a stamper from
 * configuration, find a document's neighbouring image, match lien types and write log entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule;
using Landmark.Infrastructure.CrossCutting.Annotate;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility;
using System.Configuration;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Application.MainModule.SearchManagementService;

namespace Landmark.Application.MainModule.ExportManagementService
{
    public partial class ExportService : IExportService, IInitLandmarkConnection
    {
        #region IExportService Members
        public void ImportTalnofenDocuments(TalnofenExportFilter filter)
        {
            // The summary path is deleted up front so an old summary is not reopened. It is
            // repointed later for each historic export, so the final write goes to whichever path
            // was set last.
            string importedCFNs = filter.DirectoryLocation + "ImagesReadyForExport.txt";
            if (File.Exists(importedCFNs))
            {
                File.Delete(importedCFNs);
            }

            IEnumerable<ExportFile> exportFiles = _exportFileRepository.GetAll();
            List<ExportFile> filesExport = new List<ExportFile>();
            // When the repository returns null or nothing, filesExport stays empty and both loops
            // below do nothing.
            if( exportFiles != null && exportFiles.Count() > 0 )
            {
                filesExport = exportFiles.ToList();
            }
            string acceptanceCode = "";
            DateTime pendingExportDate;
            string imports = "";
            string importedFormats = "";
            int filesToExport = 0;

            // This first pass only counts the files that pass the same three filter checks as the
            // second pass. The count goes to the repository as the total, alongside the running
            // index, for each file. A set flag requires the matching file property, and an unset
            // flag accepts every file; for example, with only ExportAndImportNonAuthorityItems
            // set, only files with IsNONTalnofenAuthorityExport are counted.
            foreach (ExportFile file in filesExport.Where(t => t.ExportPending.GetValueOrDefault()))
            {
                if (!filter.ExportAndImportNonAuthorityItems || file.IsNONTalnofenAuthorityExport)
                {
                    if (!filter.ExportNormalOrHistoricTalnofenAuthorityItems || file.IsNormalOrHistoricTalnofenAuthorityExport)
                    {
                        if (!filter.ExporHistorictNONTalnofenAuthorityItems || file.IsHistoricNONTalnofenAuthorityExport)
                        {
                            filesToExport++;
                        }
                    }
                }
            }

            bool bFoundFilesToExport = false;
            int index = 0;

            foreach (ExportFile file in filesExport.Where(t => t.ExportPending.GetValueOrDefault()))
            {
                if (!filter.ExportAndImportNonAuthorityItems || file.IsNONTalnofenAuthorityExport)
                {
                    if (!filter.ExportNormalOrHistoricTalnofenAuthorityItems || file.IsNormalOrHistoricTalnofenAuthorityExport)
                    {
                        if (!filter.ExporHistorictNONTalnofenAuthorityItems || file.IsHistoricNONTalnofenAuthorityExport)
                        {
                            index++;
                            // Authority exports need an acceptance code. The prompt repeats after
                            // each mismatch until the user leaves it blank or enters a match. Both
                            // sides are trimmed and lowercased, so " fa" matches "FA".
                            if (filter.ExportNormalOrHistoricTalnofenAuthorityItems && file.IsNormalOrHistoricTalnofenAuthorityExport)
                            {
                                bool bRetry = true;
                                while (bRetry)
                                {
                                    // ask the user for the acceptance code
                                    acceptanceCode = filter.RaiseGetInput("Enter the acceptance code for " + file.ExportFormatDesc + "\n\nLeave this blank if not accepted.", "Enter Acceptance Code");
                                    if (acceptanceCode.IsEmpty())
                                    {
                                        break;
                                    }
                                    else if (acceptanceCode.NullSafeTrimToLower() != file.AcceptanceCode.NullSafeTrimToLower())
                                    {
                                        filter.RaiseShowMessage("[" + acceptanceCode + "] does not match calculated acceptance code, cannot release pending docs for " + file.ExportFormatDesc + " book types.", "Invalid Acceptance Code");
                                    }
                                    else
                                    {
                                        bFoundFilesToExport = true;
                                        break;
                                    }
                                }
                                // A blank code skips this file without importing it, so it stays
                                // pending for a later run.
                                if (acceptanceCode.IsEmpty())
                                {
                                    continue;
                                }
                            } 
                            else
                            {
                                // Files that are not authority exports are treated as found
                                // without any code.
                                bFoundFilesToExport = true;
                            }

                            List<string> imported = new List<string>();
                            // On success the repository sets pendingExportDate and fills the
                            // imported list, which the historic branch below reads.
                            if (_exportRepository.ImportTalnofenDocuments(filter, file, out pendingExportDate, index, filesToExport, imported))
                            {
                                // move exported file to the accepted directory
                                if( !Directory.Exists(filter.DirectoryLocation + @"Accepted\") )
                                {
                                    Directory.CreateDirectory(filter.DirectoryLocation + @"Accepted\");
                                }
                                // The old copy in Accepted is removed first because File.Copy
                                // without the overwrite flag throws if the target exists. The copy
                                // followed by a delete moves the file.
                                if (File.Exists(filter.DirectoryLocation + @"Accepted\" + file.ExportFileName))
                                {
                                    File.Delete(filter.DirectoryLocation + @"Accepted\" + file.ExportFileName);
                                }
                                File.Copy(filter.DirectoryLocation + file.ExportFileName, filter.DirectoryLocation + @"Accepted\" + file.ExportFileName);
                                File.Delete(filter.DirectoryLocation + file.ExportFileName);
                                if (file.IsNormalOrHistoricTalnofenAuthorityExport)
                                {
                                    if (file.IsHistoricTalnofenAuthorityExport)
                                    {
                                        // create the images to import file
                                        if (File.Exists(filter.DirectoryLocation + file.ExportFileName + "_ImagesToImport.txt"))
                                        {
                                            File.Delete(filter.DirectoryLocation + file.ExportFileName + "_ImagesToImport.txt");
                                        }
                                        // The summary path now points next to this export file, so
                                        // the text written after the loop lands there.
                                        importedCFNs = filter.DirectoryLocation + file.ExportFileName + "_ImagesToImport.txt";

                                        // The "Imported CFNs" heading is added once, before the
                                        // first CFN list.
                                        if (imports.IsEmpty() && imported != null && imported.Count > 0)
                                        {
                                            imports = "Imported CFNs:\r\n";
                                        }
                                        foreach (string s in imported)
                                        {
                                            imports += s + "\r\n";
                                        }
                                    }
                                    else
                                    {
                                        // For normal authority exports the summary records the
                                        // range from one past the released-through CFN to the last
                                        // exported CFN. For example, ReleasedThroughCFN "1000" and
                                        // LastExportCFN "1050" give Start CFN=1001 and End
                                        // CFN=1050. The line is skipped when the two are equal.
                                        if (file.ReleasedThroughCFN != file.LastExportCFN)
                                        {
                                            string import = file.ExportFormatDesc + " (Book Type =" + file.BookTypes + ")" +
                                                "    Start CFN=" + (Convert.ToInt64(file.ReleasedThroughCFN) + 1).ToString() +
                                                "    End CFN=" + file.LastExportCFN;

                                            imports += import + "\r\n";
                                        }
                                    }
                                }

                                // update the file
                                file.ExportPending = false;
                                // Fields that only apply while an export is pending are cleared.
                                // ReleasedThroughCFN moves up to LastExportCFN, so the next range
                                // starts after it.
                                file.ExportFileName = "";
                                file.AcceptanceCode = "";
                                file.LastExportCFNPrev = "";
                                file.LastExportDatePrev = null;
                                file.ReleasedThroughDate = pendingExportDate;
                                file.ReleasedThroughCFN = file.LastExportCFN;

                                // The released-through book and page change only when the
                                // repository finds a document; otherwise they keep their earlier
                                // values.
                                Document releasedThroughDocument = _exportRepository.GetDocument(file);
                                if (releasedThroughDocument != null)
                                {
                                    file.ReleasedThroughBook = releasedThroughDocument.BookNumber;
                                    file.ReleasedThroughPage = releasedThroughDocument.PageNumber;
                                }

                                releasedThroughDocument = null;

                                // Each file is committed on its own, so files imported earlier in
                                // the loop stay saved if a later one fails.
                                _exportFileRepository.Modify(file);
                                _exportFileRepository.UnitOfWork.CommitAndRefreshChanges();

                                // Only exports of type Normal update the release-through settings.
                                if (file.ExportType == TalnofenExportDocumentTypeEnum.Normal)
                                {
                                    _exportRepository.UpdateReleaseThruSettings(file);
                                }

                                importedFormats += file.ExportFormatDesc + "\n";
                            }
                        }
                    }
                }
            }

            // The summary is written and handed to Process.Start to open it. This happens before
            // the bFoundFilesToExport check, so it runs even when no message is shown.
            if (imports.IsEmpty() == false)
            {
                File.WriteAllText(importedCFNs, imports);
                System.Diagnostics.Process.Start(importedCFNs);
            }

            // No message is shown when no file was accepted and no file was a non-authority
            // export.
            if (bFoundFilesToExport == false)
            {
                return;
            }

            // An empty importedFormats here means files were accepted, but the repository import
            // returned false for all of them.
            if (importedFormats.IsEmpty())
            {
                filter.RaiseShowMessage("Completed import check - NOTHING was found to import.", "Import Complete - Nothing Found");
            }
            else
            {
                filter.RaiseShowMessage("The import process has completed.\nThe following were imported:\n" + importedFormats, "Import Complete");
            }
        }
        #endregion

        /// <summary>
        /// Returns the header fields for an export file with the hex checksum first. Historic
        /// authority exports whose MoveAcceptanceDate is false use "*" as the date and an empty
        /// time.
        /// </summary>
        private List<string> GetHeader(StringBuilder stringBuilder, string countyCode, string goodThroughDate, string goodThroughTime, ExportFile exportFile)
        {
            if (exportFile.IsHistoricTalnofenAuthorityExport && exportFile.MoveAcceptanceDate == false)
            {
                goodThroughDate = "*";
                goodThroughTime = "";
            }
            
            // The layout used is recorded on the export file.
            exportFile.GSCCCAUseNewLayout = Setting.GSCCCAUseNewLayout;

            // calculate length of file
            int iForBytes = 0;
            // Under the new layout, the time, version and system code add to the length, with 3
            // characters each for the "," separators between quoted fields.
            if (Setting.GSCCCAUseNewLayout)
            {
                iForBytes += goodThroughTime.NullSafeTrim().Length + 3 + Setting.GSCCCAVersion.Length + 3 + Setting.GSCCCASystemCode.Length + 3;
            }
            int fileLength = stringBuilder.ToString().Length;
            fileLength += iForBytes;

            // A fixed header length is added, 40+3+3 with a header type and 35+4 without.
            if (exportFile.ExportHeaderType.IsEmpty() == false)
            {
                fileLength += 40 + 3 + 3; // 40 is the header length
            }
            else
            {
                fileLength += 35 + 4; // 35 is the header length
            }

            // The length wraps to fit 8 digits, so 123456789 becomes 23456789.
            while (fileLength > 99999999)
            {
                fileLength -= 100000000;
            }

            string encode = stringBuilder.ToString();

            List<string> headerFields;
            if (Setting.GSCCCAUseNewLayout)
            {
                if (exportFile.ExportHeaderType.IsEmpty() == false)
                {
                    headerFields = new List<string> { fileLength.ToString().PadLeft(8, '0'), Setting.GSCCCAVersion, Setting.GSCCCASystemCode, exportFile.ExportHeaderType, countyCode, goodThroughDate, goodThroughTime };
                }
                else
                {
                    headerFields = new List<string> { Setting.GSCCCAVersion, Setting.GSCCCASystemCode, countyCode, goodThroughDate, goodThroughTime, fileLength.ToString().PadLeft(8, '0') };
                }
            }
            else if (exportFile.ExportHeaderType.IsEmpty() == false)
            {
                headerFields = new List<string> { fileLength.ToString().PadLeft(8, '0'), exportFile.ExportHeaderType, countyCode, goodThroughDate };
            }
            else
            {
                headerFields = new List<string> { countyCode, goodThroughDate, fileLength.ToString().PadLeft(8, '0') };
            }

            // The fields are joined into a line such as ,"A","B" and placed before the body. The
            // checksum is computed over this line together with the body.
            encode = @",""" + string.Join(@""",""", headerFields) + @"""" + Environment.NewLine + encode;

            // The checksum is the sum of the ASCII byte values. Encoding.ASCII turns characters
            // outside ASCII into '?', so those count as 63.
            int sum = Encoding.ASCII.GetBytes(encode).Aggregate(0, (current, b) => current + b);
            // The low 28 bits are written as uppercase hex padded to 7 digits, so a sum of 255
            // gives "00000FF".
            string hexValue = (sum & 0xfffffff).ToString("X").PadLeft(7, '0');
            // The acceptance code is the export file number XORed with the masked sum, in unpadded
            // hex. For example, number 5 with sum 255 gives 250, which is "FA". The import
            // compares the entered code against this value.
            exportFile.AcceptanceCode = (exportFile.ExportFileNumber.GetValueOrDefault() ^ (sum & 0xfffffff)).ToString("X");

            // The returned header uses the same field orders as above, with the hex checksum put
            // in front.
            List<string> header;
            if (Setting.GSCCCAUseNewLayout)
            {
                if (exportFile.ExportHeaderType.IsEmpty() == false)
                {
                    header = new List<string> { hexValue, fileLength.ToString().PadLeft(8, '0'), Setting.GSCCCAVersion, Setting.GSCCCASystemCode, exportFile.ExportHeaderType, countyCode, goodThroughDate, goodThroughTime };
                }
                else
                {
                    header = new List<string> { hexValue, Setting.GSCCCAVersion, Setting.GSCCCASystemCode, countyCode, goodThroughDate, goodThroughTime, fileLength.ToString().PadLeft(8, '0') };
                }
            }
            else if (exportFile.ExportHeaderType.IsEmpty() == false)
            {
                header = new List<string> { hexValue, fileLength.ToString().PadLeft(8, '0'), exportFile.ExportHeaderType, countyCode, goodThroughDate };
            }
            else
            {
                header = new List<string> { hexValue, countyCode, goodThroughDate, fileLength.ToString().PadLeft(8, '0') };
            }
            return header;
        }

        public static int GetBytesPerPixel(System.Windows.Media.Imaging.BitmapSource bmp)
        {
            // Bits per pixel are rounded up to whole bytes, so 24 bits gives 3 and 1 bit gives 1.
            return (bmp.Format.BitsPerPixel + 7) / 8;
        }

        public static int GetStrideFromeBitmapSource(System.Windows.Media.Imaging.BitmapSource bmp)
        {
            // The row width in bytes is rounded up to a multiple of 4, so 10 pixels at 3 bytes
            // gives 30, then 32.
            return 4 * ((bmp.PixelWidth * GetBytesPerPixel(bmp) + 3) / 4);
        }

        public static byte[] GetBytesFromBitmapSource(System.Windows.Media.Imaging.BitmapSource bmp)
        {
            int height = bmp.PixelHeight;
            int stride = GetStrideFromeBitmapSource(bmp);
            // The buffer holds every row at the padded stride, which CopyPixels fills from the
            // full image.
            byte[] bits = new byte[height * stride];

            bmp.CopyPixels(bits, stride, 0);

            return bits;
        }

        public static int GetWidth(int stride, int bytesPerPixel)
        {
            // The result is truncated, so a padded stride of 32 with 3 bytes per pixel gives 10.
            return (int)((float)stride / (float)bytesPerPixel);
        }

        public static int GetHeight(byte[] bits, int stride)
        {
            // The height is the number of whole strides in the buffer.
            return (int)((float)bits.Length / (float)stride);
        }

        private enum ImageFormatEnum
        {
            TIFF,
            PDF
        }

        /// <summary>
        /// The stamper is created once and reused. The "stamplogic" setting 1 selects TextToTiff
        /// and 2 selects AtalaStamp; a missing, unparseable or other value selects AnnotateStamp.
        /// </summary>
        private void SetStamper()
        {
            if (_stamper == null)
            {
                string logicString = ConfigurationManager.AppSettings["stamplogic"] ?? "";
                int logic = 0;
                int.TryParse(logicString, out logic);
                switch (logic)
                {
                    case 1:
                        _stamper = new TextToTiff();
                        break;
                    case 2:
                        _stamper = new AtalaStamp();
                        break;
                    default:
                        _stamper = new AnnotateStamp();
                        break;
                }
            }
        }

        private byte[] ModifyTags(byte[] image, TalnofenTiffTags tags)
        {
            // The stamper must exist before its ModifyTags is called with the fixed settings and
            // the given tags.
            this.SetStamper();

            var settings = GetSortedSettings();

            return _stamper.ModifyTags(image, settings, tags);
        }

        private SortedList<string, string> GetSortedSettings()
        {
            // Every value here is fixed except CutoffImageThreshold, which comes from Setting.
            // SaveFormat is the TIFF member's number, "0".
            return new SortedList<string, string>()
				{
					{"Text", ""},
                    {"XLoc", "0"},
                    {"YLoc", "0"},
                    {"FontSize", "12"},
                    {"FontName", "Ariel"},
                    {"TextColor", "Black"},
                    {"AddWhiteSpace", "false"},
                    {"PreserveOriginalImageDimensions", "true"},
                    {"PageSideToApplyAnnotation", "Top"},
                    {"AnnotationTextDirection", "leftotoright"},
                    {"SaveFormat", ((int)ImageFormatEnum.TIFF).ToString()},
                    {"CutoffImageThreshold", this.Setting.CutoffImageThreshold.ToString()}
		};
        }

        /// <summary>
        /// Returns the image beside the one at index in the given direction. Inside the document it
        /// steps by one. At either end it looks up the previous or next CFN, and if nothing is
        /// found it builds an image on the same book with the page moved by one.
        /// </summary>
        private DocumentImage GetDocImage(int index, Document doc, bool directionDown)
        {
            if (directionDown)
            {
                // going backwards
                if (index != 0)
                {
                    return doc.NormalImages[index - 1];
                }
            }
            else
            {
                // going forwards
                if (index != doc.NormalImages.Count - 1)
                {
                    return doc.NormalImages[index + 1];
                }
            }

            // Leading zeros are counted so they can be put back after the decimal arithmetic drops
            // them. For example, "000123" going up gives "000124".
            string cfn = doc.ClerkFileNumber;
            int iStrip = 0;
            string leadZeros = "";
            if (cfn.IsEmpty() == false)
            {
                while (cfn.Substring(iStrip, 1) == "0")
                {
                    leadZeros += "0";
                    iStrip += 1;
                };
            }

            decimal dcfn = 0;
            decimal.TryParse(cfn, out dcfn);

            // A CFN that is zero or not numeric skips the search and falls through to the built
            // image.
            if (dcfn != 0)
            {
                if (directionDown)
                {
                    dcfn -= 1;
                }
                else
                {
                    dcfn += 1;
                }
                cfn = leadZeros + dcfn.ToString().Trim();

                if (directionDown)
                {
                    // When stepping down lands on six trailing zeros, the last four digits of the
                    // prefix are decremented. The repository is then asked for the last CFN under
                    // that prefix. For example, "1234000001" becomes "1234000000", so the prefix
                    // "1234" becomes "1233".
                    if (cfn.Right(6) == "000000")
                    {
                        string yearPrefix = cfn.Left(cfn.Length - 6);
                        string sSeq = yearPrefix.Right(4);
                        int iSeq = 0;
                        int.TryParse(sSeq, out iSeq);
                        iSeq -= 1;
                        yearPrefix = yearPrefix.Left(yearPrefix.Length - 4) + iSeq.ToString();
                        cfn = _exportRepository.GetLastCFNForYear(yearPrefix);
                    }
                }

                SearchFilter sf = new SearchFilter();
                sf.DoNotSaveSearch = true;
                sf.SearchType = Domain.MainModule.Entities.SearchTypeEnum.Instrument;
                sf.InstrumentNumber = cfn;
                // When the document's type is known, the search is narrowed to that type's book.
                DocumentType docType = DocumentTypes.FirstOrDefault(t => t.Id == doc.DocumentTypeId);
                if (docType != null)
                {
                    if (docType.Id == doc.DocumentTypeId)
                    {
                        sf.BookType = docType.BookId.GetValueOrDefault();
                        sf.IncludeBookTypeWithInstrumentSearch = true;
                    }
                }
                List<Domain.MainModule.Entities.SearchResult> lst = _searchService.GetSearchResults(sf);

                Document found = null;
                if (lst != null && lst.Count > 0)
                {
                    KeyValuePair<Document, List<DocumentImage>> dss = GetFullDocument(lst[0].DocumentId);
                    found = dss.Key;
                }
                else if (leadZeros.IsEmpty() == false)
                {
                    sf.InstrumentNumber = dcfn.ToString().Trim();
                    lst = _searchService.GetSearchResults(sf);
                    if (lst != null && lst.Count > 0)
                    {
                        found = GetFullDocument(lst[0].DocumentId).Key;
                    }
                }

                if (found != null)
                {
                    // Going down returns the last image of the previous document, and going up
                    // returns the first image of the next.
                    if (directionDown)
                    {
                        return found.NormalImages[found.NormalImages.Count - 1];
                    }
                    else
                    {
                        return found.NormalImages[0];
                    }
                }
            }

            // The built image copies the current image's book type, number and page. Going down,
            // the page is left unchanged when it is already 0.
            DocumentImage fake = new DocumentImage();
            fake.BookType = doc.NormalImages[index].BookType;
            fake.BookNumber = doc.NormalImages[index].BookNumber;
            fake.PageNumber = doc.NormalImages[index].PageNumber;
            if (directionDown)
            {
                if (fake.PageNumber_Number > 0)
                {
                    fake.PageNumber = (fake.PageNumber_Number - 1).ToString();
                }
            }
            else
            {
                fake.PageNumber = (fake.PageNumber_Number + 1).ToString();
            }
            return fake;
        }

        private List<DocumentType> DocumentTypes
        {
            get
            {
                // Document types are loaded once and cached for later lookups.
                if (_documentTypes == null)
                {
                    _documentTypes = _documentTypeRepository.GetAll().ToList();
                }
                return _documentTypes;
            }
        }

        /// <summary>
        /// Returns true only when the document's type Code matches an entry in the comma-separated
        /// GSCCCAGADORLiens list, compared trimmed and case-insensitively.
        /// </summary>
        private bool ValidateDocLien(Document doc)
        {
            if (doc == null || doc.DocumentTypeId == 0)
            {
                return false;
            }
            var docType = DocumentTypes.FirstOrDefault(t => t.Id == doc.DocumentTypeId);
            if (docType == null || docType.Id != doc.DocumentTypeId)
            {
                return false;
            }

            foreach (string s in Setting.GSCCCAGADORLiens.Split(','))
            {
                if (s.NullSafeTrimToLower() == docType.Code.NullSafeTrimToLower())
                {
                    return true;
                }
            }

            return false;
        }

        private void WriteToLandmarkLog(string message)
        {
            // An entry is saved and committed right away, only when the logging type is "all" in
            // any letter case.
            bool logInfoFile = false;

            string loggingtype = Setting.GetLoggingType();
            if (!string.IsNullOrEmpty(loggingtype) && string.Compare(loggingtype, "all", true) == 0)
            {
                logInfoFile = true;
            }
            if (logInfoFile)
            {
                LogInfo logInfo = LogInfo.CreateNew(message, "");
                logInfo.LogSource = "ScheduleService: ";
                _loginfoRepository.Add(logInfo);
                _loginfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

    }
}
