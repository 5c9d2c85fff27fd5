/*
 * Each type here is an empty, serializable abstract class, so signatures can name it, but it can't
 * be instantiated directly and holds no data.
 */
namespace propertyManagerUpload.ContentWS {

    // Data types that the content service contract names and that no caller reads a member of.

    [System.SerializableAttribute()]
    public abstract class IContentObject {
    }

    [System.SerializableAttribute()]
    public abstract class IInputParameter {
    }

    [System.SerializableAttribute()]
    public abstract class IParameter {
    }

    [System.SerializableAttribute()]
    public abstract class ISearchItem {
    }

    [System.SerializableAttribute()]
    public abstract class IUserContent {
    }

    [System.SerializableAttribute()]
    public abstract class IComment {
    }

    [System.SerializableAttribute()]
    public abstract class IDataSheet {
    }

    [System.SerializableAttribute()]
    public abstract class IProperty {
    }
}

namespace propertyManagerUpload.PrivateWS {

    /// <summary>
    /// ContentItem belongs to the private service namespace although it sits here; it is the only
    /// concrete type in this file and adds nothing to IContentItem.
    /// </summary>
    [System.SerializableAttribute()]
    public class ContentItem : IContentItem {
    }
}
