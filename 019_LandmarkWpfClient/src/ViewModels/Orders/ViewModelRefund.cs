/*
 * Builds a refund from a dialog. CurrentItem creates a new Refund on first read, and the reason is
 * gathered from two bound fields: a combo selection and free text. Reading Result merges those two
 * fields into the refund's RefundReason and returns the same instance. The combo's entries come
 * from the "refundreasons" lookup list through a LookupListRetriever that is created on first use
 * from Main.LookupLists.
 */
using System;
using System.Collections.Generic;

using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class ViewModelRefund : ViewModelBase
    {
        private LookupListRetriever _lookupListsRetriever;

        #region Refund

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelRefund"/> class.
        /// </summary>
        public ViewModelRefund()
            : base(false)
        {
        }
        /// <summary>
        /// The request close.
        /// </summary>
        public event Action RequestClose;

        /// <summary>
        /// The _current item.
        /// </summary>
        private Refund _currentItem = null;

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
        /// These plain auto-properties raise no change notifications; their values are only read
        /// when Result is evaluated.
        /// </summary>
        public string RefundReason {get;set;}
        public string RefundReasonCombo {get;set;}
        public LookupListRetriever LookupListRetriever
        {
            get
            {
                if (_lookupListsRetriever == null)
                {
                    // The retriever is built once and cached, so every later read of Reasons uses
                    // the same lookup source.
                    _lookupListsRetriever = new LookupListRetriever(Main.LookupLists);
                }
                return _lookupListsRetriever;
            }
        }

        public List<string> Reasons {
            get
            {
                // A new list is requested on each read, so a binding that re-reads this property
                // queries the lookup list again.
                return LookupListRetriever.GetActiveComboItems("refundreasons");
            }
        }

        public Refund CurrentItem
        {
            get
            {
                if (_currentItem == null)
                {
                    // Creating the refund lazily means CurrentItem and Result never return null
                    // unless null is assigned explicitly.
                    _currentItem = Refund.CreateNew();
                }
                return _currentItem;
            }

            set
            {
                _currentItem = value;
                this.RaisePropertyChanged(() => CurrentItem);
            }
        }

        /// <summary>
        /// Gets Result.
        /// </summary>
        public Refund Result
        {
            get
            {
                string strReason = null;
                // With a combo value of "Damaged" and text "box torn", the result is "Damaged: box
                // torn". With text left empty it is just "Damaged". With no combo value the free
                // text is used as it stands, which may be null.
                if (!string.IsNullOrEmpty(this.RefundReasonCombo))
                {
                    strReason = this.RefundReasonCombo ?? "";
                    if (!string.IsNullOrEmpty(this.RefundReason))
                    {
                        {
                            strReason = strReason + ": " + this.RefundReason;
                        }
                    }
                }
                else
                {
                    strReason = this.RefundReason;
                }

                // Every read of Result writes the merged reason into the current refund, so
                // reading it mutates CurrentItem.
                CurrentItem.RefundReason = strReason;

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
        #endregion Refund

    }
}
