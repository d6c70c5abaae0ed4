// Stand-in for the service side of GSCCCA.RealEstate, the client library of the Georgia clerks'
// (GSCCCA) eFiling service: FilingHandler (pending packages, accept, reject) and PT61 (transfer
// tax form check), the operations of REService.asmx. The wire format is written from the callers
// (see GSCCCAServiceClient.cs); replies carry PRIA 2.4 response groups.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Landmark.Domain.MainModule.BelmeTroProvider;
using Landmark.Domain.MainModule.Entities;

namespace GSCCCA.RealEstate
{
    public class FilingHandler : GSCCCAServiceClient
    {
        const string Service = "REService.asmx";

        public FilingHandler(string username, string password, string endpoint, GSCCCALogger logger)
            : base(username, password, endpoint, logger) { }

        /// <summary>The GSCCCA ids of the packages pending recording (the result's string items).</summary>
        public IEnumerable<string> GetPendingPackages()
        {
            return Call(Service, "GetPendingPackages", NewLog(null, null), result => result.Elements().Select(x => x.Value).ToList());
        }

        /// <summary>The PRIA response group holding the pending package; logID is the id of its logged call.</summary>
        public string GetPendingPackageCore(string id, out long logID)
        {
            return GetPendingPackageXml(id, null, out logID);
        }

        public Package GetPendingPackage(string id, BelmeTro belmeTro)
        {
            return PriaPackage.FromResponseGroup(GetPendingPackageXml(id, belmeTro, out _));
        }

        private string GetPendingPackageXml(string id, BelmeTro belmeTro, out long logID)
        {
            var log = NewLog(id, belmeTro);
            var xml = Call(Service, "GetPendingPackage", log, result =>
            {
                log.FilingID = PriaPackage.FromResponseGroup(result.Value)?.Filings.FirstOrDefault()?.GSCCCAID.ToString();
                return result.Value;
            }, Parameter("packageID", id));
            logID = log.Id;
            return xml;
        }

        /// <summary>
        /// Reads a package without calling the service: the XML is a logged GetPendingPackage reply
        /// (SOAP envelope) or the PRIA response group it carries. Null when it holds no package.
        /// </summary>
        public Package GetPendingPackageFromXML(string xml)
        {
            try
            {
                xml = ResultOf(XDocument.Parse(xml), "GetPendingPackage").Value;
            }
            catch
            {
            }
            return PriaPackage.FromResponseGroup(xml);
        }

        /// <summary>Sends the recorded package (PRIA request group) back to GSCCCA.</summary>
        public bool AcceptPackage(Package package, BelmeTro belmeTro, out GSCCCAReturn gSCCCAReturn)
        {
            var log = NewLog(package.GSCCCAID.ToString(), belmeTro);
            log.FilingID = package.Filings.FirstOrDefault()?.GSCCCAID.ToString();
            gSCCCAReturn = Call(Service, "AcceptPackage", log, result => Answer(result, log), Parameter("packageXML", PriaPackage.ToRequestGroup(package)));
            return gSCCCAReturn.Status;
        }

        public bool RejectPackage(string id, List<string> rejectionReasons, BelmeTro belmeTro, out GSCCCAReturn gSCCCAReturn)
        {
            var log = NewLog(id, belmeTro);
            gSCCCAReturn = Call(Service, "RejectPackage", log, result => Answer(result, log),
                Parameter("packageID", id), Parameter("rejectionReasons", rejectionReasons.Select(r => Parameter("string", r))));
            return gSCCCAReturn.Status;
        }

        /// <summary>
        /// The service's answer to an accept or reject: a PRIA response group whose first STATUS
        /// describes it (its description is the logged status), as 003's ProcessResponse reads it.
        /// A reply that is no response group, has no STATUS or whose STATUS is a Failure is an answer
        /// that failed: false, with the description as warning.
        /// </summary>
        private static GSCCCAReturn Answer(XElement result, GSCCCALog log)
        {
            PRIALibraryV24.PRIA_RESPONSE_GROUP_Type group = null;
            try
            {
                group = PriaPackage.ReadResponseGroup(result.Value);
            }
            catch
            {
            }
            var status = group?.RESPONSE?.FirstOrDefault()?.STATUS?.FirstOrDefault();
            log.ResponseStatus = status?._Description ?? (group == null ? "Unreadable reply" : "RECEIVED");
            bool succeeded = status != null && !string.Equals(status._Condition, "Failure", StringComparison.OrdinalIgnoreCase);
            return GSCCCAReturn.CreateNew(succeeded, log.ResponseStatus, log.XMLResponse, !succeeded, succeeded ? null : log.ResponseStatus, log);
        }
    }

    /// <summary>The service's answer on a PT61 form: the same fields the domain's PT61Validation holds.</summary>
    public class PT61ValidationResult : Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PT61Validation
    {
    }

    public class PT61 : GSCCCAServiceClient
    {
        public PT61(string username, string password, string endpoint, GSCCCALogger logger)
            : base(username, password, endpoint, logger) { }

        /// <summary>The result's child elements, named as the PT61ValidationResult members, give its fields.</summary>
        public PT61ValidationResult ValidatePT61Status(string number, BelmeTro belmeTro)
        {
            var log = NewLog(null, belmeTro);
            return Call("REService.asmx", "ValidatePT61Status", log, result =>
            {
                Func<string, string> field = name => (string)result.Elements().FirstOrDefault(x => x.Name.LocalName == name);
                log.ResponseStatus = field("CallStatus") ?? "RECEIVED";
                return new PT61ValidationResult
                {
                    PT61Number = number,
                    Valid = string.Equals(field("Valid"), "true", StringComparison.OrdinalIgnoreCase),
                    CallStatus = field("CallStatus"),
                    NewPT61Number = field("NewPT61Number"),
                    Active = string.Equals(field("Active"), "true", StringComparison.OrdinalIgnoreCase),
                    Book = field("Book"),
                    Page = field("Page"),
                    RawXML = log.XMLResponse,
                };
            }, Parameter("pt61Number", number));
        }
    }
}
