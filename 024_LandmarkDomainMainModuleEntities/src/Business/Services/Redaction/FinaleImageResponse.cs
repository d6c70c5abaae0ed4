using Landmark.Domain.MainModule.Entities.Business.Imaging;

namespace Landmark.Domain.MainModule.Entities.Business.Services.Redaction
{
    /// <summary>
    /// FinaleImageResponse
    /// </summary>
    public class FinaleImageResponse
    {
      
    }
}
