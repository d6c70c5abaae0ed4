/*
 * Lets an administrator edit SequenceNumber records in the shared administration grid. The
 * constructor hands the base a factory for new records and a column builder.
 * SequenceNumberAdminRow exposes each record's fields to that grid, and the duplicate command
 * clones the selected record as a new one.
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
    public class ViewModelSequenceNumbers : ViewModelAdministrationBase<SequenceNumber, SequenceNumberAdminRow>
    {
        public ViewModelSequenceNumbers(string header) : base(header)
        {
            CreateItem = () => { return SequenceNumber.CreateNew(); };
            // Points the base's column delegate at the method below, which has the same name.
            base.CreateColumns = row => CreateColumns(row);
        }
        public AdminColumns<SequenceNumber> CreateColumns(SequenceNumberAdminRow row)
        {
            // SequenceNumber1 is shown under the label "SequenceNumber", matching the Display
            // attribute on the row class.
            return new AdminColumns<SequenceNumber>(row)
                .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("SequenceNumber1", AdminColumnTemplate.AdministrationBigNumberTemplate, label: "SequenceNumber")
                .CreateNewColumn("Format", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Prefix", AdminColumnTemplate.AdministrationTextTemplate);

        }
        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(Duplicate); }
        }
        void Duplicate()
        {
            // Saving first stores the current row's edits before the copy is made. The copy
            // carries no IDs, so it is saved as a new record, and its Code gets a suffix, so "INV"
            // becomes "INVCopy".
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var source = CurrentItem.Item.CopyWithoutIDs();
            source.Code += "Copy";
            var ar = CreateNewRow(source);
            AdministrationRows.Add(ar);
            // The new row is selected before the second save, so that save acts on the copy and
            // not on the original.
            CurrentItem = ar;
            SaveCurrentItem(CurrentItem);
        }
    }

    public class SequenceNumberAdminRow : AdminGridRow<SequenceNumber>
    {
        public string Code { get { return Item.Code; } }
        [Display(Name = "SequenceNumber")]
        public long? SequenceNumber1 { get { return Item.SequenceNumber1; } }
        public string Prefix { get { return Item.Prefix; } }
        public string Format { get { return Item.Format; } }
    }
}
