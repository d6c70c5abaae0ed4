/*
 * Builds the administration grid for lookup list entries. The constructor gives the base class a
 * factory for new entries and a column builder, and each LookupListAdminRow exposes the entity's
 * fields for display. The ListValue column opens a file picker and stores the chosen image as
 * Base64 text. DuplicateCommand copies the selected entry into a new row, which is then saved.
 */
using System;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Microsoft.Win32;
using System.IO;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelLookupLists : ViewModelAdministrationBase<LookupList, LookupListAdminRow>
    {
        public ViewModelLookupLists(string header)
            : base(header)
        {
            // New rows start from LookupList.CreateNew. The column builder goes through the base
            // delegate so the base class can build columns for each row it creates.
            CreateItem = () => LookupList.CreateNew();
            
            base.CreateColumns = (row) => CreateColumns(row);
        }

        /// <summary>
        /// Chains one column per displayed field, in grid order. Each column name matches a
        /// property on LookupListAdminRow, which supplies the shown value.
        /// </summary>
        public AdminColumns<LookupList> CreateColumns(LookupListAdminRow row)
        {
            return new AdminColumns<LookupList>(row)
                .CreateNewColumn("ListName", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ListValue", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationLookupValueTemplate, null, null, null, "Id", (col) => { 
                    // The last argument is a callback that receives the column and can replace its
                    // value. It lets the user pick a .jpeg, .png or .jpg file, with .png as the
                    // default extension.
                    var dlg = new OpenFileDialog
                    {
                        Filter = "JPEG Files (*.jpeg)|*.jpeg|PNG Files (*.png)|*.png|JPG Files (*.jpg)|*.jpg",
                        DefaultExt = ".png"
                    };

                    // ShowDialog returns a nullable bool. A cancelled or closed dialog gives false
                    // or null, and then the value is left unchanged.
                    var result = dlg.ShowDialog();
                    if (result == true)
                    {
                        // Open document 
                        var data = File.ReadAllBytes(dlg.FileName);
                        // The whole file is read into memory and encoded as Base64, where every 3
                        // bytes become 4 characters. For example, a 3,000-byte image becomes a
                        // 4,000-character ListValue.
                        var res = Convert.ToBase64String(data);
                        col.Value = res;
                    }
                })
                .CreateNewColumn("Description", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("StringValue", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("IntegerValue", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationNumberTemplate)
                .CreateNewColumn("DateValue", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationDateTemplate)
                .CreateNewColumn("DisplayOrder", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationNumberTemplate)
                .CreateNewColumn("Tooltip", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationLargeTextTemplate)
                .CreateNewColumn("Active", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationCheckboxTemplate);
        }
        public System.Windows.Input.ICommand DuplicateCommand { get { return new SimpleDelegateCommand(Duplicate); } }
        /// <summary>
        /// Saves the selected row first, so its edits are stored before the copy is taken. It then
        /// copies the entity without its IDs and appends Copy to ListValue, so Red becomes RedCopy.
        /// Finally it adds the copy as a new row, selects it and saves it. It does nothing when no
        /// row is selected.
        /// </summary>
        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var lookup = CurrentItem.Item.CopyWithoutIDs();
            lookup.ListValue += "Copy";

            var row = CreateNewRow(lookup);
            AdministrationRows.Add(row);
            CurrentItem = row;
            SaveCurrentItem(CurrentItem);
        }
    }
    /// <summary>
    /// Read-only grid view of a LookupList. Each property returns the matching field of Item and
    /// has no setter.
    /// </summary>
    public class LookupListAdminRow : AdminGridRow<LookupList>
    {
        public String ListName
        {
            get
            {
                return Item.ListName;
            }
        }
        public String ListValue
        {
            get
            {
                return Item.ListValue;
            }
        }
        public String Description
        {
            get
            {
                return Item.Description;
            }
        }
        public String StringValue
        {
            get
            {
                return Item.StringValue;
            }
        }
        public Nullable<int> IntegerValue
        {
            get
            {
                return Item.IntegerValue;
            }
        }
        public Nullable<DateTime> DateValue
        {
            get
            {
                return Item.DateValue;
            }
        }
        public Nullable<int> DisplayOrder
        {
            get
            {
                return Item.DisplayOrder;
            }
        }
        public String Tooltip
        {
            get
            {
                return Item.Tooltip;
            }
        }
        public Nullable<bool> Active
        {
            get
            {
                return Item.Active;
            }
        }
    }
}
