using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Domain.MainModule.Assessor
{
  /// <summary>
  /// Finds documents to send to the assessor and records when they were sent.
  /// </summary>
  public interface IAssessorRepository
  {
    void InitConnection(LandmarkConnection connection);

    // By Id, fetch document and do in order to send to Assessor if required.
    Document GetDocumentToSendToAssessor(long id);
    /// <summary>
    /// Records the send time so the document is not picked again.
    /// </summary>
    void UpdateSendToAssessorDate(long id);
    IAssessorProviderRepository GetAssessorProvider(string provider);
  }
}
