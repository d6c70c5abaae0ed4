/*
 * Administers refund approval levels in a grid. The constructor sets a template for new levels and
 * the column builder. The check type column offers a fixed three-entry list, which also supplies
 * the default for new levels. A cached rights lookup and a Duplicate command that saves, copies
 * and reselects complete the class.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelRefundApprovalLevels : ViewModelAdministrationBase<RefundApprovalLevel, RefundApprovalLevelAdminRow>
    {
        /// <summary>
        /// Backing list for CheckTypes, filled on first read.
        /// </summary>
        private List<string> _checkTypes;

        public ViewModelRefundApprovalLevels(string header) : base(header)
        {      
            // Each new level starts at rank 0 and amount 0.00, with empty strings instead of null.
            // Its CheckType is CheckTypes[1], which is Refund given the order the list is filled
            // in (CondoDeposit, Refund, TransferBond), so reordering that list changes the
            // default.
            CreateItem = () => new RefundApprovalLevel()
            {
                 ApprovalRank = 0,
                 MaxAmount = 0.00M,
                 Code = string.Empty,
                 Description = string.Empty,
                 RightName = string.Empty,
                 CheckType = CheckTypes[1]
            };

            base.CreateColumns = (row) => CreateColumns(row);
        }

        public AdminColumns<RefundApprovalLevel> CreateColumns(RefundApprovalLevelAdminRow row)
        {
            // The check type combo reuses the same cached list, so the default set in the
            // constructor is one of its choices.
            return new AdminColumns<RefundApprovalLevel>(row)
               .CreateNewColumn("ApprovalRank", AdminColumnTemplate.AdministrationNumberTemplate)
               .CreateNewColumn("MaxAmount", AdminColumnTemplate.AdministrationMoneyTemplate)
               .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
               .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate)
               .CreateNewColumn("RightName", AdminColumnTemplate.AdministrationTextTemplate)
               .CreateNewColumn("CheckType", AdminColumnTemplate.AdministrationListComboBoxTemplate, this.CheckTypes);
        }

        public List<string> CheckTypes
        {
            get
            {

                if (_checkTypes == null)
                {
                    _checkTypes = new List<string>();
                    _checkTypes.Add("CondoDeposit");
                    _checkTypes.Add("Refund");
                    _checkTypes.Add("TransferBond");
                }

                return _checkTypes;
            }
            // The setter discards any value, so assigning CheckTypes leaves the list unchanged.
            set
            { }
        }

        private Dictionary<long, Right> _rights;
        /// <summary>
        /// Built from Main.Rights on first read and keyed by Id; ToDictionary throws if two rights
        /// share an Id.
        /// </summary>
        private Dictionary<long, Right> Rights
        {
            get
            {
                if (_rights == null)
                {
                    _rights = Main.Rights.ToDictionary(x => x.Id);
                }

                return _rights;
            }
        }
        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(this.Duplicate); }
        }

        private void Duplicate()
        {
            if (CurrentItem == null) return;
            // The current level is saved before copying, so the copy reflects its latest values.
            SaveCurrentItem(this.CurrentItem);
            var copy = CurrentItem.Item.CopyWithoutIDs();
            // Code and Description each get Copy appended, so R1 becomes R1Copy; rank, amount and
            // check type are not changed here.
            copy.Code = copy.Code + "Copy";
            copy.Description = copy.Description + "Copy";
            RefundApprovalLevelAdminRow nr = CreateNewRow(copy);
            
            this.AdministrationRows.Add(nr);
            this.CurrentItem = nr;
            this.SaveCurrentItem(this.CurrentItem);            
        }
    }
}
