namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// File layout of an export.
    /// </summary>
    public enum ExportFileFormatEumType
    {

        Regular,

        MelvaLia,
        // names the application services use
        transferData,
        dbf,
    }
}
