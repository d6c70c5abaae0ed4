namespace Landmark.Application.Services.Redaction.DortedexProxy {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ReviewedDoc {
        
        private string documentField;
        
        private string rtField;
        
        private ReviewedDocRedactedPagecollection[] redactedPagecollectionField;
        
        private ReviewedDocRedactedImagecollection[] redactedImagecollectionField;
        
        private ReviewedDocRedactedCoordinatesRedactedCoordinate[] redactedCoordinatesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Document {
            get {
                return this.documentField;
            }
            set {
                this.documentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RT {
            get {
                return this.rtField;
            }
            set {
                this.rtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RedactedPage collection", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ReviewedDocRedactedPagecollection[] RedactedPagecollection {
            get {
                return this.redactedPagecollectionField;
            }
            set {
                this.redactedPagecollectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RedactedImage collection", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ReviewedDocRedactedImagecollection[] RedactedImagecollection {
            get {
                return this.redactedImagecollectionField;
            }
            set {
                this.redactedImagecollectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("RedactedCoordinate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public ReviewedDocRedactedCoordinatesRedactedCoordinate[] RedactedCoordinates {
            get {
                return this.redactedCoordinatesField;
            }
            set {
                this.redactedCoordinatesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReviewedDocRedactedPagecollection {
        
        private string pageNoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PageNo {
            get {
                return this.pageNoField;
            }
            set {
                this.pageNoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReviewedDocRedactedImagecollection {
        
        private string pathField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReviewedDocRedactedCoordinatesRedactedCoordinate {
        
        private string pageField;
        
        private string rC1LField;
        
        private string rC1TField;
        
        private string rC1RField;
        
        private string rC1BField;
        
        private string rC2LField;
        
        private string rC2TField;
        
        private string rC2RField;
        
        private string rC2BField;
        
        private string rC3LField;
        
        private string rC3TField;
        
        private string rC3RField;
        
        private string rC3BField;
        
        private string redactedTextField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Page {
            get {
                return this.pageField;
            }
            set {
                this.pageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RC1L {
            get {
                return this.rC1LField;
            }
            set {
                this.rC1LField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RC1T {
            get {
                return this.rC1TField;
            }
            set {
                this.rC1TField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RC1R {
            get {
                return this.rC1RField;
            }
            set {
                this.rC1RField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RC1B {
            get {
                return this.rC1BField;
            }
            set {
                this.rC1BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RC2L {
            get {
                return this.rC2LField;
            }
            set {
                this.rC2LField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RC2T {
            get {
                return this.rC2TField;
            }
            set {
                this.rC2TField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RC2R {
            get {
                return this.rC2RField;
            }
            set {
                this.rC2RField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RC2B {
            get {
                return this.rC2BField;
            }
            set {
                this.rC2BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RC3L {
            get {
                return this.rC3LField;
            }
            set {
                this.rC3LField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RC3T {
            get {
                return this.rC3TField;
            }
            set {
                this.rC3TField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RC3R {
            get {
                return this.rC3RField;
            }
            set {
                this.rC3RField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RC3B {
            get {
                return this.rC3BField;
            }
            set {
                this.rC3BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RedactedText {
            get {
                return this.redactedTextField;
            }
            set {
                this.redactedTextField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class NewDataSet {
        
        private ReviewedDoc[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("ReviewedDoc")]
        public ReviewedDoc[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
