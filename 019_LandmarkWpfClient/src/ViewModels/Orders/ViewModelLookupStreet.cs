/*
 * Backs the street lookup dialog. On first read, Main.Streets is copied, sorted by Street1 and
 * then Subdivision, into a collection that is wrapped in a QueryableCollectionView for the grid,
 * and the first row is selected. Choosing a row raises RequestClose so the caller can read Result.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Data;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class ViewModelLookupStreet : ViewModelBase
    {
        private ICommand _rowSelected;
        public ICommand RowSelectedCommand => _rowSelected;

        // When this event fires, the Dialog will close
        public event Action RequestClose;

        /// <summary>
        /// Constructor for data driven ViewModel
        /// </summary>
        public ViewModelLookupStreet() : base (false)
        {
            _rowSelected = new DelegateCommand(() => RowSelected());
        }

        public void RowSelected()
        {
            RequestClose();
        }

        public Street Result
        {
            get { return this.CurrentItem; }
        }

        private Street _currentItem = null;
        public Street CurrentItem
        {
            get => _currentItem;
            set
            {
                _currentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        private ObservableCollection<Street> _Streets;
        public ObservableCollection<Street> Streets
        {
            get
            {
                if (_Streets == null)
                {
                    // Entries with the same Street1 end up next to each other, ordered by
                    // Subdivision. The copy is taken once per instance, so an open dialog does not
                    // see later changes to Main.Streets.
                    _Streets = new ObservableCollection<Street>(Main.Streets.OrderBy(t => t.Street1).ThenBy(t => t.Subdivision).ToList());
                    SetFocusToFirstItem();
                }

                return _Streets;
            }
            set
            {
                _Streets = value;
                RaisePropertyChanged(() => Streets);
                RaisePropertyChanged(() => FilterStreets);
            }
        }

        QueryableCollectionView _filteredStreets;
        public QueryableCollectionView FilterStreets
        {
            get
            {
                // The first read also triggers the lazy load of Streets and, through it, the
                // first-row selection.
                if (_filteredStreets == null)
                    _filteredStreets = new QueryableCollectionView(Streets);

                return _filteredStreets;
            }
        }

        /// <summary>
        /// Picks the first row in the view's current order; with no streets, CurrentItem stays
        /// unchanged.
        /// </summary>
        public void SetFocusToFirstItem()
        {
            if (FilterStreets != null)
                if (FilterStreets.Count > 0)
                    this.CurrentItem = FilterStreets.Cast<Street>().ToList()[0];
        }
    }

}
