/*
 * Edits the fields of a single DocumentType in a child window, working directly on the parent's
 * DocumentTypeFields collection instead of a separately loaded list. The constructor wires the
 * base administration view model with delegates: a template for new fields, the source of rows,
 * hooks that add saved new fields to the parent and remove deleted ones from it, and a column
 * builder. The field-name column offers a fixed list of names. Duplicate saves the selected field,
 * copies it under a suffixed name, and saves the copy as the new selection.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System.Collections.Generic;
using System.Windows.Controls;
using System;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelLegalFields : ViewModelAdministrationBase<DocumentTypeField, LegalFieldAdminRow>
    {
        public ViewModelLegalFields(string header, DocumentType parent, Action closeWindow) : base(header)
        {
            // Only this child-window editor sets this flag; the other administration view models
            // in this folder leave it alone.
            IsChildObject = true;
            // Template for new fields: empty strings for name and prompt rather than null, every
            // flag false, a two-digit Currency numeric format with minimum 0, and legal group 1.
            // Currency is also the first entry of NumericFormats.
            CreateItem = () => new DocumentTypeField()
            {
                Prompt = "",
                FieldName = "",
                RequiredForIndexing = false,
                RequiredForRecording = false,
                BlindKeyVerify = false,
                HideFromSearch = false,
                LimitToComboList = false,
                LegalRange = false,
                RequiredForBulkScan = false,
                VerifyReadOnly = false,
                NumericFieldNumericFormat = "Currency",
                NumericFieldNumberofDigits = 2,
                NumericFieldMinimumValue = 0,
                LegalGroup = 1
            };
            // Keeps the close action supplied by whoever opens this window; the Legal Fields
            // button in ViewModelLegalGroups hands a close action to LegalFieldsView along with
            // the group.
            CloseChildWindow = closeWindow;
            // Rows come from the parent's own collection, read again each time the delegate runs,
            // so fields added to or removed from it appear on the next load.
            GetAdminItems = () => parent.DocumentTypeFields;
            ExtraSave = (item) =>
            {
                // Only fields with Id 0 are appended to the parent's collection. A field with any
                // other Id is left as it is, so re-saving a loaded field does not add it a second
                // time.
                if (item.Id == 0)
                    parent.DocumentTypeFields.Add(item);
            };
            ExtraDelete = (item) =>
            {
                // Stored or not, the item is removed from the parent.
                parent.DocumentTypeFields.Remove(item);
            };
            // Routes the base class's column delegate to the public method below, which has the
            // same name; the base. prefix selects the inherited member rather than the method.
            base.CreateColumns = (row) => CreateColumns(row);
        }

        public AdminColumns<DocumentTypeField> CreateColumns(LegalFieldAdminRow row)
        {
            // Column keys are plain strings, so the compiler does not check them against property
            // names. The field-name column is a combo box fed by FieldList with header Field Name.
            // Two columns pass explicit headers, Black List and Abstract Detail Column, which
            // match the Display names on LegalFieldAdminRow.
            return new AdminColumns<DocumentTypeField>(row)
                .CreateNewColumn("FieldNameEx", AdminColumnTemplate.AdministrationListComboBoxTemplate, FieldList, "Field Name", "Description")
                .CreateNewColumn("Prompt", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("DefaultValue", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("DisplayOrder", AdminColumnTemplate.AdministrationNumberTemplate)
                .CreateNewColumn("ComboList", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("LimitToComboList", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("FormatMask", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("LegalRange", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("MaxLength", AdminColumnTemplate.AdministrationNumberTemplate)
                .CreateNewColumn("ValidCharacters", AdminColumnTemplate.AdministrationTextTemplate, null, "Black List")
                .CreateNewColumn("Tooltip", AdminColumnTemplate.AdministrationLargeTextTemplate)
                .CreateNewColumn("HideFromSearch", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("RequiredForRecording", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("RequiredForIndexing", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("NumericFieldLargeChange", AdminColumnTemplate.AdministrationNumberTemplate, null, "Abstract Detail Column");
        }

        private List<string> _numericFormats;

        /// <summary>
        /// Built on first read, then returned as the same list instance, so any change a caller
        /// makes to it persists for this view model's lifetime.
        /// </summary>
        public List<string> NumericFormats
        {
            get
            {
                if (_numericFormats == null)
                {
                    _numericFormats = new List<string>();
                    _numericFormats.Add("Currency");
                    _numericFormats.Add("Numeric");
                    _numericFormats.Add("Percentage");
                }
                return _numericFormats;
            }
        }

        private List<string> _fieldList;
        /// <summary>
        /// Fixed set of selectable names for the FieldNameEx combo column, built on first read and
        /// reused afterwards; the combo receives the names in the order they are added here.
        /// </summary>
        public List<string> FieldList
        {
            get
            {
                if(_fieldList==null)
                {
                    _fieldList = new List<string>();
                    _fieldList.Add("AddressLine1");
                    _fieldList.Add("AddressLine2");
                    _fieldList.Add("Apt");
                    _fieldList.Add("Block");
                    _fieldList.Add("Building");
                    _fieldList.Add("CaseNumber");
                    _fieldList.Add("City");
                    _fieldList.Add("Comment");
                    _fieldList.Add("Condo");
                    _fieldList.Add("Description");
                    _fieldList.Add("District");
                    _fieldList.Add("Easement");
                    _fieldList.Add("FolioNumber");
                    _fieldList.Add("FolioType");
                    _fieldList.Add("Jurisdiction");
                    _fieldList.Add("LandLot");
                    _fieldList.Add("Legal");
                    _fieldList.Add("LegalTitle");
                    _fieldList.Add("LevyCode");
                    _fieldList.Add("Lot");
                    _fieldList.Add("OwnerAddress1");
                    _fieldList.Add("OwnerAddress2");
                    _fieldList.Add("OwnerCity");
                    _fieldList.Add("OwnerName");
                    _fieldList.Add("OwnerState");
                    _fieldList.Add("OwnerStreetDirection");
                    _fieldList.Add("OwnerStreetName");
                    _fieldList.Add("OwnerStreetNumber");
                    _fieldList.Add("OwnerStreetSuffix");
                    _fieldList.Add("OwnerZip");                    
                    _fieldList.Add("ParcelId");
                    _fieldList.Add("ParcelIdJ");
                    _fieldList.Add("Period");
                    _fieldList.Add("Phase");
                    _fieldList.Add("PlatBook");
                    _fieldList.Add("PlatPage");
                    _fieldList.Add("PropertySection");
                    _fieldList.Add("Quarter");
                    _fieldList.Add("Range");
                    _fieldList.Add("RegisteredLand");
                    _fieldList.Add("RightOfWay");
                    _fieldList.Add("SalePrice");
                    _fieldList.Add("Section");
                    _fieldList.Add("ShortPlatNumber");
                    _fieldList.Add("State");
                    _fieldList.Add("StreetDirection");
                    _fieldList.Add("StreetName");
                    _fieldList.Add("StreetNumber");
                    _fieldList.Add("StreetSuffix");
                    _fieldList.Add("ShortSubdivision");
                    _fieldList.Add("Subdivision");
                    _fieldList.Add("SubdivisionStartsWith");
                    _fieldList.Add("TextField1");
                    _fieldList.Add("TextField2");
                    _fieldList.Add("TextField3");
                    _fieldList.Add("TextField4");
                    _fieldList.Add("TextField5");
                    _fieldList.Add("TextField6");
                    _fieldList.Add("TextField7");
                    _fieldList.Add("TextField8");
                    _fieldList.Add("TextField9");
                    _fieldList.Add("TextField10");
                    _fieldList.Add("TextField11");
                    _fieldList.Add("TextField12");
                    _fieldList.Add("TextField13");
                    _fieldList.Add("TextField14");
                    _fieldList.Add("TextField15");
                    _fieldList.Add("TextField16");
                    _fieldList.Add("TextField17");
                    _fieldList.Add("TextField18");
                    _fieldList.Add("TextField19");
                    _fieldList.Add("TextField20");
                    _fieldList.Add("TextField21");
                    _fieldList.Add("TextField22");
                    _fieldList.Add("TextField23");
                    _fieldList.Add("TextField24");
                    _fieldList.Add("TextField25");
                    _fieldList.Add("Township");
                    _fieldList.Add("Tract");
                    _fieldList.Add("Unit");
                    _fieldList.Add("Week");
                    _fieldList.Add("Zip");

                }
                return _fieldList;
            }
        }

        /// <summary>
        /// Each read creates a new command wrapping Duplicate.
        /// </summary>
        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(this.Duplicate); }
        }

        private void Duplicate()
        {
            // With no selected row there is nothing to copy.
            if (CurrentItem == null) return;
            // Pending edits to the selected field are saved first, so the copy starts from those
            // values.
            SaveCurrentItem(this.CurrentItem);
            var copy = CurrentItem.Item.CopyWithoutIDs();
            // The copy's name gets a Copy suffix, so Lot becomes LotCopy and the two rows can be
            // told apart in the grid.
            copy.FieldName = copy.FieldName + "Copy";
            LegalFieldAdminRow nr = CreateNewRow(copy);
            
            // The new row is added, selected and then saved, so the final save acts on the copy
            // rather than the original.
            this.AdministrationRows.Add(nr);
            this.CurrentItem = nr;
            this.SaveCurrentItem(this.CurrentItem);            
        }
    }
}
