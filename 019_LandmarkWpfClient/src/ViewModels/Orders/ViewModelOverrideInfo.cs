/*
 * Holds the Override a dialog edits, along with the lists that dialog binds to. CurrentItem holds
 * the override, and Result hands back that same instance. Overrides is a collection that callers
 * can replace, and Users is copied from Main.Users the first time it is read. Setting CurrentItem
 * or Overrides raises a change notification so that bound views re-read them.
 */
using System.Collections.ObjectModel;

using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Chat;

using Telerik.Windows.Controls;
using Newtonsoft.Json;
using System.Linq.Expressions;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class ViewModelOverrideInfo : ViewModelBase
    {
        public ViewModelOverrideInfo()
            : base(false)
        {
        }
        #region Override

        /// <summary>
        /// The _current item.
        /// </summary>
        private Override _currentItem = null;

        /// <summary>
        /// Gets Result.
        /// </summary>
        public Override Result
        {
            get
            {
                // Result returns the very instance held in CurrentItem rather than a copy, so
                // edits made through bindings are what the caller receives. It is null when no
                // item was assigned.
                return CurrentItem;
            }
        }

        /// <summary>
        /// Gets or sets CurrentItem.
        /// </summary>
        public Override CurrentItem
        {
            get
            {
                return _currentItem;
            }

            set
            {
                _currentItem = value;
                // The lambda names the property for the notification, so a rename of CurrentItem
                // is checked by the compiler instead of depending on a string.
                this.RaisePropertyChanged(() => CurrentItem);
            }
        }

        #endregion Override


        /* Related Collections
         */

        #region Override Collection

        private ObservableCollection<Override> _overrides;

        /// <summary>
        /// Gets or sets the Overrides.
        /// </summary>
        public ObservableCollection<Override> Overrides
        {
            get { return _overrides; }
            set
            {
                // Replacing the whole collection needs this notification; changes to items inside
                // an existing collection are announced by ObservableCollection itself.
                _overrides = value;
                this.RaisePropertyChanged(() => this.Overrides);
            }
        }

        #endregion Override Collection

        #region Users Collection
        private ObservableCollection<User> _users;

        /// <summary>
        /// Gets the Users.
        /// </summary>
        public ObservableCollection<User> Users
        {
            get
            {
                // The copy is taken on the first read and then kept, so users added to Main.Users
                // afterwards do not appear here. There is no setter and no notification for this
                // list.
                if (_users == null)
                    _users = new ObservableCollection<User>(Main.Users);
                return _users;
                    
            }
        }

        #endregion Users Collection
    }
}
