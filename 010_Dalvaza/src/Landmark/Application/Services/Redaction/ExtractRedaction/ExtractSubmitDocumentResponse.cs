/*
 * Carries an integer id together with error information.
 */
namespace Landmark.Application.Services.Redaction.ExtractRedaction
{
    public class ExtractSubmitDocumentResponse
    {
        public int id { get; set; }
        public ExtractErrorInfo error { get; set; }
    }
}
