/*
 * Numbers each transaction kind under a fixed COM GUID; the codes skip several values.
 */
using System;
using System.Runtime.InteropServices;

namespace PayGuardian
{
     [Guid("02AAE373-8EEF-4fd0-A78F-F8FA7E1E9D62")]
     [Serializable]
    public enum TransType
    {
        SALE = 2,
        SALE_AUTH = 1,
        REFUND = 3,
        RETURN = 11,
        BALANCEINQUIRY = 14,
        ACTIVATE = 12,
        DEACTIVATE = 13,
        REACTIVATE = 15,
        CREDIT = 6,
        CREDIT_AUTH = 7,
        /// <summary>
        /// AUTH and CREDIT_AUTH share 7, so they compare equal, and ToString of 7 may give either
        /// name.
        /// </summary>
        AUTH = 7,
        VOID = 4,
        REVERSAL = 26,
        CAPTURE = 5,
        CAPTURE_ALL = 9,
        TOKENADD = 24,
        MERCHANT_INFO = 27,
        TOKENMOD = 25,
        INCREMENT = 8,
        ADJUSTMENT = 18,
        UNKNOWN = 0,
        INVALID = 10
    }
}
