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
        GreaterThanOrEqualsTo,
        // names the search repository (002) reads: Wildcard matches on both sides, WildcardPost after the text
        Equal = Equals,
        GreaterThan = GreaterThanOrEqualsTo,
        Soundex = SoundsLike,
        Wildcard = Contains,
        WildcardPost = StartsWith,
        // names the desk client (019) uses
        Exact = Equals,
        BeginsWith = StartsWith
    }
}
