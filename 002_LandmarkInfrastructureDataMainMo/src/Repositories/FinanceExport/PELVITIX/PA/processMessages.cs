namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.PA
{
    /// <summary>
    /// The message pa001ProjExpInbndBp.process takes: one project expenditure document.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class processRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://xmlns.oracle.com/pa001ProjExpInbndApp/pa001ProjExpInbndPr/pa001ProjExpInbndBp", Order=0)]
        public ProjectExpenditure ProjectExpenditure;
    }

    /// <summary>
    /// The reply of pa001ProjExpInbndBp.process: the handshake with its status and message.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class processResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://xmlns.oracle.com/pa001ProjExpInbndApp/pa001ProjExpInbndPr/pa001ProjExpInbndBp", Order=0)]
        public Handshake Handshake;
    }
}
