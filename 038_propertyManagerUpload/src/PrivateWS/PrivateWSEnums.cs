namespace propertyManagerUpload.PrivateWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eContentOperation {
        
        eContentOperation_None,
        
        eContentOperation_View,
        
        eContentOperation_Download,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eContentSortOption {
        
        eContentSortOption_AddDate,
        
        eContentSortOption_Category,
        
        eContentSortOption_Health,
        
        eContentSortOption_Name,
        
        eContentSortOption_Popularity,
        
        eContentSortOption_Rating,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eContentType {
        
        eContentType_None,
        
        eContentType_Block,
        
        eContentType_LibraryFeature,
        
        eContentType_Macro,
        
        eContentType_Model,
        
        eContentType_Request,
        
        eContentType_All,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eContentUpload {
        
        eContentUpload_None,
        
        eContentUpload_Batch,
        
        eContentUpload_Traditional,
        
        eContentUpload_FromSolidWorks,
        
        eContentUpload_FromContentManager,
        
        eContentUpload_Other,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eFeatureType {
        
        DiskSpace,
        
        DownloadDetails,
        
        DownloadDetailReports,
        
        ModelsOnYourWebsite,
        
        PremiumIdentification,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eHiddenEdge {
        
        eHiddenEdge_UNSPECIFIED,
        
        eHiddenEdge_WIREFRAME,
        
        eHiddenEdge_GREY,
        
        eHiddenEdge_REMOVED,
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
    public enum eMacroProgrammingLanguage {
        
        Other,
        
        CPlusPlus,
        
        CSharp,
        
        VB,
        
        VBNet,
        
        SW_VBA,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum ePackageStatus {
        
        Disabled,
        
        Enabled,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum ePackageType {
        
        Basic,
        
        Standard,
        
        Premium,
        
        Supplement,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eRequestType {
        
        None,
        
        Block,
        
        LibraryFeature,
        
        Macro,
        
        Model,
        
        Supplier,
        
        DiskSpace,
        
        Category,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eRuleMode {
        
        Basic,
        
        DesignTable,
        
        Hierarchical,
        
        Custom,
        
        Uninitialized,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.FlagsAttribute()]
    public enum eSolidWorksDocumentType {
        
        None = 1,
        
        SwPart = 2,
        
        SwAssembly = 4,
        
        SwDrawing = 8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.FlagsAttribute()]
    public enum eSolidWorksVersion {
        
        None = 1,
        
        eSolidWorksVersion_2000 = 2,
        
        eSolidWorksVersion_2001 = 4,
        
        eSolidWorksVersion_2001PLUS = 8,
        
        eSolidWorksVersion_2003 = 16,
        
        eSolidWorksVersion_2004 = 32,
        
        eSolidWorksVersion_2005 = 64,
        
        eSolidWorksVersion_2006 = 128,
        
        eSolidWorksVersion_2007 = 256,
        
        eSolidWorksVersion_2008 = 512,
        
        eSolidWorksVersion_2009 = 1024,
        
        eSolidWorksVersion_2010 = 2048,
        
        Any = 4096,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eSupplierType {
        
        None,
        
        Legacy,
        
        SelfServiceSupplier,
        
        UserLibrary,
        
        PartnerUI,
        
        PartnerWS,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eSupplierUserGlobalRole {
        
        None,
        
        CertifiedModelBuilder,
        
        SSSSiteAdmin,
        
        RegularAdmin,
        
        BusinessAdmin,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eUserImageType {
        
        JPEG,
        
        GIF,
    }
}
