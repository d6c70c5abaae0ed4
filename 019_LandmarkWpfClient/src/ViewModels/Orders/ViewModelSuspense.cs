/*
 * Edits a Suspense for an order and links it to that order's documents and to the available
 * suspense codes. Setting CurrentItem refreshes two derived flags: one for a linked document
 * (DocumentId > 0) and one for a recorded release (UnsuspendByUserId > 0). Those flags serve as
 * the can-execute checks for the clear-document, jump-to-document and unrelease commands.
 * TriggerUpdateReason fills the reason from the chosen suspense code. Result, read when editing
 * ends, resets the order view model's WizStep and copies the linked document's sequence onto the
 * suspense. CurrentOrder and VMCurrentOrder must be set before Result or JumpToDoc run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Index;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class ViewModelSuspense : ViewModelBase
    {
        /// <summary>
        /// Both lists are copied from Main the first time they are read and kept afterwards, so
        /// later changes in Main do not show up here.
        /// </summary>
        private ObservableCollection<User> _users;
        private ObservableCollection<SuspenseCode> _suspenseCodes;

        #region ViewModelSuspense

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelSuspense"/> class.
        /// </summary>
        public ViewModelSuspense()
            : base(false)
        {
        }
        /// <summary>
        /// The request close.
        /// </summary>
        public event Action RequestClose;
        public ViewModelIndexFields ViewModelIndexFields { get; set; }
        public ObservableCollection<User> Users
        {
            get
            {
                if (_users == null)
                    _users = new ObservableCollection<User>(Main.Users);
                return _users;
            }
        }
        public ObservableCollection<SuspenseCode> SuspenseCodes
        {
            get
            {
                if (_suspenseCodes == null)
                    _suspenseCodes = new ObservableCollection<SuspenseCode>(Main.SuspenseCodes);
                return _suspenseCodes;
            }
        }
        /// <summary>
        /// Gets or sets the Title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the CurrentOrder.
        /// </summary>
        public Order CurrentOrder { get; set; }

        /// <summary>
        /// Gets or sets the VMCurrentOrder.
        /// </summary>
        public ViewModelOrder VMCurrentOrder { get; set; }

        /// <summary>
        /// The _current item.
        /// </summary>
        private Suspense _currentItem = null;

        /// <summary>
        /// Gets or sets the CurrentItem.
        /// </summary>
        public Suspense CurrentItem
        {
            get
            {
                if (_currentItem == null)
                {
                    // A fresh Suspense has no document and no release, so both visibility flags
                    // start out false.
                    _currentItem = new Suspense();
                }
                return _currentItem;
            }

            set
            {
                // Only the two derived flags are announced here; a CurrentItem notification is
                // raised by TriggerUpdate or TriggerUpdateReason.
                _currentItem = value;
                
                this.RaisePropertyChanged(() => this.IsSuspenseDocButtonsVisible);
                this.RaisePropertyChanged(() => this.IsUnReleaseButtonsVisible);
            }
        }

        /// <summary>
        /// Gets Result.
        /// </summary>
        public Suspense Result
        {
            get
            {
                // Every read sets WizStep to 0, the same property that JumpToDoc sets to 1, so
                // reading Result returns the order view to step 0.
                VMCurrentOrder.WizStep = 0;
                if (this.IsSuspenseDocButtonsVisible)
                {
                    // With DocumentId 42 and a matching document whose DocumentSequence is 3,
                    // DocSeq becomes "3". If the document has no sequence, DocSeq keeps its
                    // previous value.
                    Document doc = CurrentOrder.Documents.Where(t => t.Id == CurrentItem.DocumentId.GetValueOrDefault(0)).FirstOrDefault();
                    if (doc != null)
                    {
                        if (doc.DocumentSequence.HasValue)
                            CurrentItem.DocSeq = doc.DocumentSequence.Value.ToString();
                    }
                }
                return CurrentItem; 
            }
        }

        /// <summary>
        /// Gets the message box service.
        /// </summary>
        public IMessageBoxService MessageBoxService
        {
            get
            {
                return adr;
            }
        }

        /* Commands
         */
        public ICommand TriggerUpdateCommand
        {
            get
            {
                // A new command object is created on every read, each bound to TriggerUpdate.
                return new SimpleDelegateCommand(this.TriggerUpdate);
            }
        }
        /// <summary>
        /// Bindings call this after CurrentItem's own properties were edited in place, which raises
        /// no notification for the item or for the flags derived from it.
        /// </summary>
        public void TriggerUpdate()
        {
            this.RaisePropertyChanged(() => CurrentItem);
            this.RaisePropertyChanged(() => this.IsSuspenseDocButtonsVisible);
            this.RaisePropertyChanged(() => this.IsUnReleaseButtonsVisible);
        }

        #region Trigger Update Reason Case

        public ICommand TriggerUpdateReasonCommand
        {
            get
            {
                return new SimpleDelegateCommand(this.TriggerUpdateReason);
            }
        }

        public void TriggerUpdateReason()
        {
            // The code object is refreshed only when the setting is on, an id is chosen and the
            // attached code's Id differs. For example, with SuspenseCodeId 5 and an attached code
            // of id 3 or none, code 5 is looked up and becomes null if it is absent.
            if (Main.Instance().GetSettingValue.ShowOrderSuspenseCode && CurrentItem.SuspenseCodeId > 0 && CurrentItem.SuspenseCode?.Id != CurrentItem.SuspenseCodeId)
            {
                CurrentItem.SuspenseCode = SuspenseCodes.FirstOrDefault(x => x.Id == CurrentItem.SuspenseCodeId);
            }

            // Id 0 means no code is chosen and clears the reason to an empty string; any other id
            // copies the matching code's Description into the reason.
            if (CurrentItem.SuspenseCodeId != 0)
                CurrentItem.Reason = SuspenseCodes.Where(x => x.Id == CurrentItem.SuspenseCodeId).FirstOrDefault().Description;
            else CurrentItem.Reason = "";
            this.RaisePropertyChanged(() => CurrentItem);
        }
        #endregion Trigger Update Reason Case

        #region ClearSuspenseDoc
        /* Commands
         */
        public ICommand ClearSuspenseDocCommand
        {
            get
            {
                // The command can run only while a document is linked, because its can-execute
                // check reads IsSuspenseDocButtonsVisible.
                return new DelegateCommand(new Action(ClearSuspenseDoc), new Func<bool>(SuspenseDocButtonsVisible));
            }
        }
        private void ClearSuspenseDoc()
        {
            if (CurrentItem != null)
                CurrentItem.DocumentId = 0;
            this.RaisePropertyChanged(() => this.IsSuspenseDocButtonsVisible);
        }

        public bool SuspenseDocButtonsVisible()
        {
            return this.IsSuspenseDocButtonsVisible;
        }
        public bool IsSuspenseDocButtonsVisible
        {
            get
            {
                // A null or zero DocumentId both mean that no document is linked.
                return (CurrentItem != null) && CurrentItem.DocumentId.GetValueOrDefault(0) > 0;
            }
        }
        #endregion ClearSuspenseDoc

        #region JumpToDoc
        /* Commands
         */
        public ICommand JumpToDocCommand
        {
            get
            {
                return new DelegateCommand(new Action(JumpToDoc),
                                          new Func<bool>(SuspenseDocButtonsVisible));
            }
        }
        private void JumpToDoc()
        {
            // The nullable DocumentId is compared with each document's Id, so a null DocumentId
            // matches none of them.
            Document doc = CurrentOrder.Documents.Where(x => x.Id == CurrentItem.DocumentId).FirstOrDefault();
            if (doc != null && doc.Id > 0)
            {
                // The order view model switches to step 1 and the matching document becomes its
                // current document.
                VMCurrentOrder.WizStep = 1;
                VMCurrentOrder.CurrentDocument = doc;
            }
        }
        #endregion JumpToDoc

        #region Unrelease Suspense
        /* Commands
         */
        public bool IsUnReleaseButtonsVisible
        {
            get
            {
                // A release counts as recorded when UnsuspendByUserId is greater than 0; null and
                // 0 both read as not released.
                return (CurrentItem != null) && CurrentItem.UnsuspendByUserId.GetValueOrDefault(0) > 0;
            }
        }
        public bool UnReleaseButtonsVisible()
        {
            return this.IsUnReleaseButtonsVisible;
        }
        public ICommand UnReleaseCommand
        {
            get
            {
                return new DelegateCommand(new Action(UnRelease), new Func<bool>(UnReleaseButtonsVisible));
            }
        }
        private void UnRelease()
        {
            // Clearing both the user and the date turns IsUnReleaseButtonsVisible false, and the
            // notification below lets bound controls hide themselves.
            CurrentItem.UnsuspendByUserId = null;
            CurrentItem.UnsuspendDate = null;
            this.RaisePropertyChanged(() => this.IsUnReleaseButtonsVisible);
        }
        #endregion Unrelease Suspense
    }
        #endregion ViewModelSuspense
}
