/*
 * The settings object that GetAssessorSettings returns is the type DoAssessorWork takes, so the
 * two can be chained; parcel lookups use a separate request and response pair.
 */
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;

namespace Landmark.Application.MainModule.WorkerService.Assessor
{
    public interface IAssessorService:IInitLandmarkConnection
    {
        AssessorRepositorySetting GetAssessorSettings();
        bool DoAssessorWork(AssessorRepositorySetting settings);
        ParcelLookupResponse DoParcelLookup(ParcelLookupRequest request);
    }
}
