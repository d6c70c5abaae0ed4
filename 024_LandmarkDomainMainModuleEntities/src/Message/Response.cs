namespace Landmark.Domain.MainModule.Entities.Message
{
    /// <summary>
    /// The response an IResponseEnvelope carries.
    /// </summary>
    public class Response
    {
    }
}
