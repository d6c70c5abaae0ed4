namespace Landmark.Domain.MainModule.Entities.Business
{
    /// <summary>
    /// A link to another recorded document as keyed on the index screen: its clerk file number or
    /// its book type, book and page, within a group of links.
    /// </summary>
    public partial class IndexDocLinkField
    {
        public int GroupNumber { get; set; }
        public string CFNKeyPunch { get; set; }
        public string BookTypeKeyPunch { get; set; }
        public string BookKeyPunch { get; set; }
        public string PageKeyPunch { get; set; }

        private string _displayText;

        /// <summary>The link as listed: the clerk file number, else book type, book and page.</summary>
        public string DisplayText
        {
            set { _displayText = value; }
            get
            {
                if (_displayText != null)
                    return _displayText;
                return DisplayTextLessDocType;
            }
        }

        /// <summary>The key-punched clerk file number, else book type, book and page.</summary>
        public string DisplayTextLessDocType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(CFNKeyPunch))
                    return CFNKeyPunch.Trim();
                return string.Join(" ", new[] { BookTypeKeyPunch, BookKeyPunch, PageKeyPunch }).Trim();
            }
        }

        /// <summary>A receipt number keyed in place of a document, for links to receipts.</summary>
        public string ReceiptIdKeyPunch { get; set; }

        /// <summary>The Id of the linked document (or of the receipt-order row for a receipt link).</summary>
        public long? RefDocId { get; set; }

        public long OrderId { get; set; }

        /// <summary>The type description of the linked document, as listed after the link.</summary>
        public string DocumentTypeReferenced { get; set; }

        /// <summary>
        /// A link entered as free text (a display text set, no number keyed): it still has to be
        /// parsed into its numbers.
        /// </summary>
        public bool IsComment
        {
            get
            {
                return _displayText != null && string.IsNullOrWhiteSpace(CFNKeyPunch) && string.IsNullOrWhiteSpace(BookKeyPunch) && string.IsNullOrWhiteSpace(PageKeyPunch);
            }
        }

        /// <summary>
        /// A link keyed from the free text: one number is a clerk file number; otherwise the
        /// words are book type, book and page (book and page alone when there are two).
        /// </summary>
        public IndexDocLinkField GetParsedIndexDocLinkField()
        {
            var parts = (_displayText ?? "").Split(new[] { ' ', '/', '-' }, System.StringSplitOptions.RemoveEmptyEntries);
            var parsed = new IndexDocLinkField { GroupNumber = GroupNumber, OrderId = OrderId };
            if (parts.Length == 1)
                parsed.CFNKeyPunch = parts[0];
            else if (parts.Length == 2)
            {
                parsed.BookKeyPunch = parts[0];
                parsed.PageKeyPunch = parts[1];
            }
            else if (parts.Length >= 3)
            {
                parsed.BookTypeKeyPunch = parts[0];
                parsed.BookKeyPunch = parts[1];
                parsed.PageKeyPunch = parts[2];
            }
            return parsed;
        }
    }
}
