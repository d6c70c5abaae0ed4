#pragma warning disable 1591

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard {
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/TransactionData.xsd")]
    public enum AccountTypeEnum {
        
        None,
        
        Savings,
        
        Checking,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/TransactionData.xsd")]
    public enum CheckNumberPositionEnum {
        
        None,
        
        Right,
        
        Center,
        
        Left,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/TransactionData.xsd")]
    public enum CustomFieldEnum {
        
        None,
        
        CustomData1,
        
        CustomData2,
        
        CustomData3,
        
        CustomData4,
        
        CustomData5,
        
        CustomData6,
    }
}

#pragma warning restore 1591
