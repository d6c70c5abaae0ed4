#pragma warning disable 1591

namespace Landmark.ServiceAgents {
    using System.CodeDom.Compiler;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<Landmark.ServiceAgents.IMainModuleService>, Landmark.ServiceAgents.IMainModuleService {
        
        public MainModuleServiceClient() {
        }
        
        public MainModuleServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MainModuleServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MainModuleServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MainModuleServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Right> GetExclusionRightsForBooks(string securityToken, string userName) {
            return base.Channel.GetExclusionRightsForBooks(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Right>> GetExclusionRightsForBooksAsync(string securityToken, string userName) {
            return base.Channel.GetExclusionRightsForBooksAsync(securityToken, userName);
        }
        
        public void ClearRightsCache(string securityToken, string userName) {
            base.Channel.ClearRightsCache(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task ClearRightsCacheAsync(string securityToken, string userName) {
            return base.Channel.ClearRightsCacheAsync(securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Audit> GetAuditsByTableNameAndIds(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<long>> tables, string securityToken, string userName) {
            return base.Channel.GetAuditsByTableNameAndIds(tables, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Audit>> GetAuditsByTableNameAndIdsAsync(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<long>> tables, string securityToken, string userName) {
            return base.Channel.GetAuditsByTableNameAndIdsAsync(tables, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaIndex> GetIndexes(string securityToken, string userName) {
            return base.Channel.GetIndexes(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaIndex>> GetIndexesAsync(string securityToken, string userName) {
            return base.Channel.GetIndexesAsync(securityToken, userName);
        }
        
        public Landmark.Domain.MainModule.Entities.AlphaIndex LoadIndex(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, string securityToken, string userName) {
            return base.Channel.LoadIndex(alphaIndex, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.AlphaIndex> LoadIndexAsync(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, string securityToken, string userName) {
            return base.Channel.LoadIndexAsync(alphaIndex, securityToken, userName);
        }
        
        public Landmark.Domain.MainModule.Entities.AlphaPage GetBySequenceNumber(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, int sequenceNumber, string securityToken, string userName) {
            return base.Channel.GetBySequenceNumber(alphaIndex, sequenceNumber, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.AlphaPage> GetBySequenceNumberAsync(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, int sequenceNumber, string securityToken, string userName) {
            return base.Channel.GetBySequenceNumberAsync(alphaIndex, sequenceNumber, securityToken, userName);
        }
        
        public Landmark.Domain.MainModule.Entities.AlphaPage GetByIndex(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, string index, string securityToken, string userName) {
            return base.Channel.GetByIndex(alphaIndex, index, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.AlphaPage> GetByIndexAsync(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, string index, string securityToken, string userName) {
            return base.Channel.GetByIndexAsync(alphaIndex, index, securityToken, userName);
        }
        
        public byte[] GetImage1(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage, string securityToken, string userName) {
            return base.Channel.GetImage1(alphaPage, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetImage1Async(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage, string securityToken, string userName) {
            return base.Channel.GetImage1Async(alphaPage, securityToken, userName);
        }
        
        public byte[] GetImageAsPNG(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage, string securityToken, string userName) {
            return base.Channel.GetImageAsPNG(alphaPage, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetImageAsPNGAsync(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage, string securityToken, string userName) {
            return base.Channel.GetImageAsPNGAsync(alphaPage, securityToken, userName);
        }
        
        public byte[] GetImageAsPDF(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage, string securityToken, string userName) {
            return base.Channel.GetImageAsPDF(alphaPage, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetImageAsPDFAsync(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage, string securityToken, string userName) {
            return base.Channel.GetImageAsPDFAsync(alphaPage, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage> GetAlphaPageAdditions(string searchType, string indexType, string additions, string securityToken, string userName) {
            return base.Channel.GetAlphaPageAdditions(searchType, indexType, additions, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage>> GetAlphaPageAdditionsAsync(string searchType, string indexType, string additions, string securityToken, string userName) {
            return base.Channel.GetAlphaPageAdditionsAsync(searchType, indexType, additions, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage> GetAlphaPageLands(string searchType, string indexType, string section, string town, string range, string securityToken, string userName) {
            return base.Channel.GetAlphaPageLands(searchType, indexType, section, town, range, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage>> GetAlphaPageLandsAsync(string searchType, string indexType, string section, string town, string range, string securityToken, string userName) {
            return base.Channel.GetAlphaPageLandsAsync(searchType, indexType, section, town, range, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPageDirectory> GetAlphaPageLandsFromAlphaPageDirectory(string searchType, string indexType, string section, string town, string range, string securityToken, string userName) {
            return base.Channel.GetAlphaPageLandsFromAlphaPageDirectory(searchType, indexType, section, town, range, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPageDirectory>> GetAlphaPageLandsFromAlphaPageDirectoryAsync(string searchType, string indexType, string section, string town, string range, string securityToken, string userName) {
            return base.Channel.GetAlphaPageLandsFromAlphaPageDirectoryAsync(searchType, indexType, section, town, range, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage> GetAlphaIndexByBook(string searchType, string indexType, string book, string securityToken, string userName) {
            return base.Channel.GetAlphaIndexByBook(searchType, indexType, book, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage>> GetAlphaIndexByBookAsync(string searchType, string indexType, string book, string securityToken, string userName) {
            return base.Channel.GetAlphaIndexByBookAsync(searchType, indexType, book, securityToken, userName);
        }
        
        public System.Collections.Generic.List<string> GetAlphaIndexAdditionNames(string searchType, string indexType, string additionName, string securityToken, string userName) {
            return base.Channel.GetAlphaIndexAdditionNames(searchType, indexType, additionName, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetAlphaIndexAdditionNamesAsync(string searchType, string indexType, string additionName, string securityToken, string userName) {
            return base.Channel.GetAlphaIndexAdditionNamesAsync(searchType, indexType, additionName, securityToken, userName);
        }
        
        public System.Collections.Generic.List<string> GetAlphaIndexAdditionNamesFromAlphaPageDirectory(string searchType, string indexType, string additionName, string securityToken, string userName) {
            return base.Channel.GetAlphaIndexAdditionNamesFromAlphaPageDirectory(searchType, indexType, additionName, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetAlphaIndexAdditionNamesFromAlphaPageDirectoryAsync(string searchType, string indexType, string additionName, string securityToken, string userName) {
            return base.Channel.GetAlphaIndexAdditionNamesFromAlphaPageDirectoryAsync(searchType, indexType, additionName, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPageDirectory> GetAlphaPageAdditionsFromAlphaPageDirectory(string searchType, string indexType, string additions, string securityToken, string userName) {
            return base.Channel.GetAlphaPageAdditionsFromAlphaPageDirectory(searchType, indexType, additions, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPageDirectory>> GetAlphaPageAdditionsFromAlphaPageDirectoryAsync(string searchType, string indexType, string additions, string securityToken, string userName) {
            return base.Channel.GetAlphaPageAdditionsFromAlphaPageDirectoryAsync(searchType, indexType, additions, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage> GetViaFreeFormSqlStatment(string sql, string securityToken, string userName) {
            return base.Channel.GetViaFreeFormSqlStatment(sql, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage>> GetViaFreeFormSqlStatmentAsync(string sql, string securityToken, string userName) {
            return base.Channel.GetViaFreeFormSqlStatmentAsync(sql, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPageDirectory> GetAlphaPageDirectories(Landmark.Domain.MainModule.Entities.AlphaSearchFilter filter, string securityToken, string userName) {
            return base.Channel.GetAlphaPageDirectories(filter, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPageDirectory>> GetAlphaPageDirectoriesAsync(Landmark.Domain.MainModule.Entities.AlphaSearchFilter filter, string securityToken, string userName) {
            return base.Channel.GetAlphaPageDirectoriesAsync(filter, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage> GetAlphaPages(Landmark.Domain.MainModule.Entities.AlphaSearchFilter filter, string securityToken, string userName) {
            return base.Channel.GetAlphaPages(filter, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage>> GetAlphaPagesAsync(Landmark.Domain.MainModule.Entities.AlphaSearchFilter filter, string securityToken, string userName) {
            return base.Channel.GetAlphaPagesAsync(filter, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SearchResult> GetSearchResults(Landmark.Domain.MainModule.Entities.SearchFilter searchFilter, string securityToken, string userName) {
            return base.Channel.GetSearchResults(searchFilter, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SearchResult>> GetSearchResultsAsync(Landmark.Domain.MainModule.Entities.SearchFilter searchFilter, string securityToken, string userName) {
            return base.Channel.GetSearchResultsAsync(searchFilter, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SearchResult> GetMatchingNames(Landmark.Domain.MainModule.Entities.SearchFilter filter, string securityToken, string userName) {
            return base.Channel.GetMatchingNames(filter, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SearchResult>> GetMatchingNamesAsync(Landmark.Domain.MainModule.Entities.SearchFilter filter, string securityToken, string userName) {
            return base.Channel.GetMatchingNamesAsync(filter, securityToken, userName);
        }
        
        public Landmark.Domain.MainModule.Entities.Document LoadDocumentDetail(Landmark.Domain.MainModule.Entities.SearchResult sr, string securityToken, string userName) {
            return base.Channel.LoadDocumentDetail(sr, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> LoadDocumentDetailAsync(Landmark.Domain.MainModule.Entities.SearchResult sr, string securityToken, string userName) {
            return base.Channel.LoadDocumentDetailAsync(sr, securityToken, userName);
        }
        
        public long GetDocumentIdFromParcelId(string parcelId, string securityToken, string userName) {
            return base.Channel.GetDocumentIdFromParcelId(parcelId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<long> GetDocumentIdFromParcelIdAsync(string parcelId, string securityToken, string userName) {
            return base.Channel.GetDocumentIdFromParcelIdAsync(parcelId, securityToken, userName);
        }
        
        public long GetDocumentIdFromClerkFileNumber(string ClerkFileNumber, string securityToken, string userName) {
            return base.Channel.GetDocumentIdFromClerkFileNumber(ClerkFileNumber, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<long> GetDocumentIdFromClerkFileNumberAsync(string ClerkFileNumber, string securityToken, string userName) {
            return base.Channel.GetDocumentIdFromClerkFileNumberAsync(ClerkFileNumber, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField> LoadDocLinks(Landmark.Domain.MainModule.Entities.SearchResult sr, string securityToken, string userName) {
            return base.Channel.LoadDocLinks(sr, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField>> LoadDocLinksAsync(Landmark.Domain.MainModule.Entities.SearchResult sr, string securityToken, string userName) {
            return base.Channel.LoadDocLinksAsync(sr, securityToken, userName);
        }
        
        public System.Collections.Generic.List<long> GetDocumentIDs(Landmark.Domain.MainModule.Entities.SearchFilter searchFilter, string securityToken, string userName) {
            return base.Channel.GetDocumentIDs(searchFilter, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<long>> GetDocumentIDsAsync(Landmark.Domain.MainModule.Entities.SearchFilter searchFilter, string securityToken, string userName) {
            return base.Channel.GetDocumentIDsAsync(searchFilter, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.TaxDistrict> GetAllTaxDistricts(string securityToken, string userName) {
            return base.Channel.GetAllTaxDistricts(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.TaxDistrict>> GetAllTaxDistrictsAsync(string securityToken, string userName) {
            return base.Channel.GetAllTaxDistrictsAsync(securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Street> LookupStreets(string street, string securityToken, string userName) {
            return base.Channel.LookupStreets(street, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Street>> LookupStreetsAsync(string street, string securityToken, string userName) {
            return base.Channel.LookupStreetsAsync(street, securityToken, userName);
        }
        
        public Landmark.Domain.MainModule.Entities.Document LoadDocumentDetailForOrderHistory(Landmark.Domain.MainModule.Entities.SearchResult sr, string securityToken, string userName) {
            return base.Channel.LoadDocumentDetailForOrderHistory(sr, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> LoadDocumentDetailForOrderHistoryAsync(Landmark.Domain.MainModule.Entities.SearchResult sr, string securityToken, string userName) {
            return base.Channel.LoadDocumentDetailForOrderHistoryAsync(sr, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Document> GetSearchDocumentsForOrderHistory(System.Collections.Generic.List<long> ids, string securityToken, string userName) {
            return base.Channel.GetSearchDocumentsForOrderHistory(ids, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Document>> GetSearchDocumentsForOrderHistoryAsync(System.Collections.Generic.List<long> ids, string securityToken, string userName) {
            return base.Channel.GetSearchDocumentsForOrderHistoryAsync(ids, securityToken, userName);
        }
        
        public Landmark.Domain.MainModule.Entities.SearchFilter SetExcludedDocTypesOnFilter(Landmark.Domain.MainModule.Entities.SearchFilter searchFilter, string securityToken, string userName) {
            return base.Channel.SetExcludedDocTypesOnFilter(searchFilter, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SearchFilter> SetExcludedDocTypesOnFilterAsync(Landmark.Domain.MainModule.Entities.SearchFilter searchFilter, string securityToken, string userName) {
            return base.Channel.SetExcludedDocTypesOnFilterAsync(searchFilter, securityToken, userName);
        }
        
        public int GetCountForSearch(Landmark.Domain.MainModule.Entities.SearchFilter filter, string securityToken, string userName) {
            return base.Channel.GetCountForSearch(filter, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<int> GetCountForSearchAsync(Landmark.Domain.MainModule.Entities.SearchFilter filter, string securityToken, string userName) {
            return base.Channel.GetCountForSearchAsync(filter, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.TorrenSearchResult> GetTorrenResults(Landmark.Domain.MainModule.Entities.TorrenSearchFilter filter, string securityToken, string userName) {
            return base.Channel.GetTorrenResults(filter, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.TorrenSearchResult>> GetTorrenResultsAsync(Landmark.Domain.MainModule.Entities.TorrenSearchFilter filter, string securityToken, string userName) {
            return base.Channel.GetTorrenResultsAsync(filter, securityToken, userName);
        }
        
        public void ClearSearchCache(string securityToken, string userName) {
            base.Channel.ClearSearchCache(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task ClearSearchCacheAsync(string securityToken, string userName) {
            return base.Channel.ClearSearchCacheAsync(securityToken, userName);
        }
        
        public void ExportTalnofenImages(Landmark.Domain.MainModule.Entities.TalnofenExportFilter filter, string securityToken, string userName) {
            base.Channel.ExportTalnofenImages(filter, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task ExportTalnofenImagesAsync(Landmark.Domain.MainModule.Entities.TalnofenExportFilter filter, string securityToken, string userName) {
            return base.Channel.ExportTalnofenImagesAsync(filter, securityToken, userName);
        }
        
        public string ProcessFinanceExport(Landmark.Domain.MainModule.Entities.Query query, string securityToken, string userName) {
            return base.Channel.ProcessFinanceExport(query, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<string> ProcessFinanceExportAsync(Landmark.Domain.MainModule.Entities.Query query, string securityToken, string userName) {
            return base.Channel.ProcessFinanceExportAsync(query, securityToken, userName);
        }
        
        public string ProcessDailyFinanceExport(System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Query> queries, System.DateTime closeoutDate, string location, string securityToken, string userName) {
            return base.Channel.ProcessDailyFinanceExport(queries, closeoutDate, location, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<string> ProcessDailyFinanceExportAsync(System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Query> queries, System.DateTime closeoutDate, string location, string securityToken, string userName) {
            return base.Channel.ProcessDailyFinanceExportAsync(queries, closeoutDate, location, securityToken, userName);
        }
        
        public string ProcessScheduledExportToProvider(Landmark.Domain.MainModule.Entities.Query query, string securityToken, string userName) {
            return base.Channel.ProcessScheduledExportToProvider(query, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<string> ProcessScheduledExportToProviderAsync(Landmark.Domain.MainModule.Entities.Query query, string securityToken, string userName) {
            return base.Channel.ProcessScheduledExportToProviderAsync(query, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.CustomExportResult> RunCustomExport(Landmark.Domain.MainModule.Entities.Query query, string securityToken, string userName) {
            return base.Channel.RunCustomExport(query, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.CustomExportResult>> RunCustomExportAsync(Landmark.Domain.MainModule.Entities.Query query, string securityToken, string userName) {
            return base.Channel.RunCustomExportAsync(query, securityToken, userName);
        }
        
        public void DoWork(string securityToken, string userName) {
            base.Channel.DoWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DoWorkAsync(string securityToken, string userName) {
            return base.Channel.DoWorkAsync(securityToken, userName);
        }
        
        public void DoDocInfoWork(string securityToken, string userName) {
            base.Channel.DoDocInfoWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DoDocInfoWorkAsync(string securityToken, string userName) {
            return base.Channel.DoDocInfoWorkAsync(securityToken, userName);
        }
        
        public void DoBelmeTroWork(string securityToken, string userName) {
            base.Channel.DoBelmeTroWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DoBelmeTroWorkAsync(string securityToken, string userName) {
            return base.Channel.DoBelmeTroWorkAsync(securityToken, userName);
        }
        
        public void FraudAlertUnsubscribe(string email, string securityToken, string userName) {
            base.Channel.FraudAlertUnsubscribe(email, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task FraudAlertUnsubscribeAsync(string email, string securityToken, string userName) {
            return base.Channel.FraudAlertUnsubscribeAsync(email, securityToken, userName);
        }
        
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Schedule> GetScheduleItemsForScheduler(string securityToken, string userName) {
            return base.Channel.GetScheduleItemsForScheduler(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Schedule>> GetScheduleItemsForSchedulerAsync(string securityToken, string userName) {
            return base.Channel.GetScheduleItemsForSchedulerAsync(securityToken, userName);
        }
        
        public Landmark.Domain.MainModule.Entities.Schedule GetScheduleItemForScheduler(long scheduleId, string securityToken, string userName) {
            return base.Channel.GetScheduleItemForScheduler(scheduleId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Schedule> GetScheduleItemForSchedulerAsync(long scheduleId, string securityToken, string userName) {
            return base.Channel.GetScheduleItemForSchedulerAsync(scheduleId, securityToken, userName);
        }
        
        public bool DoSendWork(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName) {
            return base.Channel.DoSendWork(settings, transferForm, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoSendWorkAsync(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName) {
            return base.Channel.DoSendWorkAsync(settings, transferForm, securityToken, userName);
        }
        
        public bool DoSendWorkTest(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName) {
            return base.Channel.DoSendWorkTest(settings, transferForm, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoSendWorkTestAsync(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName) {
            return base.Channel.DoSendWorkTestAsync(settings, transferForm, securityToken, userName);
        }
        
        public bool DoReceiveWorkTest(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName) {
            return base.Channel.DoReceiveWorkTest(settings, transferForm, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoReceiveWorkTestAsync(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName) {
            return base.Channel.DoReceiveWorkTestAsync(settings, transferForm, securityToken, userName);
        }
        
        public bool DoReceiveWork(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName) {
            return base.Channel.DoReceiveWork(settings, transferForm, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoReceiveWorkAsync(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName) {
            return base.Channel.DoReceiveWorkAsync(settings, transferForm, securityToken, userName);
        }
        
        public Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting GetRedactionSettings(string securityToken, string userName) {
            return base.Channel.GetRedactionSettings(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting> GetRedactionSettingsAsync(string securityToken, string userName) {
            return base.Channel.GetRedactionSettingsAsync(securityToken, userName);
        }
        
        public bool DoSkipWork(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, string securityToken, string userName) {
            return base.Channel.DoSkipWork(settings, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoSkipWorkAsync(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, string securityToken, string userName) {
            return base.Channel.DoSkipWorkAsync(settings, securityToken, userName);
        }
        
        public bool DoSendTruthDataWork(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, string securityToken, string userName) {
            return base.Channel.DoSendTruthDataWork(settings, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoSendTruthDataWorkAsync(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, string securityToken, string userName) {
            return base.Channel.DoSendTruthDataWorkAsync(settings, securityToken, userName);
        }
        
        public string TestService(string securityToken, string userName) {
            return base.Channel.TestService(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<string> TestServiceAsync(string securityToken, string userName) {
            return base.Channel.TestServiceAsync(securityToken, userName);
        }
        
        public bool Submit_PRIA_Package(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transacionStatus, string errors, string securityToken, string userName) {
            return base.Channel.Submit_PRIA_Package(priaPackage, agentKey, agentPassword, doNotWait, clerkTransactionNumber, digitalSigned, transacionStatus, errors, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> Submit_PRIA_PackageAsync(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transacionStatus, string errors, string securityToken, string userName) {
            return base.Channel.Submit_PRIA_PackageAsync(priaPackage, agentKey, agentPassword, doNotWait, clerkTransactionNumber, digitalSigned, transacionStatus, errors, securityToken, userName);
        }
        
        public string SubmitPackage(string agentKey, string agentPassword, string priaPackage, string securityToken, string userName) {
            return base.Channel.SubmitPackage(agentKey, agentPassword, priaPackage, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<string> SubmitPackageAsync(string agentKey, string agentPassword, string priaPackage, string securityToken, string userName) {
            return base.Channel.SubmitPackageAsync(agentKey, agentPassword, priaPackage, securityToken, userName);
        }
        
        public string SubmitPackage_1_2(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transactionStatus, string errors, string securityToken, string userName) {
            return base.Channel.SubmitPackage_1_2(priaPackage, agentKey, agentPassword, doNotWait, clerkTransactionNumber, digitalSigned, transactionStatus, errors, securityToken, userName);
        }
    }
}
#pragma warning restore 1591
