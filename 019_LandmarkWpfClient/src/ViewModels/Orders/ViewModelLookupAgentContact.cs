/*
 * Backs a lookup dialog over a caller-supplied list of agent contacts. The list is wrapped in an
 * ObservableCollection and a QueryableCollectionView on first read, and the first row is selected;
 * choosing a row raises RequestClose so the caller can read Result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Orders;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Navigation;
using Telerik.Windows.Controls.RibbonView;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class ViewModelLookupAgentContact : ViewModelBase
    {
        private ICommand _rowSelected;
        public ICommand RowSelectedCommand => _rowSelected;

        // When this event fires, the Dialog will close
        public event Action RequestClose;

        /// <summary>
        /// Used only as the source for the lazy AgentContacts. It must not be null, because the
        /// ObservableCollection constructor throws on null when the collection is first read.
        /// </summary>
        private List<AgentContact> _contacts;

        /// <summary>
        /// Constructor for data driven ViewModel
        /// </summary>
        public ViewModelLookupAgentContact(List<AgentContact> contacts) : base (false)
        {
            _contacts = contacts;
            _rowSelected = new DelegateCommand(() => RowSelected());
        }

        /// <summary>
        /// Closes with whatever row is current at that moment.
        /// </summary>
        public void RowSelected()
        {
            RequestClose();
        }

        public AgentContact Result
        {
            get { return this.CurrentItem; }
        }

        private AgentContact _currentItem = null;
        public AgentContact CurrentItem
        {
            get => _currentItem;
            set
            {
                _currentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        private ObservableCollection<AgentContact> _AgentContacts;
        public ObservableCollection<AgentContact> AgentContacts
        {
            get
            {
                // The first read builds the collection and selects the first row. When
                // FilterAgents is read first, it reads AgentContacts, which builds the collection
                // and calls SetFocusToFirstItem. That reads FilterAgents (still null) and so
                // AgentContacts again, which is now non-null. The view is then created, and its
                // first item becomes CurrentItem.
                if (_AgentContacts == null)
                {
                    _AgentContacts = new ObservableCollection<AgentContact>(_contacts);
                    SetFocusToFirstItem();
                }

                return _AgentContacts;
            }
            set
            {
                _AgentContacts = value;
                RaisePropertyChanged(() => AgentContacts);
                RaisePropertyChanged(() => FilterAgents);
            }
        }

        QueryableCollectionView _filteredAgents;
        public QueryableCollectionView FilterAgents
        {
            get
            {
                if (_filteredAgents == null)
                    _filteredAgents = new QueryableCollectionView(AgentContacts);

                return _filteredAgents;
            }
        }

        public void SetFocusToFirstItem()
        {
            if (FilterAgents != null)
                if (FilterAgents.Count > 0)
                    this.CurrentItem = FilterAgents.Cast<AgentContact>().ToList()[0];
        }
    }

}
