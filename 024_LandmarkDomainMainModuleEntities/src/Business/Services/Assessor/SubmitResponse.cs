/*
 * Reports whether a submission failed, why it failed, and the returned document id.
 */
namespace Landmark.Domain.MainModule.Entities.Business.Services.Assessor
{
    public class SubmitResponse
    {
        public bool HasError { get; set; }

        public string ErrorDescription { get; set; }

        public string AssessorDocumentId { get; set; }
    }
}
