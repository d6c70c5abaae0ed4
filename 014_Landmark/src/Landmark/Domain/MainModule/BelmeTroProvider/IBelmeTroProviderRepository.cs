/*
 * Provider contract for pending packages. Init takes settings and a GSCCCALogger callback. Callers
 * can then list pending ids, fetch one package and accept or reject it, with results returned
 * through out parameters.
 */
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule.BelmeTroProvider
{
  /// <summary>
  /// Callback shape that takes one GSCCCALog entry.
  /// </summary>
  public delegate void GSCCCALogger(GSCCCALog log);

  public interface IBelmeTroProviderRepository
  {
    void Init(BelmeTroProviderRepositorySetting settings, GSCCCALogger logger);

    IEnumerable<string> GetPendingPackageIDs();
    string GetPendingPackage(string id, out long logID);
    bool RejectPendingPackage(string id, IEnumerable<string> rejectionReasons, BelmeTro belmeTro, out GSCCCAReturn gSCCCAReturn);
    bool AcceptPendingPackage(BelmeTroResponse belmeTroResponse, out GSCCCAReturn gSCCCAReturn);

    PT61Validation GetPT61Status(string number, BelmeTro belmeTro);
  }
}
