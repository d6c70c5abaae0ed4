/*
 * Lets an administrator edit Setting records in the shared administration grid. Each setting is
 * shown with its key, value, description and a category chosen from a fixed list. The constructor
 * gives the base a factory for new settings and the column builder. The duplicate command saves
 * the current row, copies it without IDs, appends "Copy" to the key, then selects and saves the
 * new row.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views.Administration;
using Landmark.Wpf.Client.ViewModel;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelSettings : ViewModelAdministrationBase<Setting, SettingAdminRow>
    {
        public ViewModelSettings(string header) : base(header)
        {
            CreateItem = () => { return Setting.CreateNew(); };
            base.CreateColumns = row => CreateColumns(row);
        }
        public AdminColumns<Setting> CreateColumns(SettingAdminRow row)
        {
            // Category is picked from the fixed Categories list through a combo box, while key,
            // value and description are typed; the description gets the large text template.
            return new AdminColumns<Setting>(row)
                .CreateNewColumn("SettingKey", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("SettingValue", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Description", AdminColumnTemplate.AdministrationLargeTextTemplate)
                .CreateNewColumn("Category", AdminColumnTemplate.AdministrationListComboBoxTemplate, list: Categories);

        }
        List<string> _categories;
        /// <summary>
        /// Built on first access and cached in _categories, so every column build shares one list
        /// of nine names.
        /// </summary>
        List<string> Categories
        {
            get
            {
                if (_categories == null)
                    _categories = new List<string>
                {
                    "Finance",
                    "Imaging",
                    "Misc",
                    "Queue",
                    "Reports",
                    "Search",
                    "Web",
                    "Email",
                    "BelmeTro"
                };
                return _categories;
            }
        }
        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(Duplicate); }
        }
        void Duplicate()
        {
            if (CurrentItem == null) return;
            // Saving before copying stores the current row's edits first. A key "Timeout" becomes
            // "TimeoutCopy" in the new row.
            SaveCurrentItem(CurrentItem);
            var source = CurrentItem.Item.CopyWithoutIDs();
            source.SettingKey += "Copy";
            var ar = CreateNewRow(source);
            AdministrationRows.Add(ar);
            // The copy is selected before the second save, so that save acts on the new row.
            CurrentItem = ar;
            SaveCurrentItem(CurrentItem);
        }
    }

    public class SettingAdminRow : AdminGridRow<Setting>
    {
        public string SettingKey { get { return Item.SettingKey; } }
        public string SettingValue { get { return Item.SettingValue; } }
        public string Description { get { return Item.Description; } }
        public string Category { get { return Item.Category; } }
    }
}
