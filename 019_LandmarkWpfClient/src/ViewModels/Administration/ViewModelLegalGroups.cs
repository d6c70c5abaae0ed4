/*
 * Manages legal groups, which are DocumentType records whose Category is 6, in an administration
 * grid. The constructor gives the base view model a template for new records and a hook that hands
 * every row a shared Id-to-DocumentType lookup. It also supplies a loader that keeps only category
 * 6 and a column builder whose last column opens the legal field editor for the chosen group.
 * Deletion goes straight to the document type service. Reference data is cached in lazily built
 * lookups on first read, and Duplicate saves the current group and adds a suffixed copy as the new
 * selection.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows.Input;
using Landmark.Wpf.Client.Views.Administration;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelLegalGroups : ViewModelAdministrationBase<DocumentType, LegalGroupAdminRow>
    {
        public ViewModelLegalGroups(string header) : base(header)
        {            
            // New groups get Category 6, the same value the loader filters on, so a saved group
            // appears when the list is reloaded. Code starts empty rather than null, and new
            // groups are active by default.
            CreateItem = () => new DocumentType()
            {
                Code = "",
                Active = true,
                SightVerify = false,
                HideFromWeb = false,
                Recordable = false,
                Redaction = false,
                DocLinkPullLegal = false,
                DocLinkNamePull = 0,
                IsMarriageDoc = false,
                PreventBelmeTroing = false,
                AllowTransferForm = false,
                SendToAssessor = false,
                DefaultSaveFormat = 0,
                NumberOfLabelCopies = 1,
                RegisteredLand = false,
                AutoIndex = false,
                DisallowFillPage = false,
                RequireGroupLegal = false,
                belmeTroPriority = 0,
                Category =6
            };
            // Runs for each row, and every row receives the same cached dictionary instance.
            SetExtraLists = (row) =>
            {
                row.DocumentTypes = this.DocumentTypes;
            };

            // Each call fetches every document type from the service and filters the result on the
            // client to category 6.
            GetAdminItems = () => Main.Instance().DocTypeService.GetDocumentTypes().Where(t=>t.Category==6).ToList();
            base.CreateColumns = (row) => CreateColumns(row);
        }

        public AdminColumns<DocumentType> CreateColumns(LegalGroupAdminRow row)
        {
            // The last column is a button labelled Legal Fields that opens a LegalFieldsView for
            // the row's group. Its selector (x) => x passes the DocumentType itself rather than
            // one of its properties.
            return new AdminColumns<DocumentType>(row)
               .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
               .CreateNewColumn("Active", AdminColumnTemplate.AdministrationCheckboxTemplate)
               .CreateNewColumn("DocLegalFormula", AdminColumnTemplate.AdministrationTextTemplate)
               .CreateNewChildButtonColumn("DocumentTypeFields", (x) => x, (item, closeWindow) => new LegalFieldsView(item, closeWindow), "Legal Fields");
        }

        /// <summary>
        /// Overrides the base deletion, passing the group to DeleteDocumentType on the service
        /// without calling the base implementation.
        /// </summary>
        public override void DeleteItem(DocumentType item)
        {
            Main.Instance().DocTypeService.DeleteDocumentType(item);
        }

        private Dictionary<long, DocumentType> _documentTypes;
        /// <summary>
        /// Built from Main.DocumentTypes on first read and kept for this view model's lifetime, so
        /// later changes to that source are not picked up; ToDictionary throws if two entries share
        /// an Id.
        /// </summary>
        private Dictionary<long, DocumentType> DocumentTypes
        {
            get
            {
                if (_documentTypes == null)
                    _documentTypes = Main.DocumentTypes.ToDictionary(x => x.Id);

                return _documentTypes;
            }
        }

        private Dictionary<int, string> _belmeTroPriorities;
        /// <summary>
        /// Maps each belmeTroPriority enum value to its name, e.g. a member with value 0 maps 0 to
        /// its member name.
        /// </summary>
        private Dictionary<int, string> belmeTroPriorities
        {
            get
            {
                if (_belmeTroPriorities == null)
                {
                    _belmeTroPriorities = new Dictionary<int, string>();
                    foreach (belmeTroPriority item in Enum.GetValues(typeof(belmeTroPriority)))
                        _belmeTroPriorities.Add((int)item, item.ToString());
                }
                return _belmeTroPriorities;
            }
        }

        private Dictionary<long, SequenceNumber> _sequenceNumbers;
        /// <summary>
        /// Keyed by Id over the same objects as SequenceNumbersList, which it loads first if
        /// needed.
        /// </summary>
        private Dictionary<long, SequenceNumber> SequenceNumbers
        {
            get
            {
                if (_sequenceNumbers == null)
                    _sequenceNumbers = SequenceNumbersList.ToDictionary(x => x.Id);
                return _sequenceNumbers;
            }
        }

        private List<SequenceNumber> _sequenceNumbersList;
        /// <summary>
        /// Fetched from the shared repository on the first read only.
        /// </summary>
        private List<SequenceNumber> SequenceNumbersList
        {
            get
            {
                if (_sequenceNumbersList == null)
                    _sequenceNumbersList = Main<SequenceNumber>.GetAll();
                return _sequenceNumbersList;
            }
        }

        private List<NamePullTypesForDocLink> _docLinkNamePullTypes;
        private List<NamePullTypesForDocLink> DocLinkNamePullTypes
        {
            get
            {
                if(_docLinkNamePullTypes==null)
                    _docLinkNamePullTypes = NamePullTypesForDocLink.DocLinkNamePullTypes;
                return _docLinkNamePullTypes;
            }
        }

        private List<DocumentCategory> _documentCategories;
        private List<DocumentCategory> DocumentCategories
        {
            get
            {
                if (_documentCategories == null)
                    _documentCategories = DocumentCategory.GetCategories();
                return _documentCategories;
            }
        }

        private List<BookType> _bookTypesList;
        private List<BookType> BookTypesList
        {
            get
            {
                if (_bookTypesList == null)
                    _bookTypesList = Main.Instance().BookTypeService.BookTypeList();
                return _bookTypesList;
            }
        }

        private Dictionary<long, BookType> _bookTypes;
        /// <summary>
        /// Indexes BookTypesList by Id, so the first read also triggers the service call behind
        /// that list.
        /// </summary>
        private Dictionary<long, BookType> BookTypes
        {
            get
            {
                if (_bookTypes == null)
                    _bookTypes = BookTypesList.ToDictionary(x => x.Id);
                return _bookTypes;
            }
        }

        private List<GLNumber> _glNumbersList;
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
        /// Indexes GLNumbersList by Id; a duplicate Id makes ToDictionary throw.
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

        private List<SaveFormatType> _saveFormats;
        private List<SaveFormatType> SaveFormats
        {
            get
            {
                if (_saveFormats == null)
                    _saveFormats = SaveFormatType.GetSaveFormats();
                return _saveFormats;
            }
        }

        private List<WebFilter> _webFilters;
        private List<WebFilter> WebFilters
        {
            get
            {
                if (_webFilters == null)
                    _webFilters = WebFilter.GetWebFilters();
                return _webFilters;
            }
        }

        private Dictionary<long, Endorsement> _endorsements;
        /// <summary>
        /// Cached on first read from Main.Endorsements and keyed by Id.
        /// </summary>
        private Dictionary<long, Endorsement> Endorsements
        {
            get
            {
                if (_endorsements == null)
                    _endorsements = Main.Endorsements.ToDictionary(x => x.Id);

                return _endorsements;
            }
        }

        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(this.Duplicate); }
        }

        private void Duplicate()
        {
            if (CurrentItem == null) return;
            // The current group is saved first, so the copy carries its latest values.
            SaveCurrentItem(this.CurrentItem);
            var copy = CurrentItem.Item.CopyWithoutIDs();
            // Both Code and Description get a Copy suffix, so Code DEED becomes DEEDCopy. A null
            // Description becomes just Copy, because string concatenation treats null as empty.
            copy.Code = copy.Code + "Copy";
            copy.Description = copy.Description+"Copy";            
            LegalGroupAdminRow nr = CreateNewRow(copy);
            
            // Adds, selects and then saves the copy, leaving it as the current item.
            this.AdministrationRows.Add(nr);
            this.CurrentItem = nr;
            this.SaveCurrentItem(this.CurrentItem);            
        }
    }
}
