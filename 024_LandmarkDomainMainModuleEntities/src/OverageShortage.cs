/*
 * Overage, shortage, refund and fee kinds, numbered by position from zero.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum OverageShortage
    {
        CheckRefundFee,
        CheckRefundWritingFee,
        OverPaymentFee,
        CashRefundFee,
        ShortagePayment,
        CashRefundPayment,
        DayOverShortFee,
        DayOverShortPayment,
        CopyFee,
        ESCROWDEPOSITREFUNDFEE,
        Escrow,
        DEFERRED,
        BELMETROACH,
        // names the application services use
        Payment,
        /// <summary>
        /// Payment, just above, takes 13 and Fee 14, after BELMETROACH at 12.
        /// </summary>
        Fee,
    }
}
