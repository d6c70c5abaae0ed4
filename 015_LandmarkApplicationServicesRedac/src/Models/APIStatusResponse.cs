/*
 * Status result model that adds nothing to the shared batch fields.
 */
namespace Landmark.Application.Services.Redaction.CSIRedaction.Models
{
    internal class APIStatusResponse : BaseResponse
    {
    }
}
