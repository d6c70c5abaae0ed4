/*
 * Each service interface here extends this, so every service receives its LandmarkConnection
 * through InitConnection.
 */
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Application.MainModule
{
    public interface IInitLandmarkConnection
    {
        void InitConnection(LandmarkConnection connection);
    }
}
