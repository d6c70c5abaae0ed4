/*
 * Holds a set of closeout rows for binding and works out summary figures from them. The
 * constructor links each row back to this collection. It then fetches receipt payments for all
 * closeout ids in one service call, groups them by closeout id and hands each row its own
 * payments, or an empty list. A totals row is appended as an extra CloseoutModel flagged TotalRow,
 * and every total property skips flagged rows so totals never count themselves. RefreshBindings
 * re-syncs totals rows and raises change notifications after rows are edited.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.Views.Main;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace Landmark.Wpf.Client.Models.Closeouts
{
    public class CloseoutModels : List<CloseoutModel>, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public CloseoutModels(IEnumerable<CloseoutModel> closeouts)
            : base(closeouts)
        {
            var supervisor = false;
            // Payments with no CloseOutId are dropped before grouping; a closeout with no payments
            // is simply absent from the dictionary rather than mapped to an empty sequence, hence
            // the ContainsKey check below.
            var recs = Main.Instance().OrderService.GetReceiptPaymentsByCloseIDs(closeouts.Select(x => x.Closeout.Id)).Where(x => x.CloseOutId.HasValue).GroupBy(x => x.CloseOutId.Value).ToDictionary(x => x.Key, x => x.AsEnumerable());
            foreach (var item in this)
            {
                item.SetParent(this);
                if (recs.ContainsKey(item.Closeout.Id))
                    item.GetPaymentsReceived(recs[item.Closeout.Id]);
                else
                    item.GetPaymentsReceived(new List<ReceiptPayment>());
                // The flag is overwritten on each pass, so only the last row's Supervisor value
                // decides whether totals are added; an empty list adds none.
                supervisor = item.Supervisor;
            }
            if (supervisor) AddTotals();
        }

        /// <summary>
        /// Sets the flag on every row currently in the list, including an appended totals row.
        /// </summary>
        public void SetSupervisor(bool supervisor)
        {
            foreach (var item in this)
            {
                item.Supervisor = supervisor;
            }
        }

        public bool AllSupervisorReconciled
        {
            get
            {
                // True when no non-total row is unreconciled; a null SupervisorReconciled counts
                // as not reconciled, and a list with no rows or only a totals row yields true.
                return !this.Any(x => x.TotalRow == false && x.SupervisorReconciled.GetValueOrDefault() == false);
            }
        }

        /// <summary>
        /// Copies the current sums into a new Closeout and appends it as a flagged row; its values
        /// do not follow later edits unless UpdateTotalRow runs through RefreshBindings, and
        /// calling this again appends a further totals row.
        /// </summary>
        public void AddTotals()
        {
            var total = Closeout.CreateNew();
            total.TotalCash = CashTotal;
            total.TotalChecks = ChecksTotal;
            total.CashOverShort = CashOverShortTotal;
            total.ChecksOverShort = ChecksOverShortTotal;
            total.CheckCount = CheckCountTotal;
            total.SystemCash = SystemCashTotal;
            total.SystemChecks = SystemChecksTotal;
            var closeOutModel = new CloseoutModel(total, true);
            closeOutModel.TotalRow = true;
            closeOutModel.SetParent(this);
            Add(closeOutModel);
        }

        public decimal CashTotal
        {
            get
            {
                // Example: rows with TotalCash 10.50, null and 4.00 plus a totals row give 14.50,
                // because null adds zero and the totals row is skipped.
                var tot = 0M;
                foreach (var item in this.Where(t => t.TotalRow == false))
                {
                    tot += item.TotalCash.GetValueOrDefault(0);
                }
                return tot;
            }
        }

        public decimal CashOverShortTotal
        {
            get
            {
                var tot = 0M;
                foreach (var item in this.Where(t => t.TotalRow == false))
                {
                    tot += item.CashOverShortValue.GetValueOrDefault();
                }
                return tot;
            }
        }

        public decimal ChecksTotal
        {
            get
            {
                var tot = 0M;
                foreach (var item in this.Where(t => t.TotalRow == false))
                {
                    tot += item.CheckAmount.GetValueOrDefault(0);
                }
                return tot;
            }
        }

        public int CheckCountTotal
        {
            get
            {
                // Null check counts add zero, and this sum is an int rather than a decimal like
                // the other totals.
                var tot = 0;
                foreach (var item in this.Where(t => t.TotalRow == false))
                {
                    tot += item.CheckCount.GetValueOrDefault();
                }
                return tot;
            }
        }
        public decimal ChecksOverShortTotal
        {
            get
            {
                var tot = 0M;
                foreach (var item in this.Where(t => t.TotalRow == false))
                {
                    tot += item.ChecksOverShortValue.GetValueOrDefault();
                }
                return tot;
            }
        }

        public decimal SystemCashTotal
        {
            get
            {
                var tot = 0M;
                foreach (var item in this.Where(t => t.TotalRow == false))
                {
                    tot += item.SystemCashValue.GetValueOrDefault();
                }
                return tot;
            }
        }

        public decimal SystemChecksTotal
        {
            get
            {
                var tot = 0M;
                foreach (var item in this.Where(t => t.TotalRow == false))
                {
                    tot += item.SystemChecksValue.GetValueOrDefault();
                }
                return tot;
            }
        }

        /// <summary>
        /// Optional; when it is null, RaiseAllSupervisorReconciledPropertyChangedEvent raises only
        /// this collection's own PropertyChanged.
        /// </summary>
        public ViewModelFinance ParentModel { get; set; }

        public void RaiseAllSupervisorReconciledPropertyChangedEvent()
        {
            // Bindings re-read AllSupervisorReconciled first, then the parent finance view model,
            // if set, raises its own ShowSupervisorExport notification.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("AllSupervisorReconciled"));
            ParentModel?.RaiseShowSupervisorExportPropertyChanged();
        }

        public void RefreshBindings()
        {
            // Totals rows are updated first so their values are current before listeners re-read
            // the aggregate properties below.
            foreach (var item in this.Where(t => t.TotalRow))
            {
                item.UpdateTotalRow();
            }
            // Notifications go out only when a handler is attached; the totals rows are refreshed
            // either way.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("CashTotal"));
                PropertyChanged(this, new PropertyChangedEventArgs("CashOverShortTotal"));
                PropertyChanged(this, new PropertyChangedEventArgs("ChecksTotal"));
                PropertyChanged(this, new PropertyChangedEventArgs("ChecksOverShortTotal"));
                PropertyChanged(this, new PropertyChangedEventArgs("SystemCashTotal"));
                PropertyChanged(this, new PropertyChangedEventArgs("SystemChecksTotal"));
                PropertyChanged(this, new PropertyChangedEventArgs("AllSupervisorReconciled"));
            }
        }
    }
}
