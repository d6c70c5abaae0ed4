using System.Xml;
using System.Xml.Serialization;

// Recordation packages read and written by the eRecording worker: the Thompson Reuters
// DOCUMENT_RECORDATION (StandardBelmeTro converts it to a standard request group) and the
// LANDMARK_BELMETRO package that BelmeTroHelper endorses and returns. Only the elements the
// callers use are named; any other content of a LANDMARK_BELMETRO package is kept as it came.
namespace Landmark.Domain.MainModule.Entities
{
    [XmlRoot("DOCUMENT_RECORDATION", Namespace = "")]
    public class DOCUMENT_RECORDATION
    {
        [XmlElement("PRIA_DOCUMENT")]
        public DOCUMENT_RECORDATIONPRIA_DOCUMENT[] PRIA_DOCUMENT { get; set; }

        [XmlAttribute]
        public string PackagerNum { get; set; }
    }

    public class DOCUMENT_RECORDATIONPRIA_DOCUMENT
    {
        [XmlElement("GRANTOR")]
        public DOCUMENT_RECORDATIONPRIA_DOCUMENTNAME[] GRANTOR { get; set; }

        [XmlElement("GRANTEE")]
        public DOCUMENT_RECORDATIONPRIA_DOCUMENTNAME[] GRANTEE { get; set; }

        public DOCUMENT_RECORDATIONPRIA_DOCUMENTPARTIES PARTIES { get; set; }

        public DOCUMENT_RECORDATIONPRIA_DOCUMENTCONSIDERATION CONSIDERATION { get; set; }

        public DOCUMENT_RECORDATIONPRIA_DOCUMENTEMBEDDED_FILE EMBEDDED_FILE { get; set; }

        [XmlAttribute]
        public string _Code { get; set; }

        [XmlAttribute]
        public string _Type { get; set; }
    }

    /// <summary>A grantor, grantee or party of a recordation document.</summary>
    public class DOCUMENT_RECORDATIONPRIA_DOCUMENTNAME
    {
        [XmlAttribute]
        public string _UnparsedName { get; set; }

        [XmlAttribute]
        public string NonPersonEntityIndicator { get; set; }
    }

    public class DOCUMENT_RECORDATIONPRIA_DOCUMENTPARTIES
    {
        public DOCUMENT_RECORDATIONPRIA_DOCUMENTNAME _PREPARED_BY_PARTY { get; set; }
    }

    public class DOCUMENT_RECORDATIONPRIA_DOCUMENTCONSIDERATION
    {
        [XmlAttribute]
        public string OriginalLoanAmount { get; set; }
    }

    public class DOCUMENT_RECORDATIONPRIA_DOCUMENTEMBEDDED_FILE
    {
        /// <summary>The base64 image text.</summary>
        public string DOCUMENT { get; set; }

        [XmlAttribute]
        public string _Name { get; set; }

        [XmlAttribute]
        public string _Type { get; set; }
    }

    [XmlRoot("ONCORE_BELMETRO", Namespace = "http://pria.org")]
    public class LANDMARK_BELMETRO
    {
        public PAYMENT PAYMENT { get; set; }

        public TRANSACTION_INFO TRANSACTION_INFO { get; set; }

        public LANDMARK_BELMETRODOCUMENT_RECORDATION DOCUMENT_RECORDATION { get; set; }

        [XmlAnyElement]
        public XmlElement[] Any { get; set; }

        [XmlAnyAttribute]
        public XmlAttribute[] AnyAttr { get; set; }
    }

    public class LANDMARK_BELMETRODOCUMENT_RECORDATION
    {
        [XmlElement("PRIA_DOCUMENT")]
        public LANDMARK_BELMETRODOCUMENT_RECORDATIONPRIA_DOCUMENT[] PRIA_DOCUMENT { get; set; }

        [XmlAnyElement]
        public XmlElement[] Any { get; set; }

        [XmlAnyAttribute]
        public XmlAttribute[] AnyAttr { get; set; }
    }

    public class LANDMARK_BELMETRODOCUMENT_RECORDATIONPRIA_DOCUMENT
    {
        [XmlElement("RECORDING_ENDORSEMENT")]
        public RECORDING_ENDORSEMENT[] RECORDING_ENDORSEMENT { get; set; }

        [XmlElement("EMBEDDED_FILE")]
        public EMBEDDED_FILE[] EMBEDDED_FILE { get; set; }

        [XmlAttribute]
        public string _Code { get; set; }

        [XmlAnyElement]
        public XmlElement[] Any { get; set; }

        [XmlAnyAttribute]
        public XmlAttribute[] AnyAttr { get; set; }
    }

    public class PAYMENT
    {
        [XmlAttribute]
        public string PaymentType { get; set; }
    }

    public class TRANSACTION_INFO
    {
        [XmlAttribute]
        public string _ClerksTransactionID { get; set; }

        [XmlAttribute]
        public string _ClerksReceiptNumber { get; set; }
    }

    public class RECORDING_ENDORSEMENT
    {
        [XmlElement("_VOLUME_PAGE")]
        public _VOLUME_PAGE[] _VOLUME_PAGE { get; set; }

        [XmlElement("_FEES")]
        public _FEES[] _FEES { get; set; }

        [XmlAttribute]
        public string _NumberOfPages { get; set; }
        [XmlAttribute]
        public string _RecordedDate { get; set; }
        [XmlAttribute]
        public string _RecordedTime { get; set; }
        [XmlAttribute]
        public string _Number { get; set; }
        [XmlAttribute]
        public string _Volume { get; set; }
        [XmlAttribute]
        public string _VolumeType { get; set; }
    }

    public class _VOLUME_PAGE
    {
        [XmlAttribute]
        public string _Number { get; set; }
    }

    public class _FEES
    {
        [XmlAttribute]
        public string _TotalAmount { get; set; }
    }

    public class EMBEDDED_FILE
    {
        public DOCUMENT DOCUMENT { get; set; }

        [XmlAttribute]
        public string _MIMEType { get; set; }
        [XmlAttribute]
        public string _Description { get; set; }
        [XmlAttribute]
        public string _Name { get; set; }
    }

    /// <summary>The base64 content of an embedded file.</summary>
    public class DOCUMENT
    {
        [XmlText]
        [XmlAnyElement]
        public XmlNode[] Any { get; set; }
    }
}
