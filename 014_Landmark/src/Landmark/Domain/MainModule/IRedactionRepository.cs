using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
using System;

namespace Landmark.Domain.MainModule
{
  /// <summary>
  /// Picks documents one at a time for each redaction step and resolves the provider by name.
  /// </summary>
  public interface IRedactionRepository
  {
    void InitConnection(LandmarkConnection connection);

    /// <param name="startDate">DateTime containing the lower range of the submit date</param>
    /// <param name="milestone">The milestone for selecting Document</param>
    /// <param name="delay">Number of days to wait before starting the redaction process to allow the Assessor to update changes</param>
    Document GetDocumentToSendToRedact(DateTime startDate, DateTime today, long toSkip, RedactionMilestone milestone, int delay, DateTime? endDate, bool transferForm);
    /// <summary>
    /// No delay here: the wait applies only when sending.
    /// </summary>
    Document GetDocumentToReceiveFromRedact(DateTime startDate, DateTime today, long toSkip, RedactionMilestone milestone, bool transferForm);
    Document GetDocumentToSkipRedaction(DateTime startDate, DateTime? endDate);
    Document GetDocumentToSendTruthData(DateTime startDate);

    /// <summary>
    /// The provider name chooses the implementation.
    /// </summary>
    IRedactionProviderRepository GetRedactionProvider(string provider);

    /// <summary>
    /// Same as the send and receive calls above with transferForm set, limited to transfer forms.
    /// </summary>
    Document GetTransferFormDocumentToSendToRedact(DateTime startDate, DateTime today, long toSkip, RedactionMilestone milestone, int delay, DateTime? endDate);
    Document GetTransferFormDocumentToReceiveFromRedact(DateTime startDate, DateTime today, long toSkip, RedactionMilestone milestone);
  }
}
