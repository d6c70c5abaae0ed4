using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    /// <summary>
    /// SOAP client of the colorado.gov CheckoutService3 (the service reference ColoradoGovCreditCardProvider
    /// calls): createOrder sends an order and returns the checkout token. The service's XML namespace is not
    /// in the sources; the one here is the service's address.
    /// </summary>
    [WebServiceBinding(Name = "CheckoutService3SoapBinding", Namespace = CheckoutService3.ServiceNamespace)]
    [DesignerCategory("code")]
    public class CheckoutService3 : SoapHttpClientProtocol
    {
        internal const string ServiceNamespace = "https://www.colorado.gov/apps/checkout/services/CheckoutService3";

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string createOrder(OrderInfo orderInfo)
        {
            return (string)Invoke("createOrder", new object[] { orderInfo })[0];
        }
    }

    [XmlType(Namespace = CheckoutService3.ServiceNamespace)]
    public class OrderInfo
    {
        public string applicationName { get; set; }
        public string localReferenceId { get; set; }
        public AccountHolderInfo accountHolderInfo { get; set; }
        public PersonInfo recipientInfo { get; set; }
        [XmlElement("notes")]
        public MapEntry[] notes { get; set; }
        [XmlElement("transactionsInfo")]
        public TransactionInfo[] transactionsInfo { get; set; }
        [XmlElement("itemsInfo")]
        public ItemInfo[] itemsInfo { get; set; }
    }

    [XmlType(Namespace = CheckoutService3.ServiceNamespace)]
    public class AccountHolderInfo
    {
        public AccountInfo accountInfo { get; set; }
        public Address address { get; set; }
    }

    [XmlType(Namespace = CheckoutService3.ServiceNamespace)]
    public class AccountInfo
    {
    }

    [XmlType(Namespace = CheckoutService3.ServiceNamespace)]
    public class Address
    {
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string address3 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zipCode { get; set; }
    }

    [XmlType(Namespace = CheckoutService3.ServiceNamespace)]
    public class PersonInfo
    {
        public Address address { get; set; }
        public string emailAddress { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public bool personIsAccountHolder { get; set; }
        public PhoneNumber phoneNumber { get; set; }
    }

    [XmlType(Namespace = CheckoutService3.ServiceNamespace)]
    public class PhoneNumber
    {
        public string areaCode { get; set; }
        public string phone { get; set; }
    }

    [XmlType(Namespace = CheckoutService3.ServiceNamespace)]
    public class MapEntry
    {
        public string key { get; set; }
        public string value { get; set; }
    }

    [XmlType(Namespace = CheckoutService3.ServiceNamespace)]
    public class TransactionInfo
    {
        public bool captured { get; set; }
    }

    [XmlType(Namespace = CheckoutService3.ServiceNamespace)]
    public class ItemInfo
    {
        public string sku { get; set; }
        public string description { get; set; }
        public int quantity { get; set; }
        public decimal unitCost { get; set; }
    }
}
