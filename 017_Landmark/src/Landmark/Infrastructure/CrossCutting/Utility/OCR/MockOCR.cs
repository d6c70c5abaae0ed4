namespace Landmark.Infrastructure.CrossCutting.Utility.OCR
{
    /// <summary>
    /// The mock OCR engine the viewer picks for tests (setting "ocrengine" = 1): reads no text
    /// (written from its caller).
    /// </summary>
    public class MockOCR : IOCRText
    {
        public string GetOCRText(byte[] image) => "";
    }
}
