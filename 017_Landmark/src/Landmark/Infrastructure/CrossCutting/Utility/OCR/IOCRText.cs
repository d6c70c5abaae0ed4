namespace Landmark.Infrastructure.CrossCutting.Utility.OCR
{
    /// <summary>
    /// An OCR engine the image viewer hands a page to (written from its callers: the viewer's
    /// engine field and DrarivanOCREngine). Returns the text read from the image's first page.
    /// </summary>
    public interface IOCRText
    {
        string GetOCRText(byte[] image);
    }
}
