/*
 * Numbers each tender kind under a fixed COM GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace PayGuardian
{
     [Guid("49403A7E-69F3-4b57-A898-DAFF3B968E35")]
     [Serializable]
    public enum TenderType
    {
        CREDIT = 1,
        DEBIT = 2,
        GIFT = 6,
        CHECK = 3,
        EBT_FOODSTAMP = 4,
        EBT_CASHBENEFIT = 5,
        EBT_FOOD = 9,
        EBT_CASH = 10,
        LOYALTY = 7,
        CASH = 8,
        END_OF_DAY = 11,
        /// <summary>
        /// Zero is UNKNOWN, so an unassigned TenderType field reads as UNKNOWN.
        /// </summary>
        UNKNOWN = 0,
        INVALID = 12
    }
}
