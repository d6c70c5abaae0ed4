/*
 * Expands a legal whose fields hold ranges into one legal per range value, removes the selected
 * group legal, and edits it through a modal dialog. CheckLegalRange asks
 * GetDocumentLegalItemsForRange for range formats, lets GetLegalRangeItems and GetLegalRanges find
 * them in the legal, and writes each chosen value back by property name through a FastMember
 * accessor. Editing works on a copy built from CurrentLegal; only when the dialog closes with a
 * true result are its values copied back, revalidated and the description recalculated. Both
 * removal and a successful edit end by rechecking excise fees and calling TriggerUpdateDoc.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.Models.Index;
using Landmark.Wpf.Client.ViewModel;
using Unity;
using System.Text.RegularExpressions;
using System.Windows;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Extends every existing combination by one value from set, giving combinations.Count ×
        /// set.Count lists; the outer loop runs over set, so results are grouped by value. Example:
        /// combinations [[a],[b]] and set [1,2] give [[a,1],[b,1],[a,2],[b,2]]. An empty
        /// combinations list or an empty set yields an empty result, so a product built this way
        /// must start from a list holding one empty list.
        /// </summary>
        private static List<List<T>> AddExtraSet<T>(List<List<T>> combinations, List<T> set)
        {
            // new List<T>(combination) copies the inner list before appending, so the input lists
            // are not mutated and no two results share a list.
            IEnumerable<List<T>> result =
                from value in set
                from combination in combinations
                select new List<T>(combination) { value };
            // ToList runs the query once; left deferred, it would build fresh lists every time it
            // was enumerated.
            return result.ToList();
        }

        /// <summary>
        /// Expands one legal into the list of legals to store, returned with a flag. The flag is
        /// false only when range items were found but GetLegalRanges built no LegalRange; every
        /// other path returns true. When nothing is expanded, the list holds the original legal
        /// object itself, not a copy.
        /// </summary>
        private KeyValuePair<bool, List<IndexLegalField>> CheckLegalRange(IndexLegalField legal)
        {
            List<IndexLegalField> allLegals = new List<IndexLegalField>();
            // With no range formats configured there is nothing to look for, so the legal is
            // returned unchanged.
            List<string> numRepFormat = GetDocumentLegalItemsForRange();

            List<IndexLegalField> singleLegal = new List<IndexLegalField> {legal};
            if (numRepFormat.Count == 0) return new KeyValuePair<bool, List<IndexLegalField>>(true, singleLegal);
            // GetLegalRangeItems picks the legal's entries that match those formats; an empty
            // result means there is nothing to expand.
            List<KeyValuePair<string, string>> documentLegalFields = GetLegalRangeItems(legal, numRepFormat);
            if (documentLegalFields.Count == 0) return new KeyValuePair<bool, List<IndexLegalField>>(true, singleLegal);
            List<LegalRange> allNums = GetLegalRanges(documentLegalFields);
            // Items were found but no LegalRange could be built from them, the one case reported
            // as false.
            if (allNums.Count == 0) return new KeyValuePair<bool, List<IndexLegalField>>(false, singleLegal);
            // The accessor reads and writes IndexLegalField properties by the name held in
            // LegalRange.Field, so each field a range points at must be a readable and writable
            // property of that name.
            FastMember.TypeAccessor legalAccess = FastMember.TypeAccessor.Create(typeof (IndexLegalField));
            // When no range is valid, nothing is expanded; the invalid characters recorded at
            // InvalidIndex are stripped from the original legal in place.
            if (allNums.All(x => x.Invalid))
            {
                // Counts characters already removed per field. Removals run in ascending
                // InvalidIndex order, so each earlier removal shifts later positions left by one.
                // Example: invalid indexes 2 and 5 in one field; after removing 2 the counter is
                // 1, so the second removal uses 5 - 1 = 4, where the original character now sits.
                Dictionary<string, int> removedSpecialHash = new Dictionary<string, int>();
                // Ranges with an InvalidIndex below zero have no character to remove and are
                // skipped.
                foreach (LegalRange range in allNums.Where(x => x.Invalid && x.InvalidIndex > -1).OrderBy(x => x.InvalidIndex))
                {
                    if (!removedSpecialHash.ContainsKey(range.Field)) removedSpecialHash.Add(range.Field,0);
                    try
                    {
                        // An index past the end of the current text makes Remove throw; the catch
                        // below logs it and the loop carries on with the next range.
                        legalAccess[legal, range.Field] = Convert.ToString(legalAccess[legal, range.Field]).Remove(range.InvalidIndex - removedSpecialHash[range.Field],1);
                    }
                    catch (Exception e)
                    {
                        TraceLogging.LogInfo("CheckLegalRange Error = " +e.ToString());
                    }

                    // The counter rises even when the removal failed, so later indexes in the
                    // field are still shifted as if it had succeeded.
                    removedSpecialHash[range.Field]++;
                }
                // The returned list holds the same, now modified, legal object that was passed in.
                return new KeyValuePair<bool, List<IndexLegalField>>(true, new List<IndexLegalField>{legal});
            }

            // Each valid range becomes a list of (item, range) pairs, one per entry of its
            // RangeItems; AllCombinationsOf receives one such list per range, and each list of
            // pairs in its result describes one legal to build.
            List<List<KeyValuePair<string, LegalRange>>> answers = AllCombinationsOf(
                allNums.Where(x => !x.Invalid).Select(
                    x => x.RangeItems.Select(y => new KeyValuePair<string, LegalRange>(y, x)).ToList()
                    ).ToArray());

            // Each combination produces one new legal in allLegals; the input legal itself is not
            // part of this result.
            allLegals.AddRange(answers.Select(x =>
            {

                // Results are built on ShallowCopy of the input, and only the copy's fields are
                // written below.
                IndexLegalField legalField = legal.ShallowCopy();
                // Each pair replaces the span FirstIndex..LastIndex of the range's original text
                // (Value) with the chosen item, keeping the text before and after. Example: Value
                // "1-3 X", FirstIndex 0, LastIndex 3 and item "2" give "" + "2" + " X" = "2 X".
                // The replacement starts from Value, not from the field's current text.
                x.ForEach(y =>
                          legalAccess[legalField, y.Value.Field] = y.Value.Value.Substring(0, y.Value.FirstIndex) + y.Key +
                                 y.Value.Value.Substring(y.Value.LastIndex,
                                                         y.Value.Value.Length - y.Value.LastIndex));
                // A fresh per-field removal counter for each combination, since each copy starts
                // from its own text.
                Dictionary<string, int> removedSpecialHash = new Dictionary<string, int>();

                foreach (LegalRange range in allNums.Where(z => z.Invalid && z.InvalidIndex > -1).OrderBy(z => z.InvalidIndex))
                {
                    if (!removedSpecialHash.ContainsKey(range.Field)) removedSpecialHash.Add(range.Field, 0);
                    // beforeValue is how many characters replacements earlier in the same field
                    // have cut from the text: for each pair ending before the invalid index, the
                    // span length LastIndex - FirstIndex minus the item's length. Example: span
                    // 0..5 replaced by a one-character item shortens the text by 4, so an invalid
                    // character at 6 now sits at 6 - 0 - 4 = 2. An item longer than its span makes
                    // the value negative and shifts the index right.
                    var beforeValue =
                        x.Where(z => z.Value.Field == range.Field && z.Value.LastIndex < range.InvalidIndex)
                         .Sum(z => (z.Value.LastIndex - z.Value.FirstIndex) - z.Key.Length);
                    // Unlike the all-invalid branch, no exception is caught here, so a bad index
                    // ends the whole call.
                    legalAccess[legalField, range.Field] = Convert.ToString(legalAccess[legalField, range.Field]).Remove(range.InvalidIndex - removedSpecialHash[range.Field] - beforeValue, 1);
                    removedSpecialHash[range.Field]++;
                }
                return legalField;
            }));

            // Every expanded legal is reported together with a true flag.
            return new KeyValuePair<bool, List<IndexLegalField>>(true, allLegals);
        }

	    #region RemoveLegalGroupCommand
        /// <summary>
        /// Each read of the property returns a new command bound to RemoveLegalGroup.
        /// </summary>
        public ICommand RemoveLegalGroupCommand
        {
            get { return new SimpleDelegateCommand(RemoveLegalGroup); }
        }

	    /// <summary>
	    /// Removes the selected legal from the document, reorders the rest and clears the
	    /// selection. Does nothing in read-only mode or when no legal is selected.
	    /// </summary>
	    public void RemoveLegalGroup()
	    {
	        if (ReadOnly) return;
	        if (CurrentLegal != null)
            {
                Doc.Legals.Remove(CurrentLegal);
                // ReOrderLegals runs after Remove so it works on the list without the removed
                // legal.
                Doc.ReOrderLegals();
                // Selection is cleared before the notifications, so bound views refresh GroupLegal
                // and show no current legal.
                CurrentLegal = null;
                RaisePropertyChanged(() => GroupLegal);
                RaisePropertyChanged(() => CurrentLegal);
                // Excise fees are rechecked and the document update triggered only after the list
                // and selection are settled.
                CheckLegalsForExciseFees();
                TriggerUpdateDoc();
	            RaisePropertyChanged(() => NumAbstracts);
            }
	    }
	    #endregion

	    #region UpdateCurrentLegalCommand
		/// <summary>
		/// Like the remove command, a new command instance is created on each read.
		/// </summary>
		public ICommand UpdateCurrentLegalCommand
		{
			get
			{
				return new SimpleDelegateCommand(UpdateCurrentLegal);
			}
		}

		/// <summary>
		/// Clears the selection and tells bindings to enumerate GroupLegal again; the legals
		/// themselves are not changed.
		/// </summary>
		public void UpdateCurrentLegal()
		{
	        CurrentLegal = null;
            RaisePropertyChanged(() => GroupLegal);
		}
		#endregion

        /// <summary>
        /// Group legals are those in Doc.Legals whose SUBID is exactly "1"; null when there is no
        /// document or legal list.
        /// </summary>
        public IEnumerable<IndexLegalField> GroupLegal
        {
            get
            {
                if (Doc == null || Doc.Legals==null) return null;

                // Where is deferred, so each enumeration reads the list as it is at that moment;
                // RaisePropertyChanged on GroupLegal makes bindings enumerate it again.
                return Doc.Legals.Where(x => x.SUBID == "1");
            }
        }

        #region EditLegalGroupEntryCommand
        /// <summary>
        /// Wraps EditLegalGroupEntry in a new command on each read.
        /// </summary>
        public ICommand EditLegalGroupEntryCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => EditLegalGroupEntry());
            }
        }
     
        /// <summary>
        /// Opens the group-legal dialog on a copy of CurrentLegal and, once the dialog closes with
        /// a true result, writes the edited values back onto CurrentLegal.
        /// </summary>
        public void EditLegalGroupEntry()
        {
            // Nothing is opened when no legal is selected. Legals whose confidential field the user cannot see
            // are not opened for editing.
            if (CurrentLegal == null || CurrentLegal.UserCanNotSeeConfidentialField) return;

            // Marks the add/edit/duplicate workflow as an edit before the dialog is created.
            _DocLegalAddEditDuplicateWorkflow = DocLegalAddEditDuplicateWorkflow.eEdit;

            // The dialog window is resolved by key from the service locator; the view model is
            // created here and paired with it in ShowDialog.
            IModalWindow view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.EditLegalGroupEntryDialog);
            // The view model gets a back-reference to this instance plus Doc and the document
            // type, alongside the title and field list.
            ViewModelLegalGroupEntry viewModel = new ViewModelLegalGroupEntry();
                viewModel.LegalGroupTitle = ("Edit Legal Group");
                // Which fields are shown depends on CurrentLegal's template; see
                // CurrentLegalGroupLegalFields.
                viewModel.GroupLegalFields = CurrentLegalGroupLegalFields;
                viewModel.ViewModelIndexFields = this;
                viewModel.Doc = Doc;
                viewModel.DocType = GetDocumentType();
            // The dialog edits a new IndexLegalField seeded from SelectedGroup and filled with
            // CurrentLegal's values, not CurrentLegal itself, so a cancelled dialog leaves the
            // selection untouched. Id is set to 0 and SUBID to "1".
            viewModel.CurrentItem = new IndexLegalField(SelectedGroup)
                {
                    Id = 0,
                    TemplateId = CurrentLegal.TemplateId,
                    TemplateFormula = CurrentLegal.TemplateFormula,
                    TemplateDocType = CurrentLegal.TemplateDocType,
                    DocumentLegalLookupID = CurrentLegal.DocumentLegalLookupID,
                    DocLegal = CurrentLegal.DocLegal,
                    CaseNumber = CurrentLegal.CaseNumber,
                    RealCaseNumber = CurrentLegal.RealCaseNumber,
                    ParcelId = CurrentLegal.ParcelId,
                    RealParcelId = CurrentLegal.RealParcelId,
                    Description = CurrentLegal.Description,
                    Legal = CurrentLegal.Legal,
                    Comment = CurrentLegal.Comment,
                    Section = CurrentLegal.Section,
                    Township = CurrentLegal.Township,
                    Range = CurrentLegal.Range,
                    AddressLine1 = CurrentLegal.AddressLine1,
                    AddressLine2 = CurrentLegal.AddressLine2,
                    StreetNumber = CurrentLegal.StreetNumber,
                    StreetName = CurrentLegal.StreetName,
                    StreetSuffix = CurrentLegal.StreetSuffix,
                    StreetDirection = CurrentLegal.StreetDirection,
                    City = CurrentLegal.City,
                    State = CurrentLegal.State,
                    Zip = CurrentLegal.Zip,
                    PlatBook = CurrentLegal.PlatBook,
                    PlatPage = CurrentLegal.PlatPage,
                    FolioNumber = CurrentLegal.FolioNumber,
                    FolioType = CurrentLegal.FolioType,
                    Lot = CurrentLegal.Lot,
                    Block = CurrentLegal.Block,
                    Unit = CurrentLegal.Unit,
                    Building = CurrentLegal.Building,
                    OwnerName = CurrentLegal.OwnerName,
                    Jurisdiction = CurrentLegal.Jurisdiction,
                    LevyCode = CurrentLegal.LevyCode,
                    ShortPlatNumber = CurrentLegal.ShortPlatNumber,
                    RightOfWay = CurrentLegal.RightOfWay,
                    Easement = CurrentLegal.Easement,
                    LegalTitle = CurrentLegal.LegalTitle,
                    RegisteredLand = CurrentLegal.RegisteredLand,
                    NENE = CurrentLegal.NENE,
                    NWNE = CurrentLegal.NWNE,
                    SENE = CurrentLegal.SENE,
                    SWNE = CurrentLegal.SWNE,
                    NENW = CurrentLegal.NENW,
                    NWNW = CurrentLegal.NWNW,
                    SENW = CurrentLegal.SENW,
                    SWNW = CurrentLegal.SWNW,
                    NESE = CurrentLegal.NESE,
                    NWSE = CurrentLegal.NWSE,
                    SESE = CurrentLegal.SESE,
                    SWSE = CurrentLegal.SWSE,
                    NESW = CurrentLegal.NESW,
                    NWSW = CurrentLegal.NWSW,
                    SESW = CurrentLegal.SESW,
                    SWSW = CurrentLegal.SWSW,
                    Subdivision = CurrentLegal.Subdivision,
                    Period = CurrentLegal.Period,
                    Week = CurrentLegal.Week,
                    Apt = CurrentLegal.Apt,
                    Tract = CurrentLegal.Tract,
                    Phase = CurrentLegal.Phase,
                    LandLot = CurrentLegal.LandLot,
                    District = CurrentLegal.District,
                    PropertySection = CurrentLegal.PropertySection,
                    Condo = CurrentLegal.Condo,
                    OwnerAddress1 = CurrentLegal.OwnerAddress1,
                    OwnerAddress2 = CurrentLegal.OwnerAddress2,
                    OwnerStreetNumber = CurrentLegal.OwnerStreetNumber,
                    OwnerStreetDirection = CurrentLegal.OwnerStreetDirection,
                    OwnerStreetName = CurrentLegal.OwnerStreetName,
                    OwnerStreetSuffix = CurrentLegal.OwnerStreetSuffix,
                    OwnerState = CurrentLegal.OwnerState,
                    OwnerCity = CurrentLegal.OwnerCity,
                    OwnerZip = CurrentLegal.OwnerZip,
                    TextField1 = CurrentLegal.TextField1,
                    TextField2 = CurrentLegal.TextField2,
                    TextField3 = CurrentLegal.TextField3,
                    TextField4 = CurrentLegal.TextField4,
                    TextField5 = CurrentLegal.TextField5,
                    TextField6 = CurrentLegal.TextField6,
                    TextField7 = CurrentLegal.TextField7,
                    TextField8 = CurrentLegal.TextField8,
                    TextField9 = CurrentLegal.TextField9,
                    TextField10 = CurrentLegal.TextField10,
                    TextField11 = CurrentLegal.TextField11,
                    TextField12 = CurrentLegal.TextField12,
                    TextField13 = CurrentLegal.TextField13,
                    TextField14 = CurrentLegal.TextField14,
                    TextField15 = CurrentLegal.TextField15,
                    TextField16 = CurrentLegal.TextField16,
                    TextField17 = CurrentLegal.TextField17,
                    TextField18 = CurrentLegal.TextField18,
                    TextField19 = CurrentLegal.TextField19,
                    TextField20 = CurrentLegal.TextField20,
                    TextField21 = CurrentLegal.TextField21,
                    TextField22 = CurrentLegal.TextField22,
                    TextField23 = CurrentLegal.TextField23,
                    TextField24 = CurrentLegal.TextField24,
                    TextField25 = CurrentLegal.TextField25,
                    PropertyType = CurrentLegal.PropertyType,
                    GroupNumber = CurrentLegal.GroupNumber,
                    SUBID = "1",
                    ParcelPropertyAppraiserUrl = CurrentLegal.ParcelPropertyAppraiserUrl,
                    ParcelTaxCollectorUrl = CurrentLegal.ParcelTaxCollectorUrl,
                    ShowParcelPropertyAppraiserUrl = CurrentLegal.ShowParcelPropertyAppraiserUrl,
                    ShowParcelTaxCollectorUrl = CurrentLegal.ShowParcelTaxCollectorUrl
                };
            // RequestClose from the view model is the accept path: it sets DialogResult to true
            // before closing, which the callback below checks.
            viewModel.RequestClose +=
                   new Action(() => { view.DialogResult = true; view.Close(); });
            // The static flag is raised for the whole ShowDialog call and lowered in the finally
            // block, even when showing the dialog throws.
            ViewModelLegalGroupEntry.ShowingLegalWindow = true;
            try
            {
                // The callback receives the dialog's view model and reads the edited legal from
                // p.Result.
                _modalDialogService.ShowDialog(view, viewModel, (p =>
                                                                    {
                                                                        // A dialog closed any other way leaves DialogResult
                                                                        // null or false, and nothing is written back.
                                                                        if (!view.DialogResult.HasValue || !view.DialogResult.Value) return;
                                                                        IndexLegalField result = p.Result;
                                                                        // Both the selection and the result are checked for
                                                                        // null before anything is copied.
                                                                        if (CurrentLegal != null && result != null)
                                                                        {
                                                                            // Values are copied field by field onto the existing
                                                                            // object, so CurrentLegal keeps its identity, its
                                                                            // place in Doc.Legals and every field not listed
                                                                            // here, such as Id, SUBID and GroupNumber.
                                                                            CurrentLegal.TemplateId = result.TemplateId;
                                                                            CurrentLegal.TemplateFormula = result.TemplateFormula;
                                                                            CurrentLegal.TemplateDocType = result.TemplateDocType;
                                                                            CurrentLegal.DocumentLegalLookupID = result.DocumentLegalLookupID;
                                                                            CurrentLegal.DocLegal = result.DocLegal;
                                                                            CurrentLegal.CaseNumber = result.CaseNumber;
                                                                            CurrentLegal.RealCaseNumber = result.RealCaseNumber;
                                                                            CurrentLegal.ParcelId = result.ParcelId;
                                                                            CurrentLegal.RealParcelId = result.RealParcelId;
                                                                            CurrentLegal.Description = result.Description;
                                                                            CurrentLegal.Legal = result.Legal;
                                                                            CurrentLegal.Comment = result.Comment;
                                                                            CurrentLegal.Section = result.Section;
                                                                            CurrentLegal.Township = result.Township;
                                                                            CurrentLegal.Range = result.Range;
                                                                            CurrentLegal.AddressLine1 = result.AddressLine1;
                                                                            CurrentLegal.AddressLine2 = result.AddressLine2;
                                                                            CurrentLegal.StreetNumber = result.StreetNumber;
                                                                            CurrentLegal.StreetName = result.StreetName;
                                                                            CurrentLegal.StreetSuffix = result.StreetSuffix;
                                                                            CurrentLegal.StreetDirection = result.StreetDirection;
                                                                            CurrentLegal.City = result.City;
                                                                            CurrentLegal.State = result.State;
                                                                            CurrentLegal.Zip = result.Zip;
                                                                            CurrentLegal.PlatBook = result.PlatBook;
                                                                            CurrentLegal.PlatPage = result.PlatPage;
                                                                            CurrentLegal.FolioNumber = result.FolioNumber;
                                                                            CurrentLegal.FolioType = result.FolioType;
                                                                            CurrentLegal.Lot = result.Lot;
                                                                            CurrentLegal.Block = result.Block;
                                                                            CurrentLegal.Unit = result.Unit;
                                                                            CurrentLegal.Building = result.Building;
                                                                            CurrentLegal.OwnerName = result.OwnerName;
                                                                            CurrentLegal.Jurisdiction = result.Jurisdiction;
                                                                            CurrentLegal.LevyCode = result.LevyCode;
                                                                            CurrentLegal.ShortPlatNumber = result.ShortPlatNumber;
                                                                            CurrentLegal.RightOfWay = result.RightOfWay;
                                                                            CurrentLegal.Easement = result.Easement;
                                                                            CurrentLegal.LegalTitle = result.LegalTitle;
                                                                            CurrentLegal.RegisteredLand = result.RegisteredLand;
                                                                            CurrentLegal.NENE = result.NENE;
                                                                            CurrentLegal.NWNE = result.NWNE;
                                                                            CurrentLegal.SENE = result.SENE;
                                                                            CurrentLegal.SWNE = result.SWNE;
                                                                            CurrentLegal.NENW = result.NENW;
                                                                            CurrentLegal.NWNW = result.NWNW;
                                                                            CurrentLegal.SENW = result.SENW;
                                                                            CurrentLegal.SWNW = result.SWNW;
                                                                            CurrentLegal.NESE = result.NESE;
                                                                            CurrentLegal.NWSE = result.NWSE;
                                                                            CurrentLegal.SESE = result.SESE;
                                                                            CurrentLegal.SWSE = result.SWSE;
                                                                            CurrentLegal.NESW = result.NESW;
                                                                            CurrentLegal.NWSW = result.NWSW;
                                                                            CurrentLegal.SESW = result.SESW;
                                                                            CurrentLegal.SWSW = result.SWSW;
                                                                            CurrentLegal.Subdivision = result.Subdivision;
                                                                            CurrentLegal.Period = result.Period;
                                                                            CurrentLegal.Week = result.Week;
                                                                            CurrentLegal.Apt = result.Apt;
                                                                            CurrentLegal.Tract = result.Tract;
                                                                            CurrentLegal.Phase = result.Phase;
                                                                            CurrentLegal.LandLot = result.LandLot;
                                                                            CurrentLegal.District = result.District;
                                                                            CurrentLegal.PropertySection = result.PropertySection;
                                                                            CurrentLegal.Condo = result.Condo;
                                                                            // These two come from the document, not from the
                                                                            // dialog result.
                                                                            CurrentLegal.ParentIndexField = Doc;
                                                                            CurrentLegal.AllowEditing = Doc.AllowEditing;
                                                                            CurrentLegal.OwnerAddress1 = result.OwnerAddress1;
                                                                            CurrentLegal.OwnerAddress2 = result.OwnerAddress2;
                                                                            CurrentLegal.OwnerStreetNumber = result.OwnerStreetNumber;
                                                                            CurrentLegal.OwnerStreetDirection = result.OwnerStreetDirection;
                                                                            CurrentLegal.OwnerStreetName = result.OwnerStreetName;
                                                                            CurrentLegal.OwnerStreetSuffix = result.OwnerStreetSuffix;
                                                                            CurrentLegal.OwnerState = result.OwnerState;
                                                                            CurrentLegal.OwnerCity = result.OwnerCity;
                                                                            CurrentLegal.OwnerZip = result.OwnerZip;
                                                                            CurrentLegal.TextField1 = result.TextField1;
                                                                            CurrentLegal.TextField2 = result.TextField2;
                                                                            CurrentLegal.TextField3 = result.TextField3;
                                                                            CurrentLegal.TextField4 = result.TextField4;
                                                                            CurrentLegal.TextField5 = result.TextField5;
                                                                            CurrentLegal.TextField6 = result.TextField6;
                                                                            CurrentLegal.TextField7 = result.TextField7;
                                                                            CurrentLegal.TextField8 = result.TextField8;
                                                                            CurrentLegal.TextField9 = result.TextField9;
                                                                            CurrentLegal.TextField10 = result.TextField10;
                                                                            CurrentLegal.TextField11 = result.TextField11;
                                                                            CurrentLegal.TextField12 = result.TextField12;
                                                                            CurrentLegal.TextField13 = result.TextField13;
                                                                            CurrentLegal.TextField14 = result.TextField14;
                                                                            CurrentLegal.TextField15 = result.TextField15;
                                                                            CurrentLegal.TextField16 = result.TextField16;
                                                                            CurrentLegal.TextField17 = result.TextField17;
                                                                            CurrentLegal.TextField18 = result.TextField18;
                                                                            CurrentLegal.TextField19 = result.TextField19;
                                                                            CurrentLegal.TextField20 = result.TextField20;
                                                                            CurrentLegal.TextField21 = result.TextField21;
                                                                            CurrentLegal.TextField22 = result.TextField22;
                                                                            CurrentLegal.TextField23 = result.TextField23;
                                                                            CurrentLegal.TextField24 = result.TextField24;
                                                                            CurrentLegal.TextField25 = result.TextField25;
                                                                            CurrentLegal.PropertyType = result.PropertyType;
                                                                            // Validation and the description recalculation run
                                                                            // after every field is copied; validation uses the
                                                                            // legal document type's field definitions, and the
                                                                            // description uses the formula from GetLegalFormula
                                                                            // and the EmptyLegalRule setting.
                                                                            CurrentLegal.ValidateAllColumns(GetLegalDocumentTypeFields());
                                                                            CurrentLegal.CalculateLegalDocDescription(GetLegalFormula(),Main.Instance().GetSettingValue.EmptyLegalRule);

                                                                            // Notifications, the fee check and the document
                                                                            // update come last, after the legal is revalidated.
                                                                            RaisePropertyChanged(() => CurrentLegal);
                                                                            CheckLegalsForExciseFees();
                                                                            TriggerUpdateDoc();
                                                                        }
                                                                    }
                                                                 ));
              
            }
            finally
            {
                // Runs whether ShowDialog returns or throws.
                ViewModelLegalGroupEntry.ShowingLegalWindow = false;
            }
        }

        /// <summary>
        /// Returns the trimmed DocLegalFormula of the document's type, looked up in DocumentTypes
        /// by _doc.DocumentTypeID; an empty string when no type matches.
        /// </summary>
        private string GetLegalFormula()
        {
            string legalFormula = "";
            DocumentType docType = DocumentTypes.FirstOrDefault(t => t.Id == _doc.DocumentTypeID);
            if (docType != null)
            {
                // Only the first matching type is used.
                return docType.DocLegalFormula.NullSafeTrim();
            }
            return legalFormula;
        }

        #endregion

        /// <summary>
        /// Plain wrapper over _groupLegalFields; the getter returns the stored list itself, so
        /// callers share it.
        /// </summary>
        public List<GroupLegalEntry> GroupLegalFields
        {
            get
            {
                return _groupLegalFields;
            }

            set
            {
                _groupLegalFields = value;
            }
        }

        /// <summary>
        /// Fields for the legal dialog: the stored GroupLegalFields when nothing is selected or the
        /// selected legal has TemplateId 0, otherwise a new list built from the template document
        /// type's fields.
        /// </summary>
        public List<GroupLegalEntry> CurrentLegalGroupLegalFields
        {
            get
            {
                if ((CurrentLegal == null) || (CurrentLegal.TemplateId == 0)) return GroupLegalFields;

                List<GroupLegalEntry> results = new List<GroupLegalEntry>();

                // GetDocumentTypeByID must find a type here, because dt is dereferenced directly.
                DocumentType dt = Main.GetDocumentTypeByID(CurrentLegal.TemplateId);
                // A null DisplayOrder counts as 0; OrderBy is stable, so fields with equal order
                // keep the type's own order.
                foreach (DocumentTypeField @field in dt.DocumentTypeFields.OrderBy(t => t.DisplayOrder.GetValueOrDefault()))
                {
                    results.Add(CreateGroupLegalEntry(@field));
                }

                return results;
            }
        }

        /// <summary>
        /// Same construction as CurrentLegalGroupLegalFields for an explicit template id, with no
        /// fallback for 0; the id must resolve to a document type, and a new list is returned on
        /// each call.
        /// </summary>
        public List<GroupLegalEntry> GetGroupLegalFields(long templateID)
        {
            List<GroupLegalEntry> results = new List<GroupLegalEntry>();

            DocumentType dt = Main.GetDocumentTypeByID(templateID);
            foreach (DocumentTypeField field in dt.DocumentTypeFields.OrderBy(t => t.DisplayOrder.GetValueOrDefault()))
            {
                // Each DocumentTypeField becomes one entry via CreateGroupLegalEntry, in display
                // order.
                results.Add(CreateGroupLegalEntry(field));
            }

            return results;
        }
    }
}
