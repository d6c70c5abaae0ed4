/*
 * Drives the dialog that chooses how many title documents to add and their types. Assigning Parms
 * resets its count to one row and refreshes the type list. Close sets the count to zero, which
 * empties the rows before the dialog closes. AddDocs requires at least one row and closes with the
 * rows kept in Parms. A shared _closing flag ignores a second close or add request that arrives
 * while one is still running. DisplayMessage shows a busy text and pumps the dispatcher so it can
 * render before long work continues.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Input;
using dtc = Landmark.Domain.MainModule.Entities.DocTypeCategory;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class ViewModelAddMultiTitle : ViewModelBase
    {
        bool _isBusy = false;
        string _processingMessage = "Adding...";
        AddMultiTitleParms _parms;
        List<DocumentType> _documentTypes = null;

        public ViewModelAddMultiTitle() : base(false)
        {
        }

        public AddMultiTitleParms Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                RaisePropertyChanged(() => Parms);
                if (_parms != null)
                {
                    RaisePropertyChanged(() => DocumentTypes);
                    // Setting the count to 1 makes AddMultiTitleParms trim or grow MultiDocs to a
                    // single row, so each assignment starts from one document.
                    _parms.DocCount = 1;
                }
            }
        }
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }
        /// <summary>
        /// Synchronously queues an empty delegate at Background priority, so the dispatcher first
        /// runs pending higher-priority work such as rendering, letting the busy message appear.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate{}));
        }
        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set
            {
                _processingMessage = value;
                RaisePropertyChanged(() => ProcessingMessage);
            }
        }
        public void DisplayMessage(string message)
        {
            IsBusy = true;
            ProcessingMessage = message;
            DoEvents();
        }

        public ICommand CloseCommand
        {
            get { return new DelegateCommand(Close); }
        }

        /// <summary>
        /// Set by both Close and AddDocs and reset in finally, so re-entry is blocked only while
        /// one of them is running.
        /// </summary>
        private bool _closing = false;
        void Close()
        {
            if (_closing) return;
            _closing = true;
            try
            {
                // Zero rows tells the caller that nothing is to be added.
                Parms.DocCount = 0;
                NavigationController.CloseAddMultiTitle();
            }
            finally
            {
                _closing = false;
            }
        }

        public ICommand AddDocsCommand
        {
            get { return new DelegateCommand(AddDocs); }
        }
        public void AddDocs()
        {
            if (_closing) return;
            _closing = true;
            try
            {
                // A count of zero or less keeps the dialog open with a message, parented to the
                // dialog's view.
                if (Parms.DocCount <= 0)
                {
                    adr.Show("You must add at least one document", "No Document Count Specified", GenericMessageBoxButton.Ok, Views.Orders.AddMultiTitleView.GetInstance());
                    return;
                }
                NavigationController.CloseAddMultiTitle();
            }
            finally
            {
                _closing = false;
            }
        }
        public bool CanAddDocs
        {
            get { return true; }
        }
        public List<DocumentType> DocumentTypes
        {
            get
            {
                // Computed once per instance, the first time Parms has a Document; until then it
                // returns null.
                if(_documentTypes == null && Parms?.Document != null)
                {
                    const dtc category = dtc.Title;
                    // Keeps active Title-category types, keeps the first type for each repeated
                    // Code, and sorts by Code.
                    _documentTypes = Main.DocumentTypes.Where(t => t.DocCategory == category && t.Active == true).GroupBy(c => c.Code).Select(grp => grp.First()).OrderBy(x => x.Code).ToList();
                }
                return _documentTypes;
            }
        }
    }
}
