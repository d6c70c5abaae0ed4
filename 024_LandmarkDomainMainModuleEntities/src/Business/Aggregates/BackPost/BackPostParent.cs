namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost
{
    /// <summary>
    /// Represents the image that is furthest down in the image group (the end of the desired page range).
    /// </summary>
    public class BackPostParent : BackPostItem
    {
        /// <summary>
        /// The child within the user's desired page range
        /// </summary>
        public BackPostChild Child { get; set; }
    }
}
