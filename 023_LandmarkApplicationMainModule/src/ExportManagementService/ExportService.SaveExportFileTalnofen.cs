/*
 * Writes Talnofen export files. It loads every ExportFile record and applies the dates and move
 * flags carried by the filter. Then, for each file that passes the mode filters, it asks the
 * export repository for document IDs and turns each document into quoted comma-separated records.
 * Documents other than Security 5 are compared with their stored Talnofen copy and skipped when
 * unchanged, and authority exports are checked field by field: a failed check calls
 * DecreaseLastCFN, shows a message and ends that file's document loop. Each file gets a header
 * line and an [EOF] line, is written to filter.DirectoryLocation, is uploaded by FTP for four
 * export types, and is then saved and committed on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using Strio = System.IO;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule;
using Landmark.Infrastructure.CrossCutting.Utility.TimeDelay;
using Landmark.Infrastructure.CrossCutting.Utility.FTP;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Application.MainModule.ExportManagementService
{
    public partial class ExportService : IExportService, IInitLandmarkConnection
    {
        /// <summary>
        /// Runs the whole export in one call. Progress goes back through filter.RaiseMessage and
        /// questions through filter.RaiseShowMessage. The return value of RaiseShowMessage is read
        /// only by the FTP retry prompt; every other call uses it just to show a message.
        /// </summary>
        public void SaveExportFileTalnofen(TalnofenExportFilter filter)
        {
            // Set when any entry in filter.MoveDateExportFiles marks its file to move the
            // acceptance date. Once true, both filter loops below keep only files with
            // MoveAcceptanceDate set. Those files never query documents, so a move run writes no
            // document records for any file.
            bool bAcceptanceDateMoved = false;
            // All export file records are loaded once. The dates and flags set on them in the next
            // steps are the values that the mode filters, the repository query and the header read
            // later in the run.
            IEnumerable<ExportFile> exportFiles = this._exportFileRepository.GetAll();
            List<ExportFile> exportFilesList = new List<ExportFile>();
            // A null or empty result leaves the list empty. Every loop below then runs zero times,
            // and the run ends with the nothing-found message.
            if (exportFiles != null && exportFiles.Count() > 0)
            {
                exportFilesList = exportFiles.ToList<ExportFile>();
            }
            // Non-authority files get the current time as their good-through date on every run.
            // Historic non-authority files also get it, but only in the
            // ExportSpecificHistoricBookTypeNonGA mode. The filter dates applied next can
            // overwrite both.
            foreach (ExportFile exportFile in exportFilesList)
            {
                if (exportFile.IsNONTalnofenAuthorityExport)
                {
                    exportFile.GoodThroughDate = DateTime.Now;
                }
                if (filter.TalnofenExportType == TalnofenExportModeType.ExportSpecificHistoricBookTypeNonGA && exportFile.IsHistoricNONTalnofenAuthorityExport)
                {
                    exportFile.GoodThroughDate = DateTime.Now;
                }
            }
            // Dates chosen by the caller replace the loaded ones, matched by Id. The inner break
            // stops at the first match, and an entry whose Id matches no loaded file is ignored.
            // Because this runs after the loop above, a date given here wins over the current-time
            // default.
            foreach (ExportFile filterExportFile in filter.ExportFilesDates)
            {
                foreach (ExportFile exportFile in exportFilesList)
                {
                    if (filterExportFile.Id == exportFile.Id)
                    {
                        exportFile.GoodThroughDate = filterExportFile.GoodThroughDate;
                        exportFile.FromDate = filterExportFile.FromDate;
                        exportFile.ToDate = filterExportFile.ToDate;
                        break;
                    }
                }
            }
            // Move flags are copied onto the loaded files by Id, in the same way as the dates
            // above. A null list leaves every file's MoveAcceptanceDate as it was loaded.
            if (filter.MoveDateExportFiles != null)
            {
                foreach (ExportFile moveExportFile in filter.MoveDateExportFiles)
                {
                    foreach (ExportFile exportFile in exportFilesList)
                    {
                        if (moveExportFile.Id == exportFile.Id)
                        {
                            exportFile.MoveAcceptanceDate = moveExportFile.MoveAcceptanceDate;
                            if (exportFile.MoveAcceptanceDate)
                            {
                                bAcceptanceDateMoved = true;
                            }
                            break;
                        }
                    }
                }
            }
            // The county number is padded to three characters and then cut to three by Left: "7"
            // becomes "007" and "1234" becomes "123". This value starts every built instrument ID
            // and is also passed to StartExport and GetHeader.
            string paddedCountyNumber = Setting.GetCountyNumber().PadLeft(3, '0').Left(3);
            // One timestamp serves the whole run. It becomes every saved file's LastExportDate,
            // and its year is the upper bound of the PT61 year check.
            DateTime now = DateTime.Now;
            int currentYear = now.Year;

            // One builder is reused for every export file. It is cleared before each file, so a
            // file's text holds only its own records plus the header that is inserted at the end.
            StringBuilder content = new StringBuilder();

            // Shared by the three record builders below, which read it when they are called, not
            // when they are created. It must be set from the current document's clerk file number
            // before any builder runs. Otherwise the records carry the previous document's ID, or
            // null for the first document.
            string instrumentID = null;

            // Builds a document's first record: the instrument ID, then "A" when ReleaseDate holds
            // a real date or "I" when it is null or MinValue. Next come the file date as
            // MM/dd/yyyy, the time as hh:mmtt (e.g. 02:05PM), the upper-case state code, and the
            // book and page padded left with spaces to 5 and 4. The single-legal text ends the
            // record.
            Func<Document, List<string>> headerLine1 = (Document document) =>
            {
                List<string> headerLine1Params = new List<string>() { instrumentID };
                headerLine1Params.Add(document.ReleaseDate.GetValueOrDefault() != DateTime.MinValue ? "A" : "I");
                headerLine1Params.Add(document.FileDateOrCreateDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
                headerLine1Params.Add(document.FileDateOrCreateDate.ToString("hh:mmtt", CultureInfo.InvariantCulture));
                headerLine1Params.Add(document.DocumentType.StateOrCode.ToUpperInvariant());
                headerLine1Params.Add(document.BookNumber.ToUpperInvariant().PadLeft(5, ' '));
                headerLine1Params.Add(document.PageNumber.ToUpperInvariant().PadLeft(4, ' '));
                // For a released document the legal text is prefixed with a 25-character block: 6
                // for "ADDED ", 10 for the date, 1 space, 7 for hh:mmtt and a final space. The
                // comparison with a stored copy further down strips exactly these 25 characters.
                // The whole field is cut to 255.
                headerLine1Params.Add(document.ReleaseDate.GetValueOrDefault() != DateTime.MinValue ? ("ADDED " + document.GetLatestModifyDate().ToString("MM/dd/yyyy hh:mmtt") + " " + (document.DocLegalForSingleLegals ?? "").ToUpperInvariant()).NullSafeTrim().Left(255) : ((document.DocLegalForSingleLegals ?? "").ToUpperInvariant()).NullSafeTrim().Left(255));
                return headerLine1Params;
            };
            // Builds a legal ("P") record. Each field is trimmed, cut to its width and then
            // padded. LandLot and District are zero-padded to 4 and 2 ("12" becomes "0012", "5"
            // becomes "05"). PropertySection (4), Unit (5), Block (3) and Lot (5) get leading
            // spaces. Subdivision and Comment are only cut to 24. An empty field is written as an
            // empty string without padding.
            Func<DocumentLegal, List<string>> headerLine2 = (DocumentLegal docLegal) =>
            {
                return new List<string>
                    {
                        instrumentID,
                        "P",
                        !docLegal.LandLot.IsEmpty() ? docLegal.LandLot.NullSafeTrim().Left(4).PadLeft(4, '0') : "",
                        !docLegal.District.IsEmpty() ? docLegal.District.NullSafeTrim().Left(2).PadLeft(2,'0') : "",
                        !docLegal.PropertySection.IsEmpty() ? docLegal.PropertySection.NullSafeTrim().Left(4).ToUpperInvariant().PadLeft(4,' ') : "",
                        !docLegal.Subdivision.IsEmpty() ? docLegal.Subdivision.NullSafeTrim().Left(24).ToUpperInvariant() : "",
                        !docLegal.Unit.IsEmpty() ? docLegal.Unit.NullSafeTrim().Left(5).ToUpperInvariant().PadLeft(5,' ') : "",
                        !docLegal.Block.IsEmpty() ? docLegal.Block.NullSafeTrim().Left(3).ToUpperInvariant().PadLeft(3,' ') : "",
                        !docLegal.Lot.IsEmpty() ? docLegal.Lot.NullSafeTrim().Left(5).ToUpperInvariant().PadLeft(5,' ') : "",
                        !docLegal.Comment.IsEmpty() ? docLegal.Comment.NullSafeTrim().Left(24).ToUpperInvariant() : ""
                    };
            };
            // Builds a name record from the instrument ID, the record code picked by the caller
            // (C, D, R, E or O below) and the name after CleanName, cut to 70 characters. The
            // document argument isn't read.
            Func<Document, string, string, List<string>> headerLineC = (Document document, string name, string lineIdentifierCode) =>
            {
                return new List<string>
                    {
                        instrumentID,
                        lineIdentifierCode,
                        CleanName(name).Left(70)
                    };
            };

            // Maps a book type letter to the ExportFormatDesc of an authority or freeform file
            // that lists it. BookTypes is split on commas and stripped of single quotes, so
            // "'D','P'" yields the keys D and P. Reference records below read this map by indexer
            // for D, P and L, so those letters need an entry, or the lookup throws
            // KeyNotFoundException.
            Dictionary<string, string> exportFileBookTypeDescLookup = new Dictionary<string, string>();
            foreach (ExportFile exportFile in exportFilesList.Where(t => !t.BookTypes.IsEmpty() && (t.IsTalnofenAuthorityExport || t.ExportType == TalnofenExportDocumentTypeEnum.FreeformTalnofenExport)))
            {
                foreach (string bookType in exportFile.BookTypes.Split(','))
                {
                    // Each book type is a key. A book type listed under two authority or freeform
                    // files keeps the description of the first file that lists it.
                    if (!exportFileBookTypeDescLookup.ContainsKey(bookType.Replace("'", "")))
                    {
                        exportFileBookTypeDescLookup.Add(bookType.Replace("'", ""), exportFile.ExportFormatDesc);
                    }
                }
            }
            // Document type IDs that mark transfer forms. A document whose DocumentTypeId is in
            // this list and whose TransferTaxNumber is filled gets both the PT61 checks and one
            // TTAX record per number.
            IEnumerable<long> ptIDs = this._exportRepository.GetTransferFormDocTypeIDs();
            List<long> transferFormIDs = null;
            if (ptIDs != null)
            {
                transferFormIDs = ptIDs.ToList();
            }
            // Per-file counters, reset for each file below. documentsFound and documentsProcessed
            // feed the "Doc # n of m" progress text. totalDocumentsExported counts only documents
            // actually written; it drives the per-file cap, the decision to write the file and the
            // summary wording.
            long documentsFound = 0;
            long documentsProcessed = 0;
            long totalDocumentsExported = 0;
            // Stays false until a document's CFNValue is above the file's CFNValue. From then on,
            // every later document in the same file goes through the contiguity check. It is reset
            // to false for each file.
            bool doLargeCFNSkipCheckCheck = false;
            // Gets one line per saved file. If it stays empty, the run reports that nothing was
            // found.
            string summary = "";
            // iExport is the number of files that pass the filters, counted by the first loop.
            // iExportCurrent numbers those files as the second loop handles them, which gives
            // progress text such as "2 of 5: <desc>".
            int iExport = 0;
            int iExportCurrent = 0;
            // Counting pass only. Its skip conditions must stay identical to those of the
            // processing loop below. If they differ, the "n of m" progress text no longer matches
            // the files actually processed.
            foreach (ExportFile exportFile in exportFilesList)
            {
                if (exportFile.SkipExport())
                {
                    continue;
                }
                // Each mode flag on the filter narrows the run to one kind of file: non-authority,
                // authority, historic non-authority or historic authority. The flags are tested
                // independently, so when two are set, a file must satisfy both.
                if (filter.ExportAndImportNonAuthorityItems && !exportFile.IsNONTalnofenAuthorityExport)
                {
                    continue;
                }
                if (filter.ExportTalnofenAuthorityItems && !exportFile.IsTalnofenAuthorityExport)
                {
                    continue;
                }
                // In authority mode, an authority file whose GoodThroughDate is null or MinValue
                // is left out. It only runs once a date has been set for it.
                if (filter.ExportTalnofenAuthorityItems && exportFile.IsTalnofenAuthorityExport)
                {
                    /// Don't Export - Legacy B&P from Export Page - so can run
                    if (exportFile.GoodThroughDate.GetValueOrDefault() == DateTime.MinValue)
                    {
                        continue;
                    }
                }
                // In a move run, only the files flagged to move their acceptance date are
                // processed.
                if (bAcceptanceDateMoved && !exportFile.MoveAcceptanceDate)
                {
                    continue;
                }
                if (filter.ExporHistorictNONTalnofenAuthorityItems && !exportFile.IsHistoricNONTalnofenAuthorityExport)
                {
                    continue;
                }
                if (filter.ExporHistorictTalnofenAuthorityItems && !exportFile.IsHistoricTalnofenAuthorityExport)
                {
                    continue;
                }
                if (filter.ExporHistorictNONTalnofenAuthorityItems && exportFile.IsHistoricNONTalnofenAuthorityExport && !exportFile.FromAndToDatesSet) // need to ignore undated order files
                {
                    continue;
                }
                iExport++;
            }
            // Processing pass. It applies the same filters as the count above, then handles each
            // file in turn: progress message, StartExport, document query, comparison and checks,
            // record building, writing to disk, optional FTP upload and the save.
            foreach (ExportFile exportFile in exportFilesList)
            {
                if (exportFile.SkipExport())
                {
                    continue;
                }
                if (filter.ExportAndImportNonAuthorityItems && !exportFile.IsNONTalnofenAuthorityExport)
                {
                    continue;
                }
                if (filter.ExportTalnofenAuthorityItems && !exportFile.IsTalnofenAuthorityExport)
                {
                    continue;
                }
                if (filter.ExportTalnofenAuthorityItems && exportFile.IsTalnofenAuthorityExport)
                {
                    /// Don't Export - Legacy B&P from Export Page - so can run
                    if (exportFile.GoodThroughDate.GetValueOrDefault() == DateTime.MinValue)
                    {
                        continue;
                    }
                }
                if (bAcceptanceDateMoved && !exportFile.MoveAcceptanceDate)
                {
                    continue;
                }
                if (filter.ExporHistorictNONTalnofenAuthorityItems && !exportFile.IsHistoricNONTalnofenAuthorityExport)
                {
                    continue;
                }
                if (filter.ExporHistorictTalnofenAuthorityItems && !exportFile.IsHistoricTalnofenAuthorityExport)
                {
                    continue;
                }
                if (filter.ExporHistorictNONTalnofenAuthorityItems && exportFile.IsHistoricNONTalnofenAuthorityExport && !exportFile.FromAndToDatesSet) // need to ignore undated order files
                {
                    continue;
                }
                ++iExportCurrent;
                filter.RaiseMessage(iExportCurrent.ToString() + " of " + iExport.ToString() + ": " + exportFile.ExportFormatDesc);
                // Clearing here keeps one file's records out of the next file's output. The header
                // is inserted at position 0 only after all of this file's records have been
                // appended.
                content.Clear();
                // Every path through the rest of this iteration that doesn't throw ends in either
                // CancelPendingExport or a Modify followed by a Commit.
                exportFile.StartExport(paddedCountyNumber);
                // The repository call below receives only the filter, so the current file has to
                // be set on it first.
                filter.ExportFile = exportFile;
                // Files that only move their acceptance date don't query documents. Their data
                // stays an empty list, the document loop runs zero times, and the file is still
                // written with just its header and [EOF] line.
                IEnumerable<long> data = new List<long>();
                if (!exportFile.MoveAcceptanceDate)
                {
                    data = this._exportRepository.GetTalnofenExportItems(filter);
                }
                List<long> docIDs = null;
                if (data != null)
                {
                    docIDs = data.ToList();
                }
                // A normal file with no matching documents is cancelled, and nothing is written
                // for it.
                if (!exportFile.MoveAcceptanceDate && (docIDs == null || docIDs.Count() <= 0))
                {
                    exportFile.CancelPendingExport();
                    continue;
                }
                if (exportFile.MoveAcceptanceDate || docIDs != null && docIDs.Count() > 0)
                {
                    // For a move file, docIDs is the empty list from above, so documentsFound is
                    // 0.
                    documentsFound = docIDs.Count();
                    totalDocumentsExported = 0L;
                    documentsProcessed = 0L;
                    doLargeCFNSkipCheckCheck = false;
                    foreach (long docID in docIDs)
                    {
                        // Authority exports stop once Setting.GAexportMaxDocsPerFile documents
                        // have been written. With a cap of 500, the test for the next document is
                        // 500 + 1 > 500, which ends the loop. Skipped and rejected documents don't
                        // count toward the cap.
                        if (exportFile.IsNormalOrHistoricTalnofenAuthorityExport && totalDocumentsExported + 1L > Setting.GAexportMaxDocsPerFile)
                        {
                            break;
                        }
                        documentsProcessed++;
                        // The progress text reads, for example, "2 of 5: <desc> Doc # 3 of 40".
                        // documentsProcessed is counted before the document is loaded, so skipped
                        // documents advance it too.
                        filter.RaiseMessage(iExportCurrent.ToString() + " of " + iExport.ToString() + ": " + exportFile.ExportFormatDesc + " Doc # " + documentsProcessed.ToString() + " of " + documentsFound.ToString());
                        // Each document is loaded by ID. A null result, or one whose Id differs
                        // from the requested ID, is skipped with no message and without touching
                        // the CFN bookkeeping.
                        Document document = this._orderService.GetDocumentById(docID);
                        if (!(document != null) || document.Id != docID)
                        {
                            continue;
                        }
                        // Documents with Security 5 skip this comparison and go straight to
                        // building the instrument ID.
                        if (document.Security != 5)
                        {
                            // A document is skipped as already filed only when a stored Talnofen
                            // copy exists and every compared part matches. Those parts are the
                            // date, state code, PT61 number, legal text, book, page, names,
                            // multi-legal fields and references. Any difference means the document
                            // is exported again.
                            bool alreadyExportedByHandToTalnofenAndNOTtoDalvaza = true;
                            DocumentGA currentTalnofenExportedDocument = this._orderService.GetDocumentByGADocumentId(document.Id);
                            // Only a stored copy with a positive Id is compared. Otherwise the
                            // document counts as never exported and is written.
                            if (currentTalnofenExportedDocument != null && currentTalnofenExportedDocument.Id > 0L)
                            {
                                // Dates are compared as text at minute precision ("MM/dd/yyyy
                                // hh:mm tt"), so differences in seconds don't matter. FilingDate
                                // is used when the live document has one, otherwise CreateDate,
                                // and the stored copy is read on the same side of that choice.
                                alreadyExportedByHandToTalnofenAndNOTtoDalvaza = (document.FilingDate.GetValueOrDefault() != DateTime.MinValue ? (document.FilingDate.GetValueOrDefault().ToString("MM/dd/yyyy hh:mm tt") == currentTalnofenExportedDocument.FilingDate.GetValueOrDefault().ToString("MM/dd/yyyy hh:mm tt")) : (document.CreateDate.ToString("MM/dd/yyyy hh:mm tt") == currentTalnofenExportedDocument.CreateDate.ToString("MM/dd/yyyy hh:mm tt")));
                                DocumentType documentTypeCheck = this._orderService.GetDocumentTypeByID(document.DocumentTypeId);
                                DocumentType documentGAType = this._orderService.GetDocumentTypeByID(currentTalnofenExportedDocument.DocumentTypeId);
                                // A missing document type becomes an empty DocumentType object, so
                                // the state-code comparison can still run.
                                if (documentTypeCheck == null)
                                {
                                    documentTypeCheck = new DocumentType();
                                }
                                if (documentGAType == null)
                                {
                                    documentGAType = new DocumentType();
                                }
                                alreadyExportedByHandToTalnofenAndNOTtoDalvaza &= documentTypeCheck.StateCode.NullSafeTrimToLower() == documentGAType.StateCode.NullSafeTrimToLower();
                                alreadyExportedByHandToTalnofenAndNOTtoDalvaza &= document.TransferTaxNumber.NullSafeTrimToLower() == currentTalnofenExportedDocument.TransferTaxNumber.NullSafeTrimToLower();
                                // A stored legal that starts with "added" carries the 25-character
                                // prefix built for the first record, so only the text after it is
                                // compared. PadLeft(25) keeps Substring(25) from throwing on a
                                // shorter stored value; such a value then compares as empty.
                                if (currentTalnofenExportedDocument.DocLegalForSingleLegals.Left(5).NullSafeTrimToLower() == "added")
                                {
                                    alreadyExportedByHandToTalnofenAndNOTtoDalvaza &= document.DocLegalForSingleLegals.NullSafeTrimToLower() == currentTalnofenExportedDocument.DocLegalForSingleLegals.PadLeft(25, ' ').PadRight(1, ' ').Substring(25).NullSafeTrimToLower();
                                }
                                else
                                {
                                    alreadyExportedByHandToTalnofenAndNOTtoDalvaza &= document.DocLegalForSingleLegals.NullSafeTrimToLower() == currentTalnofenExportedDocument.DocLegalForSingleLegals.NullSafeTrimToLower();
                                }
                                alreadyExportedByHandToTalnofenAndNOTtoDalvaza &= document.BookNumber.NullSafeTrimToLower() == currentTalnofenExportedDocument.BookNumber.NullSafeTrimToLower();
                                alreadyExportedByHandToTalnofenAndNOTtoDalvaza &= document.PageNumber.NullSafeTrimToLower() == currentTalnofenExportedDocument.PageNumber.NullSafeTrimToLower();
                                // Each later block runs only while everything so far matches. The
                                // legal block's extra GetDocumentTypeFields call is therefore made
                                // only when the cheaper comparisons found no difference.
                                if (alreadyExportedByHandToTalnofenAndNOTtoDalvaza)
                                {
                                    // Names match when two things hold. The number of names not
                                    // deleted after verify must equal the stored name count. The
                                    // direct and reverse name lists, joined as direct + "#" +
                                    // reverse, must also be equal as text.
                                    alreadyExportedByHandToTalnofenAndNOTtoDalvaza &= document.DocumentNames.Count(t => !t.DeletedAfterVerify) == currentTalnofenExportedDocument.DocumentNameGAs.Count;
                                    alreadyExportedByHandToTalnofenAndNOTtoDalvaza &= (document.DirectNamesNotDeleted + "#" + document.ReverseNamesNotDeleted) == (currentTalnofenExportedDocument.DirectNamesNotDeleted + "#" + currentTalnofenExportedDocument.ReverseNamesNotDeleted);
                                }
                                if (alreadyExportedByHandToTalnofenAndNOTtoDalvaza)
                                {
                                    // Both sides are turned into one string each, built from the
                                    // same document type fields of the live document. Legals are
                                    // sorted on both sides by LandLot, District, PropertySection,
                                    // Subdivision, Unit, Block, Lot and Comment, so a different
                                    // entry order doesn't count as a change. Legals with every
                                    // field empty add nothing.
                                    List<DocumentTypeField> documentTypeFields = this._orderService.GetDocumentTypeFields(document.DocumentTypeId);
                                    string documentTypeLegalVersionTwo = "";
                                    foreach (DocumentLegal legal in document.MultiLegals.OrderBy(t => t.LandLot).ThenBy(t => t.District).ThenBy(t => t.PropertySection).ThenBy(t => t.Subdivision).ThenBy(t => t.Unit).ThenBy(t => t.Block).ThenBy(t => t.Lot).ThenBy(t => t.Comment))
                                    {
                                        if (!legal.District.IsEmpty() || !legal.LandLot.IsEmpty() || !legal.PropertySection.IsEmpty() || !legal.Subdivision.IsEmpty() || !legal.Unit.IsEmpty() || !legal.Block.IsEmpty() || !legal.Lot.IsEmpty() || !legal.Comment.IsEmpty())
                                        {
                                            // Only fields whose name contains "documentlegal" are
                                            // used. Each adds "#" plus the value from
                                            // GetPropByName. FieldName.Substring(14) drops the
                                            // 14-character "DocumentLegal." prefix, so
                                            // "DocumentLegal.LandLot" passes "LandLot". LandLot
                                            // and District are zero-padded to 4, so "12" adds
                                            // "#0012".
                                            foreach (DocumentTypeField documentTypeField in documentTypeFields.Where(t => t.FieldName.NullSafeTrimToLower().Contains("documentlegal")))
                                            {
                                                string fieldNameTrimmed = documentTypeField.FieldName.NullSafeTrimToLower();
                                                switch (fieldNameTrimmed)
                                                {
                                                    case "documentlegal.landlot":
                                                    case "documentlegal.district":
                                                        documentTypeLegalVersionTwo += "#" + legal.GetPropByName(documentTypeField.FieldName.Substring(14)).PadLeft(4, '0');
                                                        break;
                                                    case "documentlegal.comment":
                                                    case "documentlegal.propertysection":
                                                    case "documentlegal.subdivision":
                                                    case "documentlegal.unit":
                                                    case "documentlegal.block":
                                                    case "documentlegal.lot":
                                                        documentTypeLegalVersionTwo += "#" + legal.GetPropByName(documentTypeField.FieldName.Substring(14));
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    string documentTypeGALegalVersionTwo = "";
                                    // The stored copy is built the same way, from the same field
                                    // list, so the two strings line up field by field. The final
                                    // comparison ignores case and outer spaces.
                                    foreach (DocumentLegalGA legal in currentTalnofenExportedDocument.MultiLegals.OrderBy(t => t.LandLot).ThenBy(t => t.District).ThenBy(t => t.PropertySection).ThenBy(t => t.Subdivision).ThenBy(t => t.Unit).ThenBy(t => t.Block).ThenBy(t => t.Lot).ThenBy(t => t.Comment))
                                    {
                                        if (!legal.District.IsEmpty() || !legal.LandLot.IsEmpty() || !legal.PropertySection.IsEmpty() || !legal.Subdivision.IsEmpty() || !legal.Unit.IsEmpty() || !legal.Block.IsEmpty() || !legal.Lot.IsEmpty() || !legal.Comment.IsEmpty())
                                        {
                                            foreach (DocumentTypeField documentTypeField in documentTypeFields.Where(t => t.FieldName.NullSafeTrimToLower().Contains("documentlegal")))
                                            {
                                                string fieldNameTrimmed = documentTypeField.FieldName.NullSafeTrimToLower();
                                                switch (fieldNameTrimmed)
                                                {
                                                    case "documentlegal.landlot":
                                                    case "documentlegal.district":
                                                        documentTypeGALegalVersionTwo += "#" + legal.GetPropByName(documentTypeField.FieldName.Substring(14)).PadLeft(4, '0');
                                                        break;
                                                    case "documentlegal.comment":
                                                    case "documentlegal.propertysection":
                                                    case "documentlegal.subdivision":
                                                    case "documentlegal.unit":
                                                    case "documentlegal.block":
                                                    case "documentlegal.lot":
                                                        documentTypeGALegalVersionTwo += "#" + legal.GetPropByName(documentTypeField.FieldName.Substring(14));
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    alreadyExportedByHandToTalnofenAndNOTtoDalvaza &= documentTypeLegalVersionTwo.NullSafeTrimToLower() == documentTypeGALegalVersionTwo.NullSafeTrimToLower();
                                }
                                if (alreadyExportedByHandToTalnofenAndNOTtoDalvaza)
                                {
                                    // References match when two strings are equal. The live side
                                    // is the DisplayText values concatenated with hyphens removed.
                                    // The stored side rebuilds each reference as the first letter
                                    // of its book type, a space, the book, "/" and the page: book
                                    // type "D", book "123" and page "45" give "D 123/45".
                                    // Reference order matters on both sides.
                                    string documentTypeReferenceVersion = "";
                                    string documentTypeGAReferenceVersion = "";
                                    foreach (DocumentReference reference in document.DocumentReferences)
                                    {
                                        documentTypeReferenceVersion += reference.DisplayText.Replace("-", "");
                                    }
                                    foreach (DocumentReferenceGA referenceGA in currentTalnofenExportedDocument.DocumentReferenceGAs)
                                    {
                                        documentTypeGAReferenceVersion += referenceGA.ParsedBookType.Left(1) + " " + referenceGA.ParsedBookNumber + "/" + referenceGA.ParsedPageNumber;
                                    }
                                    alreadyExportedByHandToTalnofenAndNOTtoDalvaza &= documentTypeReferenceVersion.NullSafeTrimToLower() == documentTypeGAReferenceVersion.NullSafeTrimToLower();
                                }
                            }
                            else
                            {
                                // document Never Exported to Talnofen
                                alreadyExportedByHandToTalnofenAndNOTtoDalvaza = false;
                            }
                            if (alreadyExportedByHandToTalnofenAndNOTtoDalvaza)
                            {
                                // don't export;
                                continue;
                            }
                        }
                        // The clerk file number is trimmed, zero-padded to 13 and cut to its last
                        // 13 characters. Its first 7 must be the county number plus the four-digit
                        // file year; otherwise they are replaced and only the last 6 digits are
                        // kept. With county "012" and year 2023, "2023000123" pads to
                        // "0002023000123", which starts "0002023", so the ID becomes
                        // "0122023000123".
                        instrumentID = document.ClerkFileNumber.NullSafeTrim().PadLeft(13, '0').Right(13);
                        int yearForIndexNumber = document.FileDateOrCreateDate.Year;
                        if (instrumentID.Left(7) != paddedCountyNumber + yearForIndexNumber.ToString())
                        {
                            instrumentID = paddedCountyNumber + yearForIndexNumber.ToString() + instrumentID.Right(6);
                        }
                        // Historic authority exports record every document's clerk file number as
                        // the last exported one, with no contiguity check. The other exports
                        // record numbers only through the check below.
                        if (exportFile.IsHistoricTalnofenAuthorityExport)
                        {
                            exportFile.LastExportCFN = document.ClerkFileNumber;
                        }
                        else
                        {
                            // The check starts at the first document whose CFNValue is above the
                            // file's CFNValue. Documents before that point are written without
                            // recording a number.
                            if (!doLargeCFNSkipCheckCheck)
                            {
                                if (document.CFNValue > exportFile.CFNValue)
                                {
                                    doLargeCFNSkipCheckCheck = true;
                                }
                            }
                            if (doLargeCFNSkipCheckCheck)
                            {
                                // With the file's CFNValue at 100, a document at 101 is contiguous
                                // and is recorded as the last exported number. A document at 105
                                // is a gap. If its last six digits have the value 1, MoreCFNSExist
                                // decides what happens; any other gap ends the file's loop here
                                // unless Setting.GAExportSkipContiguousCFNCheck is set. A stop
                                // breaks before the document is written.
                                if (exportFile.CFNValue + 1L != document.CFNValue)
                                {
                                    /// Large skips in CFN's - need to check database to see if CFN exists
                                    if (document.CFNLast6DigitsValue == 1L)
                                    {
                                        /// Indicates a clerk file transition (had a problem), so check if this CFN exists in the Datbase
                                        /// Ignore any year count to be better safe, in case of year crossovers
                                        if (this._exportRepository.MoreCFNSExist(exportFile))
                                        {
                                            /// CFN exists so hold this one up until we are good to go
                                            if (!Setting.GAExportSkipContiguousCFNCheck)
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            /// CFN doesn't exist so record it as last exported and move on
                                            exportFile.LastExportCFN = document.ClerkFileNumber;
                                        }
                                    }
                                    else
                                    {
                                        /// Not a jump in CFN's
                                        if (!Setting.GAExportSkipContiguousCFNCheck)
                                        {
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    exportFile.LastExportCFN = document.ClerkFileNumber;
                                }
                            }
                        }
                        // The field checks below apply only to documents other than Security 5.
                        // Every failure follows one pattern: DecreaseLastCFN, a message naming the
                        // instrument and book type, then break, which ends this file's document
                        // loop. The failing document isn't written, but the file is still saved
                        // with the documents written before it.
                        if (document.Security != 5)
                        {
                            // A clerk file number that isn't 10 characters long must equal the
                            // built instrument ID without its leading zeros. For example,
                            // "0122023000123" trims to "122023000123", so a 12-character number of
                            // that value passes.
                            if (instrumentID.TrimStart('0') != document.ClerkFileNumber && document.ClerkFileNumber.Length != 10 && instrumentID.Substring(3) != document.ClerkFileNumber)
                            {
                                exportFile.DecreaseLastCFN();
                                filter.RaiseShowMessage("Incorrect File Date on Instrument # " + document.ClerkFileNumber + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the File Date.", "Export Data Issue");
                                break;
                            }
                            // The remaining checks run only for normal or historic authority
                            // exports. They keep values within the widths the records use: book 5
                            // characters (9 when BookType starts with "P"), page 4 and legal text
                            // 255.
                            if (exportFile.IsNormalOrHistoricTalnofenAuthorityExport)
                            {
                                if (!document.BookType.NullSafeTrim().StartsWith("P") && document.BookNumber.NullSafeTrim().Length > 5)
                                {
                                    exportFile.DecreaseLastCFN();
                                    filter.RaiseShowMessage("BookNumber length cannot be more than 5 on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the BookNumber.", "Export Data Issue");
                                    break;
                                }
                                if (document.BookType.NullSafeTrim().StartsWith("P") && document.BookNumber.NullSafeTrim().Length > 9)
                                {
                                    exportFile.DecreaseLastCFN();
                                    filter.RaiseShowMessage("BookNumber length cannot be more than 9 on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the BookNumber.", "Export Data Issue");
                                    break;
                                }
                                if (document.PageNumber.NullSafeTrim().Length > 4)
                                {
                                    exportFile.DecreaseLastCFN();
                                    filter.RaiseShowMessage("PageNumber length cannot be more than 4 on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the PageNumber.", "Export Data Issue");
                                    break;
                                }
                                if (paddedCountyNumber + document.FileDateOrCreateDate.Year.ToString() != instrumentID.Left(7))
                                {
                                    exportFile.DecreaseLastCFN();
                                    filter.RaiseShowMessage("Incorrect File Date on Instrument # " + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the File Date.", "Export Data Issue");
                                    break;
                                }
                                // Each comma-separated PT61 number must be 13 characters long,
                                // start with a county code from 001 to 159, and carry a year from
                                // 2004 to currentYear in characters 4 to 7. "0012020123456" gives
                                // code 001 and year 2020, so it passes. Text that doesn't parse
                                // reads as 0 and fails the range. The first bad number stops the
                                // inner loop, and pt61Failed then ends the file's loop.
                                if (!document.TransferTaxNumber.IsEmpty() && transferFormIDs.Contains(document.DocumentTypeId))
                                {
                                    /// IsAPageThreeFormTemplate
                                    bool pt61Failed = false;
                                    foreach (string transferTaxNumber in document.TransferTaxNumber.NullSafeTrim().Split(','))
                                    {
                                        if (transferTaxNumber.NullSafeTrim().Length != 13)
                                        {
                                            pt61Failed = true;
                                            exportFile.DecreaseLastCFN();
                                            filter.RaiseShowMessage("Invalid PT61# on Instrument # " + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the PT61# - must be 13 characters long.", "Export Data Issue");
                                            break;
                                        }
                                        else
                                        {
                                            int countyNumber = 0;
                                            int.TryParse(transferTaxNumber.NullSafeTrim().Left(3), out countyNumber);
                                            if (countyNumber < 1 || countyNumber > 159)
                                            {
                                                pt61Failed = true;
                                                exportFile.DecreaseLastCFN();
                                                filter.RaiseShowMessage("Invalid PT61# on Instrument # " + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the PT61# - county code must be between 001 and 159.", "Export Data Issue");
                                                break;
                                            }
                                            else
                                            {
                                                int yearPT61 = 0;
                                                int.TryParse(transferTaxNumber.NullSafeTrim().Substring(3, 4), out yearPT61);
                                                if (yearPT61 < 2004 || yearPT61 > currentYear)
                                                {
                                                    pt61Failed = true;
                                                    exportFile.DecreaseLastCFN();
                                                    filter.RaiseShowMessage("Invalid PT61# on Instrument # " + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the PT61# - year must be between 2004 and " + currentYear.ToString() + ".", "Export Data Issue");
                                                    break;
                                                }

                                            }
                                        }
                                    }
                                    if (pt61Failed)
                                    {
                                        break;
                                    }
                                }
                                if (document.DocLegalForSingleLegals.Length > 255)
                                {
                                    exportFile.DecreaseLastCFN();
                                    filter.RaiseShowMessage("Document Comments length cannot be more than 255 on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Comments.", "Export Data Issue");
                                    break;
                                }
                                if (document.MultiLegals.Any(docLegal => docLegal.IsBlankTalnofenLegal() && docLegal.TemplateId.GetValueOrDefault() == 0))
                                {
                                    /// Blank Template
                                    /// You can print a template to one line but you can't export a template to one line, since the system can't determine if it was a blank.
                                    /// So added a rule that blanks can have a template.
                                    exportFile.DecreaseLastCFN();
                                    filter.RaiseShowMessage("Blank Doc Legal Found on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and populate or remove the blank legal line.", "Export Data Issue");
                                    break;
                                }
                                // A legal with Unit, Block, Lot or Comment filled but no
                                // Subdivision ends the file's loop.
                                if (document.MultiLegals.Any(docLegal => docLegal.Subdivision.IsEmpty() && (!docLegal.Unit.IsEmpty() || !docLegal.Block.IsEmpty() || !docLegal.Lot.IsEmpty() || !docLegal.Comment.IsEmpty())))
                                {
                                    exportFile.DecreaseLastCFN();
                                    filter.RaiseShowMessage("Missing Doc Legal Subdivision on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Subdivision.", "Export Data Issue");
                                    break;
                                }
                                if (document.MultiLegals.Any())
                                {
                                    if (!document.MultiLegals.Any(docLegal => (docLegal.Block ?? "").All(CharExt.IsAllLettersOrDigitsOrAmpersign)))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal Block contains a character that is not a letter or a digit on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Block.", "Export Data Issue");
                                        break;
                                    }
                                }
                                if (document.MultiLegals.Any())
                                {
                                    if (!document.MultiLegals.Any(docLegal => (docLegal.District ?? "").All(char.IsDigit)))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal District contains a character that is not a digit on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the District.", "Export Data Issue");
                                        break;
                                    }
                                }
                                if (document.MultiLegals.Any())
                                {
                                    if (!document.MultiLegals.Any(docLegal => (docLegal.LandLot ?? "").All(char.IsDigit)))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal LandLot contains a character that is not a digit on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the LandLot.", "Export Data Issue");
                                        break;
                                    }
                                }
                                if (document.MultiLegals.Any())
                                {
                                    if (!document.MultiLegals.Any(docLegal => (docLegal.Lot ?? "").All(CharExt.IsAllLettersOrDigitsOrAmpersign)))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal Lot contains a character that is not a letter or a digit on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Lot.", "Export Data Issue");
                                        break;
                                    }
                                }
                                if (document.MultiLegals.Any())
                                {
                                    if (!document.MultiLegals.Any(docLegal => (docLegal.PropertySection ?? "").All(CharExt.IsAllLettersOrDigitsOrAmpersign)))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal PropertySection contains a character that is not a letter or a digit on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the PropertySection.", "Export Data Issue");
                                        break;
                                    }
                                }
                                if (document.MultiLegals.Any())
                                {
                                    if (!document.MultiLegals.Any(docLegal => (docLegal.Subdivision ?? "").Replace(" ", "").All(CharExt.IsAllLettersOrDigitsOrAmpersign)))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal Subdivision contains a character that is not a letter or a digit on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Subdivision.", "Export Data Issue");
                                        break;
                                    }
                                }
                                if (document.MultiLegals.Any())
                                {
                                    if (!document.MultiLegals.Any(docLegal => (docLegal.Comment ?? "").Replace(" ", "").All(CharExt.IsAllLettersOrDigitsOrAmpersign)))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal Comment contains a character that is not a letter or a digit on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Comment.", "Export Data Issue");
                                        break;
                                    }
                                }
                                if (document.MultiLegals.Any())
                                {
                                    if (!document.MultiLegals.Any(docLegal => (docLegal.Unit ?? "").All(CharExt.IsAllLettersOrDigitsOrAmpersign)))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal Unit contains a character that is not a letter or a digit on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Unit.", "Export Data Issue");
                                        break;
                                    }
                                }
                                // Setting.GAExportSkipNameAndLegalLengthValidation turns off this
                                // group of width checks on DocumentLegals and names. The limits
                                // match the widths used by the legal and name record builders:
                                // Block 3, District 2, LandLot 4, Lot 5, PropertySection 4,
                                // Subdivision 24, Comment 24, Unit 5, and 70 for names.
                                if (!Setting.GAExportSkipNameAndLegalLengthValidation)
                                {
                                    if (document.DocumentLegals.Any(docLegal => docLegal.Block.NullSafeTrim().Length > 3))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal Block length cannot be more than 3 on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Block.", "Export Data Issue");
                                        break;
                                    }
                                    if (document.DocumentLegals.Any(docLegal => docLegal.District.NullSafeTrim().Length > 2))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal District length cannot be more than 2 on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the District.", "Export Data Issue");
                                        break;
                                    }
                                    if (document.DocumentLegals.Any(docLegal => docLegal.LandLot.NullSafeTrim().Length > 4))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal LandLot length cannot be more than 4 on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the LandLot.", "Export Data Issue");
                                        break;
                                    }
                                    if (document.DocumentLegals.Any(docLegal => docLegal.Lot.NullSafeTrim().Length > 5))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal Lot length cannot be more than 5 on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Lot.", "Export Data Issue");
                                        break;
                                    }
                                    if (document.DocumentLegals.Any(docLegal => docLegal.PropertySection.NullSafeTrim().Length > 4))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal PropertySection length cannot be more than 4 on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the PropertySection.", "Export Data Issue");
                                        break;
                                    }
                                    if (document.DocumentLegals.Any(docLegal => docLegal.Subdivision.NullSafeTrim().Length > 24))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal Subdivision length cannot be more than 24 on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Subdivision.", "Export Data Issue");
                                        break;
                                    }
                                    if (document.DocumentLegals.Any(docLegal => docLegal.Comment.NullSafeTrim().Length > 24))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal Comment length cannot be more than 24 on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Comment.", "Export Data Issue");
                                        break;
                                    }
                                    if (document.DocumentLegals.Any(docLegal => docLegal.Unit.NullSafeTrim().Length > 5))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("Doc Legal Unit length cannot be more than 5 on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Unit.", "Export Data Issue");
                                        break;
                                    }
                                    if (document.DirectNamesNotDeleted.Split('\n').Any(name => name.NullSafeTrim().Length > 70) || document.ReverseNamesNotDeleted.Split('\n').Any(name => (name ?? "").Length > 70))            //added validation for names 
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("A Name is longer than 70 characters on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Name.", "Export Data Issue");
                                        break;
                                    }
                                }
                                // Name rules depend on the export type. DILS needs direct names.
                                // Dreds, Door and HistoricDoor need both direct and reverse names,
                                // plus a Rev number when ValidateDocLien returns true. These cases
                                // set documentLevelCheckFailed instead of breaking, because a
                                // break inside the switch would only leave the switch.
                                bool documentLevelCheckFailed = false;
                                switch (exportFile.ExportType)
                                {
                                    case TalnofenExportDocumentTypeEnum.DILSExport:
                                        if (document.DirectNamesNotDeleted.IsEmpty())
                                        {
                                            exportFile.DecreaseLastCFN();
                                            filter.RaiseShowMessage("Direct name missing on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Name.", "Export Data Issue");
                                            documentLevelCheckFailed = true;
                                        }
                                        break;
                                    case TalnofenExportDocumentTypeEnum.DredsExport:
                                    case TalnofenExportDocumentTypeEnum.DoorExport:
                                    case TalnofenExportDocumentTypeEnum.HistoricDoorExport:
                                        if (document.DirectNamesNotDeleted.IsEmpty() || document.ReverseNamesNotDeleted.IsEmpty())
                                        {
                                            exportFile.DecreaseLastCFN();
                                            filter.RaiseShowMessage("Direct or Reverse name missing on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Name.", "Export Data Issue");
                                            documentLevelCheckFailed = true;
                                        }
                                        else if (ValidateDocLien(document) && document.RevNumber.IsEmpty())
                                        {
                                            exportFile.DecreaseLastCFN();
                                            filter.RaiseShowMessage("Rev # missing on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Rev #.", "Export Data Issue");
                                            documentLevelCheckFailed = true;
                                        }
                                        break;
                                }
                                // These checks cover a comment width of 25 and a CFN width of 13.
                                // For references without a parsed CFN they also cover the book
                                // width of 5 (9 for book types starting with "p") and the page
                                // width of 4.
                                if (document.DocumentReferences.Any())
                                {
                                    if (document.DocumentReferences.Any(t => t.ParsedComment.NullSafeTrim().Length > 25))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("A Doclink Comment is longer than 25 characters on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the DocLink Comment.", "Export Data Issue");
                                    }
                                    if (document.DocumentReferences.Any(t => t.ParsedCFN.IsEmpty() && !t.ParsedBookType.NullSafeTrimToLower().StartsWith("p") && t.ParsedBookNumber.NullSafeTrim().Length > 5))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("A Doclink Book Number is longer than 5 characters on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Book Number.", "Export Data Issue");
                                    }
                                    if (document.DocumentReferences.Any(t => t.ParsedCFN.IsEmpty() && t.ParsedBookType.NullSafeTrimToLower().StartsWith("p") && t.ParsedBookNumber.NullSafeTrim().Length > 9))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("A Doclink Book Number is longer than 9 characters on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Book Number.", "Export Data Issue");
                                    }
                                    if (document.DocumentReferences.Any(t => t.ParsedCFN.IsEmpty() && t.ParsedPageNumber.NullSafeTrim().Length > 4))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("A Doclink Page Number is longer than 4 characters on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Page Number.", "Export Data Issue");
                                    }
                                    if (document.DocumentReferences.Any(t => t.ParsedCFN.NullSafeTrim().Length > 13))
                                    {
                                        exportFile.DecreaseLastCFN();
                                        filter.RaiseShowMessage("A Doclink Reference Number is longer than 13 characters on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and correct the Reference Number.", "Export Data Issue");
                                    }
                                }
                                // The flag is tested only after the reference checks, so a name
                                // failure is still followed by any reference messages before the
                                // loop ends.
                                if (documentLevelCheckFailed)
                                {
                                    break;
                                }
                            }
                            // When Setting.GAexportEnforecHistoricIndexerCheck is on, historic
                            // authority exports need at least three distinct users with indexing
                            // IDs. The users come from whoever created, modified, indexed or
                            // verified the document, its names not deleted after verify, its SUBID
                            // "1" legals and its references. Security 5 documents go through this
                            // check too. Each ID is added only once, so a user who both created
                            // and verified the document counts once.
                            if (exportFile.IsHistoricTalnofenAuthorityExport && Setting.GAexportEnforecHistoricIndexerCheck)
                            {
                                List<long> usersToCheck = new List<long>();
                                if (document.CreateByUserId > 0)
                                {
                                    usersToCheck.Add(document.CreateByUserId);
                                }
                                if (document.ModifyByUserId > 0 && !usersToCheck.Contains(document.ModifyByUserId.Value))
                                {
                                    usersToCheck.Add(document.ModifyByUserId.Value);
                                }
                                if (document.IndexByUserId > 0 && !usersToCheck.Contains(document.IndexByUserId.Value))
                                {
                                    usersToCheck.Add(document.IndexByUserId.Value);
                                }
                                if (document.VerifyByUserId > 0 && !usersToCheck.Contains(document.VerifyByUserId.Value))
                                {
                                    usersToCheck.Add(document.VerifyByUserId.Value);
                                }
                                if (document.Indexing1ByUserId > 0 && !usersToCheck.Contains(document.Indexing1ByUserId.Value))
                                {
                                    usersToCheck.Add(document.Indexing1ByUserId.Value);
                                }
                                if (document.Indexing2ByUserId > 0 && !usersToCheck.Contains(document.Indexing2ByUserId.Value))
                                {
                                    usersToCheck.Add(document.Indexing2ByUserId.Value);
                                }
                                if (document.Indexing3ByUserId > 0 && !usersToCheck.Contains(document.Indexing3ByUserId.Value))
                                {
                                    usersToCheck.Add(document.Indexing3ByUserId.Value);
                                }
                                foreach (DocumentName name in document.DocumentNames.Where(t => !t.DeletedAfterVerify))
                                {
                                    if (name.CreateByUserId > 0 && !usersToCheck.Contains(name.CreateByUserId))
                                    {
                                        usersToCheck.Add(name.CreateByUserId);
                                    }
                                    if (name.ModifyByUserId > 0 && !usersToCheck.Contains(name.ModifyByUserId.Value))
                                    {
                                        usersToCheck.Add(name.ModifyByUserId.Value);
                                    }
                                }
                                foreach (DocumentLegal legal in document.DocumentLegals.Where(t => t.SUBID == "1"))
                                {
                                    if (legal.CreateByUserId > 0 && !usersToCheck.Contains(legal.CreateByUserId))
                                    {
                                        usersToCheck.Add(legal.CreateByUserId);
                                    }
                                    if (legal.ModifyByUserId > 0 && !usersToCheck.Contains(legal.ModifyByUserId.Value))
                                    {
                                        usersToCheck.Add(legal.ModifyByUserId.Value);
                                    }
                                }
                                foreach (DocumentReference reference in document.DocumentReferences)
                                {
                                    if (reference.CreateByUserId > 0 && !usersToCheck.Contains(reference.CreateByUserId))
                                    {
                                        usersToCheck.Add(reference.CreateByUserId);
                                    }
                                    if (reference.ModifyByUserId > 0 && !usersToCheck.Contains(reference.ModifyByUserId.Value))
                                    {
                                        usersToCheck.Add(reference.ModifyByUserId.Value);
                                    }
                                }
                                int agencyIndexerCount = 0;
                                foreach (long userID in usersToCheck)
                                {
                                    // A user who isn't found in Users, or who lacks
                                    // IncludeIndexingIDsInExport or either ID, doesn't count. Two
                                    // qualifying users plus one without IDs give a count of 2, and
                                    // the file's loop ends here.
                                    User user = Users.FirstOrDefault(t => t.Id == userID);
                                    if (user != null)
                                    {
                                        if (user.IncludeIndexingIDsInExport == true && !user.IndexingAgencyId.IsEmpty() && !user.IndexingIndexerId.IsEmpty())
                                        {
                                            agencyIndexerCount++;
                                        }
                                    }
                                }
                                if (agencyIndexerCount < 3 && exportFile.IsHistoricTalnofenAuthorityExport)
                                {
                                    exportFile.DecreaseLastCFN();
                                    filter.RaiseShowMessage("Document must be indexed by at least three people with an IndexerID and AgencyID on instrument #" + instrumentID + " found in Book Type " + exportFile.ExportFormat + "\n\nPlease write down this instrument # and fix this issue.", "Export Data Issue");
                                    break;
                                }
                            }

                            // Only documents that passed every check reach this point. The counter
                            // drives the per-file cap, the decision to write the file and the
                            // summary.
                            totalDocumentsExported++;
                            // Each record is its fields quoted and joined with ",", so fields a
                            // and b become "a","b". A document's records come in this order: first
                            // record, optional S record, legals, names, references, TTAX records
                            // and indexer Z records. For DILS, the legals come after the names
                            // instead.
                            content.AppendLine("\"" + headerLine1(document).Aggregate((string one, string two) => one + "\",\"" + two) + "\"");
                            // Dreds documents for which ValidateDocLien returns true get an S
                            // record with the fixed values GADOR and C plus the Rev number, when
                            // one is set.
                            if (exportFile.ExportType == TalnofenExportDocumentTypeEnum.DredsExport && ValidateDocLien(document))
                            {
                                List<List<string>> headerD = new List<List<string>>();
                                if (!document.RevNumber.IsEmpty())
                                {
                                    headerD.Add(new List<string>() { instrumentID, "S", "GADOR", "C", document.RevNumber });
                                }
                                foreach (List<string> headerLine in headerD)
                                {
                                    content.AppendLine("\"" + string.Join("\",\"", headerLine) + "\"");
                                }
                            }
                            if (exportFile.ExportType != TalnofenExportDocumentTypeEnum.DILSExport)
                            {
                                // Only SUBID "1" legals that aren't blank are written, one P
                                // record each.
                                foreach (DocumentLegal legal in document.DocumentLegals.Where(x => x.SUBID == "1" && !x.IsBlankTalnofenLegal()))
                                {
                                    content.AppendLine("\"" + headerLine2(legal).Aggregate((string one, string two) => one + "\",\"" + two) + "\"");
                                }
                            }
                            // Name record codes depend on the export type. DILS writes direct and
                            // then reverse names, all as C. Dreds writes direct names as D and
                            // then reverse names as R. Every other type writes reverse names as E
                            // first, then direct names as O. Names are split on '\n', and empty
                            // entries are left out.
                            switch (exportFile.ExportType)
                            {
                                case TalnofenExportDocumentTypeEnum.DILSExport:
                                    foreach (string name in document.DirectNamesNotDeleted.Split('\n').Concat(document.ReverseNamesNotDeleted.Split('\n')))
                                    {
                                        if (!name.IsEmpty())
                                        {
                                            content.AppendLine("\"" + headerLineC(document, name, "C").Aggregate((string one, string two) => one + "\",\"" + two) + "\"");
                                        }
                                    }
                                    break;
                                case TalnofenExportDocumentTypeEnum.DredsExport:
                                    foreach (string name in document.DirectNamesNotDeleted.Split('\n'))
                                    {
                                        if (!name.IsEmpty())
                                        {
                                            content.AppendLine("\"" + headerLineC(document, name, "D").Aggregate((string one, string two) => one + "\",\"" + two) + "\"");
                                        }
                                    }
                                    foreach (string name in document.ReverseNamesNotDeleted.Split('\n'))
                                    {
                                        if (!name.IsEmpty())
                                        {
                                            content.AppendLine("\"" + headerLineC(document, name, "R").Aggregate((string one, string two) => one + "\",\"" + two) + "\"");
                                        }
                                    }
                                    break;
                                default:
                                    foreach (string name in document.ReverseNamesNotDeleted.Split('\n'))
                                    {
                                        if (!name.IsEmpty())
                                        {
                                            content.AppendLine("\"" + headerLineC(document, name, "E").Aggregate((string one, string two) => one + "\",\"" + two) + "\"");
                                        }
                                    }
                                    foreach (string name in document.DirectNamesNotDeleted.Split('\n'))
                                    {
                                        if (!name.IsEmpty())
                                        {
                                            content.AppendLine("\"" + headerLineC(document, name, "O").Aggregate((string one, string two) => one + "\",\"" + two) + "\"");
                                        }
                                    }
                                    break;
                            }
                            if (exportFile.ExportType == TalnofenExportDocumentTypeEnum.DILSExport)
                            {
                                foreach (DocumentLegal legal in document.DocumentLegals.Where(x => x.SUBID == "1" && !x.IsBlankTalnofenLegal()))
                                {
                                    content.AppendLine("\"" + headerLine2(legal).Aggregate((string one, string two) => one + "\",\"" + two) + "\"");
                                }
                            }
                            // Each reference is resolved to a linked document. Comment references
                            // go through GetParsedIndexDocLinkField and ValidateDocLink, and are
                            // linked only when the result has no ReceiptIdKeyPunch and a positive
                            // RefDocId. Other references load DocumentRefId, with null read as 0.
                            // The result is stored on reference.DocumentLink.
                            foreach (DocumentReference reference in document.DocumentReferences)
                            {
                                if (reference.IsComment)
                                {
                                    IndexDocLinkField field = reference.GetParsedIndexDocLinkField();
                                    field = this._orderService.ValidateDocLink(field);
                                    if ((field != null) && string.IsNullOrEmpty(field.ReceiptIdKeyPunch) && (field.RefDocId ?? 0) > 0)
                                    {
                                        reference.DocumentLink = this._orderService.GetDocumentById(field.RefDocId ?? 0);
                                    }
                                }
                                else
                                {
                                    reference.DocumentLink = this._orderService.GetDocumentById(reference.DocumentRefId ?? 0);
                                }
                                // A linked document gives an X record. Authority exports map book
                                // types D, P and L through exportFileBookTypeDescLookup, and write
                                // UCC as " UCC" plus the parsed CFN. Non-authority exports write
                                // the book type as it is. Any other case, such as an authority
                                // export linking to another book type, writes nothing.
                                if (reference.DocumentLink != null)
                                {
                                    List<string> headerDocLink = new List<string>();
                                    if (exportFile.IsNormalOrHistoricTalnofenAuthorityExport && (reference.DocumentLink.BookType.NullSafeTrim().ToUpper() == "D" || reference.DocumentLink.BookType.NullSafeTrim().ToUpper() == "P" || reference.DocumentLink.BookType.NullSafeTrim().ToUpper() == "L"))
                                    {
                                        headerDocLink.AddRange(new List<string>()
                                        {
                                            instrumentID,
                                            "X",
                                            exportFileBookTypeDescLookup[reference.DocumentLink.BookType.NullSafeTrim().ToUpper()],
                                            reference.DocumentLink.BookNumber.PadLeft(5, ' '),
                                            reference.DocumentLink.PageNumber.PadLeft(4, ' '),
                                            reference.ParsedComment.Left(25),
                                        });
                                    }
                                    else if (exportFile.IsNormalOrHistoricTalnofenAuthorityExport && reference.DocumentLink.BookType.NullSafeTrim().ToUpper() == "UCC")
                                    {
                                        // The parsed CFN loses its hyphens, slashes and spaces and
                                        // is zero-padded to 13, so "2023-000123" becomes
                                        // "0002023000123".
                                        headerDocLink.AddRange(new List<string>()
                                        {
                                            instrumentID,
                                            "X",
                                            " UCC",
                                            reference.ParsedCFN.Replace("-","").Replace("/","").Replace(" ","").PadLeft(13,'0'),
                                            "",
                                            reference.ParsedComment.Left(25),
                                        });
                                    }
                                    else if (exportFile.IsNONTalnofenAuthorityExport)
                                    {
                                        headerDocLink.AddRange(new List<string>()
                                        {
                                            instrumentID,
                                            "X",
                                            reference.DocumentLink.BookType.NullSafeTrim().ToUpper(),
                                            reference.DocumentLink.BookNumber.PadLeft(5, ' '),
                                            reference.DocumentLink.PageNumber.PadLeft(4, ' '),
                                            reference.ParsedComment.Left(25),
                                        });
                                    }
                                    if (headerDocLink.Count > 0)
                                    {
                                        content.AppendLine("\"" + headerDocLink.Aggregate((string one, string two) => one + "\",\"" + two) + "\"");
                                    }
                                }
                                else
                                {
                                    // Without a linked document, only comment references with
                                    // parsed book and page info are written. They use the same
                                    // three cases on the parsed values, and the lookup key is the
                                    // first letter of the parsed book type.
                                    if (reference.IsComment && reference.HasParsedBookPageInfo)
                                    {
                                        List<string> headerDocLink = new List<string>();
                                        if (exportFile.IsNormalOrHistoricTalnofenAuthorityExport && (reference.ParsedBookType.NullSafeTrim().ToUpper().Left(1) == "D" || reference.ParsedBookType.NullSafeTrim().ToUpper().Left(1) == "P" || reference.ParsedBookType.NullSafeTrim().ToUpper().Left(1) == "L"))
                                        {
                                            headerDocLink.AddRange(new List<string>()
                                            {
                                                instrumentID,
                                                "X",
                                                exportFileBookTypeDescLookup[reference.ParsedBookType.NullSafeTrim().ToUpper().Left(1)],
                                                reference.ParsedBookNumber.PadLeft(5, ' '),
                                                reference.ParsedPageNumber.PadLeft(4, ' '),
                                                reference.ParsedComment.Left(25),
                                            });
                                        }
                                        else if (exportFile.IsNormalOrHistoricTalnofenAuthorityExport && reference.ParsedBookType.NullSafeTrim().ToUpper() == "UCC")
                                        {
                                            headerDocLink.AddRange(new List<string>()
                                            {
                                                instrumentID,
                                                "X",
                                                " UCC",
                                                reference.ParsedCFN.Replace("-","").Replace("/","").Replace(" ","").PadLeft(13,'0'),
                                                "",
                                                reference.ParsedComment.Left(25),
                                            });
                                        }
                                        else if (exportFile.IsNONTalnofenAuthorityExport)
                                        {
                                            headerDocLink.AddRange(new List<string>()
                                            {
                                                instrumentID,
                                                "X",
                                                reference.ParsedBookType.NullSafeTrim().ToUpper(),
                                                reference.ParsedBookNumber.PadLeft(5, ' '),
                                                reference.ParsedPageNumber.PadLeft(4, ' '),
                                                reference.ParsedComment.Left(25),
                                            });
                                        }
                                        if (headerDocLink.Count > 0)
                                        {
                                            content.AppendLine("\"" + headerDocLink.Aggregate((string one, string two) => one + "\",\"" + two) + "\"");
                                        }
                                    }
                                }
                            }
                            // Each comma-separated PT61 number gets its own X record with TTAX.
                            // The number is cleaned of hyphens, slashes and spaces and zero-padded
                            // to 13. The list is cleared after each line, so one record's fields
                            // don't carry into the next.
                            if (!document.TransferTaxNumber.IsEmpty() && transferFormIDs.Contains(document.DocumentTypeId))
                            {
                                /// IsAPageThreeFormTemplate
                                List<string> headerPT61 = new List<string>();
                                foreach (string pt61 in document.TransferTaxNumber.NullSafeTrim().Split(','))
                                {
                                    headerPT61.AddRange(new List<string>()
                                        {
                                            instrumentID,
                                            "X",
                                            "TTAX",
                                            pt61.NullSafeTrim().Replace("-","").Replace("/","").Replace(" ","").PadLeft(13,'0'),
                                            "",
                                            ""
                                        });
                                    content.AppendLine("\"" + headerPT61.Aggregate((string one, string two) => one + "\",\"" + two) + "\"");
                                    headerPT61.Clear();
                                }
                            }
                            // The same set of users as in the historic indexer check is gathered
                            // again, in the same order. Each user with IncludeIndexingIDsInExport
                            // and both IDs gets a Z record. The agency ID is space-padded and cut
                            // to 4; the indexer ID is zero-padded and cut to 5, so "42" becomes
                            // "00042".
                            List<long> usersToExport = new List<long>();
                            if (document.CreateByUserId > 0)
                            {
                                usersToExport.Add(document.CreateByUserId);
                            }
                            if (document.ModifyByUserId > 0 && !usersToExport.Contains(document.ModifyByUserId.Value))
                            {
                                usersToExport.Add(document.ModifyByUserId.Value);
                            }
                            if (document.IndexByUserId > 0 && !usersToExport.Contains(document.IndexByUserId.Value))
                            {
                                usersToExport.Add(document.IndexByUserId.Value);
                            }
                            if (document.VerifyByUserId > 0 && !usersToExport.Contains(document.VerifyByUserId.Value))
                            {
                                usersToExport.Add(document.VerifyByUserId.Value);
                            }
                            if (document.Indexing1ByUserId > 0 && !usersToExport.Contains(document.Indexing1ByUserId.Value))
                            {
                                usersToExport.Add(document.Indexing1ByUserId.Value);
                            }
                            if (document.Indexing2ByUserId > 0 && !usersToExport.Contains(document.Indexing2ByUserId.Value))
                            {
                                usersToExport.Add(document.Indexing2ByUserId.Value);
                            }
                            if (document.Indexing3ByUserId > 0 && !usersToExport.Contains(document.Indexing3ByUserId.Value))
                            {
                                usersToExport.Add(document.Indexing3ByUserId.Value);
                            }
                            foreach (DocumentName name in document.DocumentNames.Where(t => !t.DeletedAfterVerify))
                            {
                                if (name.CreateByUserId > 0 && !usersToExport.Contains(name.CreateByUserId))
                                {
                                    usersToExport.Add(name.CreateByUserId);
                                }
                                if (name.ModifyByUserId > 0 && !usersToExport.Contains(name.ModifyByUserId.Value))
                                {
                                    usersToExport.Add(name.ModifyByUserId.Value);
                                }
                            }
                            foreach (DocumentLegal legal in document.DocumentLegals.Where(t => t.SUBID == "1"))
                            {
                                if (legal.CreateByUserId > 0 && !usersToExport.Contains(legal.CreateByUserId))
                                {
                                    usersToExport.Add(legal.CreateByUserId);
                                }
                                if (legal.ModifyByUserId > 0 && !usersToExport.Contains(legal.ModifyByUserId.Value))
                                {
                                    usersToExport.Add(legal.ModifyByUserId.Value);
                                }
                            }
                            foreach (DocumentReference reference in document.DocumentReferences)
                            {
                                if (reference.CreateByUserId > 0 && !usersToExport.Contains(reference.CreateByUserId))
                                {
                                    usersToExport.Add(reference.CreateByUserId);
                                }
                                if (reference.ModifyByUserId > 0 && !usersToExport.Contains(reference.ModifyByUserId.Value))
                                {
                                    usersToExport.Add(reference.ModifyByUserId.Value);
                                }
                            }
                            foreach (long userID in usersToExport)
                            {
                                List<string> headerIndex = new List<string>();
                                User user = Users.FirstOrDefault(t => t.Id == userID);
                                if (user != null)
                                {
                                    if (user.IncludeIndexingIDsInExport == true && !user.IndexingAgencyId.IsEmpty() && !user.IndexingIndexerId.IsEmpty())
                                    {
                                        headerIndex.AddRange(new List<string>()
                                        {
                                            instrumentID,
                                            "Z",
                                            user.IndexingAgencyId.NullSafeTrim().PadLeft(4,' ').Left(4),
                                            user.IndexingIndexerId.NullSafeTrim().PadLeft(5,'0').Left(5)
                                        });
                                    }
                                    if (headerIndex != null && headerIndex.Count > 0)
                                    {
                                        content.AppendLine("\"" + headerIndex.Aggregate((string one, string two) => one + "\",\"" + two) + "\"");
                                    }
                                }
                            }
                        }
                    }
                    // A file is written when it moves its acceptance date or when at least one
                    // document passed; otherwise it is cancelled below. A file whose loop ended on
                    // a failed check is still written and saved with the documents before the
                    // failure.
                    if (exportFile.MoveAcceptanceDate || totalDocumentsExported > 0)
                    {
                        DateTime goodThroughGenerateDate;
                        string goodThroughGenerateTime = "";
                        // The time part of the header is filled only when
                        // Setting.GSCCCAShowGoodThroughTime is set, and it comes from
                        // GoodThroughDate.
                        if (Setting.GSCCCAShowGoodThroughTime)
                        {
                            goodThroughGenerateTime = exportFile.GoodThroughDate.GetValueOrDefault().ToString("hh:mmtt");
                        }
                        // Historic authority exports date the header with HistoricFromDate. Move
                        // files and all other files use GoodThroughDate. A null date becomes
                        // MinValue.
                        if (exportFile.MoveAcceptanceDate)
                        {
                            goodThroughGenerateDate = exportFile.GoodThroughDate.GetValueOrDefault();
                        }
                        else if (exportFile.IsHistoricTalnofenAuthorityExport)
                        {
                            goodThroughGenerateDate = exportFile.HistoricFromDate.GetValueOrDefault();
                        }
                        else
                        {
                            goodThroughGenerateDate = exportFile.GoodThroughDate.GetValueOrDefault();
                        }

                        // [EOF] is appended before GetHeader is called, so GetHeader receives the
                        // full body, end marker included.
                        content.AppendLine("[EOF]");
                        List<string> headerLineParts = GetHeader(content, paddedCountyNumber, goodThroughGenerateDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), goodThroughGenerateTime, exportFile);
                        // The header goes in front of the body. Its first part is written unquoted
                        // and the rest are quoted and joined, so the parts H, a and b become
                        // H,"a","b". GetRange needs at least one part in the list.
                        content.Insert(0, (headerLineParts.First() + ",\"" + headerLineParts.GetRange(1, headerLineParts.Count() - 1).Aggregate((string one, string two) => one + "\",\"" + two)) + "\"" + Environment.NewLine);
                        // A trailing backslash is added so the file name can be appended directly
                        // to the directory.
                        string directoryToUse = filter.DirectoryLocation;
                        if (!directoryToUse.EndsWith(@"\"))
                        {
                            directoryToUse += @"\";
                        }
                        // Create the folder if it doesn't exist
                        if (!System.IO.Directory.Exists(directoryToUse))
                        {
                            System.IO.Directory.CreateDirectory(directoryToUse);
                        }
                        // Delete the file if it exists
                        if (System.IO.File.Exists(directoryToUse + exportFile.ExportFileName))
                        {
                            System.IO.File.Delete(directoryToUse + exportFile.ExportFileName);
                        }
                        // The whole builder is written and the writer is closed before any upload
                        // reads the file back from disk.
                        using (Strio.StreamWriter fileStream = new Strio.StreamWriter(directoryToUse + exportFile.ExportFileName, filter.AppendDataFile))
                        {
                            fileStream.Write(content);
                        }
                        // Set only when the user declines another FTP attempt.
                        bool cancelPendingExport = false;
                        // Only DILS, Dreds, Door and HistoricDoor files are uploaded; other types
                        // are saved without an upload. HistoricDoor uses the historic FTP settings
                        // and the rest use the normal ones. An empty URL skips the upload.
                        switch (exportFile.ExportType)
                        {
                            case TalnofenExportDocumentTypeEnum.DILSExport:
                            case TalnofenExportDocumentTypeEnum.DredsExport:
                            case TalnofenExportDocumentTypeEnum.DoorExport:
                            case TalnofenExportDocumentTypeEnum.HistoricDoorExport:
                                string ftpURL = "";
                                string ftpLogin = "";
                                string ftpPassword = "";
                                string ftpFolder = "";
                                if (exportFile.ExportType == TalnofenExportDocumentTypeEnum.HistoricDoorExport)
                                {
                                    ftpURL = Setting.GAFtpHistoricDataURL;
                                    ftpLogin = Setting.GAFtpHistoricDataLogin;
                                    ftpPassword = Setting.GAFtpHistoricDataPassword;
                                    ftpFolder = Setting.GAFtpHistoricDataFolder;
                                }
                                else
                                {
                                    ftpURL = Setting.GAFtpDataURL;
                                    ftpLogin = Setting.GAFtpDataLogin;
                                    ftpPassword = Setting.GAFtpDataPassword;
                                    ftpFolder = Setting.GAFtpDataFolder;
                                }
                                if (!ftpURL.IsEmpty())
                                {
                                    // The folder is made to start and end with "/", so "exports"
                                    // becomes "/exports/" and can be joined with the file name. An
                                    // empty folder uploads to the file name alone.
                                    string ftpFolderFormatted = ftpFolder;
                                    if (!ftpFolderFormatted.IsEmpty())
                                    {
                                        if (!ftpFolderFormatted.StartsWith("/"))
                                        {
                                            ftpFolderFormatted = "/" + ftpFolderFormatted;
                                        }
                                        if (!ftpFolderFormatted.EndsWith("/"))
                                        {
                                            ftpFolderFormatted += "/";
                                        }
                                    }
                                    int retryCount = 0;
                                    filter.RaiseMessage(iExportCurrent.ToString() + " of " + iExport.ToString() + ": FTP " + exportFile.ExportFormatDesc);
                                    // Loops until the upload succeeds or the user declines. Each
                                    // failure is logged. The first
                                    // TimeDelay.DefaultNumberofRetries failures wait through
                                    // TimeDelay.ProcessTimeDelay with a rising retry count. After
                                    // that the user is asked: yes resets the count and starts
                                    // over, no marks the file to be cancelled and leaves the loop.
                                    while (true)
                                    {
                                        try
                                        {
                                            // A new client is opened for each attempt. The server
                                            // folder is created when DirectoryExists reports it
                                            // missing, before the upload.
                                            using (FTPclient fileClient = new FTPclient(ftpURL, ftpLogin, ftpPassword))
                                            {
                                                if (!ftpFolderFormatted.IsEmpty())
                                                {
                                                    if (!fileClient.DirectoryExists(ftpFolderFormatted))
                                                    {
                                                        fileClient.FtpCreateDirectory(ftpFolderFormatted);
                                                    }
                                                }
                                                fileClient.Upload(directoryToUse + exportFile.ExportFileName, ftpFolderFormatted + exportFile.ExportFileName);
                                                // This break leaves the while loop after a
                                                // successful upload; the using block disposes of the
                                                // client on the way out.
                                                break;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            if (retryCount < TimeDelay.DefaultNumberofRetries)
                                            {
                                                TraceLogging.LogInfo("FTP GA Data File: " + exportFile.ExportFileName + "Retries= " + retryCount.ToString() + " Exception=" + ex.ToString());
                                                retryCount++;
                                                TimeDelay.ProcessTimeDelay(retryCount);
                                            }
                                            else
                                            {
                                                TraceLogging.LogInfo("FTP GA Data File: " + exportFile.ExportFileName + " Exception=" + ex.ToString());
                                                if (!filter.RaiseShowMessage("FTP failed for " + exportFile.ExportFormatDesc + "\nDo you want to try to FTP this file again?", "FTP Failed"))
                                                {
                                                    cancelPendingExport = true;
                                                    filter.RaiseShowMessage("Please run export again. Do not cancel pending exports for other formats.", "Export Again");
                                                    break;
                                                }
                                                else
                                                {
                                                    retryCount = 0;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                        // A declined upload cancels the file even though it was already written to
                        // disk; no Modify or Commit is made for it.
                        if (cancelPendingExport)
                        {
                            exportFile.CancelPendingExport();
                        }
                        else
                        {
                            // Every saved file in one run gets the same LastExportDate. Historic
                            // non-authority files also store the From and To dates they ran with.
                            // Each file is committed on its own, so files saved earlier in the run
                            // stay saved if a later file throws.
                            exportFile.LastExportDate = now;
                            if (exportFile.IsHistoricNONTalnofenAuthorityExport)
                            {
                                exportFile.HistoricFromDate = exportFile.FromDate;
                                exportFile.HistoricToDate = exportFile.ToDate;
                            }
                            this._exportFileRepository.Modify(exportFile);
                            this._exportFileRepository.UnitOfWork.Commit();
                            // Summary wording: move files report the moved date, a count of one
                            // uses the singular ("1 document for <desc>"), and other counts use
                            // the plural.
                            if (exportFile.MoveAcceptanceDate)
                            {
                                summary += "moved acceptance date for " + exportFile.ExportFormatDesc + "\n";
                            }
                            else if (totalDocumentsExported == 1)
                            {
                                summary += totalDocumentsExported.ToString() + " document for " + exportFile.ExportFormatDesc + "\n";
                            }
                            else
                            {
                                summary += totalDocumentsExported.ToString() + " documents for " + exportFile.ExportFormatDesc + "\n";
                            }
                        }
                    }
                    else
                    {
                        // Reached when the file had document IDs but none was written, for example
                        // because all were already exported or the first document failed a check.
                        exportFile.CancelPendingExport();
                    }
                }
            }
            // An empty summary means no file was saved. Otherwise the completion list is shown
            // only when ExportNormalOrHistoricTalnofenAuthorityItems is set on the filter; other
            // runs end without a final message.
            if (String.IsNullOrEmpty(summary))
            {
                filter.RaiseShowMessage("Completed Exported Check, NOTHING found to export.", "Export Complete - Nothing Found");
            }
            else
            {
                if (filter.ExportNormalOrHistoricTalnofenAuthorityItems)
                {
                    filter.RaiseShowMessage("The export process has completed.\nThe following were exported:\n" + summary, "Export Complete");
                }
            }
        }
    }
}
