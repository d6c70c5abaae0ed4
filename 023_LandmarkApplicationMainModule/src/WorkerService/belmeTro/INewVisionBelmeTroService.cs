/*
 * Two string-in, string-out calls: one submits a package from a header and an XML body, and the
 * other retrieves one from XML input.
 */
namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    public interface INewVisionBelmeTroService : IInitLandmarkConnection
    {
        string NewVision_SubmitPackage(string input_header, string input_xml);
        string NewVision_RetrievePackage(string input_xml);
    }
}
