namespace Landmark.Application.Services.Redaction.DortedexIndexProxy {
    using System.Xml.Serialization;

    /// <summary>
    /// Index data file the provider exchanges for a document (the "Index\" folder of the file
    /// share): the document id and its field values, each a field item, subfield item, instance
    /// and text. Written from QuameRen's reads and writes.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Document {

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DocumentIdentifier { get; set; }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Value", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public DocumentValuesValue[] Values { get; set; }
    }

    public class DocumentValuesValue {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FieldItem { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SubFieldItem { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Instance { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Text { get; set; }
    }
}
