/*
 * Drives an editable grid of document types. The constructor sets the delegates the base class
 * calls: GetAdminItems loads the rows, CreateItem builds a blank entity, SetExtraLists hands each
 * row its lookup dictionaries, and CreateColumns picks the column layout. Lookup data is fetched
 * lazily on first read and then kept in fields for the life of the view model, so every row shares
 * the same instances. Main.InChronicleMode chooses between a short and a full column set. Deleting
 * goes straight to the document type service, and the duplicate command saves the selected row,
 * copies it into a new row and saves that too.
 */
namespace Landmark.Wpf.Client.ViewModels.Administration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using Domain.MainModule.Entities;
    using ViewModel;
    using Views.Administration;

    public class ViewModelDocumentTypes : ViewModelAdministrationBase<DocumentType, DocumentTypeAdminRow>
    {
        /// <summary>
        /// Backing fields for the lazy properties below. Null means not yet loaded, and nothing
        /// here resets them, so data changed elsewhere is only seen by a new view model.
        /// </summary>
        private Dictionary<long, DocumentType> _documentTypes;
        private Dictionary<int, string> _belmeTroPriorities;
        private Dictionary<long, SequenceNumber> _sequenceNumbers;
        private List<SequenceNumber> _sequenceNumbersList;
        private List<NamePullTypesForDocLink> _docLinkNamePullTypes;
        private List<DocumentCategory> _documentCategories;
        private List<BookType> _bookTypesList;
        private Dictionary<long, BookType> _bookTypes;
        private List<GLNumber> _glNumbersList;
        private Dictionary<long, GLNumber> _glNumbers;
        private List<SaveFormatType> _saveFormats;
        private List<WebFilter> _webFilters;
        private Dictionary<long, Endorsement> _endorsements;

        public ViewModelDocumentTypes(string header) : base(header)
        {
            // Builds the defaults for a row added in the grid: an empty Code, Active on, most
            // flags off, a TIFF save format, one label copy and Normal priority. Properties not
            // set here keep whatever the entity gives them.
            CreateItem = () => new DocumentType()
            {
                Code = "",
                Active = true,
                SightVerify = false,
                HideFromWeb = false,
                Recordable = false,
                Redaction = false,
                DocLinkPullLegal = false,
                DocLinkNamePull = (int)Index.DocLinkNamePull.DontPullNames,
                IsMarriageDoc = false,
                PreventBelmeTroing = false,
                AllowTransferForm = false,
                SendToAssessor = false,
                DefaultSaveFormat = (int)SaveFormat.Tiff,
                NumberOfLabelCopies = 1,
                RegisteredLand = false,
                AutoIndex = false,
                DisallowFillPage = false,
                RequireGroupLegal = false,
                belmeTroPriority = (int) Domain.MainModule.Entities.belmeTroPriority.Normal,
                BlindKeyVerifyDocType = false,
                PreventInternalBelmeTroing = false,
            };

            // Runs once per row. The first call triggers each lazy load and later rows get the
            // same cached objects, so rows never hold separate copies of a lookup.
            SetExtraLists = row =>
            {
                row.BookTypes = BookTypes;
                row.DocumentCategories = DocumentCategories;
                row.GLNumbers = GLNumbers;
                row.SaveFormats = SaveFormats;
                row.WebFilters = WebFilters;
                row.Endorsements = Endorsements;
                row.SequenceNumbers = SequenceNumbers;
                row.DocumentTypes = DocumentTypes;
                row.belmeTroPriorities = belmeTroPriorities;
            };

            // Re-queried on each call, unlike the cached lookups, and drops every document type
            // whose Category equals 6 before the grid sees it.
            GetAdminItems = () => Main.Instance().DocTypeService.GetDocumentTypes().Where(t => t.Category != 6).ToList();
            // The base qualifier assigns the inherited delegate rather than the method of the same
            // name in this class. The lambda then forwards the row to that method.
            base.CreateColumns = row => CreateColumns(row);
        }

        /// <summary>
        /// Returns the column chain for one row. Combo box columns take a source list and the
        /// member shown as text. Where a fourth argument is given, it replaces the default header
        /// or binding label, as with "Recording Complexity".
        /// </summary>
        public AdminColumns<DocumentType> CreateColumns(DocumentTypeAdminRow row)
        {
            // In chronicle mode only the basic identity, visibility, format and project field
            // columns appear. Fields edited only in the full layout keep their stored values.
            if (Main.InChronicleMode)
            {
                // Ten columns. The child button column opens DocumentTypeFieldsView for the row's
                // item and here is labelled "Project Fields".
                return new AdminColumns<DocumentType>(row)
                        .CreateNewColumn("Category", AdminColumnTemplate.AdministrationComboBoxTemplate, DocumentCategories, null, "Description")
                        .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewColumn("Active", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("HideFromWeb", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("ProgramControl", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewColumn("ReportCategory", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewColumn("DefaultSaveFormat", AdminColumnTemplate.AdministrationComboBoxTemplate, SaveFormats, null, "Description")
                        .CreateNewChildButtonColumn("DocumentTypeFields", x => x,
                            ((item, closeWindow) => new DocumentTypeFieldsView(item, closeWindow)),
                            "Project Fields")
                        .CreateNewColumn("RightName", AdminColumnTemplate.AdministrationTextTemplate);
            }
            else
            {
                // The full layout adds book, GL number, sequence and endorsement pickers plus the
                // fees child window. The endorsement and child type combos read Main.Endorsements
                // and Main.DocumentTypes directly, not the cached dictionaries. The priority combo
                // gets the enum pairs sorted by key, showing "Value" and storing "Key".
                return new AdminColumns<DocumentType>(row)
                        .CreateNewColumn("Category", AdminColumnTemplate.AdministrationComboBoxTemplate, DocumentCategories, null, "Description")
                        .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewColumn("BookId", AdminColumnTemplate.AdministrationComboBoxTemplate, BookTypesList, "Book", "Description")
                        .CreateNewColumn("Active", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("HideFromWeb", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("ProgramControl", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewColumn("StateCode", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewColumn("DocLegalFormula", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewColumn("PublicSecurity", AdminColumnTemplate.AdministrationNumberTemplate)
                        .CreateNewColumn("Recordable", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("Redaction", AdminColumnTemplate.AdministrationCheckboxTemplate, null, "SendToRedaction")
                        .CreateNewColumn("AutoIndex", AdminColumnTemplate.AdministrationCheckboxTemplate, null, "SendToAutoIndex")
                        .CreateNewColumn("SightVerify", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("BlindKeyVerifyDocType", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("DocLinkNamePull", AdminColumnTemplate.AdministrationComboBoxTemplate, DocLinkNamePullTypes, null, "Description")
                        .CreateNewColumn("DocLinkPullLegal", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("IsMarriageDoc", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("AllowTransferForm", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("SendToAssessor", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("PreventBelmeTroing", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("PreventInternalBelmeTroing", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("ForceIntoIndexQueue", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("ComplexityLevel", AdminColumnTemplate.AdministrationNumberTemplate, null, "Recording Complexity")
                        .CreateNewColumn("IndexingComplexityLevel", AdminColumnTemplate.AdministrationNumberTemplate, null, "Indexing Complexity")
                        .CreateNewColumn("NumberOfLabelCopies", AdminColumnTemplate.AdministrationNumberTemplate)
                        .CreateNewColumn("ReportCategory", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewColumn("DefaultSaveFormat", AdminColumnTemplate.AdministrationComboBoxTemplate, SaveFormats, null, "Description")
                        .CreateNewColumn("WebFilter", AdminColumnTemplate.AdministrationComboBoxTemplate, WebFilters, null, "Description")
                        .CreateNewColumn("GLNumberId", AdminColumnTemplate.AdministrationComboBoxTemplate, GLNumbersList, "GLNumber", "Description")
                        .CreateNewColumn("ConfidentialVerbiage", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewChildButtonColumn("DocumentTypeFields", x => x,
                            ((item, closeWindow) => new DocumentTypeFieldsView(item, closeWindow)))
                        .CreateNewChildButtonColumn("DocumentTypeFees", x => x,
                            ((item, closeWindow) => new DocumentTypeFeesView(item, closeWindow)))
                        .CreateNewColumn("EndorsementId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "FirstPageEndorsement", "Code")
                        .CreateNewColumn("EndorsementMiddlePageId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "MiddlePagesEndorsement", "Code")
                        .CreateNewColumn("EndorsementLastPageId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "LastPageEndorsement", "Code")
                        .CreateNewColumn("EndorsementLabelId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "LabelEndorsement", "Code")
                        .CreateNewColumn("EndorsementCopyLabelId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "CopyLabelEndorsement", "Code")
                        .CreateNewColumn("EndorsementCoverPageId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "CoverPageEndorsement", "Code")
                        .CreateNewColumn("EndorsementTrailingPageId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "TrailingEndorsement", "Code")
                        .CreateNewColumn("TransferFormSequenceId", AdminColumnTemplate.AdministrationComboBoxTemplate, SequenceNumbersList, "TransferFormSequence", "Code")
                        .CreateNewColumn("ChildDocumentTypeId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.DocumentTypes, "ChildDocumentType", "Code")
                        .CreateNewColumn("PrintLabelPerPage", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("MarriageAssignCfnAtPost", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("WebHidePages", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewColumn("RegisteredLand", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("belmeTroWebPrompt", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewColumn("ShowMargins", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("DisallowFillPage", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("RequireGroupLegal", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("BookNumberSequenceId", AdminColumnTemplate.AdministrationComboBoxTemplate, SequenceNumbersList, "BookNumberSequence", "Code")
                        .CreateNewColumn("PageNumberSequenceId", AdminColumnTemplate.AdministrationComboBoxTemplate, SequenceNumbersList, "PageNumberSequence", "Code")
                        .CreateNewColumn("CFNSequenceId", AdminColumnTemplate.AdministrationComboBoxTemplate, SequenceNumbersList, "CFNSequence", "Code")
                        .CreateNewColumn("MaxPageCount", AdminColumnTemplate.AdministrationNumberTemplate, null, "Max Page Count")
                        .CreateNewColumn("AllowedOveragePageCount", AdminColumnTemplate.AdministrationNumberTemplate, null, "Allowed Overage Page Count")
                        .CreateNewColumn("RightName", AdminColumnTemplate.AdministrationTextTemplate)
                        .CreateNewColumn("QCAllNotAllowed", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("belmeTroPriority", AdminColumnTemplate.AdministrationComboBoxTemplate, belmeTroPriorities.OrderBy(x => x.Key), null, "Value", "Key")
                        .CreateNewColumn("FreeViewOnWeb", AdminColumnTemplate.AdministrationCheckboxTemplate)
                        .CreateNewColumn("TransactionAlert", AdminColumnTemplate.AdministrationTextTemplate);
            }
        }

        /// <summary>
        /// Only calls the service here. Removing the row from the grid is left to the caller in the
        /// base class.
        /// </summary>
        public override void DeleteItem(DocumentType item)
        {
            Main.Instance().DocTypeService.DeleteDocumentType(item);
        }

        /// <summary>
        /// An Id-keyed lookup over Main.DocumentTypes, handed to rows. ToDictionary throws if two
        /// entries share an Id, so Ids from that source must be unique.
        /// </summary>
        private Dictionary<long, DocumentType> DocumentTypes => _documentTypes ?? (_documentTypes = Main.DocumentTypes.ToDictionary(x => x.Id));

        /// <summary>
        /// The dictionary is built from the belmeTroPriority enum, keyed by its integer value with
        /// the member name as display text. This is the same integer stored in
        /// DocumentType.belmeTroPriority, which lets the combo box bind a stored number to a name.
        /// It is built once per view model.
        /// </summary>
        private Dictionary<int, string> belmeTroPriorities {
            get {
                if (_belmeTroPriorities == null)
                {
                    _belmeTroPriorities = new Dictionary<int, string>();
                    foreach (belmeTroPriority priority in Enum.GetValues(typeof(belmeTroPriority)))
                        _belmeTroPriorities.Add((int)priority, priority.ToString());
                }
                return _belmeTroPriorities;
            }
        }

        /// <summary>
        /// Built from the cached list, not a second fetch, so the dictionary and the sequence combo
        /// columns refer to the same SequenceNumber objects.
        /// </summary>
        private Dictionary<long, SequenceNumber> SequenceNumbers => _sequenceNumbers ?? (_sequenceNumbers = SequenceNumbersList.ToDictionary(x => x.Id));
        
        /// <summary>
        /// A single GetAll call on first read feeds both the sequence columns and the
        /// SequenceNumbers dictionary.
        /// </summary>
        private List<SequenceNumber> SequenceNumbersList => _sequenceNumbersList ?? (_sequenceNumbersList = Main<SequenceNumber>.GetAll());

        /// <summary>
        /// Reuses the list exposed by NamePullTypesForDocLink. That list is the source of the
        /// DocLinkNamePull combo, whose new-item default is DontPullNames.
        /// </summary>
        private List<NamePullTypesForDocLink> DocLinkNamePullTypes => _docLinkNamePullTypes ?? (_docLinkNamePullTypes = NamePullTypesForDocLink.DocLinkNamePullTypes);

        /// <summary>
        /// Feeds the Category combo in both layouts and each row's DocumentCategories.
        /// </summary>
        private List<DocumentCategory> DocumentCategories => _documentCategories ?? (_documentCategories = DocumentCategory.GetCategories());

        /// <summary>
        /// Fetched once from the book type service; the BookId combo binds to this list and
        /// BookTypes indexes it.
        /// </summary>
        private List<BookType> BookTypesList => _bookTypesList ?? (_bookTypesList = Main.Instance().BookTypeService.BookTypeList());

        /// <summary>
        /// Id-keyed view of BookTypesList, so it holds the same objects as the BookId combo.
        /// Duplicate Ids make ToDictionary throw.
        /// </summary>
        private Dictionary<long, BookType> BookTypes => _bookTypes ?? (_bookTypes = BookTypesList.ToDictionary(x => x.Id));

        /// <summary>
        /// One GetAll on first read, shared by the GLNumberId combo and the GLNumbers dictionary.
        /// </summary>
        private List<GLNumber> GLNumbersList => _glNumbersList ?? (_glNumbersList = Main<GLNumber>.GetAll());

        /// <summary>
        /// Id-keyed view of GLNumbersList. If the list is empty, the dictionary is empty too and
        /// nothing throws.
        /// </summary>
        private Dictionary<long, GLNumber> GLNumbers => _glNumbers ?? (_glNumbers = GLNumbersList.ToDictionary(x => x.Id));

        /// <summary>
        /// Source for the DefaultSaveFormat combo in both layouts; new items start at the TIFF
        /// entry.
        /// </summary>
        private List<SaveFormatType> SaveFormats => _saveFormats ?? (_saveFormats = SaveFormatType.GetSaveFormats());

        /// <summary>
        /// Feeds the WebFilter combo, which appears only in the full layout.
        /// </summary>
        private List<WebFilter> WebFilters => _webFilters ?? (_webFilters = WebFilter.GetWebFilters());

        /// <summary>
        /// Row lookup keyed by Id. The endorsement columns themselves bind to Main.Endorsements, so
        /// both views start from the same source.
        /// </summary>
        private Dictionary<long, Endorsement> Endorsements => _endorsements ?? (_endorsements = Main.Endorsements.ToDictionary(x => x.Id));

        /// <summary>
        /// Each read wraps Duplicate in a new command object; nothing is cached between reads.
        /// </summary>
        public ICommand DuplicateCommand => new SimpleDelegateCommand(Duplicate);

        /// <summary>
        /// Adds a copy of the selected document type as a new row and selects it. For example, Code
        /// "DEED" and Description "Deed" become "DEEDCopy" and "DeedCopy".
        /// </summary>
        private void Duplicate()
        {
            // With no selection there is nothing to copy, so the command does nothing and no save
            // is attempted.
            if (CurrentItem == null) return;
            // Pending edits on the selected row are saved first, before that row stops being
            // CurrentItem.
            SaveCurrentItem(CurrentItem);
            // Copies without IDs, so saving the copy creates a new record instead of overwriting
            // the source.
            var t = CurrentItem.Item.CopyWithoutIDs();
            // String concatenation treats a null Code as empty, so a null becomes just "Copy". The
            // suffix is not checked for clashes, so duplicating twice gives two rows with the same
            // Code.
            t.Code += "Copy";
            t.Description += "Copy";
            // CreateNewRow is used rather than building the row directly, so the copy is set up
            // the same way as other rows.
            var newRow = CreateNewRow(t);
            AdministrationRows.Add(newRow);
            // Selecting the new row first makes the following SaveCurrentItem act on the copy, not
            // the source.
            CurrentItem = newRow;
            SaveCurrentItem(CurrentItem);
        }
    }
}
