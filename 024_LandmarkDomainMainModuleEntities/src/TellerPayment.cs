/*
 * Builds and reads the XML messages of a payment exchange with a teller system.
 * TellerPaymentRequest turns an order's documents into fee lines and groups each linked
 * multi-document set into one line. TellerPaymentAcknowledgement is read back, and ApplyPayments
 * records its payments and receipt number on the receipt. TellerPaymentFinalize reports each
 * recorded document's number, book and page, and time, or reports an error. The teller receipt
 * number that ApplyPayments stores is the one the next request names as the receipt to void.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Property names are the XML element names, so renaming one changes the message.
    /// </summary>
    [XmlRoot(ElementName = "receipt")]
    public class TellerPaymentRequest
    {
        public TellerPaymentRequest()
        {            
            // Starts with an empty list so the builders can add lines straight away.
            item = new List<TellerPaymentRequestItem>();
        }
        public long identifier { get; set; }
        /// <summary>
        /// Omitted from the XML when null, as it is when fees are zeroed.
        /// </summary>
        [XmlElement(IsNullable = false)]
        public string tellerreceipttovoid { get; set; }
        /// <summary>
        /// Each line is written as a repeated &lt;item&gt; element directly under the root, with no
        /// wrapping list element.
        /// </summary>
        [XmlElement("item")]
        public List<TellerPaymentRequestItem> item { get; set; }

        /// <summary>
        /// Writes a fixed two-line sample, one multi-document line and one single deed, to a fixed
        /// path, replacing an earlier file there.
        /// </summary>
        public static void CreateTestFile()
        {
            TellerPaymentRequest request = new TellerPaymentRequest()
            {
                identifier = 3,
                tellerreceipttovoid = "LIH20160707-2323"
            };
            TellerPaymentRequestItem item = null;
            item = new TellerPaymentRequestItem();
            item.product = "MULTI LINE DOCUMENT";
            item.productID = "MULTI";            
            item.titles = new TellerPaymentRequestItemTitle();
            item.titles.title = new List<string>();
            item.titles.title.Add("DEED");
            item.titles.title.Add("RECONVEYANCE");
            item.titles.title.Add("SUBSTITUTION OF TRUSTEE");
            item.instance = 1;
            item.fee = 78.50M;
            item.pages = 1;
            item.returnaddressline1 = "SAMPLE TITLE COMPANY";
            request.item.Add(item);

            item = new TellerPaymentRequestItem();
            item.product = "DEED";
            item.productID = "D";
            item.instance = 2;
            item.fee = 59.00M;
            item.pages = 2;
            item.returnaddressline1 = "SAMPLE TITLE COMPANY";
            request.item.Add(item);

            request.SaveToXML(@"c:\releases\PaymentRequest.xml");
        }

        /// <summary>
        /// Walks the documents by sequence (a null sequence counts as 0) and then by Id. A document
        /// in a multi-document set joins its parent's single line, and every other document gets a
        /// line of its own. With zeroOutFees, every fee is 0 and no receipt to void is named.
        /// </summary>
        public static TellerPaymentRequest CreateTellerFile(Order order, Receipt receipt, bool zeroOutFees = false)
        {
            TellerPaymentRequest requestItem = new TellerPaymentRequest();
            requestItem.identifier = order.Id;
            if (!zeroOutFees)
                requestItem.tellerreceipttovoid = receipt.TellerLastReceiptNumber;
            // item carries over between iterations, so consecutive members of one set reuse the
            // current line without a search.
            TellerPaymentRequestItem item = null;
            foreach (var doc in order.Documents.OrderBy(t => t.DocumentSequence == null ? 0 : t.DocumentSequence.Value).ThenBy(w => w.Id))
            {
                bool isMultiParent = IsMultiDocParent(order, doc);
                bool isMultiChild = IsMultiDocChild(order, doc);
                long multiDocParentID = GetMultiDocParentID(order, doc);
                // Example: A (Id 10), B (Id 11, CopyCfnDocumentId 10) and C (Id 12) give two
                // lines: a multi line with instance 10 holding A's and B's titles and summed fees,
                // then a line for C with instance 12.
                if (multiDocParentID > 0)
                {
                    if (item == null || item.MultiDocParentID != multiDocParentID)
                    {
                        item = null;
                        // Members of one set need not be adjacent in the sort, so an existing line
                        // for this parent is looked up before a new one is made.
                        item = requestItem.item.FirstOrDefault(t => t.MultiDocParentID == multiDocParentID);
                        if (item != null && item.MultiDocParentID != multiDocParentID)
                        {
                            item = null;
                        }                        
                        if (item == null)
                        {
                            item = new TellerPaymentRequestItem();
                            requestItem.item.Add(item);
                            // This is only the grouping key; it is XmlIgnore and never reaches the
                            // teller.
                            item.MultiDocParentID = multiDocParentID;                            
                            item.product = "MULTI LINE DOCUMENT";
                            item.productID = "MULTI";
                            item.instance = multiDocParentID;
                            item.titles = new TellerPaymentRequestItemTitle();
                            item.titles.title = new List<string>();
                        }
                    }
                    item.titles.title.Add(doc.DocType.Description);
                    // Fees of every member add up on the one line, starting from a new line's
                    // default of 0.
                    item.fee = item.fee + doc.TotalFees();
                    if (isMultiParent)
                    {
                        // Pages come from the parent alone, set whenever the parent is reached in
                        // the sort, so children's pages are not added.
                        item.pages = doc.NormalPageCount + doc.TransferPageCount;
                    }
                    // Keeps the return name of the first member that has one.
                    if (StringExtensions.IsEmpty(item.returnaddressline1))
                        item.returnaddressline1 = doc.ReturnName;
                }
                else
                {
                    item = new TellerPaymentRequestItem();
                    requestItem.item.Add(item);
                    item.product = doc.DocType.Description;
                    // Search documents get a fixed product ID instead of their doc type code.
                    if (doc.IsASearchDoc)
                        item.productID = "SearchDoc";
                    else
                    item.productID = doc.DocType.Code;
                    // The instance is the document Id here and the parent Id on a multi line;
                    // TellerPaymentFinalize uses the same values per document.
                    item.instance = doc.Id;
                    item.fee = doc.TotalFees();
                    item.pages = doc.NormalPageCount + doc.TransferPageCount;
                    item.returnaddressline1 = doc.ReturnName;
                }
                if (item != null)
                {
                    // Runs after every document, so it also clears the fee a multi line has just
                    // accumulated.
                    if (zeroOutFees)
                        item.fee = 0M;
                }
            }
            return requestItem;
        }

        /// <summary>
        /// A parent returns its own Id, even if it also points at another document. A child returns
        /// the Id it points at. Any other document returns 0, which the builders treat as
        /// standalone.
        /// </summary>
        public static long GetMultiDocParentID(Order order, Document doc)
        {
            if (IsMultiDocParent(order, doc))
                return doc.Id;
            if (IsMultiDocChild(order, doc))
                return doc.CopyCfnDocumentId;
            return 0;
        }

        /// <summary>
        /// An Id of 0 or less never counts; otherwise a document with Id 0 would match every
        /// unlinked document, whose CopyCfnDocumentId is 0.
        /// </summary>
        public static bool IsMultiDocParent(Order order, Document doc)
        {
            return doc.Id > 0 && order.Documents.Any(t => t.CopyCfnDocumentId == doc.Id);
        }

        public static bool IsMultiDocChild(Order order, Document doc)
        {
            // The link counts only if its target is in this same order; a pointer outside the
            // order leaves the document standalone.
            if (doc.CopyCfnDocumentId > 0 && order.Documents.Any(t => t.Id == doc.CopyCfnDocumentId))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The XmlRoot and XmlElement attributes on this type shape the string produced.
        /// </summary>
        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeToString<TellerPaymentRequest>(this);
        }

        /// <summary>
        /// Writes to a random temp file first and then moves it into place, so a reader of the
        /// target path sees the whole XML or nothing. Move throws if the target exists, so an
        /// existing target is deleted first; the later Delete then finds no file and does nothing.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();
            string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tempFile, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        public static TellerPaymentRequest LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<TellerPaymentRequest>(xml,"");
        }

        /// <summary>
        /// Reads the whole file as text and parses it; File.ReadAllText throws if the file is
        /// missing.
        /// </summary>
        public static TellerPaymentRequest LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return LoadXML(xml);
        }
    }

    /// <summary>
    /// One fee line of the request; product and productID name either a document type or a
    /// multi-line set.
    /// </summary>
    public class TellerPaymentRequestItem
    {
        /// <summary>
        /// A public field kept out of the XML, used only for grouping in CreateTellerFile.
        /// </summary>
        [XmlIgnore]
        public long MultiDocParentID;
        public string product { get; set; }
        public string productID { get; set; }
        /// <summary>
        /// Omitted from single-document lines, whose titles stay null.
        /// </summary>
        [XmlElement(IsNullable = false)]
        public TellerPaymentRequestItemTitle titles { get; set; }
        public long instance { get; set; }
        public decimal fee { get; set; }
        public int pages { get; set; }
        public string returnaddressline1 { get; set; }        

    }

    /// <summary>
    /// Serializes as &lt;titles&gt; holding one &lt;title&gt; per document type description.
    /// </summary>
    public class TellerPaymentRequestItemTitle
    {
        [XmlElement(IsNullable = false)]
        public List<string> title { get; set; }

    }

    /// <summary>
    /// Serialized as &lt;response&gt;; parsed from the teller's reply and then applied to a
    /// receipt.
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class TellerPaymentAcknowledgement
    {

        /// <summary>
        /// These two fields are not serialized, so the XML never fills them.
        /// </summary>
        [XmlIgnore]
        public string FileName;
        [XmlIgnore]
        public string FilePath;

        public long identifier { get; set; }
        /// <summary>
        /// A string here, unlike the bool in TellerPaymentFinalize.
        /// </summary>
        public string successful { get; set; }
        public string tellerreceiptno { get; set; }
        public string paymentmadeby { get; set; }
        /// <summary>
        /// Lines and payments each appear as repeated elements directly under the root.
        /// </summary>
        [XmlElement("item")]
        public List<TellerPaymentAcknowledgementItem> item { get; set; }
        [XmlElement("payment")]
        public List<TellerPaymentAcknowledgementItemPayment> payment { get; set; }

        /// <summary>
        /// Writes a sample response with one excise line and two payments, cash and check, to a
        /// fixed path.
        /// </summary>
        public static void CreateTestFile()
        {
            TellerPaymentAcknowledgement ack = new TellerPaymentAcknowledgement()
            {
                identifier = 3,
                successful = "true",
                tellerreceiptno = "LIH20160707-2323",
                paymentmadeby = "Jane Sample",
                item = new List<TellerPaymentAcknowledgementItem>()
            };
            TellerPaymentAcknowledgementItem item = null;
            item = new TellerPaymentAcknowledgementItem();
            item.instance = 1;
            item.excise = 12345M;
            ack.item.Add(item);

            ack.payment = new List<TellerPaymentAcknowledgementItemPayment>();
            TellerPaymentAcknowledgementItemPayment itemPayment = null;
            itemPayment = new TellerPaymentAcknowledgementItemPayment();
            itemPayment.type = "Cash";
            itemPayment.amount = 100;
            itemPayment.reference = "123";
            ack.payment.Add(itemPayment);

            itemPayment = new TellerPaymentAcknowledgementItemPayment();
            itemPayment.type = "Check";
            itemPayment.amount = 200;
            itemPayment.reference = "456";
            ack.payment.Add(itemPayment);

            ack.SaveToXML(@"c:\releases\PaymentAcknowledgement.xml");
        }

        /// <summary>
        /// Reads and parses the file that CreateTestFile writes, without returning the result.
        /// </summary>
        public static void LoadTestFile()
        {
            LoadXMLFromFile(@"c:\releases\PaymentAcknowledgement.xml");
        }

        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeToString<TellerPaymentAcknowledgement>(this);
        }

        /// <summary>
        /// Uses the same temp-file-then-move save as TellerPaymentRequest.SaveToXML.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();
            string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tempFile, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        public static TellerPaymentAcknowledgement LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<TellerPaymentAcknowledgement>(xml, "response");
        }

        public static TellerPaymentAcknowledgement LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return LoadXML(xml);
        }

        /// <summary>
        /// Adds the teller's payments to the receipt, each under the payment type whose description
        /// (or code) is its type, its info the teller's receipt number, and keeps the teller's receipt
        /// number and cashier: the last ones and, after the earlier ones, all of them. The payments of
        /// the teller's last receipt go first: the request voided it and the teller took the whole
        /// fees again.
        /// </summary>
        public void ApplyPayments(Receipt receipt, IEnumerable<PaymentType> paymentTypes)
        {
            // With no earlier teller receipt number, nothing is removed. ToList copies the matches
            // first, so removing them does not change the sequence being enumerated.
            if (!StringExtensions.IsEmpty(receipt.TellerLastReceiptNumber))
                foreach (var voided in receipt.ReceiptPayments.Where(r => r.Info == receipt.TellerLastReceiptNumber).ToList())
                    receipt.ReceiptPayments.Remove(voided);
            // A response with no payments adds none, but still records the receipt number and
            // cashier below.
            foreach (var p in payment ?? new List<TellerPaymentAcknowledgementItemPayment>())
            {
                // The type is matched against description or code, ignoring case and surrounding
                // spaces. First throws if no payment type matches, and payments already added in
                // this loop stay on the receipt.
                string type = p.type.NullSafeTrimToLower();
                receipt.AddPayment(paymentTypes.First(t => t.Description.NullSafeTrimToLower() == type || t.Code.NullSafeTrimToLower() == type), p.amount, p.reference);
                // Tags the newest payment with the teller receipt number; the removal step above
                // matches on this on a later acknowledgement.
                receipt.ReceiptPayments.Last().Info = tellerreceiptno;
            }
            receipt.TellerLastReceiptNumber = tellerreceiptno;
            receipt.TellerLastReceiptCashier = paymentmadeby;
            // Example: an existing "R1" and a new "R2" become "R1, R2", while an empty list
            // becomes just "R2".
            receipt.TellerAllReceiptNumber = StringExtensions.IsEmpty(receipt.TellerAllReceiptNumber) ? tellerreceiptno : receipt.TellerAllReceiptNumber + ", " + tellerreceiptno;
            receipt.TellerAllReceiptCashier = StringExtensions.IsEmpty(receipt.TellerAllReceiptCashier) ? paymentmadeby : receipt.TellerAllReceiptCashier + ", " + paymentmadeby;
        }
    }

    public class TellerPaymentAcknowledgementItem
    {        
        public long instance { get; set; }
        public decimal excise { get; set; }
    }

    /// <summary>
    /// ApplyPayments matches type to a payment type and passes amount and reference to AddPayment.
    /// </summary>
    public class TellerPaymentAcknowledgementItemPayment
    {        
        public string type { get; set; }
        public decimal amount { get; set; }
        public string reference { get; set; }

    }
    /// <summary>
    /// Item list and error message are omitted when null, so a failure sends no items and a success
    /// sends no error text.
    /// </summary>
    [XmlRoot(ElementName = "finalize")]
    public class TellerPaymentFinalize
    {
        public long identifier { get; set; }
        public bool successful { get; set; }
        [XmlElement(IsNullable = false)]
        public string errormessage { get; set; }
        [XmlElement(IsNullable = false)]
        public string landmarkreceiptno { get; set; }
        [XmlElement("item", IsNullable = false)]
        public List<TellerPaymentFinalizeItem> item { get; set; }

        /// <summary>
        /// Writes an error-only sample when error is set, otherwise two recorded documents, to a
        /// fixed path; successful is true in both cases.
        /// </summary>
        public static void CreateTestFile(bool error = false)
        {
            TellerPaymentFinalize finalize = new TellerPaymentFinalize();
            finalize.identifier = 3;
            finalize.successful = true;
            if (error)
            {
                finalize.errormessage = "This is an error message";
            }
            else
            {
                finalize.landmarkreceiptno = "LIH20160707-2323";
                finalize.item = new List<TellerPaymentFinalizeItem>();
                TellerPaymentFinalizeItem item = null;
                item = new TellerPaymentFinalizeItem();
                item.instance = 1;
                item.docnumber = "2016-23234";
                item.SetBookPage("311", "839");
                item.SetRecordDateTime(new DateTime(2016, 1, 2, 13, 5, 0));
                finalize.item.Add(item);

                item = new TellerPaymentFinalizeItem();
                item.instance = 2;
                item.docnumber = "2016-23235";
                item.SetBookPage("311", "840");
                item.SetRecordDateTime(new DateTime(2016, 1, 2, 13, 5, 0));
                finalize.item.Add(item);
            }
            finalize.SaveToXML(@"c:\releases\PaymentFinalize.xml");
        }

        /// <summary>
        /// A non-empty error gives successful false with the message, and no items or receipt
        /// number. Otherwise every document in the request's order that is neither a multi-document
        /// child nor a search document gets one item. A set therefore reports only its parent,
        /// whose Id equals the request's multi-line instance.
        /// </summary>
        public static TellerPaymentFinalize CreateTellerFile(Order order, Receipt receipt, string error)
        {
            TellerPaymentFinalize finalize = new TellerPaymentFinalize();
            finalize.identifier = order.Id;
            finalize.successful = true;
            if (!StringExtensions.IsEmpty(error))
            {
                finalize.successful = false;
                finalize.errormessage = error;
            }
            else
            {
                finalize.landmarkreceiptno = receipt.ReceiptNumberFormatted;
                finalize.item = new List<TellerPaymentFinalizeItem>();
                TellerPaymentFinalizeItem item = null;
                foreach (var doc in order.Documents.OrderBy(t => t.DocumentSequence == null ? 0 : t.DocumentSequence.Value).ThenBy(w => w.Id))
                {
                    bool isMultiParent = TellerPaymentRequest.IsMultiDocParent(order, doc);
                    bool isMultiChild = TellerPaymentRequest.IsMultiDocChild(order, doc);
                    long multiDocParentID = TellerPaymentRequest.GetMultiDocParentID(order, doc);
                    if (!isMultiChild && !doc.IsSearchDoc())
                    {
                        item = new TellerPaymentFinalizeItem();
                        item.instance = doc.Id;
                        item.docnumber = doc.ClerkFileNumber;
                        item.SetBookPage(doc.BookNumber, doc.PageNumber);
                        // A missing record date becomes DateTime.MinValue and is written as
                        // 0001-01-01T00:00.
                        item.SetRecordDateTime(doc.RecordDate.GetValueOrDefault());
                        finalize.item.Add(item);
                    }
                }
            }
            return finalize;
        }

        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeToString<TellerPaymentFinalize>(this);
        }

        public void SaveToXML(string file)
        {
            string xml = ToXML();
            string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tempFile, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        public static TellerPaymentFinalize LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<TellerPaymentFinalize>(xml, "");
        }

        public static TellerPaymentFinalize LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return LoadXML(xml);
        }
    }

    /// <summary>
    /// Values are preformatted strings, set through SetRecordDateTime and SetBookPage.
    /// </summary>
    public class TellerPaymentFinalizeItem
    {
        public long instance { get; set; }
        public string docnumber { get; set; }
        public string bookpage { get; set; }
        public string recordedtime { get; set; }

        public void SetRecordDateTime(DateTime recorddate)
        {
            // Minute precision on a 24-hour clock: 13:05 on 2 January 2016 gives 2016-01-02T13:05.
            recordedtime = recorddate.ToString("yyyy-MM-ddTHH:mm");
        }

        /// <summary>
        /// Book 311 and page 839 give "B:311 P:839". A page alone gives " P:839" with a leading
        /// space, a book alone gives "B:311", and neither leaves null.
        /// </summary>
        public void SetBookPage(string book, string page)
        {
            string bookpageResult = null;
            if (!StringExtensions.IsEmpty(book))
            {
                bookpageResult = "B:" + StringExtensions.NullSafeTrim(book);
            }
            if (!StringExtensions.IsEmpty(page))
            {
                if (bookpageResult == null) bookpageResult = "";
                bookpageResult += " P:" + StringExtensions.NullSafeTrim(page);
            }
            bookpage = bookpageResult;
        }
    }
}
