/*
 * Root document model holding the IntellidactId that all document subclasses inherit.
 */
namespace Landmark.Application.Services.Redaction.CSIRedaction.Models
{
    internal class BaseDocument
    {
        public string IntellidactId { get; set; }
    }
}
