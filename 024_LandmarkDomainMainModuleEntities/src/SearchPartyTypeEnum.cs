namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// Both is zero, so an unset party type searches both direct and reversed names.
    /// </summary>
    public enum SearchPartyTypeEnum
    {
        /// <summary>
        /// Default to search both normal and reversed
        /// </summary>
        Both,

        /// <summary>
        /// Search only on Direct Name
        /// </summary>
        DirectName,

        /// <summary>
        /// Search only on Reversed Name
        /// </summary>
        ReverseName,

        // names the search repository (002) reads: a Grantee search keeps names of NameType 0, the direct names
        EitherParty = Both,
        Grantee = DirectName,
        // the desk client (019) sets None when neither party is chosen
        None = Both
    }
}
