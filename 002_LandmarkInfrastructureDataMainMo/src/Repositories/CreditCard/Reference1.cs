#pragma warning disable 1591

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard {
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ePayments.com/PPI")]
    public enum CustomerAccountActionEnum {
        
        Register,
        
        Modify,
        
        Unenroll,
        
        Unregister,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ePayments.com/PPIPayment")]
    public enum FeeSegmentType {
        
        Customer,
        
        Client,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ePayments.com/PPI")]
    public enum PPIFinancialType {
        
        ABA,
        
        Card,
    }
}

#pragma warning restore 1591
