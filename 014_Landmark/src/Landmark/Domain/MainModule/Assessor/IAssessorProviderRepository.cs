using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;

namespace Landmark.Domain.MainModule.Assessor
{
  /// <summary>
  /// Outside assessor service; Init supplies Settings before use.
  /// </summary>
  public interface IAssessorProviderRepository
  {
    AssessorRepositorySetting Settings { get; }

    void Init(AssessorRepositorySetting settings);
    SubmitResponse Submit(SubmitRequest request);
    //Used for Web, this bypasses the Fulfillment Process and gets data direct.
    ParcelLookupResponse GetParcelInfo(ParcelLookupRequest request);
  }
}
