namespace propertyManagerUpload.PrivateWS {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserPictureResponse", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class GetUserPictureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetUserPictureResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=1)]
        public eUserImageType imageType;
        
        public GetUserPictureResponse() {
        }
        
        public GetUserPictureResponse(byte[] GetUserPictureResult, eUserImageType imageType) {
            this.GetUserPictureResult = GetUserPictureResult;
            this.imageType = imageType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserRegisterV2", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class UserRegisterV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public string username;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=2)]
        public string hintquestion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=3)]
        public string hintanswer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=4)]
        public string firstname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=5)]
        public string lastname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=6)]
        public string title;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=7)]
        public string role;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=8)]
        public string salutation;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=9)]
        public string company;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=10)]
        public string address1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=11)]
        public string address2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=12)]
        public string address3;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=13)]
        public string city;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=14)]
        public string zip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=15)]
        public string regioncode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=16)]
        public string region;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=17)]
        public string countrycode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=18)]
        public string country;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=19)]
        public string email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=20)]
        public string phone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=21)]
        public string cad;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=22)]
        public string sourcecatalog;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=23)]
        public string sourceproduct;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=24)]
        public int contactmeflag;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=25)]
        public string mktinfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=26)]
        public string interests;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=27)]
        public string skills;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=28)]
        public bool contactBySupplier;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=29)]
        public bool notifyComments;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=30)]
        public bool notifyRequests;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=31)]
        public eUserImageType imageType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=32)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] image;
        
        public UserRegisterV2Request() {
        }
        
        public UserRegisterV2Request(string username, string password, string hintquestion, string hintanswer, string firstname, string lastname, string title, string role, string salutation, string company, string address1, string address2, string address3, string city, string zip, string regioncode, string region, string countrycode, string country, string email, string phone, string cad, string sourcecatalog, string sourceproduct, int contactmeflag, string mktinfo, string interests, string skills, bool contactBySupplier, bool notifyComments, bool notifyRequests, eUserImageType imageType, byte[] image) {
            this.username = username;
            this.password = password;
            this.hintquestion = hintquestion;
            this.hintanswer = hintanswer;
            this.firstname = firstname;
            this.lastname = lastname;
            this.title = title;
            this.role = role;
            this.salutation = salutation;
            this.company = company;
            this.address1 = address1;
            this.address2 = address2;
            this.address3 = address3;
            this.city = city;
            this.zip = zip;
            this.regioncode = regioncode;
            this.region = region;
            this.countrycode = countrycode;
            this.country = country;
            this.email = email;
            this.phone = phone;
            this.cad = cad;
            this.sourcecatalog = sourcecatalog;
            this.sourceproduct = sourceproduct;
            this.contactmeflag = contactmeflag;
            this.mktinfo = mktinfo;
            this.interests = interests;
            this.skills = skills;
            this.contactBySupplier = contactBySupplier;
            this.notifyComments = notifyComments;
            this.notifyRequests = notifyRequests;
            this.imageType = imageType;
            this.image = image;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserRegisterV2Response", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class UserRegisterV2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public string UserRegisterV2Result;
        
        public UserRegisterV2Response() {
        }
        
        public UserRegisterV2Response(string UserRegisterV2Result) {
            this.UserRegisterV2Result = UserRegisterV2Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AssignRequestPicture", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class AssignRequestPictureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public string sessionid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=1)]
        public int requestid;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] image;
        
        public AssignRequestPictureRequest() {
        }
        
        public AssignRequestPictureRequest(string sessionid, int requestid, byte[] image) {
            this.sessionid = sessionid;
            this.requestid = requestid;
            this.image = image;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AssignRequestPictureResponse", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class AssignRequestPictureResponse {
        
        public AssignRequestPictureResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AssignUserPicture", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class AssignUserPictureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public string sessionid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=1)]
        public string username;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=2)]
        public eUserImageType imageType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]

        public byte[] image;
        
        public AssignUserPictureRequest() {
        }
        
        public AssignUserPictureRequest(string sessionid, string username, eUserImageType imageType, byte[] image) {
            this.sessionid = sessionid;
            this.username = username;
            this.imageType = imageType;
            this.image = image;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AssignUserPictureResponse", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class AssignUserPictureResponse {
        
        public AssignUserPictureResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRequestPicture", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class GetRequestPictureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public string sessionid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=1)]
        public int requestid;
        
        public GetRequestPictureRequest() {
        }
        
        public GetRequestPictureRequest(string sessionid, int requestid) {
            this.sessionid = sessionid;
            this.requestid = requestid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRequestPictureResponse", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class GetRequestPictureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]

        public byte[] GetRequestPictureResult;
        
        public GetRequestPictureResponse() {
        }
        
        public GetRequestPictureResponse(byte[] GetRequestPictureResult) {
            this.GetRequestPictureResult = GetRequestPictureResult;
        }
    }
}
