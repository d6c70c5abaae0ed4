/*
 * Declares the fields one payment request carries: amounts, identifiers, credentials, customer
 * contact and address, all as strings except the tender and transaction types, which use the
 * enums.
 */
namespace PayGuardian
{
    public interface IPaymentRequest
    {
        string AccountNum { get; set; }

        /// <summary>
        /// Amounts such as this one and the tip, tax and surcharge amounts are plain strings, so
        /// the type enforces no numeric format or range.
        /// </summary>
        string Amount { get; set; }

        string AuthCode { get; set; }

        string AutoSubmit { get; set; }

        string CashBackAmt { get; set; }

        string ClerkID { get; set; }

        string CssPath { get; set; }

        string CustomerName { get; set; }

        string Email { get; set; }

        string ExtData { get; set; }

        string InvNum { get; set; }

        string MerchantKey { get; set; }

        string Misc1Amt { get; set; }

        string Misc2Amt { get; set; }

        string Misc3Amt { get; set; }

        string OrigRefNum { get; set; }

        string Password { get; set; }

        string Phone { get; set; }

        string PONum { get; set; }

        string RegisterID { get; set; }

        string ServerID { get; set; }

        string Street { get; set; }

        string City { get; set; }

        string State { get; set; }

        string Zip { get; set; }

        string Country { get; set; }

        string SurchargeAmt { get; set; }

        string TaxAmt { get; set; }

        TenderType TenderType { get; set; }

        string TipAmt { get; set; }

        /// <summary>
        /// Like TenderType, this is a typed enum rather than a string.
        /// </summary>
        TransType TransType { get; set; }

        string Username { get; set; }
    }
}
