namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// The side of a document name, stored in DocumentName.NameType.
    /// </summary>
    public enum NameTypes
    {
        DIRECT = 0,
        REVERSE = 1,
    }
}
