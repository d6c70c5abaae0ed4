/*
 * Edits which rights a Role holds, as a child grid over the parent's RoleRights collection. Save
 * adds new items to that collection and delete removes them. A combo box column picks from
 * Main.Rights. Each row gets a dictionary of rights keyed by Id, so it can show the name for its
 * stored RightId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using System.ComponentModel.DataAnnotations;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelRoleRights : ViewModelAdministrationBase<RoleRight, RoleRightAdminRow>
    {
        /// <summary>
        /// Filled on first read of Rights, then shared by every row.
        /// </summary>
        Dictionary<long, Right> _rights;
        public ViewModelRoleRights(string header, Role parent, Action closeWindow) : base(header)
        {
            IsChildObject = true;
            CreateItem = () => new RoleRight();
            SetExtraLists = (row) =>
            {
                row.Rights = Rights;
            };
            CloseChildWindow = closeWindow;
            GetAdminItems = () => parent.RoleRights;
            ExtraSave = (item) =>
            {
                // Only items with Id 0 are added to the parent, so saving a stored item again does
                // not add it twice.
                if (item.Id == 0)  parent.RoleRights.Add(item);
            };
            ExtraDelete = (item) =>
            {
                parent.RoleRights.Remove(item);
            };
            
            base.CreateColumns = (row) => CreateColumns(row);
        }

        public AdminColumns<RoleRight> CreateColumns(RoleRightAdminRow row)
        {
            return new AdminColumns<RoleRight>(row)                
                .CreateNewColumn("RightId", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Rights, "Right", "RightName");
        }
        Dictionary<long, Right> Rights
        {
            get
            {
                // ToDictionary throws if Main.Rights holds two rights with the same Id.
                if (_rights == null) _rights = Main.Rights.ToDictionary(x => x.Id);
                return _rights;
            }
        }
        public System.Windows.Input.ICommand DuplicateCommand { get { return new SimpleDelegateCommand(Duplicate); } }
        /// <summary>
        /// Copies the selected role right without IDs and renames nothing, so the new row points at
        /// the same right as the original.
        /// </summary>
        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var roleRight = CurrentItem.Item.CopyWithoutIDs();

            var row = CreateNewRow(roleRight);
            AdministrationRows.Add(row);
            CurrentItem = row;
            SaveCurrentItem(CurrentItem);
        }
    }
    public class RoleRightAdminRow : AdminGridRow<RoleRight>
    {
        [Display(AutoGenerateField = false)]
        public Dictionary<long, Right> Rights { get; set; }
        [Display(Name = "Right")]
        public String RightId
        {
            get
            {
                // A RightId of 0 or less, or one not in the dictionary, shows as null. A new row
                // with no right chosen therefore displays blank.
                if(Item.RightId > 0 && Rights.ContainsKey(Item.RightId))
                {
                    return Rights[Item.RightId].RightName;
                }
                return null;
            }
        }
    }
}
