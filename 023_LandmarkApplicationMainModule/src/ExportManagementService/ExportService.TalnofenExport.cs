/*
 * Exports the scanned page images of documents that match a Talnofen export filter. Each page is
 * written as a CCITT Group 4 TIFF into an FTP folder under the chosen directory, with a text
 * manifest beside that folder, and the files can then be uploaded over FTP. ExportTalnofenImages
 * clears the output folder and hands each distinct document in turn to ExpGAImage. ExpGAImage
 * decides from the document's security level and the export settings whether to write the stored
 * pages, stamped pages or nothing, and it returns the number of pages it wrote. The caller adds
 * those counts up, takes the next value of the shared image export sequence to label the media,
 * writes the manifest and runs the upload with retries and user prompts.
 */
namespace Landmark.Application.MainModule.ExportManagementService
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using Landmark.Domain.MainModule;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Infrastructure.CrossCutting.Utility;
    using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
    using Landmark.Infrastructure.CrossCutting.Utility.TimeDelay;
    using FENRIZA.Domain.Core;
    public partial class ExportService : IExportService, IInitLandmarkConnection
    {
        /// <summary>
        /// Loads every user from the repository on first access and caches the list in _users, so
        /// later reads never query again until that field is cleared.
        /// </summary>
        private List<Landmark.Domain.MainModule.Entities.User> Users
        {
            get
            {
                if (_users == null)
                {
                    _users = Enumerable.ToList(_userRepository.GetAll());
                }
                return _users;
            }
        }

        /// <summary>
        /// DirectoryLocation is joined to file names with no separator added, so it must end with
        /// one: "C:\out\" gives the folder "C:\out\FTP\". Progress and questions go through the
        /// filter's RaiseMessage and RaiseShowMessage, and a "no" to the FTP question only skips
        /// the upload.
        /// </summary>
        public void ExportTalnofenImages(TalnofenExportFilter filter)
        {
            string path = string.Empty;
            // The query can return several rows for one document, which is why the list is grouped
            // by DocumentId further down.
            List<ExportContent> exportContents = _exportRepository.GetDocumentsForImageExport(filter);
            // Quotes are stripped from the book type, so a BookType of 'X' gives a manifest named
            // ImageExport_X.txt directly in DirectoryLocation, outside the FTP folder.
            string manifestPath = filter.DirectoryLocation + "ImageExport_" + filter.BookType.Replace("'", "") + ".txt";
            path = filter.DirectoryLocation + "FTP\\";
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            // Empties the FTP folder of files and subfolders so that only this run's images are
            // uploaded later; every file left there is sent.
            System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(path);
            FileInfo[] files = directoryInfo.GetFiles();
            foreach (FileInfo fileInfo in files)
            {
                fileInfo.Delete();
            }
            DirectoryInfo[] directories = directoryInfo.GetDirectories();
            foreach (DirectoryInfo subDirectory in directories)
            {
                subDirectory.Delete(true);
            }
            // Removes the previous manifest first, so if a later step throws, no stale manifest is
            // left beside the new images.
            if (System.IO.File.Exists(manifestPath))
            {
                System.IO.File.Delete(manifestPath);
            }
            // Keeps the first row seen for each DocumentId, so every document is exported once and
            // counted once in the manifest.
            List<ExportContent> distinctContents = exportContents.GroupBy((ExportContent i) => i.DocumentId, (long key, IEnumerable<ExportContent> group) => group.First()).ToList();
            byte[][] documentbytes = null;
            // Original set to true selects image type 1. False or null selects type 0.
            bool? original = filter.Original;
            int imageType = 0;
            if (original == true)
            {
                imageType = 1;
            }
            else
            {
                imageType = 0;
            }
            string labelYear = "";
            long startingBook = 0L;
            long endingBook = 0L;
            long pageCount = 0L;
            // A single pass both writes the images and gathers the manifest figures: the label
            // year, the lowest and highest book values, and the total page count.
            for (int j = 0; j < distinctContents.Count; j++)
            {
                filter.RaiseMessage("Document " + (j + 1) + " of " + distinctContents.Count);
                ExportContent exportContent = distinctContents[j];
                // The year comes from the first document with a real filing date. If none has one,
                // labelYear stays empty and the media label begins with "-".
                if (labelYear.IsEmpty() && exportContent.GetFilingDate() != DateTime.MinValue)
                {
                    labelYear = exportContent.GetFilingDate().Year.ToString();
                }
                // Zero acts as "not set yet", so the first book value is always taken. A later
                // book value of 0 resets it, and the next document then replaces it.
                if (startingBook == 0L || startingBook > exportContent.GetBookValue())
                {
                    startingBook = exportContent.GetBookValue();
                }
                if (exportContent.GetBookValue() > endingBook)
                {
                    endingBook = exportContent.GetBookValue();
                }
                // Writes the pages of document j into the FTP folder and adds the number written;
                // a document that fails or has no images adds 0. The out values are discarded.
                pageCount = pageCount + ExpGAImage(filter, 0, path, "/FTP/", distinctContents, documentbytes, imageType, j, out Document _, out var _, out var _);
            }
            long exportNumber = 0L;
            // Looks for the sequence whose trimmed code matches "imageexportnumber" without regard
            // to case. If there is none, exportNumber stays 0 and the label ends in "000000".
            List<SequenceNumber> sequenceNumbers = _globalSequencNumberRepository.GetAll().ToList();
            SequenceNumber sequenceNumber = null;
            foreach (SequenceNumber item in sequenceNumbers)
            {
                if (item.Code.NullSafeTrim().ToLower() == "imageexportnumber")
                {
                    sequenceNumber = item;
                    break;
                }
            }
            if (sequenceNumber != null)
            {
                Exception ex = null;
                bool succeeded = false;
                // Reloads the row under a transaction, advances it and commits, so concurrent
                // exports each get their own number. Any failure retries from the reload, up to
                // DefaultNumberofRetries times.
                for (int k = 0; k < TimeDelay.DefaultNumberofRetries; k++)
                {
                    try
                    {
                        sequenceNumber = _globalSequencNumberRepository.ByIdWithTransaction(sequenceNumber.Id);
                        exportNumber = sequenceNumber.GetAndAdvanceSequenceNumber();
                        _globalSequencNumberRepository.Modify(sequenceNumber);
                        _globalSequencNumberRepository.UnitOfWork.CommitAndRefreshChanges();
                        succeeded = true;
                        break;
                    }
                    catch (Exception ex2)
                    {
                        ex = ex2;
                        continue;
                    }
                }
                // Throwing here happens after the images are written, so the FTP folder is filled
                // but no manifest exists for it.
                if (!succeeded)
                {
                    if (ex != null)
                    {
                        throw new Exception("Could not get next image export number. For this reason : " + ex.ToString(), ex);
                    }
                    throw new Exception("Could not get next image export number.");
                }
            }
            List<string> manifestLines = new List<string>();
            manifestLines.Add("Vendor=\"Sample Imaging Vendor\"");
            manifestLines.Add("Creation Date=\"" + DateTime.Now.ToString("MM/dd/yyyy") + "\"");
            manifestLines.Add("County=\"" + Setting.GetCountyNumber().PadLeft(3, '0') + "\"");
            // The media label is year, county number padded to 3 digits and export number padded
            // to 6. County "7", export 42 and year Y give "Y-007-000042".
            manifestLines.Add("Media Label=\"" + labelYear + "-" + Setting.GetCountyNumber().PadLeft(3, '0') + "-" + exportNumber.ToString().PadLeft(6, '0') + "\"");
            manifestLines.Add("BookType=\"" + filter.BookType.Replace("'", "") + "\"");
            // Book values are padded to 5 digits: 123 becomes "00123". Longer values are left as
            // they are.
            manifestLines.Add("Starting Book=\"" + startingBook.ToString().PadLeft(5, '0') + "\"");
            manifestLines.Add("Ending Book=\"" + endingBook.ToString().PadLeft(5, '0') + "\"");
            manifestLines.Add("Number of Docs=\"" + distinctContents.Count().ToString() + "\"");
            manifestLines.Add("Number of Pages=\"" + pageCount.ToString() + "\"");
            System.IO.File.WriteAllLines(manifestPath, manifestLines.ToArray());
            string ftpQuestion = "Export Files Generated in " + filter.DirectoryLocation + "FTP, would you like to try to automatically send the results to the FTP site?";
            // Uploading needs at least one document and a configured GAFtpImageURL. With
            // GAAutoFtpImages on it runs without asking; otherwise the user must answer yes.
            if (distinctContents.Count > 0 && !Setting.GAFtpImageURL.IsEmpty())
            {
                if (Setting.GAAutoFtpImages || filter.RaiseShowMessage(ftpQuestion, "FTP Images"))
                {
                    // Normalizes a configured folder to have slashes at both ends, "images"
                    // becoming "/images/", so file names can be appended directly. An empty
                    // setting uploads to the FTP root.
                    string remoteFolder = Setting.GAFtpImageFolder;
                    if (!remoteFolder.IsEmpty())
                    {
                        if (!remoteFolder.StartsWith("/"))
                        {
                            remoteFolder = "/" + remoteFolder;
                        }
                        if (!remoteFolder.EndsWith("/"))
                        {
                            remoteFolder += "/";
                        }
                    }
                    // This counts failed attempts over the whole upload. Only the user's choice to
                    // try again resets it, as a retry starts again from the first file.
                    int failedAttempts = 0;
                    filter.RaiseMessage("FTP Images");
                    string currentFileName = "";
                    int uploadCount = 0;
                    // Lists the files once before the loop, so a retry uploads the same set from
                    // the first file again.
                    directoryInfo = new System.IO.DirectoryInfo(path);
                    FileInfo[] filesToUpload = directoryInfo.GetFiles();
                    // Each pass opens a new connection and uploads all files. A clean pass breaks
                    // out; an exception either waits and goes round again, asks the user, or gives
                    // up.
                    while (true)
                    {
                        try
                        {
                            string ftpHost;
                            string ftpUserName;
                            string ftpPassword;
                            // Historic exports use the historic host and login; every other mode
                            // uses the regular image host.
                            if (filter.TalnofenExportType == TalnofenExportModeType.Historic)
                            {
                                ftpHost = Setting.GAFtpHistoricImageURL;
                                ftpUserName = Setting.GAFtpHistoricImageLogin;
                                ftpPassword = Setting.GAFtpHistoricImagePassword;
                            }
                            else
                            {
                                ftpHost = Setting.GAFtpImageURL;
                                ftpUserName = Setting.GAFtpImageLogin;
                                ftpPassword = Setting.GAFtpImagePassword;
                            }
                            using (Landmark.Infrastructure.CrossCutting.Utility.FTP.FTPclient ftpClient = new Landmark.Infrastructure.CrossCutting.Utility.FTP.FTPclient(ftpHost, ftpUserName, ftpPassword))
                            {
                                // Creates the remote folder only when a folder is configured and
                                // does not exist yet.
                                if (!remoteFolder.IsEmpty() && !ftpClient.DirectoryExists(remoteFolder))
                                {
                                    ftpClient.FtpCreateDirectory(remoteFolder);
                                }
                                foreach (FileInfo fileToUpload in filesToUpload)
                                {
                                    uploadCount++;
                                    filter.RaiseMessage("FTP Image " + uploadCount.ToString() + " of " + filesToUpload.Length.ToString());
                                    currentFileName = fileToUpload.Name;
                                    // uploadCount keeps counting across retries, so after a
                                    // restart the progress text can go past the number of files.
                                    ftpClient.Upload(path + fileToUpload.Name, remoteFolder + fileToUpload.Name);
                                }
                                break;
                            }
                        }
                        catch (Exception ex3)
                        {
                            // Below the limit the failure is logged, failedAttempts rises and
                            // ProcessTimeDelay waits according to the attempt number before the
                            // next pass.
                            if (failedAttempts < TimeDelay.DefaultNumberofRetries)
                            {
                                TraceLogging.LogInfo("FTP GA Data File: " + currentFileName + "Retries= " + failedAttempts.ToString() + " Exception=" + ex3.ToString());
                                failedAttempts++;
                                TimeDelay.ProcessTimeDelay(failedAttempts);
                                continue;
                            }
                            TraceLogging.LogInfo("FTP GA Data File: " + currentFileName + " Exception=" + ex3.ToString());
                            // Once the retries are used up the user decides: yes starts a fresh
                            // round of retries, no shows the folder to upload by hand and leaves
                            // the loop.
                            if (filter.RaiseShowMessage("FTP failed for " + currentFileName + "\nDo you want to try to FTP this file again?", "FTP Failed"))
                            {
                                failedAttempts = 0;
                            }
                            else
                            {
                                filter.RaiseShowMessage("Please manually FTP the files in this folder: " + filter.DirectoryLocation + "\\FTP\n\nFTP Error:" + ex3.ToString(), "FTP Failed");
                                break;
                            }
                        }
                    }
                }
            }
            // The closing message depends only on whether any documents were found, not on whether
            // the upload succeeded.
            if (distinctContents.Count > 0)
            {
                filter.RaiseShowMessage("The export images process has completed.", "Export Complete");
            }
            else
            {
                filter.RaiseShowMessage("No Images Found to export.", "Export Complete - No Images Found");
            }
        }

        /// <summary>
        /// Exports document i of listDistinct as TIFF files in path and returns the pages written,
        /// or 0 when the document has no images, no clerk file number, no image data or fails while
        /// writing. The document, cfn and byteArray out values are all null on return; document's
        /// Security is restored before that unless writing failed. imageType is reassigned below
        /// from the GAExportImageType setting.
        /// </summary>
        private long ExpGAImage(TalnofenExportFilter filter, int useFtp, string path, string ftpImagesDir, List<ExportContent> listDistinct, byte[][] documentbytes, int imageType, int i, out Document document, out string cfn, out byte[] byteArray)
        {
            long pagesWritten = 0L;
            // Maps each book type listed on a Talnofen authority export entry to that entry's
            // format description. It is rebuilt on every call, and book types with no entry cause
            // the page loop to fail.
            Dictionary<string, string> formatByBookType = new Dictionary<string, string>();
            IEnumerable<ExportFile> exportFiles = _exportFileRepository.GetAll();
            List<ExportFile> exportFileList = null;
            if (exportFiles != null && exportFiles.Count() > 0)
            {
                exportFileList = exportFiles.ToList();
            }
            // Maps each book type listed on a Talnofen authority export entry to that entry's
            // format description. Quotes are stripped so the keys match the book types on the
            // images. A book type listed on two entries keeps the first entry's description.
            foreach (ExportFile item in exportFileList.Where((ExportFile t) => !t.BookTypes.IsEmpty() && t.IsTalnofenAuthorityExport))
            {
                foreach (string bookType in item.BookTypes.Split(','))
                {
                    if (!formatByBookType.ContainsKey(bookType.Replace("'", "")))
                    {
                        formatByBookType.Add(bookType.Replace("'", ""), item.ExportFormatDesc);
                    }
                }
            }
            ExportContent exportContent = listDistinct[i];
            // Loads the document with all its images. Key is the document, and Value is its image
            // records, which are used to order pages for the best-copy watermark.
            KeyValuePair<Document, List<DocumentImage>> fullDocument = GetFullDocument(exportContent.DocumentId);
            document = fullDocument.Key;
            // With Normal set, only AdministrativelyConfidential documents are released, and only
            // when IncludeConfidential is set. Otherwise every document that is not Expunged or
            // Deleted has OverrideSecurity set.
            if (filter.Normal == true)
            {
                if (document.DocSecurity > DocumentSecurity.Normal && filter.IncludeConfidential && document.DocSecurity == DocumentSecurity.AdministrativelyConfidential)
                {
                    document.OverrideSecurity = true;
                }
            }
            else if (document.DocSecurity != DocumentSecurity.Expunged && document.DocSecurity != DocumentSecurity.Deleted)
            {
                document.OverrideSecurity = true;
            }
            // Keeps the original Security so the change made for image type 1 can be put back at
            // the end.
            int security = document.Security;
            if (document.DocumentImages.Count > 0 && document.ClerkFileNumber != null)
            {
                cfn = document.ClerkFileNumber;
                int pageCounter = 0;
                bool fetchImages = false;
                // GAExportImageType 1 exports type 1 images with Security cleared to 0. Setting 0
                // fetches type 0 images for every restricted document. Any other value fetches
                // type 0 only for Confidential documents.
                switch (Setting.GAExportImageType)
                {
                    case 1:
                        imageType = 1;
                        document.Security = 0;
                        break;
                    case 0:
                        imageType = 0;
                        fetchImages = true;
                        break;
                    default:
                        imageType = 0;
                        if (document.DocSecurity == DocumentSecurity.Confidential)
                        {
                            fetchImages = true;
                        }
                        break;
                }
                string documentNameTag;
                string artistTag;
                string previousPageTag;
                string nextPageTag;
                DocumentImage documentImage;
                DocumentImage previousImage;
                DocumentImage nextImage;
                // Normal-or-lower documents get their stored pages from the database only. If type
                // 1 pages are missing, it falls back to type 0.
                if (document.DocSecurity <= DocumentSecurity.Normal)
                {
                    documentbytes = _orderService.GetDocumentImagePages(document, imageType, ImageRequestLocation.OnlyDatabase, 0L, 0L);
                    if (documentbytes == null && imageType == 1)
                    {
                        documentbytes = _orderService.GetDocumentImagePages(document, 0, ImageRequestLocation.OnlyDatabase, 0L, 0L);
                    }
                }
                else if (fetchImages)
                {
                    // Restricted documents go further only when fetchImages is set. They get the
                    // same database fetch and fallback, then optional watermarks, then the
                    // security handling below.
                    documentbytes = _orderService.GetDocumentImagePages(document, imageType, ImageRequestLocation.OnlyDatabase, 0L, 0L);
                    if (documentbytes == null && imageType == 1)
                    {
                        documentbytes = _orderService.GetDocumentImagePages(document, 0, ImageRequestLocation.OnlyDatabase, 0L, 0L);
                    }
                    if (documentbytes != null && filter.WatermarkImage)
                    {
                        documentbytes = GetWatermarkedImages(documentbytes);
                    }
                    if (documentbytes != null && filter.BestCopyPossibleWatermark)
                    {
                        // The best-copy watermark is given the document's image records of the
                        // chosen type, in ImageSequence order, to line up with the pages.
                        documentbytes = AddBestCopyPossibleWatermark(documentbytes, from x in fullDocument.Value
                                                                                    where x.ImageType == ((DocumentImageType)imageType).ToString()
                                                                                    select x into x
                                                                                    orderby x.ImageSequence
                                                                                    select x);
                    }
                    // Every restricted document's pages are replaced by this list. When no image
                    // data was found, or the security value has no case, the list stays empty and
                    // nothing is written.
                    List<byte[]> stampedPages = new List<byte[]>();
                    if (documentbytes != null)
                    switch (document.DocSecurity)
                    {
                        case DocumentSecurity.AdministrativelyConfidential:
                            {
                                // Each endorsement coded "Confidential" produces one new page per
                                // original page. Each new page is a blank page carrying the stamp,
                                // so two endorsements on a 3-page document give 6 pages.
                                foreach (Endorsement endorsement in _endorsementRepository.GetFilteredElements((Endorsement x) => x.Code == "Confidential").ToList())
                                {
                                    string stampText = endorsement.EndorsementText.Replace("{CFN}", document.ClerkFileNumber).Replace("{BOOK}", document.BookNumber).Replace("{PAGE}", document.BookPage);
                                    stampText = stampText.Replace("{BOOK}", document.BookNumber);
                                    pageCounter = 0;
                                    foreach (byte[] page in documentbytes)
                                    {
                                        pageCounter++;
                                        // Any {PAGE} still left in the text gets a running page
                                        // number. With PageNumber "12", the third page gets 14. An
                                        // unparsable PageNumber counts from 0, so the third page
                                        // gets 2.
                                        int.TryParse(document.PageNumber.NullSafeTrim(), out var pageNumber);
                                        pageNumber += pageCounter - 1;
                                        string pageStampText = stampText.Replace("{PAGE}", pageNumber.ToString());
                                        pageStampText = Stamps.ReplaceStampVariables(pageStampText, document, Setting.Prefs);
                                        using (Annotation annotation = new Annotation(Annotation.BlankPage, EndorsementStamp.GetStamp(endorsement, pageStampText).CreateStampSettings(document.ImagesSaveFormat, Setting)))
                                        {
                                            stampedPages.Add(annotation.ApplyAnnotation(1));
                                        }
                                    }
                                }
                                break;
                            }
                        case DocumentSecurity.Expunged:
                            {
                                // Expunged documents are handled like
                                // AdministrativelyConfidential, using endorsements coded
                                // "Expunged": each output page is a stamped blank page.
                                foreach (Endorsement endorsement in _endorsementRepository.GetFilteredElements((Endorsement x) => x.Code == "Expunged").ToList())
                                {
                                    string stampText = endorsement.EndorsementText.Replace("{CFN}", document.ClerkFileNumber).Replace("{PAGE}", document.BookPage).Replace("{BOOK}", document.BookNumber);
                                    stampText = stampText.Replace("{BOOK}", document.BookNumber);
                                    pageCounter = 0;
                                    foreach (byte[] page in documentbytes)
                                    {
                                        pageCounter++;
                                        int.TryParse(document.PageNumber.NullSafeTrim(), out var pageNumber);
                                        pageNumber += pageCounter - 1;
                                        string pageStampText = stampText.Replace("{PAGE}", pageNumber.ToString());
                                        pageStampText = Stamps.ReplaceStampVariables(pageStampText, document, Setting.Prefs);
                                        using (Annotation annotation = new Annotation(Annotation.BlankPage, EndorsementStamp.GetStamp(endorsement, pageStampText).CreateStampSettings(document.ImagesSaveFormat, Setting)))
                                        {
                                            stampedPages.Add(annotation.ApplyAnnotation(1));
                                        }
                                    }
                                }
                                break;
                            }
                        case DocumentSecurity.Sealed:
                            {
                                // Sealed documents use endorsements coded "Sealed" in the same
                                // way.
                                foreach (Endorsement endorsement in _endorsementRepository.GetFilteredElements((Endorsement x) => x.Code == "Sealed").ToList())
                                {
                                    string stampText = endorsement.EndorsementText.Replace("{CFN}", document.ClerkFileNumber).Replace("{PAGE}", document.BookPage).Replace("{BOOK}", document.BookNumber);
                                    stampText = stampText.Replace("{BOOK}", document.BookNumber);
                                    pageCounter = 0;
                                    foreach (byte[] page in documentbytes)
                                    {
                                        pageCounter++;
                                        int.TryParse(document.PageNumber.NullSafeTrim(), out var pageNumber);
                                        pageNumber += pageCounter - 1;
                                        string pageStampText = stampText.Replace("{PAGE}", pageNumber.ToString());
                                        pageStampText = Stamps.ReplaceStampVariables(pageStampText, document, Setting.Prefs);
                                        using (Annotation annotation = new Annotation(Annotation.BlankPage, EndorsementStamp.GetStamp(endorsement, pageStampText).CreateStampSettings(document.ImagesSaveFormat, Setting)))
                                        {
                                            stampedPages.Add(annotation.ApplyAnnotation(1));
                                        }
                                    }
                                }
                                break;
                            }
                        case DocumentSecurity.Deleted:
                            {
                                // Deleted documents use "Void" endorsements. Only {CFN} and {BOOK}
                                // are filled in first, so {PAGE} gets the running page number for
                                // each page.
                                foreach (Endorsement endorsement in _endorsementRepository.GetFilteredElements((Endorsement x) => x.Code == "Void").ToList())
                                {
                                    string stampText = endorsement.EndorsementText.Replace("{CFN}", document.ClerkFileNumber);
                                    stampText = stampText.Replace("{BOOK}", document.BookNumber);
                                    pageCounter = 0;
                                    foreach (byte[] page in documentbytes)
                                    {
                                        pageCounter++;
                                        int.TryParse(document.PageNumber.NullSafeTrim(), out var pageNumber);
                                        pageNumber += pageCounter - 1;
                                        string pageStampText = stampText.Replace("{PAGE}", pageNumber.ToString());
                                        pageStampText = Stamps.ReplaceStampVariables(pageStampText, document, Setting.Prefs);
                                        using (Annotation annotation = new Annotation(Annotation.BlankPage, EndorsementStamp.GetStamp(endorsement, pageStampText).CreateStampSettings(document.ImagesSaveFormat, Setting)))
                                        {
                                            stampedPages.Add(annotation.ApplyAnnotation(1));
                                        }
                                    }
                                }
                                break;
                            }
                        // Confidential pages are kept as fetched, including any watermarks added
                        // above.
                        case DocumentSecurity.Confidential:
                            stampedPages.AddRange(documentbytes);
                            break;
                    }
                    documentbytes = stampedPages.ToArray();
                    stampedPages = null;
                }
                // Resets the per-page state before the write loop. The tag strings and image
                // records are reassigned for every page.
                documentNameTag = "";
                artistTag = "";
                previousPageTag = "";
                nextPageTag = "";
                documentImage = null;
                previousImage = null;
                nextImage = null;
                pageCounter = 0;
                try
                {
                    if (documentbytes != null)
                    {
                        // Pages are matched to document.NormalImages by position, and GetDocImage
                        // supplies the previous and next images for the link tags.
                        foreach (byte[] page in documentbytes)
                        {
                            documentImage = document.NormalImages[pageCounter];
                            previousImage = GetDocImage(pageCounter, document, true);
                            nextImage = GetDocImage(pageCounter, document, false);
                            pageCounter++;
                            // The county number is read from the CountyNumber setting for every
                            // page and padded to 3 digits.
                            string countyNumber = Enumerable.First(_settingRepository.ByFilter((Setting x) => x.SettingKey == "CountyNumber")).SettingValue.PadLeft(3, '0');
                            // Tags take the form format\county\book\page. Format "X", county "7",
                            // book "123" and page "45" give "X\007\00123\00045". A book type
                            // missing from formatByBookType throws and ends the document in the
                            // catch below.
                            documentNameTag = formatByBookType[documentImage.BookType] + "\\" + countyNumber + "\\" + documentImage.BookNumber.PadLeft(5, '0') + "\\" + documentImage.PageNumber.PadLeft(5, '0');
                            artistTag = "Sample Imaging Vendor";
                            previousPageTag = formatByBookType[previousImage.BookType] + "\\" + countyNumber + "\\" + previousImage.BookNumber.PadLeft(5, '0') + "\\" + previousImage.PageNumber.PadLeft(5, '0');
                            nextPageTag = formatByBookType[nextImage.BookType] + "\\" + countyNumber + "\\" + nextImage.BookNumber.PadLeft(5, '0') + "\\" + nextImage.PageNumber.PadLeft(5, '0');
                            // ModifyTags builds a copy of the page carrying the same four tag
                            // values, and that copy is the first thing written to imagePath.
                            byte[] buffer = ModifyTags(page, new TalnofenTiffTags(documentNameTag, artistTag, previousPageTag, nextPageTag));
                            // The file name joins the same parts without separators, such as
                            // "X0070012300045" plus TifExtension. A page with the same book type,
                            // book and page reuses the same path.
                            string fileName = formatByBookType[documentImage.BookType] + countyNumber + documentImage.BookNumber.PadLeft(5, '0') + documentImage.PageNumber.PadLeft(5, '0') + TifExtension;
                            string imagePath = path + fileName;
                            if (!System.IO.Directory.Exists(path))
                            {
                                System.IO.Directory.CreateDirectory(path);
                            }
                            // The encoder writes Group 4 fax compression. Tags 269 and 315 are the
                            // TIFF DocumentName and Artist fields, and the two custom tags carry
                            // the previous-page and next-page values.
                            TiffBitmapEncoder tiffBitmapEncoder = new TiffBitmapEncoder();
                            tiffBitmapEncoder.Compression = TiffCompressOption.Ccitt4;
                            BitmapMetadata bitmapMetadata = new BitmapMetadata("tiff");
                            bitmapMetadata.SetQuery("/ifd/{ushort=269}", documentNameTag);
                            bitmapMetadata.SetQuery("/ifd/{ushort=315}", artistTag);
                            bitmapMetadata.SetQuery("/ifd/{ushort=37572}", previousPageTag);
                            bitmapMetadata.SetQuery("/ifd/{ushort=37574}", nextPageTag);
                            using (System.IO.FileStream fileStream = new System.IO.FileStream(imagePath, System.IO.FileMode.OpenOrCreate))
                            {
                                fileStream.Write(buffer, 0, buffer.Length);
                            }
                            // The page bytes are decoded again from memory so the frame can be
                            // re-encoded with the metadata above.
                            MemoryStream memoryStream = new MemoryStream();
                            memoryStream.Write(page, 0, page.Length);
                            memoryStream.Position = 0;
                            BitmapImage source = new BitmapImage();
                            source.BeginInit();
                            source.StreamSource = memoryStream;
                            source.EndInit();
                            // Pages not at 200 dpi are rebuilt from their own pixel bytes and
                            // stride as a black-and-white bitmap labelled 200 x 200 dpi. The
                            // pixels are kept as they are; only the resolution label changes.
                            if (source.DpiX != 200.0)
                            {
                                GetBytesPerPixel(source);
                                int strideFromeBitmapSource = GetStrideFromeBitmapSource(source);
                                BitmapSource relabelledSource = BitmapSource.Create(source.PixelWidth, source.PixelHeight, 200.0, 200.0, System.Windows.Media.PixelFormats.BlackWhite, null, GetBytesFromBitmapSource(source), strideFromeBitmapSource);
                                tiffBitmapEncoder.Frames.Add(BitmapFrame.Create(relabelledSource, null, bitmapMetadata, null));
                            }
                            else
                            {
                                tiffBitmapEncoder.Frames.Add(BitmapFrame.Create(source, null, bitmapMetadata, null));
                            }
                            // Saves the encoded TIFF to the same path, after the tagged copy from
                            // ModifyTags.
                            using (System.IO.FileStream stream = new System.IO.FileStream(imagePath, System.IO.FileMode.OpenOrCreate))
                            {
                                tiffBitmapEncoder.Save(stream);
                            }
                        }
                        // The count is set only after every page is written. If any page fails,
                        // the method returns 0, though earlier pages stay on disk.
                        pagesWritten = documentbytes.Length;
                    }
                }
                catch (Exception ex)
                {
                    // A failure is logged against the document and the export goes on with the
                    // next one. Setting document to null also skips restoring Security below.
                    TraceLogging.LogInfo("Exporting Image Exception: " + ex.Message, null, document);
                    document = null;
                }
            }
            // Puts back the Security value saved before the type 1 switch cleared it.
            if (document != null)
            {
                document.Security = security;
                document = null;
                byteArray = null;
                documentbytes = null;
                exportContent = null;
            }
            // Clears the remaining out values, so callers never receive the clerk file number or
            // image bytes.
            cfn = null;
            documentbytes = null;
            byteArray = null;
            return pagesWritten;
        }
    }
}
