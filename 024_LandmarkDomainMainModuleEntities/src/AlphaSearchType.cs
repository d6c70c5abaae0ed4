namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Search modes for alpha search.
    /// </summary>
    public enum AlphaSearchType
    {

        ADDITION,

        LANDS,

        BOOK,
        // names the desk client (019) uses
        Addition = ADDITION,
        Lands = LANDS,
        Book = BOOK,
    }
}
