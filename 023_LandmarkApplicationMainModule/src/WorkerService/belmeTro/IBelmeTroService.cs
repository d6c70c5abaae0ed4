/*
 * Declares submitting, retrieving and tracking recording packages. The submit variants take an
 * agent key, a password and a package string, while retrieval and status calls find a package
 * either by an int recording id or by a string crossref. It also covers accepting and rejecting
 * packages with GSCCCAReturn results, log searches, settings, background work methods, participant
 * validation and order receipts.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using Landmark.Infrastructure.CrossCutting.Utility.Services;
using System.Collections.Generic;
using System.Web;

namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    public interface IBelmeTroService : IInitLandmarkConnection
    {
        string TestService();
        bool Submit_PRIA_Package(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transacionStatus, string errors);
        /// <summary>
        /// This method and SubmitPackage_2_4 take agentKey first and the package last, while
        /// Submit_PRIA_Package and SubmitPackage_1_2 take the package first. All three arguments
        /// are strings, so mixing up the order still compiles; check the argument order at each
        /// call.
        /// </summary>
        string SubmitPackage(string agentKey, string agentPassword, string priaPackage);
        string SubmitPackage_1_2(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transactionStatus, string errors);
        
        string SubmitPackage_2_4(string agentKey, string agentPassword, string priaPackage);
        string Retrieve_PRIA_Package(int recordingId);
        string RetrievePackage(string crossref);
        string GetRecordingStatus(int recordingId);
        /// <summary>
        /// This overload is chosen when the argument is a string, and the int overload above when
        /// it is an int. A numeric crossref held in a string therefore still takes this path.
        /// </summary>
        string GetRecordingStatus(string crossref);
        List<Setting> GetSettings();

        [Ignore]
        void DoWork();

        /// <summary>
        /// DoServiceWork is replacing DoWork - If Anyone modifies DoWork, please port changes into this new method!
        /// </summary>
        BelmeTroServiceResult DoServiceWork();

        bool DoFilingProviderWork();

        ReceiptPostParams AddAndSaveOrderReceipt(IBelmeTroOrder belmetro, bool save);

        string GetRecordingStatusWithBlackoutCheck(string crossref);

        bool DoXmlFileLoadWork();

        BelmeTro GetNextBelmeTroTestCall();

        PT61Validation GetPT61Status(string number, BelmeTro belmetro);

        GSCCCAReturn AcceptPackage(string crossref);

        GSCCCAReturn RejectPackage(string crossref);
        GSCCCAReturn RejectPackage(string crossref, string reason);
        string GetGSCCCAXML(GSCCCALog log);
        List<GSCCCALog> GetGSCCCAResults(GSCCCASearchFilter filter);

        bool IsPackageInPendingState(string crossrefnum, bool checkLog);

        string ValidateBelmeTroParticipants(BelmeTro item, Order order);
        BelmeTro GetBelmeTroFromCrossRefNum(string crossref);

        void ProcessDorvovelMergeDocs(long orderId);
        
    }
}
