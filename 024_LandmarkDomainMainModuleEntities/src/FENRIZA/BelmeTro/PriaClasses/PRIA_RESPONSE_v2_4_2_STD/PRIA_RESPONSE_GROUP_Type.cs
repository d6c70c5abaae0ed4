using System.Xml.Serialization;

// PRIA 2.4.2 response group classes, as BelmeTroHelper builds the recorded-package response
// (elements upper case, attributes as the PRIA names give them).
namespace FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD
{
    [XmlRoot("RESPONSE_GROUP", Namespace = "")]
    public class PRIA_RESPONSE_GROUP_Type
    {
        [XmlElement("SUBMITTING_PARTY")]
        public PRIA_SUBMITTING_PARTY_Type[] SUBMITTING_PARTY { get; set; }

        public RESPONSE_Type RESPONSE { get; set; }

        [XmlAttribute]
        public string PRIAVersionIdentifier { get; set; }
    }

    public class PRIA_SUBMITTING_PARTY_Type
    {
        [XmlAttribute]
        public string LoginAccountIdentifier { get; set; }
    }

    public class RESPONSE_Type
    {
        [XmlElement("KEY")]
        public PRIA_KEY_Type[] KEY { get; set; }

        public RESPONSE_DATA RESPONSE_DATA { get; set; }

        [XmlElement("STATUS")]
        public PRIA_STATUS_Type[] STATUS { get; set; }

        [XmlAttribute]
        public string ResponseDateTime { get; set; }
    }

    public class PRIA_KEY_Type
    {
        [XmlAttribute]
        public string _Name { get; set; }

        [XmlAttribute]
        public string _Value { get; set; }
    }

    public class PRIA_STATUS_Type
    {
        [XmlAttribute]
        public string _Condition { get; set; }

        [XmlAttribute]
        public string _Description { get; set; }
    }

    public class PRIA_RESPONSE_Type
    {
        public PRIA_RECORDING_TRANSACTION_IDENTIFIER_Type RECORDING_TRANSACTION_IDENTIFIER { get; set; }

        public PRIA_PACKAGE_Type PACKAGE { get; set; }

        [XmlAttribute]
        public PRIA_PRIAResponseType_Enumerated _Type { get; set; }

        [XmlIgnore]
        public bool _TypeSpecified { get; set; }
    }

    public enum PRIA_PRIAResponseType_Enumerated { RecordingPackageResponse }

    public class PRIA_RECORDING_TRANSACTION_IDENTIFIER_Type
    {
        [XmlAttribute]
        public PRIA_RecordingTransactionIdentifierType_Enumerated _Type { get; set; }

        [XmlIgnore]
        public bool _TypeSpecified { get; set; }

        [XmlAttribute]
        public string _Value { get; set; }
    }

    public enum PRIA_RecordingTransactionIdentifierType_Enumerated { Submitter }

    public class PRIA_PACKAGE_Type
    {
        [XmlElement("PRIA_DOCUMENT")]
        public PRIA_DOCUMENT_Type[] PRIA_DOCUMENT { get; set; }
    }

    public class PRIA_DOCUMENT_Type
    {
        [XmlElement("GRANTOR")]
        public PRIA_GRANTOR_Type[] GRANTOR { get; set; }

        [XmlElement("GRANTEE")]
        public PRIA_GRANTEE_Type[] GRANTEE { get; set; }

        public PRIA_RECORDING_ENDORSEMENT_Type RECORDING_ENDORSEMENT { get; set; }

        [XmlElement("EMBEDDED_FILE")]
        public PRIA_EMBEDDED_FILE_Type[] EMBEDDED_FILE { get; set; }

        [XmlAttribute]
        public string _Code { get; set; }

        [XmlAttribute]
        public string DocumentNonRecordableIndicator { get; set; }

        [XmlAttribute]
        public PRIA_RecordableDocumentTypeEnumerated RecordableDocumentType { get; set; }

        [XmlIgnore]
        public bool RecordableDocumentTypeSpecified { get; set; }

        [XmlAttribute]
        public string RecordableDocumentTypeOtherDescription { get; set; }
    }

    public enum PRIA_RecordableDocumentTypeEnumerated { Other }

    /// <summary>A grantor or grantee of a recorded document.</summary>
    public class PRIA_PARTY_NAME_Type
    {
        [XmlAttribute]
        public string _SequenceIdentifier { get; set; }
        [XmlAttribute]
        public string NonPersonEntityIndicator { get; set; }
        [XmlAttribute]
        public string _UnparsedName { get; set; }
        [XmlAttribute]
        public string _LastName { get; set; }
        [XmlAttribute]
        public string _FirstName { get; set; }
        [XmlAttribute]
        public string _MiddleName { get; set; }
    }

    public class PRIA_GRANTOR_Type : PRIA_PARTY_NAME_Type { }

    public class PRIA_GRANTEE_Type : PRIA_PARTY_NAME_Type { }

    public class PRIA_RECORDING_ENDORSEMENT_Type
    {
        [XmlElement("_VOLUME_PAGE")]
        public PRIA_VOLUME_PAGE_Type[] _VOLUME_PAGE { get; set; }

        public PRIA_RECORDING_ENDORSEMENT_FEES_Type _FEES { get; set; }

        [XmlAttribute]
        public string _InstrumentNumberIdentifier { get; set; }
        [XmlAttribute]
        public string _RecordedDateTime { get; set; }
        [XmlAttribute]
        public string _PagesCount { get; set; }
        [XmlAttribute]
        public string _Volume { get; set; }
        [XmlAttribute]
        public PRIA_RecordingEndorsementVolumeTypeEnumerated _VolumeType { get; set; }
        [XmlIgnore]
        public bool _VolumeTypeSpecified { get; set; }
        [XmlAttribute]
        public string _VolumeTypeOtherDescription { get; set; }
    }

    public enum PRIA_RecordingEndorsementVolumeTypeEnumerated { Other }

    public class PRIA_VOLUME_PAGE_Type
    {
        [XmlAttribute]
        public string _NumberIdentifier { get; set; }
    }

    public class PRIA_RECORDING_ENDORSEMENT_FEES_Type
    {
        [XmlElement("_RECORDING_FEE")]
        public PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type[] _RECORDING_FEE { get; set; }

        [XmlAttribute]
        public string _TotalAmount { get; set; }
    }

    public class PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type
    {
        [XmlAttribute]
        public string RecordingEndorsementFeeSequenceIdentifier { get; set; }
        [XmlAttribute]
        public string RecordingEndorsementFeeAmount { get; set; }
        [XmlAttribute]
        public string RecordingEndorsementFeeDescription { get; set; }
    }

    public class PRIA_EMBEDDED_FILE_Type
    {
        /// <summary>The base64 file content.</summary>
        public string DOCUMENT { get; set; }

        [XmlAttribute]
        public string MIMEType { get; set; }
        [XmlAttribute]
        public string FileDescription { get; set; }
        [XmlAttribute]
        public string FileEncodingType { get; set; }
        [XmlAttribute]
        public string EmbeddedFileName { get; set; }
        [XmlAttribute]
        public string EmbeddedFileType { get; set; }
    }
}
