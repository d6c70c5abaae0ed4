namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// A book's code and description as offered in pick lists; the book type repository projects
    /// Book rows into it.
    /// </summary>
    public class BookType
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public bool HideBook { get; set; }
    }
}
