using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.pria24
{
    /// <summary>
    /// The DOCUMENT element of a PRIA 2.4 embedded file: the file's content as base64 text, with
    /// the document's identifier and whether it is a non-recordable attachment.
    /// </summary>
    [Serializable]
    public class DOCUMENT_Type
    {
        [XmlText]
        [XmlAnyElement]
        public XmlNode[] Any { get; set; }

        [XmlAttribute]
        public string _UniqueIdentifier { get; set; }

        [XmlAttribute]
        public string DocumentNonRecordableIndicator { get; set; }

        [XmlAttribute]
        public string _Code { get; set; }

        [XmlAttribute]
        public PRIA_RecordableDocumentTypeEnumerated _RecordableDocumentType { get; set; }

        /// <summary>The base64 text of the content.</summary>
        [XmlIgnore]
        public string Value
        {
            get { return Any == null ? null : string.Concat(Any.Select(n => n.Value)); }
            set { Any = value == null ? null : new XmlNode[] { new XmlDocument().CreateTextNode(value) }; }
        }
    }
}
