#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
public delegate void completeOrderCompletedEventHandler(object sender, completeOrderCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
public delegate void createOrderCompletedEventHandler(object sender, createOrderCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
public delegate void getOrderInfoCompletedEventHandler(object sender, getOrderInfoCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
public delegate void isAuthorizedCompletedEventHandler(object sender, isAuthorizedCompletedEventArgs e);

namespace VELNEDOR.ABT_WS {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://xmlns.oracle.com/gl002JournalIntfInbdApp/gl002JournalIntfInbdPr/gl002JournalInbdBp", ConfigurationName="QUASALIA_WS.gl002JournalInbdBp")]
    public interface gl002JournalInbdBp {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xmlns.oracle.com/gl002JournalIntfInbdApp/gl002JournalIntfInbdPr/gl002JournalInbdBp/gl002JournalInbdBp/processRequest", ReplyAction="http://xmlns.oracle.com/gl002JournalIntfInbdApp/gl002JournalIntfInbdPr/gl002JournalInbdBp/gl002JournalInbdBp/processResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        processResponse process(processRequest request);
    }
}

#pragma warning restore 1591
