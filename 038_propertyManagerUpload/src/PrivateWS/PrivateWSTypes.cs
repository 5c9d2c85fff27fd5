/*
 * Gives the private service a login client plus the data types its contract names. UserLogin sends
 * four strings through the channel and gets back an IUserLoginValues. XmlInclude on that abstract
 * type lets the XML serializer build a UserLoginValues in its place, and EmailAddress is that
 * reply's only datum. The other types are empty placeholders.
 */
namespace propertyManagerUpload.PrivateWS {

    // Data types that the private service contract names; of these the callers read only the
    // e-mail address of the login reply.

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserLoginValues))]
    public abstract class IUserLoginValues {

        /// <summary>
        /// Backing field for EmailAddress; it stays null when the reply has no such element.
        /// </summary>
        private string emailAddressField;

        /// <summary>
        /// Order=0 makes EmailAddress the first element of the type's XML sequence.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string EmailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
            }
        }
    }

    /// <summary>
    /// Concrete form of the login reply. The abstract base can't be created, so the serializer
    /// needs this subclass, which it reaches through the base's XmlInclude.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public class UserLoginValues : IUserLoginValues {
    }

    [System.SerializableAttribute()]
    public abstract class IContentObject {
    }

    [System.SerializableAttribute()]
    public abstract class ICCSurveyCompany {
    }

    [System.SerializableAttribute()]
    public abstract class ICategoryDetailGroup {
    }

    [System.SerializableAttribute()]
    public abstract class IComment {
    }

    [System.SerializableAttribute()]
    public abstract class IContributor {
    }

    [System.SerializableAttribute()]
    public abstract class IFavoriteCategory {
    }

    [System.SerializableAttribute()]
    public abstract class IFavoriteUser {
    }

    [System.SerializableAttribute()]
    public abstract class IInputParameter {
    }

    [System.SerializableAttribute()]
    public abstract class ILiveCatalog {
    }

    [System.SerializableAttribute()]
    public abstract class IModelDetail {
    }

    [System.SerializableAttribute()]
    public abstract class IRejectedModel {
    }

    [System.SerializableAttribute()]
    public abstract class IRequest {
    }

    [System.SerializableAttribute()]
    public abstract class ISearchItem {
    }

    [System.SerializableAttribute()]
    public abstract class ISearchResults {
    }

    [System.SerializableAttribute()]
    public abstract class ISerializableKeyword {
    }

    [System.SerializableAttribute()]
    public abstract class ISupplierCategory {
    }

    [System.SerializableAttribute()]
    public abstract class ISupplierCategoryList {
    }

    [System.SerializableAttribute()]
    public abstract class ISupplierDisSettings {
    }

    [System.SerializableAttribute()]
    public abstract class ITag {
    }

    [System.SerializableAttribute()]
    public abstract class ITagItem {
    }

    [System.SerializableAttribute()]
    public abstract class ITransactionDetail {
    }

    [System.SerializableAttribute()]
    public abstract class IUser {
    }

    [System.SerializableAttribute()]
    public abstract class IUserContent {
    }

    [System.SerializableAttribute()]
    public abstract class IUserContentSearchResults {
    }

    /// <summary>
    /// A contract type of its own, empty and unrelated to the framework's generic KeyValuePair
    /// struct.
    /// </summary>
    [System.SerializableAttribute()]
    public class KeyValuePair {
    }

    [System.SerializableAttribute()]
    public class UpdateEvent {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserPicture", IsWrapped=true)]
    public partial class GetUserPictureRequest {
    }

    /// <summary>
    /// ClientBase supplies Channel, a proxy for PrivateWSSoap built from the binding and address
    /// passed to the constructor.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PrivateWSSoapClient : System.ServiceModel.ClientBase<PrivateWSSoap> {

        /// <summary>
        /// No parameterless constructor is declared, so every client needs an explicit binding and
        /// endpoint rather than settings from configuration.
        /// </summary>
        public PrivateWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Forwards the arguments unchanged; a fault or communication error raised by the channel
        /// reaches the caller uncaught.
        /// </summary>
        public IUserLoginValues UserLogin(string username, string password, string sourceproduct, string sourcecatalog) {
            return base.Channel.UserLogin(username, password, sourceproduct, sourcecatalog);
        }
    }
}
