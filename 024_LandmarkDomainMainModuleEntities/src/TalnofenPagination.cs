namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Page layout for Talnofen export images.
    /// </summary>
    public enum TalnofenPagination
    {

        SinglePage,

        MultiPage,
    }
}
