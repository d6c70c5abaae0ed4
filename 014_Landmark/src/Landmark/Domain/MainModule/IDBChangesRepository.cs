/*
 * Declares applying database changes for a long domain version, connection setup, and reading a
 * Windows version string.
 */
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Domain.MainModule
{
    public interface IDBChangesRepository
    {
        bool MakeDBChanges(long domainVersion);
        void InitConnection(LandmarkConnection connection);
        string GetstringWindowsVersion();
    }
}
