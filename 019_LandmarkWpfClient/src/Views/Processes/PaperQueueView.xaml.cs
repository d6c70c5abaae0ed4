/*
 * Shows a paper queue grid whose columns depend on the queue type and on the configured QC
 * position. The constructor builds four mapping functions, each turning PaperQueue rows into a
 * ProcessDataProvider of one column row type. Setting QueryType stores the type on the
 * PaperQueueViewModel and hands it one of these functions as its Mapping. Refresh forwards to the
 * same view model.
 */
using System.Collections.Generic;
using System.Windows.Controls;

using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel.Process;
using Landmark.Wpf.Client.ViewModels.Processes;
using System;

namespace Landmark.Wpf.Client.Views.Processes
{
    public partial class PaperQueueView : UserControl, IRefresh
    {
        /// <summary>
        /// Cashier station rows used when QC runs after document prep; they show the image QC user
        /// and date.
        /// </summary>
        private readonly Func<IEnumerable<PaperQueue>, ProcessDataProvider> CashierAfterDocPrepColumns;

        /// <summary>
        /// Default cashier station rows, showing the document prep user and date.
        /// </summary>
        private readonly Func<IEnumerable<PaperQueue>, ProcessDataProvider> CashierColumns;

        /// <summary>
        /// Cashier return rows used when QC runs after the cashier; they show both image QC and
        /// record users and dates.
        /// </summary>
        private readonly Func<IEnumerable<PaperQueue>, ProcessDataProvider> ReturnAfterCashierColumns;

        /// <summary>
        /// Default cashier return rows, showing the record user and date.
        /// </summary>
        private readonly Func<IEnumerable<PaperQueue>, ProcessDataProvider> ReturnColumns;

        public PaperQueueView()
        {
            InitializeComponent();
            // All four lambdas capture this one converter; user ids are converted with null target
            // type, parameter and culture, a null result stays null through ?.ToString(), and a
            // DateTime.MinValue date becomes null.
            IdToUserNameConverter idToUserName = new IdToUserNameConverter();
            CashierColumns = (qs) =>
            {
                return ProcessDataProvider<PaperQueue>
                    .GetProvider(qs, q => new CashierColumn
                    {
                        Bin = q.Bin,
                        TransNumber = q.OrderId,
                        DocPrepBy = idToUserName.Convert(q.DocPrepByUserId, null, null, null)?.ToString(),
                        DocPrepDate = q.DocPrepDate == DateTime.MinValue ? (DateTime?)null : q.DocPrepDate,
                        Source = q
                    });
            };
            CashierAfterDocPrepColumns = (qs) =>
            {
                return ProcessDataProvider<PaperQueue>
                    .GetProvider(qs, q => new CashierAfterDocPrepColumn
                    {
                        Bin = q.Bin,
                        TransNumber = q.OrderId,
                        ImageQCBy = idToUserName.Convert(q.ImageQCByUserId, null, null, null)?.ToString(),
                        ImageQCDate = q.ImageQCDate == DateTime.MinValue ? (DateTime?)null : q.ImageQCDate,
                        Source = q
                    });
            };
            ReturnAfterCashierColumns = (qs) =>
            {
                return ProcessDataProvider<PaperQueue>
                    .GetProvider(qs, q => new ReturnAfterCashierColumn
                    {
                        Bin = q.Bin,
                        TransNumber = q.OrderId,
                        ImageQCBy = idToUserName.Convert(q.ImageQCByUserId, null, null, null)?.ToString(),
                        ImageQCDate = q.ImageQCDate == DateTime.MinValue ? (DateTime?)null : q.ImageQCDate,
                        RecordBy = idToUserName.Convert(q.RecordByUserId, null, null, null)?.ToString(),
                        RecordDate = q.RecordDate == DateTime.MinValue ? (DateTime?)null : q.RecordDate,
                        Source = q
                    });
            };
            ReturnColumns = (qs) => 
            {
                return ProcessDataProvider<PaperQueue>
                    .GetProvider(qs, q => new ReturnColumn
                    {
                        Bin = q.Bin,
                        TransNumber = q.OrderId,
                        RecordBy = idToUserName.Convert(q.RecordByUserId, null, null, null)?.ToString(),
                        RecordDate = q.RecordDate == DateTime.MinValue ? (DateTime?)null : q.RecordDate,
                        Source = q
                    });
            };
        }


        /// <summary>
        /// Reads 0 when DataContext is not a PaperQueueViewModel, and setting it then changes
        /// nothing.
        /// </summary>
        public int QueryType
        {
            get
            {
                return (DataContext as PaperQueueViewModel)?.QueryType ?? 0;
            }

            set
            {
                if (DataContext is PaperQueueViewModel viewM)
                {
                    viewM.QueryType = value;
                    // The QC position setting is read on each set, so a later change to it takes
                    // effect only when QueryType is set again.
                    var position = Client.Main.Instance().GetSettingValue.QCPosition;
                    // Only CashierStation and CashierReturn change Mapping, and any other type
                    // keeps the Mapping already on the view model; for example, CashierReturn with
                    // position AfterCashier selects ReturnAfterCashierColumns, and any other
                    // position selects ReturnColumns.
                    switch ((PaperQueueType)value)
                    {
                        case PaperQueueType.CashierStation:
                            viewM.Mapping = position == QCProcessPositionType.AfterDocPrep ?
                                            CashierAfterDocPrepColumns : CashierColumns;
                            break;
                        case PaperQueueType.CashierReturn:
                            viewM.Mapping = position == QCProcessPositionType.AfterCashier ?
                                            ReturnAfterCashierColumns : ReturnColumns;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Implements IRefresh by forwarding to the view model in DataContext.
        /// </summary>
        public void Refresh()
        {
            (DataContext as PaperQueueViewModel).Refresh();
        }

    }
}
