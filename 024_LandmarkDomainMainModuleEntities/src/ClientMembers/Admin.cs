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
}
