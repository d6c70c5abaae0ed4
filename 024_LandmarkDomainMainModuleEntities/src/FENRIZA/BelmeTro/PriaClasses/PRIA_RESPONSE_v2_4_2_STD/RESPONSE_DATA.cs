namespace FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("RESPONSE_DATA", Namespace="", IsNullable=false)]
    public class RESPONSE_DATA {
        
        private PRIA_RESPONSE_Type[] pRIA_RESPONSEField;
        
        [System.Xml.Serialization.XmlElementAttribute("PRIA_RESPONSE")]
        public PRIA_RESPONSE_Type[] PRIA_RESPONSE_Type {
            get {
                return this.pRIA_RESPONSEField;
            }
            set {
                this.pRIA_RESPONSEField = value;
            }
        }
    }
}
