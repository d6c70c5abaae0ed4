/*
 * View model for the check requests of the order held by an assigned ViewModelOrder; it tracks one
 * selected request. Commands add and delete pending requests and validate before posting. Posting,
 * revising, voiding and un-voiding are handed to ViewModelOrder, and the selection is then
 * reassigned so dependent flags refresh. Revise and void first consult the most recent refund for
 * the request, fetched through the order service, under application settings. Printing fills
 * report parameters with the selected request's id and navigates to the reports workspace.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using eic = System.Globalization.CultureInfo;
using System.Net.Mail;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class CheckRequestsViewModel : ViewModelBase
    {
        private Order _currentItem = null;
        private ViewModelOrder _viewModelOrder = null;

        private CheckRequest _selectedCheckRequest = null;
        /// <summary>
        /// Static, so the list built by States is shared by every instance.
        /// </summary>
        static System.Collections.ObjectModel.ObservableCollection<string> _states;

        private List<RefundApprovalLevel> _refundApprovalLevels;

        public CheckRequestsViewModel() : base(false)
        {
        }

        /// <summary>
        /// Reads and writes go through ViewModelOrder. Reads return null when none is assigned; the
        /// setter requires one.
        /// </summary>
        public Order CurrentItem
        {
            get { return ViewModelOrder?.CurrentItem; }
            set
            {
                ViewModelOrder.CurrentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        public ViewModelOrder ViewModelOrder
        {
            get { return _viewModelOrder; }
            set
            {
                _viewModelOrder = value;
                RaisePropertyChanged(() => ViewModelOrder);
                // CurrentItem is derived from ViewModelOrder, so bindings on it must be told it
                // changed too.
                RaisePropertyChanged(() => CurrentItem);
                // Selects the first check request when the new order has any; otherwise the
                // selection is cleared.
                if (_viewModelOrder != null &&
                    _viewModelOrder.CurrentItem != null && _viewModelOrder.CurrentItem.CheckRequests != null &&
                    _viewModelOrder.CurrentItem.CheckRequests.Count > 0)
                    SelectedCheckRequest = _viewModelOrder.CurrentItem.CheckRequests[0];
                else
                    SelectedCheckRequest = null;
            }
        }

        public bool ShowApprovalQueues { get => false; } // not maintained.

       
        /// <summary>
        /// Every property raised here, plus the PeopleSoft fields, is computed from the selection,
        /// so each change of selection must refresh them.
        /// </summary>
        public CheckRequest SelectedCheckRequest
        {
            get { return _selectedCheckRequest; }
            set
            {
                _selectedCheckRequest = value;
                RaisePropertyChanged(() => SelectedCheckRequest);
                RaisePropertyChanged(() => CaseCheckRequestSelected);
                RaisePropertyChanged(() => CanEditCheckRequest);
                RaisePropertyChanged(() => CheckRequestHasBeenPosted);
                RefreshPeopleSoftFields();
            }
        }

        public ICommand AddCheckRequestCommand
        {
            get { return new DelegateCommand(AddCheckRequest); }
        }

        /// <summary>
        /// Builds an unsaved request in PENDING status, dated now, with an empty ReceiptGLs
        /// collection. It appends the request to the current order and selects it. CurrentItem and
        /// its CheckRequests list must be non-null.
        /// </summary>
        void AddCheckRequest()
        {
            CheckRequest newCheckRequest = new CheckRequest();
            newCheckRequest.Status = "PENDING";
            newCheckRequest.RequestDate = DateTime.Now;
            newCheckRequest.ReceiptGLs = new System.Collections.ObjectModel.ObservableCollection<ReceiptGL>();
            CurrentItem.CheckRequests.Add(newCheckRequest);
            SelectedCheckRequest = newCheckRequest;
        }

        public ICommand UpdateCheckRequestAmountCommand
        {
            get 
            { // not maintained
                return new DelegateCommand(() => { }); ;
            }

        }

        public ICommand MarkCaseCheckRequestDirtyCommand
        {
            get 
            { // not maintained
                return new DelegateCommand(() => { }); ;
            }
        }


        public ICommand DeleteCaseCheckRequestFeeCommand
        {
            get
            { // not maintained
                return new DelegateCommand(() => { });
            }
        }

        public ICommand AddCaseCheckRequestFeeCommand
        {
            get
            { // not maintained
                return new DelegateCommand(() => { });
            }
        }

        public ICommand DeleteCheckRequestCommand
        {
            get { return new DelegateCommand(DeleteCheckRequest); }
        }

        /// <summary>
        /// Only requests still in the exact status "PENDING" can be removed; anything else gets a
        /// message pointing to void. The removal needs a Yes in the confirmation box and only
        /// changes the order's in-memory list.
        /// </summary>
        void DeleteCheckRequest()
        {
            if (SelectedCheckRequest == null) return;
            if (SelectedCheckRequest.Status != "PENDING")
            {
                adr.Show("Cannot delete, this item was posted - use void instead", "Cannot Delete");
                return;
            }
            GenericMessageBoxResult confirmResult = adr.Show("Are you sure you want to delete this item?", "Confirm Delete", GenericMessageBoxButton.YesNo);
            if (confirmResult == GenericMessageBoxResult.No) return;
            CurrentItem.CheckRequests.Remove(SelectedCheckRequest);
        }

        public ICommand PostCheckRequestCommand
        {
            get { return new DelegateCommand(PostCheckRequest, CanPostCheckRequest); }
        }

        /// <summary>
        /// Checks run in order and the first failing one shows its message and stops, so the user
        /// sees one problem at a time: name, address, city, state, zip, amount, request date, then
        /// ledger balance.
        /// </summary>
        void PostCheckRequest()

        { // this is for a NEW check request
            if (SelectedCheckRequest == null) return;
            if ( SelectedCheckRequest.ReceiptName.IsEmpty())
            {
                adr.Show("Cannot Post: Name is missing on Check Request.", "Cannot Post");
                return;
            }
            if (SelectedCheckRequest.Address1.IsEmpty())
            {
                adr.Show("Cannot Post: Address is missing on Check Request.", "Cannot Post");
                return;
            }
            if (SelectedCheckRequest.City.IsEmpty())
            {
                adr.Show("Cannot Post: City is missing on Check Request.", "Cannot Post");
                return;
            }
            if (SelectedCheckRequest.State.IsEmpty())
            {
                adr.Show("Cannot Post: State is missing on Check Request.", "Cannot Post");
                return;
            }
            if (SelectedCheckRequest.Zip.IsEmpty())
            {
                adr.Show("Cannot Post: Zip is missing on Check Request.", "Cannot Post");
                return;
            }
            // Null and non-positive amounts both fail, so 0.00 cannot be posted.
            if (SelectedCheckRequest.Amount == null || SelectedCheckRequest.Amount <= 0)
            {
                adr.Show("Cannot Post: Check Amount must be greater than zero.", "Cannot Post");
                return;
            }
            // DateTime.MinValue counts as an unfilled date, as does null.
            if (SelectedCheckRequest.RequestDate == null || SelectedCheckRequest.RequestDate == DateTime.MinValue)
            {
                adr.Show("Cannot Post: Request Date not filled out.", "Cannot Post");
                return;
            }

            // Null balance or amount count as zero. For example, a balance of 100 with an amount
            // of 150 is refused, while an amount of exactly 100 passes.
            if (CurrentItem.LedgerBalance.GetValueOrDefault() < SelectedCheckRequest.Amount.GetValueOrDefault())
            {
                adr.Show("Cannot Post: The amount entered is greater than the Ledger Balance: " + CurrentItem.LedgerBalance.GetValueOrDefault().ToString("c"), "Cannot Post");
                return;
            }

            // Reassigning the saved request re-runs the SelectedCheckRequest setter, which raises
            // the dependent flags and PeopleSoft fields after the post.
            var oldSelectedCheckRequest = SelectedCheckRequest;
            ViewModelOrder.PostCheckRequest(SelectedCheckRequest);
            RaisePropertyChanged(() => CheckRequestHasBeenPosted);
            SelectedCheckRequest = oldSelectedCheckRequest;
        }

        /// <summary>
        /// Built on first access and then reused for the life of the process. The list is in its
        /// own fixed order.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<string> States
        {
            get
            {
                if (_states == null)
                {
                    _states = new System.Collections.ObjectModel.ObservableCollection<string>();
                    _states.Add("AA");
                    _states.Add("AB");
                    _states.Add("AE");
                    _states.Add("AK");
                    _states.Add("AL");
                    _states.Add("AP");
                    _states.Add("AR");
                    _states.Add("AS");
                    _states.Add("AZ");
                    _states.Add("BC");
                    _states.Add("CA");
                    _states.Add("CO");
                    _states.Add("CT");
                    _states.Add("DC");
                    _states.Add("DE");
                    _states.Add("FL");
                    _states.Add("FM");
                    _states.Add("GA");
                    _states.Add("GU");
                    _states.Add("HI");
                    _states.Add("ID");
                    _states.Add("IL");
                    _states.Add("IN");
                    _states.Add("IA");
                    _states.Add("KS");
                    _states.Add("KY");
                    _states.Add("LA");
                    _states.Add("MA");
                    _states.Add("MB");
                    _states.Add("MD");
                    _states.Add("ME");
                    _states.Add("MH");
                    _states.Add("MI");
                    _states.Add("MN");
                    _states.Add("MP");
                    _states.Add("MS");
                    _states.Add("MO");
                    _states.Add("MT");
                    _states.Add("NB");
                    _states.Add("NC");
                    _states.Add("NE");
                    _states.Add("NH");
                    _states.Add("NJ");
                    _states.Add("NL");
                    _states.Add("NM");
                    _states.Add("NS");
                    _states.Add("NT");
                    _states.Add("NU");
                    _states.Add("NV");
                    _states.Add("NY");
                    _states.Add("ND");
                    _states.Add("OH");
                    _states.Add("OK");
                    _states.Add("ON");
                    _states.Add("OR");
                    _states.Add("PA");
                    _states.Add("PE");
                    _states.Add("PR");
                    _states.Add("PW");
                    _states.Add("QC");
                    _states.Add("RI");
                    _states.Add("SC");
                    _states.Add("SD");
                    _states.Add("SK");
                    _states.Add("TN");
                    _states.Add("TX");
                    _states.Add("UT");
                    _states.Add("VT");
                    _states.Add("VA");
                    _states.Add("VI");
                    _states.Add("WA");
                    _states.Add("WV");
                    _states.Add("WI");
                    _states.Add("WY");
                }
                return _states;
            }
        }
      

        public ICommand ReviseCheckRequestCommand
        {
            get { return new DelegateCommand(ReviseCheckRequest, CanReviseCheckRequest); }
        }

        /// <summary>
        /// Refused with a message when OkToReviseORVoid says no; otherwise ViewModelOrder does the
        /// revision, and the selection is reassigned to refresh dependent state.
        /// </summary>
        void ReviseCheckRequest()
        {
            if (SelectedCheckRequest == null) return;
            if (!OkToReviseORVoid())
            {
                adr.Show("This check is in the Approval Queue and was approved and is past the valid date and cannot be revised.\n\nVoid the check in the Approval Queue and create a new check request.", "Cannot Perform Action");
                return;
            }
            var oldSelectedCheckRequest = SelectedCheckRequest;
            ViewModelOrder.ReviseCheckRequest(SelectedCheckRequest);
            RaisePropertyChanged(() => CheckRequestHasBeenPosted);
            SelectedCheckRequest = oldSelectedCheckRequest;
        }
        /// <summary>
        /// Returns true straight away unless the RefundProcessIsMelvaLia setting is on. With it on,
        /// there is no blocking refund when none exists, when it is unsaved (Id 0) or when it is
        /// void.
        /// </summary>
        public bool OkToReviseORVoid()
        {
            if (!Main.Instance().GetSettingValue.RefundProcessIsMelvaLia)
                return true;
            Refund lastRefund = GetLastRefund();
            if (lastRefund == null || lastRefund.Id == 0 || lastRefund.IsVoid) // no approval or check void no action req
                return true;
            // With this setting on, any refund marked approved blocks the action, whatever its
            // validity.
            if (Main.Instance().GetSettingValue.PreventApprovedCheckRequestsFromBeingDeniedVodied && lastRefund.Approved==true)
                return false;
            // Otherwise only a refund that is approved and still valid blocks the action.
            return !lastRefund.IsApprovedAndValid;
        }
        /// <summary>
        /// Loaded from the order service on first read and then cached for this instance.
        /// </summary>
        List<RefundApprovalLevel> RefundApprovalLevels
        {
            get
            {
                if (_refundApprovalLevels == null)
                {
                    _refundApprovalLevels = Main.Instance().OrderService.GetRefundApprovalLevels();
                }
                return _refundApprovalLevels;
            }
        }
        /// <summary>
        /// An unsaved request (Id 0) or no selection gives null without calling the service.
        /// Otherwise it searches refunds filtered by this check request's id.
        /// </summary>
        public Refund GetLastRefund()
        {
            if (SelectedCheckRequest == null || SelectedCheckRequest.Id == 0)
                return null;
            var customRefundSearchFilter = new RefundSearchFilter();
            customRefundSearchFilter.CheckRequestId = SelectedCheckRequest.Id;
            List<Refund> refunds = Main.Instance().OrderService.GetCustomSearchRefunds(customRefundSearchFilter);
            if (refunds == null || refunds.Count == 0)
                return null;
            // The newest refund is taken as the one with the highest Id. For example, Ids 5, 12
            // and 9 give the refund with Id 12.
            return refunds.OrderByDescending(t => t.Id).ToList()[0];
        }
        public ICommand VoidCheckRequestCommand
        {
            // Shares CanReviseCheckRequest, so void is enabled only for posted requests.
            get { return new DelegateCommand(VoidCheckRequest, CanReviseCheckRequest); }
        }

        void VoidCheckRequest()
        {
            if (SelectedCheckRequest == null) return;
            if (!OkToReviseORVoid())
            {
                adr.Show("This check is in the Approval Queue and was approved and is past the valid date and cannot be voided here.\n\nVoid the check in the Approval Queue.", "Cannot Perform Action");
                return;
            }
            var oldSelectedCheckRequest = SelectedCheckRequest;
            ViewModelOrder.VoidCheckRequest(SelectedCheckRequest);
            RaisePropertyChanged(() => CheckRequestHasBeenPosted);
            SelectedCheckRequest = oldSelectedCheckRequest;
        }

        public ICommand UnVoidCheckRequestCommand
        {
            get { return new DelegateCommand(UnVoidCheckRequest, CanUnVoidCheckRequest); }
        }

        /// <summary>
        /// Unlike revise and void, this performs no approval-queue check before handing off to
        /// ViewModelOrder.
        /// </summary>
        void UnVoidCheckRequest()
        {
            if (SelectedCheckRequest == null) return;
            var oldSelectedCheckRequest = SelectedCheckRequest;
            ViewModelOrder.UnVoidCheckRequest(SelectedCheckRequest);
            RaisePropertyChanged(() => CheckRequestHasBeenPosted);
            SelectedCheckRequest = oldSelectedCheckRequest;

        }

        /// <summary>
        /// Editing is allowed exactly when posting is: the request is neither posted nor voided.
        /// </summary>
        public bool CanEditCheckRequest
        {
            get
            {
                return CanPostCheckRequest();
            }
        }

        /// <summary>
        /// Based on the request having a positive CheckRequestNumber; a null number counts as zero
        /// and reads as not posted.
        /// </summary>
        public bool CheckRequestHasBeenPosted
        {
            get
            {
                if (SelectedCheckRequest == null) return false;
                return SelectedCheckRequest.CheckRequestNumber.GetValueOrDefault() > 0;
            }
        }

        public bool CanNotEditCheckRequest
        {
            get
            {
                return CanPostCheckRequest() == false;
            }
        }

        /// <summary>
        /// Used both as the post command's can-execute test and for the edit flags, so a posted or
        /// voided request is locked from both.
        /// </summary>
        private bool CanPostCheckRequest()
        {
            if (SelectedCheckRequest == null) return false;
            return !SelectedCheckRequest.IsPosted() && !SelectedCheckRequest.IsVoided();
        }

        public bool CanReviseCheckRequest()
        {
            if (SelectedCheckRequest == null) return false;
            return SelectedCheckRequest.IsPosted();
        }

        public bool CanUnVoidCheckRequest()
        {
            if (SelectedCheckRequest == null) return false;
            return SelectedCheckRequest.IsVoided();
        }

        public ICommand PrintCheckRequestCommand
        {
            get { return new DelegateCommand(PrintCheckRequest); }
        }

        /// <summary>
        /// Collects every query whose ProgramControl, trimmed and lower-cased, equals
        /// "checkrequest". It fills each "checkrequestid" parameter with the selected request's id,
        /// then opens them in the reports workspace. If no query matches, navigation still happens
        /// with an empty list.
        /// </summary>
        void PrintCheckRequest()
        {
            var _queries = new List<Query>();

            _queries = Main.Instance().QueryService.GetAllQueries().Where(x => x.ProgramControl.NullSafeTrim().ToLower() == "checkrequest").ToList();
            Main.LogInfo("Location Value:" + Main.GetUserLocationPreference());

            foreach (var _queryQuery in _queries)
            {
                foreach (var _queryItem in _queryQuery.QueryParameters)
                {
                    // Parameter names are compared trimmed and lower-cased, and a null name
                    // becomes empty, so it matches no case.
                    var paramName = (_queryItem.Parameter ?? "").Trim().ToLower();
                    Main.LogInfo("Report Param Name:" + paramName);
                    switch (paramName)
                    {
                        case "checkrequestid":
                            // Nothing is opened if no check request is selected and a matching
                            // parameter exists.
                            if (SelectedCheckRequest == null) return;
                            _queryItem.ParamValue = SelectedCheckRequest.Id.ToString();
                            break;
                    }
                }
            }
            SelectReportsTab(_queries);
        }

        /// <summary>
        /// Asks the reports view, by type name and method name, to select these queries and show
        /// them in its preview tab.
        /// </summary>
        public void SelectReportsTab(List<Query> reportQueriesWithParametersPopulated)
        {
            NavigationController.NavigateToView(
                                    NavigationController.Workspace.Reports,
                                    "Landmark.Wpf.Client.Views.ReportsView",
                                    "SelectTheseReportsAndPresentInPreviewTab", 
                                    reportQueriesWithParametersPopulated);
        }

        public ICommand EditDetailsCommand
        {
            get { return new DelegateCommand(EditDetails); }
        }

        /// <summary>
        /// The window is given the selected request itself. Afterwards the PeopleSoft text and
        /// flags are re-raised so they reflect any edits made there.
        /// </summary>
        void EditDetails()
        {
            if (SelectedCheckRequest == null) return;
            var parms = new CheckFieldsParms();
            parms.CheckRequest = SelectedCheckRequest;
            parms = NavigationController.ShowCheckFieldsWindow(parms);
            RefreshPeopleSoftFields();
        }

        public ICommand RefreshPeopleSoftFieldsCommand
        {
            get { return new DelegateCommand(RefreshPeopleSoftFields); }
        }

        /// <summary>
        /// Only raises notifications; each property re-reads the selected request when bindings
        /// query it.
        /// </summary>
        void RefreshPeopleSoftFields()
        {
            RaisePropertyChanged(() => PeopleSoftEditText);
            RaisePropertyChanged(() => PassesPeopleSoftFieldLengths);
            RaisePropertyChanged(() => NotPassesPeopleSoftFieldLengths);

        }
        public String PeopleSoftEditText
        {
            get
            {
                // With no selection the null-coalescing default treats the fields as passing, so
                // the button offers "Edit" rather than "Fix".
                if (SelectedCheckRequest?.PassesPeopleSoftFieldLengths ?? true)
                    return "Edit PeopleSoft Fields";
                else
                    return "Fix PeopleSoft Fields";
            }
        }
        public bool PassesPeopleSoftFieldLengths
        {
            get
            {
                if (SelectedCheckRequest?.PassesPeopleSoftFieldLengths ?? true)
                    return true;
                else
                    return false;
            }
        }
        public bool NotPassesPeopleSoftFieldLengths
        {
            get
            {
                return !PassesPeopleSoftFieldLengths;
            }
        }
        /// <summary>
        /// Read from settings on each access with no change notification, so bindings only pick up
        /// a new value when they re-read.
        /// </summary>
        public bool EnforcePeopleSoftFieldLengths {
            get
            {
                return Main.Instance().GetSettingValue.EnforcePeopleSoftFieldLengths;
            }
        }

        public bool IsCaseCheckRequestSelected()
        {
            return CaseCheckRequestSelected;
        }

        public bool CaseCheckRequestSelected
        {
            get { return SelectedCheckRequest != null; }
        }

        /// <summary>
        /// Enabled for any selection, but ShowAccountingLinks ignores an unsaved request with Id 0.
        /// </summary>
        public ICommand ShowAccountingLinkCommand
        {
            get { return new DelegateCommand(ShowAccountingLinks, IsCaseCheckRequestSelected); }
        }

        void ShowAccountingLinks()
        {
            if (SelectedCheckRequest == null || SelectedCheckRequest.Id == 0) return;
            NavigationController.ShowAccountingLinksWindow(new AccountLinkParms { CheckRequest = SelectedCheckRequest });
            return;
        }



    }
}
