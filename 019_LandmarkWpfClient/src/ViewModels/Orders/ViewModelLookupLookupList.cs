/*
 * Backs a generic lookup dialog over a caller-supplied list of LookupListComboItem values. The
 * constructor copies the list into Items, FilteredItems wraps it in a QueryableCollectionView for
 * the grid, and choosing a row invokes RequestClose so the caller can read Result.
 */
using System;
using System.Collections.Generic;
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
    public class ViewModelLookupLookupList : ViewModelBase
    {
        private ICommand _rowSelected;
        public ICommand RowSelectedCommand => _rowSelected;

        // When this event fires, the Dialog will close
        public Action RequestClose;

        /// <summary>
        /// Constructor for data driven ViewModel
        /// </summary>
        public ViewModelLookupLookupList(List<LookupListComboItem> items) : base (false)
        {
            // Goes through the setter, so change notifications fire here too. items must not be
            // null, because the ObservableCollection constructor throws on null.
            this.Items = new ObservableCollection<LookupListComboItem>(items);

            _rowSelected = new DelegateCommand(() => RowSelected());
        }

        public void RowSelected()
        {
            RequestClose();
        }

        public LookupListComboItem Result
        {
            get { return this.CurrentItem; }
        }

        private LookupListComboItem _currentItem = null;
        public LookupListComboItem CurrentItem
        {
            get => _currentItem;
            set
            {
                _currentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        private ObservableCollection<LookupListComboItem> _items;
        public ObservableCollection<LookupListComboItem> Items
        {
            get
            {
                if (_items == null)
                    SetFocusToFirstItem();

                return _items;
            }
            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
                RaisePropertyChanged(() => FilteredItems);
            }
        }

        QueryableCollectionView _filteredItems;
        public QueryableCollectionView FilteredItems
        {
            get
            {
                // Created on first read, around whatever Items holds at that moment.
                if (_filteredItems == null)
                    _filteredItems = new QueryableCollectionView(Items);

                return _filteredItems;
            }
        }

        public void SetFocusToFirstItem()
        {
            if (FilteredItems != null)
                if (FilteredItems.Count > 0)
                    this.CurrentItem = FilteredItems.Cast<LookupListComboItem>().ToList()[0];
        }
    }
}
