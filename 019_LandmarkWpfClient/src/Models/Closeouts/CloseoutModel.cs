/*
 * Wraps one Closeout entity as a bindable grid row for cashier and supervisor closeout
 * reconciliation, and adds a small row type for the receipt payments listed under it. Most
 * editable setters write to the wrapped entity and recompute derived totals where needed. They
 * then save through Main.Instance().OrderService (skipped on the total row), raise change
 * notifications and ask the parent CloseoutModels collection to refresh. A total row holds
 * aggregates copied from that parent by UpdateTotalRow and shows blanks for per-closeout fields,
 * while a display rule hides system amounts, over/short values and warnings until enough data is
 * entered. The Reconciled setter gates reconciling behind denomination, deposit ID, role and
 * permission checks, and payments are loaded into a filtered collection view of
 * ReceiptPaymentModel rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels;
using Microsoft.Practices.Prism.ViewModel;

namespace Landmark.Wpf.Client.Models.Closeouts
{
    #region Models

    // ReSharper disable InconsistentNaming
    public class CloseoutModel : NotificationObject, ICashDenominations
    {
        #region Private Members

        /// <summary>
        /// The constructor replaces a null argument with a new Closeout, so reads through this
        /// field do not start from null.
        /// </summary>
        private Closeout _closeOut = null;
        /// <summary>
        /// Chooses which reconcile flag and comment field this row reads and writes: the supervisor
        /// (finance) ones when true, the cashier (user) ones otherwise.
        /// </summary>
        private bool _isSupervisor = false;
        /// <summary>
        /// Starts true so masked values stay hidden until CheckToShowFields, called from the
        /// constructor, decides otherwise.
        /// </summary>
        private bool _hideOverShortUntilUserEntersData = true;

        /// <summary>
        /// Each flag is set once the user enters an ending cash or check amount in this instance.
        /// It is never cleared and not saved, so a reloaded row relies on nonzero saved totals
        /// instead.
        /// </summary>
        private bool _enteredCashAmount = false;
        private bool _enteredCheckAmount = false;

        #endregion

        #region Constructor

        /// <summary>
        /// CheckToShowFields runs here so the mask is correct before any binding reads it. The
        /// parent is not known yet, so SetParent must be called before the Reconciled setter, which
        /// requires it.
        /// </summary>
        public CloseoutModel(Closeout closeOut, bool isSupervisor)
        {
            _closeOut = closeOut != null ? closeOut : new Closeout();
            _isSupervisor = isSupervisor;
            CheckToShowFields();
        }

        #endregion

        /// <summary>
        /// Marks the summary row. Its per-closeout fields read as null or empty, its setters skip
        /// saving, and UpdateTotalRow fills it from the parent's aggregates.
        /// </summary>
        public bool TotalRow { get; set; }

        /// <summary>
        /// Replacing the entity raises no notifications and does not re-run CheckToShowFields.
        /// </summary>
        public Closeout Closeout
        {
            get { return _closeOut; }
            set { _closeOut = value; }
        }

        /// <summary>
        /// Raising the masked properties together makes the grid re-read SystemCash, SystemChecks,
        /// both over/short values and ErrorText whenever visibility flips.
        /// </summary>
        public bool HideOverShortUntilUserEntersData
        {
            get { return _hideOverShortUntilUserEntersData; }
            set
            {
                _hideOverShortUntilUserEntersData = value;
                RaisePropertyChanged("HideOverShortUntilUserEntersData", "CashOverShort", "ChecksOverShort", "ErrorText", "SystemCash", "SystemChecks");
            }
        }

        /// <summary>
        /// Set by SetParent. UpdateTotalRow and the Reconciled setter need it; UpdateParentTotals
        /// tolerates its absence.
        /// </summary>
        private CloseoutModels _parentCollection;

        public void SetParent(CloseoutModels parent)
        {
            _parentCollection = parent;
        }

        /// <summary>
        /// Does nothing when no parent is attached. Otherwise the parent refreshes its bindings
        /// first, so the total row picks up new aggregates. This row then re-evaluates its own
        /// mask, because the edit may have supplied the data needed to reveal values.
        /// </summary>
        public void UpdateParentTotals()
        {
            if (_parentCollection == null)
                return;

            _parentCollection.RefreshBindings();
            CheckToShowFields();
        }

        /// <summary>
        /// Only affects the total row. It overwrites the entity's amount fields with the parent's
        /// aggregate values and does not save them, so the total row's Closeout serves as a display
        /// buffer.
        /// </summary>
        public void UpdateTotalRow()
        {
            if (TotalRow)
            {
                _closeOut.TotalCash = _parentCollection.CashTotal;
                _closeOut.TotalChecks = _parentCollection.ChecksTotal;
                _closeOut.CashOverShort = _parentCollection.CashOverShortTotal;
                _closeOut.ChecksOverShort = _parentCollection.ChecksOverShortTotal;
                _closeOut.CheckCount = _parentCollection.CheckCountTotal;
                _closeOut.SystemCash = _parentCollection.SystemCashTotal;
                _closeOut.SystemChecks = _parentCollection.SystemChecksTotal;
                RaisePropertyChanged("SystemCash", "SystemChecks", "TotalCash", "TotalChecks", "CashOverShort", "ChecksOverShort", "CheckCount", "CheckAmount");
            }
        }

        /// <summary>
        /// Masking applies only when the HideCloseoutTotals setting is on. In that case supervisors
        /// and reconciled rows always see values. Otherwise both the cash side and the check side
        /// must be satisfied, each by an entry made in this instance or a nonzero saved total.
        /// Example: TotalCash 250 is saved, but TotalChecks is null and no check entry has been
        /// made, so values stay hidden until CheckAmount is set, even to 0.
        /// </summary>
        public void CheckToShowFields()
        {
            if (Main.Instance().GetSettingValue.HideCloseoutTotals)
            {
                if (_isSupervisor)
                {
                    HideOverShortUntilUserEntersData = false;
                }
                else if (Reconciled == true)
                    HideOverShortUntilUserEntersData = false;
                else if ((_enteredCashAmount || (TotalCash ?? 0) != 0) && (_enteredCheckAmount || (TotalChecks ?? 0) != 0))
                    HideOverShortUntilUserEntersData = false;
                else
                    HideOverShortUntilUserEntersData = true;
            }
            else
            {
                HideOverShortUntilUserEntersData = false;
            }
        }
        
        /// <summary>
        /// When true, the Reconciled setter skips the role-ordering prompts: a supervisor
        /// reconciling before the cashier, and a cashier undoing a finance reconcile. It still
        /// applies the denomination, deposit ID and un-reconcile permission checks.
        /// </summary>
        public bool SkipReconcileCheck { get; set; }

        /// <summary>
        /// Looks the user up through Main.GetUserByID on every read, with no caching. A missing or
        /// non-positive id shows an empty name.
        /// </summary>
        public string CashierBy
        {
            get
            {
                if (TotalRow)
                    return "TOTAL";
                else if (_closeOut.CashierUserId.HasValue && _closeOut.CashierUserId.Value > 0)
                {
                    User user = Main.GetUserByID(_closeOut.CashierUserId.Value);
                    return user.FirstName + " " + user.LastName;
                }
                else
                    return string.Empty;
            }
        }

        public int? SequenceNumber
        {
            get
            {
                if (TotalRow)
                    return null;
                else
                    return _closeOut.CloseoutSequence;
            }
        }

        /// <summary>
        /// The getter returns null on the total row so the summary shows a blank.
        /// </summary>
        public decimal? StartingCash
        {
            get
            {
                if (TotalRow)
                    return null;
                else
                    return _closeOut.StartingCash;
            }
            set
            {
                _closeOut.StartingCash = value;
                // Uses lifted decimal? arithmetic, so a null ending or starting cash makes
                // TotalCash and CashOverShort null. Example: ending 500, starting 200 and cash
                // drops 300 give TotalCash 600; with system cash 590 the over/short is 10.
                _closeOut.TotalCash = _closeOut.EndingCash - _closeOut.StartingCash + TotalAllCashDrops;
                _closeOut.CashOverShort = TotalCash - SystemCashValue;
                
                // Every editable setter skips saving on the total row, because its entity holds
                // aggregates copied from the parent.
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                
                // Unlike EndingCash, editing starting cash does not mark cash as entered for the
                // mask.
                RaisePropertyChanged("StartingCash", "TotalCash", "CashOverShort", "ErrorText");
                UpdateParentTotals();
            }
        }

        public decimal? EndingCash
        {
            get
            {
                if (TotalRow)
                    return null;
                else
                    return _closeOut.EndingCash;
            }
            set
            {
                // Marks the cash side as entered, so CheckToShowFields can reveal values even when
                // the resulting total is zero or null.
                _enteredCashAmount = true;
                _closeOut.EndingCash = value;
                // Reads StartingCash through the property, which is null on the total row, so on
                // that row this total comes out null.
                _closeOut.TotalCash = _closeOut.EndingCash - StartingCash + TotalAllCashDrops;
                _closeOut.CashOverShort = TotalCash - SystemCashValue;
                
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);

                RaisePropertyChanged("EndingCash", "TotalCash", "CashOverShort", "ErrorText");
                UpdateParentTotals();
            }
        }

        /// <summary>
        /// Loads the full closeout through GetFullCloseout by Id on every read and uses its
        /// TotalCashDrops. A missing closeout counts as 0 drops.
        /// </summary>
        public decimal TotalAllCashDrops
        {
            get
            {
                var c = Main.Instance().OrderService.GetFullCloseout(_closeOut.Id);
                return c == null ? 0 : c.TotalCashDrops;
            }
        }

        /// <summary>
        /// Unmasked counterpart of SystemCash, used in calculations. The same split exists for
        /// system checks and both over/short values, whose masked versions return null while
        /// HideOverShortUntilUserEntersData is true.
        /// </summary>
        public decimal? SystemCashValue
        {
            get { return _closeOut.SystemCash; }
        }

        public decimal? SystemCash
        {
            get
            {
                if (HideOverShortUntilUserEntersData)
                    return null;
                else
                    return _closeOut.SystemCash;
            }
        }

        public decimal? TotalCash
        {
            get { return _closeOut.TotalCash; }
        }

        public decimal? TotalChecks
        {
            get { return _closeOut.TotalChecks; }
        }

        public decimal? CashOverShortValue
        {
            get { return _closeOut.CashOverShort; }
        }

        public decimal? CashOverShort
        {
            get
            {
                if (HideOverShortUntilUserEntersData)
                    return null;
                else
                    return _closeOut.CashOverShort;
            }
            // Overwrites the stored over/short directly, without comparing it to TotalCash minus
            // system cash. The next starting or ending cash edit recomputes and replaces it.
            set
            {
                _closeOut.CashOverShort = value;

                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);

                RaisePropertyChanged("CashOverShort", "ErrorText");
                UpdateParentTotals();
            }
        }

        /// <summary>
        /// The count feeds no calculation here, so ChecksOverShort is raised but its value is
        /// unchanged.
        /// </summary>
        public int? CheckCount
        {
            get { return _closeOut.CheckCount; }
            set
            {
                _closeOut.CheckCount = value;
                
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);

                RaisePropertyChanged("CheckCount", "ErrorText", "ChecksOverShort");
                UpdateParentTotals();
            }
        }

        /// <summary>
        /// Edits TotalChecks under another name. The setter marks the check side as entered, then
        /// recomputes ChecksOverShort as entered minus system checks, which is null if either is
        /// null. Example: 1200 entered against 1250 system gives -50.
        /// </summary>
        public decimal? CheckAmount
        {
            get { return _closeOut.TotalChecks; }
            set
            {
                _enteredCheckAmount = true;
                _closeOut.TotalChecks = value;
                _closeOut.ChecksOverShort = _closeOut.TotalChecks - _closeOut.SystemChecks;

                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);

                RaisePropertyChanged("CheckAmount", "ErrorText", "ChecksOverShort");
                UpdateParentTotals();
            }
        }

        public decimal? SystemChecksValue
        {
            get { return _closeOut.SystemChecks; }
        }

        public decimal? SystemChecks
        {
            get
            {
                if (HideOverShortUntilUserEntersData)
                    return null;
                else
                    return _closeOut.SystemChecks;
            }
        }

        public decimal? ChecksOverShortValue
        {
            get { return _closeOut.ChecksOverShort; }
        }

        public decimal? ChecksOverShort
        {
            get
            {
                if (HideOverShortUntilUserEntersData)
                    return null;
                else
                    return _closeOut.ChecksOverShort;
            }
            set
            {
                _closeOut.ChecksOverShort = value;
                
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);

                RaisePropertyChanged("ChecksOverShort", "ErrorText");
                UpdateParentTotals();
            }
        }

        public bool? CashierReconciled
        {
            get
            {
                if (TotalRow)
                    return null;
                else
                    return _closeOut.CashierReconciled;
            }
        }

        public DateTime? CashierReconciledDate
        {
            get
            {
                if (TotalRow)
                    return null;
                else
                    return _closeOut.CashierReconciledDate;
            }
        }

        public bool? SupervisorReconciled
        {
            get
            {
                if (TotalRow)
                    return null;
                else
                    return _closeOut.SupervisorReconciled;
            }
        }

        /// <summary>
        /// Switching role changes which flag Reconciled reads, hence the notification. It can also
        /// change the mask, since supervisors always see values.
        /// </summary>
        public bool Supervisor
        {
            get { return _isSupervisor; }
            set
            {
                _isSupervisor = value;
                RaisePropertyChanged(() => Reconciled);
                CheckToShowFields();
            }
        }

        public DateTime? SupervisorReconciledDate
        {
            get
            {
                if (TotalRow)
                    return null;
                else
                    return _closeOut.SupervisorReconciledDate;
            }
        }

        public string CashierComments
        {
            get { return _closeOut.CashierComments; }
            set
            {
                _closeOut.CashierComments = value;
                
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);

                RaisePropertyChanged("CashierComments", "ErrorText", "Comments");
                UpdateParentTotals();
            }
        }

        public string SupervisorComments
        {
            get { return _closeOut.SupervisorComments; }
            set
            {
                _closeOut.SupervisorComments = value;
                
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);

                RaisePropertyChanged("SupervisorComments", "ErrorText", "Comments");
                UpdateParentTotals();
            }
        }

        public string DepositID
        {
            get { return _closeOut.DepositID; }
            set
            {
                _closeOut.DepositID = value;

                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);

                RaisePropertyChanged("DepositID", "ErrorText");
                UpdateParentTotals();
            }
        }

        /// <summary>
        /// Routes to SupervisorComments or CashierComments by role, so each edit gets that setter's
        /// save and notifications.
        /// </summary>
        public string Comments
        {
            get { return _isSupervisor ? SupervisorComments : CashierComments; }
            set
            {
                if (_isSupervisor)
                    SupervisorComments = value;
                else
                    CashierComments = value;
            }
        }

        public string Location
        {
            get { return _closeOut.Location; }
        }

        /// <summary>
        /// The getter reads the current role's flag and is always false on the total row.
        /// </summary>
        public bool? Reconciled
        {
            get { return TotalRow ? false : (_isSupervisor ? _closeOut.SupervisorReconciled : _closeOut.CashierReconciled); }
            set 
            {
                if (TotalRow)
                    return;

                // The checks run in order, and the first failure stops with a message.
                // Denominations must match ending minus starting cash, then a deposit ID is
                // required when ShowDepositID is on. Both checks apply only when reconciling
                // (value true). Any other value, including null, is handled as un-reconciling.
                if (value == true && !PassesDenominationCheck())
                {
                    new MessageBoxService().Show("The cash denominations entered does not match\ntotal cash entered (Ending Cash - Starting Cash).\n\nYou cannot reconile until they match.", "Cannot reconcile");
                }
                else if (value == true && Main.Instance().GetSettingValue.ShowDepositID && DepositID.IsEmpty())
                {
                    new MessageBoxService().Show("Deposit ID is required to reconcile", "Deposit ID Missing");
                }
                else
                {
                    if (!SkipReconcileCheck)
                    {
                        // A supervisor reconciling a closeout the cashier has not reconciled is
                        // asked to confirm. Any answer other than Yes cancels; Yes continues with
                        // a supervisor reconcile.
                        if (value == true && Supervisor && !(CashierReconciled ?? false))
                        {
                            if (
                                new MessageBoxService().Show(
                                    "This closeout is not user reconciled." + Environment.NewLine +
                                    "Closeouts cannot be finance reconciled until they are user reconciled." +
                                    Environment.NewLine + "Do you want to reconcile the user closeout now?",
                                    "Reconcile User Closeout?", GenericMessageBoxButton.YesNo) != GenericMessageBoxResult.Yes)
                            {
                                return;
                            }
                        }
                        else if (value != true && !Supervisor && (SupervisorReconciled ?? false))
                        {
                            // A cashier cannot undo a closeout that finance has already
                            // reconciled.
                            new MessageBoxService().Show("This closeout is finance reconciled and cannot be unreconciled.", "Closeout Finance Reconciled", GenericMessageBoxButton.Ok);
                            return;
                        }
                    }

                    // Un-reconciling needs the CLOSE_OUT_UN_RECONCILE_RIGHT permission. Without
                    // it, ViewModelOverride.GetOverride is asked for an override, and only a false
                    // result blocks the change.
                    if (value != true && !Main.DoesHavePermission(RightConstants.CLOSE_OUT_UN_RECONCILE_RIGHT))
                    {
                        if (!ViewModelOverride.GetOverride("Un-reconcile right", RightConstants.CLOSE_OUT_UN_RECONCILE_RIGHT.ToString()))
                        {
                            new MessageBoxService().Show("The Un-reconcile right is needed to perform this action.", "Cannot Un-reconcile");
                            return;
                        }
                    }

                    if (Supervisor)
                    {
                        // Clearing the cached view makes PaymentsReceived return null until
                        // GetPaymentsReceived is called again with a payment list. That call
                        // rebuilds the view and re-runs SetSystemPaymentsForCloseoutWithPayments.
                        _payments = null;   // refresh payments
                    }

                    // A null value is saved as false. The notifications cover both roles' flags
                    // and dates, the status text, CanReconcile and the payment view.
                    // CheckToShowFields runs last because a reconciled row always reveals its
                    // values.
                    Main.Instance().OrderService.SetCloseoutReconciled(_closeOut, value ?? false, _isSupervisor);
                    RaisePropertyChanged("Reconciled", "SupervisorReconciledDate", "SupervisorReconciled", "CashierReconciledDate", "CashierReconciled", "CloseoutStatus", "CanReconcile", "PaymentsReceived", "HideOverShortUntilUserEntersData");
                    _parentCollection.RaiseAllSupervisorReconciledPropertyChangedEvent();
                    CheckToShowFields();
                }
            }
        }

        /// <summary>
        /// Always passes when the ShowCashDenominationsInCloseout setting is off. Otherwise the
        /// counted denominations must equal ending minus starting cash, with null amounts treated
        /// as 0, and cash drops play no part. Example: starting 100 and ending 140.75 need
        /// denominations totalling 40.75, such as two $20 bills and three quarters.
        /// </summary>
        public bool PassesDenominationCheck()
        {
            if (CashDenominationsVisible)
            {
                if (TotalDenominations != (EndingCash ?? 0) - (StartingCash ?? 0))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Unlike most setters here, this one writes CloseoutDate without saving or refreshing the
        /// parent.
        /// </summary>
        public DateTime? AccountingDateDate
        {
            get
            {
                if (TotalRow)
                    return null;
                else
                    return _closeOut.CloseoutDate;
            }
            set
            {
                _closeOut.CloseoutDate = value;
                RaisePropertyChanged("AccountingDateDate", "AccountingStatus");
            }
        }

        /// <summary>
        /// Always null in this class.
        /// </summary>
        public DateTime? AccountingStatus
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The three OtherPayments amounts always return null here.
        /// </summary>
        public decimal? OtherPaymentsCredit
        {
            get
            {
                return null;
            }
        }
        public decimal? OtherPaymentsFeesByCashBond
        {
            get
            {
                return null;
            }
        }
        public decimal? OtherPaymentsOther
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Enumerable.Sum over decimal? skips nulls and yields 0 when all values are null, so
        /// non-total rows show 0 and the total row shows null.
        /// </summary>
        public decimal? OtherPaymentsTotal
        {
            get
            {
                return TotalRow ? null : new decimal?[] { OtherPaymentsCredit, OtherPaymentsFeesByCashBond, OtherPaymentsOther }.Sum();
            }
        }

        /// <summary>
        /// A non-blank value assigned through the setter overrides the computed status. Otherwise
        /// finance reconciled takes precedence over user reconciled. The setter raises no change
        /// notification.
        /// </summary>
        public string CloseoutStatus
        {
            get
            {
                if (TotalRow)
                    return "";
                else if (!string.IsNullOrWhiteSpace(_closeoutStatus))
                {
                    return _closeoutStatus;
                }
                else if (_closeOut.SupervisorReconciled == true)
                {
                    return "Finance Reconciled";
                }
                else if (_closeOut.CashierReconciled == true)
                {
                    return "User Reconciled";
                }
                else
                {
                    return "Closeout Not Reconciled";
                }
            }
            set { _closeoutStatus = value; }
        }

        /// <summary>
        /// Supervisors can always toggle a non-total row; cashiers can only while finance has not
        /// reconciled it.
        /// </summary>
        public bool CanReconcile
        {
            get { return TotalRow ? false : (_isSupervisor || !(SupervisorReconciled ?? false)); }
        }

        /// <summary>
        /// Returns empty while masked. Otherwise it collects one line per problem (denomination
        /// mismatch, nonzero cash over/short, nonzero check over/short), then appends a closing
        /// instruction only when at least one was found. A null over/short compares as not equal to
        /// 0 under lifted comparison, so it also produces its warning.
        /// </summary>
        public string ErrorText
        {
            get
            {
                if (HideOverShortUntilUserEntersData)
                    return "";
                else
                {
                    List<string> warnings = new List<string>();
                    if (CashDenominationsVisible)
                    {
                        if (TotalDenominations != (EndingCash ?? 0) - (StartingCash ?? 0))
                        {
                            warnings.Add("The cash denominations entered does not match total cash entered.");
                        }
                    }
                    if (CashOverShort != 0)
                    {
                        warnings.Add("The closeout cash amount entered is off.");
                    }
                    if (ChecksOverShort != 0)
                    {
                        warnings.Add("The closeout check amount entered is off.");
                    }
                    if (warnings.Count > 0)
                    {
                        warnings.Add("Please review the entered values with your supervisor.");
                    }
                    return string.Join(Environment.NewLine, warnings.ToArray());
                }
            }
        }


        /// <summary>
        /// Read from settings on each access rather than stored, and shared by
        /// PassesDenominationCheck and ErrorText.
        /// </summary>
        public bool CashDenominationsVisible
        {
            get { return Main.Instance().GetSettingValue.ShowCashDenominationsInCloseout; }
        }

        #region Payments Received

        /// <summary>
        /// Built lazily by GetPaymentsReceived, and reset to null when a supervisor reconciles or
        /// un-reconciles.
        /// </summary>
        private ICollectionView _payments = null;
        /// <summary>
        /// Null means every payment is shown.
        /// </summary>
        string _paymentTypeFilter = null;
        /// <summary>
        /// Never builds the view itself. It returns whatever GetPaymentsReceived last cached, which
        /// is null until that method has been given a payment list.
        /// </summary>
        public ICollectionView PaymentsReceived
        {
            get
            {
                return GetPaymentsReceived();
            }
        }

        private string _closeoutStatus;
        /// <summary>
        /// Given a payment list, no cached view and a non-total row, it wraps each payment in a
        /// ReceiptPaymentModel and takes the default collection view of that list. It then reports
        /// the payments to the order service and attaches the type filter. With a view already
        /// cached, a new list only triggers Refresh and its contents are not read. Without a list,
        /// or on the total row, it returns the cache.
        /// </summary>
        public ICollectionView GetPaymentsReceived(IEnumerable<ReceiptPayment> payments = null)
        {
            ICollectionView result = _payments;
            if (payments != null)
            {
                if (_payments == null)
                {
                    if (!TotalRow)
                    {
                        _payments = CollectionViewSource.GetDefaultView((from x in payments select new ReceiptPaymentModel(x, _closeOut)).ToList());
                        Main.Instance().OrderService.SetSystemPaymentsForCloseoutWithPayments(_closeOut, payments);
                        _payments.Filter = PaymentTypeFilter_Filter;
                    }
                }
                else 
                    if (payments != null)
                    {
                        _payments.Refresh();
                    }
            }
            result = _payments;
            return result;
        }

        /// <summary>
        /// Refreshing re-runs the filter predicate over the cached view, and raising
        /// PaymentsReceived lets the bound list re-read.
        /// </summary>
        public string PaymentTypeFilter
        {
            get { return _paymentTypeFilter; }
            set
            {
                _paymentTypeFilter = value;
                if (_payments != null)
                    _payments.Refresh();
                RaisePropertyChanged("PaymentTypeFilter", "PaymentsReceived");
            }
        }
        /// <summary>
        /// Matches case-insensitively against the payment's type code. Whenever a filter is set, a
        /// payment with no type is hidden, since null never compares equal to a string. Items that
        /// are not ReceiptPaymentModel are always excluded.
        /// </summary>
        private bool PaymentTypeFilter_Filter(object item)
        {
            var recPayment = item as ReceiptPaymentModel;
            if (recPayment != null)
            {
                return PaymentTypeFilter == null || string.Compare(recPayment.PaymentType, PaymentTypeFilter, true) == 0;
            }
            return false;
        }
        #endregion

        #region Cash Denominations

        /// <summary>
        /// Each denomination setter stores a count, not an amount, then saves and raises the line
        /// total, TotalDenominations and ErrorText. TotalCash is not recomputed, so denominations
        /// only feed validation.
        /// </summary>
        public int? Cent_1
        {
            get { return _closeOut.Cent_1; }
            set
            {
                _closeOut.Cent_1 = value;
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                RaisePropertyChanged("Cent_1", "ErrorText", "CashOverShort", "TotalDenominations", "Total1Cent");
                UpdateParentTotals();
            }
        }

        public int? Cent_5
        {
            get { return _closeOut.Cent_5; }
            set
            {
                _closeOut.Cent_5 = value;
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                RaisePropertyChanged("Cent_5", "ErrorText", "CashOverShort", "TotalDenominations", "Total5Cent");
                UpdateParentTotals();
            }
        }

        public int? Cent_10
        {
            get { return _closeOut.Cent_10; }
            set
            {
                _closeOut.Cent_10 = value;
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                RaisePropertyChanged("Cent_10", "ErrorText", "CashOverShort", "TotalDenominations", "Total10Cent");
                UpdateParentTotals();
            }
        }

        public int? Cent_25
        {
            get { return _closeOut.Cent_25; }
            set
            {
                _closeOut.Cent_25 = value;
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                RaisePropertyChanged("Cent_25", "ErrorText", "CashOverShort", "TotalDenominations", "Total25Cent");
                UpdateParentTotals();
            }
        }

        public int? Cent_50
        {
            get { return _closeOut.Cent_50; }
            set
            {
                _closeOut.Cent_50 = value;
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                RaisePropertyChanged("Cent_50", "ErrorText", "CashOverShort", "TotalDenominations", "Total50Cent");
                UpdateParentTotals();
            }
        }

        public int? Cent_100
        {
            get { return _closeOut.Cent_100; }
            set
            {
                _closeOut.Cent_100 = value;
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                RaisePropertyChanged("Cent_100", "ErrorText", "CashOverShort", "TotalDenominations", "Total100Cent");
                UpdateParentTotals();
            }
        }

        /// <summary>
        /// The bill setters follow the same pattern as the coin setters above.
        /// </summary>
        public int? Dollar_1
        {
            get { return _closeOut.Dollar_1; }
            set
            {
                _closeOut.Dollar_1 = value;
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                RaisePropertyChanged("Dollar_1", "ErrorText", "CashOverShort", "TotalDenominations", "Total1Dollar");
                UpdateParentTotals();
            }
        }

        public int? Dollar_2
        {
            get { return _closeOut.Dollar_2; }
            set
            {
                _closeOut.Dollar_2 = value;
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                RaisePropertyChanged("Dollar_2", "ErrorText", "CashOverShort", "TotalDenominations", "Total2Dollar");
                UpdateParentTotals();
            }
        }

        public int? Dollar_5
        {
            get { return _closeOut.Dollar_5; }
            set
            {
                _closeOut.Dollar_5 = value;
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                RaisePropertyChanged("Dollar_5", "ErrorText", "CashOverShort", "TotalDenominations", "Total5Dollar");
                UpdateParentTotals();
            }
        }

        public int? Dollar_10
        {
            get { return _closeOut.Dollar_10; }
            set
            {
                _closeOut.Dollar_10 = value;
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                RaisePropertyChanged("Dollar_10", "ErrorText", "CashOverShort", "TotalDenominations", "Total10Dollar");
                UpdateParentTotals();
            }
        }

        public int? Dollar_20
        {
            get { return _closeOut.Dollar_20; }
            set
            {
                _closeOut.Dollar_20 = value;
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                RaisePropertyChanged("Dollar_20", "ErrorText", "CashOverShort", "TotalDenominations", "Total20Dollar");
                UpdateParentTotals();
            }
        }

        public int? Dollar_50
        {
            get { return _closeOut.Dollar_50; }
            set
            {
                _closeOut.Dollar_50 = value;
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                RaisePropertyChanged("Dollar_50", "ErrorText", "CashOverShort", "TotalDenominations", "Total50Dollar");
                UpdateParentTotals();
            }
        }

        public int? Dollar_100
        {
            get { return _closeOut.Dollar_100; }
            set
            {
                _closeOut.Dollar_100 = value;
                if (!TotalRow)
                    Main.Instance().OrderService.SaveCloseout(_closeOut);
                RaisePropertyChanged("Dollar_100", "ErrorText", "CashOverShort", "TotalDenominations", "Total100Dollar");
                UpdateParentTotals();
            }
        }

        /// <summary>
        /// Each bill total is count times face value, with a null count as 0. The multiply is done
        /// in int before the decimal cast; for example, 3 twenties give 60.
        /// </summary>
        public decimal Total100Dollar
        {
            get
            {
                return (decimal)((Dollar_100 ?? 0) * 100);
            }
        }

        public decimal Total50Dollar
        {
            get
            {
                return (decimal)((Dollar_50 ?? 0) * 50);
            }
        }

        public decimal Total20Dollar
        {
            get
            {
                return (decimal)((Dollar_20 ?? 0) * 20);
            }
        }

        public decimal Total10Dollar
        {
            get
            {
                return (decimal)((Dollar_10 ?? 0) * 10);
            }
        }

        public decimal Total5Dollar
        {
            get
            {
                return (decimal)((Dollar_5 ?? 0) * 5);
            }
        }

        public decimal Total2Dollar
        {
            get
            {
                return (decimal)((Dollar_2 ?? 0) * 2);
            }
        }

        public decimal Total1Dollar
        {
            get
            {
                return (decimal)(Dollar_1 ?? 0);
            }
        }

        /// <summary>
        /// Coin totals convert the count to decimal before scaling, so fractions stay exact.
        /// Example: 3 quarters give 0.75, and Cent_100 counts 1.00 each.
        /// </summary>
        public decimal Total100Cent
        {
            get
            {
                return ((decimal)(Cent_100 ?? 0)) * 1.00M;
            }
        }

        public decimal Total50Cent
        {
            get
            {
                return ((decimal)(Cent_50 ?? 0)) * 0.50M;
            }
        }

        public decimal Total25Cent
        {
            get
            {
                return ((decimal)(Cent_25 ?? 0)) * 0.25M;
            }
        }

        public decimal Total10Cent
        {
            get
            {
                return ((decimal)(Cent_10 ?? 0)) * 0.10M;
            }
        }

        public decimal Total5Cent
        {
            get
            {
                return ((decimal)(Cent_5 ?? 0)) * 0.05M;
            }
        }

        public decimal Total1Cent
        {
            get
            {
                return ((decimal)(Cent_1 ?? 0)) * 0.01M;
            }
        }

        /// <summary>
        /// Sum of all thirteen line totals. Example: 2 twenties plus 3 quarters give 40.75.
        /// </summary>
        public decimal TotalDenominations
        {
            get
            {
                return
                    Total100Dollar
                    + Total50Dollar
                    + Total20Dollar
                    + Total10Dollar
                    + Total5Dollar
                    + Total2Dollar
                    + Total1Dollar
                    + Total100Cent
                    + Total50Cent
                    + Total25Cent
                    + Total10Cent
                    + Total5Cent
                    + Total1Cent;
            }
        }
        #endregion
    }

    /// <summary>
    /// Read-only row for one receipt payment in a closeout's payment view; the cashier name comes
    /// from the parent closeout.
    /// </summary>
    public class ReceiptPaymentModel : NotificationObject
    {
        private ReceiptPayment _receiptPayment;
        private Closeout _parent;
        private User _cashier;
        public ReceiptPaymentModel(ReceiptPayment receiptPayment, Closeout parent)
        {
            // A null payment becomes an empty ReceiptPayment so the getters have an object to
            // read. A null parent closeout yields an empty cashier name.
            _receiptPayment = receiptPayment ?? new ReceiptPayment();
            _parent = parent;
        }
        /// <summary>
        /// Looks the cashier up once and keeps the result for later reads. The cached user is not
        /// refreshed if the parent's CashierUserId changes.
        /// </summary>
        public string CashierBy
        {
            get
            {
                if (_parent != null && (_parent.CashierUserId ?? 0) > 0)
                {
                    if (_cashier == null)
                        _cashier = _cashier = Main.GetUserByID(_parent.CashierUserId.Value);
                    return _cashier.FirstName + " " + _cashier.LastName;
                }
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Returns the payment type's ProgramControl, looked up on every read, and
        /// PaymentTypeFilter compares against this value. A missing or zero type id gives null.
        /// </summary>
        public string PaymentType
        {
            get { return (_receiptPayment.PaymentTypeId ?? 0) > 0 ? Main.GetPaymentTypeByID(_receiptPayment.PaymentTypeId.Value).ProgramControl : null; }
        }
        public long OrderId
        {
            get { return _receiptPayment.OrderId; }
        }
        public string ReferenceNumber
        {
            get { return _receiptPayment.ReferenceNumber; }
        }
        public decimal? PaymentAmount
        {
            get { return _receiptPayment.PaymentAmount; }
        }
        public DateTime? CashierDate
        {
            // Null-conditional access gives null when the payment has no Receipt; ReceiptNumber
            // below works the same way.
            get { return _receiptPayment.Receipt?.CashierDate; }
        }
        public long? ReceiptNumber
        {
            get { return _receiptPayment.Receipt?.ReceiptNumber; }
        }
    }
    #endregion
}
