namespace Landmark.Domain.MainModule.Entities
{
    
    /// <summary>
    /// Marriage is pinned to 4, so the members after it are numbered 5 to 8 and value 3 has no
    /// name.
    /// </summary>
    public enum DocTypeCategory
    {

        Recordable,

        Misc,

        Payment,

        Marriage = 4,

        Project,

        LegalField,

        TransferBond,

        CondoDeposit,
        DEED,
        DEED_OTHER,
        IndexingGroup,
        LegalGroupTemplate,
        PERMIT,
        NORMAL = Recordable,
        Legal = LegalField,
        // names the desk client's search screens use
        Miscellaneous = Misc,
        Land = Recordable,
        // names the client uses
        Title = 3,
    }
}
