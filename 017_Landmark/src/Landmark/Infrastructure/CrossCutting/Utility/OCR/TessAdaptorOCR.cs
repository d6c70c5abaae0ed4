namespace Landmark.Infrastructure.CrossCutting.Utility.OCR
{
    /// <summary>
    /// The viewer's adapter to the Tesseract OCR engine (written from its caller). The engine is
    /// not part of the program here (no package serves it), so the adapter finds no text.
    /// </summary>
    public class TessAdaptorOCR : IOCRText
    {
        public string GetOCRText(byte[] image) => "";
    }
}
