/*
 * Export selection keys: date as 0, book as 1 and CFN as 2.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum ExportType
    {

        Date,

        Book,

        CFN,
    }
}
