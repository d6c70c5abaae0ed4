/*
 * Chooses, per queue type, how a list of Queue records becomes rows for a grid. The constructor
 * builds six mapping functions. Each one projects every Queue into a single row type and removes
 * unwanted columns through a callback. Setting QueryType stores the type on the
 * TypeQueueManagementViewModel in DataContext and gives that view model the matching mapping
 * through its Mapping property. Refresh delegates to the same view model, so QueryType, Refresh
 * and the column callbacks all depend on DataContext holding it.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModel.Process;
using Landmark.Wpf.Client.ViewModels.Processes;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

namespace Landmark.Wpf.Client.Views.Processes
{
    using Main = Landmark.Wpf.Client.Main;
    /// <summary>
    /// Interaction logic for TypeQueueManagementView.xaml
    /// </summary>
    public partial class TypeQueueManagementView : UserControl, IRefresh
    {
        /// <summary>
        /// Each field maps a list of Queue records to a ProcessDataProvider of one row type. All
        /// are assigned once in the constructor and handed to the view model by the QueryType
        /// setter.
        /// </summary>
        private readonly Func<List<Queue>, ProcessDataProvider> OrderColumns;
        private readonly Func<List<Queue>, ProcessDataProvider> OrderColumnsWithBin;
        private readonly Func<List<Queue>, ProcessDataProvider> BackPostDocumentColumns;
        private readonly Func<List<Queue>, ProcessDataProvider> Indexing123Columns;
        private readonly Func<List<Queue>, ProcessDataProvider> DocumentColumns;
        private readonly Func<List<Queue>, ProcessDataProvider> RedactionRequestColumns;
        /// <summary>
        /// The getter gives 0 when DataContext is not a TypeQueueManagementViewModel. The setter
        /// then does nothing, so no column mapping is chosen either.
        /// </summary>
        public int QueryType
        {
            get { return (this.DataContext as TypeQueueManagementViewModel)?.QueryType ?? 0; }
            set
            {
                var vm = this.DataContext as TypeQueueManagementViewModel;
                if (vm != null)
                {
                    vm.QueryType = value;
                    // The int is cast to QueueType, and any value matching no case, including one
                    // outside the enum, falls to default and gets DocumentColumns.
                    switch ((QueueType)value)
                    {
                        // These order-based queue types share OrderColumns, one row per order with
                        // submit, filing, agent and cross-reference data.
                        case QueueType.BelmeTro:
                        case QueueType.electronicRequest:
                        case QueueType.paperRequest:
                        case QueueType.FTPSubscription:
                        case QueueType.ServiceRequest:
                        case QueueType.ServiceRequestPosted:
                            vm.Mapping = OrderColumns;
                            break;
                        // DocPrep rows carry the order's Bin but none of its dates or agent.
                        case QueueType.DocPrep:
                            vm.Mapping = OrderColumnsWithBin;
                            break;
                        case QueueType.ImageQC:
                            // Settings are read only at the moment QueryType is set. With
                            // centralized workflow or ShowQCInNonCentralizedQueues on, ImageQC
                            // gets the Bin layout, and a later settings change does not remap
                            // until QueryType is set again.
                            if (Setting.GetCentralizedWorkflow() || Setting.ShowQCInNonCentralizedQueues)
                                vm.Mapping = OrderColumnsWithBin;
                            else
                                vm.Mapping = OrderColumns;
                            break;
                        // The three indexing modes share one mapping.
                        case QueueType.IndexingMode1:
                        case QueueType.IndexingMode2:
                        case QueueType.IndexingMode3:
                            vm.Mapping = Indexing123Columns;
                            break;
                        case QueueType.RedactionRequest:
                            vm.Mapping = RedactionRequestColumns;
                            break;
                        // Both back-post types share one mapping.
                        case QueueType.BackPostIndex:
                        case QueueType.BackPostVerify:
                            vm.Mapping = BackPostDocumentColumns;
                            break;
                        default:
                            vm.Mapping = DocumentColumns;
                            break;
                    }
                }
             
            }
        }

        /// <summary>
        /// Resolved through Main.Instance() on every access rather than stored.
        /// </summary>
        public Setting.Retriever Setting { get { return Main.Instance().GetSettingValue; } }

        private TypeQueueManagementViewModel _viewModel;
        /// <summary>
        /// Caches the first non-null DataContext cast. After that, later DataContext changes are
        /// not reflected here, unlike QueryType and Refresh, which cast DataContext on each call.
        /// </summary>
        public TypeQueueManagementViewModel ViewModel
        {
            get {
                if (_viewModel == null)
                    _viewModel = this.DataContext as TypeQueueManagementViewModel;
                return _viewModel;
            }
        }
        /// <summary>
        /// IRefresh entry point; it does nothing when DataContext is not the expected view model.
        /// </summary>
        public void Refresh()
        {
            (this.DataContext as TypeQueueManagementViewModel)?.Refresh();
           
        }

        public TypeQueueManagementView()
        {
            {
            InitializeComponent();
          
          
            // One converter of each kind is shared by all six mappings. Convert gets null target
            // type, parameter and culture, and ?.ToString() keeps a null result null instead of
            // turning it into text.
            IdToUserNameConverter idToUserName = new IdToUserNameConverter();
            IdToAgentNameConverter idToAgentName = new IdToAgentNameConverter();
            OrderColumns = (qs) =>
            {
                // GetProvider receives the queue list, a projection building one row per Queue,
                // and a callback that removes columns by property name. Order fields use ?., so a
                // queue without an Order gives a row with those fields null. Source keeps the
                // original Queue on each row.
                return ProcessDataProvider<Queue>.GetProvider<OrderColumn>(qs, (q) => new OrderColumn
                {
                    TransNumber = q.OrderId,
                    OpenedBy = idToUserName.Convert(q.OwnerId, null, null, null)?.ToString(),
                    HoldBy = idToUserName.Convert(q.HoldId, null, null, null)?.ToString(),
                    HoldDate = q.HoldDate,
                    HoldReason = q.Comment,
                    SubmitDate = q.Order?.BelmeTroSubmitDate,
                    FilingDate = q.Order?.BelmeTroFilingDateForManageQueues,
                    AgentName = idToAgentName.Convert(q.Order?.AgentId, null, null, null)?.ToString(),
                    CrossRefNum = q.Order?.BelmeTrosMemoryCrossRefNum,
                    FilingId = q.Order?.BelmeTrosMemoryFilingId,
                    SuspenseInfo = q.Order?.SuspenseInfo,
                    Source = q
                }, (provider) =>
                {
                    // FilingDateVisible is read when the callback runs, not when the lambda is
                    // built. For example, with FilingDateVisible false and TalnofenExport on,
                    // FilingDate is removed and FilingId kept.
                    if (!ViewModel.FilingDateVisible)
                        provider.RemoveColumn("FilingDate");
                    // FilingId is kept only when the TalnofenExport setting is on.
                    if (!Main.Instance().GetSettingValue.TalnofenExport)
                        provider.RemoveColumn("FilingId");
                });
            };
            // Fills only Bin, transaction number, ownership and hold data from each queue.
            OrderColumnsWithBin = (qs) =>
            {
                return ProcessDataProvider<Queue>.GetProvider<OrderColumnWithBin>(qs, (q) => new OrderColumnWithBin
                {
                    Bin = q.Order?.Bin,
                    TransNumber = q.OrderId,
                    OpenedBy = idToUserName.Convert(q.OwnerId, null, null, null)?.ToString(),
                    HoldBy = idToUserName.Convert(q.HoldId, null, null, null)?.ToString(),
                    HoldDate = q.HoldDate,
                    HoldReason = q.Comment,
                    Source = q
                }, (provider) =>
                {
                    if (!ViewModel.FilingDateVisible)
                        provider.RemoveColumn("FilingDate");
                });
            };
            // Queue Description plus the linked Document's clerk file number, dates and recording
            // and indexing users; a queue with no Document gives nulls for those.
            BackPostDocumentColumns = (qs) =>
            {
                return ProcessDataProvider<Queue>.GetProvider<BackPostDocumentColumn>(qs, (q) => new BackPostDocumentColumn
                {
                    Description = q.Description,
                    InstrumentNumber = q.Document?.ClerkFileNumber,
                    FilingDate = q.Document?.FilingDate,
                    RecordDate = q.Document?.RecordDate,
                    RecordedBy = idToUserName.Convert(q.Document?.RecordByUserId, null, null, null)?.ToString(),
                    IndexDate = q.Document?.IndexDate,
                    IndexedBy = idToUserName.Convert(q.Document?.IndexByUserId, null, null, null)?.ToString(),
                    OpenedBy = idToUserName.Convert(q.OwnerId, null, null, null)?.ToString(),
                    HoldBy = idToUserName.Convert(q.HoldId, null, null, null)?.ToString(),
                    HoldDate = q.HoldDate,
                    HoldReason = q.Comment,
                    Source = q
                }, (provider) =>
                {
                    if (!ViewModel.FilingDateVisible)
                        provider.RemoveColumn("FilingDate");
                });
            };
            // Produces the same BackPostDocumentColumn rows and column removal as
            // BackPostDocumentColumns.
            Indexing123Columns = (qs) =>
            {
                return ProcessDataProvider<Queue>.GetProvider<BackPostDocumentColumn>(qs, (q) => new BackPostDocumentColumn
                {
                    Description = q.Description,
                    InstrumentNumber = q.Document?.ClerkFileNumber,
                    FilingDate = q.Document?.FilingDate,
                    RecordDate = q.Document?.RecordDate,
                    RecordedBy = idToUserName.Convert(q.Document?.RecordByUserId, null, null, null)?.ToString(),
                    IndexDate = q.Document?.IndexDate,
                    IndexedBy = idToUserName.Convert(q.Document?.IndexByUserId, null, null, null)?.ToString(),
                    OpenedBy = idToUserName.Convert(q.OwnerId, null, null, null)?.ToString(),
                    HoldBy = idToUserName.Convert(q.HoldId, null, null, null)?.ToString(),
                    HoldDate = q.HoldDate,
                    HoldReason = q.Comment,
                    Source = q
                }, (provider) =>
                {
                    if (!ViewModel.FilingDateVisible)
                        provider.RemoveColumn("FilingDate");
                });
            };
            // The transaction number comes from the Document's OrderId, while RequestDate comes
            // from the queue's own CreateDate.
            RedactionRequestColumns = (qs) =>
            {
                return ProcessDataProvider<Queue>.GetProvider<RedactionRequestColumn>(qs, (q) => new RedactionRequestColumn
                {
                    TransNumber = q.Document?.OrderId,
                    InstrumentNumber = q.Document?.ClerkFileNumber,
                    RequestDate = q.CreateDate,
                    FilingDate = q.Document?.FilingDate,
                    RecordDate = q.Document?.RecordDate,
                    RecordedBy = idToUserName.Convert(q.Document?.RecordByUserId, null, null, null)?.ToString(),
                    IndexDate = q.Document?.IndexDate,
                    IndexedBy = idToUserName.Convert(q.Document?.IndexByUserId, null, null, null)?.ToString(),
                    OpenedBy = idToUserName.Convert(q.OwnerId, null, null, null)?.ToString(),
                    HoldBy = idToUserName.Convert(q.HoldId, null, null, null)?.ToString(),
                    HoldDate = q.HoldDate,
                    HoldReason = q.Comment,
                    Source = q
                }, (provider) =>
                {
                    if (!ViewModel.FilingDateVisible)
                        provider.RemoveColumn("FilingDate");
                });
            };
            // Fallback for every type not matched in the QueryType switch: the document fields
            // without Description.
            DocumentColumns = (qs) =>
            {
                return ProcessDataProvider<Queue>.GetProvider<DocumentColumns>(qs, (q) => new DocumentColumns
                {
                    TransNumber = q.Document?.OrderId,
                    InstrumentNumber = q.Document?.ClerkFileNumber,
                    FilingDate = q.Document?.FilingDate,
                    RecordDate = q.Document?.RecordDate,
                    RecordedBy = idToUserName.Convert(q.Document?.RecordByUserId, null, null, null)?.ToString(),
                    IndexDate = q.Document?.IndexDate,
                    IndexedBy = idToUserName.Convert(q.Document?.IndexByUserId, null, null, null)?.ToString(),
                    OpenedBy = idToUserName.Convert(q.OwnerId, null, null, null)?.ToString(),
                    HoldBy = idToUserName.Convert(q.HoldId, null, null, null)?.ToString(),
                    HoldDate = q.HoldDate,
                    HoldReason = q.Comment,
                    Source = q
                }, (provider) =>
                {
                    if (!ViewModel.FilingDateVisible)
                        provider.RemoveColumn("FilingDate");
                });
            };
        }
    }
}
}
