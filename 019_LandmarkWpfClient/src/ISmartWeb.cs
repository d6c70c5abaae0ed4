[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://smartwebgateway.com/servicecontract", ConfigurationName="ISmartWeb")]
public interface ISmartWeb
{

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetPingResponse", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetPingResponseResponse")]
    SmartWebWebRole.Contracts.SmartWebPingResponse GetPingResponse(string SubscriberId, string Token, string PublisherId);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetPingResponse", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetPingResponseResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.SmartWebPingResponse> GetPingResponseAsync(string SubscriberId, string Token, string PublisherId);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetVitalStatistics", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetVitalStatisticsResponse")]
    SmartWebWebRole.Contracts.SmartWebVitalStatisticsResponse GetVitalStatistics(string SubscriberId, string Token, string PublisherId);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetVitalStatistics", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetVitalStatisticsResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.SmartWebVitalStatisticsResponse> GetVitalStatisticsAsync(string SubscriberId, string Token, string PublisherId);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCryptoDeviceResponse", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCryptoDeviceResponseRespons" +
        "e")]
    SmartWebWebRole.Contracts.SmartWebCryptDeviceResponse GetCryptoDeviceResponse(string SubscriberId, string Token, string PublisherId);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCryptoDeviceResponse", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCryptoDeviceResponseRespons" +
        "e")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.SmartWebCryptDeviceResponse> GetCryptoDeviceResponseAsync(string SubscriberId, string Token, string PublisherId);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetTaxInfo", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetTaxInfoResponse")]
    SmartWebWebRole.Contracts.PritatixTaxResponse GetTaxInfo(string SubscriberId, string Token, string PublisherId, string ParcelID);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetTaxInfo", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetTaxInfoResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.PritatixTaxResponse> GetTaxInfoAsync(string SubscriberId, string Token, string PublisherId, string ParcelID);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByName", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByNameResponse")]
    SmartWebWebRole.Contracts.ORBasicInfoResponse GetORBasicInfoByName(string SubscriberId, string Token, string PublisherId, string Name);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByName", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByNameResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORBasicInfoResponse> GetORBasicInfoByNameAsync(string SubscriberId, string Token, string PublisherId, string Name);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByDate", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByDateResponse")]
    SmartWebWebRole.Contracts.ORBasicInfoResponse GetORBasicInfoByDate(string SubscriberId, string Token, string PublisherId, string Date);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByDate", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByDateResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORBasicInfoResponse> GetORBasicInfoByDateAsync(string SubscriberId, string Token, string PublisherId, string Date);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByTransactionId", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByTransactionIdRespon" +
        "se")]
    SmartWebWebRole.Contracts.ORBasicInfoResponse GetORBasicInfoByTransactionId(string SubscriberId, string Token, string PublisherId, string TransactionId);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByTransactionId", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByTransactionIdRespon" +
        "se")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORBasicInfoResponse> GetORBasicInfoByTransactionIdAsync(string SubscriberId, string Token, string PublisherId, string TransactionId);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByLegalDescription" +
        "", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByLegalDescriptionRespo" +
        "nse")]
    SmartWebWebRole.Contracts.ORBasicInfoResponse GetORBasicInfoByLegalDescription(string SubscriberId, string Token, string PublisherId, string LegalDescription);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByLegalDescription" +
        "", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORBasicInfoByLegalDescriptionRespo" +
        "nse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORBasicInfoResponse> GetORBasicInfoByLegalDescriptionAsync(string SubscriberId, string Token, string PublisherId, string LegalDescription);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetMortgageByName", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetMortgageByNameResponse")]
    SmartWebWebRole.Contracts.ORDetailResponse GetMortgageByName(string SubscriberId, string Token, string PublisherId, string BorrowerName);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetMortgageByName", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetMortgageByNameResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORDetailResponse> GetMortgageByNameAsync(string SubscriberId, string Token, string PublisherId, string BorrowerName);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetLienByName", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetLienByNameResponse")]
    SmartWebWebRole.Contracts.ORDetailResponse GetLienByName(string SubscriberId, string Token, string PublisherId, string BorrowerName);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetLienByName", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetLienByNameResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORDetailResponse> GetLienByNameAsync(string SubscriberId, string Token, string PublisherId, string BorrowerName);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORByBookPage", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORByBookPageResponse")]
    SmartWebWebRole.Contracts.ORDetailResponse GetORByBookPage(string SubscriberId, string Token, string PublisherId, string Book, string Page);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORByBookPage", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORByBookPageResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORDetailResponse> GetORByBookPageAsync(string SubscriberId, string Token, string PublisherId, string Book, string Page);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORByReferenceNo", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORByReferenceNoResponse")]
    SmartWebWebRole.Contracts.ORDetailResponse GetORByReferenceNo(string SubscriberId, string Token, string PublisherId, string ReferenceNo);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORByReferenceNo", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetORByReferenceNoResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORDetailResponse> GetORByReferenceNoAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetImageNameByReferenceNo", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetImageNameByReferenceNoResponse")]
    SmartWebWebRole.Contracts.ORImageNameResponse GetImageNameByReferenceNo(string SubscriberId, string Token, string PublisherId, string ReferenceNo);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetImageNameByReferenceNo", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetImageNameByReferenceNoResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORImageNameResponse> GetImageNameByReferenceNoAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageByReferenceNo", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageByReferenceNoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(www.microsoft.com.practices.EnterpriseLibrary._2007._01.wcf.validation.ValidationFault), Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageByReferenceNoVal" +
        "idationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
    SmartWebWebRole.Contracts.ORCertifiedImageByReferenceResponseSync GetCertifiedImageByReferenceNo(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageByReferenceNo", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageByReferenceNoResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORCertifiedImageByReferenceResponseSync> GetCertifiedImageByReferenceNoAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageByReferenceNoAndSendEmail", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageByReferenceNoAndSend" +
        "EmailResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(www.microsoft.com.practices.EnterpriseLibrary._2007._01.wcf.validation.ValidationFault), Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageByReferenceNoAndSend" +
        "EmailValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
    SmartWebWebRole.Contracts.ORCertifiedImageByReferenceResponseSync GetCertifiedImageByReferenceNoAndSendEmail(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef, string EmailID);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageByReferenceNoAndSend" +
        "Email", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageByReferenceNoAndSend" +
        "EmailResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORCertifiedImageByReferenceResponseSync> GetCertifiedImageByReferenceNoAndSendEmailAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef, string EmailID);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetValidateImageByReferenceNo", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetValidateImageByReferenceNoResponse")]
    SmartWebWebRole.Contracts.ORImageNameResponse GetValidateImageByReferenceNo(string SubscriberId, string Token, string PublisherId, string ReferenceNo);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetValidateImageByReferenceNo", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetValidateImageByReferenceNoResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORImageNameResponse> GetValidateImageByReferenceNoAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/VerifyDocumentByCode", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/VerifyDocumentByCodeResponse")]
    SmartWebWebRole.Contracts.VerifyDocumentResponse VerifyDocumentByCode(string SubscriberId, string Token, string PublisherId, string Code);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/VerifyDocumentByCode", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/VerifyDocumentByCodeResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.VerifyDocumentResponse> VerifyDocumentByCodeAsync(string SubscriberId, string Token, string PublisherId, string Code);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/ValidateCertifiedORDoc", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/ValidateCertifiedORDocResponse")]
    SmartWebWebRole.Contracts.VerifyCertifiedDocResponse ValidateCertifiedORDoc(string SubscriberId, string Token, string PublisherId, byte[] SigningCertificateIn, System.DateTime DocDateTime);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/ValidateCertifiedORDoc", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/ValidateCertifiedORDocResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.VerifyCertifiedDocResponse> ValidateCertifiedORDocAsync(string SubscriberId, string Token, string PublisherId, byte[] SigningCertificateIn, System.DateTime DocDateTime);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/ValidateCertifiedCourtDoc", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/ValidateCertifiedCourtDocResponse")]
    SmartWebWebRole.Contracts.VerifyCertifiedDocResponse ValidateCertifiedCourtDoc(string SubscriberId, string Token, string PublisherId, byte[] SigningCertificateIn, System.DateTime DocDateTime);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/ValidateCertifiedCourtDoc", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/ValidateCertifiedCourtDocResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.VerifyCertifiedDocResponse> ValidateCertifiedCourtDocAsync(string SubscriberId, string Token, string PublisherId, byte[] SigningCertificateIn, System.DateTime DocDateTime);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/SendLevel3EmailMessage", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/SendLevel3EmailMessageResponse")]
    SmartWebWebRole.Contracts.GenericRecordResponse SendLevel3EmailMessage(string SubscriberId, string Token, string PublisherId, string EmailID, string HTMLBody, string TextBody, string MailSubject);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/SendLevel3EmailMessage", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/SendLevel3EmailMessageResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.GenericRecordResponse> SendLevel3EmailMessageAsync(string SubscriberId, string Token, string PublisherId, string EmailID, string HTMLBody, string TextBody, string MailSubject);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/SendCertifiedORImageByReferenceNo", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/SendCertifiedORImageByReferenceNoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(www.microsoft.com.practices.EnterpriseLibrary._2007._01.wcf.validation.ValidationFault), Action="http://smartwebgateway.com/servicecontract/ISmartWeb/SendCertifiedORImageByReferenceNoV" +
        "alidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
    SmartWebWebRole.Contracts.ORCertifiedImageByReferenceResponseAsync SendCertifiedORImageByReferenceNo(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef, string EmailID);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/SendCertifiedORImageByReferenceNo", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/SendCertifiedORImageByReferenceNoResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORCertifiedImageByReferenceResponseAsync> SendCertifiedORImageByReferenceNoAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef, string EmailID);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/SendCertifiedORImages", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/SendCertifiedORImagesResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(www.microsoft.com.practices.EnterpriseLibrary._2007._01.wcf.validation.ValidationFault), Action="http://smartwebgateway.com/servicecontract/ISmartWeb/SendCertifiedORImagesValidationFaul" +
        "tFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
    SmartWebWebRole.Contracts.ORCertifiedImagesResponseAsync SendCertifiedORImages(string SubscriberId, string Token, string PublisherId, System.Collections.Generic.List<SmartWebWebRole.Contracts.CertORImagesRequest> ORRecords, string UserRef, string EmailID);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/SendCertifiedORImages", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/SendCertifiedORImagesResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORCertifiedImagesResponseAsync> SendCertifiedORImagesAsync(string SubscriberId, string Token, string PublisherId, System.Collections.Generic.List<SmartWebWebRole.Contracts.CertORImagesRequest> ORRecords, string UserRef, string EmailID);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageAsync", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageAsyncResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(www.microsoft.com.practices.EnterpriseLibrary._2007._01.wcf.validation.ValidationFault), Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageAsyncValida" +
        "tionFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
    SmartWebWebRole.Contracts.ORImageNameResponse GetCertifiedImageAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef, string UniqueCode);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageAsync", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedImageAsyncResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.ORImageNameResponse> GetCertifiedImageAsyncAsync(string SubscriberId, string Token, string PublisherId, string ReferenceNo, string UserRef, string UniqueCode);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedCourtImageAsync", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedCourtImageAsyncResponse")]
    SmartWebWebRole.Contracts.CourtImageNameResponse GetCertifiedCourtImageAsync(string SubscriberId, string Token, string PublisherId, string DocketID, string DocketDescription, string CaseNo, string CaseType, string UserRef, string UniqueCode);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedCourtImageAsync", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetCertifiedCourtImageAsyncResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.CourtImageNameResponse> GetCertifiedCourtImageAsyncAsync(string SubscriberId, string Token, string PublisherId, string DocketID, string DocketDescription, string CaseNo, string CaseType, string UserRef, string UniqueCode);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetTrafficCitation", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetTrafficCitationResponse")]
    SmartWebWebRole.Contracts.SmartWebTrafficResponse GetTrafficCitation(string SubscriberId, string Token, string PublisherId, string CaseNumber);

    [System.ServiceModel.OperationContractAttribute(Action="http://smartwebgateway.com/servicecontract/ISmartWeb/GetTrafficCitation", ReplyAction="http://smartwebgateway.com/servicecontract/ISmartWeb/GetTrafficCitationResponse")]
    System.Threading.Tasks.Task<SmartWebWebRole.Contracts.SmartWebTrafficResponse> GetTrafficCitationAsync(string SubscriberId, string Token, string PublisherId, string CaseNumber);
}
