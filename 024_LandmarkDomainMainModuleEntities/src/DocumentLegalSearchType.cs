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
        // names the desk client's legal searches use
        SubdivisionLotBlock = SubDivisionLotBlock,
        LotBlockSubdivision = SubDivisionLotBlock,
        SecTownRange = SectionTownshipRange,
        Section = SectionTownshipRange,
    }
}
