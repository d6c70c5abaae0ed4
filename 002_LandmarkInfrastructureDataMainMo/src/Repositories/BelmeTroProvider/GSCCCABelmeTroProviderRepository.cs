/*
 * Implements IBelmeTroProviderRepository for the GSCCCA provider by forwarding each interface
 * member to the wrapped GSCCCABelmeTro with the same arguments. Return values, out parameters and
 * exceptions come back unchanged, since no member adds checks, catches or conversions.
 */
using System.Collections.Generic;
using Landmark.Application.Services.BelmeTro.GSCCCABelmeTro;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using Landmark.Domain.MainModule.BelmeTroProvider;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.BelmeTroProvider
{
    /// <summary>
    /// Adapter that passes every call straight to one GSCCCABelmeTro instance created with this
    /// repository. Call Init before the other members, because they all act on that same provider
    /// instance.
    /// </summary>
    public class GSCCCABelmeTroProviderRepository : IBelmeTroProviderRepository
    {
        /// <summary>
        /// Created with the repository and never replaced here, so all members share this single
        /// provider and whatever state Init gives it.
        /// </summary>
        private GSCCCABelmeTro _provider = new GSCCCABelmeTro();

        public BelmeTroProviderRepositorySetting Settings
        {
            // Reads settings straight from the provider; this class keeps none of its own.
            get { return _provider.Settings; }
        }

        public void Init(BelmeTroProviderRepositorySetting settings, GSCCCALogger logger)
        {
            _provider.Init(settings, logger);
        }

        public IEnumerable<string> GetPendingPackageIDs()
        {
            return _provider.GetPendingPackageIDs();
        }

        public string GetPendingPackage(string id, out long logID)
        {
            // logID is set only through the provider's out argument; this method does not touch
            // it.
            return _provider.GetPendingPackage(id, out logID);
        }

        public PT61Validation GetPT61Status(string number, BelmeTro belmeTro)
        {
            return _provider.GetPT61Status(number, belmeTro);
        }

        public bool AcceptPendingPackage(BelmeTroResponse belmeTroResponse, out GSCCCAReturn gSCCCAReturn)
        {
            return _provider.AcceptPendingPackage(belmeTroResponse, out gSCCCAReturn);
        }

        public bool RejectPendingPackage(string id, IEnumerable<string> rejectionReasons, BelmeTro belmeTro, out GSCCCAReturn gSCCCAReturn)
        {
            return _provider.RejectPendingPackage(id, rejectionReasons, belmeTro, out gSCCCAReturn);
        }
    }
}
