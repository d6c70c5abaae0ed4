// Stand-in for PRIALibraryV24, the library of PRIA 2.4 eRecording request/response classes that
// the GSCCCA eRecording provider reads and writes: only the types and members the Landmark code
// uses. Names of the "_Type" classes are the XML element names without the suffix; simple values
// travel as attributes, groups as elements. Element names, enumerations and members follow the
// first commit's own PRIA 2.4.2 classes (024 PriaClasses/PriaRequestv242.cs).
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace PRIALibraryV24
{
    public enum PRIA_PRIARequestType_Enumerated { RecordDocuments, StatusUpdate, FeeQuote, Other }

    // Other first: it is the value a document without a (known) type takes
    public enum PRIA_RecordableDocumentTypeEnumerated
    {
        Other, AbstractofJudgment, AffidavitofDeath, Assignment,
        AssignmentofDeedofTrust, AssignmentOfMortgage, BargainAndSaleDeed,
        BlanketAssignment, Deed, DeedOfTrust, FederalTaxLien, Judgment,
        ModificationAgreementOrConsolidationAgreements, Mortgage,
        PartialSatisfactionOfLien, PowerofAttorney, QuitClaimDeed,
        Reconveyance, ReleaseofFederalTaxLien, ReleaseOfLien,
        ReleaseofStateTaxLien, SatisfactionOfLien, SatisfactionofMortgage,
        StateTaxLien, SecurityInstrument, SignatureAffidavit,
        SubordinateLienAgreement, SubstitutionofTrustee, TreasurersTaxLien,
        WarrantyDeed
    }

    public enum PRIA_RecordingEndorsementVolumeTypeEnumerated { Deed, Plat, Mortgage, Maps, Other }

    [XmlRoot("REQUEST_GROUP", Namespace = "")]
    public class PRIA_REQUEST_GROUP_Type
    {
        [XmlAttribute] public string PRIAVersionIdentifier { get; set; }
        [XmlElement] public List<PRIA_SUBMITTING_PARTY_Type> SUBMITTING_PARTY { get; set; }
        [XmlElement] public List<REQUEST_Type> REQUEST { get; set; }

        public string ToXmlString()
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(PRIA_REQUEST_GROUP_Type)).Serialize(writer, this);
                return writer.ToString();
            }
        }
    }

    public class PRIA_SUBMITTING_PARTY_Type
    {
        [XmlAttribute] public string LoginAccountIdentifier { get; set; }
    }

    public class REQUEST_Type
    {
        [XmlAttribute] public string RequestDateTime { get; set; }
        [XmlElement] public List<PRIA_KEY_Type> KEY { get; set; }
        [XmlElement] public List<PRIA_REQUEST_Type> PRIA_REQUEST { get; set; }
    }

    public class PRIA_KEY_Type
    {
        [XmlAttribute] public string _Name { get; set; }
        [XmlAttribute] public string _Value { get; set; }
    }

    public class PRIA_REQUEST_Type
    {
        [XmlAttribute] public string _SequenceIdentifier { get; set; }
        [XmlAttribute] public PRIA_PRIARequestType_Enumerated _Type { get; set; }
        [XmlElement] public List<PRIA_PACKAGE_Type> PACKAGE { get; set; }
    }

    [XmlRoot("RESPONSE_GROUP", Namespace = "")]
    public class PRIA_RESPONSE_GROUP_Type
    {
        [XmlElement] public List<RESPONSE_Type> RESPONSE { get; set; }
    }

    public class RESPONSE_Type
    {
        [XmlElement] public List<PRIA_KEY_Type> KEY { get; set; }
        [XmlElement] public List<STATUS_Type> STATUS { get; set; }
        [XmlElement] public List<RESPONSE_DATA_Type> RESPONSE_DATA { get; set; }
    }

    public class STATUS_Type
    {
        [XmlAttribute] public string _Condition { get; set; }
        [XmlAttribute] public string _Description { get; set; }
    }

    public class RESPONSE_DATA_Type
    {
        public PRIA_PACKAGE_Type PACKAGE { get; set; }
    }

    public class PRIA_PACKAGE_Type
    {
        [XmlAttribute] public string _Identifier { get; set; }
        [XmlElement] public List<PRIA_DOCUMENT_Type> PRIA_DOCUMENT { get; set; }
    }

    public class PRIA_DOCUMENT_Type
    {
        [XmlAttribute] public string _UniqueIdentifier { get; set; }
        [XmlAttribute] public string _Code { get; set; }
        [XmlAttribute] public string PRIAVersionIdentifier { get; set; }
        [XmlAttribute] public string DocumentNonRecordableIndicator { get; set; }
        [XmlAttribute] public string RecordableDocumentSequenceIdentifier { get; set; }
        [XmlIgnore] public PRIA_RecordableDocumentTypeEnumerated RecordableDocumentTypeCode { get; set; }
        /// <summary>The type as the XML carries it (024 keeps it as text); a type not listed reads as Other.</summary>
        [XmlAttribute("RecordableDocumentType")]
        public string RecordableDocumentType
        {
            get { return RecordableDocumentTypeCode.ToString(); }
            set { RecordableDocumentTypeCode = System.Enum.TryParse(value, out PRIA_RecordableDocumentTypeEnumerated type) ? type : PRIA_RecordableDocumentTypeEnumerated.Other; }
        }
        [XmlAttribute] public string RecordableDocumentTypeOtherDescription { get; set; }
        [XmlElement] public PRIA_GRANTOR_Type[] GRANTOR { get; set; }
        [XmlElement] public PRIA_GRANTEE_Type[] GRANTEE { get; set; }
        public PRIA_PARTIES_Type PARTIES { get; set; }
        public PRIA_RECORDING_ENDORSEMENT_Type RECORDING_ENDORSEMENT { get; set; }
        [XmlElement] public PRIA_EMBEDDED_FILE_Type[] EMBEDDED_FILE { get; set; }
    }

    public class PRIA_PARTIES_Type
    {
        [XmlElement] public PRIA_PARTIES_RETURN_TO_PARTY_Type[] _RETURN_TO_PARTY { get; set; }
        [XmlElement] public PRIA_PARTIES_PREPARED_BY_PARTY_Type[] _PREPARED_BY_PARTY { get; set; }
        [XmlAttribute] public string _ID { get; set; }
    }

    /// <summary>The members the return-to and the prepared-by party have in common.</summary>
    public abstract class PRIA_PARTIES_PARTY_Type : PRIA_PARTY_Type
    {
        [XmlAttribute] public string _County { get; set; }
        [XmlAttribute] public string _Country { get; set; }
        [XmlAttribute] public string _CountryCode { get; set; }
        [XmlAttribute] public string _SequenceIdentifier { get; set; }
        [XmlAttribute] public string _TitleDescription { get; set; }
    }

    public class PRIA_PARTIES_RETURN_TO_PARTY_Type : PRIA_PARTIES_PARTY_Type
    {
        [XmlAttribute] public string _TelephoneNumber { get; set; }
    }

    public class PRIA_PARTIES_PREPARED_BY_PARTY_Type : PRIA_PARTIES_PARTY_Type
    {
    }

    public abstract class PRIA_PARTY_Type
    {
        [XmlAttribute] public string _UnparsedName { get; set; }
        [XmlAttribute] public string _StreetAddress { get; set; }
        [XmlAttribute] public string _StreetAddress2 { get; set; }
        [XmlAttribute] public string _City { get; set; }
        [XmlAttribute] public string _State { get; set; }
        [XmlAttribute] public string _PostalCode { get; set; }
        [XmlAttribute] public string NonPersonEntityIndicator { get; set; }
        [XmlAttribute] public string _ID { get; set; }
    }

    public class PRIA_GRANTOR_Type : PRIA_PARTY_Type
    {
    }

    public class PRIA_GRANTEE_Type : PRIA_PARTY_Type
    {
    }

    public class PRIA_EMBEDDED_FILE_Type
    {
        [XmlAttribute] public string ID { get; set; }
        [XmlAttribute] public string EmbeddedFileType { get; set; }
        [XmlAttribute] public string MIMEType { get; set; }
        [XmlAttribute] public string FileEncodingType { get; set; }
        public PRIA_DOCUMENT_DATA_TYPE DOCUMENT { get; set; }
    }

    public class PRIA_DOCUMENT_DATA_TYPE
    {
        [XmlAttribute] public string DocumentNonRecordableIndicator { get; set; }
        [XmlText(DataType = "base64Binary")] public byte[] DATA { get; set; }
    }

    public class PRIA_RECORDING_ENDORSEMENT_Type
    {
        [XmlAttribute] public string _Volume { get; set; }
        [XmlAttribute("_VolumeType")] public PRIA_RecordingEndorsementVolumeTypeEnumerated _VolumeTypeValue { get; set; }
        [XmlAttribute] public string _InstrumentNumberIdentifier { get; set; }
        [XmlAttribute] public string _RecordedDateTime { get; set; }
        [XmlElement] public PRIA_VOLUME_PAGE_Type[] _VOLUME_PAGE { get; set; }
        public PRIA_RECORDING_ENDORSEMENT_FEES_Type _FEES { get; set; }
    }

    public class PRIA_VOLUME_PAGE_Type
    {
        [XmlAttribute] public string _NumberIdentifier { get; set; }
    }

    public class PRIA_RECORDING_ENDORSEMENT_FEES_Type
    {
        [XmlAttribute] public string _TotalAmount { get; set; }
        [XmlElement] public List<PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type> _RECORDING_FEE { get; set; }
    }

    public class PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type
    {
        [XmlAttribute] public string RecordingEndorsementFeeSequenceIdentifier { get; set; }
        [XmlAttribute] public string RecordingEndorsementFeeDescription { get; set; }
        [XmlAttribute] public string RecordingEndorsementFeeAmount { get; set; }
    }
}
