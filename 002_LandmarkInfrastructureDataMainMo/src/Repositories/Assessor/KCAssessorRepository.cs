/*
 * Adapts the KC assessor service to IAssessorProviderRepository by forwarding Settings, Init,
 * GetParcelInfo and Submit to one KCAssessor. AssessorRepository.GetAssessorProvider creates this
 * class when given the provider string "KC".
 */
using Landmark.Domain.MainModule.Assessor;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using Landmark.Application.Services.Assessor.KCAssessor;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.Assessor
{
    public class KCAssessorRepository : IAssessorProviderRepository
    {
        /// <summary>
        /// Each repository instance owns its own assessor, so settings given to Init stay with this
        /// instance.
        /// </summary>
        private Landmark.Application.Services.Assessor.KCAssessor.KCAssessor _assessor = new Landmark.Application.Services.Assessor.KCAssessor.KCAssessor();

        public AssessorRepositorySetting Settings {get{return _assessor.Settings;}}

        public ParcelLookupResponse GetParcelInfo(ParcelLookupRequest request)
        {
           return _assessor.GetParcelInfo(request);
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
