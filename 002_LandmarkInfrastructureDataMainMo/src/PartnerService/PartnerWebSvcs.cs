using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Landmark.Infrastructure.Data.MainModule.PartnerService
{
    /// <summary>
    /// SOAP client of nCourt's partner web services (the web reference NCourtCreditCardProvider calls):
    /// MakePayment sends one card or ACH payment and returns the authorization. The service's XML
    /// namespace is not in the sources; the ASP.NET default is used.
    /// </summary>
    [WebServiceBinding(Name = "PartnerWebSvcsSoap", Namespace = PartnerWebSvcs.ServiceNamespace)]
    [DesignerCategory("code")]
    public class PartnerWebSvcs : SoapHttpClientProtocol
    {
        internal const string ServiceNamespace = "http://tempuri.org/";

        [SoapDocumentMethod(ServiceNamespace + "MakePayment", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AuthorizationReturn MakePayment(string clerkID, string paidName, string receiptNumber, double amount, PaymentInfo paymentInfo, string accountNumber, string password)
        {
            return (AuthorizationReturn)Invoke("MakePayment", new object[] { clerkID, paidName, receiptNumber, amount, paymentInfo, accountNumber, password })[0];
        }
    }

    [XmlType(Namespace = PartnerWebSvcs.ServiceNamespace)]
    public class PaymentInfo
    {
        public string PaymentType { get; set; }
        public string PaidName { get; set; }
        public string AddressStreet { get; set; }
        public string AddressCity { get; set; }
        public string AddressState { get; set; }
        public string AddressZip { get; set; }
        public string CardType { get; set; }
        public string Email { get; set; }
        public string CardNum { get; set; }
        public string CVVCode { get; set; }
        public string ExpMonth { get; set; }
        public string ExpYear { get; set; }
        public string ACH_AccountNum { get; set; }
        public string ACH_CheckName { get; set; }
        public string ACH_CheckNum { get; set; }
        public string ACH_RoutingNum { get; set; }
        public string ACH_CheckType { get; set; }
        public string ACH_IDNumber { get; set; }
        public string ACH_IDType { get; set; }
        public string Channel { get; set; }
    }

    [XmlType(Namespace = PartnerWebSvcs.ServiceNamespace)]
    public class AuthorizationReturn
    {
        public bool AuthorizationSuccess { get; set; }
        public string AuthorizationMessage { get; set; }
        public string AuthorizationInvoice { get; set; }
    }

    /// <summary>Completion of an asynchronous call, with the reply's values.</summary>
    public abstract class PartnerCallCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] _results;

        protected PartnerCallCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            _results = results;
        }

        protected object Value
        {
            get
            {
                RaiseExceptionIfNecessary();
                return _results[0];
            }
        }
    }

    public class MakePaymentCompletedEventArgs : PartnerCallCompletedEventArgs
    {
        public MakePaymentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }

        public AuthorizationReturn Result { get { return (AuthorizationReturn)Value; } }
    }

    public class PayCitationsCompletedEventArgs : PartnerCallCompletedEventArgs
    {
        public PayCitationsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
    }

    public class PayCitationsSecureCompletedEventArgs : PartnerCallCompletedEventArgs
    {
        public PayCitationsSecureCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
    }

    public class CalcConvenienceFeeByAmountCompletedEventArgs : PartnerCallCompletedEventArgs
    {
        public CalcConvenienceFeeByAmountCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
    }

    public class CalcConvenienceFeeCompletedEventArgs : PartnerCallCompletedEventArgs
    {
        public CalcConvenienceFeeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
    }
}
