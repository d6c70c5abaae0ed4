using System;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;

namespace Landmark.ServiceAgents
{
    /// <summary>
    /// Calls of the application services' contracts that the main module WCF service offers no
    /// operation for: through the distributed layer they are refused.
    /// </summary>
    public partial class LandmarkPresentationServicesViaDistributedLayer
    {
        private static NotSupportedException NotOffered(string operation)
        {
            return new NotSupportedException(operation + " is not offered by the distributed services layer; use the application layer.");
        }

        public PT61Validation GetPT61Status(string number, BelmeTro belmetro) { throw NotOffered("GetPT61Status"); }
        public GSCCCAReturn AcceptPackage(string crossref) { throw NotOffered("AcceptPackage"); }
        public GSCCCAReturn RejectPackage(string crossref) { throw NotOffered("RejectPackage"); }
        public GSCCCAReturn RejectPackage(string crossref, string reason) { throw NotOffered("RejectPackage"); }
        public string GetGSCCCAXML(GSCCCALog log) { throw NotOffered("GetGSCCCAXML"); }
        public List<GSCCCALog> GetGSCCCAResults(GSCCCASearchFilter filter) { throw NotOffered("GetGSCCCAResults"); }
        public bool IsPackageInPendingState(string crossrefnum, bool checkLog) { throw NotOffered("IsPackageInPendingState"); }
        public string ValidateBelmeTroParticipants(BelmeTro item, Order order) { throw NotOffered("ValidateBelmeTroParticipants"); }
        public BelmeTro GetBelmeTroFromCrossRefNum(string crossref) { throw NotOffered("GetBelmeTroFromCrossRefNum"); }
        public void ProcessDorvovelMergeDocs(long orderId) { throw NotOffered("ProcessDorvovelMergeDocs"); }
        public LogInfo GetLogInfoForFinanceExport(Query query) { throw NotOffered("GetLogInfoForFinanceExport"); }
        public LogInfo GetLogInfoForFinanceExport(DateTime closeoutDate, string location) { throw NotOffered("GetLogInfoForFinanceExport"); }
        public void UpdateLocations(long orderId, string location) { throw NotOffered("UpdateLocations"); }
        public List<ParcelTaxDistrict> GetParcelTaxDistricts(string parcelId) { throw NotOffered("GetParcelTaxDistricts"); }
        public void ClearBelmeTroQueueHold(long orderId) { throw NotOffered("ClearBelmeTroQueueHold"); }
    }
}
