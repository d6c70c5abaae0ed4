namespace Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://landaVio.com/WebService")]
    public class DocumentSubset : object, System.ComponentModel.INotifyPropertyChanged {
        
        private AbstractionSubset[] abstractionField;
        
        private FieldSubset fieldsField;
        
        private BinderSubset binderInformationField;
        
        private PageThumbnailSubset pageThumbnailsField;
        
        private bool documentDataField;
        
        private bool processingInformationField;
        
        private RedactionSubset redactionsField;
        
        private FragmentSubset fragmentsField;
        
        private bool checkOutInformationField;
        
        private bool historyField;
        
        private bool propertiesField;
        
        private bool annotationsField;
        
        private DocumentAttributeSubset documentAttributesField;
        
        private bool dataContainersField;
        
        public DocumentSubset() {
            this.documentDataField = false;
            this.processingInformationField = false;
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public AbstractionSubset[] Abstraction {
            get {
                return this.abstractionField;
            }
            set {
                this.abstractionField = value;
                this.RaisePropertyChanged("Abstraction");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public FieldSubset Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
                this.RaisePropertyChanged("Fields");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public BinderSubset BinderInformation {
            get {
                return this.binderInformationField;
            }
            set {
                this.binderInformationField = value;
                this.RaisePropertyChanged("BinderInformation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public PageThumbnailSubset PageThumbnails {
            get {
                return this.pageThumbnailsField;
            }
            set {
                this.pageThumbnailsField = value;
                this.RaisePropertyChanged("PageThumbnails");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool documentData {
            get {
                return this.documentDataField;
            }
            set {
                this.documentDataField = value;
                this.RaisePropertyChanged("documentData");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool processingInformation {
            get {
                return this.processingInformationField;
            }
            set {
                this.processingInformationField = value;
                this.RaisePropertyChanged("processingInformation");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RedactionSubset redactions {
            get {
                return this.redactionsField;
            }
            set {
                this.redactionsField = value;
                this.RaisePropertyChanged("redactions");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FragmentSubset fragments {
            get {
                return this.fragmentsField;
            }
            set {
                this.fragmentsField = value;
                this.RaisePropertyChanged("fragments");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool checkOutInformation {
            get {
                return this.checkOutInformationField;
            }
            set {
                this.checkOutInformationField = value;
                this.RaisePropertyChanged("checkOutInformation");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool history {
            get {
                return this.historyField;
            }
            set {
                this.historyField = value;
                this.RaisePropertyChanged("history");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
                this.RaisePropertyChanged("properties");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool annotations {
            get {
                return this.annotationsField;
            }
            set {
                this.annotationsField = value;
                this.RaisePropertyChanged("annotations");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DocumentAttributeSubset documentAttributes {
            get {
                return this.documentAttributesField;
            }
            set {
                this.documentAttributesField = value;
                this.RaisePropertyChanged("documentAttributes");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool dataContainers {
            get {
                return this.dataContainersField;
            }
            set {
                this.dataContainersField = value;
                this.RaisePropertyChanged("dataContainers");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
