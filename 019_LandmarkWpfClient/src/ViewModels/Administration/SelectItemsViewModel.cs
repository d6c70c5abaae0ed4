/*
 * Drives a dialog for picking Publisher items. SelectItemParmas carries the item list, the display
 * options, the single-or-many mode and the chosen result. ViewModelSelectItems turns the dialog's
 * buttons into commands: the toggle flips every item's Selected flag together, and both confirm
 * commands end by calling Select_Click on the shared SelectItemsView instance. Parms must be
 * assigned before the toggle or OKM command runs, because both read it without a null check.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Administration;
using Microsoft.Practices.Prism.ViewModel;
using Telerik.Windows.Documents.Spreadsheet.Expressions.Functions;
using Landmark.Wpf.Client.ViewModels;
using System.Windows;
using Landmark.Wpf.Client.Views;
using System.Windows.Controls;
using Telerik.Windows.Documents.Model;
using CommonServiceLocator;
using System.ComponentModel.DataAnnotations;
using Telerik.Windows.Controls.GridView;
using Landmark.Wpf.Client.Views.Search;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    internal class ViewModelSelectItems : ViewModelBase
    {
        public ViewModelSelectItems() : base(false)
        {
        }

        SelectItemParmas _parms;
        public SelectItemParmas Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                // Raised on assignment so bindings to the item list and mode flags pick up the new
                // parameter object.
                RaisePropertyChanged(() => Parms);
            }
        }

        public ICommand SelectUnSelectCommand
        {
            get
            {
                return new DelegateCommand(SelectUnSelect);
            }
        }
        void SelectUnSelect()
        {
            //look at the first item and get it's value and then set all the rows to the negation of the first one
            if (Parms.Items == null || Parms.Items.Count == 0) return;

            var first = Parms.Items[0];
            // The value is parsed as text. If the first item reads "True", every row becomes
            // false; a value that fails to parse counts as false, so every row becomes true.
            var selected = first.GetPropByName("Selected");
            var parsedSelected = false;
            bool.TryParse(selected, out parsedSelected);
            parsedSelected = !parsedSelected;

            Parms.Items.ForEach(i => i.SetPropByName("Selected", parsedSelected));
            // The items are changed in place, so the notification is raised again to refresh the
            // bound grid.
            RaisePropertyChanged(() => Parms);
            if (Parms.view != null)
            {
                // Scrolling to the last row and then the first leaves the grid showing the top of
                // the list after the change.
                Parms.view.MainGrid.ScrollIntoView(Parms.Items[Parms.Items.Count - 1]);
                Parms.view.MainGrid.ScrollIntoView(Parms.Items[0]);
            }
        }
        public ICommand OKCommand
        {
            get
            {
                return new DelegateCommand(OK);
            }
        }
        void OK()
        {
            // Passes a null sender and null event args, so Select_Click must not rely on them.
            SelectItemsView.GetInstance().Select_Click(null, null);
        }
        public ICommand OKMCommand
        {
            get
            {
                return new DelegateCommand(OKM);
            }
        }
        void OKM()
        {
            // Confirms only in single-select mode; when SelectOne is false this command does
            // nothing.
            if (Parms.SelectOne)
                SelectItemsView.GetInstance().Select_Click(null, null);
        }
    }
    public class SelectItemParmas : NotificationObject
    {
        public SelectItemsView view { get; set; }
        public List<Publisher> Items { get; set; }
        /// <summary>
        /// Each read builds a new ObservableCollection from Items, so items added to the returned
        /// collection do not reach Items.
        /// </summary>
        public ObservableCollection<Publisher> ItemsBinding
        {
            get
            {
                if (Items == null) return null;
                else return new ObservableCollection<Publisher>(Items);
            }
        }
        public string DisplayMember { get; set; }
        public bool SelectOne { get; set; }
        public string ClearText { get; set; }
        public bool ShowClear { get { return !ClearText.IsEmpty(); } }
        public bool SelectMany { get { return !SelectOne; } }
        public Publisher SelectedItem { get; set; }
        public bool Selected { get; set; }
        public bool Clear { get; set; }
    }
}
