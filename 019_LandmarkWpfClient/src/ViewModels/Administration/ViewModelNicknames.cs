/*
 * Defines the administration grid for nicknames, each pairing a name with its nickname. New
 * entries start with both strings empty, and two text columns show Name and Nickname1.
 * DuplicateCommand copies the selected entry into a new row, which is then saved.
 */
using System;
using Landmark.Domain.MainModule.Entities;
using System.ComponentModel.DataAnnotations;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelNicknames : ViewModelAdministrationBase<Nickname, NicknameAdminRow>
    {
        public ViewModelNicknames(string header) : base(header)
        {
            CreateItem = () => new Nickname { Nickname1 = "", Name = "" };
            
            base.CreateColumns = (row) => CreateColumns(row);
        }

        public AdminColumns<Nickname> CreateColumns(NicknameAdminRow row)
        {
            return new AdminColumns<Nickname>(row)
                .CreateNewColumn("Name", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Nickname1", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationTextTemplate, null, "Nickname");
        }
        public System.Windows.Input.ICommand DuplicateCommand { get { return new SimpleDelegateCommand(Duplicate); } }
        /// <summary>
        /// Saves the selected row before copying it without IDs, then appends Copy to Name, so Abc
        /// becomes AbcCopy. It then adds, selects and saves the new row. It returns at once when
        /// nothing is selected.
        /// </summary>
        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var nickname = CurrentItem.Item.CopyWithoutIDs();
            nickname.Name += "Copy";

            var row = CreateNewRow(nickname);
            AdministrationRows.Add(row);
            CurrentItem = row;
            SaveCurrentItem(CurrentItem);
        }
    }
    public class NicknameAdminRow : AdminGridRow<Nickname>
    {
        public String Name
        {
            get
            {
                return Item.Name;
            }
        }
        [Display(Name = "Nickname")]
        public String Nickname1
        {
            get
            {
                return Item.Nickname1;
            }
        }
    }
}
