#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public partial class SmartWebClient : System.ServiceModel.ClientBase<ISmartWeb>, ISmartWeb {
    public SmartWebClient() {
    }
    
    public SmartWebClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public SmartWebClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public SmartWebClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public SmartWebClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public SmartWebWebRole.Contracts.SmartWebPingResponse GetPingResponse(string SubscriberId, string Token, string PublisherId) {
        return base.Channel.GetPingResponse(SubscriberId, Token, PublisherId);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.SmartWebPingResponse> GetPingResponseAsync(string SubscriberId, string Token, string PublisherId) {
        return base.Channel.GetPingResponseAsync(SubscriberId, Token, PublisherId);
    }
    
    public SmartWebWebRole.Contracts.SmartWebVitalStatisticsResponse GetVitalStatistics(string SubscriberId, string Token, string PublisherId) {
        return base.Channel.GetVitalStatistics(SubscriberId, Token, PublisherId);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.SmartWebVitalStatisticsResponse> GetVitalStatisticsAsync(string SubscriberId, string Token, string PublisherId) {
        return base.Channel.GetVitalStatisticsAsync(SubscriberId, Token, PublisherId);
    }
    
    public SmartWebWebRole.Contracts.SmartWebCryptDeviceResponse GetCryptoDeviceResponse(string SubscriberId, string Token, string PublisherId) {
        return base.Channel.GetCryptoDeviceResponse(SubscriberId, Token, PublisherId);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.SmartWebCryptDeviceResponse> GetCryptoDeviceResponseAsync(string SubscriberId, string Token, string PublisherId) {
        return base.Channel.GetCryptoDeviceResponseAsync(SubscriberId, Token, PublisherId);
    }
    
    public SmartWebWebRole.Contracts.PritatixTaxResponse GetTaxInfo(string SubscriberId, string Token, string PublisherId, string ParcelID) {
        return base.Channel.GetTaxInfo(SubscriberId, Token, PublisherId, ParcelID);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.PritatixTaxResponse> GetTaxInfoAsync(string SubscriberId, string Token, string PublisherId, string ParcelID) {
        return base.Channel.GetTaxInfoAsync(SubscriberId, Token, PublisherId, ParcelID);
    }
    
    public SmartWebWebRole.Contracts.ORBasicInfoResponse GetORBasicInfoByName(string SubscriberId, string Token, string PublisherId, string Name) {
        return base.Channel.GetORBasicInfoByName(SubscriberId, Token, PublisherId, Name);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORBasicInfoResponse> GetORBasicInfoByNameAsync(string SubscriberId, string Token, string PublisherId, string Name) {
        return base.Channel.GetORBasicInfoByNameAsync(SubscriberId, Token, PublisherId, Name);
    }
    
    public SmartWebWebRole.Contracts.ORBasicInfoResponse GetORBasicInfoByDate(string SubscriberId, string Token, string PublisherId, string Date) {
        return base.Channel.GetORBasicInfoByDate(SubscriberId, Token, PublisherId, Date);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORBasicInfoResponse> GetORBasicInfoByDateAsync(string SubscriberId, string Token, string PublisherId, string Date) {
        return base.Channel.GetORBasicInfoByDateAsync(SubscriberId, Token, PublisherId, Date);
    }
    
    public SmartWebWebRole.Contracts.ORBasicInfoResponse GetORBasicInfoByTransactionId(string SubscriberId, string Token, string PublisherId, string TransactionId) {
        return base.Channel.GetORBasicInfoByTransactionId(SubscriberId, Token, PublisherId, TransactionId);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORBasicInfoResponse> GetORBasicInfoByTransactionIdAsync(string SubscriberId, string Token, string PublisherId, string TransactionId) {
        return base.Channel.GetORBasicInfoByTransactionIdAsync(SubscriberId, Token, PublisherId, TransactionId);
    }
    
    public SmartWebWebRole.Contracts.ORBasicInfoResponse GetORBasicInfoByLegalDescription(string SubscriberId, string Token, string PublisherId, string LegalDescription) {
        return base.Channel.GetORBasicInfoByLegalDescription(SubscriberId, Token, PublisherId, LegalDescription);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORBasicInfoResponse> GetORBasicInfoByLegalDescriptionAsync(string SubscriberId, string Token, string PublisherId, string LegalDescription) {
        return base.Channel.GetORBasicInfoByLegalDescriptionAsync(SubscriberId, Token, PublisherId, LegalDescription);
    }
    
    public SmartWebWebRole.Contracts.ORDetailResponse GetMortgageByName(string SubscriberId, string Token, string PublisherId, string BorrowerName) {
        return base.Channel.GetMortgageByName(SubscriberId, Token, PublisherId, BorrowerName);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORDetailResponse> GetMortgageByNameAsync(string SubscriberId, string Token, string PublisherId, string BorrowerName) {
        return base.Channel.GetMortgageByNameAsync(SubscriberId, Token, PublisherId, BorrowerName);
    }
    
    public SmartWebWebRole.Contracts.ORDetailResponse GetLienByName(string SubscriberId, string Token, string PublisherId, string BorrowerName) {
        return base.Channel.GetLienByName(SubscriberId, Token, PublisherId, BorrowerName);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORDetailResponse> GetLienByNameAsync(string SubscriberId, string Token, string PublisherId, string BorrowerName) {
        return base.Channel.GetLienByNameAsync(SubscriberId, Token, PublisherId, BorrowerName);
    }
    
    public SmartWebWebRole.Contracts.ORDetailResponse GetORByBookPage(string SubscriberId, string Token, string PublisherId, string Book, string Page) {
        return base.Channel.GetORByBookPage(SubscriberId, Token, PublisherId, Book, Page);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORDetailResponse> GetORByBookPageAsync(string SubscriberId, string Token, string PublisherId, string Book, string Page) {
        return base.Channel.GetORByBookPageAsync(SubscriberId, Token, PublisherId, Book, Page);
    }
    
    public SmartWebWebRole.Contracts.ORDetailResponse GetORByReferenceNo(string SubscriberId, string Token, string PublisherId, string ReferenceNo) {
        return base.Channel.GetORByReferenceNo(SubscriberId, Token, PublisherId, ReferenceNo);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORDetailResponse> GetORByReferenceNoAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo) {
        return base.Channel.GetORByReferenceNoAsync(SubscriberId, Token, PublisherId, ReferenceNo);
    }
    
    public SmartWebWebRole.Contracts.ORImageNameResponse GetImageNameByReferenceNo(string SubscriberId, string Token, string PublisherId, string ReferenceNo) {
        return base.Channel.GetImageNameByReferenceNo(SubscriberId, Token, PublisherId, ReferenceNo);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORImageNameResponse> GetImageNameByReferenceNoAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo) {
        return base.Channel.GetImageNameByReferenceNoAsync(SubscriberId, Token, PublisherId, ReferenceNo);
    }
    
    public SmartWebWebRole.Contracts.ORCertifiedImageByReferenceResponseSync GetCertifiedImageByReferenceNo(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef) {
        return base.Channel.GetCertifiedImageByReferenceNo(SubscriberId, Token, PublisherId, ReferenceNo, UserRef);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORCertifiedImageByReferenceResponseSync> GetCertifiedImageByReferenceNoAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef) {
        return base.Channel.GetCertifiedImageByReferenceNoAsync(SubscriberId, Token, PublisherId, ReferenceNo, UserRef);
    }
    
    public SmartWebWebRole.Contracts.ORCertifiedImageByReferenceResponseSync GetCertifiedImageByReferenceNoAndSendEmail(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef, string EmailID) {
        return base.Channel.GetCertifiedImageByReferenceNoAndSendEmail(SubscriberId, Token, PublisherId, ReferenceNo, UserRef, EmailID);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORCertifiedImageByReferenceResponseSync> GetCertifiedImageByReferenceNoAndSendEmailAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef, string EmailID) {
        return base.Channel.GetCertifiedImageByReferenceNoAndSendEmailAsync(SubscriberId, Token, PublisherId, ReferenceNo, UserRef, EmailID);
    }
    
    public SmartWebWebRole.Contracts.ORImageNameResponse GetValidateImageByReferenceNo(string SubscriberId, string Token, string PublisherId, string ReferenceNo) {
        return base.Channel.GetValidateImageByReferenceNo(SubscriberId, Token, PublisherId, ReferenceNo);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORImageNameResponse> GetValidateImageByReferenceNoAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo) {
        return base.Channel.GetValidateImageByReferenceNoAsync(SubscriberId, Token, PublisherId, ReferenceNo);
    }
    
    public SmartWebWebRole.Contracts.VerifyDocumentResponse VerifyDocumentByCode(string SubscriberId, string Token, string PublisherId, string Code) {
        return base.Channel.VerifyDocumentByCode(SubscriberId, Token, PublisherId, Code);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.VerifyDocumentResponse> VerifyDocumentByCodeAsync(string SubscriberId, string Token, string PublisherId, string Code) {
        return base.Channel.VerifyDocumentByCodeAsync(SubscriberId, Token, PublisherId, Code);
    }
    
    public SmartWebWebRole.Contracts.VerifyCertifiedDocResponse ValidateCertifiedORDoc(string SubscriberId, string Token, string PublisherId, byte[] SigningCertificateIn, System.DateTime DocDateTime) {
        return base.Channel.ValidateCertifiedORDoc(SubscriberId, Token, PublisherId, SigningCertificateIn, DocDateTime);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.VerifyCertifiedDocResponse> ValidateCertifiedORDocAsync(string SubscriberId, string Token, string PublisherId, byte[] SigningCertificateIn, System.DateTime DocDateTime) {
        return base.Channel.ValidateCertifiedORDocAsync(SubscriberId, Token, PublisherId, SigningCertificateIn, DocDateTime);
    }
    
    public SmartWebWebRole.Contracts.VerifyCertifiedDocResponse ValidateCertifiedCourtDoc(string SubscriberId, string Token, string PublisherId, byte[] SigningCertificateIn, System.DateTime DocDateTime) {
        return base.Channel.ValidateCertifiedCourtDoc(SubscriberId, Token, PublisherId, SigningCertificateIn, DocDateTime);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.VerifyCertifiedDocResponse> ValidateCertifiedCourtDocAsync(string SubscriberId, string Token, string PublisherId, byte[] SigningCertificateIn, System.DateTime DocDateTime) {
        return base.Channel.ValidateCertifiedCourtDocAsync(SubscriberId, Token, PublisherId, SigningCertificateIn, DocDateTime);
    }
    
    public SmartWebWebRole.Contracts.GenericRecordResponse SendLevel3EmailMessage(string SubscriberId, string Token, string PublisherId, string EmailID, string HTMLBody, string TextBody, string MailSubject) {
        return base.Channel.SendLevel3EmailMessage(SubscriberId, Token, PublisherId, EmailID, HTMLBody, TextBody, MailSubject);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.GenericRecordResponse> SendLevel3EmailMessageAsync(string SubscriberId, string Token, string PublisherId, string EmailID, string HTMLBody, string TextBody, string MailSubject) {
        return base.Channel.SendLevel3EmailMessageAsync(SubscriberId, Token, PublisherId, EmailID, HTMLBody, TextBody, MailSubject);
    }
    
    public SmartWebWebRole.Contracts.ORCertifiedImageByReferenceResponseAsync SendCertifiedORImageByReferenceNo(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef, string EmailID) {
        return base.Channel.SendCertifiedORImageByReferenceNo(SubscriberId, Token, PublisherId, ReferenceNo, UserRef, EmailID);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORCertifiedImageByReferenceResponseAsync> SendCertifiedORImageByReferenceNoAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef, string EmailID) {
        return base.Channel.SendCertifiedORImageByReferenceNoAsync(SubscriberId, Token, PublisherId, ReferenceNo, UserRef, EmailID);
    }
    
    public SmartWebWebRole.Contracts.ORCertifiedImagesResponseAsync SendCertifiedORImages(string SubscriberId, string Token, string PublisherId, System.Collections.Generic.List<SmartWebWebRole.Contracts.CertORImagesRequest> ORRecords, string UserRef, string EmailID) {
        return base.Channel.SendCertifiedORImages(SubscriberId, Token, PublisherId, ORRecords, UserRef, EmailID);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORCertifiedImagesResponseAsync> SendCertifiedORImagesAsync(string SubscriberId, string Token, string PublisherId, System.Collections.Generic.List<SmartWebWebRole.Contracts.CertORImagesRequest> ORRecords, string UserRef, string EmailID) {
        return base.Channel.SendCertifiedORImagesAsync(SubscriberId, Token, PublisherId, ORRecords, UserRef, EmailID);
    }
    
    public SmartWebWebRole.Contracts.ORImageNameResponse GetCertifiedImageAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef, string UniqueCode) {
        return base.Channel.GetCertifiedImageAsync(SubscriberId, Token, PublisherId, ReferenceNo, UserRef, UniqueCode);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORImageNameResponse> GetCertifiedImageAsyncAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef, string UniqueCode) {
        return base.Channel.GetCertifiedImageAsyncAsync(SubscriberId, Token, PublisherId, ReferenceNo, UserRef, UniqueCode);
    }
    
    public SmartWebWebRole.Contracts.CourtImageNameResponse GetCertifiedCourtImageAsync(string SubscriberId, string Token, string PublisherId, string DocketID, string DocketDescription, string CaseNo, string CaseType, string UserRef, string UniqueCode) {
        return base.Channel.GetCertifiedCourtImageAsync(SubscriberId, Token, PublisherId, DocketID, DocketDescription, CaseNo, CaseType, UserRef, UniqueCode);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.CourtImageNameResponse> GetCertifiedCourtImageAsyncAsync(string SubscriberId, string Token, string PublisherId, string DocketID, string DocketDescription, string CaseNo, string CaseType, string UserRef, string UniqueCode) {
        return base.Channel.GetCertifiedCourtImageAsyncAsync(SubscriberId, Token, PublisherId, DocketID, DocketDescription, CaseNo, CaseType, UserRef, UniqueCode);
    }
    
    public SmartWebWebRole.Contracts.SmartWebTrafficResponse GetTrafficCitation(string SubscriberId, string Token, string PublisherId, string CaseNumber) {
        return base.Channel.GetTrafficCitation(SubscriberId, Token, PublisherId, CaseNumber);
    }
    
    public System.Threading.Tasks.Task<SmartWebWebRole.Contracts.SmartWebTrafficResponse> GetTrafficCitationAsync(string SubscriberId, string Token, string PublisherId, string CaseNumber) {
        return base.Channel.GetTrafficCitationAsync(SubscriberId, Token, PublisherId, CaseNumber);
    }
}
#pragma warning restore 1591
