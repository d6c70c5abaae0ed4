using System;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;

namespace Landmark.Application.Services.Assessor.RealWareAssessor
{
    public partial class RealWareAssessor
    {
        /// <summary>
        /// Parcel lookup is not offered by this provider (its repository throws as well).
        /// </summary>
        public ParcelLookupResponse GetParcelInfo(ParcelLookupRequest request)
        {
            throw new NotSupportedException();
        }
    }
}
