using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.FTP;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using FENRIZA.Domain.Core;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Landmark.Application.MainModule.ExportManagementService
{
    public partial class ExportService : IExportService, IInitLandmarkConnection
    {
        /// <summary>
        /// Exports a collection of images to a file or FTP location based on the specified filter settings.
        /// </summary>
        /// <param name="ddaFile">A list of ExportContent objects that represent the images to be exported.</param>
        /// <param name="filter">An ExportFilter object that contains the settings for the export operation.</param>
        /// <returns>True if the export operation completes successfully; otherwise, False.</returns>
        public bool ExportImagesRet(List<ExportContent> ddaFile, ExportFilter filter)
        {
            string backupLocation = null;
            bool result = false;
            bool recordFailed = false;

            // 1 = FTP
            int useFTP = filter.UseFTP;
            string folder = String.Empty;
            string imagesFolder = "/Images/";
            #region //Create new Folder and Backup
            try
            {
                // Set default empty values for FTP settings if they are null.
                if (filter.FtpSite == null)
                {
                    filter.FtpSite = "";
                }
                if (filter.UserName == null)
                {
                    filter.UserName = "";
                }
                if (filter.Password == null)
                {
                    filter.Password = "";
                }
                if (filter.UseFTP == 1)
                {
                    folder = filter.DirectoryLocation.TrimEnd('/') + imagesFolder;
                }
                else if (filter.DirectoryLocation.EndsWith("\\"))
                {
                    folder = Path.Combine(filter.DirectoryLocation, "Images\\");
                }
                else
                {
                    folder = Path.Combine(filter.DirectoryLocation, "Images\\");
                }
                // Remove duplicate images from the collection to avoid exporting the same image multiple times.
                List<ExportContent> ddaFileList = ddaFile.GroupBy(i => i.DocumentId, (key, group) => group.First()).ToList(); // Remove Duplicates
                byte[][] documentbytes = null;
                Document doc;
                string filePath;
                byte[] buff;
                bool original = filter.Original.GetValueOrDefault();
                bool tfMosaic = filter.TransferForm.GetValueOrDefault();
                bool tfOriginal = filter.OriginalTransferForm.GetValueOrDefault();
                bool tfMosaicAndOriginal = filter.TransferFormAndOriginalTransferForm.GetValueOrDefault();
                bool normalAndTf = filter.NormalAndTransferForm.GetValueOrDefault();
                // The negative values mean two variants are written per record. Positive values 1,
                // 2 and 3 are passed straight to ExpImage as the variant to write, and 0 is the
                // normal image.
                int ImgSeq = 0; // Used for descriptive logic if necessary to export both Transfer Form types along with Original/Normal Tif. -1 (TM & TO); -2 (TN & TM)

                // The combined options are checked first, so when several flags are set a combined
                // mode wins over any single-variant flag.
                if (tfMosaicAndOriginal)
                {
                    ImgSeq = -1;
                }
                else if (normalAndTf)
                {
                    ImgSeq = -2;
                }
                else if (original)
                {
                    ImgSeq = 1;
                }
                else if (tfMosaic)
                {
                    ImgSeq = 2;
                }
                else if (tfOriginal)
                {
                    ImgSeq = 3;
                }
                else
                {
                    ImgSeq = 0;
                }

                // Create a temporary index file for the exported images if the Setting.ExportImageIndexFile flag is set to true.
                bool ExportImageIndexFile = Setting.ExportImageIndexFile;
                if (ExportImageIndexFile)
                {
                    backupLocation = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                }

                // Get the maximum page number length from the collection of images.
                filter.MaxPageNumberLength = ddaFileList.Max(x => x.PageNumber?.Length) ?? default;

                // Export each image in the collection.
                for (int i = 0; i < ddaFileList.Count; i++)
                {
                    try
                    {
                        ExportContent fileMetaData = ddaFileList[i];
                        // A DocumentId of 0 is skipped and gets no index line. Since duplicates
                        // were grouped first, at most one such entry reaches this point.
                        if (fileMetaData.DocumentId == 0)
                        {
                            continue;
                        }

                        if (ImgSeq == -1)
                        {
                            // This writes the transfer-form mosaic under the plain name, then the
                            // original transfer form with the "_original" suffix so the two files
                            // do not collide.
                            documentbytes = ExpImage(filter, useFTP, folder, imagesFolder, ddaFileList, documentbytes, 2, i, out doc, out filePath, out buff, "", false);
                            documentbytes = ExpImage(filter, useFTP, folder, imagesFolder, ddaFileList, documentbytes, 3, i, out doc, out filePath, out buff, "_original", false);
                        }

                        else if (ImgSeq == -2)
                        {
                            // With section pagination a single call is made with the last argument
                            // true, in place of the separate normal and "_transfer" files written
                            // in the other branch.
                            if (filter.ImagePagination == Pagination.Section)
                            {
                                documentbytes = ExpImage(filter, useFTP, folder, imagesFolder, ddaFileList, documentbytes, 0, i, out doc, out filePath, out buff, "", true);
                            }
                            else
                            {
                                documentbytes = ExpImage(filter, useFTP, folder, imagesFolder, ddaFileList, documentbytes, 0, i, out doc, out filePath, out buff, "", false);
                                documentbytes = ExpImage(filter, useFTP, folder, imagesFolder, ddaFileList, documentbytes, 2, i, out doc, out filePath, out buff, "_transfer", false);
                            }
                        }
                        else
                        {
                            documentbytes = ExpImage(filter, useFTP, folder, imagesFolder, ddaFileList, documentbytes, ImgSeq, i, out doc, out filePath, out buff, "", false);
                        }
                        #region //Create Index File
                        // An index line is only written after the image calls for this record
                        // returned without throwing. A failed record is logged and left out of the
                        // index.
                        if (ExportImageIndexFile)
                        {
                            // The index line is comma separated and the fields are not quoted, so
                            // a value containing a comma shifts the columns.
                            string promptContent = string.Format("{0},{1},{2},{3}", fileMetaData.ClerkFileNumber, fileMetaData.BookNumber, fileMetaData.PageNumber, fileMetaData.PageCount);
                            using (StreamWriter file = new StreamWriter(backupLocation, true))
                            {
                                file.WriteLine(promptContent);
                            }
                        }
                        #endregion
                    }
                    catch (Exception e1)
                    {
                        // Errors on one record are logged and the loop goes on, so one bad image
                        // does not stop the rest of the export; the result then reports the failure.
                        recordFailed = true;
                        TraceLogging.LogInfo("Exporting Image Exception: " + e1.Message);
                    }
                }

                // The result is true only when no record failed inside the loop. It also stays
                // false when an exception escapes the outer try.
                result = !recordFailed;
                // These fields are cleared only after a pass that no exception escaped. The lazy
                // properties below read _settingRepository, so they cannot load a value they have
                // not already cached after this point.
                _exportRepository = null;
                _endorsementRepository = null;
                _orderService = null;
                _searchService = null;
                _settingRepository = null;

                #endregion
            }

            finally
            {
                // Upload or copy the index file to the export location.
                if (!String.IsNullOrEmpty(backupLocation))
                {
                    // This holds the lines written by this run. The temp file is then overwritten
                    // with the existing index plus these lines, so new entries are appended after
                    // old ones.
                    string orgContent = File.ReadAllText(backupLocation);

                    // If FTP is enabled, upload the index file to the FTP location.
                    if (useFTP == 1)
                    {
                        string origPath = folder;
                        var settings = FTPSettings.Create(
                            filter.FtpSite,
                            filter.UserName,
                            filter.Password,
                            filter.FtpSSHHostKey,
                            filter.FtpSecure,
                            filter.FtpPassive,
                            filter.FtpSecureType,
                            filter.FtpCertificate,
                            filter.FtpPort,
                            filter.FtpDisableTransferResume);

                        try
                        {
                            string ftpUrl = origPath + "ImageIndex.txt";
                            // An existing remote index that is empty or whitespace is treated as
                            // absent, and the upload then replaces it with only this run's lines.
                            if (FTPWrap.FileExists(settings, ftpUrl))
                            {
                                FTPFile download = FTPWrap.DownloadFile(settings, ftpUrl, false);
                                if (download != null && !string.IsNullOrWhiteSpace(download.Data))
                                {
                                    File.WriteAllText(backupLocation, download.Data);
                                    using (StreamWriter file = new StreamWriter(backupLocation, true))
                                    {
                                        file.Write(orgContent);
                                    }
                                }
                            }
                            // The merged index is uploaded whether or not a remote copy existed.
                            SubmitToFtp(filter, backupLocation, origPath, "ImageIndex.txt", "ImageIndexFile");
                        }
                        catch (Exception e)
                        {
                            TraceLogging.LogInfo("Uploading to FTP Exception: " + e.ToString());
                        }
                    }
                    else
                    {
                        // The folder may not exist yet if no image was written locally, for
                        // example when every record failed.
                        if (!Directory.Exists(folder))
                        {
                            Directory.CreateDirectory(folder);
                        }

                        // folder ends with a backslash from Path.Combine above, so plain
                        // concatenation forms a valid path here.
                        if (File.Exists(folder + "ImageIndex.txt"))
                        {
                            string origContent = File.ReadAllText(folder + "ImageIndex.txt");
                            File.WriteAllText(backupLocation, origContent);

                            using (StreamWriter file = new StreamWriter(backupLocation, true))
                            {
                                file.Write(orgContent);
                            }
                        }
                        var txtContent = File.ReadAllText(backupLocation);
                        File.WriteAllText(folder + "ImageIndex.txt", txtContent);
                    }
                    // The temp file is deleted after the FTP upload fails and is only logged. It
                    // is not deleted if a local file operation throws.
                    DeleteTempFile(backupLocation);
                }
            }
            return result;
        }

        private bool UseAltExportMultiPageMethod
        {
            get
            {
                // The value is read from settings once and then cached for the lifetime of this
                // instance.
                if (!_useAltExportMultiPageMethod.HasValue)
                {
                    Setting.Retriever setting = new Setting.Retriever(_settingRepository.GetAll().ToList());
                    _useAltExportMultiPageMethod = setting.GetUseAltExportMultiPageMethod();
                }

                return _useAltExportMultiPageMethod.Value;
            }
        }

        /// <summary>
        /// Gets the file extension for TIFF image files based on the export settings.
        /// </summary>
        public string TifExtension
        {
            get
            {
                // An empty cached extension is treated as not loaded yet. Both branches assign a
                // non-empty value, so settings are read at most once.
                if (_tifExtension.IsEmpty())
                {
                    Setting.Retriever setting = new Setting.Retriever(_settingRepository.GetAll().ToList());
                    if (setting.GetUseShortTifFileExtensionInExport())
                    {
                        _tifExtension = ".tif";
                    }
                    else
                    {
                        _tifExtension = ".tiff";
                    }
                }
                return _tifExtension;
            }
        }

        /// <summary>
        /// Gets the text to be used as the watermark for exported images.
        /// </summary>
        public string WatermarkText
        {
            get
            {
                // If the setting returns an empty watermark text, the cache never fills and the
                // settings are read again on every access.
                if (_watermarkText.IsEmpty())
                {
                    Setting.Retriever setting = new Setting.Retriever(_settingRepository.GetAll().ToList());
                    _watermarkText = setting.GetExportWatermarkText();
                }

                return _watermarkText;
            }
        }

        /// <summary>
        /// Adds a watermark to the specified images using the watermark text defined in the export settings.
        /// </summary>
        /// <param name="documentbytes">An array of images to be watermarked, represented as byte arrays.</param>
        /// <returns>An array of watermarked images, represented as byte arrays.</returns>
        private byte[][] GetWatermarkedImages(byte[][] documentbytes)
        {
            List<byte[]> watermarkedImages = new List<byte[]>();
            foreach (byte[] img in documentbytes)
            {
                // Each page is watermarked separately, and the output keeps the input order and
                // count.
                watermarkedImages.Add(Tiff.Watermark(img, WatermarkText));
            }
            return watermarkedImages.ToArray();
        }

        /// <summary>
        /// Adds a Best Copy Possible watermark to the specified images if the corresponding DocumentImage object has the BestCopyPossible flag set to true.
        /// </summary>
        /// <param name="documentbytes">An array of images to be checked for BestCopyPossible and watermarked if necessary, represented as byte arrays.</param>
        /// <param name="images">A collection of DocumentImage objects that correspond to the images in the documentbytes array.</param>
        /// <returns>An array of images, some of which may have been watermarked with the Best Copy Possible watermark, represented as byte arrays.</returns>
        private byte[][] AddBestCopyPossibleWatermark(byte[][] documentbytes, IEnumerable<DocumentImage> images)
        {
            List<byte[]> watermarkedImages = new List<byte[]>();
            int index = 0;
            foreach (byte[] img in documentbytes)
            {
                // The images are matched to the byte arrays by position. Pages beyond the number
                // of DocumentImage entries are passed through unchanged.
                if (index < images.Count())
                {
                    // A null BestCopyPossible flag counts as false.
                    if (images.ElementAt(index).BestCopyPossible.GetValueOrDefault(false))
                    {
                        // The stamp file is read from disk once per flagged page, relative to the
                        // application base directory.
                        string bestCopyImg = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources\\bestcopy.png");
                        watermarkedImages.Add(Tiff.Watermark(img, File.ReadAllBytes(bestCopyImg)));
                    }
                    else
                    {
                        watermarkedImages.Add(img);
                    }
                }
                else
                {
                    watermarkedImages.Add(img);
                }
                index++;
            }
            return watermarkedImages.ToArray();
        }
    }
}
