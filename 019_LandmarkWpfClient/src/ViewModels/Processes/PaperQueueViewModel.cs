/*
 * Shows a grid of paper-queue entries and opens the selected entry's order. Refresh loads entries
 * for QueryType on a background task into Items. ItemsData wraps Items through the Mapping
 * delegate into a provider, which is kept until Items is replaced. SelectedIndex maps a grid row
 * back through that provider to CurrentItem, and OpenItemCommand opens that entry's order in a
 * process step chosen from QueryType.
 */
namespace Landmark.Wpf.Client.ViewModels.Processes
{
    using System.Collections.Generic;
    using System.Linq;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModel;
    using Landmark.Wpf.Client.ViewModel.Process;
    using Telerik.Windows.Controls.VirtualGrid;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Landmark.Wpf.Client.ViewModels.Orders;
    using Landmark.Wpf.Client.Views;
    using System;
    public class PaperQueueViewModel : ViewModelBase, IRefreshModel
    {
        private int? _queryType;

        private List<PaperQueue> _items;
        private ProcessDataProvider _provider;
        private int _selectedIndex;
        private List<User> _users;
        private PaperQueue _currentItem;

        public PaperQueueViewModel()
            : base(false)
        {
        }

        public int? QueryType
        {
            get { return _queryType; }
            set
            {
                _queryType = value;
                RaisePropertyChanged(() => Items);
            }
        }

        public List<PaperQueue> Items
        {
            get { return _items; }
            set
            {
                // Dropping the cached provider makes the next ItemsData read rebuild it from the
                // new list.
                _provider = null;
                _items = value;
                RaisePropertyChanged(() => Items);

                RaisePropertyChanged(() => ItemsData);
            }
        }

        public Func<IEnumerable<PaperQueue>, ProcessDataProvider> Mapping { get; set; }

        /// <summary>
        /// Returns null until both Items and Mapping are set. The first read after that calls
        /// Mapping once and caches the result in _provider.
        /// </summary>
        public DataProvider ItemsData
        {
            get
            {
                if (Items == null || Mapping == null)
                    return null;

                if (_provider == null)
                    _provider = Mapping(Items);


                return _provider;
            }
        }


        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            // Needs _provider to exist, which only happens once ItemsData has been read with Items
            // and Mapping set. A negative index, such as -1, leaves CurrentItem unchanged.
            set
            {
                _selectedIndex = value;

                if (_selectedIndex >= 0)
                {
                    var obj = _provider.GetItemByIndex(value);

                    if (obj != null && obj != CurrentItem)
                        CurrentItem = Items.Find(x => x == _provider.GetItemByIndex(value));
                }
            }
        }

        public List<User> Users
        {
            get
            {
                if (_users == null)
                    _users = Main.Users;

                return _users;
            }
        }

        public PaperQueue CurrentItem
        {
            get { return _currentItem; }
            set
            {
                _currentItem = value;
                RaisePropertyChanged("CurrentItem", "CurrentItemVisibility");
            }
        }


        public ICommand OpenItemCommand
        {
            get { return new SimpleDelegateCommand(OpenItem); }
        }

        /// <summary>
        /// QueryType must have a value, because Value throws when it is null. A Cashier queue opens
        /// the order in the Scan step, and every other type opens it in Enter1.
        /// </summary>
        private void OpenItem()
        {
            if (QueryType.Value == (int)PaperQueueType.Cashier)
                OrderProcessCommand_Execute(ProcessQueue.Scan);
            else
                OrderProcessCommand_Execute(ProcessQueue.Enter1); 
        }

        private void OrderProcessCommand_Execute(ProcessQueue type)
        {
            bool block = false;

            // A user without the right is asked for an override of that same right. Navigation is
            // blocked only when the override is not granted.
            if (!Main.DoesHavePermission(GetRightForProcess(type).ToString(), Main.Instance().CurrentLoggedInUserID()))
                block = !ViewModelOverride.GetOverride(GetRightForProcess(type).ToString(), GetRightForProcess(type).ToString(), 0L, 0L);

            if (block)
                return;

            // CurrentItem must be set, because its OrderId is read here.
            NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "ProcessQueue", new ProcessQueueParameter { Process = type, OrderId = CurrentItem.OrderId });
        }

        /// <summary>
        /// Only Scan and Enter1 have a mapped right, and any other value throws.
        /// </summary>
        public static RightConstants GetRightForProcess(ProcessQueue queue)
        {
            switch (queue)
            {
                case ProcessQueue.Scan:
                    return RightConstants.Process_Scan;

                case ProcessQueue.Enter1:
                    return RightConstants.ProcessEnter1;
                default:
                    throw new System.Exception("Unknown queue type");
            }
        }

        public bool Loaded { get; set; }

        public bool IsBusy { get; set; }

        public async void Refresh()
        {
            // Loaded is set even when the settings below skip loading. In that case Items stays
            // unchanged.
            Loaded = true;

            if (Main.Instance().GetSettingValue.GetCentralizedWorkflow() || Main.Instance().GetSettingValue.ShowReturnInNonCentralizedQueues)
            {
                IsBusy = true;
                RaisePropertyChanged(() => IsBusy);
                try
                {
                    // ConfigureAwait(false) lets the Items assignment and its change notifications
                    // continue off the captured context.
                    Items = await Task.Run(() => Main.Instance().OrderService.GetPaperQueueItems((PaperQueueType)QueryType.Value).ToList()).ConfigureAwait(false);
                }
                finally
                {
                    IsBusy = false;
                    RaisePropertyChanged(() => IsBusy);
                }
            }
        }
    }
}
