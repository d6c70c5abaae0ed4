using System.Xml.Serialization;

// PRIA 2.4 document classes, as Package builds them (version 2.4.1).
namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.pria24
{
    [XmlRoot("PRIA_DOCUMENT")]
    public class PRIA_DOCUMENT_Type
    {
        [XmlElement("GRANTOR")]
        public PRIA_GRANTOR_Type[] GRANTOR { get; set; }

        [XmlElement("GRANTEE")]
        public PRIA_GRANTEE_Type[] GRANTEE { get; set; }

        public PRIA_PARTIES_Type PARTIES { get; set; }

        public PRIA_EXECUTION_Type EXECUTION { get; set; }

        [XmlElement("EMBEDDED_FILE")]
        public PRIA_EMBEDDED_FILE_Type[] EMBEDDED_FILE { get; set; }

        [XmlAttribute]
        public string _Code { get; set; }

        [XmlAttribute]
        public string PRIAVersionIdentifier { get; set; }

        [XmlAttribute]
        public PRIA_RecordableDocumentTypeEnumerated RecordableDocumentType { get; set; }

        [XmlAttribute]
        public string RecordableDocumentTypeOtherDescription { get; set; }

        [XmlAttribute]
        public string DocumentNonRecordableIndicator { get; set; }
    }

    public enum PRIA_RecordableDocumentTypeEnumerated { Other }

    public class PRIA_EXECUTION_Type
    {
        [XmlAttribute]
        public string _City { get; set; }
        [XmlAttribute]
        public string _Date { get; set; }
        [XmlAttribute]
        public string _State { get; set; }
    }

    public class PRIA_PARTIES_Type
    {
        [XmlElement("_PREPARED_BY_PARTY")]
        public PRIA_PARTIES_PREPARED_BY_PARTY_Type[] _PREPARED_BY_PARTY { get; set; }

        [XmlElement("_RETURN_TO_PARTY")]
        public PRIA_PARTIES_RETURN_TO_PARTY_Type[] _RETURN_TO_PARTY { get; set; }
    }

    public class PRIA_GRANTOR_Type
    {
        [XmlAttribute]
        public string NonPersonEntityIndicator { get; set; }
        [XmlAttribute]
        public string _LastName { get; set; }
        [XmlAttribute]
        public string _FirstName { get; set; }
        [XmlAttribute]
        public string _MiddleName { get; set; }
        [XmlAttribute]
        public string _UnparsedName { get; set; }
    }

    public class PRIA_GRANTEE_Type
    {
        [XmlAttribute]
        public string NonPersonEntityIndicator { get; set; }
        [XmlAttribute]
        public string _LastName { get; set; }
        [XmlAttribute]
        public string _FirstName { get; set; }
        [XmlAttribute]
        public string _MiddleName { get; set; }
        [XmlAttribute]
        public string _UnparsedName { get; set; }
    }

    public class PRIA_PARTIES_PREPARED_BY_PARTY_Type
    {
        [XmlAttribute]
        public string NonPersonEntityIndicator { get; set; }
        [XmlAttribute]
        public string _UnparsedName { get; set; }
    }

    public class PRIA_PARTIES_RETURN_TO_PARTY_Type
    {
        [XmlAttribute]
        public string NonPersonEntityIndicator { get; set; }
        [XmlAttribute]
        public string _UnparsedName { get; set; }
    }

    public class PRIA_EMBEDDED_FILE_Type
    {
        public DOCUMENT_Type DOCUMENT { get; set; }
        [XmlAttribute]
        public string EmbeddedFileType { get; set; }
        [XmlAttribute]
        public string EmbeddedFileName { get; set; }
        [XmlAttribute]
        public string FileDescription { get; set; }
        [XmlAttribute]
        public string FileEncodingType { get; set; }
        [XmlAttribute]
        public string MIMEType { get; set; }
    }
}
