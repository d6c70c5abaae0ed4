using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

// PRIA 1.2 recordation schema classes, as Package builds and reads them (elements upper case,
// attributes with a leading underscore).
namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.Pria
{
    [XmlRoot("DOCUMENT_RECORDATION")]
    public class DOCUMENT_RECORDATION
    {
        [XmlElement("PRIA_DOCUMENT")]
        public PRIA_DOCUMENT[] PRIA_DOCUMENT { get; set; }
    }

    public class PRIA_DOCUMENT
    {
        [XmlElement("GRANTOR")]
        public GRANTOR[] GRANTOR { get; set; }

        [XmlElement("GRANTEE")]
        public GRANTEE[] GRANTEE { get; set; }

        public PARTIES PARTIES { get; set; }

        public EXECUTION EXECUTION { get; set; }

        [XmlElement("EMBEDDED_FILE")]
        public EMBEDDED_FILE[] EMBEDDED_FILE { get; set; }

        [XmlAttribute]
        public string _Code { get; set; }

        // Left out of the serialized text at its one value; Package writes the attribute into the
        // text itself.
        [XmlAttribute, DefaultValue(PRIA_DOCUMENT_PRIAVersion.Item12)]
        public PRIA_DOCUMENT_PRIAVersion _PRIAVersion { get; set; }

        [XmlAttribute]
        public PRIA_DOCUMENT_Type _Type { get; set; }
    }

    public enum PRIA_DOCUMENT_PRIAVersion
    {
        [XmlEnum("1.2")]
        Item12
    }

    public enum PRIA_DOCUMENT_Type { Other }

    public class EXECUTION
    {
        [XmlAttribute]
        public string _City { get; set; }

        [XmlAttribute]
        public string _Date { get; set; }

        [XmlAttribute]
        public string _State { get; set; }
    }

    public class PARTIES
    {
        [XmlElement("_PREPARED_BY_PARTY")]
        public _PREPARED_BY_PARTY[] _PREPARED_BY_PARTY { get; set; }

        [XmlElement("_RETURN_TO_PARTY")]
        public _RETURN_TO_PARTY[] _RETURN_TO_PARTY { get; set; }
    }

    public class GRANTOR
    {
        [XmlAttribute]
        public GRANTOR_NonPersonEntityIndicator _NonPersonEntityIndicator { get; set; }
        [XmlAttribute]
        public string _LastName { get; set; }
        [XmlAttribute]
        public string _FirstName { get; set; }
        [XmlAttribute]
        public string _MiddleName { get; set; }
        [XmlAttribute]
        public string _UnparsedName { get; set; }
    }

    public enum GRANTOR_NonPersonEntityIndicator { Y, N }

    public class GRANTEE
    {
        [XmlAttribute]
        public GRANTEE_NonPersonEntityIndicator _NonPersonEntityIndicator { get; set; }
        [XmlAttribute]
        public string _LastName { get; set; }
        [XmlAttribute]
        public string _FirstName { get; set; }
        [XmlAttribute]
        public string _MiddleName { get; set; }
        [XmlAttribute]
        public string _UnparsedName { get; set; }
    }

    public enum GRANTEE_NonPersonEntityIndicator { Y, N }

    public class _PREPARED_BY_PARTY
    {
        [XmlAttribute]
        public _PREPARED_BY_PARTY_NonPersonEntityIndicator _NonPersonEntityIndicator { get; set; }
        [XmlAttribute]
        public string _UnparsedName { get; set; }
    }

    public enum _PREPARED_BY_PARTY_NonPersonEntityIndicator { Y, N }

    public class _RETURN_TO_PARTY
    {
        [XmlAttribute]
        public _RETURN_TO_PARTY_NonPersonEntityIndicator _NonPersonEntityIndicator { get; set; }
        [XmlAttribute]
        public string _UnparsedName { get; set; }
    }

    public enum _RETURN_TO_PARTY_NonPersonEntityIndicator { Y, N }

    public class EMBEDDED_FILE
    {
        public DOCUMENT DOCUMENT { get; set; }
        [XmlAttribute]
        public string _EncodingType { get; set; }
        [XmlAttribute]
        public string _MIMEType { get; set; }
        [XmlAttribute]
        public string _Description { get; set; }
        [XmlAttribute]
        public string _Name { get; set; }
        [XmlAttribute]
        public string _Type { get; set; }
    }

    /// <summary>The base64 content of an embedded file.</summary>
    public class DOCUMENT
    {
        [XmlText]
        [XmlAnyElement]
        public XmlNode[] Any { get; set; }
    }
}
