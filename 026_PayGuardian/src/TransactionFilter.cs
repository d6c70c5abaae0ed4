/*
 * Query criteria and optional target host for a transaction history request; buildQuery sends its
 * null string fields as empty query parameters, and a PaylinkHostName shorter than two characters
 * selects the default host.
 */
using System;

namespace PayGuardian {
    public class TransactionFilter {
        public String TxnDateStart { get; set; }
        public String TxnDateEnd { get; set; }
        public String ClerkId { get; set; }
        public decimal TxnAmount { get; set; }
        public string InvoiceNo { get; set; }
        public string Register { get; set; }
        public decimal TipAmount { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal ShippingAmount { get; set; }
        public decimal ConvAmount { get; set; }
        public string AuthCode { get; set; }
        public string RefNo { get; set; }
        public string TransType { get; set; }
        public string TenderType { get; set; }
        public string PaylinkHostName { get; set; }
    }
}
