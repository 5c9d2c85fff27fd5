namespace propertyManagerUpload.ContentWS {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    [System.FlagsAttribute()]
    public enum eSolidWorksVersion {
        
        /// <remarks/>
        None = 1,
        
        /// <remarks/>
        eSolidWorksVersion_2000 = 2,
        
        /// <remarks/>
        eSolidWorksVersion_2001 = 4,
        
        /// <remarks/>
        eSolidWorksVersion_2001PLUS = 8,
        
        /// <remarks/>
        eSolidWorksVersion_2003 = 16,
        
        /// <remarks/>
        eSolidWorksVersion_2004 = 32,
        
        /// <remarks/>
        eSolidWorksVersion_2005 = 64,
        
        /// <remarks/>
        eSolidWorksVersion_2006 = 128,
        
        /// <remarks/>
        eSolidWorksVersion_2007 = 256,
        
        /// <remarks/>
        eSolidWorksVersion_2008 = 512,
        
        /// <remarks/>
        Any = 1024,
    }

	
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    [System.FlagsAttribute()]
        public enum eSolidWorksDocumentType {
        
        /// <remarks/>
        None = 1,
        
        /// <remarks/>
        SwPart = 2,
        
        /// <remarks/>
        SwAssembly = 4,
        
        /// <remarks/>
        SwDrawing = 8,
    }
	
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    public enum eDrawingView {
        
        /// <remarks/>
        eDrawingView_UNSPECIFIED = 0,
        
        /// <remarks/>
        eDrawingView_PREDEFINED = 1,
        
        /// <remarks/>
        eDrawingView_FRONT = 2,
        
        /// <remarks/>
        eDrawingView_LEFT = 3,
        
        /// <remarks/>
        eDrawingView_RIGHT = 4,
        
        /// <remarks/>
        eDrawingView_TOP = 5,
        
        /// <remarks/>
        eDrawingView_BOTTOM = 6,
        
        /// <remarks/>
        eDrawingView_BACK = 7,
        
        /// <remarks/>
        eDrawingView_ISOMETRIC = 8,
        
        /// <remarks/>
        eDrawingView_DIMETRIC = 9,
        
        /// <remarks/>
        eDrawingView_TRIMETRIC = 10,
        
        /// <remarks/>
        eDrawingView_MULTI = 11,
        
        /// <remarks/>
        eDrawingView_4VIEW = 12,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    public enum eContentType {
        
        /// <remarks/>
        eContentType_None = 0,
        
        /// <remarks/>
        eContentType_Block = 1,
        
        /// <remarks/>
        eContentType_LibraryFeature = 2,
        
        /// <remarks/>
        eContentType_Macro = 3,
        
        /// <remarks/>
        eContentType_Model = 4,
        
        /// <remarks/>
        eContentType_Request = 5,
        
        /// <remarks/>
        eContentType_All = 6,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    public enum eParameterType {
        
        /// <remarks/>
        None = 0,
        
        /// <remarks/>
        Choice = 1,
        
        /// <remarks/>
        Range = 2,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    public enum eHiddenEdge {
        
        /// <remarks/>
        eHiddenEdge_UNSPECIFIED = 0,
        
        /// <remarks/>
        eHiddenEdge_WIREFRAME = 1,
        
        /// <remarks/>
        eHiddenEdge_GREY = 2,
        
        /// <remarks/>
        eHiddenEdge_REMOVED = 3,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    public enum eTangentEdge {
        
        /// <remarks/>
        eTangentEdge_UNSPECIFIED = 0,
        
        /// <remarks/>
        eTangentEdge_HIDDEN = 1,
        
        /// <remarks/>
        eTangentEdge_VISIBLEANDFONTED = 2,
        
        /// <remarks/>
        eTangentEdge_VISIBLE = 3,
    }
	
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    public enum eRuleMode {
        
        /// <remarks/>
        Basic = 0,
        
        /// <remarks/>
        DesignTable = 1,
        
        /// <remarks/>
        Hierarchical = 2,
        
        /// <remarks/>
        Custom = 3,
        
        /// <remarks/>
        Uninitialized = 4,
    }
	
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    public enum eLanguage {
        
        /// <remarks/>
        Base = 0,
        
        /// <remarks/>
        Chinese = 1,
        
        /// <remarks/>
        ChineseSimplified = 2,
        
        /// <remarks/>
        Czech = 3,
        
        /// <remarks/>
        Danish = 4,
        
        /// <remarks/>
        Dutch = 5,
        
        /// <remarks/>
        UKEnglish = 6,
        
        /// <remarks/>
        English = 7,
        
        /// <remarks/>
        French = 8,
        
        /// <remarks/>
        German = 9,
        
        /// <remarks/>
        Hungarian = 10,
        
        /// <remarks/>
        Italian = 11,
        
        /// <remarks/>
        Japanese = 12,
        
        /// <remarks/>
        Korean = 13,
        
        /// <remarks/>
        Polish = 14,
        
        /// <remarks/>
        Russian = 15,
        
        /// <remarks/>
        Spanish = 16,
        
        /// <remarks/>
        Swedish = 17,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    public enum eCADType {
        
        /// <remarks/>
        eCADType_2D = 0,
        
        /// <remarks/>
        eCADType_3D = 1,
    }
	
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    public enum eHelpType {
        
        /// <remarks/>
        None = 0,
        
        /// <remarks/>
        Text = 1,
        
        /// <remarks/>
        Link = 2,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    public enum eMacroProgrammingLanguage {
        
        /// <remarks/>
        Other = 0,
        
        /// <remarks/>
        CPlusPlus = 1,
        
        /// <remarks/>
        CSharp = 2,
        
        /// <remarks/>
        VB = 3,
        
        /// <remarks/>
        VBNet = 4,
        
        /// <remarks/>
        SW_VBA = 5,
    }
	
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    public enum eParameterState {
        
        /// <remarks/>
        Enabled = 0,
        
        /// <remarks/>
        Disabled = 1,
        
        /// <remarks/>
        Hidden = 2,
    }

    /// <remarks/>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.partsportal.example/Content", ConfigurationName="propertyManagerUpload.ContentWS.ContentWSSoap")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ContentWSSoap {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GenerateConfigDownload2D", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GenerateConfigDownload2D(out string partnumber, string sessionid, string model, string config, string format, string version, string units, IInputParameter[] inputparameters, eDrawingView drwview, eHiddenEdge hiddenedge, eTangentEdge tangentedge, bool archive, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GenerateConfigDownload3D", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GenerateConfigDownload3D(out string partnumber, string sessionid, string model, string config, string format, string version, string units, string detail, bool archive, IInputParameter[] inputparameters, string enduser, string partid, string catid, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GenerateConfigView2D", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GenerateConfigView2D(out string partnumber, string sessionid, string model, string config, IInputParameter[] inputparameters, eDrawingView drwview, eHiddenEdge hiddenedge, eTangentEdge tangentedge, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GenerateConfigView3D", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GenerateConfigView3D(out string partnumber, string sessionid, string model, string config, IInputParameter[] inputparameters, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetConfigDownload2D", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GetConfigDownload2D(out string partnumber, string sessionid, string model, string config, string format, string version, string units, eDrawingView drwview, eHiddenEdge hiddenedge, eTangentEdge tangentedge, bool archive, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetConfigDownload3D", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GetConfigDownload3D(out string partnumber, string sessionid, string model, string config, string format, string version, string units, string detail, bool archive, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetConfigInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        IConfiguration[] GetConfigInfo(string sessionid, string model, string searchstring, eLanguage language, string enduser);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetConfigParams", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        IInputParameter[] GetConfigParams(string sessionid, string model, string config, eLanguage language, string enduser);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetConfigView2D", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GetConfigView2D(out string partnumber, string sessionid, string model, string config, eDrawingView drwview, eHiddenEdge hiddenedge, eTangentEdge tangentedge, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetConfigView3D", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GetConfigView3D(out string partnumber, string sessionid, string model, string config, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetDownloadFormats", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        IFormatInfo[] GetDownloadFormats(string sessionid, string enduser, eCADType cadtype);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetCategories", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ICategoryGroup[] GetCategories(eContentType contenttype, eLanguage language);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetCategoryGroups", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ICategoryGroup[] GetCategoryGroups(eLanguage language);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetCategoryName", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GetCategoryName(string sessionId, eContentType contentType, int categoryId);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetModelDetail", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        IModelDetail GetModelDetail(string sessionid, string modelname, eLanguage language, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetModelDetailById", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        IModelDetail GetModelDetailById(string sessionid, int modelid, eLanguage language, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetContentByCategoryId", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        IUserContent[] GetContentByCategoryId(string sessionid, eContentType contenttype, int categoryid, eLanguage language);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetContentByCategoryIdKw", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        IUserContent[] GetContentByCategoryIdKw(string sessionid, eContentType contenttype, int categoryid, int keywordid, eLanguage language);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetContentDetailById", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        IUserContent GetContentDetailById(string sessionId, eContentType contentType, int contentId, eLanguage language, string endUser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetContentDownloadById", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GetContentDownloadById(out string[] fileNames, out string[] previewUrls, string sessionId, eContentType contentType, int contentId, eLanguage language, string endUser, bool zipOutput);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetContentPreviewsById", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="fileNames")]
        string[] GetContentPreviewsById(out string[] previewUrls, string sessionId, eContentType contentType, int contentId, eLanguage language, string endUser);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetContentPageByCategoryId", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        IUserContent[] GetContentPageByCategoryId(out int numpages, out int itemscount, string sessionid, eContentType contenttype, int categoryid, int pagenumber, int maxpagesize, eLanguage language);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetContentPageByCategoryIdKw", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        IUserContent[] GetContentPageByCategoryIdKw(out int numpages, out int itemscount, string sessionid, eContentType contenttype, int categoryid, int keywordid, int pagenumber, int maxpagesize, eLanguage language);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetModelsByCategoryId", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ISearchItem[] GetModelsByCategoryId(string sessionid, int catalogid, int categoryid, eLanguage language, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetModelsByCategoryIdKw", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ISearchItem[] GetModelsByCategoryIdKw(string sessionid, int catalogid, int categoryid, int keywordid, eLanguage language, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetModelsPageByCategoryId", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ISearchItem[] GetModelsPageByCategoryId(out int numpages, out int modelcount, string sessionid, int catalogid, int categoryid, int pagenumber, int maxpagesize, eLanguage language, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetModelsPageByCategoryIdKw", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ISearchItem[] GetModelsPageByCategoryIdKw(out int numpages, out int modelcount, string sessionid, int catalogid, int categoryid, int keywordid, int pagenumber, int maxpagesize, eLanguage language, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetParameterValues", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        IParameter[] GetParameterValues(out string config, string sessionid, string model, IInputParameter[] inputparameters, bool returnhidden, eLanguage language, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetParameterValuesPaged", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        IParameter[] GetParameterValuesPaged(out string config, string sessionid, string model, IInputParameter[] inputparameters, int pagesize, int pagenumber, bool returnhidden, eLanguage language, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetSupplierInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ISupplier GetSupplierInfo(string sessionid, int catalogid, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/GetSWModelVersion", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GetSWModelVersion(string sessionid, string model, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/SearchWithinCatalog", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ISearchItem[] SearchWithinCatalog(string sessionid, eLanguage language, string searchTerm);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/ServiceLogin", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string ServiceLogin(string catalog, string serviceuser, string password, string enduser, bool debug);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.partsportal.example/Content/ServiceLogout", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string ServiceLogout(string sessionid, string enduser, bool debug);
    }
}
