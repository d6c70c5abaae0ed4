namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// The content an export fetch or file holds (ExportFilter.ExportDocumentType): the data rows, then
    /// the page file and the document file, in the numbering of ExportDocumentTypeEnum (DDA, PDA, LDA).
    /// </summary>
    public enum ExportDocumentType
    {
        ExportData = ExportDocumentTypeEnum.DDA,
        ExportDocumentPage = ExportDocumentTypeEnum.PDA,
        ExportDocument = ExportDocumentTypeEnum.LDA,
    }

    public partial class User
    {
        private bool _selected;

        /// <summary>Ticked in the security screen's select-users dialog; not saved, so it leaves the user unmodified.</summary>
        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; OnNavigationPropertyChanged("Selected"); }
        }

        /// <summary>"First Last", as the client shows the logged-on user.</summary>
        public string FullName => FirstName + " " + LastName;
    }

    public partial class Document
    {
        /// <summary>
        /// The client's load test appends its sample images (bitmaps of the client's resources): the bitmap is
        /// written as TIFF and its pages appended as normal pages.
        /// </summary>
        public void AppendPages(System.Drawing.Bitmap image, DocumentImageSaveProps props)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Tiff);
                AppendPages(stream.ToArray(), props);
            }
        }
    }
}
