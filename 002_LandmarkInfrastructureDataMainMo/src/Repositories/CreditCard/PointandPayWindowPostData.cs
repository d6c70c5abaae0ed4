/*
 * Builds the params XML posted to a hosted payment window. The constructor assembles one params
 * element that carries the return address, cancel address and total. It holds a single product
 * child with the order number, payment id, token and amount. Every caller-supplied text value is
 * passed through SecurityElement.Escape, so quotes, ampersands and angle brackets cannot break the
 * attribute markup.
 */
using System.Security;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    internal class PointandPayWindowPostData
    {
        public PointandPayWindowPostData(string partnerCD, string ReturnURL, string CancelURL, string productId, decimal amount, long ordrID, string email, string paymentId, string token)
        {
            string q = "\""; // single double-quote
            this.PartnerCD  = partnerCD;
            string emailStr = "";
            emailStr = " Email=" + q + SecurityElement.Escape(email) + q +  " ";
            if (email.IsEmpty())
                emailStr = "";
            // Amounts use the format 0.00, so 12.5 becomes 12.50, and the same figure fills both
            // TotalAmountPaid and the product Amount.
            this.paramXML = "<params " + emailStr + " ReturnURL=" + q + SecurityElement.Escape(ReturnURL) + q + " CancelURL=" + q + SecurityElement.Escape(CancelURL) + q +
                            " TotalAmountPaid=" + q + amount.ToString("0.00") + q + " > <product ID=" + q + SecurityElement.Escape(productId) + q + " AccountNo=" + q + ordrID.ToString() + q + "  PaymentId=" + q + SecurityElement.Escape(paymentId) + q + " Token=" + q + SecurityElement.Escape(token) + q + "  ProductName=" + q + "Document" + q + " Amount=" + q + amount.ToString("0.00") + q + " /> </params>";
        }
        /// <summary>
        /// Remaining Time
        /// </summary>
        public int TimeoutURL { get; set; }

        /// <summary>
        /// Partner ID
        /// </summary>
        public string PartnerCD { get; set; }

        /// <summary>
        /// Paramter XML string
        /// </summary>
        public string paramXML { get; set; }
    }
}
