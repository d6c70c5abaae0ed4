/*
 * Carries the parcel id and sale date for a parcel lookup.
 */
using System;

namespace Landmark.Domain.MainModule.Entities.Business.Services.Assessor
{
    public class ParcelLookupRequest
    {
        public string ParcelId { get; set; }

        public DateTime SaleDate { get; set; }
    }
}
