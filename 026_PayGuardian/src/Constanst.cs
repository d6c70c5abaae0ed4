// Written from its callers (PaymentPage, Transaction): the gateway method paths. Credit and gift
// go to the same transact.json that MappigNewResponse names; the history path ends in "?" because
// Transaction.buildQuery appends its parameters straight after it.
namespace PayGuardian
{
    class Constanst
    {
        public const string PAYGUARDIAN_CREDIT = "/paylink/transact.json";
        public const string PAYGUARDIAN_GIFT = "/paylink/transact.json";
        public const string PAYGUARDIAN_SETTLEMENT = "/paylink/settlement.json";
        public const string PAYLINK_TRANSACTION_HISTORY = "/paylink/transactionHistory.json?";
    }
}
