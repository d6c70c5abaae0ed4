namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// File layout of an export.
    /// </summary>
    public enum ExportFileFormatEumType
    {

        Regular,

        MelvaLia,
    }
}
