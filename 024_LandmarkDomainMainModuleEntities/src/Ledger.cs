/*
 * Represents one ledger line with credit, debit and running balance, and exposes display strings
 * where amounts and dates come back blank when zero or when the line is a summary row. Create
 * copies the source fields from an ILedger; Balance, Seq, SummaryRow and TransactionID are not set
 * there and keep their defaults until a caller assigns them. BalanceAdjustment turns the line into
 * a signed amount by Type, which FormattedAmount shows as currency.
 */
using System;
using System.Collections.ObjectModel;

namespace Landmark.Domain.MainModule.Entities
{
    public class Ledger
    {
        public DateTime Date { get; set; }
        public string Party { get; set; }
        public string Note { get; set; }
        public decimal Credit { get; set; }
        public decimal Debit { get; set; }
        public decimal Balance { get; set; }
        public int Type { get; set; } // 0 = CREDIT, 1 = DEBIT
        public int Seq { get; set; }
        public bool SummaryRow { get; set; }
        public string Description { get; set; }
        public long TransactionID { get; set; }

        public string TransNum
        {
            get
            {
                // Zero means no transaction, so the number shows as an empty string rather than
                // "0".
                if (TransactionID != 0)
                    return TransactionID.ToString();
                else
                    return "";
            }
        }
        public ObservableCollection<ReceiptGL> GLs { get; set; }

        public string DateFormated
        {
            get
            {
                if (SummaryRow)
                    return "";
                else
                    return Date.ToString("MM/dd/yyyy");
            }
        }
        public string BalanceFormated
        {
            get
            {
                // A summary row with all three amounts zero shows blank, while a regular row shows
                // its balance even when it is zero, in the current culture's currency pattern.
                if (SummaryRow && (Balance == 0 && Credit == 0 && Debit == 0))
                    return "";
                else
                    return Balance.ToString("c");
            }
        }
        public decimal BalanceAdjustment
        {
            get
            {
                // Type 0 adds the credit, and any other Type subtracts the debit, so Debit 25
                // gives -25.
                if (Type == 0)
                    return Credit;
                else
                    return Debit * -1;
            }
        }
        public string CreditFormated
        {
            get
            {
                // Zero amounts render empty, so only the side that holds a value shows in its
                // column.
                if (Credit == 0)
                    return "";
                else
                    return Credit.ToString("c");
            }
        }
        public string DebitFormated
        {
            get
            {
                if (Debit == 0)
                    return "";
                else
                    return Debit.ToString("c");
            }
        }
        public string FormattedAmount
        {
            get
            {
                return BalanceAdjustment.ToString("c");
            }
        }

        public static Ledger Create(ILedger iLedger)
        {
            return new Ledger
            {
                Date = iLedger.LedgerDate,
                Party = iLedger.LedgerParty,
                Credit = iLedger.LedgerCredit,
                Debit = iLedger.LedgerDebit,
                Type = iLedger.LedgerType,
                Note = iLedger.LedgerNote,
                GLs = iLedger.GLs,
                Description = iLedger.LedgerDescription
            };
        }
    }
}
