namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// Per the member comments, ReceiptNumberAlpha prefixes a YYYYMMDD date, so receipt 57 on 2
    /// March 2021 shows as 2021030257 followed by a dot and the payment count.
    /// </summary>
    public enum ReceiptNumberDisplayFormat
    {
        /// <summary>
        /// Receipt Number
        /// </summary>
        JustReceiptNumber,

        /// <summary>
        /// {Receipt Number}.{Payment Count}
        /// </summary>
        ReceiptNumberDotPostedCount,

        /// <summary>
        /// {Alpha Receipt Number}.Payment Count, Alpha Receipt Number = YYYYMMDD + {Receipt Number}
        /// </summary>
        ReceiptNumberAlpha
    }
}
