namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Document types for the Talnofen export.
    /// </summary>
    public enum TalnofenExportDocumentTypeEnum
    {

        DEED,

        PLAT,

        LIEN,

        UCC,

        CIVIL,

        NONAuthority,

        SKIP,

        HISTORICDEED,

        HISTORICNONAUTHROITY,
        // names the application services use
        DILSExport,
        DredsExport,
        HistoricDoorExport,
        DoorExport,
        Normal,
        FreeformTalnofenExport,
    }
}
