/*
 * Fetches image blobs as byte arrays by file path, by document image id or by clerk file number.
 * GetImageListByClerkFileNumber instead returns a single string, narrowed by a book type.
 */
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.WorkerService.InternalImage
{
    public interface IInternalImageService : IInitLandmarkConnection
    {
        byte[] GetBlobByPath(string filepath);
        byte[] GetBlobByDocumentImageId(int documentImageId);
        string GetImageListByClerkFileNumber(string clerkFileNumber, string bookType);
        byte[] GetBlobByClerkFileNumber(string clerkFileNumber);
    }
}
