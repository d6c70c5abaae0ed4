// Service contract of the outside document (redaction/indexing) service, written from the calls
// of DocumentSoapClient; the messages the client wraps are written from the members it sets and reads.
namespace Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference {

    [System.ServiceModel.ServiceContractAttribute(Namespace="http://aiINDEX.com/WebService", ConfigurationName="DocumentServiceReference.DocumentSoap")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    public interface DocumentSoap {
        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/RetrieveData", ReplyAction="*")]
        DocumentReferenceOfflineData RetrieveData(string Environment, int DocIden, DocumentSubset Subset, CheckOutMode CheckOutMode, ApplicationMode ApplicationMode);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/RetrieveDataByGlobalId", ReplyAction="*")]
        DocumentReferenceOfflineData RetrieveDataByGlobalId(string Environment, string GlobalId, DocumentSubset Subset, CheckOutMode CheckOutMode, ApplicationMode ApplicationMode);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetNextDocument", ReplyAction="*")]
        DocumentReferenceOfflineData GetNextDocument(string Environment, aiREMOTEActivity Activity, DocumentSubset Subset, bool HighPriorityRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/PersistData", ReplyAction="*")]
        void PersistData(string Environment, int DocIden, DocumentSubset Subset, DocumentReferenceOfflineData Data);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetPageImage", ReplyAction="*")]
        PageImage GetPageImage(string Environment, int DocIden, int PageNumber, PageImageFormat PageImageFormat);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetSelectedPhrase", ReplyAction="*")]
        string GetSelectedPhrase(string Environment, int DocIden, int MouseDownX, int MouseDownY, int MouseUpX, int MouseUpU, int PageNumber, PhraseSelectionMode PhraseSelectionMode);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetParsedSelectedPhrase", ReplyAction="*")]
        Field GetParsedSelectedPhrase(string Environment, int DocIden, int MouseDownX, int MouseDownY, int MouseUpX, int MouseUpY, int PageNumber, PhraseSelectionMode PhraseSelectionMode, int FieldItem);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/ReturnIncompleteDocuments", ReplyAction="*")]
        void ReturnIncompleteDocuments(DocumentLocator[] DocumentLocators);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetDocumentTypes", ReplyAction="*")]
        GetDocumentTypesResponse GetDocumentTypes(GetDocumentTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetFieldItems", ReplyAction="*")]
        GetFieldItemsResponse GetFieldItems(GetFieldItemsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/PersistFieldItems", ReplyAction="*")]
        PersistFieldItemsResponse PersistFieldItems(PersistFieldItemsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetQueryToken", ReplyAction="*")]
        QueryToken GetQueryToken(string Environment, Selector Selector);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetQueryInformation", ReplyAction="*")]
        QueryToken GetQueryInformation(string Environment, QueryToken Token);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/ReleaseQuery", ReplyAction="*")]
        void ReleaseQuery(string Environment, string QueryId);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/NotifyQueryResultSelected", ReplyAction="*")]
        void NotifyQueryResultSelected(string Environment, string QueryId, int RowId);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetQueryResults", ReplyAction="*")]
        GetQueryResultsResponse GetQueryResults(GetQueryResultsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/SelectDocuments", ReplyAction="*")]
        SelectDocumentsResponse SelectDocuments(SelectDocumentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/FindDocumentsInQueryResults", ReplyAction="*")]
        FindDocumentsInQueryResultsResponse FindDocumentsInQueryResults(FindDocumentsInQueryResultsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/ExecuteReport", ReplyAction="*")]
        Report ExecuteReport(string Environment, ReportParameters ReportRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/ExecuteDocumentOperation", ReplyAction="*")]
        int ExecuteDocumentOperation(string Environment, Selector Selector, DocumentOperationParameters Operation);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/RecordLogin", ReplyAction="*")]
        void RecordLogin(string Environment);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/RecordSignout", ReplyAction="*")]
        void RecordSignout(string Environment);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetUserInformation", ReplyAction="*")]
        UserInformation GetUserInformation(string UserName);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetAllUserInformation", ReplyAction="*")]
        UserInformation[] GetAllUserInformation();

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/ApplyUserInformation", ReplyAction="*")]
        bool ApplyUserInformation(UserInformation UserInformation);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/DeleteUser", ReplyAction="*")]
        bool DeleteUser(string UserName);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetSuggestionList", ReplyAction="*")]
        GetSuggestionListResponse GetSuggestionList(GetSuggestionListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetSuggestionLists", ReplyAction="*")]
        GetSuggestionListsResponse GetSuggestionLists(GetSuggestionListsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/DeleteSuggestionList", ReplyAction="*")]
        bool DeleteSuggestionList(string Environment, string SuggestionListName);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/CreateSuggestionList", ReplyAction="*")]
        CreateSuggestionListResponse CreateSuggestionList(CreateSuggestionListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetSavedSelectors", ReplyAction="*")]
        SavedSelector[] GetSavedSelectors(string Environment);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/SaveSelector", ReplyAction="*")]
        int SaveSelector(string Environment, string SavedSelectorName, string Description, bool IsSystemSelector, Selector Selector);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/DeleteSavedSelector", ReplyAction="*")]
        bool DeleteSavedSelector(string Environment, string SavedSelectorName);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetClientDataList", ReplyAction="*")]
        GetClientDataListResponse GetClientDataList(GetClientDataListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetClientData", ReplyAction="*")]
        System.Xml.XmlNode GetClientData(string Environment, ItemToken Token, System.Xml.XmlNode Parameter);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/SaveClientData", ReplyAction="*")]
        void SaveClientData(string Environment, string DataName, System.Xml.XmlNode Data);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetEnvironmentSettings", ReplyAction="*")]
        GetEnvironmentSettingsResponse GetEnvironmentSettings(GetEnvironmentSettingsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetInitialInformation", ReplyAction="*")]
        GetInitialInformationResponse GetInitialInformation(GetInitialInformationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/SaveUserPreferences", ReplyAction="*")]
        void SaveUserPreferences(string Application, int UserId, UserPreference[] Preferences);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetDefinedProperties", ReplyAction="*")]
        GetDefinedPropertiesResponse GetDefinedProperties(GetDefinedPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetPasswordsManagedByWindows", ReplyAction="*")]
        bool GetPasswordsManagedByWindows();

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/SetPasswordsManagedByWindows", ReplyAction="*")]
        void SetPasswordsManagedByWindows(bool Value);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/CreateDocument", ReplyAction="*")]
        int CreateDocument(string Environment, ImportDocument ImportDocument);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/CreateBinder", ReplyAction="*")]
        BinderInformation CreateBinder(string Environment, string BinderNamespace, string BinderName, Selector DocumentSelector, bool AllowExisting);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/AddDocumentsToBinder", ReplyAction="*")]
        BinderInformation AddDocumentsToBinder(string Environment, int BinderId, Selector DocumentSelector);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/RemoveDocumentsFromBinder", ReplyAction="*")]
        BinderInformation RemoveDocumentsFromBinder(string Environment, int BinderId, Selector DocumentSelector);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/DeleteBinders", ReplyAction="*")]
        int DeleteBinders(string Environment, Selector BinderSelector);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/FindBinders", ReplyAction="*")]
        BinderInformation[] FindBinders(string Environment, Selector BinderSelector, BinderSubset Subset);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/SetBinderProperties", ReplyAction="*")]
        void SetBinderProperties(string Environment, Selector BinderSelector, Property[] Properties);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/ModifyBinder", ReplyAction="*")]
        void ModifyBinder(string Environment, int BinderId, string BinderNamespace, string BinderName);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/FindGlances", ReplyAction="*")]
        GlanceConfiguration[] FindGlances(string Environment, Selector GlanceSelector);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/SaveGlance", ReplyAction="*")]
        int SaveGlance(string Environment, GlanceConfiguration GlanceConfiguration);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/DeleteGlances", ReplyAction="*")]
        int DeleteGlances(string Environment, Selector GlanceSelector);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/SaveGlanceLayout", ReplyAction="*")]
        int SaveGlanceLayout(string Environment, GlanceLayout GlanceLayout);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/DeleteGlanceLayout", ReplyAction="*")]
        bool DeleteGlanceLayout(string Environment, GlanceLayoutParameter[] GlanceLayoutParameters);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/MatchGlanceLayout", ReplyAction="*")]
        GlanceLayout[] MatchGlanceLayout(string Environment, GlanceLayoutParameter[] GlanceLayoutParameters);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/FindTemplates", ReplyAction="*")]
        Template[] FindTemplates(string Environment, Selector TemplateSelector, TemplateSubset Subset);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/SaveTemplate", ReplyAction="*")]
        void SaveTemplate(string Environment, ref Template Template);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/DeleteTemplate", ReplyAction="*")]
        bool DeleteTemplate(string Environment, int TemplateId);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetMasterTemplate", ReplyAction="*")]
        Template GetMasterTemplate(string Environment);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetImageFragment", ReplyAction="*")]
        ImageFragment GetImageFragment(string Environment, int DocIden, int BoundsLeft, int BoundsTop, int BoundsRight, int BoundsBottom, int PageNumber);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetAutocompleteSuggestions", ReplyAction="*")]
        GetAutocompleteSuggestionsResponse GetAutocompleteSuggestions(GetAutocompleteSuggestionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/CreateFilterForQuery", ReplyAction="*")]
        Filter CreateFilterForQuery(string Environment, string QueryText, string DimensionName);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetImageFragmentForText", ReplyAction="*")]
        ImageFragment GetImageFragmentForText(string Environment, int DocIden, string SearchText, int Width, int Height);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetDocumentAttributeDefinitions", ReplyAction="*")]
        DocumentAttributeDefinition[] GetDocumentAttributeDefinitions(string Environment);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/DeleteDocumentAttributeDefinition", ReplyAction="*")]
        bool DeleteDocumentAttributeDefinition(string Environment, string Name);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/SaveDocumentAttributeDefinition", ReplyAction="*")]
        void SaveDocumentAttributeDefinition(string Environment, ref DocumentAttributeDefinition DocumentAttributeDefinition);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/GetExpressionLibrary", ReplyAction="*")]
        ExpressionLibraryEntry[] GetExpressionLibrary(string Environment);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/DeleteExpressionLibraryEntry", ReplyAction="*")]
        bool DeleteExpressionLibraryEntry(string Environment, string Name);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/SaveExpressionLibraryEntry", ReplyAction="*")]
        void SaveExpressionLibraryEntry(string Environment, ExpressionLibraryEntry ExpressionLibraryEntry);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/ReserveSignature", ReplyAction="*")]
        void ReserveSignature(string Environment, ref SignatureEvidence SignatureEvidence);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/ApplySignature", ReplyAction="*")]
        void ApplySignature(string Environment, SignatureEvidence Evidence);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/SendEmailNotification", ReplyAction="*")]
        void SendEmailNotification(string Environment, string FromAddress, string ToAddress, string Subject, string Body, Selector AttachmentSelector);

        [System.ServiceModel.OperationContractAttribute(Action="http://aiINDEX.com/WebService/VerifyQueryIsCurrent", ReplyAction="*")]
        bool VerifyQueryIsCurrent(string Environment, string QueryId);
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentTypes", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetDocumentTypesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string Environment;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=1)]
        public bool IncludeCountInformation;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=2)]
        public Filter Filter;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentTypesResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetDocumentTypesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public DocumentTypeInformation[] DocumentTypes;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetFieldItems", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetFieldItemsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string Environment;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetFieldItemsResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetFieldItemsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public FieldInformation[] FieldDefinitions;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="PersistFieldItems", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class PersistFieldItemsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string Environment;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=1)]
        public FieldInformation[] FieldItems;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="PersistFieldItemsResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class PersistFieldItemsResponse {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQueryResults", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetQueryResultsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string Environment;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=1)]
        public string QueryId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=2)]
        public DocumentSubset Subset;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=3)]
        public string RowRange;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQueryResultsResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetQueryResultsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public DocumentReferenceOfflineData[] DocumentDatas;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SelectDocuments", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class SelectDocumentsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string Environment;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=1)]
        public Selector Selector;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=2)]
        public DocumentSubset Subset;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SelectDocumentsResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class SelectDocumentsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public DocumentReferenceOfflineData[] DocumentDatas;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="FindDocumentsInQueryResultsResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class FindDocumentsInQueryResultsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public int[] DocumentIndexes;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSuggestionListResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetSuggestionListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string[] SuggestionList;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSuggestionLists", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetSuggestionListsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string Environment;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSuggestionListsResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetSuggestionListsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public SuggestionListDescription[] SuggestionListDefinitions;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateSuggestionListResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class CreateSuggestionListResponse {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClientDataList", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetClientDataListRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string Environment;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClientDataListResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetClientDataListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public ItemToken[] ClientDataTokens;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEnvironmentSettings", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetEnvironmentSettingsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string[] Environments;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEnvironmentSettingsResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetEnvironmentSettingsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public EnvironmentSettings[] EnvironmentsSettings;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInitialInformationResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetInitialInformationResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public InitialInformation InitialInformation;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDefinedProperties", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetDefinedPropertiesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string Environment;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDefinedPropertiesResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetDefinedPropertiesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string[] DefinedProperties;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAutocompleteSuggestionsResponse", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetAutocompleteSuggestionsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string[] Suggestions;
    }
}
