/*
 * Lets an administrator edit Street records in the shared administration grid. The constructor
 * gives the base a factory for new streets and the column builder. StreetAdminRow exposes the tax
 * district code, street name, subdivision and map, and the duplicate command clones the selected
 * street as a new record.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views.Administration;
using Landmark.Wpf.Client.ViewModel;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel.DataAnnotations;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelStreets : ViewModelAdministrationBase<Street, StreetAdminRow>
    {
        public ViewModelStreets(string header) : base(header)
        {
            CreateItem = () => { return Street.CreateNew(); };
            base.CreateColumns = row => CreateColumns(row);
        }
        public AdminColumns<Street> CreateColumns(StreetAdminRow row)
        {
            // The field named Street1 is shown under the label "Street", matching the Display
            // attribute on the row class.
            return new AdminColumns<Street>(row)
                .CreateNewColumn("TaxDistrictCode", AdminColumnTemplate.AdministrationNumberTemplate)
                .CreateNewColumn("Street1", AdminColumnTemplate.AdministrationTextTemplate, label: "Street")
                .CreateNewColumn("Subdivision", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Map", AdminColumnTemplate.AdministrationTextTemplate);

        }
        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(Duplicate); }
        }
        void Duplicate()
        {
            if (CurrentItem == null) return;
            // Saving before the copy stores the current row's edits first.
            SaveCurrentItem(CurrentItem);
            // The copy carries no IDs, so it saves as a new street, and "Main St" becomes "Main
            // StCopy".
            var source = CurrentItem.Item.CopyWithoutIDs();
            source.Street1 += "Copy";
            var ar = CreateNewRow(source);
            AdministrationRows.Add(ar);
            CurrentItem = ar;
            SaveCurrentItem(CurrentItem);
        }
    }

    public class StreetAdminRow : AdminGridRow<Street>
    {
        public int? TaxDistrictCode { get { return Item.TaxDistrictCode; } }
        [Display(Name = "Street")]
        public string Street1 { get { return Item.Street1; } }
        public string Subdivision { get { return Item.Subdivision; } }
        public string Map { get { return Item.Map; } }
    }
}
