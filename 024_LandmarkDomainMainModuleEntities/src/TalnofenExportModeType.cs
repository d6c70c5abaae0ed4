namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Item sets in the Talnofen export.
    /// </summary>
    public enum TalnofenExportModeType
    {

        GAItems,

        NonGAItems,

        GAHistoricItems,

        NonGAHistoricItems,

        Default,
        // names the application services use
        Historic = GAHistoricItems,
        ExportSpecificHistoricBookTypeNonGA = NonGAHistoricItems,
    }
}
