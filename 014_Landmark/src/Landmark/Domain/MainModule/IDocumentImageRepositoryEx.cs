/*
 * Adds file access to the DocumentImage repository: saving bytes under a share and file name,
 * reading them back, and finding a CFN by document id.
 */
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    public interface IDocumentImageRepositoryEx : IRepository<DocumentImage>
    {
        void SaveFile(string share, string file, byte[] ba);
        byte[] GetFile(string file, bool suppressErrorImage = false);
        string GetCFNByDocumentID(long id);
    }
}
