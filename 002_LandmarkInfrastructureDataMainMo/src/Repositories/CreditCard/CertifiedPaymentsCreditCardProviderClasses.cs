using System.Collections.Generic;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    /// <summary>
    /// The JSON bodies the Certified Payments REST service takes and returns (access token, fees,
    /// transaction), with the members CertifiedPaymentsCreditCardProvider reads and writes.
    /// </summary>
    public static class CertifiedPaymentsCreditCardProviderClasses
    {
        /// <summary>Messages every response may carry.</summary>
        public class ResponseBase
        {
            public bool IsSuccess { get; set; }
            public bool IsError { get; set; }
            public List<string> ErrorMessages { get; set; }
            public List<string> ValidationFailures { get; set; }
        }

        public class AccessTokenCreateRequest
        {
            public string ClientId { get; set; }
            public string ClientKey { get; set; }
        }

        public class AccessTokenCreateResponse : ResponseBase
        {
            public AccessTokenData Data { get; set; }
        }

        public class AccessTokenData
        {
            public string AccessToken { get; set; }
        }

        public class FeesViewModel
        {
            public string BureauCode { get; set; }
            public string CardType { get; set; }
            public decimal Amount { get; set; }
            public decimal ConvFee { get; set; }
            public decimal SurchargeFee { get; set; }
        }

        public class FeesGetResponse : ResponseBase
        {
            public FeesViewModel Data { get; set; }
        }

        public class TransactionCreateRequest
        {
            public string BureauCode { get; set; }
            public string ClientIpAddress { get; set; }
            public decimal TotalConvFee { get; set; }
            public decimal TotalSurchargeFee { get; set; }
            public Billing Billing { get; set; }
            public Card Card { get; set; }
            public ECheck ECheck { get; set; }
            public List<Payment> Payments { get; set; }
        }

        public class Billing
        {
            public string Address { get; set; }
            public string Address2 { get; set; }
            public string City { get; set; }
            public string Country { get; set; }
            public string EmailAddress { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string MiddleInitial { get; set; }
            public string NameSuffix { get; set; }
            public string PostalCode { get; set; }
            public string Telephone { get; set; }
            public string State { get; set; }
        }

        public class Card
        {
            public string CardNumber { get; set; }
            public string Cvv2 { get; set; }
            public string ExpMonth { get; set; }
            public string ExpYear { get; set; }
        }

        public class ECheck
        {
            public string AccountNumber { get; set; }
            public string RoutingNumber { get; set; }
            public string Acceptance { get; set; }
        }

        public class Payment
        {
            public decimal? Amount { get; set; }
            public string PaymentReason { get; set; }
            public string ReferenceNumber { get; set; }
        }

        public class TransactionCreateResponse : ResponseBase
        {
            public TransactionData Data { get; set; }
        }

        public class TransactionData
        {
            public TransactionResult Response { get; set; }
        }

        public class TransactionResult
        {
            public long? TransactionId { get; set; }
        }
    }
}
