/*
 * Lets an administrator edit SourceCode records in the shared administration grid, with the
 * location picked from the configured list of locations. New records start as a plain SourceCode.
 * The duplicate command copies the selected record without IDs and marks both its code and
 * description with "Copy".
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views.Administration;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelSourceCodes : ViewModelAdministrationBase<SourceCode, SourceCodeAdminRow>
    {
        public ViewModelSourceCodes(string header) : base(header)
        {
            CreateItem = () => { return new SourceCode(); };
            base.CreateColumns = row => CreateColumns(row);
        }
        public AdminColumns<SourceCode> CreateColumns(SourceCodeAdminRow row)
        {
            // Each configured location is passed as both arguments of g and bound through "k" for
            // display and "v" for value. The location list is read from settings each time this
            // method runs.
            return new AdminColumns<SourceCode>(row)
                .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("FilingDate", AdminColumnTemplate.AdministrationDateTimeTemplate)
                .CreateNewColumn("Location", AdminColumnTemplate.AdministrationComboBoxTemplate,
                    Main.Instance().GetSettingValue.Locations().Select(x => new g<string, string>(x, x)),
                    listDisplayPath: "k", listValuePath: "v");

        }
        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(Duplicate); }
        }
        void Duplicate()
        {
            if (CurrentItem == null) return;
            // Saving first stores pending edits. A record "DEED" / "Deed book" is then copied as
            // "DEEDCopy" / "Deed bookCopy".
            SaveCurrentItem(CurrentItem);
            var source = CurrentItem.Item.CopyWithoutIDs();
            source.Code += "Copy";
            source.Description += "Copy";
            var ar = CreateNewRow(source);
            AdministrationRows.Add(ar);
            // The copy is selected before the second save, so that save acts on the new row.
            CurrentItem = ar;
            SaveCurrentItem(CurrentItem);
        }
    }

    public class SourceCodeAdminRow : AdminGridRow<SourceCode>
    {
        public string Code { get { return Item.Code; } }
        public string Description { get { return Item.Description; } }
        public DateTime? FilingDate { get { return Item.FilingDate; } }
        public string Location { get { return Item.Location; } }
    }
}
