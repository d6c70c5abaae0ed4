namespace Landmark.Domain.MainModule.Entities.Business
{
    /// <summary>
    /// A link to another recorded document as keyed on the index screen: its clerk file number or
    /// its book type, book and page, within a group of links.
    /// </summary>
    public class IndexDocLinkField
    {
        public int GroupNumber { get; set; }
        public string CFNKeyPunch { get; set; }
        public string BookTypeKeyPunch { get; set; }
        public string BookKeyPunch { get; set; }
        public string PageKeyPunch { get; set; }

        /// <summary>The link as listed: the clerk file number, else book type, book and page.</summary>
        private string _displayText;
        /// <summary>The text set by validation, else the key-punched CFN or book type, book and page.</summary>
        public string DisplayText
        {
            set { _displayText = value; }
            get
            {
                if (_displayText != null)
                    return _displayText;
                if (!string.IsNullOrWhiteSpace(CFNKeyPunch))
                    return CFNKeyPunch.Trim();
                return string.Join(" ", new[] { BookTypeKeyPunch, BookKeyPunch, PageKeyPunch }).Trim();
            }
        }
    }
}
