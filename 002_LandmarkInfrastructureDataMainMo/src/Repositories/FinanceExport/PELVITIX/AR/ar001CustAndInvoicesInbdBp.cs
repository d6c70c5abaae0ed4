#pragma warning disable 1591

namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AR
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://xmlns.oracle.com/ar001CustAndInvoicesInbdApp/ar001CustAndInvoicesInbdPr/ar001CustAndInvoicesInbdBp", ConfigurationName="ar001CustAndInvoicesInbdBp")]
    public interface ar001CustAndInvoicesInbdBp
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://xmlns.oracle.com/ar001CustAndInvoicesInbdApp/ar001CustAndInvoicesInbdPr/ar001CustAndInvoicesInbdBp/ar001CustAndInvoicesInbdBp/processRequest", ReplyAction="http://xmlns.oracle.com/ar001CustAndInvoicesInbdApp/ar001CustAndInvoicesInbdPr/ar001CustAndInvoicesInbdBp/ar001CustAndInvoicesInbdBp/processResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        processResponse process(processRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://xmlns.oracle.com/ar001CustAndInvoicesInbdApp/ar001CustAndInvoicesInbdPr/ar001CustAndInvoicesInbdBp/ar001CustAndInvoicesInbdBp/processRequest", ReplyAction="http://xmlns.oracle.com/ar001CustAndInvoicesInbdApp/ar001CustAndInvoicesInbdPr/ar001CustAndInvoicesInbdBp/ar001CustAndInvoicesInbdBp/processResponse")]
        System.Threading.Tasks.Task<processResponse> processAsync(processRequest request);
    }
}

#pragma warning restore 1591
