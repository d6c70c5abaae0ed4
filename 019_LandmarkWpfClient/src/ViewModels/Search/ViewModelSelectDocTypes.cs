/*
 * Backs a dialog that checks or unchecks document types in a caller-supplied collection of
 * DocTypeSelection items. Result returns that same collection object, so the caller sees the
 * changes made through it. IsAllSelected is computed from the items at construction. SelectAllNone
 * then acts on its current value, checking every item when it is true and clearing every item when
 * it is false.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Search;
using fd = System.Windows.Forms;
using Landmark.Wpf.Client.Views;
using Telerik.Windows.Controls.RichTextBoxUI;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Telerik.Windows.Controls.GridView;
using Microsoft.Practices.Prism.ViewModel;
using Landmark.Wpf.Client.Views.Reports;
using System.Collections.ObjectModel;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    public class ViewModelSelectDocTypes : ViewModelBase
    {
        private ObservableCollection<DocTypeSelection> _docTypeSelected = null;
        bool _isAllSelected = false;
        public event System.Action RequestClose;

        public ViewModelSelectDocTypes(ObservableCollection<DocTypeSelection> docTypeSelected)
            : base(false)
        {
            DocTypeSelected = docTypeSelected;
            // Starts the select-all state from the items as passed in.
            IsAllSelected = AllSelected();
        }

        public ObservableCollection<DocTypeSelection> Result
        {
            get
            {
                return _docTypeSelected;
            }
        }

        public ICommand SelectAllNoneCommand
        {
            get
            {
                return new SimpleDelegateCommand(SelectAllNone);
            }
        }
        /// <summary>
        /// Reads IsAllSelected as it stands when the command runs: false clears every item, and
        /// true checks every item.
        /// </summary>
        public void SelectAllNone()
        {
            if (!IsAllSelected)
                ResetSelectedDocTypes();
            else
                SelectAllSelectedDocTypes();
        }


        /// <summary>
        /// Stops at the first unchecked item. An empty collection returns true because the loop
        /// never runs.
        /// </summary>
        public bool AllSelected()
        {
            bool result = true;
            foreach (DocTypeSelection item in _docTypeSelected)
            {
                result = item.IsChecked;
                if (result == false)
                    break;
            }
            return result;
        }

        public bool IsAllSelected
        {
            get
            {
                return _isAllSelected;
            }
            set
            {

                _isAllSelected = value;
                RaisePropertyChanged(() => this.IsAllSelected);

            }
        }

        /// <summary>
        /// Writes the field directly and then raises notifications for both the collection and
        /// IsAllSelected, so bound views refresh together.
        /// </summary>
        public void ResetSelectedDocTypes()
        {
            foreach (DocTypeSelection item in _docTypeSelected)
            {
                item.IsChecked = false;
            }
            _isAllSelected = false;
            RaisePropertyChanged(() => this.DocTypeSelected);
            RaisePropertyChanged(() => this.IsAllSelected);

        }
        public void SelectAllSelectedDocTypes()
        {
            foreach (DocTypeSelection item in _docTypeSelected)
            {
                item.IsChecked = true;
            }
            _isAllSelected = true;
            RaisePropertyChanged(() => this.DocTypeSelected);
            RaisePropertyChanged(() => this.IsAllSelected);
        }

        public ObservableCollection<DocTypeSelection> DocTypeSelected
        {
            get
            {
                return _docTypeSelected;
            }
            // Raises the IsAllSelected notification but does not recompute it; call AllSelected to
            // refresh it after replacing the items.
            set
            {
                _docTypeSelected = value;
                RaisePropertyChanged(() => this.DocTypeSelected);
                RaisePropertyChanged(() => this.IsAllSelected);

            }
        }
    }
}
