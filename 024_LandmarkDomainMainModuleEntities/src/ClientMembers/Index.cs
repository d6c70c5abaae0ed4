using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Landmark.Domain.MainModule.Entities.Business
{
    // Members the client's index and verify screens (019 ViewModels/Index, ViewModels/Processes) call on the keyed
    // names and document links: the verify pass's record of the original keying, the parent document, and whether
    // the user may see a confidential document's entries (as IndexLegalField decides it).
    public partial class IndexNameField
    {
        /// <summary>Text between a name's sequence number and the name in name lists.</summary>
        public static string NameSequenceDelimiter { get; set; }

        public int GroupNumber { get; set; }
        public IndexField ParentIndexField { get; set; }
        public bool AllowEditing { get; set; }
        public bool IsIndexMode { get; set; }
        public bool IsVerifyMode { get; set; }

        /// <summary>The name as the first keying stored it; FullName holds the verifier's entry.</summary>
        public string RealFullName { get; set; }
        public string VerifyName { get; set; }
        public long? VerifiedByUserId { get; set; }
        public DateTime? VerifiedDate { get; set; }
        /// <summary>"A" the original was accepted, "R" rejected.</summary>
        public string VerifierAction { get; set; }
        public bool AddedAfterVerify { get; set; }
        public bool DeletedAfterVerify { get; set; }

        public event IndexField.IndexValidationEventHandler ValidationChanged;

        public bool Confidential { get; set; }
        public bool UserCanNotSeeConfidentialField => Confidential && !IndexLegalField.UserHasAccessToConfidentialFields;
        public Visibility ConfidentialVisible => UserCanNotSeeConfidentialField ? Visibility.Visible : Visibility.Collapsed;
    }

    public partial class IndexDocLinkField
    {
        public IndexDocLinkField()
        {
        }

        /// <summary>A link keyed in a group; the group standing for all groups gives 0, as does none.</summary>
        public IndexDocLinkField(IndexGroup group)
        {
            GroupNumber = IndexField.GroupNumberOf(group);
        }

        public long Id { get; set; }
        public IndexField ParentIndexField { get; set; }
        public bool AllowEditing { get; set; }
        public bool IsIndexMode { get; set; }
        public bool IsVerifyMode { get; set; }
        public string RefCFN { get; set; }
        public ICommand DocLinkJumpCommand { get; set; }

        /// <summary>The link as the first keying stored it, kept while the verifier keys it again.</summary>
        public IndexDocLinkField RealInfo { get; set; }
        public string VerifyDisplayText { get; set; }
        public long VerifyRefDocId { get; set; }
        public long? VerifiedByUserId { get; set; }
        public DateTime? VerifiedDate { get; set; }
        /// <summary>"A" the original was accepted, "R" rejected.</summary>
        public string VerifierAction { get; set; }
        public bool AddedAfterVerify { get; set; }
        public bool DeletedAfterVerify { get; set; }

        public event IndexField.IndexValidationEventHandler ValidationChanged;

        public bool Confidential { get; set; }
        public bool UserCanNotSeeConfidentialField => Confidential && !IndexLegalField.UserHasAccessToConfidentialFields;
        public Visibility ConfidentialVisible => UserCanNotSeeConfidentialField ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>A copy of the link's values (RealInfo itself not copied).</summary>
        public IndexDocLinkField Clone()
        {
            var copy = (IndexDocLinkField)MemberwiseClone();
            copy.RealInfo = null;
            return copy;
        }
    }

    // The keyed document's own fields, groups, legals and the verify pass's saved values that the index screens read and set.
    public partial class IndexField : INotifyPropertyChanged, IDataErrorInfo
    {
        public string Error => null;

        /// <summary>"Is required." for a field the index (or verify) pass requires and the keying left empty, as IndexLegalField does for its fields.</summary>
        public string this[string columnName]
        {
            get
            {
                var required = (IsIndexMode && IndexFields.Contains(columnName)) || (IsVerifyMode && VerifyFields.Contains(columnName));
                return required && !DocumentQ.DoesFieldHaveValue(this, columnName) ? "Is required." : null;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event IndexValidationEventHandler ValidationChanged;

        public void RaisePropertyChange(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public BindingList<IndexLegalField> Legals { get; set; } = new BindingList<IndexLegalField>();
        public IndexLegalField AddressLegal { get; set; }
        public IndexLegalField OwnerLegal { get; set; }

        /// <summary>The legals' parcel ids, comma separated, blanks left out.</summary>
        public string AllParcelIds => string.Join(",", Legals.Select(l => l.ParcelId).Where(p => !string.IsNullOrWhiteSpace(p)));

        public long DocumentTypeIDB { get; set; }
        public long _previousDocumentTypeId;
        public long BlindKeyDocumentTypeID { get; set; }
        public string BlindKeyVerifierAction { get; set; }
        public DocCategory Category { get; set; }
        public bool IsIndexMode { get; set; }
        public bool AllowEditing { get; set; }
        private bool _hasMultipleGroups, _showAllGroups;

        /// <summary>Passed on to every legal, whose group columns and display name follow it.</summary>
        public bool HasMultipleGroups
        {
            get { return _hasMultipleGroups; }
            set { _hasMultipleGroups = value; foreach (var legal in Legals) legal.HasMultipleGroups = value; }
        }

        public bool ShowAllGroups
        {
            get { return _showAllGroups; }
            set { _showAllGroups = value; foreach (var legal in Legals) legal.ShowAllGroups = value; }
        }
        public bool VerboseNameLogging { get; set; }
        public bool DontDeleteNames { get; set; }
        public bool IgnoreDocumentCount { get; set; }
        /// <summary>Comma-separated names of the fields kept confidential.</summary>
        public string Confidential { get; set; }

        public decimal? Consideration3 { get; set; }
        public decimal? Consideration4 { get; set; }
        public decimal? Consideration5 { get; set; }
        /// <summary>The considerations as last accepted, put back when a change is refused.</summary>
        public decimal? _prevConsideration1, _prevConsideration2, _prevConsideration3, _prevConsideration4, _prevConsideration5;

        public int AbstractCount { get; set; }
        public int? ItemCount1 { get; set; }
        public int? ItemCount2 { get; set; }
        public int? TranserFormPageCount { get; set; }
        public bool CoverPage { get; set; }
        public bool CoverPageLastPage { get; set; }
        public bool? BitField21 { get; set; }
        public bool? ExpeditedService { get; set; }
        public bool? SpecialHandling { get; set; }
        public DateTime? BrideDOB { get; set; }
        public DateTime? GroomDOB { get; set; }
        public DateTime? PassportDOB { get; set; }
        public bool PassportAdultBook { get; set; }
        public bool PassportAdultCard { get; set; }
        public bool PassportMinorBook { get; set; }
        public bool PassportMinorCard { get; set; }

        public string BookType { get; set; }
        public string Jurisdiction { get; set; }
        public string CityDistrict { get; set; }
        public string ExemptCode { get; set; }
        public string TransferTaxNumber { get; set; }
        public string ETAX_TaxName { get; set; }
        public string ETAX_TaxAddress1 { get; set; }
        public string ETAX_TaxAddress2 { get; set; }
        public string ETAX_TaxCity { get; set; }
        public string ETAX_TaxState { get; set; }
        public string ETAX_TaxZip { get; set; }
        public string POETA_AccountName { get; set; }
        public string POETA_AccountNumber { get; set; }
        public string POETA_Award { get; set; }
        public string POETA_Expenditure { get; set; }
        public string POETA_Organization { get; set; }
        public string POETA_Project { get; set; }
        public string POETA_Task { get; set; }

        /// <summary>Whole years between the two birth dates, 0 when either is missing.</summary>
        public static int AgeDifference(DateTime? date1, DateTime? date2, int maximumYearSpan, int minimumAge)
        {
            if (!date1.HasValue || !date2.HasValue) return 0;
            var older = date1.Value < date2.Value ? date1.Value : date2.Value;
            var younger = date1.Value < date2.Value ? date2.Value : date1.Value;
            var years = younger.Year - older.Year;
            if (younger.AddYears(-years) < older) years--;
            return years;
        }

        /// <summary>
        /// The parties' ages differ by more than maximumYearSpan years while the younger is under minimumAge.
        /// </summary>
        public static bool DatesGreaterThanYearSpanAndLessThanMinAge(DateTime? date1, DateTime? date2, int maximumYearSpan, int minimumAge)
        {
            if (!date1.HasValue || !date2.HasValue) return false;
            var younger = date1.Value > date2.Value ? date1.Value : date2.Value;
            return AgeDifference(date1, date2, maximumYearSpan, minimumAge) > maximumYearSpan && younger.AddYears(minimumAge) > DateTime.Now;
        }

        /// <summary>The group a new entry goes to: 0 (every group) for none or for the group standing for all.</summary>
        public static int GroupNumberOf(IndexGroup group)
        {
            return group == null || group.AllGroup ? 0 : group.GroupNumber;
        }

        public void RaiseDocumentTypeChange()
        {
            RaisePropertyChange("DocumentTypeID");
        }

        // Names: 0 direct, 1 reverse (DocumentName.NameType). New names are numbered after the last one.
        public IndexNameField AddDirectName(IndexGroup group) => AddName(DirectNames, string.Empty, group);
        public IndexNameField AddDirectName(string fullName, IndexGroup group) => AddName(DirectNames, fullName, group);
        public IndexNameField AddReverseName(IndexGroup group) => AddName(ReverseNames, string.Empty, group);
        public IndexNameField AddReverseName(string fullName, IndexGroup group) => AddName(ReverseNames, fullName, group);

        public void AddNames(IEnumerable<DocumentName> names, IndexGroup group)
        {
            foreach (var name in names.ToList())
                AddName(name.NameType.GetValueOrDefault() == 0 ? DirectNames : ReverseNames, name.FullName, group);
        }

        private IndexNameField AddName(BindingList<IndexNameField> names, string fullName, IndexGroup group)
        {
            var name = new IndexNameField
            {
                FullName = fullName,
                GroupNumber = GroupNumberOf(group),
                NameSequence = names.Count + 1,
                NewlyCreated = true,
                ParentIndexField = this,
                IsIndexMode = IsIndexMode,
                IsVerifyMode = IsVerifyMode,
                AllowEditing = AllowEditing,
                AddedAfterVerify = IsVerifyMode
            };
            names.Add(name);
            return name;
        }

        public void RemoveDirectName(IndexNameField name) => RemoveName(DirectNames, name);
        public void RemoveReverseName(IndexNameField name) => RemoveName(ReverseNames, name);
        public void RemoveDirectNames() => DirectNames.Clear();
        public void RemoveReverseNames() => ReverseNames.Clear();

        public void RemoveNames()
        {
            RemoveDirectNames();
            RemoveReverseNames();
        }

        private static void RemoveName(BindingList<IndexNameField> names, IndexNameField name)
        {
            if (name == null || !names.Remove(name)) return;
            Renumber(names);
        }

        /// <summary>Names numbered 1, 2, ... in list order.</summary>
        public void UpdateAllNames()
        {
            Renumber(DirectNames);
            Renumber(ReverseNames);
        }

        private static void Renumber(BindingList<IndexNameField> names)
        {
            for (int i = 0; i < names.Count; i++)
                names[i].NameSequence = i + 1;
        }

        public void SwapNames()
        {
            var direct = DirectNames;
            DirectNames = ReverseNames;
            ReverseNames = direct;
            RaisePropertyChange("DirectNames");
            RaisePropertyChange("ReverseNames");
        }

        /// <summary>Mode 0 replaces the reverse names with copies of the direct names, mode 1 the other way round; each copy is handed to onNew.</summary>
        public void CopyNames(int copyMode, Action<IndexNameField> onNew)
        {
            var from = copyMode == 0 ? DirectNames : ReverseNames;
            var to = copyMode == 0 ? ReverseNames : DirectNames;
            var copies = from.ToList();
            to.Clear();
            foreach (var name in copies)
            {
                var copy = AddName(to, name.FullName, null);
                copy.GroupNumber = name.GroupNumber;
                onNew?.Invoke(copy);
            }
        }

        public void MoveDirectNameUp(IndexNameField name) => Move(DirectNames, name, -1, false);
        public void MoveDirectNameDown(IndexNameField name) => Move(DirectNames, name, 1, false);
        public void MoveDirectNameUpGroup(IndexNameField name) => Move(DirectNames, name, -1, true);
        public void MoveDirectNameDownGroup(IndexNameField name) => Move(DirectNames, name, 1, true);
        public void MoveReverseNameUp(IndexNameField name) => Move(ReverseNames, name, -1, false);
        public void MoveReverseNameDown(IndexNameField name) => Move(ReverseNames, name, 1, false);
        public void MoveReverseNameUpGroup(IndexNameField name) => Move(ReverseNames, name, -1, true);
        public void MoveReverseNameDownGroup(IndexNameField name) => Move(ReverseNames, name, 1, true);

        private static void Move(BindingList<IndexNameField> names, IndexNameField name, int step, bool inGroup)
        {
            if (MoveItem(names, name, step, inGroup ? (Func<IndexNameField, bool>)(n => n.GroupNumber == name.GroupNumber) : null))
                Renumber(names);
        }

        /// <summary>Swaps the item with its nearest neighbour in the given direction (of the same group when sameGroup is given).</summary>
        private static bool MoveItem<T>(BindingList<T> list, T item, int step, Func<T, bool> sameGroup) where T : class
        {
            int from = item == null ? -1 : list.IndexOf(item);
            if (from < 0) return false;
            int to = from + step;
            while (to >= 0 && to < list.Count && sameGroup != null && !sameGroup(list[to])) to += step;
            if (to < 0 || to >= list.Count) return false;
            list[from] = list[to];
            list[to] = item;
            return true;
        }

        // Document links.
        public IndexDocLinkField AddDocLink(IndexGroup group) => AddDocLink(new IndexDocLinkField(group), group);

        public IndexDocLinkField AddDocLink(IndexDocLinkField link, IndexGroup group)
        {
            link.GroupNumber = GroupNumberOf(group);
            link.ParentIndexField = this;
            link.IsIndexMode = IsIndexMode;
            link.IsVerifyMode = IsVerifyMode;
            link.AllowEditing = AllowEditing;
            link.AddedAfterVerify = IsVerifyMode;
            DocLinks.Add(link);
            return link;
        }

        public void RemoveDocLink(IndexDocLinkField link)
        {
            if (link != null) DocLinks.Remove(link);
        }

        public void MoveDocLinkUp(IndexDocLinkField link) => MoveItem(DocLinks, link, -1, null);
        public void MoveDocLinkDown(IndexDocLinkField link) => MoveItem(DocLinks, link, 1, null);
        public void MoveDocLinkUpGroup(IndexDocLinkField link) => MoveItem(DocLinks, link, -1, l => l.GroupNumber == link.GroupNumber);
        public void MoveDocLinkDownGroup(IndexDocLinkField link) => MoveItem(DocLinks, link, 1, l => l.GroupNumber == link.GroupNumber);

        /// <summary>Each link is copied into every other group of the legals that has no link of the same text; each copy is handed to onNew.</summary>
        public void CopyDocLinks(Action<IndexDocLinkField> onNew)
        {
            var groups = Legals.Select(l => l.GroupNumber).Distinct().ToList();
            foreach (var link in DocLinks.ToList())
                foreach (var group in groups.Where(g => g != link.GroupNumber && !DocLinks.Any(l => l.GroupNumber == g && l.DisplayText == link.DisplayText)))
                {
                    var copy = link.Clone();
                    copy.Id = 0;
                    onNew?.Invoke(AddDocLink(copy, new IndexGroup { GroupNumber = group }));
                }
        }

        /// <summary>
        /// Whether the verifier changed the named list against the first keying ("DocLinks", "DirectNames", "ReverseNames"):
        /// an entry added or deleted after verify, or one whose text differs from the original.
        /// </summary>
        public bool VerifyHasBeenModified(string fieldName)
        {
            switch (fieldName)
            {
                case "DocLinks":
                    return DocLinks.Any(l => l.AddedAfterVerify || l.DeletedAfterVerify || (l.RealInfo != null && (l.RealInfo.DisplayText != l.DisplayText || l.RealInfo.RefDocId != l.RefDocId)));
                case "DirectNames":
                    return DirectNames.Any(n => n.AddedAfterVerify || n.DeletedAfterVerify || (n.RealFullName != null && n.RealFullName != n.FullName));
                case "ReverseNames":
                    return ReverseNames.Any(n => n.AddedAfterVerify || n.DeletedAfterVerify || (n.RealFullName != null && n.RealFullName != n.FullName));
            }
            return false;
        }

        // Legals: numbered 1, 2, ... in list order, and within their group.
        public void AddLegal(IndexLegalField legal)
        {
            Legals.Add(legal);
            ReOrderLegals();
        }

        public void ReOrderLegals()
        {
            for (int i = 0; i < Legals.Count; i++)
            {
                Legals[i].Sequence = i + 1;
                Legals[i].GroupSequence = Legals.Take(i + 1).Count(l => l.GroupNumber == Legals[i].GroupNumber);
            }
        }

        public void MoveLegalGroupUp(IndexLegalField legal) => MoveLegal(legal, -1, false);
        public void MoveLegalGroupDown(IndexLegalField legal) => MoveLegal(legal, 1, false);
        public void MoveLegalGroupUpGroup(IndexLegalField legal) => MoveLegal(legal, -1, true);
        public void MoveLegalGroupDownGroup(IndexLegalField legal) => MoveLegal(legal, 1, true);

        private void MoveLegal(IndexLegalField legal, int step, bool inGroup)
        {
            if (MoveItem(Legals, legal, step, inGroup ? (Func<IndexLegalField, bool>)(l => l.GroupNumber == legal.GroupNumber) : null))
                ReOrderLegals();
        }

        /// <summary>The legal text goes to the first legal without one (a new legal when there is none).</summary>
        public void SetLegalFieldLegal(string legalText)
        {
            FirstLegalWithout(l => l.Legal).Legal = legalText;
        }

        public void SetLegalFieldParcelId(string parcelId)
        {
            FirstLegalWithout(l => l.ParcelId).ParcelId = parcelId;
        }

        private IndexLegalField FirstLegalWithout(Func<IndexLegalField, string> value)
        {
            var legal = Legals.FirstOrDefault(l => string.IsNullOrWhiteSpace(value(l)));
            if (legal == null)
            {
                legal = new IndexLegalField();
                AddLegal(legal);
            }
            return legal;
        }

        /// <summary>Every legal's description is worked out from the document type's legal formula and the empty-field rule.</summary>
        public void UpdateCollectionItems(string docLegalFormula, EmptyLegalRule emptyLegalRule)
        {
            foreach (var legal in Legals)
                legal.CalculateLegalDocDescription(docLegalFormula, emptyLegalRule);
        }

        /// <summary>Every legal's description worked out again with the formula and rule last given.</summary>
        public void UpdateCalculatedLegals()
        {
            foreach (var legal in Legals)
                legal.CalculateLegalDocDescription();
        }

        /// <summary>
        /// Marriage documents keep the parties in text fields: the direct name is built from TextField13 (last),
        /// TextField1 (first) and TextField12 (middle), the reverse name from TextField10, TextField18 and TextField19,
        /// as "last{nameComma}first middle"; with trimNamesBetweenCommas the spaces around the comma go.
        /// </summary>
        public void UpdateMarriageNames(bool trimNamesBetweenCommas, string nameComma)
        {
            RemoveNames();
            AddDirectName(MarriageName(TextField1, TextField12, TextField13, trimNamesBetweenCommas, nameComma), null);
            AddReverseName(MarriageName(TextField18, TextField19, TextField10, trimNamesBetweenCommas, nameComma), null);
        }

        private static string MarriageName(string first, string middle, string last, bool trim, string comma)
        {
            var given = string.Join(" ", new[] { first, middle }.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()));
            var separator = trim ? (comma ?? ",").Trim() : comma ?? ",";
            return (last ?? string.Empty).Trim() + (given.Length > 0 ? separator + given : string.Empty);
        }

        /// <summary>The blind-key entries read from the stored document are put back on it before it is saved.</summary>
        public void RestoreBlindKey()
        {
            if (Document == null) return;
            Document.BlindKeyDocumentTypeID = BlindKeyDocumentTypeID;
            Document.BlindKeyVerifierAction = BlindKeyVerifierAction;
        }
    }
}
