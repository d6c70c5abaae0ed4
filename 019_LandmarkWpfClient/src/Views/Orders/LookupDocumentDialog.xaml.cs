/*
 * Shows a maximized window with a read-only document viewer and a search view in popup mode, and
 * exposes it through IModalWindow. On first load it passes the viewer to its
 * ViewModelLookupDocument. Closing through the interface unsubscribes that view model and drops
 * its viewer reference first. The window's own Closed event is relayed to handlers added through
 * the interface, with this window as sender.
 */
using System;
using System.Windows;
using Landmark.Domain.MainModule.Entities;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Wpf.Client.Views.Orders
{
    /// <summary>
    /// Interaction logic for LookupDocumentDialog.xaml
    /// </summary>
    public partial class LookupDocumentDialog : IModalWindow, IUnSubscribe
    {
        /// <summary>
        /// Holds the handlers added through IModalWindow.Closed.
        /// </summary>
        private EventHandler _closed;

        public LookupDocumentDialog()
        {
            InitializeComponent();

            Viewer.SearchDocWindow = true;
            Viewer.ReadOnly = true;
            SearchView.PopupMode = true;

            Loaded += AfterLoaded;
            // The handler is copied to a local before the call, so a remove on another thread
            // can't null it between the check and the call.
            Closed += (s, e) => { EventHandler handler = _closed; if (handler != null) handler(this, e); };
        }


        public void AfterLoaded(object sender, EventArgs e)
        {
            
            WindowState = WindowState.Maximized;
            GetViewModelInstance().ImageViewer = Viewer;

            // Unhooked after the first run, so later Loaded events don't run this again.
            Loaded -= AfterLoaded;
        }


        #region IModalWindow Implementation

        bool? IModalWindow.DialogResult
        {
            get
            {
                return DialogResult;
            }
            set
            {
                // Any exception from setting DialogResult is discarded. WPF throws, for example,
                // when the window was not opened with ShowDialog.
                try { DialogResult = value; } catch { }
            }
        }

        /// <summary>
        /// Handlers are stored in _closed, which is raised when the window closes.
        /// </summary>
        event EventHandler IModalWindow.Closed
        {
            add { _closed += value; }
            remove { _closed -= value; }
        }

        void IModalWindow.Show()
        {
            // ShowDialog blocks until the window closes.
            ShowDialog();
        }

        object IModalWindow.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }

        void IModalWindow.Close()
        {
          
            // Unsubscribing before Close keeps the view model from handling events or holding the
            // viewer after the window is gone.
            UnSubscribe();
            Close();
        }

        #endregion

        #region Public Methods

        public ViewModelLookupDocument GetViewModelInstance()
        {
            return DataContext as ViewModelLookupDocument;
        }

        public void UnSubscribe()
        {
            ViewModelLookupDocument viewModelInstance = GetViewModelInstance();

            if (viewModelInstance != null)
            {
                viewModelInstance.UnSubscribeToEvents();
                viewModelInstance.ImageViewer = null;
            }
        }

        public void Subscribe()
        {
            ViewModelLookupDocument viewModelInstance = GetViewModelInstance();

            if (viewModelInstance != null)
            {
                viewModelInstance.SubscribeToEvents();
                // The viewer reference is cleared here as well, so it is only set again by
                // AfterLoaded.
                viewModelInstance.ImageViewer = null;
            }

        }
        #endregion
    }
}
