namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Which page placeholders the stamp text holds, so a page change re-stamps only the pages
    /// whose stamp shows page numbers or counts.
    /// </summary>
    public partial class Endorsement
    {
        public bool ContainsPage
        {
            get { return TextContains("{PAGE}"); }
        }

        public bool ContainsPageCount
        {
            get { return TextContains("{PAGECOUNT"); }
        }

        public bool ContainsPageSequence
        {
            get { return TextContains("{PAGESEQUENCE"); }
        }

        public bool ContainsSequenceInfo
        {
            get { return ContainsPageCount || ContainsPageSequence; }
        }

        private bool TextContains(string placeholder)
        {
            return EndorsementText.NullSafeTrim().ToUpper().Contains(placeholder);
        }
    }
}
