/*
 * Drives a document-processing queue screen. It advances to the next document once checks pass,
 * writes the index-field view back into the current document before saving or unlocking it, and
 * navigates to the process and queue-management views. It also maps F1 and Ctrl+F5 to actions,
 * reads navigation parameters, cycles the document's RbelmeTro status and shows or hides the
 * indexing-differences panel. State is shared through CurrentDocument, MyIndexFieldView, the
 * _gettingNext flag and the differences panel on the single DocumentProcessView instance.
 * HideDiffs, ShowDiffs and ToggleDifferences all act on that same panel, so its IsHidden value
 * reflects whichever ran last.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using Landmark.Infrastructure.CrossCutting;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.Models.Document;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Index;
using Landmark.Wpf.Client.Views.Processes;
using Unity;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
    public partial class ViewModelDocumentProcesses : ViewModelBase
    {
        private void NextDocumentCommand_Execute()
        {
            // Nothing happens while validation errors exist, and _gettingNext is not touched, so a
            // later call can still proceed once the errors clear.
            if (NotHasErrors == false)
            {
                return;
            }


            // Guards against re-entry, for example a repeated F1 press. Each blocking branch below
            // clears the flag, but the success branch leaves it set, so further calls return here
            // until other code resets it.
            if (_gettingNext == true) return;
            _gettingNext = true;

            // The document-type check applies only to loaded documents that are not on hold. A
            // held document, or one without a Document, skips straight to the redaction check.
            if ((CurrentDocument != null && CurrentDocument.Hold.GetValueOrDefault() == false && CurrentDocument.Document != null && !DocTypeFound(CurrentDocument.Document.DocumentTypeId)))
            {
                TraceLogging.LogInfo("NextDocumentCommand_Execute - Cannot Continue - missing doc type");
                _messageBoxService.Show("Cannot Continue - missing doc type", "Cannot Continue", null);
                _gettingNext = false;
            }
            else
            if (QueueType == QueueType.RedactionRequest && RedactionActionVisibility == Visibility.Visible)
            {
                // In a redaction-request queue, a visible redaction action means neither Accept
                // nor Reject has been chosen yet, so advancing is refused.
                TraceLogging.LogInfo("NextDocumentCommand_Execute - Cannot Continue - redaction action not perfomed");
                _messageBoxService.Show("Cannot Continue - Accept or Reject must be selected", "Cannot Continue", null);
                _gettingNext = false;
            }
            else
            {
                // Moving on is done only by notifying NotHasErrors and then setting
                // CurrentDocument to null.
                RaisePropertyChanged<bool>(() => NotHasErrors);
                CurrentDocument = null;
            }
        }

        /// <summary>
        /// Non-positive ids fail without a lookup. A lookup that returns null or an Id of 0 also
        /// fails, and otherwise the returned Id must match. For example, id 12 passes only if the
        /// lookup returns a type whose Id is 12.
        /// </summary>
        private bool DocTypeFound(long id)
        {
            if (id <= 0)
            {
                return false;
            }
            else
            {
                DocumentType found = Main.GetDocumentTypeByID(id);
                if (found == null || found.Id == 0)
                {
                    return false;
                }
                else
                {
                    return found.Id == id;
                }
            }
        }

        private void ProcessCommand_Execute()
        {
            // The diffs panel is hidden on the UI thread, and only when an index field view
            // exists, so that leaving the screen does not leave old differences showing.
            if (MyIndexFieldView != null)
            {
                DispatcherInvoke(new Action(() =>
                {
                    HideDiffs();
                    ToggleDiffsVisible = false;
                }));
            }
            
            // Any popped-out image viewer for this view's GUID is closed before navigation, so it
            // does not outlive the screen.
            GetEvent<ClosePopupImageViewer>().Publish(new OpenClosePopOutWindowEventArgs(false, ImageViewerView.GUID));
            NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.ProcessView");
        }

        public ICommand ManageQueuesCommand
        {
            get
            {
                return new SimpleDelegateCommand(GoBackToManageQueuesScreenCommand_Execute);
            }
        }

        public void UnLockAllQueuesForUser()
        {
            Main.Instance().OrderService.UnLockAllQueuesForUser();
        }

        /// <summary>
        /// Does nothing without a current document. When an index field view is present, unverified
        /// edits are rolled back, the index field is copied into the document and the
        /// queue-specific field sets are refreshed. After that the document is either only saved or
        /// saved and unlocked.
        /// </summary>
        public void UnLockCurrentQueue(bool skipUnLock=false)
        {
            if (CurrentDocument == null) return;

            if (MyIndexFieldView != null && MyIndexFieldView.ViewModel.Doc != null)
            {
                if (MyIndexFieldView.ViewModel.Doc != null)
                {
                    IndexField doc = MyIndexFieldView.ViewModel.Doc;
                    foreach (IndexNameField n in doc.DirectNames.Union(doc.ReverseNames))
                    {
                        // An entry counts as unverified only when both the verified date and the
                        // verifying user are missing. Such entries get their real values back.
                        if (!n.VerifiedDate.HasValue && !n.VerifiedByUserId.HasValue)
                        {
                            // An unverified name whose RealFullName is null keeps its current
                            // FullName.
                            if (n.RealFullName != null) n.FullName = n.RealFullName;
                        }
                    }

                    foreach (IndexDocLinkField l in MyIndexFieldView.ViewModel.Doc.DocLinks)
                    {
                        if (!l.VerifiedDate.HasValue && !l.VerifiedByUserId.HasValue)
                        {
                            // A link's stored values are restored only when its RealInfo has
                            // display text. Otherwise the edited values stay.
                            if (l?.RealInfo?.DisplayText != null)
                            {
                                l.DisplayText = l.RealInfo.DisplayText;
                                l.RefDocId = l.RealInfo.RefDocId;
                                l.RefCFN = l.RealInfo.RefCFN;
                                l.BookTypeKeyPunch = l.RealInfo.BookTypeKeyPunch;
                                l.BookKeyPunch = l.RealInfo.BookKeyPunch;
                                l.PageKeyPunch = l.RealInfo.PageKeyPunch;
                                l.ReceiptIdKeyPunch = l.RealInfo.ReceiptIdKeyPunch;
                            }
                        }
                    }
                }

                // These flags are set on the index field before legals are recalculated and the
                // field is copied into the document.
                MyIndexFieldView.ViewModel.Doc.DontDeleteNames = true;
                MyIndexFieldView.ViewModel.Doc.VerboseNameLogging = false;
                MyIndexFieldView.ViewModel.Doc.UpdateCalculatedLegals();
                IndexField doc1 = MyIndexFieldView.ViewModel.Doc;
                // For category 4 documents, marriage names are rebuilt from the index field, but
                // only when the document type has no direct or reverse names.
                if (_currentDocument.Document.Category.GetValueOrDefault() == 4)
                {
                    if (Main.ContainsDirectOrReverseNames(doc1.DocumentTypeID) == false) doc1.UpdateMarriageNames(Main.Instance().GetSettingValue.TrimNamesBetweenComas, Main.Instance().GetSettingValue.NameComma);
                }
                _currentDocument.Document.UpdateFromIndexField(doc1, Main.Instance().GetSettingValue.UseBulkOperations, MyIndexFieldView.ViewModel.DocumentTypeFieldView, false);

                // Index queues refresh the index name and link fields, and verify queues refresh
                // the verify ones. Any other queue type refreshes neither.
                if (QueueType == QueueType.Index || QueueType == QueueType.BackPostIndex)
                {
                    _currentDocument.Document.UpdateIndexNameFields();
                    _currentDocument.Document.UpdateIndexDocLinksFields();
                }
                else if (QueueType == QueueType.Verify || QueueType == QueueType.BackPostVerify || QueueType == QueueType.OldVerify)
                {
                    _currentDocument.Document.UpdateVerifyNameFields();
                    _currentDocument.Document.UpdateVerifyDocLinksFields();
                }
            }

            // The user's location preference is stamped on the document before either save path
            // runs.
            CurrentDocument.Location = Main.GetUserLocationPreference();
            // When skipUnLock is true only the document is saved and the queue item stays locked.
            // When it is false, SaveUnlock receives the whole current document.
            if (skipUnLock)
                Main.Instance().OrderService.SaveDocument(CurrentDocument.Document);
            else
                Main.Instance().OrderService.SaveUnlock(CurrentDocument);
        }

        private void GoBackToManageQueuesScreenCommand_Execute() //Order Queue Management
        {
            // Access needs either the queue-management permission or an override for it. Without
            // one of them the command silently does nothing.
            var hasQueueManagementRight = Main.DoesHavePermission("Process_QueueManagement", Main.Instance().CurrentLoggedInUserID());
            var queueManagementOverridden = ViewModelOverride.GetOverride("Queue Management", "Process_QueueManagement", 0);

            if (!hasQueueManagementRight && !queueManagementOverridden) return;

            if (MyIndexFieldView != null)
            {
                DispatcherInvoke(new Action(() =>
                {
                    HideDiffs();
                    ToggleDiffsVisible = false;
                }));
            }

            GetEvent<ClosePopupImageViewer>().Publish(new OpenClosePopOutWindowEventArgs(false, ImageViewerView.GUID));
            NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.Processes.QueueManagementView");
        }

        /// <summary>
        /// Keys are handled only while this view is the active workspace view. F1 with no modifiers
        /// advances to the next document, and Ctrl+F5 runs FocusRightControl.
        /// </summary>
        private void KeyPressedHandler(KeyPressedEventArgs keyEvent)
        {
            if (NavigationController.workspaceView == _view)
            {
                if ((keyEvent._keys == System.Windows.Forms.Keys.F1) && (keyEvent._modifierKeys == System.Windows.Input.ModifierKeys.None))
                {
                    NextDocumentCommand_Execute();
                }
                else if ((keyEvent._keys == System.Windows.Forms.Keys.F5) && (keyEvent._modifierKeys == System.Windows.Input.ModifierKeys.Control))
                {
                    FocusRightControl();
                }
            }
        }

        /// <summary>
        /// A null value ignores both parameters. A value defined in QueueType sets the queue type.
        /// The name, when it parses as a long, becomes the queue item to open, and otherwise that
        /// id resets to 0. For example, "1234" gives 1234 and "abc" gives 0.
        /// </summary>
        public override void SetParameter(string name, object value)
        {
            if (value == null) return;

            //set queuetype
            if (Enum.IsDefined(typeof(QueueType), value))
            {
                QueueType = (QueueType)value;
            }

            long passedId = 0;
            if (long.TryParse(name, out passedId))
                _queueItemToOpenId = passedId;
            else
                _queueItemToOpenId = 0;
        }

        public Visibility RefreshVisible
        {
            get
            {
                // Refresh is hidden while a loaded document has a non-zero Id, and shown
                // otherwise, including when nothing is loaded.
                return CurrentDocument != null && CurrentDocument.Document != null && CurrentDocument.Document.Id != 0 ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public ICommand CheckForWorkCommand
        {
            get
            {
                return new SimpleDelegateCommand(CheckForWork);
            }
        }

        public ICommand RbelmeTroCommand
        {
            get
            {
                return new SimpleDelegateCommand(ChangeRbelmeTro);
            }
        }

        private void CheckForWork()
        {
            // Checking for work reloads from the first document, passing an empty string.
            GetFirstDocument(string.Empty);
        }

        public string GetRbelmeTroText
        {
            get
            {
                if (CurrentDocument != null)
                {
                    return CurrentDocument.Document.RbelmeTroCorrectedStatus.ToString();
                }
                else return "";
            }
        }
        public string GetRbelmeTroImage
        {
            get
            {
                if (CurrentDocument != null)
                {
                    // The icon path comes from the status name. For example, Corrected gives
                    // "/Images/16/Corrected.png", and with no document the Normal icon is used.
                    return "/Images/16/" + CurrentDocument.Document.RbelmeTroCorrectedStatus.ToString() + ".png";
                }
                else return "/Images/16/Normal.png";
            }
        }
        public string GetRbelmeTroToolTip
        {
            get
            {
                if (CurrentDocument != null)
                {
                    return CurrentDocument.Document.RbelmeTroCorrectedStatus.ToString() + " Document";
                }
                else return "Normal Document";
            }
        }

        public void ChangeRbelmeTro()
        {
            if (CurrentDocument != null)
            {
                // This cycles Normal to RbelmeTroed to Corrected and back to Normal. Any other
                // status is left unchanged.
                switch (CurrentDocument.Document.RbelmeTroCorrectedStatus)
                {
                    case DocumentRbelmeTroCorrectedStatus.Normal:
                        // The switch reads RbelmeTroCorrectedStatus but writes the integer
                        // RbelmetroCorrection. The three notifications below then refresh the
                        // bound text, icon and tooltip.
                        CurrentDocument.Document.RbelmetroCorrection = ((int)DocumentRbelmeTroCorrectedStatus.RbelmeTroed);
                        break;

                    case DocumentRbelmeTroCorrectedStatus.RbelmeTroed:
                        CurrentDocument.Document.RbelmetroCorrection = ((int)DocumentRbelmeTroCorrectedStatus.Corrected);
                        break;

                    case DocumentRbelmeTroCorrectedStatus.Corrected:
                        CurrentDocument.Document.RbelmetroCorrection = ((int)DocumentRbelmeTroCorrectedStatus.Normal);
                        break;
                }

                RaisePropertyChanged(() => GetRbelmeTroImage);
                RaisePropertyChanged(() => GetRbelmeTroToolTip);
                RaisePropertyChanged(() => GetRbelmeTroText);
            }

        }

        public string Differences
        {
            get
            {
                return _differences;
            }
            set
            {
                // Setting the text also raises ShowDifferences, so bindings that depend on both
                // refresh together.
                _differences = value;
                RaisePropertyChanged(() => Differences);
                RaisePropertyChanged(() => ShowDifferences);
            }
        }

        public bool ShowDifferences
        {
            get
            {
                return _showDifferences;
            }
            set
            {
                // ToggleDockText is raised here because the button label is bound alongside this
                // flag.
                _showDifferences = value;
                RaisePropertyChanged(() => ShowDifferences);
                RaisePropertyChanged(() => ToggleDockText);
            }
        }

        public bool ToggleDiffsVisible
        {
            get
            {
                return _toggleDiffsVisible;
            }
            set
            {
                _toggleDiffsVisible = value;
                RaisePropertyChanged(() => ToggleDiffsVisible);
            }
        }

        public ICommand ToggleDifferencesCommand
        {
            get
            {
                return new DelegateCommand(ToggleDifferences);
            }
        }

        private void ToggleDifferences()
        {
            // Only the docked panel's visibility is flipped. Differences and ShowDifferences are
            // left unchanged, and just the button label is refreshed.
            DocumentProcessView.GetInstance().pnlDiffs.IsHidden = !DocumentProcessView.GetInstance().pnlDiffs.IsHidden;
            RaisePropertyChanged(() => ToggleDockText);
        }

        public void DockClsoed()
        {
            // Re-raises the bound values after the dock is closed so the label and flag match the
            // panel again.
            RaisePropertyChanged(() => ShowDifferences);
            RaisePropertyChanged(() => ToggleDockText);
        }

        public string ToggleDockText
        {
            get
            {
                // The label is empty when the view or its panel is not available.
                if (DocumentProcessView.GetInstance() == null || DocumentProcessView.GetInstance().pnlDiffs == null) return "";
                if (DocumentProcessView.GetInstance().pnlDiffs.IsHidden) return "Show Indexing Differences";
                else return "Hide Indexing Differences";
            }
        }

        public void HideDiffs()
        {
            // Without the view or panel this returns early, and the stored differences are then
            // left uncleared.
            if (DocumentProcessView.GetInstance() == null || DocumentProcessView.GetInstance().pnlDiffs == null) return;
            DocumentProcessView.GetInstance().pnlDiffs.IsHidden = true;
            Differences = "";
            ShowDifferences = false;
        }

        public void ShowDiffs(string diffs)
        {
            // Empty input leaves the current differences and panel state unchanged.
            if (diffs.IsEmpty())
            {
                return;
            }

            Differences = diffs;
            ShowDifferences = true;
            // The text is stored and flagged as available, but the panel itself stays hidden, and
            // ShowHide is published with false.
            DocumentProcessView.GetInstance().pnlDiffs.IsHidden = true;
            GetEvent<ShowHide>().Publish(false);
        }

        private void ShowFloatingStamp(CustomStamp stamp)
        {
            CustomStampImage image = stamp.GetImage();
            // Earlier marks tagged floatingStamp are removed before the new stamp is added under
            // that same tag, at the position and size its image reports.
            ImageViewerView.RemoveFloatingMarks("floatingStamp");
            ImageViewerView.ViewModel.AddFloatingStamp(image.Image, image.Width, image.Height, image.X, image.Y, 1, "floatingStamp", stamp.Code);
        }
    }
}
