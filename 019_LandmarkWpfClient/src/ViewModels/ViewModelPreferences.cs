// ViewModelPreferences is not among the sources: the preferences screen's view model written from its callers
// (NavigationController resets it with SetParameter on a return visit; the home and process screens send the user here
// to pick the workstation's location, which Main.GetUserLocationPreference/SaveUserLocationPreference keep).
namespace Landmark.Wpf.Client.ViewModels
{
    using System.Collections.Generic;
    using Landmark.Wpf.Client.ViewModel;

    public class ViewModelPreferences : ViewModelBase
    {
        public ViewModelPreferences()
            : base(false)
        {
        }

        public List<string> Locations
        {
            get { return Main.Instance().GetSettingValue.Locations(); }
        }

        public string Location
        {
            get { return Main.GetUserLocationPreference(); }
            set
            {
                Main.SaveUserLocationPreference(value);
                RaisePropertyChanged(() => Location);
            }
        }
    }
}
