namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// StartsWith is zero, so an unset match type reads as StartsWith.
    /// </summary>
    public enum SearchLikeTypeEnum
    {
        StartsWith,
        Contains,
        Equals,
        SoundsLike,
        GreaterThanOrEqualsTo
    }
}
