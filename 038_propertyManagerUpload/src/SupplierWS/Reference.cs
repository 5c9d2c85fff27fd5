namespace propertyManagerUpload.SupplierWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eContentGridSortOption {
        
        eContentGridSortOption_PartId,
        
        eContentGridSortOption_PartName,
        
        eContentGridSortOption_PublishStatus,
        
        eContentGridSortOption_ModelFileName,
        
        eContentGridSortOption_ModelDisplayName,
        
        eContentGridSortOption_Categories,
        
        eContentGridSortOption_Tags,
        
        eContentGridSortOption_Description,
        
        eContentGridSortOption_DrawingFile,
        
        eContentGridSortOption_DataSheetCount,
        
        eContentGridSortOption_ViewCount,
        
        eContentGridSortOption_DownloadCount,
        
        eContentGridSortOption_LastEditTime,
        
        eContentGridSortOption_LastEditBy,
        
        eContentGridSortOption_ModelHealth,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eDrawingAngleProjection {
        
        drawing1stAngleProjection,
        
        drawing3rdAngleProjection,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eErrorCodes {
        
        SUCCESS,
        
        ASSERTION_FAILED,
        
        AUTHENTICATION_FAILED,
        
        CACHE_CONCURRENCY_FAILURE,
        
        CACHED_FILE_NOT_FOUND,
        
        CASE_SHOULD_NEVER_OCCUR,
        
        CATALOG_NAME_MISSING,
        
        CATALOG_NOT_FOUND,
        
        CATEGORY_SUPPLIER_lIST_FAILED,
        
        CATIA_ERROR,
        
        CATIA_OBJECT_INSTANTIATION_FAILED,
        
        CHANGE_COMMENT_STATUS_FAILED,
        
        CONFIG_NAME_DUPLICATED,
        
        CONFIG_PARAM_NAME_DUPLICATED,
        
        CONFIG_NOT_SPECIFIED,
        
        CONFIG_UNKNOWN,
        
        CONFIG_INVALID,
        
        CONNECTION_FAILED,
        
        DATA_ACCESS_ERROR,
        
        DATASHEETS_RETRIEVAL_FAILED,
        
        DELETE_FAILED,
        
        DRAWING_DOES_NOT_EXIST,
        
        DRAWING_FILE_UNKNOWN,
        
        DRAWING_NOT_FOUND_FOR_CONFIG,
        
        EXTERNAL_PARAMETERS_MISSING,
        
        FILE_TYPE_INVALID,
        
        FORMAT_NOT_SPECIFIED,
        
        FORMAT_UNKNOWN,
        
        GET_ALL_COMMENTS_BY_DATE,
        
        GET_ALL_COMMENTS_TAKENOFFLINE_BY_DATE,
        
        GET_ALL_IC_REPORTS_BY_DATE,
        
        GET_INAPPROPRIATE_COMMENT_REASON_FAILED,
        
        INVALID_PS_SESSION_ID,
        
        LOGIN_TYPE_RETRIEVAL_FAILED,
        
        MODEL_ALL_INAPPROPRIATECOMMENT_RETRIEVAL_FAILED,
        
        MODEL_COMMENT_RETRIEVAL_FAILED,
        
        MODEL_DETAILS_ADDCOMMENT_FAILED,
        
        MODEL_DETAILS_RETRIEVAL_FAILED,
        
        MODEL_FILE_NOT_FOUND,
        
        MODEL_KEY_NOT_UNIQUE,
        
        MODEL_KEY_NOT_WELL_FORMED,
        
        MODEL_NAME_MISSING,
        
        MODEL_NOT_FOUND,
        
        MODEL_NOT_FOUND_FOR_CONFIG,
        
        MODEL_NOT_SPECIFIED,
        
        MODEL_PATH_COULD_NOT_BE_DETERMINED,
        
        MODEL_SINGLE_INAPPROPRIATECOMMENT_RETRIEVAL_FAILED,
        
        MODEL_SET_INAPPROPRIATECOMMENT_EVALUATEDSTATUS_FAILED,
        
        MODEL_TYPE_MISSING,
        
        PARAMETER_INVALID,
        
        PARAMETER_RETRIEVAL_FAILED,
        
        PARAMETER_VALUE_INVALID,
        
        PROPERTIES_RETRIEVAL_FAILED,
        
        REPORT_INAPPROPRIATE_COMMENT_FAILED,
        
        RULES_ENGINE_FAILED,
        
        SOLIDWORKS_ERROR,
        
        SOLIDWORKS_OBJECT_INSTANTIATION_FAILED,
        
        SQL_ERROR,
        
        SUPPLIER_FEATURED_SET_ERROR,
        
        SUPPLIER_INFO_RETRIEVAL_FAILED,
        
        TARGET_FILE_MISSING,
        
        VERSION_UNKNOWN,
        
        UNZIP_FAILED,
        
        USER_NOT_FOUND,
        
        USER_LIBRARY_NOT_FOUND,
        
        ZIP_FAILED,
        
        ZIP_FILENAME_MISSING,
        
        UNKNOWN_ERROR_CODE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eLanguage {
        
        Base,
        
        Chinese,
        
        ChineseSimplified,
        
        Czech,
        
        Danish,
        
        Dutch,
        
        UKEnglish,
        
        English,
        
        French,
        
        German,
        
        Hungarian,
        
        Italian,
        
        Japanese,
        
        Korean,
        
        Polish,
        
        Russian,
        
        Spanish,
        
        Swedish,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eModelSearchType {
        
        BySupplierModelId,
        
        ByModelFileName,
        
        ByDatasheetName,
        
        ByDrawingFileName,
        
        ByPreviewImageName,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum ePublishedStatus {
        
        All,
        
        Offline,
        
        Online,
        
        NeverPublished,
        
        None,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.FlagsAttribute()]
    public enum eSelfServiceSupplierLevel {
        
        Level1 = 1,
        
        Level2 = 2,
        
        All = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.3dcontentcentral.com/Content", ConfigurationName="propertyManagerUpload.SupplierWS.SupplierWSSoap")]
    public interface SupplierWSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddDatasheets", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void AddDatasheets(string sessionId, ISupplierModelKey supplierModelKey, string[] datasheetFilenames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddModel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void AddModel(string sessionId, string uploadPath, int supplierId, string supplierName, string supplierModelId, string fileName, string displayName, string partNumber, string title, string description, string drawingFile, string previewImageFile, string keywords, string tags, string[] datasheetFiles, string userId, string userLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddUserToSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void AddUserToSupplier(string sessionId, string userName, int supplierId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddUserToSupplierEx", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void AddUserToSupplierEx(string sessionId, string userName, int supplierId, eSupplierUserRole userRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/CreateSelfServiceSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        int CreateSelfServiceSupplier(string sessionId, ISelfServiceSupplier supplierInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteDatasheets", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void DeleteDatasheets(string sessionId, ISupplierModelKey supplierModelKey, string[] datasheetFilenames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteListedModels", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        SupplierModelError[] DeleteListedModels(string sessionId, ISupplierModelKey[] supplierModelKeys);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DownloadListedModels", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        SupplierModelError[] DownloadListedModels(out string downloadLink, string sessionId, ISupplierModelKey[] supplierModelKeys);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteUserFromSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void DeleteUserFromSupplier(string sessionId, string userName, int supplierId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/EnableModel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void EnableModel(string sessionId, int supplierId, string supplierModelId, bool enable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/EnableSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void EnableSupplier(string sessionId, int supplierId, bool enable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetCertifiedModelBuilders", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="userIds")]
        int[] GetCertifiedModelBuilders(out string[] userNames, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetListedModelsMetadata", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISupplierModelMetadata[] GetListedModelsMetadata(string sessionId, ISupplierModelKey[] supplierModelKeys, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetListedModelsStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISupplierModelStatus[] GetListedModelsStatus(string sessionId, ISupplierModelKey[] supplierModelKeys);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetMatchingModelsMetadata", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISupplierModelMetadata[] GetMatchingModelsMetadata(string sessionId, int supplierId, ePublishedStatus publishedStatus, eWipStatus wipStatus, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetMatchingModelsStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISupplierModelStatus[] GetMatchingModelsStatus(string sessionId, int supplierId, ePublishedStatus publishedStatus, eWipStatus wipStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelsMetadataByPage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISupplierModelMetadata[] GetModelsMetadataByPage(out int numPages, out int contentCount, string sessionId, int supplierId, ePublishedStatus publishedStatus, eContentGridSortOption sortOption, eSortDirection sortDirection, eLanguage language, int pageNumber, int maxPageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetNewSuppliers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISelfServiceSupplier[] GetNewSuppliers(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSuppliersByUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISelfServiceSupplier[] GetSuppliersByUser(string sessionId, long userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISelfServiceSupplier GetSupplierInfo(string sessionId, int supplierId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierModelIdsForFilenamePrefix", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string[] GetSupplierModelIdsForFilenamePrefix(string sessionId, int supplierId, string prefix);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierModelIdsForModelIdPrefix", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string[] GetSupplierModelIdsForModelIdPrefix(string sessionId, int supplierId, string prefix);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierModelIdsForPrefix", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string[] GetSupplierModelIdsForPrefix(string sessionId, int supplierId, eModelSearchType searchType, string prefix);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSuppliersForUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="supplierNames")]
        string[] GetSuppliersForUser(out string[] supplierDisplayNames, out int[] supplierIds, out eSupplierUserRole[] userRoles, string sessionId, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierViewsDownloadsForMonth", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="numberOfViews")]
        int GetSupplierViewsDownloadsForMonth(out int numberOfDownloads, string sessionId, int supplierId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserCertifiedModelBuilder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        bool GetUserCertifiedModelBuilder(string sessionId, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUsersForSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="userIds")]
        long[] GetUsersForSupplier(out string[] userNames, out eSupplierUserRole[] userRoles, string sessionId, int supplierId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/RenameDatasheets", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void RenameDatasheets(string sessionId, ISupplierModelKey supplierModelKey, string[] oldDatasheetFilenames, string[] newDatasheetFilenames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ReorderDatasheets", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void ReorderDatasheets(string sessionId, ISupplierModelKey supplierModelKey, string[] datasheetFilenames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/RequestNewKeyord", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void RequestNewKeyord(string sessionId, int supplierId, string keyword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SetModelsMetadata", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        SupplierModelError[] SetModelsMetadata(string sessionId, ISupplierModelMetadata[] metadata, eLanguage language, string endUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SetModelsOnline", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        SupplierModelError[] SetModelsOnline(string sessionId, ISupplierModelKey[] supplierModelKeys, bool[] online);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SetSupplierLogo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void SetSupplierLogo(string sessionId, string supplierName, string uploadPath, string logoFileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SetUserCertifiedModelBuilder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void SetUserCertifiedModelBuilder(string sessionId, string userName, bool isCertifiedModelBuilder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SetUserSupplierRole", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void SetUserSupplierRole(string sessionId, string userName, int supplierId, eSupplierUserRole userRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UpdateSelfServiceSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void UpdateSelfServiceSupplier(string sessionId, int supplierId, ISelfServiceSupplier supplierInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetJoinedSuppliers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        System.Data.DataSet GetJoinedSuppliers(string sessionId, bool requestedByUserOnly, System.DateTime fromDate, System.DateTime toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetTopDownloadedModels", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISearchItem[] GetTopDownloadedModels(out int numPages, out int modelCount, int pageNumber, int maxPageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void DeleteSupplier(string sessionId, int supplierId);
    }
}
