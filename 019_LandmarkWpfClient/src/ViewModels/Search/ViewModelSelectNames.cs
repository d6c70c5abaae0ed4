/*
 * Checks or unchecks a list of NameSelection items all at once. SelectAllNone picks its action
 * from the current value of IsAllSelected: false unchecks every item and true checks every item.
 * Both paths update the flag and raise notifications for the list and the flag. The list passed to
 * the constructor is used in place, so the caller sees the changes to the check flags.
 */
using System;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    public class ViewModelSelectNames : Client.ViewModel.ViewModelBase
         {

        public event Action RequestClose;
        /// <summary>
        /// Returns the same collection object as NameSelection, not a filtered copy.
        /// </summary>
        public ObservableCollection<NameSelection> Result { get { return _nameSelection; } }

        private ObservableCollection<NameSelection> _nameSelection;
        private bool _isAllSelected=false;

        /// <summary>
        /// Keeps a reference to the caller's collection without copying it.
        /// </summary>
        public ViewModelSelectNames(ObservableCollection<NameSelection> nameSelection)
            : base(false)
        {
            NameSelection = nameSelection;
        }





        #region Select All None Command
        public ICommand SelectAllNoneCommand
        {
            get
            {
                return new ViewModel.SimpleDelegateCommand(SelectAllNone);
            }
        }

        /// <summary>
        /// Does not flip IsAllSelected itself; the flag must already hold the state wanted when
        /// this runs.
        /// </summary>
        public void SelectAllNone()
        {
            if (!IsAllSelected) ResetSelectedNames(); else SelectAllSelectedNames();
        }


        #endregion



        /// <summary>
        /// True for an empty list. Otherwise it stops at the first unchecked item: for flags [true,
        /// false, true] the loop ends at the second item and returns false.
        /// </summary>
        public bool AllSelected()
        {
            bool Result = true;
            foreach (var item in _nameSelection)
            {
                Result = item.IsChecked;
                if (!Result) { break; }
            }
            return Result;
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
                RaisePropertyChanged(() => IsAllSelected);
            }
        }

        /// <summary>
        /// Sets the backing field directly instead of going through IsAllSelected, then raises both
        /// notifications itself.
        /// </summary>
        public void ResetSelectedNames()
        {
            foreach (var item in _nameSelection)
            {
                item.IsChecked = false;
            }
            _isAllSelected = false;
            RaisePropertyChanged(() => NameSelection);
            RaisePropertyChanged(() => IsAllSelected);
        }

        public void SelectAllSelectedNames()
        {
            foreach (var item in _nameSelection)
            {
                item.IsChecked = true;
            }
            _isAllSelected = true;
            RaisePropertyChanged(() => NameSelection);
            RaisePropertyChanged(() => IsAllSelected);
        }

        public ObservableCollection<NameSelection> NameSelection
        {
            get
            {
                return _nameSelection;
            }
            set
            {
                _nameSelection = value;
                RaisePropertyChanged(() => NameSelection);
                RaisePropertyChanged(() => IsAllSelected);
            }
        }
    }

}
