using System;
using System.Collections.ObjectModel;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// A check paid out of an order's escrow: its status tests and its line in the order ledger,
    /// where it is a debit.
    /// </summary>
    public partial class CheckRequest : ILedger
    {
        private ObservableCollection<ReceiptGL> _gls;

        public Boolean IsPosted()
        {
            return this.Status.NullSafeTrim().ToLower() == "posted";
        }

        public Boolean IsRevised()
        {
            return this.Status.NullSafeTrim().ToLower() == "revised";
        }

        public Boolean IsVoided()
        {
            return this.Status.NullSafeTrim().ToLower() == "voided";
        }

        public DateTime LedgerDate
        {
            get { return this.CashierDate.GetValueOrDefault().Date; }
        }

        public string LedgerParty
        {
            get { return this.ReceiptName.NullSafeTrim(); }
        }

        public decimal LedgerCredit
        {
            get { return 0; }
        }

        public decimal LedgerDebit
        {
            get
            {
                if (IsVoided() || IsRevised())
                    return 0;
                return this.Amount.GetValueOrDefault();
            }
        }

        public int LedgerType
        {
            get { return 1; }
        }

        public string LedgerNote
        {
            get
            {
                if (IsVoided())
                    return "VOIDED: " + this.Note.NullSafeTrim();
                if (IsRevised())
                    return "REVISED: " + this.Note.NullSafeTrim();
                return this.Note.NullSafeTrim();
            }
        }

        public string LedgerDescription
        {
            get { return "Check Request # " + this.CheckRequestNumber.ToString(); }
        }

        public ObservableCollection<ReceiptGL> GLs
        {
            get { return _gls ?? (_gls = new ObservableCollection<ReceiptGL>()); }
        }
    }
}
