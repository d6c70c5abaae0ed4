/*
 * Backs an agent lookup dialog. The agent list is built lazily from Main.LocationFilteredAgents
 * and keeps only active agents that are not web users. FilterAgents wraps that list in a
 * QueryableCollectionView for the grid to filter and sort, and the first visible agent is selected
 * as soon as the list is built. RowSelectedCommand raises RequestClose so the owner can close the
 * dialog and read Result, which is just CurrentItem.
 */
namespace Landmark.Wpf.Client.ViewModels.Orders
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.Events;
    using Landmark.Wpf.Client.ViewModel;
    using Unity;
    using Telerik.Windows.Data;

    public class ViewModelLookupAgent : ViewModelBase
    {
        private ICommand _rowSelected;
        private ObservableCollection<Agent> _Agents;
        private QueryableCollectionView _filteredAgents;

        #region "Constructor(s)"

        public ViewModelLookupAgent()
            : base(false)
        {
            this._rowSelected = new DelegateCommand(() => this.RowSelected());
        }
        #endregion

        #region "Method(s)"

        /// <summary>
        /// Only raises RequestClose, which is invoked directly, so a handler has to be attached
        /// before the command can run.
        /// </summary>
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

        public Agent Result
        {
            get { return this.CurrentItem; }
        }

        public Agent CurrentItem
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

        private Agent _currentItem = null;

        public ObservableCollection<Agent> Agents
        {
            get
            {
                if (this._Agents == null)
                {
                    // Null flags count as false, so an agent whose Active is null is left out,
                    // while one whose WebUser is null is kept.
                    this._Agents = new ObservableCollection<Agent>(Main.LocationFilteredAgents.Where(t => t.Active.GetValueOrDefault(false) && !t.WebUser.GetValueOrDefault(false)));
                    // SetFocusToFirstItem reads FilterAgents, which calls back into this getter.
                    // Because _Agents is already assigned, that call returns the new list instead
                    // of building it again.
                    this.SetFocusToFirstItem();
                }

                return this._Agents;
            }
            set
            {
                this._Agents = value;
                this.RaisePropertyChanged(() => this.Agents);
                this.RaisePropertyChanged(() => this.FilterAgents);
            }
        }

        public QueryableCollectionView FilterAgents
        {
            get
            {
                // The view is created once, over whatever Agents holds at the first read, and is
                // reused on later reads.
                if (this._filteredAgents == null) this._filteredAgents = new QueryableCollectionView(this.Agents);

                return this._filteredAgents;
            }
        }

        #endregion

        #region "Method(s)"

        public void SetFocusToFirstItem()
        {
            // Picks the first item in the view's current order, after any filter or sort. An empty
            // view leaves CurrentItem unchanged.
            if (this.FilterAgents != null && this.FilterAgents.Count > 0) this.CurrentItem = this.FilterAgents.Cast<Agent>().ToList()[0];
        }
        #endregion
    }
}
