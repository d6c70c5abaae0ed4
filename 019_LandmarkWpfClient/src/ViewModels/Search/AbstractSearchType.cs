namespace Landmark.Wpf.Client.ViewModels.Search
{
    /// <summary>
    /// Kinds of abstract search.
    /// </summary>
    public enum AbstractSearchType
    {
        /// <summary>
        /// Uppercase names are the text ToString gives back.
        /// </summary>
        ADDITION,
        LANDS,
        BOOK,
    }
}
