/*
 * Resolves keyed-in document links by receipt number, clerk file number (CFN) or book and page,
 * and builds the display fields for each match. It also supplies autocomplete suggestions for
 * those keys, passes web-user and agent order queries through to the repositories, and builds
 * escrow deposit orders. ValidateDocLink and ValidateDocLinks choose one lookup path from
 * whichever key is filled, in the order receipt, CFN, then book. Document matches go through
 * GetDocLinkField, which formats the text from the configured order setting and appends a type
 * description from GetDocTypeText; that method can in turn call ValidateDocLink for comment links.
 * For escrow deposits, CheckWebUserAgent must run first, and the static FeeCalculation lists are
 * loaded before the fee is checked.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        /// <summary>
        /// Returns one matching link or null. The receipt key wins even when CFN or book keys are
        /// also filled, and a non-numeric receipt key returns null without trying the other keys.
        /// Exceptions inside each path are caught and returned as null, so callers see "not found"
        /// and "lookup failed" the same way.
        /// </summary>
        public IndexDocLinkField ValidateDocLink(IndexDocLinkField docLink)
        {
            if (!string.IsNullOrWhiteSpace(docLink.ReceiptIdKeyPunch))
            {
                long rcptId = 0;
                // For example "00123" parses to 123 and is matched against ReceiptNumber, while
                // "12A" fails to parse and reaches the return null below.
                if (long.TryParse(docLink.ReceiptIdKeyPunch, out rcptId))
                {
                    try
                    {
                        // Only the first receipt with this number is used; ValidateDocLinks checks
                        // every receipt that shares the number.
                        var rct = _receiptRepository.GetFilteredElements(x=>x.ReceiptNumber == rcptId).FirstOrDefault();
                        // A receipt with Id 0 is treated the same as no receipt.
                        if (rct == null || rct.Id == 0)
                        {
                            return null;
                        }
                        else
                        {
                            // The receipt must have a receipt-order row with both OrderId and
                            // ReceiptId set; a receipt with no order link returns null.
                            var rctOrder = _receiptOrderRepository.GetFilteredElements(x => x.OrderId.HasValue && x.ReceiptId == rct.Id && x.ReceiptId.HasValue).FirstOrDefault();
                            if (rctOrder == null || rctOrder.Id == 0)
                            {
                                return null;
                            }
                            else
                            {
                                // ReceiptId equals rct.Id here, so the result carries the
                                // receipt's row Id rather than the typed receipt number. RefDocId
                                // holds the receipt-order row Id, not a document Id, and the CFN
                                // and book keys are blanked.
                                return new IndexDocLinkField()
                                {
                                    GroupNumber = docLink.GroupNumber,
                                    ReceiptIdKeyPunch = rctOrder.ReceiptId.Value.ToString(),
                                    CFNKeyPunch = "",
                                    DisplayText = "",
                                    OrderId = rctOrder.OrderId.GetValueOrDefault(),
                                    BookTypeKeyPunch = "",
                                    BookKeyPunch = "",
                                    PageKeyPunch = "",
                                    RefDocId = rctOrder.Id
                                };
                            }
                        }
                    }
                    catch
                    {
                        return null;
                    }
                }
                return null;
            }
            else if (docLink.CFNKeyPunch != null && docLink.CFNKeyPunch.Length > 0)
            {
                try
                {
                    // This path matches ClerkFileNumber exactly and ignores book type, whereas the
                    // CFN path in ValidateDocLinks also filters on book type when one is typed.
                    var doc = _documentRepository.GetFilteredElements(x => 
                    x.ClerkFileNumber == docLink.CFNKeyPunch
                    ).FirstOrDefault();

                    if (doc == null || doc.Id == 0)
                    {
                        return null;
                    }
                    else
                    {
                        // Passing true tells GetDocLinkField the link was keyed by CFN, which sets
                        // the display order under UseCFNandBookPageSeparate and decides which keys
                        // are cleared under None.
                        return GetDocLinkField(docLink, doc, true);
                    }                    
                }
                catch
                {
                    return null;
                }            
            }
            else if (docLink.BookKeyPunch != null && docLink.BookKeyPunch.Length > 0)
            {
                try
                {
                    // Book type narrows the match only when it is typed. Book and page must both
                    // match exactly, so a page prefix finds nothing here.
                    var doc = _documentRepository.GetFilteredElements(x => (docLink.BookTypeKeyPunch.Length > 0 ? x.BookType == docLink.BookTypeKeyPunch : true)
                    && x.BookNumber == docLink.BookKeyPunch
                    && x.PageNumber == docLink.PageKeyPunch)
                        .FirstOrDefault();

                    if (doc == null || doc.Id == 0)
                    {
                        return null;
                    }
                    else
                    {
                        return GetDocLinkField(docLink, doc, false);
                    }
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// Uses the same key precedence as ValidateDocLink but returns every match. It returns null
        /// when the top-level query finds nothing. The receipt path can still return an empty list
        /// when receipts exist but none of them has an order link.
        /// </summary>
        public List<IndexDocLinkField> ValidateDocLinks(IndexDocLinkField docLink)
        {
            List<IndexDocLinkField> docs = new List<IndexDocLinkField>();
            if (!string.IsNullOrWhiteSpace(docLink.ReceiptIdKeyPunch))
            {
                long rcptId = 0;
                if (long.TryParse(docLink.ReceiptIdKeyPunch, out rcptId))
                {
                    try
                    {
                        // Several receipts can share a receipt number, and each one is checked
                        // separately below.
                        var recpts = _receiptRepository.GetFilteredElements(x => x.ReceiptNumber == rcptId);
                        if (recpts == null || !recpts.Any())
                        {
                            return null;
                        }
                        else
                        {
                            foreach (var rct in recpts)
                            {
                                // Only the first order link per receipt is taken, so a receipt
                                // linked to several orders adds one entry.
                                var rctOrder = _receiptOrderRepository.GetFilteredElements(x => x.OrderId.HasValue && x.ReceiptId == rct.Id && x.ReceiptId.HasValue).FirstOrDefault();
                                if (rctOrder != null && rctOrder.Id != 0)
                                {
                                    var docLinkField = new IndexDocLinkField()
                                    {
                                        GroupNumber = docLink.GroupNumber,
                                        ReceiptIdKeyPunch = rctOrder.ReceiptId.Value.ToString(),
                                        CFNKeyPunch = "",
                                        DisplayText = "",
                                        OrderId = rctOrder.OrderId.GetValueOrDefault(0),
                                        BookTypeKeyPunch = "",
                                        BookKeyPunch = "",
                                        PageKeyPunch = "",
                                        RefDocId = rctOrder.Id
                                    };
                                    docs.Add(docLinkField);
                                }
                            }
                            return docs;
                        }
                    }
                    catch
                    {
                        return null;
                    }
                }
                return null;
            }
            else if (docLink.CFNKeyPunch != null && docLink.CFNKeyPunch.Length > 0)
            {
                try
                {
                    // Unlike the single-link version, this CFN query also narrows by book type
                    // when one is typed.
                    var doc = _documentRepository.GetFilteredElements(x =>
                    x.ClerkFileNumber == docLink.CFNKeyPunch
                    && (docLink.BookTypeKeyPunch.Length > 0 ? x.BookType == docLink.BookTypeKeyPunch : true)
                    );

                    if (doc == null || !doc.Any())
                    {
                        return null;
                    }
                    else
                    {
                        // Each matching document becomes its own entry, in the order the
                        // repository returns them.
                        foreach (var d in doc)
                        {
                            docs.Add(GetDocLinkField(docLink, d, true));
                        }
                        return docs;
                    }
                }
                catch
                {
                    return null;
                }
            }
            else if (docLink.BookKeyPunch != null && docLink.BookKeyPunch.Length > 0)
            {
                try
                {
                    var doc = _documentRepository.GetFilteredElements(x => (docLink.BookTypeKeyPunch.Length > 0 ? x.BookType == docLink.BookTypeKeyPunch : true)
                    && x.BookNumber == docLink.BookKeyPunch
                    && x.PageNumber == docLink.PageKeyPunch);

                    if (doc == null || !doc.Any())
                    {
                        return null;
                    }
                    else
                    {
                        foreach (var d in doc)
                        {
                            docs.Add(GetDocLinkField(docLink, d, false));
                        }
                        return docs;
                    }
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a fresh link field from document d and copies only the group number from the
        /// keyed link. The cfnKeyPunch flag records whether the link was typed as a CFN; it matters
        /// only for the separate and None display orders.
        /// </summary>
        private IndexDocLinkField GetDocLinkField(IndexDocLinkField docLink, Document d, bool cfnKeyPunch)
        {
            var displayText = "";
            string cfn = d.ClerkFileNumber, bookType = d.BookType, book = d.BookNumber, page = d.PageNumber;
            // With CFN "C" and BookPage "B": CFNBookPage gives "C B", BookPageCFN gives "B C",
            // UseCFNandBookPageSeparate puts the keyed value first, and None shows only the keyed
            // value. A setting value not handled here leaves the text empty.
            switch (DisplayBothCFNandBookAndPageOnNewDocLinks)
            {
                case DocLinkCFNBookPageOrder.CFNBookPage:
                    displayText = d.ClerkFileNumber + " " + d.BookPage;
                    break;
                case DocLinkCFNBookPageOrder.BookPageCFN:
                    displayText = d.BookPage + " " + d.ClerkFileNumber;
                    break;
                case DocLinkCFNBookPageOrder.UseCFNandBookPageSeparate:
                    if (cfnKeyPunch)
                    {
                        displayText = d.ClerkFileNumber + " " + d.BookPage;
                    }
                    else
                    {
                        displayText = d.BookPage + " " + d.ClerkFileNumber;
                    }
                    break;
                // Under None the unkeyed identifiers are cleared, so a CFN-keyed link keeps no
                // book, book type or page, and a book-keyed link keeps no CFN.
                case DocLinkCFNBookPageOrder.None:
                    if (cfnKeyPunch)
                    {
                        displayText = d.ClerkFileNumber;
                        bookType = "";
                        book = "";
                        page = "";
                    }
                    else
                    {
                        displayText = d.BookPage;
                        cfn = "";
                    }
                    break;
            }
            // OrderId and ReceiptIdKeyPunch are left at their defaults, which keeps document links
            // apart from receipt links built in the validators.
            IndexDocLinkField box = new IndexDocLinkField()
            {
                GroupNumber = docLink.GroupNumber,
                CFNKeyPunch = cfn,
                DisplayText = displayText,
                BookTypeKeyPunch = bookType,
                BookKeyPunch = book,
                PageKeyPunch = page,
                RefDocId = d.Id,
            };
            // RefDocId is already d.Id, so GetDocTypeText goes straight to the document lookup
            // unless d.Id is 0.
            box.DocumentTypeReferenced = GetDocTypeText(box);
            // The final text is DisplayTextLessDocType, two spaces, then the type description. For
            // example, a type described as "Deed" yields "…  Deed"; an unknown type leaves
            // trailing spaces.
            box.DisplayText = box.DisplayTextLessDocType + "  " + box.DocumentTypeReferenced;
            return box;
        }

        /// <summary>
        /// Read on every call, so a change to the setting applies to the next link built.
        /// </summary>
        DocLinkCFNBookPageOrder DisplayBothCFNandBookAndPageOnNewDocLinks
        {
            get
            {
                return Setting.DocLinkCFNBookPageOrder;
            }
        }
        
        /// <summary>
        /// Returns the document type description for a link, or an empty string when the link, its
        /// document, the type id or the type record is missing.
        /// </summary>
        string GetDocTypeText(IndexDocLinkField docRef)
        {
            if (docRef == null) return "";
            long refDocId;
            // A link without RefDocId can still resolve if it is a comment: the comment is parsed
            // and revalidated to find a document Id.
            if ((refDocId = docRef.RefDocId ?? 0) == 0)
            {
                if (docRef.IsComment)
                {
                    var newDocRef = docRef.GetParsedIndexDocLinkField();
                    
                    // This calls ValidateDocLink, which calls GetDocLinkField and then this method
                    // again. Those new fields already carry RefDocId = d.Id, so the nesting stops
                    // after one level.
                    newDocRef = ValidateDocLink(newDocRef);
                    // Receipt results are skipped because their RefDocId is a receipt-order row
                    // Id, not a document Id.
                    if (newDocRef != null && string.IsNullOrEmpty(newDocRef.ReceiptIdKeyPunch) && newDocRef.RefDocId != null && newDocRef.RefDocId > 0) refDocId = newDocRef.RefDocId ?? 0;
                }

                if (refDocId == 0) return "";
            }
            var result = "";
            // The type is read through the global document repository, not the _documentRepository
            // used by the lookups above.
            var doc = _globalDocumentRepository.ById(refDocId);

            if (doc == null || doc.DocumentTypeId == 0) return "";

            var docType = GetDocumentTypeByID(doc.DocumentTypeId);

            if (docType != null && docType.Id > 0)
            {
                result = docType.Description;
            }

            return result;
        }
        /// <summary>
        /// Builds autocomplete suggestions and returns null for input shorter than two characters.
        /// Input with a slash after its first character is read as an optional book type, a book
        /// number and a page prefix. For example "OR 123/4" gives type "OR", book "123" and page
        /// prefix "4", and suggests entries such as "OR 123/45".
        /// </summary>
        public IEnumerable<string> GetDocLinkReference(string startsWith)
        {
            if (startsWith.Length < 2) return null;
            if (startsWith.IndexOf('/') > 0)
            {
                var bookType = "";
                var bookNo = startsWith.Split('/')[0].Trim();
                // A trailing space means the type is not finished, so the whole text is taken as
                // the book number. Only the first two space-separated parts are used.
                if (bookNo.Contains(' ') & !bookNo.EndsWith(" "))
                {
                    bookType = bookNo.Split(' ')[0].Trim();
                    bookNo = bookNo.Split(' ')[1].Trim();
                }
                var pageNo = (startsWith.Split('/')[1] ?? "").Trim();
                // Documents with an empty page number match any page prefix. Results are formatted
                // as "type book/page" and duplicates are removed.
                return _documentRepository
                    .GetFilteredElements(x => (bookType.Length > 0 ? x.BookType == bookType : true) && x.BookNumber == bookNo && (x.PageNumber.Length == 0 ? true : x.PageNumber.StartsWith(pageNo)))
                    .Select(y => y.BookType + " " + y.BookNumber + "/" + y.PageNumber)
                    .Distinct();
            }
            else
            {
                List<string> columns = new List<string>();
                // "OR 12" suggests "type book" pairs whose book number starts with "12". Plain
                // "12" falls to the else branch and suggests both book numbers and CFNs.
                if (startsWith.Contains(' ') & !startsWith.EndsWith(" "))
                {
                    var bookType = startsWith.Split(' ')[0].Trim();
                    var bookNo = startsWith.Split(' ')[1].Trim();

                    columns.AddRange(_documentRepository
                        .GetFilteredElements(x => x.BookType == bookType && x.BookNumber.StartsWith(bookNo))
                        .Select(y => y.BookType + " " + y.BookNumber)
                        .Distinct());
                }
                else
                {
                    columns.AddRange(_documentRepository
                        .GetFilteredElements(x => x.BookNumber.StartsWith(startsWith))
                        .Select(y => y.BookNumber)
                        .Distinct());
                    // CFN suggestions are appended after book numbers, and duplicates between the
                    // two lists are not removed.
                    columns.AddRange(_documentRepository
                        .GetFilteredElements(x => x.ClerkFileNumber.StartsWith(startsWith))
                        .Select(y => y.ClerkFileNumber)
                        .Distinct());
                }
                return columns;
            }
        }
        
        public DataTable GetReceiptDataTable(Order order)
        {
            return null;
        }

        public List<Order> GetAgentBelmetroOrders(long agentId, DateTime startDate, DateTime endDate)
        {
            // SetDocType runs on each order before the list is returned.
            var orders = _orderRepository.GetAgentBelmetroOrders(agentId, startDate, endDate);
            foreach (var order in orders)
            {
                SetDocType(order);
            }
            return orders;
        }
        public List<Order> GetWebUserOrders(long webUserId, DateTime startDate, DateTime endDate)
        {
            List<Order>  OrderResults = _orderRepository.GetWebUserOrders(webUserId, startDate, endDate);
            return OrderResults;
        }
        public Order GetWebUserOrderById(long id)
        {
            // The repository takes an int id, so the long id is cast before the call, which passes
            // nolock: true.
            return _orderRepository.WebUserOrderById((int)id, nolock: true);
        }
        public List<long> GetWebAccountUsersIds(long webUserIdOfAnyMemberInTheAccount)
        {
            return _orderRepository.GetWebAccountUsersIds(webUserIdOfAnyMemberInTheAccount);
        }
        public List<long> GetPurchasedDocumentSearchIdForAccount(long webUserIdOfAnyMemberInTheAccount, DateTime startDate, DateTime endDate, long documentSearchId)
        {
            return _orderRepository.GetPurchasedDocumentSearchIdForAccount(webUserIdOfAnyMemberInTheAccount, startDate, endDate, documentSearchId);
        }
        public List<WebUser> GetSubAccounts(long masterId)
        {
            return _webUserRepository.GetSubAccounts(masterId);

        }
        public List<WebUser> GetBySearchText(string text)
        {
            return _webUserRepository.GetBySearchText(text);

        }
        /// <summary>
        /// Fills the static lists on FeeCalculation, which every caller shares. Each list loads
        /// independently when it is null or empty, or when reload is true. A table with no rows is
        /// therefore queried again on every call, while the others stay cached.
        /// </summary>
        void InitFeeCalculationClass(bool reload = false)
        {
            if (FeeCalculation.Fees == null || FeeCalculation.Fees.Count == 0 || reload)
            {
                FeeCalculation.Fees = _feeRepository.GetAll().ToList();
            }

            if (FeeCalculation.DocTypeFees == null || FeeCalculation.DocTypeFees.Count == 0 || reload)
            {
                FeeCalculation.DocTypeFees = _documentTypeFeeRepository.GetAll().ToList();
            }

            if (FeeCalculation.PaymentTypes == null || FeeCalculation.PaymentTypes.Count == 0 || reload)
            {
                // Payment types come from this service's PaymentTypes member rather than from a
                // repository.
                FeeCalculation.PaymentTypes = PaymentTypes;
            }

            if (FeeCalculation.Settings == null || FeeCalculation.Settings.Count == 0 || reload)
            {
                FeeCalculation.Settings = _settingRepository.GetAll().ToList();
            }

            if (FeeCalculation.Rates == null || FeeCalculation.Rates.Count == 0 || reload)
            {
                FeeCalculation.Rates = _rateRepository.GetAll().ToList();
            }

            if (FeeCalculation.Jurisdictions == null || FeeCalculation.Jurisdictions.Count == 0 || reload)
            {
                FeeCalculation.Jurisdictions = _jurisdictionRepository.GetAll().ToList();
            }

            if (FeeCalculation.JurisdictionRates == null || FeeCalculation.JurisdictionRates.Count == 0 || reload)
            {
                FeeCalculation.JurisdictionRates = _jurisdictionRateRepository.GetAll().ToList();
            }
        }

        /// <summary>
        /// Makes sure the web user is linked to an agent and creates one from the user's profile
        /// when AgentId is null or 0. The agent is committed first so it has an Id before the user
        /// row is updated with it; reversing the two commits would store an unassigned Id.
        /// </summary>
        void CheckWebUserAgent(long webUserId)
        {
            var webuser = _webUserRepository.ById((int)webUserId);
            if (webuser.AgentId.GetValueOrDefault(0) > 0) return;

            var webAgent = Agent.CreateNew();
            if (webuser.CompanyName.IsEmpty())
            {
                webAgent.AgentName = webuser.FirstName + " " + webuser.LastName;
            }
            else
            {
                webAgent.AgentName = webuser.CompanyName;
            }
            // The code copies the name; for example, a company name "Title Co" gives both
            // AgentName and Code "Title Co", and with no company name both take the user's first
            // and last names.
            webAgent.Code = webAgent.AgentName;
            webAgent.Address1 = webuser.AddressLine1;
            webAgent.Address2 = webuser.AddressLine2;
            webAgent.City = webuser.City;
            webAgent.State = webuser.State;
            webAgent.Zip = webuser.ZipCode;
            webAgent.EscrowBalance = 0;
            webAgent.WaivbelmeTroingFees = false;
            webAgent.DefaultSource = "";
            webAgent.AllowChecks = false;
            webAgent.AutoRedactBelmeTroImages = false;
            webAgent.BelmeTroPaymentType = 0;
            webAgent.WillCall = "";
            webAgent.AttentionTo = webuser.FirstName + " " + webuser.LastName;
            // The new agent can pay from escrow, starting from a zero balance with a zero minimum.
            webAgent.CanEscrowPayment = true;
            webAgent.MinAllowedEscrowBalance = 0;
            webAgent.IsGovernment = false;
            webAgent.Phone = webuser.PhoneNumber;
            webAgent.Fax = "";
            webAgent.Email = webuser.Email;
            webAgent.Active = webuser.Active;
            webAgent.WebUser = true;
            _agentRepository.Add(webAgent);
            _agentRepository.UnitOfWork.CommitAndRefreshChanges();

            webuser.AgentId = webAgent.Id;
            _webUserRepository.Modify(webuser);
            _webUserRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// CheckWebUserAgent must run first so the user read below already has AgentId set. The
        /// order gets one category-1 document whose fee quantity is the deposit amount.
        /// </summary>
        public Order GetWebUserEscrowDepositOrder(long webUserId, decimal deposit)
        {
            CheckWebUserAgent(webUserId);
            var order = GetNewOrder();
            order.TransactionType = 0;
            order.WebUserId = webUserId;

            // The user is read again after CheckWebUserAgent so AgentId reflects any agent just
            // created; an unset AgentId becomes 0.
            var wu = _webUserRepository.ById((int)webUserId);
            order.AgentId = wu.AgentId ?? 0;
            if (wu.CompanyName.IsEmpty())
            {
                order.ContactName = (wu.FirstName + " " + wu.LastName).Trim();
            }
            else
            {
                order.ContactName = wu.CompanyName;
            }
            order.AttentionTo = (wu.FirstName + " " + wu.LastName).Trim();
            order.Address1 = wu.AddressLine1;
            order.Address2 = wu.AddressLine2;
            order.City = wu.City;
            order.State = wu.State;
            order.Zip = wu.ZipCode;
            order.PhoneNumber = wu.PhoneNumber;
            order.Email = wu.Email;
            order.OrderSource = "ECommerce Website";
            order.ReturnCode = "ECommerce Website";
            var doc = order.AddDocument();
            doc.Category = 1;
            // The stored type code is upper-cased but the setting value is compared as it is, so
            // only an upper-case setting can match. If no code is configured or none matches,
            // DocumentTypeId keeps its default.
            if (!Setting.GetEscrowDepositDocCode().IsEmpty())
            {
                var dt = DocumentTypes.FirstOrDefault(t => t.Code != null && t.Code.ToUpper() ==
                                Setting.GetEscrowDepositDocCode());
                if (dt != null)
                {
                    doc.DocumentTypeId = dt.Id;
                }
            }
            var fe = DocumentFee.CreateNew();
            // The fee is found by its ProgramControl, upper-cased before comparing, and read
            // straight from the repository rather than from the FeeCalculation cache. If none
            // matches, FeeId is null.
            var fee = _feeRepository.GetAll().FirstOrDefault(t => t.ProgramControl != null && t.ProgramControl.ToUpper() ==
                                                                                       "ESCROWDEPOSITREFUNDFEE");
            fe.FeeId = fee != null ? fee.Id : (long?)null;
            doc.DocumentFees.Add(fe);

            // The static fee lists are loaded just before CheckDocumentFee is called on the new
            // fee.
            InitFeeCalculationClass();
            FeeCalculation.CheckDocumentFee(fe);
            // The deposit is stored as the fee quantity after the check, and then UpdateFees is
            // called on the document with that quantity in place.
            fe.Quantity = deposit;
            doc.UpdateFees();
            return order;
        }
    }
}
