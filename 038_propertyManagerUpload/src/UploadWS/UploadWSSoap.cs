/*
 * Describes the upload service for the client. It has lookup operations that take a language and
 * return code/value lists, header operations for each kind of content, chunk operations, and
 * CancelUpload, which takes an upload Guid. Every operation except CancelUpload takes a request
 * object and returns a response object. For supplier models, the shown data contracts pair a
 * header, SupplierModelHeaderData, with ChunkData pieces. Both carry UploadId, MessageId,
 * MessageType, Chunk, NumChunks and SendersTimeStamp, and only ChunkData holds the bytes.
 */
namespace propertyManagerUpload.UploadWS {

    // The upload service contract, its data types and the message wrappers that the client in
    // GeneratedUploadWS.cs calls through; only the members the callers use.

    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.3dcontentcentral.com/Content", ConfigurationName="propertyManagerUpload.UploadWS.UploadWSSoap")]
    public interface UploadWSSoap {

        /// <summary>
        /// Returns void, so the reply brings no data back. ReplyAction "*" on every operation here
        /// means a reply carrying any action is accepted.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/CancelUpload", ReplyAction="*")]
        void CancelUpload(System.Guid uploadId);

        /// <summary>
        /// The four Get operations take their language inside a request wrapper and return their
        /// list inside a response wrapper, never as bare parameters.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSolidWorksDocumentTypes", ReplyAction="*")]
        GetSolidWorksDocumentTypesResponse GetSolidWorksDocumentTypes(GetSolidWorksDocumentTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetMacroProgrammingLanguages", ReplyAction="*")]
        GetMacroProgrammingLanguagesResponse GetMacroProgrammingLanguages(GetMacroProgrammingLanguagesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetMacroTextLanguages", ReplyAction="*")]
        GetMacroTextLanguagesResponse GetMacroTextLanguages(GetMacroTextLanguagesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSolidWorksVersions", ReplyAction="*")]
        GetSolidWorksVersionsResponse GetSolidWorksVersions(GetSolidWorksVersionsRequest request);

        /// <summary>
        /// Each Send...Header call takes a header for one kind of content, with one operation per
        /// kind: block, library feature, macro, model and supplier model.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendBlockHeader", ReplyAction="*")]
        SendBlockHeaderResponse SendBlockHeader(SendBlockHeaderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendLibraryFeatureHeader", ReplyAction="*")]
        SendLibraryFeatureHeaderResponse SendLibraryFeatureHeader(SendLibraryFeatureHeaderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendMacroHeader", ReplyAction="*")]
        SendMacroHeaderResponse SendMacroHeader(SendMacroHeaderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendModelHeader", ReplyAction="*")]
        SendModelHeaderResponse SendModelHeader(SendModelHeaderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendSupplierModelHeader", ReplyAction="*")]
        SendSupplierModelHeaderResponse SendSupplierModelHeader(SendSupplierModelHeaderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendDataChunk", ReplyAction="*")]
        SendDataChunkResponse SendDataChunk(SendDataChunkRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendModelChunk", ReplyAction="*")]
        SendModelChunkResponse SendModelChunk(SendModelChunkRequest request);
    }

    /// <summary>
    /// DataContractSerializer writes enum values by member name, so renaming a member changes what
    /// goes on the wire. SupplierModelHeader is 0, which is the value of an unset MessageType
    /// field.
    /// </summary>
    public enum UploadMessageType {
        SupplierModelHeader,
        SupplierModelChunk,
    }

    /// <summary>
    /// With no members, the language fields below can hold only the default 0 unless a value is
    /// cast in.
    /// </summary>
    public enum eLanguage {
    }

    /// <summary>
    /// Members carry no Order, so DataContractSerializer writes them alphabetically rather than as
    /// declared: Chunk, FileName, MessageId, MessageType, NumChunks, SendersTimeStamp, SessionId,
    /// SupplierId, SupplierModelId, SupplierName, UploadId, UserId.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class SupplierModelHeaderData {
        /// <summary>
        /// Chunk, MessageId, MessageType, NumChunks, SendersTimeStamp and UploadId share name and
        /// type with the fields of ChunkData.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()] public int Chunk;
        [System.Runtime.Serialization.DataMemberAttribute()] public string FileName;
        [System.Runtime.Serialization.DataMemberAttribute()] public string SupplierModelId;
        /// <summary>
        /// Guid fields left unset hold Guid.Empty and are still written, since EmitDefaultValue
        /// stays true. The same holds for an unset SendersTimeStamp, which is DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Guid MessageId;
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Guid UploadId;
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime SendersTimeStamp;
        [System.Runtime.Serialization.DataMemberAttribute()] public int SupplierId;
        /// <summary>
        /// SupplierName and UserId are strings and so may be null; a null value goes out as a nil
        /// element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()] public string SupplierName;
        [System.Runtime.Serialization.DataMemberAttribute()] public string UserId;
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Guid SessionId;
        [System.Runtime.Serialization.DataMemberAttribute()] public UploadMessageType MessageType;
        [System.Runtime.Serialization.DataMemberAttribute()] public int NumChunks;
    }

    /// <summary>
    /// Written alphabetically for the same reason as the header: Chunk, Data, MessageId,
    /// MessageType, NumChunks, SendersTimeStamp, UploadId.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class ChunkData {
        [System.Runtime.Serialization.DataMemberAttribute()] public int Chunk;
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Guid MessageId;
        [System.Runtime.Serialization.DataMemberAttribute()] public UploadMessageType MessageType;
        [System.Runtime.Serialization.DataMemberAttribute()] public int NumChunks;
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime SendersTimeStamp;
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Guid UploadId;
        /// <summary>
        /// The payload bytes. DataContractSerializer encodes a byte array as base64 text, so the
        /// message is about a third larger than the raw data; for example, 3000 bytes become 4000
        /// characters.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Data;
    }

    /// <summary>
    /// This and the next four data contracts have no members, so each one serializes as an empty
    /// element.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class ModelHeaderData {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class ModelChunkData {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class MacroHeaderData {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class LibraryFeatureHeaderData {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class BlockHeaderData {
    }

    /// <summary>
    /// Declared empty, so items of the lookup lists deserialize with no code or value available to
    /// the caller.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class CodeValuePair {
    }

    /// <summary>
    /// IsWrapped=false drops the extra wrapper element, so Body is written directly as the SOAP
    /// body's child, named SendBlockHeader in the service namespace by the attribute below.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendBlockHeaderRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendBlockHeader", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public SendBlockHeaderRequestBody Body;
    }

    /// <summary>
    /// Each lookup follows one naming pattern. For GetMacroTextLanguages, the request body element
    /// is GetMacroTextLanguages and holds language, and the response body element is
    /// GetMacroTextLanguagesResponse and holds GetMacroTextLanguagesResult.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetSolidWorksDocumentTypesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSolidWorksDocumentTypes", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public GetSolidWorksDocumentTypesRequestBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class GetSolidWorksDocumentTypesRequestBody {
        /// <summary>
        /// Order=0 makes language the first and only element of the body.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public eLanguage language;
    }

    /// <summary>
    /// Unwrapped like the request, so the reply's body element itself maps to Body.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetSolidWorksDocumentTypesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSolidWorksDocumentTypesResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public GetSolidWorksDocumentTypesResponseBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class GetSolidWorksDocumentTypesResponseBody {
        /// <summary>
        /// EmitDefaultValue=false leaves the element out when the collection is null. When a reply
        /// lacks it, the field stays null, so code reading it must check for null before iterating.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<CodeValuePair> GetSolidWorksDocumentTypesResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMacroProgrammingLanguagesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMacroProgrammingLanguages", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public GetMacroProgrammingLanguagesRequestBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class GetMacroProgrammingLanguagesRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public eLanguage language;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMacroProgrammingLanguagesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMacroProgrammingLanguagesResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public GetMacroProgrammingLanguagesResponseBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class GetMacroProgrammingLanguagesResponseBody {
        /// <summary>
        /// Same null handling as the document-types result: an absent list leaves this field null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<CodeValuePair> GetMacroProgrammingLanguagesResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMacroTextLanguagesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMacroTextLanguages", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public GetMacroTextLanguagesRequestBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class GetMacroTextLanguagesRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public eLanguage language;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMacroTextLanguagesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMacroTextLanguagesResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public GetMacroTextLanguagesResponseBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class GetMacroTextLanguagesResponseBody {
        /// <summary>
        /// Null when the reply omits the list, as with the other lookups.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<CodeValuePair> GetMacroTextLanguagesResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetSolidWorksVersionsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSolidWorksVersions", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public GetSolidWorksVersionsRequestBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class GetSolidWorksVersionsRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public eLanguage language;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetSolidWorksVersionsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSolidWorksVersionsResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public GetSolidWorksVersionsResponseBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class GetSolidWorksVersionsResponseBody {
        /// <summary>
        /// Null when the reply omits the versions list. ObservableCollection raises change events
        /// as items are added or removed, for anything bound to it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<CodeValuePair> GetSolidWorksVersionsResult;
    }
}
