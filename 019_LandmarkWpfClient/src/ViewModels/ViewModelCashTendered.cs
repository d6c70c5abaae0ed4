/*
 * Backs the cash-tendered dialog. It holds the denominations being edited and a Save flag that the
 * caller reads after the dialog closes. UpdateTotalsCommand re-raises Parms so that bindings on
 * totals derived from the denominations are refreshed.
 */
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using System.ComponentModel;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels
{
    public class ViewModelCashTendered : ViewModelBase, INotifyPropertyChanged
    {
        private CashTenderedParmas _parms;

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        public CashTenderedParmas Parms
        {
            get
            {
                return _parms;
            }
            set
            {
                _parms = value;

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
            }
        }

        /// <summary>
        /// Returns true unconditionally. It does not touch Parms.Save.
        /// </summary>
        public bool Save()
        {
            return true;
        }

        /// <summary>
        /// Returns a new command object on every read.
        /// </summary>
        public ICommand UpdateTotalsCommand
        {
            get
            {
                return new DelegateCommand(this.UpdateTotals);
            }
        }

        void UpdateTotals()
        {
            // Raising Parms makes every binding under Parms re-read its value, which updates the
            // displayed totals after the denominations are edited.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
        }

        #region Acquire Task

        public ViewModelCashTendered()
            : base(false)
        {
        }
        #endregion
    }

    /// <summary>
    /// Shared between caller and dialog. The caller keeps the reference, so it can read Save after
    /// the dialog closes, and DeNoms is edited in place.
    /// </summary>
    public class CashTenderedParmas
    {
        public ICashDenominations DeNoms { get; set; }
        public bool Save { get; set; }
    }
}
