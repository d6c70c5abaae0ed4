/*
 * Factory contract that takes a LandmarkConnection through InitConnection and returns a validation
 * provider for a given provider name.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.BelmeTroProvider;

namespace Landmark.Domain.MainModule.BelmeTroValidation
{
  public interface IBelmeTroValidationRepository
  {
    void InitConnection(LandmarkConnection connection);

    IBelmeTroValidationProviderRepository GetBelmeTroValidationProvider(string provider);
  }
}
