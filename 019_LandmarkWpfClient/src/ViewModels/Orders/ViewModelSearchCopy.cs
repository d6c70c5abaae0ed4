/*
 * Backs a copy-fee dialog. CurrentItem lazily creates a CopyInfo seeded with a setting and the
 * page count. NumberofDocumentPages keeps its own copy of the count and pushes it into that
 * CopyInfo. CopyFees loads once from the fee service. IsPosted and IsNotPosted form a bindable
 * pair, and Result returns CurrentItem.
 */
namespace Landmark.Wpf.Client.ViewModels.Orders
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModel;
    using Unity;

    public class ViewModelSearchCopy : ViewModelBase
    {
        #region "Constructor(s)"

        public ViewModelSearchCopy()
            : base(false)
        {
        }

        #endregion

        #region "Properties"

        public event System.Action RequestClose;

        /// <summary>
        /// Because the CurrentItem getter recreates a missing CopyInfo, this never returns null.
        /// </summary>
        public CopyInfo Result
        {
            get { return this.CurrentItem; }
        }

        public ObservableCollection<Fee> CopyFees                    
        {
            get
            {
                // Keeps fees whose ProgramControl, trimmed and lower-cased, equals "copyfee", so "
                // CopyFee " matches. The list is built on first read and not refreshed afterwards.
                if (this._copyFees == null) this._copyFees = new ObservableCollection<Landmark.Domain.MainModule.Entities.Fee>(Main.Instance().FeeService.GetAllFees().Where(t => t.ProgramControl.NullSafeTrim().ToLower() == "copyfee"));
                return this._copyFees;
            }
        }       

        private ObservableCollection<Fee> _copyFees;

        public Fee CurrentFee
        {
            get
            {
                return this._currentFee;
            }
            set
            {
                this._currentFee = value;
                this.RaisePropertyChanged(() => this.CurrentFee);
            }
        }

        private Fee _currentFee;

        public IMessageBoxService MessageBoxService
        {
            get { return this.adr; }
        }

        public bool IsPosted
        {
            get
            {
                return this._isPosted;
            }
            set
            {
                this._isPosted = value;
                this.RaisePropertyChanged(() => this.IsPosted);
                // IsNotPosted is computed from IsPosted and has no setter, so its change is
                // announced here.
                this.RaisePropertyChanged(() => this.IsNotPosted);
            }
        }

        private bool _isPosted = false;

        public bool IsNotPosted
        {
            get
            {
                return !this.IsPosted;
            }
        }

        public CopyInfo CurrentItem
        {
            get
            {
                if (this._currentItem == null)
                {
                    // The setting is read when the CopyInfo is first created, not on every access.
                    this._currentItem = new CopyInfo();

                    this._currentItem.ShowEditCopyFeeForNewSearchDocument = Main.Instance().GetSettingValue.ShowEditCopyFeeForNewSearchDocument;
                    // A page count set before the first read carries over. For example, setting
                    // NumberofDocumentPages to 5 and then reading CurrentItem yields 5.
                    this._currentItem.NumberofDocumentPages = _numberofDocumentPages;
                }

                return this._currentItem;
            }
            set
            {
                this._currentItem = value;
                this.RaisePropertyChanged(() => this.CurrentItem);
            }
        }

        public int NumberofDocumentPages
        {
            get
            {
                return _numberofDocumentPages;
            }
            set
            {
                _numberofDocumentPages = value;
                // Reading CurrentItem creates the CopyInfo if needed, so the count reaches it in
                // either order. A CopyInfo assigned later through the setter only gets the count
                // if this property is set again.
                this.CurrentItem.NumberofDocumentPages = _numberofDocumentPages;
            }
        }

        private CopyInfo _currentItem = null;
        private int _numberofDocumentPages = 0;
    }
    #endregion
}
