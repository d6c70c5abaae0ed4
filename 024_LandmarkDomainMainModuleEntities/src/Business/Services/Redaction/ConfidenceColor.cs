namespace Landmark.Domain.MainModule.Entities.Business.Services.Redaction
{
    /// <summary>
    /// Backed by a byte, so values must stay within 0 to 255.
    /// </summary>
    public enum ConfidenceColor : byte
    {
        Gray = 0,
        Green = 1,
        Yellow = 2,
        Red = 3,
        // the names the image viewer gives the levels
        Base = 0,
        Low = 1,
        Medium = 2,
        High = 3
    }
}
