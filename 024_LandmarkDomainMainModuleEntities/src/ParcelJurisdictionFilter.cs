/*
 * Plain holder pairing a parcel identifier string with a Document; no logic.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class ParcelJurisdictionFilter
    {
        public string ParcelID { get; set; }

        public Document Document { get; set; }
    }
}
