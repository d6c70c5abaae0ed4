namespace Landmark.Wpf.Client.Helper.ServiceHelper
{
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="https://ccis-prod.example/ccis", ConfigurationName="CCIS3Service.ICcisGetService")]
    public interface ICcisGetService
    {
        
        [OperationContractAttribute(Action="https://ccis-prod.example/ccis/ICcisGetService/GetFilingDocument", ReplyAction="https://ccis-prod.example/ccis/ICcisGetService/GetFilingDocumentResponse")]
        ElectronicDocumentReply GetFilingDocument(AsmRole asmRole, CaseIdentifierType identifierType, string identifier, string filingId, string pageNumber, string documentId, string redact);

        [OperationContractAttribute(Action="https://ccis-prod.example/ccis/ICcisGetService/GetFilingDocument", ReplyAction="https://ccis-prod.example/ccis/ICcisGetService/GetFilingDocumentResponse")]
        System.Threading.Tasks.Task<ElectronicDocumentReply> GetFilingDocumentAsync(AsmRole asmRole, CaseIdentifierType identifierType, string identifier, string filingId, string pageNumber, string documentId, string redact);
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="FileFormat", Namespace="https://ccis-prod.example/ccis")]
    public enum FileFormat
    {
        
        [EnumMember()]
        USE_NATIVE = 0,
        
        [EnumMember()]
        TIFF = 1,
        
        [EnumMember()]
        PDF = 2,
        
        [EnumMember()]
        JPEG = 3,
        
        [EnumMember()]
        RTF = 4,
        
        [EnumMember()]
        UNKNOWN = 5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="Status", Namespace="https://ccis-prod.example/ccis")]
    public enum Status
    {
        
        [EnumMember()]
        PROCESSING = 0,
        
        [EnumMember()]
        OK = 1,
        
        [EnumMember()]
        CASE_IDENTIFIER_CANNOT_BE_NULL = 2,
        
        [EnumMember()]
        UCN_NOT_FOUND = 3,
        
        [EnumMember()]
        CASE_IS_VOIDED = 4,
        
        [EnumMember()]
        UNSPECIFIED_ERROR = 5,
        
        [EnumMember()]
        SYSTEM_IS_UNDER_MAINTENANCE = 6,
        
        [EnumMember()]
        AUTHORIZATION_FAILED = 7,
        
        [EnumMember()]
        ITEM_IS_VOIDED = 8,
        
        [EnumMember()]
        SEQUENCE_NOT_FOUND = 9,
        
        [EnumMember()]
        NOT_IMPLEMENTED = 10,
        
        [EnumMember()]
        PARTY_TRACKING_ID_NOT_FOUND = 11,
        
        [EnumMember()]
        FILING_ID_NOT_FOUND = 12,
        
        [EnumMember()]
        REPRESENTATION_IDENTIFIER_CANNOT_BE_NULL = 13,
        
        [EnumMember()]
        MUGSHOT_ID_NOT_FOUND = 14,
    }

}
