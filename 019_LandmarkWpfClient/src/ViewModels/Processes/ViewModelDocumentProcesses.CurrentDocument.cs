/*
 * Switches the Verify and Index screens between queue documents, through the CurrentDocument
 * setter. Before it replaces a document, the setter writes the index field editor's state back
 * into that document. It then saves and unlocks the document, or only unlocks it, and pulls the
 * next or requested queue item. It then rebuilds the editor's IndexField and the comparison text
 * for the new document and updates the image viewer. The commands for opening by CFN, opening a
 * recent item and opening a specific item all null the current document first and raise
 * _doNotUpdateQueue, so the setter skips its save path. The security, queue-type and command
 * properties read from the same _currentDocument state.
 */
#region Header

#pragma warning disable 0114

#endregion

#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using HtmlAgilityPack;
using System.Windows.Threading;

using Landmark.Chat;
using Landmark.Application.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility.Logging;
using Landmark.ServiceAgents;

using Landmark.Wpf.Client;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Index;
using System.Reflection;
using Landmark.Wpf.Client.ImageViewer;
#endregion

namespace Landmark.Wpf.Client.ViewModels.Processes
{
    using TraceLogging = Landmark.Infrastructure.CrossCutting.Utility.Logging.TraceLogging;
    #region ViewModelDocumentProcesses

	/// <summary>
	/// ViewModelDocumentProcesses - This class contains all processing logic to control the Verify and Index screens.
	/// </summary>
	public partial class ViewModelDocumentProcesses : ViewModelBase
	{
        #region Security Fields
        /// <summary>
        /// Handles the CFN prompt closing. An empty or null result does nothing. Otherwise it looks
        /// up the trimmed CFN in the queue of the current _queueType and opens the match, or
        /// reports the miss and re-prompts after a 5 unit timeout.
        /// </summary>
        private void OnPromptClosedCFN(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
            if (e.PromptResult != null && e.PromptResult != String.Empty)
            {
                // The trimmed value is kept in _cfn as well as being used for the lookup.
                string s = e.PromptResult.NullSafeTrim();
                this._cfn = s;
                this._openingQueueItem = null;
                this._openingQueueItem = GetNextDocumentInQueueByCFN(_queueType, s);
                // The previous document is unlocked and cleared before opening, so the setter sees
                // no current document to save.
                if (this._openingQueueItem != null)
                {
                    _openingItem = true;
                    if (this._currentDocument != null)
                        Main.Instance().OrderService.UnLockQueue(this._currentDocument);
                    this._currentDocument = null;
                    // _doNotUpdateQueue makes any CurrentDocument assignment during the open skip
                    // the write-back-and-save branch. It is reset afterwards so later user
                    // navigation saves normally.
                    _doNotUpdateQueue = true;
                    OpenQueueItem(this._openingQueueItem);
                    _doNotUpdateQueue = false;
                    _openingItem = false;
                }
                else
                {
                    _messageBoxService.Show("Cannot find cfn in queue - either the cfn is not in the queue, someone else has it open, or the complexity level is too high for you to open.", "CFN Not In Queue");
                    UIHelper.SetTimeout(5, () => OpenCFNAgain());
                }
            }
        }
        #endregion

        #region OpenRecentQueueItemCommand
        /// <summary>
        /// Each read builds a new DelegateCommand with no can-execute check.
        /// </summary>
        public ICommand OpenRecentQueueItemCommand { get { return new DelegateCommand(OpenRecentQueueItem); } }
        private void OpenRecentQueueItem()
        {
            // Main picks the recent item from the queue type and the current document. A null
            // result leaves the screen unchanged.
            var queueItem = Main.GetRecentQueueItem(_queueType, _currentDocument);
            if (queueItem == null)
                return;

            this._openingQueueItem = null;
            this._openingQueueItem = queueItem;
            if (this._openingQueueItem != null)
            {
                // _openingItem and _doNotUpdateQueue are raised around the open in the same order
                // as in the CFN handler, and lowered afterwards.
                _openingItem = true;
                if (this._currentDocument != null)
                    Main.Instance().OrderService.UnLockQueue(this._currentDocument);
                this._currentDocument = null;
                _doNotUpdateQueue = true;
                OpenQueueItem(this._openingQueueItem);
                _doNotUpdateQueue = false;
                _openingItem = false;
            }
        }
        #endregion

        #region OpenTransaction Command
        /// <summary>
        /// The transaction workspace can open only when the user has that right and the current
        /// queue item has a document with a nonzero OrderId. OrderId 0 means there is no order to
        /// navigate to.
        /// </summary>
        public bool CanOpenTrans()
        {
            var rightcheck = HasRightsFor(RightConstants.TransactionWorkspace);
            return rightcheck && CurrentDocument != null && CurrentDocument.Document != null && CurrentDocument.Document.OrderId != 0;
        }

        public ICommand OpenTransactionCommand
        {
            get { return new DelegateCommand(OpenTransaction, CanOpenTrans); }
        }

        private void OpenTransaction()
        {            
            // The pop-out image viewer is closed before navigating to the order view, which is
            // keyed by the document's OrderId.
            GetEvent<ClosePopupImageViewer>().Publish(new OpenClosePopOutWindowEventArgs(false, ImageViewerView.GUID));
            NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "orderid", this.CurrentDocument.Document.OrderId);            
        }

        #endregion

        #region HasRightsFor
        /// <summary>
        /// Caches permission checks per right in _rights. The first call for a right asks Main and
        /// stores the answer, and every later call returns the stored value, so a change in
        /// permissions is not seen until _rights is rebuilt.
        /// </summary>
        private bool HasRightsFor(RightConstants right)
        {            
            if (!_rights.ContainsKey(right))
            {
                _rights[right] = Main.DoesHavePermission(right);
             }
            return _rights[right];
        }
        #endregion

        #region MyIndexFieldView
        /// <summary>
        /// The index field editor bound to this view model. It is null when the view model serves a
        /// pop-in window, and every editor access in the setter is guarded by this.
        /// </summary>
        public IndexFieldsView MyIndexFieldView { get; set; }
        #endregion

        #region CurrentDocument

        /// <summary>
        /// Replacing the document drives the whole screen. _changingDocument stays true until the
        /// setter finishes or returns early. The setter has three paths. If a document is open and
        /// _doNotUpdateQueue is false, the editor's edits are copied back, the document is checked,
        /// saved and the next item fetched. If a document is open with the flag set, it is only
        /// unlocked. If no document is open, the value is just assigned.
        /// </summary>
        public Queue CurrentDocument
        {
            get { return _currentDocument; }
            set
            {
                _changingDocument = true;
                TraceLogging.LogInfo("CurrentDocument - START");
                // Comparison text is cleared up front. It is rebuilt only for Index3 items further
                // down.
                _diffs = "";
                if (MyIndexFieldView != null)
                {                    
                    DispatcherInvoke(() => { HideDiffs(); ToggleDiffsVisible=false; });
                }

                if (_currentDocument != null &&
                    !_doNotUpdateQueue)
                {
                    // If the MyIndexFieldView is not null, then it means that this view model is bound to a document process type so we can access the MyIndexFieldView
                    // If it is null, then it means it's a pop in window and it does not need to access the Index or Verify fields.
                    if (System.Windows.Application.Current.Dispatcher.Invoke<bool>(new Func<bool>(() =>
                         {
                             return MyIndexFieldView != null && MyIndexFieldView.ViewModel.Doc != null;
                         })))
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                           {
                               // Names are kept and calculated legals refreshed on the editor's
                               // IndexField before it is copied into the document.
                               MyIndexFieldView.ViewModel.Doc.DontDeleteNames = true;
                               MyIndexFieldView.ViewModel.Doc.VerboseNameLogging = false;
                               MyIndexFieldView.ViewModel.Doc.UpdateCalculatedLegals();
                           }));                       

                        // The same IndexField is fetched through the dispatcher so the rest of the
                        // write-back can run on the calling thread.
                        IndexField f = System.Windows.Application.Current.Dispatcher.Invoke<IndexField>(new Func<IndexField>(() =>
                           {
                               return MyIndexFieldView.ViewModel.Doc;
                           }));

                        // Marriage names are rewritten only for Marriage documents whose type
                        // has no direct or reverse names, using the comma trimming settings.
                        if (_currentDocument.Document.Category == (int)DocumentCategory.Marriage)
                        {
                            if (!Main.ContainsDirectOrReverseNames(f.DocumentTypeID))
                                f.UpdateMarriageNames(Main.Instance().GetSettingValue.TrimNamesBetweenComas, Main.Instance().GetSettingValue.NameComma);
                        }

                        //These are the only two that need this right now
                        if (f.IsVerifyMode)
                            f.RestoreBlindKey();

                        // Copies the edited IndexField into the queue document, using the
                        // bulk-operations setting and the editor's document type field view.
                        _currentDocument.Document.UpdateFromIndexField(f, Main.Instance().GetSettingValue.UseBulkOperations, MyIndexFieldView.ViewModel.DocumentTypeFieldView, false);
                        // Name and doclink fields are refreshed in their index form for Index and
                        // BackPostIndex, and in their verify form for the three verify queue
                        // types. Other queue types get neither.
                        if (this.QueueType == QueueType.Index || this.QueueType == QueueType.BackPostIndex)
                        {
                            _currentDocument.Document.UpdateIndexNameFields();
                            _currentDocument.Document.UpdateIndexDocLinksFields();
                        }
                        else if(this.QueueType == QueueType.Verify || this.QueueType == QueueType.BackPostVerify || this.QueueType == QueueType.OldVerify)
                        {
                            _currentDocument.Document.UpdateVerifyNameFields();
                            _currentDocument.Document.UpdateVerifyDocLinksFields();
                        }
                    }
                    // We should recheck index instrument
                    if (_currentDocument.Document.RbelmeTroCorrectedStatus == DocumentRbelmeTroCorrectedStatus.Correcting)
                    {
                        // A document being corrected must carry at least one document reference.
                        // Without one the switch is cancelled: the flags are cleared, NotHasErrors
                        // is re-raised and the old document stays current.
                        if (_currentDocument.Document.DocumentReferences.Count() == 0)
                        {
                            _messageBoxService.Show("Re-Records must have a doclink", "Doclink Missing");
                            _changingDocument = false;
                            _gettingNext = false;
                            RaisePropertyChanged(() => NotHasErrors);
                            return;
                        }
                    }

                    // A document without errors, or a redaction request, is saved and released.
                    // Hold items are only unlocked, and all others are saved and unlocked, with
                    // the user's location preference stamped first.
                    if (!HasErrors || this.RedactionRequest)
                    {
                        _currentDocument.Location = Main.GetUserLocationPreference();
                        if (_currentDocument.Hold.GetValueOrDefault())
                            Main.Instance().OrderService.UnLockQueue(_currentDocument); // Just unlock the hold item since the items variables have not been modified yet
                        else
                            Main.Instance().OrderService.SaveProcessUnlock(_currentDocument); // Save the document before bringing up the next one.

                        // The new value is stored before fetching so the follow-up open runs with
                        // _doNotUpdateQueue raised. Any nested CurrentDocument assignment then
                        // only unlocks and assigns instead of saving again.
                        _currentDocument = value;
                        _doNotUpdateQueue = true;                        

                        // An explicit open request (_openingItem) opens _openingQueueItem.
                        // Otherwise the next document of the current queue type is fetched with an
                        // empty location.
                        if (_openingItem)
                            OpenQueueItem(_openingQueueItem);
                        else
                            GetNextQueueDocument(this.QueueType, string.Empty);

                        _doNotUpdateQueue = false;
                    }
                    else
                    {
                        // With errors present, an explicit open still proceeds: the errored
                        // document is unlocked without saving and the requested item opened.
                        if (this._openingItem)
                        {
                            Main.Instance().OrderService.UnLockQueue(this._currentDocument);
                            this._currentDocument = value;
                            _doNotUpdateQueue = true;
                            this.OpenQueueItem(this._openingQueueItem);
                            _doNotUpdateQueue = false;
                        }
                           
                        // A pending index-filter reset also discards the errored document. It
                        // unlocks the document, clears the reset flag and fetches the next one.
                        if(this._resettingIndexFilter)
                        {
                            this._resettingIndexFilter = false;
                            Main.Instance().OrderService.UnLockQueue(this._currentDocument);
                            this._currentDocument = value;
                            _doNotUpdateQueue = true;
                            this.GetNextQueueDocument(this.QueueType, string.Empty);
                            _doNotUpdateQueue = false;
                        }
                        else
                        {
                            // With errors and no filter reset, the setter stops here. No view
                            // updates run and the document on screen is kept. This path is also
                            // taken after the explicit open above.
                            this._gettingNext = false;
                            return;
                        }
                    }
                }
                else if (_currentDocument != null)
                {
                    // With _doNotUpdateQueue set, the current document is released without saving.
                    Main.Instance().OrderService.UnLockQueue(CurrentDocument);
                    _currentDocument = value;
                }
                else
                {
                    _currentDocument = value;
                }

                if (MyIndexFieldView != null)
                {
                    // The editor is emptied before a new IndexField is built, and the new value is
                    // recorded in Main's recent items, including null.
                    DispatcherInvoke(() =>
                    {
                        MyIndexFieldView.ViewModel.Doc = null;
                        Main.AddRecentQueueItem(value);
                    });
                }
                // Image viewer work runs on the dispatcher. It resets the image type, then loads
                // the new document's image or closes the viewer when there is no document.
                DispatcherInvoke(() =>
                {
                    /* Show normal Type*/
                    ImageViewerView.ImageShowNormalImageType();

                    if (_currentDocument != null)
                    {
                        GetDocumentImage(CurrentDocument.Document);
                    }
                    else if (ImageViewerView != null)
                        ImageViewerView.CloseDocument();

                    if (ImageViewerView != null)
                    {
                        // The web, signature-page and best-copy controls show only for the five
                        // Index and Verify queue types. Best-copy also needs its setting enabled.
                        ImageViewerView.ShowHideFromWeb = (QueueType == QueueType.Verify || QueueType == QueueType.BackPostVerify || QueueType == QueueType.OldVerify || QueueType == QueueType.Index || QueueType == QueueType.BackPostIndex) ? Visibility.Visible : Visibility.Hidden;
                        ImageViewerView.ShowSignaturePage = (QueueType == QueueType.Verify || QueueType == QueueType.BackPostVerify || QueueType == QueueType.OldVerify || QueueType == QueueType.Index || QueueType == QueueType.BackPostIndex) ? Visibility.Visible : Visibility.Hidden;
                        ImageViewerView.ShowBestCopyPossible = ((QueueType == QueueType.Verify || QueueType == QueueType.BackPostVerify || QueueType == QueueType.OldVerify || QueueType == QueueType.Index || QueueType == QueueType.BackPostIndex) && Main.Instance().GetSettingValue.GetShowBestCopyPossibleInVerifyIndex()) ? Visibility.Visible : Visibility.Hidden;
                    }
                });


                if (CurrentDocument != null && MyIndexFieldView != null)
                {
                    DispatcherInvoke(() =>
                    {
                        // Editor modes follow the queue type. IndexMode is also on for
                        // IsIndexing123 items, and BackPostMode only for the two back-post queues.
                        MyIndexFieldView.ViewModel.VerifyingMode = (QueueType == QueueType.Verify || QueueType == QueueType.BackPostVerify || QueueType == QueueType.OldVerify);
                        MyIndexFieldView.ViewModel.IndexMode = (CurrentDocument.IsIndexing123 || QueueType == QueueType.Index || QueueType == QueueType.Verify || QueueType == QueueType.BackPostIndex || QueueType == QueueType.BackPostVerify || QueueType == QueueType.OldVerify);
                        MyIndexFieldView.ViewModel.BackPostMode = (QueueType == QueueType.BackPostIndex || QueueType == QueueType.BackPostVerify);
                    });

                    // A document's Source(), when present, replaces it as the document being
                    // edited. Indexing state and fields are then taken from that source.
                    Document doc = CurrentDocument.Document;
                    if (CurrentDocument.Document.Source() != null)
                    {
                        doc = CurrentDocument.Document.Source();
                    }
                    Main.InitDocumentQ();

                    // Index1 and Index2 items set their indexing state. Index3 is the verifying
                    // pass: it builds the comparison of both indexers' fields and shows the diff
                    // toggle. Other item types leave IndexingState unchanged.
                    switch (CurrentDocument.QueueItemType)
                    {
                        case QueueItemType.Index1:
                            doc.IndexingState = Document.IndexingStateEnum.Indexing1;
                            break;
                        case QueueItemType.Index2:
                            doc.IndexingState = Document.IndexingStateEnum.Indexing2;
                            break;
                        case QueueItemType.Index3:
                            doc.IndexingState = Document.IndexingStateEnum.Verifying;
                            doc.Index3EmptyLegalRule = Main.Instance().GetSettingValue.EmptyLegalRule;
                            _diffs = doc.GetIndexing3ComparisonFields();
                            // Indexer users are looked up by id, with a missing id becoming 0. A
                            // null user or a user with Id 0 is reported by raw id. For example, a
                            // missing first indexer with id 42 gives "Indexer 1 = (unknown -
                            // 42)\n".
                            User indexer1User = Main.GetUserByID(doc.Indexing1ByUserId.GetValueOrDefault());
                            User indexer2User = Main.GetUserByID(doc.Indexing2ByUserId.GetValueOrDefault());
                            string indexerHeader = "";
                            if (indexer1User == null || indexer1User.Id == 0)
                            {
                                indexerHeader = string.Format("Indexer 1 = (unknown - {0})\n", doc.Indexing1ByUserId.GetValueOrDefault());
                            }
                            else
                            {
                                // indexerHeader is still empty at this point, so this line only holds
                                // "Indexer 1 = " plus the full name.
                                indexerHeader = "Indexer 1 = " + indexerHeader + indexer1User.FullName + "\n";
                            }
                            if (indexer2User == null || indexer2User.Id == 0)
                            {
                                indexerHeader = indexerHeader + string.Format( "Indexer 2 = (unknown - {0})\n", doc.Indexing2ByUserId.GetValueOrDefault());
                            }
                            else
                            {
                                // Only the second indexer's named line ends in a blank line, which
                                // separates the header from the comparison text prepended below.
                                indexerHeader = indexerHeader + "Indexer 2 = " + indexer2User.FullName + "\n\n";
                            }
                            _diffs = indexerHeader + _diffs;
                            DispatcherInvoke(() =>
                                 {
                                     ToggleDiffsVisible = true;
                                 });
                            
                            break;
                    }


		            List<string> verifyFields = null;
		            List<string> indexFields = null;
                    // Index-type queues load only index fields. Verify queues load both index and
                    // verify fields. A null result from Main becomes an empty list. Any other
                    // queue type leaves both lists null when building the IndexField.
                    switch (QueueType)
                    {
                        case QueueType.Index:
                        case QueueType.BackPostIndex:
                        case QueueType.Index1:
                        case QueueType.Index2:
                        case QueueType.Index3:
                            if (Main.GetIndexFields(doc) == null)
                                indexFields = new List<string>();
                            else
                                indexFields = Main.GetIndexFields(doc).ToList();
                            break;
                        case QueueType.Verify:
                        case QueueType.BackPostVerify:
                        case QueueType.OldVerify:
                            if (Main.GetIndexFields(doc) == null)
                                indexFields = new List<string>();
                            else
                                indexFields = Main.GetIndexFields(doc).ToList();
                            if (Main.GetVerifyFields(doc) == null)
                                verifyFields = new List<string>();
                            else
                                verifyFields = Main.GetVerifyFields(doc).ToList();
                            break;
                    }
		            IndexField f = doc.GetIndexField(verifyFields, indexFields);
                    // Both modes are forced on whenever the document has a non-default
                    // IndexingState, such as Index1 to Index3 items. They are otherwise set by the
                    // queue type alone.
                    f.IsIndexMode =  QueueType == QueueType.Index || QueueType == QueueType.BackPostIndex || doc.IndexingState != default(Document.IndexingStateEnum);
			        f.IsVerifyMode = QueueType == QueueType.Verify || QueueType == QueueType.BackPostVerify || QueueType == QueueType.OldVerify || doc.IndexingState != default(Document.IndexingStateEnum);
                    f.VerifyFields = verifyFields;
                    f.IndexFields = indexFields;
                    // The ignore-name-count flag comes from the settings on every document change.
                    f.IgnoreDocumentCount = Main.Instance().GetSettingValue.GetIgnoreNameCountForIndexField();

                    // Set the template document type
                    if (doc.DocumentType != null)
                    {
                        // A legal's template type is fetched again only when TemplateId is
                        // positive and the cached type is missing or has a different id. The
                        // template formula is copied from that type.
                        foreach(IndexLegalField leg in f.Legals)
                        {
                            if (leg.TemplateId > 0 && (leg.TemplateDocType == null || leg.TemplateDocType.Id != leg.TemplateId))
                            {
                                leg.TemplateDocType = Main.GetDocumentTypeByID(leg.TemplateId);
                                leg.TemplateFormula = leg.TemplateDocType.DocLegalFormula;
                                
                            }
                        }
                        // Collection items are rebuilt from the document type's legal formula and
                        // the empty-legal rule. This is skipped when the document has no type.
                        f.UpdateCollectionItems(doc.DocumentType.DocLegalFormula, Main.Instance().GetSettingValue.EmptyLegalRule);
                    }

                    //we are indexing 1 or 3, and a document reference document type description not set yet.
                    if (doc.DocumentReferences != null && doc.DocumentReferences.Count > 0 &&
                        doc.DocumentReferences.Any(t => !t.IsComment)) // // Comments do not have doc types.
                    {
                        // Doclink type descriptions are filled in only when references exist, at
                        // least one is not a comment, and some doclink has an empty referenced
                        // type.
                        if (f.DocLinks.Any(t => t.DocumentTypeReferenced.IsEmpty()))
                            Main.SetDocTypeDescriptionInDoclinks(f);
                    }

                    if (MyIndexFieldView != null)
                    {
                        DispatcherInvoke(() =>
                            {
                                // The new IndexField is handed to the editor only after it is
                                // fully set up.
                                MyIndexFieldView.ViewModel.Doc = f;
                            });
                    }

                }
                DispatcherInvoke(() =>
                        {
                            // Diff text is shown for every document change, so a non-Index3
                            // document clears the previous text.
                            ShowDiffs(_diffs);
                        });


                // Notify the view model first since the current document is happily updated now. Some of the binding will not update when we toss in the _MyIndexFieldView changes
                RaisePropertyChanged(() => Differences);
                // Notifications are raised after the document and editor are updated, so bindings
                // read the new state.
                RaisePropertyChanged(() => ShowDifferences);
                RaisePropertyChanged(() => ToggleDiffsVisible);
                RaisePropertyChanged(() => CurrentDocument);
                RaisePropertyChanged(() => CurrentDocumentText);
                RaisePropertyChanged(() => RefreshVisible);
                RaisePropertyChanged(() => NextText);
                RaisePropertyChanged(() => HoldVisibility);
                RaisePropertyChanged(() => HoldText);
                RaisePropertyChanged(() => HoldCommentVisibility);
                RaisePropertyChanged(() => GetRbelmeTroImage);                
                RaisePropertyChanged(() => GetRbelmeTroToolTip);
                RaisePropertyChanged(() => GetRbelmeTroText);
                RaisePropertyChanged(() => QueueTypeText); 
                RaisePropertyChanged(() => BackPostVisibility);
                RaisePropertyChanged(() => IndexFieldsVisibility);
                RaisePropertyChanged(() => RedactionRequestVisibility);
                RaisePropertyChanged(() => SupplementalDocumentationVisibility);
                RaisePropertyChanged(() => RecordDateVisibility);
                RaisePropertyChanged(() => RecordDateTimeVisibility);
	            RaisePropertyChanged(() => PullFromBookAndPageVisibility);
                /* Hide show Allow children button*/
                RaisePropertyChanged(() => AllowChildDocsVisible);
                RaisePropertyChanged(() => RedactionActionVisibility);

                // Security bindings depend on the new document's Security and OverrideSecurity
                // values.
                RaiseSecurityEvents();
                TraceLogging.LogInfo("CurrentDocument - END");
                // _changingDocument is lowered only at the end, so it stays true during the whole
                // update and is reset on the early returns that set it.
                _changingDocument = false;
            }
        }
        #endregion

        #region CurrentDocumentText
        public string CurrentDocumentText
        {
            get
            {
                // Without a real document (null or Id 0) this shows a three-line "no items"
                // message. Otherwise it stacks OrderId, then the record date, then the CFN when
                // visible, then BookPage. The date includes the time when RecordDateTimeVisibility
                // is Visible. The back-post hide setting drops the date line entirely. For
                // example, with date and time visible and the setting off, the text is order id,
                // date plus time, CFN, book page.
                return CurrentDocument == null || CurrentDocument.Document == null || CurrentDocument.Document.Id == 0 ? "No items " + Environment.NewLine + "left in " + Environment.NewLine + "this queue." :
                    (CurrentDocument.Document.OrderId + Environment.NewLine +
                    (RecordDateTimeVisibility == Visibility.Visible && !Main.Instance().GetSettingValue.BackPostHideCFNAndRecordDate ?
                            CurrentDocument.Document.RecordDate.GetValueOrDefault().ToShortDateString() + " " + CurrentDocument.Document.RecordDate.GetValueOrDefault().ToShortTimeString() + Environment.NewLine
                            : !Main.Instance().GetSettingValue.BackPostHideCFNAndRecordDate? CurrentDocument.Document.RecordDate.GetValueOrDefault().ToShortDateString() + Environment.NewLine:"") +
                    (InstrumentNumberVisibility == Visibility.Visible ? CurrentDocument.Document.ClerkFileNumber + Environment.NewLine : "") +
                    CurrentDocument.Document.BookPage);
            }
        }
        #endregion

        #region DocSecurity
        /// <summary>
        /// Null-safe shortcut to the current queue item's document, used by the security members.
        /// </summary>
        private Document CurrentDoc
        {
            get { return CurrentDocument == null ? null : CurrentDocument.Document; }
        }

        /// <summary>
        /// The security indicator shows only for a document with a positive Security value.
        /// </summary>
        public Visibility DocSecurityEnabled
        {
            get
            {
                if (CurrentDoc != null)
                {
                    if (CurrentDoc.Security > 0)
                        return Visibility.Visible;
                    else
                        return Visibility.Hidden;
                }
                else return Visibility.Hidden;
            }
        }

        public string GetSecurityImage
        {
            get
            {
                if (CurrentDoc != null)
                {
                    // The locked image shows while security is not overridden, and also when there
                    // is no document.
                    if (!CurrentDoc.OverrideSecurity)
                        return "/Images/16/Locked.png";
                    else
                        return "/Images/16/UnLocked.png";
                }
                else
                    return "/Images/16/Locked.png";
            }
        }

        public string GetSecurityToolTip
        {
            get
            {
                if (CurrentDoc != null)
                {
                    if (!CurrentDoc.OverrideSecurity)
                        return "Override Document Security";
                    else
                        return "Secure Document";
                }
                else
                    return "Override Document Security";
            }
        }

        public ICommand ViewOriginalCommand
        {
            get { return new SimpleDelegateCommand(OverrideDocumentSecurity); }
        }

        public void OverrideDocumentSecurity()
        {
            // Toggles the override only when the user has the document's security right or
            // completes the override prompt. The image is then reloaded so the view reflects the
            // new setting.
            if (CurrentDoc != null && ViewModelOverride.CurrentUserHasRightsOrCompletedOverride("Override " + CurrentDoc.DocSecurityRight, CurrentDoc.DocSecurityRight, CurrentDoc.Id, 0))
            {
                CurrentDoc.OverrideSecurity = !CurrentDoc.OverrideSecurity;
                GetDocumentImage(CurrentDocument.Document);

                RaiseSecurityEvents();
            }
        }

        /// <summary>
        /// Re-raises the three bindings derived from the document's security state.
        /// </summary>
        private void RaiseSecurityEvents()
        {
            RaisePropertyChanged(() => DocSecurityEnabled);
            RaisePropertyChanged(() => GetSecurityImage);
            RaisePropertyChanged(() => GetSecurityToolTip);
        }

        #endregion

        #region NotInPopOutMode

        /// <summary>
        /// NotInPopOutMode - is to enable/disable buttons in the document queues view.
        /// </summary>
        public Visibility NotInPopOutMode
        {
            get { return this._notInPopOutMode; }
            set
            {
                _notInPopOutMode = value;
                RaisePropertyChanged(() => NotInPopOutMode);
            }
        }

        #endregion

        #region QueueType
        /// <summary>
        /// Notifications are raised on every set, even when the value is unchanged, so dependent
        /// text and toggles refresh on each assignment.
        /// </summary>
        public QueueType QueueType 
		{
            get { return this._queueType; }
            set
            {
                if (_queueType != value)
                {
                    _queueType = value;
                    
                }
                RaisePropertyChanged(() => QueueType);
                RaisePropertyChanged(() => QueueTypeText);
                RaisePropertyChanged(() => ToggleBelmeTroVisible);
            }
		}
        #endregion

        #region Queue Loaders

        /// <summary>
        /// Loads the initial document. The viewer is closed first. The next queue item is fetched
        /// when no specific id was requested, otherwise the item with _queueItemToOpenId is opened.
        /// _doNotUpdateQueue is held true meanwhile so the first assignment does not save anything.
        /// </summary>
        public void GetFirstDocument(string documentLocation)
        {
            //dock verify queue to blank doc to prevent auto load
            if(ImageViewerView != null)
                ImageViewerView.CloseDocument();

            _doNotUpdateQueue = true;
            if (_queueItemToOpenId == 0)
            {
                GetNextQueueDocument(_queueType, documentLocation);
            }
            else
            {
                GetQueueDocumentById(_queueItemToOpenId);
            }
            DispatcherInvoke(() =>
                {
                    ShowDiffs(_diffs);
                });
            _doNotUpdateQueue = false;
        }


        /// <summary>
        /// GetQueueDocumentById - gets the queue document with the given queue id
        /// </summary>
        public void GetQueueDocumentById(long Id)
        {
             TraceLogging.LogInfo("GetQueueDocumentById - START");

            // Assigning through the property runs the full document-switch logic above.
            CurrentDocument = GetDocumentInQueueByQueueId(Id);

            TraceLogging.LogInfo("GetQueueDocumentById - END");
        }

        #endregion

        #region QueueTypeText and QueueTypes


        public string QueueTypeText 
        {
            get
            {
                // Verify queue titles add the indexing user's name when the document records an
                // indexer id above 0 and that user is found. Other queue types show only the queue
                // type name.
                if (this.QueueType == QueueType.Verify || this.QueueType == QueueType.BackPostVerify || this.QueueType == QueueType.OldVerify)
                {
                    User u = null;
                    string s = "";
                    if (CurrentDocument != null && CurrentDocument.Document != null && CurrentDocument.Document.IndexByUserId.GetValueOrDefault(0) > 0)
                    {
                        u = Main.GetUserByID(CurrentDocument.Document.IndexByUserId.GetValueOrDefault(0));
                        if (u != null)
                        {
                            s = "    (Indexed By: " + u.UserName + ")";
                        }
                    }
                        
                    return this.QueueType.ToString() + " Queue" + s;
                }
                else return this.QueueType.ToString() + " Queue"; }
        }

        /// <summary>
        /// Setting the list raises its change notification.
        /// </summary>
        public List<QueueType> QueueTypes { get {return _queueTypes;} set{_queueTypes = value;  RaisePropertyChanged(() => QueueTypes); } }

        #endregion

        #region Delegate commands

        /// <summary>
        /// NextDocumentCommand - The delegate command that goes to another queue image
        /// </summary>
        public ICommand NextDocumentCommand { get { return new SimpleDelegateCommand(NextDocumentCommand_Execute); } }

        /// <summary>
        /// ProcessCommand
        /// </summary>
        public ICommand ProcessCommand { get { return new SimpleDelegateCommand(ProcessCommand_Execute); } }




        /// <summary>
        /// Each read returns a new command wrapping the named handler.
        /// </summary>
        public ICommand SwapNamesCommand { get { return new SimpleDelegateCommand(SwapNames); } }
        public ICommand CopyNamesCommand { get { return new SimpleDelegateCommand(CopyNames); } }
        public ICommand ShowAuditCommand { get { return new DelegateCommand(ShowAudit); } }
        #endregion
    }

    #endregion

}
