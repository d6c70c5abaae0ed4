/*
 * Defines what a caller fills in for a payment operation: a flat set of settable string
 * properties, tender and transaction kinds, and a list of lodging line items. Two static parsers
 * turn free-form text into TenderType and TransType values by trimming and upper-casing it before
 * matching, so " sale " becomes TransType.SALE. Amounts, dates and flags are never checked or
 * converted here; they stay exactly as the caller's strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PayGuardian
{

    /// <summary>
    /// The fixed Guid gives the class a stable COM class identifier, so changing it gives the class
    /// a different COM identity.
    /// </summary>
    [Guid("7C8E3A63-79EC-450e-BD64-A5525323BFC0")]
    public class PaymentRequest
    {
        /// <summary>
        /// Matching ignores case and surrounding spaces, so " debit " becomes "DEBIT" and returns
        /// TenderType.DEBIT. Any unlisted text, including an empty string, returns
        /// TenderType.INVALID instead of throwing. A null argument throws at Trim, because a method
        /// is called on it. UNKNOWN is a recognised input that stays distinct from INVALID.
        /// </summary>
        public static TenderType ParseTenderType(string tenderType)
        {
            switch (tenderType.Trim().ToUpper())
            {
                case "CREDIT":
                    return TenderType.CREDIT;
                case "DEBIT":
                    return TenderType.DEBIT;
                case "CHECK":
                    return TenderType.CHECK;
                case "EBT_FOOD":
                    return TenderType.EBT_FOOD;
                case "EBT_CASH":
                    return TenderType.EBT_CASH;
                case "GIFT":
                    return TenderType.GIFT;
                case "LOYALTY":
                    return TenderType.LOYALTY;
                case "CASH":
                    return TenderType.CASH;
                case "EBT_FOODSTAMP":
                    return TenderType.EBT_FOODSTAMP;
                case "EBT_CASHBENEFIT":
                    return TenderType.EBT_CASHBENEFIT;
                case "END_OF_DAY":
                    return TenderType.END_OF_DAY;
                case "UNKNOWN":
                    return TenderType.UNKNOWN;
                default:
                    return TenderType.INVALID;
            }
            
        }

        /// <summary>
        /// Works like ParseTenderType, but some inputs share a result: "AUTH" and "CREDIT_AUTH"
        /// both give TransType.CREDIT_AUTH, and "REFUND" and "RETURN" both give TransType.REFUND,
        /// so the parsed value does not show which spelling was given. Unmatched text returns
        /// TransType.INVALID, and null throws.
        /// </summary>
        public static TransType ParseTransType(string transType)
        {
            switch (transType.Trim().ToUpper())
            {
                case "SALE_AUTH":
                    return TransType.SALE_AUTH;
                case "ADJUSTMENT":
                    return TransType.ADJUSTMENT;
                // "CREDIT" here is a transaction kind, separate from the same word in
                // ParseTenderType, which gives a tender kind.
                case "CREDIT":
                    return TransType.CREDIT;
                case "AUTH":
                    return TransType.CREDIT_AUTH;
                case "CAPTURE":
                    return TransType.CAPTURE;
                case "CAPTURE_ALL":
                    return TransType.CAPTURE_ALL;
                case "CREDIT_AUTH":
                    return TransType.CREDIT_AUTH;
                case "REVERSAL":
                    return TransType.REVERSAL;
                case "SALE":
                    return TransType.SALE;
                case "REFUND":
                    return TransType.REFUND;
                case "RETURN":
                    return TransType.REFUND;
                case "VOID":
                    return TransType.VOID;
                case "TOKENADD":
                    return TransType.TOKENADD;
                case "TOKENMOD":
                    return TransType.TOKENMOD;
                case "MERCHANT_INFO":
                    return TransType.MERCHANT_INFO;
                case "INCREMENT":
                    return TransType.INCREMENT;
                case "BALANCEINQUIRY":
                    return TransType.BALANCEINQUIRY;
                case "ACTIVATE":
                    return TransType.ACTIVATE;
                case "DEACTIVATE":
                    return TransType.DEACTIVATE;
                case "REACTIVATE":
                    return TransType.REACTIVATE;
                default:
                    return TransType.INVALID;
            }

        }


        /// <summary>
        /// When starting from text, set these from ParseTenderType and ParseTransType; an INVALID
        /// result is stored as given, because the setters do no checking.
        /// </summary>
        public TenderType TenderType { get; set; }
        public TransType TransType { get; set; }
        public string OrigRefNum { get; set; }
        public string Partial { get; set; }
        public string InvNum { get; set; }
        /// <summary>
        /// Amount and the other money fields (TipAmt, TaxAmt, CashBackAmt, SurchargeAmt, the Misc
        /// amounts and the healthcare amounts) are strings, so their format is whatever the caller
        /// supplies, with no parsing or range check in this class.
        /// </summary>
        public string Amount { get; set; }
        public string PONum { get; set; }
        public string ClerkID { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string MerchantKey { get; set; }
        public string TipAmt { get; set; }
        public string TaxAmt { get; set; }
        public string Misc1Amt { get; set; }
        public string Misc2Amt { get; set; }
        public string Misc3Amt { get; set; }
        public string RegisterID { get; set; }
        public string ExtendedSummary { get; set; }
        public string AccountNum { get; set; }
        public string CashBackAmt { get; set; }
        public string SurchargeAmt { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string ExtData { get; set; }
        public string AuthCode { get; set; }
        /// <summary>
        /// AutoSubmit, Headless, ManualEntry and isQualifiedIIAS are strings rather than booleans,
        /// so this class does not restrict their spellings.
        /// </summary>
        public string AutoSubmit { get; set; }
        public string CustomerName { get; set; }
        public string CustomFields { get; set; }
        public string PaylinkHostName { get; set; }
        public string Token { get; set; }
        public string ExpirationDate { get; set; }
        public string Headless { get; set; }
        public string ManualEntry { get; set; }
        public string dllMode { get; set; }
        public string sessionId { get; set; }
        public string track1 { get; set; }
        public string track2 { get; set; }
        public string healthCareAmt { get; set; }
        public string transitAmt { get; set; }
        public string prescriptionAmt { get; set; }
        public string visionAmt { get; set; }
        public string dentalAmt { get; set; }
        public string clinicAmt { get; set; }
        public string isQualifiedIIAS { get; set; }
        public string ServiceFee { get; set; }
        public string convenienceFee { get; set; }
        public string roomNumber { get; set; }
        public string folioNumber { get; set; }
        public string roomRateAmount { get; set; }
        public string roomTaxAmount { get; set; }
        /// <summary>
        /// lodgingItemCount is a separate string that nothing here ties to lodgingItem.Count, so
        /// callers set both themselves.
        /// </summary>
        public string lodgingChargeType { get; set; }
        public string checkOutDate { get; set; }
        public string stayDuration { get; set; }
        public string departureAdjAmount { get; set; }
        public string specialProgramType { get; set; }
        public string lodgingItemCount { get; set; }
        public string checkInDate { get; set; }
        public string lodgingItemRest { get; set; }          
        public string softwareVendor { get; set; }
        public string integrationMethod { get; set; }
        /// <summary>
        /// Stays null unless assigned, because the class never creates the list, so code that reads
        /// it must allow for null.
        /// </summary>
        public List<PayloadRequestLodgingItem> lodgingItem { get; set; }
    }

    /// <summary>
    /// These members are public, so code outside the class can read and set them.
    /// </summary>
    public class PayloadRequestLodgingItem
    {
        /// <summary>
        /// Each lodging line item carries its code, type and amount as unchecked strings.
        /// </summary>
        public string LodgingItemCode { get; set; }
        public string LodgingItemType { get; set; }
        public string LodgingItemAmount { get; set; }
    }

}
