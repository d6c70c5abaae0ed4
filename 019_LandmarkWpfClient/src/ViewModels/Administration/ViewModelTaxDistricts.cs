/*
 * Lets an administrator edit TaxDistrict records in the shared administration grid; the records
 * are loaded from the search service and sorted by district code. Besides the contact and address
 * columns, each row has a button that opens the district's millages in a child
 * TaxDistrictMillagesView, which edits that district's own millage collection. The duplicate
 * command copies the selected district without IDs and appends "Copy" to its name.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views.Administration;
using Landmark.Wpf.Client.ViewModel;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelTaxDistricts : ViewModelAdministrationBase<TaxDistrict, TaxDistrictAdminRow>
    {
        public ViewModelTaxDistricts(string header) : base(header)
        {
            CreateItem = () => { return TaxDistrict.CreateNew(); };
            // Null codes sort as 0, so codes 5, null and 2 load in the order null, 2, 5.
            GetAdminItems = () => { return Main.Instance().SearchService.GetAllTaxDistricts().OrderBy(t => t.TaxDistrictCode.GetValueOrDefault()); };
            base.CreateColumns = row => CreateColumns(row);
        }
        public AdminColumns<TaxDistrict> CreateColumns(TaxDistrictAdminRow row)
        {
            // In the last column the selector x => x passes the district itself. The factory
            // receives it together with the close action, so the child view edits that district's
            // millages and can close its own window.
            return new AdminColumns<TaxDistrict>(row)
                .CreateNewColumn("TaxDistrictCode", AdminColumnTemplate.AdministrationNumberTemplate)
                .CreateNewColumn("DistrictName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ContactName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ContactEmail", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Address1", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Address2", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("City", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("State", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Zip", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Phone", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Incorporated", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewChildButtonColumn("TaxDistrict Millages", x => x, (item, closeWindow) => new TaxDistrictMillagesView(item, closeWindow))
;

        }
        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(Duplicate); }
        }
        void Duplicate()
        {
            if (CurrentItem == null) return;
            // Saving first stores pending edits of the current district before it is copied.
            SaveCurrentItem(CurrentItem);
            var source = CurrentItem.Item.CopyWithoutIDs();
            // "North" becomes "NorthCopy". The district code is not changed, so the copy keeps the
            // same code as the source.
            source.DistrictName += "Copy";
            var ar = CreateNewRow(source);
            AdministrationRows.Add(ar);
            // The new row is selected before the second save, so that save acts on the copy.
            CurrentItem = ar;
            SaveCurrentItem(CurrentItem);
        }
    }

    public class TaxDistrictAdminRow : AdminGridRow<TaxDistrict>
    {
        public int? TaxDistrictCode { get { return Item.TaxDistrictCode; } }
        public string DistrictName { get { return Item.DistrictName; } }
        public string ContactName { get { return Item.ContactName; } }
        public string ContactEmail { get { return Item.ContactEmail; } }
        public string Address1 { get { return Item.Address1; } }
        public string Address2 { get { return Item.Address2; } }
        public string City { get { return Item.City; } }
        public string State { get { return Item.State; } }
        public string Zip { get { return Item.Zip; } }
        public string Phone { get { return Item.Phone; } }
        public string Description { get { return Item.Description; } }
        /// <summary>
        /// Nullable, and bound to the checkbox column defined above.
        /// </summary>
        public bool? Incorporated { get { return Item.Incorporated; } }
    }
}
