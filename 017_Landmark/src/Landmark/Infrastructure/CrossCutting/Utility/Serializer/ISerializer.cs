namespace Landmark.Infrastructure.CrossCutting.Utility.Serializer
{
    /// <summary>
    /// Marks a class that serializes through the extension methods of SerializerExtensionMethods.
    /// </summary>
    public interface ISerializer
    {
    }
}
