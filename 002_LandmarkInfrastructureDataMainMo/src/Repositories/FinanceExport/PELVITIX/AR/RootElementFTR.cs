namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AR {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://TargetNamespace.com/ar001CustAndInvoicesInbd")]
    public partial class RootElementFTR {
        
        private string fOOTERField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FOOTER {
            get {
                return this.fOOTERField;
            }
            set {
                this.fOOTERField = value;
            }
        }
    }
}
