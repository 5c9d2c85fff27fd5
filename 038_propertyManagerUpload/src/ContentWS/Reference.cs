namespace propertyManagerUpload.ContentWS {
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Supplier))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class ISupplier : IContentObject {
        
        private string addressField;
        
        private string stateField;
        
        private string zipField;
        
        private string countryField;
        
        private string phoneField;
        
        private string faxField;
        
        private string emailField;
        
        private string urlField;
        
        private string logoField;
        
        private string cityField;
        
        private string phoneExtensionField;
        
        private string address2Field;
        
        private string webPageField;
        
        private string descriptionField;
        
        private int catalogIdField;
        
        private int liveStatusField;
        
        private decimal longitudeField;
        
        private decimal latitudeField;
        
        private string regionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Zip {
            get {
                return this.zipField;
            }
            set {
                this.zipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Logo {
            get {
                return this.logoField;
            }
            set {
                this.logoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string PhoneExtension {
            get {
                return this.phoneExtensionField;
            }
            set {
                this.phoneExtensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string WebPage {
            get {
                return this.webPageField;
            }
            set {
                this.webPageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public int CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public int LiveStatus {
            get {
                return this.liveStatusField;
            }
            set {
                this.liveStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public decimal Longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public decimal Latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string Region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Supplier : ISupplier {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModelDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Model))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IModelDetail))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class IModel : IContentObject {
        private string catalogNameField;
        
        private string titleField;
        
        private string descriptionField;
        
        private string imageField;
        
        private int partIdField;
        
        private string partNumberField;
        
        private string modelTypeField;
        
        private int categoryIdField;
        
        private System.DateTime dateAddedField;
        
        private System.DateTime dateModifiedField;
        
        private string modifiedByField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CatalogName {
            get {
                return this.catalogNameField;
            }
            set {
                this.catalogNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int PartId {
            get {
                return this.partIdField;
            }
            set {
                this.partIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string PartNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ModelType {
            get {
                return this.modelTypeField;
            }
            set {
                this.modelTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int CategoryId {
            get {
                return this.categoryIdField;
            }
            set {
                this.categoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime DateAdded {
            get {
                return this.dateAddedField;
            }
            set {
                this.dateAddedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime DateModified {
            get {
                return this.dateModifiedField;
            }
            set {
                this.dateModifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string ModifiedBy {
            get {
                return this.modifiedByField;
            }
            set {
                this.modifiedByField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Model : IModel {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModelDetail))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class IModelDetail : IModel {
        
        private IProperty[] propertiesField;
        
        private IDataSheet[] dataSheetsField;
        
        private int downloadCountField;
        
        private int averageRatingsField;
        
        private int totalCommentsField;
        
        private IComment[] commentsField;
        
        private string modelHealthField;
        
        private string drawingFileField;
        
        private eRuleMode ruleModeField;
        
        private int catalogIdField;
        
        private string[] keywordsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public IProperty[] Properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public IDataSheet[] DataSheets {
            get {
                return this.dataSheetsField;
            }
            set {
                this.dataSheetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int DownloadCount {
            get {
                return this.downloadCountField;
            }
            set {
                this.downloadCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int AverageRatings {
            get {
                return this.averageRatingsField;
            }
            set {
                this.averageRatingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int TotalComments {
            get {
                return this.totalCommentsField;
            }
            set {
                this.totalCommentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        public IComment[] Comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ModelHealth {
            get {
                return this.modelHealthField;
            }
            set {
                this.modelHealthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string DrawingFile {
            get {
                return this.drawingFileField;
            }
            set {
                this.drawingFileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public eRuleMode RuleMode {
            get {
                return this.ruleModeField;
            }
            set {
                this.ruleModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=10)]
        public string[] Keywords {
            get {
                return this.keywordsField;
            }
            set {
                this.keywordsField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModelDetail : IModelDetail {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CategoryGroup))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class ICategoryGroup {

        private string groupField;

        private int groupIdField;

        private string[] categoriesField;

        private int[] categoryIdsField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int GroupId {
            get {
                return this.groupIdField;
            }
            set {
                this.groupIdField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public string[] Categories {
            get {
                return this.categoriesField;
            }
            set {
                this.categoriesField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public int[] CategoryIds {
            get {
                return this.categoryIdsField;
            }
            set {
                this.categoryIdsField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CategoryGroup : ICategoryGroup {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VersionInfo))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class IVersionInfo {
        
        private string versionField;
        
        private string psFormatField;
        
        private string psVersionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PsFormat {
            get {
                return this.psFormatField;
            }
            set {
                this.psFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PsVersion {
            get {
                return this.psVersionField;
            }
            set {
                this.psVersionField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class VersionInfo : IVersionInfo {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatInfo))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class IFormatInfo {

        private string formatStringField;

        private string formatField;

        private IVersionInfo[] versionsField;

        private string[] unitsField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FormatString {
            get {
                return this.formatStringField;
            }
            set {
                this.formatStringField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public IVersionInfo[] Versions {
            get {
                return this.versionsField;
            }
            set {
                this.versionsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public string[] Units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FormatInfo : IFormatInfo {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Configuration))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class IConfiguration {
        
        private string nameField;
        
        private string displayNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Configuration : IConfiguration {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InputParameter : IInputParameter {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ContentWSSoapClient : System.ServiceModel.ClientBase<ContentWSSoap>, ContentWSSoap {
        
        public ContentWSSoapClient() {
        }
        
        public ContentWSSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ContentWSSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ContentWSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ContentWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GenerateConfigDownload2D(out string partnumber, string sessionid, string model, string config, string format, string version, string units, IInputParameter[] inputparameters, eDrawingView drwview, eHiddenEdge hiddenedge, eTangentEdge tangentedge, bool archive, string enduser, bool debug) {
            return base.Channel.GenerateConfigDownload2D(out partnumber, sessionid, model, config, format, version, units, inputparameters, drwview, hiddenedge, tangentedge, archive, enduser, debug);
        }
        
        public string GenerateConfigDownload3D(out string partnumber, string sessionid, string model, string config, string format, string version, string units, string detail, bool archive, IInputParameter[] inputparameters, string enduser, string partid, string catid, bool debug) {
            return base.Channel.GenerateConfigDownload3D(out partnumber, sessionid, model, config, format, version, units, detail, archive, inputparameters, enduser, partid, catid, debug);
        }
        
        public string GenerateConfigView2D(out string partnumber, string sessionid, string model, string config, IInputParameter[] inputparameters, eDrawingView drwview, eHiddenEdge hiddenedge, eTangentEdge tangentedge, string enduser, bool debug) {
            return base.Channel.GenerateConfigView2D(out partnumber, sessionid, model, config, inputparameters, drwview, hiddenedge, tangentedge, enduser, debug);
        }
        
        public string GenerateConfigView3D(out string partnumber, string sessionid, string model, string config, IInputParameter[] inputparameters, string enduser, bool debug) {
            return base.Channel.GenerateConfigView3D(out partnumber, sessionid, model, config, inputparameters, enduser, debug);
        }
        
        public string GetConfigDownload2D(out string partnumber, string sessionid, string model, string config, string format, string version, string units, eDrawingView drwview, eHiddenEdge hiddenedge, eTangentEdge tangentedge, bool archive, string enduser, bool debug) {
            return base.Channel.GetConfigDownload2D(out partnumber, sessionid, model, config, format, version, units, drwview, hiddenedge, tangentedge, archive, enduser, debug);
        }
        
        public string GetConfigDownload3D(out string partnumber, string sessionid, string model, string config, string format, string version, string units, string detail, bool archive, string enduser, bool debug) {
            return base.Channel.GetConfigDownload3D(out partnumber, sessionid, model, config, format, version, units, detail, archive, enduser, debug);
        }
        
        public IConfiguration[] GetConfigInfo(string sessionid, string model, string searchstring, eLanguage language, string enduser) {
            return base.Channel.GetConfigInfo(sessionid, model, searchstring, language, enduser);
        }
        
        public IInputParameter[] GetConfigParams(string sessionid, string model, string config, eLanguage language, string enduser) {
            return base.Channel.GetConfigParams(sessionid, model, config, language, enduser);
        }
        
        public string GetConfigView2D(out string partnumber, string sessionid, string model, string config, eDrawingView drwview, eHiddenEdge hiddenedge, eTangentEdge tangentedge, string enduser, bool debug) {
            return base.Channel.GetConfigView2D(out partnumber, sessionid, model, config, drwview, hiddenedge, tangentedge, enduser, debug);
        }
        
        public string GetConfigView3D(out string partnumber, string sessionid, string model, string config, string enduser, bool debug) {
            return base.Channel.GetConfigView3D(out partnumber, sessionid, model, config, enduser, debug);
        }
        
        public IFormatInfo[] GetDownloadFormats(string sessionid, string enduser, eCADType cadtype) {
            return base.Channel.GetDownloadFormats(sessionid, enduser, cadtype);
        }
        
        public ICategoryGroup[] GetCategories(eContentType contenttype, eLanguage language) {
            return base.Channel.GetCategories(contenttype, language);
        }
        
        public ICategoryGroup[] GetCategoryGroups(eLanguage language) {
            return base.Channel.GetCategoryGroups(language);
        }
        
        public string GetCategoryName(string sessionId, eContentType contentType, int categoryId) {
            return base.Channel.GetCategoryName(sessionId, contentType, categoryId);
        }
        
        public IModelDetail GetModelDetail(string sessionid, string modelname, eLanguage language, string enduser, bool debug) {
            return base.Channel.GetModelDetail(sessionid, modelname, language, enduser, debug);
        }
        
        public IModelDetail GetModelDetailById(string sessionid, int modelid, eLanguage language, string enduser, bool debug) {
            return base.Channel.GetModelDetailById(sessionid, modelid, language, enduser, debug);
        }
        
        public IUserContent[] GetContentByCategoryId(string sessionid, eContentType contenttype, int categoryid, eLanguage language) {
            return base.Channel.GetContentByCategoryId(sessionid, contenttype, categoryid, language);
        }
        
        public IUserContent[] GetContentByCategoryIdKw(string sessionid, eContentType contenttype, int categoryid, int keywordid, eLanguage language) {
            return base.Channel.GetContentByCategoryIdKw(sessionid, contenttype, categoryid, keywordid, language);
        }
        
        public IUserContent GetContentDetailById(string sessionId, eContentType contentType, int contentId, eLanguage language, string endUser, bool debug) {
            return base.Channel.GetContentDetailById(sessionId, contentType, contentId, language, endUser, debug);
        }
        
        public string GetContentDownloadById(out string[] fileNames, out string[] previewUrls, string sessionId, eContentType contentType, int contentId, eLanguage language, string endUser, bool zipOutput) {
            return base.Channel.GetContentDownloadById(out fileNames, out previewUrls, sessionId, contentType, contentId, language, endUser, zipOutput);
        }
        
        public string[] GetContentPreviewsById(out string[] previewUrls, string sessionId, eContentType contentType, int contentId, eLanguage language, string endUser) {
            return base.Channel.GetContentPreviewsById(out previewUrls, sessionId, contentType, contentId, language, endUser);
        }
        
        public IUserContent[] GetContentPageByCategoryId(out int numpages, out int itemscount, string sessionid, eContentType contenttype, int categoryid, int pagenumber, int maxpagesize, eLanguage language) {
            return base.Channel.GetContentPageByCategoryId(out numpages, out itemscount, sessionid, contenttype, categoryid, pagenumber, maxpagesize, language);
        }
        
        public IUserContent[] GetContentPageByCategoryIdKw(out int numpages, out int itemscount, string sessionid, eContentType contenttype, int categoryid, int keywordid, int pagenumber, int maxpagesize, eLanguage language) {
            return base.Channel.GetContentPageByCategoryIdKw(out numpages, out itemscount, sessionid, contenttype, categoryid, keywordid, pagenumber, maxpagesize, language);
        }
        
        public ISearchItem[] GetModelsByCategoryId(string sessionid, int catalogid, int categoryid, eLanguage language, string enduser, bool debug) {
            return base.Channel.GetModelsByCategoryId(sessionid, catalogid, categoryid, language, enduser, debug);
        }
        
        public ISearchItem[] GetModelsByCategoryIdKw(string sessionid, int catalogid, int categoryid, int keywordid, eLanguage language, string enduser, bool debug) {
            return base.Channel.GetModelsByCategoryIdKw(sessionid, catalogid, categoryid, keywordid, language, enduser, debug);
        }
        
        public ISearchItem[] GetModelsPageByCategoryId(out int numpages, out int modelcount, string sessionid, int catalogid, int categoryid, int pagenumber, int maxpagesize, eLanguage language, string enduser, bool debug) {
            return base.Channel.GetModelsPageByCategoryId(out numpages, out modelcount, sessionid, catalogid, categoryid, pagenumber, maxpagesize, language, enduser, debug);
        }
        
        public ISearchItem[] GetModelsPageByCategoryIdKw(out int numpages, out int modelcount, string sessionid, int catalogid, int categoryid, int keywordid, int pagenumber, int maxpagesize, eLanguage language, string enduser, bool debug) {
            return base.Channel.GetModelsPageByCategoryIdKw(out numpages, out modelcount, sessionid, catalogid, categoryid, keywordid, pagenumber, maxpagesize, language, enduser, debug);
        }
        
        public IParameter[] GetParameterValues(out string config, string sessionid, string model, IInputParameter[] inputparameters, bool returnhidden, eLanguage language, string enduser, bool debug) {
            return base.Channel.GetParameterValues(out config, sessionid, model, inputparameters, returnhidden, language, enduser, debug);
        }
        
        public IParameter[] GetParameterValuesPaged(out string config, string sessionid, string model, IInputParameter[] inputparameters, int pagesize, int pagenumber, bool returnhidden, eLanguage language, string enduser, bool debug) {
            return base.Channel.GetParameterValuesPaged(out config, sessionid, model, inputparameters, pagesize, pagenumber, returnhidden, language, enduser, debug);
        }
        
        public ISupplier GetSupplierInfo(string sessionid, int catalogid, string enduser, bool debug) {
            return base.Channel.GetSupplierInfo(sessionid, catalogid, enduser, debug);
        }
        
        public string GetSWModelVersion(string sessionid, string model, string enduser, bool debug) {
            return base.Channel.GetSWModelVersion(sessionid, model, enduser, debug);
        }
        
        public ISearchItem[] SearchWithinCatalog(string sessionid, eLanguage language, string searchTerm) {
            return base.Channel.SearchWithinCatalog(sessionid, language, searchTerm);
        }
        
        public string ServiceLogin(string catalog, string serviceuser, string password, string enduser, bool debug) {
            return base.Channel.ServiceLogin(catalog, serviceuser, password, enduser, debug);
        }
        
        public string ServiceLogout(string sessionid, string enduser, bool debug) {
            return base.Channel.ServiceLogout(sessionid, enduser, debug);
        }
    }
}

namespace propertyManagerUpload.PrivateWS {
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContentItem))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class IContentItem {
        
        private string nameField;
        
        private int idField;
        
        private string imageField;
        
        private int categoryIdField;
        
        private int catalogIdField;
        
        private string categoryNameField;
        
        private System.DateTime dateAddedField;
        
        private System.DateTime dateModifiedField;
        
        private string addedByField;
        
        private string addedByIDField;
        
        private string modifiedByField;
        
        private int countField;
        
        private int rankField;
        
        private string descriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int CategoryId {
            get {
                return this.categoryIdField;
            }
            set {
                this.categoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CategoryName {
            get {
                return this.categoryNameField;
            }
            set {
                this.categoryNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime DateAdded {
            get {
                return this.dateAddedField;
            }
            set {
                this.dateAddedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime DateModified {
            get {
                return this.dateModifiedField;
            }
            set {
                this.dateModifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string AddedBy {
            get {
                return this.addedByField;
            }
            set {
                this.addedByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string AddedByID {
            get {
                return this.addedByIDField;
            }
            set {
                this.addedByIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string ModifiedBy {
            get {
                return this.modifiedByField;
            }
            set {
                this.modifiedByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int Rank {
            get {
                return this.rankField;
            }
            set {
                this.rankField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
}
