namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// How items are chosen for the Talnofen export.
    /// </summary>
    public enum TalnofenExportType
    {

        Date,

        Book,

        CFN,
    }
}
