/*
 * Backs a printer-choice dialog and includes a static helper that resolves a printer name. The
 * constructor lists the installed printers and preselects the one stored in the user's preference
 * for the given printer type. RowSelected saves the choice through RightService and closes the
 * dialog. GetPrinterName returns the stored name; if there is none, it shows this dialog, then
 * saves the answer under a user|computer|type key.
 */
namespace Landmark.Wpf.Client.ViewModels.Orders
{
    using System.Collections.ObjectModel;
    using System.Windows.Input;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModel;
    using Landmark.Wpf.Client.Views.Orders;
    using Landmark.Wpf.Client.Models;
    using Unity;
    using Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo;
    using System;

    internal class ViewModelSelectPrinter : ViewModelBase
    {
        #region Member Variables

        private PrinterTypes TargetPrinterType;
        #endregion

        #region "Constructor(s)"

        public ViewModelSelectPrinter(PrinterTypes type)
            : base(false)
        {
            this.TargetPrinterType = type;
            this._rowSelected = new DelegateCommand(this.RowSelected);
            var preference = Main.Instance().GetUserPreferenceValue;

            // Fix Current printer selection
            string computer = Main.Instance().GetSettingValue.GetBoolPreference("UseComputerNamePreferences") ? OSVersionInfo.ComputerName() : String.Empty;
            string usercomputer = UserPreference.GetPrinterName(preference, type, computer);
            // Reading Printers fills the list on first use. If no entry matches, CurrentItem stays
            // null; if several match, the last one wins.
            foreach (var item in Printers)
            {
                if (item.Value == usercomputer) CurrentItem = item;
            }
        }

        #endregion

        #region "Method(s)"

        public ICommand RowSelectedCommand
        {
            get { return this._rowSelected; }
        }

        public event System.Action RequestClose;

        public void RowSelected()
        {
            // The preference key is the enum member name of the printer type, saved in the
            // "Printer" category. This needs CurrentItem to be set.
            Main.Instance().RightService.SaveUserPreference
                    (System.Enum.GetName(typeof(PrinterTypes), this.TargetPrinterType).ToString().Trim(),
                     this.CurrentItem.Value, "Printer");
            this.RequestClose();
        }

        #endregion

        #region "Properties"

        public string Result
        {
            // Reads CurrentItem.Value, so it needs a printer to be selected.
            get { return this.CurrentItem.Value; }
        }

        public ComboItem CurrentItem
        {
            get
            {
                return this._currentItem;
            }
            set
            {
                this._currentItem = value;
                this.RaisePropertyChanged(() => this.CurrentItem);
            }
        }

        public ObservableCollection<ComboItem> Printers
        {
            get
            {
                if (this._printers == null)
                {
                    _printers = new ObservableCollection<ComboItem>();
                    var printers = OSVersionInfo.InstalledPrinters();
                    foreach (var p in printers)
                    {
                        // The printer name serves as both the display text and the value.
                        _printers.Add(new ComboItem(p, p));
                    }
                    printers.Clear();
                    printers = null;
                }
                return _printers;
            }
            set
            {
                _printers = value;
                this.RaisePropertyChanged(() => this.Printers);
            }
        }

        public string FormText
        {
            get { return string.Format("Please select the {0} printer", this.TargetPrinterType.ToString()); }
        }

        #endregion

        #region Static Functions

        public static String GetPrinterName(PrinterTypes type)
        {
            String answer = String.Empty;
            // The result is trimmed, so a stored name made only of spaces counts as missing and
            // opens the dialog.
            answer = Main.GetPrinterName(type).Trim();
            if (answer.Length == 0)
            {
                var viewLookup = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.SelectPrinterDialog);
                var viewModelLookup = new ViewModelSelectPrinter(type);
                // Setting DialogResult to true is what lets the callback accept the choice;
                // closing the dialog any other way leaves answer empty.
                viewModelLookup.RequestClose += () =>
                {
                    viewLookup.DialogResult = true;
                    viewLookup.Close();
                };

                // p is this view model, and answer is captured by the closure so the chosen name
                // flows out of the callback.
                viewModelLookup._modalDialogService.ShowDialog(viewLookup, viewModelLookup, (p) =>
                {
                    if (viewLookup.DialogResult == true)
                    {
                        answer = p.Result;
                    }
                });
            }

            // The name is saved again even when it came from the existing preference, not only
            // when it came from the dialog.
            if (answer.Length > 0)
            {
                // For example, user id 7 with the computer setting off gives the key "7||"
                // followed by the type name.
                string key = string.Format(
                    "{0}|{1}|{2}",
                    Main.Instance().CurrentLoggedInUserID(),
                    Main.Instance().GetSettingValue.GetBoolPreference("UseComputerNamePreferences") ? OSVersionInfo.ComputerName() : String.Empty,
                    type.ToString());

                Main.SaveUserPreference(key, answer, "Printer");
            }
            return answer;
        }
        #endregion

        #region Member Variables

        private ICommand _rowSelected;
        private ObservableCollection<ComboItem> _printers;
        private ComboItem _currentItem = null;
        #endregion
    }
}
