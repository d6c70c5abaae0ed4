namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Business
{
    /// <summary>A package's recording status as Landmark words it and as the NewVision status code.</summary>
    public class LandmarkNewVisionStatus
    {
        public string NewVisionStatusCode { get; set; }
        public string LandmarkStatusMessage { get; set; }
    }
}
