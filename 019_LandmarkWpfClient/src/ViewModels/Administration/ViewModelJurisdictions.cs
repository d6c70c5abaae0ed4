/*
 * Configures the shared administration grid for jurisdictions. New rows come from
 * Jurisdiction.CreateNew, and each row is handed an Id-to-GL-number dictionary. The grid gets four
 * text columns plus six combo columns that pick a GL account for the fund, penalty and interest of
 * CIP1 and CIP2. Each combo property on the row turns the stored account id into that account's
 * description. A Duplicate command saves the current jurisdiction and adds a marked copy as a new
 * saved row.
 */
using Landmark.Application.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelJurisdictions : ViewModelAdministrationBase<Jurisdiction, JurisdictionAdminRow>
    {

        public ViewModelJurisdictions(string header)
          : base(header)
        {
            CreateItem = () => Domain.MainModule.Entities.Jurisdiction.CreateNew();
            SetExtraLists = row =>
                                {
                                    // Every row needs the dictionary before display, since its
                                    // account properties index into it.
                                    row.GLNumbers = GLNumbers;
                                };
            base.CreateColumns = row => CreateColumns(row);
        }

        /// <summary>
        /// The GL number list is fetched once and shared by all six combo columns.
        /// </summary>
        public AdminColumns<Jurisdiction> CreateColumns(JurisdictionAdminRow row)
        {
            return new AdminColumns<Jurisdiction>(row)
                      .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                      .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate)
                      .CreateNewColumn("LocationCode", AdminColumnTemplate.AdministrationTextTemplate)
                      .CreateNewColumn("County", AdminColumnTemplate.AdministrationTextTemplate)
                      .CreateNewColumn("CIP1FundAccountId", AdminColumnTemplate.AdministrationComboBoxTemplate, GLNumbersList, "CIP1 Fund", "Description")
                      .CreateNewColumn("CIP1PenaltyAccountId", AdminColumnTemplate.AdministrationComboBoxTemplate, GLNumbersList, "CIP1 Penalty", "Description")
                      .CreateNewColumn("CIP1InterestAccountId", AdminColumnTemplate.AdministrationComboBoxTemplate, GLNumbersList, "CIP1 Interest", "Description")
                      .CreateNewColumn("CIP2FundAccountId", AdminColumnTemplate.AdministrationComboBoxTemplate, GLNumbersList, "CIP2 Fund", "Description")
                      .CreateNewColumn("CIP2PenaltyAccountId", AdminColumnTemplate.AdministrationComboBoxTemplate, GLNumbersList, "CIP2 Penalty", "Description")
                      .CreateNewColumn("CIP2InterestAccountId", AdminColumnTemplate.AdministrationComboBoxTemplate, GLNumbersList, "CIP2 Interest", "Description")
                ;
        }

        private List<GLNumber> _glNumbersList;
        /// <summary>
        /// Loaded on first use and kept, so GL numbers added later are not offered until a new view
        /// model is created.
        /// </summary>
        private List<GLNumber> GLNumbersList { get { return _glNumbersList ?? (_glNumbersList = Main<GLNumber>.GetAll()); } }

        private Dictionary<long, GLNumber> _glNumbers;
        /// <summary>
        /// Keyed by Id for the row lookups; ToDictionary throws if two GL numbers share an Id.
        /// </summary>
        private Dictionary<long, GLNumber> GLNumbers { get { return _glNumbers ?? (_glNumbers = GLNumbersList.ToDictionary(x => x.Id)); } }

        public ICommand DuplicateCommand
        {
            get
            {

                return new SimpleDelegateCommand(() => Duplicate());
            }
        }

        /// <summary>
        /// Saves the current row, copies its jurisdiction without IDs, adds the copy as a new
        /// current row and saves it; with no current row it does nothing.
        /// </summary>
        private void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var item = CurrentItem.Item.CopyWithoutIDs();
            // The suffix marks the copy: a Code of "ABC" becomes "ABCCopy", and a null Code
            // becomes "Copy" because string concatenation treats null as empty.
            item.Code = item.Code + "Copy";
            item.Description = item.Description + "Copy";
            var row = CreateNewRow(item);

            AdministrationRows.Add(row);

            CurrentItem = row;

            SaveCurrentItem(CurrentItem);
        }

    }

    public class JurisdictionAdminRow : AdminGridRow<Jurisdiction>
    {
        /// <summary>
        /// Excluded from generated columns; it only serves the lookups below.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Dictionary<long, GLNumber> GLNumbers { get; set; }


        public string Code { get { return Item.Code; } }
        public string Description { get { return Item.Description; } }
        public string LocationCode { get { return Item.LocationCode; } }
        public string County { get { return Item.County; } }

        /// <summary>
        /// Each account property returns the GL number's description, or null when the id is unset
        /// or not in the dictionary; the five properties that follow use the same pattern.
        /// </summary>
        [Display(Name = "CIP1Fund")]
        public string CIP1FundAccountId { get { return Item.CIP1FundAccountId.HasValue && GLNumbers.ContainsKey(Item.CIP1FundAccountId.Value) ? GLNumbers[Item.CIP1FundAccountId.Value].Description : null; } }

        [Display(Name = "CIP1Penalty")]
        public string CIP1PenaltyAccountId { get { return Item.CIP1PenaltyAccountId.HasValue && GLNumbers.ContainsKey(Item.CIP1PenaltyAccountId.Value) ? GLNumbers[Item.CIP1PenaltyAccountId.Value].Description : null; } }

        [Display(Name = "CIP1Interest")]
        public string CIP1InterestAccountId { get { return Item.CIP1InterestAccountId.HasValue && GLNumbers.ContainsKey(Item.CIP1InterestAccountId.Value) ? GLNumbers[Item.CIP1InterestAccountId.Value].Description : null; } }

        [Display(Name = "CIP2Fund")]
        public string CIP2FundAccountId { get { return Item.CIP2FundAccountId.HasValue && GLNumbers.ContainsKey(Item.CIP2FundAccountId.Value) ? GLNumbers[Item.CIP2FundAccountId.Value].Description : null; } }

        [Display(Name = "CIP2Penalty")]
        public string CIP2PenaltyAccountId { get { return Item.CIP2PenaltyAccountId.HasValue && GLNumbers.ContainsKey(Item.CIP2PenaltyAccountId.Value) ? GLNumbers[Item.CIP2PenaltyAccountId.Value].Description : null; } }

        [Display(Name = "CIP2Interest")]
        public string CIP2InterestAccountId { get { return Item.CIP2InterestAccountId.HasValue && GLNumbers.ContainsKey(Item.CIP2InterestAccountId.Value) ? GLNumbers[Item.CIP2InterestAccountId.Value].Description : null; } }


    }

}
