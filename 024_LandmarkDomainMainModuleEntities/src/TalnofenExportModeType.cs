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
        // the client's export modes (numbered past Default, since the alias above resets the count)
        Normal = Default + 1,
        Deeds,
        HistoricDeeds,
    }
}
