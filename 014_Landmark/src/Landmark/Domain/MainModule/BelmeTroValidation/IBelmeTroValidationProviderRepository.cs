/*
 * Contract for validating participants, either of an IBelmeTroOrder or of a BelmeTro together with
 * its Order, with logging through a GSCCCALogger callback. Init takes a BelmeTroValidationSetting,
 * the same type the Settings property returns.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Domain.MainModule.BelmeTroProvider;

namespace Landmark.Domain.MainModule.BelmeTroValidation
{
  public interface IBelmeTroValidationProviderRepository
  {
    BelmeTroValidationSetting Settings { get; }
    void Init(BelmeTroValidationSetting settings);

    bool ValidateParticipants(IBelmeTroOrder item, GSCCCALogger logger);
    /// <summary>
    /// The overload for an BelmeTro takes the order it belongs to.
    /// </summary>
    bool ValidateParticipants(BelmeTro item, Order order, GSCCCALogger logger);
  }
}
