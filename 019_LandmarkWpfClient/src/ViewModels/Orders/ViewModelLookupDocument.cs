/*
 * Backs a document lookup dialog that is driven by published events rather than direct calls. The
 * constructor subscribes to three events: one selects a single document, one selects several, and
 * one highlights a row to preview in ImageViewer. Only the first single or multiple selection
 * raises RequestClose; later ones just replace the stored value. After the dialog closes, the
 * owner reads Result or MultiResults, and UnSubscribeToEvents detaches the same three handlers.
 */
namespace Landmark.Wpf.Client.ViewModels.Orders
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Input;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.Events;
    using Landmark.Wpf.Client.ImageViewer;
    using Landmark.Wpf.Client.ViewModel;
    using Unity;
    using Telerik.Windows.Data;

    public class ViewModelLookupDocument : ViewModelBase
    {
        private ICommand _rowSelected;
        private ObservableCollection<SearchResult> _searchResults;

        #region "Constructor(s)"

        public ViewModelLookupDocument()
            : base(false)
        {
            this._rowSelected = new DelegateCommand(() => this.RowSelected());
            this.SubscribeToEvents();
        }

        public void SubscribeToEvents()
        {
            this.GetEvent<SearchDocSelected>().Subscribe(this.DocSelected);
            this.GetEvent<SearchRowSelected>().Subscribe(this.SearchRowIsSelected);
            this.GetEvent<MultiSearchDocsSelected>().Subscribe(this.MultiDocSelected);
        }

        public ImageViewerView ImageViewer { get; set; }

        public void SearchRowIsSelected(RowResult rr)
        {
            // A row highlight is ignored unless a viewer has been assigned through ImageViewer.
            if (this.ImageViewer != null)
            {
                var d = Main.Instance().OrderService.GetDocumentById(rr.DocumentID);
                // Pages are fetched in the viewer's ImageType with all overlays and shown in the
                // document's saved image format. An id that returns no document skips the preview.
                if (d != null) this.ImageViewer.LoadDocument(Main.Instance().OrderService.GetDocumentImagePages(d, (int)this.ImageViewer.ImageType, ImageRequestLocation.AllOverlays), d.ImagesSaveFormat);
            }
        }

        public void MultiDocSelected(List<SearchResult> srs)
        {
            // firstTime is taken before the assignment, so only the change from null closes the
            // dialog. For example, the first list A closes it, and a later list B only replaces
            // MultiItems.
            var firstTime = this.MultiItems == null;
            this.MultiItems = srs;
            if (firstTime)
            {
                this.RequestClose();
            }
        }

        public void DocSelected(SearchResult sr)
        {
            // Same rule as MultiDocSelected: the first document closes the dialog, and later ones
            // only update CurrentItem.
            var firstTime = this.CurrentItem == null;
            this.CurrentItem = sr;
            if (firstTime)
            {
                this.RequestClose();
            }
        }

        #endregion

        #region "Method(s)"

        public void RowSelected()
        {
            this.RequestClose();
        }

        #endregion

        #region "Properties"

        public ICommand RowSelectedCommand
        {
            get { return this._rowSelected; }
        }

        public event System.Action RequestClose;

        public SearchResult CurrentItem
        {
            get
            {
                return this._currentItem;
            }
            set
            {
                this._currentItem = value;
                this.RaisePropertyChanged(() => this.CurrentItem);
            }
        }

        public List<SearchResult> MultiItems
        {
            get
            {
                return this._multiItems;
            }
            set
            {
                this._multiItems = value;
                this.RaisePropertyChanged(() => this.MultiItems);
            }
        }

        public SearchResult Result
        {
            get { return this.CurrentItem; }
        }

        public List<SearchResult> MultiResults
        {
            get { return this.MultiItems; }
        }

        private SearchResult _currentItem = null;
        private List<SearchResult> _multiItems = null;

        /// <summary>
        /// Nothing in this class fills the collection; it changes only through this setter.
        /// </summary>
        public ObservableCollection<SearchResult> SearchResults
        {
            get
            {
                return this._searchResults;
            }
            set
            {
                this._searchResults = value;
                this.RaisePropertyChanged(() => this.SearchResults);
            }
        }
        #endregion

        #region "Method(s)"

        public void UnSubscribeToEvents()
        {
            // Passes the same method groups used in SubscribeToEvents, so each unsubscribe matches
            // its subscription.
            this.GetEvent<SearchDocSelected>().Unsubscribe(this.DocSelected);
            this.GetEvent<SearchRowSelected>().Unsubscribe(this.SearchRowIsSelected);
            this.GetEvent<MultiSearchDocsSelected>().Unsubscribe(this.MultiDocSelected);
        }
        #endregion
    }
}
