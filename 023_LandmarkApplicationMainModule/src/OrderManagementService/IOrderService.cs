using System;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Imaging;

namespace Landmark.Application.MainModule.OrderManagementService
{
    /// <summary>
    /// Service contract for order intake, posting, receipts, closeouts, stamping, queues, web-user
    /// downloads and refunds; every member runs against the connection supplied through
    /// IInitLandmarkConnection.
    /// </summary>
    public interface IOrderService : IInitLandmarkConnection
    {
        #region orders

        Order GetNewOrder();

        /// <summary>
        /// When transaction is left false the order is read without the caller's transaction; pass
        /// true to read inside it.
        /// </summary>
        Order GetOrder(long orderId, bool transaction = false);
        Order SaveOrder(Order order);
        /// <summary>
        /// Returns the posted order; callers should continue with the returned instance rather than
        /// the one passed in.
        /// </summary>
        Order PostOrder(Order order);
        DocumentType GetDocumentTypeByID(long id);
        List<DocumentTypeField> GetDocumentTypeFields(long documentTypeId);
        ACHResponse ProcessACHRequest(ACHRequest achRequest);
        void ProcessDocQFromIndexService(Document doc);
        void ProcessDocsForQ(IEnumerable<Document> docs);

        List<RecentOrder> GetRecentOrders();
        void CaseOpened(long Id);
        /// <summary>
        /// Each inner array of bas holds the bytes of one image for the document.
        /// </summary>
        Document SaveDocumentImage(Document doc, byte[][] bas);

        /// <summary>
        /// Creates a clerk stamp
        /// </summary>
        /// <param name="order">OrderRecord of ongoing work</param>
        /// <param name="doc">The current document in the order that the clerk stamp is to be applied to</param>
        /// <param name="docimg">The image where the create stamp is created</param>
        /// <param name="type">0 ClerkStamp, 1 Seal</param>
        /// <param name="receipt">Receipt </param>
        /// <param name="payment">Payment</param>
        /// <param name="floating">if stamp is Floating.</param>
        EndorsementStamp GetClerkStamp(Order order, Document doc, DocumentImage docimg, EndorsementStampType type, Receipt receipt, ReceiptPayment payment, bool floating = false);
        EndorsementStamp GetMailBackStamp(Order order);

        Document GetDocumentById(long Id);

        /// <summary>
        /// Pass the current DocLinkField.
        /// </summary>
        /// <param name="docLink">the DocLinkField to validate against.</param>
        /// <returns>The DocLinkField that was validated with its DocLinkFieldType and its DocLinkTitle filled in.</returns>
        IndexDocLinkField ValidateDocLink(IndexDocLinkField docLink);
        List<IndexDocLinkField> ValidateDocLinks(IndexDocLinkField docLink);
        DateTime? GetBelmeTroSubmitDate(long id);
        IEnumerable<string> GetDocLinkReference(string startsWith);
        #endregion

        #region receipt

        /// <summary>
        /// Adds doc to order and/or receipts for billing on closeout. 
        /// Note: Modifies the order passed to this method. create a copy if original should remain unchanged.
        /// </summary>
        /// <param name="entity">Receipt post parameters holding the order and docs.</param>
        /// <returns><para>Order to which the doc as been added and receipt compiled.</para></returns>
        ReceiptPostParams AddDeferredFeesToOrder(ReceiptPostParams entity);

        /// <summary>
        /// Used by Queue Request screen to generate receipts that are saved when order is posted and a receipt isa assigned
        /// </summary>
        [Obsolete("Use GetReceiptForOrder(long) instead.")]
        Receipt GetReceiptForOrder(Order order);
        /// <summary>
        /// Preferred over the obsolete overload that takes an Order; transaction has the same
        /// meaning as in GetOrder.
        /// </summary>
        Receipt GetReceiptForOrder(long order, bool transaction = false);
        Receipt SaveReceipt(Receipt receipt);
        IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseID(long closeoutID);
        /// <summary>
        /// Batch form of GetReceiptPaymentsByCloseID, so several closeouts can be read in one call.
        /// </summary>
        IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseIDs(IEnumerable<long> closeoutIDs);

        /// <summary>
        /// Gets all days that a cashier had a login but did not close out. Then compares each day to see if any closeout records
        /// exist for that day and this cashier and skips this day if a closeout record exists for that day and this cashier.
        /// </summary>
        /// <param name="userID">ID of cashier(user) attempting to login. Only this cashiers'(user) closeouts will be used for comparison.</param>
        /// <returns>List of days minus days that a closeout exist for (userID).</returns>
        List<Closeout> GetDaysNotClosedOutCheck(long userID);
        IEnumerable<Closeout> GetCloseoutsForDay(DateTime date);

        /// <summary>
        /// Get or create the closeout ID for a given target date for a cashier.
        /// </summary>
        long GetCloseOutId(long cashierId, DateTime date);
        void SetSystemPaymentsForCloseout(Closeout closeout);
        /// <summary>
        /// Takes the payments explicitly, so the caller decides which payments the closeout covers.
        /// </summary>
        void SetSystemPaymentsForCloseoutWithPayments(Closeout closeout, IEnumerable<ReceiptPayment> payments);
        void SaveCloseout(Closeout closeout);
        /// <summary>
        /// isSupervisor is passed separately from reconciled so the reconciled state can be set
        /// with the caller's role in view.
        /// </summary>
        void SetCloseoutReconciled(Closeout closeout, bool reconciled, bool isSupervisor);

        ReceiptPostParams SaveOrderReceipt(ReceiptPostParams entity);

        void CheckToUpdateWebUserSubscriptionMonths(ReceiptPostParams entity);
        /// <summary>
        /// Counterpart of CheckToUpdateWebUserSubscriptionMonths for sub-accounts.
        /// </summary>
        void CheckToUpdateWebUserSubSubscriptionMonths(ReceiptPostParams entity);

        #endregion receipt

        #region ordersToDocuments

        /// <summary>
        /// An imageSequence of -1 is the default and selects no single page; pass a page sequence
        /// to stamp only that image.
        /// </summary>
        Document StampDocumentImage(Order order, Document doc, int imageSequence = -1);

        Order StampAllDocumentImages(Order order);

        /// <summary>
        /// Takes the same imageSequence rule as StampDocumentImage, with -1 as the default.
        /// </summary>
        Document RemoveStamp(Order order, Document doc, int imageSequence = -1);

        Order StampDocumentImagesAsNecessary(Order order);
        /// <summary>
        /// Same as StampDocumentImagesAsNecessary, but the stamped images are also saved.
        /// </summary>
        Order StampAndSaveDocumentImagesAsNecessary(Order order);
        void UnLockOrder(Order order);

        Order GetNextOrderInQueue();

        Order GetNextOrderInQueueByAgent(long agentId);

        void ClearOrderCache();

        #endregion ordersToDocuments

        #region queue

        /// <summary>
        /// Filters are applied together: location, e-record-only flag and book number.
        /// </summary>
        Queue GetNextDocumentInQueue(int queueType, string documentLocation, bool belmeTroOnly, string bookNumber);

        Queue GetDocumentInQueueByCFN(int queueType, string cfn);

        Queue GetDocumentInQueueByIndexUser(int queueType, long indexUser);
        Queue GetDocumentByQueueId(long Id);

        Queue GetNextProcessOrder(int type);

        Queue GetNextProcessOrderByAgent(int type, long agentId);
        Queue GetNextProcessOrderByGovtFilter(int type, int agentFilterType);

        /// <summary>
        /// Releases every queue lock held by the current user.
        /// </summary>
        void UnLockAllQueuesForUser();

        void UnLockQueue(Queue queue);

        void LockQueue(Queue queue);

        /// <summary>
        /// Pair with LockQueue and UnLockQueue so a queue item is not left locked for the user.
        /// </summary>
        void ProcessQueue(Queue queue);

        #region documentImage

        /// <summary>
        /// When Document Is Null This is to process Void or UnVoid
        /// Doucment Era will contain Void or UnVoid Reason
        /// Document Id will contain OrderId
        /// If Doucment Subclass is set with a value it is Void Reason
        /// else UnVoid reason
        /// </summary>
        Document ProcessVoidedOrUnVoidedDocument(Document doc);

        IEnumerable<string> GetIndexFields(Document doc);

        /// <summary>
        /// Used to generate the data entry complete screen. The values from the original will be taken and compared with the new input.
        /// <para>Original index fields with same sequence will only be shown if they are different. If none are different a blank value will be displayed.</para>
        /// </summary>
        /// <param name="doc">Document to get fields for. Be sure to include queue fields in case it is an original queue document.</param>
        /// <returns>Data entry fields.</returns>
        IEnumerable<string> GetVerifyFields(Document doc);

        /// <summary>
        /// Saves an images bytes to either the database table for the site or a new location based on production level.
        /// </summary>
        /// <param name="docImage">supplies the bytes to be saved. Ensure the parent documentid is correct.</param>
        /// <param name="documentSaveProps">supplies the save path properties and related file information.</param>
        void SaveImage(DocumentImageSaveProps documentSaveProps, DocumentImage docImage);

        /// <summary>
        /// Saves an images bytes to either the database table for the site or a new location based on production level.
        /// </summary>
        /// <param name="docImage">supplies the bytes to be saved. Ensure the parent documentid is correct.</param>
        /// <param name="documentSaveProps">supplies the save path properties and related file information.</param>
        void SaveImage(DocumentImageSaveProps documentSaveProps, DocumentImage docImage, long childdocID);

        /// <summary>
        /// Saves multiple images and therefore is performance orientated for a better user experience.
        /// </summary>
        /// <param name="props">Supplies the save path properties for directory locations.</param>
        /// <param name="docImages">Supplies teh images to be saved</param>
        void BatchSaveImage(DocumentImageSaveProps props, IEnumerable<DocumentImage> docImages);

        /// <summary>
        /// Pass A DocumentImage for additional methods. DocumentImageRi will inherit DocumentImage
        /// so you can pass a document image RI as well with a different implementation.
        /// </summary>
        byte[] GetImage(DocumentImage docImage);

        /// <summary>
        /// This method will return a specific sized image without a timeout.
        /// Sometimes large bitmaps are very slow to load.  This method was created to see if the image
        /// required has already been cached in another size.
        /// </summary>
        /// <param name="suppressErrorImage">Supppress the generation of an error gif if file not found or return null.</param>
        byte[] GetImageBytes(DocumentImage docImage, bool suppressErrorImage = false);

        #endregion documentImage

        #region save

        Document SaveDocument(Document doc);

        /// <summary>
        /// Unlike SaveUnlock, this also processes the queue before unlocking.
        /// </summary>
        void SaveProcessUnlock(Queue queue);

        void SaveUnlock(Queue queue);

        #endregion save

        #endregion queue

        #region webuser

        List<Order> GetAgentBelmetroOrders(long agentId, DateTime startDate, DateTime endDate);

        List<Order> GetWebUserOrders(long webUserId, DateTime startDate, DateTime endDate);

        Order GetWebUserCartOrder(long webUserId);

        /// <summary>
        /// Currently used only for ACH CC transactions. Non-Title agents do not receive a cart
        /// </summary>
        /// <param name="webUserId">long - WebUserId</param>
        /// <returns>Order</returns>
        Order GetWebUserMonthlyOrder(long webUserId, int months);

        Order GetWebSubUserMonthlyOrder(long webUserId, int months);

        Order GetWebUserEscrowDepositOrder(long webUserId, decimal deposit);

        List<WebUser> GetSubAccounts(long masterId);

        List<WebUser> GetBySearchText(string text);

        /// <summary>
        /// Accepts any member's id and resolves the ids of all users in that account.
        /// </summary>
        List<long> GetWebAccountUsersIds(long webUserIdOfAnyMemberInTheAccount);

        List<long> GetPurchasedDocumentSearchIdForAccount(long webUserIdOfAnyMemberInTheAccount, DateTime startDate, DateTime endDate, long documentSearchId);

        #region download

        /// <summary>
        /// Optional arguments keep their defaults: userId and webuserId of 0, an empty noWaterMark
        /// and a null pageSet.
        /// </summary>
        byte[][] GetPagesAsPNG(Document doc, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, int reduceToDpi = 0, String TiffMaxSize = "", String TiffScaleBy = "", bool print = false, string noWaterMark = "", PrintImage imageSettings = null, List<int> pageSet = null);

        /// <summary>
        /// pageSet limits the pages returned; null is the default.
        /// </summary>
        byte[][] GetDocumentImagePages(Document doc, int docuemntImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, string noWaterMark = "", List<int> pageSet = null);

        /// <summary>
        /// Gets the byte array for a singe doc's page number. Useful to get a specific page instead of the whole doc.
        /// </summary>
        /// <param name="doc">supplies document to build the array for.</param>
        /// <param name="imageSequence">supplies the image sequence or page number to retrieve.</param>
        /// <param name="docuemntImageTypeAsInt">supplies the image type based on site configuration.</param>
        /// <param name="location">supplies the location that is calling this method to deterime site specific guid blob get-ing</param>
        /// <param name="userId">supplies the userId when called from EAdmin to check print permission</param>
        /// <param name="webuserId">supplies the webuserId when called from QAdmin to check print permission</param>
        /// <param name="noWaterMark">supplies any suffix so that the down load image is not given any water marks</param>
        /// <param name="pageSet">supplies a servies of page numbers to download from the singe doc. This is mutually exlusive of imageSequence.</param>
        byte[] GetSingleDocumentImagePage(Document doc, int imageSequence, int docuemntImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, string noWaterMark = "", List<int> pageSet = null);

        /// <summary>
        /// Returns one PDF byte array per page, while GetDocumentAsPDF returns the whole document
        /// as a single array.
        /// </summary>
        byte[][] GetDocumentPagesAsPDF(Document doc, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0);

        byte[] GetDocumentAsPDF(Document doc, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, string noWaterMark = "", List<int> pageSet = null);

        byte[] GetDocumentAsTif(Document doc, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, string noWaterMark = "");

        byte[] GetPageAsPDF(Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0);

        byte[] GetPageAsTif(Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, string noWaterMark = "", List<int> pageSet = null);

        byte[] GetPageAsPNG(Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, int reduceToDpi = 0, String TiffMaxSize = "", String TiffScaleBy = "", bool print = false, string noWaterMark = "", PrintImage imageSettings = null, List<int> pageSet = null);

        /// <summary>
        /// Purchase is checked across the whole account, so any member's id may be passed.
        /// </summary>
        bool HasWebUserPurchasedDocument(long webUserIdOfAnyMemberInTheAccount, long documentId);

        bool ShouldShowWatermarkOnImage(long docId, long userId, long webuserId);

        #endregion download

        #endregion webuser

        #region queues

        #region reports

        Book GetBookForDocumentID(long id);

        IEnumerable<Queue> GetAllQueueItems(QueueItemType type);

        IEnumerable<PaperQueue> GetPaperQueueItems(PaperQueueType type);

        Queue ChangeQueueItemHold(Queue item, long loggedInUser);

        List<BinItem> GetOrdersInBins(PaperQueueType queue);

        /// <summary>
        /// This report requires the minimum of the AverageOrdersPerDay and the DiskSpace parameters.
        /// Others are required to give a more specific report.
        /// </summary>
        Metrics GetMetrics(FilterMetrics filter);

        /// <summary>
        /// This method will calculate the MTD(MonthToDate) sum of entries for each month +1 the n number of months specified
        /// in monthBack.
        /// The sum of the threshold for a user determines what the user is assigned to this month.
        ///
        /// ThresholdAmount - Sum of MTD items for this month.
        /// ThresholdCount - Count of all MTD items for this month for this user.
        /// Threshold - This is the sum of the entire months MTD(Month To Date) sum of entires for the specified month.
        /// </summary>
        List<UserMetric> GetUserMetrics(UserMetricFilter filter);

        List<BinMetric> GetBinMetrics(BinFilter filter);

        #endregion reports

        #region Order Duration
        /// <summary>
        /// queue is nullable for callers that are not acting from a process queue.
        /// </summary>
        void SetOrderDurationLocation(Order order, string location, bool save, ProcessQueue? queue);
        #endregion

        /// <summary>
        /// This method will return the QueueItemType if the order is in the Q or null.
        /// </summary>
        /// <param name="orderId">The supplied order Id.</param>
        QueueItemType IsQueueOpen(long orderId);

        /// <summary>
        /// Batch form of PerformPurgeForOrderById.
        /// </summary>
        void PerformPurgeForOrdersById(List<long> ids);

        void PerformPurgeForOrderById(long id);

        void PerformPurgeForOrder(Order o);
        Document RestampDocument(Document doc);

        #region overrides

        List<Override> GetOverridesForOrderId(long orderId);

        /// <summary>
        /// A count of items that will go to another queue and therefore must not be put into CQ
        /// </summary>
        bool IsOrderPendingCompletion(Order order, QueueItemType type);

        /// <summary>
        /// Pair with IsOrderPendingCompletion, which decides whether the order must stay out of CQ.
        /// </summary>
        void PutOrderInQIfNeeded(Order order, QueueItemType type);

        #endregion

        #region Payments
        decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount);
        /// <summary>
        /// Check this before using GetTokenFromProvider and PayProviderWithToken.
        /// </summary>
        bool VendorSupportsTokensForPayments();
        string VoidPaymentWithVendor(ReceiptPayment payment);
        void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order);
        void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order);
        #endregion
        #region reporting

        /// <summary>
        /// tableList is passed as one string rather than a collection.
        /// </summary>
        List<ColumnInfo> GetColumnInfo(string tableList);
        #endregion

        #region postal code
        List<ZipCode> GetZipCodes(string zipcode);
        #endregion

        /// <summary>
        /// Indexing Upload for Document GA this is the documentid in the main DB
        /// </summary>
        DocumentGA GetDocumentByGADocumentId(long gaDocumentId);

        /// <summary>
        /// Non-catalog search method to find the Document GA in the database
        /// </summary>
        DocumentGA GetDocumentGAById(long Id);

        #region import/export order
        Order GetOrderForWebImagesById(long id);
        Order GetWebUserOrderById(long id);
        Order GetOrderById_ReceiptIndex(long id);
        Order GetOrderById_OneTimeDownload(long id);
        Order GetOrderById_EscrowEmailUSPS(long id);

        #endregion
        #region Kiosk
        List<KioskOrderResult> GetKioskOrders(KioskOrderFilter filter);
        #endregion
        #region CloseReconciliation

        decimal GetCloseoutSum(CloseoutFilter filter);

        /// <summary>
        /// Gets the Ids of recent suspended orders, the count depends on how many the User wants, stored in preference.
        /// </summary>
        List<long> GetRecentSuspendedOrderIdsForCurrentUser();

        Closeout GetFullCloseout(long id);
        Closeout SaveFullCloseout(Closeout item);
        long GetCloseIdForSum(CloseoutFilter filter);
        #endregion
        #region TORFiles
        Torren GetFullTorren(long id);
        Torren SaveFullTorren(Torren torren);
        #endregion
        #region imageSync
        void SyncReplicatedDocumentImages(Document doc);
        #endregion

        #region ParcelJurisdiction

        List<ParcelJurisdiction> GetParcelJurisdictions(ParcelJurisdictionFilter filter);

        #endregion

        #region Refunds

        List<Refund> GetRefundsPendingExport();

        List<Refund> GetRefundsPendingCheckNumber();

        List<Refund> GetCustomSearchRefunds(RefundSearchFilter searchFilter);

        List<RefundApprovalLevel> GetRefundApprovalLevels();

        #endregion

        #region DocumentLegalLookup

        bool DoesLegalLookupIdHaveLegalsAssociated(long documentLegalLookupId);
        List<DocumentLegalLookup> GetLegalLookups(DocumentLegalSearchFilter filter);

        #endregion

        #region belmeTro emails
        void SendbelmeTroEmails(Order order);
        #endregion

        #region special purpose routines
        /// <summary>
        /// skipDBSave set to true writes only to the file or blob store.
        /// </summary>
        void SaveImageToFileOrBlobWithoutCommitting(DocumentImageSaveProps props, DocumentImage docImage, bool skipDBSave = false);

        bool ImageExist(long documentId);
        /// <summary>
        /// Overload for a DocumentImage instance rather than a document id.
        /// </summary>
        bool ImageExist(DocumentImage docImage);
        #endregion

        #region Split/Join

        SplitJoinDocParams SplitorJoinDoc(SplitJoinDocParams parms);

        #endregion

        #region exports
        /// <summary>
        /// Builds one payment order for the agent from the export contents and returns its id.
        /// </summary>
        long AddExportPaymentOrder(List<ExportContent> exportContent, long agentId);
        #endregion

        #region Redaction Request
        /// <summary>
        /// files carries the redaction items that are saved with the request.
        /// </summary>
        void SaveRedactionRequest(Document doc, string name, string email, string notes,
            List<RedactionRequestDocumentItem> files);
        #endregion

        #region OrderConsolidation

        IEnumerable<Order> GetOrders(List<long> ids);
        IEnumerable<Order> GetOverDueDeferredOrdersForAgent(long agentId);
        IEnumerable<Order> GetSuspendedOrdersForAgent(long agentId);

        /// <summary>
        /// Moves the listed documents onto the order with orderId.
        /// </summary>
        void MoveDocumentsToOrder(List<long> documentIds, long orderId);
        #endregion

        #region Legacy Data Entry
        DocumentLegalLookup SaveLegalLookup(DocumentLegalLookup legal);

        bool CheckToProcessAccountingLinks();

        long GetDocumentIdByCFN(string cfn);
        #endregion

        # region FTP

        /// <summary>
        /// rejectComment records a reason when the subscription is completed as a rejection.
        /// </summary>
        void CompleteFTPSubscrition(Queue queue, string rejectComment);
        List<Queue> GetFTPSubscriptions(long agentId, DateTime from, DateTime to);
        Queue GetFTPSubscriptionByOrderId(long agentId, long orderId);
        /// <summary>
        /// file and extension describe the single uploaded file.
        /// </summary>
        void SaveFTPSubscription(long agentId, string name, string email, string type, string dataimages, byte[] file, string extension);

        #endregion FTP

        #region Service Request

        void CompleteServiceRequest(Queue queue, string rejectComment);
        List<Queue> GetServiceRequests(long agentId, DateTime from, DateTime to);
        List<Queue> GetServiceRequestByOrderId(long agentId, long orderId);
        /// <summary>
        /// files and extensions are paired by index, so both lists must be the same length.
        /// </summary>
        void SaveServiceRequest(long agentId, string name, string email, List<byte[]> files, List<string> extensions);
        #endregion Service Request

        #region Web Order Postage
        Order UpdateWebPostageFee(Order order);
        #endregion Web Order Postage

        #region BelmeTro Q Lock for Other Methods

        /// <summary>
        /// Returns the id of the user holding the e-record queue lock on the order.
        /// </summary>
        long GetQueueOwnerID(long orderId);

        #endregion BelmeTro Q Lock for Other Methods

        #region Document Stamping Overrides

        /// <summary>
        /// Version of the context clerk stamp logic
        /// that supports a floating stamp override.
        /// </summary>
        EndorsementStamp GetClerkStamp(Order order, Document doc, DocumentImage docimg, EndorsementStampType type, Receipt receipt, ReceiptPayment payment, bool floating, string floatingStampendorsementCode = "");

        #endregion Document Stamping Overrides

        #region OrderWithDocsAndBelmeTroInfo

        /// <summary>
        /// Loads the order together with its documents and e-record participants.
        /// </summary>
        Order ByIdWithDocsAndbelmeTroParticipants(long id);

        #endregion OrderWithDocsAndBelmeTroInfo

        #region Shipping
        void UpdateLocations(long orderId, string location);

        #endregion

        #region CreditCard Stages
        /// <summary>
        /// Get the url for credit card pyament ini to open in browser.
        /// </summary>
        string GetCreditCardPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid);
        /// <summary>
        /// Advances the entity through the next credit card stage and returns it.
        /// </summary>
        ReceiptPostParams ProcessCreditCardStage(ReceiptPostParams entity);
        #endregion

        #region Voucher Tax District
        /// <summary>
        /// On the voucher refund the Tax Districts are going to be
        /// determined from the parcels of the documents that are to
        /// be voucher refunded. To keep it as simple as possible,
        /// there are only '&amp;' delimited parcel ids to this method.
        /// </summary>
        List<Landmark.Domain.MainModule.Entities.ParcelTaxDistrict> GetParcelTaxDistricts(string parcelId);
        #endregion

        /// <summary>
        /// Clears the hold on the e-record queue item for the order.
        /// </summary>
        void ClearBelmeTroQueueHold(long orderId);

        #endregion queues

    }
}
