/*
 * Administers rate records. Each record has a rate type and key, start and end effective dates,
 * and a decimal value. New rates come from Rate.CreateNew, and the grid shows five columns using
 * date-time and decimal templates. DuplicateCommand copies the selected rate into a new row, which
 * is then saved.
 */
using System;
using Landmark.Domain.MainModule.Entities;
using System.ComponentModel.DataAnnotations;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelRates : ViewModelAdministrationBase<Rate, RateAdminRow>
    {
        public ViewModelRates(string header)
            : base(header)
        {
            CreateItem = () => Rate.CreateNew();
            
            base.CreateColumns = (row) => CreateColumns(row);
        }

        public AdminColumns<Rate> CreateColumns(RateAdminRow row)
        {
            // Both effective dates use the date-time template rather than the date-only template
            // used in other grids. RateValue uses the big decimal template to match its Decimal
            // type.
            return new AdminColumns<Rate>(row)
                .CreateNewColumn("RateType", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("RateKey", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("StartEffectiveDate", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationDateTimeTemplate)
                .CreateNewColumn("EndEffectiveDate", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationDateTimeTemplate)
                .CreateNewColumn("RateValue", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationBigDecimalTemplate);
        }
        public System.Windows.Input.ICommand DuplicateCommand { get { return new SimpleDelegateCommand(Duplicate); } }
        /// <summary>
        /// Saves the selected rate, then copies it without IDs and appends Copy to both RateType
        /// and RateKey, so Tax/CA becomes TaxCopy/CACopy. The dates and value are copied unchanged.
        /// The copy is then added, selected and saved. Nothing happens when no row is selected.
        /// </summary>
        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var rate = CurrentItem.Item.CopyWithoutIDs();
            rate.RateType += "Copy";
            rate.RateKey += "Copy";

            var row = CreateNewRow(rate);
            AdministrationRows.Add(row);
            CurrentItem = row;
            SaveCurrentItem(CurrentItem);
        }
    }
    /// <summary>
    /// Read-only grid view of a Rate. Each property returns the matching field of Item.
    /// </summary>
    public class RateAdminRow : AdminGridRow<Rate>
    {
        public String RateType
        {
            get
            {
                return Item.RateType;
            }
        }
        public String RateKey
        {
            get
            {
                return Item.RateKey;
            }
        }
        public Nullable<DateTime> StartEffectiveDate
        {
            get
            {
                return Item.StartEffectiveDate;
            }
        }
        public Nullable<DateTime> EndEffectiveDate
        {
            get
            {
                return Item.EndEffectiveDate;
            }
        }
        public Nullable<Decimal> RateValue
        {
            get
            {
                return Item.RateValue;
            }
        }
    }
}
