using System;
using System.Linq;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Members the desk client (019) reads and sets on a search result row: the document loaded for the
    /// detail screen, the row's selection and edit flags, the columns it copies from the document and its
    /// first legal, the text columns the grid export cleans, and the thumbnail the search grid shows.
    /// </summary>
    public partial class SearchResult
    {
        public Document DocumentInfo { get; set; }
        public long DocTypeId { get; set; }
        public bool Selected { get; set; }
        public bool EditDoc { get; set; }
        public bool IsDocLegalSearch { get; set; }
        public bool SkipCommentOnlyDocLink { get; set; }

        public string DocumentType { get; set; }
        public string DocumentTypeDesc { get; set; }
        public string BookType { get; set; }
        public string Book { get; set; }
        public string BookFormatted { get; set; }
        public string Page { get; set; }
        public string PageFormatted { get; set; }
        public string ClerkFileNumber { get; set; }
        public DateTime? RecordDate { get; set; }
        public string Location { get; set; }
        public string CaseNumber { get; set; }
        public string ParcelID { get; set; }
        public string DirectName { get; set; }
        public string ReverseName { get; set; }
        public string SearchName { get; set; }

        public string Legal { get; set; }
        public string LegalMax { get; set; }
        public string Lot { get; set; }
        public string LandLot { get; set; }
        public string District { get; set; }
        public string PropertySection { get; set; }
        public string Block { get; set; }
        public string Unit { get; set; }
        public string Section { get; set; }
        public string Township { get; set; }
        public string Range { get; set; }
        public string Subdivision { get; set; }
        public string Comment { get; set; }
        public string City { get; set; }
        public string Building { get; set; }

        public bool ThumbnailLoading { get; set; }
        public bool ThumbnailLoaded { get; set; }
        public byte[] Thumbnail { get; private set; }

        /// <summary>
        /// Keeps the first page's image bytes as the row's thumbnail and marks it loaded.
        /// </summary>
        public void SetThumbnail(byte[] imageBytes)
        {
            Thumbnail = imageBytes;
            ThumbnailLoaded = true;
            ThumbnailLoading = false;
        }
    }

    // What the search detail screen keeps on the document it shows: the doclinks it loads for it, the parent
    // a child document's pages come from, and the page moves made in its viewer
    public partial class Document
    {
        private IndexField _docIndexField;
        private DocumentDTO _childDocInnerSource;

        public IndexField DocIndexField => _docIndexField ?? (_docIndexField = new IndexField());

        public DocumentDTO ChildDocSource() => _childDocInnerSource;

        public void SetChildDocInnerSource(DocumentDTO source) => _childDocInnerSource = source;

        /// <summary>
        /// Moves the page of the given image type from its sequence to the new one; the pages between
        /// shift by one, so for example moving page 2 to 4 makes pages 3 and 4 pages 2 and 3.
        /// </summary>
        public void MovePage(DocMovePageEventArgs args)
        {
            var pages = ImagesOfType(args.ImageType, false).ToList();
            var page = pages.FirstOrDefault(i => i.ImageSequence == args.CurrentPageSequence);
            if (page == null || args.Direction == MoveDirection.None) return;
            pages.Remove(page);
            pages.Insert(Math.Min(Math.Max(args.NewPageSequence - 1, 0), pages.Count), page);
            for (int i = 0; i < pages.Count; i++)
                pages[i].ImageSequence = i + 1;
        }
    }

    // The torrens search screen starts a new certificate from here, as the other entities' CreateNew do
    public partial class Torren
    {
        public static Torren CreateNew()
        {
            return new Torren();
        }
    }
}

namespace Landmark.Domain.MainModule.Entities.Business
{
    // The names keyed on a marriage record, which the search detail screen turns into its direct
    // (groom) and reverse (bride) names on save
    public partial class IndexField
    {
        public string GroomLastName { get; set; }
        public string GroomFirstName { get; set; }
        public string BrideLastName { get; set; }
        public string BrideFirstName { get; set; }
    }
}
