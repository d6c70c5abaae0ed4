/*
 * Administration screen for abbreviations, built on ViewModelAdministrationBase. The constructor
 * supplies the factory for new items and the grid's two text columns. A duplicate command copies
 * the selected abbreviation into a new row.
 */
using Landmark.Domain.MainModule.Entities;
using System.Windows.Controls;


namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelAbbreviations : ViewModelAdministrationBase<Abbreviation, AbbreviationAdminRow>
    {
        public ViewModelAbbreviations()
            : base("Abbreviations")
        {
            CreateItem = () => new Abbreviation();
            // Hands the base class a delegate, so columns are built per row by the method below.
            base.CreateColumns = row => CreateColumns(row);
        }
        
        public AdminColumns<Abbreviation> CreateColumns(AdminGridRow<Abbreviation> row)
        {
            return new AdminColumns<Abbreviation>(row)
                .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate);

        }
        
        /// <summary>
        /// Each read of the property builds a new command object around Duplicate.
        /// </summary>
        public System.Windows.Input.ICommand DuplicateCommand { get { return new ViewModel.SimpleDelegateCommand(Duplicate); } }

        /// <summary>
        /// Saves the selected row, then copies its item without IDs and appends "Copy" to Code, so
        /// "ABC" becomes "ABCCopy". The copy is added, selected and saved as well. With nothing
        /// selected, nothing happens.
        /// </summary>
        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(base.CurrentItem);
            var newitem = CurrentItem.Item.CopyWithoutIDs();
            newitem.Code += "Copy";
            var row = CreateNewRow(newitem);
            AdministrationRows.Add(row);
            CurrentItem = row;
            SaveCurrentItem(base.CurrentItem);
        }
    }
}
