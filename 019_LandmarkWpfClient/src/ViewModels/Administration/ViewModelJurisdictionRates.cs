/*
 * Configures the shared administration grid for jurisdiction rates. New rows come from
 * JurisdictionRate.CreateNew, and each row is given an Id-to-jurisdiction dictionary so its
 * Jurisdiction column can show a description. The columns are a jurisdiction combo box, two
 * effective dates and two decimal rates. A Duplicate command saves the current rate, copies it
 * without its IDs and saves the copy as the new current row.
 */
using Landmark.Application.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelJurisdictionRates : ViewModelAdministrationBase<JurisdictionRate, JurisdictionRateAdminRow>
    {

        public ViewModelJurisdictionRates(string header)
          : base(header)
        {
            CreateItem = () => Domain.MainModule.Entities.JurisdictionRate.CreateNew();
            SetExtraLists = row =>
                                {
                                    // Every row needs the dictionary before display, since its
                                    // JurisdictionID property reads it.
                                    row.Jurisdictions = Jurisdictions;
                                };
            base.CreateColumns = row => CreateColumns(row);
        }

        public AdminColumns<JurisdictionRate> CreateColumns(JurisdictionRateAdminRow row)
        {
            return new AdminColumns<JurisdictionRate>(row)
                      .CreateNewColumn("JurisdictionID", AdminColumnTemplate.AdministrationComboBoxTemplate, JurisdictionsList, "Jurisdiction", "Description")
                      .CreateNewColumn("StartEffectiveDate", AdminColumnTemplate.AdministrationDateTimeTemplate)
                      .CreateNewColumn("EndEffectiveDate", AdminColumnTemplate.AdministrationDateTimeTemplate)
                      .CreateNewColumn("RateValue1", AdminColumnTemplate.AdministrationBigDecimalTemplate)
                      .CreateNewColumn("RateValue2", AdminColumnTemplate.AdministrationBigDecimalTemplate)
                ;
        }

        private List<Jurisdiction> _jurisdictionsList;
        /// <summary>
        /// Loaded on first use and reused, so jurisdictions added afterwards are not offered until
        /// a new view model is created.
        /// </summary>
        private List<Jurisdiction> JurisdictionsList { get { return _jurisdictionsList ?? (_jurisdictionsList = Main<Jurisdiction>.GetAll()); } }

        private Dictionary<long, Jurisdiction> _jurisdictions;
        /// <summary>
        /// Built from the same list; ToDictionary throws if two jurisdictions share an Id.
        /// </summary>
        private Dictionary<long, Jurisdiction> Jurisdictions { get { return _jurisdictions ?? (_jurisdictions = JurisdictionsList.ToDictionary(x => x.Id)); } }

        public ICommand DuplicateCommand
        {
            get
            {

                return new SimpleDelegateCommand(() => Duplicate());
            }
        }

        /// <summary>
        /// Saves the current row, then copies its item without IDs, adds the copy as a new grid
        /// row, makes it current and saves it too; nothing happens when no row is current.
        /// </summary>
        private void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var item = CurrentItem.Item.CopyWithoutIDs();

            var row = CreateNewRow(item);

            AdministrationRows.Add(row);

            CurrentItem = row;

            SaveCurrentItem(CurrentItem);
        }

    }

    public class JurisdictionRateAdminRow : AdminGridRow<JurisdictionRate>
    {
        [Display(AutoGenerateField = false)]
        public Dictionary<long, Jurisdiction> Jurisdictions { get; set; }

        /// <summary>
        /// Shows the jurisdiction's description, or null when the rate has no JurisdictionID or the
        /// id is not in the dictionary.
        /// </summary>
        [Display(Name = "Jurisdiction")]
        public string JurisdictionID { get { return Item.JurisdictionID.HasValue && Jurisdictions.ContainsKey(Item.JurisdictionID.Value) ? Jurisdictions[Item.JurisdictionID.Value].Description : null; } }

        public DateTime? StartEffectiveDate { get { return Item.StartEffectiveDate; } }
        public DateTime? EndEffectiveDate { get { return Item.EndEffectiveDate; } }

        public decimal? RateValue1 { get { return Item.RateValue1; } }
        public decimal? RateValue2 { get { return Item.RateValue2; } }

    }

}
