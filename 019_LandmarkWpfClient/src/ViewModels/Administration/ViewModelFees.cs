/*
 * Administration grid for fees. The view model gives its base class delegates that create a new
 * fee, load all fees from the fee service, attach shared lookup data to each row and build the
 * columns. FeeAdminRow exposes each fee's fields read-only. Sequence numbers are fetched once and
 * cached, both as the combo-box list and as an Id-keyed dictionary that every row uses to show a
 * code. Both commands save the selected row before they act.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Administration;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelFees : ViewModelAdministrationBase<Fee, FeeAdminRow>
    {
        public ViewModelFees(string header) : base(header)
        {
            CreateItem = () => Fee.CreateNew();
            // Every row gets the same cached dictionary, and the row's FeeSequenceId property
            // needs it before it can be read.
            SetExtraLists = row => {
                row.SequenceNumbers = SequenceNumbers;
            };
            GetAdminItems = () => Main.Instance().FeeService.GetAllFees();
            base.CreateColumns = row => CreateColumns(row);
        }

        public AdminColumns<Fee> CreateColumns(FeeAdminRow row)
        {
            // Each column's first argument matches a FeeAdminRow property, and the two waive
            // checkboxes get display labels. The last column is a button that opens
            // FeeDisbursementsView for the fee, passing a callback that closes the window.
            return new AdminColumns<Fee>(row)
                .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("AgentWaive", AdminColumnTemplate.AdministrationCheckboxTemplate, label: "AgentWaivable")
                .CreateNewColumn("RbelmeTroWaive", AdminColumnTemplate.AdministrationCheckboxTemplate, label: "Re-RecordsWaivable")
                .CreateNewColumn("Mandatory", AdminColumnTemplate.AdministrationCheckboxTemplate, label: "Mandatory")
                .CreateNewColumn("ReportCategory", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ProgramControl", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("FeeSequenceId", AdminColumnTemplate.AdministrationComboBoxTemplate, SequenceNumbersList, "FeeSequence", "Code")
                .CreateNewColumn("Active", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewChildButtonColumn("FeeDisbursements", x => x, (item, closeWindow) => new FeeDisbursementsView(item, closeWindow));
        }

        /// <summary>
        /// The list is loaded on first access and then reused, and the dictionary below is built
        /// from the same list. ToDictionary throws if two sequence numbers share an Id.
        /// </summary>
        List<SequenceNumber> SequenceNumbersList => _sequenceNumbersList ?? (_sequenceNumbersList = Main<SequenceNumber>.GetAll());
        List<SequenceNumber> _sequenceNumbersList;

        Dictionary<long, SequenceNumber> SequenceNumbers => _sequenceNumbers ?? (_sequenceNumbers = SequenceNumbersList.ToDictionary(x => x.Id));
        Dictionary<long, SequenceNumber> _sequenceNumbers;

        public ICommand DuplicateCommand
        {
            get
            {
                // Each read of the property builds a new command object.
                return new SimpleDelegateCommand(Duplicate);
            }
        }

        void Duplicate()
        {
            // Pending edits are saved before the null check, so the save runs even when nothing is
            // copied.
            SaveCurrentItem(CurrentItem);
            if (CurrentItem == null || CurrentItem.Item == null)
                return;
            // The copy keeps the field values but none of the IDs. "Copy" is appended to Code and
            // Description, so "REC" becomes "RECCopy", and a null Code becomes just "Copy".
            Fee copy = CurrentItem.Item.CopyWithoutIDs();
            copy.Code += "Copy";
            copy.Description += "Copy";
            var copyRow = CreateNewRow(copy);
            AdministrationRows.Add(copyRow);
            CurrentItem = copyRow;
            // The new row is selected first and then saved through the same path as an edited row.
            SaveCurrentItem(CurrentItem);
        }

        public ICommand ShowFeeMaintenanceCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowFeeMaintenance);
            }
        }

        void ShowFeeMaintenance()
        {
            SaveCurrentItem(CurrentItem);
            FeeMaintenanceView feeMaintenanceWindow = new FeeMaintenanceView();
            FeeMaintenanceParmas parms = new FeeMaintenanceParmas();
            // The window opens on the selected fee when there is one. The cast needs the window's
            // DataContext to be a ViewModelFeeMaintenance, and ShowDialog blocks until the window
            // closes.
            if (CurrentItem != null && CurrentItem.Item != null)
                parms.SelectedFeeID = CurrentItem.Item.Id;
            ((ViewModelFeeMaintenance)feeMaintenanceWindow.DataContext).Parms = parms;
            feeMaintenanceWindow.ShowDialog();
        }
    }

    public class FeeAdminRow : AdminGridRow<Fee>
    {
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Dictionary<long, SequenceNumber> SequenceNumbers { get; set; }

        public string Code => Item.Code;
        public string Description => Item.Description;
        public bool? AgentWaive => Item.AgentWaive;
        public bool? RbelmeTroWaive => Item.RbelmeTroWaive;
        public bool? Mandatory => Item.Mandatory;
        public bool? Active => Item.Active;
        public string ReportCategory => Item.ReportCategory;
        public string ProgramControl => Item.ProgramControl;
        public string FeeSequenceId
        {
            get
            {
                // Returns null when the fee has no sequence or its Id is not in the dictionary.
                // For example, FeeSequenceId 5 with a cached entry 5 returns that entry's Code.
                if (Item.FeeSequenceId.HasValue && SequenceNumbers.ContainsKey(Item.FeeSequenceId.Value))
                {
                    return SequenceNumbers[Item.FeeSequenceId.Value].Code;
                }
                return null;
            }
        }    
    }
}
