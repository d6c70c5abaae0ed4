/*
 * Plain pair of strings: a parcel identifier and a tax district.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class ParcelTaxDistrict
    {
        public string ParcelId { get; set; }
        public string TaxDistrict { get; set; }
    }
}
