namespace Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference {
    using System.Diagnostics;
    using System.ComponentModel;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DocumentSoapClient : System.ServiceModel.ClientBase<Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap>, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap {
        
        public DocumentSoapClient() {
        }
        
        public DocumentSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DocumentSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DocumentSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DocumentSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentReferenceOfflineData RetrieveData(string Environment, int DocIden, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSubset Subset, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.CheckOutMode CheckOutMode, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.ApplicationMode ApplicationMode) {
            return base.Channel.RetrieveData(Environment, DocIden, Subset, CheckOutMode, ApplicationMode);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentReferenceOfflineData RetrieveDataByGlobalId(string Environment, string GlobalId, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSubset Subset, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.CheckOutMode CheckOutMode, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.ApplicationMode ApplicationMode) {
            return base.Channel.RetrieveDataByGlobalId(Environment, GlobalId, Subset, CheckOutMode, ApplicationMode);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentReferenceOfflineData GetNextDocument(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.aiREMOTEActivity Activity, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSubset Subset, bool HighPriorityRequest) {
            return base.Channel.GetNextDocument(Environment, Activity, Subset, HighPriorityRequest);
        }
        
        public void PersistData(string Environment, int DocIden, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSubset Subset, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentReferenceOfflineData Data) {
            base.Channel.PersistData(Environment, DocIden, Subset, Data);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.PageImage GetPageImage(string Environment, int DocIden, int PageNumber, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.PageImageFormat PageImageFormat) {
            return base.Channel.GetPageImage(Environment, DocIden, PageNumber, PageImageFormat);
        }
        
        public string GetSelectedPhrase(string Environment, int DocIden, int MouseDownX, int MouseDownY, int MouseUpX, int MouseUpU, int PageNumber, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.PhraseSelectionMode PhraseSelectionMode) {
            return base.Channel.GetSelectedPhrase(Environment, DocIden, MouseDownX, MouseDownY, MouseUpX, MouseUpU, PageNumber, PhraseSelectionMode);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Field GetParsedSelectedPhrase(string Environment, int DocIden, int MouseDownX, int MouseDownY, int MouseUpX, int MouseUpY, int PageNumber, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.PhraseSelectionMode PhraseSelectionMode, int FieldItem) {
            return base.Channel.GetParsedSelectedPhrase(Environment, DocIden, MouseDownX, MouseDownY, MouseUpX, MouseUpY, PageNumber, PhraseSelectionMode, FieldItem);
        }
        
        public void ReturnIncompleteDocuments(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentLocator[] DocumentLocators) {
            base.Channel.ReturnIncompleteDocuments(DocumentLocators);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetDocumentTypesResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.GetDocumentTypes(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetDocumentTypesRequest request) {
            return base.Channel.GetDocumentTypes(request);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentTypeInformation[] GetDocumentTypes(string Environment, bool IncludeCountInformation, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Filter Filter) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetDocumentTypesRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetDocumentTypesRequest();
            inValue.Environment = Environment;
            inValue.IncludeCountInformation = IncludeCountInformation;
            inValue.Filter = Filter;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetDocumentTypesResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).GetDocumentTypes(inValue);
            return retVal.DocumentTypes;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetFieldItemsResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.GetFieldItems(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetFieldItemsRequest request) {
            return base.Channel.GetFieldItems(request);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.FieldInformation[] GetFieldItems(string Environment) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetFieldItemsRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetFieldItemsRequest();
            inValue.Environment = Environment;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetFieldItemsResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).GetFieldItems(inValue);
            return retVal.FieldDefinitions;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.PersistFieldItemsResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.PersistFieldItems(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.PersistFieldItemsRequest request) {
            return base.Channel.PersistFieldItems(request);
        }
        
        public void PersistFieldItems(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.FieldInformation[] FieldItems) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.PersistFieldItemsRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.PersistFieldItemsRequest();
            inValue.Environment = Environment;
            inValue.FieldItems = FieldItems;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.PersistFieldItemsResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).PersistFieldItems(inValue);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.QueryToken GetQueryToken(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector Selector) {
            return base.Channel.GetQueryToken(Environment, Selector);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.QueryToken GetQueryInformation(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.QueryToken Token) {
            return base.Channel.GetQueryInformation(Environment, Token);
        }
        
        public void ReleaseQuery(string Environment, string QueryId) {
            base.Channel.ReleaseQuery(Environment, QueryId);
        }
        
        public void NotifyQueryResultSelected(string Environment, string QueryId, int RowId) {
            base.Channel.NotifyQueryResultSelected(Environment, QueryId, RowId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetQueryResultsResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.GetQueryResults(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetQueryResultsRequest request) {
            return base.Channel.GetQueryResults(request);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentReferenceOfflineData[] GetQueryResults(string Environment, string QueryId, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSubset Subset, string RowRange) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetQueryResultsRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetQueryResultsRequest();
            inValue.Environment = Environment;
            inValue.QueryId = QueryId;
            inValue.Subset = Subset;
            inValue.RowRange = RowRange;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetQueryResultsResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).GetQueryResults(inValue);
            return retVal.DocumentDatas;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.SelectDocumentsResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.SelectDocuments(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.SelectDocumentsRequest request) {
            return base.Channel.SelectDocuments(request);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentReferenceOfflineData[] SelectDocuments(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector Selector, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSubset Subset) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.SelectDocumentsRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.SelectDocumentsRequest();
            inValue.Environment = Environment;
            inValue.Selector = Selector;
            inValue.Subset = Subset;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.SelectDocumentsResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).SelectDocuments(inValue);
            return retVal.DocumentDatas;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.FindDocumentsInQueryResultsResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.FindDocumentsInQueryResults(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.FindDocumentsInQueryResultsRequest request) {
            return base.Channel.FindDocumentsInQueryResults(request);
        }
        
        public int[] FindDocumentsInQueryResults(string Environment, string QueryId, int[] DocumentIds) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.FindDocumentsInQueryResultsRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.FindDocumentsInQueryResultsRequest();
            inValue.Environment = Environment;
            inValue.QueryId = QueryId;
            inValue.DocumentIds = DocumentIds;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.FindDocumentsInQueryResultsResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).FindDocumentsInQueryResults(inValue);
            return retVal.DocumentIndexes;
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Report ExecuteReport(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.ReportParameters ReportRequest) {
            return base.Channel.ExecuteReport(Environment, ReportRequest);
        }
        
        public int ExecuteDocumentOperation(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector Selector, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentOperationParameters Operation) {
            return base.Channel.ExecuteDocumentOperation(Environment, Selector, Operation);
        }
        
        public void RecordLogin(string Environment) {
            base.Channel.RecordLogin(Environment);
        }
        
        public void RecordSignout(string Environment) {
            base.Channel.RecordSignout(Environment);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.UserInformation GetUserInformation(string UserName) {
            return base.Channel.GetUserInformation(UserName);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.UserInformation[] GetAllUserInformation() {
            return base.Channel.GetAllUserInformation();
        }
        
        public bool ApplyUserInformation(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.UserInformation UserInformation) {
            return base.Channel.ApplyUserInformation(UserInformation);
        }
        
        public bool DeleteUser(string UserName) {
            return base.Channel.DeleteUser(UserName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetSuggestionListResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.GetSuggestionList(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetSuggestionListRequest request) {
            return base.Channel.GetSuggestionList(request);
        }
        
        public string[] GetSuggestionList(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.ItemToken SuggestionListToken) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetSuggestionListRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetSuggestionListRequest();
            inValue.Environment = Environment;
            inValue.SuggestionListToken = SuggestionListToken;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetSuggestionListResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).GetSuggestionList(inValue);
            return retVal.SuggestionList;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetSuggestionListsResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.GetSuggestionLists(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetSuggestionListsRequest request) {
            return base.Channel.GetSuggestionLists(request);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.SuggestionListDescription[] GetSuggestionLists(string Environment) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetSuggestionListsRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetSuggestionListsRequest();
            inValue.Environment = Environment;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetSuggestionListsResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).GetSuggestionLists(inValue);
            return retVal.SuggestionListDefinitions;
        }
        
        public bool DeleteSuggestionList(string Environment, string SuggestionListName) {
            return base.Channel.DeleteSuggestionList(Environment, SuggestionListName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.CreateSuggestionListResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.CreateSuggestionList(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.CreateSuggestionListRequest request) {
            return base.Channel.CreateSuggestionList(request);
        }
        
        public void CreateSuggestionList(string Environment, string SuggestionListName, string[] Values) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.CreateSuggestionListRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.CreateSuggestionListRequest();
            inValue.Environment = Environment;
            inValue.SuggestionListName = SuggestionListName;
            inValue.Values = Values;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.CreateSuggestionListResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).CreateSuggestionList(inValue);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.SavedSelector[] GetSavedSelectors(string Environment) {
            return base.Channel.GetSavedSelectors(Environment);
        }
        
        public int SaveSelector(string Environment, string SavedSelectorName, string Description, bool IsSystemSelector, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector Selector) {
            return base.Channel.SaveSelector(Environment, SavedSelectorName, Description, IsSystemSelector, Selector);
        }
        
        public bool DeleteSavedSelector(string Environment, string SavedSelectorName) {
            return base.Channel.DeleteSavedSelector(Environment, SavedSelectorName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetClientDataListResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.GetClientDataList(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetClientDataListRequest request) {
            return base.Channel.GetClientDataList(request);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.ItemToken[] GetClientDataList(string Environment) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetClientDataListRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetClientDataListRequest();
            inValue.Environment = Environment;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetClientDataListResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).GetClientDataList(inValue);
            return retVal.ClientDataTokens;
        }
        
        public System.Xml.XmlNode GetClientData(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.ItemToken Token, System.Xml.XmlNode Parameter) {
            return base.Channel.GetClientData(Environment, Token, Parameter);
        }
        
        public void SaveClientData(string Environment, string DataName, System.Xml.XmlNode Data) {
            base.Channel.SaveClientData(Environment, DataName, Data);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetEnvironmentSettingsResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.GetEnvironmentSettings(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetEnvironmentSettingsRequest request) {
            return base.Channel.GetEnvironmentSettings(request);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.EnvironmentSettings[] GetEnvironmentSettings(string[] Environments) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetEnvironmentSettingsRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetEnvironmentSettingsRequest();
            inValue.Environments = Environments;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetEnvironmentSettingsResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).GetEnvironmentSettings(inValue);
            return retVal.EnvironmentsSettings;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetInitialInformationResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.GetInitialInformation(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetInitialInformationRequest request) {
            return base.Channel.GetInitialInformation(request);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.InitialInformation GetInitialInformation(string Application, string[] Environments) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetInitialInformationRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetInitialInformationRequest();
            inValue.Application = Application;
            inValue.Environments = Environments;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetInitialInformationResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).GetInitialInformation(inValue);
            return retVal.InitialInformation;
        }
        
        public void SaveUserPreferences(string Application, int UserId, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.UserPreference[] Preferences) {
            base.Channel.SaveUserPreferences(Application, UserId, Preferences);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetDefinedPropertiesResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.GetDefinedProperties(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetDefinedPropertiesRequest request) {
            return base.Channel.GetDefinedProperties(request);
        }
        
        public string[] GetDefinedProperties(string Environment) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetDefinedPropertiesRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetDefinedPropertiesRequest();
            inValue.Environment = Environment;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetDefinedPropertiesResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).GetDefinedProperties(inValue);
            return retVal.DefinedProperties;
        }
        
        public bool GetPasswordsManagedByWindows() {
            return base.Channel.GetPasswordsManagedByWindows();
        }
        
        public void SetPasswordsManagedByWindows(bool Value) {
            base.Channel.SetPasswordsManagedByWindows(Value);
        }
        
        public int CreateDocument(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.ImportDocument ImportDocument) {
            return base.Channel.CreateDocument(Environment, ImportDocument);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.BinderInformation CreateBinder(string Environment, string BinderNamespace, string BinderName, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector DocumentSelector, bool AllowExisting) {
            return base.Channel.CreateBinder(Environment, BinderNamespace, BinderName, DocumentSelector, AllowExisting);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.BinderInformation AddDocumentsToBinder(string Environment, int BinderId, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector DocumentSelector) {
            return base.Channel.AddDocumentsToBinder(Environment, BinderId, DocumentSelector);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.BinderInformation RemoveDocumentsFromBinder(string Environment, int BinderId, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector DocumentSelector) {
            return base.Channel.RemoveDocumentsFromBinder(Environment, BinderId, DocumentSelector);
        }
        
        public int DeleteBinders(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector BinderSelector) {
            return base.Channel.DeleteBinders(Environment, BinderSelector);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.BinderInformation[] FindBinders(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector BinderSelector, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.BinderSubset Subset) {
            return base.Channel.FindBinders(Environment, BinderSelector, Subset);
        }
        
        public void SetBinderProperties(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector BinderSelector, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Property[] Properties) {
            base.Channel.SetBinderProperties(Environment, BinderSelector, Properties);
        }
        
        public void ModifyBinder(string Environment, int BinderId, string BinderNamespace, string BinderName) {
            base.Channel.ModifyBinder(Environment, BinderId, BinderNamespace, BinderName);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GlanceConfiguration[] FindGlances(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector GlanceSelector) {
            return base.Channel.FindGlances(Environment, GlanceSelector);
        }
        
        public int SaveGlance(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GlanceConfiguration GlanceConfiguration) {
            return base.Channel.SaveGlance(Environment, GlanceConfiguration);
        }
        
        public int DeleteGlances(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector GlanceSelector) {
            return base.Channel.DeleteGlances(Environment, GlanceSelector);
        }
        
        public int SaveGlanceLayout(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GlanceLayout GlanceLayout) {
            return base.Channel.SaveGlanceLayout(Environment, GlanceLayout);
        }
        
        public bool DeleteGlanceLayout(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GlanceLayoutParameter[] GlanceLayoutParameters) {
            return base.Channel.DeleteGlanceLayout(Environment, GlanceLayoutParameters);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GlanceLayout[] MatchGlanceLayout(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GlanceLayoutParameter[] GlanceLayoutParameters) {
            return base.Channel.MatchGlanceLayout(Environment, GlanceLayoutParameters);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Template[] FindTemplates(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector TemplateSelector, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.TemplateSubset Subset) {
            return base.Channel.FindTemplates(Environment, TemplateSelector, Subset);
        }
        
        public void SaveTemplate(string Environment, ref Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Template Template) {
            base.Channel.SaveTemplate(Environment, ref Template);
        }
        
        public bool DeleteTemplate(string Environment, int TemplateId) {
            return base.Channel.DeleteTemplate(Environment, TemplateId);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Template GetMasterTemplate(string Environment) {
            return base.Channel.GetMasterTemplate(Environment);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.ImageFragment GetImageFragment(string Environment, int DocIden, int BoundsLeft, int BoundsTop, int BoundsRight, int BoundsBottom, int PageNumber) {
            return base.Channel.GetImageFragment(Environment, DocIden, BoundsLeft, BoundsTop, BoundsRight, BoundsBottom, PageNumber);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetAutocompleteSuggestionsResponse Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap.GetAutocompleteSuggestions(Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetAutocompleteSuggestionsRequest request) {
            return base.Channel.GetAutocompleteSuggestions(request);
        }
        
        public string[] GetAutocompleteSuggestions(string Environment, string Query, string DimensionName) {
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetAutocompleteSuggestionsRequest inValue = new Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetAutocompleteSuggestionsRequest();
            inValue.Environment = Environment;
            inValue.Query = Query;
            inValue.DimensionName = DimensionName;
            Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.GetAutocompleteSuggestionsResponse retVal = ((Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentSoap)(this)).GetAutocompleteSuggestions(inValue);
            return retVal.Suggestions;
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Filter CreateFilterForQuery(string Environment, string QueryText, string DimensionName) {
            return base.Channel.CreateFilterForQuery(Environment, QueryText, DimensionName);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.ImageFragment GetImageFragmentForText(string Environment, int DocIden, string SearchText, int Width, int Height) {
            return base.Channel.GetImageFragmentForText(Environment, DocIden, SearchText, Width, Height);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentAttributeDefinition[] GetDocumentAttributeDefinitions(string Environment) {
            return base.Channel.GetDocumentAttributeDefinitions(Environment);
        }
        
        public bool DeleteDocumentAttributeDefinition(string Environment, string Name) {
            return base.Channel.DeleteDocumentAttributeDefinition(Environment, Name);
        }
        
        public void SaveDocumentAttributeDefinition(string Environment, ref Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.DocumentAttributeDefinition DocumentAttributeDefinition) {
            base.Channel.SaveDocumentAttributeDefinition(Environment, ref DocumentAttributeDefinition);
        }
        
        public Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.ExpressionLibraryEntry[] GetExpressionLibrary(string Environment) {
            return base.Channel.GetExpressionLibrary(Environment);
        }
        
        public bool DeleteExpressionLibraryEntry(string Environment, string Name) {
            return base.Channel.DeleteExpressionLibraryEntry(Environment, Name);
        }
        
        public void SaveExpressionLibraryEntry(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.ExpressionLibraryEntry ExpressionLibraryEntry) {
            base.Channel.SaveExpressionLibraryEntry(Environment, ExpressionLibraryEntry);
        }
        
        public void ReserveSignature(string Environment, ref Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.SignatureEvidence SignatureEvidence) {
            base.Channel.ReserveSignature(Environment, ref SignatureEvidence);
        }
        
        public void ApplySignature(string Environment, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.SignatureEvidence Evidence) {
            base.Channel.ApplySignature(Environment, Evidence);
        }
        
        public void SendEmailNotification(string Environment, string FromAddress, string ToAddress, string Subject, string Body, Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference.Selector AttachmentSelector) {
            base.Channel.SendEmailNotification(Environment, FromAddress, ToAddress, Subject, Body, AttachmentSelector);
        }
        
        public bool VerifyQueryIsCurrent(string Environment, string QueryId) {
            return base.Channel.VerifyQueryIsCurrent(Environment, QueryId);
        }
    }
}
