/*
 * Backs an administration grid of AppVersion records, reading them through Main<AppVersion> and
 * writing edits and deletions back through the same generic gateway. The grid's row-edit-complete
 * command sends each edited row to ChangeAppVersion, while the Add, Delete and Back commands drive
 * the other actions. The AppVersions collection is fetched once, on first read, and then kept in
 * memory, so the grid sees later changes only through that collection or a property-change
 * notification.
 */
using System.Collections.Generic;
using System.Windows.Input;

using Telerik.Windows.Controls;

using Landmark.Domain.MainModule.Entities;

using Landmark.Wpf.Client.Events;

using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views;
using System.Collections.ObjectModel;
using Landmark.Wpf.Client.ViewModels.Administration;

namespace Landmark.Wpf.Client.ViewModel
{
    public class ViewModelAppVersions : ViewModelBase
    {

        private readonly Telerik.Windows.Controls.DelegateCommand _rowEditComplete;

        /// <summary>
        /// The grid passes the edited row as the command parameter; the cast throws for any
        /// non-null object that is not an AppVersion.
        /// </summary>
        private void RowEditCompleteCommand(object parameter)
        {
            ChangeAppVersion((AppVersion)parameter);
        }
        public AppVersion ChangeAppVersion(AppVersion AppVersion)
        {
            return Main<AppVersion>.Change(AppVersion);
        }

        public ICommand AddCommand
        {
            // Each read of the property creates a new command object.
            get { return new SimpleDelegateCommand(AddNewItem); }
        }

        public ICommand DeleteCommand
        {
            get { return new SimpleDelegateCommand(DeleteCurrentItem); }
        }

        public ICommand BackCommand
        {
            get { return new SimpleDelegateCommand(GoBack); }
        }

        public void GoBack()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.AdministrationView");
        }


        public override void DeleteCurrentItem()
        {
            if (CurrentItem != null)
            {
                string message = "Are you sure you want to delete: " + CurrentItem.ToString() + " ?";
                string caption = "Confirm Delete";

                // Nothing is deleted unless the user confirms with OK; Cancel leaves both the
                // store and the grid unchanged.
                if (adr.Show(message, caption, GenericMessageBoxButton.OkCancel) == GenericMessageBoxResult.Ok)
                {
                    DeleteAppVersion(CurrentItem);
                    RaisePropertyChanged(() => AppVersions);
                }
            }
        }

        public override void AddNewItem()
        {

            // here is how to create an empty new
            AppVersion var = new AppVersion();

            // The blank entity goes into the bound collection only; AddAppVersion is not called
            // here.
            _AppVersions.Add(var);

            RaisePropertyChanged(() => AppVersions);
        }

        public AppVersion AddAppVersion(AppVersion AppVersion)
        {
            return Main<AppVersion>.Add(AppVersion);
        }

        public void DeleteAppVersion(AppVersion AppVersion)
        {
            // The record is removed from the store first and then from the bound collection, so
            // the grid row disappears. If the store call throws, the row stays.
            Main<AppVersion>.Delete(AppVersion);
            AppVersions.Remove(AppVersion);
        }

        public ICommand RowEditComplete
        {
            get
            {
                return _rowEditComplete;
            }
        }

        #region Constructor ------------------------------------------------------------------------

        private AppVersion _currentItem = null;
        public ViewModelAppVersions()
            : base(false)
        {

            // This step is skipped at design time, which leaves _rowEditComplete, and so
            // RowEditComplete, null in the designer.
            if (!NavigationController.IsInDesignMode)
            {
                _rowEditComplete = new Telerik.Windows.Controls.DelegateCommand(RowEditCompleteCommand);
            }

        }

        #endregion Constructor ---------------------------------------------------------------------

        #region Public Properties ------------------------------------------------------------------

        public AppVersion CurrentItem
        {
            get
            {
                return _currentItem;
            }
            set
            {
                // Only the field and the notification change; selecting an item saves nothing.
                _currentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        private List<AppVersion> _AppVersionsTemp;
        /// <summary>
        /// Caches a plain List from GetAll on the first call. It is separate from the AppVersions
        /// collection, so changes to one do not show in the other.
        /// </summary>
        public List<AppVersion> GetAppVersions()
        {
            if (_AppVersionsTemp == null)
            {
                _AppVersionsTemp = Main<AppVersion>.GetAll();
            }
            return _AppVersionsTemp;
        }

        private ObservableCollection<AppVersion> _AppVersions;
        public ObservableCollection<AppVersion> AppVersions
        {
            get
            {
                // Loaded from the store on first read only. Assigning the property replaces the
                // collection and notifies the view.
                if (_AppVersions == null)
                {
                    _AppVersions = new ObservableCollection<AppVersion>(Main<AppVersion>.GetAll());
                }
                return _AppVersions;
            }
            set
            {
                _AppVersions = value;
                RaisePropertyChanged(() => AppVersions);
            }
        }

        #endregion Public Properties ---------------------------------------------------------------
    }
}
