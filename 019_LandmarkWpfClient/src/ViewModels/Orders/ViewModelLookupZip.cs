using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Telerik.Windows.Data;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    /// <summary>
    /// Pick list of the cities of a zip code (LookupZipDialog), from the order service's zip codes matching SearchZip,
    /// sorted by city; laid out like ViewModelLookupStreet.
    /// </summary>
    public class ViewModelLookupZip : ViewModelBase
    {
        private ICommand _rowSelected;
        public ICommand RowSelectedCommand => _rowSelected;

        // When this event fires, the Dialog will close
        public event Action RequestClose;

        public ViewModelLookupZip() : base(false)
        {
            _rowSelected = new DelegateCommand(() => RowSelected());
        }

        public void RowSelected()
        {
            RequestClose();
        }

        /// <summary>The zip code whose cities are listed.</summary>
        public string SearchZip { get; set; }

        public ZipCode Result
        {
            get { return this.CurrentItem; }
        }

        private ZipCode _currentItem = null;
        public ZipCode CurrentItem
        {
            get => _currentItem;
            set
            {
                _currentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        private ObservableCollection<ZipCode> _zips;
        public ObservableCollection<ZipCode> Zips
        {
            get
            {
                // Loaded on the first read, and the first zip is preselected.
                if (_zips == null)
                {
                    _zips = new ObservableCollection<ZipCode>((Main.Instance().OrderService.GetZipCodes(SearchZip) ?? new System.Collections.Generic.List<ZipCode>()).OrderBy(t => t.City));
                    SetFocusToFirstItem();
                }
                return _zips;
            }
        }

        QueryableCollectionView _filteredZips;
        public QueryableCollectionView FilterZips
        {
            get
            {
                if (_filteredZips == null)
                    _filteredZips = new QueryableCollectionView(Zips);
                return _filteredZips;
            }
        }

        /// <summary>The first row in view order becomes current. An empty list leaves it null.</summary>
        public void SetFocusToFirstItem()
        {
            if (FilterZips != null && FilterZips.Count > 0)
                this.CurrentItem = FilterZips.Cast<ZipCode>().First();
        }
    }
}
