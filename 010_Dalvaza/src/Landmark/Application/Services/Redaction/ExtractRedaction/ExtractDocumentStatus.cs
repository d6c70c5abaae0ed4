/*
 * Names five document states, numbered 1 through 5.
 */
namespace Landmark.Application.Services.Redaction.ExtractRedaction
{
    public enum ExtractDocumentStatus
    {
        Processing = 1,
        Done = 2,
        Failed = 3,
        Incomplete = 4,
        NotApplicable = 5

    }
}
