namespace propertyManagerUpload.PrivateWS {
    using System;
    
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.3dcontentcentral.com/Content", ConfigurationName="propertyManagerUpload.PrivateWS.PrivateWSSoap")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface PrivateWSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteImportedContacts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat()]
        void DeleteImportedContacts(string sessionId, long profileId, string[] lstUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetRequestResponses", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IContentItem[] GetRequestResponses(string sessionId, int RequestId, eContentType contentType, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetTopContributors", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IContributor[] GetTopContributors(out int numPages, out int numRows, string sessionId, eContentType contentType, System.TimeSpan spanToCheck, eLanguage language, int pageSize, int pageNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetTopFavoritedContent", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ISearchItem[] GetTopFavoritedContent(string sessionId, eContentType contentType, int numberOfItems, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetTopRatedContents", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ISearchItem[] GetTopRatedContents(string sessionid, eContentType contenttype, int numberofitems, int rank, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetTopRequests", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] GetTopRequests(string sessionid, eContentType contenttype, int numberofrequests, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetTopUserContributorForRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IContributor[] GetTopUserContributorForRequest(string sessionid, System.TimeSpan spantocheck, eContentType contentType, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetTopViewDownloads", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IContentItem[] GetTopViewDownloads(string sessionId, int catalogId, eContentType contentType, eContentOperation operation, int maxCount, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUninvitedPeople", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUser[] GetUninvitedPeople(string sessionId, long profileId, bool existedUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserComments", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IComment[] GetUserComments(out int numpages, out int commentcount, string sessionid, string username, eContentType contenttype, int pagenumber, int maxpagesize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserContributedContents", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IContentItem[] GetUserContributedContents(out int numpages, out int commentcount, string sessionid, long profileid, eContentType contenttype, eContentSortOption sortOption, int pagenumber, int maxpagesize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserCount", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        int GetUserCount(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserDownloadedSuppliers", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ILiveCatalog[] GetUserDownloadedSuppliers(string sessionid, string username, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserFavoriteCategories", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IFavoriteCategory[] GetUserFavoriteCategories(string sessionid, string username, eContentType contenttype, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserFavoriteContents", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IContentItem[] GetUserFavoriteContents(string sessionid, string username, eContentType contenttype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserFavoriteContentsPage", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IContentItem[] GetUserFavoriteContentsPage(out int numpages, out int contentCount, string sessionid, string username, eContentType contenttype, int pagenumber, int maxpagesize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserFavoriteSuppliers", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ILiveCatalog[] GetUserFavoriteSuppliers(string sessionid, string username, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserFavoriteUsers", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IFavoriteUser[] GetUserFavoriteUsers(out int numpages, out int usercount, string sessionid, string username, int pagenumber, int maxpagesize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserPicture", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        GetUserPictureResponse GetUserPicture(GetUserPictureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserProfile", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUser GetUserProfile(string sessionId, string userName, string sourceProduct, string sourceCatalog);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserProfileById", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUser GetUserProfileById(string sessionId, long profileId, string sourceProduct, string sourceCatalog);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserStatus", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUserLoginValues GetUserStatus(string sessionId, string username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserTags", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ITag[] GetUserTags(string sessionid, string enduser, eLanguage language, eContentType contentType, eContentSortOption sortOption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserUpdateEvents", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        UpdateEvent[] GetUserUpdateEvents(string sessionId, int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserVisitedContents", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IContentItem[] GetUserVisitedContents(out int numpages, out int contentCount, string sessionid, string username, eContentType contenttype, eContentOperation operation, int pagenumber, int maxpagesize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetVotedUsersForRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUser[] GetVotedUsersForRequest(string sessionid, int requestid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ImportContacts", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void ImportContacts(string sessionId, long profileId, IInputParameter[] contacts);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/IsCategoryUserFavorite", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool IsCategoryUserFavorite(string sessionid, string username, eContentType contenttype, int categoryid, int catalogid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/IsContentUserFavorite", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool IsContentUserFavorite(string sessionid, string username, eContentType contenttype, int contentid, int catalogid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/IsFailedConfiguration", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool IsFailedConfiguration(string sessionid, string username, string modelname, string configname, IInputParameter[] inputParameters, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/IsRequestVoted", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool IsRequestVoted(string sessionid, string username, int requestid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/IsSupplierUserFavorite", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool IsSupplierUserFavorite(string sessionid, string username, int catalogid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/IsUserAFavorite", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool IsUserAFavorite(string sessionid, string username, string favoriteusername);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ListAllRequestsForSupplier", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] ListAllRequestsForSupplier(string sessionId, long profileId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SearchSupplierRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] SearchSupplierRequest(string sessionId, string searchTerm, long profileId, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ListContacts", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUser[] ListContacts(string sessionId, long profileId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ListContactsPaged", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUser[] ListContactsPaged(out int numPages, out int count, string sessionId, long profileId, int pageNumber, int maxPageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ListFilledRequestForSupplier", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] ListFilledRequestForSupplier(string sessionId, int numberOfRequests);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ListRecentlyAddContacts", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUser[] ListRecentlyAddContacts(string sessionId, long profileId, int maxContacts, int timespan);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ListContactsFilteredPaged", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUser[] ListContactsFilteredPaged(out int numPages, out int count, string sessionId, long profileId, int pageNumber, int maxPageSize, string strStartingWith);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ListContactsFiltered", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUser[] ListContactsFiltered(string sessionId, long profileId, string strStartingWith);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ListRequestsForSupplier", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] ListRequestsForSupplier(out int numpages, out int count, string sessionid, int pagenumber, int maxpagesize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ListRequestSupplierNames", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        string[] ListRequestSupplierNames(string sessionid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/LogCCUsage", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        int LogCCUsage(string sessionid, string ccuser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/LogContentUpload", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void LogContentUpload(int catalogId, eContentType contentType, int contentId, string user, string itemName, eContentUpload source);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ManualInvitation", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void ManualInvitation(string sessionId, long profileId, string email, string subject, string emailbody);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/MasterLogin", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        string MasterLogin(string masteruser, string password, string enduser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ProfanityCheck", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        string[] ProfanityCheck(string sessionid, string texttocheck, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/RemoveARequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool RemoveARequest(string sessionid, string username, int requestid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/RemoveCategoryFromFavorite", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool RemoveCategoryFromFavorite(string sessionid, string username, eContentType contenttype, int catalogid, int categoryid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/RemoveContentFromFavorite", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool RemoveContentFromFavorite(string sessionid, string username, eContentType contenttype, long contentid, int catalogid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/RemoveSupplierFromFavorite", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool RemoveSupplierFromFavorite(string sessionid, string username, int catalogid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/RemoveUserFromFavorite", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool RemoveUserFromFavorite(string sessionid, string username, string favoriteusername);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ReplaceModelWithAlternative", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void ReplaceModelWithAlternative(string sessionId, int partId, int catalogId, int replaceByPartId, int replaceByCatalogId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ReportAnInappropriateComment", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void ReportAnInappropriateComment(string sessionid, eContentType contenttype, int contentid, int commentId, string enduser, int reason, System.DateTime starttime, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SaveUserContent", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        int SaveUserContent(string sessionid, IUserContent content, string sourcefolder, string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SearchAcrossCatalogs", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ISearchResults SearchAcrossCatalogs(string sessionid, string searchterm, int totallimit, int pagesize, int pagenumber, eLanguage language, int filtercatalogid, bool excludeFlag);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SearchForUsers", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IContributor[] SearchForUsers(string sessionid, string searchterm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SearchForRequests", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] SearchForRequests(string sessionid, string searchterm, eContentType contenttype, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendInvitation", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void SendInvitation(string sessionId, long profileId, long[] users);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendOutsideInvitation", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void SendOutsideInvitation(string sessionId, long profileId, string[] users, string subject, string emailBody);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SetCCSurveyVotes", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void SetCCSurveyVotes(string sessionid, string customerid, int[] companyids, string[] othernames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SetContentViewed", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void SetContentViewed(string sessionId, int catalogId, eContentOperation operation, eContentType contentType, int contentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SetTagInappropriate", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void SetTagInappropriate(int tagId, string flaggedByUserName, string flaggedByUserId, int flaggedReason, string flaggedComments);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UpdateContentTags", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        int UpdateContentTags(out string[] filterMatches, string sessionId, int catalogId, eContentType contentType, int contentId, string tags, string endUser, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UpdateModel", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void UpdateModel(string sessionId, int partId, string modelFilePath, string endUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UpdateModelMetadata", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void UpdateModelMetadata(string sessionId, int partId, int subCategoryId, string displayName, string description, string tags, string supplierName, string supplierPartNumber, string endUser, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UpdateTopViewDownloads", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void UpdateTopViewDownloads(string sessionId, int catalogId, eContentType contentType, int contentId, eContentOperation operation, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UpdateUserContent", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void UpdateUserContent(string sessionId, IUserContent content, string sourceFolder, string userFileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UpdateUserProfile", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        string UpdateUserProfile(string sessionId, string userName, string hintQuestion, string hintAnswer, string fName, string lName, string title, string role, string salutation, string company, string address1, string address2, string address3, string city, string zip, string regionCode, string region, string countryCode, string country, string email, string phone, string cad, string sourceCatalog, string sourceProduct, int contactMeFlag, string mktgInfo, string interests, string skills, bool contactBySupplier, bool notifyComments, bool notifyRequests, string homePhone, string cellPhone, string im, string imSite, string website, string about);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UserConfirmation", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool UserConfirmation(string username, bool set, bool confirm, string sourceproduct, string sourcecatalog);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UserEmailChange", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool UserEmailChange(string emailold, string emailnew, string sourceproduct, string sourcecatalog);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UserExits", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool UserExits(out long profileID, string sessionId, string userName, string sourceProduct, string sourceCatalog, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UserLogin", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUserLoginValues UserLogin(string username, string password, string sourceproduct, string sourcecatalog);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UserPasswordChange", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool UserPasswordChange(string sessionId, string userName, string oldPassword, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UserRegister", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        string UserRegister(string username, string password, string hintquestion, string hintanswer, string firstname, string lastname, string title, string role, string salutation, string company, string address1, string address2, string address3, string city, string zip, string regioncode, string region, string countrycode, string country, string email, string phone, string cad, string sourcecatalog, string sourceproduct, int contactmeflag, string mktinfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UserRegisterV2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        UserRegisterV2Response UserRegisterV2(UserRegisterV2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UserSendPasswdReminder", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool UserSendPasswdReminder(string username, string sourceproduct, string sourcecatalog, string sender, string display, string subject, string body1, string body2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UserSetContactBySupplier", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool UserSetContactBySupplier(string username, bool set, bool value, string sourceproduct, string sourcecatalog);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/VoteARequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool VoteARequest(string sessionid, string username, int requestid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/VoteARequestForSupplier", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void VoteARequestForSupplier(string sessionid, long profileid, int requestid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierIdForCatalog", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool GetSupplierIdForCatalog(out int supplierId, out eSupplierType supplierType, string sessionId, string catalogName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/RequestRatedUpdateEvent", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void RequestRatedUpdateEvent(string sessionId, long ratedUserId, int requestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ContentDeletedUpdateEvent", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void ContentDeletedUpdateEvent(string sessionId, string deletingUserName, eContentType contentType, int contentId, string catalogName, string displayName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetTopDownloaded", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUserContent[] GetTopDownloaded(out int numPages, out int itemsCount, eContentType contentType, int pageNumber, int maxPageSize, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetContentFavorited", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        string GetContentFavorited(string sessionId, eContentType contentType, long contentId, long catalogId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetInvitedUsers", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        long[] GetInvitedUsers(string sessionId, long profileId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AcceptInvitation", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void AcceptInvitation(string sessionId, long profileId, long invitedBy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddAComment", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool AddAComment(out string contentContributor, string sessionid, eContentType contenttype, int contentid, string enduser, string title, string body, int rating, System.DateTime starttime, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddAlternativeModel", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void AddAlternativeModel(string sessionId, int partId, int catalogId, int isAlternativeForPartId, int isAlternativeForCatalogId, int submittedBy, string submittedReason);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddARequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        int AddARequest(string sessionid, long profileid, IRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddCategoryToFavorite", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool AddCategoryToFavorite(string sessionid, string username, eContentType contenttype, int catalogid, int categoryid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddContentToFavorite", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool AddContentToFavorite(string sessionid, string username, eContentType contenttype, long contentid, int catalogid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddContentToUserVisited", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool AddContentToUserVisited(string sessionid, string username, eContentType contenttype, eContentOperation operation, long contentid, int catalogid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddMacroRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        int AddMacroRequest(string sessionid, string username, eContentType contenttype, int categoryid, string title, string description, eLanguage language, eSolidWorksVersion swversion, eSolidWorksDocumentType doctype, eMacroProgrammingLanguage proglang, eLanguage userlang, string precondition, string postcondition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddModelRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        int AddModelRequest(string sessionid, string username, eContentType contenttype, int categoryid, string title, string description, eLanguage language, string suppliername, string supplierpartno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        int AddRequest(string sessionid, string username, eContentType contenttype, int categoryid, string title, string description, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddRequestComment", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool AddRequestComment(string sessionid, string username, int requestid, string title, string body, System.DateTime starttime, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddSupplierToFavorite", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool AddSupplierToFavorite(string sessionid, string username, int catalogid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddUserToFavorite", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool AddUserToFavorite(string sessionid, string username, string favoriteusername);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AssignRequestPicture", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        AssignRequestPictureResponse AssignRequestPicture(AssignRequestPictureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AssignUserPicture", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        AssignUserPictureResponse AssignUserPicture(AssignUserPictureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ClearPartStreamCache", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void ClearPartStreamCache(string sessionId, int catalogId, string modelName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ClearPartStreamCacheForCatalog", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void ClearPartStreamCacheForCatalog(string sessionId, int catalogId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeclineInvitation", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void DeclineInvitation(string sessionId, long profileId, long invitedBy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteAContact", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void DeleteAContact(string sessionId, long profileId, long contactId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteARequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool DeleteARequest(string sessionid, int requestid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteContentItem", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void DeleteContentItem(string sessionId, eContentType contentType, int contentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteContentTags", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        int DeleteContentTags(string sessionId, int catalogId, eContentType contentType, int contentId, string endUser, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteModel", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void DeleteModel(string sessionId, int partId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteRejectedModel", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void DeleteRejectedModel(string sessionId, int supplierId, string modelFile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteUpdateEvent", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void DeleteUpdateEvent(string sessionId, int updateEventId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DissociateAlternativeModel", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void DissociateAlternativeModel(string sessionId, int partId, int catalogId, int isAlternativeForPartId, int isAlternativeForCatalogId, bool dissociate, int dissociatedBy, string dissociatedReason);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/EditAMacroRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void EditAMacroRequest(string sessionid, int requestid, eContentType contenttype, int categoryid, string title, string description, eSolidWorksVersion swversion, eSolidWorksDocumentType doctype, eMacroProgrammingLanguage proglang, eLanguage userlang, string precondition, string postcondition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/EditAModelRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void EditAModelRequest(string sessionid, int requestid, eContentType contenttype, int categoryid, string title, string description, string suppliername, string supplierpartno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/EditARequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void EditARequest(string sessionid, int requestid, eContentType contenttype, int categoryid, string title, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/FillARequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool FillARequest(string sessionid, int requestid, int contentid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/FillSupplierRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        void FillSupplierRequest(string sessionid, int requestid, int supplierid, long adminid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/FulfillARequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        bool FulfillARequest(string sessionid, string username, int requestid, int contentid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetAlternativeModelsByModel", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IModelDetail[] GetAlternativeModelsByModel(string sessionId, int isAlternativeForPartId, int isAlternativeForCatalogId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetAlternativeModelsByUser", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IModelDetail[] GetAlternativeModelsByUser(string sessionId, int submittedBy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetAlternativeModelsByUserName", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IModelDetail[] GetAlternativeModelsByUserName(string sessionId, string submittedByName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetCategoryDetails", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ICategoryDetailGroup[] GetCategoryDetails(string sessionId, eContentType contentType, bool includeOfflineCategories, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetCCSurveyCompanies", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ICCSurveyCompany[] GetCCSurveyCompanies(string sessionid, CCSurveyCompanySortOrder sortorder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetComments", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IComment[] GetComments(string sessionid, eContentType contenttype, int contentid, string enduser, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetCommentsOnUserContent", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IComment[] GetCommentsOnUserContent(out int numPages, out int commentCount, string sessionId, string userName, eContentType contentType, int pageNumber, int pageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetCommentsOnUserRequests", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IComment[] GetCommentsOnUserRequests(out int numPages, out int commentCount, string sessionId, string userName, eContentType contentType, int pageNumber, int pageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetCommonRequestsByOwner", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] GetCommonRequestsByOwner(string sessionid, string username, eContentType contenttype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetContentContributor", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="contributorUserId")]
        int GetContentContributor(out string contributorUserName, string sessionId, int catalogId, eContentType contentType, int contentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetContentWithTag", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUserContentSearchResults GetContentWithTag(string sessionid, string tag, eContentType contenttype, eLanguage language, int totallimit, int pagesize, int pagenumber, int filtercatalogid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetContentWithTagId", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUserContentSearchResults GetContentWithTagId(string sessionid, int tagid, long userId, eContentType contenttype, eLanguage language, int totallimit, int pagesize, int pagenumber, int filtercatalogid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetFilledRequestsAll", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] GetFilledRequestsAll(string sessionid, string username, eContentType contentType, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetFilledRequestsByOwner", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] GetFilledRequestsByOwner(string sessionid, string username, eContentType contenttype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetFulfilledRequestsPageByOwner", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] GetFulfilledRequestsPageByOwner(out int numpages, out int requestcount, string sessionid, string username, eContentType contenttype, int pagenumber, int maxpagesize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetInappropriateCommentReasons", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        KeyValuePair[] GetInappropriateCommentReasons(string sessionid, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetKeywords", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        System.Xml.XmlNode GetKeywords(string sessionid, string enduser, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelKeywordsBySupplier", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ISerializableKeyword[] GetModelKeywordsBySupplier(string sessionId, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetLiveCatalogs", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ILiveCatalog[] GetLiveCatalogs(string sessionid, eLanguage language, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelContributor", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="contributorUserId")]
        int GetModelContributor(out string contributorUserName, string sessionId, int catalogId, int partId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelDetailById", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IModelDetail GetModelDetailById(string sessionId, int catalogId, int modelId, eLanguage language, string endUser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelsByKeyword", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ISearchItem[] GetModelsByKeyword(string sessionId, int keywordId, int pageSize, int pageNumber, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelsWithAlternativeBySupplier", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IModelDetail[] GetModelsWithAlternativeBySupplier(string sessionId, int supplierId, int pageNumber, int pageSize, bool includeDissociated);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelsWithTag", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ISearchResults GetModelsWithTag(string sessionid, string tag, eLanguage language, int totallimit, int pagesize, int pagenumber, int filtercatalogid, eContentSortOption sortOtpion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelsWithTagId", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ISearchResults GetModelsWithTagId(string sessionid, int tagid, long userId, eLanguage language, int totallimit, int pagesize, int pagenumber, int filtercatalogid, eContentSortOption sortOtpion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelTagsBySupplier", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ITag[] GetModelTagsBySupplier(string sessionId, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetOpenRequestsPageByOwner", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] GetOpenRequestsPageByOwner(out int numpages, out int requestcount, string sessionid, string username, eContentType contenttype, int pagenumber, int maxpagesize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetOwnerModelForFeature", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="catalogId")]
        int GetOwnerModelForFeature(out int modelId, out int featPos, string sessionid, int featureId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetParameterValuesByPartNumber", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IInputParameter[] GetParameterValuesByPartNumber(string sessionid, string model, string partNumber, eLanguage language, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetParentId", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        int GetParentId(string sessionId, eContentType contentType, int categoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetPartnerModelUrl", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        string GetPartnerModelUrl(string sessionId, string partnerName, string partnerPartId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetPopularTags", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ITag[] GetPopularTags(string sessionid, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetRecentContent", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUserContent[] GetRecentContent(string sessionid, eContentType contenttype, int numberofitems, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetRecentContentByTimeSpan", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IUserContent[] GetRecentContentByTimeSpan(string sessionid, eContentType contenttype, System.TimeSpan spantocheck, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetRecentModels", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ISearchItem[] GetRecentModels(string sessionid, int numberofmodels, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetRecentModelsByTimeSpan", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ISearchItem[] GetRecentModelsByTimeSpan(string sessionid, System.TimeSpan spantocheck, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetRecentRequests", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] GetRecentRequests(string sessionid, eContentType contenttype, int numberofrequests, bool onlyOpenRequests, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetRecentTransactions", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ITransactionDetail[] GetRecentTransactions(string sessionId, int returnCount, long transactionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetRejectedModels", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRejectedModel[] GetRejectedModels(string sessionId, int supplierId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetRequestById", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest GetRequestById(string sessionid, int requestid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetRequestComments", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IComment[] GetRequestComments(string sessionid, int requestid, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetRequestFilledByUser", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] GetRequestFilledByUser(string sessionid, string username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetRequestPicture", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        GetRequestPictureResponse GetRequestPicture(GetRequestPictureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetRequestPostedByUser", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IRequest[] GetRequestPostedByUser(string sessionid, string username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierCategories", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ISupplierCategoryList[] GetSupplierCategories(string sessionid, string enduser, int catalogid, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierCategory", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ISupplierCategory GetSupplierCategory(string sessionid, string enduser, int categoryid, int catalogid, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierDisplaySettings", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ISupplierDisSettings GetSupplierDisplaySettings(string sessionid, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSuppliersByKeyword", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ISupplierCategoryList[] GetSuppliersByKeyword(string sessionid, string enduser, int keywordid, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierModelCount", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        int GetSupplierModelCount(out int offlineModelCount, string sessionId, int catalogId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetTagsByContentType", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ITag[] GetTagsByContentType(string sessionId, eLanguage language, eContentType type, int catalogId, int categoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetTagsForContent", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        ITagItem[] GetTagsForContent(string sessionid, eContentType contenttype, int contentid, string enduser, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetTopContributorForRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [System.ServiceModel.XmlSerializerFormat()]
        IContributor[] GetTopContributorForRequest(string sessionid, System.TimeSpan spantocheck, eLanguage language);
    }
}
