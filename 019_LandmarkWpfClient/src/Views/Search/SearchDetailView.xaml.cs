/*
 * Hosts the search detail screen, which pairs an index field view with an image viewer. It creates
 * its own ViewModelSearchDetail and ties the verify queue to the screen's life. Subscribe wires
 * the view model, the image viewer and the field view together, while UnSubscribe or application
 * exit can close the verify queue.
 */
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.ViewModels.Search;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Search
{
    /// <summary>
    /// Interaction logic for SearchDetailView.xaml
    /// </summary>
    public partial class SearchDetailView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Uses a direct cast, so it throws if DataContext holds another type.
        /// </summary>
        public Landmark.Wpf.Client.ViewModels.Search.ViewModelSearchDetail ViewModel
        {
            get { return (Landmark.Wpf.Client.ViewModels.Search.ViewModelSearchDetail)this.DataContext; }
        }
        static SearchDetailView _this;

        public static SearchDetailView Getinstance()
        {
            return _this;
        }

        public Landmark.Wpf.Client.ImageViewer.ImageViewerView GetImageViewer()
        {
            return ImageViewer;
        }

        public SearchDetailView()
        {
            _this = this;
            // DataContext is set before InitializeComponent so the XAML bindings find the view
            // model as soon as they are created.
            this.DataContext = new ViewModelSearchDetail(this);
            InitializeComponent();
            IndexFieldsView.Search = true;
            // Registers for application exit so the verify queue can be closed on shutdown. The
            // handler removes itself after it runs.
            System.Windows.Application.Current.Exit += new System.Windows.ExitEventHandler(ApplicationExitHandler);
        }

        private void UnloadedEventHandler(object sender, System.EventArgs e)
        {
            System.Windows.Application.Current.Exit -= new System.Windows.ExitEventHandler(ApplicationExitHandler);
            this.ViewModel.NavigatingBack = false;
        }

        private void ApplicationExitHandler(object sender, System.EventArgs e)
        {
            CloseVerifyQueue();
            System.Windows.Application.Current.Exit -= new System.Windows.ExitEventHandler(ApplicationExitHandler);
        }

        /// <summary>
        /// Does nothing unless the view model came from verify.
        /// </summary>
        private void CloseVerifyQueue()
        {
            if (ViewModel.FromVerify)
            {
                NavigationController.CloseVerify();
            }
        }
        
        public void UnSubscribe()
        {
            ViewModelSearchDetail vm = this.DataContext as ViewModelSearchDetail;
            if (vm != null) vm.UnSubscribeToEvents();

            // Together with the FromVerify check inside CloseVerifyQueue, the queue is closed only
            // when the view model came from verify and is not navigating back.
            if (!ViewModel.NavigatingBack || !ViewModel.FromVerify)
                CloseVerifyQueue();
        }

        public void Subscribe()
        {
            ViewModelSearchDetail vm = this.DataContext as ViewModelSearchDetail;
            if (vm != null) vm.SubscribeToEvents();
            if (vm != null)
            {
                // Shares one image viewer between the view model and the index field view before
                // the document image is reset.
                vm.MyImageViewer = ImageViewer;
                IndexFieldsView.ViewModel.ImageView = ImageViewer;
                vm.ResetDocumentImage();
                vm.SetFocusToFieldGrid();

                // EditDoc is used once: it enables Save and is then cleared, so the next Subscribe
                // does not enable Save again.
                if (vm.SearchResult.EditDoc)
                {
                    vm.EnableSave();
                    vm.SearchResult.EditDoc = false;
                }
            }
            GetImageViewer().ScrollToTop();
            if (Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.ShowPopupInSearch)
                GetImageViewer().ShowPopOut();
            // The viewer starts at the top, opens its pop-out only when the setting asks for it,
            // and is always read-only.
            GetImageViewer().ReadOnly = true;
        }
    }
}
