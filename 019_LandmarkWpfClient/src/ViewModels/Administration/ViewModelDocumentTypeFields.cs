/*
 * Sets up an editable grid of the fields that belong to one document type, opened as a child
 * window. The constructor fills the delegates the administration base calls. New fields start from
 * set defaults, the parent's DocumentTypeFields collection is the item source, and the save and
 * delete hooks keep that collection in step. CreateColumns chooses between two column sets on
 * Main.InChronicleMode. Its combo columns draw their choices from the lazily built NumericFormats
 * and FieldList. Duplicate copies the selected field under a suffixed name, and each grid row
 * passes the wrapped field's values through read-only properties.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System;
using Landmark.Domain.MainModule.Entities;
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    /// <summary>
    /// Pairs DocumentTypeField items with DocumentTypeFieldAdminRow rows in the shared
    /// administration base.
    /// </summary>
    public class ViewModelDocumentTypeFields : ViewModelAdministrationBase<DocumentTypeField, DocumentTypeFieldAdminRow>
    {
        public ViewModelDocumentTypeFields(string header, DocumentType parent, Action closeWindow)
            : base(header)
        {
            IsChildObject = true;
            // New fields start with empty, not null, Prompt and FieldName, and every yes/no flag
            // set false. Their numeric settings are Currency, 2 digits and a minimum of 0. The
            // maximum and both change steps stay unset.
            CreateItem = () =>
                        {
                            var result = new DocumentTypeField();
                            result.Prompt = "";
                            result.FieldName = "";
                            result.RequiredForIndexing = false;
                            result.RequiredForRecording = false;
                            result.BlindKeyVerify = false;
                            result.HideFromSearch = false;
                            result.LimitToComboList = false;
                            result.LegalRange = false;
                            result.RequiredForBulkScan = false;
                            result.VerifyReadOnly = false;
                            // Must match an entry in NumericFormats character for character, since
                            // that list supplies the combo's choices; Currency is its first entry.
                            result.NumericFieldNumericFormat = "Currency";
                            result.NumericFieldNumberofDigits = 2;
                            result.NumericFieldMinimumValue = 0;
                            return result;
                        };
            CloseChildWindow = closeWindow;
            // The lambda returns the parent's collection itself, the same one the save and delete
            // hooks below change.
            GetAdminItems = () => parent.DocumentTypeFields;
            ExtraSave = item =>
                            {
                                // Only an item whose Id is 0 is appended to the parent's
                                // collection; an item with any other Id is not added here.
                                if (item.Id == 0)
                                    parent.DocumentTypeFields.Add(item);
                            };
            ExtraDelete = item =>
                        {
                            // Stored or not, the item is taken out of the parent collection.
                            parent.DocumentTypeFields.Remove(item);
                        };

            // base.CreateColumns is the inherited delegate, not the method below with the same
            // name; the lambda forwards the typed row to that method.
            base.CreateColumns = row => CreateColumns(row);
        }

        public AdminColumns<DocumentTypeField> CreateColumns(DocumentTypeFieldAdminRow row)
        {
            // Read on every call, so the column set is chosen anew each time columns are built for
            // a row.
            if (Main.InChronicleMode)
            {
                // Chronicle set, 16 columns. FieldName is picked from FieldList rather than typed.
                // The language prompts, legal, recording, indexing, BelmeTro, tooltip and
                // bulk-scan columns are left out.
                return new AdminColumns<DocumentTypeField>(row)
                    .CreateNewColumn("FieldName", AdminColumnTemplate.AdministrationListComboBoxTemplate, FieldList, "Field Name", "Description")
                    .CreateNewColumn("Prompt", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("DefaultValue", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("DisplayOrder", AdminColumnTemplate.AdministrationNumberTemplate)
                    .CreateNewColumn("ComboList", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("LimitToComboList", AdminColumnTemplate.AdministrationCheckboxTemplate)
                    .CreateNewColumn("FormatMask", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("HideFromSearch", AdminColumnTemplate.AdministrationCheckboxTemplate)
                    .CreateNewColumn("MaxLength", AdminColumnTemplate.AdministrationNumberTemplate)
                    .CreateNewColumn("ValidCharacters", AdminColumnTemplate.AdministrationTextTemplate, null, "Black List")
                    .CreateNewColumn("NumericFieldNumericFormat", AdminColumnTemplate.AdministrationListComboBoxTemplate, NumericFormats, "Numeric Field Format", "Description")
                    .CreateNewColumn("NumericFieldNumberofDigits", AdminColumnTemplate.AdministrationNumberTemplate, null, "Numeric Field Digits")
                    .CreateNewColumn("NumericFieldMinimumValue", AdminColumnTemplate.AdministrationNumberTemplate, null, "Numeric Field Minimum Value")
                    .CreateNewColumn("NumericFieldMaximumValue", AdminColumnTemplate.AdministrationNumberTemplate, null, "Numeric Field Maximum Value")
                    .CreateNewColumn("NumericFieldSmallChange", AdminColumnTemplate.AdministrationNumberTemplate, null, "Numeric Field Small Change Value")
                    .CreateNewColumn("NumericFieldLargeChange", AdminColumnTemplate.AdministrationNumberTemplate, null, "Numeric Field Large Change Value");
            }
            else
            {
                // Full set, 31 columns. FieldName is free text here, so any name can be entered.
                // ValidCharacters carries the Black List label that also sits on the row property.
                // AvailableForBelmeTro gets its Show on Web e-Record label only here.
                return new AdminColumns<DocumentTypeField>(row)
                    .CreateNewColumn("FieldName", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("Prompt", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("EnglishPromptHelper", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("SpanishPrompt", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("SpanishPromptHelper", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("ChinesePrompt", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("ChinesePromptHelper", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("DefaultValue", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("DisplayOrder", AdminColumnTemplate.AdministrationNumberTemplate)
                    .CreateNewColumn("LegalGroup", AdminColumnTemplate.AdministrationNumberTemplate)
                    .CreateNewColumn("ComboList", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("LimitToComboList", AdminColumnTemplate.AdministrationCheckboxTemplate)
                    .CreateNewColumn("FormatMask", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("RequiredForRecording", AdminColumnTemplate.AdministrationCheckboxTemplate)
                    .CreateNewColumn("RequiredForIndexing", AdminColumnTemplate.AdministrationCheckboxTemplate)
                    .CreateNewColumn("BlindKeyVerify", AdminColumnTemplate.AdministrationCheckboxTemplate)
                    .CreateNewColumn("HideFromSearch", AdminColumnTemplate.AdministrationCheckboxTemplate)
                    .CreateNewColumn("LegalRange", AdminColumnTemplate.AdministrationCheckboxTemplate)
                    .CreateNewColumn("MaxLength", AdminColumnTemplate.AdministrationNumberTemplate)
                    .CreateNewColumn("ValidCharacters", AdminColumnTemplate.AdministrationTextTemplate, null, "Black List")
                    .CreateNewColumn("BelmeTroMapping", AdminColumnTemplate.AdministrationTextTemplate)
                    .CreateNewColumn("AvailableForBelmeTro", AdminColumnTemplate.AdministrationCheckboxTemplate, null, "Show on Web e-Record")
                    .CreateNewColumn("Tooltip", AdminColumnTemplate.AdministrationLargeTextTemplate)
                    .CreateNewColumn("VerifyReadOnly", AdminColumnTemplate.AdministrationCheckboxTemplate)
                    .CreateNewColumn("RequiredForBulkScan", AdminColumnTemplate.AdministrationCheckboxTemplate)
                    .CreateNewColumn("NumericFieldNumericFormat", AdminColumnTemplate.AdministrationListComboBoxTemplate, NumericFormats, "Numeric Field Format", "Description")
                    .CreateNewColumn("NumericFieldNumberofDigits", AdminColumnTemplate.AdministrationNumberTemplate, null, "Numeric Field Digits")
                    .CreateNewColumn("NumericFieldMinimumValue", AdminColumnTemplate.AdministrationNumberTemplate, null, "Numeric Field Minimum Value")
                    .CreateNewColumn("NumericFieldMaximumValue", AdminColumnTemplate.AdministrationNumberTemplate, null, "Numeric Field Maximum Value")
                    .CreateNewColumn("NumericFieldSmallChange", AdminColumnTemplate.AdministrationNumberTemplate, null, "Numeric Field Small Change Value")
                    .CreateNewColumn("NumericFieldLargeChange", AdminColumnTemplate.AdministrationNumberTemplate, null, "Numeric Field Large Change Value");
            }
        }


        /// <summary>
        /// Built on the first read of NumericFormats and kept for the life of the view model.
        /// </summary>
        List<string> _numericFormats;
        /// <summary>
        /// Returns the same list instance on every read, holding Currency, Numeric and Percentage
        /// in that order; anything a caller adds to that instance stays in it.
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

        /// <summary>
        /// Built on the first read of FieldList and kept for the life of the view model.
        /// </summary>
        List<string> _fieldList;
        /// <summary>
        /// The combo choices for FieldName in Chronicle mode: 142 names in five runs.
        /// </summary>
        public List<string> FieldList
        {
            get
            {
                if (_fieldList == null)
                {
                    // Entries are added in this order: the two MultiText names, then TextField1 to
                    // TextField80, DateField1 to DateField20, NumericField1 to NumericField20 and
                    // BitField1 to BitField20.
                    _fieldList = new List<string>();
                    _fieldList.Add("MultiText1");
                    _fieldList.Add("MultiText2");
                    // TextField names run from 1 to 80 with no gaps.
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
                    _fieldList.Add("TextField26");
                    _fieldList.Add("TextField27");
                    _fieldList.Add("TextField28");
                    _fieldList.Add("TextField29");
                    _fieldList.Add("TextField30");
                    _fieldList.Add("TextField31");
                    _fieldList.Add("TextField32");
                    _fieldList.Add("TextField33");
                    _fieldList.Add("TextField34");
                    _fieldList.Add("TextField35");
                    _fieldList.Add("TextField36");
                    _fieldList.Add("TextField37");
                    _fieldList.Add("TextField38");
                    _fieldList.Add("TextField39");
                    _fieldList.Add("TextField40");
                    _fieldList.Add("TextField41");
                    _fieldList.Add("TextField42");
                    _fieldList.Add("TextField43");
                    _fieldList.Add("TextField44");
                    _fieldList.Add("TextField45");
                    _fieldList.Add("TextField46");
                    _fieldList.Add("TextField47");
                    _fieldList.Add("TextField48");
                    _fieldList.Add("TextField49");
                    _fieldList.Add("TextField50");
                    _fieldList.Add("TextField51");
                    _fieldList.Add("TextField52");
                    _fieldList.Add("TextField53");
                    _fieldList.Add("TextField54");
                    _fieldList.Add("TextField55");
                    _fieldList.Add("TextField56");
                    _fieldList.Add("TextField57");
                    _fieldList.Add("TextField58");
                    _fieldList.Add("TextField59");
                    _fieldList.Add("TextField60");
                    _fieldList.Add("TextField61");
                    _fieldList.Add("TextField62");
                    _fieldList.Add("TextField63");
                    _fieldList.Add("TextField64");
                    _fieldList.Add("TextField65");
                    _fieldList.Add("TextField66");
                    _fieldList.Add("TextField67");
                    _fieldList.Add("TextField68");
                    _fieldList.Add("TextField69");
                    _fieldList.Add("TextField70");
                    _fieldList.Add("TextField71");
                    _fieldList.Add("TextField72");
                    _fieldList.Add("TextField73");
                    _fieldList.Add("TextField74");
                    _fieldList.Add("TextField75");
                    _fieldList.Add("TextField76");
                    _fieldList.Add("TextField77");
                    _fieldList.Add("TextField78");
                    _fieldList.Add("TextField79");
                    _fieldList.Add("TextField80");
                    // The DateField run starts here, numbered 1 to 20.
                    _fieldList.Add("DateField1");
                    _fieldList.Add("DateField2");
                    _fieldList.Add("DateField3");
                    _fieldList.Add("DateField4");
                    _fieldList.Add("DateField5");
                    _fieldList.Add("DateField6");
                    _fieldList.Add("DateField7");
                    _fieldList.Add("DateField8");
                    _fieldList.Add("DateField9");
                    _fieldList.Add("DateField10");
                    _fieldList.Add("DateField11");
                    _fieldList.Add("DateField12");
                    _fieldList.Add("DateField13");
                    _fieldList.Add("DateField14");
                    _fieldList.Add("DateField15");
                    _fieldList.Add("DateField16");
                    _fieldList.Add("DateField17");
                    _fieldList.Add("DateField18");
                    _fieldList.Add("DateField19");
                    _fieldList.Add("DateField20");
                    // The NumericField run, numbered 1 to 20.
                    _fieldList.Add("NumericField1");
                    _fieldList.Add("NumericField2");
                    _fieldList.Add("NumericField3");
                    _fieldList.Add("NumericField4");
                    _fieldList.Add("NumericField5");
                    _fieldList.Add("NumericField6");
                    _fieldList.Add("NumericField7");
                    _fieldList.Add("NumericField8");
                    _fieldList.Add("NumericField9");
                    _fieldList.Add("NumericField10");
                    _fieldList.Add("NumericField11");
                    _fieldList.Add("NumericField12");
                    _fieldList.Add("NumericField13");
                    _fieldList.Add("NumericField14");
                    _fieldList.Add("NumericField15");
                    _fieldList.Add("NumericField16");
                    _fieldList.Add("NumericField17");
                    _fieldList.Add("NumericField18");
                    _fieldList.Add("NumericField19");
                    _fieldList.Add("NumericField20");
                    // The BitField run, numbered 1 to 20, closes the list.
                    _fieldList.Add("BitField1");
                    _fieldList.Add("BitField2");
                    _fieldList.Add("BitField3");
                    _fieldList.Add("BitField4");
                    _fieldList.Add("BitField5");
                    _fieldList.Add("BitField6");
                    _fieldList.Add("BitField7");
                    _fieldList.Add("BitField8");
                    _fieldList.Add("BitField9");
                    _fieldList.Add("BitField10");
                    _fieldList.Add("BitField11");
                    _fieldList.Add("BitField12");
                    _fieldList.Add("BitField13");
                    _fieldList.Add("BitField14");
                    _fieldList.Add("BitField15");
                    _fieldList.Add("BitField16");
                    _fieldList.Add("BitField17");
                    _fieldList.Add("BitField18");
                    _fieldList.Add("BitField19");
                    _fieldList.Add("BitField20");
                }

                // Later reads skip the block above and hand back this same list.
                return _fieldList;
            }

        }


        #region Commands
        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(Duplicate); }
        }
        /// <summary>
        /// Does nothing without a selected row. Otherwise it saves that row, copies its item
        /// through CopyWithoutIDs and appends Copy to FieldName with no space, so TextField3
        /// becomes TextField3Copy. It then adds and selects a row for the copy and saves that row
        /// as well.
        /// </summary>
        private void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var newItem = CurrentItem.Item.CopyWithoutIDs();
            newItem.FieldName += "Copy";
            var newRow = CreateNewRow(newItem);
            AdministrationRows.Add(newRow);
            CurrentItem = newRow;
            SaveCurrentItem(CurrentItem);
        }
        #endregion
    }
    /// <summary>
    /// Each property reads the wrapped Item on every get and has no setter, so the row keeps none
    /// of the field's values itself; these property names are what the column names in
    /// CreateColumns refer to.
    /// </summary>
    public class DocumentTypeFieldAdminRow : AdminGridRow<DocumentTypeField>
    {

        public string FieldName
        {
            get { return Item.FieldName; }
        }
        public string Prompt
        {
            get { return Item.Prompt; }
        }
        /// <summary>
        /// The prompt helper and language prompt properties exist in both modes but get columns
        /// only in the full set.
        /// </summary>
        public string EnglishPromptHelper
        {
            get { return Item.EnglishPromptHelper; }
        }
        public string SpanishPrompt
        {
            get { return Item.SpanishPrompt; }
        }
        public string SpanishPromptHelper
        {
            get { return Item.SpanishPromptHelper; }
        }
        public string ChinesePrompt
        {
            get { return Item.ChinesePrompt; }
        }
        public string ChinesePromptHelper
        {
            get { return Item.ChinesePromptHelper; }
        }
        public string DefaultValue
        {
            get { return Item.DefaultValue; }
        }
        /// <summary>
        /// DisplayOrder, LegalGroup and MaxLength are int?, so a field may leave them unset.
        /// </summary>
        public int? DisplayOrder
        {
            get { return Item.DisplayOrder; }
        }
        /// <summary>
        /// LegalRange and LegalGroup have columns only outside Chronicle mode.
        /// </summary>
        public bool? LegalRange
        {
            get { return Item.LegalRange; }
        }
        public int? LegalGroup
        {
            get { return Item.LegalGroup; }
        }
        public string ComboList
        {
            get { return Item.ComboList; }
        }
        public bool? LimitToComboList
        {
            get { return Item.LimitToComboList; }
        }
        public string FormatMask
        {
            get { return Item.FormatMask; }
        }
        /// <summary>
        /// The getter returns the entity value directly, so the entity's RequiredForRecording and
        /// RequiredForIndexing are plain bool, unlike the bool? flags around them; a new field sets
        /// both false.
        /// </summary>
        public bool RequiredForRecording
        {
            get { return Item.RequiredForRecording; }
        }
        public bool RequiredForIndexing
        {
            get { return Item.RequiredForIndexing; }
        }
        public bool? BlindKeyVerify
        {
            get { return Item.BlindKeyVerify; }
        }
        public bool? HideFromSearch
        {
            get { return Item.HideFromSearch; }
        }
        public string BelmeTroMapping
        {
            get { return Item.BelmeTroMapping; }
        }
        /// <summary>
        /// The Show on Web e-Record header for this value comes from CreateColumns; unlike
        /// ValidCharacters, there is no Display attribute here.
        /// </summary>
        public bool? AvailableForBelmeTro
        {
            get { return Item.AvailableForBelmeTro; }
        }
        /// <summary>
        /// Edited through the large text template, and only in the full column set.
        /// </summary>
        public string Tooltip
        {
            get { return Item.Tooltip; }
        }
        /// <summary>
        /// VerifyReadOnly and RequiredForBulkScan both start false on new fields and have columns
        /// only in the full set.
        /// </summary>
        public bool? VerifyReadOnly
        {
            get { return Item.VerifyReadOnly; }
        }
        public int? MaxLength
        {
            get { return Item.MaxLength; }
        }
        public bool? RequiredForBulkScan
        {
            get { return Item.RequiredForBulkScan; }
        }

        /// <summary>
        /// The Black List name here matches the label passed for this column in both column sets.
        /// </summary>
        [Display(Name = "Black List")]
        public string ValidCharacters
        {
            get { return Item.ValidCharacters; }
        }
        /// <summary>
        /// Holds one of the NumericFormats strings when picked from the combo; new fields start at
        /// Currency.
        /// </summary>
        public string NumericFieldNumericFormat
        {
            get { return Item.NumericFieldNumericFormat; }
        }
        /// <summary>
        /// New fields start at 2 here and at 0 for NumericFieldMinimumValue; the maximum and the
        /// small and large change values start null.
        /// </summary>
        public int? NumericFieldNumberofDigits
        {
            get { return Item.NumericFieldNumberofDigits; }
        }
        public int? NumericFieldMinimumValue
        {
            get { return Item.NumericFieldMinimumValue; }
        }
        public int? NumericFieldMaximumValue
        {
            get { return Item.NumericFieldMaximumValue; }
        }
        public int? NumericFieldSmallChange
        {
            get { return Item.NumericFieldSmallChange; }
        }
        public int? NumericFieldLargeChange
        {
            get { return Item.NumericFieldLargeChange; }
        }

    }
}
