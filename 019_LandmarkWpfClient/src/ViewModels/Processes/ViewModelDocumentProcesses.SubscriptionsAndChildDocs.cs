/*
 * Wires this document-processing view model to page, image, stamp and viewer events, and lets the
 * user add child documents, delete back-post documents and open the audit window for the current
 * document. Subscribe and UnSubscribe handle the same handlers one for one, so they are meant to
 * be called as a pair. Adding a child document creates it under the current document's order,
 * saves it, attaches a queue item and saves again. It then finds that queue item by clerk file
 * number, writes pending index edits into the document being left, saves and unlocks that
 * document, and opens the new item. The fields _currentDocument, _openingItem, _openingQueueItem
 * and _cfn carry that state across the steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Processes;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
    public partial class ViewModelDocumentProcesses : ViewModelBase
    {
        #region fields

        bool _belmeTroQueueOnly = false;
        MessageBoxService _messageBoxService = new MessageBoxService();

        /// <summary>
        /// Reads the HideClerkFileNumber setting only on first access, so later changes to that
        /// setting do not change this value; Visible when the setting is false.
        /// </summary>
        Lazy<Visibility> _instrumentNumberVisibility = new Lazy<Visibility>(() => !Main.Instance().GetSettingValue.HideClerkFileNumber ? Visibility.Visible : Visibility.Collapsed);

        bool _gettingNext = false;

        long _indexerId = 0;
        string _indexer = "";

        bool _resettingIndexFilter = false;

        string _toggleText = "Pull belmeTro items Only";

        string _cfn = "";
        /// <summary>
        /// Set by OpenNewlyAddedDocByCFN to the queue item found for the new document's clerk file
        /// number, or null when none is found.
        /// </summary>
        Queue _openingQueueItem = null;
        /// <summary>
        /// True only while OpenNewlyAddedDocByCFN is switching from the current document to the
        /// newly found queue item.
        /// </summary>
        bool _openingItem = false;
        /// <summary>
        /// Starts empty when the view model is constructed.
        /// </summary>
        Dictionary<RightConstants, bool> _rights = new Dictionary<RightConstants, bool>();
        string _diffs = "";
        bool _imageWindowOpen = false;
        Order _parentOrder = null;
        Order _stampOrder = null;
        private DocumentImage _currentImage = null;

        long _queueItemToOpenId = 0;

        #endregion

        /// <summary>
        /// Keeps the view and fills QueueTypes with every QueueType enum value, in the enum's
        /// declaration order.
        /// </summary>
        public ViewModelDocumentProcesses(Views.Processes.DocumentProcessView view)
            : base(false)
        {
            _view = view;
            this.QueueTypes = Enum.GetValues(typeof(QueueType)).Cast<QueueType>().ToList();
        }

        /// <summary>
        /// UnSubscribe removes exactly this set, so any event added here needs a matching removal
        /// there. IndexValidationChangedEvent and AnnotateImage are reached through EventAggregator
        /// directly rather than this.GetEvent, and UnSubscribe uses the same route for them.
        /// </summary>
        public void Subscribe()
        {
            this.GetEvent<Events.PageSecurity>().Subscribe(SetPageSecurity);

            EventAggregator.GetEvent<Events.IndexValidationChangedEvent>().Subscribe(ValidationChanged);
            EventAggregator.GetEvent<Events.AnnotateImage>().Subscribe(AnnotateImage);
            this.GetEvent<Events.AnnotateImageNoReplace>().Subscribe(AnnotateImageWithoutReloading);

            this.GetEvent<Events.HideDocumentFromWebChanged>().Subscribe(UpdateHideDocumentFromWebEventListener);
            this.GetEvent<Events.ChangeRedactStatus>().Subscribe(ChangeRedactStatusEventArgsListener);
            this.GetEvent<Events.HidePageFromWebChanged>().Subscribe(UpdateHidePageFromWebEventListener);
            this.GetEvent<Events.SignaturePageChanged>().Subscribe(UpdateSignaturePage);
            this.GetEvent<Events.LegalPageChanged>().Subscribe(UpdateLegalPage);
            this.GetEvent<Events.PageChanged>().Subscribe(PageHasChanged);
            this.GetEvent<Events.RemoveClerkStamp>().Subscribe(RemoveClerkStamp);
            this.GetEvent<Events.RemoveClerkStampWithAction>().Subscribe(RemoveClerkStampWithActionEvent);
            this.GetEvent<Events.DocumentImageChanged>().Subscribe(DocumentImageChangedEventHandler);
            this.GetEvent<Events.ImageTypeChanged>().Subscribe(ChangeImageType);
            this.GetEvent<Events.RestoreOriginalImage>().Subscribe(HandleRestoreOriginalImage);
            this.GetEvent<Events.ApplyClerkStamp>().Subscribe(ApplyClerkStamp);
            this.GetEvent<Events.PrintLabelForDocumentEvent>().Subscribe(PrintLabelForDocument);
            this.GetEvent<Events.PrintDocumentDetail>().Subscribe(PrintDocumentDetails);

            this.GetEvent<Events.ImageViewerViewChanged>().Subscribe(HandleViewerChanged);
            this.GetEvent<Events.ClosePopupImageViewer>().Subscribe(ImageWindowClosed);
            this.GetEvent<Events.OpenPopupImageViewer>().Subscribe(ImageWindowOpend);

            this.GetEvent<KeyPressedEvent>().Subscribe(KeyPressedHandler);
            this.GetEvent<ToggleBestCopyPossible>().Subscribe(ToggleBestCopyPossibleHandler);

            this.GetEvent<CoverPageChanged>().Subscribe(CoverPage);

            this.GetEvent<DeletePage>().Subscribe(DeletePageHandler);
            this.GetEvent<BeforeDeletePage>().Subscribe(BeforeDeletePageHandler);
            this.GetEvent<Events.ReloadImagesForAnnotationMode>().Subscribe(ReloadImagesForAnnotationMode);
            this.GetEvent<Events.UpdateStampImage>().Subscribe(UpdateStampImage);
        }

        public void UnSubscribe()
        {
            this.GetEvent<Events.PageSecurity>().Unsubscribe(SetPageSecurity);

            EventAggregator.GetEvent<Events.IndexValidationChangedEvent>().Unsubscribe(ValidationChanged);
            EventAggregator.GetEvent<Events.AnnotateImage>().Unsubscribe(AnnotateImage);
            this.GetEvent<Events.AnnotateImageNoReplace>().Unsubscribe(AnnotateImageWithoutReloading);

            this.GetEvent<Events.HideDocumentFromWebChanged>().Unsubscribe(UpdateHideDocumentFromWebEventListener);
            this.GetEvent<Events.ChangeRedactStatus>().Unsubscribe(ChangeRedactStatusEventArgsListener);
            this.GetEvent<Events.HidePageFromWebChanged>().Unsubscribe(UpdateHidePageFromWebEventListener);
            this.GetEvent<Events.SignaturePageChanged>().Unsubscribe(UpdateSignaturePage);
            this.GetEvent<Events.LegalPageChanged>().Unsubscribe(UpdateLegalPage);
            this.GetEvent<Events.PageChanged>().Unsubscribe(PageHasChanged);
            this.GetEvent<Events.RemoveClerkStamp>().Unsubscribe(RemoveClerkStamp);
            this.GetEvent<Events.RemoveClerkStampWithAction>().Unsubscribe(RemoveClerkStampWithActionEvent);
            this.GetEvent<Events.DocumentImageChanged>().Unsubscribe(DocumentImageChangedEventHandler);
            this.GetEvent<Events.ImageTypeChanged>().Unsubscribe(ChangeImageType);
            this.GetEvent<Events.RestoreOriginalImage>().Unsubscribe(HandleRestoreOriginalImage);
            this.GetEvent<Events.ApplyClerkStamp>().Unsubscribe(ApplyClerkStamp);
            this.GetEvent<Events.PrintLabelForDocumentEvent>().Unsubscribe(PrintLabelForDocument);
            this.GetEvent<Events.PrintDocumentDetail>().Unsubscribe(PrintDocumentDetails);

            this.GetEvent<Events.ImageViewerViewChanged>().Unsubscribe(HandleViewerChanged);
            this.GetEvent<Events.ClosePopupImageViewer>().Unsubscribe(ImageWindowClosed);
            this.GetEvent<Events.OpenPopupImageViewer>().Unsubscribe(ImageWindowOpend);

            this.GetEvent<KeyPressedEvent>().Unsubscribe(KeyPressedHandler);
            this.GetEvent<ToggleBestCopyPossible>().Unsubscribe(ToggleBestCopyPossibleHandler);

            this.GetEvent<CoverPageChanged>().Unsubscribe(CoverPage);

            this.GetEvent<DeletePage>().Unsubscribe(DeletePageHandler);
            this.GetEvent<BeforeDeletePage>().Unsubscribe(BeforeDeletePageHandler);
            this.GetEvent<Events.ReloadImagesForAnnotationMode>().Unsubscribe(ReloadImagesForAnnotationMode);
            this.GetEvent<Events.UpdateStampImage>().Unsubscribe(UpdateStampImage);
        }

        /// <summary>
        /// Hands the work to ViewModelOrder.SetPageSecurity with this view's current image and
        /// viewer. The order id falls back to 0 when there is no current document. The callback
        /// saves the current item by calling SaveCurrentItem(true).
        /// </summary>
        public void SetPageSecurity(PageSecurityEventArgs e)
        {
            ViewModelOrder.SetPageSecurity(
                e,
                ImageViewerGUID,
                CurrentImage,
                CurrentDocument?.Document?.OrderId ?? 0,
                () => SaveCurrentItem(true),
                CurrentDocument?.Document,
                ImageViewerView,
                false);
        }

        #region Child Docs

        /// <summary>
        /// Does nothing unless there is a current document with an Id above 0. Otherwise it maps
        /// each entity name to the ids to audit. For example, document 42 with legals 7 and 8 gives
        /// "Document" → [42] and "DocumentLegal" → [7, 8].
        /// </summary>
        private void ShowAudit()
        {
            if ( CurrentDocument != null && CurrentDocument.Document != null && CurrentDocument.Document.Id > 0)
            {
                var auditIds = new Dictionary<string, List<long>>()
                {
                    { "Document", new List<long>() { CurrentDocument.Document.Id } },
                    { "DocumentLegal", CurrentDocument.Document.DocumentLegals.Select(x => x.Id).ToList() },
                    { "DocumentName", CurrentDocument.Document.DocumentNames.Select(x => x.Id).ToList() },
                    { "DocumentFee", CurrentDocument.Document.DocumentFees.Select(x => x.Id).ToList() },
                    { "DocumentImage", CurrentDocument.Document.DocumentImages.Select(x => x.Id).ToList() },
                };

                NavigationController.ShowAuditWindow(auditIds, "Audits");
            }
        }

        /// <summary>
        /// A new DelegateCommand is built on each read of the property.
        /// </summary>
        public ICommand AddChildDocCommand
        {
            get
            {
                return new DelegateCommand(AddChildDoc);
            }
        }

        /// <summary>
        /// Returns silently when there is no current document. It shows a message and stops while
        /// HasErrors is true, so nothing is created or saved until validation passes.
        /// </summary>
        void AddChildDoc()
        {
            if (CurrentDocument == null || CurrentDocument.Document == null)
                return;

            if (HasErrors)
            {
                _messageBoxService.Show("Please Resolve Validation Issues before adding a child doc", "Validation Issues");
                return;
            }

            Order parent = GetOrder(CurrentDocument.Document.OrderId);

            // The new document is added to the order that owns the current document.
            Document newDoc = parent.AddDocument();

            // Nesting stays one level deep: from a child document, the new document takes that
            // child's ParentDocId, or 0 when it is null. For example, adding from doc 10, which is
            // a child of 5, gives ParentDocId 5, while adding from doc 5 itself also gives 5.
            if (CurrentDocument.Document.IsChildDoc)
                newDoc.ParentDocId = CurrentDocument.Document.ParentDocId.GetValueOrDefault(0);
            else
                newDoc.ParentDocId = CurrentDocument.Document.Id;

            // Runs after ParentDocId is set, so the renumbering sees the new document's parent.
            parent.UpdateChildDocSequenceNumbers();

            // In the verify queue types, the new document is marked as already indexed: current
            // user, current time, Status "I" and IndexStatus 2.
            if (_queueType == QueueType.Verify || this.QueueType == QueueType.BackPostVerify || this.QueueType == QueueType.OldVerify)
            {
                newDoc.IndexByUserId = Main.Instance().CurrentLoggedInUserID();
                newDoc.IndexDate = DateTime.Now;
                newDoc.Status = "I";
                newDoc.IndexStatus = Convert.ToInt32(2);
            }

            // The first save comes before the queue item is built, and the queue description is
            // then read from newDoc.ClerkFileNumber. The second save stores the attached queue
            // item.
            Main.Instance().OrderService.SaveDocument(newDoc);

            // The queue item uses the current queue type and is owned by the current user.
            // OpenNewlyAddedDocByCFN later searches that same queue type by clerk file number.
            Queue newQueue = Queue.CreateNew();
            newQueue.QueueType = (int)_queueType;
            newQueue.Description = newDoc.ClerkFileNumber;
            newQueue.OwnerId = Main.Instance().CurrentLoggedInUserID();
            newDoc.Queues.Add(newQueue);

            Main.Instance().OrderService.SaveDocument(newDoc);

            OpenNewlyAddedDocByCFN(newDoc.ClerkFileNumber);
        }

        void OpenNewlyAddedDocByCFN(string CFN)
        {
            _cfn = CFN;
            _openingQueueItem = null;
            // Any earlier result is cleared first, so a failed lookup leaves null rather than a
            // stale item.
            _openingQueueItem = GetNextDocumentInQueueByCFN(_queueType, CFN);

            if (_openingQueueItem != null)
            {
                _openingItem = true;

                if (_currentDocument != null && _currentDocument.Document != null)
                {
                    // Edits still held in the index field view are copied into the document being
                    // left before it is saved and unlocked, so they are kept when the view
                    // switches to the new document.
                    if (this.MyIndexFieldView != null && this.MyIndexFieldView.ViewModel.Doc != null)
                    {
                        //Need to set this to true so we do not delete the names when adding a new one.
                        this.MyIndexFieldView.ViewModel.Doc.DontDeleteNames = true;
                        this.MyIndexFieldView.ViewModel.Doc.VerboseNameLogging = false;
                        this.MyIndexFieldView.ViewModel.Doc.UpdateCalculatedLegals();

                        var iField = this.MyIndexFieldView.ViewModel.Doc;

                        // Marriage names are recalculated only for marriage-category documents
                        // whose type has no direct or reverse names. The trimming and comma
                        // settings are passed through.
                        if (_currentDocument.Document.Category.GetValueOrDefault(0) == (int)DocumentCategory.Marriage && !Main.ContainsDirectOrReverseNames(iField.DocumentTypeID))
                            iField.UpdateMarriageNames(Main.Instance().GetSettingValue.TrimNamesBetweenComas, Main.Instance().GetSettingValue.NameComma);

                        _currentDocument.Document.UpdateFromIndexField(
                            iField,
                            Main.Instance().GetSettingValue.UseBulkOperations,
                            this.MyIndexFieldView.ViewModel.DocumentTypeFieldView,
                            false);

                        // Index queue types update the index name and link fields, and verify
                        // queue types update the verify ones. Any other queue type updates
                        // neither.
                        if (_queueType == QueueType.Index || this.QueueType == QueueType.BackPostIndex)
                        {
                            _currentDocument.Document.UpdateIndexNameFields();
                            _currentDocument.Document.UpdateIndexDocLinksFields();
                        }
                        else if (_queueType == QueueType.Verify || this.QueueType == QueueType.BackPostVerify || this.QueueType == QueueType.OldVerify)
                        {
                            _currentDocument.Document.UpdateVerifyNameFields();
                            _currentDocument.Document.UpdateVerifyDocLinksFields();
                        }
                    }

                    //moved this after the updates to the queue item so the queue item is up to date.
                    _currentDocument.Location = Main.GetUserLocationPreference();
                    // Saves and releases the lock on the document being left, after its location
                    // has been set.
                    Main.Instance().OrderService.SaveProcessUnlock(_currentDocument);
                }

                // The current document is cleared before opening, and _doNotUpdateQueue is held
                // true only for the call to OpenQueueItem.
                _currentDocument = null;
                _doNotUpdateQueue = true;
                OpenQueueItem(_openingQueueItem);
                _doNotUpdateQueue = false;
                _openingItem = false;
            }
            else
            {
                // When no queue item matches, the message names the clerk file number, and the
                // current document is left open and unsaved.
                _messageBoxService.Show("Cannot find cfn in queue: " + _cfn, "CFN Not In Queue");
            }
        }

        /// <summary>
        /// Collapsed when child documents are not allowed by settings or the view is handling a
        /// redaction request.
        /// </summary>
        public Visibility AllowChildDocsVisible
        {
            get
            {
                return (AllowChildDocs && !RedactionRequest) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public bool AllowChildDocs
        {
            // Read from settings on every access rather than cached.
            get { return Main.Instance().GetSettingValue.GetAllowChildDocs(); }
        }

        #endregion

        #region Delete Doc

        public ICommand DeleteDocCommand
        {
            get
            {
                return new DelegateCommand(DeleteDoc);
            }
        }

        /// <summary>
        /// Stops with no change if the user answers anything but Yes, or if the override check for
        /// the bksDelete right fails.
        /// </summary>
        void DeleteDoc()
        {
            if (_messageBoxService.Show("Are you sure you want to delete this Document?\nThis will be PERMANENTLY DELETED!", "Delete Document", GenericMessageBoxButton.YesNo, BackPostImportView.GetInstance()) != GenericMessageBoxResult.Yes)
                return;

            if (!ViewModelOverride.GetOverride("Delete BackPost Document", RightConstants.bksDelete.ToString(), 0, 0))
            {
                return;
            }

            // The flag is set on the document before the back-post delete, so its images are
            // removed along with it.
            CurrentDocument.Document.DeleteAllImagesCalledFromBPIndexQueue = true;
            Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem backPostItem = new Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem();
            backPostItem.Document = CurrentDocument.Document;
            Main.Instance().BackPostService.Delete(backPostItem);
            // Both the backing field and the property are cleared before CheckForWork looks for
            // the next item.
            _currentDocument = null;
            CurrentDocument = null;

            CheckForWork();
        }
        #endregion Delete Doc

        /// <summary>
        /// The differences text starts empty, and both flags start false.
        /// </summary>
        private string _differences = "";
        private bool _showDifferences = false;
        private bool _toggleDiffsVisible = false;
    }
}
