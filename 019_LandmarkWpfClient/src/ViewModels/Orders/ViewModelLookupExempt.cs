/*
 * Backs the exemption lookup dialog. Lines from DocExemptLine.GetDocExemptLines are loaded lazily
 * into a collection and a QueryableCollectionView for the grid, the first row is selected and the
 * grid is focused. Choosing a row raises RequestClose so the caller can read Result. The search
 * command drops both cached collections so that the next read reloads them.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Main;
using Telerik.Windows.Data;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class ViewModelLookupExempt : ViewModelBase
    {
        private ICommand _rowSelected;
        public ICommand RowSelectedCommand => _rowSelected;

        // When this event fires, the Dialog will close
        public event System.Action RequestClose;

        /// <summary>
        /// Constructor for data driven ViewModel
        /// </summary>
        public ViewModelLookupExempt() : base (false)
        {
            _rowSelected = new DelegateCommand(() => RowSelected());
        }

        public void RowSelected()
        {
            RequestClose();
        }

        public DocExemptLine Result
        {
            get { return this.CurrentItem; }
        }

        private string _searchExempt = "";
        public string SearchExempt
        {
            get => _searchExempt;
            set
            {
                _searchExempt = value;
                RaisePropertyChanged(() => SearchExempt);
            }
        }

        private DocExemptLine _currentItem = null;
        public DocExemptLine CurrentItem
        {
            get => _currentItem;
            set
            {
                _currentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        #region Command
        public ICommand SearchExemptCommand => new SimpleDelegateCommand(SearchExemptCodes);

        /// <summary>
        /// Setting Exempts to null and clearing the view forces a fresh load; the change
        /// notifications make bindings read FilterExempts again, which reads Exempts and reloads
        /// the lines.
        /// </summary>
        private void SearchExemptCodes()
        {
            Exempts = null;
            _filteredExempts = null;
            RaisePropertyChanged(() => Exempts);
            RaisePropertyChanged(() => FilterExempts);
        }

        #endregion

        private ObservableCollection<DocExemptLine> _Exempts;
        public ObservableCollection<DocExemptLine> Exempts
        {
            get
            {
                // The load happens inside the getter, so the first bound read, or the first read
                // after a search, calls the data source.
                if (_Exempts == null)
                {
                    _Exempts = new ObservableCollection<DocExemptLine>(DocExemptLine.GetDocExemptLines());
                    if (Exempts.Count > 0)
                    {
                        SetFocusToFirstItem();
                        // Focus is set after a 300 delay through UIHelper.SetTimeout rather than
                        // at once, and only when at least one line was loaded.
                        UIHelper.SetTimeout(300, () => LookupExemptDialog.GetInstance().ExemptsGrid.Focus());
                    }
                }

                return _Exempts;
            }
            set
            {
                _Exempts = value;
                RaisePropertyChanged(() => Exempts);
                RaisePropertyChanged(() => FilterExempts);
            }
        }

        QueryableCollectionView _filteredExempts;
        public QueryableCollectionView FilterExempts
        {
            get
            {
                // Created once per load; a search resets it together with Exempts.
                if (_filteredExempts == null)
                    _filteredExempts = new QueryableCollectionView(Exempts);

                return _filteredExempts;
            }
        }

        public void SetFocusToFirstItem()
        {
            if (FilterExempts != null)
                if (FilterExempts.Count > 0)
                    this.CurrentItem = FilterExempts.Cast<DocExemptLine>().ToList()[0];
        }

    }

}
