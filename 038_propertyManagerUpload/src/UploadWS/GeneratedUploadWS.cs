namespace propertyManagerUpload.UploadWS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class SendBlockHeaderRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public propertyManagerUpload.UploadWS.BlockHeaderData blockHeader;
        
        public SendBlockHeaderRequestBody() {
        }
        
        public SendBlockHeaderRequestBody(propertyManagerUpload.UploadWS.BlockHeaderData blockHeader) {
            this.blockHeader = blockHeader;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendBlockHeaderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendBlockHeaderResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendBlockHeaderResponseBody Body;
        
        public SendBlockHeaderResponse() {
        }
        
        public SendBlockHeaderResponse(propertyManagerUpload.UploadWS.SendBlockHeaderResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SendBlockHeaderResponseBody {
        
        public SendBlockHeaderResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendLibraryFeatureHeaderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendLibraryFeatureHeader", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendLibraryFeatureHeaderRequestBody Body;
        
        public SendLibraryFeatureHeaderRequest() {
        }
        
        public SendLibraryFeatureHeaderRequest(propertyManagerUpload.UploadWS.SendLibraryFeatureHeaderRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class SendLibraryFeatureHeaderRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public propertyManagerUpload.UploadWS.LibraryFeatureHeaderData libraryFeatureHeader;
        
        public SendLibraryFeatureHeaderRequestBody() {
        }
        
        public SendLibraryFeatureHeaderRequestBody(propertyManagerUpload.UploadWS.LibraryFeatureHeaderData libraryFeatureHeader) {
            this.libraryFeatureHeader = libraryFeatureHeader;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendLibraryFeatureHeaderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendLibraryFeatureHeaderResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendLibraryFeatureHeaderResponseBody Body;
        
        public SendLibraryFeatureHeaderResponse() {
        }
        
        public SendLibraryFeatureHeaderResponse(propertyManagerUpload.UploadWS.SendLibraryFeatureHeaderResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SendLibraryFeatureHeaderResponseBody {
        
        public SendLibraryFeatureHeaderResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendMacroHeaderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendMacroHeader", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendMacroHeaderRequestBody Body;
        
        public SendMacroHeaderRequest() {
        }
        
        public SendMacroHeaderRequest(propertyManagerUpload.UploadWS.SendMacroHeaderRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class SendMacroHeaderRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public propertyManagerUpload.UploadWS.MacroHeaderData macroHeader;
        
        public SendMacroHeaderRequestBody() {
        }
        
        public SendMacroHeaderRequestBody(propertyManagerUpload.UploadWS.MacroHeaderData macroHeader) {
            this.macroHeader = macroHeader;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendMacroHeaderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendMacroHeaderResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendMacroHeaderResponseBody Body;
        
        public SendMacroHeaderResponse() {
        }
        
        public SendMacroHeaderResponse(propertyManagerUpload.UploadWS.SendMacroHeaderResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SendMacroHeaderResponseBody {
        
        public SendMacroHeaderResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendModelHeaderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendModelHeader", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendModelHeaderRequestBody Body;
        
        public SendModelHeaderRequest() {
        }
        
        public SendModelHeaderRequest(propertyManagerUpload.UploadWS.SendModelHeaderRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class SendModelHeaderRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public propertyManagerUpload.UploadWS.ModelHeaderData modelHeader;
        
        public SendModelHeaderRequestBody() {
        }
        
        public SendModelHeaderRequestBody(propertyManagerUpload.UploadWS.ModelHeaderData modelHeader) {
            this.modelHeader = modelHeader;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendModelHeaderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendModelHeaderResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendModelHeaderResponseBody Body;
        
        public SendModelHeaderResponse() {
        }
        
        public SendModelHeaderResponse(propertyManagerUpload.UploadWS.SendModelHeaderResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SendModelHeaderResponseBody {
        
        public SendModelHeaderResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendSupplierModelHeaderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendSupplierModelHeader", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendSupplierModelHeaderRequestBody Body;
        
        public SendSupplierModelHeaderRequest() {
        }
        
        public SendSupplierModelHeaderRequest(propertyManagerUpload.UploadWS.SendSupplierModelHeaderRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class SendSupplierModelHeaderRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public propertyManagerUpload.UploadWS.SupplierModelHeaderData modelHeader;
        
        public SendSupplierModelHeaderRequestBody() {
        }
        
        public SendSupplierModelHeaderRequestBody(propertyManagerUpload.UploadWS.SupplierModelHeaderData modelHeader) {
            this.modelHeader = modelHeader;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendSupplierModelHeaderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendSupplierModelHeaderResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendSupplierModelHeaderResponseBody Body;
        
        public SendSupplierModelHeaderResponse() {
        }
        
        public SendSupplierModelHeaderResponse(propertyManagerUpload.UploadWS.SendSupplierModelHeaderResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SendSupplierModelHeaderResponseBody {
        
        public SendSupplierModelHeaderResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendDataChunkRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendDataChunk", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendDataChunkRequestBody Body;
        
        public SendDataChunkRequest() {
        }
        
        public SendDataChunkRequest(propertyManagerUpload.UploadWS.SendDataChunkRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class SendDataChunkRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public propertyManagerUpload.UploadWS.ChunkData chunk;
        
        public SendDataChunkRequestBody() {
        }
        
        public SendDataChunkRequestBody(propertyManagerUpload.UploadWS.ChunkData chunk) {
            this.chunk = chunk;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendDataChunkResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendDataChunkResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendDataChunkResponseBody Body;
        
        public SendDataChunkResponse() {
        }
        
        public SendDataChunkResponse(propertyManagerUpload.UploadWS.SendDataChunkResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SendDataChunkResponseBody {
        
        public SendDataChunkResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendModelChunkRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendModelChunk", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendModelChunkRequestBody Body;
        
        public SendModelChunkRequest() {
        }
        
        public SendModelChunkRequest(propertyManagerUpload.UploadWS.SendModelChunkRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class SendModelChunkRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public propertyManagerUpload.UploadWS.ModelChunkData modelChunk;
        
        public SendModelChunkRequestBody() {
        }
        
        public SendModelChunkRequestBody(propertyManagerUpload.UploadWS.ModelChunkData modelChunk) {
            this.modelChunk = modelChunk;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendModelChunkResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendModelChunkResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendModelChunkResponseBody Body;
        
        public SendModelChunkResponse() {
        }
        
        public SendModelChunkResponse(propertyManagerUpload.UploadWS.SendModelChunkResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SendModelChunkResponseBody {
        
        public SendModelChunkResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UploadWSSoapClient : System.ServiceModel.ClientBase<propertyManagerUpload.UploadWS.UploadWSSoap>, propertyManagerUpload.UploadWS.UploadWSSoap {
        
        public UploadWSSoapClient() {
        }
        
        public UploadWSSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UploadWSSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UploadWSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UploadWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void CancelUpload(System.Guid uploadId) {
            base.Channel.CancelUpload(uploadId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        propertyManagerUpload.UploadWS.GetSolidWorksDocumentTypesResponse propertyManagerUpload.UploadWS.UploadWSSoap.GetSolidWorksDocumentTypes(propertyManagerUpload.UploadWS.GetSolidWorksDocumentTypesRequest request) {
            return base.Channel.GetSolidWorksDocumentTypes(request);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<propertyManagerUpload.UploadWS.CodeValuePair> GetSolidWorksDocumentTypes(propertyManagerUpload.UploadWS.eLanguage language) {
            propertyManagerUpload.UploadWS.GetSolidWorksDocumentTypesRequest inValue = new propertyManagerUpload.UploadWS.GetSolidWorksDocumentTypesRequest();
            inValue.Body = new propertyManagerUpload.UploadWS.GetSolidWorksDocumentTypesRequestBody();
            inValue.Body.language = language;
            propertyManagerUpload.UploadWS.GetSolidWorksDocumentTypesResponse retVal = ((propertyManagerUpload.UploadWS.UploadWSSoap)(this)).GetSolidWorksDocumentTypes(inValue);
            return retVal.Body.GetSolidWorksDocumentTypesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        propertyManagerUpload.UploadWS.GetMacroProgrammingLanguagesResponse propertyManagerUpload.UploadWS.UploadWSSoap.GetMacroProgrammingLanguages(propertyManagerUpload.UploadWS.GetMacroProgrammingLanguagesRequest request) {
            return base.Channel.GetMacroProgrammingLanguages(request);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<propertyManagerUpload.UploadWS.CodeValuePair> GetMacroProgrammingLanguages(propertyManagerUpload.UploadWS.eLanguage language) {
            propertyManagerUpload.UploadWS.GetMacroProgrammingLanguagesRequest inValue = new propertyManagerUpload.UploadWS.GetMacroProgrammingLanguagesRequest();
            inValue.Body = new propertyManagerUpload.UploadWS.GetMacroProgrammingLanguagesRequestBody();
            inValue.Body.language = language;
            propertyManagerUpload.UploadWS.GetMacroProgrammingLanguagesResponse retVal = ((propertyManagerUpload.UploadWS.UploadWSSoap)(this)).GetMacroProgrammingLanguages(inValue);
            return retVal.Body.GetMacroProgrammingLanguagesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        propertyManagerUpload.UploadWS.GetMacroTextLanguagesResponse propertyManagerUpload.UploadWS.UploadWSSoap.GetMacroTextLanguages(propertyManagerUpload.UploadWS.GetMacroTextLanguagesRequest request) {
            return base.Channel.GetMacroTextLanguages(request);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<propertyManagerUpload.UploadWS.CodeValuePair> GetMacroTextLanguages(propertyManagerUpload.UploadWS.eLanguage language) {
            propertyManagerUpload.UploadWS.GetMacroTextLanguagesRequest inValue = new propertyManagerUpload.UploadWS.GetMacroTextLanguagesRequest();
            inValue.Body = new propertyManagerUpload.UploadWS.GetMacroTextLanguagesRequestBody();
            inValue.Body.language = language;
            propertyManagerUpload.UploadWS.GetMacroTextLanguagesResponse retVal = ((propertyManagerUpload.UploadWS.UploadWSSoap)(this)).GetMacroTextLanguages(inValue);
            return retVal.Body.GetMacroTextLanguagesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        propertyManagerUpload.UploadWS.GetSolidWorksVersionsResponse propertyManagerUpload.UploadWS.UploadWSSoap.GetSolidWorksVersions(propertyManagerUpload.UploadWS.GetSolidWorksVersionsRequest request) {
            return base.Channel.GetSolidWorksVersions(request);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<propertyManagerUpload.UploadWS.CodeValuePair> GetSolidWorksVersions(propertyManagerUpload.UploadWS.eLanguage language) {
            propertyManagerUpload.UploadWS.GetSolidWorksVersionsRequest inValue = new propertyManagerUpload.UploadWS.GetSolidWorksVersionsRequest();
            inValue.Body = new propertyManagerUpload.UploadWS.GetSolidWorksVersionsRequestBody();
            inValue.Body.language = language;
            propertyManagerUpload.UploadWS.GetSolidWorksVersionsResponse retVal = ((propertyManagerUpload.UploadWS.UploadWSSoap)(this)).GetSolidWorksVersions(inValue);
            return retVal.Body.GetSolidWorksVersionsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        propertyManagerUpload.UploadWS.SendBlockHeaderResponse propertyManagerUpload.UploadWS.UploadWSSoap.SendBlockHeader(propertyManagerUpload.UploadWS.SendBlockHeaderRequest request) {
            return base.Channel.SendBlockHeader(request);
        }
        
        public void SendBlockHeader(propertyManagerUpload.UploadWS.BlockHeaderData blockHeader) {
            propertyManagerUpload.UploadWS.SendBlockHeaderRequest inValue = new propertyManagerUpload.UploadWS.SendBlockHeaderRequest();
            inValue.Body = new propertyManagerUpload.UploadWS.SendBlockHeaderRequestBody();
            inValue.Body.blockHeader = blockHeader;
            propertyManagerUpload.UploadWS.SendBlockHeaderResponse retVal = ((propertyManagerUpload.UploadWS.UploadWSSoap)(this)).SendBlockHeader(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        propertyManagerUpload.UploadWS.SendLibraryFeatureHeaderResponse propertyManagerUpload.UploadWS.UploadWSSoap.SendLibraryFeatureHeader(propertyManagerUpload.UploadWS.SendLibraryFeatureHeaderRequest request) {
            return base.Channel.SendLibraryFeatureHeader(request);
        }
        
        public void SendLibraryFeatureHeader(propertyManagerUpload.UploadWS.LibraryFeatureHeaderData libraryFeatureHeader) {
            propertyManagerUpload.UploadWS.SendLibraryFeatureHeaderRequest inValue = new propertyManagerUpload.UploadWS.SendLibraryFeatureHeaderRequest();
            inValue.Body = new propertyManagerUpload.UploadWS.SendLibraryFeatureHeaderRequestBody();
            inValue.Body.libraryFeatureHeader = libraryFeatureHeader;
            propertyManagerUpload.UploadWS.SendLibraryFeatureHeaderResponse retVal = ((propertyManagerUpload.UploadWS.UploadWSSoap)(this)).SendLibraryFeatureHeader(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        propertyManagerUpload.UploadWS.SendMacroHeaderResponse propertyManagerUpload.UploadWS.UploadWSSoap.SendMacroHeader(propertyManagerUpload.UploadWS.SendMacroHeaderRequest request) {
            return base.Channel.SendMacroHeader(request);
        }
        
        public void SendMacroHeader(propertyManagerUpload.UploadWS.MacroHeaderData macroHeader) {
            propertyManagerUpload.UploadWS.SendMacroHeaderRequest inValue = new propertyManagerUpload.UploadWS.SendMacroHeaderRequest();
            inValue.Body = new propertyManagerUpload.UploadWS.SendMacroHeaderRequestBody();
            inValue.Body.macroHeader = macroHeader;
            propertyManagerUpload.UploadWS.SendMacroHeaderResponse retVal = ((propertyManagerUpload.UploadWS.UploadWSSoap)(this)).SendMacroHeader(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        propertyManagerUpload.UploadWS.SendModelHeaderResponse propertyManagerUpload.UploadWS.UploadWSSoap.SendModelHeader(propertyManagerUpload.UploadWS.SendModelHeaderRequest request) {
            return base.Channel.SendModelHeader(request);
        }
        
        public void SendModelHeader(propertyManagerUpload.UploadWS.ModelHeaderData modelHeader) {
            propertyManagerUpload.UploadWS.SendModelHeaderRequest inValue = new propertyManagerUpload.UploadWS.SendModelHeaderRequest();
            inValue.Body = new propertyManagerUpload.UploadWS.SendModelHeaderRequestBody();
            inValue.Body.modelHeader = modelHeader;
            propertyManagerUpload.UploadWS.SendModelHeaderResponse retVal = ((propertyManagerUpload.UploadWS.UploadWSSoap)(this)).SendModelHeader(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        propertyManagerUpload.UploadWS.SendSupplierModelHeaderResponse propertyManagerUpload.UploadWS.UploadWSSoap.SendSupplierModelHeader(propertyManagerUpload.UploadWS.SendSupplierModelHeaderRequest request) {
            return base.Channel.SendSupplierModelHeader(request);
        }
        
        public void SendSupplierModelHeader(propertyManagerUpload.UploadWS.SupplierModelHeaderData modelHeader) {
            propertyManagerUpload.UploadWS.SendSupplierModelHeaderRequest inValue = new propertyManagerUpload.UploadWS.SendSupplierModelHeaderRequest();
            inValue.Body = new propertyManagerUpload.UploadWS.SendSupplierModelHeaderRequestBody();
            inValue.Body.modelHeader = modelHeader;
            propertyManagerUpload.UploadWS.SendSupplierModelHeaderResponse retVal = ((propertyManagerUpload.UploadWS.UploadWSSoap)(this)).SendSupplierModelHeader(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        propertyManagerUpload.UploadWS.SendDataChunkResponse propertyManagerUpload.UploadWS.UploadWSSoap.SendDataChunk(propertyManagerUpload.UploadWS.SendDataChunkRequest request) {
            return base.Channel.SendDataChunk(request);
        }
        
        public void SendDataChunk(propertyManagerUpload.UploadWS.ChunkData chunk) {
            propertyManagerUpload.UploadWS.SendDataChunkRequest inValue = new propertyManagerUpload.UploadWS.SendDataChunkRequest();
            inValue.Body = new propertyManagerUpload.UploadWS.SendDataChunkRequestBody();
            inValue.Body.chunk = chunk;
            propertyManagerUpload.UploadWS.SendDataChunkResponse retVal = ((propertyManagerUpload.UploadWS.UploadWSSoap)(this)).SendDataChunk(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        propertyManagerUpload.UploadWS.SendModelChunkResponse propertyManagerUpload.UploadWS.UploadWSSoap.SendModelChunk(propertyManagerUpload.UploadWS.SendModelChunkRequest request) {
            return base.Channel.SendModelChunk(request);
        }
        
        public void SendModelChunk(propertyManagerUpload.UploadWS.ModelChunkData modelChunk) {
            propertyManagerUpload.UploadWS.SendModelChunkRequest inValue = new propertyManagerUpload.UploadWS.SendModelChunkRequest();
            inValue.Body = new propertyManagerUpload.UploadWS.SendModelChunkRequestBody();
            inValue.Body.modelChunk = modelChunk;
            propertyManagerUpload.UploadWS.SendModelChunkResponse retVal = ((propertyManagerUpload.UploadWS.UploadWSSoap)(this)).SendModelChunk(inValue);
        }
    }
}
