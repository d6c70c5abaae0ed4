namespace Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class InitialInformation : object, System.ComponentModel.INotifyPropertyChanged {
        
        private EnvironmentSettings[] environmentsSettingsField;
        
        private UserPreference[] userPreferencesField;
        
        private TargetInformation[] targetInformationsField;
        
        private ClientPlugin[] clientPluginsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public EnvironmentSettings[] EnvironmentsSettings {
            get {
                return this.environmentsSettingsField;
            }
            set {
                this.environmentsSettingsField = value;
                this.RaisePropertyChanged("EnvironmentsSettings");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public UserPreference[] UserPreferences {
            get {
                return this.userPreferencesField;
            }
            set {
                this.userPreferencesField = value;
                this.RaisePropertyChanged("UserPreferences");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public TargetInformation[] TargetInformations {
            get {
                return this.targetInformationsField;
            }
            set {
                this.targetInformationsField = value;
                this.RaisePropertyChanged("TargetInformations");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public ClientPlugin[] ClientPlugins {
            get {
                return this.clientPluginsField;
            }
            set {
                this.clientPluginsField = value;
                this.RaisePropertyChanged("ClientPlugins");
            }
        }
    
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnvironmentSettings))]
    public partial class EnvironmentListItem : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid environmentIdField;
        
        private string environmentNameField;
        
        private bool hiddenField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid environmentId {
            get {
                return this.environmentIdField;
            }
            set {
                this.environmentIdField = value;
                this.RaisePropertyChanged("environmentId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string environmentName {
            get {
                return this.environmentNameField;
            }
            set {
                this.environmentNameField = value;
                this.RaisePropertyChanged("environmentName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hidden {
            get {
                return this.hiddenField;
            }
            set {
                this.hiddenField = value;
                this.RaisePropertyChanged("hidden");
            }
        }
    
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class EnvironmentSettings : EnvironmentListItem {
        
        private aiREMOTEActivity[] availableActivitiesField;
        
        private ReportDefinition[] availableReportsField;
        
        private DimensionDefinition[] dimensionsField;
        
        private bool indexingConflictReviewEnabledField;
        
        private bool redactionConflictReviewEnabledField;
        
        private DataPassDisplayed indexingPassDataDisplayedField;
        
        private DataPassDisplayed redactionPassDataDisplayedField;
        
        private AutoEnhanceMode autoEnhanceModeField;
        
        private RedactionAutoEnhanceMode redactionAutoEnhanceModeField;
        
        private bool shouldPerformTwoPassIndexingField;
        
        private bool shouldPerformTwoPassRedactionField;
        
        private bool splitDocumentsEnabledField;

        private bool splitDocumentsEnabledFieldSpecified;
        
        private SplitDocumentMode splitDocumentModeField;
        
        private bool indexingSupportedField;
        
        private bool redactionSupportedField;
        
        private bool showBindersField;
        
        private bool enableEmailNotificationField;
        
        private bool documentGridPreviewField;

        public EnvironmentSettings() {
            this.splitDocumentModeField = SplitDocumentMode.None;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AvailableActivity")]
        public aiREMOTEActivity[] AvailableActivities {
            get {
                return this.availableActivitiesField;
            }
            set {
                this.availableActivitiesField = value;
                this.RaisePropertyChanged("AvailableActivities");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public ReportDefinition[] AvailableReports {
            get {
                return this.availableReportsField;
            }
            set {
                this.availableReportsField = value;
                this.RaisePropertyChanged("AvailableReports");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Dimension")]
        public DimensionDefinition[] Dimensions {
            get {
                return this.dimensionsField;
            }
            set {
                this.dimensionsField = value;
                this.RaisePropertyChanged("Dimensions");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool indexingConflictReviewEnabled {
            get {
                return this.indexingConflictReviewEnabledField;
            }
            set {
                this.indexingConflictReviewEnabledField = value;
                this.RaisePropertyChanged("indexingConflictReviewEnabled");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool redactionConflictReviewEnabled {
            get {
                return this.redactionConflictReviewEnabledField;
            }
            set {
                this.redactionConflictReviewEnabledField = value;
                this.RaisePropertyChanged("redactionConflictReviewEnabled");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DataPassDisplayed indexingPassDataDisplayed {
            get {
                return this.indexingPassDataDisplayedField;
            }
            set {
                this.indexingPassDataDisplayedField = value;
                this.RaisePropertyChanged("indexingPassDataDisplayed");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DataPassDisplayed redactionPassDataDisplayed {
            get {
                return this.redactionPassDataDisplayedField;
            }
            set {
                this.redactionPassDataDisplayedField = value;
                this.RaisePropertyChanged("redactionPassDataDisplayed");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AutoEnhanceMode autoEnhanceMode {
            get {
                return this.autoEnhanceModeField;
            }
            set {
                this.autoEnhanceModeField = value;
                this.RaisePropertyChanged("autoEnhanceMode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RedactionAutoEnhanceMode redactionAutoEnhanceMode {
            get {
                return this.redactionAutoEnhanceModeField;
            }
            set {
                this.redactionAutoEnhanceModeField = value;
                this.RaisePropertyChanged("redactionAutoEnhanceMode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool shouldPerformTwoPassIndexing {
            get {
                return this.shouldPerformTwoPassIndexingField;
            }
            set {
                this.shouldPerformTwoPassIndexingField = value;
                this.RaisePropertyChanged("shouldPerformTwoPassIndexing");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool shouldPerformTwoPassRedaction {
            get {
                return this.shouldPerformTwoPassRedactionField;
            }
            set {
                this.shouldPerformTwoPassRedactionField = value;
                this.RaisePropertyChanged("shouldPerformTwoPassRedaction");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool splitDocumentsEnabled {
            get {
                return this.splitDocumentsEnabledField;
            }
            set {
                this.splitDocumentsEnabledField = value;
                this.RaisePropertyChanged("splitDocumentsEnabled");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool splitDocumentsEnabledSpecified {
            get {
                return this.splitDocumentsEnabledFieldSpecified;
            }
            set {
                this.splitDocumentsEnabledFieldSpecified = value;
                this.RaisePropertyChanged("splitDocumentsEnabledSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(SplitDocumentMode.None)]
        public SplitDocumentMode splitDocumentMode {
            get {
                return this.splitDocumentModeField;
            }
            set {
                this.splitDocumentModeField = value;
                this.RaisePropertyChanged("splitDocumentMode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool indexingSupported {
            get {
                return this.indexingSupportedField;
            }
            set {
                this.indexingSupportedField = value;
                this.RaisePropertyChanged("indexingSupported");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool redactionSupported {
            get {
                return this.redactionSupportedField;
            }
            set {
                this.redactionSupportedField = value;
                this.RaisePropertyChanged("redactionSupported");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool showBinders {
            get {
                return this.showBindersField;
            }
            set {
                this.showBindersField = value;
                this.RaisePropertyChanged("showBinders");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool enableEmailNotification {
            get {
                return this.enableEmailNotificationField;
            }
            set {
                this.enableEmailNotificationField = value;
                this.RaisePropertyChanged("enableEmailNotification");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool documentGridPreview {
            get {
                return this.documentGridPreviewField;
            }
            set {
                this.documentGridPreviewField = value;
                this.RaisePropertyChanged("documentGridPreview");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class aiREMOTEActivity : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string displayNameCommandField;
        
        private string displayNameActiveField;
        
        private string descriptionField;
        
        private string clientTypeField;
        
        private ApplicationMode applicationModeField;
        
        private bool isFastForwardField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DisplayNameCommand {
            get {
                return this.displayNameCommandField;
            }
            set {
                this.displayNameCommandField = value;
                this.RaisePropertyChanged("DisplayNameCommand");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DisplayNameActive {
            get {
                return this.displayNameActiveField;
            }
            set {
                this.displayNameActiveField = value;
                this.RaisePropertyChanged("DisplayNameActive");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ClientType {
            get {
                return this.clientTypeField;
            }
            set {
                this.clientTypeField = value;
                this.RaisePropertyChanged("ClientType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ApplicationMode ApplicationMode {
            get {
                return this.applicationModeField;
            }
            set {
                this.applicationModeField = value;
                this.RaisePropertyChanged("ApplicationMode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool IsFastForward {
            get {
                return this.isFastForwardField;
            }
            set {
                this.isFastForwardField = value;
                this.RaisePropertyChanged("IsFastForward");
            }
        }
    
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class ReportDefinition : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string typeNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string typeName {
            get {
                return this.typeNameField;
            }
            set {
                this.typeNameField = value;
                this.RaisePropertyChanged("typeName");
            }
        }
    
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class DimensionDefinition : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string dimensionTypeField;
        
        private string dimensionNameField;
        
        private string suggestionTemplateArgumentField;
        
        private string dimensionConfigurationTypeField;
        
        private System.Xml.XmlNode dimensionConfigurationDataField;

        public DimensionDefinition() {
            this.dimensionTypeField = "";
            this.dimensionNameField = "";
            this.suggestionTemplateArgumentField = "";
            this.dimensionConfigurationTypeField = "";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string DimensionType {
            get {
                return this.dimensionTypeField;
            }
            set {
                this.dimensionTypeField = value;
                this.RaisePropertyChanged("DimensionType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string DimensionName {
            get {
                return this.dimensionNameField;
            }
            set {
                this.dimensionNameField = value;
                this.RaisePropertyChanged("DimensionName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string SuggestionTemplateArgument {
            get {
                return this.suggestionTemplateArgumentField;
            }
            set {
                this.suggestionTemplateArgumentField = value;
                this.RaisePropertyChanged("SuggestionTemplateArgument");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string DimensionConfigurationType {
            get {
                return this.dimensionConfigurationTypeField;
            }
            set {
                this.dimensionConfigurationTypeField = value;
                this.RaisePropertyChanged("DimensionConfigurationType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.Xml.XmlNode DimensionConfigurationData {
            get {
                return this.dimensionConfigurationDataField;
            }
            set {
                this.dimensionConfigurationDataField = value;
                this.RaisePropertyChanged("DimensionConfigurationData");
            }
        }
    
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class SavedSelector : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Selector selectorField;
        
        private string nameField;
        
        private string descriptionField;
        
        private int currentVersionField;
        
        private bool isSystemSelectorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Selector Selector {
            get {
                return this.selectorField;
            }
            set {
                this.selectorField = value;
                this.RaisePropertyChanged("Selector");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int currentVersion {
            get {
                return this.currentVersionField;
            }
            set {
                this.currentVersionField = value;
                this.RaisePropertyChanged("currentVersion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isSystemSelector {
            get {
                return this.isSystemSelectorField;
            }
            set {
                this.isSystemSelectorField = value;
                this.RaisePropertyChanged("isSystemSelector");
            }
        }
    
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class Selector : object, System.ComponentModel.INotifyPropertyChanged {
        
        private SortSpecification[] sortSpecificationField;
        
        private Filter filterField;
        
        private Filter documentFilterField;
        
        private int maxRowCountField;

        private bool maxRowCountFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public SortSpecification[] SortSpecification {
            get {
                return this.sortSpecificationField;
            }
            set {
                this.sortSpecificationField = value;
                this.RaisePropertyChanged("SortSpecification");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Filter Filter {
            get {
                return this.filterField;
            }
            set {
                this.filterField = value;
                this.RaisePropertyChanged("Filter");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Filter DocumentFilter {
            get {
                return this.documentFilterField;
            }
            set {
                this.documentFilterField = value;
                this.RaisePropertyChanged("DocumentFilter");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxRowCount {
            get {
                return this.maxRowCountField;
            }
            set {
                this.maxRowCountField = value;
                this.RaisePropertyChanged("maxRowCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxRowCountSpecified {
            get {
                return this.maxRowCountFieldSpecified;
            }
            set {
                this.maxRowCountFieldSpecified = value;
                this.RaisePropertyChanged("maxRowCountSpecified");
            }
        }
    
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    public partial class SortSpecification : object, System.ComponentModel.INotifyPropertyChanged {
        
        private SortColumn columnField;
        
        private SortDirection directionField;
        
        private string customSortParameterField;

        public SortSpecification() {
            this.customSortParameterField = "";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SortColumn column {
            get {
                return this.columnField;
            }
            set {
                this.columnField = value;
                this.RaisePropertyChanged("column");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SortDirection direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
                this.RaisePropertyChanged("direction");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string customSortParameter {
            get {
                return this.customSortParameterField;
            }
            set {
                this.customSortParameterField = value;
                this.RaisePropertyChanged("customSortParameter");
            }
        }
    
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docservice.example/WebService")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FilterExtension))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ErrorReportFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ErrorReportFilterErrorId))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ErrorReportFilterResolution))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ErrorReportFilterResolved))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ErrorReportFilterSoureApplication))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterCanReport))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterCanAccessEnvironment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterCanAdministerProfiles))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterCanEditQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterCanManageEnvironment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterCanQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterCanReviewIndexHeld))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterCanReviewIndexSecondPass))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterCanReviewRedactConflict))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterCanReviewRedactFirstPass))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterCanReviewRedactSecondPass))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterDescription))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterExtended))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterIsActive))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterIsSuperUser))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterUserName))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterCanReviewIndexConflict))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserFilterCanReviewIndexFirstPass))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FilterAbstractRangeOfString))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GlobalIdentifierFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FilterDateTimeRange))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ErrorReportFilterTime))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IISLogFileDateFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentFilterDateTimeRange))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndexingReviewedOnFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RedactionReviewedOnFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImportTimestampFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateIsDeletedFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateNameFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateIdFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FilterAbstractRangeOfInt32))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WorkItemCountFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PageCountFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinderFilterDocumentCount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RedactionCountFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RedactionPriorityFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ErrorReportFilterErrorLevel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndexingPriorityFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JobFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JobFilterWorkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JobFilterUserName))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JobFilterProcessName))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JobFilterDescription))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JobFilterEnvironment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JobIsCompleteFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JobIsDeletedFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JobIdFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntegrationStatusFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LinkStatusFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MissingAttributeFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AnnotationFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CheckedOutToFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentFilterContainedInBinder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentFilterContainedInBinderByFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocIdenFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentPropertyFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentTypeFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentStatusFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FieldFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FullTextFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndexingUserOverruledFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImageFragmentFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PageThumbnailFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndexingReviewedByFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndexingStatusFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentFilterQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RedactionReviewedByFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RedactionStatusFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RedactionUserOverruledFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentFilterPageCountRange))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinderFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinderIdFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinderFilterBinderName))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinderContainsDocumentFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinderFilterContainsDocumentByFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinderFilterProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Grouping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Not))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FreeTextFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GlanceFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GlanceIdFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IISLogFileNumericFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IISLogFileTextFilter))]
    public abstract partial class Filter : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
