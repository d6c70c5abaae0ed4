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
    }
}
