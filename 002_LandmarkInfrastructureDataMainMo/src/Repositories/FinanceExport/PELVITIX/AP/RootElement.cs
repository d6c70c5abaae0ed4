namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AP {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://TargetNamespace.com/ap001APInvoicesIntfInb")]
    public partial class RootElement {
        
        private RootElementHDR hDRField;
        
        private RootElementB1[] b1Field;
        
        private RootElementFTR fTRField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RootElementHDR HDR {
            get {
                return this.hDRField;
            }
            set {
                this.hDRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("B1", Order=1)]
        public RootElementB1[] B1 {
            get {
                return this.b1Field;
            }
            set {
                this.b1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public RootElementFTR FTR {
            get {
                return this.fTRField;
            }
            set {
                this.fTRField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://TargetNamespace.com/ap001APInvoicesIntfInb")]
    public partial class RootElementHDR {
        
        private string hEADERField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string HEADER {
            get {
                return this.hEADERField;
            }
            set {
                this.hEADERField = value;
            }
        }
    }
}
