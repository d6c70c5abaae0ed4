/*
 * Shows the cash drops of a closeout, totals them, and lets the user enter cash denominations for
 * the selected drop in a modal CashTenderedView. A drop that already has a response time can be
 * edited again only after a supervisor override. After a saved edit, the drop's total is copied
 * from its denominations and the change is persisted.
 */
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Domain.MainModule.Entities;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Landmark.Wpf.Client.Views.Main;

namespace Landmark.Wpf.Client.ViewModels
{
    public class ViewModelCashDrops : ViewModelBase, INotifyPropertyChanged
    {

        private CashDropsParmas _parms;
        /// <summary>
        /// Setting Parms also raises TotalDrops and SelectedCashDrop, because both are derived from
        /// Parms.Closeout.
        /// </summary>
        public CashDropsParmas Parms
        {
            get
            {
                return _parms;
            }
            set
            {
                _parms = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
                    PropertyChanged(this, new PropertyChangedEventArgs("TotalDrops"));
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedCashDrop"));
                }
            }
        }

        /// <summary>
        /// Returns a new command object on every read.
        /// </summary>
        public ICommand ShowCashDenominationsCommand
        {
            get
            {
                return new DelegateCommand(this.ShowCashDenominations);
            }
        }

        Landmark.Domain.MainModule.Entities.CashDrop _selectedCashDrop;
        public Landmark.Domain.MainModule.Entities.CashDrop SelectedCashDrop
        {
            get
            {
                // Defaults lazily to the first drop of the closeout when nothing is selected yet
                // and the closeout has at least one drop.
                if (_selectedCashDrop == null && Parms != null && Parms.Closeout != null && Parms.Closeout.CashDrops.Count > 0)
                {
                    _selectedCashDrop = Parms.Closeout.CashDrops[0];
                }
                return _selectedCashDrop;
            }
            set
            {
                _selectedCashDrop = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedCashDrop"));
            }
        }

        /// <summary>
        /// Sums TotalCash over all drops, with null counted as 0. For drops of 100.00, null and
        /// 25.50 it returns 125.50 formatted as currency for the current culture. A missing
        /// closeout or a zero sum gives an empty string.
        /// </summary>
        public string TotalDrops
        {
            get
            {
                if (Parms == null || Parms.Closeout == null)
                    return "";

                decimal totalDrops = default(decimal);
                foreach (Landmark.Domain.MainModule.Entities.CashDrop cashDrop in Parms.Closeout.CashDrops)
                {
                    totalDrops += cashDrop.TotalCash.GetValueOrDefault();
                }
                if (totalDrops == 0)
                    return "";

                return totalDrops.ToString("c");
            }
        }

        void ShowCashDenominations()
        {
            if (SelectedCashDrop == null)
                return;

            // GetValueOrDefault maps a null RespondTime to DateTime.MinValue, so both null and
            // MinValue count as not yet responded, and only a real time triggers the override
            // check.
            if (SelectedCashDrop.RespondTime.GetValueOrDefault() != DateTime.MinValue)
            {
                if (!ViewModelOverride.GetOverride("Update Completed Cash Drop", RightConstants.ProcessManageCashiering.ToString(), 0L, SelectedCashDrop.CashierUserId.GetValueOrDefault()))
                {
                    return;
                }

                //Success.. lets update the cash drop
                SelectedCashDrop.SupervisorOverrideUserId = ViewModelOverride.LastOverrideUserId;
                // The override user and date are set on the drop before the dialog opens, so they
                // stay on it even if the dialog is later closed without saving.
                SelectedCashDrop.SupervisorOverrideDate = DateTime.Now;
            }

            Landmark.Wpf.Client.Views.Main.CashTenderedView View = new Landmark.Wpf.Client.Views.Main.CashTenderedView();
            CashTenderedParmas parms = new CashTenderedParmas();
            // The dialog edits the selected CashDrop itself through ICashDenominations, so changes
            // land directly on that entity.
            parms.DeNoms = this.SelectedCashDrop;
            ((ViewModelCashTendered)View.DataContext).Parms = parms;
            View.ShowDialog();
            // Save is read from the parameter object after the modal dialog closes.
            if (parms.Save)
            {
                // A drop is persisted only when the denominations total more than 0. RespondTime
                // is stamped only on the first save, so later edits keep the original time.
                if (SelectedCashDrop.TotalDenominations > 0)
                {
                    if (SelectedCashDrop.RespondTime.GetValueOrDefault() == DateTime.MinValue)
                        SelectedCashDrop.RespondTime = DateTime.Now;
                    SelectedCashDrop.TotalCash = SelectedCashDrop.TotalDenominations;
                    Main<Landmark.Domain.MainModule.Entities.CashDrop>.Change(SelectedCashDrop);
                }

                PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
                PropertyChanged(this, new PropertyChangedEventArgs("TotalDrops"));
            }
        }

        #region Acquire Task

        public ViewModelCashDrops()
            : base(false)
        {
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }

    /// <summary>
    /// Parameter object handed to ViewModelCashDrops. Closeout is the source of the drops that are
    /// listed and totalled.
    /// </summary>
    public class CashDropsParmas
    {
        public Landmark.Domain.MainModule.Entities.Closeout Closeout { get; set; }
        public bool Save { get; set; }
        public Landmark.Domain.MainModule.Entities.CashDrop Selected { get; set; }
    }
}
