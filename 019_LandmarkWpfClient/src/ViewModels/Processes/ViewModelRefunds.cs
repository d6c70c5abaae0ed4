/*
 * Drives the refunds screen: it loads refunds in one of three search modes, tracks the grid
 * selection, and shows or hides each action button from the user's rights and the state of every
 * selected refund. Setting SearchType runs the pending-export and pending-check searches at once,
 * while the custom search waits until PerformSearch is called. Each action (approve, deny, void,
 * unvoid, bypass, combine, export, reset export, print letter) follows the same path: confirm with
 * the user, change each selected refund through its own domain method, save it with
 * Main<Refund>.Change, then re-raise the visibility properties. SelectedResults and the lazily
 * loaded approval levels are the state these actions share. Long steps call DisplayMessage to
 * raise the busy overlay and clear IsBusy in a finally block.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Orders;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Data;
using Telerik.Windows.Documents.FormatProviders.Txt;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
    using Application = System.Windows.Application;
    public partial class ViewModelRefunds : ViewModelBase
    {
        #region Private Member Vars

        /// <summary>
        /// Custom-search date ranges, one start and end pair per date kind. CanCustomSearch treats
        /// a null value as unset, and GetCustomSearchFilter passes each one to the filter as it is.
        /// </summary>
        private DateTime? _createDateStart = null;
        private DateTime? _createDateEnd = null;
        private DateTime? _exportDateStart = null;
        private DateTime? _exportDateEnd = null;
        private DateTime? _voidDateStart = null;
        private DateTime? _voidDateEnd = null;
        /// <summary>
        /// Exact check amount for the custom search. Null leaves it out of the search.
        /// </summary>
        private decimal? _checkAmount = null;
        /// <summary>
        /// Backing store for SelectedResults. The getter replaces null with an empty collection, so
        /// readers of the property never get null.
        /// </summary>
        private ObservableCollection<Refund> _selectedResults = null;
        /// <summary>
        /// The export query and the two letter queries are looked up once in the constructor by
        /// their ProgramControl value. A null query hides the export button or the print button, or
        /// blocks the print action.
        /// </summary>
        private Query _refundExportQuery = null;
        private Query _refundLetterQuery = null;
        private Query _reetrefundLetterQuery = null;
        /// <summary>
        /// Cache filled by the RefundApprovalLevels getter on first read.
        /// </summary>
        private List<RefundApprovalLevel> _refundApprovalLevels = null;
        /// <summary>
        /// The text filters start as empty strings, so CanCustomSearch counts them as unset until
        /// the user types something.
        /// </summary>
        private string _checkName = string.Empty;
        private string _checkNumber = string.Empty;
        private string _receiptNumber = string.Empty;
        private string _batchNumber = string.Empty;
        private string _documentNumber = string.Empty;
        private string _transactionNumber = string.Empty;
        private string _address1 = string.Empty;
        private string _address2 = string.Empty;
        private string _city = string.Empty;
        private string _state = string.Empty;
        private string _zip = string.Empty;
        /// <summary>
        /// Combo box lists, built on first read by ApproveTypes and CheckTypes.
        /// </summary>
        private List<string> _approveTypes = null;
        private List<string> _checkTypes = null;
        /// <summary>
        /// These defaults match the values Clear restores, so a cleared form and a new form filter
        /// the same way.
        /// </summary>
        private string _selectedApproveType = "Pending";
        private string _selectedCheckType = "ALL";
        /// <summary>
        /// Result set bound to the grid. Its setter also refreshes ShowSearchResults.
        /// </summary>
        private IEnumerable<Refund> _searchResults = null;
        #endregion

        #region M-tors/Props

        /// <summary>
        /// The constructor sets the search mode first and then resolves the queries.
        /// </summary>
        public ViewModelRefunds()
            : base(false)
        {
            // Going through the SearchType setter runs the pending-export search now, so results
            // load while the view model is being built. This happens before the export and letter
            // queries below are assigned.
            SearchType = RefundSearchType.PendingExport;
            // Main.Queries is read once here, so a query added later is not seen until a new view
            // model is created.
            _refundExportQuery = GetRefundExportQuery();
            _refundLetterQuery = GetRefundLetterQuery();
            _reetrefundLetterQuery = GetReetRefundLetterQuery();
        }

        /// <summary>
        /// Approval levels are loaded once on first use. The same step copies the MelvaLia setting
        /// into the static Refund.MelvaLiaModel, so any Refund logic that reads it depends on this
        /// getter having run.
        /// </summary>
        List<RefundApprovalLevel> RefundApprovalLevels
        {
            get
            {
                // The null test is the only guard. If the service returns null, the service call
                // and the setting copy repeat on every read.
                if (_refundApprovalLevels == null)
                {
                    _refundApprovalLevels = Main.Instance().OrderService.GetRefundApprovalLevels();
                    Refund.MelvaLiaModel = Main.Instance().GetSettingValue.RefundProcessIsMelvaLia;
                }
                return _refundApprovalLevels;
            }
        }
        /// <summary>
        /// Checked by ShowExportButton. DoRefundExport tests the field itself.
        /// </summary>
        bool HasRefundExportQuery
        {
            get { return _refundExportQuery != null; }
        }
        /// <summary>
        /// Checked by ShowPrintButton. Only the regular letter query is tested here, not the reet
        /// letter query.
        /// </summary>
        bool HasRefundLetterQuery
        {
            get { return _refundLetterQuery != null; }
        }

        /// <summary>
        /// Inverse of CanEditCheckNumber, for bindings that need an IsReadOnly-style flag.
        /// </summary>
        public bool ReadOnlyCheckNumber
        {
            get { return !CanEditCheckNumber; }
        }
        /// <summary>
        /// A check number can be edited only after export. For example, an approved refund that is
        /// exported and not void, viewed in pending-check or custom mode by a user with the
        /// ApproveRefunds right, is editable. The same refund viewed in pending-export mode is not.
        /// </summary>
        public bool CanEditCheckNumber
        {
            get { return CanEditRefunds && !SearchPendingExport && SelectedResult != null && !SelectedResult.IsVoid && SelectedResult.IsExported; }
        }
        public bool ReadOnlyRefundContactInfo
        {
            // && binds tighter than ||. Contact info is read-only when the user lacks the refund
            // right, or when the selected refund is exported or void. With no selection and the
            // right granted, the value is false.
            get { return ReadOnlyRefunds || SelectedResult != null && (SelectedResult.IsExported || SelectedResult.IsVoid); }
        }
        public bool ReadOnlyRefunds
        {
            get { return !CanEditRefunds; }
        }
        /// <summary>
        /// Asks Main for the ApproveRefunds right on every read, so several bindings that use this
        /// in one refresh each make their own check.
        /// </summary>
        public bool CanEditRefunds
        {
            get { return Main.DoesHavePermission(RightConstants.ApproveRefunds.ToString(), Main.Instance().CurrentLoggedInUserID()); }
        }
        /// <summary>
        /// The three mode flags compare SearchType with one enum value each, and drive the On/Off
        /// visibility pairs.
        /// </summary>
        public bool SearchPendingCheck
        {
            get
            {
                return SearchType == RefundSearchType.PendingCheck;
            }
        }
        public bool SearchPendingExport
        {
            get
            {
                return SearchType == RefundSearchType.PendingExport;
            }
        }
        public bool SearchCustom
        {
            get
            {
                return SearchType == RefundSearchType.Custom;
            }
        }
        /// <summary>
        /// Changing the mode resets the grid and, except for Custom, runs the new mode's search
        /// right away.
        /// </summary>
        public RefundSearchType SearchType
        {
            get { return _searchType; }
            set
            {
                _searchType = value;
                // Clearing first means a switch to Custom shows an empty grid, not the rows left
                // from the previous mode. Custom waits for an explicit search.
                SearchResults = null;
                switch (_searchType)
                {
                    case RefundSearchType.Custom:
                        break;
                    default:
                        PerformSearch();
                        break;
                }
                // Notifications are raised after the search, so the mode buttons and action
                // buttons are recalculated against the new results.
                RaisePropertyChanged(() => SearchType);
                RaiseVisibilityPropertyChanges();
            }
        }

        public Visibility ShowExportButton
        {
            get
            {
                // The button shows only when every condition holds: pending-export mode, the
                // RefundExport right, a configured export query, a non-empty selection, and every
                // selected refund unexported, not void and approved. Example: three approved
                // refunds where one already has an ExportDate will collapse the button.
                return !SearchPendingExport || !Main.DoesHavePermission(RightConstants.RefundExport.ToString(), Main.Instance().CurrentLoggedInUserID()) || !HasRefundExportQuery || SelectedResults == null || SelectedResults.Count <= 0 || !SelectedResults.All(x => !x.ExportDate.HasValue && !x.IsVoid && x.IsApproved) ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        public Visibility ShowResetExportButton
        {
            get
            {
                // Unlike export, reset does not depend on the search mode. Every selected refund
                // must be exported and not void, and the user needs the RefundExport right.
                return !Main.DoesHavePermission(RightConstants.RefundExport.ToString(), Main.Instance().CurrentLoggedInUserID()) || SelectedResults == null || SelectedResults.Count <= 0 || !SelectedResults.All(x => x.IsExported && !x.IsVoid) ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        public Visibility ShowVoidButton
        {
            get
            {
                // Void needs the ApproveRefunds right, and none of the selected refunds may
                // already be void.
                return !Main.DoesHavePermission(RightConstants.ApproveRefunds.ToString(), Main.Instance().CurrentLoggedInUserID()) || SelectedResults == null || SelectedResults.Count <= 0 || !SelectedResults.All(x => !x.IsVoid) ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        public Visibility ShowUnvoidButton
        {
            get
            {
                // A refund voided by CombineSelectedRefunds carries a non-zero CombineToRefundId,
                // so it is excluded. Only refunds voided directly can be unvoided here. A null or
                // 0 CombineToRefundId counts as not combined.
                return !Main.DoesHavePermission(RightConstants.ApproveRefunds.ToString(), Main.Instance().CurrentLoggedInUserID()) || SelectedResults == null || SelectedResults.Count <= 0 || !SelectedResults.All(x => x.IsVoid && x.CombineToRefundId.GetValueOrDefault() == 0) ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        public Visibility ShowCustomSearchItems
        {
            get
            {
                // Same value as CustomSearchOnVisibility. Both are raised by
                // RaiseVisibilityPropertyChanges.
                return SearchCustom ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Each command getter builds a new command object on every read and wraps one private
        /// method of this class.
        /// </summary>
        public ICommand ResetRefundForExportCommand
        {
            get
            {
                return new SimpleDelegateCommand(ResetRefundForExport);
            }
        }
        public ICommand RefundExportCommand
        {
            get
            {
                return new SimpleDelegateCommand(DoRefundExport);
            }
        }
        public ICommand PerformSearchCommand
        {
            get
            {
                return new SimpleDelegateCommand(PerformSearch);
            }
        }
        /// <summary>
        /// The three mode commands only assign SearchType. The setter does the searching and the
        /// notification.
        /// </summary>
        public ICommand ShowPendingExportCommand
        {
            get
            {
                return new SimpleDelegateCommand(LoadPendingExport);
            }
        }
        public ICommand ShowPendingCheckCommand
        {
            get
            {
                return new SimpleDelegateCommand(LoadPendingCheck);
            }
        }
        public ICommand ShowCustomSearchCommand
        {
            get
            {
                return new SimpleDelegateCommand(LoadCustomSearch);
            }
        }

        public Visibility ShowApproveButton
        {
            get
            {
                // No separate right is checked here. The right comes from the approval level that
                // UserCanApproveRefund picks for each refund, so one refund the user cannot
                // approve hides the button for the whole selection.
                return !(SelectedResults == null || SelectedResults.Count <= 0 || !SelectedResults.All(x => UserCanApproveRefund(x))) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Visibility ShowDenyButton
        {
            get
            {
                // Same rule as approve, but each refund goes through UserCanDenyRefund, which lets
                // a denial through when no approval levels are configured.
                return !(SelectedResults == null || SelectedResults.Count <= 0 || !SelectedResults.All(x => UserCanDenyRefund(x))) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Visibility ShowCombineButton
        {
            get
            {
                // Count <= 1 collapses the button, so at least two refunds must be selected. None
                // may be void, approved or denied, and the user needs the RefundCombine right.
                return !Main.DoesHavePermission(RightConstants.RefundCombine.ToString(), Main.Instance().CurrentLoggedInUserID()) || SelectedResults == null || SelectedResults.Count <= 1 || !SelectedResults.All(x => !x.IsVoid && !x.IsApproved && !x.IsDenied) ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        public Visibility ShowPrintButton
        {
            get
            {
                // Letters need the RefundPrintLetter right, a regular letter query, and every
                // selected refund approved. The reet letter query alone does not make this button
                // visible.
                return !Main.DoesHavePermission(RightConstants.RefundPrintLetter.ToString(), Main.Instance().CurrentLoggedInUserID()) || !HasRefundLetterQuery || SelectedResults == null || SelectedResults.Count <= 0 || !SelectedResults.All(x => x.IsApproved) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility ShowAccountingButton
        {
            get
            {
                // Only the first selected refund is looked at. A null AccountingLinks makes the
                // lifted comparison false, so the button collapses as it does for an empty list.
                return SelectedResults == null || SelectedResults.Count <= 0 || !(SelectedResults[0].AccountingLinks?.Count > 0) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Grid cell edits are saved at once, one refund per call, through AfterEditRefundGrid.
        /// </summary>
        public ICommand AfterEditRefundGridCommand
        {
            get { return new DelegateCommand<Refund>(AfterEditRefundGrid); }
        }
        public ICommand ApproveSelectedRefundsCommand
        {
            get { return new SimpleDelegateCommand(ApproveSelectedRefunds); }
        }
        public ICommand DenySelectedRefundsCommand
        {
            get { return new SimpleDelegateCommand(DenySelectedRefunds); }
        }
        public ICommand PrintLetterForSelectedRefundsCommand
        {
            get { return new SimpleDelegateCommand(PrintLetterForSelectedRefunds); }
        }
        public ICommand VoidSelectedRefundsCommand
        {
            get { return new SimpleDelegateCommand(VoidSelectedRefunds); }
        }
        public ICommand UnvoidSelectedRefundsCommand
        {
            get { return new SimpleDelegateCommand(UnvoidSelectedRefunds); }
        }
        public ICommand CombineSelectedRefundsCommand
        {
            get { return new SimpleDelegateCommand(CombineSelectedRefunds); }
        }
        /// <summary>
        /// Adding or removing items in SelectedResults does not go through its setter, so the view
        /// calls this command to re-raise every property that depends on the selection.
        /// </summary>
        public ICommand UpdateSelectionCommand
        {
            get { return new DelegateCommand(UpdateSelection);}
        }

        public Visibility ShowSearchResults
        {
            // Count() enumerates the results on each read. Null and empty both collapse the grid.
            get { return SearchResults == null || SearchResults.Count() <= 0 ? Visibility.Collapsed : Visibility.Visible; }
        }
        /// <summary>
        /// Each mode has an On/Off visibility pair, so exactly one of the two elements for that
        /// mode is visible at a time.
        /// </summary>
        public Visibility PendingExportOnVisibility
        {
            get
            {
                return SearchPendingExport ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Visibility PendingExportOffVisibility
        {
            get
            {
                return !SearchPendingExport ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Visibility PendingCheckOnVisibility
        {
            get
            {
                // Pending check buttons are always hidden under the MelvaLia process.
                if (RefundProcessIsMelvaLia) return Visibility.Collapsed;
                return SearchPendingCheck ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Visibility PendingCheckOffVisibility
        {
            get
            {
                if (RefundProcessIsMelvaLia) return Visibility.Collapsed;
                return !SearchPendingCheck ? Visibility.Visible : Visibility.Collapsed;
            }
        }   
        public Visibility CustomSearchOnVisibility
        {
            get
            {
                return SearchCustom ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Visibility CustomSearchOffVisibility
        {
            get
            {
                return !SearchCustom ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Leaves the refunds screen and returns to the process workspace.
        /// </summary>
        public ICommand ProcessCommand
        {
            get { return new SimpleDelegateCommand(ProcessCommand_Execute); }
        }

        public ICommand RefreshCustomSearchCommand
        {
            get { return new SimpleDelegateCommand(RefreshCustomSearch); }
        }
        /// <summary>
        /// Runs the search for whatever mode is current, not necessarily Custom.
        /// </summary>
        private void RefreshCustomSearch() => PerformSearch();
        /// <summary>
        /// The search field properties below only store the value and notify their own name.
        /// Nothing is searched until PerformSearch runs, and button visibility does not change.
        /// </summary>
        public string CheckName
        {
            get { return _checkName; }
            set { _checkName = value; RaisePropertyChanged(() => CheckName); }
        }
        public DateTime? CreateDateStart
        {
            get { return _createDateStart; }
            set { _createDateStart = value; RaisePropertyChanged(() => CreateDateStart); }
        }
        public DateTime? CreateDateEnd
        {
            get { return _createDateEnd; }
            set { _createDateEnd = value; RaisePropertyChanged(() => CreateDateEnd); }
        }
        public DateTime? ExportDateStart
        {
            get { return _exportDateStart; }
            set { _exportDateStart = value; RaisePropertyChanged(() => ExportDateStart); }
        }
        public DateTime? ExportDateEnd
        {
            get { return _exportDateEnd; }
            set { _exportDateEnd = value; RaisePropertyChanged(() => ExportDateEnd); }
        }
        public DateTime? VoidDateStart
        {
            get { return _voidDateStart; }
            set { _voidDateStart = value; RaisePropertyChanged(() => VoidDateStart); }
        }
        public DateTime? VoidDateEnd
        {
            get { return _voidDateEnd; }
            set { _voidDateEnd = value; RaisePropertyChanged(() => VoidDateEnd); }
        }

        public string CheckNumber
        {
            get { return _checkNumber; }
            set { _checkNumber = value; RaisePropertyChanged(() => CheckNumber); }
        }
        public decimal? CheckAmount
        {
            get { return _checkAmount; }
            set { _checkAmount = value; RaisePropertyChanged(() => CheckAmount); }
        }
        public string ReceiptNumber
        {
            get { return _receiptNumber; }
            set { _receiptNumber = value; RaisePropertyChanged(() => ReceiptNumber); }
        }
        public string BatchNumber
        {
            get { return _batchNumber; }
            set { _batchNumber = value; RaisePropertyChanged(() => BatchNumber); }
        }
        public string DocumentNumber
        {
            get { return _documentNumber; }
            set { _documentNumber = value; RaisePropertyChanged(() => DocumentNumber); }
        }
        public string TransactionNumber
        {
            get { return _transactionNumber; }
            set { _transactionNumber = value; RaisePropertyChanged(() => TransactionNumber); }
        }
        public string Address1
        {
            get { return _address1; }
            set { _address1 = value; RaisePropertyChanged(() => Address1); }
        }
        public string Address2
        {
            get { return _address2; }
            set { _address2 = value; RaisePropertyChanged(() => Address2); }
        }
        public string City
        {
            get { return _city; }
            set { _city = value; RaisePropertyChanged(() => City); }
        }
        public string State
        {
            get { return _state; }
            set { _state = value; RaisePropertyChanged(() => State); }
        }
        public string Zip
        {
            get { return _zip; }
            set { _zip = value; RaisePropertyChanged(() => Zip); }
        }

        /// <summary>
        /// The grid's item source. It is assigned by PerformSearch, the SearchType setter and
        /// Clear.
        /// </summary>
        public IEnumerable<Refund> SearchResults
        {
            get { return _searchResults; }
            set { _searchResults = value; RaisePropertyChanged(() => SearchResults); RaisePropertyChanged(() => ShowSearchResults); }
        }
        private Refund _selectedResult = null;
        /// <summary>
        /// The setter is not used for this initial value, so no search runs until the constructor
        /// assigns SearchType again.
        /// </summary>
        private RefundSearchType _searchType = RefundSearchType.PendingExport;

        public Refund SelectedResult
        {
            get { return _selectedResult; }
            // Besides the item itself, the setter refreshes its approvals, all button visibility,
            // and the two read-only flags that depend on the selected refund.
            set { _selectedResult = value; RaisePropertyChanged(() => SelectedResult); RaisePropertyChanged(() => SelectedResult.RefundApprovals); RaiseVisibilityPropertyChanges(); RaisePropertyChanged(() => ReadOnlyCheckNumber); RaisePropertyChanged(() => ReadOnlyRefundContactInfo); }
        }
        public ObservableCollection<Refund> SelectedResults
        {
            get
            {
                // Lazy creation means an assignment of null is later replaced by a fresh empty
                // collection.
                if (_selectedResults == null) _selectedResults = new ObservableCollection<Refund>();
                return _selectedResults;
            }
            // Replacing the whole collection refreshes the same dependent properties as
            // UpdateSelection.
            set { _selectedResults = value; RaisePropertyChanged(() => SelectedResults); RaiseVisibilityPropertyChanges(); RaisePropertyChanged(() => ReadOnlyCheckNumber); RaisePropertyChanged(() => ReadOnlyRefundContactInfo); }
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Picks the first configured query whose ProgramControl equals the key, ignoring case. The
        /// ?. with == true skips queries whose ProgramControl is null.
        /// </summary>
        private Query GetRefundLetterQuery()
        {
            return Main.Queries.FirstOrDefault(x => x.ProgramControl?.Equals("refundletter", StringComparison.CurrentCultureIgnoreCase) == true);
        }
        /// <summary>
        /// Same lookup as the regular letter query, with the reet letter key.
        /// PrintLetterForSelectedRefunds uses it only when every selected refund is a reet refund.
        /// </summary>
        private Query GetReetRefundLetterQuery()
        {
            return Main.Queries.FirstOrDefault(x => x.ProgramControl?.Equals("reetrefundletter", StringComparison.CurrentCultureIgnoreCase) == true);
        }
        /// <summary>
        /// Same lookup with the export key. Its result gates ShowExportButton and DoRefundExport.
        /// </summary>
        private Query GetRefundExportQuery()
        {
            return Main.Queries.FirstOrDefault(x => x.ProgramControl?.Equals("refundexport", StringComparison.CurrentCultureIgnoreCase) == true);
        }
        private void RaiseVisibilityPropertyChanges()
        {
            // The names are plain strings, so each must match a property exactly. A new Show...
            // property that is left out of this list will not refresh after a selection or status
            // change.
            RaisePropertyChanged("ShowCustomSearchItems"
                , "PendingExportOnVisibility"
                , "PendingExportOffVisibility"
                , "PendingCheckOnVisibility"
                , "PendingCheckOffVisibility"
                , "CustomSearchOnVisibility"
                , "CustomSearchOffVisibility"
                , "ShowExportButton"
                , "ShowVoidButton"
                , "ShowUnvoidButton"
                , "ShowSetByPassButton"
                , "ShowClearByPassButton"
                , "ShowApproveButton"
                , "ShowDenyButton"
                , "ShowCombineButton"
                , "ShowPrintButton"
                , "ShowAccountingButton"
                , "ShowResetExportButton"
                , "SearchPendingExport"
            );
        }
        /// <summary>
        /// A refund has outstanding approvals when its next approval level, worked out from the
        /// configured levels, is not null.
        /// </summary>
        private bool RefundHasOutstandingApprovals(Refund r)
        {
            return r.NextApprovalLevel(RefundApprovalLevels) != null;
        }
        /// <summary>
        /// Saves the edited row as soon as the grid reports the edit finished.
        /// </summary>
        private void AfterEditRefundGrid(Refund r)
        {
            Main<Refund>.Change(r);
        }
        /// <summary>
        /// Reset clears the export date and exporter on each selected refund, so it can be exported
        /// again.
        /// </summary>
        private void ResetRefundForExport()
        {
            if (SelectedResults != null && SelectedResults.Count() > 0)
            {
                GenericMessageBoxResult result = new MessageBoxService().Show("Do you want to reset the export status for the selected refunds?", "Reset Refund Export Status", GenericMessageBoxButton.YesNo);
                if (result == GenericMessageBoxResult.Yes)
                {
                    // ToList iterates over a copy, so a change to SelectedResults during the saves
                    // cannot break the loop. No busy overlay is shown for this action.
                    foreach (Refund refund in SelectedResults.ToList())
                    {
                        refund.ExportDate = null;
                        refund.ExportByUserId = null;
                        Main<Refund>.Change(refund);
                    }
                    // Refreshing is optional. Without it, the grid keeps showing the reset rows in
                    // the current mode, even where that mode would no longer list them.
                    GenericMessageBoxResult result2 = new MessageBoxService().Show("Do you want to refresh the results for the current search type?", "Refresh Search Results", GenericMessageBoxButton.YesNo);
                    if (result2 == GenericMessageBoxResult.Yes)
                    {
                        PerformSearch();
                    }
                }
            }

        }
        /// <summary>
        /// Export sends the selected ids to the configured finance export query and shows the
        /// service's reply.
        /// </summary>
        private void DoRefundExport()
        {
            if (SelectedResults != null && SelectedResults.Count() > 0)
            {
                GenericMessageBoxResult result = new MessageBoxService().Show("Do you want to export the selected refunds?", "Export Refunds", GenericMessageBoxButton.YesNo);
                if (result == GenericMessageBoxResult.Yes)
                {
                    // The ids are joined with commas, for example refunds 12, 15 and 20 give
                    // "12,15,20".
                    string selIds = String.Join(",", SelectedResults.Select(x => x.Id));
                    // When no export query is configured, confirming does nothing further.
                    if (_refundExportQuery != null)
                    {
                        if (_refundExportQuery.QueryParameters != null && _refundExportQuery.QueryParameters.Count > 0)
                        {
                            // The refundids parameter is found ignoring case and written into the
                            // shared query object, so each export overwrites the value left by the
                            // previous one. If the parameter is absent, the query runs with its
                            // existing values.
                            var param = _refundExportQuery.QueryParameters.FirstOrDefault(x => x.Parameter?.Equals("refundids", StringComparison.CurrentCultureIgnoreCase) == true);
                            if (param != null)
                            {
                                param.ParamValue = selIds;
                            }
                        }

                        // The service's returned text is shown to the user as the completion
                        // message.
                        var ret = Main.Instance().ExportService.ProcessFinanceExport(_refundExportQuery);
                        new MessageBoxService().Show(ret, "Refund Export Complete");
                        GenericMessageBoxResult result2 = new MessageBoxService().Show("Do you want to refresh the results for the current search type?", "Refresh Search Results", GenericMessageBoxButton.YesNo);
                        if(result2 == GenericMessageBoxResult.Yes)
                        {
                            PerformSearch();
                        }
                    }
                }
            }
            else
            {
                new MessageBoxService().Show("No refunds selected to export. Please select at least one refund and try again.", "Export Refunds");
            }
        }
        /// <summary>
        /// The cutoff check applies only under the MelvaLia process. It passes when nothing is
        /// selected or every selected refund qualifies for its approval queue by its day count.
        /// Otherwise the user must get an override for the ApproveCheckRequest right, and a refused
        /// override stops the action.
        /// </summary>
        private bool PassesCutoffDaysCheck()
        {
            if (!RefundProcessIsMelvaLia) return true;
            if (SelectedResults == null || SelectedResults.Count == 0 || (SelectedResults.All(t => Main.Instance().GetSettingValue.DaysQualifiesforApprovalQueue(t.ApprovalDays, t.ApprovalQueueCheckType)))) return true;
            if (ViewModelOverride.GetOverride("Approve/Deny Checks Before Cutoff Days", RightConstants.ApproveCheckRequest.ToString(), 0, 0) == false)
            {
                return false;
            }
            return true;
        }
        public Visibility ShowSetByPassButton
        {
            get
            {
                // Bypass buttons exist only under the MelvaLia process. They need a refund that
                // already has one approval. Set is offered when no selected refund has the bypass
                // flag, and clear when all of them have it.
                return !RefundProcessIsMelvaLia ? Visibility.Collapsed : !Main.DoesHavePermission(RightConstants.ApproveRefunds.ToString(), Main.Instance().CurrentLoggedInUserID()) || SelectedResults == null || SelectedResults.Count <= 0 || !SelectedResults.All(x => !x.ByPassValidDate.GetValueOrDefault() && x.HasAtLeastOneApproval) ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        public Visibility ShowClearByPassButton
        {
            get
            {
                return !RefundProcessIsMelvaLia ? Visibility.Collapsed : !Main.DoesHavePermission(RightConstants.ApproveRefunds.ToString(), Main.Instance().CurrentLoggedInUserID()) || SelectedResults == null || SelectedResults.Count <= 0 || !SelectedResults.All(x => x.ByPassValidDate.GetValueOrDefault() && x.HasAtLeastOneApproval) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public ICommand SetByPassSelectedRefundsCommand
        {
            get { return new DelegateCommand(SetByPassSelectedRefunds); }
        }
        public ICommand ClearByPassSelectedRefundsCommand
        {
            get { return new DelegateCommand(ClearByPassSelectedRefunds); }
        }
        /// <summary>
        /// The order is confirm, cutoff check, comment prompt, then the busy overlay. A refused
        /// override returns before any refund is touched.
        /// </summary>
        private void SetByPassSelectedRefunds()
        {
            if (SelectedResults != null && SelectedResults.Count > 0)
            {
                GenericMessageBoxResult q = new MessageBoxService().Show("Do you want to bypass the valid date for the selected refunds?", "Bypass Valid Date", GenericMessageBoxButton.YesNo);
                if (q == GenericMessageBoxResult.Yes)
                {
                    if (!PassesCutoffDaysCheck())
                        return;
                    // Whatever the user enters, including an empty string, is passed as is to each
                    // refund's bypass call.
                    var comment = Main.InputBox("Bypass Valid Date", "Please enter a comment.", "");
                    // DisplayMessage sets IsBusy and pumps the dispatcher, so the overlay paints
                    // before the loop below. The finally block clears IsBusy even if a save
                    // throws.
                    DisplayMessage("Updating...");
                    try
                    {


                        foreach (var r in SelectedResults.ToList())
                        {
                            // Each refund receives the approval levels, which loads them on first
                            // use.
                            r.SetByPassValidDate(RefundApprovalLevels, comment);
                            Main<Refund>.Change(r);
                        }
                        // Re-raising SelectedResults refreshes the grid bindings for the changed
                        // refunds. The visibility refresh then flips the set and clear bypass
                        // buttons.
                        RaisePropertyChanged(() => SelectedResults);
                        RaiseVisibilityPropertyChanges();
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }
            }
            else
            {
                new MessageBoxService().Show("No refunds selected to bypass valid date. Please select at least one refund and try again.", "Bypass Valid Date");
            }
        }
        /// <summary>
        /// Mirror of SetByPassSelectedRefunds. Each refund's flag is cleared through
        /// ClearByPassValidDate with the same levels and a comment.
        /// </summary>
        private void ClearByPassSelectedRefunds()
        {
            if (SelectedResults != null && SelectedResults.Count > 0)
            {
                GenericMessageBoxResult q = new MessageBoxService().Show("Do you want to clear the bypass the valid date for the selected refunds?", "Clear Bypass Valid Date", GenericMessageBoxButton.YesNo);
                if (q == GenericMessageBoxResult.Yes)
                {
                    if (!PassesCutoffDaysCheck())
                        return;
                    var comment = Main.InputBox("Clear Bypass Valid Date", "Please enter a comment.", "");
                    DisplayMessage("Updating...");
                    try
                    {
                        foreach (var r in SelectedResults.ToList())
                        {
                            r.ClearByPassValidDate(RefundApprovalLevels, comment);
                            Main<Refund>.Change(r);
                        }
                        RaisePropertyChanged(() => SelectedResults);
                        RaiseVisibilityPropertyChanges();
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }
            }
            else
            {
                new MessageBoxService().Show("No refunds selected to clear the bypass valid date. Please select at least one refund and try again.", "Clear Bypass Valid Date");
            }
        }

        /// <summary>
        /// Approve runs the cutoff check after confirmation, then collects one comment that is
        /// applied to every selected refund.
        /// </summary>
        private void ApproveSelectedRefunds()
        {
            if (SelectedResults != null && SelectedResults.Count > 0)
            {
                GenericMessageBoxResult result = new MessageBoxService().Show("Do you want to approve the selected refunds?", "Approve Refunds", GenericMessageBoxButton.YesNo);
                if (result == GenericMessageBoxResult.Yes)
                {
                    if (!PassesCutoffDaysCheck())
                        return;

                    var comment = Main.InputBox("Approve Refunds", "Please enter a comment for this approval.","");
                    DisplayMessage("Updating...");
                    try
                    {


                        foreach (var r in SelectedResults.ToList())
                        {
                            // A linked, voided check request is unvoided before the approval is
                            // recorded. This reverses what VoidSelectedRefunds did through
                            // VoidCheckRequest, so an approved refund is not left pointing at a
                            // voided check.
                            if (r.CheckRequestId.GetValueOrDefault() > 0) UnVoidCheckRequest(r.CheckRequestId.GetValueOrDefault(), r);
                            r.ProcessApprove(RefundApprovalLevels, comment);
                            Main<Refund>.Change(r);
                        }
                        RaisePropertyChanged(() => SelectedResults);
                        RaiseVisibilityPropertyChanges();
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }
            }
            else
            {
                new MessageBoxService().Show("No refunds selected to approve. Please select at least one refund and try again.", "Approve Refunds");
            }
        }
        /// <summary>
        /// Deny follows the same pattern as approve, with no check request handling.
        /// </summary>
        private void DenySelectedRefunds()
        {
            if (SelectedResults != null && SelectedResults.Count > 0)
            {
                // When this setting is on, one fully approved refund blocks the whole batch before
                // any prompt. For example, a selection of three where one has Approved true is
                // refused outright.
                if (Main.Instance().GetSettingValue.PreventApprovedCheckRequestsFromBeingDeniedVodied)
                {
                    if (SelectedResults.Any(t => t.Approved.GetValueOrDefault()))
                    {
                        adr.Show("Once an item has been fully appoved it cannot be denied.", "Cannot Continue");
                        return;
                    }
                }

                GenericMessageBoxResult result = new MessageBoxService().Show("Do you want to deny the selected refunds?", "Deny Refunds", GenericMessageBoxButton.YesNo);
                if (result == GenericMessageBoxResult.Yes)
                {
                    if (!PassesCutoffDaysCheck())
                        return;
                    var comment = Main.InputBox("Deny Refunds", "Please enter a comment for this denial.","");
                    DisplayMessage("Updating...");
                    try
                    {
                        foreach (var r in SelectedResults.ToList())
                        {
                            r.ProcessDeny(RefundApprovalLevels, comment);
                            Main<Refund>.Change(r);
                        }
                        RaisePropertyChanged(() => SelectedResults);
                        RaiseVisibilityPropertyChanges();
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }
            }
            else
            {
                new MessageBoxService().Show("No refunds selected to deny. Please select at least one refund and try again.", "Deny Refunds");
            }
        }
        /// <summary>
        /// Voids a refund's check request on its order and recalculates the order's bond status. It
        /// returns early when the request is missing, already voided, or has no order id.
        /// </summary>
        private void VoidCheckRequest(long id)
        {
            var cr = Main<CheckRequest>.GetById(id);
            if (cr == null || cr.IsVoided()) return;
            var orderId = cr.OrderId.GetValueOrDefault();
            if (orderId == 0) return;
            var o = Main.Instance().OrderService.GetOrder(orderId);
            var r = Main.Instance().OrderService.GetReceiptForOrder(orderId);
            var postParams = new ReceiptPostParams();
            postParams.Orders = new List<Order>();
            postParams.Orders.Add(o);
            postParams.Receipt = r;
            // The check request posted is the instance from the freshly loaded order's own
            // collection, matched by id, not the separately loaded cr.
            postParams.CheckRequest = o.CheckRequests.FirstOrDefault(t => t.Id == cr.Id);
            // The first save posts the void with its GL operation.
            postParams.GLOperation = ReceiptGLOperation.VoidCheckRequest;
            Main.Instance().OrderService.SaveOrderReceipt(postParams);
            var origStatus = o.BondStatus;
            // Bond status is worked out again from the ledgers. Any debit with a positive balance
            // gives the first status containing "part", any debit with a balance of 0 or less
            // gives one starting with "disb", and no debit gives one starting with "open". For
            // example, a debit with a balance of 250 gives the partial status.
            if (o.Ledgers.Any(t => t.Debit > 0))
            {
                if (o.LedgerBalance.GetValueOrDefault() > 0)
                {
                    o.BondStatus = BondStatuses.FirstOrDefault(t => t.NullSafeTrimToLower().Contains("part"));
                }
                else
                {
                    o.BondStatus = BondStatuses.FirstOrDefault(t => t.NullSafeTrimToLower().StartsWith("disb"));
                }
            }
            else
            {
                o.BondStatus = BondStatuses.FirstOrDefault(t => t.NullSafeTrimToLower().StartsWith("open"));
            }
            // A second save persists only the new status. GLOperation None and a null check
            // request keep it from posting the void again.
            if (o.BondStatus != origStatus)
            {
                postParams.GLOperation = ReceiptGLOperation.None;
                postParams.CheckRequest = null;
                Main.Instance().OrderService.SaveOrderReceipt(postParams);
            }
        }
        /// <summary>
        /// Inverse of VoidCheckRequest. It proceeds only when the request is voided and linked to
        /// an order, then posts an UnvoidCheckRequest operation.
        /// </summary>
        private void UnVoidCheckRequest(long id, Refund r)
        {
            var cr = Main<CheckRequest>.GetById(id);
            if (cr == null || !cr.IsVoided()) return;
            var orderId = cr.OrderId.GetValueOrDefault();
            if (orderId == 0) return;
            var o = Main.Instance().OrderService.GetOrder(orderId);
            var rv = Main.Instance().OrderService.GetReceiptForOrder(orderId);
            var postParams = new ReceiptPostParams();
            postParams.Orders = new List<Order>();
            postParams.Orders.Add(o);
            postParams.Receipt = rv;
            postParams.CheckRequest = o.CheckRequests.FirstOrDefault(t => t.Id == cr.Id);
            postParams.GLOperation = ReceiptGLOperation.UnvoidCheckRequest;
            Main.Instance().OrderService.SaveOrderReceipt(postParams);

            // Bond status is recalculated only for refunds whose approval queue type is Count. The
            // rules are the same as in VoidCheckRequest, and the status-only save follows when the
            // status changed.
            if(r.ApprovalQueueCheckType == ApprovalQueueType.Count)
            {
                var origStatus = o.BondStatus;
                if (o.Ledgers.Any(t => t.Debit > 0))
                {
                    if (o.LedgerBalance.GetValueOrDefault() > 0)
                    {
                        o.BondStatus = BondStatuses.FirstOrDefault(t => t.NullSafeTrimToLower().Contains("part"));
                    }
                    else
                    {
                        o.BondStatus = BondStatuses.FirstOrDefault(t => t.NullSafeTrimToLower().StartsWith("disb"));
                    }
                }
                else
                {
                    o.BondStatus = BondStatuses.FirstOrDefault(t => t.NullSafeTrimToLower().StartsWith("open"));
                }
                if (o.BondStatus != origStatus)
                {
                    postParams.GLOperation = ReceiptGLOperation.None;
                    postParams.CheckRequest = null;
                    Main.Instance().OrderService.SaveOrderReceipt(postParams);
                }
            }

        }
        /// <summary>
        /// Reads the active BondStatus combo items on every access. Each FirstOrDefault above gives
        /// null when no item matches its text test.
        /// </summary>
        public List<string> BondStatuses
        {
            get { return Main.LookupRetriever.GetActiveComboItems("BondStatus"); }
        }
        /// <summary>
        /// Void is refused up front under the same setting as deny. No cutoff check or comment is
        /// asked for.
        /// </summary>
        private void VoidSelectedRefunds()
        {
            if (SelectedResults != null && SelectedResults.Count() > 0)
            {
                if (Main.Instance().GetSettingValue.PreventApprovedCheckRequestsFromBeingDeniedVodied)
                {
                    if (SelectedResults.Any(t => t.Approved.GetValueOrDefault()))
                    {
                        adr.Show("Once an item has been fully appoved it cannot be voided.", "Cannot Continue");
                        return;
                    }
                }

                GenericMessageBoxResult result = new MessageBoxService().Show("Do you want to void the selected refunds?", "Void Refunds", GenericMessageBoxButton.YesNo);
                if (result == GenericMessageBoxResult.Yes)
                {
                    DisplayMessage("Updating...");
                    try
                    {
                        // Server time is read once, so all refunds in the batch share one void
                        // date. A null reply becomes DateTime.MinValue through GetValueOrDefault.
                        var currDate = Main.Instance().GlobalService.GetCurrentDateTime();
                        foreach (var r in SelectedResults.ToList())
                        {
                            r.ProcessVoid(RefundApprovalLevels, currDate.GetValueOrDefault(), Main.Instance().CurrentLoggedInUserID());
                            Main<Refund>.Change(r);

                            // Each refund is saved before its linked check request is voided and
                            // the order's bond status is recalculated.
                            if (r.CheckRequestId.GetValueOrDefault() > 0) VoidCheckRequest(r.CheckRequestId.GetValueOrDefault());
                        }
                        RaisePropertyChanged(() => SelectedResults);
                        RaiseVisibilityPropertyChanges();
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }
            }
            else
            {
                new MessageBoxService().Show("No refunds selected to void. Please select at least one refund and try again.", "Void Refunds");
            }
        }

        /// <summary>
        /// Unvoid resets only the refunds. A check request voided with them is reversed later, when
        /// the refund is approved again.
        /// </summary>
        private void UnvoidSelectedRefunds()
        {
            if (SelectedResults != null && SelectedResults.Count() > 0)
            {
                GenericMessageBoxResult result = new MessageBoxService().Show("Do you want to unvoid the selected refunds?", "Unvoid Refunds", GenericMessageBoxButton.YesNo);
                if (result == GenericMessageBoxResult.Yes)
                {
                    DisplayMessage("Updating...");
                    try
                    {
                        foreach (var r in SelectedResults.ToList())
                        {
                            r.ProcessUnVoid(RefundApprovalLevels);
                            Main<Refund>.Change(r);
                        }
                        RaisePropertyChanged(() => SelectedResults);
                        RaiseVisibilityPropertyChanges();
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }
            }
            else
            {
                new MessageBoxService().Show("No refunds selected to unvoid. Please select at least one refund and try again.", "Unvoid Refunds");
            }
        }
        /// <summary>
        /// Printing hands the letter query to the reports workspace, which opens it in a preview
        /// tab.
        /// </summary>
        private void PrintLetterForSelectedRefunds()
        {
            if(SelectedResults != null && SelectedResults.Count() > 0)
            {
                GenericMessageBoxResult result = new MessageBoxService().Show("Do you want to print refund letters for the selected items?", "Print Refund Letters", GenericMessageBoxButton.YesNo);
                if (result == GenericMessageBoxResult.Yes)
                {
                    var quer = _refundLetterQuery;
                    // The reet letter query is used only when every selected refund's trimmed,
                    // lowercased CheckType is "reet refund" and that query exists. A mixed
                    // selection falls back to the regular letter query.
                    if (SelectedResults.All(t => t.CheckType.NullSafeTrimToLower() == "reet refund") && _reetrefundLetterQuery != null) quer = _reetrefundLetterQuery;
                    if (quer != null)
                    {
                        var selIds = String.Join(",", SelectedResults.Select(x => x.Id));
                        var param = quer.QueryParameters.FirstOrDefault(x => x.Parameter?.Equals("refundids", StringComparison.CurrentCultureIgnoreCase) == true);
                        if (param != null)
                        {
                            param.ParamValue = selIds;
                        }
                        // The view name and method name are passed as strings, so they must match
                        // the reports view exactly.
                        NavigationController.NavigateToView(NavigationController.Workspace.Reports, "Landmark.Wpf.Client.Views.ReportsView", "SelectTheseReportsAndPresentInPreviewTab", new List<Query> { quer });
                    }
                    else
                    {
                        new MessageBoxService().Show("There are no refund letter queries configured.", "Print Refund Letters");
                    }
                }
            }
            else
            {
                new MessageBoxService().Show("No refunds selected to print. Please select at least one refund and try again.", "Print Refund Letters");
            }
        }
        /// <summary>
        /// Combining merges the selection into its first refund and voids the rest.
        /// </summary>
        private void CombineSelectedRefunds()
        {
            if (SelectedResults != null && SelectedResults.Count() > 0)
            {
                GenericMessageBoxResult result = new MessageBoxService().Show("Do you want to combine the selected refunds?", "Combine Refunds", GenericMessageBoxButton.YesNo);
                if (result == GenericMessageBoxResult.Yes)
                {
                    // The first item in selection order becomes the target. The amount sum below
                    // includes it, so amounts of 100, 50 and 25 leave the target at 175. Sum skips
                    // null amounts.
                    var first = SelectedResults.FirstOrDefault();
                    var combineToId = first.Id;
                    // The target's new amount is saved here, before the edit dialog below.
                    first.RefundAmount = SelectedResults.Sum(x => x.RefundAmount).GetValueOrDefault();
                    Main<Refund>.Change(first);
                    // The others are picked by id, so any extra entry with the target's id is
                    // neither voided nor linked.
                    var others = SelectedResults.Where(x => x.Id != combineToId).ToList();
                    DateTime? dt = Main.Instance().GlobalService.GetCurrentDateTime();
                    long user = Main.Instance().CurrentLoggedInUserID();
                    // Each other refund gets the shared void time and user plus a link to the
                    // target, which later hides it from ShowUnvoidButton.
                    foreach (var s in others)
                    {
                        s.VoidDate = dt;
                        s.VoidByUserId = user;
                        s.CombineToRefundId = combineToId;
                        Main<Refund>.Change(s);
                        // The status text is recalculated after the save for display only.
                        s.StatusString = s.StatusStringWithApprovals(RefundApprovalLevels);
                    }
                    RaisePropertyChanged(() => SelectedResults);
                    RaiseVisibilityPropertyChanges();
                    // The target opens in the refund entry dialog. Changes are saved only when the
                    // dialog closes with a true result and returns a refund.
                    var view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.RefundEntryDialog);
                    var view_model = new ViewModelRefund { CurrentItem = first };
                    _modalDialogService.ShowDialog(view, view_model, (x) =>
                    {
                        if (view.DialogResult.HasValue && view.DialogResult.Value)
                        {
                            if (x.Result != null)
                            {
                                Main<Refund>.Change(x.Result);
                            }
                        }
                    });
                }
            }
            else
            {
                new MessageBoxService().Show("No refunds selected to combine. Please select at least two refunds and try again.", "Combine Refunds");
            }
        }

        /// <summary>
        /// Called when the selection changes in place, since SelectedResults' setter is not
        /// involved then.
        /// </summary>
        private void UpdateSelection()
        {
            RaisePropertyChanged("SelectedResults");
            RaisePropertyChanged("SelectedResult");
            RaiseVisibilityPropertyChanges();
            RaisePropertyChanged(() => ReadOnlyCheckNumber);
            RaisePropertyChanged(() => ReadOnlyRefundContactInfo);
        }
        /// <summary>
        /// Non-custom modes always pass. Custom needs at least one filled field. Text fields are
        /// tested with IsNullOrEmpty, so a field holding only spaces counts as filled even though
        /// the filter trims it later.
        /// </summary>
        private bool CanCustomSearch()
        {
            var canSearch = true;
            if (SearchType == RefundSearchType.Custom)
            {
                if (!string.IsNullOrEmpty(CheckName) || CreateDateStart.HasValue || CreateDateEnd.HasValue || ExportDateStart.HasValue || ExportDateEnd.HasValue || VoidDateStart.HasValue || VoidDateEnd.HasValue || CheckAmount.HasValue
                    || !SelectedApproveType.IsEmpty() || !SelectedCheckType.IsEmpty() || !string.IsNullOrEmpty(CheckNumber) || !string.IsNullOrEmpty(ReceiptNumber) || !string.IsNullOrEmpty(BatchNumber)
                    || !string.IsNullOrEmpty(Address1) || !string.IsNullOrEmpty(Address2) || !string.IsNullOrEmpty(City) || !string.IsNullOrEmpty(State)
                    || !string.IsNullOrEmpty(Zip) || !string.IsNullOrEmpty(DocumentNumber) || !string.IsNullOrEmpty(TransactionNumber))
                {
                    // good
                }
                else
                {
                    canSearch = false;
                }
            }
            return canSearch;
        }
        /// <summary>
        /// These loaders only switch the mode. The SearchType setter then clears the grid and
        /// searches.
        /// </summary>
        private void LoadPendingExport()
        {
            SearchType = RefundSearchType.PendingExport;
        }
        private void LoadPendingCheck()
        {
            SearchType = RefundSearchType.PendingCheck;
        }
        private void LoadCustomSearch()
        {
            SearchType = RefundSearchType.Custom;
        }
        /// <summary>
        /// The parameterless overload shows the missing-parameters prompt.
        /// </summary>
        public void PerformSearch()
        {
            PerformSearch(false);
        }
        /// <summary>
        /// skipnessages suppresses only the missing-parameters prompt. The no-results notice below
        /// is shown either way.
        /// </summary>
        public void PerformSearch(bool skipnessages)
        {
            try
            {
                DisplayMessage("Searching...");
                IEnumerable<Refund> s = null;
                switch (SearchType)
                {
                    case RefundSearchType.PendingExport:
                        s = GetRefundsPendingExport();
                        break;
                    case RefundSearchType.PendingCheck:
                        s = GetRefundsPendingCheckNumbers();
                        break;
                    case RefundSearchType.Custom:
                        if (CanCustomSearch())
                        {
                            s = GetCustomSearchRefunds();
                        }
                        else
                        {
                            if (!skipnessages) new MessageBoxService().Show("Please enter some search parameters and try again.", "Refund Search");
                            // The early return is inside the try, so the finally still clears the
                            // busy flag that DisplayMessage set.
                            return;
                        }
                        break;
                }
                if (s == null || s.Count() < 1)
                {
                    new MessageBoxService().Show("The search did not return any results.", "Refund Search");
                }
                // Status text is built on the client from the approval levels. On the first search
                // this also loads the levels and sets Refund.MelvaLiaModel through the
                // RefundApprovalLevels getter.
                foreach (var r in s ?? Enumerable.Empty<Refund>())
                {
                    r.StatusString = r.StatusStringWithApprovals(RefundApprovalLevels);
                }
                SearchResults = s;
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Both process flags are read from settings on every access, not cached.
        /// </summary>
        public bool RefundProcessIsKing
        {
            get { return Main.Instance().GetSettingValue.RefundProcessIsKing; }
        }
        public bool RefundProcessIsMelvaLia
        {
            get { return Main.Instance().GetSettingValue.RefundProcessIsMelvaLia; }
        }

        /// <summary>
        /// Each entry except "ALL" matches a case in GetCustomSearchFilter's switch. "ALL" falls
        /// through, leaving the filter's ApproveType at its default.
        /// </summary>
        public List<string> ApproveTypes
        {
            get
            {
                if (_approveTypes == null)
                {
                    _approveTypes = new List<string>();
                    _approveTypes.Add("ALL");
                    _approveTypes.Add("Pending");
                    _approveTypes.Add("Approved");
                    _approveTypes.Add("Denied");
                    _approveTypes.Add("Voided");
                }
                return _approveTypes;
            }
        }
        public string SelectedApproveType
        {
            get { return _selectedApproveType; }
            set { _selectedApproveType = value; RaisePropertyChanged(() => SelectedApproveType); }
        }

        /// <summary>
        /// The chosen text is passed to the filter unchanged as CheckType, including "ALL".
        /// </summary>
        public List<string> CheckTypes
        {
            get
            {
                if (_checkTypes == null)
                {
                    _checkTypes = new List<string>();
                    _checkTypes.Add("ALL");
                    _checkTypes.Add("CondoDeposit");
                    _checkTypes.Add("Reet Refund");
                    _checkTypes.Add("Refund");
                    _checkTypes.Add("TransferBond");
                }
                return _checkTypes;
            }
        }
        public string SelectedCheckType
        {
            get { return _selectedCheckType; }
            set { _selectedCheckType = value; RaisePropertyChanged(() => SelectedCheckType); }
        }
        public ICommand ClearCommand
        {
            get { return new DelegateCommand(Clear); }
        }
        /// <summary>
        /// Clear resets the results and every search field to the same values as the field
        /// initializers. It leaves SearchType and the selection as they are.
        /// </summary>
        private void Clear()
        {
            SearchResults = null;
            CreateDateStart = null;
            CreateDateEnd = null;
            CheckName = "";
            CheckNumber = "";
            ReceiptNumber = "";
            BatchNumber = "";
            DocumentNumber = "";
            TransactionNumber = "";
            CreateDateStart = null;
            CreateDateEnd = null;
            ExportDateStart = null;
            ExportDateEnd = null;
            VoidDateStart = null;
            VoidDateEnd = null;
            CheckAmount = null;
            Address1 = "";
            Address2 = "";
            City = "";
            State = "";
            Zip = "";
            SelectedCheckType = "ALL";
            SelectedApproveType = "Pending";
        }
        /// <summary>
        /// Both fixed searches take no input from the form and go straight to the order service.
        /// </summary>
        IEnumerable<Refund> GetRefundsPendingExport()
        {
            return Main.Instance().OrderService.GetRefundsPendingExport();
        }
        IEnumerable<Refund> GetRefundsPendingCheckNumbers()
        {
            return Main.Instance().OrderService.GetRefundsPendingCheckNumber();
        }
        /// <summary>
        /// Builds the custom filter. Text fields are trimmed, and DocumentNumber is sent as
        /// ClerkFileNumber.
        /// </summary>
        RefundSearchFilter GetCustomSearchFilter()
        {
            var filter = new RefundSearchFilter
            {
                CheckName = CheckName.NullSafeTrim(),
                CreateDateStart = CreateDateStart,
                CreateDateEnd = CreateDateEnd,
                ExportDateStart = ExportDateStart,
                ExportDateEnd = ExportDateEnd,
                VoidDateStart = VoidDateStart,
                VoidDateEnd = VoidDateEnd,
                CheckAmount = CheckAmount,
                BatchNumber = BatchNumber.NullSafeTrim(),
                Address1 = Address1.NullSafeTrim(),
                Address2 = Address2.NullSafeTrim(),
                City = City.NullSafeTrim(),
                State = State.NullSafeTrim(),
                Zip = Zip.NullSafeTrim(),
                ClerkFileNumber = DocumentNumber.NullSafeTrim(),
                CheckType = SelectedCheckType,
            };
            switch (SelectedApproveType)
            {
                case "Pending":
                    filter.ApproveType = ApproveType.Pending;
                    break;
                case "Approved":
                    filter.ApproveType = ApproveType.Approved;
                    break;
                case "Denied":
                    filter.ApproveType = ApproveType.Denied;
                    break;
                case "Voided":
                    filter.ApproveType = ApproveType.Voided;
                    break;
            }
            // One scratch variable serves all three parses, since each parse reads it only inside
            // its own if.
            long tmpLong = 0;
            // TransactionNumber becomes the filter's OrderId. A value that does not parse as a
            // long, such as "12A", is left out of the filter, while surrounding spaces are allowed
            // by TryParse.
            if (!string.IsNullOrEmpty(TransactionNumber) && Int64.TryParse(TransactionNumber, out tmpLong))
            {
                filter.OrderId = tmpLong;
            }
            if (!string.IsNullOrEmpty(CheckNumber) && Int64.TryParse(CheckNumber, out tmpLong))
            {
                filter.CheckNumber = tmpLong;
            }
            if (!string.IsNullOrEmpty(ReceiptNumber) && Int64.TryParse(ReceiptNumber, out tmpLong))
            {
                filter.ReceiptNumber = tmpLong;
            }
            return filter;
        }
        IEnumerable<Refund> GetCustomSearchRefunds()
        {
            return Main.Instance().OrderService.GetCustomSearchRefunds(GetCustomSearchFilter());
        }
        /// <summary>
        /// For a denied refund, the level checked is its current level. Otherwise it is the next
        /// outstanding level. A level with no RightName is open to anyone, and with no levels
        /// configured the result is false. Void and Paid refunds are never approvable.
        /// </summary>
        private bool UserCanApproveRefund(Refund r)
        {
            bool b = false;
            if (RefundApprovalLevels != null && RefundApprovalLevels.Count > 0)
            {
                RefundApprovalLevel rl = null;
                if (r.IsDenied)
                {
                    rl = r.CurrentApprovalLevel(RefundApprovalLevels);
                }
                else if (RefundHasOutstandingApprovals(r))
                {
                    rl = r.NextApprovalLevel(RefundApprovalLevels);
                }
                if (rl != null)
                {
                    if (!string.IsNullOrEmpty(rl.RightName))
                    {
                        b = Main.DoesHavePermission(rl.RightName, Main.Instance().CurrentLoggedInUserID());
                    }
                    else
                    {
                        b = true;
                    }
                }
            }
            return b && !r.IsVoid && r.Status != eRefundStatus.Paid;
        }
        /// <summary>
        /// Unlike approval, an empty level list allows the denial. A refund with approvals and
        /// nothing outstanding is checked at its current level, and one with an outstanding level
        /// is checked at that next level. Void and Paid refunds are still excluded.
        /// </summary>
        private bool UserCanDenyRefund(Refund r)
        {
            bool b = false;
            if (RefundApprovalLevels != null && RefundApprovalLevels.Count > 0)
            {
                RefundApprovalLevel rl = null;
                var moreToProcess = RefundHasOutstandingApprovals(r);
                if (r.HasApprovals && !moreToProcess)
                {
                    rl = r.CurrentApprovalLevel(RefundApprovalLevels);
                }
                else if (moreToProcess)
                {
                    rl = r.NextApprovalLevel(RefundApprovalLevels);
                }
                if (rl != null)
                {
                    if (!string.IsNullOrEmpty(rl.RightName))
                    {
                        b = Main.DoesHavePermission(rl.RightName, Main.Instance().CurrentLoggedInUserID());
                    }
                    else
                    {
                        b = true;
                    }
                }
            }
            else
            {
                b = true;
            }
            return b && !r.IsVoid && r.Status != eRefundStatus.Paid;
        }
        private bool UserHasPermissionForRefundNextLevel(Refund r)
        {
            bool b = false;
            if (RefundApprovalLevels != null && RefundApprovalLevels.Count > 0)
            {
            }
            return b;
        }

        #endregion
        #region Commands

        /// <summary>
        /// Handler for ProcessCommand.
        /// </summary>
        public void ProcessCommand_Execute()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.ProcessView");
        }
        #endregion

        #region Account Links

        public ICommand ShowAccountingLinkCommand
        {
            get { return new DelegateCommand(ShowAccountingLinks); }
        }
        /// <summary>
        /// Only the first selected refund's accounting links are opened.
        /// </summary>
        private void ShowAccountingLinks()
        {
            if (SelectedResults == null || SelectedResults.Count == 0)
            {
                adr.Show("Select an item to view accounting links.", "Nothing Selected");
            }
            else NavigationController.ShowAccountingLinksWindow(new AccountLinkParms { Refund = SelectedResults[0] });
        }
        #endregion

        #region Show busy when processing

        /// <summary>
        /// Bound to the busy overlay. DisplayMessage sets it, and each action's finally block
        /// clears it.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }
        /// <summary>
        /// Invoke at Background priority with an empty delegate blocks until the higher-priority
        /// work already queued, such as rendering, has run. This lets the busy overlay paint before
        /// a long synchronous loop begins.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));
        }
        bool _isBusy = false;
        string _processingMessage = "Processing...";
        public string ProcessingMessage
        {
            get
            {
                return _processingMessage;
            }
            set
            {
                _processingMessage = value;
                RaisePropertyChanged(() => ProcessingMessage);
            }
        }
        /// <summary>
        /// IsBusy and the message are set before DoEvents, so the pumped render shows both. Callers
        /// must reset IsBusy themselves, as the finally blocks in this class do.
        /// </summary>
        public void DisplayMessage(string message)
        {
            IsBusy = true;
            ProcessingMessage = message;
            DoEvents();
        }

        #endregion
    }
}
