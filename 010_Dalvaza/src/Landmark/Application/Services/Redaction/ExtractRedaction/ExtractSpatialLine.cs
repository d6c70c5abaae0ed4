namespace Landmark.Application.Services.Redaction.ExtractRedaction
{
    /// <summary>
    /// Zone and bounds of a line in an ExtractPosition; no caller reads their values yet, so they
    /// carry no fields.
    /// </summary>
    public class ExtractSpatialLineZone
    {
    }

    public class ExtractSpatialLineBounds
    {
    }
}
