// ViewModelPreferences is not among the sources: the preferences screen's view model written from its callers
// (NavigationController resets it with SetParameter on a return visit; the home and process screens send the user here
// to pick the workstation's location, which Main.GetUserLocationPreference/SaveUserLocationPreference keep; the printer
// grid shows each printer type's printer as Main.GetPrinterName reads it).
namespace Landmark.Wpf.Client.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Landmark.Domain.MainModule.Entities;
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

        public List<PrinterPreference> Printers
        {
            get { return Enum.GetValues(typeof(PrinterTypes)).Cast<PrinterTypes>().Select(t => new PrinterPreference(t)).ToList(); }
        }
    }

    /// <summary>
    /// A printer type with its printer; a changed printer is saved in the "Printer" group under the
    /// key that Main.GetPrinterName reads (Main.SavePrinterName).
    /// </summary>
    public class PrinterPreference
    {
        private string _printer;

        public PrinterPreference(PrinterTypes type)
        {
            Type = type;
            _printer = Main.GetPrinterName(type);
        }

        public PrinterTypes Type { get; private set; }

        public string Printer
        {
            get { return _printer; }
            set
            {
                _printer = value;
                Main.SavePrinterName(Type, value);
            }
        }
    }
}
