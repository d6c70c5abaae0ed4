/*
 * Lets an administrator edit SuspenseCode records in the shared administration grid with two text
 * columns, code and description. The duplicate command saves the selected row, copies it without
 * IDs, suffixes both fields with "Copy", then adds, selects and saves the new row.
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
    public class ViewModelSuspenseCode : ViewModelAdministrationBase<SuspenseCode, SuspenseCodeAdminRow>
    {
        public ViewModelSuspenseCode(string header) : base(header)
        {
            // New codes start with an empty Code and Description rather than null.
            CreateItem = () => { return new SuspenseCode { Description = "", Code = "" }; };
            base.CreateColumns = row => CreateColumns(row);
        }
        public AdminColumns<SuspenseCode> CreateColumns(SuspenseCodeAdminRow row)
        {
            return new AdminColumns<SuspenseCode>(row)
                .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate);

        }
        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(Duplicate); }
        }
        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var source = CurrentItem.Item.CopyWithoutIDs();
            // Both fields get the suffix, so "HOLD" / "On hold" becomes "HOLDCopy" / "On
            // holdCopy".
            source.Code += "Copy";
            source.Description += "Copy";
            var ar = CreateNewRow(source);
            AdministrationRows.Add(ar);
            // Selecting the new row before saving makes SaveCurrentItem act on the copy, not the
            // original.
            CurrentItem = ar;
            SaveCurrentItem(CurrentItem);
        }
    }

    public class SuspenseCodeAdminRow : AdminGridRow<SuspenseCode>
    {
        public string Code { get { return Item.Code; } }
        public string Description { get { return Item.Description; } }
    }
}
