namespace Landmark.Wpf.Client.Helper.ServiceHelper
{
    using System.ServiceModel;
    using System.Threading.Tasks;
    using CcisServiceReference;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://SybeRex/CCIS", ConfigurationName="ICCISPullService")]
    public interface ICCISPullService
    {
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISAttorney", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISAttorneyResponse")]
        CCISAttorneyResult PullCCISAttorney(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISAttorney", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISAttorneyResponse")]
        System.Threading.Tasks.Task<CCISAttorneyResult> PullCCISAttorneyAsync(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISCase", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISCaseResponse")]
        CCISCaseResult PullCCISCase(string ucn, int caseViewUserRole);

        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISCase", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISCaseResponse")]
        System.Threading.Tasks.Task<CCISCaseResult> PullCCISCaseAsync(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISCharge", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISChargeResponse")]
        CCISChargeResult PullCCISCharge(string ucn, string chargeSequenceNumber, int caseViewUserRole);

        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISCharge", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISChargeResponse")]
        System.Threading.Tasks.Task<CCISChargeResult> PullCCISChargeAsync(string ucn, string chargeSequenceNumber, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISCourtEvent", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISCourtEventResponse")]
        CCISCourtEventResult PullCCISCourtEvent(string ucn, int caseViewUserRole);

        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISCourtEvent", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISCourtEventResponse")]
        System.Threading.Tasks.Task<CCISCourtEventResult> PullCCISCourtEventAsync(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISCourtEventMap", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISCourtEventMapResponse")]
        CCISCourtEventMapResult PullCCISCourtEventMap(int caseViewUserRole);

        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISCourtEventMap", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISCourtEventMapResponse")]
        System.Threading.Tasks.Task<CCISCourtEventMapResult> PullCCISCourtEventMapAsync(int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISDocket", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISDocketResponse")]
        CCISCaseProgressDocketResult PullCCISDocket(string ucn, int noOfRecordsPerPage, int startPageNumber, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISDocket", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISDocketResponse")]
        System.Threading.Tasks.Task<CCISCaseProgressDocketResult> PullCCISDocketAsync(string ucn, int noOfRecordsPerPage, int startPageNumber, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISDocketVOR", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISDocketVORResponse")]
        CCISCaseProgressDocketVORResult PullCCISDocketVOR(string ucn, int noOfRecordsPerPage, int startPageNumber, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISDocketVOR", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISDocketVORResponse")]
        System.Threading.Tasks.Task<CCISCaseProgressDocketVORResult> PullCCISDocketVORAsync(string ucn, int noOfRecordsPerPage, int startPageNumber, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullDocketImage", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullDocketImageResponse")]
        byte[] PullDocketImage(string ucn, string documentID, int pageNumber, string includeAnnotations, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullDocketImage", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullDocketImageResponse")]
        System.Threading.Tasks.Task<byte[]> PullDocketImageAsync(string ucn, string documentID, int pageNumber, string includeAnnotations, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullDocketImageWithType", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullDocketImageWithTypeResponse")]
        CCISDocketImageResult PullDocketImageWithType(string ucn, string documentID, int pageNumber, string includeAnnotations, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullDocketImageWithType", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullDocketImageWithTypeResponse")]
        System.Threading.Tasks.Task<CCISDocketImageResult> PullDocketImageWithTypeAsync(string ucn, string documentID, int pageNumber, string includeAnnotations, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISDocketMap", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISDocketMapResponse")]
        CCISDocketMapResult PullCCISDocketMap(int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISDocketMap", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISDocketMapResponse")]
        System.Threading.Tasks.Task<CCISDocketMapResult> PullCCISDocketMapAsync(int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISFiling", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISFilingResponse")]
        CCISFilingResult PullCCISFiling(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISFiling", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISFilingResponse")]
        System.Threading.Tasks.Task<CCISFilingResult> PullCCISFilingAsync(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISFinancialSummary", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISFinancialSummaryResponse")]
        CCISFinancialSummaryResult PullCCISFinancialSummary(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISFinancialSummary", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISFinancialSummaryResponse")]
        System.Threading.Tasks.Task<CCISFinancialSummaryResult> PullCCISFinancialSummaryAsync(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISFinancialDetail", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISFinancialDetailResponse")]
        CCISFinancialDetailResult PullCCISFinancialDetail(string ucn, string chargeSequenceNumber, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISFinancialDetail", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISFinancialDetailResponse")]
        System.Threading.Tasks.Task<CCISFinancialDetailResult> PullCCISFinancialDetailAsync(string ucn, string chargeSequenceNumber, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISJudgeHistory", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISJudgeHistoryResponse")]
        CCISJudgeHistoryResult PullCCISJudgeHistory(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISJudgeHistory", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISJudgeHistoryResponse")]
        System.Threading.Tasks.Task<CCISJudgeHistoryResult> PullCCISJudgeHistoryAsync(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISJudgeMap", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISJudgeMapResponse")]
        CCISJudgeMapResult PullCCISJudgeMap(int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISJudgeMap", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISJudgeMapResponse")]
        System.Threading.Tasks.Task<CCISJudgeMapResult> PullCCISJudgeMapAsync(int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISOBTS", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISOBTSResponse")]
        CCISOBTSResult PullCCISOBTS(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISOBTS", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISOBTSResponse")]
        System.Threading.Tasks.Task<CCISOBTSResult> PullCCISOBTSAsync(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISParcel", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISParcelResponse")]
        CCISParcelResult PullCCISParcel(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISParcel", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISParcelResponse")]
        System.Threading.Tasks.Task<CCISParcelResult> PullCCISParcelAsync(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISParty", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISPartyResponse")]
        CCISPartyResult PullCCISParty(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISParty", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISPartyResponse")]
        System.Threading.Tasks.Task<CCISPartyResult> PullCCISPartyAsync(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISPartyType", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISPartyTypeResponse")]
        CCISPartyTypeResult PullCCISPartyType(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISPartyType", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISPartyTypeResponse")]
        System.Threading.Tasks.Task<CCISPartyTypeResult> PullCCISPartyTypeAsync(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISReopen", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISReopenResponse")]
        CCISReopenResult PullCCISReopen(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISReopen", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISReopenResponse")]
        System.Threading.Tasks.Task<CCISReopenResult> PullCCISReopenAsync(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISSentence", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISSentenceResponse")]
        CCISSentenceResult PullCCISSentence(string ucn, string chargeSequenceNumber, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISSentence", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISSentenceResponse")]
        System.Threading.Tasks.Task<CCISSentenceResult> PullCCISSentenceAsync(string ucn, string chargeSequenceNumber, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISWarrantSummonsCapias", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISWarrantSummonsCapiasResponse")]
        CCISWarrantSummonsCapiasResult PullCCISWarrantSummonsCapias(string ucn, int caseViewUserRole);
        
        [OperationContractAttribute(Action="http://SybeRex/CCIS/ICCISPullService/PullCCISWarrantSummonsCapias", ReplyAction="http://SybeRex/CCIS/ICCISPullService/PullCCISWarrantSummonsCapiasResponse")]
        System.Threading.Tasks.Task<CCISWarrantSummonsCapiasResult> PullCCISWarrantSummonsCapiasAsync(string ucn, int caseViewUserRole);
    }

}
