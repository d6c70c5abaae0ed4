/*
 * Hosts the document indexing and verifying screen around a ViewModelDocumentProcesses and the
 * ImageViewer and IndexFieldView elements from the XAML. Through IUnSubscribe, Subscribe attaches
 * main window and visibility handlers, wires the viewer and index field into the view models and
 * loads the first document for the queue's saved location. UnSubscribe detaches those handlers and
 * unlocks the queue. While a document link is open, both calls skip that work: UnSubscribe records
 * a queue lock and saves the document, and the next Subscribe clears the flag and removes the
 * lock. Application exit and the ShowHide event reach the view model through handlers registered
 * in the constructor.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Landmark.Wpf.Client.Views.Index;
using Landmark.Wpf.Client.Services;
using Microsoft.Practices.Prism.Events;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.Services.Container;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.ViewModels.Processes;
using Landmark.Wpf.Client.Events;

using Landmark.Domain.MainModule.Entities.Business;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;

namespace Landmark.Wpf.Client.Views.Processes
{
    using Application = System.Windows.Application;
    public partial class DocumentProcessView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Holds the most recently constructed instance, which GetInstance returns; each
        /// constructor call overwrites it, and it is null before the first one.
        /// </summary>
        private static DocumentProcessView _this;
        
        public static DocumentProcessView GetInstance() { return _this; }

        /// <summary>
        /// Cast with as, so this is null whenever DataContext is of some other type.
        /// </summary>
        public ViewModelDocumentProcesses ViewModel { get { return DataContext as ViewModelDocumentProcesses; } }
        /// <summary>
        /// Handler for the ShowHide event subscribed in the constructor: true hides the pnlDiffs
        /// pane, false shows it, and in both cases the view model's DockClsoed is called.
        /// </summary>
        private void ShowHide(bool value)
        {
            pnlDiffs.IsHidden = value;
            ViewModel.DockClsoed();
        }
        /// <summary>
        /// Resolved from ServiceContainer on every access rather than cached.
        /// </summary>
        public static IEventAggregator EventAggregator
        {
            get { return GetService<IEventAggregator>(); }
        }
        protected T GetEvent<T>()
            where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        public static T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        public DocumentProcessView()
        {
            _this = this;
            
            DataContext = new ViewModelDocumentProcesses(this);
            InitializeComponent();

            // Must come after InitializeComponent, which assigns the IndexFieldView field from the
            // XAML.
            IndexFieldView.Queue = true;

            Application.Current.Exit += Current_Exit;

            GetEvent<ShowHide>().Subscribe(ShowHide);
        }

        private void DocumentProcessView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SetPopupVisibility(true);

            // e.NewValue is a boxed bool, so its string form is "True" or "False"; lowercasing
            // makes the comparison match.
            if (e.NewValue != null && e.NewValue.ToString().ToLower() == "true")
            {
                var model = DataContext as ViewModelDocumentProcesses;
                // The null-conditional chain yields a bool?, and GetValueOrDefault turns any
                // missing link into false, which skips all clearing.
                if ((model?.MyIndexFieldView?.ViewModel?.VerifyingMode).GetValueOrDefault())
                {
                    // Union merges direct and reverse names and drops duplicates by default
                    // equality, so an entry found in both lists is checked once.
                    foreach (IndexNameField item in model.MyIndexFieldView.ViewModel.Doc.DirectNames.Union(model.MyIndexFieldView.ViewModel.Doc.ReverseNames))
                    {
                        // A name is blanked only when it has no verified date or user, has a
                        // RealFullName, shows a non-blank FullName and has a blank VerifierAction;
                        // a null FullName or VerifierAction counts as empty.
                        if (!item.VerifiedDate.HasValue &&
                            !item.VerifiedByUserId.HasValue &&
                            item.RealFullName != null &&
                            (item.FullName ?? "").Trim() != "" &&
                            (item.VerifierAction ?? "").Trim() == "")
                            item.FullName = "";
                    }

                    // Document links follow the same rule, except that the stored value checked is
                    // RealInfo.DisplayText.
                    foreach (IndexDocLinkField item in model.MyIndexFieldView.ViewModel.Doc.DocLinks)
                    {
                        if (!item.VerifiedDate.HasValue &&
                            !item.VerifiedByUserId.HasValue &&
                            item.RealInfo != null &&
                            item.RealInfo.DisplayText != null &&
                            (item.DisplayText ?? "").Trim() != "" &&
                            (item.VerifierAction ?? "").Trim() == "")
                            item.DisplayText = "";
                    }
                }
            }
        }

        private void MainWindow_Deactivated(object sender, EventArgs e)
        {
            SetPopupVisibility(false);
        }

        private void MainWindow_Activated(object sender, EventArgs e)
        {
            SetPopupVisibility(true);
        }

        private void MainWindow_LocationChanged(object sender, EventArgs e)
        {
            RefreshPopupPosition();
        }

        /// <summary>
        /// Unlocks the queue on shutdown, then detaches itself so this runs only once.
        /// </summary>
        private void Current_Exit(object sender, ExitEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.UnLockCurrentQueue();
            }

            Application.Current.Exit -= Current_Exit;
        }

        /// <summary>
        /// Releases the current queue lock and detaches the view model's own subscriptions;
        /// UnSubscribe uses this when no document link is open.
        /// </summary>
        public void UnlockQueue()
        {
            if (ViewModel != null)
            {
                ViewModel.UnLockCurrentQueue();
                ViewModel.UnSubscribe();
            }
        }

        /// <summary>
        /// Passes skipUnLock: true to UnLockCurrentQueue; UnSubscribe takes this path while a
        /// document link is open.
        /// </summary>
        public void OnlySaveDocument()
        {
            if (ViewModel != null)
            {
                ViewModel.UnLockCurrentQueue(skipUnLock: true);
            }
        }

        public void Subscribe()
        {
            if (!IndexFieldView.ViewModel.DocLinkOpen)
            {

                Application.Current.MainWindow.LocationChanged += MainWindow_LocationChanged;
                Application.Current.MainWindow.StateChanged += MainWindow_LocationChanged;
                Application.Current.MainWindow.Activated += MainWindow_Activated;
                Application.Current.MainWindow.Deactivated += MainWindow_Deactivated;
                IsVisibleChanged += DocumentProcessView_IsVisibleChanged;

                var viewModel = DataContext as ViewModelDocumentProcesses;
                if (viewModel != null)
                {
                    // Index and Verify queues use the location saved in ViewModelProcess; any
                    // other queue type passes an empty string.
                    var location = string.Empty;
                    if(viewModel.QueueType == QueueType.Index)
                        location = ViewModelProcess._selectedLocationIndex;
                    else if(viewModel.QueueType == QueueType.Verify)
                        location = ViewModelProcess._selectedLocationVerify;

                    // The viewer and index field view are assigned to both view models before
                    // GetFirstDocument runs.
                    viewModel.ImageViewerView = ImageViewer;
                    viewModel.MyIndexFieldView = IndexFieldView;
                    IndexFieldView.ViewModel.ImageView = ImageViewer;
                    IndexFieldView.ViewModel.DocumentProcesses = ViewModel;
                    viewModel.GetFirstDocument(location);
                }
            }else
                IndexFieldView.ViewModel.DocLinkOpen = false;

            // Runs on both branches and removes any queue lock entry for the current document,
            // which is null when there is no view model.
            MainWindow.GetInstance().ViewModel.RemoveQueueLock(ViewModel?.CurrentDocument);
            ViewModel?.Subscribe();
        }

        public void UnSubscribe()
        {
            if (!IndexFieldView.ViewModel.DocLinkOpen) //check if the index field in doc link open 
            {

                UnlockQueue();

                Application.Current.MainWindow.LocationChanged -= MainWindow_LocationChanged;
                Application.Current.MainWindow.StateChanged -= MainWindow_LocationChanged;
                Application.Current.MainWindow.Activated -= MainWindow_Activated;
                Application.Current.MainWindow.Deactivated -= MainWindow_Deactivated;
                IsVisibleChanged -= DocumentProcessView_IsVisibleChanged;
            }
            else
            {
                // While a document link is open, the current document is recorded as queue-locked
                // and only saved, and the window handlers stay attached; the next Subscribe
                // removes this lock.
                MainWindow.GetInstance().ViewModel.AddQueueLock(ViewModel?.CurrentDocument);
                OnlySaveDocument();
            }
            ViewModel?.UnSubscribe();
        }

        private void RefreshPopupPosition()
        {
       }

        private void SetPopupVisibility(bool isOpen)
        {
        }
        private void UpdateText(object sender, EventArgs e)
        {
            ViewModel.UpdateText();                     
        }
        private void dock_close(object sender, StateChangeEventArgs e)
        {
            ViewModel.DockClsoed();
        }
    }

    
}
