/*
 * A view model for choosing a document type, with a command that navigates back to the home view.
 * The type list is copied from Main.DocumentTypes on first read and kept from then on. The busy
 * indicator members repeat those of the alpha search view model: IsBusy and ProcessingMessage are
 * raised for bindings, and DoEvents lets the dispatcher render pending work.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Search;
using FENRIZA.Domain.Core.Entities;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    using Application = System.Windows.Application;
    class ViewModelDocSearch : ViewModelBase
    {
        public ViewModelDocSearch()
            : base(false)
        {
        }

        public ICommand GoHomeCommand
        {
            get { return new SimpleDelegateCommand(GoHome); }
        }

        public void GoHome()
        {
            // The home workspace is asked for a view identified by the full type name of HomeView.
            NavigationController.NavigateToView(NavigationController.Workspace.Home, typeof(HomeView).ToString());
        }

        private ObservableCollection<DocumentType> _documentTypes;

        public ObservableCollection<DocumentType> DocumentTypes
        {
            get
            {
                if (_documentTypes == null)
                {
                    // The copy is made only once, so later changes to Main.DocumentTypes do not
                    // show up in this list.
                    _documentTypes = new ObservableCollection<DocumentType>(Main.DocumentTypes);
                }

                return _documentTypes;
            }
            // The setter is empty, so assignments from bindings are ignored and the list made on
            // first read stays.
            set { }
        }

        private DocumentType _selectedDocumentType;

        public DocumentType SelectedDocumentType
        {
            get { return _selectedDocumentType; }
            set
            {
                _selectedDocumentType = value;
                base.RaisePropertyChanged(() => this.SelectedDocumentType);
            }
        }

        #region Busy Indicator

        private bool _isBusy = false;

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
        /// Runs an empty delegate synchronously at Background priority, so work of higher priority
        /// queued on the dispatcher, such as rendering, is processed before the call returns.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(
                    DispatcherPriority.Background,
                    new ThreadStart(delegate { }));
        }

        private string _processingMessage = "Searching...";

        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set
            {
                _processingMessage = value;
                base.RaisePropertyChanged(() => ProcessingMessage);
            }

        }
        #endregion
    }
}
