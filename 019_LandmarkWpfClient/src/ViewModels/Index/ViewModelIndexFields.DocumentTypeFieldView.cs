/*
 * Builds the ordered list of field definitions the index screen shows for the current document's
 * type, and brings the document in line with that list. GetDocumentTypeFieldView filters
 * AllDocFields by type id, then drops, adds and flags entries. When Doc is set it also seeds
 * Doc.Legals with blank legal records, writes combo defaults into Doc by member name, rebuilds the
 * grouped legal entries and sets ShowTown and ShowLegal. DocumentTypeFieldView builds that list on
 * first read and caches it. GetComboListItems and CreateGroupLegalEntry supply combo items, and a
 * REET command opens a worksheet window for Doc.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using FastMember;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Services.REET;
using Landmark.Domain.MainModule.Entities.Business.Services.REET.Export;
using Landmark.Wpf.Client.Models.Index;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public partial class ViewModelIndexFields : Landmark.Wpf.Client.ViewModel.ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Handles the "{combolist}{table:name}" form by reading codes from one of six cached Main
        /// tables. Any other string is passed to Main.LookupRetriever.GetComboItems unchanged,
        /// including null or blank strings.
        /// </summary>
        public static List<string> GetComboListItems(string comboList, string defaultValue)
        {
            var result = new List<string>();
            if (!string.IsNullOrWhiteSpace(comboList) && comboList.StartsWith("{combolist}{table:", StringComparison.CurrentCultureIgnoreCase))
            {

                // Lowercasing lets the switch labels match any casing of the table name. The
                // prefix test above already ignores case.
                comboList = comboList.NullSafeTrimToLower();
                var colonPos = comboList.LastIndexOf(':');
                if (colonPos > 0 && colonPos < comboList.Length)
                {
                    // The length drops the closing brace. For "{combolist}{table:Agents}" (length
                    // 25, last colon at 17), Substring(18, 6) yields "agents".
                    var dataSource = comboList.Substring(colonPos + 1, comboList.Length - colonPos - 2);
                    if (!string.IsNullOrWhiteSpace(dataSource))
                    {
                        switch (dataSource)
                        {
                            case "agents":
                                // Each table yields its codes sorted ascending. The streets table
                                // yields Street1 values instead of codes.
                                result.AddRange(Main.Agents.OrderBy(x => x.Code).Select(x => x.Code));
                                break;

                            case "documenttypes":
                                result.AddRange(Main.DocumentTypes.OrderBy(x => x.Code).Select(x => x.Code));
                                break;

                            case "fees":
                                result.AddRange(Main.Fees.OrderBy(x => x.Code).Select(x => x.Code));
                                break;

                            case "jurisdictions":
                                result.AddRange(Main.Jurisdictions.OrderBy(x => x.Code).Select(x => x.Code));
                                break;

                            case "sourcecodes":
                                result.AddRange(Main.SourceCodes.OrderBy(x => x.Code).Select(x => x.Code));
                                break;

                            case "streets":
                                result.AddRange(Main.Streets.OrderBy(x => x.Street1).Select(x => x.Street1));
                                break;

                            // An unrecognised table name leaves the result empty.
                            default:
                                break;
                        }
                    }
                }
            }
            else
            {
                result = Main.LookupRetriever.GetComboItems(comboList);
            }
            return result;
        }
        private IndexLegalField GetInitializedIndexLegalField(string fieldName)
        {
            IndexLegalField legal = null;
            var forOwner = false;
            var forAddress = false;
            var addressLegal = Doc.AddressLegal;
            var ownerLegal = Doc.OwnerLegal;
            // Both flags are false here, so this always yields a new IndexLegalField for
            // SelectedGroup.
            legal = (forAddress && addressLegal != null)
                        ? addressLegal
                        : (forOwner && ownerLegal != null) ? ownerLegal : new IndexLegalField(SelectedGroup);
            var type = legal.GetType();
            // The "DocumentLegal." prefix is stripped to get the property name. If no property has
            // that name, the record is returned untouched.
            PropertyInfo propertyInfo = type.GetProperty(fieldName.Replace("DocumentLegal.", ""));
            if (propertyInfo != null)
                propertyInfo.SetValue(legal, "", null);
            return legal;
        }
        /// <summary>
        /// The getter builds the list on first read without raising a change notification. The
        /// setter stores the value and raises one.
        /// </summary>
        public List<DocumentTypeField> DocumentTypeFieldView
        {
            get
            {
                if (_documentTypeFieldView == null)
                    _documentTypeFieldView = GetDocumentTypeFieldView();
                return _documentTypeFieldView;
            }
            set
            {
                _documentTypeFieldView = value;
                RaisePropertyChanged(() => DocumentTypeFieldView);
                // Only the first assignment is kept as the old view. If null is assigned first,
                // the getter rebuilds the list and that rebuilt list becomes the old view.
                if (OldDocumentTypeFieldView == null)
                    OldDocumentTypeFieldView = DocumentTypeFieldView;
            }
        }
        private List<DocumentTypeField> GetDocumentTypeFieldView(long docTypeId = 0)
        {
            var documentTypeID = docTypeId;
            // A zero argument falls back to the document's type id, or to 0 when there is no
            // document.
            if (documentTypeID == 0)
                documentTypeID = _doc?.DocumentTypeID ?? 0;
            var showLegal = true;
            var showTown = ShowTownSetting;

            var appraiserUrl = Main.Instance().GetSettingValue.ParcelPropertyAppraiserUrl;
            var collectorUrl = Main.Instance().GetSettingValue.ParcelTaxCollectorUrl;
            // ToList gives a new list, so removals below leave AllDocFields intact. The
            // DocumentTypeField objects themselves are shared with it.
            var docTypeFields = AllDocFields.Where(x => x.DocumentTypeId == documentTypeID).OrderBy(t => t.DisplayOrder).ToList();
            if (Doc != null)
            {
                // In verify mode the BitField1 entry is hidden unless the setting allows it. If
                // several entries match, the loop keeps only the last one, so only that one is
                // removed.
                if (Doc.IsVerifyMode && !Main.Instance().GetSettingValue.ShowBitField1InVerifyScreen)
                {
                    bool found = false;
                    DocumentTypeField remove = new DocumentTypeField();
                    foreach (DocumentTypeField f in docTypeFields.Where(x => x.FieldName.Equals("BitField1")))
                    {
                        found = true;
                        remove = f;
                    }
                    if (found)
                        docTypeFields.Remove(remove);
                }
                // With no legal records, one blank record is added per ungrouped DocumentLegal
                // field. Two fields DocumentLegal.Lot and DocumentLegal.Block give two records,
                // each with that one property set to an empty string.
                if (Doc.Legals.Count == 0)
                {
                    Doc.Legals.Clear();
                    foreach (var fld in docTypeFields.Where(x => x.FieldName.StartsWith("DocumentLegal.") && x.LegalGroup.GetValueOrDefault(0) == 0))
                    {
                        // A field whose reflection or AddLegal call throws is skipped silently.
                        try
                        {
                            IndexLegalField legal;
                            legal = new IndexLegalField(SelectedGroup);
                            var type = legal.GetType();
                            PropertyInfo propertyInfo = type.GetProperty(fld.FieldName.Replace("DocumentLegal.", ""));
                            if (propertyInfo != null)
                                propertyInfo.SetValue(legal, "", null);
                            Doc.AddLegal(legal);
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // With existing records, a blank record is added for a field only when no
                    // existing record has a non-null value for its property. An unknown property
                    // name leaves found false, so a blank record is still added.
                    var found = false;
                    foreach (var fld in docTypeFields.Where(x => x.FieldName.StartsWith("DocumentLegal.") && x.LegalGroup.GetValueOrDefault(0) == 0))
                    {
                        try
                        {
                            IndexLegalField legal;
                            legal = new IndexLegalField(SelectedGroup);
                            var type = legal.GetType();
                            PropertyInfo propertyInfo = type.GetProperty(fld.FieldName.Replace("DocumentLegal.", ""));
                            if (propertyInfo != null)
                                propertyInfo.SetValue(legal, "", null);
                            found = false;
                            foreach (var entry in Doc.Legals)
                            {
                                if (propertyInfo != null && propertyInfo.GetValue(entry, null) != null)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                                Doc.AddLegal(legal);
                        }
                        catch
                        {
                        }
                    }
                }

                // The FastMember accessor writes each default by member name into Doc. This
                // overwrites whatever the document held every time the view is built. Names that
                // Doc lacks throw and are skipped.
                var accessor = ObjectAccessor.Create(Doc);
                foreach (var fld in docTypeFields.Where(f => !string.IsNullOrWhiteSpace(f.ComboList) && !string.IsNullOrWhiteSpace(f.DefaultValue) && !f.FieldName.StartsWith("DocumentLegal.")))
                {
                    try
                    {
                        accessor[fld.FieldName] = fld.DefaultValue;
                    }
                    catch
                    {
                    }
                }


                // Grouped legal entries come from fields with LegalGroup 1, in display order.
                // Bindings to GroupLegalFields are notified afterwards.
                _groupLegalFields = new List<GroupLegalEntry>();
                foreach (var fld in docTypeFields.Where(x => (x.FieldName.StartsWith("DocumentLegal.") && x.LegalGroup == 1)).OrderBy(y=>y.DisplayOrder))
                {
                    var di = CreateGroupLegalEntry(fld);
                    _groupLegalFields.Add(di);
                }
                RaisePropertyChanged(() => GroupLegalFields);
                // A synthetic "DocumentLegal.Group" entry marks where the group appears, taking
                // the lowest display order among grouped fields. Its Id stays 0, so the Id > 0
                // removals below never drop it.
                if (docTypeFields.Count(x => (x.FieldName.StartsWith("DocumentLegal.") && x.LegalGroup == 1)) > 0)
                {
                    var legalorder = docTypeFields.FirstOrDefault(x => (x.FieldName.StartsWith("DocumentLegal.") && x.LegalGroup == 1)).DisplayOrder;
                    docTypeFields.Add(new DocumentTypeField { FieldName = "DocumentLegal.Group", DisplayOrder = legalorder, LegalGroup = 1 });
                }
                // Parcel links apply when a parcel id field exists either ungrouped or in the
                // group. Each record's show flag is true only when that record has a ParcelId.
                if (docTypeFields.Any(x => string.Equals(x.FieldName, "documentlegal.parcelid", StringComparison.CurrentCultureIgnoreCase))
                    || _groupLegalFields?.Any(x => string.Equals(x.FieldName, "parcelid", StringComparison.CurrentCultureIgnoreCase)) == true)
                {
                    foreach (var legals in Doc.Legals)
                    {
                        if (!string.IsNullOrWhiteSpace(appraiserUrl))
                        {
                            legals.ParcelPropertyAppraiserUrl = appraiserUrl;
                            legals.ShowParcelPropertyAppraiserUrl = !string.IsNullOrWhiteSpace(legals.ParcelId);
                        }
                        if (!string.IsNullOrWhiteSpace(collectorUrl))
                        {
                            legals.ParcelTaxCollectorUrl = collectorUrl;
                            legals.ShowParcelTaxCollectorUrl = !string.IsNullOrWhiteSpace(legals.ParcelId);
                        }
                    }
                }
            }

            // The legal section is hidden only when the group holds exactly one entry and it is
            // "town". When Doc is null, _groupLegalFields still holds the previous build's
            // entries.
            if (ShowTownSetting && _groupLegalFields != null && _groupLegalFields.Count == 1 && _groupLegalFields.Any(t => t.FieldName.NullSafeTrimToLower() == "town"))
                showLegal = false;
            // The town field is hidden when the group has entries but none is "town".
            if (ShowTownSetting && _groupLegalFields != null && _groupLegalFields.Count > 0 && !_groupLegalFields.Any(t => t.FieldName.NullSafeTrimToLower() == "town"))
                showTown = false;

            // Grouped case number, legal and parcel id definitions are removed from the flat list,
            // since the group entry stands in for them. Only real definitions (Id > 0) are
            // removed, one per name.
            var removeField = docTypeFields.FirstOrDefault(x => x.LegalGroup == 1 && x.FieldName.ToLower() == "documentlegal.casenumber");
            if (removeField != null && removeField.Id > 0)
                docTypeFields.Remove(removeField);
            removeField = docTypeFields.FirstOrDefault(x => x.LegalGroup == 1 && x.FieldName.ToLower() == "documentlegal.legal");
            if (removeField != null && removeField.Id > 0)
                docTypeFields.Remove(removeField);
            removeField = docTypeFields.FirstOrDefault(x => x.LegalGroup == 1 && x.FieldName.ToLower() == "documentlegal.parcelid");
            if (removeField != null && removeField.Id > 0)
                docTypeFields.Remove(removeField);

            // Owner and property address fields in the group are removed the same way, one entry
            // per name. Names are compared in lowercase.
            var fieldsToRemove = GetLegalFieldsToRemove();
            if (fieldsToRemove != null)
                foreach (var removeField1 in fieldsToRemove)
                {
                    removeField = docTypeFields.FirstOrDefault(x => x.LegalGroup == 1 && x.FieldName.ToLower() == removeField1.NullSafeTrimToLower());
                    if (removeField != null && removeField.Id > 0)
                        docTypeFields.Remove(removeField);
                }

            ShowTown = showTown;
            ShowLegal = showLegal;

            if (Doc?.Confidential != null)
            {
                // Doc.Confidential is a comma-separated list of field names matched exactly and
                // case-sensitively. Setting the flag changes the shared objects, so it also shows
                // through AllDocFields.
                var confidential = new HashSet<string>(Doc.Confidential.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                foreach (var field in docTypeFields.Where(x => confidential.Contains(x.FieldName)))
                    field.Confidential = true;
            }
            // OrderBy is stable, so the Group entry, appended last, sorts just after the grouped
            // field whose display order it copied.
            var result = docTypeFields.OrderBy(y => y.DisplayOrder).ToList();
            return result;
        }
        private List<string> GetLegalFieldsToRemove()
        {
            var result = new List<string>();
            result.Add("DocumentLegal.OwnerName");
            result.Add("DocumentLegal.OwnerAddress1");
            result.Add("DocumentLegal.OwnerAddress2");
            result.Add("DocumentLegal.OwnerStreetNumber");
            result.Add("DocumentLegal.OwnerStreetName");
            result.Add("DocumentLegal.OwnerStreetSuffix");
            result.Add("DocumentLegal.OwnerStreetDirection");
            result.Add("DocumentLegal.OwnerCity");
            result.Add("DocumentLegal.OwnerState");
            result.Add("DocumentLegal.OwnerZip");
            result.Add("DocumentLegal.AddressLine1");
            result.Add("DocumentLegal.AddressLine2");
            result.Add("DocumentLegal.StreetNumber");
            result.Add("DocumentLegal.StreetName");
            result.Add("DocumentLegal.StreetSuffix");
            result.Add("DocumentLegal.StreetDirection");
            result.Add("DocumentLegal.City");
            result.Add("DocumentLegal.State");
            result.Add("DocumentLegal.Zip");
            return result;
        }
        public static GroupLegalEntry CreateGroupLegalEntry(DocumentTypeField fld)
        {
            var di = new GroupLegalEntry(fld);
            di.FieldName = fld.FieldName.Replace("DocumentLegal.", "");
            di.Prompt = fld.Prompt;
            di.Tooltip = fld.Tooltip;
            di.DefaultValue = fld.DefaultValue;
            di.FormatMask = fld.FormatMask;
            // A "*" prefix means the rest of the string is a lookup list name for
            // LookupListRetriever, which also fills object items. Otherwise GetComboListItems
            // parses the string.
            if (fld.ComboList?.StartsWith("*") == true)
            {
                di.ComboItems = LookupListRetriever.GetComboItems(fld.ComboList.Substring(1));
                di.ComboObjectItems = LookupListRetriever.GetComboObjectItems(fld.ComboList.Substring(1), "");
            }
            else
            {
                di.ComboItems = GetComboListItems(fld.ComboList, fld.DefaultValue);
            }
            // A missing limit setting becomes false.
            di.LimitComboToList = fld.LimitToComboList.GetValueOrDefault();
            return di;
        }

        #region REET
        public bool ReetVisible
        {
            // Read from settings on every access, so it follows the current configuration.
            get { return Main.Instance().GetSettingValue.ShowREETWorksheet; }
        }
        public ICommand ShowReetWindowCommand
        {
            // Each read creates a new command instance bound to ShowReetWindow.
            get { return new Landmark.Wpf.Client.ViewModel.DelegateCommand(ShowReetWindow); }
        }
        public void ShowReetWindow()
        {
            // Does nothing when the REET worksheet setting is off, even if the command was
            // invoked.
            if (!Main.Instance().GetSettingValue.ShowREETWorksheet) return;
            ReetCountiesParms parms = new ReetCountiesParms();
            parms.IndexField = Doc;
            parms.ReetInfo = new ReetInfo();
            parms.ReetInfo.Reeta = new REETA { AFFIDAVIT = new REETAAFFIDAVIT() };
            // The worksheets are filled from the document, settings and all jurisdictions before
            // IndexField is attached and GetPortions runs.
            parms.ReetInfo.Reeta.UpdateWorksheets(parms.ReetInfo.Reeta, parms.IndexField.Document, "SEE AFFIDAVIT", Main.Instance().GetSettingValue, Main<Jurisdiction>.GetAll());
            parms.ReetInfo.IndexField = parms.IndexField;
            parms.ReetInfo.GetPortions();
            parms = NavigationController.ShowReetWindow(parms, this);
        }

        #endregion

        public List<DocumentTypeField> OldDocumentTypeFieldView { get { return _olv; } set { _olv = value; } }
        /// <summary>
        /// Read from settings on every access. GetDocumentTypeFieldView uses it as the starting
        /// value for ShowTown.
        /// </summary>
        public bool ShowTownSetting { get { return Main.Instance().GetSettingValue.GetShowTownInSearch(); } }
        public bool ShowTown
        {
            get { return _showtown; }
            set { _showtown = value; RaisePropertyChanged(() => ShowTown); }
        }
        public bool ShowLegal
        {
            get { return _showLegal; }
            set { _showLegal = value; RaisePropertyChanged(() => ShowLegal); }
        }
        public override void SetParameter(string name, object value)
        {
            // The name is ignored. A null value converts to 0, so null or non-positive ids load
            // nothing.
            var id = Convert.ToInt64(value);
            if (id > 0)
                SetDoc(id);
        }
        public void SwapNames()
        {
            Doc.SwapNames();
            // Raising a change for Doc lets bindings re-read the swapped names.
            RaisePropertyChanged(() => Doc);
        }
    }
}
