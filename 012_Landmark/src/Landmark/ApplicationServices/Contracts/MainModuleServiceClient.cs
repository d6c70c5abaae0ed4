/*
 * Forwards calls from client code to the main module service over WCF. Each method hands its
 * arguments unchanged to the Channel proxy that ClientBase builds for IMainModuleService and
 * returns whatever that proxy returns, with no checks, caching or conversion of its own. Most
 * operations come in pairs: a blocking call and a Task-returning call with the same arguments.
 * They cover document images, fees, exports, metrics, order queues and purges, payments and order
 * lookups. Every operation ends with securityToken and userName, which go with each request. The
 * only state is the channel held by the ClientBase base class, so all calls share that one channel
 * and its open, faulted or closed state.
 */
using System;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Imaging;

namespace Landmark.ServiceAgents
{
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService
    {
        /// <summary>
        /// Returns the channel's task directly instead of awaiting it, so the page bytes and any
        /// service fault reach the caller only through that task. The image type goes over the wire
        /// as a plain int under the parameter name docuemntImageTypeAsInt, so the caller must
        /// supply a value the service recognizes.
        /// </summary>
        public System.Threading.Tasks.Task<byte[]> GetSingleDocumentImagePageAsync(Landmark.Domain.MainModule.Entities.Document doc, int imageSequence, int docuemntImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName)
        {
            // Channel is the proxy kept by ClientBase for the lifetime of this client. Once that
            // channel has faulted, calls through it throw CommunicationObjectFaultedException
            // rather than reaching the service, so a faulted client has to be replaced.
            return Channel.GetSingleDocumentImagePageAsync(doc, imageSequence, docuemntImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet, securityToken, userName);
        }

        /// <summary>
        /// Blocks until the service replies and returns a list of byte arrays rather than one
        /// combined PDF. Unlike GetDocumentAsPDF, this call takes no noWaterMark or pageSet, so the
        /// caller cannot choose pages or turn off the watermark through it.
        /// </summary>
        public System.Collections.Generic.List<byte[]> GetDocumentPagesAsPDF(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string securityToken, string userName)
        {
            return Channel.GetDocumentPagesAsPDF(doc, documentImageTypeAsInt, location, userId, webuserId, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetDocumentPagesAsPDF with the identical argument list; nothing
        /// here awaits, retries or wraps the task.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<byte[]>> GetDocumentPagesAsPDFAsync(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string securityToken, string userName)
        {
            return Channel.GetDocumentPagesAsPDFAsync(doc, documentImageTypeAsInt, location, userId, webuserId, securityToken, userName);
        }

        /// <summary>
        /// Returns the whole document as a single byte array. pageSet, a list of ints, and the
        /// string noWaterMark are forwarded exactly as given, null included; how they narrow or
        /// mark the output is left to the service.
        /// </summary>
        public byte[] GetDocumentAsPDF(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName)
        {
            return Channel.GetDocumentAsPDF(doc, documentImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet, securityToken, userName);
        }

        /// <summary>
        /// Same arguments in the same order as GetDocumentAsPDF; the result or a service fault
        /// arrives through the returned task.
        /// </summary>
        public System.Threading.Tasks.Task<byte[]> GetDocumentAsPDFAsync(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName)
        {
            return Channel.GetDocumentAsPDFAsync(doc, documentImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet, securityToken, userName);
        }

        /// <summary>
        /// The TIFF variant takes noWaterMark but, unlike GetDocumentAsPDF, no pageSet. The caller
        /// can suppress the watermark here but cannot restrict which pages are sent back.
        /// </summary>
        public byte[] GetDocumentAsTif(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, string securityToken, string userName)
        {
            return Channel.GetDocumentAsTif(doc, documentImageTypeAsInt, location, userId, webuserId, noWaterMark, securityToken, userName);
        }

        /// <summary>
        /// Task-returning twin of GetDocumentAsTif; the argument order is the same, with
        /// noWaterMark placed before securityToken.
        /// </summary>
        public System.Threading.Tasks.Task<byte[]> GetDocumentAsTifAsync(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, string securityToken, string userName)
        {
            return Channel.GetDocumentAsTifAsync(doc, documentImageTypeAsInt, location, userId, webuserId, noWaterMark, securityToken, userName);
        }

        /// <summary>
        /// Picks one page by PageNumber. Unlike GetPageAsTif, it takes neither noWaterMark nor
        /// pageSet, so only the document, page, image type, location and ids shape the PDF that
        /// comes back.
        /// </summary>
        public byte[] GetPageAsPDF(Landmark.Domain.MainModule.Entities.Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string securityToken, string userName)
        {
            return Channel.GetPageAsPDF(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetPageAsPDF; PageNumber is passed ahead of
        /// documentImageTypeAsInt, matching the blocking version.
        /// </summary>
        public System.Threading.Tasks.Task<byte[]> GetPageAsPDFAsync(Landmark.Domain.MainModule.Entities.Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string securityToken, string userName)
        {
            return Channel.GetPageAsPDFAsync(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId, securityToken, userName);
        }

        /// <summary>
        /// Takes PageNumber and pageSet together, plus noWaterMark. The client does not check that
        /// PageNumber falls inside pageSet or inside the document; the service gets both values as
        /// they are.
        /// </summary>
        public byte[] GetPageAsTif(Landmark.Domain.MainModule.Entities.Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName)
        {
            return Channel.GetPageAsTif(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet, securityToken, userName);
        }

        /// <summary>
        /// Task-returning twin of GetPageAsTif with the same ten arguments in the same order.
        /// </summary>
        public System.Threading.Tasks.Task<byte[]> GetPageAsTifAsync(Landmark.Domain.MainModule.Entities.Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName)
        {
            return Channel.GetPageAsTifAsync(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet, securityToken, userName);
        }

        /// <summary>
        /// Has the longest argument list in the client. reduceToDpi is an int, TiffMaxSize,
        /// TiffScaleBy and noWaterMark are all strings, print is a bool, and imageSettings is a
        /// PrintImage. Because three adjacent-ish parameters are strings, swapping TiffMaxSize and
        /// TiffScaleBy, or either of them with noWaterMark, still compiles but sends the wrong
        /// values.
        /// </summary>
        public byte[] GetPageAsPNG(Landmark.Domain.MainModule.Entities.Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, int reduceToDpi, string TiffMaxSize, string TiffScaleBy, bool print, string noWaterMark, PrintImage imageSettings, System.Collections.Generic.List<int> pageSet, string securityToken, string userName)
        {
            // Arguments are passed positionally in the contract's order. Any change to
            // IMainModuleService's signature has to be mirrored here and in GetPageAsPNGAsync
            // below.
            return Channel.GetPageAsPNG(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId, reduceToDpi, TiffMaxSize, TiffScaleBy, print, noWaterMark, imageSettings, pageSet, securityToken, userName);
        }

        /// <summary>
        /// Same fifteen arguments as GetPageAsPNG, forwarded in the same order; the PNG bytes come
        /// back through the task.
        /// </summary>
        public System.Threading.Tasks.Task<byte[]> GetPageAsPNGAsync(Landmark.Domain.MainModule.Entities.Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, int reduceToDpi, string TiffMaxSize, string TiffScaleBy, bool print, string noWaterMark, PrintImage imageSettings, System.Collections.Generic.List<int> pageSet, string securityToken, string userName)
        {
            return Channel.GetPageAsPNGAsync(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId, reduceToDpi, TiffMaxSize, TiffScaleBy, print, noWaterMark, imageSettings, pageSet, securityToken, userName);
        }

        /// <summary>
        /// Takes a web user id named webUserIdOfAnyMemberInTheAccount together with a document id
        /// and returns the service's bool unchanged. Nothing is cached on the client, so every
        /// check is a fresh round trip.
        /// </summary>
        public bool HasWebUserPurchasedDocument(long webUserIdOfAnyMemberInTheAccount, long documentId, string securityToken, string userName)
        {
            return Channel.HasWebUserPurchasedDocument(webUserIdOfAnyMemberInTheAccount, documentId, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of HasWebUserPurchasedDocument with the same four arguments.
        /// </summary>
        public System.Threading.Tasks.Task<bool> HasWebUserPurchasedDocumentAsync(long webUserIdOfAnyMemberInTheAccount, long documentId, string securityToken, string userName)
        {
            return Channel.HasWebUserPurchasedDocumentAsync(webUserIdOfAnyMemberInTheAccount, documentId, securityToken, userName);
        }

        /// <summary>
        /// The time comes from the service, not from the local clock, and the return type is
        /// nullable. Callers must handle a null result before using the value.
        /// </summary>
        public System.Nullable<System.DateTime> GetCurrentDateTime(string securityToken, string userName)
        {
            return Channel.GetCurrentDateTime(securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetCurrentDateTime; the task's result is still a nullable
        /// DateTime.
        /// </summary>
        public System.Threading.Tasks.Task<System.Nullable<System.DateTime>> GetCurrentDateTimeAsync(string securityToken, string userName)
        {
            return Channel.GetCurrentDateTimeAsync(securityToken, userName);
        }

        /// <summary>
        /// source, message, type and category are all strings, so the compiler cannot catch a
        /// swapped pair. Their order must match the contract, or the service will store them under
        /// the wrong fields.
        /// </summary>
        public void LogMessage(string source, string message, string type, string category, string securityToken, string userName)
        {
            Channel.LogMessage(source, message, type, category, securityToken, userName);
        }

        /// <summary>
        /// Returns the channel's Task without awaiting it; a caller that discards this task will
        /// not observe a failure to log.
        /// </summary>
        public System.Threading.Tasks.Task LogMessageAsync(string source, string message, string type, string category, string securityToken, string userName)
        {
            return Channel.LogMessageAsync(source, message, type, category, securityToken, userName);
        }

        /// <summary>
        /// Carries only the credentials. Whatever update runs is decided entirely by the service,
        /// and the client passes nothing that could limit or target it.
        /// </summary>
        public void PerformDBUpdate(string securityToken, string userName)
        {
            Channel.PerformDBUpdate(securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of PerformDBUpdate; completion or a fault is visible only by
        /// awaiting the returned task.
        /// </summary>
        public System.Threading.Tasks.Task PerformDBUpdateAsync(string securityToken, string userName)
        {
            return Channel.PerformDBUpdateAsync(securityToken, userName);
        }

        /// <summary>
        /// Sends the key string as given and returns the service's Setting as is. No null or empty
        /// check on the key, and no check on the result, happens here.
        /// </summary>
        public Setting GetSettingByKey(string key, string securityToken, string userName)
        {
            return Channel.GetSettingByKey(key, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetSettingByKey.
        /// </summary>
        public System.Threading.Tasks.Task<Setting> GetSettingByKeyAsync(string key, string securityToken, string userName)
        {
            return Channel.GetSettingByKeyAsync(key, securityToken, userName);
        }

        /// <summary>
        /// Returns the service's full list of Fee entities; this client applies no filtering or
        /// paging.
        /// </summary>
        public System.Collections.Generic.List<Fee> GetAllFees(string securityToken, string userName)
        {
            return Channel.GetAllFees(securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetAllFees.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Fee>> GetAllFeesAsync(string securityToken, string userName)
        {
            return Channel.GetAllFeesAsync(securityToken, userName);
        }

        /// <summary>
        /// ChangeFee, AddFee and DeleteFee each send a whole Fee entity and return void. Nothing
        /// the service changes on the entity, such as a newly assigned key, comes back through
        /// these calls; the caller has to read the fees again, for example with GetAllFees.
        /// </summary>
        public void ChangeFee(Fee entity, string securityToken, string userName)
        {
            Channel.ChangeFee(entity, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of ChangeFee; the entity is sent as passed.
        /// </summary>
        public System.Threading.Tasks.Task ChangeFeeAsync(Fee entity, string securityToken, string userName)
        {
            return Channel.ChangeFeeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a fee by sending the complete entity; no validation happens on the client side.
        /// </summary>
        public void AddFee(Fee entity, string securityToken, string userName)
        {
            Channel.AddFee(entity, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of AddFee.
        /// </summary>
        public System.Threading.Tasks.Task AddFeeAsync(Fee entity, string securityToken, string userName)
        {
            return Channel.AddFeeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes by sending the whole Fee entity rather than just an id, so the caller must
        /// already hold the entity, for example from GetAllFees.
        /// </summary>
        public void DeleteFee(Fee entity, string securityToken, string userName)
        {
            Channel.DeleteFee(entity, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of DeleteFee.
        /// </summary>
        public System.Threading.Tasks.Task DeleteFeeAsync(Fee entity, string securityToken, string userName)
        {
            return Channel.DeleteFeeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Builds the list of ExportContent for a given ExportFilter. That list is the input taken
        /// by ExportImages, SaveExportFile, SaveExportFilePerDay, TargetPageBegin, TargetPageEnd
        /// and ExportOfflineJson.
        /// </summary>
        public System.Collections.Generic.List<ExportContent> GetExportContent(ExportFilter exportFilter, string securityToken, string userName)
        {
            return Channel.GetExportContent(exportFilter, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetExportContent.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ExportContent>> GetExportContentAsync(ExportFilter exportFilter, string securityToken, string userName)
        {
            return Channel.GetExportContentAsync(exportFilter, securityToken, userName);
        }

        /// <summary>
        /// Takes the content list first and the filter second. SaveExportFile,
        /// SaveExportFilePerDay, TargetPageBegin and TargetPageEnd use the reverse order, filter
        /// then list, so the parameter order must be checked per call.
        /// </summary>
        public bool ExportImages(System.Collections.Generic.List<ExportContent> ddaFile, ExportFilter filter, string securityToken, string userName)
        {
            return Channel.ExportImages(ddaFile, filter, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of ExportImages, keeping the list-then-filter order.
        /// </summary>
        public System.Threading.Tasks.Task<bool> ExportImagesAsync(System.Collections.Generic.List<ExportContent> ddaFile, ExportFilter filter, string securityToken, string userName)
        {
            return Channel.ExportImagesAsync(ddaFile, filter, securityToken, userName);
        }

        /// <summary>
        /// Takes the filter first and then the contents, and returns the service's bool unchanged.
        /// </summary>
        public bool SaveExportFile(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName)
        {
            return Channel.SaveExportFile(filter, contents, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of SaveExportFile.
        /// </summary>
        public System.Threading.Tasks.Task<bool> SaveExportFileAsync(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName)
        {
            return Channel.SaveExportFileAsync(filter, contents, securityToken, userName);
        }

        /// <summary>
        /// Same signature as SaveExportFile, filter then contents, but it invokes a separate
        /// service operation.
        /// </summary>
        public bool SaveExportFilePerDay(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName)
        {
            return Channel.SaveExportFilePerDay(filter, contents, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of SaveExportFilePerDay.
        /// </summary>
        public System.Threading.Tasks.Task<bool> SaveExportFilePerDayAsync(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName)
        {
            return Channel.SaveExportFilePerDayAsync(filter, contents, securityToken, userName);
        }

        /// <summary>
        /// Sends a Query and returns a single string from the service; this client does not parse
        /// or check that string.
        /// </summary>
        public string RunExportQuery(Query query, string securityToken, string userName)
        {
            return Channel.RunExportQuery(query, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of RunExportQuery.
        /// </summary>
        public System.Threading.Tasks.Task<string> RunExportQueryAsync(Query query, string securityToken, string userName)
        {
            return Channel.RunExportQueryAsync(query, securityToken, userName);
        }

        /// <summary>
        /// Needs only the ExportFilter, with no content list, unlike the other export calls that
        /// write output.
        /// </summary>
        public bool CreateZeroByteFiles(ExportFilter filter, string securityToken, string userName)
        {
            return Channel.CreateZeroByteFiles(filter, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of CreateZeroByteFiles.
        /// </summary>
        public System.Threading.Tasks.Task<bool> CreateZeroByteFilesAsync(ExportFilter filter, string securityToken, string userName)
        {
            return Channel.CreateZeroByteFilesAsync(filter, securityToken, userName);
        }

        /// <summary>
        /// TargetPageBegin and TargetPageEnd share one signature, filter then contents, and each
        /// returns a bool. This client does not enforce that one is called before the other.
        /// </summary>
        public bool TargetPageBegin(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName)
        {
            return Channel.TargetPageBegin(filter, contents, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of TargetPageBegin.
        /// </summary>
        public System.Threading.Tasks.Task<bool> TargetPageBeginAsync(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName)
        {
            return Channel.TargetPageBeginAsync(filter, contents, securityToken, userName);
        }

        /// <summary>
        /// Same argument order as TargetPageBegin, but it calls a separate service operation.
        /// </summary>
        public bool TargetPageEnd(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName)
        {
            return Channel.TargetPageEnd(filter, contents, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of TargetPageEnd.
        /// </summary>
        public System.Threading.Tasks.Task<bool> TargetPageEndAsync(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName)
        {
            return Channel.TargetPageEndAsync(filter, contents, securityToken, userName);
        }

        /// <summary>
        /// Uses the same list-then-filter order as ExportImages and returns the service's bool.
        /// </summary>
        public bool ExportOfflineJson(System.Collections.Generic.List<ExportContent> ddaFile, ExportFilter filter, string securityToken, string userName)
        {
            return Channel.ExportOfflineJson(ddaFile, filter, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of ExportOfflineJson.
        /// </summary>
        public System.Threading.Tasks.Task<bool> ExportOfflineJsonAsync(System.Collections.Generic.List<ExportContent> ddaFile, ExportFilter filter, string securityToken, string userName)
        {
            return Channel.ExportOfflineJsonAsync(ddaFile, filter, securityToken, userName);
        }

        /// <summary>
        /// SaveExportFileTalnofen and ImportTalnofenDocuments take a TalnofenExportFilter instead
        /// of an ExportFilter and return nothing, so success can only be inferred from the absence
        /// of a fault.
        /// </summary>
        public void SaveExportFileTalnofen(TalnofenExportFilter filter, string securityToken, string userName)
        {
            Channel.SaveExportFileTalnofen(filter, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of SaveExportFileTalnofen.
        /// </summary>
        public System.Threading.Tasks.Task SaveExportFileTalnofenAsync(TalnofenExportFilter filter, string securityToken, string userName)
        {
            return Channel.SaveExportFileTalnofenAsync(filter, securityToken, userName);
        }

        /// <summary>
        /// Same single filter argument as SaveExportFileTalnofen, sent to a different operation.
        /// </summary>
        public void ImportTalnofenDocuments(TalnofenExportFilter filter, string securityToken, string userName)
        {
            Channel.ImportTalnofenDocuments(filter, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of ImportTalnofenDocuments.
        /// </summary>
        public System.Threading.Tasks.Task ImportTalnofenDocumentsAsync(TalnofenExportFilter filter, string securityToken, string userName)
        {
            return Channel.ImportTalnofenDocumentsAsync(filter, securityToken, userName);
        }

        /// <summary>
        /// Selects bin items by a PaperQueueType value and returns the service's list unchanged.
        /// </summary>
        public System.Collections.Generic.List<BinItem> GetOrdersInBins(PaperQueueType queue, string securityToken, string userName)
        {
            return Channel.GetOrdersInBins(queue, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetOrdersInBins.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BinItem>> GetOrdersInBinsAsync(PaperQueueType queue, string securityToken, string userName)
        {
            return Channel.GetOrdersInBinsAsync(queue, securityToken, userName);
        }

        /// <summary>
        /// GetMetrics, GetUserMetrics and GetBinMetrics each take their own filter type:
        /// FilterMetrics, UserMetricFilter and BinFilter. Passing the wrong filter is a compile
        /// error rather than a runtime one. GetMetrics returns one Metrics object, while the other
        /// two return lists.
        /// </summary>
        public Metrics GetMetrics(FilterMetrics filter, string securityToken, string userName)
        {
            return Channel.GetMetrics(filter, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetMetrics.
        /// </summary>
        public System.Threading.Tasks.Task<Metrics> GetMetricsAsync(FilterMetrics filter, string securityToken, string userName)
        {
            return Channel.GetMetricsAsync(filter, securityToken, userName);
        }

        /// <summary>
        /// Returns a list of UserMetric built by the service from the filter.
        /// </summary>
        public System.Collections.Generic.List<UserMetric> GetUserMetrics(UserMetricFilter filter, string securityToken, string userName)
        {
            return Channel.GetUserMetrics(filter, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetUserMetrics.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<UserMetric>> GetUserMetricsAsync(UserMetricFilter filter, string securityToken, string userName)
        {
            return Channel.GetUserMetricsAsync(filter, securityToken, userName);
        }

        /// <summary>
        /// Returns a list of BinMetric for the given BinFilter.
        /// </summary>
        public System.Collections.Generic.List<BinMetric> GetBinMetrics(BinFilter filter, string securityToken, string userName)
        {
            return Channel.GetBinMetrics(filter, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetBinMetrics.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BinMetric>> GetBinMetricsAsync(BinFilter filter, string securityToken, string userName)
        {
            return Channel.GetBinMetricsAsync(filter, securityToken, userName);
        }

        /// <summary>
        /// queue is a Nullable&lt;ProcessQueue&gt; and goes through as is, so null is a legal value
        /// here. The save flag is forwarded unchanged, and what it controls is decided by the
        /// service.
        /// </summary>
        public void SetOrderDurationLocation(Order order, string location, bool save, Nullable<ProcessQueue> queue, string securityToken, string userName)
        {
            Channel.SetOrderDurationLocation(order, location, save, queue, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of SetOrderDurationLocation with the same nullable queue argument.
        /// </summary>
        public System.Threading.Tasks.Task SetOrderDurationLocationAsync(Order order, string location, bool save, Nullable<ProcessQueue> queue, string securityToken, string userName)
        {
            return Channel.SetOrderDurationLocationAsync(order, location, save, queue, securityToken, userName);
        }

        /// <summary>
        /// Returns a QueueItemType rather than a bool, so callers compare the result against that
        /// type's values instead of testing true or false.
        /// </summary>
        public QueueItemType IsQueueOpen(long orderId, string securityToken, string userName)
        {
            return Channel.IsQueueOpen(orderId, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of IsQueueOpen.
        /// </summary>
        public System.Threading.Tasks.Task<QueueItemType> IsQueueOpenAsync(long orderId, string securityToken, string userName)
        {
            return Channel.IsQueueOpenAsync(orderId, securityToken, userName);
        }

        /// <summary>
        /// The three purge calls identify orders in different ways: by a list of ids, by one id, or
        /// by an Order entity. None returns a result, so a failure shows up only as a fault.
        /// </summary>
        public void PerformPurgeForOrdersById(System.Collections.Generic.List<long> ids, string securityToken, string userName)
        {
            Channel.PerformPurgeForOrdersById(ids, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of PerformPurgeForOrdersById; the id list is sent as given,
        /// including duplicates or an empty list.
        /// </summary>
        public System.Threading.Tasks.Task PerformPurgeForOrdersByIdAsync(System.Collections.Generic.List<long> ids, string securityToken, string userName)
        {
            return Channel.PerformPurgeForOrdersByIdAsync(ids, securityToken, userName);
        }

        /// <summary>
        /// Purges a single order selected by id.
        /// </summary>
        public void PerformPurgeForOrderById(long id, string securityToken, string userName)
        {
            Channel.PerformPurgeForOrderById(id, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of PerformPurgeForOrderById.
        /// </summary>
        public System.Threading.Tasks.Task PerformPurgeForOrderByIdAsync(long id, string securityToken, string userName)
        {
            return Channel.PerformPurgeForOrderByIdAsync(id, securityToken, userName);
        }

        /// <summary>
        /// Purges using the whole Order entity rather than its id.
        /// </summary>
        public void PerformPurgeForOrder(Order o, string securityToken, string userName)
        {
            Channel.PerformPurgeForOrder(o, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of PerformPurgeForOrder.
        /// </summary>
        public System.Threading.Tasks.Task PerformPurgeForOrderAsync(Order o, string securityToken, string userName)
        {
            return Channel.PerformPurgeForOrderAsync(o, securityToken, userName);
        }

        /// <summary>
        /// Returns a Document from the service and copies nothing back into doc. Callers that need
        /// the restamped state must use the returned object.
        /// </summary>
        public Document RestampDocument(Document doc, string securityToken, string userName)
        {
            return Channel.RestampDocument(doc, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of RestampDocument; the updated Document is the task's result.
        /// </summary>
        public System.Threading.Tasks.Task<Document> RestampDocumentAsync(Document doc, string securityToken, string userName)
        {
            return Channel.RestampDocumentAsync(doc, securityToken, userName);
        }

        /// <summary>
        /// Returns the overrides the service holds for one order id.
        /// </summary>
        public System.Collections.Generic.List<Override> GetOverridesForOrderId(long orderId, string securityToken, string userName)
        {
            return Channel.GetOverridesForOrderId(orderId, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetOverridesForOrderId.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Override>> GetOverridesForOrderIdAsync(long orderId, string securityToken, string userName)
        {
            return Channel.GetOverridesForOrderIdAsync(orderId, securityToken, userName);
        }

        /// <summary>
        /// IsOrderPendingCompletion and PutOrderInQIfNeeded take the same pair, an Order and a
        /// QueueItemType. The first returns a bool; the second returns nothing.
        /// </summary>
        public bool IsOrderPendingCompletion(Order order, QueueItemType type, string securityToken, string userName)
        {
            return Channel.IsOrderPendingCompletion(order, type, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of IsOrderPendingCompletion.
        /// </summary>
        public System.Threading.Tasks.Task<bool> IsOrderPendingCompletionAsync(Order order, QueueItemType type, string securityToken, string userName)
        {
            return Channel.IsOrderPendingCompletionAsync(order, type, securityToken, userName);
        }

        /// <summary>
        /// Returns void, so whether the order was actually queued is not reported to the caller.
        /// </summary>
        public void PutOrderInQIfNeeded(Order order, QueueItemType type, string securityToken, string userName)
        {
            Channel.PutOrderInQIfNeeded(order, type, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of PutOrderInQIfNeeded.
        /// </summary>
        public System.Threading.Tasks.Task PutOrderInQIfNeededAsync(Order order, QueueItemType type, string securityToken, string userName)
        {
            return Channel.PutOrderInQIfNeededAsync(order, type, securityToken, userName);
        }

        /// <summary>
        /// Forwards the card number string and the decimal amount unchanged and returns the fee
        /// computed by the service as a decimal.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount, string securityToken, string userName)
        {
            return Channel.GetCreditCardFeeFromVendorAPI(creditCardNumber, amount, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetCreditCardFeeFromVendorAPI.
        /// </summary>
        public System.Threading.Tasks.Task<decimal> GetCreditCardFeeFromVendorAPIAsync(string creditCardNumber, decimal amount, string securityToken, string userName)
        {
            return Channel.GetCreditCardFeeFromVendorAPIAsync(creditCardNumber, amount, securityToken, userName);
        }

        /// <summary>
        /// Carries only the credentials and returns the service's bool.
        /// </summary>
        public bool VendorSupportsTokensForPayments(string securityToken, string userName)
        {
            return Channel.VendorSupportsTokensForPayments(securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of VendorSupportsTokensForPayments.
        /// </summary>
        public System.Threading.Tasks.Task<bool> VendorSupportsTokensForPaymentsAsync(string securityToken, string userName)
        {
            return Channel.VendorSupportsTokensForPaymentsAsync(securityToken, userName);
        }

        /// <summary>
        /// Returns a string from the service for the voided ReceiptPayment; this client does not
        /// interpret it.
        /// </summary>
        public string VoidPaymentWithVendor(ReceiptPayment payment, string securityToken, string userName)
        {
            return Channel.VoidPaymentWithVendor(payment, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of VoidPaymentWithVendor.
        /// </summary>
        public System.Threading.Tasks.Task<string> VoidPaymentWithVendorAsync(ReceiptPayment payment, string securityToken, string userName)
        {
            return Channel.VoidPaymentWithVendorAsync(payment, securityToken, userName);
        }

        /// <summary>
        /// GetTokenFromProvider and PayProviderWithToken take the same payment, receipt and order
        /// and return void. Any token or payment result is not handed back through these calls.
        /// </summary>
        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order, string securityToken, string userName)
        {
            Channel.GetTokenFromProvider(payment, receipt, order, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetTokenFromProvider.
        /// </summary>
        public System.Threading.Tasks.Task GetTokenFromProviderAsync(ReceiptPayment payment, Receipt receipt, Order order, string securityToken, string userName)
        {
            return Channel.GetTokenFromProviderAsync(payment, receipt, order, securityToken, userName);
        }

        /// <summary>
        /// Same three entities as GetTokenFromProvider; nothing is returned to the caller.
        /// </summary>
        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order, string securityToken, string userName)
        {
            Channel.PayProviderWithToken(payment, receipt, order, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of PayProviderWithToken.
        /// </summary>
        public System.Threading.Tasks.Task PayProviderWithTokenAsync(ReceiptPayment payment, Receipt receipt, Order order, string securityToken, string userName)
        {
            return Channel.PayProviderWithTokenAsync(payment, receipt, order, securityToken, userName);
        }

        /// <summary>
        /// Sends tableList as one string and returns the service's ColumnInfo list; any splitting
        /// of that string happens on the service side.
        /// </summary>
        public System.Collections.Generic.List<ColumnInfo> GetColumnInfo(string tableList, string securityToken, string userName)
        {
            return Channel.GetColumnInfo(tableList, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetColumnInfo.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ColumnInfo>> GetColumnInfoAsync(string tableList, string securityToken, string userName)
        {
            return Channel.GetColumnInfoAsync(tableList, securityToken, userName);
        }

        /// <summary>
        /// Passes the zipcode text unchanged and returns a list, so one input can match several
        /// ZipCode entries or none.
        /// </summary>
        public System.Collections.Generic.List<ZipCode> GetZipCodes(string zipcode, string securityToken, string userName)
        {
            return Channel.GetZipCodes(zipcode, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetZipCodes.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ZipCode>> GetZipCodesAsync(string zipcode, string securityToken, string userName)
        {
            return Channel.GetZipCodesAsync(zipcode, securityToken, userName);
        }

        /// <summary>
        /// GetDocumentByGADocumentId and GetDocumentGAById both return a DocumentGA but look it up
        /// by different long ids, gaDocumentId and Id. Mixing up the two ids still compiles.
        /// </summary>
        public DocumentGA GetDocumentByGADocumentId(long gaDocumentId, string securityToken, string userName)
        {
            return Channel.GetDocumentByGADocumentId(gaDocumentId, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetDocumentByGADocumentId.
        /// </summary>
        public System.Threading.Tasks.Task<DocumentGA> GetDocumentByGADocumentIdAsync(long gaDocumentId, string securityToken, string userName)
        {
            return Channel.GetDocumentByGADocumentIdAsync(gaDocumentId, securityToken, userName);
        }

        /// <summary>
        /// Looks up by the Id parameter; see GetDocumentByGADocumentId for the other lookup key.
        /// </summary>
        public DocumentGA GetDocumentGAById(long Id, string securityToken, string userName)
        {
            return Channel.GetDocumentGAById(Id, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetDocumentGAById.
        /// </summary>
        public System.Threading.Tasks.Task<DocumentGA> GetDocumentGAByIdAsync(long Id, string securityToken, string userName)
        {
            return Channel.GetDocumentGAByIdAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// The order lookups below all take a long id and return an Order. They differ only in
        /// which service operation they call, so a caller picks the method that matches its use
        /// rather than a flag.
        /// </summary>
        public Order GetOrderForWebImagesById(long id, string securityToken, string userName)
        {
            return Channel.GetOrderForWebImagesById(id, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetOrderForWebImagesById.
        /// </summary>
        public System.Threading.Tasks.Task<Order> GetOrderForWebImagesByIdAsync(long id, string securityToken, string userName)
        {
            return Channel.GetOrderForWebImagesByIdAsync(id, securityToken, userName);
        }

        /// <summary>
        /// Returns the Order found by id through the web-user operation.
        /// </summary>
        public Order GetWebUserOrderById(long id, string securityToken, string userName)
        {
            return Channel.GetWebUserOrderById(id, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetWebUserOrderById.
        /// </summary>
        public System.Threading.Tasks.Task<Order> GetWebUserOrderByIdAsync(long id, string securityToken, string userName)
        {
            return Channel.GetWebUserOrderByIdAsync(id, securityToken, userName);
        }

        /// <summary>
        /// Same id-to-Order shape, routed to the _ReceiptIndex operation.
        /// </summary>
        public Order GetOrderById_ReceiptIndex(long id, string securityToken, string userName)
        {
            return Channel.GetOrderById_ReceiptIndex(id, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetOrderById_ReceiptIndex.
        /// </summary>
        public System.Threading.Tasks.Task<Order> GetOrderById_ReceiptIndexAsync(long id, string securityToken, string userName)
        {
            return Channel.GetOrderById_ReceiptIndexAsync(id, securityToken, userName);
        }

        /// <summary>
        /// Same id-to-Order shape, routed to the _OneTimeDownload operation.
        /// </summary>
        public Order GetOrderById_OneTimeDownload(long id, string securityToken, string userName)
        {
            return Channel.GetOrderById_OneTimeDownload(id, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetOrderById_OneTimeDownload.
        /// </summary>
        public System.Threading.Tasks.Task<Order> GetOrderById_OneTimeDownloadAsync(long id, string securityToken, string userName)
        {
            return Channel.GetOrderById_OneTimeDownloadAsync(id, securityToken, userName);
        }

        /// <summary>
        /// Same id-to-Order shape, routed to the _EscrowEmailUSPS operation.
        /// </summary>
        public Order GetOrderById_EscrowEmailUSPS(long id, string securityToken, string userName)
        {
            return Channel.GetOrderById_EscrowEmailUSPS(id, securityToken, userName);
        }

        /// <summary>
        /// Task-returning form of GetOrderById_EscrowEmailUSPS.
        /// </summary>
        public System.Threading.Tasks.Task<Order> GetOrderById_EscrowEmailUSPSAsync(long id, string securityToken, string userName)
        {
            return Channel.GetOrderById_EscrowEmailUSPSAsync(id, securityToken, userName);
        }

        /// <summary>
        /// A blocking call that sends a KioskOrderFilter and returns the service's list of
        /// KioskOrderResult unchanged.
        /// </summary>
        public System.Collections.Generic.List<KioskOrderResult> GetKioskOrders(KioskOrderFilter filter, string securityToken, string userName)
        {
            return Channel.GetKioskOrders(filter, securityToken, userName);
        }
    }
}
