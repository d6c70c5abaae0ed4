// Data contracts of the SmartWeb gateway service that ISmartWeb/SmartWebClient name and that the
// service reference left out. Only ORCertifiedImageByReferenceResponseSync is read (TrieDataHelper),
// so only its members are written; the others carry what the service sends as extension data.
namespace SmartWebWebRole.Contracts
{
    using System.Runtime.Serialization;

    [DataContract(Name = "SmartWebPingResponse", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class SmartWebPingResponse : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "SmartWebVitalStatisticsResponse", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class SmartWebVitalStatisticsResponse : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "SmartWebCryptDeviceResponse", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class SmartWebCryptDeviceResponse : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "PritatixTaxResponse", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class PritatixTaxResponse : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "ORBasicInfoResponse", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class ORBasicInfoResponse : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "ORDetailResponse", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class ORDetailResponse : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "ORImageNameResponse", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class ORImageNameResponse : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "ORCertifiedImageByReferenceResponseAsync", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class ORCertifiedImageByReferenceResponseAsync : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "ORCertifiedImagesResponseAsync", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class ORCertifiedImagesResponseAsync : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "VerifyDocumentResponse", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class VerifyDocumentResponse : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "VerifyCertifiedDocResponse", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class VerifyCertifiedDocResponse : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "GenericRecordResponse", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class GenericRecordResponse : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "CourtImageNameResponse", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class CourtImageNameResponse : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "SmartWebTrafficResponse", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class SmartWebTrafficResponse : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "CertORImagesRequest", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class CertORImagesRequest : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }

    [DataContract(Name = "ORCertifiedImageByReferenceResponseSync", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class ORCertifiedImageByReferenceResponseSync : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public WebSvcResponse websvcresponse { get; set; }
    }

    [DataContract(Name = "WebSvcResponse", Namespace = "http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class WebSvcResponse : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public int ResponseCode { get; set; }

        [DataMember]
        public string ResponseDetails { get; set; }
    }
}

// Enterprise Library validation fault that the SmartWeb operations declare as their fault contract.
namespace www.microsoft.com.practices.EnterpriseLibrary._2007._01.wcf.validation
{
    using System.Runtime.Serialization;

    [DataContract(Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
    public partial class ValidationFault : IExtensibleDataObject { public ExtensionDataObject ExtensionData { get; set; } }
}
