/*
 * Provides the supplier service's placeholder types and a client for one call, which looks up the
 * suppliers linked to a session id and user name.
 */
namespace propertyManagerUpload.SupplierWS {

    // Data types that the supplier service contract names and that no caller reads a member of.
    // Each enum has one member so that the serializer can map it.

    [System.SerializableAttribute()]
    public abstract class IContentObject {
    }

    [System.SerializableAttribute()]
    public abstract class ISearchItem {
    }

    [System.SerializableAttribute()]
    public abstract class ISelfServiceSupplier {
    }

    [System.SerializableAttribute()]
    public abstract class ISupplierModelKey {
    }

    [System.SerializableAttribute()]
    public abstract class ISupplierModelMetadata {
    }

    [System.SerializableAttribute()]
    public abstract class ISupplierModelStatus {
    }

    [System.SerializableAttribute()]
    public class SupplierModelError {
    }

    /// <summary>
    /// Ascending is member 0, the enum's default; no other sort value can be named.
    /// </summary>
    [System.SerializableAttribute()]
    public enum eSortDirection {
        Ascending,
    }

    [System.SerializableAttribute()]
    public enum eSupplierUserRole {
        /// <summary>
        /// Member is 0, so an unset role reads as Member.
        /// </summary>
        Member,
    }

    [System.SerializableAttribute()]
    public enum eWipStatus {
        None,
    }

    /// <summary>
    /// Channel is the proxy that ClientBase builds from the constructor's binding and endpoint.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SupplierWSSoapClient : System.ServiceModel.ClientBase<SupplierWSSoap> {

        public SupplierWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Returns the channel's string array as is, and the same call sets the three out arrays.
        /// </summary>
        public string[] GetSuppliersForUser(out string[] supplierDisplayNames, out int[] supplierIds, out eSupplierUserRole[] userRoles, string sessionId, string userName) {
            return base.Channel.GetSuppliersForUser(out supplierDisplayNames, out supplierIds, out userRoles, sessionId, userName);
        }
    }
}
