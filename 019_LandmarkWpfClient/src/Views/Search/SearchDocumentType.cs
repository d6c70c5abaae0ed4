namespace Landmark.Wpf.Client.Views.Search
{
    /// <summary>
    /// Source of searched documents.
    /// </summary>
    public enum SearchDocumentType
    {
        /// <summary>
        /// Landmark is zero and so is the default source.
        /// </summary>
        Landmark,
        ShowCase,
    }
}
