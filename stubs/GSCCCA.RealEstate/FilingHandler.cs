// Stand-in for the service side of GSCCCA.RealEstate, the client library of the Georgia clerks'
// (GSCCCA) eFiling service: FilingHandler (pending packages, accept, reject) and PT61 (transfer
// tax form check). The service protocol is not part of this repository, so every call that would
// reach the service says so instead of answering.
using System;
using System.Collections.Generic;
using Landmark.Domain.MainModule.BelmeTroProvider;
using Landmark.Domain.MainModule.Entities;

namespace GSCCCA.RealEstate
{
    public abstract class GSCCCAServiceClient
    {
        protected GSCCCAServiceClient(string username, string password, string endpoint, GSCCCALogger logger)
        {
            Username = username;
            Password = password;
            Endpoint = endpoint;
            Logger = logger;
        }

        public string Username { get; }
        public string Password { get; }
        public string Endpoint { get; }
        public GSCCCALogger Logger { get; }
        public int TimeoutInSeconds { get; set; }

        protected Exception ServiceUnavailable(string call)
        {
            return new NotSupportedException($"GSCCCA {call} at {Endpoint}: the eFiling service client is a stand-in here.");
        }
    }

    public class FilingHandler : GSCCCAServiceClient
    {
        public FilingHandler(string username, string password, string endpoint, GSCCCALogger logger)
            : base(username, password, endpoint, logger) { }

        public IEnumerable<string> GetPendingPackages() { throw ServiceUnavailable(nameof(GetPendingPackages)); }

        public string GetPendingPackageCore(string id, out long logID) { throw ServiceUnavailable(nameof(GetPendingPackageCore)); }

        public Package GetPendingPackage(string id, BelmeTro belmeTro) { throw ServiceUnavailable(nameof(GetPendingPackage)); }

        public Package GetPendingPackageFromXML(string xml) { throw ServiceUnavailable(nameof(GetPendingPackageFromXML)); }

        public bool AcceptPackage(Package package, BelmeTro belmeTro, out GSCCCAReturn gSCCCAReturn) { throw ServiceUnavailable(nameof(AcceptPackage)); }

        public bool RejectPackage(string id, List<string> rejectionReasons, BelmeTro belmeTro, out GSCCCAReturn gSCCCAReturn) { throw ServiceUnavailable(nameof(RejectPackage)); }
    }

    /// <summary>The service's answer on a PT61 form: the same fields the domain's PT61Validation holds.</summary>
    public class PT61ValidationResult : Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PT61Validation
    {
    }

    public class PT61 : GSCCCAServiceClient
    {
        public PT61(string username, string password, string endpoint, GSCCCALogger logger)
            : base(username, password, endpoint, logger) { }

        public PT61ValidationResult ValidatePT61Status(string number, BelmeTro belmeTro) { throw ServiceUnavailable(nameof(ValidatePT61Status)); }
    }
}
