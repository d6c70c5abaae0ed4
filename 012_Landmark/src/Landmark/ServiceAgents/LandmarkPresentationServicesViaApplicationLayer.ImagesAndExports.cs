/*
 * Forwards image, document, order, web-account, time, logging, setting, fee and export requests to
 * application-layer services without adding any logic of its own. Every method takes the same
 * three steps: it resolves a service interface from the IoC container using the key of the shared
 * _connection field, hands that same _connection to the service through InitConnection, and then
 * calls the same-named method with its arguments unchanged. Order, image, document and web-user
 * calls go to IOrderService, while time, logging, database update and settings go to
 * IGlobalService. Fees go to IFeeManagementService and exports to IExportService. The only state
 * these methods read is _connection, so it must be set before any of them is called.
 */
using System;
using System.Collections.Generic;
using Landmark.Application.MainModule.AuditManagementService;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Infrastructure.CrossCutting.IoC;
using Landmark.Domain.MainModule.Entities;
using Setting = Landmark.Domain.MainModule.Entities.Setting;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using Landmark.Application.MainModule;
using Landmark.Application.MainModule.WorkerService.Redaction;
using Landmark.Application.MainModule.WorkerService;
using Landmark.Application.MainModule.WorkerService.DocumentInfo;
using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Application.MainModule.WorkerService.Assessor;
using Landmark.Application.MainModule.WorkerService.Scheduler;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.GlobalService;
using Landmark.Application.MainModule.FeeManagementService;
using Landmark.Application.MainModule.ExportManagementService;
using Landmark.Application.MainModule.BookTypeManagement;
using Landmark.Application.MainModule.DocumentTypeManagement;
using Landmark.Application.MainModule.QueryManagementService;
using Landmark.Application.MainModule.RoleManagementService;


namespace Landmark.ServiceAgents
{
  public partial class LandmarkPresentationServicesViaApplicationLayer : ILandmarkPresentationServices, IMainApplicationService, IBookTypeManagementService, IInitLandmarkConnection, IDocumentTypeManagementService, IAbbreviationApplicationService, IQueryManagementservice, IFeeManagementService, IRoleManagementService, ISearchService, IOrderService, IRightsManagementService, IExportService, IGlobalService, IWorkerService, IAuditApplicationService, IBelmeTroService, IRedactionService, IDocumentInfoService, IAlphaIndexService, IBackPostManagementService, IAssessorService, ISchedulerService
  {
    #region Service Interfaces
    /// <summary>
    /// The service is resolved inside each call rather than once per object, so the lookup always
    /// uses whatever ConnectionKey _connection holds at that moment.
    /// </summary>
    public void SaveImage(DocumentImageSaveProps documentSaveProps, DocumentImage docImage)
    { var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      // InitConnection runs before the forwarded call, so the service works against the same
      // connection this class was set up with.
      service.InitConnection(_connection);
      service.SaveImage(documentSaveProps, docImage); 
    }
    /// <summary>
    /// Same steps as the two-argument overload, but childdocID is also passed through to the order
    /// service.
    /// </summary>
    public void SaveImage(DocumentImageSaveProps documentSaveProps, DocumentImage docImage, long childdocID)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      service.SaveImage(documentSaveProps, docImage, childdocID); 
    }
    /// <summary>
    /// The sequence is handed over without being enumerated here, so a lazily built enumerable is
    /// first evaluated inside the order service.
    /// </summary>
    public void BatchSaveImage(DocumentImageSaveProps props, IEnumerable<DocumentImage> docImages)
    { var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      service.BatchSaveImage(props, docImages); 
    }
    /// <summary>
    /// Returns the order service's byte array as is; nothing at this level checks it for null or
    /// zero length.
    /// </summary>
    public byte[] GetImage(DocumentImage docImage)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetImage(docImage);
    }
    /// <summary>
    /// suppressErrorImage is passed through untouched, so how a failed image lookup comes back is
    /// decided by the order service.
    /// </summary>
    public byte[] GetImageBytes(DocumentImage docImage,bool suppressErrorImage)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetImageBytes(docImage,suppressErrorImage);
    }
    /// <summary>
    /// Returns whatever Document the service gives back, which callers should use in place of the
    /// argument they passed.
    /// </summary>
    public Document SaveDocument(Document doc)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.SaveDocument(doc);
    }

    /// <summary>
    /// SaveProcessUnlock and SaveUnlock both take a Queue and differ only in the order-service
    /// method they reach; the queue is not checked here.
    /// </summary>
    public void SaveProcessUnlock(Queue queue)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      service.SaveProcessUnlock(queue);
    }

    public void SaveUnlock(Queue queue)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      service.SaveUnlock(queue);
    }

    /// <summary>
    /// Both date bounds are forwarded unchanged, so whether the range is inclusive is set by the
    /// order service.
    /// </summary>
    public List<Order> GetAgentBelmetroOrders(long agentId, DateTime startDate, DateTime endDate)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetAgentBelmetroOrders(agentId, startDate, endDate);
    }
    public List<Order> GetWebUserOrders(long webUserId, DateTime startDate, DateTime endDate)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetWebUserOrders(webUserId, startDate, endDate);
    }
    /// <summary>
    /// Takes only the web user id; any rule for choosing or creating the cart order sits in the
    /// order service.
    /// </summary>
    public Order GetWebUserCartOrder(long webUserId)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetWebUserCartOrder(webUserId);
    }
    /// <summary>
    /// months is forwarded as given, so a call with 3 reaches the service as 3 without being
    /// clamped or validated.
    /// </summary>
    public Order GetWebUserMonthlyOrder(long webUserId, int months)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetWebUserMonthlyOrder(webUserId,months);
    }
    /// <summary>
    /// Mirrors GetWebUserMonthlyOrder with the same two arguments but calls the sub-user variant on
    /// the order service.
    /// </summary>
    public Order GetWebSubUserMonthlyOrder(long webUserId, int months)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetWebSubUserMonthlyOrder(webUserId, months);
    }
    /// <summary>
    /// deposit stays a decimal all the way to the service, so the amount is not rounded by a
    /// floating-point conversion.
    /// </summary>
    public Order GetWebUserEscrowDepositOrder(long webUserId, decimal deposit)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetWebUserEscrowDepositOrder(webUserId, deposit);
    }
    public List<WebUser> GetSubAccounts(long masterId)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetSubAccounts(masterId);
    }
    /// <summary>
    /// The search text goes through as is, including null or empty strings.
    /// </summary>
    public List<WebUser> GetBySearchText(string text)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetBySearchText(text);
    }

    public List<long> GetWebAccountUsersIds(long webUserIdOfAnyMemberInTheAccount)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetWebAccountUsersIds(webUserIdOfAnyMemberInTheAccount);
    }
    /// <summary>
    /// The account member id, the two dates and the search id are forwarded in the order they
    /// arrive.
    /// </summary>
    public List<long> GetPurchasedDocumentSearchIdForAccount(long webUserIdOfAnyMemberInTheAccount, DateTime startDate, DateTime endDate, long documentSearchId)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetPurchasedDocumentSearchIdForAccount(webUserIdOfAnyMemberInTheAccount,startDate,endDate,documentSearchId);
    }

    /// <summary>
    /// All twelve arguments are forwarded by position. Any parameter added or reordered here must
    /// be mirrored in the call below, because same-typed neighbours such as userId and webuserId,
    /// or TiffMaxSize, TiffScaleBy and noWaterMark, would swap without a compile error.
    /// </summary>
    public byte[][] GetPagesAsPNG(Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, int reduceToDpi, string TiffMaxSize, string TiffScaleBy, bool print, string noWaterMark, PrintImage imageSettings, List<int> pageSet)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetPagesAsPNG(doc, documentImageTypeAsInt, location, userId, webuserId, reduceToDpi,TiffMaxSize,TiffScaleBy,print, noWaterMark, imageSettings, pageSet);
    }
    /// <summary>
    /// The outer array holds the byte arrays the service returns. pageSet is passed through, so any
    /// page selection happens in the order service.
    /// </summary>
    public byte[][] GetDocumentImagePages(Document doc, int docuemntImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, List<int> pageSet)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetDocumentImagePages(doc, docuemntImageTypeAsInt, location,userId,webuserId, noWaterMark,pageSet);
    }
    /// <summary>
    /// imageSequence and the image-type int are adjacent int parameters, so their order in the call
    /// must match the service signature exactly.
    /// </summary>
    public byte[] GetSingleDocumentImagePage(Document doc, int imageSequence, int docuemntImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, List<int> pageSet)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetSingleDocumentImagePage(doc, imageSequence, docuemntImageTypeAsInt, location,userId,webuserId, noWaterMark,pageSet);
    }

    /// <summary>
    /// Unlike GetDocumentAsPDF, this call takes no noWaterMark or pageSet and returns a jagged
    /// array rather than a single byte array.
    /// </summary>
    public byte[][] GetDocumentPagesAsPDF(Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetDocumentPagesAsPDF(doc, documentImageTypeAsInt, location, userId, webuserId);
    }

    /// <summary>
    /// noWaterMark and pageSet are forwarded as received, so the service decides how null or empty
    /// values affect the output.
    /// </summary>
    public byte[] GetDocumentAsPDF(Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, List<int> pageSet)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetDocumentAsPDF(doc, documentImageTypeAsInt, location, userId, webuserId, noWaterMark,pageSet);
    }

    /// <summary>
    /// Takes noWaterMark but no pageSet, so this call cannot restrict which pages go into the
    /// returned bytes.
    /// </summary>
    public byte[] GetDocumentAsTif(Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetDocumentAsTif(doc, documentImageTypeAsInt, location, userId, webuserId, noWaterMark);
    }

    /// <summary>
    /// PageNumber and documentImageTypeAsInt are adjacent ints forwarded by position, so swapping
    /// them here would still compile.
    /// </summary>
    public byte[] GetPageAsPDF(Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetPageAsPDF(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId);
    }
    /// <summary>
    /// Same single-page shape as GetPageAsPDF, with noWaterMark and pageSet appended in the same
    /// order as the document-level calls.
    /// </summary>
    public byte[] GetPageAsTif(Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, List<int> pageSet)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetPageAsTif(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet);
    }

    /// <summary>
    /// Matches GetPagesAsPNG argument for argument, with PageNumber inserted after doc; keep both
    /// in step when changing either.
    /// </summary>
    public byte[] GetPageAsPNG(Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, int reduceToDpi, string TiffMaxSize, string TiffScaleBy, bool print, string noWaterMark, PrintImage imageSettings, List<int> pageSet)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetPageAsPNG(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId, reduceToDpi,TiffMaxSize,TiffScaleBy,print,noWaterMark, imageSettings, pageSet);
    }

    /// <summary>
    /// The nullable result is returned exactly as the global service gives it, so callers must
    /// handle a null value.
    /// </summary>
    public DateTime? GetCurrentDateTime()
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IGlobalService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetCurrentDateTime();
    }
    /// <summary>
    /// All four parameters are strings forwarded in the order source, message, type, category, so a
    /// swapped argument compiles without error.
    /// </summary>
    public void LogMessage(string source, string message, string type, string category)
    {

      var service = IoCFactory.Instance.CurrentContainer.Resolve<IGlobalService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      service.LogMessage(source,message,type,category);
    }
    /// <summary>
    /// The update runs against whichever connection _connection points to at the time of the call.
    /// </summary>
    public void PerformDBUpdate()
    { var service = IoCFactory.Instance.CurrentContainer.Resolve<IGlobalService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      service.PerformDBUpdate();
    }
    /// <summary>
    /// Setting resolves through the alias at the top of the file to the domain entity type. The
    /// result for an unknown key is whatever the global service returns.
    /// </summary>
    public Setting GetSettingByKey(string key)
    { var service = IoCFactory.Instance.CurrentContainer.Resolve<IGlobalService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetSettingByKey(key);
    }
    /// <summary>
    /// The list comes straight from the fee service; no filtering or copying happens at this level.
    /// </summary>
    public List<Fee> GetAllFees()
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IFeeManagementService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetAllFees();
    }
    /// <summary>
    /// ChangeFee, AddFee and DeleteFee each pass the entity through without checks, so any
    /// validation rests with the fee service.
    /// </summary>
    public void ChangeFee(Fee entity)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IFeeManagementService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      service.ChangeFee(entity);
    }
    public void AddFee(Fee entity)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IFeeManagementService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      service.AddFee(entity);
    }
    public void DeleteFee(Fee entity)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IFeeManagementService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      service.DeleteFee(entity);
    }
    /// <summary>
    /// The filter decides which export content the service returns; the list is passed back without
    /// changes.
    /// </summary>
    public List<ExportContent> GetExportContent(ExportFilter exportFilter)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.GetExportContent(exportFilter);
    }

    /// <summary>
    /// The returned bool is the only success signal here, unlike the Talnofen methods further down.
    /// </summary>
    public bool ExportImages(List<ExportContent> ddaFile, ExportFilter filter)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.ExportImages(ddaFile, filter);
    }


    /// <summary>
    /// SaveExportFile and SaveExportFilePerDay take identical arguments and differ only in which
    /// export-service method they reach.
    /// </summary>
    public bool SaveExportFile(ExportFilter filter, List<ExportContent> contents)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.SaveExportFile(filter, contents);
    }
    public bool SaveExportFilePerDay(ExportFilter filter, List<ExportContent> contents)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.SaveExportFilePerDay(filter, contents);
    }
    /// <summary>
    /// Returns the string produced by the export service for the query, unchanged.
    /// </summary>
    public string RunExportQuery(Query query)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.RunExportQuery(query);
    }
    /// <summary>
    /// Takes only the filter, with no content list, and reports success through the returned bool.
    /// </summary>
    public bool CreateZeroByteFiles(ExportFilter filter)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.CreateZeroByteFiles(filter);
    }

    /// <summary>
    /// TargetPageBegin and TargetPageEnd take the same arguments and are separate calls; nothing in
    /// this class links one to the other.
    /// </summary>
    public bool TargetPageBegin(ExportFilter filter, List<ExportContent> contents)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.TargetPageBegin(filter, contents);
    }
    public bool TargetPageEnd(ExportFilter filter, List<ExportContent> contents)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.TargetPageEnd(filter, contents);
    }

    /// <summary>
    /// The argument order is the same as ExportImages: the content list first, then the filter.
    /// </summary>
    public bool ExportOfflineJson(List<ExportContent> ddaFile, ExportFilter filter)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.ExportOfflineJson(ddaFile, filter);
    }

    /// <summary>
    /// The Talnofen methods take a TalnofenExportFilter rather than ExportFilter and return nothing,
    /// so any failure surfaces only as an exception.
    /// </summary>
    public void SaveExportFileTalnofen(TalnofenExportFilter filter)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      service.SaveExportFileTalnofen(filter);
    }

    /// <summary>
    /// This import is routed through the export service and uses the same Talnofen filter type as
    /// the export calls.
    /// </summary>
    public void ImportTalnofenDocuments(TalnofenExportFilter filter)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      service.ImportTalnofenDocuments(filter);
    }


    /// <summary>
    /// The Talnofen filter is forwarded as is, and nothing is returned to the caller.
    /// </summary>
    public void ExportTalnofenImages(TalnofenExportFilter filter)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      service.ExportTalnofenImages(filter);
    }

    /// <summary>
    /// Takes a Query like RunExportQuery and likewise returns the service's string without changing
    /// it.
    /// </summary>
    public string ProcessFinanceExport(Query query)
    {
      var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey);
      service.InitConnection(_connection);
      return service.ProcessFinanceExport(query);
    }
    #endregion
  }
}
