using System.Xml.Serialization;

// The parts of the NewVision request and response groups that PriaClasses.PriaClasses.cs names:
// REQUEST_GROUP / REQUEST / PRIA_REQUEST / PACKAGE / PRIA_DOCUMENT, and RESPONSE_GROUP / RESPONSE.
namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.NewVision
{
    [XmlType(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class REQUEST_GROUPSUBMITTING_PARTY
    {
        public REQUEST_GROUPSUBMITTING_PARTYPREFERRED_RESPONSE PREFERRED_RESPONSE { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class REQUEST_GROUPREQUEST
    {
        public REQUEST_GROUPREQUESTPRIA_REQUEST PRIA_REQUEST { get; set; }

        [XmlAttribute]
        public string InternalAccountIdentifier { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class REQUEST_GROUPREQUESTPRIA_REQUEST
    {
        public REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGE PACKAGE { get; set; }

        public REQUEST_GROUPREQUESTPRIA_REQUESTTRANSACTION_IDENTIFIER TRANSACTION_IDENTIFIER { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGE
    {
        public REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENT PRIA_DOCUMENT { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTPARTIES
    {
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTCONSIDERATION
    {
        [XmlAttribute]
        public decimal _Amount { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class RESPONSE
    {
        public PRIA_RESPONSE PRIA_RESPONSE { get; set; }

        [XmlAttribute]
        public string InternalAccountIdentifier { get; set; }
    }
}
