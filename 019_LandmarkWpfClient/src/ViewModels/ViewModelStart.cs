// ViewModelStart is not among the sources: the start screen's view model written from its callers in NavigationController
// (ShowHomeMenu/HideHomeMenu when a workspace opens, RefreshSelectedTab after the tab flags on Main change).
namespace Landmark.Wpf.Client.ViewModels
{
    using System.Windows;
    using Landmark.Wpf.Client.ViewModel;

    public class ViewModelStart : ViewModelBase
    {
        // the start shows HomeView, for which NavigationController hides the home menu
        private Visibility _homeMenuVisibility = Visibility.Collapsed;

        public ViewModelStart()
            : base(false)
        {
        }

        public Visibility HomeMenuVisibility
        {
            get { return _homeMenuVisibility; }
            set { _homeMenuVisibility = value; RaisePropertyChanged(() => HomeMenuVisibility); }
        }

        public void ShowHomeMenu()
        {
            HomeMenuVisibility = Visibility.Visible;
        }

        public void HideHomeMenu()
        {
            HomeMenuVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The tab flags live on Main (Main.HomeTabSelected ...); this tells whatever is bound to the view model that they changed.
        /// </summary>
        public void RefreshSelectedTab()
        {
            RaisePropertyChanged(string.Empty);
        }
    }
}
