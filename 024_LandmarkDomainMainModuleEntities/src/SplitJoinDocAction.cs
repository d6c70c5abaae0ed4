namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// Explicit values, so reordering members does not change their numbers.
    /// </summary>
    public enum SplitJoinDocAction
    {
        Split = 0,
        Join = 1,
        LookupPrevDoc = 2,
        // names the application services use
        LookupPrev = LookupPrevDoc,
        // names the desk client's search screens use
        GetRelatedDocInfo = LookupPrevDoc,
        SplitOnPage = Split,
    }
}
