/*
 * Adapts the RealWare assessor service to IAssessorProviderRepository by forwarding Settings, Init
 * and Submit to one RealWareAssessor. GetAssessorProvider reaches it with provider "RealWare".
 */
using Landmark.Domain.MainModule.Assessor;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using Landmark.Application.Services.Assessor.RealWareAssessor;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.Assessor
{
    public class RealWareAssessorRepository : IAssessorProviderRepository
    {
        private Landmark.Application.Services.Assessor.RealWareAssessor.RealWareAssessor _assessor = new Landmark.Application.Services.Assessor.RealWareAssessor.RealWareAssessor();

        public AssessorRepositorySetting Settings {get{return _assessor.Settings;}}

        public ParcelLookupResponse GetParcelInfo(ParcelLookupRequest request)
        {
            // Parcel lookup always throws NotImplementedException for this provider.
            throw new System.NotImplementedException();
        }

        public void Init(AssessorRepositorySetting settings)
        {
            _assessor.Init(settings);
        }

        public SubmitResponse Submit(SubmitRequest request)
        {
           return _assessor.Submit(request);
        }
    }
}
