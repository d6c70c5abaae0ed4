#pragma warning disable 1591

namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.PA
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://xmlns.oracle.com/pa001ProjExpInbndApp/pa001ProjExpInbndPr/pa001ProjExpInbndBp", ConfigurationName="pa001ProjExpInbndBp")]
    public interface pa001ProjExpInbndBp
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://xmlns.oracle.com/pa001ProjExpInbndApp/pa001ProjExpInbndPr/pa001ProjExpInbndBp/pa001ProjExpInbndBp/processRequest", ReplyAction="http://xmlns.oracle.com/pa001ProjExpInbndApp/pa001ProjExpInbndPr/pa001ProjExpInbndBp/pa001ProjExpInbndBp/processResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        processResponse process(processRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xmlns.oracle.com/pa001ProjExpInbndApp/pa001ProjExpInbndPr/pa001ProjExpInbndBp/pa001ProjExpInbndBp/processRequest", ReplyAction="http://xmlns.oracle.com/pa001ProjExpInbndApp/pa001ProjExpInbndPr/pa001ProjExpInbndBp/pa001ProjExpInbndBp/processResponse")]
        System.Threading.Tasks.Task<processResponse> processAsync(processRequest request);
    }
}

#pragma warning restore 1591
