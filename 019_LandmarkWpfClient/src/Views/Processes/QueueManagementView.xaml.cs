/*
 * Hosts the QueueTabs tab control. The constructor selects the first visible tab. SelectionChanged
 * refreshes a newly selected tab's view model only if that model is not yet loaded. Refresh
 * forwards to whichever selected tab content implements IRefresh. Each constructed instance
 * overwrites the static _this, and Refresh reads the selected tab through _this rather than
 * through the instance it is called on.
 */
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.ViewModels.Processes;

using System;
using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Processes
{
    /// <summary>
    /// Interaction logic for QueueManagementView.xaml
    /// </summary>
    public partial class QueueManagementView : UserControl
    {
        public static QueueManagementView _this;
        public QueueManagementView()
        {
            _this = this;
            InitializeComponent();
            // If no tab is Visible, the loop ends without changing the selection.
            foreach (object item in QueueTabs.Items)
            {
                RadTabItem tabItem = (RadTabItem)item;
                if (tabItem.Visibility == Visibility.Visible)
                {
                    tabItem.IsSelected = true;
                    break;
                }
            }
        }

        public void Refresh()
        {
            var selectedTab = _this.QueueTabs.SelectedItem as ContentControl;
            var view = (selectedTab?.Content as IRefresh);
            if (view != null) view.Refresh();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                UIHelper.SetTimeout(900, () => QueueTabs.Focus());
            }
            catch (Exception)
            {
            }
        }
        private void QueueTabs_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            // An event that only deselects carries no added tab, so there is nothing to refresh.
            if (e.AddedItems.Count == 0)
                return;

            var tabSelected = e.AddedItems[0] as RadTabItem;
            var tabcontent = tabSelected.Content as Control;
            var vm = tabcontent.DataContext as IRefreshModel;
            // Tabs whose model already reports Loaded keep their data when revisited instead of
            // being reloaded.
            if (!vm.Loaded)
                vm.Refresh();
        }
    }
}
