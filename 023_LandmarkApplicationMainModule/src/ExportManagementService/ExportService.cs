/*
 * Builds export output for documents. One part produces MelvaLia text, one block per document.
 * Another writes pipe-delimited DDA rows, and a third uploads a finished file to FTP with retries.
 * The last part renders Crystal Reports "target" cover sheets to PDF or per-page TIFF images.
 * GetMelvaLiaExport first tries the batch-loading GetMelvaLiaExportOrig and, if that throws,
 * rebuilds the same output by loading each document separately. GetTargetBegin and GetTargetEnd
 * return ReportDocument objects of the kind ExportTargetBegin and ExportTargetEnd fill with filter
 * values and write under the filter's Images folder.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.FTP;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Infrastructure.CrossCutting.Utility.PDFToTif;
using Landmark.Infrastructure.CrossCutting.Utility.TimeDelay;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Drawing.Imaging;

namespace Landmark.Application.MainModule.ExportManagementService
{
    public partial class ExportService : IExportService, IInitLandmarkConnection
    {
        /// <summary>
        /// Returns one AppendLine'd block per distinct DocumentId in contents; an empty list yields
        /// an empty StringBuilder.
        /// </summary>
        private StringBuilder GetMelvaLiaExport(List<ExportContent> contents)
        {

            // Any exception from the batch version is logged with its full ToString and then
            // discarded along with its partial StringBuilder, and the per-document path below
            // builds the whole result again from scratch.
            try { return GetMelvaLiaExportOrig(contents); } catch (Exception xorig) { TraceLogging.LogInfo("GetMelvaLiaExportOrig: Exception = " + xorig.ToString()); }
            TraceLogging.LogInfo("GetMelvaLiaExport: START");

            var startTime = DateTime.Now;

            var result = new StringBuilder();
            var totalCount = 0;
            // GroupBy keeps the order in which each DocumentId first appears, and items inside a
            // group keep their input order; for ids [7, 3, 7] the output is document 7 (two items)
            // then document 3.
            foreach (var grp in contents.GroupBy(x => x.DocumentId))
            {
                totalCount++;
                // One repository call per document here, unlike the single batched query in
                // GetMelvaLiaExportOrig, so the cost grows with the number of distinct documents.
                var doc = this._documentRepository.GetDocumentForMelvaLiaExport(grp.Key);
                var export = new MelvaLiaExport(doc);

                foreach (var item in grp)
                {
                    // Items are sorted by RecordFormatType: blank or whitespace becomes a linked
                    // document, "DPA" a party and "DDA" a legal record. The comparison is exact
                    // and case-sensitive, so any other value, such as "dpa", is dropped without a
                    // trace.
                    if (string.IsNullOrWhiteSpace(item.RecordFormatType))
                        export.LinkedDocument.Add(new MelvaLiaExportLinkedDocument(doc, item));
                    else if (item.RecordFormatType == "DPA")
                    {
                        // A party is added only when NameId matches one of the document's own
                        // names; an unmatched DPA item is skipped without logging.
                        var nameExists = doc.DocumentNames.FirstOrDefault(x => x.Id == item.NameId);
                        if (nameExists != null)
                            export.Party.Add(new MelvaLiaExportParty(doc, nameExists, item));
                    }
                    else if (item.RecordFormatType == "DDA")
                    {
                        // Same rule for legal records: the item must point at a DocumentLegal
                        // belonging to this document or it is ignored.
                        var legalExists = doc.DocumentLegals.FirstOrDefault(x => x.Id == item.DocumentLegalId);
                        if (legalExists != null)
                            export.LegalRecord.Add(new MelvaLiaExportLegalRecord(doc, legalExists, item));
                    }
                }

                // Total is created only after all three lists are filled and is handed the
                // finished export object.
                export.Total = new MelvaLiaExportTotal(doc, export);
                result.AppendLine(export.ToString());
            }

            var stopTime = DateTime.Now;
            var exportDuration = stopTime.Subtract(startTime);

            TraceLogging.LogInfo("GetMelvaLiaExport: END");
            // Format arguments are out of order on purpose: {1} is milliseconds and {0} is
            // seconds, with the document count in {2}.
            TraceLogging.LogInfo(string.Format("  GetMelvaLiaExport Time: {1} Miliseconds  ({0} Seconds)   Document Count={2}", exportDuration.TotalSeconds, exportDuration.TotalMilliseconds, totalCount));

            return result;

        }

        /// <summary>
        /// Batch version: fetches every needed document in one query with fees, type, names and
        /// legals included, then runs the same per-item rules as GetMelvaLiaExport. Any exception
        /// here propagates to GetMelvaLiaExport's catch.
        /// </summary>
        private StringBuilder GetMelvaLiaExportOrig(List<ExportContent> contents)
        {
            TraceLogging.LogInfo("GetMelvaLiaExportOrig: START");

            var startTime = DateTime.Now;

            // Distinct document ids for the Contains filter; the query is expected to translate
            // this into one IN-style lookup.
            var documentIds = contents.GroupBy(x => x.DocumentId).Select(x => x.Key).ToList();
            // Keyed by Id so each group can find its document directly; ToDictionary throws if two
            // results share an Id.
            var docs = _documentRepository.GetFilteredElementsNoListNoLock(x => documentIds.Contains(x.Id), x => x.DocumentFees, x => x.DocumentType, x => x.DocumentNames, x => x.DocumentLegals).ToDictionary(x => x.Id);

            var result = new StringBuilder();
            var totalCount = 0;
            foreach (var grp in contents.GroupBy(x => x.DocumentId))
            {
                totalCount++;
                // Throws KeyNotFoundException if the query did not return a document for this id,
                // which sends control to the per-document path.
                var doc = docs[grp.Key];
                var export = new MelvaLiaExport(doc);

                foreach (var item in grp)
                {
                    if (string.IsNullOrWhiteSpace(item.RecordFormatType))
                        export.LinkedDocument.Add(new MelvaLiaExportLinkedDocument(doc, item));
                    else if (item.RecordFormatType == "DPA")
                    {
                        var nameExists = doc.DocumentNames.FirstOrDefault(x => x.Id == item.NameId);
                        if (nameExists != null)
                            export.Party.Add(new MelvaLiaExportParty(doc, nameExists, item));
                    }
                    else if (item.RecordFormatType == "DDA")
                    {
                        var legalExists = doc.DocumentLegals.FirstOrDefault(x => x.Id == item.DocumentLegalId);
                        if (legalExists != null)
                            export.LegalRecord.Add(new MelvaLiaExportLegalRecord(doc, legalExists, item));
                    }
                }

                export.Total = new MelvaLiaExportTotal(doc, export);
                result.AppendLine(export.ToString());
            }

            var stopTime = DateTime.Now;
            var exportDuration = stopTime.Subtract(startTime);

            TraceLogging.LogInfo("GetMelvaLiaExportOrig: END");
            TraceLogging.LogInfo(string.Format("  GetMelvaLiaExportOrig Time: {1} Miliseconds  ({0} Seconds)   Document Count={2}", exportDuration.TotalSeconds, exportDuration.TotalMilliseconds, totalCount));

            return result;
        }

        /// <summary>
        /// Writes one pipe-terminated line per item, so every field, including the last, is
        /// followed by "|". The file is opened in append or overwrite mode according to
        /// filter.AppendDataFile.
        /// </summary>
        private void WriteDDA(ExportFilter filter, List<ExportContent> contents, string fullpath)
        {
            using (StreamWriter sw = new StreamWriter(fullpath, filter.AppendDataFile))
            {
                string str = "";

                // The header is written on every call when the setting is on, including when
                // appending, so an appended file can hold more than one header line.
                if (Setting.AddHeaderToExportFile)
                {
                    var cols = new List<string>()
                    {
                        "RecordFormatType",
                        "CountyNumber",
                        "ClerkFileNumber",
                        "DocumentTypeCode",
                        "DocumentTypeDescription",
                        "DocumentLegalDescription",
                        "BookType",
                        "BookNumber",
                        "PageNumber",
                        "PageSuffix",
                        "PageCount",
                        "RecordDate",
                        "RecordTime",
                        "CountyInfo",
                    };

                    if (filter.IncludeCityInExport)
                    {
                        cols.Add("City");
                    }

                    // Produces 14 column names, or 15 with City, each followed by a pipe, e.g.
                    // "RecordFormatType|CountyNumber|...|CountyInfo|".
                    sw.WriteLine(string.Join("|", cols) + "|");
                }

                // Write Rows..
                foreach (ExportContent item in contents)
                {
                    // Security 0 and 1 produce a full data row; every other value produces a
                    // redacted row that keeps only the clerk file number, a status word and the
                    // record date.
                    if (item.Security == 1 || item.Security == 0)
                    {
                        str = str + item.RecordFormatType + "|";
                        str = str + item.CountyNumber.ToString() + "|";
                        str = str + item.ClerkFileNumber + "|";
                        str = str + item.DocumentTypeCode + "|";
                        str = str + item.DocumentTypeDescription + "|";
                        str = str + item.DocumentLegalDescription + "|";
                        str = str + item.BookType + "|";
                        str = str + item.BookNumber + "|";
                        str = str + item.PageNumber + "|";
                        str = str + item.PageSuffix + "|";
                        str = str + item.PageCount.ToString() + "|";
                        str = str + item.RecordDate + "|";
                        str = str + item.RecordTime + "|";
                        // The CountyInfo column is always emitted to keep 14 columns, but it holds
                        // data only when UseFACCNameTypeForExport is set.
                        if (filter.UseFACCNameTypeForExport)
                        {
                            str = str + (string.IsNullOrEmpty(item.CountyInfo) ? "" : item.CountyInfo.ToString()) + "|";
                        }
                        else
                        {
                            str = str + "" + "|";
                        }
                        if (filter.IncludeCityInExport)
                        {
                            str = str + (string.IsNullOrEmpty(item.City) ? "" : item.City) + "|";
                        }
                    }
                    else
                    {
                        // The redacted row fills the same column positions as a full row:
                        // RecordFormatType, CountyNumber, ClerkFileNumber, DocumentTypeCode, then
                        // the status word in the DocumentTypeDescription slot.
                        str = str + "" + "|";
                        str = str + "" + "|";
                        str = str + item.ClerkFileNumber + "|";
                        str = str + "" + "|";

                        // Security 2 gives "Expunged", 3 and 4 both give "Sealed", and 5 gives
                        // "Void". For any other value no word and no pipe are added, so that row
                        // is one field shorter.
                        switch (item.Security)
                        {
                            case 1:
                                str = str + "Confidential" + "|";
                                break;
                            case 2:
                                str = str + "Expunged" + "|";
                                break;
                            case 3:
                                str = str + "Sealed" + "|";
                                break;
                            case 4:
                                str = str + "Sealed" + "|";
                                break;
                            case 5:
                                str = str + "Void" + "|";
                                break;
                        }

                        // Six empty fields cover the legal description, book type, book number,
                        // page number, page suffix and page count, so RecordDate lands in column
                        // 12.
                        str = str + "" + "|";
                        str = str + "" + "|";
                        str = str + "" + "|";
                        str = str + "" + "|";
                        str = str + "" + "|";
                        str = str + "" + "|";
                        str = str + item.RecordDate + "|";
                        // Empty RecordTime and CountyInfo bring the row back to 14 columns.
                        str = str + "" + "|";
                        str = str + "" + "|";

                        if (filter.IncludeCityInExport)
                        {
                            str = str + "" + "|";
                        }
                    }

                    sw.WriteLine(str);

                    // The buffer is reset so the next item starts a fresh line instead of growing
                    // onto the previous one.
                    str = string.Empty;
                }

                if (filter.UseFACCNameTypeForExport)
                {
                    // The trailer counts every item written, redacted rows included; 250 items
                    // give "EOF|250|". It is only written in FACC mode.
                    sw.WriteLine(string.Format("EOF|{0}|", contents.Count));
                }
            }
        }

        /// <summary>
        /// Tries the upload once, plus up to FtpExportRetryLimit retries. With a limit of 3,
        /// failures trigger delays with 1, 2 and 3 before the fourth failure is rethrown. A limit
        /// of zero or less rethrows on the first failure.
        /// </summary>
        private void SubmitToFtp(ExportFilter filter, string localFullPath, string remotePath, string filename, string extraErrorInfo)
        {
            var retryLimit = Setting.FtpExportRetryLimit;
            var retryCnt = 0;

            while (true)
            {
                var localFile = localFullPath;
                // Path.Combine adds the local platform separator unless remotePath already ends
                // with one, and it returns filename alone if filename is rooted.
                var remoteFile = System.IO.Path.Combine(remotePath, filename);
                try
                {
                    // A fresh FTPSettings is built from the filter on each attempt, so every retry
                    // uses the same connection options.
                    FTPWrap.Upload(FTPSettings.Create(filter.FtpSite, filter.UserName, filter.Password, filter.FtpSSHHostKey, filter.FtpSecure,
                            filter.FtpPassive, filter.FtpSecureType, filter.FtpCertificate, filter.FtpPort, filter.FtpDisableTransferResume), localFile, remoteFile, true);
                    break;
                }
                catch (Exception e)
                {
                    // Retries are counted only on failure; a successful upload breaks out of the
                    // loop immediately.
                    if (retryCnt < retryLimit)
                    {
                        retryCnt++;
                        TraceLogging.LogInfo("Could not upload Landmark Data to FTP Site, retry # " + retryCnt.ToString() +" Err=" + e.Message );
                        TimeDelay.ProcessTimeDelay(retryCnt);
                        continue;
                    }

                    var msg = "Could not upload Landmark Data to FTP Site " + extraErrorInfo + " due to error:" + e.Message;
                    TraceLogging.LogInfo(msg);
                    // The final error carries extraErrorInfo and wraps the last exception as
                    // InnerException, so callers see which export failed.
                    throw new Exception(msg, e);
                }
            }
        }

        /// <summary>
        /// Sets the end-sheet formula fields and writes the sheet under DirectoryLocation +
        /// "Images\\". DirectoryLocation is concatenated directly, so it must already end with a
        /// separator. All exceptions are logged and swallowed, so the caller is never told that the
        /// sheet was not produced.
        /// </summary>
        private void ExportTargetEnd(ReportDocument rd, ExportFilter filter)
        {
            try
            {

                // write the largest book number allowing to be exported.
                foreach (FormulaFieldDefinition field in rd.DataDefinition.FormulaFields)
                {
                    var name = field.FormulaName;

                    // Only formulas that exist in the loaded report are set; a report without,
                    // say, RollNumber simply skips that value.
                    switch (field.Name)
                    {
                        case "MaxBookNumber":
                            // Values are wrapped in single quotes so Crystal treats them as string
                            // literals; BookTo 1234 becomes '1234'.
                            rd.DataDefinition.FormulaFields["MaxBookNumber"].Text = "'" + (filter.BookTo.ToString()) + "'";
                            break;
                        case "RollNumber":
                            rd.DataDefinition.FormulaFields["RollNumber"].Text = "'" + (filter.RollNum.ToString()) + "'";
                            break;
                        case "PrintDate":
                            {
                                // Uses the server's current culture short date format, so the
                                // printed date format follows machine settings.
                                rd.DataDefinition.FormulaFields["PrintDate"].Text = "'" + DateTime.Now.ToShortDateString() + "'";
                                break;
                            }
                    }
                }

                StringBuilder folderPath = new StringBuilder();
                folderPath.Append(filter.DirectoryLocation);
                folderPath.Append("Images\\");

                if (!Directory.Exists(folderPath.ToString()))
                {
                    Directory.CreateDirectory(folderPath.ToString());
                }
                // The "PDF" match is exact; any other ImageFileType, including "pdf", takes the
                // TIFF path.
                if (filter.ImageFileType == "PDF")
                {
                    rd.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, folderPath.ToString() + "TargetEnd.pdf");
                }
                else
                {
                    // The PDF is always rendered first because the TIFF images are made by
                    // converting it.
                    rd.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, folderPath.ToString() + "TargetEnd.pdf");
                    var pdfData = System.IO.File.ReadAllBytes(folderPath.ToString() + "TargetEnd.pdf");
                    Byte[] tiffData;
                    tiffData = PDFConverter.GetTifFromPDF(pdfData, 0, 300);

                    int p = 1;
                    // Pages are numbered from 1, giving TargetEnd_1.tif, TargetEnd_2.tif and so
                    // on; File.WriteAllBytes overwrites same-named files from an earlier run.
                    foreach (byte[] page in Tiff.ToSinglePages(tiffData, 0))
                    {

                        File.WriteAllBytes(folderPath.ToString() + "TargetEnd_" + p + ".tif", page);
                        p++;

                    }

                    // The intermediate PDF is removed so only the TIFF pages remain in TIFF mode;
                    // if conversion throws, the PDF stays on disk.
                    System.IO.File.Delete(folderPath.ToString() + "TargetEnd.pdf");
                }

            }
            catch (Exception ex)
            {
                TraceLogging.LogInfo("Exporting Target Pages Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Same render-and-convert flow as ExportTargetEnd, but with the begin sheet's range fields
        /// (book, page, CFN and date limits) and output files named TargetBegin.
        /// </summary>
        private void ExportTargetBegin(ReportDocument rd, ExportFilter filter)
        {
            try
            {

                foreach (FormulaFieldDefinition field in rd.DataDefinition.FormulaFields)
                {
                    var name = field.FormulaName;
                    switch (field.Name)
                    {
                        case "PrintDate":
                            {
                                rd.DataDefinition.FormulaFields["PrintDate"].Text = "'" + DateTime.Now.ToShortDateString() + "'";
                                break;
                            }
                        case "MaxBookNumber":
                            {
                                rd.DataDefinition.FormulaFields["MaxBookNumber"].Text = "'" + (filter.BookTo.ToString()) + "'";
                                break;
                            }
                        case "MinBookNumber":
                            rd.DataDefinition.FormulaFields["MinBookNumber"].Text = "'" + (filter.BookFrom.ToString()) + "'";
                            break;
                        case "MinBookMinPage":
                            rd.DataDefinition.FormulaFields["MinBookMinPage"].Text = "'" + (filter.MinBookPage.ToString()) + "'";
                            break;
                        case "MaxBookMaxPageNumber":
                            rd.DataDefinition.FormulaFields["MaxBookMaxPageNumber"].Text = "'" + (filter.MaxBookPage.ToString()) + "'";
                            break;
                        case "RollNumber":
                            rd.DataDefinition.FormulaFields["RollNumber"].Text = "'" + (filter.RollNum.ToString()) + "'";
                            break;
                        case "MinCFN":
                            rd.DataDefinition.FormulaFields["MinCFN"].Text = "'" + (filter.CFNFrom.ToString()) + "'";
                            break;
                        case "MaxCFN":
                            rd.DataDefinition.FormulaFields["MaxCFN"].Text = "'" + (filter.CFNTo.ToString()) + "'";
                            break;
                        case "MinRecordDate":
                            rd.DataDefinition.FormulaFields["MinRecordDate"].Text = "'" + (filter.DateFrom.ToString()) + "'";
                            break;
                        case "MaxRecordDate":
                            rd.DataDefinition.FormulaFields["MaxRecordDate"].Text = "'" + (filter.DateTo.ToString()) + "'";
                            break;
                        // The verify-date bounds reuse DateFrom and DateTo, so both date ranges on
                        // the sheet show the same values.
                        case "MinVerifyDate":
                            rd.DataDefinition.FormulaFields["MinVerifyDate"].Text = "'" + (filter.DateFrom.ToString()) + "'";
                            break;
                        case "MaxVerifyDate":
                            rd.DataDefinition.FormulaFields["MaxVerifyDate"].Text = "'" + (filter.DateTo.ToString()) + "'";
                            break;
                    }
                }

                StringBuilder folderPath = new StringBuilder();
                folderPath.Append(filter.DirectoryLocation);
                folderPath.Append("Images\\");

                if (!Directory.Exists(folderPath.ToString()))
                {
                    Directory.CreateDirectory(folderPath.ToString());
                }
                // The exact "PDF" match selects the format here as well; every other value
                // produces TargetBegin_n.tif pages and deletes the intermediate PDF.
                if (filter.ImageFileType == "PDF")
                {
                    rd.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, folderPath.ToString() + "TargetBegin.pdf");
                }
                else
                {
                    rd.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, folderPath.ToString() + "TargetBegin.pdf");
                    var pdfData = System.IO.File.ReadAllBytes(folderPath.ToString() + "TargetBegin.pdf");
                    Byte[] tiffData;
                    tiffData = PDFConverter.GetTifFromPDF(pdfData, 0, 300);

                    int p = 1;
                    foreach (byte[] page in Tiff.ToSinglePages(tiffData, 0))
                    {

                        File.WriteAllBytes(folderPath.ToString() + "TargetBegin_" + p + ".tif", page);
                        p++;

                    }

                    System.IO.File.Delete(folderPath.ToString() + "TargetBegin.pdf");

                }

            }
            catch (Exception ex)
            {
                TraceLogging.LogInfo("Exporting Target Pages Exception: " + ex.Message);
            }

        }

        /// <summary>
        /// The .rpt path is ReportsShare + ReportsPath + "TargetBegin.rpt" joined with no separator
        /// added, so the stored setting values must carry their own slashes.
        /// </summary>
        private ReportDocument GetTargetBegin(ExportFilter filter)
        {
            ReportDocument report = new ReportDocument();

            // FirstOrDefault returns null when a setting row is missing, and reading SettingValue
            // then throws NullReferenceException out of this method.
            string reportPath = _settingRepository.GetAll().Where<Setting>(x => x.SettingKey == "ReportsShare").FirstOrDefault().SettingValue;
            string reportName = _settingRepository.GetAll().Where<Setting>(x => x.SettingKey == "ReportsPath").FirstOrDefault().SettingValue;
            string filename = reportPath + reportName + "TargetBegin.rpt";

            string tmp = string.Format("{0}", filename);
            // If the file does not exist, a new ReportDocument is returned without any report
            // loaded.
            if (File.Exists(tmp))
            {
                report.Load(tmp);
            }

            return report;
        }

        /// <summary>
        /// Mirror of GetTargetBegin for "TargetEnd.rpt", with the same path-building rules and the
        /// same unloaded result when the file is absent.
        /// </summary>
        private ReportDocument GetTargetEnd(ExportFilter filter)
        {
            ReportDocument report = new ReportDocument();

            string reportPath = _settingRepository.GetAll().Where<Setting>(x => x.SettingKey == "ReportsShare").FirstOrDefault().SettingValue;
            string reportName = _settingRepository.GetAll().Where<Setting>(x => x.SettingKey == "ReportsPath").FirstOrDefault().SettingValue;
            string filename = reportPath + reportName + "TargetEnd.rpt";

            string tmp = string.Format("{0}", filename);
            if (File.Exists(tmp))
            {
                report.Load(tmp);
            }

            return report;

        }
    }
}
