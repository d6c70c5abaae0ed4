using System;
using System.Linq;
using Landmark.Domain.MainModule.Entities.Business.Services.REET;

namespace Landmark.Domain.MainModule.Entities
{
    // Members the client's start, hub and shared screens (019 Main, NavigationController, the root view models,
    // Models, TrieData) call on the entities.
    public partial class LogInfo
    {
        /// <summary>The error row of an exception the client caught, stamped now for the signed-in user.</summary>
        public static LogInfo CreateNew(Exception ex, long userId)
        {
            var log = CreateNew(ex.Message, "ERROR");
            log.LogStack = ex.ToString();
            log.LogSource = ex.Source;
            log.CreateByUserId = userId;
            return log;
        }
    }

    public partial class Document
    {
        /// <summary>Set by the client at start when it runs in chronicle mode.</summary>
        public static bool ChronicleMode { get; set; }

        /// <summary>The county this office records for, the home row of the county worksheet.</summary>
        public static string CountyName { get; set; }

        /// <summary>The document's own recording properties (clerk file number, book and page, type, states).</summary>
        public Document MainProps()
        {
            return this;
        }

        public bool IsMarriageDoc()
        {
            return Category.GetValueOrDefault() == (int)DocumentCategory.Marriage;
        }

        /// <summary>Gives the document a county worksheet with a row for the home county (CountyName) first.</summary>
        public void UpdateCountyWorksheetReetAmounts()
        {
            if (CountyWorksheet == null)
                CountyWorksheet = new ReetWorksheet();
            if (!CountyWorksheet.Amounts.Any(a => string.Equals(a.COUNTY_NAME, CountyName, StringComparison.OrdinalIgnoreCase)))
                CountyWorksheet.Amounts.Insert(0, new ReetWorksheetAmounts { COUNTY_NAME = CountyName });
        }
    }

    public partial class Endorsement
    {
        /// <summary>The image file (stamp size) as it was before the user sized an HTML stamp.</summary>
        public string ImageFileBackup { get; set; }
        public bool ImageFileBackupSet { get; set; }
    }

    // The cash drop's counts as the cash tendered dialog totals them: each line is the count times the face value.
    public partial class CashDrop : ICashDenominations
    {
        public decimal Total100Dollar => (Dollar_100 ?? 0) * 100m;
        public decimal Total50Dollar => (Dollar_50 ?? 0) * 50m;
        public decimal Total20Dollar => (Dollar_20 ?? 0) * 20m;
        public decimal Total10Dollar => (Dollar_10 ?? 0) * 10m;
        public decimal Total5Dollar => (Dollar_5 ?? 0) * 5m;
        public decimal Total2Dollar => (Dollar_2 ?? 0) * 2m;
        public decimal Total1Dollar => Dollar_1 ?? 0;
        public decimal Total100Cent => Cent_100 ?? 0;
        public decimal Total50Cent => (Cent_50 ?? 0) * 0.50m;
        public decimal Total25Cent => (Cent_25 ?? 0) * 0.25m;
        public decimal Total10Cent => (Cent_10 ?? 0) * 0.10m;
        public decimal Total5Cent => (Cent_5 ?? 0) * 0.05m;
        public decimal Total1Cent => (Cent_1 ?? 0) * 0.01m;

        public decimal TotalDenominations => Total100Dollar + Total50Dollar + Total20Dollar + Total10Dollar + Total5Dollar + Total2Dollar + Total1Dollar
            + Total100Cent + Total50Cent + Total25Cent + Total10Cent + Total5Cent + Total1Cent;
    }

    public partial class SearchResult
    {
        /// <summary>Marks the row's thumbnail as requested, so a later pass does not queue it again.</summary>
        public void StartLoadingThumbnail()
        {
            ThumbnailLoading = true;
        }
    }

    // The check fields dialog edits the payee fields in place; afterwards their owners tell bound views to read them again.
    public partial class Refund
    {
        public void OnFieldSizeInfoChange()
        {
            OnNavigationPropertyChanged(string.Empty);
        }
    }

    public partial class CheckRequest
    {
        public void OnFieldSizeInfoChange()
        {
            OnNavigationPropertyChanged(string.Empty);
        }
    }

    public partial class ReceiptPayment
    {
        public void OnFieldSizeInfoChange()
        {
            OnNavigationPropertyChanged(string.Empty);
        }
    }
}

namespace Landmark.Domain.MainModule.Entities.Business
{
    // The sign-in sets the confidential-field access on every keyed field type; names and links read the legal field's.
    public partial class IndexNameField
    {
        public static bool UserHasAccessToConfidentialFields
        {
            get { return IndexLegalField.UserHasAccessToConfidentialFields; }
            set { IndexLegalField.UserHasAccessToConfidentialFields = value; }
        }
    }

    public partial class IndexDocLinkField
    {
        public static bool UserHasAccessToConfidentialFields
        {
            get { return IndexLegalField.UserHasAccessToConfidentialFields; }
            set { IndexLegalField.UserHasAccessToConfidentialFields = value; }
        }
    }

    public partial class IndexField
    {
        /// <summary>The county worksheet of the excise tax affidavit as XML, written by the REET counties window.</summary>
        public string ETAX_CountyWorksheet { get; set; }
    }
}
