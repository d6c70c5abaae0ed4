namespace Landmark.Infrastructure.Data.MainModule.PartnerService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void PayCitationsCompletedEventHandler(object sender, PayCitationsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void PayCitationsSecureCompletedEventHandler(object sender, PayCitationsSecureCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void CalcConvenienceFeeByAmountCompletedEventHandler(object sender, CalcConvenienceFeeByAmountCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void MakePaymentCompletedEventHandler(object sender, MakePaymentCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void CalcConvenienceFeeCompletedEventHandler(object sender, CalcConvenienceFeeCompletedEventArgs e);
}
