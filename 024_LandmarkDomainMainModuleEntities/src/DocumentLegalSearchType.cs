namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Ways to search document legals.
    /// </summary>
    public enum DocumentLegalSearchType
    {

        ParcelID,

        Address,

        SectionTownshipRange,

        SubDivisionLotBlock,

        PlatBookPage,
        // names the application services use
        Subdivision = SubDivisionLotBlock,
        PlatBookPageRange = PlatBookPage,
        PlatIDPlatBookPlatPageOnly = PlatBookPage,
    }
}
