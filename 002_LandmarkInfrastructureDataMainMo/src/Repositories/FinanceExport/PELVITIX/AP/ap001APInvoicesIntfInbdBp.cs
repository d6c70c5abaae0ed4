#pragma warning disable 1591

namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AP
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://xmlns.oracle.com/ap001APInvoicesIntfInbdApp/ap001APInvoicesIntfInbdPr/ap001APInvoicesIntfInbdBp", ConfigurationName="ap001APInvoicesIntfInbdBp")]
    public interface ap001APInvoicesIntfInbdBp
    {
        [System.ServiceModel.OperationContractAttribute(Action="process", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        processResponse process(processRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="process", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Threading.Tasks.Task<processResponse> processAsync(processRequest request);
    }
}

#pragma warning restore 1591
