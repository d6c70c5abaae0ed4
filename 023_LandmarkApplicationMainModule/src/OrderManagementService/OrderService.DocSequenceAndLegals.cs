/*
 * Assigns clerk file, book and page numbers, a record date and related audit stamps to a document,
 * and covers recent orders, user preferences, legal lookups and parcel jurisdictions.
 * AssignDocSequenceNumber finds the book through the document type in DocumentTypesDictionary and
 * BooksDictionary, loads the needed sequences with ByIdWithTransaction, takes values from them,
 * and writes each one back with Modify once its values are used. The recent-orders list is a
 * comma-separated "recentcases" preference, read and written through GetPreference and
 * SavePreference; SavePreference commits at once. ValidateLegalLookup checks required fields and
 * allowed values, then runs GetLegalLookups searches to reject duplicates.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Serializer = Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer;

namespace Landmark.Application.MainModule.OrderManagementService
{
    using FENRIZA.Domain.Core;

    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        #region private methods

        /// <summary>
        /// Fills in numbering and workflow stamps on one document of an order. docPos offsets the
        /// record date by that many milliseconds, and lastRecordDate is the record date given to
        /// the previous document, so dates stay strictly increasing. When preAssignCFNs is true, no
        /// record date or record user is set and the status becomes "P" instead of "R".
        /// </summary>
        private void AssignDocSequenceNumber(Document doc, Order order, string location, bool preAssignCFNs, int docPos, DateTime? lastRecordDate)
        {
            TraceLogging.LogInfo("AssignSequenceNumbers", null, doc, null);

            // A document with pre-assigned numbers skips both "already numbered" exits, so it
            // still goes through the steps below.
            if (!doc.HasPreAssignedCFNOrBookPage())
            {
                if (doc.HasCFNOrBookPage())
                {
                    TraceLogging.LogInfo("AssignSequenceNumbers - Doc Already Has Sequence Numbers", null, doc, null);
                    return;
                }
            }

            if (doc.IsChildDoc)
            {
                TraceLogging.LogInfo("AssignSequenceNumbers - Doc Is Child Doc - Sequence Numbers Not Assigned", null, doc, null);
                return;
            }

            // The in-memory check above can miss numbers that were already saved, so the receipts
            // repository is also asked by document Id.
            if (!doc.HasPreAssignedCFNOrBookPage())
            {
                if (_receiptsForOrderRepository.DocHasCFNOrBookPage(doc.Id))
                {
                    TraceLogging.LogInfo("AssignSequenceNumbers - Doc Already Has Sequence Numbers", null, doc, null);
                    return;
                }
            }

            Book book = null;
            DocumentType docType = null;
            // The book comes only through the document type; a type id of zero or less, or one
            // missing from either dictionary, leaves book null.
            if (doc.DocumentTypeId > 0 && DocumentTypesDictionary.ContainsKey(doc.DocumentTypeId))
            { 
                docType = DocumentTypesDictionary[doc.DocumentTypeId];
            }

            if (docType != null && docType.BookId != null)
            {
                if (docType.BookId.Value > 0)
                {
                    if (BooksDictionary.ContainsKey(docType.BookId.Value))
                    {
                        book = BooksDictionary[docType.BookId.Value];
                    }
                }
            }

            // Without a book nothing is assigned: no record date, no status and no sequence
            // values.
            if (book == null)
                return;

            SequenceNumber cFNUniqueSeq = null;
            SequenceNumber bookSeq = null;
            SequenceNumber pageSeq = null;

            // Sequences are loaded only for a document with no numbers that is not copying them
            // from another document. A document-type CFN sequence wins over the book's. The
            // document type's book and page sequences are used only as a pair when both ids are
            // positive; otherwise the book's two ids are used, each on its own.
            if (!doc.HasCFNOrBookPage() && doc.CopyCfnDocumentId <= 0)
            {
                if (docType.CFNSequenceId > 0)
                {
                    cFNUniqueSeq = _globalSequencNumberRepository.ByIdWithTransaction((long)docType.CFNSequenceId);
                }
                else if (book.CFNSequenceId != null)
                {
                    cFNUniqueSeq = _globalSequencNumberRepository.ByIdWithTransaction((long)book.CFNSequenceId);
                }

                if (docType.BookNumberSequenceId > 0 && docType.PageNumberSequenceId > 0)
                {
                    bookSeq = _globalSequencNumberRepository.ByIdWithTransaction((long)docType.BookNumberSequenceId);
                    pageSeq = _globalSequencNumberRepository.ByIdWithTransaction((long)docType.PageNumberSequenceId);
                }
                else
                {
                    if (book.BookNumberSequenceId != null)
                    {
                        bookSeq = _globalSequencNumberRepository.ByIdWithTransaction((long)book.BookNumberSequenceId);
                    }
                    if (book.PageSequenceId != null)
                    {
                        pageSeq = _globalSequencNumberRepository.ByIdWithTransaction((long)book.PageSequenceId);
                    }
                }
            }

            // The record date rule is a system-wide setting. Any rule other than the two handled
            // here uses the repository's current time.
            if (!preAssignCFNs)
            {
                switch (Setting.RaceToRecordDateRule)
                {
                    case RaceToRecordDateEnum.FilingDocDateMilliSeconds:
                        if (doc.FilingDate.GetValueOrDefault() != DateTime.MinValue)
                        {
                            // Example: filing date 10:00:00.000 with docPos 2 gives 10:00:00.002.
                            // If lastRecordDate was 10:00:00.005, that date is not later, so
                            // 10:00:00.006 is used instead, one millisecond past the previous
                            // document.
                            var recordDate = GetGoodSQLMilliSecondDate(doc.FilingDate.GetValueOrDefault().AddMilliseconds(docPos));
                            if (recordDate <= lastRecordDate.GetValueOrDefault())
                            {
                                recordDate = GetGoodSQLMilliSecondDate(lastRecordDate.GetValueOrDefault().AddMilliseconds(1));
                            }
                            doc.RecordDate = recordDate;
                        }
                        else
                        {
                            doc.RecordDate = _globalRepository.GetCurrentDateTime();
                        }
                        break;
                    case RaceToRecordDateEnum.Document:
                        // A missing or MinValue DateField20 falls back to the repository's current
                        // time.
                        if (doc.DateField20.GetValueOrDefault() != DateTime.MinValue)
                        {
                            doc.RecordDate = doc.DateField20;
                        }
                        else
                        {
                            doc.RecordDate = _globalRepository.GetCurrentDateTime();
                        }
                        break; ;
                    default:
                        doc.RecordDate = _globalRepository.GetCurrentDateTime();
                        break;
                }

                    doc.RecordByUserId = _connection.UserID;
            }

            // Missing scan and prep stamps take the record date and record user. In the pre-assign
            // path these come from whatever the document already held.
            if (doc.ScanDate == null)
            {
                doc.ScanDate = doc.RecordDate;
                doc.ScanByUserId = doc.RecordByUserId;
            }

            if (doc.PrepByDate == null)
            {
                doc.PrepByDate = doc.RecordDate;
                doc.PrepByUserId = doc.RecordByUserId;
            }

            if (doc.ImageQCDate == null)
            {
                // All returns true for a document with no normal images, so such a document also
                // gets an image QC stamp.
                if (doc.NormalImages.All(x => x.PageQC.GetValueOrDefault()))
                {
                    doc.ImageQCDate = doc.RecordDate;
                    doc.ImageQCByUserId = doc.RecordByUserId;
                }
            }

            // When this condition holds, the document is marked returned at its record date by the
            // record user.
            if (order.Process.Process != ProcessQueue.QCFullService &&
                Setting.QCFullServiceType == QCFullServiceType.Opt1 ||
                (order.Process.Process == ProcessQueue.ProcessingAndQC || order.Process.Process == ProcessQueue.PreprocessingAndQC))
            {
                doc.ReturnDate = doc.RecordDate;
                doc.ReturnByUserId = doc.RecordByUserId;
            }

            // VerifyFirstRecord documents are marked indexed and verified at recording time. The
            // "V" status set here is replaced later in this method by "R" or "P".
            if (doc.DocSecurity == DocumentSecurity.VerifyFirstRecord)
            {
                if (doc.IndexByUserId == null || doc.IndexByUserId == 0)
                {
                    doc.IndexByUserId = doc.RecordByUserId;
                }

                if (doc.IndexDate == null || doc.IndexDate == DateTime.MinValue)
                {
                    doc.IndexDate = doc.RecordDate;
                }

                doc.IndexStatus = (int)DocumentIndexedStatus.NoChangesMade;
                doc.VerifyByUserId = doc.RecordByUserId;
                doc.VerifyDate = doc.RecordDate;
                doc.Status = "V";

                // Names and references keep any verifier and date they already have. Only a zero
                // or missing user and a missing or MinValue date are filled in from the document.
                foreach (DocumentName name in doc.DocumentNames)
                {
                    if (name.VerifiedByUserId.GetValueOrDefault(0) == 0)
                        name.VerifiedByUserId = doc.VerifyByUserId;

                    if (name.VerifiedDate.GetValueOrDefault(DateTime.MinValue) == DateTime.MinValue)
                        name.VerifiedDate = doc.VerifyDate;
                }

                foreach (DocumentReference reference in doc.DocumentReferences)
                {
                    if (reference.VerifiedByUserId.GetValueOrDefault(0) == 0)
                        reference.VerifiedByUserId = doc.VerifyByUserId;

                    if (reference.VerifiedDate.GetValueOrDefault(DateTime.MinValue) == DateTime.MinValue)
                        reference.VerifiedDate = doc.VerifyDate;
                }
            }

            // A transfer tax number is taken only when the document type has a transfer form
            // sequence and the document has transfer form images. That sequence is saved right
            // away, apart from the other sequences.
            if (!doc.HasTransferFormNumber() && docType != null)
            {
                if (docType.TransferFormSequenceId > 0 && doc.TransferFormImages.Count > 0)
                {
                    SequenceNumber transferTaxSeq = _globalSequencNumberRepository.ByIdWithTransaction((long)docType.TransferFormSequenceId);
                    doc.TransferTaxNumber = transferTaxSeq.GetAndAdvanceSequenceNumber().ToString();
                    doc.TransferTaxNumberSet = true;
                    _globalSequencNumberRepository.Modify(transferTaxSeq);
                }
            }

            if (!doc.HasCFNOrBookPage())
            {
                // The CFN, book and page are copied from the document in the same order whose Id
                // is CopyCfnDocumentId. If that document is absent or has no numbers, nothing is
                // copied and no error is raised.
                if (doc.CopyCfnDocumentId > 0)
                {
                    Document copiedDoc = order.Documents.FirstOrDefault(x => x.Id == doc.CopyCfnDocumentId);
                    if (copiedDoc != null && copiedDoc.HasCFNOrBookPage())
                    {
                        doc.ClerkFileNumber = copiedDoc.ClerkFileNumber;
                        doc.BookNumber = copiedDoc.BookNumber;
                        doc.PageNumber = copiedDoc.PageNumber;
                        TraceLogging.LogInfo("AssignSequenceNumbers(CopyCfnDocumentId): CFN=" + doc.ClerkFileNumber, null, doc, null);
                    }
                }
                else
                {
                    if (cFNUniqueSeq != null)
                    {
                        string overridevalue = "";
                        // DocCFNOverrideField names a document property. When that property holds
                        // a value, it becomes the CFN and the CFN sequence does not advance.
                        if (!Setting.DocCFNOverrideField.IsEmpty())
                        {
                            overridevalue = doc.GetPropByName(Setting.DocCFNOverrideField);
                        }
                        if (overridevalue.IsEmpty())
                        {
                            doc.ClerkFileNumber = cFNUniqueSeq.GetAndAdvanceSequenceNumber().ToString();
                        }
                        else
                        {
                            doc.ClerkFileNumber = overridevalue;
                        }
                        TraceLogging.LogInfo("AssignSequenceNumbers: CFN=" + doc.ClerkFileNumber, null, doc, null);
                    }
                    else
                    {
                        // This throws only when there is no CFN sequence and the book/page pair is
                        // also incomplete; a document may be recorded with book and page alone.
                        if (bookSeq == null || pageSeq == null)
                        {
                            throw new Exception("CFN, Book, and Page sequence numbers are not setup for this document type, cannot record");
                        }
                    }
                }
            }

            doc.BookType = book.Code;

            if (!preAssignCFNs)
            {
                doc.Status = "R";
            }
            else
            {
                doc.Status = "P";
            }

            // maxPagesInCurBook stays 0 when the book has no MaxPageCount, and pageSeqPrefix and
            // pageSeqFormat stay empty unless the page stays in the current book.
            long maxPagesInCurBook = 0;
            string pageSeqPrefix = "";
            string pageSeqFormat = "";

            if (bookSeq != null && pageSeq != null)
            {
                if (book.MaxPageCount != null)
                {
                    maxPagesInCurBook = (long)book.MaxPageCount;
                }

                // The page count is the number of normal images, falling back to the stored
                // PageCount. It becomes 1 when the page sequence gives one number to the whole
                // document.
                int pageSeqCount = doc.DocumentImagesCount(DocumentImageType.Normal);
                if (pageSeqCount == 0)
                {
                    pageSeqCount = doc.PageCount.GetValueOrDefault();
                }
                if (pageSeq.UseOneSeqForAllPagesOnDoc)
                {
                    pageSeqCount = 1;
                }

                // pageSeqValue is the last page this document would use. Example: current page 498
                // and 5 pages give 502. With MaxPageCount 500 and no overage allowance, 502 > 500,
                // so the document starts a new book at page "1" and the page sequence is set to 6
                // for the next document.
                long pageSeqValue = pageSeq.GetCurrentSequenceNumber() + pageSeqCount - 1;
                int bookAllowedOveragePageCount = book.AllowedOveragePageCount.GetValueOrDefault();
                if (pageSeqValue > maxPagesInCurBook + bookAllowedOveragePageCount)
                {
                    doc.BookNumber = bookSeq.GetAndAdvanceBookSequenceNumber();
                    doc.PageNumber = "1";
                    pageSeq.SetSequenceNumber(pageSeqCount + 1);
                }
                else
                {
                    // The document stays in the current book. The page number is the trimmed
                    // prefix plus the value returned while pageSeqCount values are taken from the
                    // page sequence.
                    doc.BookNumber = bookSeq.GetCurrentBookSequenceNumber();
                    doc.PageNumber = pageSeq.CleanPrefix.NullSafeTrim() + pageSeq.GetAndAdvanceSequenceNumber(pageSeqCount);
                    pageSeqPrefix = pageSeq.CleanPrefix.NullSafeTrim();
                    // Each "n" in the sequence format becomes "0" to make the digit pattern used
                    // for image numbering.
                    pageSeqFormat = pageSeq.Format.NullSafeTrim().Replace("n", "0");
                }

                TraceLogging.LogInfo("AssignSequenceNumbers: Book=" + doc.BookNumber, null, doc, null);
                TraceLogging.LogInfo("AssignSequenceNumbers: Page=" + doc.PageNumber, null, doc, null);
            }

            // Sequences are written back only after their values are taken, so the advanced
            // counters are stored. The book and page sequences are saved only as a pair.
            if (cFNUniqueSeq != null)
            {
                _globalSequencNumberRepository.Modify(cFNUniqueSeq);
            }

            if (bookSeq != null && pageSeq != null)
            {
                _globalSequencNumberRepository.Modify(bookSeq);
                _globalSequencNumberRepository.Modify(pageSeq);
            }

            // Image numbering gets an empty prefix and format when the document started a new book
            // or has no book/page sequences.
            doc.UpdateAllDocImageSequenceNumbers(pageSeqPrefix, pageSeqFormat, pageSeq?.UseOneSeqForAllPagesOnDoc ?? false);

            doc.BroadCastBookPageChange();
        } 
        #endregion

        /// <summary>
        /// Returns recent orders for the current user. An empty "recentcases" preference is filled
        /// once from the older store, e.g. orders 5 and 9 become "5,9", saved, and then read back
        /// before the lookup.
        /// </summary>
        public List<RecentOrder> GetRecentOrders()
        {
            string data = GetPreference("recentcases");
            if (data.IsEmpty())
            {
                List<RecentOrder> convert = _recentOrderRepository.GetRecentOrdersOLD();
                string ids = "";
                foreach (RecentOrder ro in convert)
                {
                    if (!ids.IsEmpty())
                    {
                        ids += ",";
                    }
                    ids += ro.OrderId.ToString();
                }
                SavePreference("recentcases", ids, "Case");
                data = GetPreference("recentcases");
            }

            return _recentOrderRepository.GetRecentOrders(data);
        }

        /// <summary>
        /// Moves the opened order to the front of the recent list and drops any earlier entries for
        /// it.
        /// </summary>
        public void CaseOpened(long Id)
        {
            string data = GetPreference("recentcases");
            List<string> list = data.Split(',').ToList();
            for (int i = list.Count - 1; i >= 0; i--)
            {
                string item = list[i];
                if (item == Id.ToString())
                {
                    list.Remove(item);
                }
            }
            // Example: "3,7,9" with Id 7 becomes "7,3,9". The list is cut to 25 entries. An empty
            // preference splits to one empty item, so "7," is produced and TrimEnd turns it into
            // "7".
            list.Insert(0, Id.ToString());
            
            data = String.Join(",", list.ToArray().Take(25)).TrimEnd(',');
            SavePreference("recentcases", data, "Case");

        }

        /// <summary>
        /// Saves with an empty category.
        /// </summary>
        public void SavePreference(string key, string value)
        {
            SavePreference(key, value, "");
        }

        /// <summary>
        /// Keys match after trimming and lowercasing, so " Theme" and "theme" are one preference.
        /// Only the first match is updated; a new preference is added when none matches. Changes
        /// are committed at once, so every call writes to the store.
        /// </summary>
        public void SavePreference(string key, string value, string category)
        {
            User currentUser = GetUserByID((int)_connection.UserID);

            if (currentUser == null)
            {
                throw new Exception("Invalid User");
            }

            bool isUpdate = false;
            foreach (UserPreference item in currentUser.UserPreferences)
            {
                if ((key ?? "").Trim().ToLower() == (item.SettingKey ?? "").Trim().ToLower())
                {
                    item.SettingValue = value; ;
                    item.Category = category;
                    isUpdate = true;
                    break;
                }
            }

            if (!isUpdate)
            {
                UserPreference up = new UserPreference();
                up.UserId = currentUser.Id;
                up.SettingKey = key;
                up.SettingValue = value;
                up.Category = category;
                currentUser.UserPreferences.Add(up);
            }

            _userRepository.Modify(currentUser);

            _userRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// Throws for an unknown current user, like SavePreference. The lookup itself is left to
        /// UserPreference.Retriever over the user's preferences.
        /// </summary>
        public string GetPreference(string key)
        {
            User currentUser = GetUserByID((int)_connection.UserID);
            if (currentUser == null)
            {
                throw new Exception("Invalid User");
            }

            UserPreference.Retriever retriever = new UserPreference.Retriever(currentUser.UserPreferences.ToList());

            return retriever.GetPreference(key);
        }

        #region Legals

        /// <summary>
        /// True when at least one document legal refers to this lookup id.
        /// </summary>
        public bool DoesLegalLookupIdHaveLegalsAssociated(long documentLegalLookupId)
        {
            return _documentLegalRepository.ByFilter(x => x.DocumentLegalLookupID == documentLegalLookupId).FirstOrDefault() != null;
        }

        public List<DocumentLegalLookup> GetLegalLookups(DocumentLegalSearchFilter filter)
        {
            // Abstract-mode searches are logged only when user search tracking is on. A failed
            // serialization of the filter is ignored, and the log entry is still added and
            // committed before the search runs.
            if (Setting.TrackUserSearches && filter.AbstractMode)
            {                
                LogInfo log = LogInfo.CreateNew("", "");
                log.LogCategory = "ABSTRACTSEARCH";
                log.LogType = filter.SearchType.ToString();
                try
                {
                    log.LogStack = Serializer.SerializeResponse(filter, filter.GetType(), false);
                }
                catch { }

                _logInfoRepository.Add(log);
                _logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
            return _orderRepository.GetLegalLookups(filter);
        }
        /// <summary>
        /// Expands a comma list with ascending ranges into single values. Example: "1-3,7" gives
        /// "1","2","3","7". A range is kept only when it splits into two positive numbers with
        /// start below end, so "5-5", "3-1", "a-b" and "-4" add nothing. Only range values are
        /// checked against the list for repeats; plain items are added as written, without
        /// trimming.
        /// </summary>
        private List<string> GetItemsFromString(string stringItems)
        {
            var items = new List<string>();
            var itemsFromString = stringItems.Split(new char[] { ',' },StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in itemsFromString)
            {
                if (!item.Contains("-"))
                {                   
                    items.Add(item);
                }
                else
                {
                    var range = item.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (range.Length == 2)
                    {
                        int start;
                        Int32.TryParse(range[0], out start);
                        int end;
                        Int32.TryParse(range[1], out end);
                        if(start > 0 && end > 0 && start < end)
                        {
                            for(int i = start; i <= end; i++)
                            {
                                if (!items.Contains(i.ToString()))
                                    items.Add(i.ToString());
                            }
                        }                        
                    }                    
                }
            }
            return items;
        }
        /// <summary>
        /// Runs only while the lookup is still valid. Each field whose value is not allowed adds
        /// its own message, joined with ", ". Leading zeros are stripped first, so "007" matches an
        /// allowed "7", while "0" becomes empty and matches no item.
        /// </summary>
        private void ValidateLegalsForAllowedValues(DocumentLegalLookup legal)
        {
            if (legal.IsValid)
            {
                // An empty or blank setting means any value is allowed for that field.
                if (!String.IsNullOrWhiteSpace(Setting.AllowableLegalLookupSections))
                {
                    if (!GetItemsFromString(Setting.AllowableLegalLookupSections).Contains(legal.Section.TrimStart(new char[] { '0' })))
                    {
                        var validationError = $"Invalid Section Entered. Valid values: ({Setting.AllowableLegalLookupSections})";
                        legal.ValidationError += !legal.ValidationError.IsEmpty() ? $", {validationError}" : validationError;
                        legal.IsValid = false;
                    }
                }

                if (!String.IsNullOrWhiteSpace(Setting.AllowableLegalLookupTownships))
                {
                    if (!GetItemsFromString(Setting.AllowableLegalLookupTownships).Contains(legal.Township.TrimStart(new char[] { '0'})))
                    {
                        var validationError = $"Invalid Township Entered. Valid values: ({Setting.AllowableLegalLookupTownships})";
                        legal.ValidationError += !legal.ValidationError.IsEmpty() ? $", {validationError}" : validationError;
                        legal.IsValid = false;
                    }
                }

                if (!String.IsNullOrWhiteSpace(Setting.AllowableLegalLookupRanges))
                {
                    if (!GetItemsFromString(Setting.AllowableLegalLookupRanges).Contains(legal.Range.TrimStart(new char[] { '0' })))
                    {
                        var validationError = $"Invalid Range Entered. Valid values: ({Setting.AllowableLegalLookupRanges})";
                        legal.ValidationError += !legal.ValidationError.IsEmpty() ? $", {validationError}" : validationError;
                        legal.IsValid = false;
                    }
                }
            }
        }
        /// <summary>
        /// Resets the result, then applies the checks in order; each failure appends to
        /// ValidationError and clears IsValid. The duplicate searches run only when the field and
        /// allowed-value checks passed.
        /// </summary>
        public DocumentLegalLookup ValidateLegalLookup(DocumentLegalLookup legal)
        {
            legal.ValidationError = "";
            legal.IsValid = true;

            // All ten fields must hold non-blank text, or the lookup is marked invalid.
            if (String.IsNullOrWhiteSpace(legal.PlatBook) ||
                String.IsNullOrWhiteSpace(legal.PlatPage) ||
                String.IsNullOrWhiteSpace(legal.PlatPageTo) ||
                String.IsNullOrWhiteSpace(legal.LevyCode) ||
                String.IsNullOrWhiteSpace(legal.Section) ||
                String.IsNullOrWhiteSpace(legal.Township) ||
                String.IsNullOrWhiteSpace(legal.Range) ||
                String.IsNullOrWhiteSpace(legal.Subdivision) ||
                String.IsNullOrWhiteSpace(legal.TextField5) ||
                String.IsNullOrWhiteSpace(legal.TextField1))
            {
                legal.IsValid = false;

                if (!legal.ValidationError.IsEmpty())
                    legal.ValidationError += ", ";

                legal.ValidationError += "All Fields are Required";
            }

            ValidateLegalsForAllowedValues(legal);

            //do not allow duplicate Plat Book Page
            if (legal.IsValid)
            {
                // Records with the lookup's own Id are ignored, so an existing lookup does not
                // count as a duplicate of itself.
                DocumentLegalSearchFilter filter = new DocumentLegalSearchFilter();
                filter.SearchType = DocumentLegalSearchType.PlatBookPageRange;
                filter.PlatBook = legal.PlatBook;
                filter.PlatPage = legal.PlatPage;

                var results = GetLegalLookups(filter);
                if (results != null && results.Any(t => t.Id != legal.Id))
                {
                    legal.IsValid = false;

                    if (!legal.ValidationError.IsEmpty())
                        legal.ValidationError += ", ";

                    legal.ValidationError += "Duplicate Plat Book and Page";
                }

                // The same filter object is reused for the subdivision search, so PlatBook and
                // PlatPage are still set on it.
                filter.SearchType = DocumentLegalSearchType.Subdivision;
                filter.Subdivision = legal.Subdivision;

                results = GetLegalLookups(filter);
                if (results != null && results.Any(t => t.Id != legal.Id))
                {
                    legal.IsValid = false;

                    if (!legal.ValidationError.IsEmpty())
                        legal.ValidationError += ", ";

                    legal.ValidationError += "Duplicate Subdivision";
                }
            }

            return legal;
        }
        
        /// <summary>
        /// With ValidateOnly set, this only validates and nothing is saved. Otherwise the lookup is
        /// saved without validation: added when transient, modified when not, and then committed.
        /// </summary>
        public DocumentLegalLookup SaveLegalLookup(DocumentLegalLookup legal)
        {
            if (legal?.ValidateOnly == true)
            {
                return ValidateLegalLookup(legal);
            }


            if (legal.IsTransient())
            {
                _documentLegalLookupRepository.Add(legal);
            }
            else
            {
                _documentLegalLookupRepository.Modify(legal);
            }
            _documentLegalLookupRepository.UnitOfWork.CommitAndRefreshChanges();

            return legal;
        }

        #endregion

        #region Parcel

        /// <summary>
        /// Passes the parcel id through to the order repository.
        /// </summary>
        public List<ParcelTaxDistrict> GetParcelTaxDistricts(string parcelId)
        {
            return _orderRepository.GetParcelTaxDistricts(parcelId);
        }

        /// <summary>
        /// With no document on the filter, every repository result is returned. With a document,
        /// one jurisdiction is chosen by effective date: the latest that starts on or before the
        /// document's date, then the latest already in effect today, and otherwise the one with the
        /// latest effective date.
        /// </summary>
        public List<ParcelJurisdiction> GetParcelJurisdictions(ParcelJurisdictionFilter filter)
        {
            var results = _orderRepository.GetParcelJurisdictions(filter);

            if (filter.Document != null)
            {
                DateTime filingDate;
                // The date comes from the document property named in settings. If parsing fails it
                // stays DateTime.MinValue, and the first pass then only matches results whose
                // effective date is missing or MinValue.
                DateTime.TryParse(filter.Document.GetPropByName(Setting.ParcelJurisdictionDate), out filingDate);
                foreach (var result in results.OrderByDescending(t => t.EffectiveDate.GetValueOrDefault()))
                {
                    if (filingDate.Date >= result.EffectiveDate.GetValueOrDefault().Date)
                    {
                        return new List<ParcelJurisdiction>() { result };
                    }
                }

                foreach (var result in results.OrderByDescending(t => t.EffectiveDate.GetValueOrDefault()))
                {
                    if (DateTime.Now >= result.EffectiveDate.GetValueOrDefault().Date)
                    {
                        return new List<ParcelJurisdiction>() { result };
                    }
                }

                //Give em back what we got, just no date ranges match
                foreach (var result in results.OrderByDescending(t => t.EffectiveDate.GetValueOrDefault()))
                {
                    return new List<ParcelJurisdiction>() { result };
                }
            }

            return results;
        }

        #endregion
    }
}
