using System;
using System.Collections.ObjectModel;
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
    public partial class IndexField : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event IndexValidationEventHandler ValidationChanged;

        public void RaisePropertyChange(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public ObservableCollection<IndexLegalField> Legals { get; set; } = new ObservableCollection<IndexLegalField>();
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
        public bool HasMultipleGroups { get; set; }
        public bool ShowAllGroups { get; set; }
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
    }
}
