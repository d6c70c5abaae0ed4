/*
 * Edits the fee disbursement lines that belong to one Fee, as a child grid whose items are read
 * from and written back to the parent's FeeDisbursements collection. The view model gives the base
 * class item creation, the column layout, per-row GL number lookups, and save and delete hooks,
 * and it loads GL numbers once per instance. The row class formats money as currency, turns ids
 * into descriptions and maps nulls to defaults. It draws on two static lookup lists, defined at
 * the end, for variable types and GL remap types.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelFeeDisbursements : ViewModelAdministrationBase<FeeDisbursement, FeeDisbursementAdminRow>
    {
        public ViewModelFeeDisbursements(string header, Fee parent, Action closeWindow) : base(header)
        {
            // Marks the grid as a child editor; closeWindow is stored as CloseChildWindow for the
            // base class to use.
            IsChildObject = true;
            CreateItem = () => FeeDisbursement.CreateNew();
            SetExtraLists = (row) => 
            {
                row.GLNumbers = GLNumbers;
            };
            CloseChildWindow = closeWindow;
            // The items listed are whatever parent.FeeDisbursements holds when the base calls
            // this, not the result of a separate query.
            GetAdminItems = () => parent.FeeDisbursements;
            ExtraSave = item => {
                // An Id of 0 marks an item not yet stored, and only such items are added to the
                // parent. Items with a nonzero Id are taken to be in the collection already and
                // are not added again.
                if (item.Id == 0)
                    parent.FeeDisbursements.Add(item);
            };
            // Stored or not, the line is removed from the parent's collection.
            ExtraDelete = item => {
                parent.FeeDisbursements.Remove(item);
            };
            base.CreateColumns = row => CreateColumns(row);
        }

        public AdminColumns<FeeDisbursement> CreateColumns(FeeDisbursementAdminRow row)
        {
            // VariableType and GLReMap take their choices from the static lists below, and
            // GLNumberId from the cached GLNumbersList. GroupSequence gets "GroupRow" as an extra
            // argument, matching the Display name on the row property.
            return new AdminColumns<FeeDisbursement>(row)
                .CreateNewColumn("VariableName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("FormulaFunction", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("VariableType", AdminColumnTemplate.AdministrationComboBoxTemplate, TheVariableType.VariableTypes, null, "Description")
                .CreateNewColumn("BaseValue", AdminColumnTemplate.AdministrationMoneyTemplate)
                .CreateNewColumn("DateVariable", AdminColumnTemplate.AdministrationDateTemplate)
                .CreateNewColumn("ReportCategory", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("AddToTotal", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("Disburse", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("GLNumberId", AdminColumnTemplate.AdministrationComboBoxTemplate, GLNumbersList, "GLNumber", "Description")
                .CreateNewColumn("GLReMap", AdminColumnTemplate.AdministrationComboBoxTemplate, TheGLMapType.VariableTypes, null, "Description")
                .CreateNewColumn("ShowToUser", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("DisplayOrder", AdminColumnTemplate.AdministrationNumberTemplate)
                .CreateNewColumn("CanDefer", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("MinAmount", AdminColumnTemplate.AdministrationMoneyTemplate)
                .CreateNewColumn("MaxAmount", AdminColumnTemplate.AdministrationMoneyTemplate)
                .CreateNewColumn("GroupText", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("GroupSequence", AdminColumnTemplate.AdministrationNumberTemplate, null, "GroupRow")
                .CreateNewColumn("GroupCol", AdminColumnTemplate.AdministrationNumberTemplate)
                ;
        }

        private List<GLNumber> _glNumbersList;
        /// <summary>
        /// Loaded with Main&lt;GLNumber&gt;.GetAll() on first read. The same list feeds both the
        /// GLNumberId combo box and the GLNumbers dictionary, so GL numbers are fetched once per
        /// view model.
        /// </summary>
        private List<GLNumber> GLNumbersList
        {
            get
            {
                if (_glNumbersList == null)
                    _glNumbersList = Main<GLNumber>.GetAll();
                return _glNumbersList;
            }
        }

        private Dictionary<long, GLNumber> _glNumbers;
        /// <summary>
        /// Keyed by GL number Id for the row lookups; ToDictionary throws if two GL numbers share
        /// an Id.
        /// </summary>
        private Dictionary<long, GLNumber> GLNumbers
        {
            get
            {
                if (_glNumbers == null)
                    _glNumbers = GLNumbersList.ToDictionary(x => x.Id);
                return _glNumbers;
            }
        }


        public ICommand DuplicateCommand
        {
            get
            {
                return new SimpleDelegateCommand(Duplicate);
            }
        }

        private void Duplicate()
        {
            // Follows the same save, copy, add, select and save order as the other grids. Only
            // VariableName is marked, e.g. "Tax" becomes "TaxCopy".
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var item = CurrentItem.Item.CopyWithoutIDs();
            item.VariableName += "Copy";
            var newRow = CreateNewRow(item);
            this.AdministrationRows.Add(newRow);
            this.CurrentItem = newRow;
            SaveCurrentItem(CurrentItem);
        }
    }

    public class FeeDisbursementAdminRow : AdminGridRow<FeeDisbursement>
    {
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Dictionary<long, GLNumber> GLNumbers { get; set; }
        public string VariableName { get { return Item.VariableName; } }
        public string FormulaFunction { get { return Item.FormulaFunction; } }
        /// <summary>
        /// Looks the stored number up in TheVariableType.VariableTypes: 1 gives "Date", while a
        /// negative value, or one with no entry such as 5, gives null.
        /// </summary>
        public string VariableType
        {
            get
            {
                if (Item.VariableType >= 0)
                {
                    var vt = TheVariableType.VariableTypes.FirstOrDefault(x => x.Id == Item.VariableType);
                    if (vt != null)
                        return vt.Description;
                }
                return null;
            }
        }
        /// <summary>
        /// Formatted as currency in the current culture, so the grid cell holds text rather than a
        /// number.
        /// </summary>
        public string BaseValue { get { return Item.BaseValue.ToString("C"); } }
        public DateTime DateVariable { get { return Item.DateVariable; } }
        public string ReportCategory { get { return Item.ReportCategory; } }
        public bool AddToTotal { get { return Item.AddToTotal; } }
        public bool Disburse { get { return Item.Disburse; } }
        /// <summary>
        /// Null when no GL number is set or its id is not in GLNumbers, which SetExtraLists must
        /// assign before this is read.
        /// </summary>
        public string GLNumberId { get { if (Item.GLNumberId != null && GLNumbers.ContainsKey(Item.GLNumberId.Value)) { return GLNumbers[Item.GLNumberId.Value].Description; } return null; } }
        public string GLReMap
        {
            get
            {
                // A null GLReMap is treated as -1 and so shows nothing; a value of 3 gives "CIP1
                // Interest".
                if ((Item.GLReMap ?? -1) >= 0)
                {
                    var glMapType = TheGLMapType.VariableTypes.FirstOrDefault(x => x.Id == (Item.GLReMap ?? -1));
                    if (glMapType != null)
                        return glMapType.Description;
                }
                return null;
            }
        }
        public bool ShowToUser { get { return Item.ShowToUser; } }
        public int DisplayOrder { get { return Item.DisplayOrder; } }
        /// <summary>
        /// A null CanDefer reads as false, and a null GroupSequence or GroupCol reads as 0.
        /// </summary>
        public bool CanDefer { get { return Item.CanDefer ?? false; } }
        public string MinAmount { get { return Item.MinAmount.ToString("C"); } }
        public string MaxAmount { get { return Item.MaxAmount.ToString("C"); } }
        public string GroupText { get { return Item.GroupText; } }
        [System.ComponentModel.DataAnnotations.Display(Name = "GroupRow")]
        public int GroupSequence { get { return Item.GroupSequence ?? 0; } }
        public int GroupCol { get { return Item.GroupCol ?? 0; } }
    }


    /// <summary>
    /// Fixed choices for FeeDisbursement.VariableType, held in one static list built on first read
    /// and shared by every row. The Id is the value the item stores, and the combo box shows the
    /// Description.
    /// </summary>
    public class TheVariableType
    {
        private static List<TheVariableType> _variableTypes;
        public int Id { get; set; }
        public string Description { get; set; }

        public static List<TheVariableType> VariableTypes
        {
            get
            {
                if (_variableTypes == null)
                {
                    _variableTypes = new List<TheVariableType>();
                    _variableTypes.Add(new TheVariableType() { Id = 0, Description = "Numeric" });
                    _variableTypes.Add(new TheVariableType() { Id = 1, Description = "Date" });
                }
                return _variableTypes;
            }
        }
    }

    /// <summary>
    /// The same lazily built static list pattern, used for FeeDisbursement.GLReMap, with Ids 0 to
    /// 6; the property keeps the name VariableTypes.
    /// </summary>
    public class TheGLMapType
    {
        private static List<TheGLMapType> _variableTypes;
        public int Id { get; set; }
        public string Description { get; set; }

        public static List<TheGLMapType> VariableTypes
        {
            get
            {
                if (_variableTypes == null)
                {
                    _variableTypes = new List<TheGLMapType>();
                    _variableTypes.Add(new TheGLMapType() { Id = 0, Description = "" });
                    _variableTypes.Add(new TheGLMapType() { Id = 1, Description = "CIP1 Fund" });
                    _variableTypes.Add(new TheGLMapType() { Id = 2, Description = "CIP1 Penalty" });
                    _variableTypes.Add(new TheGLMapType() { Id = 3, Description = "CIP1 Interest" });
                    _variableTypes.Add(new TheGLMapType() { Id = 4, Description = "CIP2 Fund" });
                    _variableTypes.Add(new TheGLMapType() { Id = 5, Description = "CIP2 Penalty" });
                    _variableTypes.Add(new TheGLMapType() { Id = 6, Description = "CIP2 Interest" });
                }
                return _variableTypes;
            }
        }
    }
}
