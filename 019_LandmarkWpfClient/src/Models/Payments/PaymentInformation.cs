/*
 * Groups payment details: a nullable NSF flag, a flag for processing NSF or un-NSF checks, card
 * information, and reference and authorization codes.
 */
using System.Xml.Serialization;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment;

namespace Landmark.Wpf.Client.Models.Payments
{

    internal class PaymentInformation
    {
        public bool? NSF { get; set; }
        public bool ProcessNSFOrUnNSFCheck { get; set; }
        public CreditCardInformation CreditInfo { get; set; }
        public string ReferenceNumber { get; set; }
        public string AuthorizationCode { get; set; }
    }

}
