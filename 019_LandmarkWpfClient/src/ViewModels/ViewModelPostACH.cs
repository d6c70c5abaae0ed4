/*
 * Drives a screen that posts held ACH payments to the general ledger or reverses posted ones,
 * depending on Process. Setting Process relabels the screen and starts a background Refresh, which
 * loads the ACHResponse for that mode from the order service. The user picks a summary and
 * receipts. UpdateSelection totals the held payments of the picked receipts, and Difference is the
 * entered AmountPaid minus that total. PostGL needs a non-empty selection, a non-zero amount and a
 * zero Difference; it then flags the chosen receipts, sends a Post or UnPost request with retries,
 * and refreshes on success.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.TimeDelay;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels
{
    public class ViewModelPostACH : ViewModelBase
    {
        private bool _okToLoad = false;
        private ACHProcess _process;

        public ViewModelPostACH()
            : base(false)
        {
            Main.DomainServiceCalls.InitFeeCalculationClass(false);
        }

        public ACHProcess Process
        {
            get
            {
                return _process;
            }
            set
            {
                // IsPosting and IsUnPosting derive from Process, so they are re-raised here.
                // ToPost gets the post labels and width 200; every other value gets the un-post
                // labels and width 100.
                _process = value;
                this.RaisePropertyChanged(() => Process);
                this.RaisePropertyChanged(() => IsPosting);
                this.RaisePropertyChanged(() => IsUnPosting);
                _okToLoad = true;
                if (this.Process == ACHProcess.ToPost)
                {
                    this.Title = "Post ACH Held Payments";
                    this.Action = "POST to GL";
                    this.TotalWidth = 200;
                }
                else
                {
                    this.Title = "Un-Post ACH Released Payments";
                    this.Action = "Un-POST GL";
                    this.TotalWidth = 100;
                }

                // Every assignment, even of an unchanged value, starts a new background load.
                this.Refresh();
            }
        }

        public bool IsPosting
        {
            get
            {
                return this.Process == ACHProcess.ToPost;
            }
        }

        public bool IsUnPosting
        {
            get
            {
                // True for every value other than ToPost, not only ToUnPost.
                return this.Process != ACHProcess.ToPost;
            }
        }

        private int _totalWidth = 100;

        public int TotalWidth
        {
            get
            {
                return _totalWidth;
            }
            set
            {
                _totalWidth = value;
                RaisePropertyChanged(() => TotalWidth);
            }
        }

        /// <summary>
        /// The initial title and action match the ToPost labels, so the screen reads correctly
        /// before Process is set.
        /// </summary>
        private string _title = "Post ACH Held Payments";

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private string _action = "POST to GL";

        public string Action
        {
            get
            {
                return _action;
            }
            set
            {
                _action = value;
                RaisePropertyChanged(() => Action);
            }
        }

        private ACHReceiptSummary _selectedSummary;

        public ACHReceiptSummary SelectedSummary
        {
            get
            {
                return _selectedSummary;
            }
            set
            {
                _selectedSummary = value;
                RaisePropertyChanged(() => SelectedSummary);
            }
        }

        private Receipt _selectedReceipt;

        public Receipt SelectedReceipt
        {
            get
            {
                return _selectedReceipt;
            }
            set
            {
                _selectedReceipt = value;
                RaisePropertyChanged(() => SelectedReceipt);
                // In un-post mode the comment is filled with the reference number of the first
                // held payment on the receipt. If the receipt has no held payment, the previous
                // comment stays.
                if (Process == ACHProcess.ToUnPost)
                {
                    if (_selectedReceipt == null)
                        Comment = "";
                    else
                    {
                        foreach (ReceiptPayment rp in _selectedReceipt.ReceiptPayments)
                        {
                            if (rp.ACHHold)
                            {
                                Comment = rp.ReferenceNumber;
                                break;
                            }
                        }
                    }
                }
            }
        }

        private ObservableCollection<Receipt> _selectedReceipts;

        public ObservableCollection<Receipt> SelectedReceipts
        {
            get
            {
                // Created on demand, so the getter never returns null even after null has been
                // assigned.
                if (_selectedReceipts == null)
                    _selectedReceipts = new ObservableCollection<Receipt>();
                return _selectedReceipts;
            }
            set
            {
                _selectedReceipts = value;
                RaisePropertyChanged(() => SelectedReceipts);
                // Replacing the collection recomputes the totals at once. Adding to the existing
                // collection does not, so the view must run UpdateSelectionCommand.
                UpdateSelection();
            }
        }

        private ACHResponse _aCHResponse;

        public ACHResponse ACHResponse
        {
            get
            {
                return _aCHResponse;
            }
            set
            {
                _aCHResponse = value;
                RaisePropertyChanged(() => ACHResponse);
            }
        }

        public void Refresh()
        {
            // The service call runs on a thread-pool task to keep the UI responsive, and the
            // finally clears IsBusy even when the call throws.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    this.BusyContent = "Refreshing...";
                    this.IsBusy = true;
                    // The request carries only the current mode (ToPost or ToUnPost) and asks the
                    // service for the items to list.
                    this.ACHResponse = Main.Instance().OrderService.ProcessACHRequest(new ACHRequest() { ACHProcess = this.Process });
                }
                finally
                {
                    this.IsBusy = false;
                }
            }
            );
        }

        public ICommand UpdateSelectionCommand
        {
            get { return new DelegateCommand(UpdateSelection); }
        }

        private void UpdateSelection()
        {
            // The setters zero the backing fields, and the loop then adds to those fields
            // directly. _difference is also added to, but the final assignment overwrites it. For
            // example, receipts holding 40 and 60 with AmountPaid 100 give ItemsSelected 2,
            // AmountSelected 100 and Difference 0. AmountPaid's setter does not recompute
            // Difference, so this method must run again after the amount changes.
            this.ItemsSelected = 0;
            this.AmountSelected = 0M;
            // Iterates over a snapshot list of the selection.
            foreach (Receipt r in this.SelectedReceipts.ToList())
            {
                _itemsSelected += 1;
                _amountSelected += r.PaymentsHeld;
                _difference += r.PaymentsHeld;
            }
            this.ItemsSelected = _itemsSelected;
            this.AmountSelected = _amountSelected;
            this.Difference = this.AmountPaid - this.AmountSelected;
        }

        private decimal _amountSelected = 0M;

        public decimal AmountSelected
        {
            get
            {
                return _amountSelected;
            }
            set
            {
                _amountSelected = value;
                RaisePropertyChanged(() => AmountSelected);
            }
        }

        private decimal _amountPaid = 0M;

        public decimal AmountPaid
        {
            get
            {
                return _amountPaid;
            }
            set
            {
                _amountPaid = value;
                RaisePropertyChanged(() => AmountPaid);
            }
        }

        private decimal _difference = 0M;

        public decimal Difference
        {
            get
            {
                return _difference;
            }
            set
            {
                _difference = value;
                RaisePropertyChanged(() => Difference);
            }
        }

        private string _comment = "";

        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }

        public int _itemsSelected = 0;

        public int ItemsSelected
        {
            get
            {
                return _itemsSelected;
            }
            set
            {
                _itemsSelected = value;
                RaisePropertyChanged(() => ItemsSelected);
            }
        }

        public ICommand SelectAllCommand
        {
            get { return new DelegateCommand(SelectAll); }
        }

        private void SelectAll()
        {
            // With no summary chosen the selection is cleared; otherwise every receipt of the
            // summary is selected. Either way the SelectedReceipts setter recomputes the totals.
            if (SelectedSummary == null)
                SelectedReceipts = new ObservableCollection<Receipt>();
            else
            {
                SelectedReceipts = new ObservableCollection<Receipt>(SelectedSummary.Receipts);
            }
        }

        private bool _isBusy = false;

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

        private string _busyContent;

        public string BusyContent
        {
            get
            {
                return _busyContent;
            }
            set
            {
                _busyContent = value;
                RaisePropertyChanged(() => BusyContent);
            }
        }

        public ICommand PostGLCommand
        {
            get { return new DelegateCommand(PostGL); }
        }

        private void PostGL()
        {
            // Checks run in order and only the first failure is shown: an empty selection, then a
            // zero amount, then a non-zero over/short.
            if (this.SelectedReceipts == null || this.SelectedReceipts.Count == 0)
            {
                adr.Show("Please Select some Receipts to Post.", "Nothing Selected");
            }
            else if (this.AmountPaid == 0M)
            {
                adr.Show("Payment Amount needs to be enterd.", "Payment Amount is Zero");
            }
            else if (Difference != 0)
            {
                // Cancel operation
                adr.Show("The Payment Amount does Not match the Total Amount.", "Over/Short Not Zero");
            }
            else
            {
                // Every receipt of the summary is cleared first and only the selected ones are
                // flagged afterwards, so the summary sent marks exactly the current selection.
                foreach (Receipt rr in this.SelectedSummary.Receipts.ToList())
                {
                    rr.SelectedForACHPost = false;
                }
                if (this.SelectedReceipts != null)
                {
                    foreach (Receipt r in this.SelectedReceipts.ToList())
                    {
                        r.SelectedForACHPost = true;
                    }
                }

                ACHRequest request = new ACHRequest();
                // ToPost sends Post; any other mode sends UnPost.
                if (Process == ACHProcess.ToPost)
                    request.ACHProcess = ACHProcess.Post;
                else
                    request.ACHProcess = ACHProcess.UnPost;
                request.Summary = this.SelectedSummary;
                request.Comment = this.Comment;

                int iNumRetrysPerformed = 0;
                // The same request is retried. After each failure the count rises and TimeDelay
                // waits. Once the count reaches TimeDelay.DefaultNumberofRetries, the next failure
                // clears IsBusy and throws a new exception with the original as its inner
                // exception. If the default were 3, up to 4 calls would be made.
                while (true)
                {
                    try
                    {
                        this.BusyContent = "Posting...";
                        this.IsBusy = true;
                        ACHResponse resp = Main.Instance().OrderService.ProcessACHRequest(request);
                        if (Process == ACHProcess.ToPost)
                            adr.Show("Post to GL was successful", "Posting Complete");
                        else
                            adr.Show("Un-Post from GL was successful", "Un-Posting Complete");
                        // Clears the amount and comment for the next batch; the selection and
                        // Difference are left as they were.
                        this.AmountPaid = 0M;
                        this.Comment = "";
                        // IsBusy is not cleared here on success; the finally block of this refresh
                        // clears it when the reload finishes.
                        this.Refresh();
                        break;                        
                    }
                    catch (Exception e)
                    {
                        if (iNumRetrysPerformed < TimeDelay.DefaultNumberofRetries)
                        {
                            // Each retry is logged with its count and the full exception text
                            // before waiting.
                            Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("ViewModelPostACH.PostGL - Retry iNumRetrysPerformed=" + iNumRetrysPerformed.ToString() + " Exception=" + e.ToString());
                            iNumRetrysPerformed++;
                            TimeDelay.ProcessTimeDelay(iNumRetrysPerformed);
                        }
                        else
                        {
                            this.IsBusy = false;
                            throw new Exception("ViewModelPostACH.PostGL Failed Due To: " + e.Message, e);
                        }        
                    }
                }
            }
        }
    }
}
