/*
 * Export content kinds numbered 0 to 3, with Images last.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum ExportDocumentTypeEnum
    {

        DDA,

        PDA,

        LDA,

        Images,
    }
}
