using System.Xml.Serialization;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.Pria_2_4_1
{
    /// <summary>
    /// A PRIA 2.4.1 request group: REQUEST_GROUP / REQUEST / PRIA_REQUEST / PACKAGE / PRIA_DOCUMENT.
    /// </summary>
    [XmlRoot("REQUEST_GROUP", Namespace = "")]
    public class REQUEST_GROUP
    {
        [XmlElement("SUBMITTING_PARTY")]
        public REQUEST_GROUPSUBMITTING_PARTY[] SUBMITTING_PARTY { get; set; }

        [XmlElement("REQUEST")]
        public REQUEST_GROUPREQUEST[] REQUEST { get; set; }

        [XmlAttribute]
        public string PRIAVersionIdentifier { get; set; }
    }

    public class REQUEST_GROUPSUBMITTING_PARTY
    {
        [XmlAttribute]
        public string LoginAccountIdentifier { get; set; }
    }

    public class REQUEST_GROUPREQUEST
    {
        [XmlArray("PRIA_REQUEST")]
        [XmlArrayItem("PACKAGE", IsNullable = false)]
        public REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGE[] PRIA_REQUEST { get; set; }

        [XmlAttribute]
        public string RequestDateTime { get; set; }
    }

    public class REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGE
    {
        [XmlElement("PRIA_DOCUMENT")]
        public REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENT[] PRIA_DOCUMENT { get; set; }

        [XmlAttribute]
        public string _Identifier { get; set; }
    }

    public class REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENT
    {
        public REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTCONSIDERATION CONSIDERATION { get; set; }

        [XmlElement("EMBEDDED_FILE")]
        public REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTEMBEDDED_FILE[] EMBEDDED_FILE { get; set; }

        [XmlAttribute]
        public string _Code { get; set; }
    }
}
