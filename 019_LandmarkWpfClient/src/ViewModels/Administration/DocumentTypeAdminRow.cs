/*
 * Presents one DocumentType entity as a read-only grid row. Plain columns pass straight through to
 * the wrapped Item, while id columns are turned into readable text by looking them up in lookup
 * collections assigned from outside. Those collections are dictionaries keyed by id or lists
 * searched by Id, and each must be set before a getter that uses it is read, since none is
 * null-checked. Lookups that find nothing give null, except the belmeTroPriority column, which
 * gives an empty string. The small classes at the end build fixed id/description lists, and the
 * first three match the types of the row's SaveFormats, DocumentCategories and WebFilters lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using System.ComponentModel.DataAnnotations;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    /// <summary>
    /// Item, supplied through the AdminGridRow base, is the DocumentType every getter reads;
    /// nothing here writes to it, so each column is get-only.
    /// </summary>
    public class DocumentTypeAdminRow : AdminGridRow<DocumentType>
    {
        [Display(AutoGenerateField = false)]
        public Dictionary<long, DocumentType> DocumentTypes { get; set; }

        [Display(AutoGenerateField = false)]
        public Dictionary<long, SequenceNumber> SequenceNumbers { get; set; }

        [Display(AutoGenerateField = false)]
        public Dictionary<long, Endorsement> Endorsements { get; set; }

        [Display(AutoGenerateField = false)]
        public List<DocumentCategory> DocumentCategories { get; set; }

        [Display(AutoGenerateField = false)]
        public Dictionary<long, BookType> BookTypes { get; set; }

        [Display(AutoGenerateField = false)]
        public Dictionary<long, GLNumber> GLNumbers { get; set; }

        [Display(AutoGenerateField = false)]
        public List<SaveFormatType> SaveFormats { get; set; }

        [Display(AutoGenerateField = false)]
        public List<WebFilter> WebFilters { get; set; }

        /// <summary>
        /// Keyed by the raw int priority. The values are the text shown in the belmeTroPriority
        /// column.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Dictionary<int, string> belmeTroPriorities { get; set; }

        /// <summary>
        /// Category
        /// </summary>
        public string Category
        {
            get
            {
                // A null Category skips the lookup, so DocumentCategories is only touched when the
                // item has a category; an id absent from the list, such as 3, which GetCategories
                // never adds, also gives null.
                if (Item.Category.HasValue)
                {
                    DocumentCategory oDocumentCategory = DocumentCategories.FirstOrDefault(x => x.Id == Item.Category.Value);
                    if (oDocumentCategory == null) return null;
                    return oDocumentCategory.Description;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Code
        /// </summary>
        public string Code
        {
            get { return Item.Code; }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get { return Item.Description; }
        }

        /// <summary>
        /// BookType
        /// </summary>
        [Display(Name = "Book")]
        public string BookId
        {
            get
            {
                // The null check runs first so the (long) cast never sees a null BookId; an id
                // with no entry in BookTypes shows as null rather than throwing.
                if (Item.BookId != null && BookTypes.ContainsKey((long)Item.BookId))
                {
                    // Books and GL numbers show their Description, whereas the endorsements,
                    // sequence number and child type further down show their Code.
                    return BookTypes[(long)Item.BookId].Description;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// This and the other one-line getters hand back the entity's value unchanged, so a null on
        /// the entity stays null in the row.
        /// </summary>
        public bool? Active
        {
            get { return Item.Active; }
        }

        public bool? PreventBelmeTroing
        {
            get { return Item.PreventBelmeTroing; }
        }

        public bool? PreventInternalBelmeTroing
        {
            get { return Item.PreventInternalBelmeTroing; }
        }

        public bool? HideFromWeb
        {
            get { return Item.HideFromWeb; }
        }

        public string ProgramControl
        {
            get { return Item.ProgramControl; }
        }

        public string StateCode
        {
            get { return Item.StateCode; }
        }

        public string DocLegalFormula
        {
            get { return Item.DocLegalFormula; }
        }

        public int? PublicSecurity
        {
            get { return Item.PublicSecurity; }
        }

        public bool? Recordable
        {
            get { return Item.Recordable; }
        }

        public bool? Redaction
        {
            get { return Item.Redaction; }
        }

        public bool? AutoIndex
        {
            get { return Item.AutoIndex; }
        }

        public bool? SightVerify
        {
            get { return Item.SightVerify; }
        }

        public bool? BlindKeyVerifyDocType
        {
            get { return Item.BlindKeyVerifyDocType; }
        }

        public int? ComplexityLevel
        {
            get { return Item.ComplexityLevel; }
        }

        public int? IndexingComplexityLevel
        {
            get { return Item.IndexingComplexityLevel; }
        }

        public int? NumberOfLabelCopies
        {
            get { return Item.NumberOfLabelCopies; }
        }

        public string ReportCategory
        {
            get { return Item.ReportCategory; }
        }

        /// <summary>
        /// GLNumber
        /// </summary>
        [Display(Name = "GLNumber")]
        public string GLNumberId
        {
            get
            {
                // Same pattern as BookId: a null or unknown GL id gives null, and a known id gives
                // GLNumbers[id].Description.
                if (Item.GLNumberId != null && GLNumbers.ContainsKey((long)Item.GLNumberId))
                {
                    return GLNumbers[(long)Item.GLNumberId].Description;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Returned as the raw number; it is not mapped to the NamePullTypesForDocLink descriptions
        /// here.
        /// </summary>
        public int? DocLinkNamePull
        {
            get { return Item.DocLinkNamePull; }
        }

        public bool? DocLinkPullLegal
        {
            get { return Item.DocLinkPullLegal; }
        }

        public bool? IsMarriageDoc
        {
            get { return Item.IsMarriageDoc; }
        }

        public bool? AllowTransferForm
        {
            get { return Item.AllowTransferForm; }
        }

        public bool? SendToAssessor
        {
            get { return Item.SendToAssessor; }
        }

        /// <summary>
        /// DefaultSaveFormat
        /// </summary>
        public string DefaultSaveFormat
        {
            get
            {
                // Matched against SaveFormats by Id; if that list comes from GetSaveFormats, Ids
                // are SaveFormat enum values and a stored Bit value finds no entry, so it shows as
                // null.
                if (Item.DefaultSaveFormat.HasValue)
                {
                    SaveFormatType oSaveFormateType = SaveFormats.FirstOrDefault(x => x.Id == Item.DefaultSaveFormat.Value);
                    if (oSaveFormateType == null) return null;
                    return oSaveFormateType.Description;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// WebFilter
        /// </summary>
        public string WebFilter
        {
            get
            {
                // With a list from GetWebFilters, 0 shows "Show", 1 shows "Hide", and any other
                // value shows null.
                if (Item.WebFilter.HasValue)
                {
                    WebFilter oWebFilter = WebFilters.FirstOrDefault(x => x.Id == Item.WebFilter.Value);
                    if (oWebFilter == null) return null;
                    return oWebFilter.Description;
                }
                else
                    return null;
            }
        }

        public bool? ForceIntoIndexQueue
        {
            get { return Item.ForceIntoIndexQueue; }
        }

        public string ConfidentialVerbiage
        {
            get { return Item.ConfidentialVerbiage; }
        }

        #region Endorsement

        /// <summary>
        /// FirstPageEndorsement
        /// </summary>
        [Display(Name = "FirstPageEndorsement")]
        public string EndorsementId
        {
            get
            {
                // GetValueOrDefault turns a null id into 0, so an unset endorsement resolves to
                // null unless Endorsements holds key 0; for example, EndorsementId 12 with key 12
                // present returns that endorsement's Code.
                if (Endorsements.ContainsKey((Int64)Item.EndorsementId.GetValueOrDefault()))
                {
                    // The id is read again for the indexer through the same null-to-0 conversion,
                    // so it always matches the key just checked.
                    return Endorsements[(Int64)Item.EndorsementId.GetValueOrDefault()].Code;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// MiddlePagesEndorsement
        /// </summary>
        [Display(Name = "MiddlePagesEndorsement")]
        public string EndorsementMiddlePageId
        {
            // The middle-page, last-page, label, copy-label, cover-page and trailing endorsements
            // repeat the first-page lookup, each on its own id field.
            get
            {
                if (Endorsements.ContainsKey((Int64)Item.EndorsementMiddlePageId.GetValueOrDefault()))
                {
                    return Endorsements[(Int64)Item.EndorsementMiddlePageId.GetValueOrDefault()].Code;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// LastPageEndorsement
        /// </summary>
        [Display(Name = "LastPageEndorsement")]
        public string EndorsementLastPageId
        {
            get
            {
                if (Endorsements.ContainsKey((Int64)Item.EndorsementLastPageId.GetValueOrDefault()))
                {
                    return Endorsements[(Int64)Item.EndorsementLastPageId.GetValueOrDefault()].Code;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// LabelEndorsement
        /// </summary>
        [Display(Name = "LabelEndorsement")]
        public string EndorsementLabelId
        {
            get
            {
                if (Endorsements.ContainsKey((Int64)Item.EndorsementLabelId.GetValueOrDefault()))
                {
                    return Endorsements[(Int64)Item.EndorsementLabelId.GetValueOrDefault()].Code;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// CopyLabelEndorsement
        /// </summary>
        [Display(Name = "CopyLabelEndorsement")]
        public string EndorsementCopyLabelId
        {
            get
            {
                if (Endorsements.ContainsKey((Int64)Item.EndorsementCopyLabelId.GetValueOrDefault()))
                {
                    return Endorsements[(Int64)Item.EndorsementCopyLabelId.GetValueOrDefault()].Code;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// CoverPageEndorsement
        /// </summary>
        [Display(Name = "CoverPageEndorsement")]
        public string EndorsementCoverPageId
        {
            get
            {
                if (Endorsements.ContainsKey((Int64)Item.EndorsementCoverPageId.GetValueOrDefault()))
                {
                    return Endorsements[(Int64)Item.EndorsementCoverPageId.GetValueOrDefault()].Code;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// TrailingEndorsement
        /// </summary>
        [Display(Name = "TrailingEndorsement")]
        public string EndorsementTrailingPageId
        {
            get
            {
                if (Endorsements.ContainsKey((Int64)Item.EndorsementTrailingPageId.GetValueOrDefault()))
                {
                    return Endorsements[(Int64)Item.EndorsementTrailingPageId.GetValueOrDefault()].Code;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// TransferFormSequence
        /// </summary>
        [Display(Name = "TransferFormSequence")]
        public string TransferFormSequenceId
        {
            get
            {
                // Resolved against SequenceNumbers instead of Endorsements, but with the same
                // null-to-0 rule and a Code result.
                if (SequenceNumbers.ContainsKey((Int64)Item.TransferFormSequenceId.GetValueOrDefault()))
                {
                    return SequenceNumbers[(Int64)Item.TransferFormSequenceId.GetValueOrDefault()].Code;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// ChildDocumentType
        /// </summary>
        [Display(Name = "ChildDocumentType")]
        public string ChildDocumentTypeId
        {
            get
            {
                // Looks the child id up in DocumentTypes, the same entity type this row wraps, and
                // shows that type's Code; a null id is looked up as 0.
                if (DocumentTypes.ContainsKey((Int64)Item.ChildDocumentTypeId.GetValueOrDefault()))
                {
                    return DocumentTypes[(Int64)Item.ChildDocumentTypeId.GetValueOrDefault()].Code;
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion

        /// <summary>
        /// RegisteredLand
        /// </summary>
        [Display(Name = "RegisteredLand")]
        public bool? RegisteredLand
        {
            get { return Item.RegisteredLand; }
        }

        /// <summary>
        /// ShowMargins
        /// </summary>
        [Display(Name = "ShowMargins")]
        public bool? ShowMargins
        {
            get { return Item.ShowMargins; }
        }

        /// <summary>
        /// DisallowFillPage
        /// </summary>
        [Display(Name = "DisallowFillPage")]
        public bool? DisallowFillPage
        {
            get { return Item.DisallowFillPage; }
        }

        /// <summary>
        /// RightName
        /// </summary>
        public string RightName
        {
            get { return Item.RightName; }
        }

        /// <summary>
        /// QCAllNotAllowed
        /// </summary>
        public bool? QCAllNotAllowed
        {
            get { return Item.QCAllNotAllowed; }
        }

        /// <summary>
        /// belmeTroPriority
        /// </summary>
        public string belmeTroPriority
        {
            get
            {
                // A null priority is looked up as 0, and a missing key gives string.Empty rather
                // than null; for example, priority 2 with an entry for 2 shows that entry's text.
                if (!belmeTroPriorities.ContainsKey(Item.belmeTroPriority.GetValueOrDefault())) return string.Empty;
                return belmeTroPriorities[Item.belmeTroPriority.GetValueOrDefault()];
            }
        }

        /// <summary>
        /// FreeViewOnWeb
        /// </summary>
        public bool? FreeViewOnWeb
        {
            get { return Item.FreeViewOnWeb; }
        }

        /// <summary>
        /// TransactionAlert
        /// </summary>
        public string TransactionAlert
        {
            get { return Item.TransactionAlert; }
        }

        /// <summary>
        /// MarriageAssignCfnAtPost
        /// </summary>
        public bool? MarriageAssignCfnAtPost
        {
            get { return Item.MarriageAssignCfnAtPost; }
        }
    }

    /// <summary>
    /// Id/description pair for a save format, with Id holding the integer value of a SaveFormat
    /// enum member.
    /// </summary>
    public class SaveFormatType
    {
        public int Id { get; set; }
        public string Description { get; set; }

        public static List<SaveFormatType> GetSaveFormats()
        {
            // Builds a new list on every call, with one entry per SaveFormat member in
            // Enum.GetValues order except Bit, using the member name as its Description.
            return Enum.GetValues(typeof(SaveFormat))
                .Cast<SaveFormat>().Where(x => x != SaveFormat.Bit)
                .Select(x => new SaveFormatType
                {
                    Id = (int)x,
                    Description = x.ToString()
                }).ToList();
        }
    }

    public class DocumentCategory
    {
        public int Id { get; set; }
        public string Description { get; set; }

        public static List<DocumentCategory> GetCategories()
        {
            // Returns a fresh list on each call. The ids are fixed and not contiguous (0, 1, 2, 4,
            // 5, 7, 8), so lookups must go by Id, never by list position.
            List<DocumentCategory> list = new List<DocumentCategory>();
            DocumentCategory oDocumentCategory = new DocumentCategory { Id = 0, Description = "Recordable" };
            list.Add(oDocumentCategory);
            oDocumentCategory = new DocumentCategory { Id = 1, Description = "Misc" };
            list.Add(oDocumentCategory);
            oDocumentCategory = new DocumentCategory { Id = 2, Description = "Payment" };
            list.Add(oDocumentCategory);
            oDocumentCategory = new DocumentCategory { Id = 4, Description = "Marriage License" };
            list.Add(oDocumentCategory);
            // Project (Id 5) is added only when the EnableProjectSearch setting is on at the
            // moment of the call, so a row whose category is 5 shows null while it is off.
            if (Main.Instance().GetSettingValue.EnableProjectSearch)
            {
                oDocumentCategory = new DocumentCategory { Id = 5, Description = "Project" };
                list.Add(oDocumentCategory);
            }
            oDocumentCategory = new DocumentCategory { Id = 7, Description = "Transfer Bond" };
            list.Add(oDocumentCategory);
            oDocumentCategory = new DocumentCategory { Id = 8, Description = "Condo Deposit" };
            list.Add(oDocumentCategory);
            return list;
        }
    }

    public class WebFilter
    {
        public int Id { get; set; }
        public string Description { get; set; }

        public static List<WebFilter> GetWebFilters()
        {
            // Builds a new two-entry list on each call: 0 is Show and 1 is Hide.
            List<WebFilter> list = new List<WebFilter>();
            WebFilter oWebFilter = new WebFilter { Id = 0, Description = "Show" };
            list.Add(oWebFilter);
            oWebFilter = new WebFilter { Id = 1, Description = "Hide" };
            list.Add(oWebFilter);
            return list;
        }
    }

    /// <summary>
    /// Fixed list of the seven doc-link name-pull choices, ids 0 to 6.
    /// </summary>
    public class NamePullTypesForDocLink
    {
        public int Id { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Backing cache for DocLinkNamePullTypes; it stays null until the first read.
        /// </summary>
        private static List<NamePullTypesForDocLink> _docLinkNamePullTypes;

        public static List<NamePullTypesForDocLink> DocLinkNamePullTypes
        {
            get
            {
                // The list is built on first access and then reused, so every caller gets the same
                // instance and any change one caller makes to it is seen by later callers.
                if (_docLinkNamePullTypes == null)
                {
                    _docLinkNamePullTypes = new List<NamePullTypesForDocLink>();
                    _docLinkNamePullTypes.Add(new NamePullTypesForDocLink { Id = 0, Description = "Dont Pull Names" });
                    _docLinkNamePullTypes.Add(new NamePullTypesForDocLink { Id = 1, Description = "Pull Both Names and Swap" });
                    _docLinkNamePullTypes.Add(new NamePullTypesForDocLink { Id = 2, Description = "Pull Both Names" });
                    _docLinkNamePullTypes.Add(new NamePullTypesForDocLink { Id = 3, Description = "Pull Direct Names and Swap" });
                    _docLinkNamePullTypes.Add(new NamePullTypesForDocLink { Id = 4, Description = "Pull Direct Names" });
                    _docLinkNamePullTypes.Add(new NamePullTypesForDocLink { Id = 5, Description = "Pull Reverse Names and Swap" });
                    _docLinkNamePullTypes.Add(new NamePullTypesForDocLink { Id = 6, Description = "Pull Reverse Names" });
                }
                return _docLinkNamePullTypes;
            }
        }

    }

}
