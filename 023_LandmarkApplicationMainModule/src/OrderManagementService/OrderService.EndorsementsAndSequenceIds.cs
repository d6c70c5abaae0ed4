/*
 * Chooses endorsement templates for document pages and turns them into clerk stamps, and it also
 * caches sequence number records and writes them back. GetClerkStamp works out the document, its
 * type and its book, then picks one endorsement in one of three ways: from a one-time load id,
 * from GetEndorsement, or from an explicit floating code. It then fills in the endorsement text in
 * two passes before EndorsementStamp.GetStamp. GetEndorsement sends transfer-form images to
 * GetTransferPageEndorsement, matches fixed stamp types by code, and resolves page stamps through
 * document type ids, falling back to book ids. GetSequenceNumber finds the receipt and check
 * request sequence ids on first use and keeps records in _sequences, which FinalizeSequencNumbers
 * saves in a single commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using StringExtensions = Landmark.Domain.MainModule.Entities.StringExtensions;
using Document = Landmark.Domain.MainModule.Entities.Document;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        #region endorsement methods
        /// <summary>
        /// Picks the transfer-form endorsement from the image's position among the document's
        /// transfer form images; a missing ImageSequence counts as 0. Codes are compared trimmed
        /// and lowercased.
        /// </summary>
        Endorsement GetTransferPageEndorsement(Document doc, DocumentImage docimg)
        {
            Endorsement endorsement = null;

            // Any stamp type other than the three page kinds leaves endorsement null, so it falls
            // through to the generic code below.
            switch (Document.GetStampType(doc.TransferFormImages.Count(), docimg.ImageSequence.GetValueOrDefault()))
            {
                case EndorsementStampType.FirstPage:
                    endorsement = Endorsements.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == "transferform_firstpage");
                    break;
                case EndorsementStampType.MiddlePage:
                    endorsement = Endorsements.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == "transferform_otherpages");
                    break;
                case EndorsementStampType.LastPage:
                    endorsement = Endorsements.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == "transferform_lastpage");
                    break;
            }

            // Covers a position with no match and a page-specific code missing from Endorsements;
            // the generic "transferform" lookup can itself still return null.
            if (endorsement == null)
            {
                endorsement = Endorsements.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == "transferform");
            }
            return endorsement;
        }

        /// <summary>
        /// Passes an empty floating code, so the endorsement comes from the load id or
        /// GetEndorsement rather than from a code lookup.
        /// </summary>
        public EndorsementStamp GetClerkStamp(Order order,
            Document doc,
            DocumentImage docimg,
            EndorsementStampType type,
            Receipt receipt = null,
            ReceiptPayment payment = null,
            bool floating = false)
        {
            return GetClerkStamp(order, doc, docimg, type, receipt, payment, floating, "");
        }


        /// <summary>
        /// Returns null when no endorsement applies, or when a FLOATING endorsement is found but
        /// floating is false on the non-code path.
        /// </summary>
        public EndorsementStamp GetClerkStamp(Order order,
            Document doc,
            DocumentImage docimg,
            EndorsementStampType type,
            Receipt receipt,
            ReceiptPayment payment,
            bool floating,
            string floatingStampendorsementCode = "")
        {
            var stamp = "";

            Book book = null;
            DocumentType docType = null;

            bool copyLabelFound = false;

            // CopyLabel is read before the fallback below, so when doc is null and the order's
            // first document is used instead, copyLabel stays false.
            var copyLabel = false;
            if (doc != null)
            {
                copyLabel = doc.CopyLabel;
            }

            // With no document passed, the order's first document supplies the type, the book and
            // the stamp variables.
            if (doc == null && order != null && order.Documents.Count > 0)
            {
                doc = order.Documents[0];
            }

            if (doc != null && doc.DocumentTypeId > 0)
            {
                // First throws if the type id is not in DocumentTypes; the book lookup below
                // behaves the same way.
                docType = DocumentTypes.First(t => t.Id == doc.DocumentTypeId);
            }
            if (docType != null)
            {
                if (docType.BookId.HasValue)
                {
                    if (docType.BookId.Value > 0)
                    {
                        book = Books.First(t => t.Id == docType.BookId.Value);
                    }
                }
            }

            Endorsement endorsement = null;

            // An empty code (the default) selects by document; a non-empty code is looked up
            // case-insensitively and skips the FLOATING check.
            if (StringExtensions.IsEmpty(floatingStampendorsementCode) == true)
            {
                // A null doc makes this comparison false. The load id is used once and then reset
                // to 0, so the next call for the same document goes through GetEndorsement.
                if (doc?.LoadEndorsementId > 0)
                {
                    endorsement = Endorsements.FirstOrDefault(x => x.Id == doc.LoadEndorsementId);
                    doc.LoadEndorsementId = 0;
                }
                else
                {
                    endorsement = GetEndorsement(doc, docimg, type, payment, book, docType, ref copyLabelFound, copyLabel);
                }

                // FLOATING endorsements are only returned to callers that ask for floating stamps.
                if (endorsement == null || (floating == false && endorsement.PageSideToApplyAnnotation == "FLOATING"))
                {
                    return null;
                }
            }
            else
            {
                endorsement = Endorsements.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == floatingStampendorsementCode.NullSafeTrimToLower());
                if (endorsement == null)
                {
                    return null;
                }
            }


            stamp = endorsement.EndorsementText;

            var useStampOnFirstPage = false;
            // A code such as "TransferForm_LastPage" contains both "transfer" and "form", so with
            // the setting on it sets the flag.
            if (Setting.AllTransferPageEndorsementsShouldBePageOne && endorsement.Code.NullSafeTrimToLower().Contains("transfer") && endorsement.Code.NullSafeTrimToLower().Contains("form"))
            {
                useStampOnFirstPage = true;
            }

                // The first pass fills order and document variables using the order's receipt;
                // with no order, id 0 is passed. The second pass runs on its output with the
                // receipt and payment passed in.
                stamp = Stamps.ReplaceStampVariables(stamp, order, doc, docimg, GetReceiptForOrder(order == null ? 0 : order.Id, false), Setting.Prefs, Users, LookupRetriever, book, payment, UserImagePreferences, useStampOnFirstPage);
                stamp = Stamps.ReplaceStampVariables(stamp, receipt, payment, Users);

            TraceLogging.LogInfo("GetClerk Stamp - Before getstamp");
            // copyLabelFound tells GetStamp whether a copy label endorsement replaced the normal
            // label.
            return EndorsementStamp.GetStamp(endorsement, stamp, copyLabelFound);

        }


        /// <summary>
        /// Transfer-form images take precedence over the requested type. After them,
        /// CheckWatermark, ReceiptPageStamp and FooterStamp are matched by their enum name against
        /// the lowercased, trimmed code, so FooterStamp matches "footerstamp".
        /// </summary>
        private Endorsement GetEndorsement(Document doc, DocumentImage docimg, EndorsementStampType type, ReceiptPayment payment, Book book, DocumentType docType, ref bool copyLabelFound, bool copyLabel)
        {
            Endorsement endorsement = null;

            if (docimg != null)
            {
                if (docimg.IsTransferForm || docimg.IsOriginalTransferForm)
                {
                    endorsement = GetTransferPageEndorsement(doc, docimg);
                    return endorsement;
                }
            }

            if (type == EndorsementStampType.CheckWatermark)
            {
                endorsement =
                    Endorsements.Where(
                        x => x.Code.ToLower().Trim() == EndorsementStampType.CheckWatermark.ToString().ToLower())
                        .FirstOrDefault();
            }
            else if (type == EndorsementStampType.ReceiptPageStamp)
            {
                endorsement =
                    Endorsements.Where(
                        x => x.Code.ToLower().Trim() == EndorsementStampType.ReceiptPageStamp.ToString().ToLower())
                        .FirstOrDefault();
            }
            else if (type == EndorsementStampType.FooterStamp)
            {
                endorsement =
                    Endorsements.Where(
                        x => x.Code.ToLower().Trim() == EndorsementStampType.FooterStamp.ToString().ToLower())
                        .FirstOrDefault();
            }
            else
            {
                // Without a payment, docType must be non-null, since it is dereferenced. Each id
                // takes the document type's value first and the book's if that is null:
                // EndorsementId null with a book EndorsementId of 7 gives endId 7.
                if (payment == null)
                {
                    var endId = (docType.EndorsementId ?? book?.EndorsementId);
                    var endMidId = (docType.EndorsementMiddlePageId ?? book?.EndorsementMiddlePageId);
                    var endLastId = (docType.EndorsementLastPageId ?? book?.EndorsementLastPageId);
                    var endLabelId = (docType.EndorsementLabelId ?? book?.EndorsementLabelId);

                    // A copy label replaces the label id with the document type's copy label id if
                    // it is above 0, otherwise the book's, and reports the swap through
                    // copyLabelFound.
                    if (copyLabel)
                    {
                        // Added to handle multiple choices for the copy lbl endorsements.
                        if (docType.EndorsementCopyLabelId > 0)
                        {
                            endLabelId = docType.EndorsementCopyLabelId;
                            copyLabelFound = true;
                        }
                        else
                        {
                            if (book?.EndorsementCopyLabelId > 0)
                            {
                                endLabelId = book.EndorsementCopyLabelId;
                                copyLabelFound = true;
                            }
                        }
                    }

                    if (type == EndorsementStampType.FirstPage)
                    {
                        var coverPageId = (docType.EndorsementCoverPageId ?? book?.EndorsementCoverPageId);

                        // The cover page endorsement is used only when the document is flagged
                        // CoverPage and a positive id exists; otherwise the regular first-page id
                        // is used if it is positive.
                        if (coverPageId.HasValue && coverPageId.Value > 0 && doc.CoverPage)
                        {
                            endorsement = Endorsements.First(t => t.Id == coverPageId.Value);
                        }
                        else
                        {
                            if (endId.HasValue && endId.Value > 0)
                            {
                                endorsement = Endorsements.First(t => t.Id == endId.Value);
                            }
                        }

                    }
                    // If no positive middle-page id resolves, endorsement stays null and the
                    // caller returns no stamp.
                    if (type == EndorsementStampType.MiddlePage)
                    {
                        if (endMidId.HasValue && endMidId.Value > 0)
                        {
                            endorsement = Endorsements.First(t => t.Id == endMidId.Value);
                        }
                    }
                    if (type == EndorsementStampType.LastPage)
                    {
                        var trailingPageId = (docType.EndorsementTrailingPageId ?? book?.EndorsementTrailingPageId);
                        // This mirrors the first-page rule, with the trailing page id gated by
                        // CoverPageLastPage.
                        if (trailingPageId.HasValue && trailingPageId.Value > 0 && doc.CoverPageLastPage)
                        {
                            endorsement = Endorsements.First(t => t.Id == trailingPageId.Value);
                        }
                        else
                        {

                            if (endLastId.HasValue && endLastId.Value > 0)
                            {
                                endorsement = Endorsements.First(t => t.Id == endLastId.Value);
                            }
                        }
                    }

                    if (type == EndorsementStampType.Label)
                    {
                        if (endLabelId.HasValue && endLabelId.Value > 0)
                        {
                            endorsement = Endorsements.First(t => t.Id == endLabelId.Value);
                        }
                    }


                    // This is a fixed code rather than an id; First throws if no endorsement has
                    // it.
                    if (type == EndorsementStampType.TransferLabel)
                    {
                        endorsement = Endorsements.First(t => t.Code.NullSafeTrimToLower() == "transferformlabel");
                    }

                    // These four types are matched by their enum name, trimmed and lowercased,
                    // against the endorsement code.
                    if (type == EndorsementStampType.Appointment || 
                        type == EndorsementStampType.WarrantyDeed || 
                        type == EndorsementStampType.DeedOfTrust || 
                        type == EndorsementStampType.DeedOfRelease)
                    {
                        endorsement = Endorsements.Where(x => x.Code.ToLower().Trim() == Enum.GetName(typeof(EndorsementStampType), type).ToString().Trim().ToLower()).FirstOrDefault();
                    }
                }
                else
                {
                    // With a payment, only CollectedFeeOtherThanPayment yields an endorsement,
                    // taken from the payment type's EndorsementId; every other type returns null.
                    if (type == EndorsementStampType.CollectedFeeOtherThanPayment)
                    {
                        if (payment.PaymentTypeId != null && payment.PaymentTypeId > 0)
                        {
                            PaymentType pt = this.PaymentTypes.Where(x => x.Id == payment.PaymentTypeId).FirstOrDefault();

                            if (pt != null)
                            {
                                endorsement = Endorsements.First(t => t.Id == pt.EndorsementId.Value);
                            }
                        }
                    }
                }
            }

            return endorsement;
        }

        #endregion

        #region misc methods

        /// <summary>
        /// Follows the same document, then type, then book chain as GetClerkStamp. It returns null
        /// for an unknown document, a type id of 0, or a missing or 0 book id.
        /// </summary>
        public Book GetBookForDocumentID(long id)
        {
            var doc = GetDocumentById(id);
            if (doc != null && doc.DocumentTypeId > 0)
            {
                var docType = DocumentTypes.First(t => t.Id == doc.DocumentTypeId);
                if (docType != null)
                {
                    if (docType.BookId.HasValue)
                    {
                        if (docType.BookId.Value > 0)
                        {
                            var book = Books.First(t => t.Id == docType.BookId.Value);

                            return book;
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #region sequence numbers


        /// <summary>
        /// The offset is server time minus local time: server 10:00:05 against local 10:00:00 gives
        /// +5 seconds. A null server time gives a zero offset.
        /// </summary>
        private void InitLocalTimeSynch()
        {
            _serverSynchTime = _globalRepository.GetCurrentDateTime();
            _localSynchTime = DateTime.Now;
            _synchDiff = _serverSynchTime.HasValue ? _serverSynchTime.Value - _localSynchTime : TimeSpan.Zero;
        }

        /// <summary>
        /// Initializes only while no server time is held, so if the server returned null, every
        /// call queries it again.
        /// </summary>
        private DateTime GetSynchedLocalTime()
        {
            if (_serverSynchTime.HasValue == false)
                InitLocalTimeSynch();
            return DateTime.Now + _synchDiff;
        }


        /// <summary>
        /// An id above 0 means it was already found. Otherwise every sequence is scanned for the
        /// code "checkrequest", trimmed and case-insensitive.
        /// </summary>
        private void InitGetCheckRequestSeqID()
        {
            if (_CRSEQID > 0)
                return;

            var sequences = _globalSequencNumberRepository.GetAll().ToList();
            foreach (var sequence in sequences)
            {
                if (sequence.Code.NullSafeTrim().ToLower() == "checkrequest")
                {
                    // The id is stored before the log line because GetSequenceNumber calls back
                    // into this method, and the early return above stops that call from scanning
                    // again.
                    _CRSEQID = sequence.Id;
                    TraceLogging.LogInfo("Read Check Request Sequence Number = " + GetSequenceNumber(_CRSEQID)?.SequenceNumber1.GetValueOrDefault().ToString());
                    return;
                }
            }
        }

        /// <summary>
        /// Same scheme as the check request lookup, for the code "receipt"; if no such code exists,
        /// each call scans all sequences again.
        /// </summary>
        private void InitGetReceiptSeqID()
        {
            if (_recSEQID > 0)
                return;

            var sequences = _globalSequencNumberRepository.GetAll().ToList();
            foreach (var sequence in sequences)
            {
                if (sequence.Code.NullSafeTrim().ToLower() == "receipt")
                {
                    _recSEQID = sequence.Id;
                    TraceLogging.LogInfo("Read Receipt Sequence Number = " + GetSequenceNumber(_recSEQID)?.SequenceNumber1.GetValueOrDefault().ToString());
                    return;
                }
            }
        }

        /// <summary>
        /// Cached records are returned directly. A miss loads the record inside the repository
        /// transaction and caches it only if the returned id matches. A record that is not found is
        /// not cached, so the next call queries again.
        /// </summary>
        private SequenceNumber GetSequenceNumber(long id)
        {
            InitGetReceiptSeqID();
            InitGetCheckRequestSeqID();

            if (_sequences.ContainsKey(id) == true)
            {
                return _sequences[id];
            }
            else
            {
                // In theory the sequence number should always be found here, because seed data inserts all categories during install time.
                // But just for safe keeping we will check the database and retrieve it from there.
                var seq = _globalSequencNumberRepository.ByIdWithTransaction(id);
                if(seq != null && seq.Id == id)
                {
                    _sequences.Add(id, seq);
                    return seq;
                }
            }
            return null;
        }


        /// <summary>
        /// Always false.
        /// </summary>
        public bool AssignSequenceNumbersFromMemory  { get { return false; } }

        #endregion

        #region FinalizeSequenceNumbers

        // Modify the sequence numbers in the tables

        private void FinalizeSequencNumbers()
        {
            // Marks every cached record as modified and saves them all with one
            // CommitAndRefreshChanges. The cache is not cleared afterwards, so a later call writes
            // the same records again.
            if (_sequences == null || _sequences.Count == 0)
                return;

            TraceLogging.LogInfo("FinalizeSequencNumbers - Start");

            var seqs = _sequences.Values.ToList();
            foreach (var seq in seqs)
            {
                _globalSequencNumberRepository.Modify(seq);
            }

            TraceLogging.LogInfo("FinalizeSequencNumbers - Commit");
            _globalSequencNumberRepository.UnitOfWork.CommitAndRefreshChanges();
            TraceLogging.LogInfo("FinalizeSequencNumbers - End");
        }

        #endregion

    }
}
