using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.Document_Related;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Queue = Landmark.Domain.MainModule.Entities.Queue;

namespace Landmark.Application.MainModule.OrderManagementService
{
    /// <summary>
    /// The IOrderService members for queues, order locks and image downloads, written from the
    /// interface's comments on top of the repositories and the image helpers the other parts use.
    /// </summary>
    public partial class OrderService
    {
        public void ProcessDocsForQ(IEnumerable<Document> docs)
        {
            foreach (var doc in docs)
                ProcessDocForQ(doc);
        }

        private void ProcessDocsForQ(Order order)
        {
            ProcessDocsForQ(order.Documents);
        }

        public DateTime? GetBelmeTroSubmitDate(long id)
        {
            return _orderRepository.GetBelmeTroSubmitDateOrder(id);
        }

        public void UnLockOrder(Order order)
        {
            order.LockByUserId = null;
            order.LockDate = null;
            order.LockWorkstation = null;
            _orderRepository.Modify(order);
            _orderRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        public Order GetNextOrderInQueue()
        {
            return LockQueuedOrder(GetNextProcessOrder((int)QueueItemType.belmetro));
        }

        public Order GetNextOrderInQueueByAgent(long agentId)
        {
            return LockQueuedOrder(GetNextProcessOrderByAgent((int)QueueItemType.belmetro, agentId));
        }

        private Order LockQueuedOrder(Queue queue)
        {
            if (queue == null)
                return null;
            var order = _orderRepository.ByIdWithTransaction(queue.OrderId.GetValueOrDefault());
            if (order == null)
                return null;
            order.LockByUserId = (int)_connection.UserID;
            order.LockDate = _globalRepository.GetCurrentDateTime();
            _orderRepository.Modify(order);
            _orderRepository.UnitOfWork.CommitAndRefreshChanges();
            return order;
        }

        public Queue GetNextDocumentInQueue(int queueType, string documentLocation, bool belmeTroOnly, string bookNumber)
        {
            var request = NewQueueDocumentRequest(QueueDocumentRequestType.Default, queueType);
            request.DocumentLocation = documentLocation;
            request.BelmeTroOnly = belmeTroOnly;
            request.BookNumber = bookNumber;
            return _queueDocumentRepository.GetNextQueueDocument(request);
        }

        public Queue GetDocumentInQueueByCFN(int queueType, string cfn)
        {
            var request = NewQueueDocumentRequest(QueueDocumentRequestType.CFN, queueType);
            request.CFN = cfn;
            return _queueDocumentRepository.GetNextQueueDocument(request);
        }

        public Queue GetDocumentInQueueByIndexUser(int queueType, long indexUser)
        {
            var request = NewQueueDocumentRequest(QueueDocumentRequestType.IndexUser, queueType);
            request.IndexerUserID = indexUser;
            return _queueDocumentRepository.GetNextQueueDocument(request);
        }

        /// <summary>
        /// Queues hand out documents of every security level but void, as the client's queue
        /// counts do; the verify and own-work rules come from the settings.
        /// </summary>
        private QueueDocumentRequest NewQueueDocumentRequest(QueueDocumentRequestType requestType, int queueType)
        {
            return new QueueDocumentRequest
            {
                RequestType = requestType,
                QueueType = queueType,
                UserID = _connection.UserID,
                Security = string.Join(",", Enum.GetValues(typeof(DocumentSecurity)).Cast<int>().Distinct().Where(s => s != (int)DocumentSecurity.VOID)),
                SuppressIncompleteRedactFromVerify = Setting.SuppressIncompleteRedactionsFromVerifyQueue,
                AllowProcessOwnWork = Setting.AllowProcessOwnWorkInQueue
            };
        }

        public Queue GetDocumentByQueueId(long Id)
        {
            return _queueDocumentRepository.GetDocumentByQueueId(Id);
        }

        public void UnLockAllQueuesForUser()
        {
            foreach (var queue in _queueDocumentRepository.GetAllQueuesForUser(_connection.UserID).ToList())
                UnLockQueue(queue);
        }

        public void UnLockQueue(Queue queue)
        {
            SetQueueOwner(queue, null, null);
        }

        public void LockQueue(Queue queue)
        {
            SetQueueOwner(queue, _connection.UserID, _connection.UserName);
        }

        private void SetQueueOwner(Queue queue, long? ownerId, string ownerName)
        {
            queue.OwnerId = ownerId;
            queue.OwnerName = ownerName;
            queue.ModifyByUserId = _connection.UserID;
            queue.ModifyDate = _globalRepository.GetCurrentDateTime();
            _queueRepository.Modify(queue);
            _queueRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// A document queue item moves its document on to the next queue; an order queue item
        /// is closed. Implemented explicitly: inside OrderService the name ProcessQueue is the
        /// ProcessQueue enum the order-duration code uses.
        /// </summary>
        void IOrderService.ProcessQueue(Queue queue)
        {
            if (queue.Document != null)
            {
                ProcessDocForQ(queue.Document);
                return;
            }
            queue.CompleteDate = _globalRepository.GetCurrentDateTime().GetValueOrDefault();
            _queueRepository.Modify(queue);
            _queueRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        public IEnumerable<string> GetIndexFields(Document doc)
        {
            InitDocumentQ();
            return DocumentQ.GetIndexFields(doc);
        }

        public IEnumerable<string> GetVerifyFields(Document doc)
        {
            InitDocumentQ();
            return DocumentQ.GetVerifyFields(doc);
        }

        public IEnumerable<Queue> GetAllQueueItems(QueueItemType type)
        {
            return _queueRepository.GetAllQueueItems(Setting.UseFilingDateForSearch, type);
        }

        public IEnumerable<PaperQueue> GetPaperQueueItems(PaperQueueType type)
        {
            return _recentOrderRepository.GetPaperQueueItems(type);
        }

        /// <summary>
        /// Puts the item on hold, or takes it off hold when it is held.
        /// </summary>
        public Queue ChangeQueueItemHold(Queue item, long loggedInUser)
        {
            bool hold = !item.Hold.GetValueOrDefault();
            item.Hold = hold;
            item.HoldId = hold ? loggedInUser : (long?)null;
            item.HoldDate = hold ? _globalRepository.GetCurrentDateTime() : null;
            _queueRepository.Modify(item);
            _queueRepository.UnitOfWork.CommitAndRefreshChanges();
            return item;
        }

        public QueueItemType IsQueueOpen(long orderId)
        {
            var queue = _queueRepository.GetFilteredElements(x => x.OrderId == orderId && !x.CompleteDate.HasValue).FirstOrDefault();
            return queue == null ? QueueItemType.none : (QueueItemType)queue.QueueType.GetValueOrDefault();
        }

        /// <summary>
        /// Gives each document of the order (e.g. from a web cart) its document type from the
        /// cached list, where it has a type id but no type loaded.
        /// </summary>
        private void SetDocType(Order order)
        {
            foreach (var doc in order.Documents.Where(d => d.DocumentType == null && d.DocumentTypeId > 0))
                doc.DocumentType = DocumentTypes.FirstOrDefault(t => t.Id == doc.DocumentTypeId);
        }

        public void PerformPurgeForOrder(Order o)
        {
            PerformPurgeForOrderById(o.Id);
        }

        #region download

        public byte[][] GetPagesAsPNG(Document doc, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, int reduceToDpi = 0, String TiffMaxSize = "", String TiffScaleBy = "", bool print = false, string noWaterMark = "", PrintImage imageSettings = null, List<int> pageSet = null)
        {
            return GetDocumentImagePages(doc, documentImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet)?.Select(p => ToPng(p, reduceToDpi)).ToArray();
        }

        public byte[] GetPageAsPNG(Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, int reduceToDpi = 0, String TiffMaxSize = "", String TiffScaleBy = "", bool print = false, string noWaterMark = "", PrintImage imageSettings = null, List<int> pageSet = null)
        {
            var page = GetSingleDocumentImagePage(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet);
            return page == null ? null : ToPng(page, reduceToDpi);
        }

        public byte[][] GetDocumentPagesAsPDF(Document doc, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0)
        {
            return GetDocumentImagePages(doc, documentImageTypeAsInt, location, userId, webuserId)?.Select(PageToPdf).ToArray();
        }

        public byte[] GetDocumentAsPDF(Document doc, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, string noWaterMark = "", List<int> pageSet = null)
        {
            var pages = GetDocumentImagePages(doc, documentImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet);
            return pages == null ? null : ConvertTifToPDF.ConvertUsingABCPDF(pages, "", Setting.GetAllowPrintingWithRecordHeight, Setting.GetAllowPrintingPlotScaling);
        }

        public byte[] GetDocumentAsTif(Document doc, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, string noWaterMark = "")
        {
            var pages = GetDocumentImagePages(doc, documentImageTypeAsInt, location, userId, webuserId, noWaterMark);
            return pages == null ? null : TiffUtility.MergeTiffs(pages.ToList());
        }

        public byte[] GetPageAsPDF(Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0)
        {
            var page = GetSingleDocumentImagePage(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId);
            return page == null ? null : PageToPdf(page);
        }

        public byte[] GetPageAsTif(Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, string noWaterMark = "", List<int> pageSet = null)
        {
            return GetSingleDocumentImagePage(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet);
        }

        private byte[] PageToPdf(byte[] page)
        {
            return ConvertTifToPDF.ConvertPageUsingABCPDF(page, "", Setting.GetAllowPrintingWithRecordHeight, Setting.GetAllowPrintingPlotScaling);
        }

        /// <summary>
        /// A reduceToDpi above 0 scales a page of higher resolution down to that resolution.
        /// </summary>
        private static byte[] ToPng(byte[] page, int reduceToDpi)
        {
            using (var image = Image.FromStream(new MemoryStream(page)))
            using (var ms = new MemoryStream())
            {
                if (reduceToDpi > 0 && image.HorizontalResolution > reduceToDpi)
                {
                    double scale = reduceToDpi / image.HorizontalResolution;
                    using (var scaled = new Bitmap(image, (int)(image.Width * scale), (int)(image.Height * scale)))
                    {
                        scaled.SetResolution(reduceToDpi, reduceToDpi);
                        scaled.Save(ms, ImageFormat.Png);
                    }
                }
                else
                    image.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        #endregion
    }
}
