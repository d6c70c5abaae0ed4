// Data contracts of the outside document (redaction/indexing) service that the service-reference
// code names but that stood nowhere: written from their uses, with only the members callers touch.
namespace Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference {

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public enum ApplicationMode { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public enum AutoEnhanceMode { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public enum CheckOutMode { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public enum DataPassDisplayed { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public enum ImportImageSourceMode { Embedded, Reference }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public enum PageImageFormat { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public enum PhraseSelectionMode { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public enum RedactionAutoEnhanceMode { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public enum SortColumn { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public enum SortDirection { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public enum SplitDocumentMode { None }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ImportDocument {
        public ImportImageSourceMode imageSourceMode { get; set; }
        public string imageFileName { get; set; }
        public string globalId { get; set; }
        public byte[] ImageData { get; set; }
        public ImportPage[] Pages { get; set; }
        public DocumentProperty[] DocumentProperties { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ImportPage {
        public string imagePath { get; set; }
        public int imageFrameIndex { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentProperty {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class AbstractionSubset { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class AnnotationFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class BinderContainsDocumentFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class BinderFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class BinderFilterBinderName : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class BinderFilterContainsDocumentByFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class BinderFilterDocumentCount : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class BinderFilterProperty : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class BinderIdFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class BinderInformation { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class BinderSubset { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class CheckedOutToFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ClientPlugin { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocIdenFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentAttributeDefinition { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentAttributeSubset { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentFilterContainedInBinder : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentFilterContainedInBinderByFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentFilterDateTimeRange : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentFilterPageCountRange : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentFilterQuery : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentLocator { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentOperationParameters { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentPropertyFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentReferenceOfflineData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentStatusFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentTypeFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DocumentTypeInformation { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ErrorReportFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ErrorReportFilterErrorId : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ErrorReportFilterErrorLevel : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ErrorReportFilterResolution : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ErrorReportFilterResolved : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ErrorReportFilterSoureApplication : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ErrorReportFilterTime : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ExpressionLibraryEntry { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class Field { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class FieldFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class FieldInformation { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class FieldSubset { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class FilterAbstractRangeOfInt32 { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class FilterAbstractRangeOfString : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class FilterDateTimeRange : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class FilterExtension : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class FormFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class FragmentSubset { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class FreeTextFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class FullTextFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class GlanceConfiguration { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class GlanceFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class GlanceIdFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class GlanceLayout { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class GlanceLayoutParameter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class GlobalIdentifierFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class Grouping : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class IISLogFileDateFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class IISLogFileNumericFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class IISLogFileTextFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ImageFragment { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ImageFragmentFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ImportTimestampFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class IndexingPriorityFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class IndexingReviewedByFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class IndexingReviewedOnFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class IndexingStatusFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class IndexingUserOverruledFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class IntegrationStatusFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class InvalidFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ItemToken { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class JobFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class JobFilterDescription : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class JobFilterEnvironment : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class JobFilterProcessName : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class JobFilterUserName : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class JobFilterWorkType : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class JobIdFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class JobIsCompleteFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class JobIsDeletedFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class LinkStatusFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class MissingAttributeFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class Not : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class PageCountFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class PageImage { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class PageThumbnailFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class PageThumbnailSubset { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class Property { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class QueryToken { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class RedactionCountFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class RedactionPriorityFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class RedactionReviewedByFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class RedactionReviewedOnFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class RedactionStatusFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class RedactionSubset { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class RedactionUserOverruledFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class Report { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ReportParameters { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class SignatureEvidence { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class SuggestionListDescription { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class TargetInformation { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class Template { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class TemplateFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class TemplateIdFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class TemplateIsDeletedFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class TemplateNameFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class TemplateSubset { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilter : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterCanAccessEnvironment : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterCanAdministerProfiles : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterCanEditQuery : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterCanManageEnvironment : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterCanQuery : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterCanReport : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterCanReviewIndexConflict : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterCanReviewIndexFirstPass : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterCanReviewIndexHeld : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterCanReviewIndexSecondPass : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterCanReviewRedactConflict : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterCanReviewRedactFirstPass : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterCanReviewRedactSecondPass : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterDescription : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterExtended : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterIsActive : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterIsSuperUser : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserFilterUserName : Filter { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserInformation { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class UserPreference { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class WorkItemCountFilter : Filter { }
}
