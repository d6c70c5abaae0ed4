/*
 * Backs the jurisdiction lookup dialog. On first read, Main.Jurisdictions is copied, sorted by
 * Description, into a collection that is wrapped in a QueryableCollectionView for the grid, and
 * the first row is selected. Choosing a row raises RequestClose so the caller can read Result.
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
    public class ViewModelLookupJurisdiction : ViewModelBase
    {
        private ICommand _rowSelected;
        public ICommand RowSelectedCommand => _rowSelected;

        // When this event fires, the Dialog will close
        public event Action RequestClose;

        /// <summary>
        /// Constructor for data driven ViewModel
        /// </summary>
        public ViewModelLookupJurisdiction() : base (false)
        {
            _rowSelected = new DelegateCommand(() => RowSelected());
        }

        public void RowSelected()
        {
            RequestClose();
        }

        public Jurisdiction Result
        {
            get { return this.CurrentItem; }
        }

        private Jurisdiction _currentItem = null;
        public Jurisdiction CurrentItem
        {
            get => _currentItem;
            set
            {
                _currentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        private ObservableCollection<Jurisdiction> _Jurisdictions;
        public ObservableCollection<Jurisdiction> Jurisdictions
        {
            get
            {
                if (_Jurisdictions == null)
                {
                    // The sorted copy is taken once per instance, so later changes to
                    // Main.Jurisdictions are not seen by an open dialog; entries with equal
                    // Description keep their source order because OrderBy is stable.
                    _Jurisdictions = new ObservableCollection<Jurisdiction>(Main.Jurisdictions.OrderBy(t => t.Description).ToList());
                    SetFocusToFirstItem();
                }

                return _Jurisdictions;
            }
            set
            {
                _Jurisdictions = value;
                RaisePropertyChanged(() => Jurisdictions);
                RaisePropertyChanged(() => FilterJurisdictions);
            }
        }

        QueryableCollectionView _filteredJurisdictions;
        public QueryableCollectionView FilterJurisdictions
        {
            get
            {
                // Built from Jurisdictions on first read, which also triggers the load and the
                // first-row selection if nothing has read Jurisdictions yet.
                if (_filteredJurisdictions == null)
                    _filteredJurisdictions = new QueryableCollectionView(Jurisdictions);

                return _filteredJurisdictions;
            }
        }

        /// <summary>
        /// Selects the first row in the view's order, after any sort or filter applied through the
        /// grid; an empty list leaves CurrentItem unchanged.
        /// </summary>
        public void SetFocusToFirstItem()
        {
            if (FilterJurisdictions != null)
                if (FilterJurisdictions.Count > 0)
                    this.CurrentItem = FilterJurisdictions.Cast<Jurisdiction>().ToList()[0];
        }
    }

}
